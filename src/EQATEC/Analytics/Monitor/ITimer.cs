/*
 * Declares a disposable timer whose timeout is set explicitly and which signals expiry through an
 * event.
 */
using System;

namespace EQATEC.Analytics.Monitor
{
    internal interface ITimer : IDisposable
    {
        void SetTimeout(TimeSpan timeout);
        event EventHandler Elapsed;
    }
}
