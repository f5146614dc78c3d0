namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System.Runtime.Serialization;

    [DataContract]
    internal class EventData
    {
        /// <summary>
        /// Fields start empty rather than null, so the required name is always written.
        /// </summary>
        public EventData()
        {
            EventName = string.Empty;
            EventPath = string.Empty;
            EventValue = string.Empty;
        }

        // The name of the event.
        [DataMember(Name = "eN" /* EventName */, IsRequired = true)]
        internal string EventName { get; set; }

        // The path of the url on which the event occurred.
        [DataMember(Name = "eP" /* EventPath */, IsRequired = false)]
        internal string EventPath { get; set; }

        // The value associated with the event.
        [DataMember(Name = "eV" /* EventValue */, IsRequired = false)]
        internal string EventValue { get; set; }
    }
}
