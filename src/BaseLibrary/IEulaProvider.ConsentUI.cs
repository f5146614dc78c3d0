/*
 * Extends the partial EULA provider interface with a consent prompt that returns a boolean result.
 */
namespace BaseLibrary
{
    public partial interface IEulaProvider
    {
        bool ShowConsentUI();
    }
}
