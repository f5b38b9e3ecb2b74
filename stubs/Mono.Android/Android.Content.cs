// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK): Android.Content,
// Android.Content.PM and Android.Content.Res as the app uses them.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string LocationService = "location";
		public const string TelephonyService = "phone";
		public const string WifiService = "wifi";

		/// <summary>The system services the app asks for; other names give null.</summary>
		public virtual Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
				case LocationService:
					return new Android.Locations.LocationManager();
				case TelephonyService:
					return new Android.Telephony.TelephonyManager();
				case WifiService:
					return new Android.Net.Wifi.WifiManager();
			}
			return null;
		}

		public virtual void SendBroadcast(Intent intent)
		{
			lock (HostState.Lock)
				HostState.Broadcasts.Add(intent);
		}

		public virtual Android.Content.PM.PackageManager PackageManager
		{
			get { return new Android.Content.PM.PackageManager(); }
		}

		/// <summary>The app assembly whose Resource class names this context's layouts and ids.</summary>
		internal virtual System.Reflection.Assembly AppAssembly
		{
			get
			{
				Android.App.Activity a = HostState.Activity;
				return a != null ? a.GetType().Assembly : null;
			}
		}
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";

		internal readonly string Action;
		internal Android.Net.Uri Data;
		internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

		public Intent(string action)
		{
			Action = action;
		}

		public Intent PutExtra(string name, Android.OS.IParcelable value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, bool value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent SetData(Android.Net.Uri data)
		{
			Data = data;
			return this;
		}
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; private set; }
	}

	public enum DialogButtonType
	{
		Negative = -2,
		Positive = -1,
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Keyboard = 16,
		KeyboardHidden = 32,
		Orientation = 128,
		ScreenSize = 1024,
	}

	[Flags]
	public enum PackageInfoFlags
	{
		MatchDefaultOnly = 65536,
	}

	public class ResolveInfo : Java.Lang.Object
	{
		internal string ActivityName;
	}

	public class PackageManager : Java.Lang.Object
	{
		/// <summary>The device has one camera app, which answers ActionImageCapture.</summary>
		public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
		{
			var list = new List<ResolveInfo>();
			if (intent != null && intent.Action == Android.Provider.MediaStore.ActionImageCapture && HostDevices.CameraPresent)
				list.Add(new ResolveInfo { ActivityName = "camera" });
			return list;
		}
	}
}

namespace Android.Content.Res
{
	public class Configuration : Java.Lang.Object
	{
	}
}
