/*
 * Drives a screen for creating or editing a customer record on Android. Prepare_Form sets the
 * layout, wires the buttons, fills five group spinners from TblCaGrup and the option list from
 * TblSecimler, and loads the existing customer when a code is given. Kaydet_Cari checks the text
 * boxes, writes the customer through TCari, and then replaces its option rows in OutSecimler and
 * TblSecimCari. The camera buttons put generated picture file names into rs1 and rs2, which are
 * read only when saving. The location button writes OutGPS rows at once. carikod and isyenicari
 * are set in Prepare_Form, so it must run before the other methods.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using Android.Preferences;
using Android.Provider;
using Android.Graphics;
using System.Data;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using ZXing;
using ZXing.Mobile;

using Java.IO;
using Java.Net;
using Android.Net;
using Android.Graphics.Drawables;
using Android.Locations;

using Org.Json;

namespace MelmeFen
{
    /// <summary>
    /// Every method reads its views through _ac.appActivity, so Prepare_Form has to call
    /// SetContentView before any of them runs.
    /// </summary>
    public class Form_YeniNokta
    {
        /// <summary>
        /// File name of the shop picture from the first camera button; empty until that button is
        /// pressed. Kaydet_Cari splits it over OKod7S and OKod8S.
        /// </summary>
        string rs1 = "";
        /// <summary>
        /// File name of the second camera button's picture. Kaydet_Cari stores it in OKod9S and
        /// OKod10S the same way rs1 is stored.
        /// </summary>
        string rs2 = "";

        /// <summary>
        /// Gives access to the activity, the database connection (baglanti) and the shared _file
        /// used by the camera intents.
        /// </summary>
        ActivityController _ac;

        /// <summary>
        /// Key of the customer being edited. For a new customer it is generated in Prepare_Form
        /// before anything is saved, so GPS and option rows can be written under it before the
        /// customer record exists.
        /// </summary>
        string carikod;

        /// <summary>
        /// Each group list starts with a blank row at index 0, and a spinner position indexes
        /// straight into the matching list.
        /// </summary>
        List<DataListItem> aryGrup1;
        List<DataListItem> aryGrup2;
        List<DataListItem> aryGrup3;
        List<DataListItem> aryGrup4;
        List<DataListItem> aryGrup5;

        /// <summary>
        /// Every option from TblSecimler, built by Doldur_SecimListe. Ek1 is "E" for options that
        /// belong to the customer, and Img holds the numeric value as text.
        /// </summary>
        List<DataListItem> lstsecimler = new List<DataListItem>();

        /// <summary>
        /// True when Prepare_Form got an empty code. It chooses between Kayit_Ekle and Kayit_Duzelt
        /// and decides whether Yukle_Cari runs.
        /// </summary>
        bool isyenicari;

        /// <summary>
        /// Returns true only when every step succeeds. A missing field shows a warning and returns
        /// false before anything is written. Any exception is shown as an error and also gives
        /// false.
        /// </summary>
        public bool Kaydet_Cari()
        {
            bool dret = false;

            try
            {

                var txtunvan = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtunvan);
                var txtkisaunvan = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtkisaunvan);
                var txtadres1 = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtadres1);
                var txtadres2 = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtadres2);
                var txtvd = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtvd);
                var txttel = _ac.appActivity.FindViewById<EditText>(Resource.Id.txttel);
                var txtvn = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtvn);
                var txteposta = _ac.appActivity.FindViewById<EditText>(Resource.Id.txteposta);
                var txtgrup1 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup1);
                var txtgrup2 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup2);
                var txtgrup3 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup3);
                var txtgrup4 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup4);
                var txtgrup5 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup5);
                var txtilce = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtilce);
                var txtm2 = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtm2);
                var txtsubeno = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtsubeno);

                // The fields are checked in the order shown, and only the first empty one is
                // reported.
                if (txtunvan.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen Ünvan giriniz!", _ac.appActivity);
                    return false;
                }

                if (txtadres1.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen Adres giriniz!", _ac.appActivity);
                    return false;
                }

                if (txttel.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen Tel. giriniz!", _ac.appActivity);
                    return false;
                }

                if (txtvd.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen Vergi Dairesini giriniz!", _ac.appActivity);
                    return false;
                }

                if (txtvn.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen Vergi Numarasını giriniz!", _ac.appActivity);
                    return false;
                }

                if (txteposta.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen E-Posta giriniz!", _ac.appActivity);
                    return false;
                }
                
                if (txtilce.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen İlçe giriniz!", _ac.appActivity);
                    return false;
                }

                if (txtm2.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen M2 giriniz!", _ac.appActivity);
                    return false;
                }

                if (txtsubeno.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen Şube giriniz!", _ac.appActivity);
                    return false;
                }

                TCari kydcari = new TCari(_ac.baglanti);
                if (isyenicari)
                {
                    kydcari.CariKod = carikod;
                }
                else
                {
                    // On edit, the stored record is loaded first so the fields this form does not
                    // set keep their values. The group codes are cleared here and set again from
                    // the spinners below.
                    kydcari.Kayit_Ac(carikod);
                    kydcari.Grup1Kod = "";
                    kydcari.Grup2Kod = "";
                    kydcari.Grup3Kod = "";
                    kydcari.Grup4Kod = "";
                    kydcari.Grup5Kod = "";
                }

                kydcari.IsYeni = true;

                // Field values overwrite whatever Kayit_Ac loaded. SubeKod is always -1 and OKod1S
                // always "[YENICARI@]", whether the record is new or edited.
                kydcari.Unvan = txtunvan.Text;
                kydcari.KisaUnvan = txtkisaunvan.Text;
                kydcari.Adres1 = txtadres1.Text;
                kydcari.Adres2 = txtadres2.Text;
                kydcari.Vd = txtvd.Text;
                kydcari.Vn = txtvn.Text;
                kydcari.SirketKod = _ac.baglanti.SirketKod;
                kydcari.SubeKod = -1;
                kydcari.OKod1S = "[YENICARI@]";
                kydcari.IsBloke = "";
                kydcari.Yetkili2 = txteposta.Text;
                kydcari.Tel1 = txttel.Text;
                kydcari.Fax1 = "";

                // Position 0 is the blank row added in Prepare_Form, so leaving it selected stores
                // an empty group code. Any other selected id is used as an index into aryGrup1.
                if (txtgrup1.SelectedItemId > 0)
                { kydcari.Grup1Kod = aryGrup1[Convert.ToInt32(txtgrup1.SelectedItemId)].Kod; }
                else
                { kydcari.Grup1Kod = ""; }

                if (txtgrup2.SelectedItemId > 0)
                { kydcari.Grup2Kod = aryGrup2[Convert.ToInt32(txtgrup2.SelectedItemId)].Kod; }
                else
                { kydcari.Grup2Kod = ""; }

                if (txtgrup3.SelectedItemId > 0)
                { kydcari.Grup3Kod = aryGrup3[Convert.ToInt32(txtgrup3.SelectedItemId)].Kod; }
                else
                { kydcari.Grup3Kod = ""; }

                if (txtgrup4.SelectedItemId > 0)
                { kydcari.Grup4Kod = aryGrup4[Convert.ToInt32(txtgrup4.SelectedItemId)].Kod; }
                else
                { kydcari.Grup4Kod = ""; }

                if (txtgrup5.SelectedItemId > 0)
                { kydcari.Grup5Kod = aryGrup5[Convert.ToInt32(txtgrup5.SelectedItemId)].Kod; }
                else
                { kydcari.Grup5Kod = ""; }

                kydcari.PIsk1 = "";
                kydcari.PIsk2 = "";
                kydcari.PIsk3 = "";
                kydcari.PIsk4 = "";
                kydcari.PIsk5 = "";
                kydcari.PIsk6 = "";
                kydcari.PIsk7 = "";
                kydcari.PIsk8 = "";
                kydcari.PIsk9 = "";
                kydcari.PIsk10 = "";
                kydcari.PIsk11 = "";
                kydcari.PIsk12 = "";
                kydcari.Tel1 = txttel.Text;
                // A non-numeric m2 or branch value makes Convert.ToInt32 throw. The catch then
                // shows the message and returns false, and at this point nothing has been written
                // yet.
                kydcari.OKod1N = Convert.ToInt32(txtm2.Text);
                kydcari.OKod2N = Convert.ToInt32(txtsubeno.Text);
                kydcari.Ilce = txtilce.Text;
                // On edit, the picture fields keep their stored values unless a new picture name
                // was set on this screen.
                if (isyenicari)
                {
                    kydcari.OKod7S = "";
                    kydcari.OKod8S = "";
                    kydcari.OKod9S = "";
                    kydcari.OKod10S = "";
                }

                // The name is "act" plus a 36-character Guid plus ".jpg", 43 characters in all.
                // OKod7S gets the first 30 and OKod8S the remaining 13.
                if (rs1 != "")
                {
                    if (rs1.Length > 30)
                    {
                        kydcari.OKod7S = rs1.ToString().Substring(0, 30);
                        kydcari.OKod8S = rs1.ToString().Substring(30);
                    }
                    else
                    {
                        kydcari.OKod7S = rs1.ToString();
                        kydcari.OKod8S = "";
                    }
                }


                if (rs2 != "")
                {
                    if (rs2.Length > 30)
                    {
                        kydcari.OKod9S = rs2.Substring(0, 30);
                        kydcari.OKod10S = rs2.Substring(30);
                    }
                    else
                    {
                        kydcari.OKod9S = rs2.ToString();
                        kydcari.OKod10S = "";
                    }
                }
                
                // The risk limit is read from the five characters right after "YRISK_" in EkParam.
                // For example, "YRISK_01500" gives "01500", which becomes 1500. All three risk
                // flags are then set to "K".
                if (_ac.baglanti.Parametre.EkParam.IndexOf("YRISK") != -1)
                {
                    string rriskstr = _ac.baglanti.Parametre.EkParam.Substring(_ac.baglanti.Parametre.EkParam.IndexOf("YRISK_") + 6, 5);
                    double rrisk = Convert.ToDouble(rriskstr);
                    kydcari.RiskLimit = rrisk;
                    kydcari.IsFatRisk = "K";
                    kydcari.IsIrsRisk = "K";
                    kydcari.IsSipRisk = "K";
                }

                if (isyenicari)
                {
                    // The customer row is written here. A failure in the option writes below does
                    // not undo it, but the method still returns false.
                    kydcari.Kayit_Ekle();
                }
                else
                {
                    kydcari.Kayit_Duzelt();
                }


                // Cari Ozellikler

                TSorgu tmpr3 = new TSorgu(_ac.baglanti);
                try
                {

                // The customer's old option rows are deleted from both tables first, so the
                // inserts below replace them instead of adding duplicates.
                tmpr3.Sp_Hazirla("DELETE FROM OutSecimler  WHERE SirketKod = ?   AND CariKod = ?");
                tmpr3.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, _ac.baglanti.SirketKod);
                tmpr3.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, carikod);
                tmpr3.Sp_Calistir();
                tmpr3.Sp_Parametre_Temizle();

                tmpr3.Sp_Hazirla("DELETE FROM TblSecimCari  WHERE SirketKod = ?   AND CariKod = ?");
                tmpr3.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, _ac.baglanti.SirketKod);
                tmpr3.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, carikod);
                tmpr3.Sp_Calistir();
                tmpr3.Sp_Parametre_Temizle();

                bool isfrstadded = false;

                // Only entries marked "E" are written, each one to both tables with the same code
                // and value. A non-numeric Img throws and stops the loop partway.
                for (int k = 0; k < lstsecimler.Count; k++)
                {
                    if (lstsecimler[k].Ek1 == "E")
                    {
                        isfrstadded = true;

                        tmpr3.Sp_Hazirla("INSERT INTO OutSecimler(SirketKod,SecimKod,CariKod,Val)VALUES(?,?,?,?)");
                        tmpr3.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, _ac.baglanti.SirketKod);
                        tmpr3.Sp_Parametre_Ekle("@SecimKod", DbType.String, 10, lstsecimler[k].Kod);
                        tmpr3.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, kydcari.CariKod);
                        tmpr3.Sp_Parametre_Ekle("@Val", DbType.Double, Convert.ToDouble(lstsecimler[k].Img));
                        tmpr3.Sp_Calistir();
                        tmpr3.Sp_Parametre_Temizle();

                        tmpr3.Sp_Hazirla("INSERT INTO TblSecimCari(SirketKod,SecimKod,CariKod,Val)VALUES(?,?,?,?)");
                        tmpr3.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, _ac.baglanti.SirketKod);
                        tmpr3.Sp_Parametre_Ekle("@SecimKod", DbType.String, 10, lstsecimler[k].Kod);
                        tmpr3.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, kydcari.CariKod);
                        tmpr3.Sp_Parametre_Ekle("@Val", DbType.Double, Convert.ToDouble(lstsecimler[k].Img));
                        tmpr3.Sp_Calistir();
                        tmpr3.Sp_Parametre_Temizle();

                    }
                }

                // When no option is marked, one row with an empty SecimKod and value 0 goes into
                // OutSecimler. The next load then finds a row there and does not read
                // TblSecimCari.
                if (!isfrstadded)
                {
                    tmpr3.Sp_Hazirla("INSERT INTO OutSecimler(SirketKod,SecimKod,CariKod,Val)VALUES(?,?,?,?)");
                    tmpr3.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, _ac.baglanti.SirketKod);
                    tmpr3.Sp_Parametre_Ekle("@SecimKod", DbType.String, 10, "");
                    tmpr3.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, kydcari.CariKod);
                    tmpr3.Sp_Parametre_Ekle("@Val", DbType.Double, 0);
                    tmpr3.Sp_Calistir();
                    tmpr3.Sp_Parametre_Temizle();
                }

                }
                finally
                {
                    // tmpr3 is disposed even if an insert throws, and the exception then reaches
                    // the outer catch.
                    tmpr3.Dispose();
                }

                kydcari = null;

                dret = true;

            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "", _ac.baglanti);
            }

            return dret;
        }

        /// <summary>
        /// Fills the text boxes and spinners from the stored record for carikod. It needs the
        /// spinner adapters already set, which is why Prepare_Form calls it after building them.
        /// </summary>
        public void Yukle_Cari()
        {
            var txtunvan = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtunvan);
            var txtkisaunvan = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtkisaunvan);
            var txtadres1 = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtadres1);
            var txtadres2 = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtadres2);
            var txtvd = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtvd);
            var txttel = _ac.appActivity.FindViewById<EditText>(Resource.Id.txttel);
            var txtvn = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtvn);
            var txteposta = _ac.appActivity.FindViewById<EditText>(Resource.Id.txteposta);
            var txtgrup1 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup1);
            var txtgrup2 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup2);
            var txtgrup3 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup3);
            var txtgrup4 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup4);
            var txtgrup5 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup5);
            var txtilce = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtilce);
            var txtm2 = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtm2);
            var txtsubeno = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtsubeno);

            TCari kydcari = new TCari(_ac.baglanti);

            kydcari.Kayit_Ac(carikod);

            txtunvan.Text = kydcari.Unvan;
            txtkisaunvan.Text = kydcari.KisaUnvan;
            txtadres1.Text = kydcari.Adres1;
            txtadres2.Text = kydcari.Adres2;
            txttel.Text = kydcari.Tel1;
            txtvd.Text = kydcari.Vd;
            txtvn.Text = kydcari.Vn;
            txteposta.Text = kydcari.Yetkili2;
            // The numeric m2 and branch values are shown as text and parsed back with
            // Convert.ToInt32 in Kaydet_Cari.
            txtm2.Text = kydcari.OKod1N.ToString();
            txtsubeno.Text = kydcari.OKod2N.ToString();
            txtilce.Text = kydcari.Ilce;

            // Shared by all five group searches and reset before each one, so a match in one group
            // cannot mark another as found.
            bool iscts = false;

            //Gurup1
            if (kydcari.Grup1Kod != "")
            {
                for (int k = 0; k < aryGrup1.Count; k++)
                {
                    if (aryGrup1[k].Kod == kydcari.Grup1Kod)
                    {
                        iscts = true;
                        txtgrup1.SetSelection(k, true);
                        break;
                    }
                }
                if (iscts == false)
                {
                    txtgrup1.SetSelection(-1, true);
                }
            }

            //Gurup2
            if (kydcari.Grup2Kod != "")
            {
                iscts = false;
                for (int k = 0; k < aryGrup2.Count; k++)
                {
                    if (aryGrup2[k].Kod == kydcari.Grup2Kod)
                    {
                        iscts = true;
                        txtgrup2.SetSelection(k, true);
                        break;
                    }
                }
                if (iscts == false)
                {
                    txtgrup2.SetSelection(-1, true);
                }
            }

            //Gurup3
            if (kydcari.Grup3Kod != "")
            {
                iscts = false;
                for (int k = 0; k < aryGrup3.Count; k++)
                {
                    if (aryGrup3[k].Kod == kydcari.Grup3Kod)
                    {
                        iscts = true;
                        txtgrup3.SetSelection(k, true);
                        break;
                    }
                }
                if (iscts == false)
                {
                    txtgrup3.SetSelection(-1, true);
                }
            }

            //Gurup4
            if (kydcari.Grup4Kod != "")
            {
                iscts = false;
                for (int k = 0; k < aryGrup4.Count; k++)
                {
                    if (aryGrup4[k].Kod == kydcari.Grup4Kod)
                    {
                        iscts = true;
                        txtgrup4.SetSelection(k, true);
                        break;
                    }
                }
                if (iscts == false)
                {
                    txtgrup4.SetSelection(-1, true);
                }
            }

            //Gurup5
            if (kydcari.Grup5Kod != "")
            {
                iscts = false;
                for (int k = 0; k < aryGrup5.Count; k++)
                {
                    if (aryGrup5[k].Kod == kydcari.Grup5Kod)
                    {
                        iscts = true;
                        txtgrup5.SetSelection(k, true);
                        break;
                    }
                }
                if (iscts == false)
                {
                    txtgrup5.SetSelection(-1, true);
                }
            }


        }
        
        /// <summary>
        /// Builds lstsecimler from every TblSecimler row of the company and marks the customer's
        /// options with their stored values. OutSecimler is read first, and TblSecimCari only if
        /// that gives no rows. Errors are shown as messages and leave lstsecimler partly filled.
        /// </summary>
        private void Doldur_SecimListe()
        {
            try
            {
                TSorgu tmpr1 = new TSorgu(_ac.baglanti);                
                TSorgu tmpr2 = new TSorgu(_ac.baglanti);

                // The company and customer codes are joined into the SQL text as literals; quotes in
                // the customer code are doubled.
                tmpr2.Sorgu_Ac("SELECT SecimKod,Val FROM OutSecimler  WHERE SirketKod = '" + _ac.baglanti.SirketKod + "'   AND CariKod = '" + (carikod ?? "").Replace("'", "''") + "'");
                List<DataListItem> tdlst = new List<DataListItem>();
             
                while (tmpr2.Kayit_Sonraki())
                {
                    tdlst.Add(new DataListItem(0, tmpr2.Kayit_Deger("SecimKod").ToString(), "", tmpr2.Kayit_Deger("Val").ToString()));
                }
                // The reader is closed before it is reused for the fallback query.
                tmpr2.Kapat();

                // Example: a customer with no OutSecimler rows but two TblSecimCari rows gets
                // those two values.
                if (tdlst.Count == 0)
                {
                    tmpr2.Sorgu_Ac("SELECT SecimKod,Val FROM TblSecimCari  WHERE SirketKod = '" + _ac.baglanti.SirketKod + "'   AND CariKod = '" + (carikod ?? "").Replace("'", "''") + "'");

                    while (tmpr2.Kayit_Sonraki())
                    {
                        tdlst.Add(new DataListItem(0, tmpr2.Kayit_Deger("SecimKod").ToString(), "", tmpr2.Kayit_Deger("Val").ToString()));
                    }
                }

                tmpr2.Kapat();
                tmpr2.Dispose();
                tmpr2 = null;

                tmpr1.Sorgu_Ac("SELECT * FROM TblSecimler WHERE SirketKod = '" + _ac.baglanti.SirketKod + "'");

                while (tmpr1.Kayit_Sonraki())
                {
                    // Options the customer does not have get value "0" and an empty Ek1, so
                    // Kaydet_Cari skips them.
                    DataListItem drw = new DataListItem();
                    drw.Kod = tmpr1.Kayit_Deger("SecimKod").ToString();
                    drw.Ad = tmpr1.Kayit_Deger("Acklm").ToString();
                    drw.Img = "0";
                    drw.Ek1 = "";

                    // The first customer row whose code matches wins. Its value is copied and the
                    // option is marked "E".
                    for (int k = 0; k < tdlst.Count; k++)
                    {

                        if (Convert.ToString(tdlst[k].Kod) == tmpr1.Kayit_Deger("SecimKod").ToString())
                        {
                            drw.Img = tdlst[k].Img;
                            drw.Ek1 = "E";
                            break;
                        }


                    }
                    lstsecimler.Add(drw);
                }

                tmpr1.Kapat();
                tmpr1.Dispose();
                tmpr1 = null;

            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "", _ac.baglanti);
            }
        }

        /// <summary>
        /// An empty pCariKod starts a new customer. Any other value opens that customer for
        /// editing. The layout is set before any FindViewById call.
        /// </summary>
        public void Prepare_Form(ActivityController ac, string pCariKod)
        {
            _ac = ac;

            if (pCariKod == "")
            {
                // A new code is made from the current local time. It starts with two literal
                // zeros, followed by the date and time digits, so two forms opened at the same
                // moment get the same code.
                carikod = string.Format("{0:00yyMMddHHmmsss}", DateTime.Now);
                isyenicari = true;
            }
            else
            {
                carikod = pCariKod;
                isyenicari = false;
            }

            _ac.appActivity.SetContentView(Resource.Layout.YeniNokta);

            var txtgrup1 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup1);
            var txtgrup2 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup2);
            var txtgrup3 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup3);
            var txtgrup4 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup4);
            var txtgrup5 = _ac.appActivity.FindViewById<Spinner>(Resource.Id.txtgrup5);

            var btngrsm = _ac.appActivity.FindViewById<Button>(Resource.Id.btnmagazaresmicek);
            var btntabeladischiltten = _ac.appActivity.FindViewById<Button>(Resource.Id.btntabeladischiltten);

            var btngps = _ac.appActivity.FindViewById<Button>(Resource.Id.btnkonum);

            var txtm2 = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtm2);
            var txtsubeno = _ac.appActivity.FindViewById<EditText>(Resource.Id.txtsubeno);

            // The numeric boxes start at "0" so a new customer passes the empty checks in
            // Kaydet_Cari. On edit, Yukle_Cari overwrites them.
            txtm2.Text = "0";
            txtsubeno.Text = "0";

            // Nothing happens when no app can take a picture. Otherwise an empty file with a new
            // name is created in the app's personal folder, and the camera is asked to write into
            // it.
            btngrsm.Click += delegate
            {
                Intent tkitnp = new Intent(MediaStore.ActionImageCapture);
                IList<ResolveInfo> tempar = _ac.appActivity.PackageManager.QueryIntentActivities(tkitnp, PackageInfoFlags.MatchDefaultOnly);

                if (tempar != null && tempar.Count > 0)
                {
                    String MyFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    Java.IO.File imgmyDir = new Java.IO.File(MyFolder);
                    if (!imgmyDir.Exists())
                    {
                        imgmyDir.Mkdirs();
                    }

                    // The name goes into rs1 before the camera opens, so it is saved even if the
                    // capture does not finish.
                    rs1 = String.Format("act{0}.jpg", Guid.NewGuid());
                    // Only one pending capture file is kept on the controller. A new one replaces
                    // the old reference after disposing it.
                    if (_ac._file != null)
                    {
                        _ac._file.Dispose();
                    }

                    _ac._file = null;
                    _ac._file = new Java.IO.File(imgmyDir, rs1);

                    _ac._file.CreateNewFile();
                    _ac._file.SetWritable(true, false);

                    tkitnp.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(_ac._file));
                    tkitnp.PutExtra("return-data", true);

                    // Both camera buttons use request code 200. Only the file in _ac._file tells
                    // the two captures apart.
                    _ac.appActivity.StartActivityForResult(tkitnp, 200);
                }
            };

            // Same flow as the shop picture button, but the name goes into rs2.
            btntabeladischiltten.Click += delegate
            {
                Intent tkitnp = new Intent(MediaStore.ActionImageCapture);
                IList<ResolveInfo> tempar = _ac.appActivity.PackageManager.QueryIntentActivities(tkitnp, PackageInfoFlags.MatchDefaultOnly);

                if (tempar != null && tempar.Count > 0)
                {
                    String MyFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    Java.IO.File imgmyDir = new Java.IO.File(MyFolder);
                    if (!imgmyDir.Exists())
                    {
                        imgmyDir.Mkdirs();
                    }

                    rs2 = String.Format("act{0}.jpg", Guid.NewGuid());
                    if (_ac._file != null)
                    {
                        _ac._file.Dispose();
                    }

                    _ac._file = null;
                    _ac._file = new Java.IO.File(imgmyDir, rs2);

                    _ac._file.CreateNewFile();
                    _ac._file.SetWritable(true, false);

                    tkitnp.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(_ac._file));
                    tkitnp.PutExtra("return-data", true);

                    _ac.appActivity.StartActivityForResult(tkitnp, 200);
                }

            };

            // Takes the last known location from the best enabled provider instead of waiting for
            // a new fix.
            btngps.Click += delegate
            {
                try
                {
                    Criteria tmpcr = new Criteria();
                    tmpcr.Accuracy = Accuracy.NoRequirement;
                    tmpcr.PowerRequirement = Power.NoRequirement;

                    LocationManager locationManager = (LocationManager)_ac.appActivity.GetSystemService(Context.LocationService);

                    String locationProvider = locationManager.GetBestProvider(tmpcr, true);
                    Android.Locations.Location tloc = locationManager.GetLastKnownLocation(locationProvider);

                    // With no known location, an error naming the provider is shown here, and the
                    // warning below is shown as well.
                    if (tloc == null)
                    {
                        TGenelFuncs.Goster_HataMsg(locationProvider + " sağlayıcı bulunamadı!", "", _ac.baglanti);
                    }

                    if (tloc != null)
                    {
                        TSorgu tmpr3 = new TSorgu(_ac.baglanti);

                        // The customer's old location in this company is removed, so only one row
                        // per customer and company remains.
                        tmpr3.Sp_Hazirla("DELETE FROM OutGPS WHERE CariKod = ? AND SirketKod = ?");
                        tmpr3.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, carikod);
                        tmpr3.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, _ac.baglanti.SirketKod);
                        tmpr3.Sp_Calistir();
                        tmpr3.Sp_Parametre_Temizle();

                        // The coordinates are stored as text from the doubles' ToString.
                        tmpr3.Sp_Hazirla("INSERT INTO OutGPS(SirketKod,CariKod,GLat,GLong)VALUES(?,?,?,?)");
                        tmpr3.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, _ac.baglanti.SirketKod);
                        tmpr3.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, carikod);
                        tmpr3.Sp_Parametre_Ekle("@GLat", DbType.String, 30, tloc.Latitude.ToString());
                        tmpr3.Sp_Parametre_Ekle("@GLong", DbType.String, 30, tloc.Longitude.ToString());
                        tmpr3.Sp_Calistir();
                        tmpr3.Sp_Parametre_Temizle();
                        
                        tmpr3.Dispose();
                        tmpr3 = null;

                        TGenelFuncs.Goster_UyarMsg("Konumlama başarıyla alındı!", _ac.appActivity);
                    }
                    else
                    {
                        TGenelFuncs.Goster_UyarMsg("GPS Cihazı bulunmamadı!", _ac.appActivity);
                    }
                }
                catch (Exception ex)
                {
                    TGenelFuncs.Goster_HataMsg(ex.Message, "", _ac.baglanti);
                }
            };

            // Back returns to the customer list without saving.
            Button btnnvg = _ac.appActivity.FindViewById<Button>(Resource.Id.btngeri);
            btnnvg.Click += delegate
            {

                Form_MusList tfrm = new Form_MusList();
                tfrm.Prepare_Form(_ac);
            };
            btnnvg = _ac.appActivity.FindViewById<Button>(Resource.Id.btngonder);
            btnnvg.Click += delegate
            {

                // The list opens only when saving succeeds. On failure the form stays open with
                // the user's input.
                if (Kaydet_Cari() == true)
                {
                    Form_MusList tfrm = new Form_MusList();
                    tfrm.Prepare_Form(_ac);
                }
            };
            aryGrup1 = new List<DataListItem>();
            aryGrup2 = new List<DataListItem>();
            aryGrup3 = new List<DataListItem>();
            aryGrup4 = new List<DataListItem>();
            aryGrup5 = new List<DataListItem>();


            // Each group list gets its own blank first row, which stands for no group in
            // Kaydet_Cari.
            DataListItem rw = new DataListItem();
            rw.Kod = "";
            rw.Ad = "";
            rw.Id = 0;
            aryGrup1.Add(rw);
            rw = new DataListItem();
            rw.Kod = "";
            rw.Ad = "";
            rw.Id = 0;
            aryGrup2.Add(rw);
            rw = new DataListItem();
            rw.Kod = "";
            rw.Ad = "";
            rw.Id = 0;
            aryGrup3.Add(rw);
            rw = new DataListItem();
            rw.Kod = "";
            rw.Ad = "";
            rw.Id = 0;
            aryGrup4.Add(rw);
            rw = new DataListItem();
            rw.Kod = "";
            rw.Ad = "";
            rw.Id = 0;
            aryGrup5.Add(rw);

            TSorgu tmpr = new TSorgu(_ac.baglanti);
            // Rows come ordered by name and go to the list for their GrupNo. Rows with a number
            // outside 1 to 5 are skipped.
            tmpr.Sorgu_Ac("SELECT * FROM TblCaGrup WHERE SirketKod = '" + _ac.baglanti.SirketKod + "' ORDER BY GrupAd,GrupNo");

            while (tmpr.Kayit_Sonraki())
            {
                DataListItem drw = new DataListItem();

                drw.Kod = tmpr.Kayit_Deger("GrupKod").ToString();
                drw.Ad = tmpr.Kayit_Deger("GrupAd").ToString();

                if (Convert.ToInt32(tmpr.Kayit_Deger("GrupNo")) == 1)
                {
                    aryGrup1.Add(drw);
                }
                if (Convert.ToInt32(tmpr.Kayit_Deger("GrupNo")) == 2)
                {
                    aryGrup2.Add(drw);
                }
                if (Convert.ToInt32(tmpr.Kayit_Deger("GrupNo")) == 3)
                {
                    aryGrup3.Add(drw);
                }
                if (Convert.ToInt32(tmpr.Kayit_Deger("GrupNo")) == 4)
                {
                    aryGrup4.Add(drw);
                }
                if (Convert.ToInt32(tmpr.Kayit_Deger("GrupNo")) == 5)
                {
                    aryGrup5.Add(drw);
                }

            }

            tmpr.Kapat();
            tmpr.Dispose();
            tmpr = null;

            // Each spinner is bound to its own list, so its positions match the list indexes used
            // in Kaydet_Cari and Yukle_Cari.
            SpinnerListAdapter tadp = new SpinnerListAdapter(_ac.appActivity, aryGrup1);
            txtgrup1.Adapter = tadp;
            txtgrup1.Prompt = "Lütfen grup seçin.";

            tadp = new SpinnerListAdapter(_ac.appActivity, aryGrup2);
            txtgrup2.Adapter = tadp;
            txtgrup2.Prompt = "Lütfen grup seçin.";

            tadp = new SpinnerListAdapter(_ac.appActivity, aryGrup3);
            txtgrup3.Adapter = tadp;
            txtgrup3.Prompt = "Lütfen grup seçin.";

            tadp = new SpinnerListAdapter(_ac.appActivity, aryGrup4);
            txtgrup4.Adapter = tadp;
            txtgrup4.Prompt = "Lütfen grup seçin.";

            tadp = new SpinnerListAdapter(_ac.appActivity, aryGrup5);
            txtgrup5.Adapter = tadp;
            txtgrup5.Prompt = "Lütfen grup seçin.";


            if (isyenicari == false)
            {
                Yukle_Cari();
            }

            // lstsecimler is filled before the adapter is built, so the list shows the customer's
            // current options.
            Doldur_SecimListe();

            ListView thds = _ac.appActivity.FindViewById<ListView>(Resource.Id.lstcrisk);

            // The adapter gets the same list instance that Kaydet_Cari reads, so changes it makes
            // to Ek1 or Img are what gets saved.
            CariOzellikAdapter thdptr = new CariOzellikAdapter(_ac.appActivity, lstsecimler, _ac.baglanti);
            thds.Adapter = thdptr;

        }
    }
}
