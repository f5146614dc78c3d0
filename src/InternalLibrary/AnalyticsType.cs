/*
 * Selects the analytics mode. Off is explicitly zero, so it is also the enum's default value.
 */
namespace InternalLibrary
{
    public enum AnalyticsType
    {
        Off=0,
        Default=1,
        TelerikAnalytics=2
    }
}
