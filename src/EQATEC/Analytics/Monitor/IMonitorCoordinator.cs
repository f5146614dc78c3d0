/*
 * Declares a disposable coordinator that can be started, stopped with a millisecond wait limit,
 * and queried for its connectivity status.
 */
using System;

namespace EQATEC.Analytics.Monitor
{
    internal interface IMonitorCoordinator : IDisposable
    {
        void Start();
        void Stop(int waitInMilliseconds);
        ConnectivityStatus Status { get; }
    }
}
