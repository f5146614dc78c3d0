using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TfsSyncIdentities.Tests
{
    internal sealed class RunResult
    {
        public int ExitCode;
        public string Output;
        public string Error;
    }

    /// <summary>
    /// A copy of the built tool in a folder of its own, run under Mono as a user runs it, with its
    /// own HOME (so the EULA consent starts empty) and its own temp folder.
    /// </summary>
    internal sealed class ToolCopy : IDisposable
    {
        /// <summary>
        /// Must match the config file's text exactly, since the constructor swaps it with
        /// String.Replace.
        /// </summary>
        private const string ReportingAddress = "http://reporting.example/svc/ApplicationService.asmx";

        public ToolCopy(string reportingServiceAddress = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "TfsSyncIdentities.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "home"));
            Directory.CreateDirectory(TempFolder);
            string built = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in new[] { "TfsSyncIdentities.exe", "TfsSyncIdentities.exe.config" })
            {
                File.Copy(Path.Combine(built, name), Path.Combine(Folder, name));
            }
            if (reportingServiceAddress != null)
            {
                // The reporting endpoint is a setting of the config file.
                string config = Path.Combine(Folder, "TfsSyncIdentities.exe.config");
                File.WriteAllText(config, File.ReadAllText(config).Replace(ReportingAddress, reportingServiceAddress));
            }
        }

        public string Folder { get; private set; }

        public string TempFolder
        {
            get { return Path.Combine(Folder, "temp"); }
        }

        public RunResult Run(params string[] args)
        {
            return Mono.Run(Path.Combine(Folder, "TfsSyncIdentities.exe"), args, Path.Combine(Folder, "home"), TempFolder);
        }

        /// <summary>
        /// Returns this so a test can chain it onto construction; the run result is dropped, so a
        /// failed acceptance shows only in later runs.
        /// </summary>
        public ToolCopy AcceptEula()
        {
            Run("/accepteula");
            return this;
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// The stand-in server, started on a free loopback port.
    /// </summary>
    internal sealed class StandInServer : IDisposable
    {
        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();
        private readonly ManualResetEvent _listening = new ManualResetEvent(false);

        public StandInServer()
        {
            // Binding port 0 lets the system pick a free port, which is released again for the
            // server to take.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();

            _process = Mono.Start(Path.Combine(Paths.StubServerFolder, "StubServer.exe"), new[] { Url }, null, null);
            // Output arrives on another thread, hence the lock. StubServer prints "Listening on"
            // after its listener starts, so the constructor returns only once the port is bound.
            _process.OutputDataReceived += (sender, e) =>
            {
                lock (_output)
                {
                    _output.AppendLine(e.Data);
                }
                if (e.Data != null && e.Data.StartsWith("Listening on"))
                {
                    _listening.Set();
                }
            };
            // Error output is read and dropped so its pipe cannot fill and stall the server.
            _process.ErrorDataReceived += (sender, e) => { };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            if (!_listening.WaitOne(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException("The stand-in server did not start.");
            }
        }

        public string Url { get; private set; }

        /// <summary>
        /// What the server printed, once it holds the text waited for or after a few seconds.
        /// </summary>
        public string OutputOnce(string text)
        {
            // Polls 50 times at 100 ms, about five seconds; the text is returned whether or not
            // the wait found it, so callers assert on it themselves.
            for (int i = 0; i < 50; i++)
            {
                lock (_output)
                {
                    if (_output.ToString().Contains(text))
                    {
                        break;
                    }
                }
                Thread.Sleep(100);
            }
            lock (_output)
            {
                return _output.ToString();
            }
        }

        public void Dispose()
        {
            // StubServer loops forever, so it must be killed; WaitForExit makes sure it is gone
            // before the test goes on.
            _process.Kill();
            _process.WaitForExit();
        }
    }

    internal static class Paths
    {
        /// <summary>
        /// The stand-in server built in the same configuration as these tests.
        /// </summary>
        public static string StubServerFolder
        {
            get
            {
                // Trimming the final separator makes framework the output folder itself. For tests
                // built into <root>/tests/TfsSyncIdentities.Tests/bin/Debug/<framework>,
                // configuration is Debug, four parents up from it is <root>, and the result is
                // <root>/stubs/StubServer/bin/Debug/<framework>.
                DirectoryInfo framework = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
                DirectoryInfo configuration = framework.Parent;
                DirectoryInfo root = configuration.Parent.Parent.Parent.Parent;
                return Path.Combine(root.FullName, "stubs", "StubServer", "bin", configuration.Name, framework.Name);
            }
        }
    }

    internal static class Mono
    {
        public static Process Start(string exe, string[] args, string home, string temp)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono")
            {
                Arguments = "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
            };
            // HOME and TMPDIR are set only for the tool; the server, started with null, inherits
            // the test's environment.
            if (home != null)
            {
                info.EnvironmentVariables["HOME"] = home;
                info.EnvironmentVariables["TMPDIR"] = temp;
            }
            return Process.Start(info);
        }

        public static RunResult Run(string exe, string[] args, string home, string temp)
        {
            using (Process process = Start(exe, args, home, temp))
            {
                // Closing standard input makes any prompt read end of input at once instead of
                // waiting.
                process.StandardInput.Close();
                // Standard error is read asynchronously while standard output is read here, so a
                // full error pipe cannot block the child while this thread waits on output.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                if (!process.WaitForExit(120000))
                {
                    // The process is killed before the exception so that it does not outlive the
                    // test.
                    process.Kill();
                    throw new TimeoutException(exe + " did not end.");
                }
                return new RunResult { ExitCode = process.ExitCode, Output = output, Error = error.Result };
            }
        }
    }
}
