/*
 * Parses settings XML and exposes string values from its ServerAnalytics and ComponentSettings
 * sections under the ProfileSettings root, in the schema namespace. The constructor locates both
 * section elements once. The getters then look up a name as a child element first and as an
 * attribute second. If the text is empty or fails to parse, both sections stay null and every
 * lookup returns null, so callers keep their defaults.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.XPath;

    /// <summary>
    /// Reads Monitoring Settings from given Settings file.
    /// </summary>
    internal class MonitoringSettingsReader
    {
        private const string MicrosoftAppanalyticsSchemas = "http://schemas.microsoft.com/ApplicationInsights/2013/Settings";
        private const string DefaultNamespace = "df";
        /// <summary>
        /// The df prefix is bound to the schema namespace in the constructor's namespace manager. A
        /// document whose elements are not in that namespace matches nothing.
        /// </summary>
        private const string ServeranalyticsNodeXpath =
            "/" + DefaultNamespace + ":ProfileSettings/" + DefaultNamespace + ":ServerAnalytics";
        private const string ComponentSettingsNodeXpath =
            "/" + DefaultNamespace + ":ProfileSettings/" + DefaultNamespace + ":ComponentSettings";

        private readonly XNamespace _analyticsXNamespaces;
        private readonly XElement _serverAnalyticsNode;
        private readonly XElement _componentSettingsNode;
        public MonitoringSettingsReader(string settings)
        {
            this._analyticsXNamespaces = MicrosoftAppanalyticsSchemas;

            if (!string.IsNullOrWhiteSpace(settings)) 
            {
                try
                {
                    // DTDs are prohibited and no resolver is set, so a document containing a DTD
                    // throws XmlException. That exception is caught below, leaving both sections
                    // null.
                    var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (StringReader sr = new StringReader(settings))
                    using (XmlReader xmlReader = XmlReader.Create(sr, readerSettings))
                    {
                        var doc = XDocument.Load(xmlReader);
                        XmlNamespaceManager nsmgr = new XmlNamespaceManager(new NameTable());
                        nsmgr.AddNamespace(DefaultNamespace, MicrosoftAppanalyticsSchemas);
                        
                        // XPathSelectElement returns the first matching element, or null when the
                        // section is absent.
                        this._serverAnalyticsNode = doc.XPathSelectElement(
                            ServeranalyticsNodeXpath,
                            nsmgr);
                        this._componentSettingsNode = doc.XPathSelectElement(
                            ComponentSettingsNodeXpath, 
                            nsmgr);
                    }
                }
                catch (XmlException e)
                {
                    // On a parse failure the sections stay null and lookups return null, not an
                    // exception.
                    Logger.Instance.TraceError("Exception while parsing ApplicationInsights.config: {0}", e);
                }
                catch (InvalidOperationException e)
                {
                    Logger.Instance.TraceError("Exception while parsing ApplicationInsights.config: {0}", e);
                }
            }
        }

        public string GetServerAnalyticsSetting(string name)
        {
            return this.GetSetting(this._serverAnalyticsNode, name);
        }

        public string GetComponentSetting(string name)
        {
            return this.GetSetting(this._componentSettingsNode, name);
        }

        /// <summary>
        /// A child element takes precedence over an attribute with the same name. In
        /// &lt;ServerAnalytics
        /// enabled="false"&gt;&lt;enabled&gt;true&lt;/enabled&gt;&lt;/ServerAnalytics&gt;, the
        /// lookup for "enabled" returns "true".
        /// </summary>
        private string GetSetting(XElement containingElement, string name)
        {
            // Loop through all elements to find the one we want.
            var s = GetValueFromElement(containingElement, name);

            if (s == null)
            {
                // Or see if the property is an attribute.
                s = GetValueFromAttribute(containingElement, name);
            }

            return s;
        }

        private string GetValueFromAttribute(XElement element, string name)
        {
            string s = null;

            if (element != null)
            {
                var attribute = element.Attribute(name);
                // The attribute is looked up by name with no namespace. A missing attribute or a
                // null section gives null.
                s = attribute != null ? attribute.Value : null;
            }

            return s;
        }

        private string GetValueFromElement(XElement containingElement, string name)
        {
            string s = null;
            if (containingElement != null)
            {
                // The child must be in the schema namespace. XElement.Value returns the element's
                // text content, including text of nested elements.
                var actualElement = containingElement.Element(this._analyticsXNamespaces + name);
                s = actualElement != null ? actualElement.Value : null;
            }

            return s;
        }
    }
}
