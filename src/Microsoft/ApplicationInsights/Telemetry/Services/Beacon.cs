/*
 * Describes one telemetry record as a data contract. Each member is written under the short wire
 * name in its DataMember attribute, and the property name appears only in the inline comment.
 * Every member is a string, so times, durations and numbers travel already formatted. Members
 * marked IsRequired must be present when a record is read back; Browser, OperatingSystem,
 * AppAccountId, Data and RandomNumber may be absent.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System.Runtime.Serialization;

    [DataContract]
    internal class Beacon
    {
        [DataMember(Name = "jsa" /* EventAction */, IsRequired = true)]
        internal string EventAction { get; set; }

        [DataMember(Name = "jsv" /* SdkVersion */, IsRequired = true)]
        internal string SdkVersion { get; set; }

        [DataMember(Name = "pid" /* ProfileId */, IsRequired = true)]
        internal string ProfileId { get; set; }
        
        [DataMember(Name = "st" /* SourceType */, IsRequired = true)]
        internal string SourceType { get; set; }

        [DataMember(Name = "av" /* AppVersion */, IsRequired = true)]
        internal string AppVersion { get; set; }

        [DataMember(Name = "uid" /* UserId */, IsRequired = true)]
        internal string UserId { get; set; }

        [DataMember(Name = "cuid" /* CustomerUserId */, IsRequired = true)]
        internal string CustomerUserId { get; set; }

        [DataMember(Name = "tid" /* BeaconId */, IsRequired = true)]
        internal string BeaconId { get; set; }

        [DataMember(Name = "lng" /* Language */, IsRequired = true)]
        internal string Language { get; set; }

        [DataMember(Name = "uagt" /* UserAgent */, IsRequired = true)]
        internal string UserAgent { get; set; }
        
        [DataMember(Name = "sdc" /* SourceDataCentre */, IsRequired = true)]
        internal string SourceDataCentre { get; set; }
        
        [DataMember(Name = "srl" /* SourceRoleName */, IsRequired = true)]
        internal string SourceRoleName { get; set; }
        
        [DataMember(Name = "srt" /* SourceRoleType */, IsRequired = true)]
        internal string SourceRoleType { get; set; }
        
        [DataMember(Name = "sin" /* SourceInstanceNumber */, IsRequired = true)]
        internal string SourceInstanceNumber { get; set; }
        
        [DataMember(Name = "cip" /* ClientIPAddress */, IsRequired = true)]
        internal string ClientIpAddress { get; set; }
        
        [DataMember(Name = "tp" /* TargetPage */, IsRequired = true)]
        internal string TargetPage { get; set; }
        
        [DataMember(Name = "d" /* Duration */, IsRequired = true)]
        internal string Duration { get; set; }
        
        [DataMember(Name = "tz" /* TimeZone */, IsRequired = true)]
        internal string TimeZone { get; set; }
        
        /// <summary>
        /// EventsProcessor.Serialize reads this value from the first beacon of the list and uses it
        /// as the timestamp of the whole request payload, whichever batch is being sent.
        /// </summary>
        [DataMember(Name = "edt" /* EventDateTimeUtc */, IsRequired = true)]
        internal string EventTimeInUtc { get; set; }
        
        [DataMember(Name = "br" /* Browser */, IsRequired = false)]
        internal string Browser { get; set; }
        
        [DataMember(Name = "os" /* OperatingSystem */, IsRequired = false)]
        internal string OperatingSystem { get; set; }

        [DataMember(Name = "aid" /* AppAccountId */, IsRequired = false)]
        internal string AppAccountId { get; set; }

        /// <summary>
        /// EventsProcessor.ConvertEventsToBeacons overwrites this with the serialized form of the
        /// event's Data just before the beacon is sent or cached, so a value set earlier does not
        /// survive.
        /// </summary>
        [DataMember(Name = "data" /* Data */, IsRequired = false)]
        internal string Data { get; set; }

        [DataMember(Name = "rnd" /* Random */, IsRequired = false)]
        internal string RandomNumber { get; set; }
    }
}
