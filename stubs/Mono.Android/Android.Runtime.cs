// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK): Android.Runtime
// attributes and ResourceIdManager, plus the stand-in's own parts that do Android's work:
// the device settings the host gives (HostDevices), the UI thread with its queue (UiLoop) and
// what is on screen (HostState).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public static class ResourceIdManager
	{
		/// <summary>Resource ids are compiled constants here: nothing to update.</summary>
		public static void UpdateIdValues()
		{
		}
	}

	/// <summary>
	/// The devices' values, given by the host (command line, environment) or by tests.
	/// </summary>
	public static class HostDevices
	{
		/// <summary>TelephonyManager.DeviceId.</summary>
		public static string DeviceId = "358240051111110";
		/// <summary>WifiInfo.MacAddress.</summary>
		public static string WifiMac = "02:00:00:00:00:00";
		/// <summary>Name of the one bonded Bluetooth printer.</summary>
		public static string PrinterName = "PRINTER";
		/// <summary>File the printer's socket appends to; null: $HOME/printer-out.txt.</summary>
		public static string PrinterOutputFile;
		public static bool BluetoothEnabled = true;
		/// <summary>Last known GPS position; null: no fix.</summary>
		public static double? Latitude;
		public static double? Longitude;
		public static bool CameraPresent = true;

		internal static string PrinterFile
		{
			get
			{
				if (!string.IsNullOrEmpty(PrinterOutputFile))
					return PrinterOutputFile;
				string home = Environment.GetEnvironmentVariable("HOME");
				if (string.IsNullOrEmpty(home))
					home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				return System.IO.Path.Combine(home, "printer-out.txt");
			}
		}
	}

	/// <summary>The one UI thread and its queue, as Android's main looper.</summary>
	internal static class UiLoop
	{
		private static BlockingCollection<Action> queue;
		private static Thread thread;
		private static volatile bool busy;
		private static long lastActivity = Stopwatch.GetTimestamp();

		internal static bool Started { get { return thread != null; } }

		internal static bool IsUiThread
		{
			get { return thread == null || Thread.CurrentThread == thread; }
		}

		internal static void Start()
		{
			if (thread != null)
				return;
			queue = new BlockingCollection<Action>();
			var ready = new ManualResetEventSlim();
			thread = new Thread(() =>
			{
				SynchronizationContext.SetSynchronizationContext(new UiSyncContext());
				ready.Set();
				foreach (Action a in queue.GetConsumingEnumerable())
				{
					busy = true;
					try
					{
						a();
					}
					catch (Exception ex)
					{
						HostState.ReportException(ex);
					}
					finally
					{
						busy = false;
						Touch();
					}
				}
			});
			thread.Name = "main";
			thread.IsBackground = true;
			thread.Start();
			ready.Wait();
		}

		internal static void Touch()
		{
			Interlocked.Exchange(ref lastActivity, Stopwatch.GetTimestamp());
		}

		internal static void Post(Action a)
		{
			Touch();
			if (thread == null)
			{
				a();
				return;
			}
			queue.Add(a);
		}

		/// <summary>Runs a on the UI thread and waits; an exception from it is reported, not thrown.</summary>
		internal static void Invoke(Action a)
		{
			if (IsUiThread)
			{
				try
				{
					a();
				}
				catch (Exception ex)
				{
					HostState.ReportException(ex);
				}
				Touch();
				return;
			}
			var done = new ManualResetEventSlim();
			Post(() =>
			{
				try
				{
					a();
				}
				finally
				{
					done.Set();
				}
			});
			done.Wait();
		}

		/// <summary>
		/// Waits until the queue is empty, nothing changed and the process used next to no CPU
		/// for quietMs, and no progress dialog is up; false when timeoutMs passed first.
		/// </summary>
		internal static bool WaitIdle(int quietMs, int timeoutMs)
		{
			var sw = Stopwatch.StartNew();
			Process me = Process.GetCurrentProcess();
			TimeSpan cpuStart = CpuTime(me);
			long windowStart = Stopwatch.GetTimestamp();
			while (sw.ElapsedMilliseconds < timeoutMs)
			{
				Thread.Sleep(25);
				long now = Stopwatch.GetTimestamp();
				bool queueIdle = !busy && (queue == null || queue.Count == 0);
				long last = Interlocked.Read(ref lastActivity);
				if (!queueIdle || last > windowStart || HostState.ProgressShowing())
				{
					windowStart = now;
					cpuStart = CpuTime(me);
					continue;
				}
				double windowMs = (now - windowStart) * 1000.0 / Stopwatch.Frequency;
				if (windowMs >= quietMs)
				{
					double cpuMs = (CpuTime(me) - cpuStart).TotalMilliseconds;
					if (cpuMs < windowMs * 0.25)
						return true;
					windowStart = now;
					cpuStart = CpuTime(me);
				}
			}
			return false;
		}

		private static TimeSpan CpuTime(Process p)
		{
			try
			{
				p.Refresh();
				return p.TotalProcessorTime;
			}
			catch (Exception)
			{
				return TimeSpan.Zero;
			}
		}

		private sealed class UiSyncContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state)
			{
				UiLoop.Post(() => d(state));
			}

			public override void Send(SendOrPostCallback d, object state)
			{
				UiLoop.Invoke(() => d(state));
			}

			public override SynchronizationContext CreateCopy()
			{
				return this;
			}
		}
	}

	/// <summary>What the user sees and what waits for the user: dialogs, toasts, pending requests.</summary>
	internal static class HostState
	{
		internal static readonly object Lock = new object();
		internal static readonly List<Android.App.Dialog> Dialogs = new List<Android.App.Dialog>();
		internal static readonly List<string> Toasts = new List<string>();
		internal static readonly List<string> Errors = new List<string>();
		internal static readonly List<Android.Content.Intent> Broadcasts = new List<Android.Content.Intent>();
		internal static Android.App.Activity Activity;
		internal static Android.App.Activity ResultActivity;
		internal static Android.Content.Intent PendingIntent;
		internal static int PendingRequestCode;
		internal static ZXing.Mobile.MobileBarcodeScanner PendingScanner;
		internal static System.Threading.Tasks.TaskCompletionSource<ZXing.Result> PendingScan;

		/// <summary>Where toasts and errors are printed as they come.</summary>
		internal static Action<string> Output = s => Console.WriteLine(s);

		internal static void Reset()
		{
			lock (Lock)
			{
				Dialogs.Clear();
				Toasts.Clear();
				Errors.Clear();
				Broadcasts.Clear();
				Activity = null;
				ResultActivity = null;
				PendingIntent = null;
				PendingScanner = null;
				PendingScan = null;
			}
		}

		internal static void Print(string line)
		{
			Action<string> o = Output;
			if (o != null)
				o(line);
		}

		internal static void ReportException(Exception ex)
		{
			string text = "EXCEPTION: " + ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
			lock (Lock)
				Errors.Add(text);
			Print(text);
		}

		internal static void AddToast(string text)
		{
			lock (Lock)
				Toasts.Add(text);
			UiLoop.Touch();
			Print("TOAST: " + text);
		}

		internal static void ShowDialog(Android.App.Dialog d)
		{
			lock (Lock)
			{
				Dialogs.Remove(d);
				Dialogs.Add(d);
			}
			UiLoop.Touch();
		}

		internal static void HideDialog(Android.App.Dialog d)
		{
			lock (Lock)
				Dialogs.Remove(d);
			UiLoop.Touch();
		}

		internal static Android.App.Dialog TopDialog
		{
			get
			{
				lock (Lock)
					return Dialogs.Count == 0 ? null : Dialogs[Dialogs.Count - 1];
			}
		}

		internal static bool ProgressShowing()
		{
			lock (Lock)
			{
				foreach (var d in Dialogs)
					if (d is Android.App.ProgressDialog)
						return true;
			}
			return false;
		}
	}
}
