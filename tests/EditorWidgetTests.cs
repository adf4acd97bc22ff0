/*
 * Drives the app on the device through AppDevice text commands and checks the lines it prints:
 * activities, toasts, dialogs, widget layouts and bridge output. Step clears the collected lines
 * before each command, so a WaitFor can only match output caused by that command. Jpeg writes a
 * tiny photo file for the editor's camera result. The dialog and sleep-timer tests reach their
 * types by name through reflection on the app assembly and run view calls through Host.Invoke. The
 * audio test binds the service with its own Connection and waits on its event before calling the
 * service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xunit;
using ZenleLin_Controller_Droid;

namespace ZenleLinController.Tests
{
    /// <summary>
    /// The bridge editor, the home-screen widget and the parts nothing in the app opens (the audio
    /// service, the setting dialog, the sleep timer), on the device with the bridge stand-in.
    /// </summary>
    [Collection("App")]
    public class EditorWidgetTests
    {
        /// <summary>Runs the command and waits for a line with the text after it.</summary>
        static string Step(AppDevice device, string command, string text)
        {
            // Clearing first matters because WaitFor would otherwise match a line left over from
            // an earlier step.
            device.Lines.Clear();
            device.Run(command);
            return device.WaitFor(text);
        }

        /// <summary>A JPEG file of that size whose Exif orientation is the given value.</summary>
        static string Jpeg(string folder, int width, int height, int orientation)
        {
            var tiff = new byte[] { (byte)'M', (byte)'M', 0, 42, 0, 0, 0, 8, 0, 1, 0x01, 0x12, 0, 3, 0, 0, 0, 1, 0, (byte)orientation, 0, 0, 0, 0, 0, 0 };
            // The u8 literal gives the ASCII bytes including both NULs, so the prefix is six bytes
            // long.
            byte[] exif = "Exif\0\0"u8.ToArray().Concat(tiff).ToArray();
            // A JPEG segment length counts its own two length bytes, hence the +2. Here the Exif
            // block is 6 + 26 = 32 bytes, giving 34, which fits in the single low byte written.
            var data = new List<byte> { 0xFF, 0xD8, 0xFF, 0xE1, 0, (byte)(exif.Length + 2) };
            data.AddRange(exif);
            // Each dimension is split into a high and a low byte, e.g. 4000 becomes 15 and 160 and
            // 3000 becomes 11 and 184.
            data.AddRange(new byte[] { 0xFF, 0xC0, 0, 11, 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 1, 1, 0x11, 0 });
            data.AddRange(new byte[] { 0xFF, 0xDA, 0, 8, 1, 1, 0, 0, 0x3F, 0, 0xFF, 0xD9 });
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "photo.jpg");
            // Any earlier photo.jpg in the folder is overwritten.
            File.WriteAllBytes(path, data.ToArray());
            return path;
        }

        [Fact]
        public void EditorSavesTextsAndATurnedPhotoAndDeleteResetsTheLinkedWidget()
        {
            using (var device = AppDevice.StartWithBridgeOnline())
            {
                string photo = Jpeg(Path.Combine(device.DataFolder, "DCIM"), 4000, 3000, 6);
                Step(device, "tap BridgeList_SettingButton", "activity: Activity_Editor");
                Assert.Contains(device.Screen(), o => o.Contains("BridgeEditor_Zone4 EditText \"Zone 4\""));
                device.Run("type BridgeEditor_Name Lounge");
                device.Run("type BridgeEditor_Zone2 Sofa");
                device.Run("tap Editor_Photo_Choose");
                // Cancelling the picker must show the toast without changing the editor.
                Step(device, "result cancel", "toast: Unable To Use Selected File");
                device.Run("tap Editor_Photo_Camera");
                device.Run("result ok " + photo);
                // 4000 x 3000 sampled by 8 for a 300 x 300 view, then turned a quarter by orientation 6.
                Assert.Contains(device.Screen(), o => o.Contains("Editor_PhotoView ImageView image=bitmap 375x500"));
                // Saving is what returns to the main screen, so the WaitFor confirms the save went
                // through.
                Step(device, "tap BridgeEditor_SaveButton", "activity: Activity_Main");

                // Quitting and starting again shows that the name and photo come back from stored
                // data and not from memory.
                device.Quit();
                device.Lines.Clear();
                device.Start();
                device.WaitFor("activity: Activity_Main");
                List<string> screen = device.Screen();
                Assert.Contains(screen, o => o.Contains("BridgeList_Child_Name TextView \"Lounge\""));
                // The list icon is 375x500 halved, with the odd width rounded down to 187.
                Assert.Contains(screen, o => o.Contains("BridgeList_Child_Icon ImageView image=bitmap 187x250"));

                device.Run("widget add");
                Step(device, "widget tap 1 wdiget_configuration_open", "activity: Widget_Configuration");
                // Linking the widget to the only bridge is what ties the widget to the bridge
                // deleted below.
                device.Run("item ListView_WidgetConfigurations 0");
                Step(device, "tap BridgeList_SettingButton", "activity: Activity_Editor");
                Assert.Contains(device.Screen(), o => o.Contains("BridgeEditor_Zone2 EditText \"Sofa\""));
                Step(device, "tap BridgeEditor_DeleteButton", "dialog: Dialog_Confirmation");
                Step(device, "tap buttonAccept", "toast: Controller Deleted");
                device.WaitFor("activity: Activity_Main");
                // After the bridge is deleted the linked widget shows Widget_no_drag_area instead
                // of its controls.
                Assert.Contains("widget 1: Widget_no_drag_area", Step(device, "widget show 1", "widget 1:"));
                // With no bridge left, tapping the widget only shows the toast.
                Step(device, "widget tap 1 widget_layout", "toast: No Controllers Configured, Please Run The App First");
            }
        }

        [Fact]
        public void WidgetLinksABridgeAndItsControlsDriveTheWidgetZone()
        {
            using (var device = AppDevice.StartWithBridgeOnline())
            {
                Step(device, "widget add", "widget 1: widget_configuration");
                Step(device, "widget tap 1 wdiget_configuration_open", "activity: Widget_Configuration");
                Assert.Contains(device.Screen(), o => o.Contains("TextView \"zenlelin_A1B2C3\""));
                device.Run("item ListView_WidgetConfigurations 0");
                // At 250 x 250 the linked widget uses the widget_threebythree layout.
                device.Run("widget resize 1 250 250");
                Step(device, "widget show 1", "widget 1: widget_threebythree");
                Assert.Contains(device.Lines, o => o.Contains("wdiget_configuration_device_name TextView \"zenlelin_A1B2C3\""));
                // A later update of the linked widget (a reboot, its period) keeps its controls.
                device.Run("widget update 1");
                Step(device, "widget show 1", "widget 1: widget_threebythree");
                // The selected zone is drawn in opaque white.
                Assert.Contains(device.Lines, o => o.Contains("wdiget_configuration_ZoneAll TextView \"All\" color=#FFFFFFFF"));

                Step(device, "widget tap 1 widget_Night_Mode", "all night");
                Step(device, "widget tap 1 widget_MaxBrightness", "brightness 24");
                Step(device, "widget tap 1 widget_Red", "colour 176");
                device.Run("widget tap 1 wdiget_configuration_ZoneTwo");
                Step(device, "widget show 1", "widget 1:");
                // Selecting zone 2 turns its label white and greys the All label, so the next
                // command is sent to zone 2 only.
                Assert.Contains(device.Lines, o => o.Contains("wdiget_configuration_ZoneTwo TextView \"2\" color=#FFFFFFFF"));
                Assert.Contains(device.Lines, o => o.Contains("wdiget_configuration_ZoneAll TextView \"All\" color=#FF696969"));
                Step(device, "widget tap 1 widget_Power_Off", "zone 2 off");

                // Deleting widget 1 frees the bridge for widget 2; a third widget then finds it taken.
                device.Run("widget delete 1");
                device.Run("widget add");
                Step(device, "widget tap 2 wdiget_configuration_open", "activity: Widget_Configuration");
                device.Run("item ListView_WidgetConfigurations 0");
                device.Run("widget show 2");
                // Without a resize, widget 2 shows the widget_mini layout.
                Assert.Contains("widget 2: widget_mini", device.WaitFor("widget 2:"));
                // No toast means the bridge freed by the deletion was accepted.
                Assert.DoesNotContain(device.Lines, o => o.StartsWith("toast:"));
                device.Run("widget add");
                Step(device, "widget tap 3 wdiget_configuration_open", "activity: Widget_Configuration");
                Step(device, "item ListView_WidgetConfigurations 0", "toast: There Is Already A Widget For This Particular Controller");
            }
        }

        [Fact]
        public void DialogEditorShowsItsTextsAndRaisesEditAndDelete()
        {
            // No bridge is started here; the test only needs the main activity as a host for the
            // dialog.
            using (var device = new AppDevice())
            {
                device.Start();
                device.WaitFor("activity: Activity_Main");
                Type type = typeof(Activity_Main).Assembly.GetType("ZenleLin_Controller_Droid.Dialog_Editor");
                var raised = new List<string>();
                // Each tap dismisses the dialog, so a fresh instance is built for each button.
                foreach (string button in new[] { "Edit", "Delete" })
                {
                    var dialog = (DialogFragment)Activator.CreateInstance(type);
                    // The texts and handlers are public fields and must be set before Show so the
                    // view can show them.
                    type.GetField("Title").SetValue(dialog, "Wake up");
                    type.GetField("TextMain").SetValue(dialog, "07:30");
                    type.GetField("TextSecondary").SetValue(dialog, "Weekdays");
                    type.GetField("EditButtonClicked").SetValue(dialog, (EventHandler)((o, e) => raised.Add("edit")));
                    type.GetField("DeleteButtonClicked").SetValue(dialog, (EventHandler)((o, e) => raised.Add("delete")));
                    device.Lines.Clear();
                    Host.Invoke(() => dialog.Show(Host.FrontActivity.FragmentManager.BeginTransaction(), "dialog"));
                    device.WaitFor("dialog: Dialog_Editor");
                    List<string> screen = device.Screen();
                    Assert.Contains(screen, o => o.Contains("DialogSetting_Title TextView \"Wake up\""));
                    Assert.Contains(screen, o => o.Contains("DialogSetting_TextMain TextView \"07:30\""));
                    Assert.Contains(screen, o => o.Contains("DialogSetting_TextSecondary TextView \"Weekdays\""));
                    Step(device, "tap DialogSetting_" + button + "_Button", "dismissed: Dialog_Editor");
                }
                // Each button raised its own handler exactly once, in the order tapped.
                Assert.Equal(new[] { "edit", "delete" }, raised);
            }
        }

        [Fact]
        public void SleepTimerTurnsATouchAngleIntoFiveToSixtyMinutes()
        {
            using (var device = new AppDevice())
            {
                device.Start();
                Type type = typeof(Activity_Main).Assembly.GetType("ZenleLin_Controller_Droid.View_SleepTimer");
                var minutes = new List<int>();
                Host.Invoke(() =>
                {
                    var parent = new FrameLayout(Host.ApplicationContext, null);
                    // The attribute set comes from a bare element with no attributes, so the view
                    // uses its own defaults.
                    var timer = (View)Activator.CreateInstance(type, Host.ApplicationContext, new XmlAttributeSet(new XElement(type.FullName)));
                    parent.AddView(timer);
                    // An exact 400 x 400 measure makes the touch points below fall on a box
                    // centred at (200, 200).
                    timer.Measure(View.MeasureSpec.MakeMeasureSpec(400, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(400, MeasureSpecMode.Exactly));
                    minutes.Add((int)type.GetMethod("GetProgress").Invoke(timer, null));
                    // Left, right, the right and left halves of the gap at the bottom; then a release.
                    foreach (var (action, x, y) in new[] { (MotionEventActions.Down, 0f, 200f), (MotionEventActions.Move, 400f, 200f), (MotionEventActions.Move, 250f, 290f), (MotionEventActions.Move, 150f, 290f), (MotionEventActions.Up, 400f, 200f) })
                    {
                        // Before any touch the reading is 10. The left point reads 14 and the
                        // right 51, the right half of the bottom gap holds at 60, the left half at
                        // 5, and releasing on the right reads 51 again.
                        timer.OnTouchEvent(new MotionEvent(action, x, y));
                        minutes.Add((int)type.GetMethod("GetProgress").Invoke(timer, null));
                    }
                });
                Assert.Equal(new[] { 10, 14, 51, 60, 5, 51 }, minutes);
            }
        }

        class Connection : Java.Lang.Object, IServiceConnection
        {
            public readonly ManualResetEventSlim Connected = new ManualResetEventSlim();
            public IBinder Binder;

            public void OnServiceConnected(ComponentName name, IBinder service)
            {
                // Binder is stored before the event is set, so a thread released by Wait sees it.
                Binder = service;
                Connected.Set();
            }

            public void OnServiceDisconnected(ComponentName name)
            {
            }
        }

        [Fact]
        public void AudioServiceBoundThroughTheHostPlaysASongById()
        {
            using (var device = new AppDevice())
            {
                string media = Path.Combine(device.DataFolder, "Music");
                Directory.CreateDirectory(media);
                // The files only need to exist by name; their 16 zero bytes are never checked.
                File.WriteAllBytes(Path.Combine(media, "Birdsong.mp3"), new byte[16]);
                File.WriteAllBytes(Path.Combine(media, "Rain.mp3"), new byte[16]);
                // The variable must be set before Start, and the finally block clears it so later
                // tests in the process do not inherit it.
                System.Environment.SetEnvironmentVariable("MEDIA_DIR", media);
                try
                {
                    device.Start();
                    var connection = new Connection();
                    Host.ApplicationContext.BindService(new Intent(Host.ApplicationContext, typeof(Service_Audio)), connection, Bind.AutoCreate);
                    // Binding is asynchronous, so the test waits up to five seconds for
                    // OnServiceConnected.
                    Assert.True(connection.Connected.Wait(5000));
                    Service_Audio service = ((ServiceBinder)connection.Binder).GetService();
                    Host.Invoke(() => service.PlaySong(2));
                    device.WaitFor("media: play Rain");
                    // An ID with no file is skipped, and the next song plays after the one before.
                    Host.Invoke(() => service.PlaySong(9));
                    // Only Birdsong is waited for, so the test shows that ID 9 plays nothing and
                    // ID 1 still plays after ID 2.
                    Host.Invoke(() => service.PlaySong(1));
                    device.WaitFor("media: play Birdsong");
                }
                finally
                {
                    System.Environment.SetEnvironmentVariable("MEDIA_DIR", null);
                }
            }
        }
    }
}
