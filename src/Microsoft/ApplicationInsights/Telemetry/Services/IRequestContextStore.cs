namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    /// <summary>
    /// Store abstraction. Using managed thread static not compatible with Async methods.
    /// </summary>
    internal interface IRequestContextStore
    {
        /// <summary>
        /// Create, Get, Set and Free manage one context per request; call Free when the request
        /// ends.
        /// </summary>
        NaturalDimensions CreateNewRequestContext();
        NaturalDimensions GetRequestContext();
        void FreeRequestContext();
        void SetRequestContext(NaturalDimensions naturalDimensions);
    }
}
