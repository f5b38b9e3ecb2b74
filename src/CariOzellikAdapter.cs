/*
 * Shows a list of DataListItem entries as rows, each with the item's Ad text and a checkbox that
 * is checked when Ek1 equals "E". GetView fills a recycled or newly inflated row and stores the
 * row's position in the checkbox Tag. The shared click handler reads that Tag back and writes "E"
 * or an empty string into the matching item's Ek1, so the list itself holds the selection state.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.App;
using Android.Database;
using Android.Content;
using Android.Graphics;
using System;

namespace MelmeFen
{
    public class CariOzellikAdapter : BaseAdapter 
    {
        public List<DataListItem> _dataList;
        Activity _activity;
        TBaglanti baglanti;

        public CariOzellikAdapter(Activity activity, List<DataListItem> dataList, TBaglanti pBaglanti)
        {
            baglanti = pBaglanti;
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
            return position;
        }

        private void ButtonClick(object _sender, EventArgs _args)
        {
            // The Tag is the boxed position set in GetView, so a row reused for another position
            // updates the new item.
            CheckBox cb = (CheckBox)_sender;
            if (cb.Tag != null)
            {
                if (cb.Checked)
                {
                    _dataList[System.Convert.ToInt32(cb.Tag)].Ek1 = "E";
                }
                else
                {
                    _dataList[System.Convert.ToInt32(cb.Tag)].Ek1 = "";
                }
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.CariOzellikListContent, parent, false);        
            TextView ad = view.FindViewById<TextView>(Resource.Id.uiKod);
            CheckBox cb = view.FindViewById<CheckBox>(Resource.Id.checkBox1);

            ad.Text = _dataList[position].Ad;
            cb.Tag = position;
            // Any other Ek1 value, including null, shows the box unchecked.
            if (_dataList[position].Ek1 == "E")
            {
                cb.Checked = true;
            }
            else
            {
                cb.Checked = false;
            }
            // Removing the handler before adding it stops a reused row's checkbox from firing the
            // handler more than once per click.
            cb.Click -= ButtonClick;
            cb.Click += ButtonClick;
            return view;
        }
    }
}
