/*
 * Declares a sink with two separate methods, one for monitor log messages and one for error
 * messages.
 */
namespace EQATEC.Analytics.Monitor
{
    public interface ILogAnalyticsMonitor
    {
        void LogMessage(string message);
        void LogError(string errorMessage);
    }
}
