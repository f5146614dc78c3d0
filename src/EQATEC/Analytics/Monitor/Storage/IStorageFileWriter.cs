/*
 * Declares a disposable writer that stores a byte array and returns a boolean outcome.
 */
using System;

namespace EQATEC.Analytics.Monitor.Storage
{
    internal interface IStorageFileWriter : IDisposable
    {
        bool Write(byte[] data);
    }
}
