/*
 * Feeds the alarm dialog's mode spinner. The collapsed spinner shows one row prefixed with "Mode:
 * ", and the open list shows each bare mode name in an expanded layout. Both views take their text
 * by position from the static Modes.ListOfModesForAlarm, not from the list given to the
 * constructor.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Database;
using Android.Provider;
using Android.Widget;

using Mi_LightPCL;

namespace ZenleLin_Controller_Droid
{
	class Adapter_ModeList : ArrayAdapter
	{

		private readonly Context Context;
		private LayoutInflater Inflater;

		public Adapter_ModeList(Context context, int textViewResourceId, List<string> Modes, LayoutInflater inflater) : base(context, textViewResourceId, Modes)
		{
			this.Context = context;
			this.Inflater = inflater;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;

			if (view == null)
			{
				view = this.Inflater.Inflate(Resource.Layout.Listview_ModeItem, null);
				view.FindViewById<TextView>(Resource.Id.textViewModeItemTitle).Text = "Mode: " + Modes.ListOfModesForAlarm[position];
			}
			return view;
		}

		public override View GetDropDownView(int position, View convertView, ViewGroup parent)
		{
			// A fresh row is inflated for every drop-down entry, so no reused row keeps another
			// mode's name.
			View view = this.Inflater.Inflate(Resource.Layout.Listview_ModeItem_Expanded, null);
			view.FindViewById<TextView>(Resource.Id.textViewModeItemTitle).Text = Modes.ListOfModesForAlarm[position];
			return view;
		}
	}
}
