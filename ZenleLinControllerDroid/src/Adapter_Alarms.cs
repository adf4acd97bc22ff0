using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Style;

using Java.Lang;

using Mi_LightPCL;
namespace ZenleLin_Controller_Droid
{
	/// <summary>
	/// Lists alarms with edit and delete buttons; the buttons report the row position through the
	/// two events.
	/// </summary>
	class Adapter_Alarms : BaseAdapter
	{
		readonly Activity Context;
		List<Alarm> Alarms;

		public EventHandler<int> EditButtonPressed;
		public EventHandler<int> DeleteButtonPressed;

		public Adapter_Alarms(Activity contextPassed, List<Alarm> AlarmsPassed)
		{
			this.Context = contextPassed;
			this.Alarms = AlarmsPassed;
		}
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A recycled convertView would keep another alarm's texts and click handlers, which are
			// bound only when a row is inflated, so every row is inflated anew.
			View view = null;

			if (view == null)
			{
				// create a new view from the layout
				view = Context.LayoutInflater.Inflate(Resource.Layout.Listview_Alarms, null);
				// Set texts to information
				view.FindViewById<TextView>(Resource.Id.TextViewTime).Text = Alarms[position].GetTimeToDisplay();
				TextView DaysView = view.FindViewById<TextView>(Resource.Id.TextViewDays);
				// Set days text
				string DaysText = Alarms[position].GetDaysForListView();
				if (DaysText == "Mo, Tu, We, Th, Fr, Sa, Su")
				{
					// Format weekdays
					SpannableString str = new SpannableString(DaysText);

					// With 7 days, span starts are 0,4,8,...,24; the last span covers characters
					// 24-25 ("Su").
					for (int i = 0; i < 7; i++)
					{
						// Each day takes two characters plus the separator ", " so 4 characters per day
						int Start = i * 4;
						// The day and its comma are three characters,
						// Sunday is last and has no separator so it is two characters
						int numberOfChars = i == 6 ? 2 : 3;

						// The list starts on Monday but the alarm's days start on Sunday,
						// so Sunday is index 0 and every other day is shifted by one
						int index = i == 6 ? 0 : i + 1;

						// Display days the alarm goes off in a different color than the others
						if (Alarms[position].Days[index])
						{
							// Days the alarm is set for get the lighter grey (60) and the other
							// days the darker grey (20).
							str.SetSpan(new ForegroundColorSpan(new Android.Graphics.Color(60, 60, 60, 255)), Start, Start + numberOfChars, Android.Text.SpanTypes.ExclusiveExclusive);
						}
						else
						{
							str.SetSpan(new ForegroundColorSpan(new Android.Graphics.Color(20, 20, 20, 255)), Start, Start + numberOfChars, Android.Text.SpanTypes.ExclusiveExclusive);

						}
					}

					// Now set the Textview's text
					DaysView.TextFormatted = str;
				}
				else
				{
					// just set text to the days of the alarm, without any formatting.
					DaysView.Text = DaysText;
				}
				// Do this so that the scrolling continues in android lists that have links in them.
				DaysView.Focusable = false;
				// Keeps link handling from taking the touch so the list can still scroll.
				DaysView.LinksClickable = false;

				// Set background and alpha channel if disabled
				if (Alarms[position].Enabled == true)
				{
					view.FindViewById<ImageView>(Resource.Id.ImageView_Enabled).SetBackgroundResource(Resource.Color.GreenColor);
					view.FindViewById<LinearLayout>(Resource.Id.mainBackground).Alpha = 1.0f;
				}
				else
				{
					view.FindViewById<ImageView>(Resource.Id.ImageView_Enabled).SetBackgroundResource(Resource.Color.RedColor);
					view.FindViewById<LinearLayout>(Resource.Id.mainBackground).Alpha = 0.25f;
				}

				// Show event to edit the alarm.
				view.FindViewById<ImageView>(Resource.Id.ImageView_Edit).Click += (object obj, EventArgs ev) => { RaiseEditButtonPressed(position); };

				// Show event to delete the alarm
				view.FindViewById<ImageView>(Resource.Id.ImageView_Delete).Click += (object obj, EventArgs ev) => { RaiseDeleteButtonPressed(position); };
			}
			return view;
		}

		internal void RaiseEditButtonPressed(int PositionPassed)
		{
			if (this.EditButtonPressed != null)
			{
				this.EditButtonPressed(this, PositionPassed);
			}
		}

		internal void RaiseDeleteButtonPressed(int PositionPassed)
		{
			if (this.DeleteButtonPressed != null)
			{
				this.DeleteButtonPressed(this, PositionPassed);
			}
		}

		public override int Count
		{
			get
			{
				return Alarms.Count;
			}
		}

		/// <summary>
		/// Returns no item; callers use the position and the list directly.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}
	}
}
