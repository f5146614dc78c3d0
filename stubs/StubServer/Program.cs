// Stand-in for the two servers the tool talks to, which can't be had here: the Team Foundation
// Server job service (QueueJobs, QueryLatestJobHistory) and the author's error reporting service
// (ReportError). It answers SOAP 1.1 on the loopback prefix given on its command line, e.g.
//   mono StubServer.exe http://127.0.0.1:8080/
// and keeps its state for as long as it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace StubServer
{
    /// <summary>
    /// Main serves one request at a time on a single thread, so the static job and report state is
    /// never touched by two requests at once. Main passes Handle the request path below the prefix.
    /// Handle reads the first element inside the SOAP Body and picks QueueJobs,
    /// QueryLatestJobHistory or ReportError by both that path and the element's name. Reply wraps
    /// the result in a new envelope, and any exception is answered as a 500 soap:Server fault.
    /// Every history entry carries the same hid: the number of jobs queued so far, over all ids.
    /// </summary>
    internal static class Program
    {
        private const string JobServicePath = "tfs/TeamFoundation/Administration/v3.0/JobService.asmx";
        private const string ReportingServicePath = "svc/ApplicationService.asmx";

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private static readonly XNamespace JobService = "http://microsoft.com/webservices/";
        private static readonly XNamespace ReportingService = "http://reporting.example/svc/ApplicationService.asmx";

        /// <summary>
        /// The end time of each job's latest run, by job id.
        /// </summary>
        private static readonly Dictionary<Guid, DateTime> LatestRuns = new Dictionary<Guid, DateTime>();
        private static readonly List<XElement> Reports = new List<XElement>();
        private static long _historyId;

        private static int Main(string[] args)
        {
            if (args.Length != 1 || !args[0].EndsWith("/"))
            {
                Console.Error.WriteLine("Usage: StubServer <prefix>, for example http://127.0.0.1:8080/");
                return 2;
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            string basePath = new Uri(args[0]).AbsolutePath;
            Console.WriteLine("Listening on " + args[0]);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context, context.Request.Url.AbsolutePath.Substring(basePath.Length));
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    Reply(context, 500, Fault("soap:Server", ex.Message));
                }
            }
        }

        private static void Handle(HttpListenerContext context, string path)
        {
            if (path != JobServicePath && path != ReportingServicePath)
            {
                Reply(context, 404, null);
                return;
            }

            XElement operation;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                operation = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().First();
            }

            XElement result;
            if (path == JobServicePath && operation.Name == JobService + "QueueJobs")
            {
                result = QueueJobs(operation);
            }
            else if (path == JobServicePath && operation.Name == JobService + "QueryLatestJobHistory")
            {
                result = QueryLatestJobHistory(operation);
            }
            else if (path == ReportingServicePath && operation.Name == ReportingService + "ReportError")
            {
                result = ReportError(operation);
            }
            else
            {
                Reply(context, 500, Fault("soap:Client", "Server did not recognize the operation " + operation.Name));
                return;
            }

            Reply(context, 200, result);
        }

        private static IEnumerable<Guid> JobIds(XElement operation)
        {
            return operation.Element(JobService + "jobIds").Elements(JobService + "guid").Select(id => Guid.Parse(id.Value));
        }

        /// <summary>
        /// Each queued job runs at once and succeeds.
        /// </summary>
        private static XElement QueueJobs(XElement operation)
        {
            int queued = 0;
            foreach (Guid jobId in JobIds(operation))
            {
                LatestRuns[jobId] = DateTime.UtcNow;
                _historyId++;
                queued++;
                Console.WriteLine("Queued job {0} (high priority: {1}); it ran and succeeded.",
                    jobId, operation.Element(JobService + "highPriority").Value);
            }

            return new XElement(JobService + "QueueJobsResponse",
                new XElement(JobService + "QueueJobsResult", queued));
        }

        /// <summary>
        /// Answers each requested id, in order, with its latest run or nil.
        /// </summary>
        private static XElement QueryLatestJobHistory(XElement operation)
        {
            XElement entries = new XElement(JobService + "QueryLatestJobHistoryResult");
            foreach (Guid jobId in JobIds(operation))
            {
                DateTime endTime;
                if (LatestRuns.TryGetValue(jobId, out endTime))
                {
                    entries.Add(new XElement(JobService + "TeamFoundationJobHistoryEntry",
                        new XAttribute("hid", _historyId),
                        new XAttribute("EndTime", XmlConvert.ToString(endTime, XmlDateTimeSerializationMode.Utc)),
                        new XAttribute("result", 1 /* Succeeded */),
                        new XElement(JobService + "ResultMessage", "Succeeded")));
                }
                else
                {
                    entries.Add(new XElement(JobService + "TeamFoundationJobHistoryEntry", new XAttribute(Xsi + "nil", true)));
                }
            }

            return new XElement(JobService + "QueryLatestJobHistoryResponse", entries);
        }

        private static XElement ReportError(XElement operation)
        {
            Reports.Add(operation);
            Func<string, string> field = name => (string)operation.Element(ReportingService + name);
            Console.WriteLine("Error report {0} from {1} (application key {2}):", Reports.Count, field("applicationName"), field("applicationKey"));
            Console.WriteLine(field("errorMessage"));
            Console.WriteLine("--- Trace ---");
            Console.WriteLine(field("traceMessages"));
            Console.WriteLine("--- End of error report {0} ---", Reports.Count);
            return new XElement(ReportingService + "ReportErrorResponse");
        }

        private static XElement Fault(string code, string message)
        {
            return new XElement(Soap + "Fault",
                new XElement("faultcode", code),
                new XElement("faultstring", message));
        }

        private static void Reply(HttpListenerContext context, int status, XElement body)
        {
            context.Response.StatusCode = status;
            if (body != null)
            {
                XDocument envelope = new XDocument(new XElement(Soap + "Envelope",
                    new XAttribute(XNamespace.Xmlns + "soap", Soap),
                    new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                    new XElement(Soap + "Body", body)));
                byte[] bytes = new UTF8Encoding(false).GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }
    }
}
