using System;
using DALRORO.Analytics.Monitor.Policy;
using DALRORO.Analytics.Monitor.Model;

namespace DALRORO.Analytics.Monitor.Storage
{
    /// <summary>
    /// Every save and load takes the policy, which governs what is stored.
    /// </summary>
    internal interface IStorageFactory : IDisposable
    {
        void SaveSessions(Statistics statistics, MonitorPolicy policy);
        void SavePolicy(MonitorPolicy policy);
        void SaveStatistics(MonitorPolicy policy);
        Statistics LoadFromStorage(MonitorPolicy policy);
    }
}
