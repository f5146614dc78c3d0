/*
 * Maps dates to the seasonal greeting ApplicationBase gives, or to null on ordinary days.
 */
using System;
using InternalLibrary;
using Xunit;

namespace TfsSyncIdentities.Tests
{
    public class GreetingTests
    {
        /// <summary>
        /// Christmas spans the 24th to the 26th but not the 27th; of the November 2026 Thursdays,
        /// the fourth (the 26th) greets and the third (the 19th) does not.
        /// </summary>
        [Theory]
        [InlineData("2027-01-01", "Happy New Year, everyone!")]
        [InlineData("2026-12-24", "Merry Christmas, everyone!")]
        [InlineData("2026-12-26", "Merry Christmas, everyone!")]
        [InlineData("2026-11-26", "Happy Thanksgiving, everyone!")]
        [InlineData("2026-11-19", null)]
        [InlineData("2026-10-20", "It's Alexs birthday today.")]
        [InlineData("2026-09-28", "It's Jordan Parkers birthday today.")]
        [InlineData("2026-12-27", null)]
        [InlineData("2026-06-15", null)]
        public void Greeting_FollowsTheDate(string date, string expected)
        {
            Assert.Equal(expected, ApplicationBase.GetSeasonalGreeting(DateTime.Parse(date)));
        }
    }
}
