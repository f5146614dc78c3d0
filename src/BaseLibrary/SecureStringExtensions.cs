namespace BaseLibrary {
   using System;
   using System.Runtime.InteropServices;
   using System.Security;

   /// <summary>
   /// Secure string extension methods.
   /// </summary>
   public static class SecureStringExtensions {
      /// <summary>
      /// Converts a string to a secure string.
      /// </summary>
      /// <param name="str">The string.</param>
      /// <returns>A <see cref="SecureString" />.</returns>
      public static SecureString ToSecureString(this String str) {
         // Empty strings are rejected as well as null.
         if ( string.IsNullOrEmpty(str) ) {
            throw new ArgumentNullException("source");
         }

         SecureString ss = null;
         try {
            ss = new SecureString();
            foreach ( char key in str ) {
               ss.AppendChar(key);
            }
            // Read-only so the contents cannot be changed after this method returns.
            ss.MakeReadOnly();
            return ss;
         } catch {
            // If appending fails, the partly filled SecureString is disposed before the exception
            // is rethrown.
            if ( ss != null ) {
               ss.Dispose();
            }
            throw;
         }
      }

      /// <summary>
      /// Converts a secure string to string.
      /// </summary>
      /// <param name="secstr">The sec string.</param>
      /// <returns>A <see cref="String" />.</returns>
      public static string ToSystemString(this SecureString secstr) {
         if ( secstr == null ) {
            throw new ArgumentNullException("secstr");
         }

         // The unmanaged copy lives only until the finally block zeroes and frees it. The returned
         // string stays in managed memory.
         IntPtr bstr = Marshal.SecureStringToBSTR(secstr);
         try {
            return Marshal.PtrToStringUni(bstr);
         } finally {
            Marshal.ZeroFreeBSTR(bstr);
         }
      }
   }
}
