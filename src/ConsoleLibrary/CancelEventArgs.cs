namespace ConsoleLibrary
{
    using System;

    /// <summary>
    /// Passed to OnStartingUp. Setting Cancel to true aborts the run before OnExecute.
    /// </summary>
    public class CancelEventArgs : EventArgs
    {
        private bool cancel;

        /// <summary>
        /// Initializes a new instance of the <see cref="CancelEventArgs"/> class.
        /// </summary>
        public CancelEventArgs() { }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
