/*
 * Pairs a monitor timing scope with a local stopwatch so that callers can read the elapsed time.
 * End completes the scope and Cancel cancels it. Either one acts only while the operation is
 * running, and after it Elapsed stays frozen. Dispose cancels an operation that is still running,
 * then disposes the scope.
 */
using System;
using System.Diagnostics;

namespace TelemetryLibrary
{
    public class EqatecTelemetryTimedOperation : ITelemetryTimedOperation, IDisposable
    {
        private bool _isRunning;
        private bool _isDisposed;
        private Stopwatch _watch;
        private EQATEC.Analytics.Monitor.TimingScope _timingScope;

        internal EqatecTelemetryTimedOperation(string featureName, EQATEC.Analytics.Monitor.TimingScope timingScope)
        {
            // An empty feature name is also rejected, and it too raises ArgumentNullException.
            if (string.IsNullOrEmpty(featureName))
                throw new ArgumentNullException("featureName");
            if (timingScope == null)
                throw new ArgumentNullException("timingScope");

            FeatureName = featureName;
            _timingScope = timingScope;
            _isRunning = true;
            _watch = Stopwatch.StartNew();
        }

        public string FeatureName { get; private set; }

        public TimeSpan Elapsed
        {
            get { return _watch.Elapsed; }
        }

        /// <summary>
        /// The elapsed time is read before the watch stops. A second call returns TimeSpan.Zero,
        /// not the first duration.
        /// </summary>
        public TimeSpan End()
        {
            if (_isRunning)
            {
                var elapsed = _watch.Elapsed;
                _watch.Stop();
                _timingScope.Complete();
                _isRunning = false;
                return elapsed;
            }
            return TimeSpan.Zero;
        }

        public void Cancel()
        {
            if (_isRunning)
            {
                _watch.Stop();
                _timingScope.Cancel();
                _isRunning = false;
            }
        }

        /// <summary>
        /// Disposing without calling End counts as a cancel. Calling Dispose again does nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_isRunning)
                    Cancel();
                _timingScope.Dispose();
                _isDisposed = true;
            }
        }
    }
}
