namespace BaseLibrary {
   using System;

   /// <summary>
   /// Debug text output writer.
   /// </summary>
   class DebugTextOutputWriter : ITextOutputWriter {
      #region ITextOutputWriter Members

      /// <summary>
      /// Writes the specified value.
      /// </summary>
      /// <param name="value">The value.</param>
      public void Write(string value) {}

      /// <summary>
      /// Writes the specified format.
      /// </summary>
      /// <param name="format">The format.</param>
      /// <param name="arg">The arg.</param>
      public void Write(string format, params Object[] arg) {}

      /// <summary>
      /// Writes the line.
      /// </summary>
      public void WriteLine() {}

      /// <summary>
      /// Writes the line.
      /// </summary>
      /// <param name="value">The value.</param>
      public void WriteLine(string value) {}

      /// <summary>
      /// Writes the line.
      /// </summary>
      /// <param name="format">The format.</param>
      /// <param name="arg">The arg.</param>
      public void WriteLine(string format, params Object[] arg) {}

      /// <summary>
      /// Writes the line.
      /// </summary>
      /// <param name="foregroundColor">Color of the foreground.</param>
      /// <param name="value">The value.</param>
      public void WriteLine(ConsoleColor foregroundColor, string value) {}

      /// <summary>
      /// Writes the line.
      /// </summary>
      /// <param name="foregroundColor">Color of the foreground.</param>
      /// <param name="format">The format.</param>
      /// <param name="arg">The arg.</param>
      public void WriteLine(ConsoleColor foregroundColor, string format, params Object[] arg) {}

      /// <summary>
      /// Writes the verbose.
      /// </summary>
      /// <param name="value">The value.</param>
      public void WriteVerbose(string value) {}

      /// <summary>
      /// Writes the verbose.
      /// </summary>
      /// <param name="format">The format.</param>
      /// <param name="arg">The arg.</param>
      public void WriteVerbose(string format, params Object[] arg) {}

      /// <summary>
      /// Writes the warning.
      /// </summary>
      /// <param name="message">The message.</param>
      public void WriteWarning(string message) {}

      /// <summary>
      /// Writes the warning.
      /// </summary>
      /// <param name="format">The format.</param>
      /// <param name="arg">The arg.</param>
      public void WriteWarning(string format, params Object[] arg) {}

      /// <summary>
      /// Writes the error.
      /// </summary>
      /// <param name="message">The message.</param>
      public void WriteError(string message) {}

      /// <summary>
      /// Writes the error.
      /// </summary>
      /// <param name="format">The format.</param>
      /// <param name="arg">The arg.</param>
      public void WriteError(string format, params Object[] arg) {}

      #endregion
   }
}
