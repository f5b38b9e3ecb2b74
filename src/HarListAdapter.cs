/*
 * Feeds an Android list with rows of four text fields taken from a list of DataListItem, inflating
 * help_haritalist for each new row. Columns one to four show Kod, Ad, UstCode and AltCode.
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
    public class HarListAdapter : BaseAdapter
    {
        /// <summary>
        /// The caller's list itself is kept, not a copy, so later changes to it show up the next
        /// time GetView runs.
        /// </summary>
        public List<DataListItem> _dataList;
        private Activity _activity;

        public HarListAdapter(Activity activity, List<DataListItem> dataList)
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

        /// <summary>
        /// Returns the position, converted to a Java object, instead of the DataListItem; callers
        /// index _dataList themselves.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row is reused as it is, and its four text views are looked up again on
            // every call.
            View rowView = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.help_haritalist, parent, false);

            TextView txt;
            TextView txt2;
            TextView txt3;
            TextView txt4;

            //Set the Name of the item
            txt = rowView.FindViewById<TextView>(Resource.Id.txtharlistfirst);
            txt2 = rowView.FindViewById<TextView>(Resource.Id.txtharlistsecond);
            txt3 = rowView.FindViewById<TextView>(Resource.Id.txtharlistthird);
            txt4 = rowView.FindViewById<TextView>(Resource.Id.txtharlistfourth);

            txt.Text = _dataList[position].Kod;
            txt2.Text = _dataList[position].Ad;
            txt3.Text = _dataList[position].UstCode;
            txt4.Text = _dataList[position].AltCode;


            return rowView;
        }
    }
}
