/*
 * Creates and unloads a separate application domain, and serves as a MarshalByRefObject that can
 * be instantiated inside that domain so that reflection lookups run there. Callers create the
 * domain, create this type in it, call GetPropertyValueFromStaticType through the returned proxy,
 * and then unload the domain.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Reflection;
    using System.Security.Policy;

    /// <summary>
    /// Helper class used to generate an off server app domain for collecting server dimensions.
    /// </summary>
    internal class AppDomainHelper : MarshalByRefObject
    {
        public static AppDomain CreateAppDomain(string name)
        {
            var currentAssembly = Assembly.GetExecutingAssembly();
            // The new domain probes the folder holding this assembly and shares the current
            // domain's configuration file, so it can resolve the same dependencies. Code download
            // is disabled.
            AppDomainSetup appDomainSetup = new AppDomainSetup()
            {
                ApplicationBase = Directory.GetParent(currentAssembly.Location).FullName,
                DisallowBindingRedirects = false,
                DisallowCodeDownload = true,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            };

            // A null evidence argument is passed, so no explicit evidence is supplied for the new
            // domain.
            return AppDomain.CreateDomain(name, null, appDomainSetup);
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Must return valid value")]
        public static void UnloadAppDomain(AppDomain ad)
        {
            // A null domain is ignored, so callers can pass a domain whose creation failed. Unload
            // failures are logged rather than thrown.
            if (ad != null)
            {
                try
                {
                    AppDomain.Unload(ad);
                }
                catch (Exception e)
                {
                    Logger.Instance.TraceError("UnloadAppDomain failed. {0}", e);
                }
            }
        }

        public object GetPropertyValueFromStaticType(
            string assemblyName,
            string publicKeyToken,
            bool loadLatestAssemblyVersion,
            string typeName,
            string propertyName)
        {
            // When called through a proxy from another domain, this runs in the domain that owns
            // the instance, so any assembly the lookup loads is loaded there and not into the
            // caller's domain.
            return ReflectionHelper.GetPropertyValueFromStaticType(assemblyName, publicKeyToken, true, typeName, propertyName);
        }
    }
}
