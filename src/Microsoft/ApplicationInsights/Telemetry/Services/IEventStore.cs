/*
 * Declares an event buffer in which events are added one at a time and read back as a sequence.
 * The store also raises a FlushBatch event.
 */
using System;
using System.Collections.Generic;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IEventStore
    {
        void AddEvent(AnalyticsEvent analyticsEvent);
        IEnumerable<AnalyticsEvent> GetEvents();

        event EventHandler FlushBatch;
    }
}
