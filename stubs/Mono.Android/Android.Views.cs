// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK): Android.Views - the
// view tree, its events and the layout inflater.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public enum Keycode
	{
		Enter = 66,
	}

	internal enum KeyEventActions
	{
		Down = 0,
		Up = 1,
	}

	[Flags]
	public enum SoftInput
	{
		AdjustPan = 32,
	}

	public enum ScrollbarStyles
	{
		OutsideOverlay = 33554432,
	}

	public class View : Java.Lang.Object
	{
		internal readonly Context Ctx;
		internal ViewGroup ParentGroup;
		internal string ElementName;
		private ViewStates visibility = ViewStates.Visible;
		private bool enabled = true;
		private Java.Lang.Object tag;
		private Dictionary<int, Java.Lang.Object> keyedTags;
		internal Android.Graphics.Color? BackgroundColor;

		public View(Context context)
		{
			Ctx = context;
			ElementName = GetType().Name;
		}

		public event EventHandler Click;

		public interface IOnClickListener
		{
		}

		/// <summary>Only null is passed here: it drops the Click handlers.</summary>
		public void SetOnClickListener(IOnClickListener l)
		{
			Click = null;
		}
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public event EventHandler<KeyEventArgs> KeyPress;

		private int id;

		/// <summary>The id's name in the layout it was inflated from (ids may have several names).</summary>
		internal string LayoutIdName;

		public virtual int Id
		{
			get { return id; }
			set { id = value; LayoutIdName = null; }
		}

		public ViewStates Visibility
		{
			get { return visibility; }
			set { visibility = value; UiLoop.Touch(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; UiLoop.Touch(); }
		}

		public bool Focusable { get; set; } = true;

		public bool HasFocus { get; private set; }

		public Java.Lang.Object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public void SetTag(int key, Java.Lang.Object tag)
		{
			if (keyedTags == null)
				keyedTags = new Dictionary<int, Java.Lang.Object>();
			keyedTags[key] = tag;
		}

		public Java.Lang.Object GetTag(int key)
		{
			Java.Lang.Object o;
			return keyedTags != null && keyedTags.TryGetValue(key, out o) ? o : null;
		}

		public ScrollbarStyles ScrollBarStyle { get; set; }
		public bool ScrollbarFadingEnabled { get; set; }
		public bool VerticalScrollBarEnabled { get; set; }
		public bool HorizontalScrollBarEnabled { get; set; }

		public void SetBackgroundColor(Android.Graphics.Color color)
		{
			BackgroundColor = color;
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)FindViewTraversal(id);
		}

		/// <summary>This view or the first of its descendants with the id.</summary>
		internal virtual View FindViewTraversal(int id)
		{
			return Id == id && id != 0 ? this : null;
		}

		/// <summary>This view and every descendant, depth first (list rows included).</summary>
		internal virtual IEnumerable<View> Descendants()
		{
			yield return this;
		}

		/// <summary>A tap: its own action (CheckBox toggles), then the Click handlers.</summary>
		internal virtual void PerformClick()
		{
			RaiseClick();
		}

		internal void RaiseClick()
		{
			UiLoop.Touch();
			EventHandler h = Click;
			if (h != null)
				h(this, EventArgs.Empty);
		}

		internal bool HasClickHandlers { get { return Click != null; } }

		internal void SetFocus(bool hasFocus)
		{
			if (HasFocus == hasFocus)
				return;
			HasFocus = hasFocus;
			UiLoop.Touch();
			EventHandler<FocusChangeEventArgs> h = FocusChange;
			if (h != null)
				h(this, new FocusChangeEventArgs(hasFocus));
		}

		internal bool PerformKey(Keycode code)
		{
			UiLoop.Touch();
			EventHandler<KeyEventArgs> h = KeyPress;
			if (h == null)
				return false;
			var e = new KeyEventArgs(code);
			h(this, e);
			return e.Handled;
		}

		/// <summary>Shown on screen: itself and every ancestor not gone/invisible.</summary>
		internal bool IsShown
		{
			get
			{
				for (View v = this; v != null; v = v.ParentGroup)
					if (v.Visibility != ViewStates.Visible)
						return false;
				return true;
			}
		}

		public class FocusChangeEventArgs : EventArgs
		{
			internal FocusChangeEventArgs(bool hasFocus)
			{
				HasFocus = hasFocus;
			}

			public bool HasFocus { get; private set; }
		}

		public class KeyEventArgs : EventArgs
		{
			internal KeyEventArgs(Keycode keyCode)
			{
				KeyCode = keyCode;
				Handled = true;
			}

			public Keycode KeyCode { get; private set; }
			public bool Handled { get; set; }
		}
	}

	public abstract class ViewGroup : View
	{
		internal readonly List<View> Children = new List<View>();

		protected ViewGroup(Context context) : base(context)
		{
		}

		internal void AddView(View child)
		{
			child.ParentGroup = this;
			Children.Add(child);
			UiLoop.Touch();
		}

		internal override View FindViewTraversal(int id)
		{
			if (Id == id && id != 0)
				return this;
			foreach (View c in ChildViews())
			{
				View f = c.FindViewTraversal(id);
				if (f != null)
					return f;
			}
			return null;
		}

		internal override IEnumerable<View> Descendants()
		{
			yield return this;
			foreach (View c in ChildViews())
				foreach (View d in c.Descendants())
					yield return d;
		}

		internal virtual IEnumerable<View> ChildViews()
		{
			return Children.ToArray();
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int FillParent = -1;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			internal int Width;
			internal int Height;
		}
	}

	/// <summary>A layout element with no typed counterpart here (FrameLayout, ScrollView, ...).</summary>
	internal sealed class LayoutContainer : ViewGroup
	{
		internal LayoutContainer(Context context, string elementName) : base(context)
		{
			ElementName = elementName;
		}
	}

	/// <summary>A leaf element with no typed counterpart here (View, ProgressBar, ...).</summary>
	internal sealed class PlainView : View
	{
		internal PlainView(Context context, string elementName) : base(context)
		{
			ElementName = elementName;
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		private readonly Context context;

		internal LayoutInflater(Context context)
		{
			this.context = context;
		}

		/// <summary>
		/// Builds the views of Resources/layout/&lt;name&gt;.axml, the name being that of the
		/// app's Resource.Layout constant; attached to root when asked.
		/// </summary>
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			View v = LayoutLoader.Inflate(context, resource);
			if (root != null && attachToRoot)
			{
				root.AddView(v);
				return root;
			}
			return v;
		}
	}
}
