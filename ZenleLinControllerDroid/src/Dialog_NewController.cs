/*
 * Shows a menu of three choices for adding a controller: configure, refresh and store. Each choice
 * is a tappable layout that raises its own event and then closes the dialog. Cancel only closes
 * the dialog and raises no event, so handlers hear nothing when the user backs out.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using Mi_LightPCL;

namespace ZenleLin_Controller_Droid
{
	class Dialog_NewController : DialogFragment
	{
		public EventHandler<EventArgs> ConfigureClicked;
		public EventHandler<EventArgs> RefreshClicked;
		public EventHandler<EventArgs> StoreClicked;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			// Inflate the structure of the dialog
			View view = inflater.Inflate(Resource.Layout.Dialog_NewController, container, false);

			// Set the buttons
			view.FindViewById<RelativeLayout>(Resource.Id.layoutConfigure).Click += ConfigureButton_ButtonClick;
			view.FindViewById<RelativeLayout>(Resource.Id.layoutRefresh).Click += RefreshButton_ButtonClick;
			view.FindViewById<RelativeLayout>(Resource.Id.layoutStore).Click += StoreButton_ButtonClick;
			view.FindViewById<Button>(Resource.Id.buttonCancel).Click += CancelButton_ButtonClick;

			// Now that it's all setup, remove the default title
			Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

			// return the dialog box
			return view;
		}

		#region SpotsClicked
		/// <summary>
		/// Passes on the click's own EventArgs rather than a new instance, and raises nothing when
		/// no handler is attached. The refresh and store Raise methods follow the same pattern.
		/// </summary>
		internal void RaiseConfigure_Click(EventArgs e)
		{
			if (this.ConfigureClicked != null)
			{
				this.ConfigureClicked(this, e);
			}
		}

		/// <summary>
		/// Raises the event before Dismiss, so the handler runs while the dialog is still showing.
		/// </summary>
		void ConfigureButton_ButtonClick(object sender, EventArgs e)
		{
			RaiseConfigure_Click(e);
			Dismiss();
		}
		internal void RaiseRefresh_Click(EventArgs e)
		{
			if (this.RefreshClicked != null)
			{
				this.RefreshClicked(this, e);
			}
		}

		void RefreshButton_ButtonClick(object sender, EventArgs e)
		{
			RaiseRefresh_Click(e);
			Dismiss();
		}
		internal void RaiseStore_Click(EventArgs e)
		{
			if (this.StoreClicked != null)
			{
				this.StoreClicked(this, e);
			}
		}

		void StoreButton_ButtonClick(object sender, EventArgs e)
		{
			RaiseStore_Click(e);
			Dismiss();
		}

		void CancelButton_ButtonClick(object sender, EventArgs e)
		{
			Dismiss();
		}
		#endregion

	}
}
