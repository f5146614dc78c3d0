using System;

namespace BaseLibrary
{
    /// <summary>
    /// Console output abstraction; the colored and verbose overloads let callers avoid touching
    /// console color directly.
    /// </summary>
    public interface ITextOutputWriter
    {
        #region Output Methods

        /// <summary>
        /// Write values to the console without specifying foreground or background color 
        /// WARNING: Writes with current console-color!!!
        /// </summary>
        /// <param name="value"></param>
        void Write(string value);

        /// <summary>
        /// Write formatted values to the console without specifying foreground or background color 
        /// </summary>
        /// <param name="format"></param>
        /// <param name="arg"></param>
        void Write(string format, params object[] arg);

        /// <summary>
        /// Same as System.Console.WriteLine();
        /// </summary>
        void WriteLine();

        /// <summary>
        /// Writes line to console without specifying foreground or backround color 
        /// </summary>
        /// <param name="value"></param>
        void WriteLine(string value);

        /// <summary>
        /// Write formatted values to the console without specifying foreground or background color 
        /// </summary>
        /// <param name="format"></param>
        /// <param name="arg"></param>
        void WriteLine(string format, params object[] arg);

        #endregion

        #region Special Colored Output

        /// <summary>
        /// Writes a line in the given foreground color instead of the current console color.
        /// </summary>
        void WriteLine(ConsoleColor foregroundColor, string value);

        /// <summary>
        /// Write formatted values to the console in a specified color
        /// </summary>
        /// <param name="foregroundColor"></param>
        /// <param name="format"></param>
        /// <param name="arg"></param>
        void WriteLine(ConsoleColor foregroundColor, string format, params object[] arg);

        #endregion

        #region Verbose Output

        /// <summary>
        /// write a message, but only if the writer is in Verbose Mode
        /// </summary>
        /// <param name="value"></param>
        void WriteVerbose(string value);

        /// <summary>
        /// same as above, but formatted
        /// </summary>
        /// <param name="format"></param>
        /// <param name="arg"></param>
        void WriteVerbose(string format, params object[] arg);
        #endregion

        #region Warnings and Errors
        /// <summary>
        /// Warnings and errors get their own channel so implementers can style them apart from
        /// normal output.
        /// </summary>
        void WriteWarning(string message);
        void WriteWarning(string format, params object[] arg);

        /// <summary>
        /// The format overload takes the same arguments as string.Format, so braces in a plain
        /// message need the single-string overload.
        /// </summary>
        void WriteError(string message);
        void WriteError(string format, params object[] arg);
        #endregion
    }
}
