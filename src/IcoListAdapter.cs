/*
 * Feeds a pick list from DataListItem entries, showing each item's Ad as text. Next to the text, a
 * minus or plus icon is chosen from its Img value.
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
    public class IcoListAdapter : BaseAdapter
    {
        /// <summary>
        /// This is the caller's list itself, so the adapter always reads its current contents.
        /// </summary>
        public List<DataListItem> _dataList;
        private Activity _activity;

        public IcoListAdapter(Activity activity, List<DataListItem> dataList)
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
            // Returns the position, not the item; callers read _dataList by index.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View rowView = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.help_picklist, parent, false);

            TextView txt;
            ImageView img;

            //Set the Name of the item
            txt = rowView.FindViewById<TextView>(Resource.Id.txtpicklistname);
            img = rowView.FindViewById<ImageView>(Resource.Id.imgico);

            txt.Text = _dataList[position].Ad;

            // Img is trimmed before the compare, so "zym" with surrounding spaces still shows
            // minus. Any other value, empty included, shows plus.
            if (_dataList[position].Img.Trim() == "zym")
			{
				img.SetImageResource(Resource.Drawable.minus);
			}
			else
			{
				img.SetImageResource(Resource.Drawable.plus);
			}

            return rowView;
        }
    }
}
