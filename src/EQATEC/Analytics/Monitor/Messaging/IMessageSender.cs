/*
 * Declares sending a payload to a given base URI. The response is delivered through a callback
 * instead of a return value.
 */
using System;

namespace EQATEC.Analytics.Monitor.Messaging
{
    internal interface IMessageSender
    {
        void SendMessage(Uri baseUri, MessagePayload payload, Action<MessageResponse> messageResponseCallback);
    }
}
