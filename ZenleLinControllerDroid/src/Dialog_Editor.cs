/*
 * Shows a dialog with a title, two lines of text and Edit and Delete buttons. Callers set the
 * public text fields and handlers before showing it, because OnCreateView reads them when the view
 * is built. Each button calls its handler, if one is set, and then closes the dialog.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace ZenleLin_Controller_Droid
{
    class Dialog_Editor : DialogFragment
    {
        /// <summary>
        /// Placeholder texts, shown unless the caller replaces them before the view is created.
        /// </summary>
        public string Title = "Title";
        public string TextMain = "Text Main";
        public string TextSecondary = "Text Secondary";
        /// <summary>
        /// Plain delegate fields rather than events, so assigning one replaces any earlier handler.
        /// </summary>
        public EventHandler EditButtonClicked;
        public EventHandler DeleteButtonClicked;

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.dialogbox_setting, container, false);
            
            TextView title = view.FindViewById<TextView>(Resource.Id.DialogSetting_Title);
            title.Text = Title;

            TextView textMain = view.FindViewById<TextView>(Resource.Id.DialogSetting_TextMain);
            textMain.Text = TextMain;

            TextView textSecondary = view.FindViewById<TextView>(Resource.Id.DialogSetting_TextSecondary);
            textSecondary.Text = TextSecondary;

            Button btnEdit = view.FindViewById<Button>(Resource.Id.DialogSetting_Edit_Button);
            btnEdit.Click += EditButton_Click;

            Button btnDelete = view.FindViewById<Button>(Resource.Id.DialogSetting_Delete_Button);
            btnDelete.Click += DeleteButton_Click;

            //REMOVE THE TITLE BAR
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            return view;
        }
        void EditButton_Click(object sender, EventArgs args)
        {
            // The caller's handler runs before the dialog closes.
            RaiseEditButtonClicked();
            Dismiss();
        }
        void DeleteButton_Click(object sender, EventArgs args)
        {
            RaiseDeleteButtonClicked();
            Dismiss();
        }
        internal void RaiseEditButtonClicked()
        {
            if (EditButtonClicked != null)
            {
                EditButtonClicked(this, EventArgs.Empty);
            }
        }
        internal void RaiseDeleteButtonClicked()
        {
            if (DeleteButtonClicked != null)
            {
                DeleteButtonClicked(this, EventArgs.Empty);
            }
        }
    }
}
