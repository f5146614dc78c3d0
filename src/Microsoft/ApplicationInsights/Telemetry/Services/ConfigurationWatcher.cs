/*
 * Watches one configuration file for writes and renames, and relays each change to subscribers of
 * OnConfigurationChanged on a thread-pool thread. GetConfigurations rereads the file on demand,
 * through ProfileConfiguration and MonitoringSettingsReader, into a Configurations object. A
 * single lock is shared by Dispose and the change callback, so a handler never runs while the
 * watcher is being torn down, and no handler runs after disposal completes.
 */
namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    using System;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// Watches ApplicationInsights.Config file for changes, and reloads configurations.
    /// </summary>
    internal class ConfigurationWatcher : IConfigurationWatcher, IDisposable
    {
        private readonly string _path;
        private readonly string _configFileName;
        private readonly FileSystemWatcher _fileSystemWatcher;
        private readonly object _disposeLock = new object();

        private bool _isDisposed;
        private EventHandler _configurationChanged;

        public ConfigurationWatcher(string path, string configFileName)
        {
            this._path = path;
            this._configFileName = configFileName;

            try
            {
                // The filter limits events to the configured file name in the given directory.
                // NotifyFilter limits the change kinds to name and last-write changes.
                this._fileSystemWatcher = new FileSystemWatcher(path, configFileName);
                this._fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;
                this._fileSystemWatcher.Changed += this.OnChanged;
                this._fileSystemWatcher.Renamed += this.OnChanged;
                this._fileSystemWatcher.EnableRaisingEvents = true;
            }
            catch (ArgumentException e)
            {
                // If FileSystemWatcher rejects the path, for example a directory that does not
                // exist, the field stays null. The instance then raises no events, but
                // GetConfigurations still works.
                Logger.Instance.TraceError("Unable to start configuration watcher. {0}", e);
            }
        }
        public event EventHandler OnConfigurationChanged
        {
            // Lock-free subscription: the method reads the current delegate, builds the combined
            // delegate, and stores it only if the field still holds what was read. If another
            // thread changed the field in between, CompareExchange returns the newer delegate and
            // the loop retries with it.
            add
            {
                EventHandler handler, comparand;
                handler = this._configurationChanged;
                do 
                {
                    comparand = handler;
                    EventHandler combination = (EventHandler)Delegate.Combine(comparand, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref this._configurationChanged, combination, comparand);
                }
                while ((object)handler != (object)comparand);
            }
            // Uses the same compare-and-swap loop as add, so a concurrent subscribe or unsubscribe
            // is never lost.
            remove
            {
                EventHandler handler, comparand;
                handler = this._configurationChanged;
                do 
                {
                    comparand = handler;
                    EventHandler removal = (EventHandler)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref this._configurationChanged, removal, comparand);
                }
                while ((object)handler != (object)comparand);
            }
        }

        /// <summary>
        /// If the file cannot be read, settings is null and the reader yields no values. The result
        /// then holds Configurations defaults, plus the ApplicationInsightsId from
        /// defaultConfigurations when that id is valid.
        /// </summary>
        public Configurations GetConfigurations(Configurations defaultConfigurations)
        {
            string settings = this.ReadConfigurationFile();
            MonitoringSettingsReader settingsReader = new MonitoringSettingsReader(settings);
            Configurations configurations =
                ConfigurationsReader.GetConfigurationsFromReader(settingsReader, defaultConfigurations);

            return configurations;
        }

        public void Dispose()
        {
            if (!this._isDisposed
                && this._fileSystemWatcher != null)
            {
                // Takes the lock that OnChanged's queued work holds while invoking handlers, so
                // disposal waits for a running handler to finish.
                lock (this._disposeLock)
                {
                    this._fileSystemWatcher.Changed -= this.OnChanged;
                    this._fileSystemWatcher.Renamed -= this.OnChanged;
                    this._fileSystemWatcher.Dispose();

                    // Set under the lock, so queued callbacks that run later see it and skip their
                    // handlers.
                    this._isDisposed = true;
                }
            }
        }

        /// <summary>
        /// ignore any error when reading settings files, because they might be
        /// in timing window of being updated, and just be swallow the exception.
        /// </summary>
        /// <returns>Configuration string</returns>
        /// <remarks>This returns null when it fails to load file for any reason.</remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "By designe it should not throw and return null")]
        private string ReadConfigurationFile()
        {
            // Stays null when the file cannot be loaded, or when it has no ServerAnalytics profile
            // configuration.
            string settings = null;

            try
            {
                var configFilePath = Path.Combine(this._path, this._configFileName);
                var profileConfiguration =
                    ProfileConfiguration.LoadConfigurationFile(configFilePath);

                if (profileConfiguration != null)
                {
                    DebuggerLogger.Instance.LogDebugMessage(DebugOutputFormatStrings.ActiveProfile, 
                        profileConfiguration.GetActiveProfileValue());

                    // Only the ServerAnalytics profile's configuration text is returned. The
                    // active profile value is logged for the debugger only.
                    settings = profileConfiguration.GetConfiguration(ProfileName.ServerAnalytics);

                    if (settings == null)
                    {
                        DebuggerLogger.Instance.LogDebugMessage(
                            DebugOutputFormatStrings.ConfigurationCouldNotBeLoaded, configFilePath);
                    }
                }
            }
            catch (Exception e)
            {
                // Swallow exception here and return null.
                Logger.Instance.TraceError("Unable to read configuration file {0}. {1}", this._configFileName, e);
            }

            return settings;
        }

        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            // FileSystemWatcher raises this on its own thread. Invoking handlers is moved to the
            // thread pool so slow subscribers do not hold up the watcher.
            if (!this._isDisposed)
            {
                ThreadPool.QueueUserWorkItem(
                    s =>
                    {
                        lock (this._disposeLock)
                        {
                            // Checked again under the lock, because Dispose may have run between
                            // queuing and execution.
                            if (!this._isDisposed)
                            {
                                // A local copy of the delegate keeps a concurrent unsubscribe from
                                // changing it between the null check and the call.
                                var handler = this._configurationChanged;
                                if (handler != null)
                                {
                                    handler(sender, e);
                                }
                            }
                        }
                    },
                    e);
            }
        }
    }
}
