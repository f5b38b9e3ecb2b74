/*
 * Feeds a two-column info list from DataListItem entries, showing Kod and Ad in each help_infolist
 * row.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace MelmeFen
{
    public class InfoListAdapter : BaseAdapter
    {
        /// <summary>
        /// This is the caller's list itself, not a copy.
        /// </summary>
        public List<DataListItem> _dataList;
        private Activity _activity;

        public InfoListAdapter(Activity activity, List<DataListItem> dataList)
        {
            _activity = activity;
            _dataList = dataList;
        }


        public override int Count
        {
            get { return _dataList.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the position, not the item; callers index _dataList.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Recycled rows are reused, but both text views are looked up again on every call.
            View rowView = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.help_infolist, parent, false);

            TextView txt;
            TextView txt2;

            //Set the Name of the item
            txt = rowView.FindViewById<TextView>(Resource.Id.txtinfolistfirst);
            txt2 = rowView.FindViewById<TextView>(Resource.Id.txtinfolistsecond);

            txt.Text = _dataList[position].Kod;
            txt2.Text = _dataList[position].Ad;
 

            return rowView;
        }
    }
}
