/*
 * Declares a disposable, generic serializer that turns one item of type T into a string.
 */
using System;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IEventDataFormatter<T> : IDisposable
    {
        string Serialize(T data);
    }
}
