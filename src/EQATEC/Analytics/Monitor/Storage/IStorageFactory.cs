/*
 * Declares disposable persistence for statistics, sessions and the monitor policy. Every save
 * method and the load method take a MonitorPolicy, so a policy must be available for each storage
 * call.
 */
using System;
using EQATEC.Analytics.Monitor.Policy;
using EQATEC.Analytics.Monitor.Model;

namespace EQATEC.Analytics.Monitor.Storage
{
    internal interface IStorageFactory : IDisposable
    {
        void SaveSessions(Statistics statistics, MonitorPolicy policy);
        void SavePolicy(MonitorPolicy policy);
        /// <summary>
        /// Unlike SaveSessions, this method takes only the policy and no Statistics object.
        /// </summary>
        void SaveStatistics(MonitorPolicy policy);
        Statistics LoadFromStorage(MonitorPolicy policy);
    }
}
