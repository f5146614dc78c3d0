/*
 * Declares debug-message output alongside a check for whether a debugger is attached. It has plain
 * and format-argument overloads, plus a helper that renders key/value pairs into a single string.
 */
using System.Collections.Generic;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IDebuggerLogger
    {
        bool IsAttached { get; }
        void LogDebugMessage(string message);
        void LogDebugMessage(string message, params object[] args);
        string GetDebugMessageFromDictionary(IEnumerable<KeyValuePair<string, object>> dictionary);
    }
}
