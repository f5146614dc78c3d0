// Stand-in for the Application Insights server analytics SDK (a preview that no registry
// serves): small types that the partial copy in src/Microsoft uses, with the members it uses.
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System.IO;
    using System.Runtime.Serialization;

    /// <summary>
    /// One event waiting for upload: its beacon and the data serialized into it.
    /// </summary>
    internal class AnalyticsEvent
    {
        public Beacon BeaconData { get; set; }

        public Data Data { get; set; }
    }

    [DataContract]
    internal class Data
    {
    }

    internal class ServerDimensions
    {
        public string DeploymentId { get; set; }

        public string RoleInstanceOrMachineName { get; set; }

        public string RoleOrClusterName { get; set; }
    }

    internal enum ProfileName
    {
        ServerAnalytics
    }

    internal static class DebugOutputFormatStrings
    {
        public const string DeploymentIdAutoCollected = "Deployment id collected: {0}";
        public const string RoleInstanceAutoCollected = "Role instance collected: {0}";
        public const string RoleNameAutoCollected = "Role name collected: {0}";
        public const string ActiveProfile = "Active profile: {0}";
        public const string ConfigurationCouldNotBeLoaded = "Configuration could not be loaded from {0}";
        public const string DataUploadOnDemand = "Developer mode: data is uploaded as soon as it is collected.";
        public const string DataUploadSuccess = "Data uploaded.";
        public const string DataUploadFailedAndDataCached = "Data upload failed; the data is cached for a later upload.";
        public const string Comma = ",";

        /// <summary>
        /// {0} is the line break, {1} the key and {2} the value.
        /// </summary>
        public const string KeyValuePairFormat = "{0}{1}: {2}";
    }

    internal static class PathStringExtensions
    {
        /// <summary>
        /// Replaces each character that a file or folder name may not hold with '_'.
        /// </summary>
        public static string SanitizePathString(this string path)
        {
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                path = path.Replace(invalid, '_');
            }

            return path;
        }
    }
}
