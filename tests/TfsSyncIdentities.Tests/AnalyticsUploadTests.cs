/*
 * Tests the analytics upload path against fakes. Processor builds a real EventsProcessor around
 * FirstPostFails, which throws on its first post and counts the later posts and responses, and
 * around Cache, an in-memory file store. Store and SlowProcessor feed a DataSender so that a test
 * can hold an upload open and see whether the processor is disposed during it. Each test builds
 * its own fakes, so the tests share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.ApplicationInsights.Telemetry.Services;
using Xunit;

namespace TfsSyncIdentities.Tests
{
    /// <summary>
    /// The upload side of the analytics library copy in src/Microsoft, with the network, the
    /// cache folder and the event store replaced by fakes.
    /// </summary>
    public class AnalyticsUploadTests
    {
        /// <summary>
        /// "bob" and "BOB" differ only in case, so the test expects equality and hashing to ignore
        /// the case of UserId; the set then keeps one of the two.
        /// </summary>
        [Fact]
        public void NaturalDimensions_EqualValuesAreOneKey()
        {
            var first = new NaturalDimensions { UserId = "bob", Language = "en-US" };
            var second = new NaturalDimensions { UserId = "BOB", Language = "en-US" };

            Assert.Equal(first, second);
            Assert.Single(new HashSet<NaturalDimensions> { first, second });
        }

        [Fact]
        public void SerializeAndUpload_AFailedBatchIsCachedAndTheLaterOnesAreSent()
        {
            var network = new FirstPostFails();
            var cache = new Cache();
            var processor = new Processor(network, cache);

            // With NoRetry the failing post gets no second try. Of 1001 events the test expects
            // three posts: the first fails and is written to the cache as one file, and the other
            // two reach GetResponse.
            processor.SerializeAndUpload(Events(1001));

            Assert.Equal(3, network.Posts);
            Assert.Equal(2, network.Sent);
            Assert.Single(cache.Files);
        }

        [Fact]
        public void Dispose_WaitsForTheUploadUnderWay()
        {
            var store = new Store();
            store.Events.AddRange(Events(1));
            var processor = new SlowProcessor();
            var sender = new DataSender(store, processor, 10, new Synchronizer(Guid.NewGuid().ToString()));
            Assert.True(processor.Uploading.Wait(5000));

            var dispose = new Thread(sender.Dispose);
            dispose.Start();
            // Time for a Dispose that does not wait to run while the upload is held.
            dispose.Join(1000);
            // Had the sender's Dispose already called the processor's Dispose, it would have seen
            // Uploading set and recorded true. Join(5000) expects Dispose to end once the upload
            // is released.
            processor.Finish.Set();

            Assert.True(dispose.Join(5000));
            Assert.False(processor.DisposedWhileUploading);
        }

        private static List<AnalyticsEvent> Events(int count)
        {
            return Enumerable.Range(0, count)
                .Select(i => new AnalyticsEvent { BeaconData = new Beacon(), Data = new Data() })
                .ToList();
        }

        private sealed class Processor : EventsProcessor
        {
            public Processor(IHttpRequestHandler network, IFileManager cache)
                : base(new EventDataFormatter<RequestPayload>(), new EventDataFormatter<Data>(), network,
                      new ActionRetryer(new NoRetry()), new Configurations(), cache)
            {
            }
        }

        /// <summary>
        /// Reports zero retries, zero delay and no fatal exceptions, so a retryer going by these
        /// values makes one attempt per action.
        /// </summary>
        private sealed class NoRetry : IRetryStrategy
        {
            public int MaxNumberOfRetries
            {
                get { return 0; }
            }

            public int GetNextRetryTimeoutInMiliSeconds(int currentRetryCount)
            {
                return 0;
            }

            public bool IsFatalException(Exception exception)
            {
                return false;
            }
        }

        private sealed class FirstPostFails : IHttpRequestHandler
        {
            public int Posts;
            public int Sent;

            /// <summary>
            /// Counts every call; only the first throws WebException, and success returns a null
            /// request, which this fake's GetResponse never reads.
            /// </summary>
            public WebRequest FireHttpPostRequest(Uri collectorUri, string webRequestBody, string authorizationHeader)
            {
                if (++Posts == 1)
                {
                    throw new WebException("The collector is down.");
                }
                return null;
            }

            public string ConvertToDataCollectionServerFormat(string webRequestData)
            {
                return webRequestData;
            }

            public void GetResponse(WebRequest webRequest)
            {
                Sent++;
            }
        }

        /// <summary>
        /// File names are fresh GUIDs, writing an existing name replaces its data, and reading a
        /// missing name throws KeyNotFoundException from the dictionary.
        /// </summary>
        private sealed class Cache : IFileManager
        {
            public readonly Dictionary<string, string> Files = new Dictionary<string, string>();

            public int FileCount
            {
                get { return Files.Count; }
            }

            public string GetUniqueFileName()
            {
                return Guid.NewGuid().ToString();
            }

            public string[] GetFileNames()
            {
                return Files.Keys.ToArray();
            }

            public void WriteFile(string name, string data)
            {
                Files[name] = data;
            }

            public string ReadFile(string name)
            {
                return Files[name];
            }

            public void DeleteFile(string name)
            {
                Files.Remove(name);
            }
        }

        private sealed class Store : IEventStore
        {
            public readonly List<AnalyticsEvent> Events = new List<AnalyticsEvent>();

            /// <summary>
            /// Adding or removing handlers does nothing, so the event is never raised and events
            /// leave only when the sender itself calls GetEvents.
            /// </summary>
            public event EventHandler FlushBatch
            {
                add { }
                remove { }
            }

            public void AddEvent(AnalyticsEvent analyticsEvent)
            {
                Events.Add(analyticsEvent);
            }

            /// <summary>
            /// Takes every waiting event and empties the list under one lock, so each event is
            /// handed out once; the array is built before Clear, so the caller keeps what was
            /// taken.
            /// </summary>
            public IEnumerable<AnalyticsEvent> GetEvents()
            {
                lock (Events)
                {
                    AnalyticsEvent[] taken = Events.ToArray();
                    Events.Clear();
                    return taken;
                }
            }
        }

        /// <summary>
        /// Holds the upload until told to finish, and notes whether it is disposed meanwhile.
        /// </summary>
        private sealed class SlowProcessor : IEventsProcessor
        {
            public readonly ManualResetEventSlim Uploading = new ManualResetEventSlim();
            public readonly ManualResetEventSlim Finish = new ManualResetEventSlim();
            public bool DisposedWhileUploading;

            /// <summary>
            /// Uploading is set on entry and cleared on exit; Finish.Wait is bounded at five
            /// seconds, so a test that never sets Finish does not hang.
            /// </summary>
            public void SerializeAndUpload(IEnumerable<AnalyticsEvent> events)
            {
                Uploading.Set();
                Finish.Wait(5000);
                Uploading.Reset();
            }

            public void SaveToFile(IEnumerable<AnalyticsEvent> events)
            {
            }

            public void UploadFiles()
            {
            }

            public void Dispose()
            {
                DisposedWhileUploading = Uploading.IsSet;
            }
        }
    }
}
