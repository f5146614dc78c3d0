#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;

using BaseLibrary;
using BaseLibrary.Diagnostics;
using InternalLibrary;
using TelemetryLibrary;

namespace ConsoleLibrary
{
    /// <summary>
    /// Wraps common functionality needed to write a command-line application.
    /// </summary>
    /// <typeparam name="T">An <see cref="ArgumentsBase">ArgumentsBase</see> subclass defining the command-line arguments.</typeparam>
    public abstract class ConsoleApplicationBase<T> : ApplicationBase, ITextOutputWriter where T : ArgumentsBase, new()
    {
        private bool _acceptEula;

        protected InMemoryTraceListener trace;

        /// <summary>
        /// Indicates if extended error information should be shown.
        /// </summary>
        protected bool ShowError { get; private set; }
        /// <summary>
        /// Indicates if extended error information should be sent.
        /// </summary>
        protected bool SendError { get; private set; }

        /// <summary>
        /// Specifies a custom 'Special Thanks' to display.
        /// </summary>
        protected string SpecialThanks { get; set; }

        /// <summary>
        /// Specifies a custom 'Goodbye' message to display after :OnExecute().
        /// </summary>
        protected string GoodbyeMessage { get; set; }

        /// <summary>
        /// Specifies custom additional information to be displayed as part of the help text.
        /// </summary>
        protected string AdditionalHelpText { get; set; }

        /// <summary>
        /// Specifies custom additional information to be displayed as part of an error message.
        /// </summary>
        protected string AdditionalErrorText { get; set; }

        /// <summary>
        /// Gets the ExitCode the application has exited with. Should only be called after :Run().
        /// </summary>
        protected internal ExitCodes ExitCode { get; private set; }

