/*
 * Edits a customer record on a form, takes up to two photos and stores the device's last known
 * location for the customer. Prepare_Form is the entry point. It stores the controller, connection
 * and customer code, swaps in the MusBilgiForm layout, wires the buttons, fills the five group
 * lists from TblCaGrup, binds them to spinners and, for a non-empty code, calls Yukle_Cari to copy
 * the record into the fields. Kaydet_Cari reads the same fields back, together with the group
 * lists and the photo names kept in rs1 and rs2, and writes the record. It therefore depends on
 * state that Prepare_Form set up.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Android.Widget;
using ZXing.Mobile;
using ZXing;
using Android.Content;
using Android.Content.PM;
using Android.Provider;
using Android.Speech;
using Android.Views;

namespace MelmeFen
{
    //    //---------------------------------------------
    //    //------ Cari Kart Yeni Mus Kayıt Sınıfı ------
    public class musBilgiForm
    {
        /// <summary>
        /// The customer code used by Yukle_Cari, by Kaydet_Cari and by the GPS rows. An empty value
        /// means Yukle_Cari is not called.
        /// </summary>
        string carikod = "";
        /// <summary>
        /// File names of the photos from the first and second camera buttons. They stay "" until a
        /// button is pressed, and Kaydet_Cari splits them into the OKod image fields.
        /// </summary>
        string rs1 = "";
        string rs2 = "";
        private ActivityController ac;
        private TBaglanti baglanti;

        //------ Liste İçin Objeler -------
        private List<DataListItem> aryGrup1;
        /// <summary>
        /// These four lists and aryGrup1 above hold the spinner items for group numbers 2 to 5 and
        /// 1. Position 0 of each is a blank entry. Kaydet_Cari and Yukle_Cari both treat spinner
        /// positions and list indexes as the same thing.
        /// </summary>
        private List<DataListItem> aryGrup2;
        private List<DataListItem> aryGrup3;
        private List<DataListItem> aryGrup4;
        private List<DataListItem> aryGrup5;

        //------ Sorguya yazılan metin değerlerinde tırnakları kaçışla ------
        private static string SqlMetin(object deger)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example O'Neil becomes O''Neil. A null argument becomes an empty string through
            // Convert.ToString.
            return Convert.ToString(deger).Replace("'", "''");
        }
        
        //-------------------------
        public bool Kaydet_Cari()
        {
            // Stays false unless every step below finishes. A failed check returns false early,
            // and an exception is shown by the catch.
            bool retVal = false;

            try
            {
                //------ user control lere ulaşız -------
                ActivityController ac = this.ac;

                // The views are looked up again on each call, so the MusBilgiForm layout must
                // still be the current content view.
                EditText antUnvan = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Unvan);

                EditText antAdres1 = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Adres1);
                EditText antAdres2 = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Adres2);
                EditText antVd = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Vd);
                EditText antVn = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Vn);
                EditText antTel = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Tel);
                EditText antYetkili2 = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Yetkili);
                EditText antMobile = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Mobile);
                Spinner spnGrup1 = (Spinner)ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup1);
                Spinner spnGrup2 = (Spinner)ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup2);
                Spinner spnGrup3 = (Spinner)ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup3);
                Spinner spnGrup4 = (Spinner)ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup4);
                Spinner spnGrup5 = (Spinner)ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup5);
                EditText antIlce = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Ilce);
                EditText antOkod1n = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_OKod1N);
                EditText antOkod2n = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_OKod2N);
                //----------------------------------------

               

                //------ Ön Hazırlık Validate Kontolleri ------
                if (antUnvan.Text == "")
                {
                    // The checks run in the order title, address, phone, tax office and tax
                    // number. Only the first empty field is reported, and the save stops there.
                    TGenelFuncs.Goster_UyarMsg("Lütfen Ünvan giriniz!", this.ac.appActivity);
                    return false;
                }

                if (antAdres1.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen Adres giriniz!", this.ac.appActivity);
                    return false;
                }

                if (antTel.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen Tel. giriniz!", this.ac.appActivity);
                    return false;
                }

                if (antVd.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen Vergi Dairesini giriniz!", this.ac.appActivity);
                    return false;
                }

                if (antVn.Text == "")
                {
                    TGenelFuncs.Goster_UyarMsg("Lütfen Vergi Numarasını giriniz!", this.ac.appActivity);
                    return false;
                }

                //------------


                TCari cari = new TCari(ac.baglanti);
                // The record is opened by the stored code before the edited values are copied over
                // it.
                cari.Kayit_Ac(this.carikod);

                
                // Marks the record as new before Kayit_Duzelt writes it.
                cari.IsYeni = true;
                cari.Unvan = antUnvan.Text;
                cari.Adres1 = antAdres1.Text;
                cari.Adres2 = antAdres2.Text;
                cari.Vd = antVd.Text;
                cari.Vn = antVn.Text;
                cari.SirketKod = ac.baglanti.SirketKod;
                cari.Tel1 = antTel.Text;
                cari.Yetkili2 = antYetkili2.Text;
                cari.Mobile = antMobile.Text;


                // Convert.ToInt32 throws on empty or non-numeric text. Because that happens inside
                // the try, the user gets the error message from the catch instead of a validation
                // warning, and nothing is written.
                cari.OKod1N = Convert.ToInt32(antOkod1n.Text);
                cari.OKod2N = Convert.ToInt32(antOkod2n.Text);
                // In the group steps that follow, each spinner's SelectedItemId is used as an
                // index into its aryGrup list. A value of 0 points at the blank entry, so 0 writes
                // an empty group code.
                cari.Ilce = antIlce.Text;

                //------ dropdown lardan seçilen listeden Id Değerini buluyoruz -------
                //Grup1
                if (spnGrup1.SelectedItemId > 0)
                    cari.Grup1Kod = this.aryGrup1[System.Convert.ToInt32(spnGrup1.SelectedItemId)].Kod;
                else
                    cari.Grup1Kod = "";

                //Grup2
                if (spnGrup2.SelectedItemId > 0)
                    cari.Grup2Kod = this.aryGrup2[System.Convert.ToInt32(spnGrup2.SelectedItemId)].Kod;
                else
                    cari.Grup2Kod = "";


                //Grup3
                if (spnGrup3.SelectedItemId > 0)
                    cari.Grup3Kod = this.aryGrup3[System.Convert.ToInt32(spnGrup3.SelectedItemId)].Kod;
                else
                    cari.Grup3Kod = "";


                //Grup4
                if (spnGrup4.SelectedItemId > 0)
                    cari.Grup4Kod = this.aryGrup4[System.Convert.ToInt32(spnGrup4.SelectedItemId)].Kod;
                else
                    cari.Grup4Kod = "";


                //Grup5
                if (spnGrup5.SelectedItemId > 0)
                    cari.Grup5Kod = this.aryGrup5[System.Convert.ToInt32(spnGrup5.SelectedItemId)].Kod;
                else
                    cari.Grup5Kod = "";
                //-----------------------------------------

                //Resimler
                cari.OKod7S = "";
                // All four image fields are cleared first, so a photo that was not taken leaves
                // its two fields empty.
                cari.OKod8S = "";
                cari.OKod9S = "";
                cari.OKod10S = "";

                if (rs1 != "")
                {
                    // Each photo name is split over two fields at 30 characters. A name like "act"
                    // plus a 36-character Guid plus ".jpg" is 43 characters long: the first 30 go
                    // to OKod7S and the remaining 13 go to OKod8S.
                    if (rs1.Length > 30)
                    {
                        cari.OKod7S = (rs1).ToString().Substring(0, 30);
                        cari.OKod8S = rs1.Substring(30);
                    }
                    else
                    {
                        cari.OKod7S = (rs1).ToString();
                        cari.OKod8S = "";
                    }
                }
                // rs2 starts as "" and is only reassigned by the second camera button. Its name is
                // split the same way into OKod9S and OKod10S.
                if (rs2 != null)
                {
                    if (rs2.Length > 30)
                    {
                        cari.OKod9S = rs2.Substring(0, 30);
                        cari.OKod10S = rs2.Substring(30);
                    }
                    else
                    {
                        cari.OKod9S = (rs2).ToString();
                        cari.OKod10S = "";
                    }
                }


                // Writes the record, then drops the local reference.
                cari.Kayit_Duzelt();
                cari = null;

                //----- Yolladıktan sonra diğer veri sunucuya atılmamış hale getiriyoruz
                TSorgu srg = new TSorgu(baglanti);
                // After the write, sets IsYeni to 1 for this customer code within the current
                // company. It uses the baglanti field set in Prepare_Form and escapes both values
                // with SqlMetin.
                srg.Sorgu_Calistir("update TblCari Set IsYeni = 1  where CariKod = '" + SqlMetin(carikod) + "'   and SirketKod = '" + SqlMetin(baglanti.SirketKod) + "'");
                srg.Dispose();
                srg = null;

                // Reached only when the write and the update both ran without throwing.
                retVal = true;
                 

            }
            catch (Exception ex)
            {
                // Any exception, including a failed number conversion, is shown here, and false is
                // returned.
                TGenelFuncs.Goster_HataMsg(ex.Message, "", this.ac.baglanti);
            }


            return retVal;
        }

        //------------------------
        public void Yukle_Cari()
        {
            // Must run after Prepare_Form has bound the spinner adapters and filled the aryGrup
            // lists, because it searches those lists and sets spinner selections.
            ActivityController ac = this.ac;

            EditText antUnvan = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Unvan);

            EditText antAdres1 = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Adres1);
            EditText antAdres2 = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Adres2);
            EditText antVd = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Vd);
            EditText antVn = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Vn);
            EditText antTel = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Tel);
            EditText antYetkili2 = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Yetkili);
            EditText antMobile = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Mobile);
            Spinner spnGrup1 = (Spinner)ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup1);
            Spinner spnGrup2 = (Spinner)ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup2);
            Spinner spnGrup3 = (Spinner)ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup3);
            Spinner spnGrup4 = (Spinner)ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup4);
            Spinner spnGrup5 = (Spinner)ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup5);
            EditText antIlce = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_Ilce);
            EditText antOkod1n = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_OKod1N);
            EditText antOkod2n = (EditText)ac.appActivity.FindViewById(Resource.Id.antCariForm_OKod2N);

            //----- query ------

            TCari cari = new TCari(this.baglanti);
            // The record is opened with the baglanti field, which is the same connection
            // Prepare_Form took from the controller.
            cari.Kayit_Ac(this.carikod);

            //-----

            antUnvan.Text = cari.Unvan;

            antAdres1.Text = cari.Adres1;
            antAdres2.Text = cari.Adres2;
            antTel.Text = cari.Tel1;
            antVd.Text = cari.Vd;
            antVn.Text = cari.Vn;
            antYetkili2.Text = cari.Yetkili2;
            antMobile.Text = cari.Mobile;
            antIlce.Text = cari.Ilce;
            // The two numeric fields are shown as text, so Kaydet_Cari can parse them back with
            // Convert.ToInt32.
            antOkod1n.Text = cari.OKod1N.ToString();
            antOkod2n.Text = cari.OKod2N.ToString();

            // One flag serves all five groups. It starts false for group 1 and is reset before
            // each later search.
            bool findVal = false;

            //----- Grup1 -----
            if (cari.Grup1Kod != "")
            {
                // Linear search: the first entry whose Kod matches selects that position, so if
                // codes repeat, the earlier entry in name order wins.
                for (int i = 0; i < this.aryGrup1.Count; i++)
                {
                    if (this.aryGrup1[i].Kod == cari.Grup1Kod)
                    {
                        findVal = true;
                        spnGrup1.SetSelection(i, true);
                        break;
                    }
                }

                //----
                if (!findVal)
                {
                    spnGrup1.SetSelection(-1, true);//Girilen cari grubu bulunmadı ise boş olarak göster
                }
            }
            //-------------------

            //----- Grup2 -----
            if (cari.Grup2Kod != "")
            {
                // Without this reset, a match found in group 1 would hide a missing group 2 code.
                findVal = false;
                for (int i = 0; i < this.aryGrup2.Count; i++)
                {
                    if (this.aryGrup2[i].Kod == cari.Grup2Kod)
                    {
                        findVal = true;
                        spnGrup2.SetSelection(i, true);
                        break;
                    }
                }

                //----
                if (!findVal)
                {
                    spnGrup2.SetSelection(-1, true);//Girilen cari grubu bulunmadı ise boş olarak göster
                }
            }
            //-------------------

            //----- Grup3 -----
            if (cari.Grup3Kod != "")
            {
                findVal = false;
                for (int i = 0; i < this.aryGrup3.Count; i++)
                {
                    if (this.aryGrup3[i].Kod == cari.Grup3Kod)
                    {
                        findVal = true;
                        spnGrup3.SetSelection(i, true);
                        break;
                    }
                }

                //----
                if (!findVal)
                {
                    spnGrup3.SetSelection(-1, true);//Girilen cari grubu bulunmadı ise boş olarak göster
                }
            }
            //-------------------

            //----- Grup4 -----
            if (cari.Grup4Kod != "")
            {
                findVal = false;
                for (int i = 0; i < this.aryGrup4.Count; i++)
                {
                    if (this.aryGrup4[i].Kod == cari.Grup4Kod)
                    {
                        findVal = true;
                        spnGrup4.SetSelection(i, true);
                        break;
                    }
                }

                //----
                if (!findVal)
                {
                    spnGrup4.SetSelection(-1, true);//Girilen cari grubu bulunmadı ise boş olarak göster
                }
            }
            //-------------------


            //----- Grup5 -----
            if (cari.Grup5Kod != "")
            {
                findVal = false;
                for (int i = 0; i < this.aryGrup5.Count; i++)
                {
                    if (this.aryGrup5[i].Kod == cari.Grup5Kod)
                    {
                        findVal = true;
                        spnGrup5.SetSelection(i, true);
                        break;
                    }
                }

                //----
                if (!findVal)
                {
                    spnGrup5.SetSelection(-1, true);//Girilen cari grubu bulunmadı ise boş olarak göster
                }
            }
            //-------------------

        }

        //------------------------
        public void Prepare_Form(ActivityController _ac, string pCariKod)
        {
            // These fields are set before anything else because the button handlers, Kaydet_Cari
            // and Yukle_Cari all read them.
            this.ac = _ac;
            this.baglanti = _ac.baglanti;
            this.carikod = pCariKod;

            // Replacing the content view discards the previous screen, so every view looked up
            // afterwards comes from this layout.
            _ac.appActivity.SetContentView(Resource.Layout.MusBilgiForm);

            //------ user control lere ulaşız -------
            EditText antUnvan = (EditText)_ac.appActivity.FindViewById(Resource.Id.antCariForm_Unvan);
            EditText antAdres1 = (EditText)_ac.appActivity.FindViewById(Resource.Id.antCariForm_Adres1);
            EditText antAdres2 = (EditText)_ac.appActivity.FindViewById(Resource.Id.antCariForm_Adres2);
            EditText antVd = (EditText)_ac.appActivity.FindViewById(Resource.Id.antCariForm_Vd);
            EditText antVn = (EditText)_ac.appActivity.FindViewById(Resource.Id.antCariForm_Vn);
            EditText antTel = (EditText)_ac.appActivity.FindViewById(Resource.Id.antCariForm_Tel);
            Spinner spnGrup1 = (Spinner)_ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup1);
            Spinner spnGrup2 = (Spinner)_ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup2);
            Spinner spnGrup3 = (Spinner)_ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup3);
            Spinner spnGrup4 = (Spinner)_ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup4);
            Spinner spnGrup5 = (Spinner)_ac.appActivity.FindViewById(Resource.Id.spnCariForm_Grup5);
            Button btnResimCek1 = (Button)_ac.appActivity.FindViewById(Resource.Id.btnSrmCek1);
            Button btnResimCek2 = (Button)_ac.appActivity.FindViewById(Resource.Id.btnSrmCek2);
            Button btnCariGPS = (Button)_ac.appActivity.FindViewById(Resource.Id.btnCariForm_Gps);
            EditText antIlce = (EditText)_ac.appActivity.FindViewById(Resource.Id.antCariForm_Ilce);
            EditText antOkod1n = (EditText)_ac.appActivity.FindViewById(Resource.Id.antCariForm_OKod1N);
            EditText antOkod2n = (EditText)_ac.appActivity.FindViewById(Resource.Id.antCariForm_OKod2N);
            //----------------------------------------

            //kapat butona event bind et

            Button btnKapat = _ac.appActivity.FindViewById<Button>(Resource.Id.btnMus_Kapat);
            // Kapat returns to the customer list without saving.
            btnKapat.Click += delegate
            {
                Form_MusList _musList = new Form_MusList();
                _musList.Prepare_Form(this.ac);
            };

            //-------------- Gönder Menüde --------------
            Button btnOk = _ac.appActivity.FindViewById<Button>(Resource.Id.btnMus_Ok);
            btnOk.Click += delegate
            {
                // The screen changes only when the save succeeds. After a failed check or an
                // error, the form stays open with its input.
                if (Kaydet_Cari())
                {
                    Form_MusList _musList = new Form_MusList();
                    _musList.Prepare_Form(ac);
                }

            };
            //-------------------------------------------

            //---------------------- Resim Çek -----------------------

            btnResimCek1.Click += delegate(object sender, EventArgs e)
            {                   
                // Builds an image-capture intent and starts it only if at least one activity can
                // handle it. Otherwise the click does nothing.
                Intent intent = new Intent(MediaStore.ActionImageCapture);

                IList<ResolveInfo> availableActivities = ac.appActivity.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);

                if (availableActivities != null && availableActivities.Count > 0)
                {
                    // The photo file goes into the app's Personal folder, which is created if
                    // missing.
                    string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                    //if doesnt exists then create the folder here.
                    Java.IO.File dir = new Java.IO.File(path);

                    if (!dir.Exists())
                        dir.Mkdirs();

                    // The name is stored in rs1 before the camera runs, so Kaydet_Cari uses it
                    // even if no picture is returned.
                    rs1 = string.Format("act{0}.jpg", Guid.NewGuid());

                    // The assignment ac._file = null is not part of the if, so it runs on every
                    // click.
                    if (ac._file != null)
                        ac._file.Dispose(); ac._file = null;

                    // The file object is kept on the shared controller. Pressing either camera
                    // button replaces the one held from the previous press.
                    ac._file = new Java.IO.File(dir, rs1);

                    ac._file.CreateNewFile();
                    ac._file.SetWritable(true, false);

                    intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(ac._file));
                    // The intent asks the camera to write into ac._file through a file URI.
                    intent.PutExtra("return-data", true);

                    // Both camera buttons start the capture with request code 200.
                    ac.appActivity.StartActivityForResult(intent, 200);

                }
            };



            // Same steps as the first button, except that the new name is stored in rs2.
            btnResimCek2.Click += delegate(object sender, EventArgs e)
            {
                Intent intent = new Intent(MediaStore.ActionImageCapture);

                IList<ResolveInfo> availableActivities = ac.appActivity.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);

                if (availableActivities != null && availableActivities.Count > 0)
                {
                    string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    
                    //if doesnt exists then create the folder here.
                    Java.IO.File dir = new Java.IO.File(path);

                    if (!dir.Exists())
                        dir.Mkdirs();

                    rs2 = string.Format("act{0}.jpg", Guid.NewGuid());

                    if (ac._file != null)
                        ac._file.Dispose(); ac._file = null;

                    ac._file = new Java.IO.File(dir, rs2);

                    ac._file.CreateNewFile();
                    ac._file.SetWritable(true, false);

                    intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(ac._file));
                    intent.PutExtra("return-data", true);

                    ac.appActivity.StartActivityForResult(intent, 200);

                }
            };
            //--------------------------------------------------------




            //---------------------- Gps Yakala -----------------------
            btnCariGPS.Click += delegate
            {
                //------------
                try
                {
                    // No accuracy or power requirement is set, so GetBestProvider may pick any
                    // provider that is enabled.
                    Android.Locations.Criteria criteria = new Android.Locations.Criteria();

                    criteria.Accuracy = Android.Locations.Accuracy.NoRequirement;
                    criteria.PowerRequirement = Android.Locations.Power.NoRequirement;

                    // Only the last known location is read. No new location request is made here.
                    Android.Locations.LocationManager locationManager = (Android.Locations.LocationManager)_ac.appActivity.GetSystemService(Context.LocationService);

                    // Provider'ı bul
                    string locationProvider = locationManager.GetBestProvider(criteria, true);

                    // Son gösterilen lokasyon.
                    Android.Locations.Location location = locationManager.GetLastKnownLocation(locationProvider);

                    // When no location is available, this error message is shown, and the else
                    // branch below also shows a warning.
                    if (location == null)
                        TGenelFuncs.Goster_HataMsg(locationProvider + " sağlayıcı bulunamadı!", "", _ac.baglanti);


                    if (location != null)
                    {
                        //------
                        TSorgu srg = new TSorgu(_ac.baglanti);

                        // Delete then insert keeps at most one GPS row per customer and company. The
                        // delete is limited to the current company, like the insert.
                        srg.Sp_Hazirla("DELETE FROM OutGPS WHERE CariKod = '" + SqlMetin(this.carikod) + "' AND SirketKod = ?");
                        // The company code is bound as a parameter of length 15, while the
                        // customer code is placed in the text through SqlMetin.
                        srg.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, _ac.baglanti.SirketKod);
                        srg.Sp_Calistir();
                        // Latitude and longitude are turned into text by string concatenation and
                        // stored as quoted literals.
                        srg.Sorgu_Calistir("INSERT INTO OutGPS(SirketKod,CariKod,GLat,GLong)" + "VALUES('" + SqlMetin(_ac.baglanti.SirketKod) + "','" + SqlMetin(this.carikod) + "','" + location.Latitude + "','" + location.Longitude + "')");


                        srg.Dispose();
                        srg = null;
                        //------

                        TGenelFuncs.Goster_UyarMsg("Konumlama başarıyla alındı!", _ac.appActivity);

                    }
                    else
                    {
                        TGenelFuncs.Goster_UyarMsg("GPS Cihazı bulunmamadı!", _ac.appActivity);
                    }


                }
                catch (Exception ex)
                {
                    // Errors from the location service or the queries are shown as a message, and
                    // the click handler ends.
                    TGenelFuncs.Goster_HataMsg(ex.Message, "", _ac.baglanti);
                }

            };
            //---------------------------------------------------------




            //------ Spinner doldur ------
            this.aryGrup1 = new List<DataListItem>();
            this.aryGrup2 = new List<DataListItem>();
            this.aryGrup3 = new List<DataListItem>();
            this.aryGrup4 = new List<DataListItem>();
            this.aryGrup5 = new List<DataListItem>();

            // Each list gets its own blank entry (empty Kod and Ad, Id 0) at position 0, so
            // selecting position 0 means no group.
            DataListItem _dli = new DataListItem();
            _dli.Kod = "";
            _dli.Ad = "";
            _dli.Id = 0;

            this.aryGrup1.Add(_dli);

            _dli = new DataListItem();
            _dli.Kod = "";
            _dli.Ad = "";
            _dli.Id = 0;

            this.aryGrup2.Add(_dli);

            _dli = new DataListItem();
            _dli.Kod = "";
            _dli.Ad = "";
            _dli.Id = 0;

            this.aryGrup3.Add(_dli);

            _dli = new DataListItem();
            _dli.Kod = "";
            _dli.Ad = "";
            _dli.Id = 0;

            this.aryGrup4.Add(_dli);

            _dli = new DataListItem();
            _dli.Kod = "";
            _dli.Ad = "";
            _dli.Id = 0;

            this.aryGrup5.Add(_dli);


            //-
            TSorgu srg = new TSorgu(_ac.baglanti);

            // Rows are sorted by GrupAd first, so each list shows its groups in name order after
            // the blank entry.
            srg.Sorgu_Ac("SELECT * FROM TblCaGrup WHERE SirketKod = '" + SqlMetin(_ac.baglanti.SirketKod) + "' ORDER BY GrupAd,GrupNo");

            bool exitVal = srg.Kayit_Sonraki();

            while (exitVal)
            {
                _dli = new DataListItem();
                // The Id of loaded entries is not set here. Only Kod and Ad are used by the save
                // and load code.
                _dli.Kod = srg.Kayit_Deger("GrupKod").ToString();
                _dli.Ad = srg.Kayit_Deger("GrupAd").ToString();
                
                // GrupNo decides which list gets the entry. A row whose GrupNo is outside 1 to 5
                // is added to no list.
                if (Convert.ToInt32(srg.Kayit_Deger("GrupNo")) == 1)
                    this.aryGrup1.Add(_dli);

                if (Convert.ToInt32(srg.Kayit_Deger("GrupNo")) == 2)
                    this.aryGrup2.Add(_dli);
                
                if (Convert.ToInt32(srg.Kayit_Deger("GrupNo")) == 3)
                    this.aryGrup3.Add(_dli);
                
                if (Convert.ToInt32(srg.Kayit_Deger("GrupNo")) == 4)
                    this.aryGrup4.Add(_dli);
                
                if (Convert.ToInt32(srg.Kayit_Deger("GrupNo")) == 5)
                    this.aryGrup5.Add(_dli);


                // The loop ends when Kayit_Sonraki returns false. With no group rows, each list
                // holds only its blank entry.
                exitVal = srg.Kayit_Sonraki();


            }


            // The cursor is closed before the adapters are built.
            srg.Kapat();
            srg = null;


            // Each spinner is bound to its own list, so a spinner position matches an index in
            // that list.
            SpinnerListAdapter _sla = new SpinnerListAdapter(_ac.appActivity, this.aryGrup1);
            spnGrup1.Adapter = _sla;
            spnGrup1.Prompt = "Lütfen grup seçin.";

            _sla = new SpinnerListAdapter(_ac.appActivity, this.aryGrup2);
            spnGrup2.Adapter = _sla;
            spnGrup2.Prompt = "Lütfen grup seçin.";

            _sla = new SpinnerListAdapter(_ac.appActivity, this.aryGrup3);
            spnGrup3.Adapter = _sla;
            spnGrup3.Prompt = "Lütfen grup seçin.";

            _sla = new SpinnerListAdapter(_ac.appActivity, this.aryGrup4);
            spnGrup4.Adapter = _sla;
            spnGrup4.Prompt = "Lütfen grup seçin.";

            _sla = new SpinnerListAdapter(_ac.appActivity, this.aryGrup5);
            spnGrup5.Adapter = _sla;
            spnGrup5.Prompt = "Lütfen grup seçin.";


            //----------------------------


            //------------ Kayıt Geliyse ------------
           
            if (carikod != "")
            {
                // Loading runs after all adapters are bound, because Yukle_Cari selects spinner
                // positions by group code.
                Yukle_Cari();
            }

        }




    }

    //    //---------------------------------------------
}
