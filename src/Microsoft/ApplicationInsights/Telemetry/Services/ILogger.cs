/*
 * Declares tracing at five severity levels: critical, error, warning, information and verbose.
 * Each level has a plain-message overload and a format-plus-arguments overload, and a flag reports
 * whether information tracing is on.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface ILogger
    {
        void TraceCritical(string traceMessage);
        void TraceCritical(string format, params object[] args);
        void TraceError(string traceMessage);
        void TraceError(string format, params object[] args);
        void TraceWarning(string traceMessage);
        void TraceWarning(string format, params object[] args);
        void TraceInformation(string traceMessage);
        void TraceInformation(string format, params object[] args);
        void TraceVerbose(string traceMessage);
        void TraceVerbose(string format, params object[] args);
        bool IsInformationTracingOn { get; }
    }
}
