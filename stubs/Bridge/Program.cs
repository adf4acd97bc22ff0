// Stand-in for the light bridge and its relay server, as a console program: starts a FakeBridge
// and prints every message it takes until stdin closes or Ctrl-C.
using System;
using System.Linq;
using System.Threading.Tasks;
using BridgeStandIn;

string ip = "127.0.0.2";
string mac = "ACCF23A1B2C3";
string networks = "HomeNet,WPA2PSK/AES,80;OpenCafe,NONE,40";
bool relayOnly = false;
for (int i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--ip": ip = args[++i]; break;
        case "--mac": mac = args[++i]; break;
        case "--networks": networks = args[++i]; break;
        case "--relay-only": relayOnly = true; break;
        default: Console.Error.WriteLine("unknown option " + args[i]); return 1;
    }
}

// "ssid,security,signal;..."
var list = networks.Split(';', StringSplitOptions.RemoveEmptyEntries)
    .Select(n => n.Split(','))
    .Select(p => (p[0], p[1], int.Parse(p[2])));
using var bridge = new FakeBridge(ip, mac, list, relayOnly) { Log = Console.WriteLine };
bridge.Start();
Console.WriteLine("bridge " + mac + " on " + ip + ": UDP 48899, UDP 8899, TCP 38899" + (relayOnly ? " (relay only)" : ""));

var cancelled = new TaskCompletionSource();
Console.CancelKeyPress += (s, e) => { e.Cancel = true; cancelled.TrySetResult(); };
await Task.WhenAny(Task.Run(() => Console.In.ReadToEnd()), cancelled.Task);
return 0;
