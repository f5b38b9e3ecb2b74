// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK): Android.App - the
// activity, the application context, dialogs, alert/progress/date dialogs, ActivityAttribute.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public ActivityAttribute()
		{
		}

		public string Label { get; set; }
		public string Icon { get; set; }
		public bool MainLauncher { get; set; }
		public string Theme { get; set; }
		public bool NoHistory { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
	}

	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
	}

	public class Activity : Context
	{
		internal View ContentView;
		internal string ContentLayoutName;

		public Activity()
		{
			HostState.Activity = this;
		}

		internal override System.Reflection.Assembly AppAssembly
		{
			get { return GetType().Assembly; }
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
		}

		public virtual void OnBackPressed()
		{
		}

		public virtual void OnConfigurationChanged(Configuration newConfig)
		{
		}

		/// <summary>Called after the content view changed (SetContentView calls it).</summary>
		public virtual void OnContentChanged()
		{
		}

		internal void PerformCreate(Bundle savedInstanceState)
		{
			OnCreate(savedInstanceState);
		}

		internal void PerformActivityResult(int requestCode, Result resultCode, Intent data)
		{
			OnActivityResult(requestCode, resultCode, data);
		}

		public virtual void SetContentView(int layoutResID)
		{
			View v = LayoutInflater.Inflate(layoutResID, null, false);
			ContentView = v;
			ContentLayoutName = ResourceTable.LayoutName(AppAssembly, layoutResID);
			UiLoop.Touch();
			HostState.Print("LAYOUT: " + ContentLayoutName);
			OnContentChanged();
		}

		public View FindViewById(int id)
		{
			View root = ContentView;
			return root == null ? null : root.FindViewTraversal(id);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)FindViewById(id);
		}

		/// <summary>Runs at once when called on the UI thread, else queues it there.</summary>
		public void RunOnUiThread(Action action)
		{
			if (UiLoop.IsUiThread)
				action();
			else
				UiLoop.Post(action);
		}

		public void StartActivityForResult(Intent intent, int requestCode)
		{
			if (PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly).Count == 0)
				throw new InvalidOperationException("No Activity found to handle Intent { act=" + intent.Action + " }");
			lock (HostState.Lock)
			{
				HostState.ResultActivity = this;
				HostState.PendingIntent = intent;
				HostState.PendingRequestCode = requestCode;
			}
			UiLoop.Touch();
		}

		public LayoutInflater LayoutInflater
		{
			get { return new LayoutInflater(this); }
		}
	}

	public class Application : Context
	{
		private static Application context;

		/// <summary>The application's context (the app of the current activity).</summary>
		public static Context Context
		{
			get
			{
				if (context == null)
					context = new Application();
				return context;
			}
		}
	}

	/// <summary>Only its Context constants are used.</summary>
	public abstract class Service : Context
	{
	}

	public class Dialog : Java.Lang.Object
	{
		internal readonly Context Ctx;
		internal View Content;
		internal string LayoutName;
		internal string Title;
		internal bool Cancelable = true;
		internal bool Showing;
		internal bool Hidden;

		public Dialog(Context context)
		{
			Ctx = context;
		}

		public Dialog(Context context, int themeResId)
		{
			Ctx = context;
		}

		public event EventHandler CancelEvent;
		public event EventHandler DismissEvent;

		public void SetContentView(int layoutResID)
		{
			Content = new LayoutInflater(Ctx).Inflate(layoutResID, null, false);
			LayoutName = ResourceTable.LayoutName(Ctx.AppAssembly, layoutResID);
			UiLoop.Touch();
		}

		public void AddContentView(View view, ViewGroup.LayoutParams @params)
		{
			ViewGroup g = Content as ViewGroup;
			if (g == null)
			{
				g = new LayoutContainer(Ctx, "FrameLayout");
				if (Content != null)
					g.AddView(Content);
				Content = g;
			}
			g.AddView(view);
			UiLoop.Touch();
		}

		public View FindViewById(int id)
		{
			View root = Content;
			return root == null ? null : root.FindViewTraversal(id);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)FindViewById(id);
		}

		public void SetTitle(string title)
		{
			Title = title;
			UiLoop.Touch();
		}

		public void SetCancelable(bool flag)
		{
			Cancelable = flag;
		}

		/// <summary>May be called from any thread.</summary>
		public void Show()
		{
			Showing = true;
			Hidden = false;
			HostState.ShowDialog(this);
		}

		/// <summary>Hides the window; the dialog stays showing and can be shown or dismissed later.</summary>
		public void Hide()
		{
			if (!Showing)
				return;
			Hidden = true;
			HostState.HideDialog(this);
		}

		/// <summary>May be called from any thread; DismissEvent follows through the UI queue.</summary>
		public void Dismiss()
		{
			if (!Showing)
				return;
			Showing = false;
			Hidden = false;
			HostState.HideDialog(this);
			EventHandler h = DismissEvent;
			if (h != null)
				UiLoop.Post(() => h(this, EventArgs.Empty));
		}

		/// <summary>The back key: cancels (CancelEvent, then dismiss) when cancelable.</summary>
		internal bool Cancel()
		{
			if (!Cancelable)
				return false;
			EventHandler h = CancelEvent;
			if (h != null)
				UiLoop.Post(() => h(this, EventArgs.Empty));
			Dismiss();
			return true;
		}
	}

	public class AlertDialog : Dialog
	{
		internal string Message;
		internal string[] Items;
		internal EventHandler<DialogClickEventArgs> ItemsHandler;
		internal string PositiveText;
		internal EventHandler<DialogClickEventArgs> PositiveHandler;
		internal string NegativeText;
		internal EventHandler<DialogClickEventArgs> NegativeHandler;

		protected AlertDialog(Context context) : base(context)
		{
		}

		/// <summary>A tap on item n: the handler gets Which = n, then the dialog closes.</summary>
		internal virtual void ClickItem(int which)
		{
			if (Items == null || which < 0 || which >= Items.Length)
				throw new ArgumentOutOfRangeException("which", "The dialog has no item " + which + ".");
			if (ItemsHandler != null)
				ItemsHandler(this, new DialogClickEventArgs(which));
			Dismiss();
		}

		/// <summary>A tap on a button (-1 positive, -2 negative): its handler, then the dialog closes.</summary>
		internal virtual void ClickButton(int which)
		{
			string text = which == (int)DialogButtonType.Positive ? PositiveText : NegativeText;
			EventHandler<DialogClickEventArgs> h = which == (int)DialogButtonType.Positive ? PositiveHandler : NegativeHandler;
			if (text == null)
				throw new InvalidOperationException("The dialog has no such button.");
			if (h != null)
				h(this, new DialogClickEventArgs(which));
			Dismiss();
		}

		public class Builder : Java.Lang.Object
		{
			private readonly Context context;
			private string title;
			private string message;
			private string[] items;
			private EventHandler<DialogClickEventArgs> itemsHandler;
			private string positiveText;
			private EventHandler<DialogClickEventArgs> positiveHandler;
			private string negativeText;
			private EventHandler<DialogClickEventArgs> negativeHandler;

			public Builder(Context context)
			{
				this.context = context;
			}

			public Builder SetTitle(string title)
			{
				this.title = title;
				return this;
			}

			public Builder SetMessage(string message)
			{
				this.message = message;
				return this;
			}

			public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
			{
				this.items = items;
				itemsHandler = handler;
				return this;
			}

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				positiveText = text;
				positiveHandler = handler;
				return this;
			}

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				negativeText = text;
				negativeHandler = handler;
				return this;
			}

			public AlertDialog Create()
			{
				var d = new AlertDialog(context);
				d.Title = title;
				d.Message = message;
				d.Items = items;
				d.ItemsHandler = itemsHandler;
				d.PositiveText = positiveText;
				d.PositiveHandler = positiveHandler;
				d.NegativeText = negativeText;
				d.NegativeHandler = negativeHandler;
				return d;
			}

			public AlertDialog Show()
			{
				AlertDialog d = Create();
				d.Show();
				return d;
			}
		}
	}

	public class ProgressDialog : AlertDialog
	{
		internal ProgressDialog(Context context) : base(context)
		{
		}

		public static ProgressDialog Show(Context context, string title, string message, bool indeterminate, bool cancelable)
		{
			var d = new ProgressDialog(context);
			d.Title = title;
			d.Message = message;
			d.Cancelable = cancelable;
			d.Show();
			return d;
		}
	}

	public class DatePickerDialog : AlertDialog
	{
		private readonly EventHandler<DateSetEventArgs> callBack;
		internal DateTime Date;

		public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
		{
			this.callBack = callBack;
			Date = new DateTime(year, monthOfYear + 1, dayOfMonth);
			PositiveText = "Tamam";
			NegativeText = "İptal";
		}

		/// <summary>The user sets date and presses the positive button.</summary>
		internal void SetDate(DateTime date)
		{
			Date = date.Date;
			ClickButton((int)DialogButtonType.Positive);
		}

		internal override void ClickButton(int which)
		{
			if (which == (int)DialogButtonType.Positive && callBack != null)
				callBack(this, new DateSetEventArgs(Date));
			Dismiss();
		}

		public class DateSetEventArgs : EventArgs
		{
			internal DateSetEventArgs(DateTime date)
			{
				Date = date;
			}

			public DateTime Date { get; private set; }
		}
	}
}
