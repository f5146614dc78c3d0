using System;

namespace EQATEC.Analytics.Monitor.Storage
{
    /// <summary>
    /// Callers must handle null, which covers both a missing file and a broken one.
    /// </summary>
    internal interface IStorageFileReader : IDisposable
    {
        /// <summary>
        /// Reads the file and returns the data
        /// </summary>
        /// <returns>The content of the file. If the file does not exist or is broken then null should be returned.</returns>
        byte[] Read();
    }
}
