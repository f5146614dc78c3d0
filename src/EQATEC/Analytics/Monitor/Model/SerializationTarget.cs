namespace EQATEC.Analytics.Monitor.Model
{
    /// <summary>Defines where the serialized model is targeted for</summary>
    internal enum SerializationTarget
    {
        ///<remarks>This mode indicates that the model is serialized for storage</remarks>
        Storage = 0,

        ///<remarks>This mode indicates that the model is serialized for server messaging</remarks>
        Server = 1,
    }
}
