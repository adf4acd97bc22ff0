/*
 * Adapter that shows each string of a list as one text row in the wifi_item_0 layout. Rows map
 * one-to-one onto list positions, and a recycled row is reused when one is given.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Views;
using Android.Widget;

namespace ZenleLin_Controller_Droid
{
    class Adapter_SimpleList : BaseAdapter
    {
        readonly Activity Context;
        private List<string> mList;

        public Adapter_SimpleList(Activity contextPassed, List<string> ListPassed)
        {
            Context = contextPassed;
            mList = ListPassed;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;

            if (view == null)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.wifi_item_0, null);
            }

            var text = view.FindViewById<TextView>(Resource.Id.textViewWifi_0);

            text.Text = mList[position];

            return view;
        }

        public override int Count
        {
            get
            {
                return mList.Count;
            }
        }

        /// <summary>
        /// Always null; callers look items up in their own list by position.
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
