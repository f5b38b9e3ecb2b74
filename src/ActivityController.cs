/*
 * Runs the splash screen and one of three start-up or sync flows, chosen by a work-type code:
 * opening the app, a full transfer, or a checked transfer. Each flow first shows the splash
 * layout. Database rebuilds and network transfers then run on a background thread, and UI changes
 * are sent back with RunOnUiThread. The shared TBaglanti connection is closed and reopened around
 * database checks and rebuilds. Its cached lists are filled after opening and refilled after a
 * full transfer. Every path that finishes ends by preparing Form_main or Form_Servis.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Threading;
using Android.Graphics;
using System.IO;
using Android.Net;

namespace MelmeFen
{
	public class ActivityController
	{
		/// <summary>
		/// Shared connection used by every flow; act_main assigns it before Splash_StartActivity is
		/// first called.
		/// </summary>
		public TBaglanti baglanti;
		/// <summary>
		/// Activity used for RunOnUiThread, toasts and layouts, and handed to every transfer call.
		/// </summary>
		public act_main appActivity;
        /// <summary>
        /// Splash_StartActivity has a parameter of the same name, which hides this field inside
        /// that method.
        /// </summary>
        private bool isjustsend = false;

        public string lastgrup1 = "";
        public string lastgrup2 = "";
        public string lastgrup3 = "";
        public string lastgrup4 = "";
        public string lastgrup5 = "";
        public int lastDay = -1;

        /// <summary>
        /// act_main.OnActivityResult reads this file for request code 200 and broadcasts a media
        /// scan of it.
        /// </summary>
        public Java.IO.File _file = null;
        public string[] kods;

		/// <summary>
		/// pWorkType selects the flow. pBaglantiTip goes to TTransfer, and pIsYeniFaaliyet goes to
		/// Form_Servis. When isjustsend is true, the full transfer skips Al_VeriDosya. The transfer
		/// branches return as soon as their thread starts.
		/// </summary>
		public void Splash_StartActivity(int pWorkType, byte pBaglantiTip, bool pIsYeniFaaliyet, bool isjustsend)
		{
			// Called from OnCreate, this is already on the UI thread, so the action runs at once
			// and the splash label at 47 can be found.
			appActivity.RunOnUiThread(delegate()
			{
				appActivity.SetContentView(Resource.Layout.main_splash);
			});

			if (pWorkType == TConstants.WORKTYPE_ACILIS)
			{
                TDatabase _dbOlus;
                bool _isDbUygun;

				_dbOlus = new TDatabase();
				_dbOlus.activity = this.appActivity;

				TextView lbl = appActivity.FindViewById<TextView>(Resource.Id.splash_lblwortcomment);
				appActivity.RunOnUiThread(delegate()
				{
					lbl.Text = "Sistem Açılıyor...";
					lbl.PostInvalidate();
				});

				// Only the file's existence is checked here; whether its schema still fits is
				// decided by IsVeritabaniDegisik below.
				if (System.IO.File.Exists(_dbOlus.DatabaseName))
				{
					_isDbUygun = true;
					// The connection stays closed during the check. It is reopened at 73 if the
					// database is kept, or after a rebuild.
					baglanti.Conn_Kapat();

					try
					{
						if (_dbOlus.IsVeritabaniDegisik())
						{
							_isDbUygun = false;
						}
					}
					catch
					{
						// An exception from the check is treated like a changed database, so the
						// file is rebuilt.
						_isDbUygun = false;
					}

					if (_isDbUygun)
					{
						// Cached data loads in this order: local parameters, condition list,
						// database parameters, then the in-memory route and stock lists.
						baglanti.Conn_Ac();
						baglanti.Parametre.Al_LokalParametreler();
						baglanti.Doldur_KosulList();
						baglanti.Parametre.Vt_ParametreAl();
						baglanti.Doldur_MemRotaList();
						baglanti.Doldur_MemStokList(baglanti);

						appActivity.RunOnUiThread(delegate()
						{
							Form_main frm_main = new Form_main();
							frm_main.Prepare_Form(this);
						});
					}
					else
					{
						_dbOlus = null;
						baglanti.Conn_Kapat();

						TDatabase _dbYeni = new TDatabase();
						_dbYeni.activity = appActivity;

						// If Ols_Database returns false, the thread ends without the toast or the
						// main form, and the splash stays on screen.
						Thread _tdb = new Thread(new ThreadStart(
							delegate()
							{
								if (!_dbYeni.Ols_Database(appActivity))
									return;
								_dbYeni = null;

								appActivity.RunOnUiThread(delegate()
								{
									appActivity.OnContentChanged();
									Toast.MakeText(appActivity, "Db Oluştu.", ToastLength.Long).Show();
								});

								// This path only opens the connection and does not refill the
								// cached lists that the valid-database path loads.
								baglanti.Conn_Ac();

								appActivity.RunOnUiThread(delegate()
								{
									Form_main frm_main = new Form_main();
									frm_main.Prepare_Form(this);
								});
							}));
						_tdb.Start();
					}
				}
				else
				{
					appActivity.RunOnUiThread(delegate()
					{
						appActivity.OnContentChanged();
						Toast.MakeText(appActivity, "Db YOK.", ToastLength.Long).Show();
					});

					_dbOlus = null;

					TDatabase _dbYeni = new TDatabase();
					_dbYeni.activity = appActivity;

					// A failed build shows its error and stops here, without the success toast
					// and the main form.
					Thread _tdb = new Thread(new ThreadStart(
						delegate()
						{
							try
							{
								if (!_dbYeni.Ols_Database(appActivity))
									return;
								_dbYeni = null;
							}
							catch (Exception ex)
							{
								appActivity.RunOnUiThread(delegate() { Toast.MakeText(appActivity, ex.Message, ToastLength.Long).Show(); });
								return;
							}

							appActivity.RunOnUiThread(delegate()
							{
								appActivity.OnContentChanged();
								Toast.MakeText(appActivity, "Db Oluştu.", ToastLength.Long).Show();
							});

							// After the new database is built, the connection is closed and then
							// opened again before the main form is prepared.
							baglanti.Conn_Kapat();
							baglanti.Conn_Ac();

							appActivity.RunOnUiThread(delegate()
							{
								Form_main frm_main = new Form_main();
								frm_main.Prepare_Form(this);
							});
						}));
					_tdb.Start();
				}
			}
			else if (pWorkType == TConstants.WORKTYPE_TRANSFER)
			{
                // Full transfer: uploads, an optional download, a cache refresh, and then the
                // service form.
                Thread _ts = new Thread(new ThreadStart(
                    delegate()
                    {
                        TTransfer _Ols;

                        _Ols = new TTransfer(baglanti, appActivity, pBaglantiTip);
                        
                        // If no connection is available, the flow shows a toast and returns to the
                        // main form, and nothing is sent.
                        if (_Ols.IsBaglanti())
                        {
                            // Uploads run one after another in this fixed order on the same
                            // TTransfer instance.
                            _Ols.Transfer_YeniCari(appActivity);
                            _Ols.Transfer_Belge(appActivity);
                            _Ols.Transfer_Tahsilat(appActivity);
                            _Ols.Transfer_Ziyaret(appActivity);
                            _Ols.Transfer_Sayim(appActivity);
                            _Ols.Transfer_AracKM(appActivity);
                            _Ols.Transfer_GPS(appActivity);
                            _Ols.Transfer_GPSZiyaret(appActivity);
                            _Ols.Transfer_CariSecim(appActivity);
                            // A send-only call (isjustsend true) skips downloading the data file.
                            if (!isjustsend)
                            {
							_Ols.Al_VeriDosya();
                            }
							_Ols = null;
							System.GC.Collect();

							// A failure while refilling the caches only shows a "Run:" toast;
							// Form_Servis still opens afterwards.
							try
							{
								baglanti.Doldur_KosulList();
								baglanti.Parametre.Vt_ParametreAl();
								baglanti.Doldur_MemRotaList();
								baglanti.Doldur_MemStokList(baglanti);
							}
							catch (Exception ex)
							{
								appActivity.RunOnUiThread(delegate()
								{
									appActivity.OnContentChanged();
									Toast.MakeText(appActivity, "Run:" + ex.Message, ToastLength.Long).Show();
								});
							}

							appActivity.RunOnUiThread(delegate()
							{
								Form_Servis frm_srv = new Form_Servis();
                                frm_srv.Prepare_Form(this,pIsYeniFaaliyet);
							});

                        }
                        else
                        {
                            appActivity.RunOnUiThread(delegate()
                            {
                                appActivity.OnContentChanged();
                                Toast.MakeText(appActivity, "Bağlantı sağlanamadı!", ToastLength.Long).Show();
                                Form_main frm_main = new Form_main();
                                frm_main.Prepare_Form(this);
                            });
                        }
                    }));
                _ts.Start();			       
            }
            else if (pWorkType == TConstants.WORKTYPE_KONTROLTRANSFER)
            {
                // Checked transfer: optional KM and vehicle-load checks, then the same uploads
                // with no download and no cache refresh.
                Thread _ts = new Thread(new ThreadStart(
                    delegate()
                    {
                        bool _setBaglantiOnay;
                        TTransfer _Ols;

                        _setBaglantiOnay = true;
                        _Ols = new TTransfer(baglanti, appActivity, pBaglantiTip);

                        // The KM check applies only when EkParam contains the _PRM_KMZORUNLU
                        // marker; otherwise the flag stays true.
                        if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_KMZORUNLU) != -1)
                        {
                            _setBaglantiOnay = _Ols.IsAracKmGirilmis();
                        }

                        if (_Ols.IsBaglanti())
                        {
                            if (_setBaglantiOnay)
                            {
                                if (baglanti.Parametre.IsPDAAracYukle)
                                {
                                    // If loading the vehicle fails, the local delete and every
                                    // upload are skipped, with no message.
                                    _setBaglantiOnay = _Ols.Transfer_AracYuk(appActivity);
                                }

                                if (_setBaglantiOnay)
                                {
                                    TSorgu _q = new TSorgu(baglanti);

                                    if (baglanti.Parametre.IsPDAAracYukle)
                                    {
                                        // TblAracDepo is cleared only after Transfer_AracYuk has
                                        // returned true.
                                        _q.Sorgu_Calistir("DELETE FROM TblAracDepo");
                                    }

                                    _q.Dispose();
                                    _q = null;

                                    _Ols.Transfer_YeniCari(appActivity);
                                    _Ols.Transfer_Belge(appActivity);
                                    _Ols.Transfer_Tahsilat(appActivity);
                                    _Ols.Transfer_Ziyaret(appActivity);
                                    _Ols.Transfer_Sayim(appActivity);
                                    _Ols.Transfer_AracKM(appActivity);
                                    _Ols.Transfer_GPS(appActivity);
                                    _Ols.Transfer_GPSZiyaret(appActivity);
                                    _Ols.Transfer_CariSecim(appActivity);
                                }
                            }
                            else
                            {
                                appActivity.RunOnUiThread(delegate()
                                {
                                    Toast.MakeText(appActivity, "Araç KM bilgisi girilmeli!", ToastLength.Long).Show();
                                });
                            }
                        }
                        else
                        {
                            appActivity.RunOnUiThread(delegate()
                            {
                                Toast.MakeText(appActivity, "bağlantı yok", ToastLength.Long).Show();
                            });
                        }

                        // Every outcome of this flow, success or failure, ends on the main form.
                        appActivity.RunOnUiThread(delegate()
                        {
                            Form_main frm_main = new Form_main();
                            frm_main.Prepare_Form(this);
                        });
                    }));
                _ts.Start();
            }
		}
	}
}
