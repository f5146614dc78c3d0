namespace BaseLibrary {
   using System.IO;
   using System.Reflection;

   /// <summary>
   /// Assembly extension methods
   /// </summary>
   public static class AssemblyExtensions {
      /// <summary>
      /// Retrieves the contents of a text-based manifest resource, with the specified name, from the current assembly.
      /// </summary>
      /// <param name="asm">Assembly</param>
      /// <param name="resourceName">The case-sensitive resource name.</param>
      /// <returns>A <see cref="System.String"/> that represents the contents of a text-based manifest resource.</returns>
      public static string GetTextFromResource (this Assembly asm, string resourceName) {
         // An empty name is rejected as well as null.
         if ( string.IsNullOrEmpty(resourceName) ) {
            throw new System.ArgumentNullException("resourceName");
         }

         using ( Stream stream = asm.GetManifestResourceStream(resourceName) ) {
            if ( stream == null ) {
               // A name not found in the assembly gives null instead of an exception, so callers
               // must check the result.
               return null;
            }

            // Load the license text
            using ( StreamReader reader = new StreamReader(stream) ) {
               // StreamReader honours a byte order mark and otherwise reads UTF-8.
               return reader.ReadToEnd();
            }
         }
      }
   }
}
