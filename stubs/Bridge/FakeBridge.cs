// Stand-in for the light bridge and its relay server: the setup port (UDP 48899), the command port
// (UDP 8899) and the relay (TCP 38899), on one loopback address. Replies are computed from what is
// sent and the options; every message taken is printed, one line each.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace BridgeStandIn
{
    public class FakeBridge : IDisposable
    {
        const string Model = "WIFI-BRIDGE";
        const string ScanHeader = "Ch,SSID,BSSID,Security,Siganl(%)W-Mode,ExtCH,NT,WPS,DPID";

        readonly string _ip;
        readonly string _mac;
        readonly List<(string Ssid, string Security, int Signal)> _networks;
        readonly bool _relayOnly;
        readonly List<IDisposable> _open = new List<IDisposable>();
        UdpClient _setup;
        UdpClient _commands;
        TcpListener _relay;
        volatile bool _stopped;

        public FakeBridge(string IPPassed, string MACPassed, IEnumerable<(string Ssid, string Security, int Signal)> NetworksPassed, bool RelayOnlyPassed = false)
        {
            _ip = IPPassed;
            _mac = MACPassed;
            _networks = NetworksPassed.ToList();
            _relayOnly = RelayOnlyPassed;
        }

        /// <summary>
        /// Every printed line, in order; Log also gets each one.
        /// </summary>
        public ConcurrentQueue<string> Lines { get; } = new ConcurrentQueue<string>();
        public Action<string> Log { get; set; }

        public void Start()
        {
            _setup = Udp(48899, true);
            _commands = Udp(8899, false);
            _relay = new TcpListener(IPAddress.Parse(_ip), 38899);
            _relay.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _relay.Start();
            Task.Run(SetupLoop);
            Task.Run(CommandLoop);
            Task.Run(RelayLoop);
        }

        public void Stop()
        {
            _stopped = true;
            _setup?.Close();
            _commands?.Close();
            _relay?.Stop();
            lock (_open)
            {
                _open.ForEach(o => o.Dispose());
                _open.Clear();
            }
        }

        public void Dispose()
        {
            Stop();
        }

        void Print(string line)
        {
            Lines.Enqueue(line);
            Log?.Invoke(line);
        }

        UdpClient Udp(int port, bool reuse)
        {
            // Reuse lets the app's 0.0.0.0 listener share the setup port; the command port takes none.
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, reuse);
            socket.Bind(new IPEndPoint(IPAddress.Parse(_ip), port));
            return new UdpClient { Client = socket };
        }

        async Task SetupLoop()
        {
            var udp = _setup;
            while (true)
            {
                try
                {
                    var got = await udp.ReceiveAsync();
                    var command = Encoding.UTF8.GetString(got.Buffer).TrimEnd('\r', '\n');
                    var reply = Answer(command);
                    string shown = reply == null ? "no reply" : reply.StartsWith("+ok=\n\r") ? "scan table, " + _networks.Count + " networks" : reply;
                    Print("48899: " + command + " -> " + shown);
                    if (reply != null)
                    {
                        var bytes = Encoding.UTF8.GetBytes(reply);
                        await udp.SendAsync(bytes, bytes.Length, got.RemoteEndPoint);
                    }
                }
                catch (Exception)
                {
                    if (_stopped) { return; }
                }
            }
        }

        string Answer(string command)
        {
            if (command == "Link_Wi-Fi") { return _relayOnly ? null : _ip + "," + _mac + "," + Model; }
            if (command == "AT+WSCAN") { return ScanTable(); }
            if (command.StartsWith("AT+WSKEY="))
            {
                // TYPE,KEY where TYPE may itself hold a comma (WPA2PSK,AES); the key is last.
                var fields = command.Substring(9).Split(',');
                return fields[0].StartsWith("WPA") && fields[fields.Length - 1].Length < 8 ? "+ERR=-4" : "+ok";
            }
            if (command == "+ok" || command.StartsWith("AT+WSSSID=") || command == "AT+WMODE=STA" || command == "AT+Z" || command == "AT+Q") { return "+ok"; }
            return null;
        }

        string ScanTable()
        {
            // Pieces split by "\n\r": a status, the header, one row per network, an empty end.
            var table = new StringBuilder("+ok=\n\r" + ScanHeader + "\n\r");
            for (int i = 0; i < _networks.Count; i++)
            {
                var n = _networks[i];
                table.Append(string.Format("{0},{1},02:00:00:00:00:{2:x2},{3},{4},11b/g/n,NONE,In,NO,\n\r", i % 13 + 1, n.Ssid, i, n.Security, n.Signal));
            }
            return table.ToString();
        }

        async Task CommandLoop()
        {
            var udp = _commands;
            while (true)
            {
                try
                {
                    var got = await udp.ReceiveAsync();
                    Print("8899: " + Describe(got.Buffer));
                }
                catch (Exception)
                {
                    if (_stopped) { return; }
                }
            }
        }

        async Task RelayLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _relay.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                lock (_open) { _open.Add(client); }
                _ = Task.Run(() => RelayClient(client));
            }
        }

        async Task RelayClient(TcpClient client)
        {
            try
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.UTF8);
                string line;
                while ((line = await reader.ReadLineAsync()) != null)
                {
                    // APP#aa:bb:cc:dd:ee:ff#ST or APP#aa:bb:cc:dd:ee:ff#CMD#xxxx
                    var parts = line.Trim().Split('#');
                    bool mine = parts.Length > 2 && parts[1].Replace(":", "").Equals(_mac, StringComparison.OrdinalIgnoreCase);
                    if (parts.Length == 3 && parts[0] == "APP" && parts[2] == "ST")
                    {
                        var reply = mine ? "ST#1" : "ST#0";
                        Print("38899: " + line + " -> " + reply);
                        var bytes = Encoding.UTF8.GetBytes(reply + "\n");
                        await stream.WriteAsync(bytes, 0, bytes.Length);
                    }
                    else if (parts.Length == 4 && parts[0] == "APP" && parts[2] == "CMD" && mine)
                    {
                        Print("38899: " + Describe(Convert.FromHexString(parts[3])));
                    }
                    else
                    {
                        Print("38899: " + line + " -> ignored");
                    }
                }
            }
            catch (Exception)
            {
            }
            client.Dispose();
        }

        /// <summary>
        /// Hex bytes and what they do, e.g. "45 00 55 zone 1 on".
        /// </summary>
        static string Describe(byte[] data)
        {
            var hex = string.Join(" ", data.Select(b => b.ToString("X2")));
            return hex + " " + (data.Length >= 2 ? Meaning(data[0], data[1]) : "unknown");
        }

        static string Meaning(byte op, byte value)
        {
            switch (op)
            {
                case 0x40: return "colour " + value;
                case 0x41: return "all off";
                case 0x42: return "all on";
                case 0x43: return "disco slower";
                case 0x44: return "disco faster";
                case 0x4D: return "disco mode";
                case 0x4E: return "brightness " + value;
                case 0xC1: return "all night";
                case 0xC2: return "all white";
            }
            // Zones 1-4 take pairs of opcodes: on/off from 0x45, white/night from 0xC5.
            if (op >= 0x45 && op <= 0x4C) { return "zone " + ((op - 0x45) / 2 + 1) + (op % 2 == 1 ? " on" : " off"); }
            if (op >= 0xC5 && op <= 0xCC) { return "zone " + ((op - 0xC5) / 2 + 1) + (op % 2 == 1 ? " white" : " night"); }
            return "unknown";
        }
    }
}
