/*
 * Drives the app on a device through adding a bridge. OpenSetup sets the phone's Wi-Fi scan list
 * and opens the configuration screen, then starts a FakeBridge that reports its own network list.
 * ScreenWith polls screen dumps for a text, Texts reads quoted texts by view id, EnterPassword
 * submits a password for one network row, and AssertAddedAndMainOpened checks that exactly one
 * bridge was stored. Each test then checks the AT+WSKEY line the bridge logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BridgeStandIn;
using Mi_LightPCL;
using Xunit;

namespace ZenleLinController.Tests
{
    /// <summary>
    /// Setting up a new bridge on the home Wi-Fi, on the device: the phone's Wi-Fi sees WIFI_SCAN, and
    /// the bridge starts once the setup screen is open, so only the setup can add it.
    /// </summary>
    [Collection("App")]
    public class SetupTests
    {
        /// <summary>
        /// Used to build the fake bridge and to check the stored MACID; the expected name
        /// zenlelin_A1B2C3 ends in the same six characters.
        /// </summary>
        const string Mac = "ACCF23A1B2C3";

        /// <summary>Opens the setup screen, waits for its hotspot list, then starts the bridge.</summary>
        static (FakeBridge Bridge, List<string> Hotspots) OpenSetup(AppDevice device, string wifiScan)
        {
            // Comma-separated SSIDs the phone's scan returns; set before Start so the started
            // device sees it.
            Environment.SetEnvironmentVariable("WIFI_SCAN", wifiScan);
            device.Start();
            device.WaitFor("activity: Activity_Main");
            device.Run("tap button_addcontroller");
            device.WaitFor("dialog: Dialog_NewController");
            device.Run("tap layoutConfigure");
            device.WaitFor("activity: Activity_Configuration");
            // Captured before the bridge exists, so this list comes from WIFI_SCAN alone.
            List<string> hotspots = ScreenWith(device, "textViewWifi_0");
            // Each tuple is SSID, security and signal; the zenlelin_D4E5F6 entry is expected to be
            // left out of the network list, which shows only HomeNet and OpenCafe.
            var bridge = new FakeBridge("127.0.0.2", Mac, new[] { ("HomeNet", "WPA2PSK/AES", 80), ("OpenCafe", "NONE", 40), ("zenlelin_D4E5F6", "NONE", 60) });
            // Bridge log lines join the device's lines, so tests that clear device.Lines before an
            // action see only that action's output.
            bridge.Log = device.Lines.Enqueue;
            bridge.Start();
            device.Bridges.Add(bridge);
            // Row 0 is the first hotspot; the wait below ends once the bridge's networks are
            // listed.
            device.Run("item ListViewWifi 0");
            ScreenWith(device, "\"OpenCafe\"");
            return (bridge, hotspots);
        }

        /// <summary>Takes `screen` until the front window shows the text.</summary>
        static List<string> ScreenWith(AppDevice device, string text, int timeoutMs = 15000)
        {
            // Polls every 300 ms up to the deadline; on timeout the assert fails with the whole
            // last screen as its message.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (true)
            {
                List<string> screen = device.Screen();
                if (screen.Any(o => o.Contains(text)) || DateTime.Now > end)
                {
                    Assert.True(screen.Any(o => o.Contains(text)), string.Join("\n", screen));
                    return screen;
                }
                Thread.Sleep(300);
            }
        }

        static List<string> Texts(List<string> screen, string id)
        {
            // Keeps rows whose trimmed text starts with the id and a space and takes the text
            // inside the first quotes, so a row `textViewWifi_1 TextView "HomeNet"` gives HomeNet.
            return screen.Where(o => o.Trim().StartsWith(id + " ")).Select(o => o.Split('"')[1]).ToList();
        }

        /// <summary>Taps the network, types the password in its dialog and confirms.</summary>
        static void EnterPassword(AppDevice device, int network, string password)
        {
            // Cleared so the waits that follow see only this attempt's lines.
            device.Lines.Clear();
            device.Run("item ListViewWifi " + network);
            device.WaitFor("dialog: Dialog_Configuration");
            device.Run("type txtPassword " + password);
            device.Run("tap btnOk");
        }

        static void AssertAddedAndMainOpened(AppDevice device)
        {
            device.WaitFor("toast: Controller Successfully Configured");
            device.WaitFor("activity: Activity_Main");
            // Single fails unless exactly one bridge is stored, so earlier failed attempts must
            // not have added one.
            Bridge added = Globals.ListOfBridges.Single();
            Assert.Equal((Mac, "zenlelin_A1B2C3"), (added.MACID, added.Name));
            // The main screen's poll then finds it; waiting for that also lets the poll start before
            // the test quits, as a poll started after OnPause never ends.
            ScreenWith(device, "icon_connected_green");
        }

        [Fact]
        public void OpenNetworkSetupLinksTheBridgeAndAddsItUnderTheHotspotName()
        {
            using (var device = new AppDevice())
            {
                var (bridge, hotspots) = OpenSetup(device, "zenlelin_D4E5F6,NeighbourNet,zenlelin_A1B2C3");
                // NeighbourNet is dropped and the zenlelin hotspots appear as A1B2C3 then D4E5F6,
                // not in scan order.
                Assert.Equal(new[] { "zenlelin_A1B2C3", "zenlelin_D4E5F6" }, Texts(hotspots, "textViewWifi_0"));

                List<string> networks = device.Screen();
                Assert.Equal(new[] { "HomeNet", "OpenCafe" }, Texts(networks, "textViewWifi_1"));
                int home = networks.FindIndex(o => o.Contains("\"HomeNet\""));
                int cafe = networks.FindIndex(o => o.Contains("\"OpenCafe\""));
                // The signal icon row sits just before the name row and the lock row just after;
                // signal 80 shows black_network_4 and 40 shows black_network_3.
                Assert.Contains("image=black_network_4", networks[home - 1]);
                Assert.EndsWith("image=orange_lock", networks[home + 1]);
                Assert.Contains("image=black_network_3", networks[cafe - 1]);
                Assert.EndsWith("image=orange_lock_open", networks[cafe + 1]);

                device.Lines.Clear();
                // OpenCafe has security NONE, so no password dialog opens and the bridge gets
                // OPEN,NONE.
                device.Run("item ListViewWifi 1");
                AssertAddedAndMainOpened(device);
                Assert.Contains("48899: AT+WSKEY=OPEN,NONE -> +ok", bridge.Lines);
            }
        }

        [Fact]
        public void SecureNetworkSearchesAgainAfterAShortPasswordOrARejectedKeyAndLinksWithAGoodOne()
        {
            using (var device = new AppDevice())
            {
                var (bridge, _) = OpenSetup(device, "zenlelin_A1B2C3,HomeNet");

                // Five characters is refused before any key is sent, so the network list returns
                // and no AT+WSKEY is logged.
                EnterPassword(device, 0, "short");
                device.WaitFor("toast: Incorrect Password Length");
                ScreenWith(device, "\"HomeNet\"");
                Assert.DoesNotContain(bridge.Lines, o => o.Contains("AT+WSKEY"));

                // The bridge reads the key after the last comma, so it takes this one as too short.
                EnterPassword(device, 0, "home,net1");
                device.WaitFor("toast: Configuration Failed");
                ScreenWith(device, "\"HomeNet\"");
                // The bridge answers +ERR=-4, which the app shows as Configuration Failed.
                Assert.Contains("48899: AT+WSKEY=WPA2PSK,AES,home,net1 -> +ERR=-4", bridge.Lines);

                EnterPassword(device, 0, "secret123");
                // HomeNet is absent from WIFI_SCAN in the next test, not here, so here the phone
                // can join it.
                device.WaitFor("wifi: connected \"HomeNet\"");
                AssertAddedAndMainOpened(device);
                Assert.Contains("48899: AT+WSKEY=WPA2PSK,AES,secret123 -> +ok", bridge.Lines);
            }
        }

        [Fact]
        public void PasswordThePhoneCouldNotConfirmIsLinkedOnlyAfterConfirmation()
        {
            using (var device = new AppDevice())
            {
                // HomeNet is out of the phone's range, so joining it gives no connected broadcast.
                var (bridge, _) = OpenSetup(device, "zenlelin_A1B2C3");

                EnterPassword(device, 0, "secret123");
                device.WaitFor("wifi: cannot join \"HomeNet\"");
                // Longer timeout because the dialog only appears after the failed join.
                device.WaitFor("dialog: Dialog_Confirmation", 25000);
                // Back leaves the confirmation dialog open; it still shows the password as its
                // title.
                device.Run("back");
                List<string> confirmation = device.Screen();
                Assert.Contains("window: dialog Dialog_Confirmation", confirmation);
                Assert.Contains(confirmation, o => o.Contains("textViewDialogConfirmationTitle TextView \"secret123\""));
                // Nothing is sent to the bridge until the password is accepted.
                Assert.DoesNotContain(bridge.Lines, o => o.Contains("AT+WSSSID"));

                device.Run("tap buttonAccept");
                AssertAddedAndMainOpened(device);
                Assert.Contains("48899: AT+WSKEY=WPA2PSK,AES,secret123 -> +ok", bridge.Lines);
            }
        }
    }
}
