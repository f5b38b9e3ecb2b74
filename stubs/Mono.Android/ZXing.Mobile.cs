// Stand-in for ZXing.Net.Mobile (the camera barcode scanner for Xamarin.Android): Scan()
// completes with the code the user gives the host. ZXing.Result comes from the real ZXing.Net.
using System.Threading.Tasks;
using Android.Runtime;

namespace ZXing.Mobile
{
	public class MobileBarcodeScanner
	{
		public MobileBarcodeScanner(Android.Content.Context context)
		{
		}

		public string TopText { get; set; }
		public string BottomText { get; set; }
		public string CancelButtonText { get; set; }
		public string CameraUnsupportedMessage { get; set; }
		public bool UseCustomOverlay { get; set; }

		public void AutoFocus()
		{
		}

		/// <summary>Opens the scanner; the task ends with the host's "barcode" answer (cancelled on back).</summary>
		public Task<ZXing.Result> Scan()
		{
			var tcs = new TaskCompletionSource<ZXing.Result>();
			lock (HostState.Lock)
			{
				if (HostState.PendingScan != null)
					HostState.PendingScan.TrySetCanceled();
				HostState.PendingScanner = this;
				HostState.PendingScan = tcs;
			}
			UiLoop.Touch();
			return tcs.Task;
		}
	}
}