        /// <summary>
        /// Gets an object representing the command-line arguments.
        /// </summary>
        public T Arguments { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleApplicationBase&lt;T&gt;"/> class.
        /// </summary>
        public ConsoleApplicationBase()
            : base()
        {
            trace = new InMemoryTraceListener();

            Arguments = new T();
            ExitCode = ExitCodes.Success;
        }

        /// <summary>
        /// The method your Main-function calls to run your application. Initializes and catches all exceptions without breaking the console session, and sets the environment ExitCode correctly.
        /// </summary>
        public void Run()
        {
            // With a debugger attached, exceptions are not caught here, so the debugger stops
            // where they are thrown. ExitCode is then never set and the process exit code is not
            // assigned.
            if (Debugger.IsAttached)
            {
                ExitCode = RunInternal();
            }
            else
            {
                try
                {
                    ExitCode = RunInternal();
                }
                catch (Exception exception)
                {
                    ShowException(exception);
					// ExitCode is still its constructor value when RunInternal throws. So a failed
					// run reports NothingSucceeded rather than Success, unless a non-success code
					// was already stored.
					if (ExitCode == ExitCodes.Success) {
						ExitCode = ExitCodes.NothingSucceeded;
					}
                }
            }

            // The process exit code is the numeric value of the ExitCodes member.
            Environment.ExitCode = (int)ExitCode;
        }

        /// <summary>
        /// Executes the core of :Run().
        /// </summary>
        private ExitCodes RunInternal()
        {
            // Determine if EULA is accepted from passed parameter.
            string[] rawArgs = GetCommandLineArgs();
            // The EULA switch is only recognised as the first real argument (index 0 is the
            // executable path). It must be read before Initialize, because consent is decided
            // there.
            if (rawArgs.Length > 1)
            {
                if (rawArgs[1].ToLower() == "/accepteula" ||
                    rawArgs[1].ToLower() == "-accepteula")
                {
                    _acceptEula = true;
                }
            }

            if (!Initialize())
            {
                // The caller has not accepted the EULA. We cannot do anything further.
                return ExitCodes.NothingSucceeded;
            }

            // Pull the user-specified arguments.
            Dictionary<string, string> passedArgs = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            foreach (string rawArg in rawArgs.Skip(1))
            {
                if (!rawArg.StartsWith("/") && !rawArg.StartsWith("-"))
                {
                    ShowBanner();
                    WriteWarning(ErrorMsg.INVALID_PARAMETER + rawArg);
                    return ExitCodes.UnrecognizedCommand;
                }

                int colon = rawArg.IndexOf(':');
                string parameter, value;
                if (colon == -1)
                {
                    parameter = rawArg.Substring(1);
                    value = "true";
                }
                else
                {
                    parameter = rawArg.Substring(1, colon - 1);
                    value = rawArg.Substring(colon + 1);
                }

                // Keys are lower-cased and compared case-insensitively, so repeating a switch in
                // any casing makes Add throw. Run then catches that.
                passedArgs.Add(parameter.ToLower(), value);
            }

            // Check whether we should simply display help.
            if (passedArgs.ContainsKey("?") || passedArgs.ContainsKey("help"))
            {
                ShowBanner();
                ShowHelp();
                return ExitCodes.Success;
            }

            // Display application banner.
            if (!passedArgs.ContainsKey("q") && !passedArgs.ContainsKey("quiet"))
            {
                ShowBanner();
            }

            // Check for required parameters which are specified at the cmd line.
            Dictionary<string, ParameterInfo> allArgs = GetExpectedArguments();
            IEnumerable<ParameterInfo> requiredArgs = allArgs.Values.Where(p => p.Required);
            bool hasRequiredOptions = requiredArgs.Count() > 0;

            // If we have no parameters but required ones, just display generic help
            if (rawArgs.Length == 1 && hasRequiredOptions)
            {
                ShowHelp();
                return ExitCodes.Success;
            }

            // If we do not have any parameters and have required ones, we check that we have them
            foreach (ParameterInfo arg in requiredArgs)
            {
                hasRequiredOptions = true;

                // A required parameter is satisfied by its name or, if it has one, its alias. The
                // key lookup uses the dictionary's case-insensitive comparer.
                bool nameIsPresent = passedArgs.Keys.Contains(arg.Name);
                bool aliasExists = !String.IsNullOrEmpty(arg.Alias);
                if ((!aliasExists && !nameIsPresent) ||
                    (aliasExists && !nameIsPresent && !passedArgs.Keys.Contains(arg.Alias)))
                {
                    WriteWarning(ErrorMsg.MISSING_REQUIRED_PARAM + arg.Name);
                    WriteLine();
                    return ExitCodes.UnrecognizedCommand;
                }
            }

            // Put user-specified arguments into 'Arguments'.
            if (rawArgs.Length == 1)
            {
                WriteLine(ErrorMsg.NO_PARAMS_SUPPLIED);
                WriteLine();
            }
            else
            {
                WriteLine("Passed in parameters:");
                // The widest key sets the name column. With keys "q" and "server", width is 6 and
                // the format becomes "{0,-7}".
                int width = 0;
                foreach (string parameter in passedArgs.Keys)
                {
                    int nameLength = parameter.Length;
                    if (nameLength > width)
                    {
                        width = nameLength;
                    }
                }

                foreach (string parameter in passedArgs.Keys)
                {
                    ParameterInfo info = allArgs.Values.FirstOrDefault((p) => string.Compare(p.Name, parameter, true) == 0 || String.Compare(p.Alias, parameter, true) == 0);
                    // Sensitive values are masked here only. The real value is still assigned
                    // below.
                    string value = info != null && info.IsSensitive ? "<provided>" : passedArgs[parameter];
                    if (value.Length == 0)
                        value = "<empty>";

                    WriteLine("  {0,-" + (width + 1) + "}: {1}", parameter, value);
                }
                WriteLine();

                foreach (KeyValuePair<string, string> arg in passedArgs)
                {
                    FieldInfo fieldInfo;
                    // The key is looked up by parameter name first, then by alias. Anything
                    // matching neither stops the run before any work is done.
                    if (allArgs.ContainsKey(arg.Key))
                    {
                        fieldInfo = allArgs[arg.Key].FieldInfo;
                    }
                    else
                    {
                        IEnumerable<KeyValuePair<string, ParameterInfo>> parameters = allArgs.Where(p => String.Compare(p.Value.Alias, arg.Key, true) == 0);
                        if (parameters.Count() > 0)
                        {
                            fieldInfo = parameters.First().Value.FieldInfo;
                        }
                        else
                        {
                            WriteWarning(ErrorMsg.UNRECOGNIZED_PARAMETER + arg.Key);
                            WriteLine();
                            return ExitCodes.UnrecognizedCommand;
                        }
                    }

                    // Attempt to convert and assign the parameter value
                    try
                    {
                        // Uri fields accept only absolute, well-formed URIs. Relative paths are
                        // rejected as a format error.
                        if (fieldInfo.FieldType == typeof(Uri))
                        {
                            if (Uri.IsWellFormedUriString(arg.Value, UriKind.Absolute))
                            {
                                fieldInfo.SetValue(Arguments, new Uri(arg.Value));
                            }
                            else
                            {
                                WriteWarning(ErrorMsg.PARAM_HAS_WRONG_FORMAT + arg.Key);
                                WriteLine();
                                return ExitCodes.UnrecognizedCommand;
                            }
                        }
                        else
                        {
                            // Only FormatException is turned into a warning. Any other conversion
                            // failure propagates to Run.
                            fieldInfo.SetValue(Arguments, ConvertEx.ChangeType(arg.Value, fieldInfo.FieldType));
                        }
                    }
                    catch (FormatException)
                    {
                        WriteWarning(ErrorMsg.PARAM_HAS_WRONG_FORMAT + arg.Key);
                        WriteLine();
                        return ExitCodes.UnrecognizedCommand;
                    }
                }
            }

            // Store local arguments.
            ShowError = Arguments.ShowError;
            SendError = Arguments.SendError;

            // Do the core bits
            CancelEventArgs cancelEventArgs = new CancelEventArgs();
            // Derived tools can set Cancel to stop before OnExecute. The run then reports
            // NothingSucceeded.
            OnStartingUp(cancelEventArgs);
            if (cancelEventArgs.Cancel)
            {
                // The user does not wish to proceed with execution; return the right ExitCode.
                return ExitCodes.NothingSucceeded;
            }

            ExitCodes exitCode = OnExecute();
            // The goodbye message is printed only on Success, not on partial success or failure.
            if (exitCode == ExitCodes.Success && !String.IsNullOrEmpty(GoodbyeMessage))
            {
                WriteLine(GoodbyeMessage);
            }

            // This is skipped when OnExecute throws, because the exception leaves RunInternal
            // first.
            OnShuttingDown();

            return exitCode;
        }

        /// <summary>
        /// This method will be called after processing the command-line arguments. Execution continues when this method returns.
        /// </summary>
        /// <remarks>The exit code of the application is determined by the return value of this method.</remarks>
        protected abstract ExitCodes OnExecute();

        /// <summary>
        /// Verifies EULA acceptance.
        /// </summary>
        /// <returns>True if execution may continue, False otherwise.</returns>
        private bool Initialize()
        {
            // This runs before the consent check. The default sets Analytics to a no-op recorder,
            // and overrides may replace it.
            OnInitialize();

            // If we don't have an EULA object then just exit out.
            bool initialized = true;
            string eventName = string.Empty;
            if (Eula != null)
            {
                if (!Eula.HasUserGivenConsent())
                {
                    if (_acceptEula)
                    {
                        WriteLine("End User License Agreement (EULA) accepted by passing in /accepteula.");
                        WriteLine("Be advised that by using this software you agree to the terms in the EULA.");
                        Eula.RememberUserHasGivenConsent();
                        eventName = "EULA.AcceptEulaParam";
                        initialized = false;
                    }
                    else
                    {
                        // We need to check the UserInteractive flag AND the Session ID... Fun times, right?
                        // UserInteractive == false means the user is service context
                        // UserInteractive == true and Session ID == 0 is system context
                        if (!Environment.UserInteractive && (Process.GetCurrentProcess().SessionId == 0))
                        {
                            WriteError("You must accept the End User License Agreement for this software.");
                            WriteError("Please run this tool in the context of a user or use /accepteula");
                            return false;
                        }

                        Write("Opening End User License Agreement dialog...");
                        if (!Eula.ShowConsentUI())
                        {
                            WriteLine(" declined.");
                            WriteLine("End User License Agreement declined. Exiting.");
                            return false;
                        }
                        else
                        {
                            WriteLine(" accepted.");
                            WriteLine("End User License Agreement accepted.");
                            eventName = "EULA.AgreementAcceptedUI";
                        }
                    }
                }
                else
                {
                    eventName = "EULA.HasUserGivenConsent";
                }
            }

            // This guarantees Analytics is non-null from here on, even if OnInitialize left it
            // null.
            if (Analytics == null)
            {
                Analytics = new NoopTelemetryRecorder();
            }
            Analytics.Start();
            // An event is recorded only when a EULA object exists and a consent path was taken.
            if (!string.IsNullOrEmpty(eventName))
            {
                Analytics.TrackFeatureUsage(eventName);
            }

            return initialized;
        }

        /// <summary>
        /// Enumerates all the commandline parameters.
        /// </summary>
        private Dictionary<string, ParameterInfo> GetExpectedArguments()
        {
            // Parameter names are case-insensitive. Two fields resolving to the same name make Add
            // throw.
            Dictionary<string, ParameterInfo> args = new Dictionary<string, ParameterInfo>(StringComparer.CurrentCultureIgnoreCase);

            ParameterInfo info;
            // Every public field of the arguments type becomes a parameter, with or without a
            // ParameterAttribute.
            foreach (FieldInfo choice in Arguments.GetType().GetFields())
            {
                info = new ParameterInfo(choice);
                args.Add(info.Name, info);
            }

            return args;
        }

        /// <summary>
        /// Get command-line arguments.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal virtual string[] GetCommandLineArgs()
        {
            return Environment.GetCommandLineArgs();
        }

        /// <summary>
        /// Displays information about the application when run.
        /// </summary>
        protected virtual void ShowBanner()
        {
            Assembly assembly = Arguments.GetType().Assembly;

            // Display title, version, copyright and description.
            string title = assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
            string copyright = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
            string version = assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version;

            WriteLine("{0}, Version {1}", title, version);
            WriteLine(copyright);
            if (!String.IsNullOrEmpty(SpecialThanks))
            {
                WriteLine(SpecialThanks);
            }
            WriteLine();

            string description = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>().Description;
            if (!String.IsNullOrEmpty(description))
            {
                WriteLine(description);
                WriteLine();
            }
        }

        /// <summary>
        /// Displays overall information on how to use the application.
        /// </summary>
        internal virtual void ShowHelp()
        {
            // Display syntax
            Dictionary<string, ParameterInfo> args = GetExpectedArguments();
            // Required parameters are listed even when marked Hidden. Only optional ones are
            // filtered.
            IEnumerable<ParameterInfo> requiredArgs = args.Values.Where(p => p.Required);
            IEnumerable<ParameterInfo> optionalArgs = args.Values.Where(p => !p.Required && !p.Hidden);

            Write("Usage: {0}", ExeName);

            foreach (ParameterInfo info in requiredArgs)
            {
                PrintParameterSyntax(info, false);
            }

            foreach (ParameterInfo info in optionalArgs)
            {
                PrintParameterSyntax(info, true);
            }

            WriteLine();
            WriteLine();

            // Display extended information about parameters.
            if (requiredArgs.Count() > 0)
            {
                WriteLine("Required parameters:");
                foreach (ParameterInfo info in requiredArgs)
                {
                    WriteParameter(info);
                }
                WriteLine();
            }

            if (optionalArgs.Count() > 0)
            {
                WriteLine("Optional parameters:");
                foreach (ParameterInfo info in optionalArgs)
                {
                    WriteParameter(info);
                }
                WriteLine();
            }

            if (!String.IsNullOrEmpty(AdditionalHelpText))
            {
                WriteLine(AdditionalHelpText);
                WriteLine();
            }
        }

        /// <summary>
        /// Prints an entry in the parameter
        /// </summary>
        private void PrintParameterSyntax(ParameterInfo p, bool useSquareBrackets)
        {
            // Name "server", ValueName "<url>" and optional give " [/server:<url>]". Bool switches
            // without a ValueName give " [/q]".
            string txt = String.Format(" {1}/{0}{2}", String.Format("{0}{1}{2}", p.Name, String.IsNullOrEmpty(p.ValueName) ? "" : ":", p.ValueName), useSquareBrackets ? "[" : "", useSquareBrackets ? "]" : "");

            // Wrap the line if we're approaching the end of the line.
            if (!Console.IsOutputRedirected && Console.CursorLeft + txt.Length > Console.WindowWidth)
            {
                WriteLine();
                Write("      ");
            }

            Write(txt);
        }

        /// <summary>
        /// Prints an entry in the 'Arguments' in the help menu
        /// </summary>
        private void WriteParameter(ParameterInfo p)
        {
            // "  /" plus a 22-wide left-aligned name and a space puts descriptions at column 26.
            // The example line below pads to the same column.
            WriteLine("  /{0,-22} {1}", String.Format("{0}{1}{2}", p.Name, String.IsNullOrEmpty(p.ValueName) ? "" : ":", p.ValueName), p.Description);
            if (!String.IsNullOrEmpty(p.ExampleUsage))
            {
                WriteLine("{0,26}{1}", "", p.ExampleUsage);
            }
        }

        /// <summary>
        /// Displays information about an exception and writes more complete info to the user's temp directory.
        /// </summary>
        protected virtual void ShowException(Exception ex)
        {
            // We use OnError::ResumeNext here to ensure nothing we attempt will result in a third-chance exception.

            OnError.ResumeNext(delegate ()
            {
                WriteLine();
                WriteError("Error: " + ex.Message);

                if (ShowError)
                {
                    WriteError("--- Extended Error Information: ---");
                    WriteError(ex.ToString());
                    WriteError("--- End of Extended Error Information ---");
                }

                if (!String.IsNullOrEmpty(AdditionalErrorText))
                {
                    WriteWarning(AdditionalErrorText);
                }
            });

            OnError.ResumeNext(delegate ()
            {
                // Write a .txt file to the user's temp directory with information about what went wrong
                DumpExceptionToFile(ex);
            });

            WriteLine();
        }

        private void DumpExceptionToFile(Exception ex)
        {
            // One file per executable name in the temp folder. Each failure overwrites the
            // previous log.
            string path = Path.Combine(Path.GetTempPath(), String.Format("ExceptionInfo_{0}.txt", ExeName));
            // {0} is the newline, {1} the local time in general format, {2} the exception, {3} the
            // executable and {4} the captured trace.
            string exceptionText = String.Format("An exception occured in {3} at {1:G}:{0}{0}{2}{0}{0}--- Log File ---{0}{4}",
                Environment.NewLine, DateTime.Now, ex.ToString(), ExeName, trace.TraceLog);

            File.WriteAllText(path, exceptionText);
            WriteLine(ConsoleColor.Cyan, "Error log written to: {0}", path);
        }

        /// <summary>
        /// Called during the execution phase to abort actions if user backs out.
        /// </summary>
        protected virtual void OnStartingUp(CancelEventArgs e) { }

        /// <summary>
        /// The base implementation installs the no-op recorder. Overrides that skip it still get
        /// one from Initialize.
        /// </summary>
        protected virtual void OnInitialize()
        {
            Analytics = new NoopTelemetryRecorder();
        }

        protected virtual void OnShuttingDown() { }

        /* Custom wrappers around console methods, to allow us to log information to a log file or perform custom naming mappings on a pipe (depending on implementation). */

        /// <inheritdoc />
        public void Write(string value)
        {
            Console.Write(value);
            trace.Write(value);
        }

        /// <inheritdoc />
        public void Write(string format, params object[] arg)
        {
            Console.Write(format, arg);
            trace.Write(string.Format(format, arg));
        }

        /// <inheritdoc />
        public void WriteLine()
        {
            Console.WriteLine();
        }

        /// <inheritdoc />
        public void WriteLine(string value)
        {
            Console.WriteLine(value);
            trace.WriteLine(value);
        }

        /// <summary>
        /// Writes the current line terminator to the standard output stream with a custom
        /// foreground color.
        /// </summary>
        /// <param name="foregroundColor">
        /// A constant defining the foreground color.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// In case <paramref name="foregroundColor"/> is not a valid constant value.
        /// </exception>
        public void WriteLine(ConsoleColor foregroundColor, string value)
        {
            ConsoleEx.WriteLine(foregroundColor, value);
            trace.WriteLine(value);
        }

        /// <inheritdoc />
        public void WriteLine(string format, params object[] arg)
        {
            Console.WriteLine(format, arg);
            trace.WriteLine(string.Format(format, arg));
        }

        /// <inheritdoc />
        public void WriteLine(ConsoleColor foregroundColor, string format, params object[] arg)
        {
            ConsoleEx.WriteLine(foregroundColor, format, arg);
            trace.WriteLine(String.Format(format, arg));
        }

        /// <inheritdoc />
        public void WriteVerbose(string value)
        {
            // The console shows verbose text only with the verbose switch, but the trace always
            // keeps it for the error log.
            if (Arguments.Verbose)
            {
                ConsoleEx.WriteLine(ConsoleColor.DarkGray, value);
            }

            trace.WriteLine(value);
        }

        /// <inheritdoc />
        public void WriteVerbose(string format, params object[] arg)
        {
            if (Arguments.Verbose)
            {
                ConsoleEx.WriteLine(ConsoleColor.DarkGray, format, arg);
            }

            trace.WriteLine(string.Format(format, arg));
        }

        /// <inheritdoc />
        public void WriteWarning(string message)
        {
            ConsoleColor originalColor = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Yellow;

            // When stderr is redirected, the executable name is prefixed so the message's source
            // stays identifiable in combined output.
            if (Console.IsErrorRedirected)
            {
                Console.Error.WriteLine("[" + ExeName + "] " + message);
            }
            else
            {
                Console.Error.WriteLine(message);
            }

            Console.ForegroundColor = originalColor;
            trace.WriteLine(message);
        }

        /// <inheritdoc />
        public void WriteWarning(string format, params object[] arg)
        {
            ConsoleColor originalColor = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Yellow;

            if (Console.IsErrorRedirected)
            {
                Console.Error.WriteLine("[" + ExeName + "] " + format, arg);
            }
            else
            {
                Console.Error.WriteLine(format, arg);
            }

            Console.ForegroundColor = originalColor;
            trace.WriteLine(string.Format(format, arg));
        }

        /// <inheritdoc />
        public void WriteError(string message)
        {
            ConsoleColor originalColor = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;

            if (Console.IsErrorRedirected)
            {
                Console.Error.WriteLine("[" + ExeName + "] " + message);
            }
            else
            {
                Console.Error.WriteLine(message);
            }

            Console.ForegroundColor = originalColor;
            // Errors go to the trace through Fail, not WriteLine.
            trace.Fail(message);
        }

        /// <inheritdoc />
        public void WriteError(string format, params object[] arg)
        {
            ConsoleColor originalColor = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;

            if (Console.IsErrorRedirected)
            {
                Console.Error.WriteLine("[" + ExeName + "] " + format, arg);
            }
            else
            {
                Console.Error.WriteLine(format, arg);
            }

            Console.ForegroundColor = originalColor;
            trace.Fail(string.Format(format, arg));
        }

        /// <summary>
        /// This is the resolved description of one command-line parameter, built from a public
        /// field and its optional ParameterAttribute.
        /// </summary>
        private class ParameterInfo
        {
            /* Public Members */
            public string Name;
            public string Alias;
            public bool Required;
            public string Description;
            public string ValueName;
            public string ExampleUsage;
            public bool Hidden;
            public bool IsSensitive;

            /* Internal Members */
            internal FieldInfo FieldInfo;
            public ParameterInfo(FieldInfo fieldInfo)
            {
                FieldInfo = fieldInfo;
                Name = fieldInfo.Name.ToLower();

                object[] attributes = fieldInfo.GetCustomAttributes(typeof(ParameterAttribute), false);
                // Without the attribute, a field is required, has no alias or description, and is
                // named after the lower-cased field name.
                if (attributes.Length == 1)
                {
                    ParameterAttribute paramAttr = (ParameterAttribute)attributes[0];
                    Alias = paramAttr.Alias;
                    Required = paramAttr.Required;
                    if (!String.IsNullOrEmpty(paramAttr.ParameterName))
                    {
                        Name = paramAttr.ParameterName.ToLower();
                    }
                    Description = paramAttr.Description;
                    ValueName = paramAttr.ValueName;
                    // Non-bool parameters always show a value placeholder in help. Bool switches
                    // take no value.
                    if (String.IsNullOrEmpty(ValueName) && fieldInfo.FieldType != typeof(bool))
                    {
                        ValueName = "<value>";
                    }
                    ExampleUsage = paramAttr.ExampleUsage;
                    Hidden = paramAttr.Hidden;
                    IsSensitive = paramAttr.IsSensitive;
                }
                else
                {
                    Required = true;
                }
            }
        }
    }
}
