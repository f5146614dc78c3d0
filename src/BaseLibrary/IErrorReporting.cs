namespace BaseLibrary
{
    /// <summary>
    /// Callers get no result back, so a failed report must not interrupt the tool.
    /// </summary>
    public interface IErrorReporting
    {
        /// <summary>
        /// Report errors silently
        /// </summary>
        /// <param name="errorMessage">description of the error. Stacktrace is gathered by the implementer if possible</param>
        void ReportError(string errorMessage);
    }
}
