// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK): Android.Widget - the
// widgets, adapter views, adapters and toasts as the app uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		private string text = "";
		internal Android.Graphics.Color? TextColor;

		public TextView(Context context) : base(context)
		{
		}

		public event EventHandler<Android.Text.AfterTextChangedEventArgs> AfterTextChanged;

		/// <summary>Setting the text raises AfterTextChanged, as Android's text watchers do.</summary>
		public string Text
		{
			get { return text; }
			set
			{
				text = value ?? "";
				UiLoop.Touch();
				EventHandler<Android.Text.AfterTextChangedEventArgs> h = AfterTextChanged;
				if (h != null)
					h(this, new Android.Text.AfterTextChangedEventArgs());
			}
		}

		/// <summary>Text set by the layout: no watcher is attached yet.</summary>
		internal void SetInitialText(string value)
		{
			text = value ?? "";
		}

		public void PostInvalidate()
		{
			UiLoop.Touch();
		}

		public void SetTextColor(Android.Graphics.Color color)
		{
			TextColor = color;
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context)
		{
		}

		public void SelectAll()
		{
		}
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context)
		{
		}
	}

	public abstract class CompoundButton : Button
	{
		private bool isChecked;

		protected CompoundButton(Context context) : base(context)
		{
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		/// <summary>A change raises CheckedChange; a RadioButton then updates its RadioGroup.</summary>
		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				UiLoop.Touch();
				EventHandler<CheckedChangeEventArgs> h = CheckedChange;
				if (h != null)
					h(this, new CheckedChangeEventArgs(value));
				RadioGroup g = ParentGroup as RadioGroup;
				if (g != null && this is RadioButton)
					g.ChildCheckedChanged((RadioButton)this, value);
			}
		}

		internal void SetInitialChecked(bool value)
		{
			isChecked = value;
		}

		internal virtual void Toggle()
		{
			Checked = !Checked;
		}

		/// <summary>A tap toggles first, then Click.</summary>
		internal override void PerformClick()
		{
			Toggle();
			RaiseClick();
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			internal CheckedChangeEventArgs(bool isChecked)
			{
				IsChecked = isChecked;
			}

			public bool IsChecked { get; private set; }
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context)
		{
		}
	}

	public class ToggleButton : CompoundButton
	{
		internal string TextOn;
		internal string TextOff;

		public ToggleButton(Context context) : base(context)
		{
		}
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton(Context context) : base(context)
		{
		}

		/// <summary>A tap checks it; it never unchecks itself.</summary>
		internal override void Toggle()
		{
			if (!Checked)
				Checked = true;
		}
	}

	public class ImageView : View
	{
		internal int ImageResource;

		public ImageView(Context context) : base(context)
		{
		}

		public void SetImageResource(int resId)
		{
			ImageResource = resId;
			UiLoop.Touch();
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}
	}

	public class AbsoluteLayout : ViewGroup
	{
		public AbsoluteLayout(Context context) : base(context)
		{
		}
	}

	public class RadioGroup : LinearLayout
	{
		private int checkedId = -1;
		private bool updating;

		public RadioGroup(Context context) : base(context)
		{
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public int CheckedRadioButtonId
		{
			get { return checkedId; }
		}

		/// <summary>After inflation: a child checked in the layout is the group's choice.</summary>
		internal void InitFromChildren()
		{
			foreach (View c in Children)
			{
				RadioButton rb = c as RadioButton;
				if (rb != null && rb.Checked)
					checkedId = rb.Id;
			}
		}

		internal void ChildCheckedChanged(RadioButton rb, bool isChecked)
		{
			if (updating)
				return;
			if (!isChecked)
			{
				if (rb.Id == checkedId)
					SetCheckedId(-1);
				return;
			}
			updating = true;
			try
			{
				foreach (View c in Children)
				{
					RadioButton other = c as RadioButton;
					if (other != null && other != rb && other.Checked)
						other.Checked = false;
				}
			}
			finally
			{
				updating = false;
			}
			SetCheckedId(rb.Id);
		}

		private void SetCheckedId(int id)
		{
			checkedId = id;
			EventHandler<CheckedChangeEventArgs> h = CheckedChange;
			if (h != null)
				h(this, new CheckedChangeEventArgs(id));
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			internal CheckedChangeEventArgs(int checkedId)
			{
				CheckedId = checkedId;
			}

			public int CheckedId { get; private set; }
		}
	}

	public interface IAdapter : IDisposable
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public interface IListAdapter : IAdapter
	{
	}

	public interface ISpinnerAdapter : IAdapter
	{
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		public BaseAdapter()
		{
		}

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
	}

	/// <summary>Draws each item's ToString() in the given layout's TextView.</summary>
	public class ArrayAdapter : BaseAdapter
	{
		private readonly Context context;
		private readonly int resource;
		private int dropDownResource;
		private readonly Func<int> count;
		private readonly Func<int, object> item;

		public ArrayAdapter(Context context, int textViewResourceId, IList objects)
			: this(context, textViewResourceId, () => objects.Count, i => objects[i])
		{
		}

		internal ArrayAdapter(Context context, int resource, Func<int> count, Func<int, object> item)
		{
			this.context = context;
			this.resource = resource;
			dropDownResource = resource;
			this.count = count;
			this.item = item;
		}

		public void SetDropDownViewResource(int resource)
		{
			dropDownResource = resource;
		}

		public override int Count
		{
			get { return count(); }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return Java.Lang.Object.Wrap(item(position));
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View v = convertView ?? new LayoutInflater(context).Inflate(resource, parent, false);
			TextView tv = v as TextView;
			if (tv == null)
			{
				foreach (View d in v.Descendants())
				{
					tv = d as TextView;
					if (tv != null)
						break;
				}
			}
			if (tv == null)
				throw new InvalidOperationException("ArrayAdapter requires the resource ID to be a TextView");
			object o = item(position);
			tv.Text = o == null ? "" : o.ToString();
			return v;
		}
	}

	public class ArrayAdapter<T> : ArrayAdapter
	{
		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
			: base(context, textViewResourceId, () => objects.Count, i => objects[i])
		{
		}

		public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
			: base(context, textViewResourceId, () => objects.Length, i => objects[i])
		{
		}
	}

	public abstract class AdapterView : ViewGroup
	{
		/// <summary>At most this many rows are drawn (Android draws only what fits the screen).</summary>
		internal static int MaxRows = 500;

		internal IAdapter RawAdapter;
		internal readonly List<View> Rows = new List<View>();
		protected int selectedPosition = -1;

		protected AdapterView(Context context) : base(context)
		{
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		public long SelectedItemId
		{
			get
			{
				IAdapter a = RawAdapter;
				if (a == null || selectedPosition < 0 || selectedPosition >= a.Count)
					return long.MinValue;
				return a.GetItemId(selectedPosition);
			}
		}

		public Java.Lang.Object SelectedItem
		{
			get
			{
				IAdapter a = RawAdapter;
				if (a == null || selectedPosition < 0 || selectedPosition >= a.Count)
					return null;
				return a.GetItem(selectedPosition);
			}
		}

		internal int SelectedPosition { get { return selectedPosition; } }

		internal void SetAdapterCore(IAdapter adapter)
		{
			RawAdapter = adapter;
			lock (Rows)
			{
				foreach (View r in Rows)
					r.ParentGroup = null;
				Rows.Clear();
			}
			UiLoop.Touch();
			// Android lays the rows out on its next pass.
			UiLoop.Post(() => DrawRows());
		}

		/// <summary>Asks the adapter for each row, handing back the row drawn before at that position.</summary>
		internal void DrawRows()
		{
			IAdapter a = RawAdapter;
			if (a == null)
				return;
			int n = Math.Min(a.Count, MaxRows);
			var drawn = new List<View>(n);
			View[] old;
			lock (Rows)
				old = Rows.ToArray();
			for (int i = 0; i < n; i++)
			{
				// A row holding the focused view stays as it is: Android does not lay the list out
				// again while the user types into one of its rows.
				View o = i < old.Length ? old[i] : null;
				View v = HoldsFocus(o) ? o : a.GetView(i, o, this);
				if (v != null)
					v.ParentGroup = this;
				drawn.Add(v);
			}
			if (RawAdapter != a)
				return;
			lock (Rows)
			{
				Rows.Clear();
				Rows.AddRange(drawn);
			}
		}

		private static bool HoldsFocus(View row)
		{
			if (row == null)
				return false;
			foreach (View d in row.Descendants())
				if (d.HasFocus)
					return true;
			return false;
		}

		internal View RowAt(int position)
		{
			lock (Rows)
				return position >= 0 && position < Rows.Count ? Rows[position] : null;
		}

		internal override IEnumerable<View> ChildViews()
		{
			var all = new List<View>(Children);
			lock (Rows)
				foreach (View r in Rows)
					if (r != null)
						all.Add(r);
			return all;
		}

		internal void PerformItemClick(int position)
		{
			IAdapter a = RawAdapter;
			if (a == null || position < 0 || position >= a.Count)
				throw new ArgumentOutOfRangeException("position", "The list has no row " + position + ".");
			UiLoop.Touch();
			EventHandler<ItemClickEventArgs> h = ItemClick;
			if (h != null)
				h(this, new ItemClickEventArgs(position));
		}

		internal void RaiseItemSelected(int position)
		{
			UiLoop.Touch();
			EventHandler<ItemSelectedEventArgs> h = ItemSelected;
			if (h != null)
				h(this, new ItemSelectedEventArgs(position));
		}

		public class ItemClickEventArgs : EventArgs
		{
			internal ItemClickEventArgs(int position)
			{
				Position = position;
			}

			public int Position { get; private set; }
		}

		public class ItemSelectedEventArgs : EventArgs
		{
			internal ItemSelectedEventArgs(int position)
			{
				Position = position;
			}

			public int Position { get; private set; }
		}
	}

	public class ListView : AdapterView
	{
		public ListView(Context context) : base(context)
		{
		}

		public IListAdapter Adapter
		{
			get { return RawAdapter as IListAdapter; }
			set { SetAdapterCore(value); }
		}
	}

	public class GridView : AdapterView
	{
		public GridView(Context context) : base(context)
		{
		}

		public IListAdapter Adapter
		{
			get { return RawAdapter as IListAdapter; }
			set { SetAdapterCore(value); }
		}
	}

	/// <summary>
	/// ItemSelected follows Android: after the adapter is set (position 0) and whenever the
	/// position changes, raised later through the UI queue.
	/// </summary>
	public abstract class AbsSpinner : AdapterView
	{
		private int reportedPosition = -1;

		protected AbsSpinner(Context context) : base(context)
		{
		}

		public ISpinnerAdapter Adapter
		{
			get { return RawAdapter as ISpinnerAdapter; }
			set
			{
				selectedPosition = value != null && value.Count > 0 ? 0 : -1;
				reportedPosition = -1;
				SetAdapterCore(value);
				UiLoop.Post(CheckSelection);
			}
		}

		public void SetSelection(int position, bool animate)
		{
			selectedPosition = position;
			UiLoop.Touch();
			UiLoop.Post(CheckSelection);
		}

		/// <summary>The user picks item n from the drop-down.</summary>
		internal void Select(int position)
		{
			IAdapter a = RawAdapter;
			if (a == null || position < 0 || position >= a.Count)
				throw new ArgumentOutOfRangeException("position", "The spinner has no item " + position + ".");
			SetSelection(position, false);
		}

		private void CheckSelection()
		{
			IAdapter a = RawAdapter;
			int pos = selectedPosition;
			if (a == null || pos < 0 || pos >= a.Count)
			{
				reportedPosition = -1;
				return;
			}
			if (pos == reportedPosition)
				return;
			reportedPosition = pos;
			RaiseItemSelected(pos);
		}
	}

	public class Spinner : AbsSpinner
	{
		private string prompt;

		public Spinner(Context context) : base(context)
		{
		}

		public string Prompt
		{
			get { return prompt; }
			set { prompt = value; }
		}
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	/// <summary>Shown toasts are printed (and kept for tests).</summary>
	public class Toast : Java.Lang.Object
	{
		private readonly string text;

		private Toast(string text)
		{
			this.text = text;
		}

		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			return new Toast(text);
		}

		public void Show()
		{
			HostState.AddToast(text);
		}
	}
}
