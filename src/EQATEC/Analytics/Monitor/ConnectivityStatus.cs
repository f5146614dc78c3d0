namespace EQATEC.Analytics.Monitor
{
    /// <summary>
    /// The stages that the analytic monitor can be in.
    /// </summary>
    public enum ConnectivityStatus
    {
        ///<summary>The initial state - the state is not known and the
        ///recording of features is retained until the connectivity state
        ///has been determined</summary>
        Unknown = 0,

        ///<summary>The monitor is able to send the data recorded</summary>
        Connected,

        ///<summary>The data recorded is not able to be sent to the feature server</summary>
        Disconnected
    }
}
