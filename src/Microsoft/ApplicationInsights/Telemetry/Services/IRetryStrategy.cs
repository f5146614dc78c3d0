/*
 * Declares a retry policy with a retry ceiling and a delay in milliseconds computed from the
 * current retry count. It also provides a test for exceptions classed as fatal.
 */
using System;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IRetryStrategy
    {
        int MaxNumberOfRetries { get; }
        int GetNextRetryTimeoutInMiliSeconds(int currentRetryCount);
        bool IsFatalException(Exception exception);
    }
}
