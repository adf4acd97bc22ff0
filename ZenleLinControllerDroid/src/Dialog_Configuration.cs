/*
 * Password prompt for one network: it shows name, and on OK it copies the typed text into
 * password, raises DialogConfirmed and dismisses itself. Cancel raises DialogCancelled and
 * dismisses. name must be set before the dialog is shown, since OnCreateView reads it.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;

namespace ZenleLin_Controller_Droid
{
    class Dialog_Configuration : DialogFragment
    {
        /// <summary>
        /// Placeholder text shown if the caller never sets name.
        /// </summary>
        public string name = "Wifi Name";

        private EditText PasswordTXT;

        /// <summary>
        /// Stays empty unless OK is pressed.
        /// </summary>
        public string password = "";

        /// <summary>
        /// Plain delegate fields instead of events, so outside code can also invoke or replace
        /// them; callers add handlers with +=.
        /// </summary>
        public EventHandler DialogConfirmed;

        public EventHandler DialogCancelled;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = inflater.Inflate(Resource.Layout.wificonfirmation, container, false);

            view.FindViewById<TextView>(Resource.Id.ssid).Text = name;

            PasswordTXT = view.FindViewById<EditText>(Resource.Id.txtPassword);

            Button okButton = view.FindViewById<Button>(Resource.Id.btnOk);
            okButton.Click += ConfirmButton_ButtonClick;

            Button cancelButton = view.FindViewById<Button>(Resource.Id.btnCancel);
            cancelButton.Click += CancelButton_ButtonClick;

            // Remove the title bar from the dialog box
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            return view;
        }

        private void ConfirmButton_ButtonClick(object sender, EventArgs args)
        {
            // Saved before the handler is raised so it can read the typed password from this
            // field.
            password = PasswordTXT.Text;
            RaiseDialogConfirmed();
            Dismiss();
        }

        private void CancelButton_ButtonClick(object sender, EventArgs args)
        {
            RaiseDialogCancelled();
            Dismiss();
        }


        internal void RaiseDialogConfirmed()
        {
            // With no handler attached nothing is raised, but the dialog still dismisses.
            if (DialogConfirmed != null)
            {
                DialogConfirmed(this, EventArgs.Empty);
            }
        }

        internal void RaiseDialogCancelled()
        {
            if (DialogCancelled != null)
            {
                DialogCancelled(this, EventArgs.Empty);
            }
        }
    }
}
