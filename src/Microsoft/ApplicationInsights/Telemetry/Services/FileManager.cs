/*
 * Manages a cache folder of data files. The constructor creates the folder if needed. The methods
 * then list files oldest first, count them, and read, write and delete them by bare file name,
 * always resolved inside the folder.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    internal class FileManager : IFileManager
    {
        private const string FileExtension = ".sa";
        private const string FileNameFormat = "N";
        private readonly string _cacheDir;

        /// <summary>
        /// Create an instance of the FileManager class.
        /// </summary>
        public FileManager(string cacheDir)
        {
            _cacheDir = cacheDir;
            // The folder is created here, but a folder deleted later makes GetFileNames return
            // empty and FileCount return zero.
            if (!Directory.Exists(_cacheDir))
            {
                Directory.CreateDirectory(_cacheDir);
            }
        }

        /// <summary>
        /// Return the full cache directory path.
        /// </summary>
        public static string GetCacheDirectoryPath(string folderName)
        {
            // The folder sits under the user's temporary path.
            return Path.Combine(Path.GetTempPath(), folderName.SanitizePathString());
        }

        public string GetUniqueFileName()
        {
            // The "N" format writes the GUID as 32 hex digits without hyphens, and the .sa
            // extension is appended.
            return Guid.NewGuid().ToString(FileNameFormat, CultureInfo.InvariantCulture) + FileExtension;
        }

        public string[] GetFileNames()
        {
            if (Directory.Exists(_cacheDir))
            {
                // Creation times order the files oldest first; only the names are returned,
                // without the folder.
                return Directory.GetFiles(_cacheDir).OrderBy(file => Directory.GetCreationTime(file)).Select(file => Path.GetFileName(file)).ToArray();
            }

            return new string[0];
        }

        public int FileCount
        {
            get
            {
                int count = 0;
                try
                {
                    // A missing folder raises DirectoryNotFoundException, which is an IOException,
                    // so the count falls back to zero.
                    count = Directory.GetFiles(_cacheDir).Length;
                }
                catch (IOException)
                {
                }

                return count;
            }
        }

        public void WriteFile(string name, string data)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (data == null)
            {
                // Null data is skipped silently, while a null name throws. An existing file of the
                // same name is overwritten.
                return;
            }

            File.WriteAllText(Path.Combine(_cacheDir, name), data);
        }

        public string ReadFile(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return File.ReadAllText(Path.Combine(_cacheDir, name));
        }

        public void DeleteFile(string name)
        {
            if (name == null)
            {
                // A null name is a no-op here, unlike in ReadFile and WriteFile, which throw.
                return;
            }

            File.Delete(Path.Combine(_cacheDir, name));
        }
    }
}
