// Stand-in for the analytics monitor library, which no registry serves: the monitor that
// TelemetryLibrary's recorders call. It sends nothing anywhere; each record it is given is
// written through System.Diagnostics.Trace under the category "EQATEC".
using System;
using System.Diagnostics;

namespace EQATEC.Analytics.Monitor
{
    /// <summary>
    /// The monitor's settings; the product key names the product the records belong to.
    /// </summary>
    public class AnalyticsMonitorSettings
    {
        internal AnalyticsMonitorSettings(string productId)
        {
            ProductId = productId;
        }

        public string ProductId { get; private set; }

        /// <summary>
        /// Marks the records as coming from a developer or test machine.
        /// </summary>
        public bool TestMode { get; set; }
    }

    public interface IAnalyticsMonitor
    {
        void Start();
        void Stop();
        void TrackFeature(string featureName);
        TimingScope TrackFeatureStart(string featureName);
        void TrackFeatureValue(string featureName, long trackedValue);
        void TrackException(Exception exception);
        void TrackException(Exception exception, string contextMessage);
        void ForceSync();
    }

    public static class AnalyticsMonitorFactory
    {
        public static AnalyticsMonitorSettings CreateSettings(string productId)
        {
            return new AnalyticsMonitorSettings(productId);
        }

        public static IAnalyticsMonitor CreateMonitor(AnalyticsMonitorSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            return new TraceAnalyticsMonitor(settings);
        }
    }

    /// <summary>
    /// Times one feature from TrackFeatureStart until Complete or Cancel.
    /// </summary>
    public class TimingScope : IDisposable
    {
        private readonly string _featureName;
        private readonly Stopwatch _watch = Stopwatch.StartNew();

        internal TimingScope(string featureName)
        {
            _featureName = featureName;
        }

        public void Complete()
        {
            TraceAnalyticsMonitor.Record("Feature completed: {0} after {1} ms", _featureName, _watch.ElapsedMilliseconds);
        }

        public void Cancel()
        {
            TraceAnalyticsMonitor.Record("Feature cancelled: {0}", _featureName);
        }

        public void Dispose()
        {
            _watch.Stop();
        }
    }

    internal class TraceAnalyticsMonitor : IAnalyticsMonitor
    {
        private const string CATEGORY = "EQATEC";
        private readonly AnalyticsMonitorSettings _settings;
        private bool _isStarted;

        public TraceAnalyticsMonitor(AnalyticsMonitorSettings settings)
        {
            _settings = settings;
        }

        internal static void Record(string format, params object[] args)
        {
            Trace.WriteLine(string.Format(format, args), CATEGORY);
        }

        public void Start()
        {
            _isStarted = true;
            Record("Monitor started: product {0}, test mode {1}", _settings.ProductId, _settings.TestMode);
        }

        public void Stop()
        {
            if (_isStarted)
            {
                _isStarted = false;
                Record("Monitor stopped: product {0}", _settings.ProductId);
            }
        }

        public void TrackFeature(string featureName)
        {
            Record("Feature: {0}", featureName);
        }

        public TimingScope TrackFeatureStart(string featureName)
        {
            Record("Feature started: {0}", featureName);
            return new TimingScope(featureName);
        }

        public void TrackFeatureValue(string featureName, long trackedValue)
        {
            Record("Feature value: {0} = {1}", featureName, trackedValue);
        }

        public void TrackException(Exception exception)
        {
            Record("Exception: {0}: {1}", exception.GetType().FullName, Describe(exception));
        }

        public void TrackException(Exception exception, string contextMessage)
        {
            Record("Exception: {0}: {1} ({2})", exception.GetType().FullName, Describe(exception), contextMessage);
        }

        public void ForceSync()
        {
            Record("Sync forced: product {0}", _settings.ProductId);
        }

        /// <summary>
        /// The message of the exception and of each inner exception, outermost first.
        /// </summary>
        private static string Describe(Exception exception)
        {
            string text = exception.Message;
            for (Exception inner = exception.InnerException; inner != null; inner = inner.InnerException)
            {
                text += " ---> " + inner.Message;
            }
            return text;
        }
    }
}
