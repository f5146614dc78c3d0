// Stand-in for the Application Insights server analytics SDK (a preview that no registry
// serves): the helpers that the partial copy in src/Microsoft calls, each doing its work with
// the framework's own reflection, XML, JSON and mutex classes.
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;

    internal static class ReflectionHelper
    {
        /// <summary>
        /// Finds a loaded assembly by name and public key token; when none is loaded and
        /// loadAssembly is set, loads it. Returns null when it cannot be had.
        /// </summary>
        public static Assembly GetAssembly(string assemblyName, string publicKeyToken, bool loadAssembly)
        {
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(
                a => a.GetName().Name == assemblyName && GetPublicKeyToken(a.GetName()) == publicKeyToken);
            if (assembly == null && loadAssembly)
            {
                try
                {
                    assembly = Assembly.Load(assemblyName + ", Culture=neutral, PublicKeyToken=" + publicKeyToken);
                }
                catch (IOException)
                {
                }
            }

            return assembly;
        }

        /// <summary>
        /// Reads a static property of a type and follows a dotted path of instance properties from
        /// it, e.g. "CurrentRoleInstance.Role.Name". Returns null when any step is missing.
        /// </summary>
        public static object GetPropertyValueFromStaticType(string assemblyName, string publicKeyToken, bool loadAssembly, string typeName, string propertyName)
        {
            Assembly assembly = GetAssembly(assemblyName, publicKeyToken, loadAssembly);
            Type type = assembly == null ? null : assembly.GetType(typeName);
            if (type == null)
            {
                return null;
            }

            object value = null;
            bool isStatic = true;
            foreach (string name in propertyName.Split('.'))
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance));
                if (property == null)
                {
                    return null;
                }

                value = property.GetValue(isStatic ? null : value, null);
                if (value == null)
                {
                    return null;
                }

                type = value.GetType();
                isStatic = false;
            }

            return value;
        }

        private static string GetPublicKeyToken(AssemblyName name)
        {
            byte[] token = name.GetPublicKeyToken();
            return token == null ? string.Empty : string.Concat(token.Select(b => b.ToString("x2")));
        }
    }

    /// <summary>
    /// The ApplicationInsights.config file: an ActiveProfile element naming one of its Profile
    /// elements, whose sections hold the settings.
    /// </summary>
    internal class ProfileConfiguration
    {
        private static readonly XNamespace SettingsNamespace = "http://schemas.microsoft.com/ApplicationInsights/2013/Settings";
        private readonly string _activeProfile;
        private readonly XElement _profile;

        private ProfileConfiguration(string activeProfile, XElement profile)
        {
            _activeProfile = activeProfile;
            _profile = profile;
        }

        /// <summary>
        /// Returns null when the file is missing or names no profile it holds.
        /// </summary>
        public static ProfileConfiguration LoadConfigurationFile(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }

            XElement root = XDocument.Load(path).Root;
            string activeProfile = (string)root.Element(SettingsNamespace + "ActiveProfile");
            XElement profile = root.Descendants(SettingsNamespace + "Profile")
                .FirstOrDefault(p => (string)p.Attribute("name") == activeProfile);
            return profile == null ? null : new ProfileConfiguration(activeProfile, profile);
        }

        public string GetActiveProfileValue()
        {
            return _activeProfile;
        }

        /// <summary>
        /// The active profile's sections as a ProfileSettings document, or null when the profile
        /// has no section of that name.
        /// </summary>
        public string GetConfiguration(ProfileName profileName)
        {
            if (_profile.Element(SettingsNamespace + profileName.ToString()) == null)
            {
                return null;
            }

            return new XElement(SettingsNamespace + "ProfileSettings", _profile.Elements()).ToString();
        }
    }

    /// <summary>
    /// A named mutex shared by every process that uses the same application insights id.
    /// </summary>
    internal class Synchronizer : ISynchronizer
    {
        private readonly string _uniqueString;
        private readonly Mutex _mutex;

        public Synchronizer(string applicationInsightsId)
        {
            _uniqueString = "ApplicationInsights." + applicationInsightsId;
            _mutex = new Mutex(false, _uniqueString);
        }

        public string GetUniqueStringForSynchronization()
        {
            return _uniqueString;
        }

        public bool TryLock()
        {
            return _mutex.WaitOne(0);
        }

        public void Release()
        {
            _mutex.ReleaseMutex();
        }

        public void Dispose()
        {
            _mutex.Dispose();
        }
    }

    /// <summary>
    /// Serializes a data contract to JSON.
    /// </summary>
    internal class EventDataFormatter<T> : IEventDataFormatter<T>
    {
        private readonly DataContractJsonSerializer _serializer = new DataContractJsonSerializer(typeof(T));
        private readonly MemoryStream _stream = new MemoryStream();

        public string Serialize(T data)
        {
            _stream.SetLength(0);
            _serializer.WriteObject(_stream, data);
            return Encoding.UTF8.GetString(_stream.ToArray());
        }

        public void Dispose()
        {
            _stream.Dispose();
        }
    }
}
