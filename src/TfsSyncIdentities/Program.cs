/*
 * Command-line tool that builds the job service address from the server URL and opens a SOAP
 * client that uses NTLM over a basic HTTP binding. It then either reports when one fixed job ID
 * last finished or queues that job at high priority. The URL scheme picks the security mode, and
 * any scheme other than http or https stops the tool before any call is made.
 */
using System;
using System.ServiceModel;
using ConsoleLibrary;
using InternalLibrary;
using TfsSyncIdentities.JobWebServiceReference;

namespace TfsSyncIdentities
{
    internal class Program : TfsTool<TfsSyncIdentitiesArgs>
    {
        private static void Main(string[] args)
        {
            new Program().Run();
        }

        protected override ExitCodes OnExecute()
        {
            var url = Arguments.ServerUrl;
            if (!url.EndsWith("TeamFoundation/Administration/v3.0/JobService.asmx"))
            {
                url += (url.EndsWith("/")
                    ? "TeamFoundation/Administration/v3.0/JobService.asmx"
                    : "/TeamFoundation/Administration/v3.0/JobService.asmx");
            }
            var uri = new Uri(url);
            var endpointAddress = new EndpointAddress(uri);
            var binding = new BasicHttpBinding();

            // For now allow only HTTP and HTTPS
            if (uri.Scheme == "http")
            {
                // Over plain HTTP the binding authenticates at the transport but does not encrypt
                // the traffic.
                binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
            }
            else if (uri.Scheme == "https")
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
            }
            else
            {
                WriteError("Unrecognized schema: Please start the server uri with http:// or https://");
                WriteLine();
                return ExitCodes.UnrecognizedCommand;
            }

            using (var client = new JobWebServiceSoapClient(binding, endpointAddress))
            {
                // Mono sends NTLM only with a user name given; Windows ignores it for NTLM.
                client.ClientCredentials.UserName.UserName = Environment.UserName;
                if (Arguments.Status)
                {
                    var result = client.QueryLatestJobHistory(new[]
                    {
                        Guid.Parse("544dd581-f72a-45a9-8de0-8cd3a5f29dfe")
                    });
                    Write("Last identity synchronization ended at ");
                    // A null first entry is printed as never; otherwise the end time is converted
                    // to local time.
                    WriteLine(ConsoleColor.Cyan, result[0] == null ? "<never>" : (result[0].EndTime.ToLocalTime() + ""));
                }
                else
                {
                    // Queues at high priority with a maximum delay of zero seconds; the returned
                    // count is not used.
                    client.QueueJobs(new[] {Guid.Parse("544dd581-f72a-45a9-8de0-8cd3a5f29dfe")}, true, 0);
                    WriteLine(ConsoleColor.Green, "Identity synchronization job was queued with high priority.");
                }
                client.Close();
            }
            WriteLine();
            return ExitCodes.Success;
        }
    }
}
