/*
 * Recorder whose start, stop, usage, value and exception calls do nothing; only starting a timed
 * feature does any work, by returning a running stopwatch wrapped in a timed operation.
 */
using System;
using System.Diagnostics;

namespace TelemetryLibrary
{
    public class NoopTelemetryRecorder : ITelemetryRecorder
    {
        public void Start() { }
        public void Stop() { }

        public void TrackFeatureUsage(string featureName)
        {}

        /// <summary>
        /// Start a timer to see how long a feature takes.
        /// </summary>
        public ITelemetryTimedOperation TrackFeatureUsageStarted(string featureName)
        {
            if (featureName == null)
                throw new ArgumentNullException("featureName");

            // The stopwatch is already running when it is handed over, and the caller ends it
            // through the returned operation.
            var watch = Stopwatch.StartNew();
            return new StopwatchTimedOperation(featureName, watch);
        }

        public void TrackValue(string featureName, long trackedValue)
        { }

        public void TrackException(Exception ex)
        {
        }
    }
}
