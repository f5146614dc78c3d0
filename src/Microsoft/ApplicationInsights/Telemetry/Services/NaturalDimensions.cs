/*
 * Holds the standard dimensions of a telemetry event as strings in a dictionary, and each named
 * property reads or writes one fixed key. Equality compares the whole dictionary, values ignoring
 * case, and the hash is built to agree with it. The parameterless constructor seeds all twelve
 * keys with empty strings so every getter works; a dictionary passed in must already hold any key
 * that will be read.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    internal class NaturalDimensions
    {
        private const string LanguageKey = "LanguageKey";
        private const string OperatingSystemKey = "OperatingSystemKey";
        private const string UserAgentKey = "UserAgentKey";
        private const string BrowserKey = "BrowserKey";
        private const string UserIdKey = "UserIdKey";
        private const string BeaconIdKey = "BeaconIdKey";
        private const string ClientIPAddressKey = "ClientIPAddressKey";
        private const string AccountIdKey = "AccountIdKey";
        private const string CustomerUserIdKey = "CustomerUserIdKey";
        private const string RequestNameKey = "RequestNameKey";
        private const string RequestIdKey = "RequestIdKey";
        private const string RequestStatusKey = "RequestStatusKey";

        public static bool operator !=(NaturalDimensions a, NaturalDimensions b)
        {
            // object.Equals handles nulls first: two nulls are equal, one null is not, and
            // otherwise the instance Equals below decides.
            return !object.Equals(a, b);
        }

        public static bool operator ==(NaturalDimensions a, NaturalDimensions b)
        {
            return object.Equals(a, b);
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            var naturalDimensions = obj as NaturalDimensions;
            // Casting to object makes this a reference null check instead of a call back into the
            // overloaded == operator.
            if ((object)naturalDimensions == null)
            {
                return false;
            }

            return MatchDictionary(this.Properties, naturalDimensions.Properties);
        }

        /// <summary>
        /// Built from the keys and values ignoring case and order, as Equals compares them, so
        /// equal objects get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            // Starting from the count and combining with XOR makes the result independent of
            // enumeration order. A null value hashes like an empty string, which is allowed even
            // though Equals tells them apart.
            int hashCode = this.Properties.Count;
            foreach (var keyValuePair in this.Properties)
            {
                hashCode ^= StringComparer.OrdinalIgnoreCase.GetHashCode(keyValuePair.Key) ^
                    StringComparer.OrdinalIgnoreCase.GetHashCode(keyValuePair.Value ?? string.Empty);
            }

            return hashCode;
        }

        /// <summary>
        /// The dictionary is stored as given, not copied, so later changes made through the
        /// caller's reference show through every property and change equality.
        /// </summary>
        public IDictionary<string, string> Properties
        {
            get; 
            private set;
        }

        /// <summary>
        /// The comparer of the passed dictionary decides whether key lookups ignore case.
        /// </summary>
        public NaturalDimensions(IDictionary<string, string> properties)
        {
            Properties = properties;
        }

        public string Language
        {
            get { return GetValue(LanguageKey); }
            set { SetValue(LanguageKey, value); }
        }

        public string OperatingSystem
        {
            get { return GetValue(OperatingSystemKey); }
            set { SetValue(OperatingSystemKey, value); }
        }

        public string UserAgent
        {
            get { return GetValue(UserAgentKey); }
            set { SetValue(UserAgentKey, value); }
        }

        public string Browser
        {
            get { return GetValue(BrowserKey); }
            set { SetValue(BrowserKey, value); }
        }

        public string UserId
        {
            get { return GetValue(UserIdKey); }
            set { SetValue(UserIdKey, value); }
        }

        public string BeaconId
        {
            get { return GetValue(BeaconIdKey); }
            set { SetValue(BeaconIdKey, value); }
        }

        public string ClientIPAddress
        {
            get { return GetValue(ClientIPAddressKey); }
            set { SetValue(ClientIPAddressKey, value); }
        }

        public string AccountId
        {
            get { return GetValue(AccountIdKey); }
            set { SetValue(AccountIdKey, value); }
        }

        public string CustomerUserId
        {
            get { return GetValue(CustomerUserIdKey); }
            set { SetValue(CustomerUserIdKey, value); }
        }

        public string RequestName
        {
            get { return GetValue(RequestNameKey); }
            set { SetValue(RequestNameKey, value); }
        }

        public string RequestId
        {
            get { return GetValue(RequestIdKey); }
            set { SetValue(RequestIdKey, value); }
        }

        public string RequestStatus
        {
            get { return GetValue(RequestStatusKey); }
            set { SetValue(RequestStatusKey, value); }
        }


        /// <summary>
        /// The dictionary ignores key case, so "languagekey" and "LanguageKey" name the same entry.
        /// </summary>
        public NaturalDimensions() : this(new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase))
        {
            this.BeaconId = string.Empty;
            this.UserId = string.Empty;
            this.Language = string.Empty;
            this.OperatingSystem = string.Empty;
            this.Browser = string.Empty;
            this.UserAgent = string.Empty;
            this.ClientIPAddress = string.Empty;
            this.AccountId = string.Empty;
            this.CustomerUserId = string.Empty;
            this.RequestName = string.Empty;
            this.RequestId = string.Empty;
            this.RequestStatus = string.Empty;
        }

        private static bool MatchDictionary(IDictionary<string, string> dictionary1, IDictionary<string, string> dictionary2)
        {
            if (dictionary1.Count != dictionary2.Count)
            {
                return false;
            }

            foreach (var keyValuePair in dictionary1)
            {
                // Lookup uses dictionary2's own comparer, so key case is ignored only if that
                // dictionary was built to ignore it.
                if (!dictionary2.ContainsKey(keyValuePair.Key))
                {
                    return false;
                }

                // Values match ignoring case, so "EN" equals "en", and two nulls also match.
                if (!string.Equals(dictionary2[keyValuePair.Key], keyValuePair.Value, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        private string GetValue(string key)
        {
            // The IDictionary indexer throws KeyNotFoundException for a missing key instead of
            // returning null.
            return Properties[key];
        }

        private void SetValue(string key, string value)
        {
            Properties[key] = value;
        }
    }
}
