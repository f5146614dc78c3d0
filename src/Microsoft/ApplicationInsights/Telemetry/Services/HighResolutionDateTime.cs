namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// For .NET, DateTime.Now is not high resolution, and needs a hot fix to be accurate.
    /// </summary>
    internal static class HighResolutionDateTime
    {
        private static readonly DateTime InitialTimeStamp = DateTime.UtcNow;
        private static readonly Stopwatch Stopwatch = Stopwatch.StartNew();

        /// <summary>
        /// A Date value that is determined by adding time elapsed, as measured by a Stopwatch, to the initial time as determined by
        /// the best available time source. On systems that support a high-resolution performance counter,
        /// Date value will be a high-resolution time in UTC.
        /// </summary>
        public static DateTime UtcNow
        {
            get
            {
                // Elapsed time comes from Stopwatch, so later changes to the system clock are not
                // reflected after the first access to this type.
                return InitialTimeStamp + Stopwatch.Elapsed;
            }
        }
    }
}
