// Stand-in for Mono.Android (Xamarin.Android's binding of the Android SDK): the devices the app
// reaches - location, telephony, Wi-Fi, Bluetooth, camera (MediaStore), web view - with their
// values taken from Android.Runtime.HostDevices.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Runtime;

namespace Android.Locations
{
	public enum Accuracy
	{
		NoRequirement = 0,
		High = 3,
	}

	public enum Power
	{
		NoRequirement = 0,
	}

	public class Criteria : Java.Lang.Object
	{
		public Criteria()
		{
		}

		public Accuracy Accuracy { get; set; }
		public Power PowerRequirement { get; set; }
	}

	public class Location : Java.Lang.Object
	{
		internal Location(string provider, double latitude, double longitude)
		{
			Provider = provider;
			Latitude = latitude;
			Longitude = longitude;
		}

		internal string Provider;
		public double Latitude { get; private set; }
		public double Longitude { get; private set; }
	}

	/// <summary>One provider, "gps"; its last fix is the position the user gave the host.</summary>
	public class LocationManager : Java.Lang.Object
	{
		internal const string GpsProvider = "gps";

		internal LocationManager()
		{
		}

		public string GetBestProvider(Criteria criteria, bool enabledOnly)
		{
			return GpsProvider;
		}

		public Location GetLastKnownLocation(string provider)
		{
			if (provider == null)
				throw new ArgumentException("invalid provider: null");
			double? lat = HostDevices.Latitude, lon = HostDevices.Longitude;
			if (provider != GpsProvider || lat == null || lon == null)
				return null;
			return new Location(provider, lat.Value, lon.Value);
		}
	}
}

namespace Android.Telephony
{
	public class TelephonyManager : Java.Lang.Object
	{
		internal TelephonyManager()
		{
		}

		public string DeviceId
		{
			get { return HostDevices.DeviceId; }
		}
	}
}

namespace Android.Telephony.Gsm
{
	// The app only names this namespace in a using line.
	internal sealed class NamespaceMarker
	{
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object, Android.OS.IParcelable
	{
		internal readonly string Path;

		private Uri(string path)
		{
			Path = path;
		}

		public static Uri FromFile(Java.IO.File file)
		{
			return new Uri(file.AbsolutePath);
		}

		public override string ToString()
		{
			return "file://" + Path;
		}
	}
}

namespace Android.Net.Wifi
{
	/// <summary>What Context.GetSystemService(WifiService) gives.</summary>
	public class WifiManager : Java.Lang.Object
	{
		internal WifiManager()
		{
		}
	}

	public class WifiInfo : Java.Lang.Object
	{
		internal WifiInfo()
		{
		}

		public string MacAddress
		{
			get { return HostDevices.WifiMac; }
		}
	}
}

namespace Android.Net.Http
{
	// The app only names this namespace in a using line.
	internal sealed class NamespaceMarker
	{
	}
}

namespace Android.Bluetooth
{
	public enum State
	{
		Off = 10,
		TurningOn = 11,
		On = 12,
		TurningOff = 13,
	}

	/// <summary>The device's adapter: one bonded printer, named by HostDevices.PrinterName.</summary>
	public sealed class BluetoothAdapter : Java.Lang.Object
	{
		private static readonly BluetoothAdapter adapter = new BluetoothAdapter();

		private BluetoothAdapter()
		{
		}

		public static BluetoothAdapter DefaultAdapter
		{
			get { return adapter; }
		}

		public ICollection<BluetoothDevice> BondedDevices
		{
			get
			{
				var set = new List<BluetoothDevice>();
				if (HostDevices.BluetoothEnabled && !string.IsNullOrEmpty(HostDevices.PrinterName))
					set.Add(new BluetoothDevice(HostDevices.PrinterName));
				return set;
			}
		}
	}

	public sealed class BluetoothDevice : Java.Lang.Object
	{
		internal BluetoothDevice(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid)
		{
			return new BluetoothSocket(this);
		}
	}

	/// <summary>What the app writes goes, appended, to HostDevices.PrinterOutputFile.</summary>
	public sealed class BluetoothSocket : Java.Lang.Object
	{
		private readonly BluetoothDevice device;
		private PrinterStream stream;

		internal BluetoothSocket(BluetoothDevice device)
		{
			this.device = device;
		}

		public void Connect()
		{
			if (!HostDevices.BluetoothEnabled)
				throw new IOException("read failed, socket might closed or timeout");
			if (stream == null)
				stream = new PrinterStream(HostDevices.PrinterFile);
		}

