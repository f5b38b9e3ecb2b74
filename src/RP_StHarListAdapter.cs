/*
 * Shows one report row per DataListItem in an RPrtStHarRow layout, copying seven string fields
 * into seven text views. All the logic is in GetView. The count comes from the caller's list, and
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
    public class RP_StHarListAdapter : BaseAdapter
    {
        public List<DataListItem> _dataList;
        Activity _activity;
        TBaglanti baglanti;
        ActivityController ac;

        /// <summary>
        /// The list is the caller's own object, so the rows reflect its contents whenever Android
        /// next calls GetView. baglanti and ac are stored with it.
        /// </summary>
        public RP_StHarListAdapter(Activity activity, List<DataListItem> dataList, TBaglanti pBaglanti, ActivityController pAc)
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
                    Resource.Layout.RPrtStHarRow, parent, false);
            ;
            try
            {
                // A position past the end returns the view untouched, so a recycled view keeps its
                // earlier text.
                if (position > _dataList.Count - 1)
                {
                    return view;
                }
                TextView txt1 = view.FindViewById<TextView>(Resource.Id.RPrtStHarRowMEM1);
                TextView txt2 = view.FindViewById<TextView>(Resource.Id.RPrtStHarRowMEM2);
                TextView txt3 = view.FindViewById<TextView>(Resource.Id.RPrtStHarRowMEM3);
                TextView txt4 = view.FindViewById<TextView>(Resource.Id.RPrtStHarRowMEM4);
                TextView txt5 = view.FindViewById<TextView>(Resource.Id.RPrtStHarRowMEM5);
                TextView txt6 = view.FindViewById<TextView>(Resource.Id.RPrtStHarRowMEM6);
                TextView txt7 = view.FindViewById<TextView>(Resource.Id.RPrtStHarRowMEM7);
                // MEM1 to MEM6 follow the same field order as the CariHar report: Ad, AltCode,
                // FirmCode, Img, Kod, UstCode. MEM7 adds Ek1.
                txt1.Text = _dataList[position].Ad;
                txt2.Text = _dataList[position].AltCode;
                txt3.Text = _dataList[position].FirmCode;
                txt4.Text = _dataList[position].Img;
                txt5.Text = _dataList[position].Kod;
                txt6.Text = _dataList[position].UstCode;
                txt7.Text = _dataList[position].Ek1;
            }
            catch
            {
            }
            return view;
        }


    }

}
