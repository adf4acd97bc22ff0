using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace ZenleLinController.Tests
{
    /// <summary>
    /// The controller's Alarm tab on the device: Dialog_Alarm sets an alarm, which is listed, saved and
    /// scheduled; the scheduled broadcast opens Activity_Alarm, which plays and runs the alarm's mode.
    /// </summary>
    [Collection("App")]
    public class AlarmScreenTests
    {
        /// <summary>
        /// Indexed by (int)DayOfWeek, which counts Sunday as 0, so the order must start at Sunday.
        /// </summary>
        static readonly string[] DayButtons = { "buttonSunday", "buttonMonday", "buttonTuesday", "buttonWednesday", "buttonThursday", "buttonFriday", "buttonSaturday" };

        /// <summary>Starts the app with songs in MEDIA_DIR, opens the bridge and its Alarm tab.</summary>
        static AppDevice OpenAlarmTab(AppDevice device = null)
        {
            // A device that is passed in keeps its DataFolder, songs and bridge, so only the app
            // start below runs for it.
            if (device == null)
            {
                device = new AppDevice();
                string media = Directory.CreateDirectory(Path.Combine(device.DataFolder, "media")).FullName;
                // Only the file names matter here; the tests pick and expect songs by the names
                // shown.
                File.WriteAllText(Path.Combine(media, "Morning Birds.mp3"), "ID3");
                File.WriteAllText(Path.Combine(media, "Ocean Waves.mp3"), "ID3");
                Environment.SetEnvironmentVariable("MEDIA_DIR", media);
                device.AddBridge("ACCF23A1B2C3");
            }
            device.Start();
            device.WaitFor("activity: Activity_Main");
            // Discovery can take more than one poll, hence 15 s rather than the 10 s default.
            device.WaitForScreen("icon_connected_green", 15000);
            device.Run("child listview_bridges 0 0");
            device.WaitFor("activity: Activity_Controller");
            device.Run("tap ButtonAlarm");
            return device;
        }

        /// <summary>A touch on the 360 x 360 clock: the hour ring at radius 100, the minute ring at 150.</summary>
        static string ClockTouch(double degrees, double radius)
        {
            // Screen y grows downward, so the cosine is subtracted and 0 degrees is the top of the
            // ring; for example, 90 degrees at radius 100 gives the point (280, 180).
            double angle = degrees * Math.PI / 180;
            return "touch clockOnAlarm down " + (int)Math.Round(180 + radius * Math.Sin(angle)) + " " + (int)Math.Round(180 - radius * Math.Cos(angle));
        }

        [Fact]
        public void SettingAnAlarmNeedsADayAndAZoneThenListsSavesAndSchedulesIt()
        {
            using (AppDevice device = OpenAlarmTab())
            {
                device.Run("tap AddAlarmButton");
                device.WaitFor("dialog: Dialog_Alarm");
                device.Run("tap buttonZoneTwo");
                device.Run("tap buttonAccept");
                // Only a zone was chosen and no day, so accepting is refused and the dialog must
                // still be the top window.
                device.WaitFor("toast: Please Select At Least One Day And One Zone");
                Assert.Equal("window: dialog Dialog_Alarm", device.Screen()[0]);

                DateTime now = DateTime.Now;
                // Seconds are dropped because the rings set whole hours and minutes; for example,
                // 09:14:37 becomes 11:15:00, touched at 165 degrees on the hour ring (15 per hour)
                // and at 90 on the minute ring (6 per minute).
                DateTime at = now.AddSeconds(-now.Second).AddHours(2).AddMinutes(1);
                device.Run("tap " + DayButtons[(int)at.DayOfWeek]);
                device.Run(ClockTouch(at.Hour * 15, 100));
                device.Run(ClockTouch(at.Minute * 6, 150));
                device.Lines.Clear();
                device.Run("tap buttonAccept");
                // The minute may turn between reading the time here and in the app.
                Assert.Contains(device.WaitFor("toast: Alarm Set For"), new[] { "toast: Alarm Set For 2 Hours, 1 Minute From Now", "toast: Alarm Set For 2 Hours From Now" });

                var screen = device.Screen();
                // The list starts with its window line, so a found row is above 0, and the days
                // text is expected on the next line, for example "Mondays".
                int row = screen.FindIndex(o => o.Contains("TextViewTime TextView \"" + at.ToString("HH:mm") + "\""));
                Assert.True(row > 0 && screen[row + 1].Contains("TextViewDays TextView \"" + at.DayOfWeek + "s\""), string.Join("\n", screen));
                device.Lines.Clear();
                device.Run("alarms");
                // The alarms command lists each scheduled broadcast by index, and the first one
                // must fall on the alarm's own day and time.
                device.WaitFor("0: " + at.ToString("ddd yyyy-MM-dd HH:mm") + " AlarmReceiver \"Alarm Activation\"");

                // A touch just left of twelve on both rings sets 00:00.
                AddAlarm(device, 359, 359);
                Assert.Contains(device.Screen(), o => o.Contains("TextViewTime TextView \"00:00\""));

                // The quit and the reopen on the same device check that the first alarm was saved
                // in DataFolder and loaded again.
                device.Quit();
                device.Lines.Clear();
                OpenAlarmTab(device);
                Assert.Contains(device.Screen(), o => o.Contains("TextViewTime TextView \"" + at.ToString("HH:mm") + "\""));
            }
        }

        [Fact]
        public void AnAlarmGoingOffPlaysItsSongRunsItsModeOnItsZoneAndIsSetAgain()
        {
            using (AppDevice device = OpenAlarmTab())
            {
                device.Run("tap AddAlarmButton");
                device.WaitFor("dialog: Dialog_Alarm");
                device.Run("tap " + DayButtons[(int)DateTime.Now.DayOfWeek]);
                device.Run("tap buttonZoneTwo");
                // This is the spinner item that the test expects to play as "Ocean Waves" below.
                device.Run("item musicSelectSpinner 3");
                device.Run("tap buttonAccept");
                device.WaitFor("toast: Alarm Set For");

                device.Lines.Clear();
                // Fires scheduled broadcast 0 at once, so the alarm goes off without waiting for
                // its time.
                device.Run("fire 0");
                device.WaitFor("activity: Activity_Alarm");
                device.WaitFor("media: play Ocean Waves");
                device.WaitFor("vibrate: 2000");
                // Rainbow on zone 2: the zone on, colour 1, then one step of the effect.
                device.WaitFor("47 00 55 zone 2 on");
                device.WaitFor("40 01 55 colour 1");
                device.WaitFor("4D 00 55 disco mode");
                // The mode must touch only the alarm's zone: there must be no power-on line for
                // another zone or for all zones.
                Assert.DoesNotContain(device.Lines, o => o.Contains("zone 1 on") || o.Contains("zone 3 on") || o.Contains("all on"));

                device.Run("tap Button_LightsOff_Alarm");
                device.WaitFor("41 00 55 all off");
                device.Lines.Clear();
                // Stopping the alarm ends the media and sets the alarm again, which is shown by
                // the toast and by exactly one scheduled broadcast.
                device.Run("tap button2");
                device.WaitFor("media: stop");
                device.WaitFor("toast: Alarm Set For");
                device.Run("alarms");
                device.WaitFor("alarms: 1");

                // Leaving the alarm screen by back, with neither button, ends its discovery too.
                device.Lines.Clear();
                device.Run("fire 0");
                device.WaitFor("4D 00 55 disco mode");
                device.Run("back");
                Thread.Sleep(6000);
                device.Lines.Clear();
                Thread.Sleep(5000);
                Assert.DoesNotContain(device.Lines, o => o.Contains("Link_Wi-Fi"));
            }
        }

        /// <summary>Adds an alarm on Sundays for zone 2, touching the clock's rings at those angles.</summary>
        static void AddAlarm(AppDevice device, double hourDegrees, double minuteDegrees)
        {
            device.Lines.Clear();
            device.Run("tap AddAlarmButton");
            device.WaitFor("dialog: Dialog_Alarm");
            // Sunday and zone 2 are always set, so only the two angles differ between alarms.
            device.Run("tap buttonSunday");
            device.Run("tap buttonZoneTwo");
            device.Run(ClockTouch(hourDegrees, 100));
            device.Run(ClockTouch(minuteDegrees, 150));
            device.Run("tap buttonAccept");
            device.WaitFor("toast: Alarm Set For");
        }

        [Fact]
        public void EditingAnAlarmMovesItsScheduleToTheNewTime()
        {
            using (AppDevice device = OpenAlarmTab())
            {
                // The first of two alarms deleted: the second keeps broadcast ID 2, its edit takes 1.
                AddAlarm(device, 3 * 15, 0);
                AddAlarm(device, 6 * 15, 0);
                // The list is sorted by time, so row 0 is the 03:00 alarm and the 06:00 one is
                // left.
                device.Run("tap ImageView_Delete 0");
                device.WaitFor("dialog: Dialog_Confirmation");
                device.Run("tap buttonAccept");
                device.WaitFor("toast: Alarm Deleted");

                device.Lines.Clear();
                device.Run("tap ImageView_Edit 0");
                device.WaitFor("dialog: Dialog_Alarm");
                // Only the hour ring is touched, and the minute keeps the edited alarm's 0, so 120
                // degrees gives 08:00.
                device.Run(ClockTouch(8 * 15, 100));
                device.Run("tap buttonAccept");
                device.WaitFor("toast: Alarm Set For");
                device.Lines.Clear();
                device.Run("alarms");
                device.WaitFor("alarms: 1");
                // A single broadcast at 08:00 means that the edit replaced the 06:00 schedule
                // rather than adding to it.
                Assert.Contains(device.Lines, o => o.Contains(" 08:00 AlarmReceiver"));
            }
        }

        [Fact]
        public void AnAlarmOfADeletedBridgeSaysSoAndItsButtonsStillWork()
        {
            using (AppDevice device = OpenAlarmTab())
            {
                AddAlarm(device, 6 * 15, 0);
                device.Run("back");
                device.Run("tap BridgeList_SettingButton");
                device.WaitFor("activity: Activity_Editor");
                device.Run("tap BridgeEditor_DeleteButton");
                device.WaitFor("dialog: Dialog_Confirmation");
                device.Run("tap buttonAccept");
                device.WaitFor("toast: Controller Deleted");

                device.Lines.Clear();
                device.Run("fire 0");
                // The alarm still fires after its bridge was deleted; the toast says so, and both
                // buttons below must work without a crash or error line.
                device.WaitFor("toast: Controller could not be found");
                device.Run("tap Button_LightsOff_Alarm");
                device.Run("tap button2");
                device.WaitFor("media: stop");
                Assert.DoesNotContain(device.Lines, o => o.StartsWith("crash:") || o.StartsWith("error:"));
            }
        }
    }
}
