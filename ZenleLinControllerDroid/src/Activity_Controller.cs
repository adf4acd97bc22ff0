/*
 * Drives the remote-control screen for one bridge, which is picked by an index in the launching
 * intent. OnCreate resolves the bridge and wires every button, seek bar and wheel to
 * Coms.SetCommand or CustomModes.SetMode calls aimed at Globals.LastZoneSelected. Three tabs share
 * one layout, and ChangeSelectedTab swaps their visibility. ShowView and HideView run the slide
 * animations from thread-pool work items and return to the UI thread through RunOnUiThread. The
 * alarm tab lists this bridge's alarms; toggling, editing, adding and deleting go through
 * Globals.ListOfAlarms, are saved, are scheduled or cancelled as broadcasts, and end with
 * SetAlarmAdapter rebuilding the list. Communication starts in OnResume and stops in OnPause,
 * which also saves the bridges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Provider;
using Java.Util;
using Android.Graphics;
using Java.Lang;
using Android.Content.PM;

using Mi_LightPCL;
using CommandType = Mi_LightPCL.Command.CommandType;


namespace ZenleLin_Controller_Droid
{
    /// <summary>
    /// The activity is locked to portrait, so rotating the device does not recreate it, and the
    /// view fields set in OnCreate stay in place.
    /// </summary>
    [Activity(
        Theme = "@style/Theme.BridgeController",
        ScreenOrientation = ScreenOrientation.Portrait)]


    public class Activity_Controller : Android.App.Activity, View_CurvedSeekbar.OnCurvedSeekBarChangeListener, View_ButtonWheel.OnButtonWheelChangeListener
    {
        /// <summary>
        /// Both curved seek bars report to this activity. The listener methods tell them apart only
        /// by comparing against BrightnessSeekBar, so any other bar is treated as the colour bar.
        /// </summary>
        public View_CurvedSeekbar BrightnessSeekBar { get; private set; }
        public View_CurvedSeekbar ColourSeekBar { get; private set; }
        public View_ButtonWheel buttonWheel { get; private set; }

        /// <summary>
        /// These fields are static, so every instance of this activity shares the index and bridge.
        /// OnCreate overwrites both each time it runs, and CustomModes is handed the same index.
        /// </summary>
        static int BridgeIndexSelected;
        static Bridge BridgeSelected;

        public ImageButton WhiteButton;

        /// <summary>
        /// The zone buttons map one to one onto ZoneID values. ChangeSelectedZone gives exactly one
        /// of these five buttons the selected background.
        /// </summary>
        public Button ZoneButtonAll, ZoneButton1, ZoneButton2, ZoneButton3, ZoneButton4;

        public Button RemoteTabButton, AlarmTabButton, ModeTabButton, AddAlarmButton;

        /// <summary>
        /// ShowView and HideView set the visibility, enabled state and clickable state of these
        /// containers together.
        /// </summary>
        public LinearLayout ZoneSelector, TabController, ModeRow1, ModeRow2, ModeRow3;

        public ListView AlarmList;

        /// <summary>
        /// The field starts as Remote, the first enum value, so the screen opens on the remote tab.
        /// A tap on the remote tab button before any other tab is chosen is ignored by
        /// ChangeSelectedTab.
        /// </summary>
        public Tabs CurrentTab;
        public enum Tabs { Remote, Alarm, Mode }


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A missing extra yields index 0. The lookup below can return null, and the next block
            // handles that case.
            BridgeIndexSelected = Intent.GetIntExtra("BridgeIndexSelected", 0);
            BridgeSelected = Globals.ListOfBridges.GetBridgeFromIndex(BridgeIndexSelected);

            // The rest of OnCreate dereferences BridgeSelected, so this branch must return before
            // any view setup. Returning without SetContentView leaves every view field null, so the
            // screen is finished.
            if (BridgeSelected == null)
            {
                //its returning null thus it doesnt exist. Or something went wrong
                Coms.StopComs();

                Intent intent = new Intent(this, typeof(Activity_Main));
                StartActivity(intent);
                Finish();
                return;
            }


            // Start with all zones selected
            Globals.LastZoneSelected = ZoneID.All;

            // Reference Objects
            SetContentView(Resource.Layout.Activity_Controller);
            FindViewById<TextView>(Resource.Id.ActivityControllerTitle).Text = BridgeSelected.Name;

            TabController = FindViewById<LinearLayout>(Resource.Id.TabController);
            RemoteTabButton = FindViewById<Button>(Resource.Id.ButtonRemote);
            // Each tab button routes to ChangeSelectedTab, which ignores a tap on the tab that is
            // already showing.
            RemoteTabButton.Click += (o, e) => { ChangeSelectedTab(Tabs.Remote); };
            AlarmTabButton = FindViewById<Button>(Resource.Id.ButtonAlarm);
            AlarmTabButton.Click += (o, e) => { ChangeSelectedTab(Tabs.Alarm); };
            ModeTabButton = FindViewById<Button>(Resource.Id.ButtonMode);
            ModeTabButton.Click += (o, e) => { ChangeSelectedTab(Tabs.Mode); };

            WhiteButton = FindViewById<ImageButton>(Resource.Id.whiteButton);
            // The lambda reads Globals.LastZoneSelected when it runs, so the white command goes to
            // the zone selected at click time, not at wiring time. It always carries a value of 0.
            WhiteButton.Click += (o, e) => { Coms.SetCommand(CommandType.White, 0, Globals.LastZoneSelected); };

            ColourSeekBar = FindViewById<View_CurvedSeekbar>(Resource.Id.ColourSeekBar);
            // The activity itself is the listener, so changes arrive in onProgressChanged,
            // onStartTrackingTouch and onStopTrackingTouch below.
            ColourSeekBar.setOnSeekArcChangeListener(this);

            BrightnessSeekBar = FindViewById<View_CurvedSeekbar>(Resource.Id.BrightnessSeekBar);
            BrightnessSeekBar.setOnSeekArcChangeListener(this);

            buttonWheel = FindViewById<View_ButtonWheel>(Resource.Id.buttonWheel);
            // Presses on the wheel arrive in OnButtonClick, which maps each button to one command.
            buttonWheel.setOnButtonWheelChangeListener(this);

            ZoneSelector = FindViewById<LinearLayout>(Resource.Id.ZoneSelector);

            ZoneButtonAll = FindViewById<Button>(Resource.Id.ZoneButtonAll);
            ZoneButtonAll.Click += (o, e) => { ChangeSelectedZone(ZoneID.All); };
            ZoneButton1 = FindViewById<Button>(Resource.Id.ZoneButton1);
            ZoneButton1.Click += (o, e) => { ChangeSelectedZone(ZoneID.One); };
            ZoneButton2 = FindViewById<Button>(Resource.Id.ZoneButton2);
            ZoneButton2.Click += (o, e) => { ChangeSelectedZone(ZoneID.Two); };
            ZoneButton3 = FindViewById<Button>(Resource.Id.ZoneButton3);
            ZoneButton3.Click += (o, e) => { ChangeSelectedZone(ZoneID.Three); };
            ZoneButton4 = FindViewById<Button>(Resource.Id.ZoneButton4);
            ZoneButton4.Click += (o, e) => { ChangeSelectedZone(ZoneID.Four); };

            // When ZoneNames is present it must hold at least four entries, because indexes 0 to 3
            // are read. When it is null, the buttons keep the text set in the layout.
            if (BridgeSelected.ZoneNames != null)
            { 
                ZoneButton1.Text = BridgeSelected.ZoneNames[0];
                ZoneButton2.Text = BridgeSelected.ZoneNames[1];
                ZoneButton3.Text = BridgeSelected.ZoneNames[2];
                ZoneButton4.Text = BridgeSelected.ZoneNames[3];
            }

            // Set Macro Buttons
            CustomModes.BridgeIndexSelected = BridgeIndexSelected;

            // Each mode button queues CustomModes.SetMode on the thread pool, so the click handler
            // returns at once and the mode call runs off the UI thread.
            // CustomModes.BridgeIndexSelected is assigned just above, before any of these handlers
            // can fire.
            FindViewById<ImageButton>(Resource.Id.rainbowWheelButton).Click += delegate
            { ThreadPool.QueueUserWorkItem(new WaitCallback((object SetMode) => CustomModes.SetMode(Modes.Mode.Rainbow))); };
            FindViewById<ImageButton>(Resource.Id.rainbowFadeButton).Click += delegate
            { ThreadPool.QueueUserWorkItem(new WaitCallback((object SetMode) => CustomModes.SetMode(Modes.Mode.WhiteFlash))); };
            FindViewById<ImageButton>(Resource.Id.pulseGreenButton).Click += delegate
            { ThreadPool.QueueUserWorkItem(new WaitCallback((object SetMode) => CustomModes.SetMode(Modes.Mode.ColourPulse))); };
            FindViewById<ImageButton>(Resource.Id.pulseBlueButton).Click += delegate
            { ThreadPool.QueueUserWorkItem(new WaitCallback((object SetMode) => CustomModes.SetMode(Modes.Mode.ColourShift))); };
            FindViewById<ImageButton>(Resource.Id.pulseRedButton).Click += delegate
            { ThreadPool.QueueUserWorkItem(new WaitCallback((object SetMode) => CustomModes.SetMode(Modes.Mode.ColourBlink))); };
            FindViewById<ImageButton>(Resource.Id.pulseYellowButton).Click += delegate
            { ThreadPool.QueueUserWorkItem(new WaitCallback((object SetMode) => CustomModes.SetMode(Modes.Mode.RedFlash))); };
            FindViewById<ImageButton>(Resource.Id.pulsePinkButton).Click += delegate
            { ThreadPool.QueueUserWorkItem(new WaitCallback((object SetMode) => CustomModes.SetMode(Modes.Mode.GreenFlash))); };
            FindViewById<ImageButton>(Resource.Id.pulsePurpleButton).Click += delegate
            { ThreadPool.QueueUserWorkItem(new WaitCallback((object SetMode) => CustomModes.SetMode(Modes.Mode.BlueFlash))); };
            FindViewById<ImageButton>(Resource.Id.pulseCyanButton).Click += delegate
            { ThreadPool.QueueUserWorkItem(new WaitCallback((object SetMode) => CustomModes.SetMode(Modes.Mode.Disco))); };

            ModeRow1 = FindViewById<LinearLayout>(Resource.Id.ModeRow1);
            ModeRow2 = FindViewById<LinearLayout>(Resource.Id.ModeRow2);
            ModeRow3 = FindViewById<LinearLayout>(Resource.Id.ModeRow3);

            AddAlarmButton = FindViewById<Button>(Resource.Id.AddAlarmButton);
            // AddAlarm is queued on the thread pool. The list refresh it triggers still reaches
            // the UI thread, because SetAlarmAdapter wraps its work in RunOnUiThread.
            AddAlarmButton.Click += delegate { ThreadPool.QueueUserWorkItem(new WaitCallback((object Alarm) => AddAlarm())); };

            AlarmList = FindViewById<ListView>(Resource.Id.AlarmList);
            // The adapter is set once here, so the list is filled before the alarm tab is first
            // opened. ChangeSelectedTab reloads the alarms and rebuilds the adapter each time that
            // tab is shown.
            SetAlarmAdapter();
            // Tapping a row toggles that alarm on or off. Editing and deleting come from the
            // adapter's own button events, which are wired in SetAlarmAdapter.
            AlarmList.ItemClick += AlarmList_Click;

            // The opening animations run as three independent work items, so the tab bar, the zone
            // selector and the remote controls animate in at about the same time rather than one
            // after another.
            ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await ShowView(TabController, true)));
            ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await ShowView(ZoneSelector, false)));
            ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await PlayRemoteAnimations()));
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Coms is started with the static index on a pool thread, so the UI thread does not
            // wait on it. OnPause stops it, which pairs every start with a stop across the
            // foreground lifetime.
            ThreadPool.QueueUserWorkItem(new WaitCallback((object o) => Coms.StartComs(BridgeIndexSelected)));
        }

        protected override void OnPause()
        {
            base.OnPause();

            // On every pause, communication is stopped and the bridges are saved, so stored bridge
            // data matches the state at the moment the screen left the foreground.
            Coms.StopComs();
            Globals_Android.SaveBridges(this);
        }

        // Curved Seek Bar Event Listeners
        public void onProgressChanged(View_CurvedSeekbar seekBar, int progress, bool fromUser)
        {
            // Every progress change sends a command right away. A drag therefore produces a run of
            // Brightness or Colour commands, each carrying the raw progress value for the selected
            // zone.
            if (seekBar == BrightnessSeekBar)
            {
                Coms.SetCommand(CommandType.Brightness, progress, Globals.LastZoneSelected);
            }
            else
            {
                Coms.SetCommand(CommandType.Colour, progress, Globals.LastZoneSelected);
            }
        }

        public void onStartTrackingTouch(View_CurvedSeekbar seekBar)
        {
            // When a drag starts on either bar, the selected zone is powered on through the
            // bridge's own zone list rather than through Coms.
            BridgeSelected.Zones.PowerOn(Globals.LastZoneSelected);
        }

        /// <summary>
        /// On release, the final progress value is sent once more, using the same command choice as
        /// onProgressChanged.
        /// </summary>
        public void onStopTrackingTouch(View_CurvedSeekbar seekBar, int progress, bool fromUser)
        {
            if (seekBar == BrightnessSeekBar)
            {
                Coms.SetCommand(CommandType.Brightness, progress, Globals.LastZoneSelected);
            }
            else
            {
                Coms.SetCommand(CommandType.Colour, progress, Globals.LastZoneSelected);
            }
        }


        /// <summary>
        /// Stores the zone that every later command targets and marks its button. Each case writes
        /// the same five backgrounds, with a different button selected. A value outside the five
        /// listed cases leaves both the stored zone and the buttons unchanged.
        /// </summary>
        public void ChangeSelectedZone(ZoneID zoneSelected)
        {        
            switch (zoneSelected)
            {
                case ZoneID.All:
                    Globals.LastZoneSelected = ZoneID.All;

                    ZoneButtonAll.SetBackgroundResource(Resource.Drawable.zone_borders_selected);
                    ZoneButton1.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton2.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton3.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton4.SetBackgroundResource(Resource.Drawable.zone_borders);
                    break;
                case ZoneID.One:
                    Globals.LastZoneSelected = ZoneID.One;

                    ZoneButtonAll.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton1.SetBackgroundResource(Resource.Drawable.zone_borders_selected);
                    ZoneButton2.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton3.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton4.SetBackgroundResource(Resource.Drawable.zone_borders);
                    break;
                case ZoneID.Two:
                    Globals.LastZoneSelected = ZoneID.Two;

                    ZoneButtonAll.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton1.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton2.SetBackgroundResource(Resource.Drawable.zone_borders_selected);
                    ZoneButton3.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton4.SetBackgroundResource(Resource.Drawable.zone_borders);
                    break;
                case ZoneID.Three:
                    Globals.LastZoneSelected = ZoneID.Three;

                    ZoneButtonAll.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton1.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton2.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton3.SetBackgroundResource(Resource.Drawable.zone_borders_selected);
                    ZoneButton4.SetBackgroundResource(Resource.Drawable.zone_borders);
                    break;
                case ZoneID.Four:
                    Globals.LastZoneSelected = ZoneID.Four;

                    ZoneButtonAll.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton1.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton2.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton3.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ZoneButton4.SetBackgroundResource(Resource.Drawable.zone_borders_selected);
                    break;
            }
        }

        /// <summary>Changes the selected tab</summary>
        /// <param name="tabSelected">The tab to select/show</param>
        public void ChangeSelectedTab(Tabs tabSelected)
        {
            // Returning early on the current tab keeps a repeat tap from replaying the animations
            // or reloading the alarms.
            if (CurrentTab == tabSelected) return;

            switch (tabSelected)
            {
                case Tabs.Remote:
                    // Of the tabs, only Alarm hides the zone selector, so leaving it for Remote
                    // slides the selector back in. Leaving Mode only needs its three rows slid
                    // out.
                    if (CurrentTab == Tabs.Alarm)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(AddAlarmButton, false)));
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(AlarmList, true)));
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await ShowView(ZoneSelector, false)));
                    }
                    else if (CurrentTab == Tabs.Mode)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(ModeRow1, true)));
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(ModeRow2, true)));
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(ModeRow3, true)));
                    }


                    // The remote controls are not made visible directly here. PlayRemoteAnimations
                    // sets them Visible again after their entry animation, which undoes the Gone
                    // set by the other tabs.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await PlayRemoteAnimations()));

                    CurrentTab = Tabs.Remote;

                    // The three tab containers switch visibility immediately, while the queued
                    // animations run on their own threads.
                    FindViewById<RelativeLayout>(Resource.Id.RemoteTab).Visibility = ViewStates.Visible;
                    FindViewById<LinearLayout>(Resource.Id.AlarmTab).Visibility = ViewStates.Gone;
                    FindViewById<LinearLayout>(Resource.Id.ModeTab).Visibility = ViewStates.Gone;

                    RemoteTabButton.SetBackgroundResource(Resource.Drawable.zone_borders_selected);
                    AlarmTabButton.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ModeTabButton.SetBackgroundResource(Resource.Drawable.zone_borders);
                    break;
                case Tabs.Alarm:
                    // Coming from Remote, the only things to remove are the remote controls, which
                    // are hidden directly below. Coming from Mode, the three rows slide out first.
                    if (CurrentTab == Tabs.Mode)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(ModeRow1, true)));
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(ModeRow2, true)));
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(ModeRow3, true)));
                    }

                    ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await ShowView(AddAlarmButton, false)));
                    ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await ShowView(AlarmList, true)));
                    // The zone selector is hidden on this tab; each alarm gets its zones from the
                    // alarm dialog.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(ZoneSelector, false)));

                    CurrentTab = Tabs.Alarm;

                    FindViewById<RelativeLayout>(Resource.Id.RemoteTab).Visibility = ViewStates.Gone;
                    FindViewById<LinearLayout>(Resource.Id.AlarmTab).Visibility = ViewStates.Visible;
                    FindViewById<LinearLayout>(Resource.Id.ModeTab).Visibility = ViewStates.Gone;
                    // The remote controls disappear at once, with no exit animation.
                    ColourSeekBar.Visibility = ViewStates.Gone;
                    BrightnessSeekBar.Visibility = ViewStates.Gone;
                    buttonWheel.Visibility = ViewStates.Gone;
                    WhiteButton.Visibility = ViewStates.Gone;

                    RemoteTabButton.SetBackgroundResource(Resource.Drawable.zone_borders);
                    AlarmTabButton.SetBackgroundResource(Resource.Drawable.zone_borders_selected);
                    ModeTabButton.SetBackgroundResource(Resource.Drawable.zone_borders);

                    // Each time the tab opens, the alarms are reloaded from storage and the list
                    // is rebuilt from the fresh Globals.ListOfAlarms.
                    Globals_Android.LoadAlarms(this);
                    SetAlarmAdapter();
                    
                    break;
                case Tabs.Mode:
                    // Mode keeps the zone selector visible, so the selector is slid back in only
                    // when coming from Alarm, the one tab that hid it.
                    if (CurrentTab == Tabs.Alarm)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(AddAlarmButton, false)));
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await HideView(AlarmList, true)));
                        ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await ShowView(ZoneSelector, false)));
                    }

                    ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await ShowView(ModeRow1, true)));
                    ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await ShowView(ModeRow2, true)));
                    ThreadPool.QueueUserWorkItem(new WaitCallback(async (object PlayAnimations) => await ShowView(ModeRow3, true)));

                    CurrentTab = Tabs.Mode;

                    FindViewById<RelativeLayout>(Resource.Id.RemoteTab).Visibility = ViewStates.Gone;
                    FindViewById<LinearLayout>(Resource.Id.AlarmTab).Visibility = ViewStates.Gone;
                    FindViewById<LinearLayout>(Resource.Id.ModeTab).Visibility = ViewStates.Visible;
                    ColourSeekBar.Visibility = ViewStates.Gone;
                    BrightnessSeekBar.Visibility = ViewStates.Gone;
                    buttonWheel.Visibility = ViewStates.Gone;
                    WhiteButton.Visibility = ViewStates.Gone;

                    RemoteTabButton.SetBackgroundResource(Resource.Drawable.zone_borders);
                    AlarmTabButton.SetBackgroundResource(Resource.Drawable.zone_borders);
                    ModeTabButton.SetBackgroundResource(Resource.Drawable.zone_borders_selected);
                    break;
            }
        }

        /// <summary>
        /// Maps each wheel button to one command type, always with value 0 and the currently
        /// selected zone. A button value not listed here sends nothing.
        /// </summary>
        public void OnButtonClick(View_ButtonWheel buttonWheel, View_ButtonWheel.ButtonSelected buttonSelected)
        {
            switch (buttonSelected)
            {
                case View_ButtonWheel.ButtonSelected.offButton:
                    Coms.SetCommand(CommandType.Off, 0, Globals.LastZoneSelected);
                    break;
                case View_ButtonWheel.ButtonSelected.speedUpButton:
                    Coms.SetCommand(CommandType.ModeFaster, 0, Globals.LastZoneSelected);
                    break;
                case View_ButtonWheel.ButtonSelected.modeButton:
                    Coms.SetCommand(CommandType.Mode, 0, Globals.LastZoneSelected);
                    break;
                case View_ButtonWheel.ButtonSelected.slowDownButton:
                    Coms.SetCommand(CommandType.ModeSlower, 0, Globals.LastZoneSelected);
                    break;
                case View_ButtonWheel.ButtonSelected.onButton:
                    Coms.SetCommand(CommandType.On, 0, Globals.LastZoneSelected);
                    break;
                case View_ButtonWheel.ButtonSelected.nightLightButton:
                    Coms.SetCommand(CommandType.NightLight, 0, Globals.LastZoneSelected);
                    break;
            }
        }

        /// <summary>
        /// Fades the four remote controls in. The animations are loaded on the calling thread.
        /// Then, on the UI thread, each control is set to alpha 0 and its animation is started.
        /// After 200 ms the controls get full alpha and become Visible, which also brings them back
        /// after the alarm or mode tab set them Gone. Every caller queues this method on the thread
        /// pool, so the 200 ms wait does not block the UI thread.
        /// </summary>
        public async Task PlayRemoteAnimations()
        {
            Animation ColourSeekbarAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.colour_seek_bar_animation);
            Animation BrightnessSeekbarAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.brightness_seek_bar_animation);
            Animation ButtonWheelAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.button_wheel_animation);
            Animation ButtonWhiteAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.button_white_animation);

            RunOnUiThread(() =>
            {
                ColourSeekBar.Alpha = 0;
                BrightnessSeekBar.Alpha = 0;
                buttonWheel.Alpha = 0;
                WhiteButton.Alpha = 0;

                ColourSeekBar.StartAnimation(ColourSeekbarAnimation);
                BrightnessSeekBar.StartAnimation(BrightnessSeekbarAnimation);
                buttonWheel.StartAnimation(ButtonWheelAnimation);
                WhiteButton.StartAnimation(ButtonWhiteAnimation);
            });

            await Task.Delay(200);

            RunOnUiThread(() =>
            {
                ColourSeekBar.Alpha = 1;
                BrightnessSeekBar.Alpha = 1;
                buttonWheel.Alpha = 1;
                WhiteButton.Alpha = 1;

                ColourSeekBar.Visibility = ViewStates.Visible;
                BrightnessSeekBar.Visibility = ViewStates.Visible;
                buttonWheel.Visibility = ViewStates.Visible;
                WhiteButton.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>Slides the selected view in at the top or bottom of the controller screen</summary>
        /// <param name="ViewPassed">The view to show</param>
        /// <param name="Top">Is the view coming in at the top if not at the bottom</param>
        /// <returns></returns>
        public async Task ShowView(View ViewPassed, bool Top)
        {
            Animation Anim = AnimationUtils.LoadAnimation(this, (Top) ? Resource.Animation.slide_in_animation_top : Resource.Animation.slide_in_animation_bottom);

            RunOnUiThread(() =>
            {
                // The view gets zero alpha, then Visible, then the slide. Its own alpha is
                // restored only after the wait below.
                ViewPassed.Alpha = 0;
                ViewPassed.Visibility = ViewStates.Visible;
                ViewPassed.StartAnimation(Anim);
            });

            await Task.Delay(300);

            RunOnUiThread(() =>
            {
                // After 300 ms the view gets full alpha and becomes enabled and clickable,
                // reversing what HideView left it with.
                ViewPassed.Alpha = 1;
                ViewPassed.Enabled = true;
                ViewPassed.Clickable = true;
            });
        }

        /// <summary>Slides the selected view out at the top or bottom of the controller screen</summary>
        /// <param name="ViewPassed">The view to hide</param>
        /// <param name="Top">Is the view going out at the top if not at the bottom</param>
        /// <returns></returns>
        public async Task HideView(View ViewPassed, bool Top)
        {
            Animation Anim = AnimationUtils.LoadAnimation(this, (Top) ? Resource.Animation.slide_out_animation_top : Resource.Animation.slide_out_animation_bottom);

            RunOnUiThread(() =>
            {
                // Full alpha at the start means a view that was faded out still shows while it
                // slides away.
                ViewPassed.Alpha = 1;
                ViewPassed.StartAnimation(Anim);
            });

            await Task.Delay(300);

            RunOnUiThread(() =>
            {
                // After the 300 ms wait the view is made Invisible rather than Gone, so it keeps
                // its space in the layout. It is also disabled and made non-clickable, so it takes
                // no taps while hidden.
                ViewPassed.Alpha = 0;
                ViewPassed.Visibility = ViewStates.Invisible;
                ViewPassed.Enabled = false;
                ViewPassed.Clickable = false;
            });
        }


        /// <summary>Enables or disables an alarm</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlarmList_Click(object sender, AdapterView.ItemClickEventArgs e)
        {
            //Toggle on/off
            Alarm selectedAlarm = Globals.ListOfAlarms.AlarmsByBridge(BridgeSelected)[e.Position];
            // Indexing by e.Position works because the adapter was built from the same
            // AlarmsByBridge call, so row order and list order match. Flipping Enabled here
            // decides the branch below: a newly enabled alarm is scheduled, and a disabled one has
            // its broadcast cancelled.
            selectedAlarm.Enabled = !selectedAlarm.Enabled;

            if (selectedAlarm.Enabled)
            { Globals_Android.SetAlarm(selectedAlarm, this, BridgeSelected); }
            else
            { CancelAlarm(selectedAlarm); }

            // Saving and rebuilding after the toggle make both storage and the row display show
            // the new state. Only disabling shows a toast.
            Globals_Android.SaveAlarms(this);
            SetAlarmAdapter();

            if (!selectedAlarm.Enabled)
            { Globals_Android.DisplayToast(this, "Alarm Disabled", ToastLength.Short); }
        }

        /// <summary>Shows a dialog that lets you edit an alarm</summary>
        /// <param name="AlarmPassed">The alarm to edit</param>
        private void EditAlarm(Alarm AlarmPassed)
        {
            // The dialog is filled from the alarm's current days, zones, time, ringtone and mode,
            // so it opens showing the values being edited.
            FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
            Dialog_Alarm AlarmDialog = new Dialog_Alarm();

            AlarmDialog.Title = "Edit Alarm";
            AlarmDialog.DaysSelected = AlarmPassed.Days;
            AlarmDialog.ZonesSelected = AlarmPassed.Zones;
            AlarmDialog.Hour = AlarmPassed.Hour;
            AlarmDialog.Minute = AlarmPassed.Minute;
            Songs listOfSongs = Globals_Android.GetListOfSongs(this);
            AlarmDialog.ListOfSongs = listOfSongs;
            // Ringtone is stored as text and parsed back into a song ID. It must hold a
            // whole-number string, or long.Parse throws before the dialog is shown.
            AlarmDialog.SongID = long.Parse(AlarmPassed.Ringtone);
            AlarmDialog.Mode = AlarmPassed.Mode;

            AlarmDialog.Show(transaction, "dialog fragment");

            // The confirm handler replaces the alarm rather than changing it in place: it cancels
            // and removes the old alarm, then builds a new one and inserts it with AddOrdered.
            AlarmDialog.DialogConfirmed += delegate
            {
                // The enabled state is captured before the old alarm is removed, because the
                // replacement alarm keeps it and is scheduled only if the original was active.
                bool wasEnabled = AlarmPassed.Enabled;
                //delete the old one, and its scheduled broadcast with it
                CancelAlarm(AlarmPassed);
                // After removal, a new Alarm is built from the dialog. The song is taken by the
                // music selector's position in listOfSongs, which was fetched when the dialog
                // opened, and the mode by the mode selector's position in
                // Modes.ListOfModesForAlarm. Both selectors must list their items in those orders.
                Globals.ListOfAlarms.Remove(AlarmPassed);

                //Add the new one
                Alarm NewAlarm = new Alarm(
                    AlarmDialog.Clock.GetHour(),
                    AlarmDialog.Clock.GetMinute(),
                    AlarmDialog.DaysSelected,
                    0,
                    AlarmDialog.ZonesSelected,
                    listOfSongs[AlarmDialog.MusicSelector.SelectedItemPosition].ID.ToString(),
                    Modes.ListOfModesForAlarm[AlarmDialog.ModeSelector.SelectedItemPosition],
                    BridgeSelected,
                    wasEnabled);

                // The new alarm is saved before scheduling. It is scheduled again only if the
                // original alarm was enabled, so an edited disabled alarm stays inactive.
                Globals.ListOfAlarms.AddOrdered(NewAlarm);
                Globals_Android.SaveAlarms(this);

                if (wasEnabled)
                { Globals_Android.SetAlarm(NewAlarm, this, BridgeSelected); }

                SetAlarmAdapter();
            };

            // Cancelling only shows a toast. The stored alarm is left as it was, because removal
            // happens only in the confirm handler.
            AlarmDialog.DialogCancelled += delegate
            { Globals_Android.DisplayToast(this, "Alarm Not Changed", ToastLength.Short); };

            AlarmDialog.DialogInvalidDayCount += delegate
            { Globals_Android.DisplayToast(this, "Please Select At Least One Day And One Zone", ToastLength.Short); };
        }

        /// <summary>Shows a dialog that lets you create add alarm</summary>
        private void AddAlarm()
        {
            FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
            Dialog_Alarm AlarmDialog = new Dialog_Alarm();

            AlarmDialog.Title = "Create New Alarm";
            //System time now
            Java.Util.Calendar now = Java.Util.Calendar.GetInstance(Locale.Default);
            // The dialog opens at the current device time in 24-hour form, since HourOfDay runs
            // from 0 to 23. For example, 7:05 pm gives Hour 19 and Minute 5.
            AlarmDialog.Hour = now.Get(CalendarField.HourOfDay);
            AlarmDialog.Minute = now.Get(CalendarField.Minute);
            Songs listOfSongs = Globals_Android.GetListOfSongs(this);
            AlarmDialog.ListOfSongs = listOfSongs;
            // A new alarm starts the dialog with a song ID of -1 and the Rainbow mode.
            AlarmDialog.SongID = -1;
            AlarmDialog.Mode = "Rainbow";

            AlarmDialog.Show(transaction, "dialog fragment");

            AlarmDialog.DialogConfirmed += delegate
            {
                //Add the new one
                Alarm NewAlarm = new Alarm(
                    AlarmDialog.Clock.GetHour(),
                    AlarmDialog.Clock.GetMinute(),
                    AlarmDialog.DaysSelected,
                    0,
                    AlarmDialog.ZonesSelected,
                    listOfSongs[AlarmDialog.MusicSelector.SelectedItemPosition].ID.ToString(),
                    Modes.ListOfModesForAlarm[AlarmDialog.ModeSelector.SelectedItemPosition],
                    BridgeSelected,
                    true);

                // A duplicate, as judged by AlarmExists, is rejected with a toast before anything
                // is stored or scheduled.
                if (Globals.ListOfAlarms.AlarmExists(NewAlarm))
                {
                    Globals_Android.DisplayToast(this, "An alarm with this time already exists", ToastLength.Short);
                    return;
                }

                // New alarms are created enabled, so after being added and saved they are
                // scheduled at once.
                Globals.ListOfAlarms.AddOrdered(NewAlarm);
                Globals_Android.SaveAlarms(this);
                Globals_Android.SetAlarm(NewAlarm, this, BridgeSelected);

                SetAlarmAdapter();
            };

            AlarmDialog.DialogCancelled += delegate
            { Globals_Android.DisplayToast(this, "Alarm Not Set", ToastLength.Short); };

            AlarmDialog.DialogInvalidDayCount += delegate
            { Globals_Android.DisplayToast(this, "Please Select At Least One Day And One Zone", ToastLength.Short); };
        }

        
        /// <summary>Sets the notification message that appears with a disabled alarm</summary>
        /// <param name="AlarmPassed"></param>
        private void SetNotification(Alarm AlarmPassed)
        {
            // The intent targets AlarmReceiver and carries the alarm's day, time and zones as
            // strings, plus the bridge MAC. Tapping the notification sends it as a broadcast.
            Intent intent = new Intent(this, typeof(AlarmReceiver));
            intent.SetAction("Alarm Notification");
            intent.PutExtra("Day", AlarmPassed.DayOfWeek.ToString());
            intent.PutExtra("Hour", AlarmPassed.Hour.ToString());
            intent.PutExtra("Minute", AlarmPassed.Minute.ToString());
            intent.PutExtra("Zone", AlarmPassed.Zones.ToString());
            intent.PutExtra("BridgeMAC", BridgeSelected.MACID);

            // Request code 0 with UpdateCurrent makes each call reuse the same pending intent and
            // replace its extras with this alarm's values.
            PendingIntent MyPendingIntent = PendingIntent.GetBroadcast(this, 0, intent, PendingIntentFlags.UpdateCurrent);

            // AutoCancel removes the notification once it is tapped.
            Notification notification = new Notification.Builder(this)
                .SetContentIntent(MyPendingIntent)
                .SetCategory(Notification.CategoryAlarm)
                .SetContentTitle("Alarm Set For: ")
                .SetContentText("Touch To Disable Alarm")
                .SetAutoCancel(true)
                .SetSmallIcon(Resource.Drawable.bell_icon)
                .Build();

            NotificationManager notificationManager = GetSystemService(NotificationService) as NotificationManager;
            // Notification ID 0 makes each new notification from this method replace the previous
            // one rather than stack beside it.
            notificationManager.Notify(0, notification);
        }

        /// <summary>Cancel an Alarm</summary>
        /// <param name="AlarmPassed"></param>
        private void CancelAlarm(Alarm AlarmPassed)
        {
            // Android matches pending intents by action, component, data and request code, and
            // extras take no part in the match. So the action and receiver class, together with
            // BroadcastID, identify the scheduled broadcast.
            Intent intent = new Intent(this, typeof(AlarmReceiver));
            intent.SetAction("Alarm Activation");
            intent.PutExtra("BridgeMAC", BridgeSelected.MACID);
            // Zones must hold at least four entries, because indexes 0 to 3 are read.
            intent.PutExtra("Zone1", AlarmPassed.Zones[0].ToString());
            intent.PutExtra("Zone2", AlarmPassed.Zones[1].ToString());
            intent.PutExtra("Zone3", AlarmPassed.Zones[2].ToString());
            intent.PutExtra("Zone4", AlarmPassed.Zones[3].ToString());
            intent.PutExtra("SongID", AlarmPassed.Ringtone);
            intent.PutExtra("Mode", AlarmPassed.Mode);
            intent.PutExtra("Hour", AlarmPassed.Hour.ToString());
            intent.PutExtra("Minute", AlarmPassed.Minute.ToString());

            // CancelCurrent cancels any existing matching pending intent while creating this one.
            // Cancel then drops the new one as well, so no broadcast stays registered under this
            // request code.
            PendingIntent PI = PendingIntent.GetBroadcast(this, AlarmPassed.BroadcastID, intent, PendingIntentFlags.CancelCurrent);
            PI.Cancel();
        }

        /// <summary>Removes an alarm from our list</summary>
        /// <param name="AlarmPassed">The alarm to remove</param>
        private void RemoveAlarm(Alarm AlarmPassed)
        {
            // The broadcast is cancelled first, then the alarm is dropped from the list, the view
            // is refreshed and the change is saved. Only then does the user see the toast.
            CancelAlarm(AlarmPassed);
            Globals.ListOfAlarms.Remove(AlarmPassed);
            SetAlarmAdapter();
            Globals_Android.SaveAlarms(this);
            Globals_Android.DisplayToast(this, "Alarm Deleted", ToastLength.Short);
        }

        /// <summary>Sets the adapter for our alarm list</summary>
        private void SetAlarmAdapter()
        {
            // The adapter work is posted to the UI thread, so callers on pool threads, such as the
            // AddAlarm path, can call this method.
            RunOnUiThread(() =>
            {
                // A fresh adapter is built each time from the current filtered list, so every
                // edit, toggle or delete shows up by rebuilding the list rather than by notifying
                // the old adapter.
                Adapter_Alarms aa = new Adapter_Alarms(this, Globals.ListOfAlarms.AlarmsByBridge(BridgeSelected));
                AlarmList.Adapter = aa;
                // Edit and delete look the alarm up again by position when pressed, so they read
                // the list as it stands at that moment.
                aa.EditButtonPressed += delegate (object o, int position)
                { EditAlarm(Globals.ListOfAlarms.AlarmsByBridge(BridgeSelected)[position]); };
                aa.DeleteButtonPressed += delegate (object o, int position)
                {
                    FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
                    Dialog_Confirmation dialog = new Dialog_Confirmation();

                    dialog.Title = "Are You Sure?";
                    dialog.Message = "Please press confirm to delete this alarm";

                    dialog.Show(transaction, "dialog fragment");
                    // The position is captured when the delete button is pressed, and it is turned
                    // into an alarm only once the user confirms.
                    dialog.DialogConfirmed += delegate
                    { RemoveAlarm(Globals.ListOfAlarms.AlarmsByBridge(BridgeSelected)[position]); };
                };
            });
        }
    }
}
