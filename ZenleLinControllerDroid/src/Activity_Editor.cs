/*
 * Lets the user edit one bridge held in the shared Globals.ListOfBridges. OnCreate finds the
 * bridge by the index passed in the intent and fills the fields from its name, description and
 * four zone names. It also wires buttons for saving, choosing a photo, taking a photo and
 * deleting. Edits are written straight into the shared Bridge object, and photo results arrive in
 * OnActivityResult, which sets ImageID. OnPause saves the whole list through
 * Globals_Android.SaveBridges. Deleting removes the bridge, rebinds any home-screen widget tied to
 * it, and returns to Activity_Main.
 */
using Android.App;
using Android.Appwidget;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mi_LightPCL;

namespace ZenleLin_Controller_Droid
{
    [Activity(Theme = "@style/Theme.BridgeController", ScreenOrientation = ScreenOrientation.Portrait)]
    public class Activity_Editor : Activity
    {
        /// <summary>
        /// Index into Globals.ListOfBridges, read from the "BridgeIndexSelected" extra. Delete
        /// removes the entry at this index, so it must still point at BridgeSelected when the
        /// delete is confirmed.
        /// </summary>
        int BridgeIndexSelected;
        Bridge BridgeSelected;
        ImageView photoViewer;
        /// <summary>
        /// Path the camera is told to write to. It is set when the camera button is pressed and
        /// read back in OnActivityResult for request code 1, so it holds a value only after a
        /// capture has been started.
        /// </summary>
        string cameraFilePath;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Layout_Editor);
            // A missing extra gives index 0, which selects the first bridge in the list.
            BridgeIndexSelected = Intent.GetIntExtra("BridgeIndexSelected", 0);

            BridgeSelected = Globals.ListOfBridges.GetBridgeFromIndex(BridgeIndexSelected);
            // With no bridge at that index, the editor goes back to the main screen and returns
            // before touching any view, since every field below reads BridgeSelected.
            if(BridgeSelected == null)
            {
                var newintent = new Intent(this, typeof(Activity_Main));
                StartActivity(newintent);
                Finish();
                return;
            }

            EditText bridgeNameEditText = FindViewById<EditText>(Resource.Id.BridgeEditor_Name);
            bridgeNameEditText.Text = BridgeSelected.Name;

            EditText bridgeDescriptionEditText = FindViewById<EditText>(Resource.Id.BridgeEditor_Description);
            bridgeDescriptionEditText.Text = BridgeSelected.Description;

            EditText bridgeZone1EditText = FindViewById<EditText>(Resource.Id.BridgeEditor_Zone1);
            // ZoneNames is read at indexes 0 to 3 here and written at the same indexes on save, so
            // it needs at least four entries.
            bridgeZone1EditText.Text = BridgeSelected.ZoneNames[0];

            EditText bridgeZone2EditText = FindViewById<EditText>(Resource.Id.BridgeEditor_Zone2);
            bridgeZone2EditText.Text = BridgeSelected.ZoneNames[1];

            EditText bridgeZone3EditText = FindViewById<EditText>(Resource.Id.BridgeEditor_Zone3);
            bridgeZone3EditText.Text = BridgeSelected.ZoneNames[2];

            EditText bridgeZone4EditText = FindViewById<EditText>(Resource.Id.BridgeEditor_Zone4);
            bridgeZone4EditText.Text = BridgeSelected.ZoneNames[3];

