/*
 * Android-side helpers for the controller: they save and restore the shared bridge and alarm lists
 * in SharedPreferences, schedule alarm broadcasts through AlarmManager, read songs and image paths
 * from MediaStore, decode and rotate bitmaps, and size widget cells. The save methods clear their
 * preference file and rewrite it from the Mi_LightPCL.Globals lists, while the load methods hand
 * each stored string set to the matching LoadXData method. SetAlarm reports the time remaining
 * through DisplayToast, which keeps the one shared static toast.
 */
using Android.Content;
using Android.App;
using Android.Util;
using Java.Util;
using Java.Util.Concurrent;
using System.Linq;
using Android.Media;
using Android.Widget;
using Android.Database;
using Android.Provider;
using Android.Graphics;
using System;
using Android.Net;

namespace ZenleLin_Controller_Droid
{
	public class Globals_Android
	{
		public const string BRIDGE_PREFERENCES = "savedBridgeList";
		public const string ALARM_PREFERENCES = "savedAlarmList";

		/// <summary>
		/// The last toast shown, kept so DisplayToast can cancel it before showing the next; it is
		/// shared by every caller.
		/// </summary>
		private static Toast ToastToDisplay;

		public static void SaveBridges(Context context)
		{
			ISharedPreferencesEditor editor = context.GetSharedPreferences(BRIDGE_PREFERENCES, FileCreationMode.Private).Edit();
			// Clearing first stops removed bridges from surviving in the file; because keys are
			// "Bridge:" plus MACID, two bridges with the same MACID end up as one entry.
			editor.Clear();
			foreach (Bridge item in Mi_LightPCL.Globals.ListOfBridges)
			{
				editor.PutStringSet("Bridge:" + item.MACID, item.SaveBridgeData());
			}
			editor.Commit();
		}

		public static void LoadBridges(Context context)
		{
			ISharedPreferences savedValues = context.GetSharedPreferences(BRIDGE_PREFERENCES, FileCreationMode.Private);
			var values = savedValues.All.Keys;

			if (values.Count() == 0)
			{
				return;
			}

			foreach (var item in values)
			{
				// Keys are not parsed; each stored set is turned into a list and passed to
				// Bridge.LoadBridgeData.
				Bridge.LoadBridgeData(savedValues.GetStringSet(item, null).ToList());
			}
		}

		public static void SaveAlarms(Context context)
		{
			ISharedPreferencesEditor editor = context.GetSharedPreferences(ALARM_PREFERENCES, FileCreationMode.Private).Edit();
			editor.Clear();
			for (int i = 0; i < Mi_LightPCL.Globals.ListOfAlarms.Count(); i++)
			{
				// All returns a map, so alarms may load in a different order from this index.
				editor.PutStringSet("Alarm:" + i, Mi_LightPCL.Globals.ListOfAlarms[i].SaveAlarmData());
			}
			editor.Commit();
		}

		public static void LoadAlarms(Context context)
		{
			ISharedPreferences savedValues = context.GetSharedPreferences(ALARM_PREFERENCES, FileCreationMode.Private);
			var values = savedValues.All.Keys;

			if (values.Count() == 0)
			{
				return;
			}
			// The in-memory list is cleared only when stored alarms exist, so an empty preference
			// file leaves the current alarms untouched.
			Mi_LightPCL.Globals.ListOfAlarms.Clear();
			foreach (var item in values)
			{
				Mi_LightPCL.Alarm.LoadAlarmData(savedValues.GetStringSet(item, null).ToList());
			}
		}

