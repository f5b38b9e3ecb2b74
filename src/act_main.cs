/*
 * The launcher activity. On first creation it builds the ActivityController and its TBaglanti,
 * then starts the opening flow on the splash screen. It also handles one activity result: for
 * request code 200 it asks the media scanner to index the controller's _file.
 */
using System;
//
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Webkit;
//
using Mono.Data.Sqlite;


namespace MelmeFen
{
    /// <summary>
    /// The listed configuration changes go to OnConfigurationChanged instead of recreating the
    /// activity, so a rotation or keyboard change does not run OnCreate again.
    /// </summary>
    [Activity(Label = "Dalbera.Net Plus", Icon = "@drawable/dtk", MainLauncher = true, Theme = "@style/Theme.Splash", NoHistory = false, 
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard, 
        WindowSoftInputMode = SoftInput.AdjustPan)]
    public class act_main : Activity
    {
        public Bitmap bitmap;
		public ActivityController actController;
        /// <summary>
        /// This is an instance field, so it only guards repeated OnCreate calls on this same
        /// activity object.
        /// </summary>
        private bool isonetime = false;

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// Left empty, so the Back button does nothing in this activity.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            if (!isonetime)
            {
                isonetime = true;
                actController = new ActivityController();
                actController.appActivity = this;
                actController.baglanti = new TBaglanti(this);
                
                // A null local web-service URL is replaced with an empty string before any flow
                // reads it.
                if (actController.baglanti.Parametre.WEBSERVIS_Local_Url == null)
                {
                    actController.baglanti.Parametre.WEBSERVIS_Local_Url = "";
                }

                actController.Splash_StartActivity(TConstants.WORKTYPE_ACILIS, 0, false, false);
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only request code 200 with an OK result is handled; other results do nothing past
            // the base call.
            if (requestCode == 200 && resultCode == Result.Ok)
            {
                try
                {
                    Intent intent = new Intent(Intent.ActionMediaScannerScanFile);
                    Android.Net.Uri uri1 = Android.Net.Uri.FromFile(actController._file);
                    intent.SetData(uri1);
                    base.SendBroadcast(intent);
                    // Errors while disposing, and any error from the broadcast in the outer try,
                    // are swallowed, so a failed scan leaves the activity running.
                    try
                    {
                        intent.Dispose();
                        intent = null;
                        uri1.Dispose();
                        uri1 = null;

                        GC.Collect();
                    }
                    catch (Exception)
                    {
                        
                    }
                }
                catch (Exception)
                {
                    
                }
            }
        }
	}
}
