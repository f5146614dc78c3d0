// Stand-in for the analytics monitor library, which no registry serves: the types that the
// partial copy in src/EQATEC names, with only the members it uses.
namespace EQATEC.Analytics.Monitor
{
    public class StorageDataDescriptor
    {
    }

    internal class StatisticsData
    {
    }
}

namespace EQATEC.Analytics.Monitor.Policy
{
    internal class MonitorPolicy
    {
        public MonitorPolicy()
        {
            SettingsRestrictions = new SettingsRestrictions();
        }

        public SettingsRestrictions SettingsRestrictions { get; private set; }
    }

    /// <summary>
    /// Limits the policy sets on the monitor; a limit the policy leaves out has no value.
    /// </summary>
    internal class SettingsRestrictions
    {
        public int? MaxExceptionExtraInfo { get; set; }
        public int? MaxBandwidthUsagePerDayInKB { get; set; }
        public int? MaxFeatureIdSize { get; set; }
        public int? MaxInstallationProperties { get; set; }
        public int? MaxInstallationPropertyKeySize { get; set; }
        public int? MaxStorageSizeInKB { get; set; }
        public int? MaxInstallationIDSize { get; set; }
    }
}

namespace EQATEC.Analytics.Monitor.Messaging
{
    internal class MessagePayload
    {
    }

    internal class MessageResponse
    {
    }

    internal class SendMessageResult
    {
    }
}

namespace EQATEC.Analytics.Monitor.Model
{
    internal class MessageContext
    {
    }

    internal class Statistics
    {
    }
}