            Button bridgeSaveButton = FindViewById<Button>(Resource.Id.BridgeEditor_SaveButton);
            // Save copies the text fields into the same Bridge object the list holds, so every
            // screen reading Globals.ListOfBridges sees the change. It reaches storage through
            // OnPause when Activity_Main comes up. Unlike delete, this does not finish the editor.
            bridgeSaveButton.Click += delegate
            {
                BridgeSelected.Name = bridgeNameEditText.Text;
                BridgeSelected.Description = bridgeDescriptionEditText.Text;

                BridgeSelected.ZoneNames[0] = bridgeZone1EditText.Text;
                BridgeSelected.ZoneNames[1] = bridgeZone2EditText.Text;
                BridgeSelected.ZoneNames[2] = bridgeZone3EditText.Text;
                BridgeSelected.ZoneNames[3] = bridgeZone4EditText.Text;

                var newintent = new Intent(this, typeof(Activity_Main));
                StartActivity(newintent);
            };
            photoViewer = FindViewById<ImageView>(Resource.Id.Editor_PhotoView);
            // An empty ImageID means the bridge has no photo. Otherwise ImageID is a file path,
            // decoded at 300 by 300.
            if (BridgeSelected.ImageID == "")
            {
                photoViewer.SetImageResource(Resource.Drawable.icon_nopic);
            }
            else
            {
                photoViewer.SetImageBitmap(Globals_Android.GetBitmapFromFilePath(BridgeSelected.ImageID,
                    300, 300));
            }
            //Choose button
            Button btnChoose = FindViewById<Button>(Resource.Id.Editor_Photo_Choose);
            btnChoose.Click += delegate
            {
                Intent intent = new Intent();
                intent.SetType("image/*");
                intent.SetAction(Intent.ActionPick);
                // Request code 0 is the gallery pick and 1 is the camera; OnActivityResult finds the
                // pick's file from its data URI and the camera's in cameraFilePath.
                StartActivityForResult(Intent.CreateChooser(intent, "Select photo"), 0);
            };
            //Camera Button
            Button btnCamera = FindViewById<Button>(Resource.Id.Editor_Photo_Camera);
            btnCamera.Click += delegate
            {
                Intent intent = new Intent(MediaStore.ActionImageCapture);
                // Without an output file the camera hands back no file, only a thumbnail.
                cameraFilePath = System.IO.Path.Combine(GetExternalFilesDir(Android.OS.Environment.DirectoryPictures).AbsolutePath, BridgeSelected.MACID + ".jpg");
                // The file is named after the bridge's MACID, so each new camera photo for a
                // bridge replaces its earlier one at the same path.
                intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(new Java.IO.File(cameraFilePath)));
                StartActivityForResult(intent, 1);
            };
            //Delete Controller Button
            Button bridgeDeleteButton = FindViewById<Button>(Resource.Id.BridgeEditor_DeleteButton);
            bridgeDeleteButton.Click += delegate
            {
                FragmentTransaction ft = this.FragmentManager.BeginTransaction();
                Dialog_Confirmation ConfirmDialog = new Dialog_Confirmation();
                ConfirmDialog.Title = "Are You Sure?";
                ConfirmDialog.Message = "Please press confirm to delete this controller";
                ConfirmDialog.Show(ft, "dialog fragment");
                // When the bridge has a widget, that widget gets a layout whose tap broadcasts
                // "WidgetConfigurationRequest" to Widget_Main with the widget id. The numeric
                // widget id doubles as the PendingIntent request code, so each widget gets its own
                // intent. WidgetID must parse as an int, or int.Parse throws.
                ConfirmDialog.DialogConfirmed += delegate
                {
                    string widgetID = BridgeSelected.WidgetID;
                    if (widgetID != "")
                    {
                        Intent updateWidgetIntent = new Intent(this, typeof(Widget_Main));
                        updateWidgetIntent.SetAction("WidgetConfigurationRequest");
                        updateWidgetIntent.PutExtra("appWidgetId", widgetID);
                        PendingIntent pendingUpdateWidgetIntent = PendingIntent.GetBroadcast(this, int.Parse(widgetID), updateWidgetIntent, 0);
                        RemoteViews rv = new RemoteViews(this.PackageName, Resource.Layout.Widget_no_drag_area);

                        rv.SetOnClickPendingIntent(Resource.Id.widget_layout, pendingUpdateWidgetIntent);

                        // Tell the AppWidgetManager to perform an update on the current app widget
                        AppWidgetManager.GetInstance(this).UpdateAppWidget(int.Parse(widgetID), rv);
                    }

                    ConfirmDialog.Dismiss();
                    // Removal comes after the widget step because that step reads WidgetID from
                    // BridgeSelected. Removal shifts the indexes of every later bridge.
                    Globals.ListOfBridges.RemoveAt(BridgeIndexSelected);
                    Globals_Android.DisplayToast(this, "Controller Deleted", ToastLength.Short);

                    var newintent = new Intent(this, typeof(Activity_Main));
                    StartActivity(newintent);
                    // The deleted controller's editor must not come back with back.
                    Finish();
                    return;
                };
                // Cancelling only closes the dialog; the bridge and its widget are left as they
                // were.
                ConfirmDialog.DialogCancelled += delegate
                {
                    ConfirmDialog.Dismiss();
                    return;
                };
                return;
            };
        }
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Request code 1 is the camera, whose file is already known, so the check on data is
            // skipped for it. A gallery pick needs a data URI to resolve into a path. A cancelled
            // result or an unresolvable path shows the same toast and leaves ImageID unchanged.
            if (resultCode == Result.Ok && (requestCode == 1 || data.Data != null))
            {
                string FilePath = (requestCode == 1) ? cameraFilePath : Globals_Android.GetFilePathFromData(this, data);
                if (FilePath != null) {
                    photoViewer.SetImageBitmap(Globals_Android.GetBitmapFromFilePath(FilePath,
                         300, 300));
                    BridgeSelected.ImageID = FilePath;
                }else
                {
                    Globals_Android.DisplayToast(this, "Unable To Use Selected File", ToastLength.Short);
                }
            }
            else
            {
                Globals_Android.DisplayToast(this, "Unable To Use Selected File", ToastLength.Short);
            }
        }
        protected override void OnPause()
        {
            base.OnPause();
            // Runs on every pause: after save or delete starts Activity_Main, and when the user
            // leaves by back. Changes are saved even if Save was never pressed, as long as the
            // fields wrote to the bridge.
            Globals_Android.SaveBridges(this);
        }
    }
}
