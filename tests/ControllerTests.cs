using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace ZenleLinController.Tests
{
    /// <summary>
    /// The controller screen on the device: touches and taps on its views reach the bridge stand-in
    /// as command bytes for the selected zone. Each step waits for its bytes, because the command
    /// queue holds one command at a time.
    /// </summary>
    [Collection("App")]
    public class ControllerTests
    {
        // The views are 360 x 360: the wheel's ring is centred at (180, 180) with radius 144, the
        // brightness ring has radius 108 and the colour ring radius 67 (their OnMeasure).

        static AppDevice OpenController()
        {
            AppDevice device = AppDevice.StartWithBridgeOnline();
            device.Run("child listview_bridges 0 0");
            device.WaitFor("activity: Activity_Controller");
            device.Lines.Clear();
            return device;
        }

        /// <summary>Runs the commands and waits for the bridge to print that many command lines.</summary>
        static List<string> Sent(AppDevice device, int count, params string[] commands)
        {
            device.Lines.Clear();
            foreach (string command in commands)
            {
                device.Run(command);
            }
            DateTime end = DateTime.Now.AddSeconds(10);
            while (Commands(device).Count < count && DateTime.Now < end)
            {
                Thread.Sleep(20);
            }
            // Room for any line more than expected to show.
            Thread.Sleep(150);
            return Commands(device);
        }

        static List<string> Commands(AppDevice device)
        {
            return device.Lines.Where(o => o.StartsWith("8899: ")).Select(o => o.Substring(6, 8)).ToList();
        }

        static List<string> Touch(AppDevice device, string view, int count, params string[] moves)
        {
            return Sent(device, count, moves.Select(o => "touch " + view + " " + o).ToArray());
        }

        [Fact]
        public void WheelSegmentsAndWhiteButtonSendTheirCommandsToTheSelectedZone()
        {
            using (var device = OpenController())
            {
                device.Run("tap ZoneButton3");
                List<string> screen = device.Screen();
                Assert.Contains(screen, o => o.Contains("ZoneButton3 Button \"Zone 3\" background=zone_borders_selected"));
                Assert.Contains(screen, o => o.Trim() == "ZoneButtonAll Button \"All\" background=zone_borders");

                // One point in the middle of each 60-degree segment, clockwise from 3 o'clock.
                Assert.Equal(new[] { "49 00 55", "44 00 55" }, Touch(device, "buttonWheel", 2, "down 305 252", "up 305 252"));
                Assert.Equal(new[] { "49 00 55", "4D 00 55" }, Touch(device, "buttonWheel", 2, "down 180 324", "up 180 324"));
                Assert.Equal(new[] { "49 00 55", "43 00 55" }, Touch(device, "buttonWheel", 2, "down 55 252", "up 55 252"));
                Assert.Equal(new[] { "49 00 55" }, Touch(device, "buttonWheel", 1, "down 55 108", "up 55 108"));
                Assert.Equal(new[] { "4A 00 55", "CA 00 55" }, Touch(device, "buttonWheel", 2, "down 180 36", "up 180 36"));
                Assert.Equal(new[] { "4A 00 55" }, Touch(device, "buttonWheel", 1, "down 305 108", "up 305 108"));
                // Inside the ring nothing is sent.
                Assert.Empty(Touch(device, "buttonWheel", 0, "down 180 180", "up 180 180"));

                List<string> white = Sent(device, 10, "tap whiteButton");
                Assert.Equal(Enumerable.Repeat(new[] { "49 00 55", "C9 00 55" }, 5).SelectMany(o => o), white);
            }
        }

        [Fact]
        public void DialsPowerTheZoneOnThenSendBrightnessAndColourFromTheTouchAngle()
        {
            using (var device = OpenController())
            {
                device.Run("tap ZoneButton1");

                // Brightness 0..100 over the full turn from 12 o'clock: 0 at the top, 25 at 3 o'clock.
                List<string> down = Touch(device, "BrightnessSeekBar", 3, "down 180 72");
                Assert.Equal("45 00 55", down[0]);
                Assert.Equal(new[] { "45 00 55", "45 00 55", "4E 02 55" }, down.OrderBy(o => o));
                Assert.Equal(new[] { "45 00 55", "4E 08 55" }, Touch(device, "BrightnessSeekBar", 2, "move 288 180"));
                Assert.Equal(new[] { "45 00 55", "4E 08 55" }, Touch(device, "BrightnessSeekBar", 2, "up 288 180"));

                // Colour 0..255: 64 at 3 o'clock, 191 at 9 o'clock.
                down = Touch(device, "ColourSeekBar", 3, "down 247 180");
                Assert.Equal("45 00 55", down[0]);
                Assert.Equal(new[] { "40 40 55", "45 00 55", "45 00 55" }, down.OrderBy(o => o));
                Assert.Equal(new[] { "45 00 55", "40 BF 55" }, Touch(device, "ColourSeekBar", 2, "move 113 180"));
                Assert.Equal(new[] { "45 00 55", "40 BF 55" }, Touch(device, "ColourSeekBar", 2, "up 113 180"));
            }
        }

        [Fact]
        public void TabsSwitchAndTheNineModeButtonsStartTheNineEffectsOnTheSelectedZone()
        {
            using (var device = OpenController())
            {
                device.Run("tap ButtonAlarm");
                List<string> screen = device.Screen();
                Assert.Contains(screen, o => o.Contains("ButtonAlarm Button \"Alarms\" background=zone_borders_selected"));
                Assert.Contains(screen, o => o.Contains("RemoteTab RelativeLayout gone"));
                Assert.Contains(screen, o => o.Trim() == "AlarmTab LinearLayout");

                device.Run("tap ButtonMode");
                screen = device.Screen();
                Assert.Contains(screen, o => o.Contains("ButtonMode Button \"Modes\" background=zone_borders_selected"));
                Assert.Contains(screen, o => o.Trim() == "ButtonAlarm Button \"Alarms\" background=zone_borders");
                Assert.Contains(screen, o => o.Contains("AlarmTab LinearLayout gone"));
                Assert.Contains(screen, o => o.Trim() == "ModeTab LinearLayout");

                device.Run("tap ZoneButton4");
                string[] buttons = { "rainbowWheelButton", "rainbowFadeButton", "pulseGreenButton", "pulseBlueButton", "pulseRedButton",
                    "pulseYellowButton", "pulsePinkButton", "pulsePurpleButton", "pulseCyanButton" };
                for (int effect = 1; effect <= 9; effect++)
                {
                    // On, then colour 1 (after its own on), then one disco step per effect number.
                    var expected = new List<string> { "4B 00 55", "4B 00 55", "40 01 55" };
                    expected.AddRange(Enumerable.Repeat(new[] { "4B 00 55", "4D 00 55" }, effect).SelectMany(o => o));
                    Assert.Equal(expected, Sent(device, expected.Count, "tap " + buttons[effect - 1]));
                }

                device.Run("tap ButtonRemote");
                screen = device.Screen();
                Assert.Contains(screen, o => o.Contains("ButtonRemote Button \"Remote\" background=zone_borders_selected"));
                Assert.Contains(screen, o => o.Trim() == "RemoteTab RelativeLayout");
                Assert.Contains(screen, o => o.Contains("ModeTab LinearLayout gone"));
            }
        }
    }
}
