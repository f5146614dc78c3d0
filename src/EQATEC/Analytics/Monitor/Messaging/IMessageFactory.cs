/*
 * Declares a versioned builder that turns a message context into a statistics message payload. Its
 * version number is exposed separately from the messages it builds.
 */
using System.Runtime.Serialization.Json;
using EQATEC.Analytics.Monitor.Model;

namespace EQATEC.Analytics.Monitor.Messaging
{
    internal interface IMessageFactory
    {
        int MessageFactoryVersion { get; }

        MessagePayload BuildStatisticsMessage(MessageContext messageContext);
    }
}
