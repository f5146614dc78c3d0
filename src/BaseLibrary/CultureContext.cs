namespace BaseLibrary {
   using System;
   using System.Globalization;
   using System.Threading;

   /// <summary>
   /// Switches the current thread's culture until Dispose. Use it in a using block on the same
   /// thread so the previous culture comes back.
   /// </summary>
   public class CultureContext : IDisposable {
      #region Fields

      private CultureInfo _prevCulture;

      #endregion

      #region CTOR

      /// <summary>
      /// Initializes a new instance of the <see cref="CultureContext"/> class.
      /// </summary>
      /// <param name="culture">The culture.</param>
      public CultureContext(CultureInfo culture) {
         if ( culture == null ) {
            throw new ArgumentNullException("culture");
         }
         // Only CurrentCulture changes; CurrentUICulture is left as it is.
         _prevCulture = Thread.CurrentThread.CurrentCulture;
         Thread.CurrentThread.CurrentCulture = culture;
      }

      #endregion

      #region Implementation of IDisposable

      /// <summary>
      /// Resume previous culture.
      /// </summary>
      public void Dispose() {
         Thread.CurrentThread.CurrentCulture = _prevCulture;
      }

      #endregion
   }
}
