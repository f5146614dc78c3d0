using System;

namespace BaseLibrary {
   /// <summary>
   /// Exception common code.
   /// </summary>
   public static class OnError {
      /// <summary>
      /// Suppresses the first-chance exception dialog box. 
      /// Note This method should be used with caution because suppressing an error can 
      /// result in loss of data and unpredictable behavior of the computer.
      /// </summary>
      /// <param name="action">The action.</param>
      public static void ResumeNext(Action action) {
         try {
            // Any exception is swallowed and nothing is logged.
            action();
         } catch {
         }
      }

      /// <summary>
      /// Suppresses the first-chance exception dialog box. 
      /// Note This method should be used with caution because suppressing an error can 
      /// result in loss of data and unpredictable behavior of the computer.
      /// </summary>
      /// <param name="actions">The actions.</param>
      public static void ResumeNext(params Action[] actions) {
         // Actions run in the order given, and each runs even if an earlier one threw.
         foreach ( Action action in actions ) {
            try {
               action();
            } catch {
            }
         }
      }
   }
}
