/*
 * Puts the analytics monitor behind ITelemetryRecorder. The constructor builds the monitor's
 * settings from the given key, switches on test mode when the current user or machine matches a
 * fixed list, and creates the monitor; Start and Stop then pass straight through to it. Start also
 * records extra features that tag certain users, domains and machines. Tracking calls forward to
 * the monitor, and timed features are wrapped in EqatecTelemetryTimedOperation. Before an
 * exception is tracked, the machine, user and domain names are removed from its message and from
 * every inner message, by rewriting those messages in place.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using EQATEC.Analytics.Monitor;

namespace TelemetryLibrary
{
    public class EqatecTelemetryRecorder : ITelemetryRecorder
    {
        private IAnalyticsMonitor monitor;

        public EqatecTelemetryRecorder(string telerikAnalyticsKey)
        {
            // Set up analytics.
            InitializeTelerikAnalytics(telerikAnalyticsKey);
        }

        private void InitializeTelerikAnalytics(string telerikAnalyticsKey)
        {
            var settings = AnalyticsMonitorFactory.CreateSettings(telerikAnalyticsKey);

            // Set test mode for developers.
            settings.TestMode = IsTestEnvironment();

            // Instantiate the monitor.
            monitor = AnalyticsMonitorFactory.CreateMonitor(settings);
        }

        /// <summary>
        /// The comparisons ignore case, so "devhost" matches as well. The result is true when the
        /// current user name matches or when the machine name is either of the two listed names.
        /// </summary>
        private static bool IsTestEnvironment()
        {
            return
                string.Compare(Environment.UserName, "Dorrevo", true) == 0 ||
                string.Compare(Environment.MachineName, "DEVHOST", true) == 0 ||
                string.Compare(Environment.MachineName, "VSALM", true) == 0;
        }

        #region ITelemetryRecorder implementation

        /// <summary>
        /// The user test and the domain test form one if/else, so the user test wins and at most
        /// one of those two features is recorded. The two machine tests also form one if/else, so
        /// Start records at most two extra features.
        /// </summary>
        public void Start()
        {
            monitor.Start();
            if (string.Compare(Environment.UserName, "Dorrevo", true) == 0)
            {
                monitor.TrackFeature("SpecialUsers.IsDorrevo");
            }
            else if (string.Compare(Environment.UserDomainName, "REDMOND", true) == 0)
            {
                monitor.TrackFeature("SpecialUsers.IsRedmond");
            }

            if (string.Compare(Environment.MachineName, "VSALM", true) == 0)
            {
                monitor.TrackFeature("SpecialUsers.IsVSALM");
            }
            else if (string.Compare(Environment.MachineName, "DEVHOST", true) == 0)
            {
                monitor.TrackFeature("SpecialUsers.SERVERTOGO");
            }
        }

        public void Stop()
        {
            monitor.Stop();
        }

        public void TrackFeatureUsage(string featureName)
        {
            monitor.TrackFeature(featureName);
        }

        /// <summary>
        /// The wrapper starts its own stopwatch alongside the monitor's scope. The caller ends it
        /// with End, Cancel or Dispose.
        /// </summary>
        public ITelemetryTimedOperation TrackFeatureUsageStarted(string featureName)
        {
            var timingScope = monitor.TrackFeatureStart(featureName);
            return new EqatecTelemetryTimedOperation(featureName, timingScope);
        }

        public void TrackValue(string featureName, long trackedValue)
        {
            monitor.TrackFeatureValue(featureName, trackedValue);
        }

        /// <summary>
        /// Scrubbing comes first so that the tracked exception already carries the cleaned
        /// messages. If the reflection step throws, that failure is tracked with a context note.
        /// The original exception is still tracked afterwards, with whatever messages were
        /// rewritten before the failure, and then a sync is forced.
        /// </summary>
        public void TrackException(Exception ex)
        {
            try
            {
                RemoveSensitiveData(ex);
            }
            catch (Exception ex2)
            {
                monitor.TrackException(ex2, "Swallowed exception when trying to remove sensitive information (by using reflection on the internal _message field)");
            }

            monitor.TrackException(ex);
            monitor.ForceSync();
        }

        /// <summary>
        /// Message is read-only, so the private field is set through reflection. This changes the
        /// caller's exception object itself. The method recurses once for each exception in the
        /// InnerException chain.
        /// </summary>
        private void RemoveSensitiveData(Exception ex)
        {
            typeof(Exception).GetField("_message", BindingFlags.Instance | BindingFlags.NonPublic).
                SetValue(ex, RemoveSensitiveData(ex.Message));

            if (ex.InnerException != null)
                RemoveSensitiveData(ex.InnerException);
        }

        private string RemoveSensitiveData(string textWithSensitiveData)
        {
            // For example, with machine "HOST1", user "ann" and domain "CORP", the text "Denied
            // for CORP\ann on host1" becomes "Denied for <value>\<value> on <value>". Regex.Escape
            // keeps dots and other special characters in the names literal.
            var sensitiveValues = new List<string>();
            sensitiveValues.Add(Environment.MachineName);
            sensitiveValues.Add(Environment.UserName);
            sensitiveValues.Add(Environment.UserDomainName);

            // Builds an alternation of the escaped names such as "(?:HOST|user|DOMAIN)", and every
            // case-insensitive hit anywhere in the text becomes "<value>".
            var regex = "(?:" + String.Join("|", sensitiveValues.ConvertAll(Regex.Escape)) + ")";

            return Regex.Replace(textWithSensitiveData, regex, "<value>", RegexOptions.IgnoreCase);
        }

        private string ToAppInsightsFeature(string featureName)
        {
            return featureName.Replace('.', '/');
        }

        #endregion
    }
}
