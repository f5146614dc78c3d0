/*
 * Declares disposable processing of event sequences: either serialize and upload them, or save
 * them to file. A separate call uploads the stored files.
 */
using System;
using System.Collections.Generic;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IEventsProcessor : IDisposable
    {
        void SerializeAndUpload(IEnumerable<AnalyticsEvent> events);

        void SaveToFile(IEnumerable<AnalyticsEvent> events);

        void UploadFiles();
    }
}
