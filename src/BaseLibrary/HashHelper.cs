namespace BaseLibrary {
   using System;
   using System.Security.Cryptography;
   using System.Text;

   /// <summary>
   /// Helper class about hash related stuff.
   /// </summary>
   public static class HashHelper {
      /// <summary>
      /// Calculats the MD5 hash.
      /// </summary>
      /// <param name="stringToHash">The string to hash.</param>
      /// <returns></returns>
      public static string CalculateMD5Hash(string stringToHash) {
         if ( string.IsNullOrEmpty(stringToHash) ) {
            // Empty input throws as well as null.
            throw new ArgumentNullException();
         }
         MD5 md5Hasher = new MD5CryptoServiceProvider();

         // Encoding.Default is the machine's ANSI code page, so the same text can hash differently
         // where the code page differs.
         byte[] data = Encoding.Default.GetBytes(stringToHash);
         byte[] hashedData = md5Hasher.ComputeHash(data);
         StringBuilder sb = new StringBuilder();
         for ( int i = 0; i < hashedData.Length; i++ ) {
            // Each byte becomes two lowercase hex digits, giving 32 characters for MD5's 16 bytes.
            sb.Append(hashedData[i].ToString("x2"));
         }
         return sb.ToString();
      }
   }
}
