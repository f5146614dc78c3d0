using System;

namespace TelemetryLibrary
{
    /// <summary>
    /// Call Start before tracking and Stop when done.
    /// </summary>
    public interface ITelemetryRecorder
    {
        /// <summary>
        /// Indicates starting of using the current component/extension.
        /// </summary>
        void Start();

        /// <summary>
        /// Indicates ending of using the current component/extension.
        /// </summary>
        void Stop();

        /// <summary>
        /// Tracks the usage of a feature.
        /// </summary>
        /// <param name="featureName">The feature to be recorded.</param>
        void TrackFeatureUsage(string featureName);

        /// <summary>
        /// Indicates starting of tracking the usage of a feature, and the time used by the feature.
        /// </summary>
        /// <param name="featureName">The feature to be recorded.</param>
        /// <returns>An object (ITelemetryTimedOperation) used for timing feature usage. Must be disposed after usage.</returns>
        ITelemetryTimedOperation TrackFeatureUsageStarted(string featureName);

        /// <summary>
        /// Tracks the usage of a feature, and the recorded value for that usage.
        /// </summary>
        /// <param name="featureName">The feature to be recorded.</param>
        /// <param name="trackedValue">The value associated with the usage of the feature to be recorded.</param>
        void TrackValue(string featureName, long trackedValue);

        /// <summary>
        /// Tracks an exception.
        /// </summary>
        /// <param name="ex">The exception to be recorded.</param>
        void TrackException(Exception ex);
    }
}
