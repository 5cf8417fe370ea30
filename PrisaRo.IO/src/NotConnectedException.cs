/*
 * Exception for an IIoDevice that is not connected; it keeps a reference to that device for
 * handlers to inspect.
 */
using System;

namespace PrisaRo.IO
{
    public class NotConnectedException : Exception
    {
        public IIoDevice Device { get; }

        public NotConnectedException(IIoDevice device)
        {
            Device = device;
        }

        public NotConnectedException(IIoDevice device, string message) : base(message)
        {
            Device = device;
        }
    }
}
