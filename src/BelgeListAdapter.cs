/*
 * Supplies the rows of an Android list view from a list of DataListItem, inflating BelgeYakalaRow
 * and showing a name line and an AltCode line for each item. The adapter keeps the caller's list
 * itself, not a copy. Item ids and items are just row positions.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using ZXing.Mobile;
using Java.Lang;

namespace MelmeFen
{
    public class BelgeListAdapter : BaseAdapter
    {
        public List<DataListItem> _dataList;
        Activity _activity;

        public BelgeListAdapter(Activity activity, List<DataListItem> dataList)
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
            return position;
        }
        /// <summary>
        /// Android passes convertView when it reuses a row, so both text views are rewritten on
        /// every call. An exception while filling is swallowed, and the view is returned as it
        /// stands.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? _activity.LayoutInflater.Inflate(
                    Resource.Layout.BelgeYakalaRow, parent, false);
            ;

            try
            {
                TextView txt1 = view.FindViewById<TextView>(Resource.Id.BlYlstE);
                TextView txt3 = view.FindViewById<TextView>(Resource.Id.BlYlstAltCode);

                string asd = "";
                if (_dataList[position].Ek5 == "*")
                {
                    asd = "(Y)";
                }
                // This test runs after the Ek5 test, so when both are "*" the prefix is "(I)". For
                // example, Ek4 "*" and Ad "Vida" show "(I)Vida".
                if (_dataList[position].Ek4 == "*")
                {
                    asd = "(I)";
                }

                txt1.Text = asd + _dataList[position].Ad;
                txt3.Text = _dataList[position].AltCode;
            }
            catch
            {

            }
            return view;
        }


    }
}
