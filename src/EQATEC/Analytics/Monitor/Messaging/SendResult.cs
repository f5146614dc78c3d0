/*
 * Two-state outcome that transmitter callbacks receive: Success or Failure.
 */
namespace EQATEC.Analytics.Monitor.Messaging
{
    internal enum SendResult
    {
        Success,
        Failure,
    }
}
