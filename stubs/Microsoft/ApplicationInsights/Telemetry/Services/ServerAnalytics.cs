// Stand-in for the Application Insights server analytics SDK (a preview that no registry
// serves): the entry point that TelemetryLibrary's TelemetryRecorder calls. It sends nothing
// anywhere; while enabled, each event is written through System.Diagnostics.Trace under the
// category "ApplicationInsights".
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    public static class ServerAnalytics
    {
        private const string Category = "ApplicationInsights";

        static ServerAnalytics()
        {
            CollectClientIPAddress = DefaultConfigurationValues.CollectClientIpAddress;
            Enabled = DefaultConfigurationValues.Enabled;
        }

        public static bool CollectClientIPAddress { get; set; }

        /// <summary>
        /// While false, events are dropped.
        /// </summary>
        public static bool Enabled { get; set; }

        /// <summary>
        /// The request opened by the last BeginRequest.
        /// </summary>
        public static IAnalyticsRequest CurrentRequest { get; private set; }

        public static void Start(string applicationInsightsId)
        {
            Record("Started: {0}", applicationInsightsId);
        }

        public static void BeginRequest()
        {
            CurrentRequest = new AnalyticsRequest();
        }

        internal static void Record(string format, params object[] args)
        {
            if (Enabled)
            {
                Trace.WriteLine(string.Format(format, args), Category);
            }
        }

        internal static string Describe(IEnumerable<KeyValuePair<string, object>> properties)
        {
            return properties == null ? string.Empty : string.Join(", ", properties.Select(p => p.Key + "=" + p.Value));
        }
    }

    internal class AnalyticsRequest : IAnalyticsRequest
    {
        public string AnonymousId { get; set; }

        public string SessionId { get; set; }

        public string ClientIPAddress { get; set; }

        public string ClientBrowser { get; set; }

        public string ClientOperatingSystem { get; set; }

        public string ClientLanguage { get; set; }

        public string AccountId { get; set; }

        public string AppUserId { get; set; }

        public void LogEvent(string eventPath)
        {
            LogEvent(eventPath, null);
        }

        public void LogEvent(string eventPath, IEnumerable<KeyValuePair<string, object>> properties)
        {
            ServerAnalytics.Record("Event: {0} {1}", eventPath, ServerAnalytics.Describe(properties));
        }

        public ITimedAnalyticsEvent StartTimedEvent(string eventPath)
        {
            return StartTimedEvent(eventPath, null);
        }

        public ITimedAnalyticsEvent StartTimedEvent(string eventPath, IEnumerable<KeyValuePair<string, object>> properties)
        {
            ServerAnalytics.Record("Timed event started: {0} {1}", eventPath, ServerAnalytics.Describe(properties));
            return new TimedAnalyticsEvent(eventPath, properties);
        }

        public void Dispose()
        {
            ServerAnalytics.Record("Request ended: {0}, {1}, {2}, IP '{3}'", ClientBrowser, ClientOperatingSystem, ClientLanguage,
                ServerAnalytics.CollectClientIPAddress ? ClientIPAddress : string.Empty);
        }
    }

    internal class TimedAnalyticsEvent : ITimedAnalyticsEvent
    {
        private readonly Stopwatch _watch = Stopwatch.StartNew();

        public TimedAnalyticsEvent(string name, IEnumerable<KeyValuePair<string, object>> properties)
        {
            Name = name;
            Properties = properties == null
                ? new Dictionary<string, object>()
                : properties.ToDictionary(p => p.Key, p => p.Value);
        }

        public string Name { get; private set; }

        public IDictionary<string, object> Properties { get; private set; }

        public void End()
        {
            ServerAnalytics.Record("Timed event ended: {0} after {1} ms {2}", Name, _watch.ElapsedMilliseconds, ServerAnalytics.Describe(Properties));
        }

        public void Cancel()
        {
            ServerAnalytics.Record("Timed event cancelled: {0}", Name);
        }

        public void Dispose()
        {
            _watch.Stop();
        }
    }
}
