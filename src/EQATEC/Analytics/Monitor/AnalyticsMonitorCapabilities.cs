using System;
using EQATEC.Analytics.Monitor.Policy;

namespace EQATEC.Analytics.Monitor
{
    /// <summary>
    /// Gets the capabilities of the Analytics Monitor. Transform the policy restrictions to usable objects.
    /// </summary>
    public class AnalyticsMonitorCapabilities
    {
        /// <summary>
        /// Each getter reads through this policy on every call and caches nothing, so results
        /// follow whatever the policy holds at that moment.
        /// </summary>
        private readonly MonitorPolicy m_policy;

        /// <summary>
        /// The policy is not checked for null here; a null policy surfaces later as a
        /// NullReferenceException on the first property read.
        /// </summary>
        internal AnalyticsMonitorCapabilities(MonitorPolicy policy)
        {
            m_policy = policy;
        }

        /// <summary>
        /// Gets the maximum length of context property of exception data.
        /// </summary>
        public int MaxLengthOfExceptionContextMessage
        {
            // All getters share this SettingsRestrictions path, so if that object is null every
            // property throws the same NullReferenceException.
            get { return m_policy.SettingsRestrictions.MaxExceptionExtraInfo.Value; }
        }

        /// <summary>
        /// Gets the maximum allowed bandwidth usage (in KB) per a 24 hour period.
        /// </summary>
        public int MaxAllowedBandwidthUsagePerDayInKB
        {
            get { return m_policy.SettingsRestrictions.MaxBandwidthUsagePerDayInKB.Value; }
        }

        /// <summary>
        /// Gets the maximum length of feature name.
        /// </summary>
        public int MaxLengthOfFeatureName
        {
            get { 
                return m_policy.SettingsRestrictions.MaxFeatureIdSize.Value; }
        }

        /// <summary>
        /// Gets the maximum number of installation properties.
        /// </summary>
        public int MaxNumberOfInstallationProperties
        {
            get { return m_policy.SettingsRestrictions.MaxInstallationProperties.Value; }
        }

        /// <summary>
        /// Gets the maximum length in characters of the Key part of a custom installation property (Key-Value pair).
        /// </summary>
        public int MaxKeySizeOfInstallationPropertyKey
        {
            get { return m_policy.SettingsRestrictions.MaxInstallationPropertyKeySize.Value; }
        }

        /// <summary>
        /// Gets the maximum size of the internal storage in KB.
        /// </summary>
        public int MaxStorageSizeInKB
        {
            get { return m_policy.SettingsRestrictions.MaxStorageSizeInKB.Value; }
        }

        /// <summary>
        /// Gets the maximum length of the InstallationId string. If the length of the provided InstallationId exceeds this value an InvalidOperationException is thrown when StartSession()
        /// is called.
        /// </summary>
        public int MaxInstallationIDSize
        {
            get { return m_policy.SettingsRestrictions.MaxInstallationIDSize.Value; }
        }
    }
}
