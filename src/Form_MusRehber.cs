/*
 * Shows a customer-picker dialog that loads CariKod and Unvan rows from TblCari and reports the
 * one the user taps. The constructor builds the dialog, wires its buttons and list, shows it, then
 * starts an unfiltered load. Doldur_SevkCariler queries on a background thread and builds a new
 * list with a "-Yok-" entry at position 0. It then swaps that list and a fresh adapter in on the
 * UI thread. A row tap reads lstsevk by position, sets resultstr and isresultok, and closes the
 * dialog.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.OS;
using System.Threading;

namespace MelmeFen
{
	public class Form_MusRehber
	{
		public string RehberKod = "";
		ListView lstMus;
		/// <summary>
		/// Position of the last tapped row, or -1 before any tap.
		/// </summary>
		private int tempid = -1;
		string carikod = "";

		ActivityController ac;
		TBaglanti baglanti;
		EditText edtbul;
        public String resultstr = "";
        public bool IsRehber = false;
        public bool IsRehberOk = false;

        /// <summary>
        /// Backs the list adapter, so a tapped row's position indexes straight into it, with
        /// position 0 being the "-Yok-" entry.
        /// </summary>
        public List<DataListItem> lstsevk = new List<DataListItem>();
        public bool isresultok;
        public Dialog dlg;

        /// <summary>
        /// Left-pads to three digits: 7 gives "007", 42 gives "042", and 123 or longer is returned
        /// unchanged.
        /// </summary>
        private String Basamak2(Int32 pValue)
        {
            String sRetVal = pValue.ToString();
            if (pValue.ToString().Length == 1)
            {
                sRetVal = "00" + pValue.ToString();
            }
            else
            {
                if (pValue.ToString().Length == 2)
                {
                    sRetVal = "0" + pValue.ToString();
                }
            }
            return sRetVal;
        }

        public void Doldur_SevkCariler(string pkisit)
        {
            // The progress dialog cannot be cancelled, so both the success and the failure paths
            // dismiss it.
            ProgressDialog progressDialog = ProgressDialog.Show(ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
            new Thread(new ThreadStart(delegate
            {
                TSorgu sorgu = null;
                try{
                    List<DataListItem> yeniListe = new List<DataListItem>();
                    // Entry with an empty Kod, so tapping "-Yok-" sets resultstr to "".
                    yeniListe.Add(new DataListItem(0, "", "-Yok-", ""));

                    sorgu = new TSorgu(ac.baglanti);

                    int i = 1;
                    // By default only customers under the given main customer code are listed,
                    // with single quotes doubled inside the literal.
                    string ekisit = "   AND MerkezCariKod = '" + (carikod ?? "").Replace("'", "''") + "'";

                    // When EkParam contains "ECZANE", the group 001 filter replaces the main
                    // customer filter, so carikod has no effect.
                    if (baglanti.Parametre.EkParam.IndexOf("ECZANE") != -1)
                    {
                        ekisit = " AND Grup1Kod = '001' ";
                    }

                    string ekisit2 = "";
                    // A null or empty search adds no filter; otherwise the text is matched as a
                    // substring of either the code or the title.
                    if (pkisit != null && pkisit != "")
                    {
                        string guvenliKisit = pkisit.Replace("'", "''");
                        ekisit2 = " AND (CariKod LIKE '%" + guvenliKisit + "%' OR Unvan LIKE '%" + guvenliKisit + "%')";
                    }

                    sorgu.Sorgu_Ac("SELECT CariKod, Unvan" +
                                    " FROM TblCari " +
                                    " WHERE SirketKod = '" + ac.baglanti.SirketKod + "'" +
                                    ekisit + ekisit2);
                    bool next = sorgu.Kayit_Sonraki();
                    while (next)
                    {

                            // Ids continue from 1 after the placeholder's 0, matching list
                            // positions.
                            yeniListe.Add(new DataListItem(i, Convert.ToString(sorgu.Kayit_Deger("CariKod")), Convert.ToString(sorgu.Kayit_Deger("Unvan")), ""));
                            i++;
                            next = sorgu.Kayit_Sonraki();
                        
                    }

                    sorgu.Kapat();
                    sorgu.Dispose();
                    sorgu = null;
                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                        progressDialog.Dispose();
                    }
                    // The list and its adapter are replaced together on the UI thread, so the item
                    // click always indexes the list that is on screen.
                    ac.baglanti.activity.RunOnUiThread(delegate
                    {
                        lstsevk = yeniListe;
                        SpinnerListAdapter adapter = new SpinnerListAdapter(ac.appActivity, lstsevk);
                        lstMus.Adapter = adapter;
                    });
                }
                catch (Exception ex)
                {
                    if (sorgu != null)
                    {
                        try
                        {
                            sorgu.Dispose();
                        }
                        catch (Exception)
                        {
                        }
                        sorgu = null;
                    }
                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                        progressDialog.Dispose();
                    }
                    // After a failure the earlier list stays on screen and the exception message
                    // is shown as a toast.
                    ac.appActivity.RunOnUiThread(delegate
                    {
                        ac.appActivity.OnContentChanged();
                        Toast.MakeText(ac.appActivity, ex.Message, ToastLength.Long).Show();
                    });
                }
            }))
            {
                IsBackground = true
            }.Start(); //Thread sonu

        }

		public Form_MusRehber(ActivityController _ac, string pCariKod)
		{
			carikod = pCariKod;
			ac = _ac;
			baglanti = _ac.baglanti;

            dlg = new Dialog(_ac.appActivity);
			dlg.SetContentView(Resource.Layout.MusRehberi);

			lstMus = dlg.FindViewById<ListView>(Resource.Id.lstMus);

			edtbul = dlg.FindViewById<EditText>(Resource.Id.edtBul);
			Button btnMusVazgec = dlg.FindViewById<Button>(Resource.Id.btnMusVazgec);

			btnMusVazgec.Click += delegate {
				dlg.Dismiss();
			};

			Button btnMusTamam = dlg.FindViewById<Button>(Resource.Id.btnMusTamam);

			// The OK button re-runs the search with the typed text; picking a customer happens
			// only through a row tap.
			btnMusTamam.Click += delegate {
				string valuecom = edtbul.Text;
			
				Doldur_SevkCariler(valuecom);
			};

			lstMus.ItemClick += delegate (object sender, AdapterView.ItemClickEventArgs args) {

				tempid = args.Position;

                isresultok = true;
                resultstr = lstsevk[tempid].Kod;
                dlg.Dismiss();
			};

            // The dialog appears before loading, so the list stays empty until the background
            // query finishes.
            dlg.Show();
            Doldur_SevkCariler("");

		}

	}
}
