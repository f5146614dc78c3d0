/*
 * Declares a disposable lock with a TryLock attempt that returns a boolean and a separate Release.
 */
using System;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface ISynchronizer : IDisposable
    {
        bool TryLock();
        void Release();
    }
}
