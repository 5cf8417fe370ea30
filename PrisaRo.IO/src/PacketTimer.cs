using System;
using System.Threading;
using System.Threading.Tasks;

namespace PrisaRo.IO
{
    /// <summary>
    /// Sent with each timer tick; it carries no packet, so Accept must never be called on it.
    /// </summary>
    public class PacketTimerMessage : Message
    {
        public override void Accept(Paket paket)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Represents a timer wich raises an event after a defined intervall.
    /// Event is an IIoDevice MessageReceivedEvent
    /// </summary>
    public sealed class PaketTimer : IIoDevice, IDisposable
    {
        public event EventHandler MessageReceivedEvent;
        /// <summary>
        /// Gets the Name of the device, is "Not Applicable" on this Instance.
        /// </summary>
        public string DeviceName => "Not Applicable";
        /// <summary>
        /// Gets the Address of the device, is "Not Applicable" on this Instance.
        /// </summary>
        public string Address => "Not Applicable";
        /// <summary>
        /// Milliseconds; the worker thread reads it on every cycle, so a change takes effect after
        /// the sleep that is already running.
        /// </summary>
        public int Intervall { get; set; } = 100;
        private bool _shouldStop;
        private Thread _workerThread;

        /// <summary>
        /// Starts the Timer
        /// </summary>
        /// <param name="intervall">in Milliseconds</param>
        public void Start(int intervall)
        {
            Intervall = intervall;
            // Each Start creates a new thread; the old one ends after its current tick, so only
            // one tick loop runs.
            _shouldStop = false;
            _workerThread = new Thread(DoRun);
            _workerThread.Start();
        }
        /// <summary>
        /// Starts the Task with the Intervall value
        /// </summary>
        public void Start()
        {
            _shouldStop = false;
            _workerThread = new Thread(DoRun);
            _workerThread.Start();
        }
        /// <summary>
        /// Stops the Task
        /// </summary>
        public void Stop()
        {
            // Not volatile; a later Start resets it.
            _shouldStop = true;
        }
        /// <summary>
        /// Raises the MessageReceivedEvent after the intervall
        /// </summary>
        /// <param name="e"></param>
        void OnMessageReceived(MessageReceiveEventArgs e)
        {
            MessageReceivedEvent?.Invoke(this, e);
        }
        /// <summary>
        /// The Task itself
        /// </summary>
        void DoRun()
        {
            while (!_shouldStop && _workerThread == Thread.CurrentThread)
            {
                // Sleeps before raising the event, so the first tick arrives one interval after
                // Start.
                Thread.Sleep(Intervall);

                // Handlers run on the worker thread, not on the caller's thread.
                OnMessageReceived(new MessageReceiveEventArgs(new PacketTimerMessage()));

            }
        }
        /// <summary>
        /// Always Returns true
        /// </summary>
        public bool IsConnected()
        {
            return true;
        }
        /// <summary>
        /// UnSupported!!
        /// </summary>
        /// <param name="paket"></param>
        public void SendPaket(Paket paket)
        {
            throw new NotImplementedException();
        }

        #region IDisposable Support
        private bool _disposed = false; // Dient zur Erkennung redundanter Aufrufe.

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _shouldStop = true;
                    // Thread.Abort interrupts the sleep or a handler that is running.
                    _workerThread?.Abort();
                }
                
                _disposed = true;
            }
        }

        // Dieser Code wird hinzugefügt, um das Dispose-Muster richtig zu implementieren.
        ~PaketTimer()
        {
            // Ändern Sie diesen Code nicht. Fügen Sie Bereinigungscode in Dispose(bool disposing) weiter oben ein.
            Dispose(false);
        }

        #endregion

        #region IIoDevice members
        /// <summary>
        /// Left empty because the timer has nothing to connect; ticks begin only with Start.
        /// </summary>
        public void Connect()
        {
           
        }

        public void Disconnect()
        {
            // Same as Stop; the worker thread is not joined.
            _shouldStop = true;
        }

        #endregion        
    }
}
