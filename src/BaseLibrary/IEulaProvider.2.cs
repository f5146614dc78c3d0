namespace BaseLibrary
{
    /// <summary>
    /// Consent gate checked before anything that needs the user's agreement.
    /// </summary>
    public interface IEulaProvider
    {
        bool HasUserGivenConsent();

        void RememberUserHasGivenConsent();

        /// <summary>
        /// Returns the user's answer from the consent prompt.
        /// </summary>
        bool ShowConsentUI();
    }
}
