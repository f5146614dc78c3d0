/*
 * Each test runs the tool end to end and checks what a user would see. A ToolCopy is created,
 * usually with AcceptEula applied, and sometimes paired with a StandInServer whose Url is built
 * into the /server argument. Each test runs the tool one or more times and asserts on the
 * RunResult's ExitCode, Output and Error. Server-side effects are read back through OutputOnce.
 * The using blocks dispose the server and the tool copies at the end of each test.
 */
using System;
using System.IO;
using Xunit;

namespace TfsSyncIdentities.Tests
{
    /// <summary>
    /// Runs TfsSyncIdentities.exe under Mono as a user does.
    /// </summary>
    public class ToolTests
    {
        [Fact]
        public void Status_WithNoHistory_ShowsNever()
        {
            using (StandInServer server = new StandInServer())
            using (ToolCopy tool = new ToolCopy().AcceptEula())
            {
                // No job has been queued on this server, so the status shows <never>. The help
                // test shows that the banner line contains "Version", and here that text must be
                // absent when /q is passed.
                RunResult status = tool.Run("/server:" + server.Url + "tfs", "/status", "/q");

                Assert.Equal(0, status.ExitCode);
                Assert.Contains("Last identity synchronization ended at <never>", status.Output);
                Assert.DoesNotContain("Version", status.Output);
            }
        }

        [Fact]
        public void Queue_ThenStatus_ShowsWhenTheJobEnded()
        {
            using (StandInServer server = new StandInServer())
            using (ToolCopy tool = new ToolCopy().AcceptEula())
            {
                // The queue run uses a trailing slash and the status run uses the short /s: form,
                // yet both must reach the same collection for the status to report the queued
                // job's end time.
                RunResult queue = tool.Run("/server:" + server.Url + "tfs/");
                RunResult status = tool.Run("/s:" + server.Url + "tfs", "/status");

                Assert.Equal(0, queue.ExitCode);
                Assert.Contains("Identity synchronization job was queued with high priority.", queue.Output);
                Assert.Contains("Queued job 544dd581-f72a-45a9-8de0-8cd3a5f29dfe (high priority: true)", server.OutputOnce("Queued job"));
                Assert.Equal(0, status.ExitCode);
                // The text after the first "ended at " up to the end of the output is trimmed and
                // parsed as a local time. It must fall between five minutes before and one minute
                // after the check, which allows for slow runs without needing an exact value.
                string shown = status.Output.Substring(status.Output.IndexOf("ended at ") + "ended at ".Length).Trim();
                Assert.InRange(DateTime.Parse(shown), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(1));
            }
        }

        [Theory]
        [InlineData("/?")]
        [InlineData("/help")]
        [InlineData("")]
        public void Help_ShowsBannerAndUsage(string argument)
        {
            using (ToolCopy tool = new ToolCopy().AcceptEula())
            {
                // The empty InlineData case runs the tool with no arguments at all rather than
                // with one empty argument, and it must still show help.
                RunResult help = argument.Length == 0 ? tool.Run() : tool.Run(argument);

                Assert.Equal(0, help.ExitCode);
                Assert.Contains("TfsSyncIdentities, Version 1.0.0.0", help.Output);
                Assert.Contains("Asks a Team Foundation Server to synchronize identities now", help.Output);
                Assert.Contains("Usage: TfsSyncIdentities /server:<URL> [/status]", help.Output);
                Assert.Contains("/status                 Displays the time of last synchronization.", help.Output);
            }
        }

        [Theory]
        [InlineData("/status", "Please specify a value for parameter: server", 2)]
        [InlineData("/server:http://127.0.0.1:1/tfs /color", "Unrecognized parameter: color", 2)]
        [InlineData("server", "Invalid Parameter: server", 2)]
        [InlineData("/server:ftp://127.0.0.1:1/tfs", "Unrecognized schema: Please start the server uri with http:// or https://", 2)]
        [InlineData("/server:nowhere", "Error: Invalid URI", 100)]
        [InlineData("/server:http://127.0.0.1:1/tfs /Server:http://127.0.0.1:1/tfs", "Error: An item with the same key has already been added", 100)]
        public void ArgumentError_ShowsItsMessage(string arguments, string message, int exitCode)
        {
            using (ToolCopy tool = new ToolCopy().AcceptEula())
            {
                // Each case string is split on single spaces, so one row can pass several
                // arguments. Exit code 2 marks argument-parsing errors, while 100 marks failures
                // after parsing, such as a bad URI or the same parameter given twice in different
                // letter case.
                RunResult run = tool.Run(arguments.Split(' '));

                Assert.Equal(exitCode, run.ExitCode);
                Assert.Contains("[TfsSyncIdentities] " + message, run.Error);
            }
        }