		public static void SetAlarm(Mi_LightPCL.Alarm AlarmPassed, Context contextPassed, Bridge BridgePassed)
		{
			Calendar CurrentTime = Calendar.GetInstance(Locale.Default);
			// Calendar numbers days 1 (Sunday) to 7, so subtracting 1 gives 0 to 6 with Sunday as
			// 0.
			int CurrentDay = CurrentTime.Get(CalendarField.DayOfWeek) - 1;
			int CurrentHour = CurrentTime.Get(CalendarField.HourOfDay);
			int CurrentMinute = CurrentTime.Get(CalendarField.Minute);
			// Zeroing seconds makes the alarm fire on the minute: at 07:15:42 with an offset of 0
			// days, 0 hours, 30 minutes it fires at 07:45:00.
			CurrentTime.Set(CalendarField.Second, 0);
			CurrentTime.Set(CalendarField.Millisecond, 0);
			int[] TimeTilArray = AlarmPassed.GetTimeUntilAlarm(CurrentDay, CurrentHour, CurrentMinute);
			//Calculate the total ms til the alarm	
			long milliToAlarm = CurrentTime.TimeInMillis + TimeUnit.Days.ToMillis(TimeTilArray[0]) + TimeUnit.Hours.ToMillis(TimeTilArray[1]) + TimeUnit.Minutes.ToMillis(TimeTilArray[2]);
			//Intent for the alarm that we need to make
			Intent intent = new Intent(contextPassed, typeof(AlarmReceiver));
			intent.SetAction("Alarm Activation");
			intent.PutExtra("BridgeMAC", BridgePassed.MACID);

			// Zones must hold at least four entries.
			intent.PutExtra("Zone1", AlarmPassed.Zones[0].ToString());
			intent.PutExtra("Zone2", AlarmPassed.Zones[1].ToString());
			intent.PutExtra("Zone3", AlarmPassed.Zones[2].ToString());
			intent.PutExtra("Zone4", AlarmPassed.Zones[3].ToString());

			intent.PutExtra("SongID", AlarmPassed.Ringtone);
			intent.PutExtra("Mode", AlarmPassed.Mode);
			intent.PutExtra("Hour", AlarmPassed.Hour.ToString());
			intent.PutExtra("Minute", AlarmPassed.Minute.ToString());

			// BroadcastID as the request code keeps one pending intent per alarm, and
			// CancelCurrent replaces an existing one so the new extras take effect.
			PendingIntent pendingIntent = PendingIntent.GetBroadcast(contextPassed, AlarmPassed.BroadcastID, intent, PendingIntentFlags.CancelCurrent);

			//Set the alarm
			AlarmManager alarmManager = (AlarmManager)contextPassed.GetSystemService(Context.AlarmService);
			alarmManager.Cancel(pendingIntent);
			// RtcWakeup fires at wall-clock time and wakes the device.
			alarmManager.Set(AlarmType.RtcWakeup, milliToAlarm, pendingIntent);

			//Make a Toast that shows how long until the alarm fires
			DisplayToast(contextPassed, AlarmPassed.GetTimeUntilAlarmAsString(TimeTilArray[0], TimeTilArray[1], TimeTilArray[2]), ToastLength.Short);
		}

		public static Mi_LightPCL.Songs GetListOfSongs(Context ContextPassed)
		{
			ContentResolver contentResolver = ContextPassed.ContentResolver;
			Android.Net.Uri contentUri = MediaStore.Audio.Media.ExternalContentUri;
			// Null projection and selection return every column of every external audio row.
			ICursor cursor = contentResolver.Query(contentUri,
														null,
														null,
														null,
														null);
			Mi_LightPCL.Songs tmpSongsList = new Mi_LightPCL.Songs();
			if (cursor != null)
			{
				if (cursor.MoveToFirst())
				{
					int titleColumn = cursor.GetColumnIndex(MediaStore.Audio.Media.InterfaceConsts.Title);
					int idColumn = cursor.GetColumnIndex(MediaStore.Audio.Media.InterfaceConsts.Id);
					int artistColumn = cursor.GetColumnIndex(MediaStore.Audio.Media.InterfaceConsts.Artist);
					int albumColumn = cursor.GetColumnIndex(MediaStore.Audio.Media.InterfaceConsts.Album);

					do
					{
						long thisId = cursor.GetLong(idColumn);
						string thisTitle = cursor.GetString(titleColumn);
						string thisArtist = cursor.GetString(artistColumn);
						string thisAlbum = cursor.GetString(albumColumn);
						tmpSongsList.Add(new Mi_LightPCL.Song(thisId, thisArtist, thisAlbum, thisTitle));
					}
					while (cursor.MoveToNext());
				}
				cursor.Close();
			}
			// Inserted at 0 in this order, "Random" (-1) ends up first and "None" (-2) second,
			// even when the query returned nothing.
			tmpSongsList.Insert(0, new Mi_LightPCL.Song(-2, "", "", "None"));
			tmpSongsList.Insert(0, new Mi_LightPCL.Song(-1, "", "", "Random"));
			return tmpSongsList;
		}

