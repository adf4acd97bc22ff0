/*
 * Feeds an expandable list of bridges split into an online group and an offline group.
 * GetChildrenCount counts each group from Globals.ListOfBridges by Connected state. GetChildView
 * maps a group and child position onto a sorted copy of the list: bridges not offline come first,
 * then offline ones, each ordered by name. Each row shows name, description, photo and a coloured
 * status icon. Its settings button opens Activity_Editor with the bridge's index in the unsorted
 * list.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Mi_LightPCL;
using System.Collections.Generic;
using System.Linq;

namespace ZenleLin_Controller_Droid
{
    /// <summary>
    /// Two groups: 0 holds controllers that are not offline (mobile, through the relay, counts as
    /// online), 1 holds offline ones.
    /// </summary>
    public class Adapter_BridgeList : BaseExpandableListAdapter
    {
        /// <summary>
        /// Activity used both to inflate rows and to start the editor.
        /// </summary>
        private readonly Activity Context;

        public Adapter_BridgeList(Activity newContext)
        {
            Context = newContext;
        }
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            View view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = Context.LayoutInflater.Inflate(Resource.Layout.BridgeList_GroupView, null);

            TextView TxtItemName = view.FindViewById<TextView>(Resource.Id.BridgeList_TextBox_GroupName);
            TxtItemName.Text = (groupPosition == 0) ? "Online" : "Offline";
            // Only the offline heading gets its own text colour here; the online heading keeps the
            // layout's colour.
            if (groupPosition == 1)
            {
                TxtItemName.SetTextColor(Color.ParseColor("#f65656"));
            }
           return view;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            // A fresh row is inflated on every call; convertView is not reused for children.
            View view = Context.LayoutInflater.Inflate(Resource.Layout.BridgeList_Children, null, false);
            GetChildViewHelper(groupPosition, childPosition);
            //Add an Alpha for OffLine
            LinearLayout ITEM = view.FindViewById<LinearLayout>(Resource.Id.BridgeList_ChildView_Item);
            // Offline rows are drawn half transparent; online rows are fully opaque.
            ITEM.Alpha = (groupPosition == 0) ? 1 : 0.5f;

            // Offline children follow every online one in the sorted copy, so their index is
            // offset by the online count. For example, with 3 online bridges, child 1 of group 1
            // lands at position 4.
            int positionSelected = (groupPosition == 0) ? childPosition : GetChildrenCount(0) + childPosition;

            //Order List by Connected and Name
            List<Bridge> tempList = Globals.ListOfBridges.OrderBy(o => (o.Connected == Bridge.ConnectedState.offline))
              .ThenBy(o => o.Name).ToList();

            // If the list has shrunk below the requested position, the row falls back to the first
            // bridge and the list is told its data is invalid so it rebuilds.
            if (positionSelected >= tempList.Count())
            {
                positionSelected = 0;
                NotifyDataSetInvalidated();
            } 


            string bridgeSelected = tempList[positionSelected].MACID;
            // The sorted copy only picks the bridge. Its MACID is looked up in
            // Globals.ListOfBridges so the index handed to the editor is the one
            // GetBridgeFromIndex expects. The first bridge with that MACID is taken.
            int listPosition = Globals.ListOfBridges.FindIndex(o => o.MACID == bridgeSelected);

            TextView TxtItemName = view.FindViewById<TextView>(Resource.Id.BridgeList_Child_Name);
            TxtItemName.Text = Globals.ListOfBridges[listPosition].Name;

            TextView TxtItemDescription = view.FindViewById<TextView>(Resource.Id.BridgeList_Child_Description);
            TxtItemDescription.Text = Globals.ListOfBridges[listPosition].Description;

            ImageView imageView = view.FindViewById<ImageView>(Resource.Id.BridgeList_Child_Icon);
            imageView.Alpha = (groupPosition == 0) ? 1 : 0.5f;
            if (listPosition != -1 && Globals.ListOfBridges[listPosition].ImageID != "")
            {
                Bitmap bitmap = Globals_Android.GetBitmapFromFilePath(Globals.ListOfBridges[listPosition].ImageID, 
                    150, 150);
                if (bitmap != null)
                {
                    imageView.SetImageBitmap(bitmap);
                }
            }
            else
            {
                imageView.SetImageResource(Resource.Drawable.icon_nopic);
            }
            
            ImageView imageViewStatus = view.FindViewById<ImageView>(Resource.Id.BridgeList_Child_Status);
            // Mobile shows yellow, offline red and wifi green; any other state keeps the layout's
            // default image.
            switch (Globals.ListOfBridges[listPosition].Connected)
            {
                case (Bridge.ConnectedState.mobile):
                    imageViewStatus.SetImageResource(Resource.Drawable.icon_connected_yellow);
                    break;
                case (Bridge.ConnectedState.offline):
                    imageViewStatus.SetImageResource(Resource.Drawable.icon_connected_red);
                    break;
                case (Bridge.ConnectedState.wifi):
                    imageViewStatus.SetImageResource(Resource.Drawable.icon_connected_green);
                    break;
                default:
                    break;
            }
            //Settings Button
            ImageView SettingButton = view.FindViewById<ImageView>(Resource.Id.BridgeList_SettingButton);
            // The handler captures listPosition as it was when this row was built.
            SettingButton.Click += (obj, ev) =>
            {
                var intent = new Intent(Context, typeof(Activity_Editor));
                intent.PutExtra("BridgeIndexSelected", listPosition);
                Context.StartActivity(intent);
            };
            return view;
        }

        void GetChildViewHelper(int groupPosition, int childPosition)
        {

        }

        public override int GetChildrenCount(int groupPosition)
        {
            // position is 1 for group 0 and 0 for group 1.
            int position = (groupPosition == 0) ? 1 : 0;
            // The online group keeps entries not offline; the offline group keeps offline ones.
            var tempList = Globals.ListOfBridges.FindAll(obj => obj.Connected.Equals(Bridge.ConnectedState.offline) != (position == 1));
            return tempList.Count;
        }
        public override int GroupCount => 2;

        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override bool HasStableIds => true;
    }
}
