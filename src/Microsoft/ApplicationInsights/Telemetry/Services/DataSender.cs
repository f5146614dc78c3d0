/*
 * Runs a background upload loop that drains an event store and hands the events to an events
 * processor. The loop wakes on a timer, when the store raises FlushBatch, or when Shutdown signals
 * it. Each pass runs under processingLock: it uploads the queued events, then sends cached files,
 * but only if the synchronizer's lock can be taken. The constructor starts the thread at once.
 * Shutdown takes the same lock to write any remaining events to file and dispose the
 * collaborators, then sets isDisposed so the loop exits.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    
    internal class DataSender : IDisposable
    {
        /// <summary>
        /// Its TryLock/Release pair guards UploadFiles. When TryLock fails, the pass skips the
        /// cached files and leaves them for a later pass.
        /// </summary>
        private readonly ISynchronizer synchronizer;
        private readonly IEventStore eventStore;
        private readonly IEventsProcessor eventsProcessor;
        private readonly int uploadIntervalInMilliseconds;
        private readonly Thread thread;
        /// <summary>
        /// An AutoResetEvent releases one wait and then resets itself, so several Set calls made
        /// before the thread waits produce a single early pass.
        /// </summary>
        private readonly AutoResetEvent resetEvent;
        private readonly object processingLock = new object();
        /// <summary>
        /// The loop reads this flag without the lock and checks it again inside the lock, so a
        /// Shutdown that lands between the two checks still stops the pass before it touches
        /// disposed objects.
        /// </summary>
        private bool isDisposed;

        public DataSender(
            IEventStore eventStore,
            IEventsProcessor eventsProcessor,
            int uploadIntervalInMilliseconds,
            ISynchronizer synchronizer)
        {
            this.synchronizer = synchronizer;
            this.eventStore = eventStore;
            this.eventsProcessor = eventsProcessor;
            // The handler is attached before the thread starts, so a FlushBatch raised from here
            // on can wake the loop.
            this.eventStore.FlushBatch += this.FlushBatchEventHandler;
            this.uploadIntervalInMilliseconds = uploadIntervalInMilliseconds;
            this.resetEvent = new AutoResetEvent(false);
            this.thread = new Thread(this.ProcessingThread);
            this.thread.Name = "Application Insights upload thread";
            // Being a background thread, the loop does not keep the process alive when the
            // foreground threads end.
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        public void Dispose()
        {
            this.Shutdown(false);
        }

        /// <summary>
        /// Create a new instance of the DataSender, using the specified configuration parameters.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Disposed In AnalyticsCore")]
        internal static IDisposable Create(IEventStore eventStore, Configurations configs)
        {
            if (configs.IsDeveloperMode)
            {
                DebuggerLogger.Instance.LogDebugMessage(DebugOutputFormatStrings.DataUploadOnDemand);
            }

            // Seconds are turned into milliseconds and truncated: 2.5 gives 2500, and 0.0004 gives
            // 0.4, which truncates to 0.
            int uploadIntervalInMilliseconds = (int)(1000d * configs.DataUploadIntervalInSeconds);
            var synchronizer = new Synchronizer(configs.ApplicationInsightsId);
            // The cache folder is named from the synchronizer's string, so senders built with the
            // same ApplicationInsightsId read and write the same folder.
            var cacheStorageManager = new FileManager(FileManager.GetCacheDirectoryPath(synchronizer.GetUniqueStringForSynchronization()));
            var eventsProcessor = new EventsProcessor(configs, cacheStorageManager);
            return new DataSender(eventStore, eventsProcessor, uploadIntervalInMilliseconds, synchronizer);
        }

        /// <summary>
        /// Stop the DataSender, first saving any queued events to file.
        /// </summary>
        internal void Shutdown(bool testMode)
        {
            // The thread takes the same lock for each pass, so a pass under way ends first, its
            // events sent or cached, and none starts on what is disposed here.
            lock (this.processingLock)
            {
                this.synchronizer.Dispose();
                this.eventStore.FlushBatch -= this.FlushBatchEventHandler;
                // Events still in the store are written as one cached file, which a later
                // UploadFiles pass sends.
                this.eventsProcessor.SaveToFile(this.eventStore.GetEvents());
                this.eventsProcessor.Dispose();
                this.isDisposed = true;
            }
            // Setting the event after isDisposed is set wakes a waiting thread early, so it sees
            // the flag and leaves instead of sleeping out the interval.
            this.resetEvent.Set();

            // Only test mode waits for the thread to finish; otherwise Shutdown returns while the
            // thread may still be waking.
            if (testMode)
            {
                this.thread.Join();
            }

            // If the thread calls WaitOne after this Close, the ObjectDisposedException it gets is
            // caught below and ends the loop.
            this.resetEvent.Close();
        }

        /// <summary>
        /// Queue a preflush message.
        /// </summary>
        private void FlushBatchEventHandler(object sender, EventArgs args)
        {
            this.resetEvent.Set();
        }

        /// <summary>
        /// Processing Messages.
        /// </summary>
        private void ProcessingThread()
        {
            while (!this.isDisposed)
            {
                try
                {
                    // The return value is ignored, so a signal and a timeout both lead to the same
                    // full pass.
                    this.resetEvent.WaitOne(this.uploadIntervalInMilliseconds);

                    lock (this.processingLock)
                    {
                        if (this.isDisposed)
                        {
                            break;
                        }

                        IEnumerable<AnalyticsEvent> analyticsEvents = this.eventStore.GetEvents();

                        // Count() enumerates the events, and an empty store skips serialization
                        // entirely.
                        if (analyticsEvents.Count() > 0)
                        {
                            this.eventsProcessor.SerializeAndUpload(analyticsEvents);
                        }

                        if (this.synchronizer.TryLock())
                        {
                            try
                            {
                                this.eventsProcessor.UploadFiles();
                            }
                            finally
                            {
                                this.synchronizer.Release();
                            }
                        }
                    }
                }
                catch (ObjectDisposedException)
                {
                    // Reached when Shutdown has already closed the reset event, which ends the
                    // loop quietly.
                    break;
                }
            }
        }
    }
}
