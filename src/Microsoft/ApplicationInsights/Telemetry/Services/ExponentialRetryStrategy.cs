/*
 * Supplies the retry policy: at most three retries, a wait that doubles on each retry, and a test
 * that defers to FatalExceptionHandler.IsFatalNetworkException unless a subclass passes another
 * test.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    
    internal partial class ExponentialRetryStrategy : IRetryStrategy
    {
        private const int NumberOfRetries = 3;
        private const int RetryIntervalInMiliSeconds = 7000;
        private readonly Func<Exception, bool> _isFatalNetworkException;

        public ExponentialRetryStrategy()
            : this(FatalExceptionHandler.IsFatalNetworkException)
        {
        }

        protected ExponentialRetryStrategy(Func<Exception, bool> isFatalNetworkException)
        {
            _isFatalNetworkException = isFatalNetworkException;
        }
        
        public int MaxNumberOfRetries
        {
            get
            {
                return NumberOfRetries;
            }
        }

        public int GetNextRetryTimeoutInMiliSeconds(int currentRetryCount)
        {
            // Retry count 0 gives 7000 ms, count 1 gives 14000 and count 2 gives 28000.
            return RetryIntervalInMiliSeconds * (1 << currentRetryCount);
        }
      
        public bool IsFatalException(Exception exception)
        {
            return _isFatalNetworkException(exception);
        }
    }
}
