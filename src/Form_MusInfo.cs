/*
 * Shows one customer's details and balances read from the database as a list, and offers buttons
 * that open other screens. Prepare_Form is the entry point: it stores the controller and code,
 * swaps in the musInfo layout, wires the buttons, and then calls Doldur_Liste to load the record
 * and bind it to the ListView. An error during loading is shown as a message, and the buttons are
 * already wired by then.
 */
using System;
using Android.Widget;
using System.Collections.Generic;


namespace MelmeFen
{
    //    //---------------------------------------------
    //    //------ Cari Kart Info Sınıfı ------
    public class Form_MusInfo
    {
        /// <summary>
        /// Set in Prepare_Form before Doldur_Liste runs, because Doldur_Liste reads both the
        /// connection and the activity from it.
        /// </summary>
        ActivityController ac;
        ListView lst;

        /// <summary>
        /// The customer code that Doldur_Liste passes to Kayit_Ac, set from the Prepare_Form
        /// argument.
        /// </summary>
        private string cariKod;
        
        //------------------------
        private void Doldur_Liste()
        {
            //query
            TCari cri = new TCari(ac.baglanti);
            // The try/finally means the TCari object is disposed even when opening the record or
            // building a row throws.
            try
            {
            cri.Kayit_Ac(this.cariKod);
            //----

            List<DataListItem> liste = new List<DataListItem>();

            // Each row is a DataListItem with an id, a label, a value and an empty fourth
            // argument. The fixed rows use ids 0 to 18 in display order.
            liste.Add(new DataListItem(0, "Cari Kodu", cri.CariKod, ""));
            liste.Add(new DataListItem(1, "Barkod No", cri.BarkodNo, ""));
            liste.Add(new DataListItem(2, "Ünvanı", cri.Unvan, ""));
            liste.Add(new DataListItem(3, "Adres", cri.Adres1, ""));
            // The second address line has an empty label, so it shows as a plain continuation of
            // the Adres row above it.
            liste.Add(new DataListItem(4, "", cri.Adres2, ""));
            liste.Add(new DataListItem(5, "V.D.", cri.Vd, ""));
            liste.Add(new DataListItem(6, "V.N./T.C.No", cri.Vn, ""));
            liste.Add(new DataListItem(7, "Tel", cri.Tel1, ""));
            liste.Add(new DataListItem(8, "Mobil", cri.Mobile, ""));
            liste.Add(new DataListItem(9, "Tekel Ruhsat No", cri.TekelRuhsatNo, ""));
            liste.Add(new DataListItem(10, "Yetkili", cri.Yetkili1, ""));
            // VadeGun is converted to text with ToString, while the amount rows below use a number
            // format.
            liste.Add(new DataListItem(11, "Vade Gün", cri.VadeGun.ToString(), ""));

            //-------------------------
            if(ac.baglanti.Parametre.IsPlasCariBakiye)
            {
                // These three rows with ids 100 to 102 are added only when the connection's
                // IsPlasCariBakiye parameter is set, and they sit between Vade Gün and Borç
                // Bakiye. Each amount is formatted with "#,##0.00" (1234.5 becomes "1,234.50"
                // under an en-US culture) and passed with width 14 to TGenelFuncs.SagaDayali.
                liste.Add(new DataListItem(100, "P.Borç Bakiye", TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}", cri.PlasBorc), 14), ""));
                liste.Add(new DataListItem(101, "P.Alacak Bakiye", TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}", cri.PlasAlacak), 14), ""));
                // A derived value: PlasBorc 500 and PlasAlacak 200 give 300, shown as "300.00".
                liste.Add(new DataListItem(102, "Plasiyer Bakiye", TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}", (cri.PlasBorc - cri.PlasAlacak)), 14), ""));
            }

            //--------------------

            liste.Add(new DataListItem(12, "Borç Bakiye", TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}", cri.BBakiye), 14), ""));
            liste.Add(new DataListItem(13, "Alacak Bakiye", TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}", cri.ABakiye), 14), ""));
            liste.Add(new DataListItem(14, "Bakiye", TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}",cri.Bakiye), 14), ""));
            liste.Add(new DataListItem(15, "Güncel Bakiye", TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}", cri.GBakiye), 14), ""));
            liste.Add(new DataListItem(16, "Risk", TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}", cri.RiskLimit), 14), ""));
            liste.Add(new DataListItem(17, "Vade G.Risk", TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}", cri.VadeGunRisk), 14), ""));
            liste.Add(new DataListItem(18, "Vade T.Risk", TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}", cri.VadeTutarRisk), 14), ""));


            //objeleri listeye bağla
            InfoListAdapter _ila = new InfoListAdapter(this.ac.appActivity, liste);
            // Setting the adapter replaces any rows the ListView held before.
            lst.Adapter = _ila;


            }
            finally
            {
            // Disposed whether or not the fill succeeds. If the fill throws, the error goes to
            // Prepare_Form's catch.
            cri.Dispose();
            cri = null;
            }


        }

        //------------------------
        public void Prepare_Form(ActivityController _ac, string pCariKod)
        {
            // The code and the controller are stored first because Doldur_Liste, called at the
            // end, reads both fields.
            this.cariKod = pCariKod;

            this.ac = _ac;
            // Replacing the content view discards the previous screen, so the views looked up
            // below belong to the musInfo layout.
            _ac.appActivity.SetContentView(Resource.Layout.musInfo);

            lst = _ac.appActivity.FindViewById<ListView>(Resource.Id.lstMis);
            Button btnKapat = ac.appActivity.FindViewById<Button>(Resource.Id.btnMinf_Kapat);
            // Kapat builds a new Form_MusList screen on the same controller instead of returning
            // to an earlier object.
            btnKapat.Click += delegate
            {
                Form_MusList _musList = new Form_MusList();
                _musList.Prepare_Form(ac);
            };

            //------------ Satış --------------------
            Button btnRp1 = _ac.appActivity.FindViewById<Button>(Resource.Id.btnCariInfo_Sp1);
            btnRp1.Click += delegate
            {
                // The handlers capture pCariKod, so every report opens for the customer this
                // screen was prepared with.
                Form_RP.Prepare_ASip_Form(_ac, pCariKod);
            };

            //------------ Cari Ekstre --------------------
            Button btnRp2 = _ac.appActivity.FindViewById<Button>(Resource.Id.btnCariInfo_Sp2);
            btnRp2.Click += delegate
            {
                Form_RP.Prepare_CariHar_Form(_ac, pCariKod);
            };


            //------------ Stok Hareket --------------------
            Button btnRp3 = _ac.appActivity.FindViewById<Button>(Resource.Id.btnCariInfo_Sp3);
            btnRp3.Click += delegate
            {
                Form_RP.Prepare_StHar_Form(_ac, pCariKod);
            };



            // Loading runs after the buttons are wired, so a load failure still leaves Kapat and
            // the report buttons working.
            try
            {
                this.Doldur_Liste();
            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "", _ac.baglanti);
            }

        }


    }

    //    //---------------------------------------------
}
