using System;

namespace TelemetryLibrary
{
    /// <summary>
    /// Dispose after use, as TrackFeatureUsageStarted requires.
    /// </summary>
    public interface ITelemetryTimedOperation : IDisposable
    {
        string FeatureName { get; }

        /// <summary>
        /// Time so far, readable before End is called.
        /// </summary>
        TimeSpan Elapsed { get; }

        /// <summary>
        /// Indicates ending of using a feature, and the time consumed by that feature.
        /// </summary>
        /// <returns>The TimeSpan for how long the feature was used.</returns>
        TimeSpan End();

        /// <summary>
        /// Indicates canceling of using a feature.
        /// </summary>
        void Cancel();
    }
}
