using System;
using System.Reflection;
using System.Runtime.InteropServices;
using BaseLibrary;
using ConsoleLibrary;
using InternalLibrary.ApplicationService;

namespace InternalLibrary
{
    /// <summary>
    /// Base of the Team Foundation Server tools: gates the run by the EULA, greets on the days that
    /// have a greeting, and reports failures to the author when /senderror is given.
    /// </summary>
    /// <typeparam name="T">The tool's command-line arguments.</typeparam>
    public abstract class TfsTool<T> : ConsoleApplicationBase<T>, IErrorReporting where T : ArgumentsBase, new()
    {
        /// <summary>
        /// The EULA text file embedded beside this class.
        /// </summary>
        private const string EULA_RESOURCE = "InternalLibrary.EULA.txt";

        protected TfsTool()
        {
            Eula = new LicenseAgreement(ExeName, typeof(TfsTool<T>).Assembly.GetTextFromResource(EULA_RESOURCE));
            SpecialThanks = GetSeasonalGreeting(DateTime.Today);
        }

        /// <summary>
        /// Sends the error and this run's trace log to the reporting service configured in the
        /// application's config file. A failed report is swallowed.
        /// </summary>
        public void ReportError(string errorMessage)
        {
            OnError.ResumeNext(delegate ()
            {
                // The tool assembly's Guid identifies the application to the service.
                string applicationKey = GetType().Assembly.GetCustomAttribute<GuidAttribute>().Value;
                using (ApplicationServiceSoapClient client = new ApplicationServiceSoapClient())
                {
                    client.ReportError(applicationKey, ExeName, errorMessage, trace.TraceLog);
                }
            });
        }

        protected override void ShowException(Exception ex)
        {
            base.ShowException(ex);

            if (SendError)
            {
                ReportError(ex.ToString());
            }
        }
    }
}
