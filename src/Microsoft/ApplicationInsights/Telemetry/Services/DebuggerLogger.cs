/*
 * Writes diagnostic text to an attached debugger through Debugger.Log, under one fixed category.
 * The shared Instance is used across the component. The formatting methods do their work only
 * while IsAttached is true, so formatting costs nothing without a debugger.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Class used to log messages to the Visual Studio Output window for debugging purposes.
    /// </summary>
    internal class DebuggerLogger : IDebuggerLogger
    {
        private const string DebugMessageCategory = "Microsoft.ApplicationInsights.Telemetry.Services";

        /// <summary>
        /// A single shared instance, exposed as the interface type.
        /// </summary>
        public static readonly IDebuggerLogger Instance = new DebuggerLogger();

        /// <summary>
        /// Virtual, so a derived class can replace the debugger check that gates formatting.
        /// </summary>
        public virtual bool IsAttached
        {
            get
            {
                return Debugger.IsAttached;
            }
        }

        /// <summary>
        /// Not gated on IsAttached; the text is handed to Debugger.Log as is.
        /// </summary>
        public virtual void LogDebugMessage(string message)
        {
            LogMessage(message);
        }

        public virtual void LogDebugMessage(string message, params object[] args)
        {
            if (this.IsAttached)
            {
                // Formats with the current culture, and only while a debugger is attached. A
                // malformed format string therefore throws only in that case.
                message = string.Format(CultureInfo.CurrentCulture, message, args);
                LogMessage(message);
            }
        }

        /// <summary>
        /// Each pair is rendered with KeyValuePairFormat, taking a newline, the key and the value,
        /// and the results are joined with DebugOutputFormatStrings.Comma. An empty sequence yields
        /// an empty string.
        /// </summary>
        public virtual string GetDebugMessageFromDictionary(IEnumerable<KeyValuePair<string, object>> dictionary)
        {
            if (this.IsAttached && dictionary != null)
            {
                return string.Join(
                    DebugOutputFormatStrings.Comma,
                    dictionary.Select(
                        keyValuePair =>
                        string.Format(
                            CultureInfo.InvariantCulture,
                            DebugOutputFormatStrings.KeyValuePairFormat,
                            Environment.NewLine,
                            keyValuePair.Key,
                            keyValuePair.Value)).ToArray());
            }
            else
            {
                return string.Empty;
            }
        }

        private static void LogMessage(string message)
        {
            // Level 1 with the fixed category. A newline is appended so consecutive messages
            // appear on separate lines.
            Debugger.Log(1, DebugMessageCategory, message + Environment.NewLine);
        }
    }
}
