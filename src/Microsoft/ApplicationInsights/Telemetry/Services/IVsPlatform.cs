/*
 * Declares one platform query: whether a debugger is currently attached.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IVsPlatform
    {
        bool IsDebuggerAttached();
    }
}
