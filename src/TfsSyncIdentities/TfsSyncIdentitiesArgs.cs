/*
 * Command-line arguments: a required server URL, given as Server or s, and an optional Status
 * switch that makes the tool report the last run instead of queuing the job.
 */
using ConsoleLibrary;

namespace TfsSyncIdentities
{
    public class TfsSyncIdentitiesArgs : ArgumentsBase
    {
        [Parameter("URL of Team Foundation Server.",
            ParameterName = "Server", Alias = "s", ValueName = "<URL>", Required = true,
            ExampleUsage = "e.g. http://servername:8080/tfs")]
        public string ServerUrl;

        [Parameter("Displays the time of last synchronization.", Required = false,
            ExampleUsage = "e.g. http://servername:8080/tfs")]
        public bool Status;
    }
}
