/*
 * Declares named-file storage for string data. It can generate a unique name, list and count
 * files, and write, read or delete a file by name.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IFileManager
    {
        string GetUniqueFileName();

        string[] GetFileNames();

        int FileCount { get; }

        void WriteFile(string name, string data);

        string ReadFile(string name);

        void DeleteFile(string name);
    }
}
