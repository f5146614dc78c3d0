// Stand-in for the Application Insights server analytics SDK (a preview that no registry
// serves): the settings object that the partial copy in src/Microsoft reads and fills, starting
// from DefaultConfigurationValues.
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;

    internal class Configurations
    {
        private double _dataUploadIntervalInSeconds;

        public Configurations()
        {
            AutoFillClientPropertiesFromRequest = DefaultConfigurationValues.AutoFillClientPropertiesFromRequest;
            CollectClientIPAddress = DefaultConfigurationValues.CollectClientIpAddress;
            CollectUserName = DefaultConfigurationValues.CollectUserName;
            CollectMachineName = DefaultConfigurationValues.CollectMachineName;
            DataCollectionUri = new Uri(DefaultConfigurationValues.DataCollectorUrl);
            DeveloperModeDataCollectionUri = new Uri(DefaultConfigurationValues.DeveloperModeDataDataCollectorUrl);
            DataUploadIntervalInSeconds = DefaultConfigurationValues.DataUploadIntervalInSeconds;
            Enabled = DefaultConfigurationValues.Enabled;
            IsDeveloperMode = DefaultConfigurationValues.IsDeveloperMode;
        }

        public string ApplicationInsightsId { get; set; }

        public bool IsApplicationInsightsIdValid
        {
            get { return ValidateApplicationInsightsId(ApplicationInsightsId); }
        }

        public bool AutoFillClientPropertiesFromRequest { get; set; }

        public bool CollectClientIPAddress { get; set; }

        public bool CollectUserName { get; set; }

        public bool CollectMachineName { get; set; }

        public Uri DataCollectionUri { get; set; }

        public Uri DeveloperModeDataCollectionUri { get; set; }

        /// <summary>
        /// Kept between the minimum and maximum upload interval.
        /// </summary>
        public double DataUploadIntervalInSeconds
        {
            get { return _dataUploadIntervalInSeconds; }
            set
            {
                _dataUploadIntervalInSeconds = Math.Min(
                    Math.Max(value, DefaultConfigurationValues.MinDataUploadIntervalInSeconds),
                    DefaultConfigurationValues.MaxDataUploadIntervalInSeconds);
            }
        }

        public bool Enabled { get; set; }

        public bool IsDeveloperMode { get; set; }

        /// <summary>
        /// An application insights id is a GUID.
        /// </summary>
        public static bool ValidateApplicationInsightsId(string applicationInsightsId)
        {
            Guid id;
            return Guid.TryParse(applicationInsightsId, out id);
        }
    }
}
