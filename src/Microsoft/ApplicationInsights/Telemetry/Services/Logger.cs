/*
 * Sends the package's diagnostics to a TraceSource through the ILogger interface. Each Trace
 * method maps to one TraceEventType, and every entry uses the same event id. The shared Instance
 * uses a source named after the package, so listeners and levels come from trace configuration
 * under that name. A subclass may supply its own source.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System.Diagnostics;

    internal class Logger : ILogger
    {
        private const int DefaultTraceEventId = 1;
        private const string DefaultTraceSwitchName = "Microsoft.ApplicationInsights.Telemetry.Services";
        private readonly TraceSource _traceSource;

        protected Logger(TraceSource traceSource)
        {
            _traceSource = traceSource;
        }

        /// <summary>
        /// The private constructor leaves the shared Instance as the only logger built on the
        /// default source.
        /// </summary>
        private Logger() : this(new TraceSource(DefaultTraceSwitchName))
        {
        }

        /// <summary>
        /// The interface is implemented explicitly, so these methods are reachable only through an
        /// ILogger reference, such as Instance.
        /// </summary>
        void ILogger.TraceCritical(string traceMessage)
        {
            _traceSource.TraceEvent(TraceEventType.Critical, DefaultTraceEventId, traceMessage);
        }

        void ILogger.TraceCritical(string format, params object[] args)
        {
            _traceSource.TraceEvent(TraceEventType.Critical, DefaultTraceEventId, format, args);
        }

        void ILogger.TraceError(string traceMessage)
        {
            _traceSource.TraceEvent(TraceEventType.Error, DefaultTraceEventId, traceMessage);
        }

        void ILogger.TraceError(string format, params object[] args)
        {
            _traceSource.TraceEvent(TraceEventType.Error, DefaultTraceEventId, format, args);
        }

        void ILogger.TraceWarning(string traceMessage)
        {
            _traceSource.TraceEvent(TraceEventType.Warning, DefaultTraceEventId, traceMessage);
        }

        void ILogger.TraceWarning(string format, params object[] args)
        {
            _traceSource.TraceEvent(TraceEventType.Warning, DefaultTraceEventId, format, args);
        }

        void ILogger.TraceInformation(string traceMessage)
        {
            _traceSource.TraceEvent(TraceEventType.Information, DefaultTraceEventId, traceMessage);
        }

        void ILogger.TraceInformation(string format, params object[] args)
        {
            _traceSource.TraceEvent(TraceEventType.Information, DefaultTraceEventId, format, args);
        }

        void ILogger.TraceVerbose(string traceMessage)
        {
            _traceSource.TraceEvent(TraceEventType.Verbose, DefaultTraceEventId, traceMessage);
        }

        void ILogger.TraceVerbose(string format, params object[] args)
        {
            _traceSource.TraceEvent(TraceEventType.Verbose, DefaultTraceEventId, format, args);
        }

        bool ILogger.IsInformationTracingOn
        {
            get
            {
                // Callers can check this before building costly messages; it follows the source's
                // switch level.
                return _traceSource.Switch.ShouldTrace(TraceEventType.Information);
            }
        }

        /// <summary>
        /// The field is typed as ILogger, which is what makes the explicitly implemented methods
        /// callable on it.
        /// </summary>
        public static readonly ILogger Instance = new Logger();
    }
}
