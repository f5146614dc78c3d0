using System.Collections.Generic;
#if WINDOWS_PHONE
using StateHolder = System.Collections.Generic.Dictionary<string, object>;
#else
using System.Windows.Forms;
#endif

namespace EQATEC.Analytics.Monitor
{
    internal sealed class LicenseInfo
    {
        public LicenseInfo(string licenseIdentifier)
            : this(licenseIdentifier,null)
        {
            
        }

        public LicenseInfo(string licenseIdentifier, string licenseType)
        {
            LicenseIdentifier = licenseIdentifier;
            LicenseType = licenseType;
        }

        /// <summary>
        /// Gets the license identifier.
        /// </summary>
        /// <value>The license
        /// identifier.</value>
        public string LicenseIdentifier { get; internal set; }

        /// <summary>
        /// Gets the license type.
        /// </summary>
        /// <value>The license type.</value>
        public string LicenseType { get; internal set; }

        internal LicenseInfo Copy()
        {
            return new LicenseInfo(LicenseIdentifier,LicenseType);
        }
    }


}
