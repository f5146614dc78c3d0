namespace BaseLibrary.Diagnostics {
   using System;
   using System.Diagnostics;
   using System.Text;

   /// <summary>
   /// InMemery Trace Listener
   /// </summary>
   public class InMemoryTraceListener : TraceListener {
      #region Constants

      /// <summary>
      /// Categories shown in brackets in each line prefix.
      /// </summary>
      private const string CATEGORY_TRACELOG = "Log";
      private const string CATEGORY_ERROR = "Error";
      private const string CATEGORY_DEFAULT = "Info";

      #endregion

      #region Fields

      private StringBuilder _sbTrace;
      /// <summary>
      /// True when the next write starts a new line and so needs the timestamp and category prefix.
      /// </summary>
      private bool _isFirstWrite = true;

      #endregion

      #region CTOR

      /// <summary>
      /// Creates a new instance of the InMemoryTraceListener.
      /// </summary>
      public InMemoryTraceListener() {
         _sbTrace = new StringBuilder();
         // The builder must exist before this first entry is written.
         InitListener();
      }

      #endregion
      #region Public

      /// <summary>
      /// Gets the current log
      /// </summary>
      public string TraceLog {
         // Returns a snapshot of the text; later writes do not change the returned string.
         get { return _sbTrace.ToString(); }
      }

      /// <summary>
      /// Clears the log
      /// </summary>
      public void Clear() {
         // This removes everything, including the session start line. A prefix is still written
         // only if the last entry ended a line.
         _sbTrace.Clear();
      }

      #endregion

      #region Private

      private void WriteMessage(string message, string category, bool newLine) {
         // Writes without a category, such as the single-argument Write and WriteLine, are tagged
         // Info.
         if ( string.IsNullOrEmpty(category) ) {
            category = CATEGORY_DEFAULT;
         }

         //Write prefix with timestamp and category in front
         if ( _isFirstWrite ) {
            // Only the start of a line gets the "dd.MM.yy HH:mm:ss [category] " prefix. Parts
            // added with Write continue that line, and their own category is not shown.
            _sbTrace.AppendFormat("{0} [{1}] ", DateTime.Now.ToString("dd.MM.yy HH:mm:ss"), category);
         }

         //Write message and select appropriate line behaviour
         if ( newLine ) {
            _sbTrace.AppendLine(message);
            _isFirstWrite = true;
         } else {
            _sbTrace.Append(message);
            _isFirstWrite = false;
         }
      }

      private void InitListener() {
         WriteMessage("Tracing Session started.", CATEGORY_TRACELOG, true);
      }

      private void CloseListener() {
         WriteMessage("Tracing Session ended.", CATEGORY_TRACELOG, true);
      }

      #endregion

      #region Implementation

      #region Overrides of TraceListener

      /// <summary>
      /// Writes a message to this instance's StringWriter.
      /// </summary>
      /// <param name="message">A message to write.</param>
      public override void Write(string message) {
         WriteMessage(message, string.Empty, false);
      }

      /// <summary>
      /// Writes a category name and a message to this instance's StringWriter.
      /// </summary>
      /// <param name="message">A message to write.</param>
      /// <param name="category">A category name used to organize the output.</param>
      public override void Write(string message, string category) {
         WriteMessage(message, category, false);
      }

      /// <summary>
      /// Writes a message, followed by a line terminator, to this instance's StringWriter.
      /// </summary>
      /// <param name="message">A message to write.</param>
      public override void WriteLine(string message) {
         WriteMessage(message, string.Empty, true);
      }

      /// <summary>
      /// Writes a category name, a message, and a line terminator to this instance's StringWriter.
      /// </summary>
      /// <param name="message">A message to write.</param>
      /// <param name="category">A category name used to organize the output.</param>
      public override void WriteLine(string message, string category) {
         WriteMessage(message, category, true);
      }

      /// <summary>
      /// Writes a message, followed by a line terminator, to this instance's StringWriter.
      /// </summary>
      /// <param name="message">A message to write.</param>
      public override void Fail(string message) {
         WriteMessage(message, CATEGORY_ERROR, true);
      }

      /// <summary>
      /// Writes a message, followed by a line terminator, to this instance's StringWriter.
      /// </summary>
      /// <param name="message">A message to write.</param>
      /// <param name="detailMessage">A detailed message to write.</param>
      public override void Fail(string message, string detailMessage) {
         // The detail goes on a second line under the same Error prefix.
         WriteMessage(message + Environment.NewLine + detailMessage, CATEGORY_ERROR, true);
      }

      /// <summary>
      /// Releases the output and error streams used to write trace messages, and then releases the managed resources used 
      /// by this instance before the instance is reclaimed by garbage collection. 
      /// </summary>
      public override void Close() {
         // Close only appends the end line, and each call appends it again. The log stays readable
         // through TraceLog.
         CloseListener();
      }

      #endregion

      #endregion
   }
}
