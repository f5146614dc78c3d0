/*
 * Declares a single ShuttingDown event with standard EventHandler arguments.
 */
using System;

namespace Microsoft.ApplicationInsights.Telemetry.Services
{
    internal interface IPlatformAppDomain
    {
        event EventHandler ShuttingDown;
    }
}
