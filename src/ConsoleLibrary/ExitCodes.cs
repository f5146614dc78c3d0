namespace ConsoleLibrary
{
    /// <summary>
    /// Expected exit codes, useful when calling a console app from other programs
    /// </summary>
    public enum ExitCodes
    {
        /// <summary>
        /// execution completed without problems 
        /// </summary>
        Success = 0,

        /// <summary>
        /// execution partially worked but has encountered errors 
        /// </summary>
        PartialSuccess = 1,

        /// <summary>
        /// Unrecognized commmand, most of the time appears when help is run
        /// </summary>
        UnrecognizedCommand = 2,

        /// <summary>
        /// The gap after 2 keeps total failure apart from the low codes, so calling scripts can
        /// test for it directly.
        /// </summary>
        NothingSucceeded = 100
    }
}
