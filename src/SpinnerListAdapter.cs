/*
 * Feeds a spinner from DataListItem entries, showing each item's Ad. It uses the view-holder
 * pattern: each new row stores a ViewHolderSpn in its tag, and recycled rows take the holder back
 * from the tag instead of looking up the view again.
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
	/// <summary>
	/// Derives from Java.Lang.Object so it can be stored as a view tag.
	/// </summary>
	public class ViewHolderSpn : Java.Lang.Object
	{
		public TextView txt;
	}

	public class SpinnerListAdapter : BaseAdapter
	{
		/// <summary>
		/// Holds every holder this adapter has created, so Dispose can release them.
		/// </summary>
		private IList<ViewHolderSpn> holders = new List<ViewHolderSpn>();
		public IList<DataListItem> _dataList;
		private Activity _activity;

		/// <summary>
		/// The list is stored as given, not copied.
		/// </summary>
		public SpinnerListAdapter(Activity activity, List<DataListItem> dataList)
		{
			_activity = activity;
			_dataList = dataList;
		}


		public override int Count
		{
			get { return _dataList.Count; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Each holder is disposed and its slot set to null before the base adapter is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			for (int i = 0; i < holders.Count; i++)
			{
				if (holders[i] != null)
				{
					holders[i].Dispose();
					holders[i] = null;
				}
			}

			base.Dispose(disposing);
		}


		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View rowView = convertView;
			ViewHolderSpn holder = null;

			if (rowView == null)
			{
				rowView = _activity.LayoutInflater.Inflate(Resource.Layout.help_spinner, parent, false);
				holder = new ViewHolderSpn();
				holder.txt = rowView.FindViewById<TextView>(Resource.Id.txtspinner);
				// Cache the view holder in the tag
				rowView.SetTag(Resource.Layout.help_spinner, holder);
				holders.Add(holder);
			}
			else
			{
				// A recycled row always came from the inflate branch above, so its tag holds a
				// holder.
				holder = (ViewHolderSpn)rowView.GetTag(Resource.Layout.help_spinner);
			}

			holder.txt.Text = _dataList[position].Ad;


			return rowView;

		}
	}

}
