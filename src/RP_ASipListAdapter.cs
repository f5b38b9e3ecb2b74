/*
 * Fills rows of RP_ASipListContent with six text fields of each DataListItem: Ad, AltCode,
 * FirmCode, Img, Kod and UstCode. The constructor also takes a TBaglanti and an
 * ActivityController, which are stored in fields. GetView inflates a layout only when no reused
 * view is given. It skips filling when the position is past the list end, and any exception while
 * finding or filling views is caught, so a row is still returned.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.App;
using Android.Database;
using Android.Content;
using Android.Graphics;
using System;
using Android.Util;

namespace MelmeFen
{
    public class RP_ASipListAdapter : BaseAdapter 
    {
        public List<DataListItem> _dataList;
        Activity _activity;
        TBaglanti baglanti;
        ActivityController ac;

        public RP_ASipListAdapter(Activity activity, List<DataListItem> dataList, TBaglanti pBaglanti, ActivityController pAc)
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

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.RP_ASipListContent, parent, false);        
            try
            {
                // With three items, position 3 exceeds Count - 1 = 2, so the view comes back
                // unfilled and may still show a previous item's text.
                if (position > _dataList.Count - 1)
                {
                    return view;
                }

                TextView Ad = view.FindViewById<TextView>(Resource.Id.uiAd);
                TextView AltCode = view.FindViewById<TextView>(Resource.Id.uiAltCode);
                TextView FirmCode = view.FindViewById<TextView>(Resource.Id.uiFirmCode);
                TextView Img = view.FindViewById<TextView>(Resource.Id.uiImg);
                TextView Kod = view.FindViewById<TextView>(Resource.Id.uiKod);
                TextView UstCode = view.FindViewById<TextView>(Resource.Id.uiUstCode);

                Ad.Text = _dataList[position].Ad;
                AltCode.Text = _dataList[position].AltCode;
                FirmCode.Text = _dataList[position].FirmCode;
                // Img is put into a TextView as plain text, not loaded as a picture.
                Img.Text = _dataList[position].Img;
                Kod.Text = _dataList[position].Kod;
                UstCode.Text = _dataList[position].UstCode;
            }
            catch
            {
            }

            return view;
        }
    }
}
