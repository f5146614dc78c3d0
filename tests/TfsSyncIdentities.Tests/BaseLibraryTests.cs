/*
 * Checks helpers of BaseLibrary and InternalLibrary through their public behaviour: each test
 * calls one helper and compares its result or exception type. Only DirectoryEx and CultureContext
 * touch shared state: a temp folder deleted in finally, and the thread culture, which the test
 * expects to come back after the using block.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using BaseLibrary;
using BaseLibrary.Diagnostics;
using InternalLibrary;
using Xunit;

namespace TfsSyncIdentities.Tests
{
    public class BaseLibraryTests
    {
        /// <summary>
        /// Status has a Description attribute and Queue has none, so the two cover both results of
        /// GetDescription.
        /// </summary>
        private enum Mode
        {
            [Description("Shows the last run")]
            Status,
            Queue
        }

        [Fact]
        public void StringExtensions_CutByLengthOrAtStopChar()
        {
            // A count takes that many characters from the start or the end, and a count beyond the
            // length throws. A stop character cuts at its first occurrence for Left and at its
            // last for Right; when the character is absent, Right keeps the whole string.
            Assert.Equal("ab", "abcdef".Left(2));
            Assert.Equal("ef", "abcdef".Right(2));
            Assert.Throws<ArgumentOutOfRangeException>(() => "abc".Left(4));
            Assert.Equal("a", "a.b.c".Left('.'));
            Assert.Equal("c", "a.b.c".Right('.'));
            Assert.Equal("abc", "abc".Right('.'));
            Assert.True("ABC".Contains("b", true));
            Assert.False("ABC".Contains("b", false));
        }

        /// <summary>
        /// Each case traces one unit: 90000 ms is 1 min 30 s, 3723000 ms is 1 h 2 min 3 s, and
        /// 90000000 ms is 25 h, written as 1 day and 1:00:00; 1250 ms is shown with one decimal as
        /// 1.2.
        /// </summary>
        [Theory]
        [InlineData(0, "00:00:00")]
        [InlineData(1250, "1.2 second(s)")]
        [InlineData(90000, "1:30 minute(s)")]
        [InlineData(3723000, "1:02:03 hour(s)")]
        [InlineData(90000000, "1 day(s) 1:00:00 hour(s)")]
        public void TimeSpan_IsWrittenInItsLargestUnit(long milliseconds, string expected)
        {
            Assert.Equal(expected, TimeSpan.FromMilliseconds(milliseconds).ToHumanReadableString());
        }

        [Fact]
        public void ConvertEx_ConvertsToTheTypeANullableHolds()
        {
            // A target of int? converts as int and gives a boxed 5.
            Assert.Equal(5, ConvertEx.ChangeType("5", typeof(int?)));
            Assert.Equal(true, ConvertEx.ChangeType("True", typeof(bool)));
            Assert.Throws<FormatException>(() => ConvertEx.ChangeType("five", typeof(int)));
        }

        [Fact]
        public void DirectoryEx_SearchesEachPatternInTurn()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            try
            {
                File.WriteAllText(Path.Combine(folder, "a.txt"), "");
                File.WriteAllText(Path.Combine(folder, "b.log"), "");
                File.WriteAllText(Path.Combine(folder, "sub", "c.txt"), "");

                // The patterns split at ';' are searched in turn, so a.txt comes before b.log. The
                // recursive search also finds sub/c.txt and is sorted because file order is not
                // fixed. A trailing ';' leaves an empty pattern, which is expected to throw.
                Assert.Equal(new[] { "a.txt", "b.log" }, DirectoryEx.GetFiles(folder, "*.txt;*.log", false).Select(Path.GetFileName));
                Assert.Equal(new[] { "a.txt", "c.txt" }, DirectoryEx.GetFiles(folder, "*.txt", true).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Throws<ArgumentNullException>(() => DirectoryEx.GetFiles(folder, "*.txt;", false));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void EnumExtensions_GiveTheDescriptionOrTheName()
        {
            Assert.Equal("Shows the last run", Mode.Status.GetDescription());
            Assert.Equal("Queue", Mode.Queue.GetDescription());
            // 7 is not a member of Mode, so the test expects an exception rather than the number
            // as text.
            Assert.Throws<ArgumentOutOfRangeException>(() => ((Mode)7).GetDescription());
        }

        [Fact]
        public void SecureString_RoundTripsAndIsReadOnly()
        {
            var secure = "p@ss".ToSecureString();

            Assert.True(secure.IsReadOnly());
            Assert.Equal("p@ss", secure.ToSystemString());
            Assert.Throws<ArgumentNullException>(() => "".ToSecureString());
        }

        [Fact]
        public void HashHelper_GivesLowercaseHexMD5()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", HashHelper.CalculateMD5Hash("abc"));
        }

        [Fact]
        public void CultureContext_RestoresThePreviousCulture()
        {
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            using (new CultureContext(new CultureInfo("de-DE")))
            {
                // de-DE writes 1.5 with a comma, which shows the culture is set on the current
                // thread inside the block.
                Assert.Equal("1,5", 1.5.ToString());
            }

            Assert.Equal(previous, Thread.CurrentThread.CurrentCulture);
        }

        [Fact]
        public void InMemoryTraceListener_PrefixesEachLineOnce()
        {
            var listener = new InMemoryTraceListener();
            listener.Write("Opening dialog...");
            listener.WriteLine(" accepted.");
            listener.Fail("Broken");

            // Write and the WriteLine after it form one line with one [Info] tag, following the
            // session start line; only the line ends are compared, so what comes before each tag
            // goes unchecked.
            string[] lines = listener.TraceLog.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, lines.Length);
            Assert.EndsWith(" [Log] Tracing Session started.", lines[0]);
            Assert.EndsWith(" [Info] Opening dialog... accepted.", lines[1]);
            Assert.EndsWith(" [Error] Broken", lines[2]);
        }

        [Fact]
        public void AssemblyExtensions_ReadTheEulaAndGiveNullForAMissingResource()
        {
            var assembly = typeof(ApplicationBase).Assembly;

            Assert.StartsWith("END USER LICENSE AGREEMENT", assembly.GetTextFromResource("InternalLibrary.EULA.txt"));
            Assert.Null(assembly.GetTextFromResource("InternalLibrary.Missing.txt"));
        }

        [Fact]
        public void OnError_RunsEveryActionPastAFailure()
        {
            int ran = 0;
            // The first action throws, yet the second still runs and the call itself is expected
            // not to throw.
            OnError.ResumeNext(() => { throw new InvalidOperationException(); }, () => ran++);

            Assert.Equal(1, ran);
        }
    }
}
