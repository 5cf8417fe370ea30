using EasyConnect.Common;
using PrisaRo.IO;
using PrisaRo.IO.Mark10;
using PrisaRo.IO.Mark10.Commands;
using PrisaRo.IO.Mark10.Messages;
using System;
using System.Threading;
using ModelType = EasyConnect.Common.ModelType;

namespace EasyConnect
{
    /// <summary>
    /// Wraps one Mark10Device, keeps it alive with request tracking and a PaketTimer watchdog, and
    /// maps generic commands to test stand commands.
    /// </summary>
    public class TestRunner : IDisposable
    {
        /// <summary>
        /// The device is a Mark10 Force Gauge
        /// </summary>
        private readonly Mark10Device _device;

        /// <summary>
        /// Timer for checking for timeouts
        /// </summary>
        private PaketTimer _pTimer;

        /// <summary>
        /// The settings for the serial port
        /// </summary>
        private readonly GuiSettings _settings;

        /// <summary>
        /// Whether we are waiting for a device message
        /// </summary>
        private bool _awaitMessage;

        /// <summary>
        /// The timestamp since the last received message
        /// </summary>
        private DateTime _timeSinceLastMessage;

        


        /// <summary>
        /// Handler for when the status changes
        /// </summary>
        public event EventHandler StatusChanged;

        /// <summary>
        /// Handler for when a value is received
        /// </summary>
        public event EventHandler ValueReceived;

        /// <summary>
        /// Handler for when the device type is received
        /// </summary>
        public event EventHandler TypeReceived;

        /// <summary>
        /// Handler for when the serial number is received
        /// </summary>
        public event EventHandler SerialReceived;

        /// <summary>
        /// Handler for when the device does not answer in time
        /// </summary>
        public event EventHandler TimeoutEvent;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunner"/> class.
        /// </summary>
        /// <param name="settings">The settings for the connection</param>
        public TestRunner(GuiSettings settings)
        {
            _settings = settings;

            // Both branches pass ModelType M5 from the device library, while a test stand is
            // always built as the 1000N type.
            Gauge gauge;
            if (_settings.ModelType == ModelType.M5_7) 
            {
                gauge = new GaugeDevice(PrisaRo.IO.Mark10.ModelType.M5);
            }
            else
            {
                gauge = new TestStandDevice(TestStandType.ESM303, PrisaRo.IO.Mark10.ModelType.M5);
            }

            _device = new Mark10Device(_settings.ComPort, _settings.BaudRate, gauge);
            
        }

        /// <summary>
        /// Attempts a connection with the Gauge
        /// </summary>
        public void Connect()
        {
            // Reconnecting drops any open link first, so Connect can be called again on the same
            // instance.
            if (_device.IsConnected())
            {
                _device.Disconnect();
            }

            try
            {
                _device.Connect();
            }
            catch (NotConnectedException ex)
            {
                // Rethrowing with "throw ex" resets the stack trace; both exception types still
                // reach the caller, and no timer or handler is set up when they do.
                throw ex;
            }
            catch (UnauthorizedAccessException ex)
            {
                throw ex;
            }
            

            // A new timer is created on each Connect, so the previous one is disposed first and
            // stops firing into this handler.
            _pTimer?.Dispose();
            _pTimer = new PaketTimer();
            _pTimer.MessageReceivedEvent += Device_MessageReceivedEvent;
            // Resets the reference time so the first timer tick does not measure from a stale or
            // default timestamp.
            _timeSinceLastMessage = DateTime.Now;
            _pTimer.Start();

            // The handler is attached once, before the first request so the reply to RequestValue
            // is not missed.
            _device.MessageReceivedEvent -= Device_MessageReceivedEvent;
            _device.MessageReceivedEvent += Device_MessageReceivedEvent;
            RequestValue();            
            OnStatusChanged(TestRunnerStatus.Connected);
        }

        /// <summary>
        /// Requests Value
        /// </summary>
        public void RequestValue()
        {
            SendPaket(new Mark10Cmd(M10Command.RequestDisplayedReading));
        }

        /// <summary>
        /// Requests Serial Number
        /// </summary>
        public void RequestSerialNumber()
        {
            SendPaket(new Mark10Cmd(M10Command.ReadSerial));
        }

        /// <summary>
        /// Request Device Type
        /// </summary>
        public void RequestDeviceType()
        {
            SendPaket(new Mark10Cmd(M10Command.ReadModel));
        }

