namespace BaseLibrary {
   using System;
   using Microsoft.Win32;

   /// <summary>
   /// Defines an end user licnese agreement (EULA).
   /// </summary>
   public class LicenseAgreement : IEulaProvider {
      /// <summary>
      /// Registry key.
      /// </summary>
      private const string REG_KEY = @"Software\{0}";

      /// <summary>
      /// Name in registry.
      /// </summary>
      private const string REG_NAME = "EulaAccepted";
      /// <summary>
      /// The application name.
      /// </summary>
      private readonly string ApplicationName;
      /// <summary>
      /// EULA hash.
      /// </summary>
      private readonly string AgreementHash;
      /// <summary>
      /// EULA text.
      /// </summary>
      public readonly string AgreementText;

      /// <summary>
      /// Initializes a new instance of the <see cref="LicenseAgreement"/> class.
      /// </summary>
      /// <param name="applicationName">Name of the application.</param>
      /// <param name="agreementText">The agreement text.</param>
      public LicenseAgreement(string applicationName, string agreementText) {
         // Both values must be non-empty. The name forms the registry path and the text is hashed.
         // Empty values also raise ArgumentNullException.
         if ( string.IsNullOrEmpty(applicationName) ) {
            throw new ArgumentNullException("applicationName");
         }
         if ( string.IsNullOrEmpty(agreementText) ) {
            throw new ArgumentNullException("agreementText");
         }

         ApplicationName = applicationName;
         AgreementText = agreementText;
         // Consent is stored as this hash. Any change to the agreement text gives a new hash, so
         // earlier consent no longer matches and the user is asked again.
         AgreementHash = HashHelper.CalculateMD5Hash(AgreementText);
      }

      /// <summary>
      /// Returns value indicating if the user has licensed the software or not.
      /// </summary>
      /// <returns><b>true</b> or <b>false</b>.</returns>
      public bool HasUserGivenConsent() {
         try {
            // The key is opened read-only under the current user's hive, so consent is kept per
            // Windows user.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegistryKey);

            if ( rk == null ) {
               return false;
            }

            // A missing value becomes an empty string through Convert.ToString, and an empty
            // string never equals the hash.
            string val = Convert.ToString(rk.GetValue(REG_NAME));

            return val.Equals(AgreementHash);
         }
         catch {
            // Any registry failure counts as no consent, so the dialog is shown again instead of
            // the call failing.
            return false;
         }
      }

      /// <summary>
      /// Remember that user has licensed the software 
      /// and not show the confirmation screen anymore.
      /// </summary>
      public void RememberUserHasGivenConsent() {
         // CreateSubKey opens the key if it exists or creates it, so repeated calls overwrite the
         // stored hash.
         RegistryKey rk = Registry.CurrentUser.CreateSubKey(RegistryKey);

         rk.SetValue(REG_NAME, AgreementHash, RegistryValueKind.String);
      }

      /// <summary>
      /// Gets the registry key.
      /// </summary>
      /// <value>The registry key.</value>
      private string RegistryKey {
         get {
            // For example, an application name of "Tool" gives the path Software\Tool.
            return string.Format(REG_KEY, ApplicationName);
         }
      }

      #region IEulaProvider Members

      /// <summary>
      /// Shows the comformation screen that contains the agreement text.
      /// If the user licenses the software it return <b>true</b>, otherwise <b>false</b>.
      /// </summary>
      /// <returns>Retrun <b>true</b> if user has accepted the agreement else <b>false</b>.</returns>
      public bool ShowConsentUI() {
         // show agreement screen
         if ( EulaDialog.Show(AgreementText) ) {
            // remember that the user has accepted the eual
            RememberUserHasGivenConsent();
            return true;
         }

         return false;
      }

      #endregion
   }
}
