/*
 * Shows the visit menu for one customer, or a reduced menu when pCariKod is empty, and sends each
 * menu choice to the matching form. Prepare_Form loads the customer record and uses it to label
 * the screen and decide on e-invoice status. It builds the menu from connection parameters and
 * wires one click handler that switches on each item's Kod string. The handler runs the customer
 * lock check and risk check before opening an order. It writes GPS rows through TSorgu, and it
 * stamps a new ZiyaretId when the visit ends. Everything runs against the shared
 * ActivityController and its baglanti connection.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Locations;

namespace MelmeFen
{
    public class Form_Ziyaret 
    {
        public static void Prepare_Form(ActivityController _ac,string pCariKod)
        {
            // The layout has to be set first, because every FindViewById call below looks up views
            // inside this content.
            _ac.appActivity.SetContentView (Resource.Layout.FormZiyaret);
            // The record is opened even for an empty code, and its Unvan becomes the header; an
            // empty pCariKod is the no-customer mode that later branches test again and again.
            TCari cr = new TCari(_ac.baglanti);
            cr.Kayit_Ac(pCariKod);
            TextView lblCari = _ac.appActivity.FindViewById<TextView>(Resource.Id.textView1);
            lblCari.Text = cr.Unvan;

            if (pCariKod != "")
            {
                _ac.baglanti.Doldur_YasakList(cr);
            }

            List<DataListItem> datalist = new List<DataListItem>();

            // Stays false unless EkParam names an OKod field that is filled for this customer;
            // when true, the header gets an e-Fatura prefix and the Fatura item is left out of the
            // menu.
            bool isEFATOpt = false;
            if (pCariKod != "")
            {
                if (_ac.baglanti.Parametre.EkParam.IndexOf("EFAT@") != -1)
                {
                    // Takes the six characters after the five-character marker, e.g.
                    // "...EFAT@OKod3S..." gives "OKod3S", so cr.OKod3S decides the flag; fewer
                    // than six characters after the marker makes Substring throw.
                    string sfat = _ac.baglanti.Parametre.EkParam.Substring(_ac.baglanti.Parametre.EkParam.IndexOf("EFAT@") + 5, 6).Trim();
                    if (sfat == "OKod1S")
                    {
                        isEFATOpt = (cr.OKod1S != "");
                    }
                    if (sfat == "OKod2S")
                    {
                        isEFATOpt = (cr.OKod2S != "");
                    }
                    if (sfat == "OKod3S")
                    {
                        isEFATOpt = (cr.OKod3S != "");
                    }
                    if (sfat == "OKod4S")
                    {
                        isEFATOpt = (cr.OKod4S != "");
                    }
                    if (sfat == "OKod5S")
                    {
                        isEFATOpt = (cr.OKod5S != "");
                    }
                    if (sfat == "OKod6S")
                    {
                        isEFATOpt = (cr.OKod6S != "");
                    }
                    if (sfat == "OKod7S")
                    {
                        isEFATOpt = (cr.OKod7S != "");
                    }
                    if (sfat == "OKod8S")
                    {
                        isEFATOpt = (cr.OKod8S != "");
                    }
                    if (sfat == "OKod9S")
                    {
                        isEFATOpt = (cr.OKod9S != "");
                    }
                }
                if (isEFATOpt)
                {
                    lblCari.Text = "e-Fatura - " + cr.Unvan;
                }
            }
          
            // The second DataListItem argument is the Kod that the click handler matches, so these
            // strings must stay in step with the branches below.
            if(_ac.baglanti.Parametre .Y_ASip )
            {
                datalist.Add (new DataListItem (0, "1", "Sipariş", "Sipariş"));
            }
            // An e-invoice customer gets no Fatura item, so kod "20" cannot be chosen for them
            // from this screen.
            if (_ac.baglanti.Parametre.Y_SFat && !isEFATOpt)
            {
                datalist.Add(new DataListItem(20, "20", "Fatura", "Sipariş" ));
            }
            if (_ac.baglanti.Parametre.Y_SIrs)
            {
                datalist.Add(new DataListItem(30, "30", "İrsaliye", "Sipariş"));
            }
            
            if (_ac.baglanti.Parametre.Y_Tahsilat)
            {
                datalist.Add (new DataListItem (1, "2", "Tahsilat", "Tahsilat"));
            }
            // Skip, note, visit end and location only make sense for a chosen customer, so they
            // appear only when pCariKod is set.
            if (pCariKod != "")
            {
                datalist.Add(new DataListItem(2, "3", "Boş Geç", "BoşGeç"));
                datalist.Add(new DataListItem(3, "4", "Not Al", "NotAl"));
                datalist.Add(new DataListItem(4, "5", "Ziyaret Sonu", "ZySon"));
                if (_ac.baglanti.Parametre.EkParam.IndexOf("GPSAL") != -1)
                {
                    datalist.Add(new DataListItem(5, "6", "Konumlama", "Konumlama"));
                }
            }
            else
            {
                // This item reuses Kod "3"; with an empty pCariKod the handler treats "3" as a
                // return to Form_main, not as Boş Geç.
                datalist.Add(new DataListItem(2, "3", "Geri Dön", "ZySon"));
            }
            ListView slistedit = _ac.appActivity.FindViewById<ListView>(Resource.Id.listvw);
            MainMenuListAdapter runmenuadapter = new MainMenuListAdapter(_ac.appActivity, datalist);
            slistedit.Adapter = runmenuadapter;


            // The lambda captures datalist, cr and pCariKod, and args.Position indexes datalist
            // directly, which works because the adapter shows the items in list order.
            slistedit.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs args)
            {
                string kod = datalist[args.Position].Kod;
                // For Fatura and İrsaliye, no customer means the existing sales documents of that
                // type are listed; with a customer, -1 is passed to Form_Belge.Prepare_Form
                // alongside the code.
                if (kod == "20")
                {
                   Form_Belge frmbelge = new Form_Belge();
                   if (pCariKod == "")
                    {
                        Form_BelgeList frmsiplist = new Form_BelgeList();
                        frmsiplist.Prepare_Form(_ac, TFisBelgeTip.btFatura, TFisBelgeTur.btSatis);
                    }
                    else
                    {
                        frmbelge.Prepare_Form(_ac, pCariKod, -1, TFisBelgeTip.btFatura, TFisBelgeTur.btSatis);
                    }
                }
                else if (kod == "30")
                {
                    Form_Belge frmbelge = new Form_Belge();
                    if (pCariKod == "")
                    {
                        Form_BelgeList frmsiplist = new Form_BelgeList();
                        frmsiplist.Prepare_Form(_ac, TFisBelgeTip.btIrsaliye, TFisBelgeTur.btSatis);
                    }
                    else
                    {
                        frmbelge.Prepare_Form(_ac, pCariKod, -1, TFisBelgeTip.btIrsaliye, TFisBelgeTur.btSatis);
                    }
                } 
                else if (kod == "1")
                {
                    Form_Belge frmbelge = new Form_Belge();
                    if (pCariKod != "")
                    {
                        // An order is allowed only for a new customer or one whose IsBloke is
                        // blank or "Y"; any other value shows the locked message and opens
                        // nothing.
                        if (cr.IsYeni || cr.IsBloke.Trim() == "" || cr.IsBloke=="Y")
                        {
                            bool isplasyon = true;
                            // The risk check runs only when at least one of the three limits is
                            // non-zero; a temporary open-payment sales order is built just so
                            // IsRisk can judge this customer, then disposed.
                            if (cr.RiskLimit != 0 || cr.VadeGunRisk != 0 || cr.VadeTutarRisk != 0)
                            {
                                TBelge sbelge = new TBelge(_ac.baglanti, TFisBelgeTip.btSiparis, TFisBelgeTur.btSatis, TFisBelgeCins.bcNormal);
                                sbelge.FisOdemeTip = TFisOdemeTip.otAcik;
                                sbelge.CariKod = pCariKod;
                                sbelge.Cari.Kayit_Ac(pCariKod);
                                string kontrol = sbelge.IsRisk();
                                sbelge.Dispose();
                                sbelge = null;
                                // "U" only warns and still opens the order, while "K" warns and
                                // blocks it; any other result opens the order with no message.
                                if (kontrol == "U")
                                {
                                    _ac.appActivity.RunOnUiThread(delegate()
                                    {
                                        TGenelFuncs.Goster_UyarMsg(TMessage.uyar_RiskLimit, _ac.appActivity);
                                    });
                                }
                                else if (kontrol == "K")
                                {
                                    _ac.appActivity.RunOnUiThread(delegate()
                                    {
                                        TGenelFuncs.Goster_UyarMsg(TMessage.uyar_RiskLimit, _ac.appActivity);
                                    });
                                    isplasyon = false;
                                }
                            }
                            if (isplasyon)
                            {
                                frmbelge.Prepare_Form(_ac, pCariKod, -1, TFisBelgeTip.btSiparis, TFisBelgeTur.btSatis);
                            }
                        }
                        else
                        {
                            _ac.appActivity.RunOnUiThread(delegate()
                            {
                                TGenelFuncs.Goster_UyarMsg("Cari kilitli! İşlem yapamazsınız!", _ac.appActivity);
                            });
                        }
                    }
                    else
                    {
                        // With no customer, the menu item lists existing sales orders.
                        Form_BelgeList frmsiplist = new Form_BelgeList();
                        frmsiplist.Prepare_Form(_ac, TFisBelgeTip.btSiparis, TFisBelgeTur.btSatis);
                    }
                }
                else if (kod == "2")
                {
                    // Tahsilat follows the same pattern: a list of collections without a customer,
                    // otherwise a form for this customer with -1.
                    if (pCariKod == "")
                    {
                        Form_TahList frm = new Form_TahList();
                        frm.Prepare_Form(_ac);
                    }
                    else
                    {
                        Form_Tahsilat frmTah = new Form_Tahsilat();
                        frmTah.Prepare_Form(_ac, pCariKod, -1);
                    }
                }
                else if( kod=="3")
                {
                     if (pCariKod == "")
                     {
                         Form_main parentForm_StartApp = new Form_main();
                         parentForm_StartApp.Prepare_Form(_ac);
                     }
                     else
                     {
                         Form_BosGec frm = new Form_BosGec();
                         frm.Prepare_Form(_ac, pCariKod);
                     }
                }
                else if (kod == "4")
                {
                    // Only reachable with a customer, since "4" is added only when pCariKod is
                    // set.
                    Form_NotAl.Prepare_Form(_ac, pCariKod);
                }
                else if (kod == "6")
                {
                    // onceki records the last step reached, so the error message in the catch
                    // tells how far the location code got, e.g. "4:..." means GetLastKnownLocation
                    // threw.
                    string onceki = "1";
                    try
                    {
                        Criteria Kriter = new Criteria();
                        Kriter.Accuracy = Accuracy.NoRequirement;
                        Kriter.PowerRequirement = Power.NoRequirement;
                        var lm = (LocationManager) _ac.appActivity.GetSystemService(Context.LocationService);
                        // Passing true limits the choice to enabled providers, and
                        // Accuracy.NoRequirement accepts any of them.
                        string provider = lm.GetBestProvider(Kriter, true);
                        onceki = "4";
                        // Returns the provider's cached fix and does not wait for a new one, so it
                        // can be null when that provider has no stored position.
                        Location konum = lm.GetLastKnownLocation(provider);
                        onceki = "4.1";
                        // A null location shows the provider error here and also the device
                        // warning in the else branch below.
                        if (konum == null){
                            TGenelFuncs.Goster_HataMsg(provider +" sağlayıcı bulunamadı!", "", _ac.baglanti);
                        }
                        onceki = "5";
                        if (konum != null)
                        {
                            onceki = "6";
                            TSorgu sq = new TSorgu(_ac.baglanti);
                            // The old row of this company is deleted first so each customer keeps only one
                            // saved position per company in OutGPS.
                            sq.Sp_Hazirla("DELETE FROM OutGPS WHERE CariKod = ? AND SirketKod = ?");
                            sq.Sp_Parametre_Ekle("@CariKod", System.Data.DbType.String, 15, pCariKod);
                            sq.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, _ac.baglanti.SirketKod);
                            sq.Sp_Calistir();
                            sq.Sp_Parametre_Temizle();
                            sq.Sp_Hazirla("INSERT INTO OutGPS(SirketKod,CariKod,GLat,GLong)VALUES(?,?,?,?)");
                            sq.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, _ac.baglanti.SirketKod);
                            sq.Sp_Parametre_Ekle("@CariKod", System.Data.DbType.String, 15, pCariKod);
                            // Coordinates are stored as text made by double.ToString, so the
                            // decimal separator follows the device's current culture.
                            sq.Sp_Parametre_Ekle("@Lat", System.Data.DbType.String, 30, konum.Latitude.ToString());
                            sq.Sp_Parametre_Ekle("@Lng", System.Data.DbType.String, 30, konum.Longitude.ToString());
                            sq.Sp_Calistir();
                            sq.Sp_Parametre_Temizle();
                            sq.Dispose();
                            sq = null;
                            onceki = "9";
                            TGenelFuncs.Goster_UyarMsg("Konumlama başarıyla alındı!", _ac.appActivity);
                            onceki = "10";
                        }
                        else{
                            onceki = "11";
                            TGenelFuncs.Goster_UyarMsg("GPS Cihazı bulunmamadı!",_ac.appActivity);
                            onceki = "12";
                        }
                     }
                     catch (Exception EX)
                     {
                         // Any failure shows the onceki step plus the exception message and leaves
                         // the screen as it is.
                         TGenelFuncs.Goster_HataMsg(onceki+ ":" + EX.Message, "", _ac.baglanti);
                     }
                }
                else if( kod=="5")
                {
                       // Ending a visit clears the route code and makes a new visit id from
                       // PlasKod and a twelve-digit timestamp, two digits each for year down to
                       // second.
                       _ac.baglanti.RotaKod = "";
                       // "HH" is the 24-hour clock, so morning and afternoon times give distinct
                       // ids.
                       _ac.baglanti.ZiyaretId = _ac.baglanti.Parametre.PlasKod + string.Format("{0:yyMMddHHmmss}", DateTime.Now);
                       // The visit row is written only when isZiyaret is set; otherwise the code
                       // goes straight to the customer list.
                       if (_ac.baglanti.isZiyaret)
                       {
                            string RotaAdi = "";
                            TZiyaret.Ekle_Ziyaret(_ac.baglanti, pCariKod, RotaAdi, _ac.baglanti.basTar, DateTime.Now, DateTime.Now);
                           
                            // GPSAL also gates the position stamp at visit end, this time asking
                            // for high accuracy.
                            if (_ac.baglanti.Parametre.EkParam.IndexOf("GPSAL") != -1)
                            {
                                try
                                {
                                    Criteria Kriter = new Criteria();
                                    Kriter.Accuracy = Accuracy.High;
                                    Kriter.PowerRequirement = Power.NoRequirement;
                                    var lm = (LocationManager)_ac.appActivity.GetSystemService(Context.LocationService);
                                    string provider = lm.GetBestProvider(Kriter, true);
                                    
                                    //Get the location
                                    Location konum = lm.GetLastKnownLocation(provider);
                                    if (konum == null)
                                    {
                                        TGenelFuncs.Goster_HataMsg(provider + " sağlayıcı bulunamadı!", "", _ac.baglanti);
                                    }
                                    if (konum != null)
                                    {
                                        TSorgu sq = new TSorgu(_ac.baglanti);
                                        // Unlike OutGPS, nothing is deleted first, so every visit
                                        // end adds another row, tagged with Tip "Z" and the
                                        // current time.
                                        sq.Sp_Hazirla("INSERT INTO OutGPSZiyaret(Tarih,SirketKod,CariKod,GLat,GLong,Tip)VALUES(?,?,?,?,?,?)");
                                        sq.Sp_Parametre_Ekle("@Tarih", System.Data.DbType.DateTime, DateTime.Now);
                                        sq.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, _ac.baglanti.SirketKod);
                                        sq.Sp_Parametre_Ekle("@CariKod", System.Data.DbType.String, 15, pCariKod);
                                        sq.Sp_Parametre_Ekle("@Lat", System.Data.DbType.String, 30, konum.Latitude.ToString());
                                        sq.Sp_Parametre_Ekle("@Lng", System.Data.DbType.String, 30, konum.Longitude.ToString());
                                        sq.Sp_Parametre_Ekle("@Tip", System.Data.DbType.String, 1, "Z");
                                        sq.Sp_Calistir();
                                        sq.Sp_Parametre_Temizle();
                                        sq.Dispose();
                                        sq = null;
                                    }
                                    else
                                    {
                                        // Both the missing-fix path and the catch open the
                                        // customer list themselves and return, so the list at the
                                        // end of the branch is not prepared a second time.
                                        TGenelFuncs.Goster_UyarMsg("GPS Cihazı bulunmamadı!", _ac.appActivity);
                                        Form_MusList frmmus = new Form_MusList();
                                        frmmus.Prepare_Form(_ac);
                                        return;
                                    }
                                }
                                catch (Exception EX)
                                {
                                    TGenelFuncs.Goster_HataMsg(EX.Message, "", _ac.baglanti);
                                    Form_MusList frmmus = new Form_MusList();
                                    frmmus.Prepare_Form(_ac);
                                    return;
                                } 
                            }
                       }
                       // Normal end of a visit: the customer list is shown whether or not a visit
                       // row or GPS row was written.
                       Form_MusList frmmus2 = new Form_MusList();
                       frmmus2.Prepare_Form(_ac);
                }
            };
        }
    }
}
