namespace Microsoft.ApplicationInsights.Telemetry.Services.Platform
{
    /// <summary>
    /// This contains platform specific extension methods.
    /// </summary>
    internal static class ExtensionMethods
    {
        /// <summary>
        /// Used to convert string to bool if possible. Returns null if the conversion fails.
        /// </summary>
        /// <param name="s">The string to be converted.</param>
        /// <returns>The converted value.</returns>
        internal static bool? ToBoolean(this string s)
        {
            bool boolean;
            // bool.TryParse accepts only "true" or "false", case-insensitive and trimmed; null,
            // empty text, "1" and "yes" all give null.
            if (bool.TryParse(s, out boolean))
            {
                return boolean;
            }

            return null;
        }

        /// <summary>
        /// Used to convert string to uint if possible. Returns null if the conversion fails.
        /// </summary>
        /// <param name="s">The string to be converted.</param>
        /// <returns>The converted value.</returns>
        internal static uint? ToUInt(this string s)
        {
            uint uint32;
            if (uint.TryParse(s, out uint32))
            {
                return uint32;
            }

            return null;
        }

        /// <summary>
        /// Used to convert string to double if possible. Returns null if the conversion fails.
        /// </summary>
        /// <param name="s">The string to be converted.</param>
        /// <returns>The converted value.</returns>
        internal static double? ToDouble(this string s)
        {
            double dbl;
            // This uses the current culture and allows thousands separators, NaN and infinity;
            // overflow and null give null.
            if (double.TryParse(s, out dbl))
            {
                return dbl;
            }

            return null;
        }
    }
}
