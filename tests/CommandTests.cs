/*
 * Sends bridge commands through the library and checks the raw bytes that arrive on a local UDP
 * socket. BridgeSocket binds the address that NewBridge gives its Bridge, so whatever that bridge
 * sends is read back by ReceiveAll as space-separated hex. xunit builds a new CommandTests for
 * each test. That instance owns one socket and one bridge, clears the library's static lists and
 * command slot, and releases the port in Dispose so the next test can bind it again. The timing
 * tests check a Stopwatch lower bound next to the bytes, which shows that the pauses really
 * happen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Mi_LightPCL;
using Xunit;

namespace ZenleLinController.Tests
{
    /// <summary>
    /// A real UDP socket on 127.0.0.2:8899 standing for the bridge; every datagram is one command.
    /// </summary>
    internal sealed class BridgeSocket : IDisposable
    {
        public const string Address = "127.0.0.2";
        /// <summary>
        /// Binding happens in the field initializer, so a second BridgeSocket alive at the same
        /// time would fail to bind the same endpoint.
        /// </summary>
        private readonly UdpClient _listener = new UdpClient(new IPEndPoint(IPAddress.Parse(Address), 8899));

        public static Bridge NewBridge(string macId = "aabbccddeeff")
        {
            // The bridge gets the socket's own address, which is what lets ReceiveAll see its
            // datagrams.
            return new Bridge(macId, Address, "Test Bridge") { Connected = Bridge.ConnectedState.wifi };
        }

        /// <summary>
        /// The datagrams received, in hex and separated by spaces, until none arrives for 150 ms
        /// (the first may take up to a second).
        /// </summary>
        public string ReceiveAll()
        {
            var packets = new List<string>();
            int waitMilliseconds = 1000;
            // Poll takes microseconds, hence the factor of 1000. The loop stops at the first wait
            // with nothing to read, and if nothing ever arrives the result is an empty string.
            while (_listener.Client.Poll(waitMilliseconds * 1000, SelectMode.SelectRead))
            {
                IPEndPoint from = null;
                packets.Add(Convert.ToHexString(_listener.Receive(ref from)));
                // After the first datagram only short gaps are allowed, so one burst is read and
                // the call returns quickly.
                waitMilliseconds = 150;
            }
            return string.Join(" ", packets);
        }

        public void Dispose()
        {
            _listener.Dispose();
        }
    }

    public class CommandTests : IDisposable
    {
        private readonly BridgeSocket _socket = new BridgeSocket();
        private readonly Bridge _bridge = BridgeSocket.NewBridge();

        /// <summary>
        /// Field initializers have already run here, so the socket is bound before the shared
        /// statics are cleared.
        /// </summary>
        public CommandTests()
        {
            Globals.ListOfBridges.Clear();
            Globals.ListOfAlarms.Clear();
            Coms.command = null;
            Networks.ListOfNetworks.Clear();
        }

        public void Dispose()
        {
            _socket.Dispose();
        }

        // Zone-keyed commands for every zone; the disco, brightness and colour commands carry no
        // zone, so each needs one row to show it follows the zone's PowerOn.
        [Theory]
        [InlineData("PowerOn", ZoneID.All, "420055")]
        [InlineData("PowerOn", ZoneID.One, "450055")]
        [InlineData("PowerOn", ZoneID.Two, "470055")]
        [InlineData("PowerOn", ZoneID.Three, "490055")]
        [InlineData("PowerOn", ZoneID.Four, "4B0055")]
        [InlineData("PowerOff", ZoneID.All, "410055")]
        [InlineData("PowerOff", ZoneID.One, "460055")]
        [InlineData("PowerOff", ZoneID.Two, "480055")]
        [InlineData("PowerOff", ZoneID.Three, "4A0055")]
        [InlineData("PowerOff", ZoneID.Four, "4C0055")]
        [InlineData("NightMode", ZoneID.All, "410055 C10055")]
        [InlineData("NightMode", ZoneID.One, "460055 C60055")]
        [InlineData("NightMode", ZoneID.Two, "480055 C80055")]
        [InlineData("NightMode", ZoneID.Three, "4A0055 CA0055")]
        [InlineData("NightMode", ZoneID.Four, "4C0055 CC0055")]
        [InlineData("ZonesSetWhite", ZoneID.All, "420055 C20055")]
        [InlineData("ZonesSetWhite", ZoneID.One, "450055 C50055")]
        [InlineData("ZonesSetWhite", ZoneID.Two, "470055 C70055")]
        [InlineData("ZonesSetWhite", ZoneID.Three, "490055 C90055")]
        [InlineData("ZonesSetWhite", ZoneID.Four, "4B0055 CB0055")]
        [InlineData("SetWhite", ZoneID.Two, "470055 C70055 470055 C70055 470055 C70055 470055 C70055 470055 C70055")]
        [InlineData("DiscoMode", ZoneID.One, "450055 4D0055")]
        [InlineData("DiscoModeFaster", ZoneID.Three, "490055 440055")]
        [InlineData("DiscoModeSlower", ZoneID.Four, "4B0055 430055")]
        [InlineData("setbrightness", ZoneID.All, "420055 4E0E55")]
        [InlineData("setcolour", ZoneID.Two, "470055 40AA55")]
        public void ActionSendsItsCommandsToTheBridgeInOrder(string action, ZoneID zone, string expected)
        {
            // A name with no case sends nothing, and ReceiveAll then returns an empty string after
            // its one-second wait.
            switch (action)
            {
                case "PowerOn": _bridge.PowerOn(zone); break;
                case "PowerOff": _bridge.PowerOff(zone); break;
                case "NightMode": _bridge.NightMode(zone); break;
                case "ZonesSetWhite": _bridge.Zones.SetWhite(zone); break;
                case "SetWhite": _bridge.SetWhite(zone); break;
                case "DiscoMode": _bridge.DiscoMode(zone); break;
                case "DiscoModeFaster": _bridge.DiscoModeFaster(zone); break;
                case "DiscoModeSlower": _bridge.DiscoModeSlower(zone); break;
                // 50 gives level 14, which is 0x0E, the same byte the percentage row for 50
                // expects.
                case "setbrightness": _bridge.Zones.setbrightness(zone, 50); break;
                // 170 is 0xAA, which appears unchanged as the middle byte of the expected packet.
                case "setcolour": _bridge.Zones.setcolour(zone, 170); break;
            }

            Assert.Equal(expected, _socket.ReceiveAll());
        }

        [Fact]
        public void ModeButtonPausesBetweenItsSteps()
        {
            // SetMode reaches the bridge through the global list and BridgeIndexSelected, so the
            // bridge must be added at index 0.
            Globals.ListOfBridges.Add(_bridge);
            CustomModes.BridgeIndexSelected = 0;
            Globals.LastZoneSelected = ZoneID.Two;
            Stopwatch watch = Stopwatch.StartNew();

            CustomModes.SetMode(Modes.Mode.WhiteFlash);

            // Three pauses of 25 ms: after the zone's on, and before each of the two disco steps.
            Assert.InRange(watch.ElapsedMilliseconds, 70, 5000);
            Assert.Equal("470055 470055 400155 470055 4D0055 470055 4D0055", _socket.ReceiveAll());
            // LastZoneSelected is static, so it is set back to All rather than left on Two for
            // later tests.
            Globals.LastZoneSelected = ZoneID.All;
        }

        [Theory]
        [InlineData("Lights On", 350, 3)]          // three ons 50 ms apart, then 200 ms
        [InlineData("Lights Fade On", 10450, 104)] // and 101 brightness steps 100 ms apart
        public void AlarmActivationPausesBetweenItsCommands(string mode, int milliseconds, int commands)
        {
            // Zone Two is never involved here, so the first three packets match the PowerOn All
            // row.
            var alarm = new Alarm(7, 0, new bool[7], 0, new[] { true, true, true, true }, "-1", mode, _bridge, true);
            Stopwatch watch = Stopwatch.StartNew();

            alarm.Activate();

            // The lower bound allows 50 ms of timer slack below the expected total of pauses.
            Assert.InRange(watch.ElapsedMilliseconds, milliseconds - 50, milliseconds + 5000);
            // An empty receive would split into one empty element, so the count check would still
            // fail clearly.
            string[] sent = _socket.ReceiveAll().Split(' ');
            Assert.Equal(commands, sent.Length);
            Assert.Equal(new[] { "420055", "420055", "420055" }, sent[..3]);
        }

        [Theory]
        [InlineData(0, 2)]
        [InlineData(6, 3)]
        [InlineData(25, 8)]
        [InlineData(50, 14)]
        [InlineData(75, 19)]
        [InlineData(99, 24)]
        [InlineData(100, 24)]
        public void BrightnessPercentageMapsOntoTheDeviceLevel(long percentage, byte level)
        {
            // The rows pin the ends of the range: 0 gives level 2, and both 99 and 100 give the
            // top level 24.
            _bridge.Zones.setbrightness(percentage);

            // ToHexString writes uppercase with no separators, matching ReceiveAll's format for a
            // single datagram, e.g. level 14 gives "4E0E55".
            Assert.Equal(Convert.ToHexString(new byte[] { 0x4E, level, 0x55 }), _socket.ReceiveAll());
        }
    }
}
