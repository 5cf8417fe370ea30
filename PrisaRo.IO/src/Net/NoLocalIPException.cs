/*
 * Exception that keeps, as text, the device IP for which no matching local interface was found.
 */
using System;

namespace PrisaRo.IO.Net
{
    public class NoLocalIPException : Exception
    {

        public string ExternDeviceIp { get; private set; }

        public NoLocalIPException(string message, string externDeviceIp)
            : base(message)
        {
            ExternDeviceIp = externDeviceIp;
        }

    }
}
