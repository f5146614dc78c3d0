using System;
using System.Collections.Generic;


namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    /// <summary>
    /// Declares a disposable per-request scope with settable client details: anonymous and session
    /// IDs, IP address, browser, operating system, language, account ID and app user ID. It also
    /// logs plain or timed events by path.
    /// </summary>
    public interface IAnalyticsRequest : IDisposable
    {
        string AnonymousId { get; set; }

        string SessionId { get; set; }

        string ClientIPAddress { get; set; }

        string ClientBrowser { get; set; }

        string ClientOperatingSystem { get; set; }

        string ClientLanguage { get; set; }

        string AccountId { get; set; }

        string AppUserId { get; set; }

        void LogEvent(string eventPath);
        /// <summary>
        /// The properties are key/value pairs whose values are untyped objects.
        /// </summary>
        void LogEvent(string eventPath, IEnumerable<KeyValuePair<string, object>> properties);
        ITimedAnalyticsEvent StartTimedEvent(string eventPath);
        ITimedAnalyticsEvent StartTimedEvent(string eventPath, IEnumerable<KeyValuePair<string, object>> properties);
    }
}
