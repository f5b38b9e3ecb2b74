/*
 * Shows a dialog of cascading group filters read from TblStGrup for the current company, stores
 * the chosen codes on an ActivityController and then refreshes a Form_SipKalemList. The
 * constructor builds and shows the dialog: it fills the first spinner at once, and each spinner's
 * ItemSelected handler queries the next level, filtered by every code chosen above it, so the
 * levels fill one pick at a time. EkParam decides whether three or five spinners are used, and
 * levels 4 and 5 may be hidden. Picks in spinners 1 and 4 load the next level on a worker thread
 * behind a progress dialog and post the adapter swap to the UI thread, while picks in spinners 2
 * and 3 load on the UI thread. The handlers share the lists, the adapters and a captured counter,
 * and each list index matches the spinner position that is read back on save.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;


namespace MelmeFen
{
    public class filterPadDialog : Java.Lang.Object
    {
        /// <summary>
        /// Form whose Tazele_Kalemler is called after a save.
        /// </summary>
        Form_SipKalemList kalemform;
        /// <summary>
        /// Supplies the connection for every TSorgu, the company code used in all queries, EkParam
        /// for layout choices and the activity used for UI-thread posts and toasts.
        /// </summary>
        TBaglanti baglanti;
        Activity _context;

        /// <summary>
        /// Spinners 4 and 5 stay null when EkParam contains BICOZEL, so code that touches them must
        /// check for null or run only in the five-spinner branch.
        /// </summary>
        Spinner cbnGrup1;
        Spinner cbnGrup2;
        Spinner cbnGrup3;
        Spinner cbnGrup4;
        Spinner cbnGrup5;

        /// <summary>
        /// Only levels 1 to 3 keep their adapters in fields; the adapters for levels 4 and 5 are
        /// reached only through their spinners.
        /// </summary>
        ArrayAdapter<DataShortItem> adpgrup1;
        ArrayAdapter<DataShortItem> adpgrup2;
        ArrayAdapter<DataShortItem> adpgrup3;

        /// <summary>
        /// Position p in spinner N is index p in lstGrupN. Lists 2 to 5 start with a "-Yok-" entry
        /// whose Kod is empty, but list 1 has no such entry.
        /// </summary>
        List<DataShortItem> lstGrup1 = new List<DataShortItem>();
        List<DataShortItem> lstGrup2 = new List<DataShortItem>();
        List<DataShortItem> lstGrup3 = new List<DataShortItem>();
        List<DataShortItem> lstGrup4 = new List<DataShortItem>();
        List<DataShortItem> lstGrup5 = new List<DataShortItem>();

        /// <summary>
        /// Set to null by the cancel button or hd, so a later Dispose skips the dialog.
        /// </summary>
        public Dialog dlg;

        Button btnsave, btncancel;


        /// <summary>
        /// Releases the lists, the adapters held in fields and the dialog, dismissing the dialog
        /// first if it is still held. The event-detach lines sit in a try whose exceptions are
        /// swallowed, so they cannot stop the rest of the teardown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lstGrup1 = null;
            lstGrup2 = null;
            lstGrup3 = null;
            lstGrup4 = null;
            lstGrup5 = null;

            if (adpgrup1 != null) { adpgrup1.Dispose(); }
            adpgrup1 = null;

            if (adpgrup2 != null) { adpgrup2.Dispose(); }
            adpgrup2 = null;
            
            if (adpgrup3 != null) { adpgrup3.Dispose(); }
            adpgrup3 = null;

            try
            {
                if (btnsave != null) { btnsave.Click -= (s, e) => { }; }
                if (btncancel != null) { btncancel.Click -= (s, e) => { }; }

                if (cbnGrup1 != null) { cbnGrup1.ItemSelected -= (s, e) => { }; }
                if (cbnGrup2 != null) { cbnGrup2.ItemSelected -= (s, e) => { }; }
                if (cbnGrup3 != null) { cbnGrup3.ItemSelected -= (s, e) => { }; }
                if (cbnGrup4 != null) { cbnGrup4.ItemSelected -= (s, e) => { }; }
                if (cbnGrup5 != null) { cbnGrup5.ItemSelected -= (s, e) => { }; }
            }
            catch { }

            if (dlg != null) { dlg.Dismiss(); dlg.Dispose(); }  
            dlg = null;

            GC.Collect();

            base.Dispose(disposing);
        }
        /// <summary>
        /// pcontext hosts the dialog, but the spinner adapters and progress dialogs use
        /// ac.appActivity. The group 1 query runs synchronously on the caller's thread before the
        /// dialog is shown.
        /// </summary>
        public filterPadDialog(Activity pcontext, TBaglanti pbaglanti, ActivityController ac, Form_SipKalemList pkalemform)
        {
            kalemform = pkalemform;
            _context = pcontext;
            baglanti = pbaglanti;
            GC.Collect(GC.MaxGeneration);

            #region Form Ayarları
            dlg = new Dialog(_context);
            dlg.SetContentView(Resource.Layout.dlg_kalemgrup);

            // A BICOZEL entry in EkParam selects the three-spinner ids. Otherwise the five "x" ids
            // are used. Only the chosen set is looked up, so the fields never refer to the other
            // set.
            if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") != -1)
            {
                cbnGrup1 = dlg.FindViewById<Spinner>(Resource.Id.cbngrup1);
                cbnGrup2 = dlg.FindViewById<Spinner>(Resource.Id.cbngrup2);
                cbnGrup3 = dlg.FindViewById<Spinner>(Resource.Id.cbngrup3);
            }
            else
            {
                cbnGrup1 = dlg.FindViewById<Spinner>(Resource.Id.cbngrup1x);
                cbnGrup2 = dlg.FindViewById<Spinner>(Resource.Id.cbngrup2x);
                cbnGrup3 = dlg.FindViewById<Spinner>(Resource.Id.cbngrup3x);
                cbnGrup4 = dlg.FindViewById<Spinner>(Resource.Id.cbngrup4x);
                cbnGrup5 = dlg.FindViewById<Spinner>(Resource.Id.cbngrup5x);
            }

            btnsave = dlg.FindViewById<Button>(Resource.Id.btnOk);
            btnsave.Click += (s, e) =>
            {
                // All five codes are cleared first, so a level that is absent, hidden or has no
                // selection ends up as "" rather than keeping an earlier pick.
                ac.lastgrup1 = "";
                ac.lastgrup2 = "";
                ac.lastgrup3 = "";
                ac.lastgrup4 = "";
                ac.lastgrup5 = "";

                // ArrayAdapter reports an item's position as its id, so SelectedItemId indexes the
                // list directly. For example, picking the third row of group 2 gives id 2, which
                // is lstGrup2[2], the second real code; picking "-Yok-" gives an empty code.
                if (cbnGrup1.SelectedItemId > -1) { ac.lastgrup1 = lstGrup1[Convert.ToInt32(cbnGrup1.SelectedItemId)].Kod; }
                if (cbnGrup2.SelectedItemId > -1) { ac.lastgrup2 = lstGrup2[Convert.ToInt32(cbnGrup2.SelectedItemId)].Kod; }
                if (cbnGrup3.SelectedItemId > -1) { ac.lastgrup3 = lstGrup3[Convert.ToInt32(cbnGrup3.SelectedItemId)].Kod; }
                if (cbnGrup4 != null && cbnGrup4.SelectedItemId > -1) { ac.lastgrup4 = lstGrup4[Convert.ToInt32(cbnGrup4.SelectedItemId)].Kod; }
                if (cbnGrup5 != null && cbnGrup5.SelectedItemId > -1) { ac.lastgrup5 = lstGrup5[Convert.ToInt32(cbnGrup5.SelectedItemId)].Kod; }


                // Hide keeps the dialog and its spinner selections for the next time it is shown.
                // The refresh runs only after all five codes are written.
                dlg.Hide();
                kalemform.Tazele_Kalemler();
            };

            btncancel = dlg.FindViewById<Button>(Resource.Id.btnCancel);
            // Dismisses and disposes the dialog without touching ac, so the previous filter codes
            // stay in place.
            btncancel.Click += (s, e) =>
            {
                dlg.Dismiss();
                dlg.Dispose();
                dlg = null;
            };

            #endregion

            #region Grup Hazırla ve doldur
            lstGrup1.Clear();
            // This counter is captured by every handler below and shared among them. Each handler
            // resets it before numbering its own list.
            int i = 0;
            TSorgu qry = new TSorgu(baglanti);
            // Grouping by code and name lists each pair once. Empty Kod1 values are excluded, and
            // the SirketKod filter limits rows to the current company.
            qry.Sorgu_Ac("SELECT Kod1, IKod1 FROM TblStGrup "
            + " WHERE Kod1<> ''"
            + "   AND SirketKod = '" + sqlDeger(baglanti.SirketKod) + "' "
            + "GROUP BY Kod1, IKod1 ");
            bool bl = qry.Kayit_Sonraki();
            while (bl == true)
            {
                DataShortItem dse = new DataShortItem();
                // List 1 has no placeholder, so Ids start at 0 and equal spinner positions.
                dse.Id = i;
                dse.Kod = qry.Kayit_Deger("Kod1").ToString();
                dse.Ad = qry.Kayit_Deger("IKod1").ToString();

                lstGrup1.Add(dse);

                bl = qry.Kayit_Sonraki();
                i++;
            }
            qry.Kapat();
            qry.Dispose();
            qry = null;

            adpgrup1 = new ArrayAdapter<DataShortItem>(ac.appActivity, Resource.Layout.my_spinner_item, lstGrup1);
            cbnGrup1.Adapter = adpgrup1;
            cbnGrup1.Prompt = "Lütfen grup seçin.";
            // ProgressDialog.Show is called with indeterminate and cancelable both false, so the
            // user cannot dismiss the progress dialog while group 2 loads on a new thread.
            cbnGrup1.ItemSelected += (s, e) =>
            {
                ProgressDialog progressDialog = ProgressDialog.Show(ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    TSorgu qusb = null;
                    try
                    {
                        // The count starts at 1 because "-Yok-" occupies position 0 with Id -1.
                        // Real rows therefore carry Ids equal to their positions.
                        i = 1;
                        lstGrup2 = null;
                        lstGrup2 = new List<DataShortItem>();
                        DataShortItem dse = new DataShortItem();
                        dse.Id = -1;
                        dse.Kod = "";
                        dse.Ad = "-Yok-";
                        lstGrup2.Add(dse);
                        GC.Collect(0);

                        qusb = new TSorgu(baglanti);
                        // Lists the distinct Kod2 values under the Kod1 chosen in spinner 1.
                        // sqlDeger doubles quotes before each value is embedded.
                        qusb.Sorgu_Ac("SELECT Kod2, IKod2 FROM TblStGrup "
                        + " WHERE Kod1 = '" + sqlDeger(lstGrup1[Convert.ToInt32(cbnGrup1.SelectedItemId)].Kod) + "'"
                        + "   AND Kod2 <> ''"
                        + "    AND SirketKod = '" + sqlDeger(baglanti.SirketKod) + "' "
                        + "GROUP BY Kod2, IKod2 ");
                        bool blusb = qusb.Kayit_Sonraki();
                        while (blusb == true)
                        {
                            dse = new DataShortItem();
                            dse.Id = i;
                            dse.Kod = qusb.Kayit_Deger("Kod2").ToString();
                            dse.Ad = qusb.Kayit_Deger("IKod2").ToString();
                            lstGrup2.Add(dse);

                            blusb = qusb.Kayit_Sonraki();
                            i++;
                        }
                        qusb.Kapat();
                        qusb.Dispose();
                        qusb = null;

                        // The spinner's adapter must be replaced on the UI thread. Setting a new
                        // adapter normally selects its first row, which raises group 2's
                        // ItemSelected and rebuilds group 3 in turn.
                        baglanti.activity.RunOnUiThread(() =>
                        {
                            if (adpgrup2 != null) { adpgrup2.Dispose(); }
                            adpgrup2 = null;
                            GC.Collect(0);

                            adpgrup2 = new ArrayAdapter<DataShortItem>(ac.appActivity, Resource.Layout.my_spinner_item, lstGrup2);
                            adpgrup2.SetDropDownViewResource(Resource.Layout.my_spinner_item);
                            cbnGrup2.Adapter = adpgrup2;
                            cbnGrup2.Prompt = "Lütfen grup seçin.";
                        }
                        );

                        // This runs on the worker thread right after the adapter swap is posted,
                        // not after the swap has run.
                        if (progressDialog != null) { progressDialog.Dismiss(); progressDialog.Dispose(); progressDialog = null; }
                    }
                    catch (Exception exf)
                    {
                        // On any failure the query is closed if it is still open, and the message
                        // is shown as a toast on the UI thread.
                        if (progressDialog != null) { progressDialog.Dismiss(); progressDialog.Dispose(); progressDialog = null; }
                        if (qusb != null) { try { qusb.Kapat(); qusb.Dispose(); } catch { } qusb = null; }

                        baglanti.activity.RunOnUiThread(() =>
                        {
                            baglanti.activity.OnContentChanged();
                            Toast.MakeText(baglanti.activity, exf.Message, ToastLength.Long).Show();
                        }
                        );
                    }
                })).Start();
            };
            // Unlike group 1, this handler queries on the UI thread without a progress dialog.
            cbnGrup2.ItemSelected += (s, e) =>
            {
                i = 1;
                lstGrup3 = null;
                lstGrup3 = new List<DataShortItem>();
                DataShortItem dse = new DataShortItem();
                dse.Id = -1;
                dse.Kod = "";
                dse.Ad = "-Yok-";
                lstGrup3.Add(dse);
                GC.Collect(0);

                String kodx = "";
                // If the lookup throws, kodx stays "". With "-Yok-" picked, kodx is also "", so
                // group 3 lists Kod3 values under rows whose Kod2 is empty.
                try { kodx = lstGrup2[Convert.ToInt32(cbnGrup2.SelectedItemId)].Kod; }
                catch { }

                TSorgu qryk = new TSorgu(baglanti);
                // The Kod1 lookup here has no try, so a missing group 1 selection throws out of
                // the handler.
                qryk.Sorgu_Ac("SELECT Kod3, IKod3 FROM TblStGrup "
                + " WHERE Kod1 = '" + sqlDeger(lstGrup1[Convert.ToInt32(cbnGrup1.SelectedItemId)].Kod) + "'"
                + "   AND Kod2 = '" + sqlDeger(kodx) + "'"
                + "   AND Kod3 <> ''"
                + "    AND SirketKod = '" + sqlDeger(baglanti.SirketKod) + "' "
                + "GROUP BY Kod3, IKod3 ");
                bool blk = qryk.Kayit_Sonraki();
                while (blk == true)
                {
                    dse = new DataShortItem();
                    dse.Id = i;
                    dse.Kod = qryk.Kayit_Deger("Kod3").ToString();
                    dse.Ad = qryk.Kayit_Deger("IKod3").ToString();
                    lstGrup3.Add(dse);

                    blk = qryk.Kayit_Sonraki();
                    i++;
                }
                qryk.Kapat();
                qryk.Dispose();
                qryk = null;

                if (adpgrup3 != null) { adpgrup3.Dispose(); }
                adpgrup3 = null;
                adpgrup3 = new ArrayAdapter<DataShortItem>(ac.appActivity, Resource.Layout.my_spinner_item, lstGrup3);
                adpgrup3.SetDropDownViewResource(Resource.Layout.my_spinner_item);
                cbnGrup3.Adapter = adpgrup3;
                cbnGrup3.Prompt = "Lütfen grup seçin.";
                GC.Collect(GC.MaxGeneration);
            };
            // Levels 4 and 5 are wired only in the five-spinner layout, and only when EkParam
            // lacks _PRM_BUTCEBLG. Otherwise spinners 4 and 5 are hidden.
            if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") == -1)
            {
                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_BUTCEBLG) == -1)
                {
                    cbnGrup3.ItemSelected += (s, e) =>
                    {
                        // err records the last stage reached, and the toast reports it as
                        // "G4:stage:message". For example, a failure inside Sorgu_Ac shows "G4:3:"
                        // followed by the error text.
                        string err = "1";
                        TSorgu qryg = null;
                        try
                        {
                            i = 1;
                            lstGrup4 = null;
                            lstGrup4 = new List<DataShortItem>();
                            DataShortItem dse = new DataShortItem();
                            dse.Id = -1;
                            dse.Kod = "";
                            dse.Ad = "-Yok-";
                            lstGrup4.Add(dse);
                            err = "2";
                            string kodx = "";
                            try { kodx = lstGrup2[Convert.ToInt32(cbnGrup2.SelectedItemId)].Kod; }
                            catch { }
                            string kody = "";
                            try { kody = lstGrup3[Convert.ToInt32(cbnGrup3.SelectedItemId)].Kod; }
                            catch { }

                            if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_BUTCEBLG) == -1)
                            {
                                err = "3";
                                qryg = new TSorgu(baglanti);
                                qryg.Sorgu_Ac("SELECT Kod4, IKod4 FROM TblStGrup "
                                + " WHERE Kod1 = '" + sqlDeger(lstGrup1[Convert.ToInt32(cbnGrup1.SelectedItemId)].Kod) + "'"
                                + "   AND Kod2 = '" + sqlDeger(kodx) + "'"
                                + "   AND Kod3 = '" + sqlDeger(kody) + "'"
                                + "   AND Kod4 <> ''"
                                + "    AND SirketKod = '" + sqlDeger(baglanti.SirketKod) + "' "
                                + "GROUP BY Kod4, IKod4 ");
                                err = "4";
                                bool blg = qryg.Kayit_Sonraki();
                                while (blg == true)
                                {
                                    dse = new DataShortItem();
                                    dse.Id = i;
                                    dse.Kod = qryg.Kayit_Deger("Kod4").ToString();
                                    dse.Ad = qryg.Kayit_Deger("IKod4").ToString();
                                    lstGrup4.Add(dse);

                                    blg = qryg.Kayit_Sonraki();
                                    i++;
                                }
                                err = "5";
                                qryg.Kapat();
                                qryg.Dispose();
                                qryg = null;

                                GC.Collect(0);
                                err = "6";

                                // The ItemSelected event arrives on the UI thread, and
                                // Activity.RunOnUiThread runs the action immediately when it is
                                // already on that thread. The adapter is therefore replaced before
                                // the handler returns.
                                baglanti.activity.RunOnUiThread(() =>
                                {
                                    // The level 4 adapter has no field, so the old one is taken
                                    // from the spinner and disposed before the new one is set.
                                    if (cbnGrup4.Adapter != null) { cbnGrup4.Adapter.Dispose(); }
                                    cbnGrup4.Adapter = null;

                                    GC.Collect(0);
                                    cbnGrup4.Adapter = new ArrayAdapter<DataShortItem>(ac.appActivity, Resource.Layout.my_spinner_item, lstGrup4);
                                    cbnGrup4.Prompt = "Lütfen grup seçin.";

                                });
                                err = "7";
                            }
                        }
                        catch (Exception exf)
                        {
                            if (qryg != null) { try { qryg.Kapat(); qryg.Dispose(); } catch { } qryg = null; }
                            baglanti.activity.RunOnUiThread(() =>
                            {
                                baglanti.activity.OnContentChanged();
                                Toast.MakeText(baglanti.activity, "G4:" + err + ":" + exf.Message, ToastLength.Long).Show();
                            }
                            );
                        }

                    };
                }

                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_BUTCEBLG) == -1)
                {
                    cbnGrup4.ItemSelected -= (sender, e) => { };
                    cbnGrup4.ItemSelected += (sender, e) =>
                    {
                        // Same pattern as group 1: a non-cancelable progress dialog is shown while
                        // a worker thread builds group 5.
                        ProgressDialog progressDialog = ProgressDialog.Show(ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
                        new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                        {
                            try
                            {
                                i = 1;
                                // A fresh list is built instead of clearing the old one, because the
                                // adapter from the previous pick still wraps the old list until it
                                // is replaced on the UI thread.
                                lstGrup5 = new List<DataShortItem>();
                                DataShortItem dse = new DataShortItem();
                                dse.Id = -1;
                                dse.Kod = "";
                                dse.Ad = "-Yok-";
                                lstGrup5.Add(dse);
                                string kodx = "";
                                try { kodx = lstGrup2[Convert.ToInt32(cbnGrup2.SelectedItemId)].Kod; }
                                catch { }
                                string kody = "";
                                try { kody = lstGrup3[Convert.ToInt32(cbnGrup3.SelectedItemId)].Kod; }
                                catch { }
                                string kodz = "";
                                // Each upper code falls back to "" if its lookup throws, so the
                                // query then matches rows whose code at that level is empty.
                                try { kodz = lstGrup4[Convert.ToInt32(cbnGrup4.SelectedItemId)].Kod; }
                                catch { }

                                // qry and bl are the constructor's locals, captured by this
                                // closure and reused here. The catch block closes the query
                                // through the same variable.
                                qry = new TSorgu(baglanti);
                                qry.Sorgu_Ac("SELECT Kod5, IKod5 FROM TblStGrup "
                                + " WHERE Kod1 = '" + sqlDeger(lstGrup1[Convert.ToInt32(cbnGrup1.SelectedItemId)].Kod) + "'"
                                + "   AND Kod2 = '" + sqlDeger(kodx) + "'"
                                + "   AND Kod3 = '" + sqlDeger(kody) + "'"
                                + "   AND Kod4 = '" + sqlDeger(kodz) + "'"
                                + "   AND Kod5 <> ''"
                                + "    AND SirketKod = '" + sqlDeger(baglanti.SirketKod) + "' "
                                + "GROUP BY Kod5, IKod5 ");
                                bl = qry.Kayit_Sonraki();
                                while (bl == true)
                                {
                                    dse = new DataShortItem();
                                    dse.Id = i;
                                    dse.Kod = qry.Kayit_Deger("Kod5").ToString();
                                    dse.Ad = qry.Kayit_Deger("IKod5").ToString();
                                    lstGrup5.Add(dse);

                                    bl = qry.Kayit_Sonraki();
                                    i++;
                                }
                                qry.Kapat();
                                qry.Dispose();
                                qry = null;

                                GC.Collect(0);

                                baglanti.activity.RunOnUiThread(() =>
                                {
                                    // A new adapter is built on every pick, wrapping the newly
                                    // built lstGrup5.
                                    cbnGrup5.Adapter = new ArrayAdapter<DataShortItem>(ac.appActivity, Resource.Layout.my_spinner_item, lstGrup5);
                                    cbnGrup5.Prompt = "Lütfen grup seçin.";
                                });

                                if (progressDialog != null) { progressDialog.Dismiss(); progressDialog.Dispose(); progressDialog = null; }
                            }
                            catch (Exception exf)
                            {
                                if (progressDialog != null) { progressDialog.Dismiss(); progressDialog.Dispose(); progressDialog = null; }
                                if (qry != null) { try { qry.Kapat(); qry.Dispose(); } catch { } qry = null; }
                                baglanti.activity.RunOnUiThread(() =>
                                {
                                    baglanti.activity.OnContentChanged();
                                    Toast.MakeText(baglanti.activity, "G5:" + exf.Message, ToastLength.Long).Show();
                                }
                                );
                            }
                        })).Start();
                    };
                }
                else
                {
                    // Hidden spinners get no adapter and so have no selection, which makes the
                    // save handler leave lastgrup4 and lastgrup5 as "".
                    cbnGrup4.Visibility = ViewStates.Gone;
                    cbnGrup5.Visibility = ViewStates.Gone;
                }
            }
            #endregion
            // Showing the dialog last means that all handlers are attached and group 1 is filled
            // before the user can interact.
            dlg.Show();
        }
        /// <summary>
        /// Does the same teardown as the cancel button. Afterwards dlg is null.
        /// </summary>
        private void hd(object s, EventArgs e)
        {
            dlg.Dismiss();
            dlg.Dispose();
            dlg = null;
        }
        static void he(object sender, AdapterView.ItemSelectedEventArgs e)
        {
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, for
        /// example a'b becomes a''b. A null value yields "".
        /// </summary>
        static string sqlDeger(object deger)
        {
            string metin = Convert.ToString(deger);
            if (metin == null) { return ""; }
            return metin.Replace("'", "''");
        }
    }
}
