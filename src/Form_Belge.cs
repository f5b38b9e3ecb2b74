/*
 * Builds and runs the Android screen for a document header (TBelge): dates, two special codes,
 * notes, ship-to customer, payment type and the VAT-included flag. The five-argument Prepare_Form
 * inflates the layout and creates the TBelge, either as a new record or by loading an existing
 * one. It then fills the spinners and calls Doldur_SevkCariler, which loads ship-to customers on a
 * worker thread and applies them on the UI thread. The next button checks the selections against
 * connection parameters, writes them into the shared belge and opens Form_SipKalemList with this
 * form. The parameterless Prepare_Form rebuilds the same screen from the belge already in memory,
 * so the five-argument version must have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using System.Xml.Serialization;


using Android.Media;
using Android.Content;
using Android.App;
using Android.Database;
using Android.Hardware;
using Android.Locations;
using Android.OS;
using Android.Speech;
using Android.Telephony;
using Android.Telephony.Gsm;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;


namespace MelmeFen
{
    /// <summary>
    /// Holds one document's header state across both Prepare_Form overloads. View fields are
    /// replaced each time the layout is inflated, while belge, ac and baglanti carry over.
    /// </summary>
    public class Form_Belge
    {
        private ActivityController ac;
        private TBaglanti baglanti = null;

        /// <summary>
        /// Depot stock entries, loaded only for sales documents or the Birebir type. When an
        /// existing document is reopened, its line quantities are added into these entries.
        /// </summary>
        public ArrayList aracDepoList = null;

        /// <summary>
        /// Special-code items used by both cbnKod1 and cbnKod2. They are built in the same order as
        /// baglanti.memOzelKod, so an index in one matches the other.
        /// </summary>
        private List<DataListItem> lstKod1 = new List<DataListItem>();
        /// <summary>
        /// Ship-to customers filled by Doldur_SevkCariler. Position 0 is always the '-Yok-'
        /// placeholder with an empty code.
        /// </summary>
        private List<DataListItem> lstsevk = new List<DataListItem>();
        /// <summary>
        /// Order matters: when the next button saves, position 0 maps to TFisOdemeTip.otAcik and
        /// any other position maps to otKapali.
        /// </summary>
        private String[] lstodmtip = new String[2] { "Açık", "Kapalı" };

        private string carikod;
        /// <summary>
        /// -1 marks a new document. The back button uses it to choose between the visit screen and
        /// the document list.
        /// </summary>
        public int Id;

        private TBelge belge = null;

        public TFisBelgeTip fisBelgeTip;
        public TFisBelgeTur fisBelgeTur;
        private EditText edtTarih = null;
        private EditText edtVTarih = null;
        private EditText edtSTarih = null;
        private Spinner cbnKod1 = null;
        private Spinner cbnKod2 = null;
        private EditText edtAcklm = null;
        private EditText edtAcklm2 = null;
        private Spinner cbnSevk = null;
        private CheckBox chkKdv = null;

        private Spinner cbnotip = null;

        private EditText edtBelgeNo;

        /// <summary>
        /// Keeps a second tap on btnTedarikci from opening another Form_MusRehber while one is
        /// showing. It is cleared on both cancel and dismiss.
        /// </summary>
        private bool iskeypadclicked;
        private Form_MusRehber keypaddialog;

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling its quotes, so O'Neil
        /// becomes O''Neil. Null yields an empty string, so the concatenation never sees null.
        /// </summary>
        private static string SqlMetin(string deger)
        {
            return deger == null ? "" : deger.Replace("'", "''");
        }

        /// <summary>
        /// Date picker callback. It stores the chosen date on belge and shows it as dd.MM.yyyy,
        /// with day and month zero-padded.
        /// </summary>
        private void Act_TarihDate(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            belge.BTarih = e.Date;
            edtTarih.Text = String.Format("{0:dd.MM.yyyy}", belge.BTarih);

        }

        private void Act_VTarihDate(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            belge.VTarih = e.Date;
            edtVTarih.Text = String.Format("{0:dd.MM.yyyy}", belge.VTarih);
        }

        private void Act_STarihDate(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            belge.STarih = e.Date;
            edtSTarih.Text = String.Format("{0:dd.MM.yyyy}", belge.STarih);

        }

        /// <summary>
        /// Returns at once; the list fill and the spinner update happen later on a worker thread.
        /// belge must already hold CariKod and TesCariKod when this is called. The progress dialog
        /// is closed on both success and failure.
        /// </summary>
        public void Doldur_SevkCariler()
        {
            // The cancelable flag is false, so the dialog stays up until the worker dismisses it.
            ProgressDialog progress = ProgressDialog.Show(ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
            Thread thrd = new Thread((ThreadStart)delegate
            {
                try
                {
                    lstsevk.Clear();
                    // The placeholder keeps index 0 meaning no ship-to. Its empty code is what the
                    // ECZANE check on the next button rejects.
                    lstsevk.Add(new DataListItem((long)0, "", "-Yok-", ""));


                    TSorgu sorgu = new TSorgu(ac.baglanti);
                    // Ids start at 1 because the placeholder takes 0, so each item's id equals its
                    // list position.
                    int i = 1;

                    // By default, lists customers whose head customer is this document's customer.
                    // For example, with CariKod M1 only rows with MerkezCariKod = 'M1' appear.
                    String filtreStr = "   AND MerkezCariKod = '" + SqlMetin(belge.CariKod) + "'";

                    // Under the ECZANE parameter, the head-customer filter is replaced (not
                    // extended) by a fixed group-code filter.
                    if (baglanti.Parametre.EkParam.IndexOf("ECZANE") != -1)
                    {
                        filtreStr = " AND Grup1Kod = '001' ";
                    }
                    String ssiparisguncellemetarihi = "";

                    sorgu.Sorgu_Ac("SELECT CariKod, Unvan FROM TblCari  WHERE SirketKod = '" +
                        SqlMetin(ac.baglanti.SirketKod) + "'" + filtreStr + ssiparisguncellemetarihi);

                    // Kayit_Sonraki is called before the first read. EOF is true while a row is
                    // available to read, and the loop ends when it returns false.
                    bool EOF = sorgu.Kayit_Sonraki();
                    while (EOF)
                    {
                        lstsevk.Add(new DataListItem(i, Convert.ToString(sorgu.Kayit_Deger("CariKod")), Convert.ToString(sorgu.Kayit_Deger("Unvan")), ""));
                        i++;
                        EOF = sorgu.Kayit_Sonraki();
                    }

                    sorgu.Kapat();
                    sorgu.Dispose();
                    sorgu = null;



                    if (progress != null)
                    {
                        progress.Dismiss();
                        progress.Dispose();
                    }


                    // The adapter and selection are set on the UI thread because they touch views.
                    // The loop reselects the stored TesCariKod; if nothing matches, the spinner
                    // keeps its default first item.
                    ac.baglanti.activity.RunOnUiThread(() => {

                        SpinnerListAdapter adp = new SpinnerListAdapter(ac.appActivity, lstsevk);
                        cbnSevk.Adapter = adp;
                        cbnSevk.Prompt = ("Lütfen sevk cari seçin.");

                        for (var i1 = 0; i1 < lstsevk.Count; i1++)
                        {
                            if (lstsevk[i1].Kod == belge.TesCariKod)
                            {
                                cbnSevk.SetSelection(i1, true);
                                break;
                            };
                        }
                    });



                }
                catch (Exception ex)
                {
                    if (progress != null)
                    {
                        progress.Dismiss();
                        progress.Dispose();
                    }

                    // On failure the ship-to spinner keeps whatever adapter it had, and the
                    // exception message is shown as a toast.
                    ac.appActivity.RunOnUiThread(() => {

                        ac.appActivity.OnContentChanged();
                        Toast.MakeText(ac.appActivity, ex.Message, ToastLength.Long).Show();
                    });
                }

            });

            thrd.Start();

        }



        /// <summary>
        /// An Id of -1 starts a new document for pCariKod; any other Id loads that document. Click
        /// handlers are attached before belge is created, which works because they only run on
        /// later taps.
        /// </summary>
        public void Prepare_Form(ActivityController _ac, String pCariKod, int pId, TFisBelgeTip pFisBelgeTip, TFisBelgeTur pFisBelgeTur)
        {
            Id         = pId;
            ac         = _ac;
            baglanti   = _ac.baglanti;
            carikod    = pCariKod;
            fisBelgeTip = pFisBelgeTip;
            fisBelgeTur = pFisBelgeTur;

            // Inflating the layout replaces all earlier views, so every view field is looked up
            // again below.
            _ac.appActivity.SetContentView(Resource.Layout.FormBelge);


            edtTarih    = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtBTarih);
            edtVTarih   = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtVTarih);
            edtSTarih   = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtSTarih);
            cbnKod1     = _ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnKod1);
            cbnKod2     = _ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnKod2);
            edtAcklm    = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtAcklm);
            edtAcklm2   = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtAcklm2);
            cbnSevk     = _ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnSevk);
            chkKdv      = _ac.appActivity.FindViewById<CheckBox>(Resource.Id.chkKdv);
            cbnotip     = _ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnOTip);
            TextView lblsevk = _ac.appActivity.FindViewById<TextView>(Resource.Id.lblSevk);
            edtBelgeNo  = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtBelgeNo);

            // Parameters are matched as substrings of EkParam. The date-lock parameter disables
            // all three date fields, so their pickers cannot be reached by tapping.
            if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_TARIHKILIT) != -1)
            {
                edtTarih.Enabled = false;
                edtTarih.Focusable = false;

                edtVTarih.Enabled = false;
                edtVTarih.Focusable = false;

                edtSTarih.Enabled = false;
                edtSTarih.Focusable = false;

            }

            if (baglanti.Parametre.EkParam.IndexOf("ECZANE") != -1)
            {
                lblsevk.Text = "Toptancı:";
            }

            if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") != -1)
            {
                TextView lblcari = _ac.appActivity.FindViewById<TextView>(Resource.Id.lblMusteri);
                lblcari.Text = "Bayi:";
            }

            //TblBelgeOzelKod

            for (var i = 0; i < baglanti.memOzelKod.Count; i++)
            {
                // Item ids are the memOzelKod index. The next button treats the selected id as a
                // position in lstKod1.
                lstKod1.Add(new DataListItem((long)i, ((TBelgeOzelKod)baglanti.memOzelKod[i]).Kod, ((TBelgeOzelKod)baglanti.memOzelKod[i]).Tanim, ""));
            }

            SpinnerListAdapter adp1 = new SpinnerListAdapter(_ac.appActivity, lstKod1);
            cbnKod1.Adapter = adp1;
            cbnKod1.Prompt = "Lütfen Belge Özel kod 1 seçin.";

            // Kod2 draws from the same code list as Kod1, so OKod2S is also read back from
            // lstKod1.
            SpinnerListAdapter adp12 = new SpinnerListAdapter(_ac.appActivity, lstKod1);
            cbnKod2.Adapter = adp12;
            cbnKod2.Prompt = "Lütfen Belge Özel kod 2 seçin.";

            ArrayAdapter<string> adp3 = new ArrayAdapter<string>(_ac.appActivity, Resource.Layout.SimpleSpinnerItem, lstodmtip);
            adp3.SetDropDownViewResource(Resource.Layout.SimpleSpinnerItem);
            cbnotip.Adapter = adp3;
            // New documents default to open payment; existing documents are reselected further
            // below.
            cbnotip.SetSelection(0, true);

            Button btnGeri = _ac.appActivity.FindViewById<Button>(Resource.Id.btnGeri);
            btnGeri.Click += (object sender, EventArgs e) =>
            {
                // A new document returns to the visit screen for the customer. An existing one
                // returns to the document list for the same type and tur.
                if (this.Id == -1)
                {
                    Form_Ziyaret.Prepare_Form(ac, this.carikod);
                }
                else
                {
                    Form_BelgeList flist = new Form_BelgeList();
                    flist.Prepare_Form(ac, this.fisBelgeTip, this.fisBelgeTur);
                }
            };

            Button btnTedarikci = _ac.appActivity.FindViewById<Button>(Resource.Id.btnTedarikci);

            btnTedarikci.Click += (object sender, EventArgs e) =>
            {

                if (!iskeypadclicked)
                {
                    iskeypadclicked = true;
                    keypaddialog = null;
                    keypaddialog = new Form_MusRehber(this.ac, this.carikod);
                    keypaddialog.dlg.CancelEvent += delegate
                    {
                        iskeypadclicked = false;
                    };

                    keypaddialog.dlg.DismissEvent += delegate
                    {
                        // Only a confirmed result changes the ship-to selection, and only if its
                        // code exists in lstsevk. In every case the guard and the dialog reference
                        // are cleared.
                        if (keypaddialog.isresultok)
                        {
                            if (lstsevk != null)
                            {
                                for (var i1 = 0; i1 < lstsevk.Count; i1++)
                                {
                                    if (lstsevk[i1].Kod == keypaddialog.resultstr)
                                    {
                                        cbnSevk.SetSelection(i1, true);
                                        break;
                                    };
                                }
                            }
                        }
                        iskeypadclicked = false;
                        keypaddialog = null;
                    };

                }
            };

            Button btnIleri = _ac.appActivity.FindViewById<Button>(Resource.Id.btnIleri);

            btnIleri.Click += (object sender, EventArgs e) =>
                {
                    // The selected item id is used as a position in lstsevk. With nothing selected
                    // the id is -1, and TesCariKod keeps its earlier value.
                    if (((AdapterView)cbnSevk).SelectedItemId > -1) { this.belge.TesCariKod = lstsevk[Convert.ToInt32(((AdapterView)cbnSevk).SelectedItemId)].Kod; }


                    // Under ECZANE a wholesaler is required. Picking the '-Yok-' placeholder
                    // leaves TesCariKod empty and stops here, before the other fields are copied.
                    if (baglanti.Parametre.EkParam.IndexOf("ECZANE") != -1)
                    {
                        if (this.belge.TesCariKod.Trim() == "")
                        {
                            TGenelFuncs.Goster_UyarMsg("Toptancı Seçilmeli!", ac.appActivity);
                            return;
                        }
                    }

                    // Each special code is copied before its mandatory check. A failing check
                    // therefore leaves the fields before it already written to belge.
                    if (((AdapterView)cbnKod1).SelectedItemId > -1) { this.belge.OKod1S = lstKod1[Convert.ToInt32(((AdapterView)cbnKod1).SelectedItemId)].Kod; }
                    if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_OKOD1ZOR) != -1)
                    {
                        if (this.belge.OKod1S == "")
                        {
                            TGenelFuncs.Goster_UyarMsg("Lütfen Kod-1 seçimi yapın!", ac.appActivity);
                            return;
                        }
                    }


                    if (((AdapterView)cbnKod2).SelectedItemId > -1) { this.belge.OKod2S = lstKod1[Convert.ToInt32(((AdapterView)cbnKod2).SelectedItemId)].Kod; }
                    if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_OKOD2ZOR) != -1)
                    {
                        if (this.belge.OKod2S == "")
                        {
                            TGenelFuncs.Goster_UyarMsg("Lütfen Kod-2 seçimi yapın!", ac.appActivity);
                            return;
                        }
                    }

                    this.belge.BelgeNo  = edtBelgeNo.Text;
                    // Position 0 of lstodmtip is 'Açık', so id 0 maps to otAcik and 1 maps to
                    // otKapali.
                    this.belge.FisOdemeTip = ((AdapterView)cbnotip).SelectedItemId == 0 ? TFisOdemeTip.otAcik : TFisOdemeTip.otKapali;
                    this.belge.IsKdvDah = chkKdv.Checked;

                    //Açıklamalar        
                    this.belge.Acklm1   = edtAcklm.Text;
                    this.belge.Acklm2   = edtAcklm2.Text;

                    // The line-item screen receives this same belge and this form, so the header
                    // values set above go with it.
                    Form_SipKalemList flistk = new Form_SipKalemList();
                    flistk.Prepare_Form(ac, belge, this);

                };

            // belge is created only here. The click handlers above read it only when tapped.
            belge = new TBelge(baglanti, fisBelgeTip, fisBelgeTur, TFisBelgeCins.bcNormal);


            //araç deposunda sipariş veya sevk getir
            if (belge.FisBelgeTur == TFisBelgeTur.btSatis || belge.FisBelgeTip == TFisBelgeTip.btBirebir)
            {
                // Loaded under the same sales-or-Birebir condition that the edit path below checks
                // before looping over this list.
                aracDepoList = TGenelFuncs.Al_DepoListe(baglanti);       
            }

            if (pId == -1)
            {
                // For a new document, the id comes from Al_MaxID and the customer record is opened
                // so its due days and head customer are available.
                belge.Id = belge.Al_MaxID();
                belge.CariKod = pCariKod;
                belge.Cari.Kayit_Ac(this.carikod); //Cari Tanımı Açılıyor

                // The due date is moved forward from the value the new TBelge already holds by the
                // customer's VadeGun; for example, VadeGun 30 adds 30 days.
                belge.VTarih = belge.VTarih.AddDays(belge.Cari.VadeGun);

                // With the branch-shipping parameter, a branch customer becomes the ship-to and
                // its head becomes the billed customer. For example, branch B1 with MerkezCariKod
                // M1 ends with CariKod M1 and TesCariKod B1. Doldur_SevkCariler then lists M1's
                // branches and preselects B1.
                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._LPRM_SEVKCARISUBE) != -1)
                {
                    if (belge.Cari.MerkezCariKod.Trim() != "")
                    {
                        belge.TesCariKod = belge.CariKod;
                        belge.CariKod = belge.Cari.MerkezCariKod;
                        // The customer record is reopened so that belge.Cari describes the head
                        // customer rather than the branch.
                        belge.Cari.Kayit_Ac(belge.CariKod); //Cari Tanımı Açılıyor
                    }
                }

            }
            else
            {
                // For an existing document, loads the record for pId, including the BelgeKalem
                // lines used below.
                belge.Kayit_Ac(pId); //belge Açılıyor
               
                //Eğer Araç Depo Satış ise miktar arttırılıyor
                if (belge.FisBelgeTip == TFisBelgeTip.btFatura || belge.FisBelgeTip == TFisBelgeTip.btIrsaliye || belge.FisBelgeTip == TFisBelgeTip.btBirebir)
                {
                    // For each line, adds its BazMiktar to the first depot entry with the same
                    // StokKod. For example, Miktar 10 and a line of 3 gives 13. Lines with no
                    // matching depot entry are skipped.
                    if (belge.FisBelgeTur == TFisBelgeTur.btSatis || belge.FisBelgeTip == TFisBelgeTip.btBirebir) {

                            for (int i = 0; i < belge.BelgeKalem.Count; i++)
                            {
                                TBelgeDetay belgedet = (TBelgeDetay)belge.BelgeKalem[i];

                                for (int j = 0; j < aracDepoList.Count; j++)
                                {
                                    TDepo tdepo1 = (TDepo)aracDepoList[j];
                                    if (tdepo1.StokKod == belgedet.StokKod)
                                    {
                                        tdepo1.Miktar = tdepo1.Miktar + (belgedet.BazMiktar);
                                        break;
                                    }
                                }

                            }
                    }
                }

                // memOzelKod order matches lstKod1, so the index found here is the spinner
                // position. If there is no match, the spinner keeps its first item.
                for (var i = 0; i < baglanti.memOzelKod.Count; i++)
                {
                    if (((TBelgeOzelKod)baglanti.memOzelKod[i]).Kod == belge.OKod1S)
                    {
                        cbnKod1.SetSelection(i, true);
                        break;
                    }
                }

                for (var i = 0; i < baglanti.memOzelKod.Count; i++)
                {
                    if (((TBelgeOzelKod)baglanti.memOzelKod[i]).Kod == belge.OKod2S)
                    {
                        cbnKod2.SetSelection(i, true);
                        break;
                    }
                }

                //Açıklamalar
                edtAcklm.Text   = belge.Acklm1;
                edtAcklm2.Text  = belge.Acklm2;

                if (this.belge.FisOdemeTip == TFisOdemeTip.otAcik)
                {
                    cbnotip.SetSelection(0, true);
                }
                else
                {
                    cbnotip.SetSelection(1, true);
                }
                
            }

            // Called only after belge is filled, because the worker thread reads belge.CariKod and
            // belge.TesCariKod.
            Doldur_SevkCariler();

            edtTarih.Text       = String.Format("{0:dd.MM.yyyy}", belge.BTarih);
            edtVTarih.Text      = String.Format("{0:dd.MM.yyyy}", belge.VTarih);
            edtSTarih.Text      = String.Format("{0:dd.MM.yyyy}", belge.STarih);

            edtBelgeNo.Text     = belge.BelgeNo;
            chkKdv.Checked      = belge.IsKdvDah;
            

            edtTarih.Click += delegate
            {
                // Android's DatePickerDialog takes a zero-based month, hence Month - 1; March (3)
                // is passed as 2.
                DatePickerDialog dlg = new DatePickerDialog(this.ac.appActivity, Act_TarihDate, this.belge.BTarih.Year, this.belge.BTarih.Month - 1, this.belge.BTarih.Day);
                    dlg.Show();
            };

            edtVTarih.Click += delegate
            {

                DatePickerDialog dlg = new DatePickerDialog(this.ac.appActivity, Act_VTarihDate, this.belge.VTarih.Year, this.belge.VTarih.Month - 1, this.belge.VTarih.Day);
                    dlg.Show();
            };

            edtSTarih.Click += delegate
            {


                DatePickerDialog dlg = new DatePickerDialog(this.ac.appActivity, Act_STarihDate, this.belge.STarih.Year, this.belge.STarih.Month - 1, this.belge.STarih.Day);
                dlg.Show();

            };

            // Load-request documents skip this header step: VAT-included is forced off and the
            // line-item screen opens at once.
            if (belge.FisBelgeTip == TFisBelgeTip.btYukTalep)
            {
                belge.IsKdvDah = false;

                Form_SipKalemList flistk = new Form_SipKalemList();
                flistk.Prepare_Form(ac, belge, this);
            }


        }


        /// <summary>
        /// Rebuilds the screen from the existing belge, ac and baglanti, so it works only after the
        /// five-argument overload has run. belge itself is not reloaded; only the ship-to list is
        /// queried again.
        /// </summary>
        public void Prepare_Form()
        {

            // A fresh layout means fresh views, so every handler below is attached again.
            ac.appActivity.SetContentView(Resource.Layout.FormBelge);


            edtTarih = ac.appActivity.FindViewById<EditText>(Resource.Id.edtBTarih);
            edtVTarih = ac.appActivity.FindViewById<EditText>(Resource.Id.edtVTarih);
            edtSTarih = ac.appActivity.FindViewById<EditText>(Resource.Id.edtSTarih);
            cbnKod1 = ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnKod1);
            cbnKod2 = ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnKod2);
            edtAcklm = ac.appActivity.FindViewById<EditText>(Resource.Id.edtAcklm);
            edtAcklm2 = ac.appActivity.FindViewById<EditText>(Resource.Id.edtAcklm2);
            cbnSevk = ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnSevk);
            chkKdv = ac.appActivity.FindViewById<CheckBox>(Resource.Id.chkKdv);
            cbnotip = ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnOTip);
            TextView lblsevk = ac.appActivity.FindViewById<TextView>(Resource.Id.lblSevk);
            edtBelgeNo = ac.appActivity.FindViewById<EditText>(Resource.Id.edtBelgeNo);

            if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_TARIHKILIT) != -1)
            {
                edtTarih.Enabled = false;
                edtTarih.Focusable = false;

                edtVTarih.Enabled = false;
                edtVTarih.Focusable = false;

                edtSTarih.Enabled = false;
                edtSTarih.Focusable = false;

            }

            if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") != -1)
            {
                TextView lblcari = ac.appActivity.FindViewById<TextView>(Resource.Id.lblMusteri);
                lblcari.Text = "Bayi:";
            }

            Button btnGeri = ac.appActivity.FindViewById<Button>(Resource.Id.btnGeri);
            btnGeri.Click +=  (object sender, EventArgs e) =>
                {
                    if (this.Id == -1)
                    {
                        Form_Ziyaret.Prepare_Form(ac, this.carikod);
                    }
                    else
                    {
                        Form_BelgeList flist = new Form_BelgeList();
                        flist.Prepare_Form(ac, this.fisBelgeTip, this.fisBelgeTur);
                    }
                };

            Button btnTedarikci = ac.appActivity.FindViewById<Button>(Resource.Id.btnTedarikci);

            btnTedarikci.Click += (object sender, EventArgs e) =>
            {
                if (!iskeypadclicked)
                {
                    iskeypadclicked = true;
                    keypaddialog = null;
                    keypaddialog = new Form_MusRehber(this.ac, this.carikod);
                    keypaddialog.dlg.CancelEvent += delegate
                    {
                        iskeypadclicked = false;
                    };

                    keypaddialog.dlg.DismissEvent += delegate
                    {
                        if (keypaddialog.isresultok)
                        {
                            if (lstsevk != null)
                            {
                                for (var i1 = 0; i1 < lstsevk.Count; i1++)
                                {
                                    if (lstsevk[i1].Kod == keypaddialog.resultstr)
                                    {
                                        cbnSevk.SetSelection(i1, true);
                                        break;
                                    };
                                }
                            }
                        }
                        iskeypadclicked = false;
                        keypaddialog = null;
                    };

                }
            };

            Button btnIleri = ac.appActivity.FindViewById<Button>(Resource.Id.btnIleri);

            btnIleri.Click += (object sender, EventArgs e) =>
            {
                // Same selection copies and mandatory checks as the other overload's next handler,
                // except the payment type is set last here.
                if (((AdapterView)cbnSevk).SelectedItemId > -1) { this.belge.TesCariKod = lstsevk[Convert.ToInt32(((AdapterView)cbnSevk).SelectedItemId)].Kod; }
                if (baglanti.Parametre.EkParam.IndexOf("ECZANE") != -1)
                {
                    if (this.belge.TesCariKod.Trim() == "")
                    {
                        TGenelFuncs.Goster_UyarMsg("Toptancı Seçilmeli!", ac.appActivity);
                        return;
                    }
                }

                if (((AdapterView)cbnKod1).SelectedItemId > -1) { this.belge.OKod1S = lstKod1[Convert.ToInt32(((AdapterView)cbnKod1).SelectedItemId)].Kod; }
                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_OKOD1ZOR) != -1)
                {
                    if (this.belge.OKod1S == "")
                    {
                        TGenelFuncs.Goster_UyarMsg("Lütfen Özel Kod 1 seçimi yapın!", ac.appActivity);
                        return;
                    }
                }


                if (((AdapterView)cbnKod2).SelectedItemId > -1) { this.belge.OKod2S = lstKod1[Convert.ToInt32(((AdapterView)cbnKod2).SelectedItemId)].Kod; }
                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_OKOD2ZOR) != -1)
                {
                    if (this.belge.OKod2S == "")
                    {
                        TGenelFuncs.Goster_UyarMsg("Lütfen Özel Kod 2 seçimi yapın!", ac.appActivity);
                        return;
                    }
                }

                this.belge.BelgeNo = edtBelgeNo.Text;

                this.belge.IsKdvDah = chkKdv.Checked;

                //Açıklamalar        
                this.belge.Acklm1 = edtAcklm.Text;
                this.belge.Acklm2 = edtAcklm2.Text;

                // Spinner id 0 means open, and any other value means closed.
                if (((AdapterView)cbnotip).SelectedItemId == 0)
                {
                    this.belge.FisOdemeTip = TFisOdemeTip.otAcik;
                }
                else
                {
                    this.belge.FisOdemeTip = TFisOdemeTip.otKapali;
                }


                Form_SipKalemList flistk = new Form_SipKalemList();
                flistk.Prepare_Form(ac, belge, this);

            };


            // Cleared first so that calling this overload again does not add a second copy of the
            // codes.
            lstKod1.Clear();
            int i;
            for (i = 0; i < baglanti.memOzelKod.Count; i++)
            {
                lstKod1.Add(new DataListItem((long)i, ((TBelgeOzelKod)baglanti.memOzelKod[i]).Kod, ((TBelgeOzelKod)baglanti.memOzelKod[i]).Tanim, ""));
            }

            SpinnerListAdapter adp1 = new SpinnerListAdapter(ac.appActivity, lstKod1);
            cbnKod1.Adapter = adp1;
            cbnKod1.Prompt = "Lütfen Belge Özel kod seçin.";

            for (i = 0; i < baglanti.memOzelKod.Count; i++)
            {
                if (((TBelgeOzelKod)baglanti.memOzelKod[i]).Kod == belge.OKod1S)
                {
                    cbnKod1.SetSelection(i, true);
                    break;
                }
            }

            SpinnerListAdapter adp2 = new SpinnerListAdapter(ac.appActivity, lstKod1);
            cbnKod2.Adapter = adp2;
            cbnKod2.Prompt = "Lütfen Belge Özel kod seçin.";

            for (i = 0; i < baglanti.memOzelKod.Count; i++)
            {
                if (((TBelgeOzelKod)baglanti.memOzelKod[i]).Kod == belge.OKod2S)
                {
                    cbnKod2.SetSelection(i, true);
                    break;
                }
            }

            //Açıklamalar
            this.edtAcklm.Text = belge.Acklm1; 
            this.edtAcklm2.Text = belge.Acklm2;

            //Ödeme Tipi
            ArrayAdapter<string> adp3 = new ArrayAdapter<string>(ac.appActivity, Resource.Layout.SimpleSpinnerItem, lstodmtip);
            adp3.SetDropDownViewResource(Resource.Layout.SimpleSpinnerItem);            
            cbnotip.Adapter = adp3;

            cbnotip.SetSelection(0, true);
            if (this.belge.FisOdemeTip == TFisOdemeTip.otAcik)
            {
                cbnotip.SetSelection(0, true);
            }
            else
            {
                cbnotip.SetSelection(1, true);
            }
            chkKdv.Checked = belge.IsKdvDah;

            edtTarih.Text       = String.Format("{0:dd.MM.yyyy}", belge.BTarih);
            edtVTarih.Text      = String.Format("{0:dd.MM.yyyy}", belge.VTarih);
            edtSTarih.Text      = String.Format("{0:dd.MM.yyyy}", belge.STarih);
            // Here the date fields are made non-focusable regardless of the date-lock parameter,
            // so a tap is handled as a click and opens the picker. They stay enabled unless the
            // lock set above applies.
            edtTarih.Focusable  = false;
            edtVTarih.Focusable = false;
            edtSTarih.Focusable = false;

            edtTarih.Click += delegate
            {


                DatePickerDialog dlg = new DatePickerDialog(this.ac.appActivity, Act_TarihDate, this.belge.BTarih.Year, this.belge.BTarih.Month - 1, this.belge.BTarih.Day);
                dlg.Show();
                
            };

            edtVTarih.Click += delegate
            {

                DatePickerDialog dlg = new DatePickerDialog(this.ac.appActivity, Act_VTarihDate, this.belge.VTarih.Year, this.belge.VTarih.Month - 1, this.belge.VTarih.Day);
                dlg.Show();

            };

            edtSTarih.Click += delegate
            {


                DatePickerDialog dlg = new DatePickerDialog(this.ac.appActivity, Act_STarihDate, this.belge.STarih.Year, this.belge.STarih.Month - 1, this.belge.STarih.Day);
                dlg.Show();
            };


            // Refills lstsevk and reselects belge.TesCariKod. Until the worker finishes, the
            // freshly inflated ship-to spinner has no adapter.
            Doldur_SevkCariler();



        }
    }
}
