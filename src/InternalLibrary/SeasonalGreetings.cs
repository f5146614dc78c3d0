/*
 * Holds fixed greeting texts as compile-time string constants for several holidays and two
 * birthdays, with no logic to pick or print them.
 */
namespace InternalLibrary
{
    internal class SeasonalGreetings
    {
        /// <summary>
        /// Const strings are copied into each caller at compile time, so an edit reaches callers
        /// only when they are rebuilt.
        /// </summary>
        public const string HAPPY_NEW_YEAR = "Happy New Year, everyone!";
        public const string MERRY_CHRISTMAS = "Merry Christmas, everyone!";
        public const string HAPPY_THANKSGIVING = "Happy Thanksgiving, everyone!";
        public const string OCTOBER_TWENTIETH = "It's Alexs birthday today.";
        public const string SEPTEMBER_TWENTYEIGHTH = "It's Jordan Parkers birthday today.";
    }
}
