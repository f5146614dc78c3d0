namespace EQATEC.Analytics.Monitor
{
    /// <summary>Used to specify the type of data to be stored or retrieved
    /// from the persistant storage</summary>
    public enum StorageDataType
    {
        ///<remarks>Used for storing the monitor policies</remarks>
        Policy = 0,

        ///<remarks>Used for storing the statistics data</remarks>
        Statistics = 1,

        /// <summary>Used for storing the session data as stored by the developer</summary>
        SessionData = 2,
    }


    /// <summary>
    /// Provides storage.
    /// </summary>
    /// 
    /// <remarks>
    /// Feature clients use this interface to store and load files to and from
    /// a target storage device such as a file system or Windows CE storage.
    /// Most likely, this storage will be some form of persistent medium.
    /// 
    /// All the files are identified by a descriptor, which signifies the type of data
    /// to be stored as well as an identifier of the product that is storing data. 
    /// </remarks>
    public interface IStorage
    {
        /// <summary>
        /// Saves the data given to a target descriptor.
        /// </summary>
        /// <param name="descriptor">A descricptor containing the type of medium to store
        /// as well as the target product.</param>
        /// <param name="data">The data to be stored.</param>
        void Save(StorageDataDescriptor descriptor, byte[] data);

        /// <summary>
        /// Loads the data from the target descriptor.
        /// </summary>
        /// <param name="descriptor">A descriptor containing the data to be retrieved.</param>
        /// <returns>The stored data that was located, or null.</returns>
        byte[] Load(StorageDataDescriptor descriptor);
        
                /// <summary>
        /// Loads a previously abandoned session.
        ///The data is not unmodified by the API and is returned as they were written by the developer.
        /// </summary>
        /// <param name="productId">The product ID identifying the product that the user is currently logging for.</param>
        /// <returns>The stored data that was read, or null.</returns>
        byte[] ReadAbandonedSessionData(string productId);
    }
}