        /// <summary>
        /// Event Message Handler
        /// </summary>
        /// <param name="sender"><inheritdoc cref="EventHandler.Invoke" path="/param[@name='sender']"/></param>
        /// <param name="e"><inheritdoc cref="EventHandler.Invoke" path="/param[@name='e']"/></param>
        private void Device_MessageReceivedEvent(object sender, EventArgs e)
        {
            // One handler serves both sources: timer ticks check for a timeout, device messages
            // clear the wait.
            if (sender is PaketTimer)
            {
                if (_awaitMessage)
                {
                    // Times out only while a request is pending and more than ConnectionTimeout
                    // seconds have passed; with 5 seconds, a request sent at 10:00:00 fails on the
                    // first tick after 10:00:05.
                    if (DateTime.Compare(DateTime.Now, _timeSinceLastMessage.AddSeconds(_settings.ConnectionTimeout)) > 0)
                    {
                        // OnTimeout raises again on every later tick until a message arrives,
                        // since _awaitMessage stays set.
                        OnTimeout();
                    }
                }
            }
            else if (sender is Mark10Device)
            {
                MessageReceiveEventArgs args = e as MessageReceiveEventArgs;

                if (args != null && args.Msg != null)
                {
                    // Any non-null message counts as an answer, even if it is not the reply to the
                    // pending request.
                    _awaitMessage = false;
                    _timeSinceLastMessage = DateTime.Now;
                    if (args.Msg is ModelNumber)
                    {
                        // These events are invoked without a null check, so a message arriving
                        // with no subscriber throws here.
                        TypeReceived(sender, args);
                    }
                    else if (args.Msg is SerialNumber)
                    {
                        SerialReceived(sender, args);
                    }
                    else if (args.Msg is WeightValue)
                    {
                        // Clear peak and zero are sent only after a value has been passed on, so
                        // the reported value is the one before the reset.
                        ValueReceived(sender, e);
                        if (_settings.ModelType == ModelType.M5_7)
                        {
                            if (_settings.ClearPeak)
                            {
                                SendPaket(new Mark10Cmd(M10Command.ClearPeaks));
                            }
                            if (_settings.SetZero)
                            {
                                SendPaket(new Mark10Cmd(M10Command.ClearDisplayAndPeak));
                            }
                        }
                        else
                        {
                            if (_settings.ClearPeak)
                            {
                                // For a test stand the stand-specific commands are sent directly,
                                // so SendPaket forwards them unchanged.
                                SendPaket(new Mark10Cmd(M10Command.StandGaugeZeroPeaks));
                            }
                            if (_settings.SetZero)
                            {
                                SendPaket(new Mark10Cmd(M10Command.StandResetTravel));
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Closes the connection with the device
        /// </summary>
        public void Disconnect()
        {
            // The device is unhooked even if the link already dropped; it is closed only while
            // connected.
            if (_device != null)
            {
                if (_pTimer != null)
                {
                    _pTimer.MessageReceivedEvent -= Device_MessageReceivedEvent;
                    _pTimer.Stop();
                }
                _device.MessageReceivedEvent -= Device_MessageReceivedEvent;
                if (_device.IsConnected())
                {
                    _device.Disconnect();
                }
            }
            OnStatusChanged(TestRunnerStatus.Disconnected);
        }

        /// <summary>
        /// Sends a command to the Gauge for a response
        /// </summary>
        /// <param name="mark10_cmd">The command to be sent</param>
        private void SendPaket(Mark10Cmd mark10_cmd)
        {
            // Commands are silently dropped when there is no open connection.
            if (_device != null && _device.IsConnected())
            {
                // Only commands that expect a reply start the timeout window; clear and zero do
                // not.
                if (mark10_cmd.Command == M10Command.ReadModel ||
                    mark10_cmd.Command == M10Command.ReadSerial ||
                    mark10_cmd.Command == M10Command.RequestDisplayedReading)
                {
                    _timeSinceLastMessage = DateTime.Now;
                    _awaitMessage = true;
                }

                if (_settings.ModelType == ModelType.M5_7)
                {
                    _device.SendPaket(mark10_cmd);
                }
                else if (_settings.ModelType == ModelType.ESM303)
                {
                    switch (mark10_cmd.Command)
                    {
                        // A generic clear peak becomes zero position on a test stand, and generic
                        // zero becomes clear peak, crossing the two.
                        case M10Command.ClearPeaks:
                            _device.SendPaket(new Mark10Cmd(M10Command.StandResetTravel));                            
                            break;
                        case M10Command.ClearDisplayAndPeak:
                            _device.SendPaket(new Mark10Cmd(M10Command.StandGaugeZeroPeaks));                            
                            break;
                        case M10Command.RequestDisplayedReading:
                            _device.SendPaket(mark10_cmd);                            
                            break;
                        case M10Command.ReadModel:
                        case M10Command.ReadSerial:
                            // The weight stream is paused around the query so its reply is not
                            // mixed with stream values; this blocks the caller for twice
                            // RequestWaitTime.
                            _device.SendPaket(new Mark10Cmd(M10Command.StandCloseGaugeChannel));
                            Thread.Sleep(_settings.RequestWaitTime);
                            _device.SendPaket(mark10_cmd);
                            Thread.Sleep(_settings.RequestWaitTime);
                            _device.SendPaket(new Mark10Cmd(M10Command.StandOpenGaugeChannel));                            
                            break;
                        // Commands not listed in this switch are dropped for a test stand.
                        case M10Command.StandGaugeZeroPeaks:
                        case M10Command.StandResetTravel:
                            _device.SendPaket(mark10_cmd);
                            break;
                    }
                }
                else
                {
                    // Model types other than gauge and test stand send commands unchanged.
                    _device.SendPaket(mark10_cmd);
                }
                
            }
        }

        private void OnTimeout()
        {
            // TimeoutEvent is invoked without a null check, so the timer tick throws if nobody
            // subscribed.
            TimeoutEvent(_device, new EventArgs());
            OnStatusChanged(TestRunnerStatus.TimeoutError);
        }

        private void OnStatusChanged(TestRunnerStatus state)
        {
            StatusChanged?.Invoke(this, new StateChangeEventArgs(state));
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); // in case of descendants
        }

        /// <summary>
        /// Dispose always disconnects the device, even if it was never connected.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_pTimer != null)
                {
                    _pTimer.MessageReceivedEvent -= Device_MessageReceivedEvent;
                    _pTimer.Stop();
                    _pTimer.Dispose();
                }

                if (_device != null)
                {
                    _device.MessageReceivedEvent -= Device_MessageReceivedEvent;
                    _device.Disconnect();
                    _device.Dispose();
                }
            }
        }
    }
}
