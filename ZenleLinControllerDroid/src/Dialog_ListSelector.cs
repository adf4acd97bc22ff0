/*
 * Shows a titled, borderless dialog that lists strings above a cancel button. Callers assign
 * activity, Title and ListItems and subscribe to ListClicked before showing it, because
 * OnCreateView reads them once when it builds the view. Tapping a row passes the click arguments
 * on to subscribers and then dismisses the dialog. Cancel dismisses it without raising anything.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Util;
using Android.Graphics.Drawables;

namespace ZenleLin_Controller_Droid
{
    class Dialog_ListSelector : DialogFragment
    {
        /// <summary>
        /// Context handed to the list adapter; it has to be assigned before the view is created.
        /// </summary>
        public Activity activity;
        public List<string> ListItems = new List<string> { "Custom List Items Here" };
        public string Title = "Title Here";

        /// <summary>
        /// Handlers get the original item click arguments, so they read the chosen index from
        /// e.Position and look it up in ListItems.
        /// </summary>
        public event EventHandler<AdapterView.ItemClickEventArgs> ListClicked;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Base

            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.Dialog_ListSelector, container, false);

            // Title setup

            var targetText = view.FindViewById<TextView>(Resource.Id.Text_Title);
            targetText.Text = Title;

            // List setup

            var listView = view.FindViewById<ListView>(Resource.Id.ListView_ListItems);
            listView.Adapter = new Adapter_SimpleList(activity, ListItems);
            listView.ItemClick += List_Click;

            // Buttons setup

            var cancelButton = view.FindViewById<Button>(Resource.Id.Button_ListCancel);
            cancelButton.Click += CancelButton_ButtonClick;

            // Get rid of title bar

            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            return view;
        }

        void List_Click(object sender, AdapterView.ItemClickEventArgs e)
        {
            RaiseList_Click(e);
            // Subscribers run before Dismiss, so they act while the fragment is still attached.
            Dismiss();
        }

        internal void RaiseList_Click(AdapterView.ItemClickEventArgs e)
        {
            if (ListClicked != null)
            {
                ListClicked(this, e);
            }
        }

        void CancelButton_ButtonClick(object sender, EventArgs e)
        {
            Dismiss();
        }
    }
}
