/*
 * Talks to a gauge over a serial port. SendPaket turns a command packet into a text line and
 * writes it. A worker loop in DoRun reads reply lines, picks a message from the Messages lookup by
 * the reply's leading text, fills it, and raises MessageReceivedEvent. The data-received handler
 * only adds to a pending byte count, which the loop checks and reduces by what each line consumed.
 * The last command sent is remembered so that model and serial replies, which start with words,
 * can be matched by a five-character prefix.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using PrisaRo.IO.Mark10.Commands;

namespace PrisaRo.IO.Mark10
{
    public sealed class Mark10Device : SerialDevice, IIoDevice
    {
        /// <summary>
        /// Set by SendPaket and cleared after a model or serial reply is handled; read by Evaluate
        /// on the worker thread.
        /// </summary>
        private M10Command _lastSendCommand;
        private Gauge _deviceType;
        /// <summary>
        /// Set after the first Dispose pass so a repeated call returns early; ShouldStop is still
        /// set on every call.
        /// </summary>
        private bool _disposing;

        public string DeviceName { get { return _deviceType.Model.ToString(); } }

        public string Address { get { return ComPort; } }
        public TestStandType TestStandType { get { return _deviceType.TestStandType; } }
        public event EventHandler MessageReceivedEvent;

        public Mark10Device(string comPort, int baudRate, Gauge deviceType)
            : base(comPort, true, 1024)
        {
            _deviceType = deviceType;
            // Opens at the given baud rate with 8 data bits, no parity and one stop bit.
            Port = new SerialPort(comPort, baudRate, Parity.None, 8, StopBits.One);
        }

        /// <summary>
        /// Turns an IOException from opening the port into NotConnectedException carrying this
        /// device; other exceptions pass through unchanged.
        /// </summary>
        public void Connect()
        {
            try
            {
                base.Connect();
            }
            catch (IOException)
            {
                throw new NotConnectedException(this);
            }
        }

        protected override void SerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Only counts the bytes; the actual reading happens in DoRun.
            BytesReceived += Port.BytesToRead;
        }

        public new void Disconnect()
        {
            base.Disconnect();
        }

        /// <summary>
        /// True only when a port exists and is open.
        /// </summary>
        public new bool IsConnected()
        {
            return Port != null && Port.IsOpen;
        }

        /// <summary>
        /// Does nothing while the port is closed. The packet is cast to Mark10Cmd, and M10Cmd
        /// builds the line text for this device's model and stand type.
        /// </summary>
        public void SendPaket(Paket paket)
        {
            if (Port != null && Port.IsOpen)
            {
                var mark10Command = paket as Mark10Cmd;
                M10Cmd command = new M10Cmd(mark10Command, _deviceType.Model, _deviceType.TestStandType);
                // Recorded before writing, so Evaluate knows a model or serial reply may follow.
                _lastSendCommand = command.Command;
                Port.WriteLine(command.Message);
                Thread.Sleep(1);
            }
        }

        protected override void DoRun()
        {
            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
            while (!ShouldStop)
            {
                // Acts once more than three bytes are pending, then waits 2 ms more so the rest of
                // the line can arrive before ReadLine.
                if (BytesReceived > 3)
                {
                    Thread.Sleep(2);
                    if (Thread.CurrentThread.IsAlive)
                    {
                        string line = string.Empty;
                        try
                        {
                            // A failed read, such as a timeout, skips this pass without touching
                            // the count, and the loop tries again.
                            line = Port.ReadLine();
                        }
                        catch
                        {
                            continue;
                        }
                        // Leading spaces are trimmed before dispatch, so a reading like "  12.5"
                        // is matched by its first digit.
                        Evaluate(Encoding.ASCII.GetBytes(line.TrimStart(' ')));
                        // Keeps the pending count from going below zero; the line counts with its
                        // newline.
                        if (BytesReceived - line.Length - Port.NewLine.Length < 0)
                        {
                            BytesReceived = 0;
                        }
                        else
                        {
                            BytesReceived -= line.Length + Port.NewLine.Length;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws on null and ignores empty input.
        /// </summary>
        private void Evaluate(byte[] telegram)
        {
            if (telegram == null)
            {
                throw new ArgumentNullException("telegramm");
            }
            string str = Encoding.ASCII.GetString(telegram);
            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            Message message = null;
            var encoding = new ASCIIEncoding();
            // Model and serial replies begin with words, so they are looked up by five characters,
            // such as "Model" or "Seria". The expectation is cleared after one such reply; any other
            // reply, such as an error code, goes by its first character.
            if ((_lastSendCommand == M10Command.ReadModel || _lastSendCommand == M10Command.ReadSerial)
                && telegram.Length >= 5 && Messages.ContainsKey(encoding.GetString(telegram, 0, 5)))
            {
                message = Messages[encoding.GetString(telegram, 0, 5)].Invoke();
                _lastSendCommand = M10Command.None;
            }
            else
            {
                // Any other line is looked up by its first character, so "*10" uses the "*" entry
                // and "-3.2" the "-" entry. A line whose first character has no entry is dropped
                // without an event.
                if (Messages.ContainsKey(encoding.GetString(new []{telegram[0]})))
                {
                    message = Messages[encoding.GetString(new[] { telegram[0] })].Invoke();
                }
            }

            if (message != null)
            {
                // The message reads its fields from this packet in Accept, then the event hands it
                // to subscribers.
                GaugePaket gaugePaket = new GaugePaket(str);
                message.Accept(gaugePaket);
                OnMessageReceived(new MessageReceiveEventArgs(message));
            }
        }

        private void OnMessageReceived(EventArgs e)
        {
            if (MessageReceivedEvent != null)
            {
                MessageReceivedEvent(this, e);
            }
        }

        /// <summary>
        /// Sets ShouldStop first, so the loop is told to end even on repeated or finalizer calls.
        /// Only an explicit dispose aborts a live worker thread and unhooks the data handler before
        /// calling the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ShouldStop = true;

            if (_disposing)
            {
                return;
            }
            if (disposing)
            {
                if (WorkerThread != null && WorkerThread.IsAlive)
                {
                    WorkerThread.Abort();
                }

                if (Port != null)
                {
                    Port.DataReceived -= SerialDataReceived;                   
                }
            }
            _disposing = true;

            base.Dispose(disposing);
        }

        ~Mark10Device()
        {
            // Passes false, so the finalizer path only sets ShouldStop and calls the base.
            Dispose(false);
        }
    }
}
