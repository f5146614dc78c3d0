/*
 * Abstract base for objects that fill properties on a Beacon, with a static list shared by every
 * caller.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System.Collections.Generic;

    internal abstract class PropertyCollector
    {
        private static List<PropertyCollector> knownCollectors = new List<PropertyCollector>();

        protected PropertyCollector()
        {
        }

        /// <summary>
        /// Returns the shared list itself, so additions made by one caller are seen by all.
        /// </summary>
        internal static List<PropertyCollector> KnownCollectors
        {
            get
            {
                return knownCollectors;
            }
        }

        internal abstract void UpdateProperties(Beacon beacon);
    }
}
