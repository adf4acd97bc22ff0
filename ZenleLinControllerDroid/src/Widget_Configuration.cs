/*
 * Lets the user link a home-screen widget instance to one saved bridge. OnCreate reads the widget
 * ID from the launching intent, loads the saved bridges and lists their names. Picking a name
 * clears the bridge that held this widget ID before, stores the ID on the chosen bridge and saves.
 * It then tells Widget_Main by broadcast and returns an OK result carrying the ID. A blank
 * WidgetID string marks a bridge with no widget.
 */
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using Mi_LightPCL;
using System.Linq;
using System.Collections.Generic;
using System;

namespace ZenleLin_Controller_Droid
{
    [Activity(Name = "zenlelin.ZenleLin_Controller.Widget_Configuration", LaunchMode = Android.Content.PM.LaunchMode.SingleInstance, ExcludeFromRecents = true, Theme = "@android:style/Theme.Dialog")]
    public class Widget_Configuration : Activity
    {
        /// <summary>
        /// Stays 0 if the launching intent has no extras.
        /// </summary>
        private int AppWidgetID;
        private List<string> BridgeNames;
       
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Set first so that any early exit, including a back press, reports Canceled to the
            // widget host.
            SetResult(Result.Canceled);                                                                     // Return bad result if something happens and activity closes

            Window.RequestFeature(WindowFeatures.NoTitle);                                                  // Make it dialog style

            Bundle extras = Intent.Extras;                                                                  // Grab ID from starting intent
            if (extras != null)
            {
                AppWidgetID = extras.GetInt(AppWidgetManager.ExtraAppwidgetId, 0);
            }

            Globals_Android.LoadBridges(this);

            if (Globals.ListOfBridges.Count == 0)                                                           // Make sure there's some data
            {
                Globals_Android.DisplayToast(this, "No Controllers Configured, Please Run The App First", ToastLength.Long);      
                Finish();
            }

            // The names keep the order of ListOfBridges, so a clicked position indexes straight
            // back into it.
            BridgeNames = Globals.ListOfBridges.Select(o => o.Name).ToList();                               // Grab all the bridge names for list view

            SetContentView(Resource.Layout.Widget_Configuration);                                           // Create view and setup click events

            var bridgeSelection = FindViewById<ListView>(Resource.Id.ListView_WidgetConfigurations);
            bridgeSelection.Adapter = new Adapter_SimpleList(this, BridgeNames);
            bridgeSelection.ItemClick += ListItemClick;

            var cancelButton = FindViewById<Button>(Resource.Id.Button_WidgetCancel);
            cancelButton.Click += CancelButtonClick;
        }

        void ListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Make this bridge the associated id for this widget instance

            Bridge targetBridge = Globals.ListOfBridges.GetBridgeFromMAC(Globals.ListOfBridges[e.Position].MACID);

            // A bridge already linked to this same widget goes on and is saved again, which resets
            // its zone below.
            if (targetBridge.WidgetID == AppWidgetID.ToString())
            {
                Globals_Android.DisplayToast(this, "Widget Is Already Configured To This Controller", ToastLength.Long);
            }
            else if (targetBridge.WidgetID != "")
            {
                // A bridge linked to a different widget is refused and both links stay unchanged.
                Globals_Android.DisplayToast(this, "There Is Already A Widget For This Particular Controller", ToastLength.Long);
                Finish();
                return;
            }

            // Unlinks the bridge that served this widget before, so the widget ID ends up on only
            // the chosen bridge.
            var olderBridge = Globals.ListOfBridges.GetBridgeFromWidgetID(AppWidgetID.ToString());
            if (olderBridge != null)
            {
                olderBridge.WidgetID = "";
            }

            targetBridge.WidgetID = AppWidgetID.ToString();
            // Linking again resets the zone selection to all zones.
            targetBridge.WidgetZoneID = ZoneID.All;

            Globals_Android.SaveBridges(this);

            // Tell main widget provider to redraw itself now that it should have the data

            Intent intent = new Intent(this, typeof(Widget_Main));
            // Custom action for the widget provider; the extra names which instance to refresh.
            intent.SetAction("WidgetConfigurationComplete");
            intent.PutExtra("appWidgetId", AppWidgetID);
            SendBroadcast(intent);

            // Return good result and close 

            Intent resultValue = new Intent();
            // The widget ID goes back with the OK result.
            resultValue.PutExtra("appWidgetId", AppWidgetID);
            SetResult(Result.Ok, resultValue);
            Finish();
        }

        void CancelButtonClick(object sender, EventArgs e)
        {
            Finish();
        }
    }
}
