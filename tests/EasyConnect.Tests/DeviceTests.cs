/*
 * The tests check how Mark10 commands are turned into text for a given gauge model and test stand,
 * and how raw reply lines are turned into typed messages. They also cover value rounding, the PID
 * controller's output and clamping, IPv4 subnet helpers, port-name ordering, the packet timer's
 * start and stop, and how an IP device's connection state follows its socket. Each test builds its
 * own objects, so no state carries from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using PrisaRo.IO;
using PrisaRo.IO.Net;
using PrisaRo.IO.Mark10;
using PrisaRo.IO.Mark10.Commands;
using PrisaRo.IO.Mark10.Messages;
using Xunit;

namespace EasyConnect.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// Builds an M10Cmd from the command and the device's Model and TestStandType, then returns
        /// the text that would be sent, so each assertion compares exact strings.
        /// </summary>
        static string Text(Gauge gauge, Mark10Cmd cmd) => new M10Cmd(cmd, gauge.Model, gauge.TestStandType).Message;

        [Fact]
        public void CommandsAreWrittenForTheModelAndStand()
        {
            var gauge = new GaugeDevice(PrisaRo.IO.Mark10.ModelType.M5);
            var stand = new TestStandDevice(TestStandType.ESM303, PrisaRo.IO.Mark10.ModelType.M5);
            Assert.Equal("?", Text(gauge, new Mark10Cmd(M10Command.RequestDisplayedReading)));
            Assert.Equal("e0012.5", Text(stand, new Mark10Cmd(M10Command.StandSetSpeedMMPerMinute, 12.5)));
            // A requested 5000 is expected to come out as 2300.0, so a speed above what the ESM303
            // accepts is clamped in the text rather than rejected.
            Assert.Equal("e2300.0", Text(stand, new Mark10Cmd(M10Command.StandSetSpeedMMPerMinute, 5000)));
            // The M5 gauge is expected to reject SwitchUnitToLbft when the text is built, not when
            // it is sent.
            Assert.Throws<DeviceCommandTypeException>(() => Text(gauge, new Mark10Cmd(M10Command.SwitchUnitToLbft)));
        }

        /// <summary>
        /// Looks up the message factory for a reply line, lets it parse the line as a GaugePaket,
        /// and returns the filled message.
        /// </summary>
        static Message Reply(string line)
        {
            using (var device = new Mark10Device("COM1", 115200, new GaugeDevice(PrisaRo.IO.Mark10.ModelType.M5)))
            {
                // Model and serial replies share first letters with other replies, so they are
                // keyed by five characters. For example "Serial number: 123456" becomes "Seria",
                // while "12.34 N" becomes "1", "*10" becomes "*" and "U L UL" becomes "U".
                var key = line.StartsWith("Model") || line.StartsWith("Serial") ? line.Substring(0, 5) : line.Substring(0, 1);
                var message = device.Messages[key].Invoke();
                message.Accept(new GaugePaket(line));
                return message;
            }
        }

        [Fact]
        public void RepliesBecomeTheirMessages()
        {
            var value = Assert.IsType<WeightValue>(Reply("12.34 N")).Value;
            Assert.Equal(12.34, value.Value);
            Assert.Equal(Unit.N, value.Unit);
            // A malformed number still yields a WeightValue with its unit, with a null value
            // instead of an exception.
            var broken = Assert.IsType<WeightValue>(Reply("1.2.3 N")).Value;
            Assert.Null(broken.Value);
            Assert.Equal(Unit.N, broken.Unit);
            Assert.Equal("M5-100", Assert.IsType<ModelNumber>(Reply("Model: M5-100")).Number);
            Assert.Equal(123456, Assert.IsType<SerialNumber>(Reply("Serial number: 123456")).Serial);
            var settings = Assert.IsType<Settings>(Reply("V1.02;N;CUR;8;16;B1")).SettingsList;
            Assert.Equal(Unit.N, settings.Unit);
            // The settings reply's last field "B1" is expected to read as a battery level of 75.
            Assert.Equal(75, settings.Battery);
            Assert.Equal(CommandError.GaugeError.IllegalCommand, Assert.IsType<CommandError>(Reply("*10")).Error);
            var status = Assert.IsType<TestStandStatus>(Reply("U L UL"));
            Assert.Equal(TestStandState.CrosshadMovingUp, status.CrossheadStatus);
            Assert.Equal(TestStandState.CrossheadAtUpperLimit, status.LimitSwitchStatus);
        }

        [Fact]
        public void AnErrorOrValueAfterAModelRequestIsRoutedByItsFirstCharacter()
        {
            using (var device = new Mark10Device("COM1", 115200, new GaugeDevice(PrisaRo.IO.Mark10.ModelType.M5)))
            {
                var received = new List<Message>();
                device.MessageReceivedEvent += (s, e) => received.Add(((MessageReceiveEventArgs)e).Msg);
                // Reflection sets the private last-sent command so that Evaluate runs as if a
                // model or serial request were pending. A "*" error and a numeric value must still
                // be routed by their first character, not by the request.
                var expected = typeof(Mark10Device).GetField("_lastSendCommand", BindingFlags.NonPublic | BindingFlags.Instance);
                var evaluate = typeof(Mark10Device).GetMethod("Evaluate", BindingFlags.NonPublic | BindingFlags.Instance);
                expected.SetValue(device, M10Command.ReadModel);
                // Evaluate takes raw ASCII bytes, as they would arrive from the port. Each call is
                // expected to raise MessageReceivedEvent once, so received[0] and received[1]
                // match the two calls in order.
                evaluate.Invoke(device, new object[] { Encoding.ASCII.GetBytes("*10") });
                expected.SetValue(device, M10Command.ReadSerial);
                evaluate.Invoke(device, new object[] { Encoding.ASCII.GetBytes("12.34 N") });
                Assert.Equal(CommandError.GaugeError.IllegalCommand, Assert.IsType<CommandError>(received[0]).Error);
                Assert.Equal(12.34, Assert.IsType<WeightValue>(received[1]).Value.Value);
            }
        }

        [Fact]
        public void MeasurValueRoundsAwayFromZero()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // The invariant culture fixes "." as the decimal separator for the string comparison.
            // The finally block restores the thread's culture so other tests are not affected.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // 2.25 is exactly representable in binary, so this is a true midpoint. Banker's
                // rounding would give 2.2, and away-from-zero gives 2.3 and -2.3.
                Assert.Equal("2.3 N", new MeasurValue(2.25, Unit.N).ToString(1));
                Assert.Equal("-2.3 N", new MeasurValue(-2.25, Unit.N).ToString(1));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PidControllerStepsAndClamps()
        {
            var pid = new PidController(2, 0, 0, 10, -10) { SetPoint = 3, ProcessVariable = 0 };
            // The error is 3 - 0 = 3, and the expected 6 is that error times the first constructor
            // argument, 2, with the two zero terms adding nothing.
            Assert.Equal(6, pid.ControlVariable(TimeSpan.FromSeconds(1)));
            pid.SetPoint = 100;
            // A setpoint of 100 would give 2 × 100 = 200, and the test expects the output held at
            // 10.
            Assert.Equal(10, pid.ControlVariable(TimeSpan.FromSeconds(1)));
        }

        [Fact]
        public void IpAddressesFollowTheirSubnet()
        {
            var mask = IPAddress.Parse("255.255.255.0");
            var address = IPAddress.Parse("192.0.2.17");
            Assert.Equal(IPAddress.Parse("192.0.2.255"), address.GetBroadcastAddress(mask));
            Assert.Equal(IPAddress.Parse("192.0.2.0"), address.GetNetworkAddress(mask));
            Assert.True(address.IsInSameSubnet(IPAddress.Parse("192.0.2.200"), mask));
            Assert.False(address.IsInSameSubnet(IPAddress.Parse("192.0.3.17"), mask));
        }

        [Fact]
        public void PortNamesSortByNumber()
        {
            // An ordinal string comparison would put "COM10" before "COM2" because '1' < '2', so
            // this checks that the numeric suffix decides the order.
            Assert.True(new FriendlyPortName("COM2", "").CompareTo(new FriendlyPortName("COM10", "")) < 0);
        }

        [Fact]
        public void PaketTimerTicksUntilStopped()
        {
            var timer = new PaketTimer();
            var ticks = 0;
            // Interlocked keeps the count exact even if the event is raised on another thread.
            timer.MessageReceivedEvent += (s, e) => Interlocked.Increment(ref ticks);
            timer.Start(10);
            Thread.Sleep(200);
            timer.Stop();
            // The short wait lets a tick that was already running finish before the count is
            // snapshotted. After that, another 100 ms must add nothing.
            Thread.Sleep(50);
            var stopped = ticks;
            Thread.Sleep(100);
            Assert.True(stopped > 0);
            Assert.Equal(stopped, ticks);
            // A stopped timer starts again.
            timer.Start();
            Thread.Sleep(300);
            timer.Dispose();
            // More than one new tick is required, so a single late tick from before Stop cannot
            // pass the restart check.
            Assert.True(ticks > stopped + 1);
        }

        /// <summary>
        /// An IPDevice on a local interface whose socket the test connects.
        /// </summary>
        sealed class LinkDevice : IPDevice
        {
            /// <summary>
            /// Sets Client to a fresh unconnected TCP socket, so IsConnected starts false. The
            /// no-op overrides leave the test's Open call as the only way to connect.
            /// </summary>
            public LinkDevice(UnicastIPAddressInformation local, NetworkInterfaceType type) : base(local.Address, type, false)
            {
                Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }

            public void Open(IPEndPoint peer) => Client.Connect(peer);
            public override void Connect() { }
            public override void Disconnect() { }
            protected override void ConnectCallback(IAsyncResult ar) { }
            protected override void ReceiveCallback(IAsyncResult ar) { }
        }

        [Fact]
        public void IpDeviceIsConnectedOnlyWhileItsSocketIs()
        {
            // Picks the first interface that is up and has a local IPv4 address. First throws if
            // the machine has none.
            var type = NetworkInterface.GetAllNetworkInterfaces().First(x => x.OperationalStatus == OperationalStatus.Up && IpAddressExtension.GetLocalIPv4(x.NetworkInterfaceType) != null).NetworkInterfaceType;
            // Port 0 lets the system choose a free port, which LocalEndpoint then reports.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (var device = new LinkDevice(IpAddressExtension.GetLocalIPv4(type)[0], type))
            {
                Assert.False(device.IsConnected());
                device.Open((IPEndPoint)listener.LocalEndpoint);
                var peer = listener.AcceptSocket();
                Assert.True(device.IsConnected());
                peer.Close();
                // The pause gives the peer's close time to reach the device's socket before the
                // state is checked again.
                Thread.Sleep(100);
                Assert.False(device.IsConnected());
            }
            listener.Stop();
        }
    }
}
