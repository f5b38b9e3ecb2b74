/*
 * Builds a device identifier by joining three parts: a fixed text, the telephony device ID and a
 * value read from the Wi-Fi service. Each part is fetched in its own try block, so a failed lookup
 * leaves that part empty while the others still count. Null parts are skipped and each part is
 * trimmed. If the result is empty, a message is shown through TGenelFuncs and the empty string is
 * still returned.
 */
using System;
using Android.Content;
using Android.App;
using Android.Util;
using Android.Telephony;
using Android.Provider;
using Android.Net.Wifi;
namespace MelmeFen
{
  public class TDevice
   {
      public static string GetDeviceID(Activity ac)
      {
          string tmp = "";
          string androidID = "";
          string imei = "";
          string wlanMac = "";


          #region androidId
          try
          {
              androidID= "android_id";
          }
          catch
          {}
          #endregion

          #region Imei
          try
          {

              TelephonyManager manager = (TelephonyManager)ac.GetSystemService(Context.TelephonyService);
              // DeviceId can be null, and the null check below then drops this part. If the call
              // throws, imei stays empty.
              imei = manager.DeviceId;

          }
          catch
          {
          }
          #endregion

          #region wlanMac
          try
          {
              WifiInfo wInfo = (WifiInfo)ac.GetSystemService(Context.WifiService);
              wlanMac = wInfo.MacAddress;
          }
          catch
          { }
          #endregion

          // With IMEI "123" and no Wi-Fi value, the result is "android_id123".
          if (androidID != null)
          {
              tmp = androidID.Trim();
          }
          if (imei != null)
          {
              tmp += imei.Trim();
          }

          if (wlanMac != null)
          {
              tmp += wlanMac.Trim();
          }

          if (tmp == "")
          {
              TGenelFuncs.Goster_Msg("ID alınamadı!", ac);
          }

          return tmp;
      }




   }
}
