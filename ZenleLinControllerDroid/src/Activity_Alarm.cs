using System;
using System.Linq;
using System.Threading;

using Android.App;
using Android.OS;
using Android.Media;
using Android.Content;
using Android.Database;
using Android.Provider;
using Android.Widget;
using Android.Views;
using Android.Net;

using Mi_LightPCL;

namespace ZenleLin_Controller_Droid
{
	/// <summary>
	/// Shown over the lock screen and turning the screen on; NoHistory keeps it out of the back
	/// stack once the user leaves it.
	/// </summary>
	[Activity(NoHistory = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class Activity_Alarm : Activity
	{
		/// <summary>
		/// Created on a worker thread by ActivateAlarm, so it can still be null when OnPause or the
		/// alarm-off button runs.
		/// </summary>
		MediaPlayer player;

		/// <summary>
		/// Looked up from the BridgeMAC extra; stays null when no saved bridge matches that MAC.
		/// </summary>
		Bridge BridgeSelected;
		int HourSelected;
		int MinuteSelected;
		bool[] Zones;
		string Mode;

		Discover discover = new Discover();

		/// <summary>
		/// Both flags are cleared by either button or when the activity is destroyed, and polled by
		/// the worker loops, which stop on their next check.
		/// </summary>
		bool runUpdateBridges = true;
		bool CheckConnections = true;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			// Boilerplate.
			base.OnCreate(savedInstanceState);

			// RequestFeature must come before SetContentView or Android throws.
			Window.RequestFeature(WindowFeatures.NoTitle);
			Window.AddFlags(WindowManagerFlags.ShowWhenLocked | WindowManagerFlags.TurnScreenOn | WindowManagerFlags.Fullscreen);
			SetContentView(Resource.Layout.Layout_AlarmDialog);

			// Start a new thread and start playing the alarm sound
			// and activate the bridge at the same time
			// Do this first to try and minimize lag
			ThreadPool.QueueUserWorkItem(o => ActivateAlarm(Intent.Extras));


			// display the current time to the user
			View_Clock clock = FindViewById<View_Clock>(Resource.Id.clockOnAlarm);
			// The clock face shows the time the alarm fired, not the alarm's own set time, and is
			// made read-only below.
			var rightNow = Java.Util.Calendar.GetInstance(Java.Util.Locale.Default);
			clock.SetTime(rightNow.Get(Java.Util.CalendarField.HourOfDay), rightNow.Get(Java.Util.CalendarField.Minute));
			clock.Enabled = false;
			clock.Clickable = false;
			clock.Focusable = false;
			clock.ShowDigitalClock = false;

			FindViewById<Button>(Resource.Id.button2).Click += AlarmOffButton_Click;
			FindViewById<ImageButton>(Resource.Id.Button_LightsOff_Alarm).Click += LightsOffButton_Click;
		}

		protected override void OnPause()
		{
			// Boilerplate
			base.OnPause();

			// Stop the alarm because focus was lost
			if (player != null)
			{
				player.Stop();
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// Leaving by back or home ends the discovery loop and the wait for the bridge too, and
			// frees the player.
			runUpdateBridges = false;
			CheckConnections = false;
			if (player != null)
			{
				player.Release();
			}
		}

		void LightsOffButton_Click(object sender, EventArgs e)
		{
			// Stops the discovery loop and the wait for the bridge, so a later connection cannot
			// switch the lights back on.
			runUpdateBridges = false;
			CheckConnections = false;
			if (BridgeSelected != null)
			{
				BridgeSelected.PowerOff(ZoneID.All);
			}
		}

		void AlarmOffButton_Click(object sender, EventArgs e)
		{
			runUpdateBridges = false;
			CheckConnections = false;
			// ActivateAlarm may not have created the player yet; it then does not start it, as the
			// activity is finishing.
			if (player != null)
			{
				player.Stop();
			}

			// Load info from disk in case it has changed
			Globals_Android.LoadAlarms(this);
			// In case it was a one-time event, we need to disable it. An alarm whose bridge was
			// deleted is no longer kept, so there is nothing to set again.
			if (BridgeSelected != null)
			{
				Globals_Android.SetAlarm(Globals.ListOfAlarms.FindAlarm(new Alarm(HourSelected, MinuteSelected, BridgeSelected)), this, BridgeSelected);
			}
			// Save any changes to the Alarm
			Globals_Android.SaveAlarms(this);

			// FinishAndRemoveTask exists from API 21; older versions can only finish the activity.
			if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
			{
				FinishAndRemoveTask();
			}
			else
			{
				Finish();
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread. Every extra is stored as a string, so Hour, Minute and
		/// SongID must parse as numbers or int.Parse and long.Parse throw.
		/// </summary>
		void ActivateAlarm(Bundle extras)
		{
			// Get the bridge to use
			string bridgeMAC = extras.GetString("BridgeMAC");

			// Load bridge info from disk to make sure we are using latest info
			Globals_Android.LoadBridges(this);

			// Populate our bridges info
			ThreadPool.QueueUserWorkItem(o => UpdateBridges());
			// Then find which bridge to activate
			BridgeSelected = Globals.ListOfBridges.GetBridgeFromMAC(bridgeMAC);

			// Any value other than exactly "True" (including a missing extra) counts as off.
			Zones = new bool[4];
			Zones[0] = extras.GetString("Zone1") == "True";
			Zones[1] = extras.GetString("Zone2") == "True";
			Zones[2] = extras.GetString("Zone3") == "True";
			Zones[3] = extras.GetString("Zone4") == "True";


			// -1 means pick a random song from the device library.
			long SongID = long.Parse(extras.GetString("SongID"));
			Mode = extras.GetString("Mode");
			HourSelected = int.Parse(extras.GetString("Hour"));
			MinuteSelected = int.Parse(extras.GetString("Minute"));


			// Play the alarm sound
			player = new MediaPlayer();
			// Use Alarm level volume to vary with alarm level and play over vibrate
			player.SetAudioStreamType(Android.Media.Stream.Alarm);
			// Get a random song
			if (SongID == -1)
			{
				// Pick from the device's music library.
				ContentResolver contentResolver = ContentResolver;
				Android.Net.Uri mediaUri = MediaStore.Audio.Media.ExternalContentUri;
				ICursor mediaCursor = contentResolver.Query(mediaUri, null, null, null, null);

				// The cursor may be missing or empty if the library can't be read
				if (mediaCursor != null && mediaCursor.MoveToFirst())
				{
					System.Random r = new System.Random();
					// Move is relative to the first row, so an offset in 0..Count-1 lands on a
					// valid row; with Count 5, Next gives 0-4.
					mediaCursor.Move(r.Next(mediaCursor.Count));
					SongID = mediaCursor.GetLong(mediaCursor.GetColumnIndex(MediaStore.Audio.Media.InterfaceConsts.Id));
				}
				if (mediaCursor != null)
				{
					mediaCursor.Close();
				}
			}

			// Get Uri of song
			Android.Net.Uri contentUri = ContentUris.WithAppendedId(MediaStore.Audio.Media.ExternalContentUri,
					SongID);

			// If no song was found, SongID stays -1 and SetDataSource fails here; the failure is
			// only logged, so vibration and lights still go ahead.
			try
			{
				player.SetDataSource(this, contentUri);

				// Tell the Mediaplayer to prepare and then play the song.
				// Omitting this will result in MediaPlayer in an invalid
				// state when trying to call player.Stop()
				player.Prepare();
				if (!IsFinishing)
				{
					player.Start();
				}
			}
			catch (Exception E)
			{
				System.Console.WriteLine(E.Message);
			}

			// Make the phone vibrate for 2 seconds
			Vibrator v = (Vibrator)GetSystemService(VibratorService);
			// Duration is in milliseconds.
			v.Vibrate(2000);

			// Start a new thread to wait for the bridge to be online 
			// and then activate the bridge
			ThreadPool.QueueUserWorkItem(o => ChangeLights());
		}
		/// <summary>
		/// Polls once a second until UpdateBridges marks the bridge as connected, or until a button
		/// clears CheckConnections.
		/// </summary>
		void ChangeLights()
		{
			// Only change lights if one was found
			if (BridgeSelected != null)
			{
				// While the bridge isn't connected we will wait
				// this is in case of the owner's controller isn't online and
				// the alarm is going off trying to connect to it last known IP
				while (BridgeSelected.Connected == Bridge.ConnectedState.offline && (CheckConnections))
				{
					Thread.Sleep(1000);
				}

				// if we left the while loop because we lost connection, we will leave this method
				if (CheckConnections == false) { return; }

				// Let the user know what is going on
				RunOnUiThread(() =>
				{
					TextView tempText = FindViewById<TextView>(Resource.Id.textView3);
					tempText.Text = "Controller is online, command sent.";
				});

				// The alarm is matched by hour, minute and bridge, so alarms sharing all three
				// cannot be told apart.
				Globals.ListOfAlarms.FindAlarm(new Alarm(HourSelected, MinuteSelected, BridgeSelected)).Activate();
			}
			else
			{
				// Let the user know because the bridge was not found
				Globals_Android.DisplayToast(this, "Controller could not be found. Please check it wasn't deleted.", ToastLength.Short);
			}
		}
		/// <summary>
		/// async void: exceptions after an await are only caught by the try inside the loop. Each
		/// pass waits at least 2 s because of the finally block.
		/// </summary>
		private async void UpdateBridges()
		{
			// Ensures the bridges are marked offline only once per network loss, not on every
			// pass.
			bool resetBridges = true;

			// keep updating bridges until we are told to stop
			while (runUpdateBridges)
			{
				try
				{
					// Check if we are connected to any network
					ConnectivityManager connMgr = (ConnectivityManager)GetSystemService(Android.Content.Context.ConnectivityService);
					if (connMgr.ActiveNetworkInfo != null &&
						connMgr.ActiveNetworkInfo.IsConnected)
					{
						resetBridges = true;

						// If on wifi network
						if (connMgr.ActiveNetworkInfo.Type == ConnectivityType.Wifi)
						{
							// Update bridges connected by wifi
							await discover.UDPClientsUpdate();

							// TCP discovery runs only when some bridge is not reachable over wifi,
							// and the network is checked again because the UDP update awaited.
							if (Globals.ListOfBridges.BridgesNotConnectedByWifi().Count() > 0 && connMgr.ActiveNetworkInfo.IsConnected)
							{
								// Update bridges connect by non-wifi connection
								// (connected by TCP/IP)
								await discover.TCPClients();
							}
						}
						// if using mobile data (non-wifi connection)
						else if (connMgr.ActiveNetworkInfo.Type == ConnectivityType.Mobile)
						{
							// if the user just disconnected from wifi
							if (Globals.ListOfBridges.BridgesNotConnectedByWifi().Count() > 0)
							{
								// Bridges found over wifi can't be reached on mobile data, so they
								// are marked offline before the TCP pass.
								Globals.ListOfBridges.SetAllWifiBridgesOffline();
							}

							// Update bridges connect by non-wifi connection
							// (connected by TCP/IP)
							await discover.TCPClients();
						}
					}
					else
					{
						// if we were connected to a network previously- but got disconnected from the network
						if (resetBridges == true)
						{
							// this will set the bridges to offline, so when the user connects back to a network
							// we will refresh the bridges attibutes from disk
							resetBridges = false;
							Globals.ListOfBridges.SetAllBridgesOffline();
							Thread.Sleep(1000);
						}
					}
				}
				catch (Exception E)
				{
					System.Console.WriteLine(E);
					Thread.Sleep(1000);
				}
				finally
				{
					Thread.Sleep(2000);
				}
			}
		}
	}
}
