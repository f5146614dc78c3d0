/*
 * Records feature usage, values, timed operations and exceptions by sending each call to two back
 * ends: an analytics monitor and the static ServerAnalytics request. The constructor sets up both,
 * leaves ServerAnalytics disabled and opens the one request that all later calls log into. Start
 * enables both, and Stop ends the monitor and disposes that request, so tracking belongs between
 * Start and Stop. Machine, user and domain names are masked out of exception messages before they
 * are sent. Feature names reach the monitor with dots and ServerAnalytics with slashes.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using EQATEC.Analytics.Monitor;
using Microsoft.ApplicationInsights.Telemetry.Services;
using System;


namespace TelemetryLibrary
{
    public class TelemetryRecorder : ITelemetryRecorder
    {
        /// <summary>
        /// Created in the constructor and used by every tracking method, so it is never null after
        /// construction.
        /// </summary>
        private IAnalyticsMonitor monitor;

        public TelemetryRecorder(string telerikAnalyticsKey, string appInsightsKey)
        {
            this.InitializeTelerikAnalytics(telerikAnalyticsKey);

            InitializeAppInsights(appInsightsKey);
        }

        private void InitializeTelerikAnalytics(string telerikAnalyticsKey)
        {
            var settings = AnalyticsMonitorFactory.CreateSettings(telerikAnalyticsKey);
            // Test mode is on when the current user or machine name matches one of the names
            // checked in IsTestEnvironment.
            settings.TestMode = IsTestEnvironment();
            this.monitor = AnalyticsMonitorFactory.CreateMonitor(settings);
        }

        private static bool IsTestEnvironment()
        {
            // string.Compare with ignoreCase true returns 0 on a case-insensitive match.
            return string.Compare(Environment.UserName, "Dorrevo", true) == 0 ||
                string.Compare(Environment.MachineName, "SERVERTOGO", true) == 0 ||
                string.Compare(Environment.MachineName, "VSALM", true) == 0;
        }

        private static void InitializeAppInsights(string appInsightsKey)
        {
            // This flag and the empty ClientIPAddress set below keep a client address out of what
            // is sent.
            ServerAnalytics.CollectClientIPAddress = false;
            ServerAnalytics.Start(appInsightsKey);
            // first start will disable it.
            ServerAnalytics.Enabled = false;
            // BeginRequest opens the single CurrentRequest that every later LogEvent,
            // StartTimedEvent and Stop uses. The client fields then hold the OS version, UI
            // culture name and executable file name.
            ServerAnalytics.BeginRequest();
            ServerAnalytics.CurrentRequest.ClientOperatingSystem = Environment.OSVersion.VersionString;
            ServerAnalytics.CurrentRequest.ClientLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.EnglishName;
            ServerAnalytics.CurrentRequest.ClientBrowser = System.IO.Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
            ServerAnalytics.CurrentRequest.ClientIPAddress = string.Empty;
        }

        public void Start()
        {
            this.monitor.Start();
            // The constructor disabled ServerAnalytics, so its events only flow once this runs.
            ServerAnalytics.Enabled = true;

            // Each check is an if/else pair, so at most one user-based and one machine-based
            // special-user feature is tracked per Start.
            if (string.Compare(Environment.UserName, "Dorrevo", true) == 0)
            {
                this.monitor.TrackFeature("SpecialUsers.IsDorrevo");
            }
            else if (string.Compare(Environment.UserDomainName, "REDMOND", true) == 0)
            {
                this.monitor.TrackFeature("SpecialUsers.IsRedmond");
            }

            if (string.Compare(Environment.MachineName, "VSALM", true) == 0)
            {
                this.monitor.TrackFeature("SpecialUsers.IsVSALM");
            }
            else if (string.Compare(Environment.MachineName, "SERVERTOGO", true) == 0)
            {
                this.monitor.TrackFeature("SpecialUsers.SERVERTOGO");
            }
        }

        public void Stop()
        {
            this.monitor.Stop();
            // Disposing ends the request opened in InitializeAppInsights, and later tracking calls
            // would use that disposed request.
            ServerAnalytics.CurrentRequest.Dispose();
        }

        public void TrackFeatureUsage(string featureName)
        {
            this.monitor.TrackFeature(featureName);
            ServerAnalytics.CurrentRequest.LogEvent(ToAppInsightsFeature(featureName));
        }

        public ITelemetryTimedOperation TrackFeatureUsageStarted(string featureName)
        {
            var timingScope = this.monitor.TrackFeatureStart(featureName);
            var appInsightsTimedEvent = ServerAnalytics.CurrentRequest.StartTimedEvent(ToAppInsightsFeature(featureName));
            // Both back-end timers are already running when the operation is built, and it ends or
            // cancels them together.
            return new TelemetryTimedOperation(featureName, timingScope, appInsightsTimedEvent);
        }

        public void TrackValue(string featureName, long trackedValue)
        {
            this.monitor.TrackFeatureValue(featureName, trackedValue);
            // The number travels as a "Value" property on the event.
            ServerAnalytics.CurrentRequest.LogEvent(ToAppInsightsFeature(featureName), new Dictionary<string, object>() { { "Value", trackedValue } });
        }

        public void TrackException(Exception ex)
        {
            // A failure while masking must not block the report, so it is tracked on its own and
            // the original exception is still sent below.
            try
            {
                this.RemoveSensitiveData(ex);
            }
            catch (Exception swallow)
            {
                this.monitor.TrackException(swallow,
                    "Swallowed exception when trying to remove sensitive information (by using reflection on the internal _message field)");
            }

            this.monitor.TrackException(ex);
            // ForceSync sends the exception report right away instead of waiting for a later sync.
            this.monitor.ForceSync();
            // The exception's ToString text is used as the event name.
            ServerAnalytics.CurrentRequest.LogEvent(ex.ToString());
        }

        private void RemoveSensitiveData(Exception ex)
        {
            // Message has no setter, so the base Exception's private _message field is written by
            // reflection. If GetField returns null, SetValue throws, and TrackException catches
            // it.
            typeof(Exception)
                .GetField("_message", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ex, RemoveSensitiveData(ex.Message));

            // The recursion walks the InnerException chain and masks every level's message.
            if (ex.InnerException != null)
            {
                this.RemoveSensitiveData(ex.InnerException);
            }
        }

        private string RemoveSensitiveData(string textWithSensitiveData)
        {
            var userInformation = new List<string>();
            userInformation.Add(Environment.MachineName);
            userInformation.Add(Environment.UserName);
            userInformation.Add(Environment.UserDomainName);
            // Example: machine PC1, user bob, domain CORP give the pattern "(?:PC1|bob|CORP)",
            // each name escaped. Then "denied CORP\bob" becomes "denied <value>\<value>".
            string userInformationRegex = "(?:" + string.Join("|", userInformation.ConvertAll(Regex.Escape)) + ")";
            // Matches anywhere in the text, ignoring case, including inside longer words.
            return Regex.Replace(textWithSensitiveData, userInformationRegex, "<value>", RegexOptions.IgnoreCase);
        }

        private string ToAppInsightsFeature(string featureName)
        {
            // Example: "Editor.Save" becomes "Editor/Save".
            return featureName.Replace('.', '/');
        }
    }
}
