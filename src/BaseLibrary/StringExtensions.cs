namespace BaseLibrary {
   using System;

   /// <summary>
   /// String extension methods
   /// </summary>
   public static class StringExtensions {
      /// <summary>
      /// Returns a string consisting of a specified number of characters starting from the left side of a string.
      /// </summary>
      /// <param name="source">The source.</param>
      /// <param name="length">Specifies the number of characters to return.</param>
      /// <returns></returns>
      public static string Left(this string source, int length) {
         if ( source == null ) {
            throw new ArgumentNullException("source");
         }
         // Length may be zero or the whole string. For example, "abc".Left(3) is "abc" and
         // "abc".Left(4) throws.
         if ( length < 0 || length > source.Length ) {
            throw new ArgumentOutOfRangeException("length");
         }

         return source.Substring(0, length);
      }

      /// <summary>
      /// Returns a string consisting of a specified number of characters starting from the right side of a string.
      /// </summary>
      /// <param name="source">The source.</param>
      /// <param name="length">Specifies the number of characters to return.</param>
      /// <returns></returns>
      public static string Right(this string source, int length) {
         if ( source == null ) {
            throw new ArgumentNullException("source");
         }
         if ( length < 0 || length > source.Length ) {
            throw new ArgumentOutOfRangeException("length");
         }

         // Takes the last length characters, so "abcdef".Right(2) is "ef".
         return source.Substring(source.Length - length);
      }

      /// <summary>
      /// Returns a string that comes before the specified stop char.
      /// If the stop char is not found fhe full string is returned.
      /// </summary>
      /// <param name="source">The source.</param>
      /// <param name="stopChar">The stop char.</param>
      /// <returns>A <see cref="System.String"/>.</returns>
      public static string Left(this string source, char stopChar) {
         if ( source == null ) {
            throw new ArgumentNullException("source");
         }
         // The null character is refused as a stop char.
         if ( stopChar == '\0' ) {
            throw new ArgumentOutOfRangeException("stopChar");
         }

         // Stops at the first occurrence, so "a.b.c".Left('.') is "a". A stop char at the start
         // gives an empty string.
         int index = source.IndexOf(stopChar);
         if ( index != -1 ) {
            return source.Substring(0, index);
         }
         return source;
      }

      /// <summary>
      /// Returns a string that comes behind the specified stop char.
      /// If the stop char is not found fhe full string is returned.
      /// </summary>
      /// <param name="source">The source.</param>
      /// <param name="stopChar">The stop char.</param>
      /// <returns>A <see cref="System.String"/>.</returns>
      public static string Right(this string source, char stopChar) {
         if ( source == null ) {
            throw new ArgumentNullException("source");
         }
         if ( stopChar == '\0' ) {
            throw new ArgumentOutOfRangeException("stopChar");
         }

         // Uses the last occurrence, so "a.b.c".Right('.') is "c". A stop char at the end gives an
         // empty string.
         int index = source.LastIndexOf(stopChar);
         if ( index != -1 ) {
            return source.Substring(index + 1);
         }
         return source;
      }

      /// <summary>
      /// Returns a value indicating whether the specified value occurs within the source string.
      /// </summary>
      /// <param name="source">The source.</param>
      /// <param name="value">The value to search for.</param>
      /// <param name="ignoreCase">True to ignore case else false.</param>
      /// <returns></returns>
      public static bool Contains(this string source, string value, bool ignoreCase) {
         if ( source == null ) {
            throw new ArgumentNullException("source");
         }

         if ( ignoreCase ) {
            // Case is ignored by the current culture's rules, so the result can vary with the
            // thread culture.
            return source.IndexOf(value, StringComparison.CurrentCultureIgnoreCase) != -1;
         }
         // This search is case-sensitive and ordinal, and an empty value is found in any string.
         return source.Contains(value);
      }
   }
}
