using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Runtime;
using AndroidHost;
using BridgeStandIn;
using Mi_LightPCL;

namespace ZenleLinController.Tests
{
    /// <summary>
    /// The app on the device stand-in, with bridge stand-ins on loopback: runs device commands and
    /// waits for the lines the device and the bridges print.
    /// </summary>
    public sealed class AppDevice : IDisposable
    {
        public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
        public readonly List<FakeBridge> Bridges = new List<FakeBridge>();
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "zenlelin-" + Guid.NewGuid().ToString("N"));
        Device Device;

        public AppDevice()
        {
            Environment.SetEnvironmentVariable("ANDROID_DATA", DataFolder);
            Globals.BroadcastAddress = Globals.SetupAddress = Globals.RelayHost = "127.0.0.2";
            Android.Net.ConnectivityManager.Network = "wifi";
            Host.Printed += Lines.Enqueue;
        }

        public FakeBridge AddBridge(string mac, bool relayOnly = false)
        {
            var bridge = new FakeBridge("127.0.0.2", mac, new[] { ("HomeNet", "WPA2PSK/AES", 80), ("OpenCafe", "NONE", 40) }, relayOnly);
            bridge.Log = Lines.Enqueue;
            bridge.Start();
            Bridges.Add(bridge);
            return bridge;
        }

        /// <summary>A new start of the app's process: the library's lists begin empty.</summary>
        public void Start()
        {
            Globals.ListOfBridges.Clear();
            Globals.ListOfAlarms.Clear();
            Globals.TCPClient = new Sockets.Plugin.TcpSocketClient();
            Device = new Device();
            Device.Start(typeof(ZenleLin_Controller_Droid.Activity_Main).Assembly);
        }

        public void Quit()
        {
            Device?.Quit();
            Device = null;
        }

        public void Run(string command)
        {
            Device.Execute(command);
        }

        /// <summary>Waits for a printed line containing the text; returns it.</summary>
        public string WaitFor(string text, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                string line = Lines.FirstOrDefault(o => o.Contains(text));
                if (line != null)
                {
                    return line;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("No line with \"" + text + "\" in:\n" + string.Join("\n", Lines));
        }

        /// <summary>The lines of one `screen` command.</summary>
        public List<string> Screen()
        {
            Lines.Clear();
            Run("screen");
            return Lines.ToList();
        }

        public void Dispose()
        {
            Quit();
            Host.Printed -= Lines.Enqueue;
            Bridges.ForEach(o => o.Stop());
            if (Directory.Exists(DataFolder))
            {
                Directory.Delete(DataFolder, true);
            }
        }
    }
}
