using System;
using System.Collections.Generic;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    /// <summary>
    /// Call End or Cancel to finish the event.
    /// </summary>
    public interface ITimedAnalyticsEvent : IDisposable
    {
        /// <summary>
        /// It ends the timed event.
        /// </summary>
        void End();

        /// <summary>
        /// It cancels the timed event.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Properties are attached to the event when it is recorded.
        /// </summary>
        IDictionary<string, object> Properties { get; }

        /// <summary>
        /// Gets the name of the event.
        /// </summary>
        string Name { get; }
    }
}
