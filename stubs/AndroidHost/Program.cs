// The start, standing in for Android's launcher: runs the app's MainLauncher activity and takes
// the user's actions from standard input, printing the screen as text after each.
using System;
using System.Globalization;
using System.IO;
using Android.Runtime;

namespace AndroidHost
{
	public static class Program
	{
		private const string Usage =
@"AndroidHost [options]  - reads actions from standard input, one per line
  --app PATH             MelmeFen.dll to run (default: next to AndroidHost.exe)
  --device-id ID         TelephonyManager.DeviceId        (env ANDROID_DEVICE_ID)
  --printer NAME         bonded Bluetooth printer's name  (env ANDROID_PRINTER_NAME)
  --printer-out FILE     file the printer writes to       (env ANDROID_PRINTER_OUT; default $HOME/printer-out.txt)
  --gps LAT,LON          last known GPS position          (env ANDROID_GPS)
  --quiet MS             idle = this long with no change  (env ANDROID_HOST_QUIET_MS; default 300)
  --timeout MS           longest wait for idle            (env ANDROID_HOST_TIMEOUT_MS; default 30000)
Actions: " + Host.ActionsHelp;

		public static int Main(string[] args)
		{
			// Actions and screens are UTF-8 whatever the locale (Turkish text).
			var utf8 = new System.Text.UTF8Encoding(false);
			Console.SetOut(new StreamWriter(Console.OpenStandardOutput(), utf8) { AutoFlush = true });
			Console.SetError(new StreamWriter(Console.OpenStandardError(), utf8) { AutoFlush = true });
			TextReader input = new StreamReader(Console.OpenStandardInput(), utf8);
			string app = null;
			var host = new Host(Console.Out);
			try
			{
				Settings(host, Environment.GetEnvironmentVariable, null);
				for (int i = 0; i < args.Length; i++)
				{
					string a = args[i];
					if (a == "-h" || a == "--help")
					{
						Console.WriteLine(Usage);
						return 0;
					}
					if (i + 1 >= args.Length)
						throw new ArgumentException("option " + a + " needs a value");
					string v = args[++i];
					if (a == "--app")
						app = v;
					else
						Settings(host, null, new[] { a, v });
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				Console.Error.WriteLine(Usage);
				return 2;
			}

			AppDomain.CurrentDomain.UnhandledException += (s, e) =>
				Console.WriteLine("EXCEPTION (thread " + System.Threading.Thread.CurrentThread.Name + "): " + e.ExceptionObject);

			Console.WriteLine(host.Start(app));
			string line;
			while ((line = input.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				Console.WriteLine("> " + line);
				if (line == "quit")
					break;
				Console.WriteLine(host.Do(line));
			}
			Console.Out.Flush();
			Environment.Exit(0);
			return 0;
		}

		/// <summary>Applies environment variables (env != null) or one command-line option.</summary>
		private static void Settings(Host host, Func<string, string> env, string[] opt)
		{
			Func<string, string, string> get = (option, variable) =>
				env != null ? env(variable) : (opt[0] == option ? opt[1] : null);
			bool known = env != null;
			string v;
			if ((v = get("--device-id", "ANDROID_DEVICE_ID")) != null) { HostDevices.DeviceId = v; known = true; }
			if ((v = get("--printer", "ANDROID_PRINTER_NAME")) != null) { HostDevices.PrinterName = v; known = true; }
			if ((v = get("--printer-out", "ANDROID_PRINTER_OUT")) != null) { HostDevices.PrinterOutputFile = v; known = true; }
			if ((v = get("--quiet", "ANDROID_HOST_QUIET_MS")) != null) { host.QuietMs = int.Parse(v, CultureInfo.InvariantCulture); known = true; }
			if ((v = get("--timeout", "ANDROID_HOST_TIMEOUT_MS")) != null) { host.TimeoutMs = int.Parse(v, CultureInfo.InvariantCulture); known = true; }
			if ((v = get("--gps", "ANDROID_GPS")) != null)
			{
				string[] p = v.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (p.Length != 2)
					throw new ArgumentException("GPS position must be LAT,LON");
				HostDevices.Latitude = double.Parse(p[0], CultureInfo.InvariantCulture);
				HostDevices.Longitude = double.Parse(p[1], CultureInfo.InvariantCulture);
				known = true;
			}
			if (!known)
				throw new ArgumentException("unknown option " + opt[0]);
		}
	}
}
