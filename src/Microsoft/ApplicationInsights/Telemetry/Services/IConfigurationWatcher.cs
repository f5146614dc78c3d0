/*
 * Declares a disposable source of Configurations that raises an event when the configuration
 * changes. Reading requires a defaults object as input.
 */
using System;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IConfigurationWatcher : IDisposable
    {
        event EventHandler OnConfigurationChanged;

        Configurations GetConfigurations(Configurations defaultConfigurations);
    }
}