		public static string GetFilePathFromData(Context context, Intent data)
		{
			string result = "";
			ICursor cursor = null;
			try
			{
				string[] proj = { MediaStore.Images.Media.InterfaceConsts.Data };
				cursor = context.ContentResolver.Query(data.Data, proj, null, null, null);
				// Throws if the path column is absent; the finally block still closes the cursor
				// before the exception leaves.
				int column_index = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
				cursor.MoveToFirst();
				result = cursor.GetString(column_index);
			}
			finally
			{
				if (cursor != null)
					cursor.Close();
			}
			return result;
		}

		public static Bitmap GetBitmapFromFilePath(string filePath, int reqHeight, int reqWidth)
		{
			BitmapFactory.Options options = new BitmapFactory.Options
			{
				InJustDecodeBounds = true
			};
			// With InJustDecodeBounds set, this decode only fills OutHeight and OutWidth.
			BitmapFactory.DecodeFile(filePath, options);
			float height = options.OutHeight;
			float width = options.OutWidth;
			double inSampleSize = 1;
			if (height > reqHeight || width > reqWidth)
			{
				int halfHeight = (int)(height / 2);
				int halfWidth = (int)(width / 2);
				// Doubles the sample size while both halved sides stay above the target: for
				// 4000x3000 with 500x500 requested, halves 2000 and 1500 give 2, then 4, then stop
				// at 500, so the image decodes at 1000x750.
				while ((halfHeight / inSampleSize) > reqHeight && (halfWidth / inSampleSize) > reqWidth)
				{
					inSampleSize *= 2;
				}
			}
			options.InSampleSize = (int)inSampleSize;
			options.InJustDecodeBounds = false;
			Bitmap bmp = BitmapFactory.DecodeFile(filePath, options);

			ExifInterface ei = new ExifInterface(filePath);
			int orientation = ei.GetAttributeInt(ExifInterface.TagOrientation, -1);

			// EXIF values 6, 3 and 8 map to 90, 180 and 270 degrees; any other positive value
			// gives 0, which still creates a new, unrotated bitmap.
			if (orientation > 0)
			{
				int rotate = 0;

				// Determine the angle the image needs to be rotated
				// Only supports 90 degree snap-rotation
				switch (orientation)
				{
					case 6:
						rotate = 90; break;
					case 3:
						rotate = 180; break;
					case 8:
						rotate = 270; break;
					default:
						break;
				}

				// Rotate the bitmap
				Matrix matrix = new Matrix();
				matrix.PostRotate(rotate);
				bmp = Bitmap.CreateBitmap(bmp, 0, 0, bmp.Width, bmp.Height, matrix, true);
			}
			return bmp;
		}

		public static int CalculateWidgetCellSize(int size)
		{
			// 146 gives (148)/74 = 2 cells; anything under 72 gives 0, raised to the minimum of 1.
			int cellSpan = (size + 2) / 74;
			return cellSpan > 0 ? cellSpan : 1;
		}

		//Stops the current toast if any and shows a new Toast
		public static void DisplayToast(Context context, string message, ToastLength length = ToastLength.Short)
		{
			if (ToastToDisplay != null)
			{
				ToastToDisplay.Cancel();
			}
			ToastToDisplay = Toast.MakeText(context, message, length);
			ToastToDisplay.Show();
		}
	}
}
