/*
 * Declares sending of statistics data with a wait limit in milliseconds. The outcome is reported
 * to a callback as a SendResult rather than returned.
 */
using System;
using EQATEC.Analytics.Monitor.Messaging;

namespace EQATEC.Analytics.Monitor
{
    internal interface ITransmitter
    {
        void Send(StatisticsData statisticsToSend, int waitInMilliseconds, Action<SendResult> sendSuccessCallback);
    }
}
