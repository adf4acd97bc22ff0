/*
 * Shows a yes/no dialog whose title and message come from the public Title and Message fields,
 * which must be set before the view is built. Each button raises its own event, DialogConfirmed or
 * DialogCancelled, and then dismisses the dialog.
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
	class Dialog_Confirmation : DialogFragment
	{
		public string Title = "";
		public string Message = "";

		public EventHandler DialogConfirmed;
		public EventHandler DialogCancelled;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			// Inflate the structure of the dialog
			View view = inflater.Inflate(Resource.Layout.Dialog_Confirmation, container, false);

			// Set information in dialog
			view.FindViewById<TextView>(Resource.Id.textViewDialogConfirmationTitle).Text = Title;
			view.FindViewById<TextView>(Resource.Id.textViewDialogConfirmationMessage).Text = Message;

			// Set the buttons
			view.FindViewById<Button>(Resource.Id.buttonAccept).Click += ConfirmButton_ButtonClick;
			view.FindViewById<Button>(Resource.Id.buttonCancel).Click += CancelButton_ButtonClick;

			// Now that it's all setup, remove the default title
			Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

			// return the dialog box
			return view;
		}

		#region SpotsClicked

		/// <summary>
		/// The event fires before Dismiss, so a handler runs while the dialog is still open; with
		/// no subscriber the dialog just closes.
		/// </summary>
		void ConfirmButton_ButtonClick(object sender, EventArgs args)
		{
			RaiseDialogConfirmed();
			Dismiss();
		}

		void CancelButton_ButtonClick(object sender, EventArgs args)
		{
			RaiseDialogCancelled();
			Dismiss();
		}

		/// <summary>
		/// Checks for a subscriber first, so raising the event with none attached does nothing.
		/// </summary>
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
		#endregion
	}
}
