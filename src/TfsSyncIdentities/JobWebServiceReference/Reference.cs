namespace TfsSyncIdentities.JobWebServiceReference {
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class TeamFoundationJobDefinition : object, System.ComponentModel.INotifyPropertyChanged {
    
    private System.Xml.XmlNode dataField;
    
    private TeamFoundationJobSchedule[] scheduleField;
    
    private System.Guid jobIdField;
    
    private string nameField;
    
    private string extensionNameField;
    
    private int enabledStateField;
    
    private bool ignoreDormancyField;
    
    private int priorityClassField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public System.Xml.XmlNode Data {
      get {
        return this.dataField;
      }
      set {
        this.dataField = value;
        this.RaisePropertyChanged("Data");
      }
    }
    
    [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
    public TeamFoundationJobSchedule[] Schedule {
      get {
        return this.scheduleField;
      }
      set {
        this.scheduleField = value;
        this.RaisePropertyChanged("Schedule");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.Guid JobId {
      get {
        return this.jobIdField;
      }
      set {
        this.jobIdField = value;
        this.RaisePropertyChanged("JobId");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
        this.RaisePropertyChanged("Name");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ExtensionName {
      get {
        return this.extensionNameField;
      }
      set {
        this.extensionNameField = value;
        this.RaisePropertyChanged("ExtensionName");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int enabledState {
      get {
        return this.enabledStateField;
      }
      set {
        this.enabledStateField = value;
        this.RaisePropertyChanged("enabledState");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool IgnoreDormancy {
      get {
        return this.ignoreDormancyField;
      }
      set {
        this.ignoreDormancyField = value;
        this.RaisePropertyChanged("IgnoreDormancy");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int priorityClass {
      get {
        return this.priorityClassField;
      }
      set {
        this.priorityClassField = value;
        this.RaisePropertyChanged("priorityClass");
      }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null)) {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }
  

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class TeamFoundationJobSchedule : object, System.ComponentModel.INotifyPropertyChanged {
    
    private int intervalField;
    
    private System.DateTime scheduledTimeField;
    
    private string timeZoneIdField;
    
    private int priorityLevelField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int Interval {
      get {
        return this.intervalField;
      }
      set {
        this.intervalField = value;
        this.RaisePropertyChanged("Interval");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime ScheduledTime {
      get {
        return this.scheduledTimeField;
      }
      set {
        this.scheduledTimeField = value;
        this.RaisePropertyChanged("ScheduledTime");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string TimeZoneId {
      get {
        return this.timeZoneIdField;
      }
      set {
        this.timeZoneIdField = value;
        this.RaisePropertyChanged("TimeZoneId");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int priorityLevel {
      get {
        return this.priorityLevelField;
      }
      set {
        this.priorityLevelField = value;
        this.RaisePropertyChanged("priorityLevel");
      }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null)) {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }
  

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class TeamFoundationJobExecutionEntry : object, System.ComponentModel.INotifyPropertyChanged {
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null)) {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }
  

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class TeamFoundationJobQueueEntry : TeamFoundationJobExecutionEntry {
    
    private int priorityField;
    
    private int nextRunField;
    
    private TeamFoundationJobState stateField;
    
    private System.DateTime stateChangeTimeField;
    
    private TeamFoundationJobResult jobLastResultField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public int Priority {
      get {
        return this.priorityField;
      }
      set {
        this.priorityField = value;
        this.RaisePropertyChanged("Priority");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public int NextRun {
      get {
        return this.nextRunField;
      }
      set {
        this.nextRunField = value;
        this.RaisePropertyChanged("NextRun");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public TeamFoundationJobState State {
      get {
        return this.stateField;
      }
      set {
        this.stateField = value;
        this.RaisePropertyChanged("State");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public System.DateTime StateChangeTime {
      get {
        return this.stateChangeTimeField;
      }
      set {
        this.stateChangeTimeField = value;
        this.RaisePropertyChanged("StateChangeTime");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public TeamFoundationJobResult JobLastResult {
      get {
        return this.jobLastResultField;
      }
      set {
        this.jobLastResultField = value;
        this.RaisePropertyChanged("JobLastResult");
      }
    }
  }
  

  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class TeamFoundationJobHistoryEntry : TeamFoundationJobExecutionEntry {
    
    private string resultMessageField;
    
    private long hidField;
    
    private System.DateTime endTimeField;
    
    private int resultField;
    
    private int priorityField;
    
    public TeamFoundationJobHistoryEntry() {
      this.priorityField = -1;
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string ResultMessage {
      get {
        return this.resultMessageField;
      }
      set {
        this.resultMessageField = value;
        this.RaisePropertyChanged("ResultMessage");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public long hid {
      get {
        return this.hidField;
      }
      set {
        this.hidField = value;
        this.RaisePropertyChanged("hid");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime EndTime {
      get {
        return this.endTimeField;
      }
      set {
        this.endTimeField = value;
        this.RaisePropertyChanged("EndTime");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int result {
      get {
        return this.resultField;
      }
      set {
        this.resultField = value;
        this.RaisePropertyChanged("result");
      }
    }
    
    [System.ComponentModel.DefaultValueAttribute(-1)]
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int priority {
      get {
        return this.priorityField;
      }
      set {
        this.priorityField = value;
        this.RaisePropertyChanged("priority");
      }
    }
  }
}


namespace TfsSyncIdentities.JobWebServiceReference {
  using System;
  
  
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  public partial class JobWebServiceSoapClient : System.ServiceModel.ClientBase<JobWebServiceSoap>, JobWebServiceSoap {
    
    public JobWebServiceSoapClient() {
    }
    
    public JobWebServiceSoapClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public JobWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public JobWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public JobWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public void UpdateJobDefinitions(System.Guid[] jobsToDelete, TeamFoundationJobDefinition[] jobUpdates) {
      base.Channel.UpdateJobDefinitions(jobsToDelete, jobUpdates);
    }
    
    public TeamFoundationJobDefinition[] QueryJobDefinitions(System.Guid[] jobIds) {
      return base.Channel.QueryJobDefinitions(jobIds);
    }
    
    public int QueueJobs(System.Guid[] jobIds, bool highPriority, int maxDelaySeconds) {
      return base.Channel.QueueJobs(jobIds, highPriority, maxDelaySeconds);
    }
    
    public System.Guid QueueOneTimeJob(string jobName, string extensionName, System.Xml.XmlNode jobData, bool highPriority) {
      return base.Channel.QueueOneTimeJob(jobName, extensionName, jobData, highPriority);
    }
    
    public bool StopJob(System.Guid jobId) {
      return base.Channel.StopJob(jobId);
    }
    
    public bool PauseJob(System.Guid jobId) {
      return base.Channel.PauseJob(jobId);
    }
    
    public bool ResumeJob(System.Guid jobId) {
      return base.Channel.ResumeJob(jobId);
    }
    
    public TeamFoundationJobHistoryEntry[] QueryJobHistory(System.Guid[] jobIds) {
      return base.Channel.QueryJobHistory(jobIds);
    }
    
    public TeamFoundationJobHistoryEntry[] QueryLatestJobHistory(System.Guid[] jobIds) {
      return base.Channel.QueryLatestJobHistory(jobIds);
    }
  }
}
