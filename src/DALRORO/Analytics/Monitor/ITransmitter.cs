using System;
using DALRORO.Analytics.Monitor.Messaging;

namespace DALRORO.Analytics.Monitor
{
    internal interface ITransmitter
    {
        /// <summary>
        /// The callback reports Success or Failure; the wait bounds how long the send may block.
        /// </summary>
        void Send(StatisticsData statisticsToSend, int waitInMilliseconds, Action<SendResult> sendSuccessCallback);
    }
}
