/*
 * Minimal contract for connecting, disconnecting, checking connection and signalling received
 * messages.
 */
using System;

namespace PrisaRo.IO
{
    public interface ISerialDevice
    {
        event EventHandler MessageReceivedEvent;

        void Connect();

        void Disconnect();

        bool IsConnected();
    }
}
