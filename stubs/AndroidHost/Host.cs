// The start, standing in for Android's launcher and touch screen: launches the app's
// MainLauncher activity on the UI thread, performs the user's actions and draws the screen as
// text. Used by Program (standard input) and, in-process, by tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
	public class Host
	{
		public const string ActionsHelp =
@"click ID | type ID TEXT | enter ID | focus ID | blur ID | row LISTID N | spin SPINNERID N | tick ID
  | inrow LISTID N ACTION ID [TEXT] | dialog item N | dialog positive | dialog negative | dialog back
  | date YYYY-MM-DD | barcode CODE | gps LAT LON | photo | screen | quit";

		private readonly TextWriter output;
		private readonly object outputLock = new object();

		/// <summary>Idle means no UI work, no change and next to no CPU use for this long.</summary>
		public int QuietMs = 300;
		/// <summary>Longest wait for idle after an action.</summary>
		public int TimeoutMs = 30000;

		public Host(TextWriter output = null)
		{
			this.output = output;
		}

		public Assembly AppAssembly { get; private set; }
		public Activity Activity { get; private set; }

		public IList<string> Toasts
		{
			get { lock (HostState.Lock) return HostState.Toasts.ToList(); }
		}

		/// <summary>Exceptions the app threw on the UI thread, as printed.</summary>
		public IList<string> Errors
		{
			get { lock (HostState.Lock) return HostState.Errors.ToList(); }
		}

		/// <summary>
		/// Loads the app (default: the MelmeFen assembly of this program or test run), creates its
		/// MainLauncher activity and runs OnCreate(null) on the UI thread; returns the screen once idle.
		/// </summary>
		public string Start(string appPath = null)
		{
			AppAssembly = appPath == null ? Assembly.Load("MelmeFen") : Assembly.LoadFrom(appPath);
			Type launcher = AppAssembly.GetTypes().FirstOrDefault(t =>
				typeof(Activity).IsAssignableFrom(t) &&
				t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher));
			if (launcher == null)
				throw new InvalidOperationException("No [Activity(MainLauncher = true)] class in " + AppAssembly.Location);

			HostState.Reset();
			HostState.Output = Print;
			UiLoop.Start();
			UiLoop.Invoke(() =>
			{
				Activity = (Activity)Activator.CreateInstance(launcher);
				HostState.Activity = Activity;
				Activity.PerformCreate(null);
			});
			WaitIdle();
			return Screen();
		}

		private void Print(string line)
		{
			if (output == null)
				return;
			lock (outputLock)
			{
				output.WriteLine(line);
				output.Flush();
			}
		}

		/// <summary>Waits until the UI queue and the app's threads are idle; false on timeout.</summary>
		public bool WaitIdle()
		{
			return UiLoop.WaitIdle(QuietMs, TimeoutMs);
		}

		/// <summary>Performs one action line, waits for idle and returns the screen (errors first).</summary>
		public string Do(string action)
		{
			string error = null;
			try
			{
				Perform(action.Trim());
			}
			catch (ActionException ex)
			{
				error = "ERROR: " + ex.Message;
			}
			bool idle = WaitIdle();
			string screen = Screen();
			if (!idle)
				screen = "(still busy after " + TimeoutMs + " ms)" + Environment.NewLine + screen;
			return error == null ? screen : error + Environment.NewLine + screen;
		}

		private sealed class ActionException : Exception
		{
			public ActionException(string message) : base(message)
			{
			}
		}

		private static string[] Split(string s, int max)
		{
			return s.Split(new[] { ' ' }, max, StringSplitOptions.RemoveEmptyEntries);
		}

		private static int Number(string s)
		{
			int n;
			if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
				throw new ActionException("not a number: " + s);
			return n;
		}

		private void Perform(string line)
		{
			string[] w = Split(line, 2);
			if (w.Length == 0)
				return;
			string verb = w[0];
			string rest = w.Length > 1 ? w[1] : "";
			switch (verb)
			{
				case "screen":
					return;
				case "click":
				case "tick":
				case "enter":
				case "focus":
				case "blur":
				case "type":
				{
					string[] a = Split(rest, 2);
					if (a.Length == 0)
						throw new ActionException(verb + " needs a view id");
					OnUi(() => ViewAction(verb, FindView(Root(), a[0]), a[0], a.Length > 1 ? a[1] : ""));
					return;
				}
				case "row":
				case "spin":
				{
					string[] a = Split(rest, 3);
					if (a.Length != 2)
						throw new ActionException(verb + " needs ID N");
					int n = Number(a[1]);
					OnUi(() =>
					{
						AdapterView av = FindView(Root(), a[0]) as AdapterView;
						if (av == null)
							throw new ActionException(a[0] + " is not a list, grid or spinner");
						if (verb == "spin")
						{
							AbsSpinner sp = av as AbsSpinner;
							if (sp == null)
								throw new ActionException(a[0] + " is not a spinner");
							Shown(sp, a[0]);
							Guard(() => sp.Select(n));
						}
						else
						{
							Shown(av, a[0]);
							av.DrawRows();
							Guard(() => av.PerformItemClick(n));
						}
					});
					return;
				}
				case "inrow":
				{
					string[] a = Split(rest, 5);
					if (a.Length < 4)
						throw new ActionException("inrow needs LISTID N ACTION ID [TEXT]");
					int n = Number(a[1]);
					OnUi(() =>
					{
						AdapterView av = FindView(Root(), a[0]) as AdapterView;
						if (av == null)
							throw new ActionException(a[0] + " is not a list or grid");
						av.DrawRows();
						View row = av.RowAt(n);
						if (row == null)
							throw new ActionException(a[0] + " has no row " + n);
						ViewAction(a[2], FindView(row, a[3]), a[3], a.Length > 4 ? a[4] : "");
					});
					return;
				}
				case "dialog":
					DialogAction(rest);
					return;
				case "date":
				{
					DateTime d;
					if (!DateTime.TryParseExact(rest.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
						throw new ActionException("date needs YYYY-MM-DD");
					DatePickerDialog dp = HostState.TopDialog as DatePickerDialog;
					if (dp == null)
						throw new ActionException("no date dialog is open");
					OnUi(() => dp.SetDate(d));
					return;
				}
				case "barcode":
				{
					System.Threading.Tasks.TaskCompletionSource<ZXing.Result> scan;
					lock (HostState.Lock)
					{
						scan = HostState.PendingScan;
						HostState.PendingScan = null;
						HostState.PendingScanner = null;
					}
					if (scan == null)
						throw new ActionException("no barcode scanner is open");
					scan.TrySetResult(new ZXing.Result(rest.Trim(), null, null, ZXing.BarcodeFormat.All_1D));
					UiLoop.Touch();
					return;
				}
				case "gps":
				{
					string[] a = Split(rest, 3);
					double lat, lon;
					if (a.Length != 2
						|| !double.TryParse(a[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
						|| !double.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
						throw new ActionException("gps needs LAT LON");
					HostDevices.Latitude = lat;
					HostDevices.Longitude = lon;
					return;
				}
				case "photo":
					Photo();
					return;
				default:
					throw new ActionException("unknown action '" + verb + "'. Actions: " + ActionsHelp);
			}
		}

		/// <summary>Runs on the UI thread; an ActionException comes back here, app exceptions are printed.</summary>
		private static void OnUi(Action a)
		{
			ActionException failed = null;
			UiLoop.Invoke(() =>
			{
				try
				{
					a();
				}
				catch (ActionException ex)
				{
					failed = ex;
				}
			});
			if (failed != null)
				throw failed;
		}

		/// <summary>Argument errors from the stand-in (no such row ...) are the user's, not the app's.</summary>
		private static void Guard(Action a)
		{
			try
			{
				a();
			}
			catch (ArgumentOutOfRangeException ex) when (ex.TargetSite != null && ex.TargetSite.DeclaringType.Assembly == typeof(View).Assembly)
			{
				throw new ActionException(ex.Message.Split('\n')[0].Trim());
			}
		}

		/// <summary>Where view actions go: the top dialog's content, else the activity's.</summary>
		private View Root()
		{
			if (ScannerOpen())
				throw new ActionException("the barcode scanner is open: answer with 'barcode CODE' or 'dialog back'");
			Dialog top = HostState.TopDialog;
			if (top != null)
			{
				if (top.Content == null)
					throw new ActionException("a dialog is open: answer it with 'dialog ...' or 'date ...'");
				return top.Content;
			}
			if (Activity == null || Activity.ContentView == null)
				throw new ActionException("the activity shows nothing");
			return Activity.ContentView;
		}

		private View FindView(View root, string name)
		{
			int? id = ResourceTable.Value(AppAssembly, "Id", name);
			if (id == null)
				throw new ActionException("no Resource.Id." + name);
			View v = root.FindViewTraversal(id.Value);
			if (v == null)
				throw new ActionException("view " + name + " is not on screen");
			return v;
		}

		private static void Shown(View v, string name)
		{
			if (!v.IsShown)
				throw new ActionException("view " + name + " is not visible");
			if (!v.Enabled)
				throw new ActionException("view " + name + " is disabled");
		}

		private static void ViewAction(string verb, View v, string name, string text)
		{
			Shown(v, name);
			switch (verb)
			{
				case "click":
					v.PerformClick();
					return;
				case "tick":
					if (!(v is CompoundButton))
						throw new ActionException(name + " is no CheckBox, ToggleButton or RadioButton");
					v.PerformClick();
					return;
				case "type":
				{
					TextView tv = v as EditText;
					if (tv == null)
						throw new ActionException(name + " is no EditText");
					tv.Text = text;
					return;
				}
				case "enter":
					v.PerformKey(Keycode.Enter);
					return;
				case "focus":
					Focus(v);
					return;
				case "blur":
					v.SetFocus(false);
					return;
			}
			throw new ActionException("unknown view action '" + verb + "'");
		}

		/// <summary>Focus moves: the view that had it loses it first.</summary>
		private static void Focus(View v)
		{
			View root = v;
			while (root.ParentGroup != null)
				root = root.ParentGroup;
			foreach (View d in root.Descendants())
				if (d != v && d.HasFocus)
					d.SetFocus(false);
			v.SetFocus(true);
		}

		private void DialogAction(string rest)
		{
			string[] a = Split(rest, 3);
			if (a.Length == 0)
				throw new ActionException("dialog needs item N, positive, negative or back");
			if (a[0] == "back" && ScannerOpen())
			{
				System.Threading.Tasks.TaskCompletionSource<ZXing.Result> scan;
				lock (HostState.Lock)
				{
					scan = HostState.PendingScan;
					HostState.PendingScan = null;
					HostState.PendingScanner = null;
				}
				if (scan != null)
					scan.TrySetCanceled();
				UiLoop.Touch();
				return;
			}
			Dialog top = HostState.TopDialog;
			if (top == null)
				throw new ActionException("no dialog is open");
			AlertDialog alert = top as AlertDialog;
			switch (a[0])
			{
				case "back":
					OnUi(() =>
					{
						if (!top.Cancel())
							throw new ActionException("the dialog cannot be cancelled");
					});
					return;
				case "item":
				{
					if (a.Length < 2)
						throw new ActionException("dialog item needs N");
					int n = Number(a[1]);
					if (alert == null || alert.Items == null)
						throw new ActionException("the dialog has no items");
					if (n < 0 || n >= alert.Items.Length)
						throw new ActionException("the dialog has no item " + n);
					OnUi(() => alert.ClickItem(n));
					return;
				}
				case "positive":
				case "negative":
				{
					bool pos = a[0] == "positive";
					if (alert == null || (pos ? alert.PositiveText : alert.NegativeText) == null)
						throw new ActionException("the dialog has no " + a[0] + " button");
					OnUi(() => alert.ClickButton(pos ? -1 : -2));
					return;
				}
			}
			throw new ActionException("dialog needs item N, positive, negative or back");
		}

		private void Photo()
		{
			Android.Content.Intent intent;
			Activity act;
			int code;
			lock (HostState.Lock)
			{
				intent = HostState.PendingIntent;
				act = HostState.ResultActivity;
				code = HostState.PendingRequestCode;
				HostState.PendingIntent = null;
				HostState.ResultActivity = null;
			}
			if (intent == null)
				throw new ActionException("the camera is not open");
			object extra;
			Android.Net.Uri uri = intent.Extras.TryGetValue(Android.Provider.MediaStore.ExtraOutput, out extra) ? extra as Android.Net.Uri : null;
			if (uri != null)
				File.WriteAllBytes(uri.Path, BlankJpeg.Bytes);
			OnUi(() => act.PerformActivityResult(code, Result.Ok, intent));
		}

		private static bool ScannerOpen()
		{
			lock (HostState.Lock)
				return HostState.PendingScan != null;
		}

		/// <summary>The screen as text: the scanner or top dialog if open, else the activity's views.</summary>
		public string Screen()
		{
			string text = null;
			UiLoop.Invoke(() => text = new ScreenWriter(AppAssembly).Write(Activity));
			return text;
		}
	}
}
