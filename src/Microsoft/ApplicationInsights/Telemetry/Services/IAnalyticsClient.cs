/*
 * Declares a client that exposes its platform and configuration objects and starts with an
 * Application Insights identifier. It logs events by path, either at once or as timed events.
 */
using System.Collections.Generic;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IAnalyticsClient
    {
        IVsPlatform VsPlatform { get; }

        Configurations Configurations { get; }
        void Start(string applicationInsightsId);
        void LogEvent(string eventPath, Beacon beacon = null, IEnumerable<KeyValuePair<string, object>> properties = null);
        /// <summary>
        /// Returns a timed-event handle. When omitted, the beacon and the properties default to
        /// null.
        /// </summary>
        ITimedAnalyticsEvent StartTimedEvent(string eventPath, Beacon beacon = null, IEnumerable<KeyValuePair<string, object>> properties = null);
    }
}
