/*
 * Disposable device contract: name, address, connect, disconnect, connection check, sending a
 * Paket and a received-message event.
 */
using System;
using PrisaRo.IO;

namespace PrisaRo.IO
{
    public interface IIoDevice : IDisposable
    {

        event EventHandler MessageReceivedEvent;

        string DeviceName { get; }

        string Address { get; }

        void Connect();

        void Disconnect();

        bool IsConnected();

        void SendPaket(Paket paket);
        
    }
}
