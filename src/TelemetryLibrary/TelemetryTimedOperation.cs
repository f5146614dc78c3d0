/*
 * Measures one timed feature use with a stopwatch, a monitor timing scope and a ServerAnalytics
 * timed event, kept in step. All three are running when TelemetryRecorder builds the object. The
 * first End or Cancel stops them, and later calls do nothing, with End then returning zero.
 * Dispose cancels a still-running operation before disposing both back-end objects.
 */
using System;
using System.Diagnostics;
using EQATEC.Analytics.Monitor;
using Microsoft.ApplicationInsights.Telemetry.Services;

namespace TelemetryLibrary
{
    public class TelemetryTimedOperation : ITelemetryTimedOperation, IDisposable
    {
        /// <summary>
        /// Guards End and Cancel so each back end is completed or cancelled at most once.
        /// </summary>
        private bool _isRunning;
        private bool _isDisposed;
        private Stopwatch _watch;
        private TimingScope _timingScope;
        private ITimedAnalyticsEvent _timedEvent;

        internal TelemetryTimedOperation(string featureName, TimingScope timingScope, ITimedAnalyticsEvent timedEvent)
        {
            // Rejects an empty name as well as a null one.
            if (string.IsNullOrEmpty(featureName))
            {
                throw new ArgumentNullException("featureName");
            }
            if (timingScope == null)
            {
                throw new ArgumentNullException("timingScope");
            }
            if (timedEvent == null)
            {
                throw new ArgumentNullException("event");
            }

            this.FeatureName = featureName;
            this._timingScope = timingScope;
            this._timedEvent = timedEvent;
            this._isRunning = true;
            this._watch = Stopwatch.StartNew();
        }

        public string FeatureName { get; private set; }

        public TimeSpan Elapsed
        {
            // After End or Cancel this keeps returning the time at which the stopwatch stopped.
            get { return this._watch.Elapsed; }
        }

        public TimeSpan End()
        {
            if (this._isRunning)
            {
                // Read before Stop, so the result is the span up to this call.
                TimeSpan result = this._watch.Elapsed;
                this._watch.Stop();
                this._timingScope.Complete();
                this._timedEvent.End();
                this._isRunning = false;
                return result;
            }
            // Reached on a second End or after Cancel.
            return TimeSpan.Zero;
        }

        public void Cancel()
        {
            if (this._isRunning)
            {
                this._watch.Stop();
                this._timingScope.Cancel();
                this._timedEvent.Cancel();
                this._isRunning = false;
            }
        }

        public void Dispose()
        {
            if (!this._isDisposed)
            {
                if (this._isRunning)
                {
                    // An operation still running at Dispose is cancelled, not completed, so it is
                    // not reported as finished.
                    this.Cancel();
                }
                this._timingScope.Dispose();
                this._timedEvent.Dispose();
                this._isDisposed = true;
            }
        }
    }
}
