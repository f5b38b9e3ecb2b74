/*
 * Feeds the main menu list. Each row shows a DataListItem's Ad as its label, and an icon is picked
 * by matching the item's Img text against a fixed set of names.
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
	public class MainMenuListAdapter : BaseAdapter
	{
		/// <summary>
		/// This is the caller's list itself, not a copy.
		/// </summary>
		public List<DataListItem> _dataList;
		private Activity _activity;

		public MainMenuListAdapter(Activity activity, List<DataListItem> dataList)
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
			// A recycled row is reused, and its text and image views are looked up again.
			View rowView = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.main_menu_list, parent, false);

			TextView txt;
			ImageView img;

			//Set the Name of the item
			txt = rowView.FindViewById<TextView>(Resource.Id.txthelpmenulistname);
			img = rowView.FindViewById<ImageView>(Resource.Id.imgico);

			txt.Text = _dataList[position].Ad;

			// These are exact, case-sensitive compares with no trimming. The names are all
			// different, so at most one of the separate checks matches. A value that matches none
			// of them sets no image here.
			if (_dataList[position].Img == "Ziyaret")
			{
				img.SetImageResource(Resource.Drawable.ziyaret);
			}
			if (_dataList[position].Img == "Belgeler")
			{
				img.SetImageResource(Resource.Drawable.belgeler);
			}
			if (_dataList[position].Img == "Raporlar")
			{
				img.SetImageResource(Resource.Drawable.raporlar);
			}
			if (_dataList[position].Img == "Servis")
			{
				img.SetImageResource(Resource.Drawable.servis);
			}
			if (_dataList[position].Img == "Veri Al/Gönder")
			{
				img.SetImageResource(Resource.Drawable.veriir);
			}
			if (_dataList[position].Img == "Sipariş")
			{
				img.SetImageResource(Resource.Drawable.siparis);
			}
			if (_dataList[position].Img == "Tahsilat")
			{
				img.SetImageResource(Resource.Drawable.tahsilat);
			}
			if (_dataList[position].Img == "BoşGeç")
			{
				img.SetImageResource(Resource.Drawable.bosgec);
			}
			if (_dataList[position].Img == "NotAl")
			{
				img.SetImageResource(Resource.Drawable.notal);
			}
			if (_dataList[position].Img == "ZySon")
			{
				img.SetImageResource(Resource.Drawable.zyson);
			}
			if (_dataList[position].Img == "Yeni Faaliyet")
			{
				img.SetImageResource(Resource.Drawable.kirmizishd);
			}

			return rowView;
		}
	}


}
