/*
 * Fills a ServerDimensions object with the deployment id, role instance id and role name read by
 * reflection from the Azure runtime's RoleEnvironment type. If ReflectionHelper finds the runtime
 * assembly in the current domain, the lookups run there. Otherwise they run inside a temporary
 * application domain created through AppDomainHelper, which is always unloaded afterwards. A value
 * replaces the object's existing value only when the lookup returns a string.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;

    /// <summary>
    /// Gathers information that will be filled for each telemetry object. 
    /// Collect role instance, role name, deployment Id, etc.
    /// </summary>
    internal static class AzureServerHelper
    {
        // Constants to get server dimensions from Azure SDK through reflection
        private const string WindowsAzureAssemblyName = "Microsoft.WindowsAzure.ServiceRuntime";
        private const string WindowsAzureAssemblyPublicKeyToken = "31bf3856ad364e35";
        private const string AzureAppDomainNamePrefix = "MS.SA.AzRT.";
        private const string DeploymentIdKey = "DeploymentId";
        private const string RoleInstanceIdKey = "CurrentRoleInstance.Id";
        private const string RoleNameKey = "CurrentRoleInstance.Role.Name";
        private const string RoleEnvironmentFullName = "Microsoft.WindowsAzure.ServiceRuntime.RoleEnvironment";

        public static ServerDimensions GetServerDimensions()
        {
            var serverDimensions = new ServerDimensions();
            // The assembly lookup passes false for the load flag, the same flag the later property
            // lookups use.
            if (IsAzureRunTimeLoaded())
            {
                Logger.Instance.TraceInformation("Azure Runtime already loaded. Using current app domain for auto filling.");
                GetServerDimensions(ReflectionHelper.GetPropertyValueFromStaticType, serverDimensions);
            }
            else
            {
                Logger.Instance.TraceInformation("Azure Runtime not loaded. Using new app domain for auto filling.");
                GetServerDimensionsFromNewAppDomain(serverDimensions);
            }

            return serverDimensions;
        }

        /// <summary>
        /// Each of the three lookups is independent, so one missing property leaves only its own
        /// field unchanged. The delegate is either the local ReflectionHelper method or the proxy
        /// method of an AppDomainHelper living in another domain.
        /// </summary>
        public static void GetServerDimensions(Func<string, string, bool, string, string, object> getPropertyValueFromStaticType, ServerDimensions serverDimensions)
        {
            var deploymentId =
                getPropertyValueFromStaticType(WindowsAzureAssemblyName, WindowsAzureAssemblyPublicKeyToken,
                    false, RoleEnvironmentFullName, DeploymentIdKey);
            serverDimensions.DeploymentId = GetServerDimension(serverDimensions.DeploymentId, deploymentId, DebugOutputFormatStrings.DeploymentIdAutoCollected);

            var roleInstance = getPropertyValueFromStaticType(WindowsAzureAssemblyName,
                WindowsAzureAssemblyPublicKeyToken, false, RoleEnvironmentFullName, RoleInstanceIdKey);
            serverDimensions.RoleInstanceOrMachineName = GetServerDimension(serverDimensions.RoleInstanceOrMachineName, roleInstance, DebugOutputFormatStrings.RoleInstanceAutoCollected);

            var roleName = getPropertyValueFromStaticType(WindowsAzureAssemblyName,
                WindowsAzureAssemblyPublicKeyToken, false, RoleEnvironmentFullName, RoleNameKey);
            serverDimensions.RoleOrClusterName = GetServerDimension(serverDimensions.RoleOrClusterName, roleName, DebugOutputFormatStrings.RoleNameAutoCollected);
        }

        /// <summary>
        /// Any non-string result, including null, keeps defaultValue. The debug message is logged
        /// only when a collected string is used.
        /// </summary>
        private static string GetServerDimension(string defaultValue, object collectedValue, string debugMessage)
        {
            var value = collectedValue as string;

            if (value != null)
            {
                DebuggerLogger.Instance.LogDebugMessage(debugMessage, value);

                return value;
            }

            return defaultValue;
        }

        private static bool IsAzureRunTimeLoaded()
        {
            var assembly = ReflectionHelper.GetAssembly(WindowsAzureAssemblyName, WindowsAzureAssemblyPublicKeyToken, false);
            return assembly != null;
        }

        /// <summary>
        /// Warps exceptions and performs error handling.
        /// </summary>
        /// <param name="serverDimensions">Server dimension to be populated</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Must return valid value")]
        private static void GetServerDimensionsFromNewAppDomain(ServerDimensions serverDimensions)
        {
            AppDomain appDomain = null;
            try
            {
                // A fresh GUID in the name gives every call its own distinct domain name.
                appDomain = AppDomainHelper.CreateAppDomain(AzureAppDomainNamePrefix + Guid.NewGuid());
                string currentAssemblyFullName = Assembly.GetExecutingAssembly().FullName;
                // CreateInstanceAndUnwrap returns a proxy to the object created in the new domain.
                // If the result does not cast to AppDomainHelper, nothing is filled and an error
                // is logged.
                var appDomainHelper = appDomain.CreateInstanceAndUnwrap(currentAssemblyFullName, typeof(AppDomainHelper).FullName) as AppDomainHelper;

                if (appDomainHelper != null)
                {
                    GetServerDimensions(appDomainHelper.GetPropertyValueFromStaticType, serverDimensions);
                }
                else
                {
                    Logger.Instance.TraceError("RoleName, RoleInstanceName and DeploymentId could not be detected because an App Domain could not be created.");
                }
            }
            catch (Exception exception)
            {
                // Any failure, whether creating the domain or during a lookup, is logged. Fields
                // not yet set keep their earlier values.
                Logger.Instance.TraceError("GetServerDimensions failed. {0}", exception);
            }
            finally
            {
                // Runs even when creation failed; UnloadAppDomain ignores a null domain.
                AppDomainHelper.UnloadAppDomain(appDomain);
            }
        }
    }
}
