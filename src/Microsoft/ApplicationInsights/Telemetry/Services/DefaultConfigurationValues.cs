/*
 * Holds compile-time default settings for event collection. These cover the collector endpoints,
 * upload timing, which client details are gathered, batching sizes and the configuration file
 * name.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal static class DefaultConfigurationValues
    {
        public const string DataCollectorUrl = "https://dc.services.visualstudio.com/stats";
        public const string DeveloperModeDataDataCollectorUrl = "https://f5.services.visualstudio.com/stats";
        public const uint DataUploadIntervalInSeconds = 60;
        /// <summary>
        /// 30 * 60 = 1800 seconds, which is thirty minutes.
        /// </summary>
        public const uint MaxDataUploadIntervalInSeconds = 30 * 60;
        /// <summary>
        /// This is a double rather than a uint so the lower bound can be a fraction of a second,
        /// here 0.1 s.
        /// </summary>
        public const double MinDataUploadIntervalInSeconds = 0.1;
        public const bool Enabled = true;
        public const bool AutoFillClientPropertiesFromRequest = true;
        public const bool CollectClientIpAddress = true;
        public const bool CollectUserName = false;
        public const bool CollectMachineName = false;
        public const string UnknownBucket = "Unknown";
        public const int BatchEventsThreshold = 1000;
        /// <summary>
        /// At 500, the upload batch size is half of the 1000-event threshold above.
        /// </summary>
        public const int UploadBatchSize = 500;
        public const string ConfigurationFileName = "ApplicationInsights.config";
        public const bool IsDeveloperMode = false;
    }
}
