using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Mi_LightPCL;
using Xunit;

namespace ZenleLinController.Tests
{
    /// <summary>
    /// The main screen on the device: the add-controller dialog (discovery, stores, cancel), the
    /// status poll OnResume starts, and the bridge rows. Bridge Home answers on wifi at 127.0.0.2;
    /// bridge Away answers only through the relay at 127.0.0.4.
    /// </summary>
    [Collection("App")]
    public class MainScreenTests
    {
        const string Home = "ACCF23A1B2C3";
        const string Away = "ACCF23D4E5F6";
        const string Gone = "ACCF23778899";
        const string Wifi = "image=icon_connected_green";
        const string Relay = "image=icon_connected_yellow";
        const string Offline = "image=icon_connected_red";

        static string Name(string mac)
        {
            return "zenlelin_" + mac.Substring(6);
        }

        /// <summary>Bridges saved by an earlier run, as the app's SaveBridges keeps them.</summary>
        static void Saved(AppDevice device, params Bridge[] bridges)
        {
            string folder = Path.Combine(device.DataFolder, "shared_prefs");
            Directory.CreateDirectory(folder);
            var saved = bridges.ToDictionary(o => "Bridge:" + o.MACID, o => o.SaveBridgeData());
            File.WriteAllText(Path.Combine(folder, ZenleLin_Controller_Droid.Globals_Android.BRIDGE_PREFERENCES + ".json"), JsonSerializer.Serialize(saved));
        }

        /// <summary>
        /// Starts the app with bridges saved by an earlier run, and waits until the poll of an app
        /// started before has ended its last pass (its threads outlive a quit here and would change
        /// these bridges for a list no longer shown): the tests switch their bridges on after that.
        /// </summary>
        static AppDevice StartWith(params Bridge[] saved)
        {
            var device = new AppDevice();
            Saved(device, saved);
            device.Start();
            device.WaitFor("activity: Activity_Main");
            Thread.Sleep(5000);
            return device;
        }

        /// <summary>The lines of a bridge's row, from its picture to its status icon.</summary>
        static string Row(List<string> screen, string mac)
        {
            int name = screen.FindIndex(o => o.Contains("BridgeList_Child_Name TextView \"" + Name(mac) + "\""));
            return name < 2 ? "" : string.Join("\n", screen.Skip(name - 2).Take(5));
        }

        /// <summary>Takes screens until one satisfies the check.</summary>
        static List<string> ScreenWhen(AppDevice device, Func<List<string>, bool> check, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            List<string> screen = device.Screen();
            while (!check(screen))
            {
                Assert.True(DateTime.Now < end, "Screen never matched:\n" + string.Join("\n", screen));
                Thread.Sleep(300);
                screen = device.Screen();
            }
            return screen;
        }

        [Fact]
        public void AddControllerDialogCancelsDiscoversAndOpensAStore()
        {
            using (var device = new AppDevice())
            {
                device.Start();
                device.WaitFor("activity: Activity_Main");

                device.Run("tap button_addcontroller");
                Assert.Contains("window: dialog Dialog_NewController", device.Screen());
                device.Lines.Clear();
                device.Run("tap buttonCancel");
                Thread.Sleep(300);
                Assert.Equal(new[] { "dismissed: Dialog_NewController" }, device.Lines.ToArray());
                Assert.Equal("window: activity Activity_Main", device.Screen()[0]);

                // A bridge switched on after the start. Refresh runs between two passes of the poll:
                // while both listen on 48899, each reply reaches only one of them.
                device.AddBridge(Home);
                device.Lines.Clear();
                device.WaitFor("Link_Wi-Fi");
                Thread.Sleep(2700);
                device.Run("tap button_addcontroller");
                device.Run("tap layoutRefresh");
                device.WaitFor("toast: Discovering...");
                device.WaitFor("toast: 1 Controller(s) Discovered", 5000);
                ScreenWhen(device, s => Row(s, Home) != "");

                device.Run("tap button_addcontroller");
                device.Run("tap layoutStore");
                var stores = ScreenWhen(device, s => s.Count(o => o.Contains("textViewWifi_0")) == 7);
                Assert.Contains("Text_Title TextView \"Select store:\"", string.Join("\n", stores));
                device.Run("item ListView_ListItems 2");
                device.WaitFor("browser: https://www.amazon.co.uk/");
                Assert.Equal("window: activity Activity_Main", device.Screen()[0]);

                device.Run("tap button_addcontroller");
                device.Run("tap layoutStore");
                device.Run("tap Button_ListCancel");
                Assert.DoesNotContain(device.Lines, o => o.StartsWith("browser:"));
                Assert.Equal("window: activity Activity_Main", device.Screen()[0]);
            }
        }

