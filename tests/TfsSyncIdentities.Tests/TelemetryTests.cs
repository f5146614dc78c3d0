/*
 * Checks both telemetry recorders through the trace lines they leave. Each test instance adds a
 * fresh Records listener to the global Trace.Listeners in its constructor and removes it in
 * Dispose. It then drives a recorder made by Create and compares the recorded lines in order with
 * AssertRecords. The theories run once per name in Recorders. The first test covers only
 * TelemetryRecorder, which is expected to send each call to both the EQATEC and the
 * ApplicationInsights outputs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TelemetryLibrary;
using Xunit;

namespace TfsSyncIdentities.Tests
{
    /// <summary>
    /// The recorders as a tool uses them; what they hand on is read from the trace that the
    /// analytics stand-ins write.
    /// </summary>
    public class TelemetryTests : IDisposable
    {
        private readonly Records _records = new Records();

        public TelemetryTests()
        {
            Trace.Listeners.Add(_records);
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(_records);
        }

        public static IEnumerable<object[]> Recorders
        {
            get
            {
                yield return new object[] { "TelemetryRecorder" };
                yield return new object[] { "EqatecTelemetryRecorder" };
            }
        }

        private static ITelemetryRecorder Create(string recorder)
        {
            // Any name other than TelemetryRecorder gives the recorder with only the EQATEC
            // output.
            return recorder == "TelemetryRecorder"
                ? (ITelemetryRecorder)new TelemetryRecorder("analytics-key", "insights-key")
                : new EqatecTelemetryRecorder("analytics-key");
        }

        [Fact]
        public void TelemetryRecorder_HandsEachCallToBothServices()
        {
            ITelemetryRecorder recorder = Create("TelemetryRecorder");
            // Lines traced before Start, such as any from construction, are left out by skipping
            // this count.
            int before = _records.Lines.Length;
            recorder.Start();
            recorder.TrackFeatureUsage("Sync.Queue");
            recorder.TrackValue("Sync.Jobs", 3);
            using (ITelemetryTimedOperation operation = recorder.TrackFeatureUsageStarted("Sync.Wait"))
            {
                operation.End();
            }
            recorder.TrackException(new InvalidOperationException("Queue refused"));
            recorder.Stop();

            // Each call gives one line per service, and dots in names become slashes for
            // ApplicationInsights (Sync.Queue becomes Sync/Queue). The exception is expected to
            // force a sync between its two lines. Lines ending in "after " are matched by prefix,
            // since durations vary.
            AssertRecords(_records.Lines.Skip(before),
                "EQATEC: Monitor started: product analytics-key, test mode False",
                "EQATEC: Feature: Sync.Queue",
                "ApplicationInsights: Event: Sync/Queue",
                "EQATEC: Feature value: Sync.Jobs = 3",
                "ApplicationInsights: Event: Sync/Jobs Value=3",
                "EQATEC: Feature started: Sync.Wait",
                "ApplicationInsights: Timed event started: Sync/Wait",
                "EQATEC: Feature completed: Sync.Wait after ",
                "ApplicationInsights: Timed event ended: Sync/Wait after ",
                "EQATEC: Exception: System.InvalidOperationException: Queue refused",
                "EQATEC: Sync forced: product analytics-key",
                "ApplicationInsights: Event: System.InvalidOperationException: Queue refused",
                "EQATEC: Monitor stopped: product analytics-key",
                "ApplicationInsights: Request ended: ");
        }

        [Theory]
        [MemberData(nameof(Recorders))]
        public void TrackException_ScrubsUserMachineAndDomainNames(string recorder)
        {
            ITelemetryRecorder telemetry = Create(recorder);
            telemetry.Start();
            // The user name is uppercased, so the expected <value> shows that scrubbing ignores
            // case; the inner exception follows the outer after --->.
            Exception inner = new UnauthorizedAccessException("Denied to " + Environment.UserName.ToUpperInvariant());
            Exception outer = new InvalidOperationException(
                "Failed on " + Environment.MachineName + " in " + Environment.UserDomainName, inner);

            telemetry.TrackException(outer);

            // Single also checks that the exception is recorded exactly once.
            string record = _records.Lines.Single(line => line.StartsWith("EQATEC: Exception:"));
            Assert.Equal("EQATEC: Exception: System.InvalidOperationException: Failed on <value> in <value> ---> Denied to <value>", record);
        }

        [Theory]
        [MemberData(nameof(Recorders))]
        public void TimedOperation_OnlyTheFirstEndOrCancelCounts(string recorder)
        {
            ITelemetryRecorder telemetry = Create(recorder);
            telemetry.Start();

            ITelemetryTimedOperation ended = telemetry.TrackFeatureUsageStarted("Ended");
            // The first End returns a nonzero duration and a second End returns zero; the Cancel
            // and Dispose after it must add no record.
            Assert.NotEqual(TimeSpan.Zero, ended.End());
            Assert.Equal(TimeSpan.Zero, ended.End());
            ended.Cancel();
            ended.Dispose();
            ITelemetryTimedOperation cancelled = telemetry.TrackFeatureUsageStarted("Cancelled");
            // Cancel before End makes End return zero, and a Dispose with neither End nor Cancel
            // is recorded as a cancel.
            cancelled.Cancel();
            Assert.Equal(TimeSpan.Zero, cancelled.End());
            cancelled.Dispose();
            telemetry.TrackFeatureUsageStarted("Disposed").Dispose();

            // The prefix "Feature c" picks both completed and cancelled lines, three in all.
            AssertRecords(_records.Lines.Where(line => line.StartsWith("EQATEC: Feature c")),
                "EQATEC: Feature completed: Ended after ",
                "EQATEC: Feature cancelled: Cancelled",
                "EQATEC: Feature cancelled: Disposed");
            if (recorder == "TelemetryRecorder")
            {
                AssertRecords(_records.Lines.Where(line => line.StartsWith("ApplicationInsights: Timed event") && !line.Contains("started")),
                    "ApplicationInsights: Timed event ended: Ended after ",
                    "ApplicationInsights: Timed event cancelled: Cancelled",
                    "ApplicationInsights: Timed event cancelled: Disposed");
            }
        }

        /// <summary>
        /// The records, in order, each starting with its expected text.
        /// </summary>
        private static void AssertRecords(IEnumerable<string> records, params string[] expected)
        {
            string[] actual = records.ToArray();
            // A length mismatch fails with every actual line in the message, showing what was
            // recorded.
            Assert.True(expected.Length == actual.Length, string.Join(Environment.NewLine, actual));
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.StartsWith(expected[i], actual[i]);
            }
        }

        /// <summary>
        /// Write forwards to WriteLine, so each write becomes its own entry. The lock guards
        /// against traces from other threads, and Lines hands out a copy that a test can enumerate
        /// while tracing goes on.
        /// </summary>
        private sealed class Records : TraceListener
        {
            private readonly List<string> _lines = new List<string>();

            public string[] Lines
            {
                get
                {
                    lock (_lines)
                    {
                        return _lines.ToArray();
                    }
                }
            }

            public override void Write(string message)
            {
                WriteLine(message);
            }

            public override void WriteLine(string message)
            {
                lock (_lines)
                {
                    _lines.Add(message);
                }
            }
        }
    }
}
