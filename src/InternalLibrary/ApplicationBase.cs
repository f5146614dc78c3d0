using System;
using System.IO;
using System.Reflection;
using BaseLibrary;
using TelemetryLibrary;

namespace InternalLibrary
{
    /// <summary>
    /// Base of every tool: the EULA it is gated by, its usage recorder, its name, and the greeting
    /// of the day.
    /// </summary>
    public abstract class ApplicationBase
    {
        /// <summary>
        /// The agreement the user must consent to before the tool runs; null means no gate.
        /// </summary>
        protected IEulaProvider Eula { get; set; }

        /// <summary>
        /// Records how the tool is used.
        /// </summary>
        protected ITelemetryRecorder Analytics { get; set; }

        /// <summary>
        /// The running tool's file name without extension, for example "Tool" for "Tool.exe".
        /// </summary>
        protected string ExeName
        {
            get { return Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location); }
        }

        /// <summary>
        /// Returns the greeting for the given date, or null on a day without one.
        /// </summary>
        public static string GetSeasonalGreeting(DateTime date)
        {
            if (date.Month == 1 && date.Day == 1)
            {
                return SeasonalGreetings.HAPPY_NEW_YEAR;
            }
            if (date.Month == 12 && date.Day >= 24 && date.Day <= 26)
            {
                return SeasonalGreetings.MERRY_CHRISTMAS;
            }
            // The fourth Thursday of November always falls on the 22nd to the 28th.
            if (date.Month == 11 && date.DayOfWeek == DayOfWeek.Thursday && date.Day >= 22 && date.Day <= 28)
            {
                return SeasonalGreetings.HAPPY_THANKSGIVING;
            }
            if (date.Month == 10 && date.Day == 20)
            {
                return SeasonalGreetings.OCTOBER_TWENTIETH;
            }
            if (date.Month == 9 && date.Day == 28)
            {
                return SeasonalGreetings.SEPTEMBER_TWENTYEIGHTH;
            }
            return null;
        }
    }
}
