/*
 * Declares statistics storage that brackets sessions with start and end calls and raises an event
 * when new data is available. It hands out the data to send, records what was sent, saves, and
 * reports a version number.
 */
using System;

namespace EQATEC.Analytics.Monitor
{
    internal interface IStatisticsContainer
    {
        void StartSession();
        void EndSession();
        event EventHandler NewDataAvailable;
        StatisticsData GetStatisticsToSend();
        void RegisterStatisticsSend(StatisticsData statisticsSend);
        void Save();
        int GetStatisticsVersion();
    }
}
