/*
 * Declares conversion of a raw server response into a send-message result.
 */
namespace EQATEC.Analytics.Monitor.Messaging
{
    internal interface IMessageReceiver
    {
        SendMessageResult ParseResponse(MessageResponse serverResponse);
    }
}
