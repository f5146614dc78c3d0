/*
 * Sends telemetry events to the data collection endpoint and caches what cannot be sent. Events
 * become beacons, with each event's Data serialized into its beacon. The beacons are cut into
 * batches, and each batch is wrapped in a RequestPayload, serialized and form-encoded into one
 * request body, then posted through the retryer. A batch that still fails is written as a cache
 * file, unless the cache already holds too many files. UploadFiles later posts the cached files
 * oldest first and deletes each one that was sent. SaveToFile writes all given events into one
 * file without posting. Two fields keep a running count of sent events, which is logged at most
 * once per twenty minutes.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Net;

    internal class EventsProcessor : IEventsProcessor, IDisposable
    {
        /// <summary>
        /// This cap is checked only when a failed batch is about to be cached. At 600 or more files
        /// the batch is logged and dropped. SaveToFile does not check the cap.
        /// </summary>
        private const int NumberOfFilesThreshold = 600;
        private readonly ActionRetryer _actionRetryer;
        private readonly Configurations _configurations;
        private readonly IFileManager _fileManager;
        private readonly IHttpRequestHandler _httpRequestHandler;
        private readonly IEventDataFormatter<RequestPayload> _payloadFormatter;
        private readonly IEventDataFormatter<Data> _dataFormatter;
        /// <summary>
        /// _currentTime marks the start of the current counting window and _eventCount the events
        /// counted since then; TraceEventCount resets both.
        /// </summary>
        private DateTime _currentTime;
        private int _eventCount;

        /// <summary>
        /// This empty string is passed as the Authorization header of every post.
        /// </summary>
        private readonly string _authorizationHeader = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventsProcessor"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Disposed in EventsProcessor")]
        public EventsProcessor(Configurations configurations, IFileManager fileManager)
            : this(
                  new EventDataFormatter<RequestPayload>(),
                  new EventDataFormatter<Data>(),
                  new HttpRequestHandler(),
                  new NetworkActionRetryer(new ExponentialRetryStrategy()),
                  configurations,
                  fileManager)
        {
        }

        /// <summary>
        /// All collaborators are supplied here, so a subclass can build the processor with its own
        /// formatters, HTTP handler and retryer.
        /// </summary>
        protected EventsProcessor(
            IEventDataFormatter<RequestPayload> payloadFormatter,
            IEventDataFormatter<Data> dataFormatter,
            IHttpRequestHandler httpRequestHandler,
            ActionRetryer actionRetryer,
            Configurations configurations,
            IFileManager fileManager)
        {
            _payloadFormatter = payloadFormatter;
            _dataFormatter = dataFormatter;
            _httpRequestHandler = httpRequestHandler;
            _actionRetryer = actionRetryer;
            _configurations = configurations;
            _fileManager = fileManager;
            _currentTime = DateTime.UtcNow;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "its a worker method and should handle all exception")]
        public void SerializeAndUpload(IEnumerable<AnalyticsEvent> events)
        {
            try
            {
                // Null input is ignored. Any exception is logged and swallowed, so the caller's
                // upload loop keeps running.
                if (events != null)
                {
                    UploadAnalyticsEvents(events);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.TraceError("Exception in SerializeAndUpload: {0}", e);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "its a worker method and should handle all exception")]
        public void SaveToFile(IEnumerable<AnalyticsEvent> events)
        {
            try
            {
                // The whole list becomes one body with no batching. An empty list yields null, and
                // no file is written.
                List<Beacon> beaconList = ConvertEventsToBeacons(events);
                string webRequestBody = GetWebRequestBody(beaconList, 0, beaconList.Count);
                if (webRequestBody != null)
                {
                    WriteIntoFile(webRequestBody);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.TraceError("Exception in SaveToFile: {0}", e);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "File related exception in while uploading should not affect uploading subsequent files.")]
        public void UploadFiles()
        {
            // Names come back ordered by creation time, so older cached data is sent first.
            string[] files = _fileManager.GetFileNames();
            foreach (string file in files)
            {
                try
                {
                    UploadFile(file);
                }
                catch (Exception e)
                {
                    // After a non-fatal error the loop moves on, and the failed file stays on disk
                    // for the next sequence. A fatal error stops the loop, and every remaining
                    // file waits for the next sequence.
                    if (FatalExceptionHandler.IsFatalForContinuingFileUpload(e))
                    {
                        Logger.Instance.TraceError(
                            "Uploading files aborted. Further files in this sequence will be tried for uploading during next upload sequence. Exception: {0}", e);
                        break;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the two formatters are disposed here. The HTTP handler and retryer are left as
            // they are.
            if (disposing == true)
            {
                _payloadFormatter.Dispose();
                _dataFormatter.Dispose();
            }
        }
        
        private void UploadFile(string analyticsDataFile)
        {
            string webRequestBody = this.ReadFile(analyticsDataFile);
            if (webRequestBody != null)
            {
                // If every retry fails, the exception propagates to UploadFiles before DeleteFile
                // runs, so the file is kept. If the delete itself fails, the file is sent again on
                // a later sequence.
                this._actionRetryer.ExecuteWithRetry(() => this.Post(webRequestBody));
                this.DeleteFile(analyticsDataFile);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception in reading a file should not affect uploading other files.")]
        private string ReadFile(string fileName)
        {
            try
            {
                return this._fileManager.ReadFile(fileName);
            }
            catch (Exception exception)
            {
                Logger.Instance.TraceError(
                    "Exception in ReadFile {0}. This file will be tried for uploading during next upload sequence. Exception: {1}", fileName, exception);
                // A null body makes UploadFile skip this file without deleting it.
                return null;
            }
        }
        
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception in deleting a file should not affect uploading other files.")]
        private void DeleteFile(string fileName)
        {
            try
            {
                this._fileManager.DeleteFile(fileName);
            }
            catch (Exception exception)
            {
                Logger.Instance.TraceError("Exception in DeleteFile {0}: {1}", fileName, exception);
            }
        }

        private void TraceEventCount(int count)
        {
            _eventCount += count;

            // Log only once for 20 minutes to avoid span of any logs
            if (DateTime.UtcNow.CompareTo(_currentTime.AddMinutes(20)) > 0)
            {
                Logger.Instance.TraceInformation("Total {0} events sent between {1} - {2}.", _eventCount, _currentTime, DateTime.UtcNow);
                _eventCount = 0;
                _currentTime = DateTime.UtcNow;
            }
        }

        private void UploadAnalyticsEvents(IEnumerable<AnalyticsEvent> events)
        {
            List<Beacon> beaconList = ConvertEventsToBeacons(events);

            // For 1,100 beacons and a batch size of 500, i takes the values 0, 500 and 1000, and
            // the last Take yields the remaining 100.
            const int beaconCount = DefaultConfigurationValues.UploadBatchSize;
            int count = beaconList.Count;

            // split in to batches of 500 beacons
            for (int i = 0; i < count; i += beaconCount)
            {
                // A failed batch is cached and logged, and the loop goes on with the next one.
                this.UploadAnalyticsEvents(beaconList, i, beaconCount);
            }
        }

        private void UploadAnalyticsEvents(List<Beacon> beaconList, int index, int count)
        {
            // The body starts as null so the catch can tell what failed. If serializing throws,
            // nothing is cached, because WriteIntoFile ignores null; if posting throws, the
            // serialized body is cached.
            string webRequestBody = null;
            try
            {
                // Get the serialized data
                webRequestBody = GetWebRequestBody(beaconList, index, count);
                if (webRequestBody != null)
                {
                    _actionRetryer.ExecuteWithRetry(() => Post(webRequestBody));
                    if (!_configurations.IsDeveloperMode)
                    {
                        DebuggerLogger.Instance.LogDebugMessage(DebugOutputFormatStrings.DataUploadSuccess);
                    }
                }
            }
            catch (Exception e)
            {
                // A cache query that fails reads as zero files (see FileManager.FileCount), so the
                // batch is still written.
                if (_fileManager.FileCount < NumberOfFilesThreshold)
                {
                    WriteIntoFile(webRequestBody);
                }
                // Logged, not rethrown, so the rest of the batches are still sent.
                Logger.Instance.TraceError("Exception in SerializeAndUpload: {0}", e);
            }
        }

        private string GetWebRequestBody(List<Beacon> beacons, int index, int count)
        {
            // A null or empty list gives null, which callers treat as nothing to send or save.
            if (beacons != null && beacons.Count > 0)
            {
                // Only this batch's beacons are counted; the last batch may hold fewer than count.
                TraceEventCount(Math.Min(count, beacons.Count - index));

                // Serialize the data
                string payload = Serialize(beacons, index, count);

                // formats the data to ApplicationInsights Uri format
                return _httpRequestHandler.ConvertToDataCollectionServerFormat(payload);
            }

            return null;
        }

        private void WriteIntoFile(string webRequestBody)
        {
            if (webRequestBody != null)
            {
                string name = _fileManager.GetUniqueFileName();
                _fileManager.WriteFile(name, webRequestBody);
                DebuggerLogger.Instance.LogDebugMessage(DebugOutputFormatStrings.DataUploadFailedAndDataCached);
            }
        }

        private List<Beacon> ConvertEventsToBeacons(IEnumerable<AnalyticsEvent> events)
        {
            // The list is created with an initial capacity of BatchEventsThreshold; it still grows
            // past that if more events arrive.
            var beaconToInclude = new List<Beacon>(DefaultConfigurationValues.BatchEventsThreshold);
            foreach (AnalyticsEvent analyticsEvent in events)
            {
                // The event's own BeaconData object is changed in place and added to the list
                // without copying.
                analyticsEvent.BeaconData.Data = _dataFormatter.Serialize(analyticsEvent.Data);
                beaconToInclude.Add(analyticsEvent.BeaconData);
            }

            return beaconToInclude;
        }

        private string Serialize(List<Beacon> beacons, int index, int count)
        {
            string payload = string.Empty;
            if (beacons != null && beacons.Count > 0)
            {
                // all beacons on a core instance share the same timestamp
                string payloadTimeStamp = beacons[0].EventTimeInUtc;
                RequestPayload requestPayload = new RequestPayload
                                                    {
                                                        Beacons = beacons.Skip(index).Take(count),
                                                        MoreData = false,
                                                        SequenceId = 1,
                                                        SessionId = Guid.NewGuid().ToString(),
                                                        TimeStampInUtc = payloadTimeStamp,
                                                        IsDeveloperData = _configurations.IsDeveloperMode,
                                                        DevName = _configurations.CollectUserName ? Environment.UserName : string.Empty,
                                                        DevMachine = _configurations.CollectMachineName ? Environment.MachineName : string.Empty
                                                    };

                payload = _payloadFormatter.Serialize(requestPayload);
            }

            return payload;
        }

        private void Post(string requestPayload)
        {
            Logger.Instance.TraceVerbose(requestPayload);
            // Developer mode posts to a separate endpoint.
            Uri uri = _configurations.IsDeveloperMode ? _configurations.DeveloperModeDataCollectionUri : _configurations.DataCollectionUri;
            WebRequest webRequest = _httpRequestHandler.FireHttpPostRequest(uri, requestPayload, _authorizationHeader);
            // Exceptions from building the request or reading the response are not caught here;
            // they reach the retryer, which decides whether to try again.
            _httpRequestHandler.GetResponse(webRequest);
        }
    }
}
