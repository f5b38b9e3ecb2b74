/*
 * Shows one report row per DataListItem in an RPrtTefatTutarRow layout, copying nine string fields
 * into nine text views. All the logic is in GetView. The count comes from the caller's list, and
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
    public class RP_TefatListAdapter : BaseAdapter
    {
        public List<DataListItem> _dataList;
        Activity _activity;
        TBaglanti baglanti;
        ActivityController ac;

        /// <summary>
        /// The list is the caller's own object, so the rows reflect its contents whenever Android
        /// next calls GetView. baglanti and ac are stored with it.
        /// </summary>
        public RP_TefatListAdapter(Activity activity, List<DataListItem> dataList, TBaglanti pBaglanti, ActivityController pAc)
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
                    Resource.Layout.RPrtTefatTutarRow, parent, false);
            ;
            try
            {
                // A position past the end returns the view untouched, so a recycled view keeps its
                // earlier text.
                if (position > _dataList.Count - 1)
                {
                    return view;
                }
                TextView txt1 = view.FindViewById<TextView>(Resource.Id.RPrtTefatTutarRowMEM1);
                TextView txt2 = view.FindViewById<TextView>(Resource.Id.RPrtTefatTutarRowMEM2);
                TextView txt3 = view.FindViewById<TextView>(Resource.Id.RPrtTefatTutarRowMEM3);
                TextView txt4 = view.FindViewById<TextView>(Resource.Id.RPrtTefatTutarRowMEM4);
                TextView txt5 = view.FindViewById<TextView>(Resource.Id.RPrtTefatTutarRowMEM5);
                TextView txt6 = view.FindViewById<TextView>(Resource.Id.RPrtTefatTutarRowMEM6);
                TextView txt7 = view.FindViewById<TextView>(Resource.Id.RPrtTefatTutarRowMEM7);
                TextView txt8 = view.FindViewById<TextView>(Resource.Id.RPrtTefatTutarRowMEM8);
                TextView txt9 = view.FindViewById<TextView>(Resource.Id.RPrtTefatTutarRowMEM9);
                // Unlike the other report rows, Ad is not shown. MEM1 to MEM9 take AltCode,
                // FirmCode, Img, Kod, UstCode and then Ek1 to Ek4 in order.
                txt1.Text = _dataList[position].AltCode;
                txt2.Text = _dataList[position].FirmCode;
                txt3.Text = _dataList[position].Img;
                txt4.Text = _dataList[position].Kod;
                txt5.Text = _dataList[position].UstCode;
                txt6.Text = _dataList[position].Ek1;
                txt7.Text = _dataList[position].Ek2;
                txt8.Text = _dataList[position].Ek3;
                txt9.Text = _dataList[position].Ek4;
            }
            catch
            {
            }
            return view;
        }


    }

}
