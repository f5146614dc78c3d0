namespace ConsoleLibrary
{
    using System;

    /// <summary>
    /// Custom wrappers around console methods, to allow us to log information to a log file or perform custom naming mappings on a pipe (depending on implementation).
    /// </summary>
    public static class ConsoleEx
    {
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
        public static void WriteLine(ConsoleColor foregroundColor, string value)
        {
            // The colour is checked before it is changed, so an invalid value throws without
            // altering the console colour.
            if (!Enum.IsDefined(foregroundColor.GetType(), foregroundColor))
            {
                throw new ArgumentOutOfRangeException("foregroundColor");
            }

            ConsoleColor originalColor = Console.ForegroundColor;
            Console.ForegroundColor = foregroundColor;

            Console.WriteLine(value);

            // The previous colour is restored after each line. If WriteLine throws, the new colour
            // remains.
            Console.ForegroundColor = originalColor;
        }

        /// <summary>
        /// Writes the current implicit format item, followed by the current
        /// line terminator, to the standard output stream using the specified
        /// format information and foreground color.
        /// </summary>
        /// <param name="foregroundColor">
        /// A constant defining the foreground color.
        /// </param>
        /// <param name="format">
        /// A System.String object with format items.
        /// </param>
        /// <param name="arg">
        /// An System.Object array containing zero or more objects to format.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// In case <paramref name="foregroundColor"/> is not a valid constant value.
        /// </exception>
        public static void WriteLine(
            ConsoleColor foregroundColor,
            string format,
            params object[] arg)
        {
            // Same check as the single-string overload. Format errors from Console.WriteLine still
            // surface after the colour has changed.
            if (!Enum.IsDefined(foregroundColor.GetType(), foregroundColor))
            {
                throw new ArgumentOutOfRangeException("foregroundColor");
            }

            ConsoleColor originalColor = Console.ForegroundColor;
            Console.ForegroundColor = foregroundColor;

            Console.WriteLine(format, arg);

            Console.ForegroundColor = originalColor;
        }
    }
}
