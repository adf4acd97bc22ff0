/*
 * Adapter that shows each Networks entry as a row with its SSID, a lock icon for secure networks
 * and a signal-strength icon. GetItemId returns the row position, and the activity uses that
 * position as an index into the same list.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;

using Mi_LightPCL;

namespace ZenleLin_Controller_Droid
{
    class Adapter_ConfigurationNetworks : BaseAdapter
    {
        readonly Activity Context;
        private List<Networks> wifiList;

        public Adapter_ConfigurationNetworks(Activity newContext, List<Networks> wifiListPassed)
        {
            Context = newContext;
            wifiList = wifiListPassed;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;

            // Reuses a recycled row if one is given and inflates a new one only when there is
            // none.
            if (view == null)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.wifi_item_1, null);
            }

            view.FindViewById<TextView>(Resource.Id.textViewWifi_1).Text = wifiList[position].SSID;

            view.FindViewById<ImageView>(Resource.Id.imageViewWifiProtect_1).SetImageResource(wifiList[position].Secure ? Resource.Drawable.orange_lock : Resource.Drawable.orange_lock_open);

            // Signal of 66 or more shows four bars, 33 to 65 shows three, and anything lower shows
            // two; for example, 50 gets black_network_3.
            if (wifiList[position].Signal >= 66)
            {
                view.FindViewById<ImageView>(Resource.Id.imageViewSignalStrength_1).SetImageResource(Resource.Drawable.black_network_4);
            }
            else if (wifiList[position].Signal >= 33)
            {
                view.FindViewById<ImageView>(Resource.Id.imageViewSignalStrength_1).SetImageResource(Resource.Drawable.black_network_3);
            }
            else
            {
                view.FindViewById<ImageView>(Resource.Id.imageViewSignalStrength_1).SetImageResource(Resource.Drawable.black_network_2);
            }

            return view;
        }

        public override int Count
        {
            get
            {
                return wifiList.Count;
            }
        }

        /// <summary>
        /// Returns null for every row; callers index the list they passed in instead.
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
