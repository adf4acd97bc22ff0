/*
 * Shows a dialog for creating or editing an alarm, with a clock for the time, toggle buttons for
 * seven days and four zones, and spinners for the ringtone and the light mode. The caller sets the
 * public fields before the view is built, and OnCreateView uses them to preset every control. Day
 * and zone buttons flip their entry in DaysSelected or ZonesSelected and repaint from it, so those
 * arrays hold the live selection. Accept raises DialogConfirmed and closes only when at least one
 * day and one zone are on; otherwise it raises DialogInvalidDayCount and the dialog stays open.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using Mi_LightPCL;

namespace ZenleLin_Controller_Droid
{
	class Dialog_Alarm : DialogFragment
	{
		/// <summary>
		/// Indexed Sunday first: 0 is Sunday, 1 is Monday and so on through 6 for Saturday,
		/// matching the button handlers and ChangeDay. It is toggled in place, so an array assigned
		/// by the caller is changed directly.
		/// </summary>
		public bool[] DaysSelected = new bool[7];
		/// <summary>
		/// Indexes 0 to 3 hold zones One to Four, as ChangeZone maps them.
		/// </summary>
		public bool[] ZonesSelected = new bool[4];

		public string Title = "";

		Button ZoneOneButton;
		Button ZoneTwoButton;
		Button ZoneThreeButton;
		Button ZoneFourButton;
		Button MondayButton;
		Button TuesdayButton;
		Button WednesdayButton;
		Button ThursdayButton;
		Button FridayButton;
		Button SaturdayButton;
		Button SundayButton;
		
		/// <summary>
		/// Must be set before the dialog is shown, because OnCreateView builds the song adapter
		/// from it and searches it for SongID.
		/// </summary>
		public Songs ListOfSongs;
		public View_Clock Clock;
		public Spinner MusicSelector;
		public Spinner ModeSelector;

		/// <summary>
		/// Hour, Minute, SongID and Mode are read only in OnCreateView, to preset the clock and the
		/// spinners; nothing in this class writes the user's choices back to them.
		/// </summary>
		public int Minute;
		public int Hour;
		public long SongID;
		public string Mode;

		/// <summary>
		/// Each Raise method checks for a subscriber first, so an event with no handler attached is
		/// skipped.
		/// </summary>
		public EventHandler DialogConfirmed;
		public EventHandler DialogCancelled;
		/// <summary>
		/// Raised when Accept is pressed with no day or with no zone selected, not only when the
		/// day set is empty.
		/// </summary>
		public EventHandler DialogInvalidDayCount;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			// Inflate the structure of the dialog
			View view = inflater.Inflate(Resource.Layout.Dialog_Alarm, container, false);


			// Set the title of the dialog
			view.FindViewById<TextView>(Resource.Id.textViewDialogAlarmTitle).Text = Title;

			// Set the buttons
			view.FindViewById<Button>(Resource.Id.buttonAccept).Click += ConfirmButton_ButtonClick;
			view.FindViewById<Button>(Resource.Id.buttonCancel).Click += CancelButton_ButtonClick;


			// Populate the list of songs
			Adapter_SongList MusicSelectAdapter = new Adapter_SongList(inflater.Context, Resource.Id.textViewSongItemTitle, ListOfSongs, inflater);
			// After the adapter is set, the spinner is preset to the position of the first song
			// whose ID equals SongID.
			MusicSelector = view.FindViewById<Spinner>(Resource.Id.musicSelectSpinner);
			MusicSelector.Adapter = MusicSelectAdapter;

			// Start it to default selection selected
			MusicSelector.SetSelection(ListOfSongs.IndexOf(ListOfSongs.Find(o => o.ID == SongID)));




			// Next set the clock
			Clock = view.FindViewById<View_Clock>(Resource.Id.clockOnAlarm);
			// The clock starts at the Hour and Minute fields, and the time the user picks stays on
			// the public Clock view.
			Clock.SetTime(Hour, Minute);



			// Now get buttons for days
			SundayButton = view.FindViewById<Button>(Resource.Id.buttonSunday);
			MondayButton = view.FindViewById<Button>(Resource.Id.buttonMonday);
			TuesdayButton = view.FindViewById<Button>(Resource.Id.buttonTuesday);
			WednesdayButton = view.FindViewById<Button>(Resource.Id.buttonWednesday);
			ThursdayButton = view.FindViewById<Button>(Resource.Id.buttonThursday);
			FridayButton = view.FindViewById<Button>(Resource.Id.buttonFriday);
			SaturdayButton = view.FindViewById<Button>(Resource.Id.buttonSaturday);

			// Now Set the events of them being pressed
			SundayButton.Click += (o, e) =>
			{
				DaysSelected[0] = !DaysSelected[0];
				ChangeDay(0);
			};
			MondayButton.Click += (o, e) =>
			{
				DaysSelected[1] = !DaysSelected[1];
				ChangeDay(1);
			};
			TuesdayButton.Click += (o, e) =>
			{
				DaysSelected[2] = !DaysSelected[2];
				ChangeDay(2);
			};
			WednesdayButton.Click += (o, e) =>
			{
				DaysSelected[3] = !DaysSelected[3];
				ChangeDay(3);
			};
			ThursdayButton.Click += (o, e) =>
			{
				DaysSelected[4] = !DaysSelected[4];
				ChangeDay(4);
			};
			FridayButton.Click += (o, e) =>
			{
				DaysSelected[5] = !DaysSelected[5];
				ChangeDay(5);
			};
			SaturdayButton.Click += (o, e) =>
			{
				DaysSelected[6] = !DaysSelected[6];
				ChangeDay(6);
			};

			// Paint all seven day buttons once from the incoming DaysSelected, because the click
			// handlers repaint only the button they toggle.
			for (int i = 0; i < 7; i++)
			{
				ChangeDay(i);
			}


			ZoneOneButton = view.FindViewById<Button>(Resource.Id.buttonZoneOne);
			ZoneTwoButton = view.FindViewById<Button>(Resource.Id.buttonZoneTwo);
			ZoneThreeButton = view.FindViewById<Button>(Resource.Id.buttonZoneThree);
			ZoneFourButton = view.FindViewById<Button>(Resource.Id.buttonZoneFour);

			// Now Set the events of them being pressed
			ZoneOneButton.Click += (o, e) =>
			{
				ChangeZone(ZoneID.One);
			};
			ZoneTwoButton.Click += (o, e) =>
			{
				ChangeZone(ZoneID.Two);
			};
			ZoneThreeButton.Click += (o, e) =>
			{
				ChangeZone(ZoneID.Three);
			};
			ZoneFourButton.Click += (o, e) =>
			{
				ChangeZone(ZoneID.Four);
			};

			// Refresh the zone buttons without toggling any zone
			ChangeZone(ZoneID.All);



			// Populate the list of Modes
			Adapter_ModeList ModeAdapter = new Adapter_ModeList(inflater.Context, Resource.Id.textViewModeItemTitle, Modes.ListOfModesForAlarm, inflater);
			ModeSelector = view.FindViewById<Spinner>(Resource.Id.spinnerModes);
			ModeSelector.Adapter = ModeAdapter;

			// Find returns the entry equal to Mode, and IndexOf turns it into the position the
			// spinner needs.
			ModeSelector.SetSelection(Modes.ListOfModesForAlarm.IndexOf(Modes.ListOfModesForAlarm.Find(o => o == Mode)));


			// Now that it's all setup, remove the default title
			Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

			// return the dialog box
			return view;
		}



		#region SpotsClicked

		void CancelButton_ButtonClick(object sender, EventArgs e)
		{
			RaiseDialogCancelled();
			// Cancel raises its event and closes without checking days or zones.
			Dismiss();
		}

		void ConfirmButton_ButtonClick(object sender, EventArgs e)
		{
			// For example, Monday selected with no zone fails this test.
			if (DaysSelected.Contains(true) && ZonesSelected.Contains(true))
			{
				// The event is raised before Dismiss, so handlers run while the dialog is still
				// showing.
				RaiseDialogConfirmed();
				Dismiss();
			}
			else
			{
				RaiseDialogInvalidDayCount();
			}
		}

		internal void RaiseDialogConfirmed()
		{
			if (this.DialogConfirmed != null)
			{
				this.DialogConfirmed(this, EventArgs.Empty);
			}
		}

		internal void RaiseDialogCancelled()
		{
			if (this.DialogCancelled != null)
			{
				this.DialogCancelled(this, EventArgs.Empty);
			}
		}
		internal void RaiseDialogInvalidDayCount()
		{
			if (this.DialogInvalidDayCount != null)
			{
				this.DialogInvalidDayCount(this, EventArgs.Empty);
			}
		}

		#endregion




		/// <summary>
		/// Repaints one day button from DaysSelected: the solid background marks a selected day and
		/// the blurred one an unselected day. Day uses the Sunday-first index 0 to 6, and any other
		/// value changes nothing.
		/// </summary>
		private void ChangeDay(int Day)
		{
			switch (Day)
			{
				case 0:
					if (DaysSelected[0]) { SundayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
					else { SundayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }
					break;
				case 1:
					if (DaysSelected[1]) { MondayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
					else { MondayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }
					break;
				case 2:
					if (DaysSelected[2]) { TuesdayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
					else { TuesdayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }
					break;
				case 3:
					if (DaysSelected[3]) { WednesdayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
					else { WednesdayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }
					break;
				case 4:
					if (DaysSelected[4]) { ThursdayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
					else { ThursdayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }
					break;
				case 5:
					if (DaysSelected[5]) { FridayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
					else { FridayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }
					break;
				case 6:
					if (DaysSelected[6]) { SaturdayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
					else { SaturdayButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }
					break;
			}
		}

		/// <summary>
		/// ZoneID.All, or any other value outside One to Four, matches no case, so the call only
		/// repaints. The buttons follow the same rule as the days: solid when selected, blurred
		/// when not.
		/// </summary>
		private void ChangeZone(ZoneID zonePassed)
		{
			// Only toggle the zone that was passed in,
			// then update the look of all the zone buttons
			switch (zonePassed)
			{
				case ZoneID.One:
					ZonesSelected[0] = !ZonesSelected[0];
					break;
				case ZoneID.Two:
					ZonesSelected[1] = !ZonesSelected[1];
					break;
				case ZoneID.Three:
					ZonesSelected[2] = !ZonesSelected[2];
					break;
				case ZoneID.Four:
					ZonesSelected[3] = !ZonesSelected[3];
					break;
			}

			// Each button's look is rebuilt from the array, so after any call the four buttons
			// match ZonesSelected.
			if (ZonesSelected[0]) { ZoneOneButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
			else { ZoneOneButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }

			if (ZonesSelected[1]) { ZoneTwoButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
			else { ZoneTwoButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }

			if (ZonesSelected[2]) { ZoneThreeButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
			else { ZoneThreeButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }

			if (ZonesSelected[3]) { ZoneFourButton.SetBackgroundResource(Resource.Drawable.RoundButtonBack); }
			else { ZoneFourButton.SetBackgroundResource(Resource.Drawable.RoundButtonBackBlur); }
		}
	}
}
