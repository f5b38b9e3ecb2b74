/*
 * Builds the customer screens and the fixed-width text reports of the app from the local database.
 * The static Prepare_ methods load a layout, attach a back button that reopens the customer or
 * main screen, query rows for one customer and company, turn them into DataListItem slots and hand
 * them to a grid adapter on the UI thread. Prepare_Custom_Form stores the connection, then runs
 * one Hazirla_ builder on a worker thread, chosen by report number. Each builder clears the shared
 * lstRapor and refills it with lines laid out cell by cell through Doldur_Str and Ekle_Str. The
 * finished list is then bound to a ListView. Builders rethrow failures as plain exceptions, and
 * the caller shows them in a toast prefixed with a step marker.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


namespace MelmeFen
{
    /// <summary>
    /// Customer list screens are static and need only the ActivityController passed in. The report
    /// builders are private instance methods that read baglanti and write lstRapor.
    /// Prepare_Custom_Form is the only member here that assigns baglanti, so it has to run on an
    /// instance before any Hazirla_ method.
    /// </summary>
    public class Form_RP
    {
        /// <summary>
        /// Connection used by every instance report query. It is assigned only in
        /// Prepare_Custom_Form, so it stays null on a fresh instance until that method has run.
        /// </summary>
        private TBaglanti baglanti;
        /// <summary>
        /// Holds the output lines of the current report. Every builder that writes here clears it
        /// first, so only the most recent report remains. Prepare_Custom_Form hands this same list
        /// object to an ArrayAdapter, so the ListView shows whatever the builder left in it.
        /// </summary>
        private List<string>lstRapor = new List<string>();

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each apostrophe, so a
        /// code such as O'K becomes O''K and the quote no longer ends the string. The value is
        /// turned into text first through Convert.ToString, and a null object yields an empty
        /// string.
        /// </summary>
        private static string Al_SqlStr(object pDeger)
        {
            return Convert.ToString(pDeger).Replace("'", "''");
        }

        /// <summary>
        /// Writes pStr into a fixed-width field of pGenislik cells starting at cell pSutun of a row
        /// made of one-character strings. Left alignment keeps the first characters, and right
        /// alignment keeps the last ones. Cells the text does not reach become spaces. Calls on one
        /// row run in order, so where two ranges share cells the later call wins. A null pStr
        /// throws at pStr.Length.
        /// </summary>
        public static string[] Ekle_Str(string[] pKaynak, string pStr, int pSutun, int pGenislik, bool pSagaDaya)
        {
            int i = 0;
            int i2 = 0;
            // The row is taken by reference, not copied, so the writes below change the caller's
            // array. The returned value is that same array, which is why the total rows that
            // discard the return value still get their text.
            string[] strArray = pKaynak;
            // The field starts as all spaces. Any old content in the target cells is blanked even
            // when the new text is shorter than the width.
            string[] strArray1 = Form_RP.Doldur_Str(pGenislik);
            if (!pSagaDaya)
            {
                // Left alignment copies from the first character and stops at whichever ends
                // first, the text or the width. For example, "ABC" with width 5 gives
                // A,B,C,space,space, and "ABCDEFG" with width 5 gives A,B,C,D,E.
                i = 0;
                while (i < pGenislik)
                {
                    if (i > pStr.Length - 1)
                    {
                        break;
                    }
                    strArray1[i] = pStr[i].ToString();
                    i++;
                }
            }
            else
            {
                // Right alignment walks the text and the field backward from their last positions
                // together, so the last character lands in the last cell. For example, "ABC" with
                // width 5 gives space,space,A,B,C. With "123456" and width 4, it keeps 3456, so a
                // number too wide for its column loses its leading digits.
                i2 = pStr.Length - 1;
                i = pGenislik - 1;
                while (i >= 0)
                {
                    if (i2 < 0)
                    {
                        break;
                    }
                    strArray1[i] = pStr[i2].ToString();
                    i2--;
                    i--;
                }
            }
            // Copies the prepared field into cells pSutun through pSutun+pGenislik-1. There is no
            // bounds check, so a range that runs past the end of the row throws
            // IndexOutOfRangeException. The report builders let that exception reach their catch
            // and rethrow it.
            i2 = 0;
            i = pSutun;
            while (i < pSutun + pGenislik)
            {
                strArray[i] = strArray1[i2];
                i2++;
                i++;
            }
            return strArray;
        }

        /// <summary>
        /// Returns a blank row of pCount one-space strings, which Ekle_Str then writes into. The
        /// widths used below are 49, 79, 110, 115, 125 and 130, depending on the report. A count of
        /// zero gives an empty array, and a negative count throws when the array is created.
        /// </summary>
        public static string[] Doldur_Str(int pCount)
        {
            string[] strArray = new string[pCount];
            for (int i = 0; i < pCount; i++)
            {
                strArray[i] = " ";
            }
            return strArray;
        }
        
        /// <summary>
        /// Returns val with the twelve listed letters, in upper and lower case, replaced by plain
        /// ASCII letters. Every other character is copied unchanged. An empty string returns an
        /// empty string, and a null argument throws at val.Length.
        /// </summary>
        public static string Al_ConverTC(string val)
        {
            string str = "";
            for (int i = 0; i < val.Length; i++)
            {
                if (val[i] == '\u0130')
                {
                    str += "I";
                }
                else if (val[i] == '\u0131')
                {
                    str += "i";
                }
                else if (val[i] == '\u00DC')
                {
                    str += "U";
                }
                else if (val[i] == '\u00FC')
                {
                    str += "u";
                }
                else if (val[i] == '\u015E')
                {
                    str += "S";
                }
                else if (val[i] == '\u015F')
                {
                    str += "s";
                }
                else if (val[i] == '\u011E')
                {
                    str += "G";
                }
                else if (val[i] == '\u011F')
                {
                    str += "g";
                }
                else if (val[i] == '\u00D6')
                {
                    str += "O";
                }
                else if (val[i] == '\u00F6')
                {
                    str += "o";
                }
                else if (val[i] == '\u00C7')
                {
                    str += "C";
                }
                else if (val[i] == '\u00E7')
                {
                    str += "c";
                }
                else
                {
                    str += val[i];
                }
            }
            return str;
        }
        
        /// <summary>
        /// Shows the account movement list for customer pCariKod. The layout and button are set up
        /// on the calling thread. The rows are read on a worker thread and bound to lstCariHar on
        /// the UI thread. A progress dialog covers the load and is closed on both the success path
        /// and the failure path.
        /// </summary>
        public static void Prepare_CariHar_Form(ActivityController _ac, string pCariKod)
        {
            try
            {
                // Step marker shared with the worker through the closure. A failure toast shows it
                // as "marker:message", so "1" means the query or the row loop failed before the
                // data was closed.
                string err = "1";
                // The layout has to be set before the FindViewById calls, because those look up
                // views in the layout just loaded.
                _ac.appActivity.SetContentView(Resource.Layout.RP_CariHar_Form);
                Button btnANA = (Button)_ac.appActivity.FindViewById<Button>(Resource.Id.RP_CariHar_Form_btnANA);
                // The handler goes back to the customer info screen for the same code. It is
                // attached to the button of the freshly loaded layout, so it does not pile up on
                // an older view.
                btnANA.Click += (object sender, EventArgs e) => {
                    Form_MusInfo form_mus = new Form_MusInfo();
                    form_mus.Prepare_Form(_ac,pCariKod);
                };
                // Filled only by the worker thread and read by the adapter only after the UI post,
                // which runs after the loop has finished adding.
                List<DataListItem> tmpList = new List<DataListItem>();
                // The last two arguments make the dialog determinate and not cancelable, so the
                // user cannot close it. Only the Dismiss calls in the worker remove it.
                ProgressDialog progressDialog = ProgressDialog.Show(_ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
                new Thread(new ThreadStart(delegate {
                    try {
                        String Tmp = "", Tmp2 = "", Tmp3 = "";
                        TSorgu query = new TSorgu(_ac.baglanti);
                        // Rows are limited to this customer and the current company, and are
                        // returned oldest first by Tarih. Both values go through Al_SqlStr before
                        // they are placed inside the quotes.
                        string SorguStr = "SELECT * FROM TblCariHar " + 
                                      " WHERE CariKod = '" + Al_SqlStr(pCariKod) + "' " +
                                      "   AND SirketKod = '" + Al_SqlStr(_ac.baglanti.SirketKod) + "'";
                        SorguStr += " ORDER BY Tarih ASC";
                        query.Sorgu_Ac(SorguStr);
                        while (query.Kayit_Sonraki()) {
                            Tmp3 = query.Kayit_Deger("Tarih").ToString();
                            // Tarih is read as text of at least six characters laid out as
                            // two-digit year, month and day, and is rebuilt as day.month.20year.
                            // For example, digits ABCDEF become EF.CD.20AB. Shorter text makes
                            // Substring throw, which ends the whole load in the catch.
                            Tmp = Tmp3.Substring(4, 2) + "." + Tmp3.Substring(2, 2) + ".20" + Tmp3.Substring(0, 2);
                            
                            Tmp3 = query.Kayit_Deger("VTarih").ToString();
                            Tmp2 = Tmp3.Substring(4, 2) + "." + Tmp3.Substring(2, 2) + ".20" + Tmp3.Substring(0, 2);
                            DataListItem elm = new DataListItem();
                            // The DataListItem fields are used as generic slots. Ad holds the
                            // document date, AltCode the due date, FirmCode the document number,
                            // Img the transaction type name, Kod the debit and UstCode the credit.
                            elm.Ad = Tmp;
                            elm.AltCode = Tmp2;
                            elm.FirmCode = query.Kayit_Deger("BelgeNo").ToString();
                            elm.Img = query.Kayit_Deger("IslemTipAd").ToString();
                            elm.Kod = string.Format("{0:#,##0.00}", Convert.ToDouble(query.Kayit_Deger("Borc")));
                            elm.UstCode = string.Format("{0:#,##0.00}", Convert.ToDouble(query.Kayit_Deger("Alacak")));
                            tmpList.Add(elm);
                        }
                        query.Kapat();
                        query = null;
                        // The markers move forward as the worker passes each stage. A toast
                        // showing "10" or "12" places the failure after the query finished but
                        // before or during posting to the UI.
                        err = "10";
                        // The dialog is closed before the adapter is posted. The list therefore
                        // appears after the spinner has gone.
                        if (progressDialog != null) {
                            progressDialog.Dismiss();
                            progressDialog.Dispose();
                        }
                        err = "12";
                        // Binding the grid is posted to the UI thread because views may not be
                        // touched from this worker. tmpList is complete by the time the post runs.
                        _ac.baglanti.activity.RunOnUiThread(() => {
                            GridView lstCariHar = _ac.appActivity.FindViewById<GridView>(Resource.Id.lstCariHar);
                            RP_CariHarListAdapter listAdaptor = new RP_CariHarListAdapter(_ac.appActivity, tmpList, _ac.baglanti, _ac);
                            lstCariHar.Adapter = listAdaptor;
                        });
                        err = "13";
                    } catch (Exception e) {
                        if (progressDialog != null) {
                            progressDialog.Dismiss();
                            progressDialog.Dispose();
                        }
                        _ac.appActivity.RunOnUiThread(() => {
                            // OnContentChanged is raised before the toast is shown, both from
                            // within the UI thread post.
                            _ac.appActivity.OnContentChanged();
                            Toast.MakeText(_ac.appActivity, err + ":" + e.Message, ToastLength.Long).Show();
                        });
                    }
                })) {
                    // As a background thread, the worker does not keep the process alive if the
                    // app is shutting down.
                    IsBackground = true
                }.Start();
            } catch (Exception e) {
                // This catch covers only the work done on the calling thread: loading the layout,
                // wiring the button and starting the thread. Worker errors are handled by the
                // inner catch.
                TGenelFuncs.Goster_UyarMsg(e.Message, _ac.appActivity);
            }
        }
        
        /// <summary>
        /// Shows the stock movement lines for customer pCariKod. The flow matches
        /// Prepare_CariHar_Form: layout and button first, then a worker thread that reads the rows
        /// and posts an RP_StHarListAdapter onto lstStHar.
        /// </summary>
        public static void Prepare_StHar_Form(ActivityController _ac, string pCariKod)
        {
            try
            {
                string err = "1";
                _ac.appActivity.SetContentView(Resource.Layout.RP_StHar_Form);
                Button btnANA = (Button)_ac.appActivity.FindViewById<Button>(Resource.Id.RP_StHar_Form_btnANA);
                btnANA.Click += (object sender, EventArgs e) => {
                    Form_MusInfo form_mus = new Form_MusInfo();
                    form_mus.Prepare_Form(_ac,pCariKod);
                };
                List<DataListItem> tmpList = new List<DataListItem>();
                ProgressDialog progressDialog = ProgressDialog.Show(_ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
                new Thread(new ThreadStart(delegate {
                    try {
                        String Tmp = "", Tmp2 = "", Tmp3 = "";
                        TSorgu query = new TSorgu(_ac.baglanti);
                        // Besides customer and company, this query also filters on the branch
                        // code, which is concatenated as a bare number rather than a quoted
                        // string. Rows are ordered by FisNo, not by date.
                        string SorguStr = "SELECT Tarih,VTarih, StokKod, StokIsim,Miktar,Fiyat,NetTutar,BelgeNo FROM TblStokHar" +
                                      "   WHERE CariKod = '" + Al_SqlStr(pCariKod) + "'" +
                                      "   AND SirketKod = '" + Al_SqlStr(_ac.baglanti.SirketKod) + "'" +
                                      "   AND SubeKod = " + _ac.baglanti.SubeKod.ToString() + 
                                      " ORDER BY FisNo ";
                        query.Sorgu_Ac(SorguStr);
                        while (query.Kayit_Sonraki()) {
                            Tmp3 = query.Kayit_Deger("Tarih").ToString();
                            // Tarih and VTarih are rebuilt from six-character text exactly as in
                            // the account movement list, and shorter values throw.
                            Tmp = Tmp3.Substring(4, 2) + "." + Tmp3.Substring(2, 2) + ".20" + Tmp3.Substring(0, 2);
                            
                            Tmp3 = query.Kayit_Deger("VTarih").ToString();
                            Tmp2 = Tmp3.Substring(4, 2) + "." + Tmp3.Substring(2, 2) + ".20" + Tmp3.Substring(0, 2);
                            
                            DataListItem elm = new DataListItem();
                            // The slots hold: Ad the date, AltCode the second date, FirmCode the
                            // stock code, Img the stock name, Kod the document number, UstCode the
                            // quantity and Ek1 the price. Quantity and price use the grouped
                            // two-decimal format.
                            elm.Ad = Tmp;
                            elm.AltCode = Tmp2;
                            elm.FirmCode = query.Kayit_Deger("StokKod").ToString();
                            elm.Img = query.Kayit_Deger("StokIsim").ToString();
                            elm.Kod = query.Kayit_Deger("BelgeNo").ToString();
                            elm.UstCode = string.Format("{0:#,##0.00}", Convert.ToDouble(query.Kayit_Deger("Miktar")));
                            elm.Ek1 = string.Format("{0:#,##0.00}", Convert.ToDouble(query.Kayit_Deger("Fiyat")));
                            tmpList.Add(elm);
                        }
                        query.Kapat();
                        query = null;
                        err = "10";
                        if (progressDialog != null) {
                            progressDialog.Dismiss();
                            progressDialog.Dispose();
                        }
                        err = "12";
                        _ac.baglanti.activity.RunOnUiThread(() => {
                            GridView lstStHar = _ac.appActivity.FindViewById<GridView>(Resource.Id.lstStHar);
                            RP_StHarListAdapter listAdaptor = new RP_StHarListAdapter(_ac.appActivity, tmpList, _ac.baglanti, _ac);
                            lstStHar.Adapter = listAdaptor;
                        });
                        err = "13";
                    } catch (Exception e) {
                        if (progressDialog != null) {
                            progressDialog.Dismiss();
                            progressDialog.Dispose();
                        }
                        _ac.appActivity.RunOnUiThread(() => {
                            _ac.appActivity.OnContentChanged();
                            Toast.MakeText(_ac.appActivity, err + ":" + e.Message, ToastLength.Long).Show();
                        });
                    }
                })) {
                    IsBackground = true
                }.Start();
            } catch (Exception e) {
                TGenelFuncs.Goster_UyarMsg(e.Message, _ac.appActivity);
            }
        }

        /// <summary>
        /// Shows the open order lines for customer pCariKod. Unlike the two lists above, it runs
        /// the query on the calling thread with no progress dialog. Only the adapter assignment is
        /// posted to the UI thread.
        /// </summary>
        public static void Prepare_ASip_Form(ActivityController _ac, string pCariKod)
        {
            try
            {
                string err = "1";
                _ac.appActivity.SetContentView(Resource.Layout.RP_ASip_Form);
                // The grid is looked up by the id lstStHar inside the RP_ASip_Form layout, and the
                // posted lambda assigns its adapter through this captured reference.
                GridView lstMus = (GridView)_ac.appActivity.FindViewById<GridView>(Resource.Id.lstStHar);
                Button btnANA = (Button)_ac.appActivity.FindViewById<Button>(Resource.Id.RP_ASip_Form_btnANA);
                btnANA.Click += (object sender, EventArgs e) => {
                    Form_MusInfo form_mus = new Form_MusInfo();
                    form_mus.Prepare_Form(_ac,pCariKod);
                };
                List<DataListItem> tmpList = new List<DataListItem>();
                try {
                    TSorgu query = new TSorgu(_ac.baglanti);
                    // The selection is limited to this customer, the current company and the
                    // branch code. There is no ORDER BY, so the row order is whatever the database
                    // returns.
                    string SorguStr = "SELECT StokKod, StokIsim,Miktar,Kalan,FisNo,Tarih FROM TblAcikSiparis" +
                                  " WHERE CariKod = '" + Al_SqlStr(pCariKod) + "'" +
                                  "   AND SirketKod = '" + Al_SqlStr(_ac.baglanti.SirketKod) + "'" +
                                  "   AND SubeKod = " + _ac.baglanti.SubeKod.ToString();
                    query.Sorgu_Ac(SorguStr);
                    while (query.Kayit_Sonraki()) {
                        DataListItem elm = new DataListItem();
                        // The slots hold: Ad the stock code, AltCode the stock name, FirmCode the
                        // ordered quantity, Img the remaining quantity, Kod the document number
                        // and UstCode the date text as stored. The date is not reformatted.
                        elm.Ad = query.Kayit_Deger("StokKod").ToString();
                        elm.AltCode = query.Kayit_Deger("StokIsim").ToString();
                        elm.FirmCode = string.Format("{0:#,##0.00}", Convert.ToDouble(query.Kayit_Deger("Miktar")));
                        elm.Img = string.Format("{0:#,##0.00}", Convert.ToDouble(query.Kayit_Deger("Kalan")));
                        elm.Kod = Convert.ToString(query.Kayit_Deger("FisNo"));
                        elm.UstCode = Convert.ToString(query.Kayit_Deger("Tarih"));
                        tmpList.Add(elm);
                    }
                    query.Kapat();
                    query = null;
                    err = "10";
                    err = "12";
                    _ac.baglanti.activity.RunOnUiThread(() => {
                        RP_ASipListAdapter listAdaptor = new RP_ASipListAdapter(_ac.appActivity, tmpList, _ac.baglanti, _ac);
                        lstMus.Adapter = listAdaptor;
                    });
                    err = "13";
                } catch (Exception eX) {
                    _ac.appActivity.RunOnUiThread(() => {
                        _ac.appActivity.OnContentChanged();
                        Toast.MakeText(_ac.appActivity, err + ":" + eX.Message, ToastLength.Long).Show();
                    });
                }
            } catch (Exception e) {
                TGenelFuncs.Goster_UyarMsg(e.Message, _ac.appActivity);
            }
        }
        
        /// <summary>
        /// Loads a TBelge of type btAracYuk with AracDepo_Yukle and prints it through
        /// TFaturaDizaynTool.Yazdir_Fatura(false). It writes nothing to lstRapor. Unlike the other
        /// builders, it shows failures itself through Goster_HataMsg and does not rethrow.
        /// </summary>
        private void Hazirla_AracDepo()
        {
            TFaturaDizaynTool tw = null;
            TBelge belge = new TBelge(baglanti, TFisBelgeTip.btAracYuk, TFisBelgeTur.btSatis, TFisBelgeCins.bcNormal);
            try
            {
                belge.AracDepo_Yukle();
                // The type is set again after loading. TFaturaDizaynTool therefore receives a
                // document of type btAracYuk, whatever AracDepo_Yukle left in that field.
                belge.FisBelgeTip = TFisBelgeTip.btAracYuk;
                tw = new TFaturaDizaynTool(baglanti, belge);
                tw.Yazdir_Fatura(false);
            }
            catch (Exception e)
            {
                TGenelFuncs.Goster_HataMsg(e.Message, "TBelge", baglanti);
            }
            // Disposal runs after the try/catch, so it happens on success and after a handled
            // failure alike. tw is still null if the failure came before the tool was built.
            if (tw != null)
            {
                tw.Dispose();
            }
            if (belge != null)
            { 
                belge.Dispose(); 
            }
            belge = null;
            tw = null;
        }
        
        /// <summary>
        /// Builds a per-stock report comparing the loaded quantity, the counted quantity and the
        /// difference. It takes every stock row of the company and matches it against the lists
        /// from Al_DepoListe and Al_AracYukListe. Only stocks whose loaded quantity is above zero
        /// produce a line.
        /// </summary>
        private void Hazirla_AracSayimFarki()
        {
            try
            {
                TSorgu query = new TSorgu(baglanti);
                // Both lists are read once, before the loop. They are searched linearly for each
                // stock row, so the work grows with the stock count times the list sizes.
                ArrayList lstDepo = TGenelFuncs.Al_DepoListe(baglanti);
                ArrayList lstAracYuk = TGenelFuncs.Al_AracYukListe(baglanti);
                // The LEFT JOINs keep every stock of the company, even one with no count or no
                // depot row. A missing SAYIMM is handled below by falling back to zero.
                String SorguStr = "SELECT ST.StokKod,ST.StokIsim, DP.AracMiktar AS DEPOM, SY.Miktar AS SAYIMM " +
                                  " FROM TblStok ST " +
                                  "  LEFT JOIN OutSayim SY ON (SY.StokKod = ST.StokKod AND SY.SirketKod=ST.SirketKod) " +
                                  "  LEFT JOIN TblAracDepo DP ON (DP.StokKod = ST.StokKod AND DP.SirketKod = ST.SirketKod) " +
                                  " WHERE ST.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'";
                query.Sorgu_Ac(SorguStr);
                String[] result_Str;
                TDepo elm, elm2;
                double FarkMiktar = 0, SayimMiktar = 0, YukluMiktar = 0;

                lstRapor.Clear();
                lstRapor.Add("                        A R A Ç    S A Y I M    F A R K I                      ");
                lstRapor.Add(DateTime.Now.ToString() + "  Plasiyer Kod : " + baglanti.Parametre.PlasKod);
                lstRapor.Add("STOK KODU       STOK ADI                    A.MIK.   SAY.M.   S.MIK.   FARK    ");
                lstRapor.Add("--------------- --------------------------- -------- -------- -------- --------");
                while (query.Kayit_Sonraki()) {
                    // A fresh 79-cell row and zeroed quantities for each stock, so values from the
                    // previous stock cannot carry over.
                    result_Str = Doldur_Str(79);
                    FarkMiktar = 0;
                    YukluMiktar = 0;
                    // The first non-null TDepo with the same StokKod is used and the loop breaks
                    // there. Its loaded quantity comes from the first matching entry in
                    // lstAracYuk, or stays 0 if none matches.
                    for (int i = 0; i < lstDepo.Count; i++) {
                        elm = (TDepo)lstDepo[i];

                        if (elm != null && elm.StokKod == query.Kayit_Deger("StokKod").ToString()) {

                            for (int j = 0; j < lstAracYuk.Count; j++) {
                                elm2 = (TDepo)lstAracYuk[j];
                                if (elm2 != null && elm.StokKod == elm2.StokKod)
                                {
                                    YukluMiktar = elm2.Miktar;
                                    break;
                                }
                            }

                            // The difference is the loaded quantity minus the depot quantity. For
                            // example, loaded 10 and depot 7 give a difference of 3.
                            FarkMiktar = YukluMiktar - elm.Miktar;
                            break;
                        }
                    }
                    // Stocks with no depot match, no load match, or a loaded quantity of 0 or less
                    // are left out of the report.
                    if (YukluMiktar > 0) {
                        try {
                            // If the counted value cannot be converted to a number, counted
                            // becomes 0 for this line rather than aborting the report.
                            SayimMiktar = Convert.ToDouble(query.Kayit_Deger("SAYIMM"));
                        } catch {
                            SayimMiktar = 0;
                        }
                        result_Str = Ekle_Str(result_Str, query.Kayit_Deger("StokKod").ToString(), 0, 15, false);
                        result_Str = Ekle_Str(result_Str, query.Kayit_Deger("StokIsim").ToString(), 15, 31, false);
                        // Quantities use three decimals with no grouping and are right-aligned in
                        // 8 cells at 45, 54 and 63. A longer value keeps only its last 8
                        // characters.
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", YukluMiktar), 45, 8, true);
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", SayimMiktar), 54, 8, true);
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", FarkMiktar), 63, 8, true);
                        // The last column is loaded minus difference minus counted, which works
                        // out to depot minus counted. With loaded 10, depot 7 and counted 6, the
                        // difference is 3 and this column is 10-3-6=1.
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", (YukluMiktar - FarkMiktar - SayimMiktar)), 71, 8, true);
                        SorguStr = "";
                        // Concatenates the one-character cells into the printed line. SorguStr is
                        // reused as a buffer here once the query text has been sent.
                        for (int j = 0; j < result_Str.Length; j++) {
                            SorguStr += result_Str[j];
                        }
                        lstRapor.Add(SorguStr);
                    }
                }
                lstDepo.Clear();
                lstAracYuk.Clear();
                lstDepo = null;
                lstAracYuk = null;
                query.Kapat();
                query.Dispose();
                query = null;
            }
            catch (Exception ex)
            {
                // Rethrows with only the message. Prepare_Custom_Form's catch then shows that
                // message after its step marker.
                throw new Exception(ex.Message);
            }
        }
                
        /// <summary>
        /// Lists the company's collections not linked to a document, then the company's documents
        /// with OdemeTip K, one line each. It ends with one summary line per payment kind that
        /// occurred. Lines are 110 cells wide.
        /// </summary>
        private void Hazirla_TahsilatOzetleri()
        {
            try
            {
                TSorgu query = new TSorgu(baglanti);
                // IsBelge = 0 selects collections not tied to a document. The join brings in the
                // customer title for the customer column.
                String SorguStr = " SELECT O.*, C.Unvan FROM OutTahsilat O " +
                                  " LEFT JOIN TblCari C ON (C.CariKod = O.CariKod AND C.SirketKod = O.SirketKod)" +
                                  " WHERE O.IsBelge = 0" +
                                  " AND O.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'";
                string odemeTip = "";
                query.Sorgu_Ac(SorguStr);
                String[] result_Str;
                double Nakit_Tutar = 0, KrediKarti_Tutar = 0, Cek_Tutar = 0, Senet_Tutar = 0;
                int Nakit_ToplamAdet = 0, KrediKarti_ToplamAdet = 0, Cek_ToplamAdet = 0, Senet_ToplamAdet = 0;

                lstRapor.Clear();
                lstRapor.Add("T A H S I L A T     O Z E T L E R I    R A P O R U                                                             ");
                lstRapor.Add(DateTime.Now.ToString() + "  Plasiyer Kod : " + baglanti.Parametre.PlasKod);
                lstRapor.Add("ÖDEME TİP   TARİH       V.TARİH     MÜŞTERİ                                TUTAR       ");
                lstRapor.Add("----------- ----------- ----------- ---------------------------- ---------------       ");
                while (query.Kayit_Sonraki()) {
                    result_Str = Doldur_Str(110);
                    // Tip N, K, C and S each add their Tutar to their own total and count, and set
                    // the label. A Tip outside these four changes no total and keeps the previous
                    // row's label, or the empty label on the first row, while its line is still
                    // printed.
                    if (query.Kayit_Deger("Tip").ToString() == "N") {
                        odemeTip = "NAKIT";
                        Nakit_Tutar += Convert.ToDouble(query.Kayit_Deger("Tutar"));
                        Nakit_ToplamAdet++;
                    }
                    else if (query.Kayit_Deger("Tip").ToString() == "K") {
                        odemeTip = "K.KART";
                        KrediKarti_Tutar += Convert.ToDouble(query.Kayit_Deger("Tutar"));
                        KrediKarti_ToplamAdet++;
                    }
                    else if (query.Kayit_Deger("Tip").ToString() == "C") {
                        odemeTip = "CEK";
                        Cek_Tutar += Convert.ToDouble(query.Kayit_Deger("Tutar"));
                        Cek_ToplamAdet++;
                    }
                    else if (query.Kayit_Deger("Tip").ToString() == "S") {
                        odemeTip = "SENET";
                        Senet_Tutar += Convert.ToDouble(query.Kayit_Deger("Tutar"));
                        Senet_ToplamAdet++;
                    }
                    result_Str = Ekle_Str(result_Str, odemeTip, 0, 11, false);
                    // Tarih and VTarih are printed as day.month.four-digit year. A value
                    // Convert.ToDateTime cannot parse throws and ends the report.
                    result_Str = Ekle_Str(result_Str, string.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(query.Kayit_Deger("Tarih"))), 12, 13, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(query.Kayit_Deger("VTarih"))), 24, 13, false);
                    result_Str = Ekle_Str(result_Str, query.Kayit_Deger("Unvan").ToString(), 36, 28, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Convert.ToDouble(query.Kayit_Deger("Tutar"))), 64, 16, true);
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++)
                    {
                        SorguStr += result_Str[i];
                    }
                    lstRapor.Add(SorguStr);
                }
                query.Kapat();

                // The second pass reads the company's documents with OdemeTip K from OutBelge. It
                // is aliased CUnvan so the column name differs from any Unvan column selected by
                // O.*.
                SorguStr = " SELECT O.*, C.Unvan AS CUnvan FROM OutBelge O " +
                                  " LEFT JOIN TblCari C ON (C.CariKod = O.CariKod AND C.SirketKod = O.SirketKod)" +
                                  " WHERE O.OdemeTip = 'K'" +
                                  "   AND O.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'";
                query.Sorgu_Ac(SorguStr);
                while (query.Kayit_Sonraki()) {
                    result_Str = Doldur_Str(110);
                    // Each of these documents is printed as NAKIT, and its GenelToplam is added to
                    // the cash total and count. The summary below therefore mixes both sources
                    // under NAKIT.
                    odemeTip = "NAKIT";
                    Nakit_Tutar += Convert.ToDouble(query.Kayit_Deger("GenelToplam"));
                    Nakit_ToplamAdet++;
                    result_Str = Ekle_Str(result_Str, odemeTip, 0, 11, false);
                    // BTarih fills both date columns, so a document line shows the same date
                    // twice.
                    result_Str = Ekle_Str(result_Str, string.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(query.Kayit_Deger("BTarih"))), 12, 13, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(query.Kayit_Deger("BTarih"))), 24, 13, false);
                    result_Str = Ekle_Str(result_Str, query.Kayit_Deger("CUnvan").ToString(), 36, 28, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Convert.ToDouble(query.Kayit_Deger("GenelToplam"))), 64, 16, true);
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++)
                    {
                        SorguStr += result_Str[i];
                    }
                    lstRapor.Add(SorguStr);
                }
                query.Kapat();

                lstRapor.Add("-------------------------------------------------------------------------------- ");
                // A summary line appears only for a kind with a nonzero count. For example, three
                // cash rows of 1,000.00 and 250.50 worth give NAKIT, x, 3 and 1,250.50
                // right-aligned in cells 20 to 34. A count wider than 5 digits is cut to its first
                // 5.
                if (Nakit_ToplamAdet != 0) {
                    result_Str = Doldur_Str(110);
                    result_Str = Ekle_Str(result_Str, "NAKIT", 0, 11, false);
                    result_Str = Ekle_Str(result_Str, "x", 12, 2, false);
                    result_Str = Ekle_Str(result_Str, Nakit_ToplamAdet.ToString(), 14, 5, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Nakit_Tutar), 20, 15, true);
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++)
                    {
                        SorguStr += result_Str[i];
                    }
                    lstRapor.Add(SorguStr);
                }
                if (KrediKarti_ToplamAdet != 0) {
                    result_Str = Doldur_Str(110);
                    result_Str = Ekle_Str(result_Str, "K.KART", 0, 11, false);
                    result_Str = Ekle_Str(result_Str, "x", 12, 2, false);
                    result_Str = Ekle_Str(result_Str, KrediKarti_ToplamAdet.ToString(), 14, 5, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", KrediKarti_Tutar), 20, 15, true);
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++)
                    {
                        SorguStr += result_Str[i];
                    }
                    lstRapor.Add(SorguStr);
                }
                if (Cek_ToplamAdet != 0) {
                    result_Str = Doldur_Str(110);
                    result_Str = Ekle_Str(result_Str, "CEK", 0, 11, false);
                    result_Str = Ekle_Str(result_Str, "x", 12, 2, false);
                    result_Str = Ekle_Str(result_Str, Cek_ToplamAdet.ToString(), 14, 5, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Cek_Tutar), 20, 15, true);
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++)
                    {
                        SorguStr += result_Str[i];
                    }
                    lstRapor.Add(SorguStr);
                }
                if (Senet_ToplamAdet != 0) {
                    result_Str = Doldur_Str(110);
                    result_Str = Ekle_Str(result_Str, "SENET", 0, 11, false);
                    result_Str = Ekle_Str(result_Str, "x", 12, 2, false);
                    result_Str = Ekle_Str(result_Str, Senet_ToplamAdet.ToString(), 14, 5, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Senet_Tutar), 20, 15, true);
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++)
                    {
                        SorguStr += result_Str[i];
                    }
                    lstRapor.Add(SorguStr);
                }
                // The query is disposed after both passes have been closed. An exception before
                // this point skips the Dispose, because the rethrowing catch does not release it.
                if (query != null)
                { 
                    query.Dispose(); 
                }
                query = null;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        
        private void Hazirla_AlisKalemleri()
        {
            try
            {
                TSorgu query = new TSorgu(baglanti);
                String[] result_Str;
                ArrayList lstDepo = new ArrayList();
                // BazMiktar is aliased GIDEN, and that alias is what gets summed. The LEFT JOIN
                // leaves the name and unit empty when the stock record is missing.
                String SorguStr = " SELECT B.StokKod, ST.StokIsim,B.BazMiktar AS GIDEN, B.Miktar2, " +
                                  "        ST.BirimEtk_1 " +
                                  " FROM OutBelgeDetay B " +
                                  " LEFT JOIN TblStok ST ON (ST.StokKod = B.StokKod AND ST.SirketKod = B.SirketKod)" +
                                  " WHERE B.BelgeTip IN ('I','F') " +
                                  "   AND B.BelgeTur = '1'  " +
                                  "   AND B.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'";
                query.Sorgu_Ac(SorguStr);
                lstRapor.Clear();
                lstRapor.Add("                  A L I S    K A L E M L E R I    R A P O R U                 ");
                lstRapor.Add(DateTime.Now.ToString() + "  Plasiyer Kod : " + baglanti.Parametre.PlasKod);
                lstRapor.Add("STOK KOD       STOK ADI                          MIKTAR     BIRIM             ");
                lstRapor.Add("-------------- --------------------------------- --------   -----             ");
                TDepo elm2 = null;
                bool found;
                while (query.Kayit_Sonraki()) {
                    found = false;
                    // Linear search over the groups collected so far. A repeat stock code adds its
                    // quantity to the existing entry and stops at the first match.
                    for (int i = 0; i < lstDepo.Count; i++)
                    {
                        elm2 = (TDepo)lstDepo[i];
                        if (elm2.StokKod == query.Kayit_Deger("StokKod").ToString())
                        {
                            elm2.Miktar = elm2.Miktar + Convert.ToDouble(query.Kayit_Deger("GIDEN"));
                            found = true;
                            break;
                        }
                    }
                    if (!found) {
                        elm2 = new TDepo(baglanti);
                        elm2.StokKod = query.Kayit_Deger("StokKod").ToString();
                        elm2.stokAd = query.Kayit_Deger("StokIsim").ToString();
                        elm2.Miktar = Convert.ToDouble(query.Kayit_Deger("GIDEN"));
                        // The unit is read from the BirimEtk_1 column.
                        elm2.birim = query.Kayit_Deger("BirimEtk_1").ToString();
                        lstDepo.Add(elm2);
                    }
                }
                query.Kapat();
                query.Dispose();
                query = null;
                // The groups are written out only after the query is closed, so every line shows
                // the final summed quantity.
                for (int i = 0; i < lstDepo.Count; i++) {
                    result_Str = Doldur_Str(79);
                    elm2 = (TDepo)lstDepo[i];
                    result_Str = Ekle_Str(result_Str, elm2.StokKod, 0, 15, false);
                    result_Str = Ekle_Str(result_Str, elm2.stokAd, 15, 35, false);
                    // Quantity is right-aligned in 8 cells at column 50 with three decimals. For
                    // example, 12.5 prints as 12.500.
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", elm2.Miktar), 50, 8, true);
                    // The unit is right-aligned in just 3 cells at column 61, so a longer unit
                    // keeps only its last three characters.
                    result_Str = Ekle_Str(result_Str, elm2.birim, 61, 3, true);
                    SorguStr = "";
                    for (int j = 0; j < result_Str.Length; j++) {
                        SorguStr += result_Str[j];
                    }
                    lstRapor.Add(SorguStr);
                }
                lstDepo.Clear();
                lstDepo = null;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        
        /// <summary>
        /// Same totals as Hazirla_AlisKalemleri, but grouped per customer. Each customer gets a
        /// header line followed by its stock lines. The query orders by customer code so each
        /// customer's rows arrive together.
        /// </summary>
        private void Hazirla_AlisKalemleriMusteri()
        {
            try
            {
                TSorgu query = new TSorgu(baglanti);
                String[] result_Str;
                ArrayList lstDepo = new ArrayList();
                String SorguStr = " SELECT CA.CariKod,CA.Unvan,B.StokKod, ST.StokIsim,B.BazMiktar AS GIDEN, B.Miktar2, " +
                                  "   ST.BirimEtk_1 " +
                                  " FROM OutBelgeDetay B " +
                                  " LEFT JOIN TblStok ST ON (ST.StokKod = B.StokKod AND ST.SirketKod = B.SirketKod)" +
                                  " LEFT JOIN TblCari CA ON (CA.CariKod = B.CariKod AND CA.SirketKod = B.SirketKod)" +
                                  " WHERE B.BelgeTip IN ('I','F') " +
                                  "   AND B.BelgeTur = '1'  " +
                                  "   AND B.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                  " ORDER BY B.CariKod ";
                query.Sorgu_Ac(SorguStr);
                lstRapor.Clear();
                lstRapor.Add("                  A L I S    K A L E M L E R I    R A P O R U                 ");
                lstRapor.Add(DateTime.Now.ToString() + "  Plasiyer Kod : " + baglanti.Parametre.PlasKod);
                lstRapor.Add("STOK KOD       STOK ADI                          MIKTAR     BIRIM             ");
                lstRapor.Add("-------------- --------------------------------- --------   -----             ");
                string lastCari = "";
                TDepo elm2 = null;
                bool found;
                while (query.Kayit_Sonraki()) {
                    // A new customer code starts a header entry. Because lastCari starts as the
                    // empty string, a customer whose code is empty gets no header line of its own.
                    if (lastCari != query.Kayit_Deger("CariKod").ToString()) {
                        elm2 = new TDepo(baglanti);
                        elm2.StokKod = "";
                        elm2.stokAd = "";
                        elm2.Miktar = 0;
                        // The unit "@" marks the entry as a customer header for the printing loop.
                        // StokKod and quantity are empty and zero, and the title is kept in Unvan.
                        elm2.birim = "@";
                        elm2.CariKod = query.Kayit_Deger("CariKod").ToString();
                        elm2.Unvan = query.Kayit_Deger("Unvan").ToString();
                        lstDepo.Add(elm2);
                        lastCari = query.Kayit_Deger("CariKod").ToString();
                    }

                    found = false;
                    for (int i = 0; i < lstDepo.Count; i++)
                    {
                        elm2 = (TDepo)lstDepo[i];
                        // A stock groups only with entries of the same customer code. The scan
                        // covers the whole list, but the match also requires equal CariKod, so
                        // quantities never merge across customers.
                        if (elm2.CariKod == query.Kayit_Deger("CariKod").ToString() && elm2.StokKod == query.Kayit_Deger("StokKod").ToString())
                        {
                            elm2.Miktar = elm2.Miktar + Convert.ToDouble(query.Kayit_Deger("GIDEN"));
                            found = true;
                            break;
                        }
                    }
                    if (!found) {
                        elm2 = new TDepo(baglanti);
                        elm2.StokKod = query.Kayit_Deger("StokKod").ToString();
                        elm2.stokAd = query.Kayit_Deger("StokIsim").ToString();
                        elm2.Miktar = Convert.ToDouble(query.Kayit_Deger("GIDEN"));
                        elm2.birim = query.Kayit_Deger("BirimEtk_1").ToString();
                        elm2.CariKod = query.Kayit_Deger("CariKod").ToString();
                        lstDepo.Add(elm2);
                    }
                }
                query.Kapat();
                query.Dispose();
                query = null;
                for (int i = 0; i < lstDepo.Count; i++) {
                    result_Str = Doldur_Str(79);
                    elm2 = (TDepo)lstDepo[i];
                    // Header entries print as [code]-title across all 79 cells. The other entries
                    // print as stock lines.
                    if (elm2.birim == "@")
                    {
                        result_Str = Ekle_Str(result_Str, "[" + elm2.CariKod + "]-" + elm2.Unvan, 0, 79, false);
                    }
                    else
                    {
                        // Three leading spaces indent stock lines under their customer, leaving 12
                        // of the 15 cells for the code itself.
                        result_Str = Ekle_Str(result_Str, "   " + elm2.StokKod, 0, 15, false);
                        result_Str = Ekle_Str(result_Str, elm2.stokAd, 15, 35, false);
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", elm2.Miktar), 50, 8, true);
                        result_Str = Ekle_Str(result_Str, elm2.birim, 61, 3, true);
                    }
                    SorguStr = "";
                    for (int j = 0; j < result_Str.Length; j++) {
                        SorguStr += result_Str[j];
                    }
                    lstRapor.Add(SorguStr);
                }
                lstDepo.Clear();
                lstDepo = null;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        
        /// <summary>
        /// Totals order line quantities of type S for the company, grouped by stock code and unit.
        /// It prints a quantity total and then a separate sum of the order documents' GenelToplam.
        /// </summary>
        private void Hazirla_SiparisKalemleri()
        {
            try
            {
                double genelToplam = 0;
                TSorgu query = new TSorgu(baglanti);
                String[] result_Str;
                ArrayList lstDepo = new ArrayList();
                String SorguStr = " SELECT B.StokKod, ST.StokIsim, B.Miktar, B.Miktar2,B.Birim " +
                                  " FROM OutBelgeDetay B " +
                                  " LEFT JOIN TblStok ST ON (ST.StokKod = B.StokKod AND ST.SirketKod = B.SirketKod)" +
                                  " WHERE B.BelgeTip = 'S' " +
                                  "   AND B.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'";
                query.Sorgu_Ac(SorguStr);
                lstRapor.Clear();
                lstRapor.Add("             S İ P A R İ Ş    K A L E M L E R İ    R A P O R U                ");
                lstRapor.Add(DateTime.Now.ToString() + "  Plasiyer Kod : " + baglanti.Parametre.PlasKod);
                lstRapor.Add("STOK KOD       STOK ADI                          MIKTAR                       ");
                lstRapor.Add("-------------- --------------------------------- -------                      ");
                TDepo elm2 = null;
                bool found;
                TStok tmpStk;
                while (query.Kayit_Sonraki()) {

                    tmpStk = new TStok(baglanti);
                    tmpStk.Kayit_Ac(query.Kayit_Deger("StokKod").ToString());

                    found = false;
                    for (int i = 0; i < lstDepo.Count; i++)
                    {
                        elm2 = (TDepo)lstDepo[i];
                        // The group key includes the unit. The same stock ordered in two units
                        // therefore gives two lines.
                        if (elm2.StokKod == query.Kayit_Deger("StokKod").ToString() && elm2.birim == query.Kayit_Deger("Birim").ToString())
                        {
                            elm2.Miktar = elm2.Miktar + Convert.ToDouble(query.Kayit_Deger("Miktar"));
                            found = true;
                            break;
                        }
                    }
                    
                    if (!found) {
                        elm2 = new TDepo(baglanti);
                        elm2.StokKod = query.Kayit_Deger("StokKod").ToString();
                        elm2.stokAd = query.Kayit_Deger("StokIsim").ToString();
                        elm2.birim = query.Kayit_Deger("Birim").ToString();
                        elm2.Miktar = Convert.ToDouble(query.Kayit_Deger("Miktar"));
                        lstDepo.Add(elm2);
                    }
                }
                query.Kapat();
                for (int i = 0; i < lstDepo.Count; i++) {
                    result_Str = Doldur_Str(79);
                    elm2 = (TDepo)lstDepo[i];
                    result_Str = Ekle_Str(result_Str, elm2.StokKod, 0, 15, false);
                    result_Str = Ekle_Str(result_Str, elm2.stokAd, 16, 35, false);
                    // Quantity and unit are joined and left-aligned in 12 cells at column 52.
                    // "###0.###" drops trailing zeros, so 2.5 with unit KG prints 2.5KG and 3
                    // prints 3.
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.###}", elm2.Miktar) + elm2.birim, 52, 12, false);
                    // The grand quantity adds every group's quantity, whatever its unit.
                    genelToplam += elm2.Miktar;
                    SorguStr = "";
                    for (int j = 0; j < result_Str.Length; j++) {
                        SorguStr += result_Str[j];
                    }
                    lstRapor.Add(SorguStr);
                }
                lstDepo.Clear();
                lstDepo = null;
                lstRapor.Add("-------------- --------------------------------- -------                      ");
                result_Str = Doldur_Str(79);
                // The return value is not needed, because Ekle_Str writes into result_Str itself.
                Ekle_Str(result_Str, string.Format("{0:###0.###}", genelToplam), 52, 12, false);
                SorguStr = "";
                for (int j = 0; j < result_Str.Length; j++) { SorguStr += result_Str[j]; }
                lstRapor.Add(SorguStr);
                //SİPARİŞ TOPLAMI:
                genelToplam = 0;
                // Only order documents of the current company are summed.
                query.Sp_Hazirla("SELECT GenelToplam FROM OutBelge WHERE BelgeTip='S' " +
                                 "   AND SirketKod = ?");
                // The company code is bound to the ? placeholder as a string parameter of size 15,
                // rather than being spliced in through Al_SqlStr. The same TSorgu object is reused
                // here after the Kapat above.
                query.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, baglanti.SirketKod);
                query.Sp_Ac();
                while (query.Kayit_Sonraki())
                {
                    genelToplam += Convert.ToDouble(query.Kayit_Deger("GenelToplam"));
                }
                query.Kapat();
                query = null;
                result_Str = Doldur_Str(79);
                // The label spans cells 16 to 50, and the document total is written at 52, as in
                // the quantity total line.
                result_Str = Ekle_Str(result_Str, "SİPARİŞ TOPLAMI:", 16, 35, false);
                Ekle_Str(result_Str, string.Format("{0:###0.###}", genelToplam), 52, 12, false);
                SorguStr = "";
                for (int j = 0; j < result_Str.Length; j++)
                {
                    SorguStr += result_Str[j];
                }
                lstRapor.Add(SorguStr);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        
        private void Hazirla_SatisKalemleri()
        {
            try
            {
                TSorgu query = new TSorgu(baglanti);
                String[] result_Str;
                ArrayList lstDepo = new ArrayList();
                String SorguStr = " SELECT B.StokKod, ST.StokIsim, B.Miktar, B.Miktar2 " +
                                  " FROM OutBelgeDetay B " +
                                  " LEFT JOIN TblStok ST ON (ST.StokKod = B.StokKod AND ST.SirketKod=B.SirketKod)" +
                                  " WHERE B.BelgeTip IN ('I','F')  " +
                                  "   AND B.BelgeTur = '2'  " +
                                  "   AND B.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'";
                query.Sorgu_Ac(SorguStr);
                lstRapor.Clear();
                lstRapor.Add("             S A T I S    K A L E M L E R İ    R A P O R U                    ");
                lstRapor.Add(DateTime.Now.ToString() + "  Plasiyer Kod : " + baglanti.Parametre.PlasKod);
                lstRapor.Add("STOK KOD       STOK ADI                          MIKTAR                       ");
                lstRapor.Add("-------------- --------------------------------- -------                      ");
                TDepo elm2 = null;
                bool found;
                while (query.Kayit_Sonraki()) {
                    found = false;
                    for (int i = 0; i < lstDepo.Count; i++)
                    {
                        elm2 = (TDepo)lstDepo[i];
                        // Grouping here ignores the unit. Quantities of one stock entered in
                        // different units are added together.
                        if (elm2.StokKod == query.Kayit_Deger("StokKod").ToString())
                        {
                            elm2.Miktar = elm2.Miktar + Convert.ToDouble(query.Kayit_Deger("Miktar"));
                            found = true;
                            break;
                        }
                    }
                    if (!found) {
                        elm2 = new TDepo(baglanti);
                        elm2.StokKod = query.Kayit_Deger("StokKod").ToString();
                        elm2.stokAd = query.Kayit_Deger("StokIsim").ToString();
                        elm2.Miktar = Convert.ToDouble(query.Kayit_Deger("Miktar"));
                        lstDepo.Add(elm2);
                    }
                }
                query.Kapat();
                double genelToplam = 0;
                for (int i = 0; i < lstDepo.Count; i++) {
                    result_Str = Doldur_Str(79);
                    elm2 = (TDepo)lstDepo[i];
                    result_Str = Ekle_Str(result_Str, elm2.StokKod, 0, 15, false);
                    result_Str = Ekle_Str(result_Str, elm2.stokAd, 16, 35, false);
                    // Quantity is left-aligned in 12 cells at 52 with up to three decimals. For
                    // example, 4.250 prints as 4.25.
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.###}", elm2.Miktar), 52, 12, false);
                    genelToplam += elm2.Miktar;
                    SorguStr = "";
                    for (int j = 0; j < result_Str.Length; j++) {
                        SorguStr += result_Str[j];
                    }
                    lstRapor.Add(SorguStr);
                }
                lstRapor.Add("-------------- --------------------------------- -------                      ");
                result_Str = Doldur_Str(79);
                Ekle_Str(result_Str, string.Format("{0:###0.###}", genelToplam), 52, 12, false);
                SorguStr = "";
                for (int j = 0; j < result_Str.Length; j++) { SorguStr += result_Str[j]; }
                lstRapor.Add(SorguStr);
                
                genelToplam = 0;
                // This total covers the current company only.
                query.Sp_Hazirla("SELECT GenelToplam FROM OutBelge WHERE BelgeTip IN ('I','F') " +
                                 "   AND BelgeTur = '2' " +
                                 "   AND SirketKod = ?");
                // The company code is bound as a parameter, as in the order report. The total
                // covers the same document types and kind as the line query above.
                query.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, baglanti.SirketKod);
                query.Sp_Ac();
                while (query.Kayit_Sonraki())
                {
                    genelToplam += Convert.ToDouble(query.Kayit_Deger("GenelToplam"));
                }
                query.Kapat();
                query = null;
                result_Str = Doldur_Str(79);
                // The label takes cells 16 to 50, and the GenelToplam sum follows at 52 through
                // the in-place write.
                result_Str = Ekle_Str(result_Str, "SATIS TOPLAMI:", 16, 35, false);
                Ekle_Str(result_Str, string.Format("{0:###0.###}", genelToplam), 52, 12, false);
                SorguStr = "";
                for (int j = 0; j < result_Str.Length; j++)
                {
                    SorguStr += result_Str[j];
                }
                lstRapor.Add(SorguStr);
                lstDepo.Clear();
                lstDepo = null;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        
        /// <summary>
        /// Per-customer version of Hazirla_SatisKalemleri. Rows are ordered by customer code, a
        /// header entry marked with unit "@" starts each customer, and stock quantities are summed
        /// within that customer.
        /// </summary>
        private void Hazirla_SatisKalemleriMusteri()
        {
            try
            {
                String lastCari = "";
                TSorgu query = new TSorgu(baglanti);
                String[] result_Str;
                ArrayList lstDepo = new ArrayList();
                String SorguStr = " SELECT CA.CariKod,CA.Unvan,B.StokKod, ST.StokIsim, B.Miktar, B.Miktar2 " +
                                  " FROM OutBelgeDetay B " +
                                  " LEFT JOIN TblStok ST ON (ST.StokKod = B.StokKod AND ST.SirketKod = B.SirketKod)" +
                                  " LEFT JOIN TblCari CA ON (CA.CariKod = B.CariKod AND CA.SirketKod = B.SirketKod)" +
                                  " WHERE B.BelgeTip IN ('I', 'F') " +
                                  "   AND B.BelgeTur = '2'  " +
                                  "   AND B.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                  " ORDER BY B.CariKod ";
                query.Sorgu_Ac(SorguStr);
                lstRapor.Clear();
                lstRapor.Add("             S A T I S    K A L E M L E R İ    R A P O R U                    ");
                lstRapor.Add(DateTime.Now.ToString() + "  Plasiyer Kod : " + baglanti.Parametre.PlasKod);
                lstRapor.Add("STOK KOD       STOK ADI                          MIKTAR                       ");
                lstRapor.Add("-------------- --------------------------------- -------                      ");
                TDepo elm2 = null;
                bool found;
                while (query.Kayit_Sonraki()) {
                    // A header entry is added whenever the code differs from the last row's. An
                    // empty customer code matches the initial lastCari and so gets no header.
                    if (lastCari != query.Kayit_Deger("CariKod").ToString()) {
                        elm2 = new TDepo(baglanti);
                        elm2.StokKod = "";
                        elm2.stokAd = "";
                        elm2.Miktar = 0;
                        elm2.birim = "@";
                        elm2.CariKod = query.Kayit_Deger("CariKod").ToString();
                        elm2.Unvan = query.Kayit_Deger("Unvan").ToString();
                        lstDepo.Add(elm2);
                        lastCari = query.Kayit_Deger("CariKod").ToString();
                    }
                    
                    found = false;
                    for (int i = 0; i < lstDepo.Count; i++)
                    {
                        elm2 = (TDepo)lstDepo[i];
                        if (elm2.CariKod == query.Kayit_Deger("CariKod").ToString() && elm2.StokKod == query.Kayit_Deger("StokKod").ToString())
                        {
                            elm2.Miktar = elm2.Miktar + Convert.ToDouble(query.Kayit_Deger("Miktar"));
                            found = true;
                            break;
                        }
                    }
                    
                    if (!found) {
                        elm2 = new TDepo(baglanti);
                        elm2.StokKod = query.Kayit_Deger("StokKod").ToString();
                        elm2.stokAd = query.Kayit_Deger("StokIsim").ToString();
                        elm2.Miktar = Convert.ToDouble(query.Kayit_Deger("Miktar"));
                        elm2.CariKod = query.Kayit_Deger("CariKod").ToString();
                        lstDepo.Add(elm2);
                    }
                }
                query.Kapat();
                query = null;
                for (int i = 0; i < lstDepo.Count; i++) {
                    result_Str = Doldur_Str(79);
                    elm2 = (TDepo)lstDepo[i];
                    // Header entries print [code]-title over the full 79 cells. Stock entries are
                    // indented by three spaces and show the name at 16 and the quantity at 52.
                    if (elm2.birim == "@")
                    {
                        result_Str = Ekle_Str(result_Str, "[" + elm2.CariKod + "]-" + elm2.Unvan, 0, 79, false);
                    }
                    else
                    {
                        result_Str = Ekle_Str(result_Str, "   " + elm2.StokKod, 0, 15, false);
                        result_Str = Ekle_Str(result_Str, elm2.stokAd, 16, 35, false);
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.###}", elm2.Miktar), 52, 12, false);
                    }
                    SorguStr = "";
                    for (int j = 0; j < result_Str.Length; j++)
                    {
                        SorguStr += result_Str[j];
                    }
                    lstRapor.Add(SorguStr);
                }
                lstDepo.Clear();
                lstDepo = null;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        
        /// <summary>
        /// Builds the visit report. Each visit of type Z for the company gives a line with the
        /// customer title, start and end time, and seven per-customer sums from OutBelge and
        /// OutTahsilat. A subtotal line closes each run of visits that share a date. Lines are 130
        /// cells wide.
        /// </summary>
        private void Hazirla____FaaliyetRaporu()
        {
            try
            {
                TSorgu query = new TSorgu(baglanti);
                TSorgu query2 = new TSorgu(baglanti);
                // The query has no ORDER BY, so visits are processed in whatever order the
                // database returns them.
                String SorguStr = "SELECT O.*, C.Unvan FROM OutZiyaret O " +
                                  " LEFT JOIN TblCari C ON (C.CariKod = O.CariKod AND C.SirketKod = O.SirketKod)" +
                                  " WHERE O.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "' " +
                                  "   AND O.Tip = 'Z' ";

                string CariKod = "";
                query.Sorgu_Ac(SorguStr);
                String[] result_Str;
                double Tutar = 0;
                double Fatura_Total = 0;
                double Irsaliye_Total = 0;
                double Siparis_Total = 0;
                double Tutar_Nakit = 0;
                double Tutar_KK = 0;
                double Tutar_CS = 0;
                double Tutar_Acik = 0; 
                
                lstRapor.Clear();
                lstRapor.Add("                   F A A L İ Y E T                        R A P O R U          ");
                lstRapor.Add(DateTime.Now.ToString() + "  Plasiyer Kod : " + baglanti.Parametre.PlasKod);
                lstRapor.Add("MÜŞTERİ                        BA.SAAT BI.SAAT FAT.TUTAR IRS.TUTAR SİP.TUTAR NAK.TUTAR KRT.TUTAR C/S TUTAR ACK.TUTAR");
                lstRapor.Add("------------------------------ ------- ------- --------- --------- --------- --------- --------- --------- ---------");
                // The placeholder cannot equal a six-digit ddMMyy key. The first visit therefore
                // opens a date group without printing a subtotal first.
                String lastDate = "@@@";
                while (query.Kayit_Sonraki()) {

                    // A group ends whenever the ddMMyy key differs from the previous row's, so
                    // only consecutive visits share a subtotal.
                    if (lastDate != string.Format("{0:ddMMyy}", Convert.ToDateTime(query.Kayit_Deger("Tarih")))) {
                        if (lastDate != "@@@") {
                            // Prints the subtotals of the group that just ended, right-aligned in
                            // 10-cell columns from 46 to 115, under a dashed separator.
                            result_Str = Doldur_Str(130);
                            result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Fatura_Total), 46, 10, true);
                            result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Irsaliye_Total), 56, 10, true);
                            result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Siparis_Total), 66, 10, true);
                            result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar_Nakit), 76, 10, true);
                            result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar_KK), 86, 10, true);
                            result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar_CS), 96, 10, true);
                            result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar_Acik), 106, 10, true);
                            lstRapor.Add("------------------------------ ------- ------- --------- --------- --------- --------- --------- --------- ---------");
                            SorguStr = "";
                            for (int j = 0; j < result_Str.Length; j++) {
                                SorguStr += result_Str[j];
                            }
                            lstRapor.Add(SorguStr);
                        }
                        
                        // Resets the running sums for the new date and writes that date as its own
                        // line above the group's visits.
                        Tutar = 0;
                        Fatura_Total = 0;
                        Irsaliye_Total = 0;
                        Siparis_Total = 0;
                        Tutar_Nakit = 0;
                        Tutar_KK = 0;
                        Tutar_CS = 0;
                        Tutar_Acik = 0;
                        lstRapor.Add(string.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(query.Kayit_Deger("Tarih"))));
                    }

                    lastDate = string.Format("{0:ddMMyy}", Convert.ToDateTime(query.Kayit_Deger("Tarih")));
                    result_Str = Doldur_Str(130);
                    CariKod = query.Kayit_Deger("CariKod").ToString();
                    // The title takes 30 cells. The start and end times take 5 cells each, at 32
                    // and 40.
                    result_Str = Ekle_Str(result_Str, query.Kayit_Deger("Unvan").ToString(), 0, 30, false);
                    // HH is the 24-hour clock, so 14:30 prints as 14:30.
                    result_Str = Ekle_Str(result_Str, string.Format("{0:HH:mm}", Convert.ToDateTime(query.Kayit_Deger("BasTarih"))), 32, 5, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:HH:mm}", Convert.ToDateTime(query.Kayit_Deger("BitTarih"))), 40, 5, false);

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'F'" +
                                    "   AND BelgeTur = '2'" +
                                    "   AND BelgeCins = 'N'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND OdemeTip = 'K' ");
                    // If the sum cannot be converted, the error is swallowed and Tutar keeps its
                    // current value, 0 here. A failed subtraction below leaves the first sum in
                    // place.
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'F'" +
                                    "   AND BelgeTur = '2'" +
                                    "   AND BelgeCins = 'I'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND OdemeTip = 'K' ");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar -= Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar), 46, 10, true);
                    query2.Kapat();
                    Fatura_Total += Tutar;

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'I'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND BelgeTur = '2'");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar), 56, 10, true);
                    query2.Kapat();
                    Irsaliye_Total += Tutar;

                    Tutar = 0;
                    // Orders of type S with BelgeTur 2 for this customer.
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'S'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND BelgeTur = '2'");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar), 66, 10, true);
                    query2.Kapat();
                    Siparis_Total += Tutar;

                    Tutar = 0;
                    // Cash collections count only when not tied to a document (IsBelge = 0). The
                    // card and cheque sums below have no such filter.
                    query2.Sorgu_Ac("SELECT SUM(Tutar) AS Tut FROM OutTahsilat " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND Tip = 'N' AND IsBelge = 0");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar), 76, 10, true);
                    Tutar_Nakit += Tutar;

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(Tutar) AS Tut FROM OutTahsilat " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND Tip = 'K'");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar), 86, 10, true);
                    query2.Kapat();
                    Tutar_KK += Tutar;

                    Tutar = 0;
                    // Cheques and promissory notes, Tip C and S, share one column and one
                    // subtotal.
                    query2.Sorgu_Ac("SELECT SUM(Tutar) AS Tut FROM OutTahsilat " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND Tip IN ('C','S')");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar), 96, 10, true);
                    query2.Kapat();
                    Tutar_CS += Tutar;

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'F'" +
                                    "   AND BelgeTur = '2'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND BelgeCins = 'N' " +
                                    "   AND OdemeTip = 'A'");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'F'" +
                                    "   AND BelgeTur = '2'" +
                                    "   AND BelgeCins = 'I'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND OdemeTip = 'A'");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar -= Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar), 106, 10, true);
                    query2.Kapat();
                    Tutar_Acik += Tutar;

                    SorguStr = "";
                    for (int j = 0; j < result_Str.Length; j++) {
                        SorguStr += result_Str[j];
                    }
                    lstRapor.Add(SorguStr);
                }
                query.Kapat();
                // Prints the subtotal of the last date group, because the loop prints a group's
                // subtotal only when the next date starts. No visits means no subtotal line.
                if (lastDate != "@@@") {
                    result_Str = Doldur_Str(130);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Fatura_Total), 46, 10, true);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Irsaliye_Total), 56, 10, true);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Siparis_Total), 66, 10, true);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar_Nakit), 76, 10, true);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar_KK), 86, 10, true);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar_CS), 96, 10, true);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.##}", Tutar_Acik), 106, 10, true);
                    lstRapor.Add("------------------------------ ------- ------- --------- --------- --------- --------- --------- --------- ---------");
                    SorguStr = "";
                    for (int j = 0; j < result_Str.Length; j++) {
                        SorguStr += result_Str[j];
                    }
                    lstRapor.Add(SorguStr);
                }
                query = null;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        
        /// <summary>
        /// Builds one line per visited customer, ordered by title, with the same seven document and
        /// collection sums as the visit report. A grand total line follows.
        /// </summary>
        private void Hazirla_BelgeOzetleriRaporu()
        {
            try
            {
                TSorgu query = new TSorgu(baglanti);
                TSorgu query2 = new TSorgu(baglanti);
                // Grouping by customer and title collapses repeated visits, so each customer's
                // sums are counted once.
                String SorguStr = "SELECT O.CariKod, C.Unvan FROM OutZiyaret O " +
                                  " LEFT JOIN TblCari C ON (C.CariKod = O.CariKod AND C.SirketKod = O.SirketKod)" +
                                  " WHERE O.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "' " +
                                  "   AND O.Tip = 'Z' " +
                                " GROUP BY O.CariKod, C.Unvan " +
                                " ORDER BY C.Unvan ";

                string CariKod = "";
                query.Sorgu_Ac(SorguStr);
                String[] result_Str;
                double Tutar = 0;
                double Fatura_Total = 0;
                double Irsaliye_Total = 0;
                double Siparis_Total = 0;
                double Tutar_Nakit = 0;
                double Tutar_KK = 0;
                double Tutar_CS = 0;
                double Tutar_Acik = 0;

                lstRapor.Clear();
                lstRapor.Add("                B E L G E       Ö Z E T L E R İ        R A P O R U                                                                    ");
                lstRapor.Add(DateTime.Now.ToString() + "  Plasiyer Kod : " + baglanti.Parametre.PlasKod);
                lstRapor.Add("                                                                                                                                 ");
                lstRapor.Add("MÜŞTERİ                                        FAT.TUTAR IRS.TUTAR SİP.TUTAR NAK.TUTAR KRT.TUTAR C/S TUTAR ACK.TUTAR             ");
                lstRapor.Add("---------------------------------------------- --------- --------- --------- --------- --------- --------- ---------             ");
                while (query.Kayit_Sonraki()) {
                    result_Str = Doldur_Str(130);
                    CariKod = query.Kayit_Deger("CariKod").ToString();
                    result_Str = Ekle_Str(result_Str, query.Kayit_Deger("Unvan").ToString(), 0, 30, false);

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'F'" +
                                    "   AND BelgeTur = '2'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND BelgeCins = 'N' ");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'F'" +
                                    "   AND BelgeTur = '2'" +
                                    "   AND BelgeCins = 'I'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND OdemeTip = 'K' ");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar -= Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    // Amounts use "###0.00", which always shows two decimals, in 10 right-aligned
                    // cells. For example, 380 prints as 380.00.
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar), 46, 10, true);
                    query2.Kapat();
                    Fatura_Total += Tutar;

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'I'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND BelgeTur = '2'");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar), 56, 10, true);
                    query2.Kapat();
                    Irsaliye_Total += Tutar;

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'S'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND BelgeTur = '2'");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar), 66, 10, true);
                    query2.Kapat();
                    Siparis_Total += Tutar;

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(Tutar) AS Tut FROM OutTahsilat " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND Tip = 'N' AND IsBelge = 0");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar), 76, 10, true);
                    Tutar_Nakit += Tutar;

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(Tutar) AS Tut FROM OutTahsilat " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND Tip = 'K'");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar), 86, 10, true);
                    query2.Kapat();
                    Tutar_KK += Tutar;

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(Tutar) AS Tut FROM OutTahsilat " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND Tip IN ('C','S')");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar), 96, 10, true);
                    query2.Kapat();
                    Tutar_CS += Tutar;

                    Tutar = 0;
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'F'" +
                                    "   AND BelgeTur = '2'" +
                                    "   AND BelgeCins = 'N'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND OdemeTip = 'A'");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar = Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    query2.Sorgu_Ac("SELECT SUM(GenelToplam) AS Tut FROM OutBelge " +
                                    " WHERE CariKod = '" + Al_SqlStr(CariKod) + "'" +
                                    "   AND BelgeTip = 'F'" +
                                    "   AND BelgeTur = '2'" +
                                    "   AND BelgeCins = 'I'" +
                                    "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                    "   AND OdemeTip = 'A'");
                    if (query2.Kayit_Sonraki()) {
                        try {
                            Tutar -= Convert.ToDouble(query2.Kayit_Deger("Tut"));
                        } catch { }
                    }
                    result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar), 106, 10, true);
                    query2.Kapat();
                    Tutar_Acik += Tutar;

                    SorguStr = "";
                    for (int j = 0; j < result_Str.Length; j++) {
                        SorguStr += result_Str[j];
                    }
                    lstRapor.Add(SorguStr);
                }
                query.Kapat();

                // The grand total line is always added, even when no customer was found, in which
                // case every column shows 0.00.
                result_Str = Doldur_Str(130);
                lstRapor.Add("------------------------------ ------- ------- --------- --------- --------- --------- --------- --------- ---------");
                result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Fatura_Total), 46, 10, true);
                result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Irsaliye_Total), 56, 10, true);
                result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Siparis_Total), 66, 10, true);
                result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar_Nakit), 76, 10, true);
                result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar_KK), 86, 10, true);
                result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar_CS), 96, 10, true);
                result_Str = Ekle_Str(result_Str, string.Format("{0:###0.00}", Tutar_Acik), 106, 10, true);
                SorguStr = "";
                for (int j = 0; j < result_Str.Length; j++) {
                    SorguStr += result_Str[j];
                }
                lstRapor.Add(SorguStr);
                query = null;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        
        /// <summary>
        /// Builds a per-stock table of the company's depot quantity, carry-over, sales, BelgeTur 1
        /// returns and type B lines. TKalemIskontoRapor is used only as a holder: KosulTipKod is
        /// the stock code, OT the name and KatOran_1 to KatOran_5 the five quantities.
        /// </summary>
        private void Hazirla_StokDurumRaporu()
        {
            try
            {
                TSorgu query = new TSorgu(baglanti);
                ArrayList lstDepo = TGenelFuncs.Al_DepoListe(baglanti);
                ArrayList lstAracYuk = TGenelFuncs.Al_AracYukListe(baglanti);
                TKalemIskontoRapor elm;
                ArrayList lstKT = new ArrayList();
                // Starts one entry per depot row, with KatOran_1 from AracMiktar and KatOran_2
                // from Devir. A value that cannot be converted throws and ends the report.
                String SorguStr = "SELECT ST.StokKod,ST.StokIsim, DP.AracMiktar AS DEPOM, DP.Devir " +
                                  " FROM TblAracDepo DP " +
                                  "  LEFT JOIN TblStok ST ON (ST.StokKod = DP.StokKod AND ST.SirketKod = DP.SirketKod)" +
                                  " WHERE DP.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "' ORDER BY ST.StokKod ";
                query.Sorgu_Ac(SorguStr);
                while (query.Kayit_Sonraki()) {
                    elm = new TKalemIskontoRapor();
                    elm.KosulTipKod = query.Kayit_Deger("StokKod").ToString();
                    elm.OT = query.Kayit_Deger("StokIsim").ToString();
                    elm.KatOran_1 = Convert.ToDouble(query.Kayit_Deger("DEPOM"));
                    elm.KatOran_2 = Convert.ToDouble(query.Kayit_Deger("Devir"));
                    elm.KatOran_3 = 0;
                    elm.KatOran_4 = 0;
                    elm.KatOran_5 = 0;
                    lstKT.Add(elm);
                }
                query.Kapat();
                // Sales detail lines add BazMiktar to KatOran_3 only for stocks already in the
                // list. A sold stock with no depot row is ignored.
                SorguStr = "SELECT B.StokKod, B.BazMiktar " +
                                   " FROM OutBelgeDetay B " +
                                   " WHERE B.BelgeTip IN ('I','F')  " +
                                   "   AND B.BelgeTur = '2'  " +
                                   "   AND B.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'";
                query.Sorgu_Ac(SorguStr);
                while (query.Kayit_Sonraki()) {
                    // The scan does not break on a match, so if a stock code appears in more than
                    // one entry, each of them receives the amount.
                    for (int i = 0; i < lstKT.Count; i++) {
                        if (((TKalemIskontoRapor)lstKT[i]).KosulTipKod == query.Kayit_Deger("StokKod").ToString()) {
                            elm = (TKalemIskontoRapor)lstKT[i];
                            elm.KatOran_3 += Convert.ToDouble(query.Kayit_Deger("BazMiktar"));
                        }
                    }
                }
                query.Kapat();
                bool found = false;
                SorguStr = "SELECT B.StokKod, ST.StokIsim, B.BazMiktar " +
                                   " FROM OutBelgeDetay B " +
                                   " LEFT JOIN TblStok ST ON (ST.StokKod = B.StokKod AND ST.SirketKod = B.SirketKod)" +
                                   " WHERE B.BelgeTip IN ('I','F') " +
                                   "   AND B.BelgeTur = '1'  " +
                                   "   AND B.BelgeCins = 'I'" +
                                   "   AND B.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'";
                query.Sorgu_Ac(SorguStr);
                while (query.Kayit_Sonraki()) {
                    found = false;
                    for (int i = 0; i < lstKT.Count; i++) {
                        if (((TKalemIskontoRapor)lstKT[i]).KosulTipKod == query.Kayit_Deger("StokKod").ToString()) {
                            elm = (TKalemIskontoRapor)lstKT[i];
                            elm.KatOran_4 += Convert.ToDouble(query.Kayit_Deger("BazMiktar"));
                            found = true;
                        }
                    }
                    if (!found) {
                        elm = new TKalemIskontoRapor();
                        elm.KosulTipKod = query.Kayit_Deger("StokKod").ToString();
                        elm.OT = query.Kayit_Deger("StokIsim").ToString();
                        elm.KatOran_1 = 0;
                        elm.KatOran_2 = 0;
                        elm.KatOran_3 = 0;
                        elm.KatOran_4 = Convert.ToDouble(query.Kayit_Deger("BazMiktar"));
                        elm.KatOran_5 = 0;
                        lstKT.Add(elm);
                    }
                }
                query.Kapat();
                // Type B lines add to KatOran_5 for stocks already listed.
                SorguStr = "SELECT B.StokKod, B.BazMiktar " +
                                   " FROM OutBelgeDetay B " +
                                   " WHERE B.BelgeTip = 'B' " +
                                   "   AND B.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'";
                query.Sorgu_Ac(SorguStr);
                while (query.Kayit_Sonraki()) {
                    for (int i = 0; i < lstKT.Count; i++) {
                        if (((TKalemIskontoRapor)lstKT[i]).KosulTipKod == query.Kayit_Deger("StokKod").ToString()) {
                            elm = (TKalemIskontoRapor)lstKT[i];
                            elm.KatOran_5 += Convert.ToDouble(query.Kayit_Deger("BazMiktar"));
                        }
                    }
                }
                query.Kapat();

                // The report list is cleared only after all four queries. lstRapor is left as it
                // was if any of them throws.
                lstRapor.Clear();
                lstRapor.Add("                S T O K   D U R U M   R A P O R U                                                                  ");
                lstRapor.Add(DateTime.Now.ToString() + "  Plasiyer Kod : " + baglanti.Parametre.PlasKod);
                lstRapor.Add("STOK KODU       STOK ADI                    DEVIR    YUKLENEN SAGLAM   SATIS    IADE     DEGISIM             ");
                lstRapor.Add("--------------- --------------------------- -------- -------- -------- -------- -------- --------            ");
                String[] result_Str;                
                for (int j = 0; j < lstKT.Count; j++) {
                    elm = (TKalemIskontoRapor)lstKT[j];
                    // Entries whose five quantities add up to zero or less are skipped.
                    if (elm.KatOran_1 + elm.KatOran_2 + elm.KatOran_3 + elm.KatOran_4 + elm.KatOran_5 > 0) {
                        result_Str = Doldur_Str(115);
                        result_Str = Ekle_Str(result_Str, elm.KosulTipKod, 0, 15, false);
                        // A numeric format has no effect on a string, so the name passes through
                        // unchanged into its 31 cells.
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", elm.OT), 15, 31, false);
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", elm.KatOran_2), 44, 8, true);
                        // Columns are carry-over, loaded (depot minus carry-over), remaining
                        // (depot minus sales and type B), sales, KatOran_4 and type B. For
                        // example, depot 20, carry-over 5, sales 8 and type B 2 give 5, 15, 10, 8,
                        // then KatOran_4, then 2.
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", (elm.KatOran_1 - elm.KatOran_2)), 53, 8, true);
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", (elm.KatOran_1 - (elm.KatOran_3 + elm.KatOran_5))), 62, 8, true);
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", elm.KatOran_3), 71, 8, true);
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", elm.KatOran_4), 80, 8, true);
                        result_Str = Ekle_Str(result_Str, string.Format("{0:###0.000}", elm.KatOran_5), 89, 8, true);
                        SorguStr = "";
                        for (int i = 0; i < result_Str.Length; i++) {
                            SorguStr += result_Str[i];
                        }
                        lstRapor.Add(SorguStr);
                    }
                }
                lstKT.Clear();
                lstKT = null;
                lstDepo.Clear();
                lstAracYuk.Clear();
                lstDepo = null;
                lstAracYuk = null;
                query.Kapat();
                query = null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        
        /// <summary>
        /// Builds the daily report. First come the company's non-cancelled invoices of type F with
        /// BelgeTur 2, each followed, on a customer's first invoice, by that customer's unsent
        /// document-linked collections. Then come the unsent collections with no document, and
        /// finally totals. Lines are 125 cells wide and their columns line up with the header text.
        /// </summary>
        private void Hazirla_GunSonuRaporu2()
        {
            // Progress marker that the catch puts in front of the message. A failure in the
            // invoice loop, for example, reaches the toast as 8:a5:message.
            string KayNo = "a1";
            // The three queries are created before the try so the finally block can dispose them
            // on both success and failure.
            TSorgu query = new TSorgu(baglanti);
            TSorgu query2 = new TSorgu(baglanti);
            TSorgu query3 = new TSorgu(baglanti);
            try
            {
                String SorguStr;
                string[] result_Str;
                double TotalGenel = 0, TotalNakit = 0, TotalKredi = 0, TotalCekSen = 0;
                int Sayi_Nakit = 0, Sayi_Kredi = 0, Sayi_CekSen = 0, Sayi_Senet = 0;
                KayNo = "a2";
                lstRapor.Clear();
                lstRapor.Add("                                                                                                                              ");
                lstRapor.Add(" G Ü N  S A T I S - T A H S I L A T  R A P O R U                                                                              ");
                lstRapor.Add(string.Format("{0:dd.MM.yyyy}", DateTime.Today) + "  Plas.Kod: " + baglanti.Parametre.PlasKod);
                KayNo = "a3";
                lstRapor.Add("FATURALAR                                                                                          ");
                lstRapor.Add("FATURANO      MUSTERI NO MUSTERI ADI          KDV.DAH.TUT. ACIK HESAP  NAKIT       NAKIT-ACIK  CEK/SENET   K.KARTI     SAAT   ");
                lstRapor.Add("------------- ---------- -------------------- ------------ ----------- ----------- ----------- ----------- ----------- -----  ");
                // Ordering by customer code and then Id keeps each customer's invoices together.
                // The once-per-customer collection block below depends on that ordering.
                SorguStr = " SELECT O.*, C.Unvan AS CUnvan FROM OutBelge O " +
                                  " LEFT JOIN TblCari C ON (C.CariKod = O.CariKod AND C.SirketKod = O.SirketKod)" +
                                  " WHERE 1=1" +
                                  "   AND O.BelgeTip = 'F'" +
                                  "   AND O.BelgeTur = '2'" +
                                  "   AND O.IsIptal = 0" +
                                  "   AND O.SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "' ORDER BY O.CariKod, O.Id ";
                query.Sorgu_Ac(SorguStr);
                KayNo = "a4";
                double t_genel = 0;
                string lastCari = null;
                while (query.Kayit_Sonraki()) {
                    KayNo = "a5";
                    result_Str = Doldur_Str(125);
                    // Running total of invoice GenelToplam, printed on the Toplam line.
                    t_genel += Convert.ToDouble(query.Kayit_Deger("GenelToplam"));
                    result_Str = Ekle_Str(result_Str, Convert.ToString(query.Kayit_Deger("BelgeNo")), 0, 12, false);
                    result_Str = Ekle_Str(result_Str, query.Kayit_Deger("CariKod").ToString(), 14, 10, false);
                    result_Str = Ekle_Str(result_Str, query.Kayit_Deger("CUnvan").ToString(), 25, 20, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Convert.ToDouble(query.Kayit_Deger("GenelToplam"))), 46, 12, true);
                    
                    // The customer record is opened for each invoice to print its GBakiye under
                    // the ACIK HESAP heading. It is disposed straight after.
                    TCari cri = new TCari(baglanti);
                    cri.Kayit_Ac(Convert.ToString(query.Kayit_Deger("CariKod")));
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", cri.GBakiye), 59, 11, true);
                    
                    cri.Dispose();
                    cri = null;
                    // The time goes under the SAAT heading and comes from the first unsent type Z
                    // visit of the customer, if any. This lookup filters on customer code but not
                    // on company.
                    query2.Sorgu_Ac("SELECT * FROM OutZiyaret " +
                                    " WHERE CariKod = '" + Al_SqlStr(Convert.ToString(query.Kayit_Deger("CariKod"))) + "'" +
                                    "   AND Tip = 'Z'" +
                                    "   AND IsGonder = 0");
                    if (query2.Kayit_Sonraki()) {
                        result_Str = Ekle_Str(result_Str, string.Format("{0:HH:mm}", Convert.ToDateTime(query2.Kayit_Deger("BasTarih"))), 119, 5, false);
                    }
                    query2.Kapat();
                    SorguStr = "";
                    for (int j = 0; j < result_Str.Length; j++) {
                        SorguStr += result_Str[j];
                    }
                    query.Kayit_Deger("CariKod").ToString();
                    lstRapor.Add(SorguStr);
                    KayNo = "a6";
                    // Collections are fetched once per customer, on that customer's first invoice
                    // row, since the invoices come ordered by CariKod.
                    if (lastCari != query.Kayit_Deger("CariKod").ToString()) {
                    lastCari = query.Kayit_Deger("CariKod").ToString();
                    // Selects the customer's collections that are tied to a document (IsBelge = 1)
                    // and not yet sent, within the current company.
                    SorguStr = "SELECT * FROM OutTahsilat " +
                                       " WHERE CariKod = '" + Al_SqlStr(query.Kayit_Deger("CariKod").ToString()) + "'" +
                                       "   AND IsGonder = 0 " +
                                       "   AND IsBelge = 1 " +
                                       "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'";
                    query3.Sorgu_Ac(SorguStr);
                    while (query3.Kayit_Sonraki()) {
                        result_Str = Doldur_Str(125);
                        // Each collection gets its own line with the amount under its kind's
                        // heading: cash at 71 under NAKIT, card at 107 under K.KARTI, and C or S
                        // at 95 under CEK/SENET. A Tip outside these prints a blank line and
                        // counts nowhere.
                        if (query3.Kayit_Deger("Tip").ToString() == "N") {
                            result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Convert.ToDouble(query3.Kayit_Deger("Tutar"))), 71, 11, true);
                            TotalNakit += Convert.ToDouble(query3.Kayit_Deger("Tutar"));
                            Sayi_Nakit++;
                        }
                        else if (query3.Kayit_Deger("Tip").ToString() == "K") {
                            result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Convert.ToDouble(query3.Kayit_Deger("Tutar"))), 107, 11, true);
                            TotalKredi += Convert.ToDouble(query3.Kayit_Deger("Tutar"));
                            Sayi_Kredi++;
                        }
                        else if (query3.Kayit_Deger("Tip").ToString() == "C" || query3.Kayit_Deger("Tip").ToString() == "S") {
                            result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Convert.ToDouble(query3.Kayit_Deger("Tutar"))), 95, 11, true);
                            TotalCekSen += Convert.ToDouble(query3.Kayit_Deger("Tutar"));
                            Sayi_CekSen++;
                        }
                        SorguStr = "";
                        for (int i = 0; i < result_Str.Length; i++) {
                            SorguStr += result_Str[i];
                        }
                        lstRapor.Add(SorguStr);
                    }
                    query3.Kapat();
                    }
                    KayNo = "a7";
                }
                query.Kapat();         
                KayNo = "a8";
                lstRapor.Add("Faturası Olmayan Tahsilatlar                                                                                                 ");
                lstRapor.Add("----------------------------                                                                                                 ");
                KayNo = "a9";
                // Unsent collections with no document, ordered by customer. They go through the
                // same column placement and the same running totals as above.
                SorguStr = "SELECT * FROM OutTahsilat " +
                                   " WHERE 1 = 1" +
                                   "   AND IsGonder = 0" +
                                   "   AND IsBelge = 0" +
                                   "   AND SirketKod = '" + Al_SqlStr(baglanti.SirketKod) + "'" +
                                   " ORDER BY CariKod ";
                query3.Sorgu_Ac(SorguStr);
                while (query3.Kayit_Sonraki()) {
                    result_Str = Doldur_Str(125);
                    if (query3.Kayit_Deger("Tip").ToString() == "N") {
                        result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Convert.ToDouble(query3.Kayit_Deger("Tutar"))), 71, 11, true);
                        TotalNakit += Convert.ToDouble(query3.Kayit_Deger("Tutar"));
                        Sayi_Nakit++;
                    }
                    else if (query3.Kayit_Deger("Tip").ToString() == "K") {
                        result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Convert.ToDouble(query3.Kayit_Deger("Tutar"))), 107, 11, true);
                        TotalKredi += Convert.ToDouble(query3.Kayit_Deger("Tutar"));
                        Sayi_Kredi++;
                    }
                    else if (query3.Kayit_Deger("Tip").ToString() == "C" || query3.Kayit_Deger("Tip").ToString() == "S") {
                        result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", Convert.ToDouble(query3.Kayit_Deger("Tutar"))), 95, 11, true);
                        TotalCekSen += Convert.ToDouble(query3.Kayit_Deger("Tutar"));
                        Sayi_CekSen++;
                    }
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++) {
                        SorguStr += result_Str[i];
                    }
                    lstRapor.Add(SorguStr);
                }
                query3.Kapat();
                KayNo = "a10";
                //Totllar
                KayNo = "a11";
                result_Str = Doldur_Str(125);
                // Puts the invoice total under the KDV.DAH.TUT. heading, with the label at the
                // left.
                result_Str = Ekle_Str(result_Str, "Toplam:", 0, 11, false);
                result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", t_genel), 46, 12, true);
                result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", t_genel), 46, 12, true);
                SorguStr = "";
                for (int i = 0; i < result_Str.Length; i++) { SorguStr += result_Str[i]; }
                lstRapor.Add(SorguStr);
                
                KayNo = "a12";
                if (Sayi_Nakit != 0) {
                    // The summary lines use a 49-cell row and the same layout as in the collection
                    // summary report: label, x, count, then the total right-aligned in cells 20 to
                    // 34.
                    result_Str = Doldur_Str(49);
                    result_Str = Ekle_Str(result_Str, "NAKIT", 0, 11, false);
                    result_Str = Ekle_Str(result_Str, "x", 12, 2, false);
                    result_Str = Ekle_Str(result_Str, Sayi_Nakit.ToString(), 14, 5, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", TotalNakit), 20, 15, true);
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++) { SorguStr += result_Str[i]; }
                    lstRapor.Add(SorguStr);
                }
                if (Sayi_Kredi != 0) {
                    result_Str = Doldur_Str(49);
                    result_Str = Ekle_Str(result_Str, "K.KART", 0, 11, false);
                    result_Str = Ekle_Str(result_Str, "x", 12, 2, false);
                    result_Str = Ekle_Str(result_Str, Sayi_Kredi.ToString(), 14, 5, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", TotalKredi), 20, 15, true);
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++) { SorguStr += result_Str[i]; }
                    lstRapor.Add(SorguStr);
                }
                // Cheques and promissory notes are counted together, so one CEK line covers both
                // Tip C and Tip S.
                if (Sayi_CekSen != 0) {
                    result_Str = Doldur_Str(49);
                    result_Str = Ekle_Str(result_Str, "CEK", 0, 11, false);
                    result_Str = Ekle_Str(result_Str, "x", 12, 2, false);
                    result_Str = Ekle_Str(result_Str, Sayi_CekSen.ToString(), 14, 5, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", TotalCekSen), 20, 15, true);
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++) { SorguStr += result_Str[i]; }
                    lstRapor.Add(SorguStr);
                }
                if (Sayi_Senet != 0) {
                    result_Str = Doldur_Str(49);
                    result_Str = Ekle_Str(result_Str, "SENET", 0, 11, false);
                    result_Str = Ekle_Str(result_Str, "x", 12, 2, false);
                    result_Str = Ekle_Str(result_Str, Sayi_Senet.ToString(), 14, 5, false);
                    result_Str = Ekle_Str(result_Str, string.Format("{0:#,##0.00}", TotalGenel), 20, 15, true);
                    SorguStr = "";
                    for (int i = 0; i < result_Str.Length; i++) { SorguStr += result_Str[i]; }
                    lstRapor.Add(SorguStr);
                }
                KayNo = "a13";
            }
            catch (Exception e)
            {
                // Rethrown with the last marker reached, so the toast tells which section failed.
                throw new Exception(KayNo + ":" + e.Message);
            }
            finally
            {
                // Runs on success and on failure, releasing all three queries, including any left
                // open by an exception.
                query.Dispose();
                query2.Dispose();
                query3.Dispose();
            }
        }
        
        /// <summary>
        /// Opens the report screen, builds report number pRaporNo on a worker thread and binds the
        /// resulting lines to a ListView. Numbers 1 to 6 select the builders listed below. Any
        /// other number builds nothing, so the list shows whatever lstRapor already holds, which is
        /// empty on a new instance.
        /// </summary>
        public void Prepare_Custom_Form(ActivityController _ac, int pRaporNo)
        {
            try
            {
                // Must come before any builder runs, because every Hazirla_ method reads this
                // field for its queries.
                baglanti = _ac.baglanti;
                string err = "1";
                _ac.appActivity.SetContentView(Resource.Layout.RP_Custom_Form);
                ListView tmpListView = _ac.appActivity.FindViewById<ListView>(Resource.Id.RP_Custom_Form_rapParam);
                err = "2";
                Button btnANA = (Button)_ac.appActivity.FindViewById<Button>(Resource.Id.RP_Custom_Form_btnANA);
                // The back button reopens the main screen, not the customer screen used by the
                // list views above.
                btnANA.Click += (object sender, EventArgs e) => {
                    Form_main mainForm = new Form_main();
                    mainForm.Prepare_Form(_ac);
                };
                err = "7";
                // The dialog cannot be cancelled by the user. It is closed on both paths of the
                // worker.
                ProgressDialog progressDialog = ProgressDialog.Show(_ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
                new Thread(new ThreadStart(delegate {
                    try {
                        // Marker 8 is set before the builder and 9 after it. A toast starting with
                        // 8 therefore means the chosen builder threw, and the builder's own
                        // message follows.
                        if (pRaporNo == 1) //SİPARİŞ KALEMLERİ
                        {
                            err = "8";
                            Hazirla_SiparisKalemleri(); 
                            err = "9";
                        }
                        else if (pRaporNo == 2) //TAHSİLAT ÖZETLERİ
                        {
                            err = "8";
                            Hazirla_TahsilatOzetleri(); 
                            err = "9";
                        }
                        else if (pRaporNo == 3) // BELGE ÖZETLERİ RAPORU
                        {
                            err = "8";
                            Hazirla_BelgeOzetleriRaporu(); 
                            err = "9";
                        }
                        else if (pRaporNo == 4) //SATIS KALEMLERİ
                        {
                            err = "8";
                            Hazirla_SatisKalemleri(); 
                            err = "9";
                        }
                        else if (pRaporNo == 5) //  GUN SONU
                        {
                            err = "8";
                            Hazirla_GunSonuRaporu2(); 
                            err = "9";
                        }
                        else if (pRaporNo == 6) //STOK DURUM RAPORU
                        {
                            err = "8";
                            Hazirla_StokDurumRaporu(); 
                            err = "9";
                        }
                        err = "10";
                        // Binds lstRapor itself to the ListView on the UI thread, using the
                        // BaseListElement row layout, once the builder has filled it.
                        _ac.baglanti.activity.RunOnUiThread(() => {
                            ArrayAdapter<string> adapter = new ArrayAdapter<string>(_ac.appActivity, Resource.Layout.BaseListElement, lstRapor);
                            tmpListView.Adapter = adapter;
                        });
                        // The dialog is dismissed after the adapter is posted, not after it has
                        // actually been applied.
                        if (progressDialog != null) {
                            progressDialog.Dismiss();
                            progressDialog.Dispose();
                        }
                    } catch (Exception e) {
                        // A builder failure closes the dialog and shows the step marker and the
                        // message, leaving the list without an adapter.
                        if (progressDialog != null) {
                            progressDialog.Dismiss();
                            progressDialog.Dispose();
                        }
                        _ac.appActivity.RunOnUiThread(() => {
                            _ac.appActivity.OnContentChanged();
                            Toast.MakeText(_ac.appActivity, err + ":" + e.Message, ToastLength.Long).Show();
                        });
                    }
                })) {
                    IsBackground = true
                }.Start();
            } catch (Exception e) {
                // Reached only by setup failures on the calling thread, before or while starting
                // the worker.
                TGenelFuncs.Goster_UyarMsg(e.Message, _ac.appActivity);
            }
        }
    }
}