        [Fact]
        public void EulaGate_RefusesUntilAcceptedOnTheCommandLine()
        {
            using (ToolCopy tool = new ToolCopy())
            {
                // Order matters here: /accepteula is refused when it is not the first argument.
                // The run that accepts also exits 100, yet the acceptance persists for this
                // ToolCopy, so the later plain /? succeeds.
                RunResult refused = tool.Run("/?");
                RunResult notFirst = tool.Run("/?", "/accepteula");
                RunResult accepted = tool.Run("/accepteula");
                RunResult later = tool.Run("/?");

                Assert.Equal(100, refused.ExitCode);
                Assert.Contains("You must accept the End User License Agreement for this software.", refused.Error);
                Assert.DoesNotContain("Usage:", refused.Output);
                Assert.Equal(100, notFirst.ExitCode);
                Assert.Equal(100, accepted.ExitCode);
                Assert.Contains("End User License Agreement (EULA) accepted by passing in /accepteula.", accepted.Output);
                Assert.Equal(0, later.ExitCode);
                Assert.Contains("Usage:", later.Output);
            }
        }

        [Fact]
        public void UnreachableServer_ShowsTheErrorAndWritesTheLog()
        {
            using (ToolCopy tool = new ToolCopy().AcceptEula())
            {
                // Nothing is expected to listen on loopback port 1, so the connection fails. The
                // log is read before the /showerror run so that its content comes from the first
                // run.
                RunResult run = tool.Run("/server:http://127.0.0.1:1/tfs");
                string log = File.ReadAllText(Path.Combine(tool.TempFolder, "ExceptionInfo_TfsSyncIdentities.txt"));
                RunResult extended = tool.Run("/server:http://127.0.0.1:1/tfs", "/showerror");

                Assert.Equal(100, run.ExitCode);
                Assert.Contains("[TfsSyncIdentities] Error: ", run.Error);
                Assert.DoesNotContain("Extended Error Information", run.Error);
                Assert.Contains("Error log written to:", run.Output);
                Assert.Contains("EndpointNotFoundException", log);
                Assert.Contains("--- Log File ---", log);
                Assert.Contains("server : http://127.0.0.1:1/tfs", log);
                Assert.Contains("--- Extended Error Information: ---", extended.Error);
                Assert.Contains("EndpointNotFoundException", extended.Error);
            }
        }

        [Fact]
        public void SendError_ReportsTheErrorWithTheTraceLog()
        {
            // The two copies send error reports to different endpoints: one to this server and one
            // to port 1, where reporting cannot succeed.
            using (StandInServer server = new StandInServer())
            using (ToolCopy tool = new ToolCopy(server.Url + "svc/ApplicationService.asmx").AcceptEula())
            using (ToolCopy unreported = new ToolCopy("http://127.0.0.1:1/svc/ApplicationService.asmx").AcceptEula())
            {
                RunResult run = tool.Run("/server:http://127.0.0.1:1/tfs", "/senderror");
                // The report is numbered 1 because it is the first one this server received.
                string report = server.OutputOnce("--- End of error report 1 ---");
                // When the report cannot be delivered, the run still exits 100 and still writes
                // the local error log.
                RunResult failedReport = unreported.Run("/server:http://127.0.0.1:1/tfs", "/senderror");

                Assert.Equal(100, run.ExitCode);
                Assert.Contains("Error report 1 from TfsSyncIdentities (application key 3f6c1a52-8d0e-4b7a-9c21-5e4f7d2b8a90):", report);
                Assert.Contains("EndpointNotFoundException", report);
                Assert.Contains("[Info]   senderror : true", report);
                Assert.Equal(100, failedReport.ExitCode);
                Assert.Contains("Error log written to:", failedReport.Output);
            }
        }
    }
}
