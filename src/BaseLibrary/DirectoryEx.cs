namespace BaseLibrary {
   using System;
   using System.Collections.Generic;
   using System.IO;

   /// <summary>
   /// Performs operations on <see cref="System.IO.Directory"/>.
   /// </summary>
   public static class DirectoryEx {
      /// <summary>
      /// Returns an array of files that match the given search pattern(s) and search options.
      /// </summary>
      /// <param name="path">The relative or absolute path to the directory to search.</param>
      /// <param name="searchPattern">The search string to match against the names of files in path. This parameter can contain a combination of valid literal path and wildcard (* and ?) characters, and it can support multiple patterns if its seperated with ";".</param>
      /// <param name="recursive">One of the enumeration values that specifies whether to search the current directory, or the current directory and all subdirectories.</param>
      /// <returns>An array of files that match the specified search pattern.</returns>
      public static string[] GetFiles(string path, string searchPattern, bool recursive) {
         if ( string.IsNullOrEmpty(path) ) {
            throw new ArgumentNullException("path");
         }
         if ( string.IsNullOrEmpty(searchPattern) ) {
            throw new ArgumentNullException("searchPattern");
         }

         // if multiple patterns are given search for all of them
         string[] salFilter = searchPattern.Split(';');
         // Each part of a pattern like "*.cs;*.txt" is searched separately, and the results are
         // appended in pattern order. A file matching two patterns appears twice.
         if ( salFilter.Length > 1 ) {
            List<string> lsAllFiles = new List<string>();
            foreach ( string filter in salFilter ) {
               // An empty part, as from a trailing ";", reaches the null check in the recursive
               // call and throws.
               lsAllFiles.AddRange(GetFiles(path, filter, recursive));
            }
            return lsAllFiles.ToArray();
         }

         // search for given patterns
         return Directory.GetFiles(path, searchPattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
      }
   }
}
