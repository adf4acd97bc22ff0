/*
 * Runs a home-screen widget that sends light commands to a stored bridge and redraws itself to fit
 * that bridge's selected zone and the widget's size. Each button carries a broadcast built by
 * getPendingSelfIntent that comes back to OnReceive with an action string and the widget id.
 * OnReceive reloads the bridge list and finds the bridge linked to that id. It then either sends a
 * command, or changes and saves the widget's zone and redraws. UpdateWidget is the one drawing
 * path: it keeps the setup layout when no bridge is linked, and otherwise uses a layout sized by
 * CalculateLayoutSize, zone labels coloured by SetZoneTextColor and every button wired. The bridge
 * list in Mi_LightPCL.Globals is shared state: each handler refreshes it through
 * Globals_Android.LoadBridges before reading and writes it back through SaveBridges after changing
 * it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Appwidget;
using System;
using Mi_LightPCL;

namespace ZenleLin_Controller_Droid
{
    /// <summary>
    /// The fixed Name gives the receiver a stable Java class name for the manifest, and the
    /// metadata points the launcher at the widget's provider description. The filter lists only the
    /// update action; the button actions still arrive because their intents name this class
    /// directly.
    /// </summary>
    [BroadcastReceiver(Name = "zenlelin.ZenleLin_Controller.Widget_Main")]
    [IntentFilter(new string[] { "android.appwidget.action.APPWIDGET_UPDATE" })]
    [MetaData("android.appwidget.provider", Resource = "@xml/widgetprovider")]
    class Widget_Main : AppWidgetProvider
    {
        // Reached through base.OnReceive for APPWIDGET_UPDATE with every instance the host wants
        // refreshed. Each id first has the setup layout pushed and is then passed to UpdateWidget,
        // so a linked widget shows its controls by the end of the same call.
        public override void OnUpdate(Context context, AppWidgetManager appWidgetManager, int[] appWidgetIds)
        {
            base.OnUpdate(context, appWidgetManager, appWidgetIds);

            foreach (int appWidgetId in appWidgetIds)
            {
                // On the first update every instance gets only the setup layout with a single
                // button; the full control layout is built by UpdateWidget once a bridge is
                // linked, and again on every later update of a linked widget.
                RemoteViews remoteViews = new RemoteViews(context.PackageName, Resource.Layout.widget_configuration);                
                // The setup button sends WidgetConfigurationRequest back to this receiver, where
                // OnReceive opens the configuration screen for this widget id.
                remoteViews.SetOnClickPendingIntent(Resource.Id.wdiget_configuration_open, getPendingSelfIntent(context, appWidgetId, "WidgetConfigurationRequest"));
                appWidgetManager.UpdateAppWidget(appWidgetId, remoteViews);
                UpdateWidget(context, appWidgetManager, appWidgetId);
            }            
        }

        // Opens Widget_Configuration for one widget. NewTask is required because the context here
        // belongs to a broadcast receiver, not an activity, and Android will not start an activity
        // from such a context without that flag. The screen receives the id under the same key
        // that OnReceive reads it from.
        void StartConfiguration(Context context, int WidgetID)
        {
            Intent intent = new Intent(context, typeof(Widget_Configuration));
            intent.SetFlags(ActivityFlags.NewTask);
            intent.PutExtra("appWidgetId", WidgetID);
            context.StartActivity(intent);
        }

        // base.OnReceive runs first and turns the standard widget broadcasts (update, options
        // changed, deleted, enabled, disabled) into calls to the overrides below. The actions
        // built by getPendingSelfIntent are not standard, so they reach only the switch. An action
        // with no case falls through and nothing is done.
        public override void OnReceive(Context context, Intent intent)
        {
            base.OnReceive(context, intent);            
            // Every intent built by getPendingSelfIntent sets this extra. The system update
            // carries an array of ids under a different key, so it reads InvalidAppwidgetId here.
            int WidgetID = intent.GetIntExtra("appWidgetId", AppWidgetManager.InvalidAppwidgetId);
            switch (intent.Action)
            {
                // Sent by the setup button and by the tap area on the control layouts.
                case "WidgetConfigurationRequest":
                    StartConfiguration(context, WidgetID);
                    break;
                // Not sent anywhere in this class. It redraws the named widget so it swaps the
                // setup layout for the controls once a bridge is linked to it.
                case "WidgetConfigurationComplete":
                    UpdateWidget(context, AppWidgetManager.GetInstance(context), WidgetID);
                    break;
                // base.OnReceive has already routed this to OnUpdate, so the case does nothing
                // more.
                case "android.appwidget.action.APPWIDGET_UPDATE":
                    break;
                case "OnButtonClicked":
                    // Each command case repeats the same steps: reload the saved bridges, look up
                    // the one linked to this widget by the string form of its id, then send the
                    // command to the widget's stored zone. The lookup result is used directly, so
                    // these cases rely on the widget being linked.
                    Globals_Android.LoadBridges(context);
                    Bridge ButtonClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    // WidgetZoneID is the zone last chosen with this widget's zone buttons and
                    // saved on the bridge.
                    ButtonClickedBridgeSelected.PowerOn(ButtonClickedBridgeSelected.WidgetZoneID);
                break;
                case "OffButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge OffClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    OffClickedBridgeSelected.PowerOff(OffClickedBridgeSelected.WidgetZoneID);
                    break;
                case "WhiteButtonClicked":
                    Globals_Android.LoadBridges(context);                    
                    Bridge WhiteClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    WhiteClickedBridgeSelected.SetWhite(WhiteClickedBridgeSelected.WidgetZoneID);
                    break;
                case "NightButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge NightClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    NightClickedBridgeSelected.NightMode(NightClickedBridgeSelected.WidgetZoneID);
                    break;
                case "ModeButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge ModeClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    ModeClickedBridgeSelected.DiscoMode(ModeClickedBridgeSelected.WidgetZoneID);
                    break;
                case "MinBrightnessButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge MinBrightnessClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    MinBrightnessClickedBridgeSelected.PowerOn(MinBrightnessClickedBridgeSelected.WidgetZoneID);
                    // setbrightness takes no zone, so the PowerOn above is the only place this
                    // path names the widget's zone. The next command goes out 500 ms after it, and
                    // Wait blocks the receiver thread for that time.
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    // The five brightness cases differ only in the value passed here: 0, 25, 50,
                    // 75 or 100.
                    MinBrightnessClickedBridgeSelected.Zones.setbrightness(0);
                    break;
                case "LowBrightnessButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge LowBrightnessClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    LowBrightnessClickedBridgeSelected.PowerOn(LowBrightnessClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    LowBrightnessClickedBridgeSelected.Zones.setbrightness(25);
                    break;
                case "MidBrightnessButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge MidBrightnessClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    MidBrightnessClickedBridgeSelected.PowerOn(MidBrightnessClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    MidBrightnessClickedBridgeSelected.Zones.setbrightness(50);
                    break;
                case "HighBrightnessButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge HighBrightnessClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    HighBrightnessClickedBridgeSelected.PowerOn(HighBrightnessClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    HighBrightnessClickedBridgeSelected.Zones.setbrightness(75);
                    break;
                case "MaxBrightnessButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge MaxBrightnessClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    MaxBrightnessClickedBridgeSelected.PowerOn(MaxBrightnessClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    MaxBrightnessClickedBridgeSelected.Zones.setbrightness(100);
                    break;
                case "BlueButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge BlueClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());                    
                    BlueClickedBridgeSelected.PowerOn(BlueClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    // The colour cases follow the brightness pattern: power on the widget's zone,
                    // wait 500 ms, then pass the case's own fixed value to setcolour.
                    BlueClickedBridgeSelected.Zones.setcolour(16);
                    break;
                case "LightBlueButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge LightBlueClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    LightBlueClickedBridgeSelected.PowerOn(LightBlueClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    LightBlueClickedBridgeSelected.Zones.setcolour(48);
                    break;
                case "GreenButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge GreenClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    GreenClickedBridgeSelected.PowerOn(GreenClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    GreenClickedBridgeSelected.PowerOn(GreenClickedBridgeSelected.WidgetZoneID);
                    GreenClickedBridgeSelected.Zones.setcolour(96);
                    break;
                case "LimeButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge LimeClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    LimeClickedBridgeSelected.PowerOn(LimeClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    LimeClickedBridgeSelected.Zones.setcolour(112);
                    break;
                case "YellowButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge YellowClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    YellowClickedBridgeSelected.PowerOn(YellowClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    YellowClickedBridgeSelected.Zones.setcolour(128);
                    break;
                case "OrangeButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge OrangeClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    OrangeClickedBridgeSelected.PowerOn(OrangeClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    OrangeClickedBridgeSelected.Zones.setcolour(160);
                    break;
                case "RedButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge RedClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    RedClickedBridgeSelected.PowerOn(RedClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    RedClickedBridgeSelected.Zones.setcolour(176);
                    break;
                case "PinkButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge PinkClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    PinkClickedBridgeSelected.PowerOn(PinkClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    PinkClickedBridgeSelected.Zones.setcolour(192);
                    break;
                case "PurpleButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge PurpleClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    PurpleClickedBridgeSelected.PowerOn(PurpleClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    PurpleClickedBridgeSelected.Zones.setcolour(240);
                    break;
                case "LilacBlueButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge LilacBlueClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    LilacBlueClickedBridgeSelected.PowerOn(LilacBlueClickedBridgeSelected.WidgetZoneID);
                    System.Threading.Tasks.Task.Delay(500).Wait();
                    LilacBlueClickedBridgeSelected.Zones.setcolour(224);
                    break;
                // The zone cases change which zone this widget drives instead of sending a
                // command: the choice is stored on the bridge, saved, and the widget redrawn.
                // Saving must come before UpdateWidget, because UpdateWidget reloads the bridges
                // itself and would otherwise read back the old zone.
                case "ZoneAllButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge ZoneAllButtonClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    // From now on, commands from this widget pass ZoneID.All as their zone.
                    ZoneAllButtonClickedBridgeSelected.WidgetZoneID = ZoneID.All;
                    Globals_Android.SaveBridges(context);
                    UpdateWidget(context, AppWidgetManager.GetInstance(context), WidgetID);
                    break;
                case "ZoneOneButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge ZoneOneButtonClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    ZoneOneButtonClickedBridgeSelected.WidgetZoneID = ZoneID.One;
                    Globals_Android.SaveBridges(context);
                    UpdateWidget(context, AppWidgetManager.GetInstance(context), WidgetID);
                    break;
                case "ZoneTwoButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge ZoneTwoButtonClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    ZoneTwoButtonClickedBridgeSelected.WidgetZoneID = ZoneID.Two;
                    Globals_Android.SaveBridges(context);
                    UpdateWidget(context, AppWidgetManager.GetInstance(context), WidgetID);
                    break;
                case "ZoneThreeButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge ZoneThreeButtonClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    ZoneThreeButtonClickedBridgeSelected.WidgetZoneID = ZoneID.Three;
                    Globals_Android.SaveBridges(context);
                    UpdateWidget(context, AppWidgetManager.GetInstance(context), WidgetID);
                    break;
                case "ZoneFourButtonClicked":
                    Globals_Android.LoadBridges(context);
                    Bridge ZoneFourButtonClickedBridgeSelected = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());
                    ZoneFourButtonClickedBridgeSelected.WidgetZoneID = ZoneID.Four;
                    Globals_Android.SaveBridges(context);
                    UpdateWidget(context, AppWidgetManager.GetInstance(context), WidgetID);
                    break;
            }           
        }

        // Resizing changes the minimum width and height in the options, so the widget is redrawn
        // to pick the layout that fits the new cell count.
        public override void OnAppWidgetOptionsChanged(Context context, AppWidgetManager appWidgetManager, int appWidgetId, Bundle newOptions)
        {
            base.OnAppWidgetOptionsChanged(context, appWidgetManager, appWidgetId, newOptions);            
            UpdateWidget(context, appWidgetManager, appWidgetId);
        }

        // Unlinks bridges from removed widgets, so a later lookup by a deleted widget id no longer
        // finds them. The list is loaded once before the loop and saved once after it, and ids
        // with no linked bridge are skipped.
        public override void OnDeleted(Context context, int[] appWidgetIds)
        {
            base.OnDeleted(context, appWidgetIds);

            Globals_Android.LoadBridges(context);
            foreach (int WidgetID in appWidgetIds)
            {
                Bridge SelectedBridge = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(WidgetID.ToString());

                if (SelectedBridge != null)
                {
                    // Clearing the field means this widget id no longer matches the bridge.
                    SelectedBridge.WidgetID = "";
                }
            }
            Globals_Android.SaveBridges(context);
        }

        // Only defers to the base: no state is set up when the first instance appears, and
        // OnDisabled tears none down when the last one goes.
        public override void OnEnabled(Context context)
        {
            base.OnEnabled(context);
        }

        public override void OnDisabled(Context context)
        {
            base.OnDisabled(context);
        }

        // Builds the full view for one widget and pushes it, replacing whatever the widget showed.
        // The setup layout is the default. If a bridge is linked to this id, it is swapped for a
        // layout sized to the widget, named after the bridge, with zone labels coloured and every
        // button given its own broadcast.
        public void UpdateWidget(Context context, AppWidgetManager appWidgetManager, int appWidgetId)
        {
            Bundle appWidgetOptions = appWidgetManager.GetAppWidgetOptions(appWidgetId);
            RemoteViews remoteViews = new RemoteViews(context.PackageName, Resource.Layout.widget_configuration);
            Globals_Android.LoadBridges(context);
            // The widget id is matched as a string against the bridges; a null result means no
            // bridge is linked and the setup view is kept.
            Bridge SelectedBridge = Mi_LightPCL.Globals.ListOfBridges.GetBridgeFromWidgetID(appWidgetId.ToString());
            if (SelectedBridge != null)
            {
                // The host reports minimum width and height in dp, and CalculateWidgetCellSize
                // turns each into a cell count. Height becomes the row count and width the column
                // count passed to CalculateLayoutSize.
                int minWidth = appWidgetOptions.GetInt(AppWidgetManager.OptionAppwidgetMinWidth);
                int height = Globals_Android.CalculateWidgetCellSize(appWidgetOptions.GetInt(AppWidgetManager.OptionAppwidgetMinHeight));
                int width = Globals_Android.CalculateWidgetCellSize(minWidth);

                // CalculateLayoutSize returns a new view that replaces the setup view made above,
                // so the name, colours and click handlers must all be set after this call.
                remoteViews = CalculateLayoutSize(context.PackageName, height, width);
                remoteViews.SetTextViewText(Resource.Id.wdiget_configuration_device_name, SelectedBridge.Name);
                SetZoneTextColor(SelectedBridge, remoteViews);
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Power_On, getPendingSelfIntent(context, appWidgetId, "OnButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Power_Off, getPendingSelfIntent(context, appWidgetId, "OffButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_White_Mode, getPendingSelfIntent(context, appWidgetId, "WhiteButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Night_Mode, getPendingSelfIntent(context, appWidgetId, "NightButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Mood_Controller, getPendingSelfIntent(context, appWidgetId, "ModeButtonClicked"));

                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_MinBrightness, getPendingSelfIntent(context, appWidgetId, "MinBrightnessButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_LowBrightness, getPendingSelfIntent(context, appWidgetId, "LowBrightnessButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_MidBrightness, getPendingSelfIntent(context, appWidgetId, "MidBrightnessButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_HighBrightness, getPendingSelfIntent(context, appWidgetId, "HighBrightnessButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_MaxBrightness, getPendingSelfIntent(context, appWidgetId, "MaxBrightnessButtonClicked"));

                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Blue, getPendingSelfIntent(context, appWidgetId, "BlueButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_LightBlue, getPendingSelfIntent(context, appWidgetId, "LightBlueButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Green, getPendingSelfIntent(context, appWidgetId, "GreenButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Lime, getPendingSelfIntent(context, appWidgetId, "LimeButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Yellow, getPendingSelfIntent(context, appWidgetId, "YellowButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Orange, getPendingSelfIntent(context, appWidgetId, "OrangeButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Red, getPendingSelfIntent(context, appWidgetId, "RedButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Pink, getPendingSelfIntent(context, appWidgetId, "PinkButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_Purple, getPendingSelfIntent(context, appWidgetId, "PurpleButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_LilacBlue, getPendingSelfIntent(context, appWidgetId, "LilacBlueButtonClicked"));

                remoteViews.SetOnClickPendingIntent(Resource.Id.wdiget_configuration_ZoneAll, getPendingSelfIntent(context, appWidgetId, "ZoneAllButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.wdiget_configuration_ZoneOne, getPendingSelfIntent(context, appWidgetId, "ZoneOneButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.wdiget_configuration_ZoneTwo, getPendingSelfIntent(context, appWidgetId, "ZoneTwoButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.wdiget_configuration_ZoneThree, getPendingSelfIntent(context, appWidgetId, "ZoneThreeButtonClicked"));
                remoteViews.SetOnClickPendingIntent(Resource.Id.wdiget_configuration_ZoneFour, getPendingSelfIntent(context, appWidgetId, "ZoneFourButtonClicked"));

                // Sends the same request as the setup button, so a linked widget can open
                // configuration again.
                remoteViews.SetOnClickPendingIntent(Resource.Id.widget_wdiget, getPendingSelfIntent(context, appWidgetId, "WidgetConfigurationRequest"));
            }
            else
            {
                // With no bridge linked, only the setup button is wired, matching the view
                // OnUpdate pushes.
                remoteViews.SetOnClickPendingIntent(Resource.Id.wdiget_configuration_open, getPendingSelfIntent(context, appWidgetId, "WidgetConfigurationRequest"));
            }
            // Each push replaces the widget's previous view as a whole, which is why every handler
            // is set again on each redraw.
            appWidgetManager.UpdateAppWidget(appWidgetId, remoteViews);
        }

        // Maps a rows-by-columns size to one of sixteen layouts. Both counts are capped at 4
        // before the key is formed, so a widget of 5 rows and 2 columns gives "4x2" and
        // widget_fourbytwo. A count of 0 or less forms a key such as "0x3" that no case matches,
        // and the widget_mini view made first is returned.
        public RemoteViews CalculateLayoutSize(string PackageName, int Rows, int Columns)
        {
            RemoteViews remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_mini);            
            Rows = Rows > 4 ? 4 : Rows; Columns = Columns > 4 ? 4 : Columns;
            switch (Rows + "x" + Columns)
            {
                case "1x1": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_mini); break;
                case "1x2": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_onebytwo); break;
                case "1x3": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_onebythree); break;
                case "1x4": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_onebyfour); break;
                case "2x1": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_twobyone); break;
                case "2x2": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_twobytwo); break;
                case "2x3": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_twobythree); break;
                case "2x4": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_twobyfour); break;
                case "3x1": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_threebyone); break;
                case "3x2": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_threebytwo); break;
                case "3x3": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_threebythree); break;
                case "3x4": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_threebyfour); break;
                case "4x1": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_fourbyone); break;
                case "4x2": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_fourbytwo); break;
                case "4x3": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_fourbythree); break;
                case "4x4": remoteViews = new RemoteViews(PackageName, Resource.Layout.widget_fourbyfour); break;
            }
            return remoteViews;
        }

        // Builds a broadcast aimed by class at this receiver, carrying the action and the widget
        // id. Android treats two pending intents as the same when their request codes and intents
        // match, comparing the action and component but not extras. Using the widget id as the
        // request code and the button's action as the intent action gives each button of each
        // widget its own entry. With flags 0, an existing match is reused unchanged, and its extra
        // already holds the same widget id.
        protected PendingIntent getPendingSelfIntent(Context context, int WidgetID, string action)
        {
            Intent intent = new Intent(context, typeof(Widget_Main));
            intent.SetAction(action);
            intent.PutExtra("appWidgetId", WidgetID);
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, WidgetID, intent, 0);
            return pendingIntent;
        }

        // Shows the label of the bridge's current zone in white and the other four in DimGray. A
        // zone value outside the five cases leaves the colours as the layout defines them. Any
        // exception is swallowed, so the redraw in UpdateWidget still goes ahead.
        public void SetZoneTextColor(Bridge BridgePassed, RemoteViews LayoutPassed)
        {
            try
            {
                switch (BridgePassed.WidgetZoneID)
                {
                    case ZoneID.All:
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneAll, Android.Graphics.Color.White);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneOne, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneTwo, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneThree, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneFour, Android.Graphics.Color.DimGray);
                        break;
                    case ZoneID.One:
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneAll, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneOne, Android.Graphics.Color.White);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneTwo, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneThree, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneFour, Android.Graphics.Color.DimGray);
                        break;
                    case ZoneID.Two:
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneAll, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneOne, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneTwo, Android.Graphics.Color.White);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneThree, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneFour, Android.Graphics.Color.DimGray);
                        break;
                    case ZoneID.Three:
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneAll, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneOne, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneTwo, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneThree, Android.Graphics.Color.White);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneFour, Android.Graphics.Color.DimGray);
                        break;
                    case ZoneID.Four:
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneAll, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneOne, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneTwo, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneThree, Android.Graphics.Color.DimGray);
                        LayoutPassed.SetTextColor(Resource.Id.wdiget_configuration_ZoneFour, Android.Graphics.Color.White);
                        break;
                }
            }
            catch
            {

            }
        }

    }
}
