namespace BaseLibrary {
   using System;

   /// <summary>
   /// Timespan extension methods
   /// </summary>
   public static class TimeSpanExtensions {
      /// <summary>
      /// Converts this instance to <see cref="String"/> instance using a human readable format.
      /// </summary>
      public static string ToHumanReadableString (this TimeSpan source) {
         // Zero prints as "00:00:00".
         if ( source.Equals(TimeSpan.Zero) ) {
            return source.ToString();
         }
         // The largest non-zero unit picks the format. For example, 90 seconds gives "1:30
         // minute(s)" and 1.25 seconds gives "1.2 second(s)".
         if ( source.Days == 0 ) {
            if ( source.Hours == 0 ) {
               if ( source.Minutes == 0 ) {
                  return source.ToString("s\\.f' second(s)'");
               }
               return source.ToString("m\\:ss' minute(s)'");
            }
            return source.ToString("h\\:mm\\:ss' hour(s)'");
         }
         return source.ToString("d' day(s) 'h\\:mm\\:ss' hour(s)'");
      }
   }
}
