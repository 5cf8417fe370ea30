/*
 * Base for devices on a serial port. It collects incoming bytes into a fixed-size buffer from the
 * port's DataReceived event while a worker thread runs the derived class's DoRun. Subclasses
 * assign Port before calling Connect and must watch ShouldStop in DoRun, because Disconnect and
 * Dispose set it before closing the port. Disconnect also waits for the thread to end.
 */
using PrisaRo.IO;
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace PrisaRo.IO
{
    public abstract class SerialDevice : Device, IDisposable
    {
        #region Events
        #endregion

        #region Public Properties
        protected byte[] DataBuffer { get; set; }
        protected int ByteCount { get; set; }
        protected int BytesReceived { get; set; }
        protected SerialPort Port { get; set; }
        protected string ComPort { get; private set; }
        protected int BufferSize { get; private set; }
        #endregion Public Properties
        #region Private Properties

        #endregion

        #region Constructors
        protected SerialDevice(string comPort, bool hasDictionary, int bufferSize,string domain = "", string subDomain ="") : base(hasDictionary, domain, subDomain)
        {
            BufferSize = bufferSize;
            ComPort = comPort;
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Port must already be assigned. An open port makes the call a no-op, so the handler is
        /// never attached twice.
        /// </summary>
        protected virtual void Connect()
        {
            if (Port.IsOpen) return;

            ShouldStop = false;
            DataBuffer = new byte[BufferSize];

            Port.DataReceived += SerialDataReceived;

            WorkerThread = new Thread(DoRun);

            Port.NewLine = "\r\n";
            // The buffer and handler are in place before the port opens, and anything buffered
            // before opening is discarded, so collection starts from an empty buffer.
            Port.Open();

            Port.DiscardInBuffer();
            // The thread runs DoRun, which throws unless the subclass overrides it.
            WorkerThread.Start();

        }

        public virtual void Disconnect()
        {
            ShouldStop = true;
            try
            {
                if (Port != null)
                {
                    Port.DataReceived -= SerialDataReceived;
                    if (Port.IsOpen)
                        Port.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            // Resetting the count makes the next Connect fill the buffer from the start.
            BytesReceived = 0;
            if (WorkerThread != null)
            {
                try
                {
                    // Join blocks until DoRun returns, so DoRun has to end once ShouldStop is set.
                    WorkerThread.Join();
                }
                catch
                {

                }
                WorkerThread = null;
            }
        }

        /// <summary>
        /// Each event appends all currently available bytes after those already collected, so
        /// DataBuffer holds everything since the last reset, with BytesReceived as its length.
        /// Nothing here rewinds BytesReceived after a successful read; only the catch below and
        /// Disconnect reset it.
        /// </summary>
        protected virtual void SerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                ByteCount = (sender as SerialPort).BytesToRead;
                Port.Read(DataBuffer, BytesReceived, ByteCount);
                BytesReceived += ByteCount;
            }
            catch (Exception)
            {
                // Any failure, including more bytes than fit in BufferSize, discards everything
                // collected so far and starts over with a fresh buffer.
                DataBuffer = new byte[BufferSize];
                BytesReceived = 0;
            }

        }

        #endregion
        #region Protected Methods
        #endregion


        #region IDisposable Support
        private readonly bool _disposed = false;
        /// <summary>
        /// Detaches the handler, closes and disposes the port, and clears Port. It then lets
        /// Device.Dispose set ShouldStop and abort a live worker thread.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    ShouldStop = true;
                    if (Port != null)
                    {
                        try
                        {
                            Port.DataReceived -= SerialDataReceived;
                            Port.Close();
                            Port.Dispose();
                        }
                        catch
                        {

                        }
                        Port = null;
                    }
                    
                }

                
            }
            base.Dispose(disposing);
        }
        // Dieser Code wird hinzugefügt, um das Dispose-Muster richtig zu implementieren.
        ~SerialDevice()
        {
            // Ändern Sie diesen Code nicht. Fügen Sie Bereinigungscode in Dispose(bool disposing) weiter oben ein.
            Dispose(false);
        }

        #endregion
    }
}
