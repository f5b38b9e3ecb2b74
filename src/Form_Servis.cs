/*
 * Runs a settings screen. Prepare_Form loads the layout, fills two spinners from TblSirket, copies
 * stored parameters and the OutAracKm row into the edit boxes, and sets up the licence and save
 * buttons. Saving goes through Kaydet_Servis, which rewrites dnpce.ini line by line, updates
 * YazPort in TblParam, replaces the OutAracKm row and copies the edited values into the shared
 * parameter object. Only a true result from it makes the save button reload the connection's lists
 * on a background thread and then open Form_main. Every method shares the TBaglanti taken from the
 * controller.
 */
using Android.OS;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MelmeFen.DNPCESERVIS;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace MelmeFen
{
    public class Form_Servis
    {
        /// <summary>
        /// Controller passed to Prepare_Form. Its activity hosts every view, and its baglanti is
        /// the same object held in the next field.
        /// </summary>
        private ActivityController ac;
        private TBaglanti baglanti;
        private Spinner cbnSirket;
        private Spinner cbnSube;
        private EditText edtPlasKod;
        private EditText edtLokalUrl;
        private EditText edtBasKM, edtBitKM, edtPort;
        private Button btnLisans;
        private TextView lblFaal;

        private EditText edtSeri, edtSira, edtISeri, edtISira;

        /// <summary>
        /// Filled together, one item each per TblSirket row, so position i in both lists normally
        /// comes from the same row.
        /// </summary>
        private List<DataListItem> arySirket;
        private List<DataListItem> arySube;

        private void Doldur_SirketListe()
        {
            try
            {
                // Running number used as each item's id, so an item's id equals its position: the
                // third row gets id 2.
                int myuniq = 0;
                TSorgu tsr = new TSorgu(baglanti);
                tsr.Sorgu_Ac("SELECT * FROM TblSirket");
                bool ret = tsr.Kayit_Sonraki();
                while (ret)
                {
                    this.arySirket.Add(new DataListItem(myuniq, tsr.Kayit_Deger("SirketKod").ToString(), tsr.Kayit_Deger("SirketKod").ToString(), ""));
                    this.arySube.Add(new DataListItem(myuniq, tsr.Kayit_Deger("SubeKod").ToString(), tsr.Kayit_Deger("SubeKod").ToString(), ""));
                    myuniq++;

                    ret = tsr.Kayit_Sonraki();
                }
                tsr.Kapat();
                tsr.Dispose();
                tsr = null;
            }
            catch (Exception myerr)
            {
                // If reading a row throws, the lists keep the items added before it.
                TGenelFuncs.Goster_HataMsg(myerr.Message, "Doldur_SirketList", baglanti);
            }
        }
        /// <summary>
        /// Selects the spinner entries that match the connection's current company and branch.
        /// pKisit is not read.
        /// </summary>
        private void Doldur_AraBirim(bool pKisit)
        {
            edtLokalUrl.Text = baglanti.Parametre.WEBSERVIS_Local_Url;
            edtPlasKod.Text = baglanti.Parametre.PlasKod;

            int myuniq = 0;

            // With an empty company code, the company spinner keeps its default selection. With a
            // code that is not in the list, myuniq stays 0 and the first entry is selected.
            if (baglanti.SirketKod != "")
            {
                for (int i = 0; i < arySirket.Count; i++)
                {
                    if (arySirket[i].Kod == baglanti.SirketKod)
                    {
                        myuniq = i;
                        break;
                    }
                }
                ((AbsSpinner)this.cbnSirket).SetSelection(myuniq, true);
            }

            myuniq = 0;
            for (int i = 0; i < arySube.Count; i++)
            {
                // SubeKod is numeric, so it is compared as text: a branch of 3 matches an item
                // whose code is "3".
                if (arySube[i].Kod == baglanti.SubeKod.ToString())
                {
                    myuniq = i;
                    break;
                }
            }
            ((AbsSpinner)this.cbnSube).SetSelection(myuniq, true);

            edtPort.Text = baglanti.Parametre.YazPort;
            // These zero defaults stay when OutAracKm has no row. Only its first row is read, and
            // Kaydet_Servis leaves a single row there after saving.
            edtBasKM.Text = "0";
            edtBitKM.Text = "0";

            edtSeri.Text = baglanti.Parametre.FtSeri;
            edtSira.Text = baglanti.Parametre.FtSira.ToString();
            edtISeri.Text = baglanti.Parametre.IrsSeri;
            edtISira.Text = baglanti.Parametre.IrsSira.ToString();


            TSorgu tsr = new TSorgu(baglanti);
            tsr.Sorgu_Ac("SELECT BasKm,BitKm FROM OutAracKm");
            if (tsr.Kayit_Sonraki())
            {
                edtBasKM.Text = tsr.Kayit_Deger("BasKm").ToString();
                edtBitKM.Text = tsr.Kayit_Deger("BitKm").ToString();
            }
            tsr.Kapat();

            // Run_YeniFaaliyet may overwrite this label later, when Prepare_Form is asked to start
            // a new activity.
            lblFaal.Text = baglanti.Parametre.FaalId ;
        }
        /// <summary>
        /// Returns true only after the file, both database writes and the parameter copies have all
        /// finished. An exception not caught inside shows a toast and returns false, but the steps
        /// done before it stay done.
        /// </summary>
        private bool Kaydet_Servis()
        {
            bool result = false;
            try
            {
                string pdnfolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                // The file is deleted and recreated, so it holds exactly the fourteen lines
                // written below: URL, blank, company, blank, branch, activity id, PlasKod, blank,
                // the four Seri/Sira boxes, H, blank.
                string lokalfile = Path.Combine(pdnfolder, "dnpce.ini");
                baglanti.Parametre.PlasKod = edtPlasKod.Text;
                baglanti.Parametre.WEBSERVIS_Local_Url = edtLokalUrl.Text;
                baglanti.Parametre.WEBSERVIS_Net_Url = "";

                if (File.Exists(lokalfile))
                {
                    File.Delete(lokalfile);
                }

                StreamWriter SW2 = File.CreateText(lokalfile);

                SW2.WriteLine(edtLokalUrl.Text);
                SW2.WriteLine("");
                try
                {
                    // Item ids are used directly as list indexes; with no company rows or an id
                    // of 10 or more the current company is written unchanged, keeping every later
                    // line of the file in its place.
                    if (arySirket.Count > 0 && this.cbnSirket.SelectedItemId < 10)
                    {
                        // Ids of -1 or less get a blank line, so the line count stays the same.
                        if (this.cbnSirket.SelectedItemId > -1)
                        {
                            baglanti.SirketKod = arySirket[Convert.ToInt32(this.cbnSirket.SelectedItemId)].Kod;
                            SW2.WriteLine(arySirket[Convert.ToInt32(this.cbnSirket.SelectedItemId)].Kod);
                        }
                        else
                        {
                            SW2.WriteLine("");
                        }
                    }
                    else
                    {
                        SW2.WriteLine(baglanti.SirketKod);
                    }
                }
                catch
                {
                    // If the lookup or conversion throws, a blank line still takes the company's
                    // place.
                    SW2.WriteLine("");
                }
                SW2.WriteLine("");
                try
                {
                    if (arySube.Count > 0 && this.cbnSube.SelectedItemId < 10)
                    {
                        if (this.cbnSube.SelectedItemId > -1)
                        {
                            // The branch code text is converted to int. A non-numeric code throws
                            // here before anything is written, and the catch writes a blank line
                            // instead.
                            baglanti.SubeKod = Convert.ToInt32( arySube[Convert.ToInt32(this.cbnSube.SelectedItemId)].Kod);
                            SW2.WriteLine(arySube[Convert.ToInt32(this.cbnSube.SelectedItemId)].Kod);
                        }
                        else
                        {
                           SW2.WriteLine("");
                        }
                    }
                    else
                    {
                        SW2.WriteLine(baglanti.SubeKod);
                    }
                }
                catch
                {
                    SW2.WriteLine("");
                }

                // Written from the stored parameter, not from the label, so it is whatever was
                // last loaded or set by Run_YeniFaaliyet.
                SW2.WriteLine(ac.baglanti.Parametre.FaalId);
                SW2.WriteLine(edtPlasKod.Text);
                SW2.WriteLine("");
                SW2.WriteLine(edtSeri.Text);
                SW2.WriteLine(edtSira.Text);
                SW2.WriteLine(edtISeri.Text);
                SW2.WriteLine(edtISira.Text);
                SW2.WriteLine("H");
                SW2.WriteLine("");
                SW2.Close();
                SW2.Dispose();
                SW2 = null;

                TSorgu tsr = new TSorgu(baglanti);
                // Single quotes in the port text are doubled, so a'b is sent as a''b. The row is
                // chosen by the company and branch just set above.
                tsr.Sorgu_Calistir("UPDATE TblParam SET YazPort = '" + edtPort.Text.Replace("'", "''") + "' WHERE SirketKod = '" + baglanti.SirketKod + "'   AND SubeKod = " + baglanti.SubeKod.ToString());
                tsr.Kapat();

                // Parsed with the invariant culture, so the decimal point is a dot in both the box
                // and the SQL text. An empty or non-numeric box throws here and makes the method
                // return false, but by then the ini file and the YazPort update are already
                // written.
                string basKm = Convert.ToDecimal(edtBasKM.Text, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                string bitKm = Convert.ToDecimal(edtBitKM.Text, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                // All rows are deleted first, so the table holds only the row inserted next, which
                // Doldur_AraBirim reads back.
                tsr.Sorgu_Calistir("DELETE FROM OutAracKm");
                tsr.Sorgu_Calistir("INSERT INTO OutAracKm(SirketKod,SubeKod,BasKm,BitKm)VALUES('" + baglanti.SirketKod + "'," + baglanti.SubeKod.ToString() + "," + basKm + "," + bitKm + ")");
                tsr.Kapat();

                // eski sirketi elimine et
                string oldsirketkod = "";

                try
                {
                    // Reads the spinner again. When the id was 0 to 9, the company code was
                    // already copied from this same selection, so the codes differ only when that
                    // copy was skipped, for example with an id of 10 or more.
                    if (arySirket.Count > 0 && this.cbnSirket.SelectedItemId != -1)
                    {
                        oldsirketkod = arySirket[Convert.ToInt32(this.cbnSirket.SelectedItemId)].Kod;
                    }
                }
                catch
                {

                }

                if (oldsirketkod != "" && baglanti.SirketKod != oldsirketkod)
                {
                    // When the codes differ, the lists filled by Doldur_KosulList,
                    // Doldur_MemRotaList and Doldur_MemStokList are rebuilt.
                    baglanti.Doldur_KosulList();
                    baglanti.Doldur_MemRotaList();
                    baglanti.Doldur_MemStokList(baglanti);
                }

                baglanti.Parametre.PlasKod = edtPlasKod.Text;
                baglanti.Parametre.YazPort = edtPort.Text;

                baglanti.Parametre.FtSeri = edtSeri.Text;
                // A non-numeric number box leaves the previous FtSira in place instead of failing
                // the save. IrsSira below works the same way.
                try
                {
                    baglanti.Parametre.FtSira = Convert.ToInt32 (edtSira.Text);
                }
                catch
                {

                }

                baglanti.Parametre.IrsSeri = edtISeri.Text;
                try
                {
                    baglanti.Parametre.IrsSira = Convert.ToInt32(edtISira.Text);
                }
                catch
                {

                }

                result = true;
            }
            catch (Exception exc1)
            {
                // The toast is raised through RunOnUiThread, because view calls must run on the UI
                // thread.
                baglanti.activity.RunOnUiThread(() => { baglanti.activity.OnContentChanged(); Android.Widget.Toast.MakeText(baglanti.activity, exc1.Message, Android.Widget.ToastLength.Long).Show(); });
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Resets the local tables and makes a new activity id, but only when no OutBelge row has
        /// IsGonder = 0. Otherwise it shows a message and changes no data.
        /// </summary>
        private void Run_YeniFaaliyet()
        {
            bool bekleyenvarmi = true;
            TSorgu tsr = new TSorgu(ac.baglanti);
            tsr.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutBelge WHERE IsGonder = 0");
            if (tsr.Kayit_Sonraki() && Convert.ToInt32(tsr.Kayit_Deger("LN")) > 0)
            {
                // At least one row with IsGonder = 0 sets bekleyenvarmi to false, which blocks the
                // reset below.
                bekleyenvarmi = false;
            }
            tsr.Kapat();
            tsr.Dispose();
            tsr = null;

            if (bekleyenvarmi)
            {
                tsr = new TSorgu(ac.baglanti);
                try
                {
                    // If one of these statements throws, the later ones and the new id are skipped
                    // and the error is shown.
                    tsr.Sorgu_Calistir("DELETE FROM OutZiyaret");
                    tsr.Sorgu_Calistir("UPDATE TblCari SET IsZiyaret = 0");

                    tsr.Sorgu_Calistir("DELETE FROM OutBelge");
                    tsr.Sorgu_Calistir("DELETE FROM OutBelgeDetay");
                    tsr.Sorgu_Calistir("DELETE FROM TblCari WHERE IsYeni=1");

                    // The id is PlasKod followed by ten digits: two each for the day, month, year,
                    // hour and minute of the current time.
                    ac.baglanti.Parametre.FaalId = ac.baglanti.Parametre.PlasKod + string.Format("{0:ddMMyyHHmm}", DateTime.Now);
                    ac.baglanti.Parametre.Kaydet_LokalParemetreler();
                    try
                    {
                        if (lblFaal != null)
                        {
                            lblFaal.Text = baglanti.Parametre.FaalId;
                        }
                    }
                    catch { }
                }
                catch (Exception exops)
                {
                    TGenelFuncs.Goster_HataMsg(exops.Message, "Faaliyet", ac.baglanti);
                }
                tsr.Kapat();

                tsr.Dispose();
                tsr = null;
            }
            else
            {
                TGenelFuncs.Goster_HataMsg("Gonderilmemiş belgeler mevcut! Yeni Faaliyete başlayamazsınız?", "Faaliyet", ac.baglanti);
            }
            // The connection is closed and reopened on both paths.
            ac.baglanti.Conn_Kapat();
            ac.baglanti.Conn_Ac();
            GC.Collect();
        }
        /// <summary>
        /// Must run before any other member, since it creates the lists and finds the views they
        /// use.
        /// </summary>
        public void Prepare_Form(ActivityController _ac, bool pIsYeniFaaliyet)
        {
            this.arySirket = new List<DataListItem>();
            this.arySube = new List<DataListItem>();
            this.baglanti = _ac.baglanti;
            this.ac = _ac;

            _ac.appActivity.SetContentView(Resource.Layout.FormServis);
            this.cbnSirket = _ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnSirket);
            this.cbnSube = _ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnSube);

            this.edtPlasKod = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtPlasiyerKod);
            this.edtLokalUrl = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtLokalUrl);
            this.edtBasKM = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtBasKm);
            this.edtBitKM = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtBitKm);
            this.edtPort = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtYazPrinPort);

            this.btnLisans = _ac.appActivity.FindViewById<Button>(Resource.Id.btnLisans);
            this.lblFaal = _ac.appActivity.FindViewById<TextView>(Resource.Id.lblFaaliyet);

            this.edtSeri = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtFtSeri);
            this.edtSira = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtFtSira);
            this.edtISeri = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtIrsSeri);
            this.edtISira = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtIrsSira);

            this.cbnSirket.Prompt = "Lütfen şirket seçin.";
            this.cbnSube.Prompt = "Lütfen şube seçin.";

            // The lists are filled before the adapters are built on them.
            Doldur_SirketListe();
            // The adapters are attached before Doldur_AraBirim calls SetSelection, so the
            // stored company and branch stay selected.
            SpinnerListAdapter adapter = new SpinnerListAdapter(_ac.appActivity, this.arySirket);
            this.cbnSirket.Adapter = adapter;

            SpinnerListAdapter adapter1 = new SpinnerListAdapter(_ac.appActivity, this.arySube);
            this.cbnSube.Adapter = adapter1;

            Doldur_AraBirim(false);

            this.btnLisans.Click += new EventHandler(delegate(object param0, EventArgs param1)
            {
                // The address comes from the saved parameter, not from the edit box, so an unsaved
                // URL edit is not used until Kaydet_Servis has run.
                string myurl = @"http://" + baglanti.Parametre.WEBSERVIS_Local_Url + @"/DNPCESERVIS/service.asmx";
                DNPCESERVIS.Service mywebservice = new DNPCESERVIS.Service();
                try
                {
                    mywebservice.Url = myurl;
                    string imei = TDevice.GetDeviceID(ac.appActivity);
                    // A null device id is sent as an empty string.
                    if (imei == null) { imei = ""; }
                    THata mysrhandler = mywebservice.vl_genmmxxml_Android(imei);
                    // HataKod 0 is treated as success; any other value shows HataStr.
                    if (mysrhandler.HataKod == 0)
                    {
                        TGenelFuncs.Goster_Msg ("Lisans alma işlemi başarıyla tamamlandı!", ac.appActivity);
                    }
                    else
                    {
                        TGenelFuncs.Goster_HataMsg(mysrhandler.HataStr, "", baglanti);
                    }
                }
                catch (Exception exc)
                {
                    TGenelFuncs.Goster_HataMsg(exc.Message, "Bağlantı Hatası", baglanti);
                }
                mywebservice = null;
            }
            );


            Button button = ac.appActivity.FindViewById<Button>(Resource.Id.btnFileSaveS);
            button.Click += new EventHandler(delegate(object param0, EventArgs param1)
            {
                // Kaydet_Servis runs on the UI thread, and only a true result starts the reload.
                if (this.Kaydet_Servis())
                {
                    Android.App.ProgressDialog progressDialog = Android.App.ProgressDialog.Show(ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
                    // The reload runs off the UI thread while the dialog, which cannot be
                    // cancelled, stays up. Errors show a toast. Either way the dialog is dismissed
                    // and Form_main is opened on the UI thread.
                    new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                    {
                        try
                        {
                            baglanti.Doldur_KosulList();
                            baglanti.Parametre.Vt_ParametreAl();
                            baglanti.Doldur_MemStokList(baglanti);
                            baglanti.Doldur_MemRotaList(); 
                        }
                        catch (Exception exc1)
                        {
                            baglanti.activity.RunOnUiThread(() => { baglanti.activity.OnContentChanged(); Android.Widget.Toast.MakeText(baglanti.activity, exc1.Message, Android.Widget.ToastLength.Long).Show(); });
                        }
                        if (progressDialog != null)
                        {
                            progressDialog.Dismiss();
                            progressDialog.Dispose();
                        }
                        progressDialog = null;
                        ac.appActivity.RunOnUiThread(() => 
                        {
                            Form_main mform = new Form_main();
                            mform.Prepare_Form(ac);
                        });
                      
                      
                    }))
                    {
                        // Marked as a background thread, so it does not keep the process alive on
                        // its own.
                        IsBackground = true
                    }.Start();
                }
            });

            // Runs last, after the label has been filled, so the new id it writes to lblFaal is
            // the one left showing.
            if (pIsYeniFaaliyet)
            {
                Run_YeniFaaliyet();
            }
        }

        /// <summary>
        /// Empties arySirket and drops both lists. Members that read the lists must not be called
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            arySirket.Clear();
            arySirket = null;
            arySube = null;
            
        }
    }
}
