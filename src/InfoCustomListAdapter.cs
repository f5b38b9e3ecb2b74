/*
 * Shows each string in the list as one row of InfoListContent, inflating a layout only when no
 * reused view is offered, and writes the string into the row's label.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Database;

namespace MelmeFen
{
	public class InfoCustomListAdapter : BaseAdapter {

		public List<string> _dataList; 
		Activity _activity;

		public InfoCustomListAdapter(Activity activity, List<string> dataList )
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
		/// GetItem and GetItemId both return the position itself, so callers needing the string
		/// must index _dataList.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}  

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.InfoListContent, parent, false);        
			TextView ad = view.FindViewById<TextView>(Resource.Id.uiEkAlanEtiketInfo );

			ad.Text = _dataList[position];

			return view;
		}
	}



}
