/*
 * Runs an action until it succeeds, its exception is judged fatal by the retry strategy, or the
 * strategy's retry limit is used up. ExecuteWithRetry drives the loop, the virtual ShouldRetry
 * bounds it, and IsLastRetry both ends it and performs the wait between attempts through the
 * injected sleep handler.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;

    /// <summary>
    /// Attempts to execute an action if it meets an specific retry policy.
    /// </summary>
    internal class ActionRetryer
    {
        private readonly IRetryStrategy _retryStrategy;
        private readonly Action<int> _sleepHandler;

        /// <summary>
        /// Uses Thread.Sleep as the sleep handler, so each wait between attempts blocks the calling
        /// thread.
        /// </summary>
        public ActionRetryer(IRetryStrategy retryStrategy) : this(retryStrategy, Thread.Sleep)
        {
        }

        protected ActionRetryer(IRetryStrategy retryStrategy, Action<int> sleepHandler)
        {
            if (retryStrategy == null)
            {
                throw new ArgumentNullException("retryStrategy");
            }

            this._retryStrategy = retryStrategy;
            this._sleepHandler = sleepHandler;
        }

        /// <summary>
        /// Exception guard to prevent an action from throwing Unhandled Exceptions.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Expected to handle all exceptions before retry")]
        public void ExecuteWithRetry(Action action)
        {
            if (action == null)
            {
                Logger.Instance.TraceError("RetryAction parameter is null.");

                throw new ArgumentNullException("action");
            }
            
            // retryCount starts at zero and ShouldRetry allows it up to and including
            // MaxNumberOfRetries, so there are at most MaxNumberOfRetries + 1 attempts. With a
            // maximum of 2, the action runs at counts 0, 1 and 2. With a negative maximum the
            // action never runs and the method returns normally.
            for (var retryCount = 0; this.ShouldRetry(retryCount); retryCount++)
            {
                try
                {
                    action();

                    break;
                }
                catch (Exception exception)
                {
                    Logger.Instance.TraceError(
                        "Exception while executing action: {0}. Retry count: {1}. Exception: {2}",
                        action,
                        retryCount,
                        exception);

                    // A fatal exception is rethrown at once with its original stack trace, with no
                    // wait and no further attempts.
                    if (this._retryStrategy.IsFatalException(exception))
                    {
                        Logger.Instance.TraceError("Retry stopped for the action: {0}. Retry count: {1}. Exception: {2}", action, retryCount, exception);

                        throw;
                    }

                    // Below the maximum, IsLastRetry sleeps for the strategy's delay and returns
                    // false, so the loop tries again. At the maximum it returns true and the
                    // exception propagates. With a maximum of 2, failures at counts 0 and 1 sleep
                    // and retry, and a failure at count 2 is rethrown.
                    if (this.IsLastRetry(retryCount))
                    {
                        Logger.Instance.TraceCritical(
                            "All retries for action {0} failed. Exception: {1}",
                            action,
                            exception);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Checked before every attempt, including the first, so an override can stop the loop or
        /// throw before the action runs.
        /// </summary>
        protected virtual bool ShouldRetry(int numberOfTries)
        {
            return numberOfTries <= this._retryStrategy.MaxNumberOfRetries;
        }

        private bool IsLastRetry(int numberOfRetries)
        {
            if (numberOfRetries < this._retryStrategy.MaxNumberOfRetries)
            {
                this._sleepHandler(this._retryStrategy.GetNextRetryTimeoutInMiliSeconds(numberOfRetries));
                return false;
            }

            return true;
        }
    }
}