		public Stream OutputStream
		{
			get
			{
				if (stream == null)
					throw new IOException("socket not connected");
				return stream;
			}
		}

		public void Close()
		{
			if (stream != null)
			{
				stream.Dispose();
				stream = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			Close();
			base.Dispose(disposing);
		}
	}

	/// <summary>Writes go straight to the file, in order; asynchronous writes complete at once.</summary>
	internal sealed class PrinterStream : Stream
	{
		private FileStream file;

		internal PrinterStream(string path)
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			file = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
		}

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return file != null; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

		public override void Write(byte[] buffer, int offset, int count)
		{
			if (file == null)
				throw new IOException("socket closed");
			lock (this)
			{
				file.Write(buffer, offset, count);
				file.Flush();
			}
		}

		public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
		{
			var tcs = new System.Threading.Tasks.TaskCompletionSource<object>(state);
			try
			{
				Write(buffer, offset, count);
				tcs.SetResult(null);
			}
			catch (Exception ex)
			{
				tcs.SetException(ex);
			}
			if (callback != null)
				callback(tcs.Task);
			return tcs.Task;
		}

		public override void EndWrite(IAsyncResult asyncResult)
		{
			((System.Threading.Tasks.Task)asyncResult).Wait();
		}

		public override void Flush()
		{
		}

		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing && file != null)
			{
				lock (this)
				{
					file.Dispose();
					file = null;
				}
			}
			base.Dispose(disposing);
		}
	}
}

namespace Android.Provider
{
	public static class MediaStore
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";
	}
}

namespace Android.Webkit
{
	public class WebSettings : Java.Lang.Object
	{
		internal WebSettings()
		{
		}

		public bool JavaScriptEnabled { get; set; }
		public bool BuiltInZoomControls { get; set; }
		public bool LoadWithOverviewMode { get; set; }

		public void SetSupportZoom(bool support)
		{
		}
	}

	/// <summary>Loads nothing: it records the URL it was asked to load.</summary>
	public class WebView : Android.Views.View
	{
		private readonly WebSettings settings = new WebSettings();
		internal string Url;

		public WebView(Context context) : base(context)
		{
		}

		public WebSettings Settings
		{
			get { return settings; }
		}

		public void LoadUrl(string url)
		{
			Url = url;
			UiLoop.Touch();
		}
	}
}

namespace Android.Graphics
{
	public struct Color
	{
		private readonly int argb;

		private Color(uint argb)
		{
			this.argb = unchecked((int)argb);
		}

		internal int ToArgb()
		{
			return argb;
		}

		public static Color Black { get { return new Color(0xFF000000); } }
		public static Color White { get { return new Color(0xFFFFFFFF); } }
		public static Color Red { get { return new Color(0xFFFF0000); } }
		public static Color Green { get { return new Color(0xFF00FF00); } }
		public static Color LightGray { get { return new Color(0xFFD3D3D3); } }
	}

	public sealed class Bitmap : Java.Lang.Object
	{
		private Bitmap()
		{
		}
	}
}

namespace Android.Graphics.Drawables
{
	// The app only names this namespace in a using line.
	internal sealed class NamespaceMarker
	{
	}
}

namespace Android.OS
{
	public interface IParcelable
	{
	}

	public sealed class Bundle : Java.Lang.Object
	{
	}
}

namespace Android.Util
{
	public static class Log
	{
		/// <summary>Written to standard error, as logcat lines.</summary>
		public static int Info(string tag, string msg)
		{
			Console.Error.WriteLine("I/" + tag + ": " + msg);
			return 0;
		}
	}
}

namespace Android.Text
{
	public class AfterTextChangedEventArgs : EventArgs
	{
		internal AfterTextChangedEventArgs()
		{
		}
	}
}

namespace Android.Text.Method { internal sealed class NamespaceMarker { } }
namespace Android.Database { internal sealed class NamespaceMarker { } }
namespace Android.Database.Sqlite { internal sealed class NamespaceMarker { } }
namespace Android.Speech { internal sealed class NamespaceMarker { } }
namespace Android.Media { internal sealed class NamespaceMarker { } }
namespace Android.Hardware { internal sealed class NamespaceMarker { } }
namespace Android.Preferences { internal sealed class NamespaceMarker { } }
namespace Android.Views.InputMethods { internal sealed class NamespaceMarker { } }
namespace Android.Views.Animations { internal sealed class NamespaceMarker { } }
namespace Org.Json { internal sealed class NamespaceMarker { } }
