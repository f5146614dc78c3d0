/*
 * Builds a Configurations object from a MonitoringSettingsReader, one setting at a time. Each
 * setter reads one named value, converts it, and writes it only when conversion succeeds. A
 * missing or malformed setting therefore leaves the value the Configurations constructor gave. The
 * static GetConfigurationsFromReader starts from a new Configurations object and falls back to a
 * caller's ApplicationInsightsId when the file gives no valid one.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using Microsoft.ApplicationInsights.Telemetry.Services.Platform;

    /// <summary>
    /// Reads configuration values from settings reader.
    /// </summary>
    internal class ConfigurationsReader
    {
        /// <summary>
        /// The component id is read from the component settings section. All other names are read
        /// from the server analytics section.
        /// </summary>
        public const string ComponentIdName = "ComponentID";
        public const string EnabledName = "enabled";
        public const string DataUploadIntervalInSecondsName = "DataUploadIntervalInSeconds";
        public const string AutoFillClientPropertiesFromRequestName = "AutoFillClientPropertiesFromRequest";
        public const string CollectClientIPAddressName = "CollectClientIPAddress";
        public const string DataCollectorUrlName = "Microsoft.ApplicationInsights.Telemetry.Services.3ce6dcc7-232b-420d-8866-0d29dd025c27";
        public const string DeveloperModeDataCollectorUrlName = "Microsoft.ApplicationInsights.Telemetry.Services.6ce15a04-2cd2-404f-861e-ca827a788ad3";
        public const string SendToRawStreamName = "SendToRawStream";
        public const string CollectUserNameName = "CollectUserName";
        public const string CollectMachineNameName = "CollectMachineName";

        private readonly MonitoringSettingsReader _settingsReader;

        public ConfigurationsReader(MonitoringSettingsReader settingsReader)
        {
            this._settingsReader = settingsReader;
        }

        /// <summary>
        /// Only ApplicationInsightsId is taken from defaultConfigurations. All other values come
        /// from the settings or from a new Configurations object's defaults, not from
        /// defaultConfigurations. A null defaultConfigurations simply skips the fallback.
        /// </summary>
        public static Configurations GetConfigurationsFromReader(
            MonitoringSettingsReader settingsReader,
            Configurations defaultConfigurations)
        {
            Configurations configurations = new Configurations();
            ConfigurationsReader reader = new ConfigurationsReader(settingsReader);
            reader.ReadConfiguration(configurations);

            if (!configurations.IsApplicationInsightsIdValid && defaultConfigurations != null
                && defaultConfigurations.IsApplicationInsightsIdValid)
            {
                configurations.ApplicationInsightsId = defaultConfigurations.ApplicationInsightsId;
            }

            return configurations;
        }

        /// <summary>
        /// Read and apply configuations stored in config file.
        /// </summary>
        /// <param name="configurations">Configurations object to be updated</param>
        public void ReadConfiguration(Configurations configurations)
        {
            this.SetIsDeveloperMode(configurations);
            this.SetApplicationInsightsId(configurations);
            this.SetAutoFillClientPropertiesFromRequest(configurations);
            this.SetCollectClientIPAddress(configurations);
            this.SetDataCollectionUri(configurations);
            this.SetDeveloperModeDataCollectionUri(configurations);
            this.SetDataUploadIntervalInSeconds(configurations);
            this.SetCollectUserName(configurations);
            this.SetCollectMachineName(configurations);
            this.SetEnabled(configurations);
        }

        private void SetApplicationInsightsId(Configurations configurations)
        {
            string appInsightsId = this._settingsReader.GetComponentSetting(ComponentIdName);
            // An id that fails Configurations.ValidateApplicationInsightsId is ignored, leaving
            // the previous id so that GetConfigurationsFromReader can apply its fallback.
            if (Configurations.ValidateApplicationInsightsId(appInsightsId))
            {
                configurations.ApplicationInsightsId = appInsightsId;
            }
        }

        private void SetAutoFillClientPropertiesFromRequest(Configurations configurations)
        {
            // ToBoolean uses bool.TryParse, which accepts "true" or "false" in any letter case
            // with surrounding white space. Values such as "1", "yes" or a missing setting give
            // null, and the property is left unchanged.
            bool? fillClientPropertiesFlag =
                this._settingsReader.GetServerAnalyticsSetting(AutoFillClientPropertiesFromRequestName).ToBoolean();
            if (fillClientPropertiesFlag != null)
            {
                configurations.AutoFillClientPropertiesFromRequest = fillClientPropertiesFlag.Value;
            }
        }

        private void SetCollectClientIPAddress(Configurations configurations)
        {
            bool? iPAddressFlag = this._settingsReader.GetServerAnalyticsSetting(CollectClientIPAddressName).ToBoolean();
            if (iPAddressFlag != null)
            {
                configurations.CollectClientIPAddress = iPAddressFlag.Value;
            }
        }

        /// <summary>
        /// The null check keeps a missing setting from reaching the Uri constructor. A text that is
        /// not an absolute URI throws UriFormatException, which is logged at information level.
        /// Either failure leaves DataCollectionUri unchanged.
        /// </summary>
        private void SetDataCollectionUri(Configurations configurations)
        {
            try
            {
                string serverAnalyticsSetting = this._settingsReader.GetServerAnalyticsSetting(DataCollectorUrlName);

                if (serverAnalyticsSetting != null)
                {
                    configurations.DataCollectionUri = new Uri(serverAnalyticsSetting);
                }
            }
            catch (ArgumentException e)
            {
                Logger.Instance.TraceInformation("Exception while parsing DataCollectionUri: {0}", e);
            }
            catch (UriFormatException e)
            {
                Logger.Instance.TraceInformation("Exception while parsing DataCollectionUri: {0}", e);
            }
        }

        /// <summary>
        /// Follows the same rules as SetDataCollectionUri, but writes
        /// DeveloperModeDataCollectionUri and reads it from its own setting name.
        /// </summary>
        private void SetDeveloperModeDataCollectionUri(Configurations configurations)
        {
            try
            {
                string serverAnalyticsSetting =
                    this._settingsReader.GetServerAnalyticsSetting(DeveloperModeDataCollectorUrlName);

                if (serverAnalyticsSetting != null)
                {
                    configurations.DeveloperModeDataCollectionUri = new Uri(serverAnalyticsSetting);
                }
            }
            catch (ArgumentException e)
            {
                Logger.Instance.TraceInformation("Exception while parsing DeveloperModeDataCollectionUri: {0}", e);
            }
            catch (UriFormatException e)
            {
                Logger.Instance.TraceInformation("Exception while parsing DeveloperModeDataCollectionUri: {0}", e);
            }
        }

        private void SetDataUploadIntervalInSeconds(Configurations configurations)
        {
            double? dataUploadInterval =
                                    this._settingsReader.GetServerAnalyticsSetting(DataUploadIntervalInSecondsName).ToDouble();
            if (dataUploadInterval != null)
            {
                configurations.DataUploadIntervalInSeconds = dataUploadInterval.Value;
            }
        }

        /// <summary>
        /// "false" here switches the component off. Any text that bool.TryParse rejects keeps the
        /// existing Enabled value.
        /// </summary>
        private void SetEnabled(Configurations configurations)
        {
            bool? enabled = this._settingsReader.GetServerAnalyticsSetting(EnabledName).ToBoolean();
            if (enabled != null)
            {
                configurations.Enabled = enabled.Value;
            }
        }

        /// <summary>
        /// Developer mode is read from the setting named SendToRawStream, not from a setting named
        /// after the property.
        /// </summary>
        private void SetIsDeveloperMode(Configurations configurations)
        {
            bool? isDevMode = this._settingsReader.GetServerAnalyticsSetting(SendToRawStreamName).ToBoolean();
            if (isDevMode != null)
            {
                configurations.IsDeveloperMode = isDevMode.Value;
            }
        }

        /// <summary>
        /// Follows the same rules as the other flags: only "true" or "false" in any letter case
        /// changes CollectUserName.
        /// </summary>
        private void SetCollectUserName(Configurations configurations)
        {
            bool? collectUserName = this._settingsReader.GetServerAnalyticsSetting(CollectUserNameName).ToBoolean();
            if (collectUserName != null)
            {
                configurations.CollectUserName = collectUserName.Value;
            }
        }

        /// <summary>
        /// A missing or unparsable value keeps the CollectMachineName value set by the
        /// Configurations constructor.
        /// </summary>
        private void SetCollectMachineName(Configurations configurations)
        {
            bool? collectMachineName = this._settingsReader.GetServerAnalyticsSetting(CollectMachineNameName).ToBoolean();
            if (collectMachineName != null)
            {
                configurations.CollectMachineName = collectMachineName.Value;
            }
        }
    }
}
