using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Locations;
using System.Timers;

namespace MelmeFen
{
    public class Form_main
    {
        int tempid = -1;
        ActivityController ac;

        void SilSor_DlgConfirmClick(object sender, DialogClickEventArgs e)
        {
            // -1 is the positive button (DialogButton Positive); the negative button also routes
            // here and does nothing.
            if (e.Which == -1)
            {
                bool silinebilir = true;
                using (var sorgu = new TSorgu(ac.baglanti))
                {
                    // New work period is blocked while any outgoing document still has IsGonder =
                    // 0, so unsent documents are never deleted by the wipe below.
                    sorgu.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutBelge WHERE IsGonder = 0");
                    // COUNT(*) always yields one row; the Kayit_Sonraki check only guards against
                    // an empty result set.
                    if (sorgu.Kayit_Sonraki() && Convert.ToInt32(sorgu.Kayit_Deger("LN")) > 0)
                    {
                        silinebilir = false;
                    }
                    sorgu.Kapat();
                }

                if (silinebilir)
                {
                    using (var sorgu = new TSorgu(ac.baglanti))
                    {
                        try
                        {
                            // Order: visits first, then the visit flags on customers are reset,
                            // then documents and their details, then customers created on the
                            // device (IsYeni=1). A failure midway leaves earlier statements
                            // applied, since they run one by one without a transaction.
                            sorgu.Sorgu_Calistir("DELETE FROM OutZiyaret");
                            sorgu.Sorgu_Calistir("UPDATE TblCari SET IsZiyaret = 0");
                            sorgu.Sorgu_Calistir("DELETE FROM OutBelge");
                            sorgu.Sorgu_Calistir("DELETE FROM OutBelgeDetay");
                            sorgu.Sorgu_Calistir("DELETE FROM TblCari WHERE IsYeni=1");

                            // The period id is the salesperson code plus the current time to the
                            // minute, e.g. code "P01" at 14:05 on 3 March 2024 gives
                            // "P010303241405". Two new periods started in the same minute get the
                            // same id.
                            ac.baglanti.Parametre.FaalId = ac.baglanti.Parametre.PlasKod + string.Format("{0:ddMMyyHHmm}", DateTime.Now);
                            // The new id is only saved when every delete succeeded; on an
                            // exception the old id stays.
                            ac.baglanti.Parametre.Kaydet_LokalParemetreler();
                        }
                        catch (Exception ex)
                        {
                            TGenelFuncs.Goster_HataMsg(ex.Message, "Faaliyet", ac.baglanti);
                        }
                        sorgu.Kapat();
                    }
                }
                else
                {
                    TGenelFuncs.Goster_HataMsg("Gonderilmemiş belgeler mevcut! Yeni Faaliyete başlayamazsınız?", "Faaliyet", ac.baglanti);
                }
                // The connection is closed and reopened after either branch so later queries start
                // on a fresh connection.
                ac.baglanti.Conn_Kapat();
                ac.baglanti.Conn_Ac();
                GC.Collect();


            } 
        }

        void FaalSor_DlgConfirmClick(object sender, DialogClickEventArgs e)
        {
            // Positive answer starts the transfer with a new work period afterwards; any other
            // button starts it without.
            if (e.Which == -1)
            {
                ac.Splash_StartActivity(1, 0, true, false);
            }
            else
            {
                ac.Splash_StartActivity(1, 0, false, false);
            }

        }

        void lstrp_DlgClick(object sender, DialogClickEventArgs e)
        {
            // Dialog position 0..5 maps to report type 1..6 in Form_RP, matching the order of the
            // strrap list; reordering that list requires changing this mapping.
            if (e.Which == 0)
            {
                Form_RP form = new Form_RP();
                form.Prepare_Custom_Form(ac, 1);
            }
            else if (e.Which == 1)
            {
                Form_RP form = new Form_RP();
                form.Prepare_Custom_Form(ac, 2);
            }
            else if (e.Which == 2)
            {
                Form_RP form = new Form_RP();
                form.Prepare_Custom_Form(ac, 3);
            }
            else if (e.Which == 3)
            {
                Form_RP form = new Form_RP();
                form.Prepare_Custom_Form(ac, 4);
            }
            else if (e.Which == 4)
            {
                Form_RP form = new Form_RP();
                form.Prepare_Custom_Form(ac, 5);
            }
            else if (e.Which == 5)
            {
                Form_RP form = new Form_RP();
                form.Prepare_Custom_Form(ac, 6);
            }
            else if (e.Which == 6)
            {
                //Sevk İrsaliyesi Yazdırma İşlemi
                try
                {
                    using (var belge = new TBelge(ac.baglanti, TFisBelgeTip.btAracYuk, TFisBelgeTur.btSatis, TFisBelgeCins.bcNormal))
                    {
                        belge.AracDepo_Yukle();
                        // The type is set again after loading so the printer layout sees btAracYuk
                        // whatever AracDepo_Yukle left in it.
                        belge.FisBelgeTip = TFisBelgeTip.btAracYuk;
                        TFaturaDizaynTool _faturaDizaynTool = new TFaturaDizaynTool(ac.baglanti,belge);
                        _faturaDizaynTool.Yazdir_Fatura(true);
                        _faturaDizaynTool.Dispose();
                    }

                    GC.Collect(GC.MaxGeneration);
                }
                catch (Exception ex)
                {
                    // Printing can fail off the UI thread, so the message is shown through
                    // RunOnUiThread.
                    ac.appActivity.RunOnUiThread(() =>
                    {
                        ac.appActivity.OnContentChanged();
                        Toast.MakeText(ac.appActivity, ex.Message, ToastLength.Long).Show();
                    });

                }
            }
        }

