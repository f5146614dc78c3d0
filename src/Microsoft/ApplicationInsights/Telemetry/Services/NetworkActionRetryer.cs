namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Net.NetworkInformation;
    using System.Threading;

    /// <summary>
    /// Handles action retries for actions depending on Network connectivity.
    /// </summary>
    internal class NetworkActionRetryer : ActionRetryer
    {
        private readonly Func<bool> _isNetworkAvailable;

        public NetworkActionRetryer(IRetryStrategy retryStrategy)
            : this(retryStrategy, Thread.Sleep, NetworkInterface.GetIsNetworkAvailable)
        {
        }

        protected NetworkActionRetryer(
            IRetryStrategy retryStrategy, 
            Action<int> sleepHandler, 
            Func<bool> isNetworkAvailable)
            : base(retryStrategy, sleepHandler)
        {
            this._isNetworkAvailable = isNetworkAvailable;
        }

        /// <summary>
        /// Checks if we should retry, and throws an InvalidOperationException if a retry isn't needed.
        /// </summary>
        /// <param name="numberOfTries">The number of actions tried</param>
        /// <returns>True if action should be retried.</returns>
        protected override bool ShouldRetry(int numberOfTries)
        {
            // This check runs before every attempt, including the first, so an offline machine
            // gets an InvalidOperationException without the action ever running.
            // FatalExceptionHandler.IsFatalForContinuingFileUpload treats that exception type as
            // fatal.
            if (!this._isNetworkAvailable())
            {
                throw new InvalidOperationException("Network not available");
            }

            return base.ShouldRetry(numberOfTries);
        }
    }
}
