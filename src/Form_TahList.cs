using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Provider;
using System.Collections.Generic;
using System.Threading;
using Android.Graphics;

namespace MelmeFen
{
    public class Form_TahList
    {
        /// <summary>
        /// Stays -1 until a row is tapped.
        /// </summary>
        private int tmpid = -1;
        ActivityController ac;
        List<DataListItem> tmpList = new List<DataListItem> { };

        void SilSor_DlgConfirmClick(object sender, DialogClickEventArgs e)
        {
            // -1 is the positive ("Evet") button; "Hayır" shares this handler and gives -2, so it
            // closes the dialog without deleting.
            if (e.Which == -1)
            {
                TTahsilat obj;

                obj = new TTahsilat(ac.baglanti);
                obj.Kayit_Ac(Convert.ToInt32(tmpList[tmpid].UstCode));
                obj.Kayit_Sil(Convert.ToInt32(tmpList[tmpid].UstCode));
                obj.Dispose();
                obj = null;

                // Reload so the list positions match the stored rows again after a row is removed.
                Doldur_Liste();
            }
        }

        void lst_DlgClick(object sender, DialogClickEventArgs e)
        {
            // Which is the index into the items array built in Prepare_Form: 0 is "Düzelt" and 1
            // is "Sil".
            if (e.Which == 0) /* Düzenle */
            {
                Form_Tahsilat obj;

                obj = new Form_Tahsilat();

                obj.Prepare_Form(ac, tmpList[tmpid].Kod, Convert.ToInt32(tmpList[tmpid].UstCode));
            }
            else if (e.Which == 1) /* Sil */
            {
                AlertDialog.Builder alertdialog;

                alertdialog = new AlertDialog.Builder(ac.baglanti.activity);
                alertdialog.SetMessage("Kaydı silmek istediğinize emin misiniz?").SetPositiveButton("Evet", SilSor_DlgConfirmClick).SetNegativeButton("Hayır", SilSor_DlgConfirmClick).Show();
            }
        }

        void Doldur_Liste()
        {
            ProgressDialog progressDialog;
            String err;
            int ic;

            // err marks the last step reached, and ic counts the rows added. Both appear in the
            // error toast as "ic:err:message".
            err = "1";

            tmpList.Clear();

            ic = 0;

            progressDialog = ProgressDialog.Show(ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);

            new Thread(new ThreadStart(delegate
            {
                TSorgu srg = null;
                String sorgu;
                bool srgkayit;
                String slt1;
                String tip;
                DataListItem dataitem;

                try
                {
                    srg = new TSorgu(ac.baglanti);
                    err = "2";

                    sorgu = "SELECT T.Id, T.Acklm, C.Unvan, T.Tip, T.DovizTutar AS Tutar, T.CariKod, T.IsBelge " +
                            " FROM OutTahsilat T LEFT JOIN TblCari C ON (C.Carikod = T.CariKod AND C.SirketKod = T.SirketKod) " +
                            " WHERE T.SirketKod = '" + Convert.ToString(ac.baglanti.SirketKod).Replace("'", "''") + "' " +
                            "   AND T.SubeKod = " + ac.baglanti.SubeKod.ToString() + " " +
                            "   AND T.IsGonder = 0 ";

                    err = "3";

                    srg.Sorgu_Ac(sorgu);
                    srgkayit = srg.Kayit_Sonraki();

                    while (srgkayit == true)
                    {
                        slt1 = "";
                        err = "4";
                        String unvan;
                        unvan = Convert.ToString(srg.Kayit_Deger("Unvan"));
                        // Names longer than 40 characters are cut to 39; a name of exactly 40 is
                        // kept whole.
                        if (unvan.Length > 40)
                            unvan = unvan.Substring(0, 39);

                        tip = Convert.ToString(srg.Kayit_Deger("Tip"));
                        slt1 = tip + "-" + unvan;

                        err = "5";
                        dataitem = new DataListItem();
                        err = "5.1";
                        // A zero-based row index that matches the ListView position stored in
                        // tmpid.
                        dataitem.Id = ic;
                        err = "5.2";
                        dataitem.Kod = srg.Kayit_Deger("CariKod").ToString();
                        err = "5.3";
                        dataitem.Ad = slt1;
                        err = "6";
                        // Stores the record Id as text; the edit and delete handlers parse it back
                        // with Convert.ToInt32.
                        dataitem.UstCode = Convert.ToInt32(srg.Kayit_Deger("Id")).ToString();
                        // Two decimals with grouping in the current culture, for example 1234.5
                        // becomes "1,234.50" where comma groups.
                        dataitem.AltCode = String.Format("{0:#,##0.00}", Convert.ToDouble(srg.Kayit_Deger("Tutar")));
                        err = "7";
                        tmpList.Add(dataitem);
                        err = "8";
                        ic = ic + 1;

                        srgkayit = srg.Kayit_Sonraki();
                        err = "9";
                    }

                    srg.Kapat();
                    srg.Dispose();
                    srg = null;

                    err = "10";

                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                        progressDialog.Dispose();
                    }

                    err = "12";

                    // The adapter can only be attached on the UI thread.
                    ac.baglanti.activity.RunOnUiThread(() =>
                    {
                        ListView listView;
                        BelgeListAdapter adapter;

                        listView = ac.appActivity.FindViewById<ListView>(Resource.Id.lst_h_kriterleri);
                        adapter = new BelgeListAdapter(ac.appActivity, tmpList);
                        listView.Adapter = adapter;
                    });

                    err = "13";
                }

                catch (Exception exp)
                {
                    if (srg != null)
                    {
                        srg.Kapat();
                        srg.Dispose();
                        srg = null;
                    }

                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                        progressDialog.Dispose();
                    }

                    ac.appActivity.RunOnUiThread(() =>
                    {
                        ac.appActivity.OnContentChanged();
                        Toast.MakeText(ac.appActivity, ic.ToString() + ":" + err + ":" + exp.Message, ToastLength.Long).Show();
                    });
                }
            })) { IsBackground = true }.Start();
        }

        public void Prepare_Form(ActivityController _ac)
        {
            ListView listView;
            Button button;

            ac = _ac;
            _ac.appActivity.SetContentView(Resource.Layout.h_list);

            listView = _ac.appActivity.FindViewById<ListView>(Resource.Id.lst_h_kriterleri);
            button = _ac.appActivity.FindViewById<Button>(Resource.Id.btn_h_Tazele);

            button.Click += delegate
            {
                Form_Ziyaret.Prepare_Form(_ac, "");

                return;
            };

            Doldur_Liste();

            listView.ItemClick += (object sender, Android.Widget.AdapterView.ItemClickEventArgs args) =>
            {
                AlertDialog alertdialog;
                String[] items = new String[] { "Düzelt", "Sil" };
                AlertDialog.Builder builder;

                // Remembered so the option and confirmation handlers know which row to act on.
                tmpid = args.Position;

                builder = new AlertDialog.Builder(_ac.appActivity);
                builder.SetTitle("İşlem seçin.");
                builder.SetItems(items, lst_DlgClick);
                alertdialog = builder.Create();

                alertdialog.Show();
            };
        }
    }
}
