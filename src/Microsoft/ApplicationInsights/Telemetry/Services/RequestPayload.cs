/*
 * Wraps one batch of beacons for posting as a data contract. Each member is serialized under its
 * wire name, and the beacons go under "transactions". EventsProcessor fills the beacons with a
 * lazy Skip/Take sequence, which is enumerated when the formatter serializes the payload.
 */
using System.Collections.Generic;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System.Runtime.Serialization;

    [DataContract]
    internal class RequestPayload
    {
        [DataMember(Name = "moreData", IsRequired = true)]
        internal bool MoreData { get; set; }

        [DataMember(Name = "sequenceId", IsRequired = true)]
        internal int SequenceId { get; set; }

        [DataMember(Name = "sid", IsRequired = true)]
        internal string SessionId { get; set; }

        [DataMember(Name = "timeStamp", IsRequired = true)]
        internal string TimeStampInUtc { get; set; }

        [DataMember(Name = "transactions", IsRequired = true)]
        internal IEnumerable<Beacon> Beacons { get; set; }

        [DataMember(Name = "idd", IsRequired = true)]
        internal bool IsDeveloperData { get; set; }

        [DataMember(Name = "devName", IsRequired = false)]
        internal string DevName { get; set; }

        [DataMember(Name = "devMachine", IsRequired = false)]
        internal string DevMachine { get; set; }
    }
}