        [Fact]
        public void PollFollowsEachBridgeAndTheNetwork()
        {
            using (var device = StartWith(new Bridge(Home, "127.0.0.2", Name(Home)), new Bridge(Away, "127.0.0.4", Name(Away))))
            {
                Globals.RelayHost = "127.0.0.4";
                var home = device.AddBridge(Home);
                device.AddBridge(Away, relayOnly: true, ip: "127.0.0.4");
                ScreenWhen(device, s => Row(s, Home).Contains(Wifi) && Row(s, Away).Contains(Relay));

                home.Stop();
                ScreenWhen(device, s => Row(s, Home).Contains(Offline) && Row(s, Away).Contains(Relay));
                device.AddBridge(Home);
                ScreenWhen(device, s => Row(s, Home).Contains(Wifi));

                device.Run("network mobile");
                ScreenWhen(device, s => Row(s, Home).Contains(Offline) && Row(s, Away).Contains(Relay));
                device.Run("network none");
                ScreenWhen(device, s => Row(s, Home).Contains(Offline) && Row(s, Away).Contains(Offline));
            }
        }

        [Fact]
        public void RowsOpenTheirOwnBridgeAndLeavingEndsThePoll()
        {
            // Saved in another order than the list shows (online first, then by name).
            string picture = Path.Combine(AppContext.BaseDirectory, "Resources", "drawable", "bell_icon.png");
            using (var device = StartWith(new Bridge(Gone, "127.0.0.2", Name(Gone), "", picture), new Bridge(Home, "127.0.0.2", Name(Home))))
            {
                device.AddBridge(Home);
                var screen = ScreenWhen(device, s => Row(s, Home).Contains(Wifi));
                Assert.Contains("image=icon_nopic", Row(screen, Home));
                Assert.Contains(Offline, Row(screen, Gone));
                Assert.Contains("image=bitmap", Row(screen, Gone));

                device.Run("child listview_bridges 0 0");
                device.WaitFor("activity: Activity_Controller");
                Assert.Contains(device.Screen(), o => o.Contains("ActivityControllerTitle TextView \"" + Name(Home) + "\""));
                // The poll ends after the pass it is in.
                Thread.Sleep(6500);
                device.Lines.Clear();
                Thread.Sleep(4500);
                Assert.DoesNotContain(device.Lines, o => o.Contains("Link_Wi-Fi") || o.Contains("#ST"));

                device.Run("back");
                device.Run("child listview_bridges 1 0");
                device.WaitFor("toast: Device Is Currently Offline");
                device.Run("tap BridgeList_SettingButton 1");
                device.WaitFor("activity: Activity_Editor");
                Assert.Contains(device.Screen(), o => o.Contains("BridgeEditor_Name EditText \"" + Name(Gone) + "\""));

                // Back to the list, away and back again while its poll sleeps: one poll runs, not two
                // (a pass is 10 broadcasts and lasts over 4 s).
                device.Run("back");
                device.Lines.Clear();
                device.Run("child listview_bridges 0 0");
                device.WaitFor("activity: Activity_Controller");
                device.Run("back");
                Thread.Sleep(3000);
                device.Lines.Clear();
                Thread.Sleep(12000);
                Assert.InRange(device.Lines.Count(o => o.Contains("Link_Wi-Fi")), 10, 30);
            }
        }
    }
}
