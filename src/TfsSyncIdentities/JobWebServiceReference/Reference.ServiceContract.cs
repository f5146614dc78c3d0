#pragma warning disable 1591

namespace TfsSyncIdentities.JobWebServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
    public enum TeamFoundationJobResult {
        
        None,
        
        Succeeded,
        
        PartiallySucceeded,
        
        Failed,
        
        Stopped,
        
        Killed,
        
        Blocked,
        
        ExtensionNotFound,
        
        Inactive,
        
        Disabled,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
    public enum TeamFoundationJobState {
        
        QueuedScheduled,
        
        Running,
        
        Paused,
        
        Pausing,
        
        Resuming,
        
        Stopping,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://microsoft.com/webservices/", ConfigurationName="JobWebServiceReference.JobWebServiceSoap")]
    public interface JobWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://microsoft.com/webservices/UpdateJobDefinitions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamFoundationJobExecutionEntry))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UpdateJobDefinitions(System.Guid[] jobsToDelete, TeamFoundationJobDefinition[] jobUpdates);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://microsoft.com/webservices/QueryJobDefinitions", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamFoundationJobExecutionEntry))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TeamFoundationJobDefinition[] QueryJobDefinitions(System.Guid[] jobIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://microsoft.com/webservices/QueueJobs", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamFoundationJobExecutionEntry))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int QueueJobs(System.Guid[] jobIds, bool highPriority, int maxDelaySeconds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://microsoft.com/webservices/QueueOneTimeJob", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamFoundationJobExecutionEntry))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Guid QueueOneTimeJob(string jobName, string extensionName, System.Xml.XmlNode jobData, bool highPriority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://microsoft.com/webservices/StopJob", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamFoundationJobExecutionEntry))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool StopJob(System.Guid jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://microsoft.com/webservices/PauseJob", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamFoundationJobExecutionEntry))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool PauseJob(System.Guid jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://microsoft.com/webservices/ResumeJob", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamFoundationJobExecutionEntry))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ResumeJob(System.Guid jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://microsoft.com/webservices/QueryJobHistory", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamFoundationJobExecutionEntry))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TeamFoundationJobHistoryEntry[] QueryJobHistory(System.Guid[] jobIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://microsoft.com/webservices/QueryLatestJobHistory", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TeamFoundationJobExecutionEntry))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TeamFoundationJobHistoryEntry[] QueryLatestJobHistory(System.Guid[] jobIds);
    }
}

#pragma warning restore 1591