        public void Prepare_Form(ActivityController _ac)
        {
            ac = _ac;
            _ac.appActivity.SetContentView(Resource.Layout.MainSayfasi);
            // The list position of each item is what the ItemClick handler switches on; adding or
            // reordering items requires matching changes below.
            List<DataListItem> mainParams = new List<DataListItem>();
            mainParams.Add(new DataListItem(0, "1", "Ziyaret", "Ziyaret"));
            mainParams.Add(new DataListItem(1, "2", "Belgeler", "Belgeler"));
            mainParams.Add(new DataListItem(2, "3", "Raporlar", "Raporlar"));
            mainParams.Add(new DataListItem(3, "4", "Veri Al/Gönder", "Veri Al/Gönder"));
            mainParams.Add(new DataListItem(4, "5", "Servis", "Servis"));
            mainParams.Add(new DataListItem(5, "6", "Yeni Faaliyet", "Yeni Faaliyet"));
            mainParams.Add(new DataListItem(6, "7", "Araç.Yük.Talep", "Sipariş"));
            mainParams.Add(new DataListItem(7, "8", "Hızlı Gönder", "Veri Al/Gönder"));

            ListView listView = _ac.appActivity.FindViewById<ListView>(Resource.Id.listView1);
            MainMenuListAdapter adapter = new MainMenuListAdapter(_ac.appActivity, mainParams);
            listView.Adapter = adapter;
            try
            {
                // istimerset is kept on the shared connection so reopening the main menu never
                // starts a second GPS timer. The timer is never stopped or kept in a field.
                if (_ac.baglanti.Parametre.EkParam.IndexOf("GPSAL") != -1 && _ac.baglanti.istimerset == false)
                {
                    _ac.baglanti.istimerset = true;
                    // 200000 ms is one tick every 200 seconds (3 min 20 s).
                    System.Timers.Timer syTimer = new System.Timers.Timer(200000);    // 200sn de 1 çalışır
                    syTimer.Enabled = true;
                    // Elapsed runs on a thread-pool thread, not the UI thread.
                    syTimer.Elapsed += new ElapsedEventHandler((param0,param1) =>{
                                             try
                                             {
                                                 Criteria criteria = new Criteria();
                                                 // default(Accuracy) is the enum value 0, so no
                                                 // accuracy preference is given.
                                                 criteria.Accuracy = default(Accuracy);
                                                 criteria.PowerRequirement = Power.NoRequirement;
                                                 LocationManager locationManager = (LocationManager)_ac.appActivity.GetSystemService(Service.LocationService);
                                                 string provider = locationManager.GetBestProvider(criteria, true);
                                                 // Only the last cached fix is sent; no new location
                                                 // request is made, so a stale position can be sent
                                                 // or, when null, nothing is sent.
                                                 Location _currentLocation = locationManager.GetLastKnownLocation(provider);
                                                 
                                                 if (_currentLocation != null)
                                                 {
                                                     TTransfer ts = new TTransfer(_ac.baglanti, _ac.appActivity, 0);
                                                     ts.Transfer_GPSPersonel(Convert.ToString(_currentLocation.Latitude), Convert.ToString(_currentLocation.Longitude));
                                                     ts = null;
                                                 }
                                             }
                                             catch(Exception ex)
                                             {
                                                 TGenelFuncs.Goster_HataMsg(ex.Message, "", _ac.baglanti);
                                             }
                                         });
                }
            }
            catch
            {

            }
            

            listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>((sender, args) =>
            {
                if (args.Position == 0)
                {
                    bool ziyaret_alinabilir = true;
                    // When EkParam is null the visit item does nothing at all.
                    if (ac.baglanti.Parametre.EkParam != null)
                    {
                        if (ac.baglanti.Parametre.EkParam.IndexOf(ac.baglanti.Parametre._PRM_KMZORUNLU) != -1)
                        {
                            ziyaret_alinabilir = TGenelFuncs.IsAracBasKmGirilmis(ac.baglanti);
                        }

                        if (ziyaret_alinabilir == false)
                        {
                            TGenelFuncs.Goster_Msg("Başlangıç KM girilmeli!", ac.appActivity);
                        }
                        else
                        {
                            // Forces the customer list to reload its day.
                            _ac.lastDay = -1; //Yeni gün veya farklı gün ziyaretleri alındığında yeniden açması için -1 e setlendi
                            Form_MusList form_mus = new Form_MusList();
                            form_mus.Prepare_Form(_ac);
                            
                        }
                    }
                }
                else if (args.Position == 1)
                {
                    Form_Ziyaret.Prepare_Form(_ac, "");
                }
                else if (args.Position == 2)
                {
                    tempid = args.Position;

                    string[] strrap = { "Sipariş Kalemleri", "Tahsilat Özetleri", "Belge Özetleri", "Satış Kalemleri", "Gün Sonu Raporu", "Stok Durum Raporu", "Sevk İrsaliye Yazdır" };
                    Android.App.AlertDialog alrgiris;
                    Android.App.AlertDialog.Builder dialogirs = new Android.App.AlertDialog.Builder(_ac.appActivity);
                    dialogirs.SetTitle("Rapor seçin.");
                    dialogirs.SetItems(strrap, lstrp_DlgClick);
                    alrgiris = dialogirs.Create();
                    alrgiris.Show();
                }
                else if (args.Position == 3)
                {
                    // With no local web service URL, data exchange goes straight to the service
                    // form instead of asking about a new period.
                    if (Convert.ToString(ac.baglanti.Parametre.WEBSERVIS_Local_Url) == "")
                    {
                        Form_Servis form = new Form_Servis();
                        form.Prepare_Form(_ac, false);
                    }
                    else
                    {
                        Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(ac.baglanti.activity);
                        dialog.SetMessage("AKTARIMDAN SONRA YENİ FAALİYET YAPILSIN MI?")
                            .SetPositiveButton("Evet", FaalSor_DlgConfirmClick)
                            .SetNegativeButton("Hayır", FaalSor_DlgConfirmClick)
                            .Show();
                    }

                }
                else if (args.Position == 4)
                {
                        Form_Servis form = new Form_Servis();
                        form.Prepare_Form(_ac, false);
                }
                else if (args.Position == 5)
                {
                    // The same URL check gates the new-period wipe; without a URL the service form
                    // opens and nothing is deleted.
                    if (Convert.ToString(ac.baglanti.Parametre.WEBSERVIS_Local_Url) == "")
                    {
                        Form_Servis form = new Form_Servis();
                    form.Prepare_Form(_ac, false);
                }
                    else
                    {
                        Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(ac.baglanti.activity);
                        dialog.SetMessage("YENİ FAALİYETE BAŞLAMAK İSTEDİĞİNİZE EMİN MİSİNİZ! DEVAM EDERSENİZ ZİYARET VE GİDEN DEPO KAYITLARI SİLİNECEKTİR!")
                            .SetPositiveButton("Evet", SilSor_DlgConfirmClick)
                        .SetNegativeButton("Hayır", SilSor_DlgConfirmClick)
                            .Show();

                    }
                }
                else if (args.Position == 6)
                {
                    int belgeId = -1;
                    using (var sorgu = new TSorgu(ac.baglanti))
                    {
                        // Reuses the first existing load-request document ('Y') if one exists; -1
                        // tells Form_Belge to create a new one.
                        sorgu.Sorgu_Ac("SELECT Id FROM OutBelge  WHERE BelgeTip = 'Y' ");
                        if (sorgu.Kayit_Sonraki())
                        {
                            belgeId = Convert.ToInt32(sorgu.Kayit_Deger("Id"));
                        }
                        sorgu.Kapat();
                    }
                    Form_Belge form = new Form_Belge();
                    form.Prepare_Form(_ac, "", belgeId, TFisBelgeTip.btYukTalep, TFisBelgeTur.btNormal);
                }
                else if(args.Position == 7)
                {
                    // Quick send: transfer with a new period afterwards, with the last flag set.
                    ac.Splash_StartActivity(1, 0, true, true);
                } 

            });
        }
    }
}
