// Library tests against the bridge stand-in (stubs/Bridge) on 127.0.0.2, through the library's own classes.
using System;
using System.Linq;
using System.Threading.Tasks;
using BridgeStandIn;
using Mi_LightPCL;
using Sockets.Plugin;
using Xunit;

namespace ZenleLinController.Tests
{
    public class BridgeStandInTests : IDisposable
    {
        const string Mac = "ACCF23A1B2C3";
        FakeBridge _bridge;

        public BridgeStandInTests()
        {
            Globals.BroadcastAddress = "127.0.0.2";
            Globals.SetupAddress = "127.0.0.2";
            Globals.RelayHost = "127.0.0.2";
            Globals.ListOfBridges.Clear();
        }

        public void Dispose()
        {
            _bridge?.Stop();
            Globals.ListOfBridges.Clear();
        }

        void Start(bool RelayOnlyPassed = false)
        {
            // The third network has a bridge's name, and SearchBridgeConnections must leave it
            // out.
            _bridge = new FakeBridge("127.0.0.2", Mac, new[] { ("HomeNet", "WPA2PSK/AES", 80), ("OpenCafe", "NONE", 40), ("zenlelin_0A0B0C", "NONE", 90) }, RelayOnlyPassed);
            _bridge.Start();
        }

        // Waits up to two seconds for the stand-in to print a line containing the text.
        async Task<bool> Printed(string TextPassed)
        {
            // Forty tries of 50 ms make the two seconds.
            for (int i = 0; i < 40 && !_bridge.Lines.Any(l => l.Contains(TextPassed)); i++) { await Task.Delay(50); }
            return _bridge.Lines.Any(l => l.Contains(TextPassed));
        }

        [Fact]
        public async Task UDPClientsAddsTheBridgeOnWifi()
        {
            Start();
            await Discover.UDPClients();
            var found = Assert.Single(Globals.ListOfBridges);
            // The name is built from the last six characters of the MAC.
            Assert.Equal((Mac, "127.0.0.2", "zenlelin_A1B2C3", Bridge.ConnectedState.wifi), (found.MACID, found.IP, found.Name, found.Connected));
        }

        [Fact]
        public async Task UDPClientsUpdateTakesNewIPAndMarksSilentBridgeOffline()
        {
            Start();
            var moved = new Bridge(Mac, "10.0.0.9", "moved") { Connected = Bridge.ConnectedState.wifi };
            var silent = new Bridge("112233445566", "10.0.0.8", "silent") { Connected = Bridge.ConnectedState.wifi };
            Globals.ListOfBridges.AddRange(new[] { moved, silent });
            Assert.True(await new Discover().UDPClientsUpdate());
            Assert.Equal(("127.0.0.2", Bridge.ConnectedState.wifi, Bridge.ConnectedState.offline), (moved.IP, moved.Connected, silent.Connected));
            // Nothing changes the second time.
            Assert.False(await new Discover().UDPClientsUpdate());
        }

        [Fact]
        public async Task TCPClientsReconnectsAndMarksRelayBridgeMobileAndUnknownOffline()
        {
            Start(true);
            var away = new Bridge(Mac, "", "away");
            var unknown = new Bridge("112233445566", "", "unknown") { Connected = Bridge.ConnectedState.mobile };
            Globals.ListOfBridges.AddRange(new[] { away, unknown });
            Globals.TCPClient = new TcpSocketClient();
            Assert.True(await new Discover().TCPClients());
            Assert.Equal((Bridge.ConnectedState.mobile, Bridge.ConnectedState.offline), (away.Connected, unknown.Connected));
            Assert.EndsWith("127.0.0.2", Globals.TCPClient.RemoteAddress);
        }

        [Fact]
        public async Task SendInMobileStateWritesRelayLines()
        {
            Start(true);
            Globals.TCPClient = new TcpSocketClient();
            await Globals.TCPClient.ConnectAsync("127.0.0.2", 38899);
            var bridge = new Bridge(Mac, "", "away") { Connected = Bridge.ConnectedState.mobile };
            bridge.PowerOn(ZoneID.One);
            bridge.NightMode(ZoneID.All);
            Assert.True(await Printed("C1 00 all night"));
            // NightMode writes two lines, all off and then night; the relay lines carry two bytes
            // where the UDP lines below carry three.
            Assert.Equal(new[] { "38899: 45 00 zone 1 on", "38899: 41 00 all off", "38899: C1 00 all night" }, _bridge.Lines);
        }

        [Fact]
        public async Task SendInWifiStateSendsUdpCommands()
        {
            Start();
            var bridge = new Bridge(Mac, "127.0.0.2", "home") { Connected = Bridge.ConnectedState.wifi };
            bridge.PowerOff(ZoneID.Two);
            bridge.Zones.setbrightness(ZoneID.Three, 50);
            Assert.True(await Printed("brightness"));
            // Setting the brightness first turns zone 3 on, and the value 50 is printed as 14.
            Assert.Equal(new[] { "8899: 48 00 55 zone 2 off", "8899: 49 00 55 zone 3 on", "8899: 4E 0E 55 brightness 14" }, _bridge.Lines);
        }

        [Fact]
        public async Task SearchBridgeConnectionsListsNetworksButNotBridges()
        {
            Start();
            Assert.True(await Networks.SearchBridgeConnections());
            // The bridge-named network is left out, the security type's "/" becomes ",", and NONE
            // gives Secure false.
            Assert.Equal(new[] { "HomeNet 80 WPA2PSK,AES True", "OpenCafe 40 NONE False" }, Networks.ListOfNetworks.Select(n => $"{n.SSID} {n.Signal} {n.SecurityType} {n.Secure}"));
        }

        [Fact]
        public async Task LinkBridgeReturnsTheMacAfterTheATSequence()
        {
            Start();
            Assert.Equal(Mac, await Networks.LinkBridge("HomeNet", "WPA2PSK,AES", "secret123"));
            Assert.True(await Printed("AT+Q"));
            // Each printed line begins with "48899: " (7 characters) and puts " -> " before the
            // reply, so the Substring keeps only the command sent.
            Assert.Equal(new[] { "Link_Wi-Fi", "+ok", "AT+WSSSID=HomeNet", "AT+WSKEY=WPA2PSK,AES,secret123", "AT+WMODE=STA", "AT+Z", "AT+Q" }, _bridge.Lines.Select(l => l.Substring(7, l.IndexOf(" -> ") - 7)));
        }

        [Fact]
        public async Task LinkBridgeFailsWhenTheBridgeRejectsTheKey()
        {
            Start();
            Assert.Equal("Failed", await Networks.LinkBridge("HomeNet", "WPA2PSK,AES", "short"));
            Assert.Contains("48899: AT+WSKEY=WPA2PSK,AES,short -> +ERR=-4", _bridge.Lines);
            Assert.DoesNotContain(_bridge.Lines, l => l.Contains("AT+WMODE"));
        }
    }
}
