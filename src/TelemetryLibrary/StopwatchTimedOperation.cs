/*
 * Pairs a feature name with a stopwatch that the caller supplies and that must not be null. End
 * and Cancel both stop that same watch, and only End returns the elapsed time. Elapsed can be read
 * at any point.
 */
using System;
using System.Diagnostics;

namespace TelemetryLibrary
{
    public class StopwatchTimedOperation : ITelemetryTimedOperation, IDisposable
    {
        private Stopwatch _watch;
        private string _featureName;


        internal StopwatchTimedOperation(string featureName, Stopwatch watch)
        {
            if (featureName == null)
                throw new ArgumentNullException("featureName");
            if (watch == null)
                throw new ArgumentNullException("watch");

            _featureName = featureName;
            _watch = watch;
        }

        public string FeatureName
        {
            get { return _featureName; }
        }

        public TimeSpan Elapsed
        {
            get { return _watch.Elapsed; }
        }

        public TimeSpan End()
        {
            _watch.Stop();
            return _watch.Elapsed;
        }

        /// <summary>
        /// Stopping keeps the accumulated time, so Elapsed still reports it after Cancel.
        /// </summary>
        public void Cancel()
        {
            _watch.Stop();
        }

        public void Dispose()
        {
        }
    }
}
