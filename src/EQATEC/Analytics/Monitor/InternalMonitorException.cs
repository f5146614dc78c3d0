/*
 * Monitor-internal exception type with the usual three constructors: empty, message only, and
 * message wrapping an inner exception.
 */
using System;

namespace EQATEC.Analytics.Monitor
{
    internal class InternalMonitorException : Exception
    {
        public InternalMonitorException()
        {
        }

        public InternalMonitorException(string message)
            :base(message)
        {
            
        }

        public InternalMonitorException(string message, Exception inner) : base(message, inner)
        {

        }
    }
}
