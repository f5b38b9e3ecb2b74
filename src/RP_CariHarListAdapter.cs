/*
 * Shows one report row per DataListItem in an RPrtCariHarRow layout, copying six string fields
 * into six text views. All the logic is in GetView. The count comes from the caller's list, and
 * ids and items are plain row positions.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;
using Android.App;
using Android.Content;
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
    public class RP_CariHarListAdapter : BaseAdapter
    {
        public List<DataListItem> _dataList;
        Activity _activity;
        TBaglanti baglanti;
        ActivityController ac;

        /// <summary>
        /// The list is the caller's own object, so the rows show whatever it holds when Android
        /// next calls GetView. baglanti and ac are stored with it.
        /// </summary>
        public RP_CariHarListAdapter(Activity activity, List<DataListItem> dataList, TBaglanti pBaglanti, ActivityController pAc)
        {
            ac = pAc;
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
        /// <summary>
        /// Every field of a new or recycled row is rewritten on each call. An exception is
        /// swallowed, and the view is returned as far as it was filled.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? _activity.LayoutInflater.Inflate(
                    Resource.Layout.RPrtCariHarRow, parent, false);
            ;
            try
            {
                // A position past the end returns the view untouched, so a recycled view keeps the
                // text of the row it last showed.
                if (position > _dataList.Count - 1)
                {
                    return view;
                }
                TextView txt1 = view.FindViewById<TextView>(Resource.Id.RPrtCariHarRowMEM1);
                TextView txt2 = view.FindViewById<TextView>(Resource.Id.RPrtCariHarRowMEM2);
                TextView txt3 = view.FindViewById<TextView>(Resource.Id.RPrtCariHarRowMEM3);
                TextView txt4 = view.FindViewById<TextView>(Resource.Id.RPrtCariHarRowMEM4);
                TextView txt5 = view.FindViewById<TextView>(Resource.Id.RPrtCariHarRowMEM5);
                TextView txt6 = view.FindViewById<TextView>(Resource.Id.RPrtCariHarRowMEM6);
                // The fields go to MEM1 through MEM6 in the order Ad, AltCode, FirmCode, Img, Kod,
                // UstCode. Img is shown as plain text here.
                txt1.Text = _dataList[position].Ad;
                txt2.Text = _dataList[position].AltCode;
                txt3.Text = _dataList[position].FirmCode;
                txt4.Text = _dataList[position].Img;
                txt5.Text = _dataList[position].Kod;
                txt6.Text = _dataList[position].UstCode;
            }
            catch
            {
            }
            return view;
        }


    }

}
