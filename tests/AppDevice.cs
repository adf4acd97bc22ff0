using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
        static AppDevice Current;

        static AppDevice()
        {
            // The app sleeps on pool threads (its polling loops); enough threads that its queued
            // work starts at once, as it does in the app's own process on a device.
            ThreadPool.SetMinThreads(64, 64);
        }

        public AppDevice()
        {
            // A test that failed before its using block leaves its device behind: end it first.
            Current?.Dispose();
            Current = this;
            Environment.SetEnvironmentVariable("ANDROID_DATA", DataFolder);
            Globals.BroadcastAddress = Globals.SetupAddress = Globals.RelayHost = "127.0.0.2";
            Android.Net.ConnectivityManager.Network = "wifi";
            // A new device has no alarms scheduled; a new start of the app (Start) keeps them.
            lock (Android.App.AlarmManager.Instance.Alarms)
            {
                Android.App.AlarmManager.Instance.Alarms.Clear();
            }
            Host.Printed += Lines.Enqueue;
        }

        public FakeBridge AddBridge(string mac, bool relayOnly = false, string ip = "127.0.0.2")
        {
            var bridge = new FakeBridge(ip, mac, new[] { ("HomeNet", "WPA2PSK/AES", 80), ("OpenCafe", "NONE", 40) }, relayOnly);
            bridge.Log = Lines.Enqueue;
            bridge.Start();
            Bridges.Add(bridge);
            return bridge;
        }

        /// <summary>Starts the app with a bridge on wifi and waits until the list shows it online.</summary>
        public static AppDevice StartWithBridgeOnline()
        {
            var device = new AppDevice();
            device.AddBridge("ACCF23A1B2C3");
            device.Start();
            device.WaitFor("activity: Activity_Main");
            device.WaitForScreen("icon_connected_green", 15000);
            return device;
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
            // A screen's OnResume queues its polling loop, which sets its own run flag when it starts:
            // a pause in the same moment would be undone, so the loop gets that moment first.
            Thread.Sleep(500);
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
            // What the UI thread printed before it took the screen comes first.
            return Lines.SkipWhile(o => !o.StartsWith("window: ")).ToList();
        }

        /// <summary>Takes `screen` until it shows the text (lists build their rows on the UI thread).</summary>
        public List<string> WaitForScreen(string text, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            List<string> screen = Screen();
            while (!screen.Any(o => o.Contains(text)) && DateTime.Now < end)
            {
                Thread.Sleep(200);
                screen = Screen();
            }
            return screen;
        }

        public void Dispose()
        {
            Current = null;
            Quit();
            Host.Printed -= Lines.Enqueue;
            Bridges.ForEach(o => o.Stop());
            Bridges.Clear();
            WaitUntilQuiet();
            if (Directory.Exists(DataFolder))
            {
                Directory.Delete(DataFolder, true);
            }
        }

        /// <summary>
        /// The app's own threads outlive a quit by one pass of their polling loops, which listen on
        /// the discovery port and would take the next test's replies: wait until none has for 3 s.
        /// </summary>
        static void WaitUntilQuiet()
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            DateTime quietSince = DateTime.Now;
            while (DateTime.Now < end && DateTime.Now - quietSince < TimeSpan.FromSeconds(3))
            {
                try
                {
                    using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                    {
                        socket.Bind(new IPEndPoint(IPAddress.Any, 48899));
                    }
                }
                catch (SocketException)
                {
                    quietSince = DateTime.Now;
                }
                Thread.Sleep(100);
            }
        }
    }
}
