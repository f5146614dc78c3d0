/*
 * Declares sending a payload without an address and reporting the result to a callback.
 */
using System;

namespace EQATEC.Analytics.Monitor.Messaging
{
    internal interface IMessagingSubSystem
    {
        void SendMessage(MessagePayload payload, Action<SendMessageResult> sendingResultCallback);
    }
}
