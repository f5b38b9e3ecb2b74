/*
 * Moves data between the device's local SQLite tables and a remote web service reached through the
 * DNPCESERVIS.Service proxy, whose URL the constructor fixes once. Al_VeriDosya downloads a
 * compressed file of statements, clears local reference tables and replays the file in one
 * transaction. The Transfer_ senders read pending Out rows, send them, and flag or delete them
 * only when the returned THata has HataKod 0. Aktar_Belge maps a TBelge for three of those
 * senders. Progress goes to one TextView through RunOnUiThread, and failures mostly end as a
 * message plus a false, null or default return.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Widget;
using System.IO;
using Mono.Data.Sqlite;
namespace MelmeFen
{
    public class TTransfer
    {
        /// <summary>
        /// Public and set to the same act_main as activity in the constructor. The methods use frm
        /// and activity interchangeably to post work to the UI thread, so replacing one without the
        /// other would split UI updates across two activities.
        /// </summary>
        public act_main frm;
        /// <summary>
        /// Full service address, built once in the constructor and copied into each new proxy's
        /// Url. Switching between the local and network address therefore means creating a new
        /// TTransfer.
        /// </summary>
        string urlStr = "";
        /// <summary>
        /// Copy of the constructor's selector; the URL choice it drives is already built into
        /// urlStr.
        /// </summary>
        byte baglantiTip;
        /// <summary>
        /// Shared connection object. It supplies Parametre values such as PlasKod, FaalId and the
        /// service hosts, the SirketKod and SubeKod defaults, and SqlConn for the import
        /// transaction, and it is handed to every TSorgu created here.
        /// </summary>
        TBaglanti baglanti;
        act_main activity;
        /// <summary>
        /// Status label found once in the constructor. Every progress message sets its Text and
        /// calls PostInvalidate inside RunOnUiThread, because Android views may only be touched on
        /// the UI thread.
        /// </summary>
        TextView lbl ;

        public TTransfer(TBaglanti pBaglanti,act_main pactivity, byte pBaglantiTip)
        {
            activity = pactivity;
            frm = pactivity;
            baglantiTip = pBaglantiTip;
            baglanti = pBaglanti;
            lbl = activity.FindViewById<TextView>(Resource.Id.lbl_main);


            // Only the exact value 0 selects WEBSERVIS_Local_Url; 1 or any other byte falls
            // through to WEBSERVIS_Net_Url.
            if (pBaglantiTip == 0)
            {
                urlStr = "http://" + baglanti.Parametre.WEBSERVIS_Local_Url + "/DNPCESERVIS/service.asmx";
            }
            else
            {
                urlStr = "http://" + baglanti.Parametre.WEBSERVIS_Net_Url + "/DNPCESERVIS/service.asmx";
            }
        }
        /// <summary>
        /// Reachability probe that calls Al_Versiyon on a new proxy and ignores the value it
        /// returns. A call that completes gives true. Any exception, such as a wrong host, a
        /// refused connection or a timeout, is swallowed without a message and gives false, so
        /// callers can test the link quietly before starting a transfer.
        /// </summary>
        public bool IsBaglanti()
        {
            bool result = false;
            MelmeFen.DNPCESERVIS.Service dd = new DNPCESERVIS.Service();
            dd.Url = urlStr;
            try { dd.Al_Versiyon(); result =true;}
            catch (Exception) {
              
            }
            dd = null;


            return result;

        }

           /// <summary>
           /// Asks the service whether this device may sync by sending its id to
           /// vl_chkmmxxml_Android and returning that boolean. The id comes from
           /// TDevice.GetDeviceID for the given activity and is also shown in a toast. A null or
           /// whitespace-only id is replaced by the placeholder aa, so the service always receives
           /// a non-blank string. Any exception shows its message in a toast and yields false, and
           /// Al_VeriDosya relies on that false to stop before any download.
           /// </summary>
           public Boolean Transfer_LisansVarmi(Android.App.Activity ac)
           {
               bool result = false;
               MelmeFen.DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
               dsrv.Url = urlStr;
               try
               {

                   string id =  TDevice.GetDeviceID(ac);
                   activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, id, ToastLength.Long).Show(); });

                   // A null id is turned into an empty string first, so the Trim call below cannot
                   // throw.
                   if (id == null)
                   {
                       id = "";
                   }
                   if (id.Trim() == "")
                   {
                       id = "aa";
                   }

                   result = dsrv.vl_chkmmxxml_Android(id);

               }
               catch (Exception ex)
               {
                   activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, ex.Message, ToastLength.Long).Show(); });
                   result = false;
               }

               dsrv = null;

               return result;
           }
           /// <summary>
           /// Full refresh of local reference data, gated step by step: version probe, licence
           /// check, server-side preparation with _Al_Veri, download with GetFile, write DATA.zip,
           /// decompress to DATA.out, clear local tables, count lines, then execute each line
           /// inside one SQLite transaction. A failed gate shows a toast and returns false. The
           /// return becomes true once GetFile reports Result 0, even when deletions or individual
           /// statements later fail, because those errors are caught locally.
           /// </summary>
           public Boolean Al_VeriDosya()
        {
            Boolean result = false;
            // Both temporary files live in the folder returned for SpecialFolder.Personal and are
            // deleted again after a successful import.
            String dpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            String natPath = System.IO.Path.Combine(dpath, "DATA.zip");

            activity.RunOnUiThread(() => { lbl.Text = "Veri eşleme başlıyor!"; lbl.PostInvalidate(); });
            DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
            dsrv.Url = urlStr;
            // A failed Al_Versiyon call aborts before the licence check and before anything on
            // disk or in the database changes, returning false with a toast.
            try
            {
                dsrv.Al_Versiyon();
            }
            catch
            {
                activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, "Bağlantı sağlanamadı!", ToastLength.Long).Show(); });
                return false;
            }

            frm.RunOnUiThread(() => { lbl.Text = "Veri alım devam ediyor. Bekleyin..."; lbl.PostInvalidate(); });
            try
            {

                // Transfer_LisansVarmi builds its own proxy and shows its own toasts; the long
                // Timeout values set below apply only to dsrv.
                if (Transfer_LisansVarmi(activity))
                {
                    // The proxy's Timeout is in milliseconds, so 999999 gives the server about
                    // 16.7 minutes to prepare the data before the call fails into the outer catch.
                    dsrv.Timeout = 999999;
                    // _Al_Veri prepares data for this connection's PlasKod. A false answer ends
                    // with a toast and no download, and local tables stay as they were.
                    Boolean btr = dsrv._Al_Veri(baglanti.Parametre.PlasKod, true);
                    if (btr)
                    {

                        frm.RunOnUiThread(() => { lbl.Text = "Veriler merkezden alınıyor..."; lbl.PostInvalidate(); });
                        dsrv.Timeout = 999999;
                        // GetFile returns a TUpdateStat, and its data byte array is used only when
                        // Result is 0. Any other value shows a toast and returns false, with local
                        // data untouched.
                        DNPCESERVIS.TUpdateStat xml1 = dsrv.GetFile(baglanti.Parametre.PlasKod);

                        if (xml1.Result == 0)
                        {
                            // A DATA.zip left over from an interrupted run is removed before the
                            // new payload is written.
                            if (System.IO.File.Exists(natPath))
                            {
                                System.IO.File.Delete(natPath);
                            }
                            frm.RunOnUiThread(() => { lbl.Text = "Veri açılıyor..."; lbl.PostInvalidate(); });
                            byte[] uploadBytes = xml1.data;

                            String path = natPath;

                            // FileMode.Create creates the file or truncates an existing one, and
                            // the whole payload is written in a single Write call. A null data
                            // array would throw here and land in the outer catch.
                            System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

                            fs.Write(uploadBytes, 0, uploadBytes.Length);
                            fs.Close();
                            try
                            {
                                fs.Flush();
                            }
                            catch { }

                            fs = null;

                            // A stale DATA.out is deleted before decompression, so the File.Exists
                            // test after it can only see output produced in this run. Without
                            // that, a failed decompression would replay old data.
                            String nataPath2 = System.IO.Path.Combine(dpath, "DATA.out");
                            if (System.IO.File.Exists(nataPath2))
                            {
                                System.IO.File.Delete(nataPath2);
                            }

                            // compression.Decompress reads DATA.zip and writes DATA.out. If it
                            // fails, the result is either a missing DATA.out below or an exception
                            // that reaches the outer catch.
                            compression.Decompress(natPath, nataPath2);

                            // GC.Collect forces a full collection here, between decompression and
                            // import. It does not change any result, and the same call follows
                            // most transfers in this class.
                            System.GC.Collect();

                            // The reset and import happen only when DATA.out exists. When it is
                            // missing, the local tables stay untouched, yet the method still
                            // reports success after this block.
                            Boolean btr2 = System.IO.File.Exists(nataPath2);
                           
                            if (btr2)
                            {
                                if (System.IO.File.Exists(natPath))
                                {
                                    System.IO.File.Delete(natPath);
                                }
                               
                    
                                frm.RunOnUiThread(() => { lbl.Text = "Eski veriler sıfırlanıyor..."; lbl.PostInvalidate(); });
                                // tblno counts the DELETEs that finished, so when one throws,
                                // tblno equals that statement's zero-based position in the list
                                // below. For example, a failure on TblStGrup leaves tblno at 2,
                                // after TblParam and TblStok succeeded.
                                TSorgu sorgu = new TSorgu(baglanti);
                                int tblno = 0;

                                try
                                {
                                    // The deletes run in this order and outside any transaction. A
                                    // failing one stops the rest, leaving earlier tables emptied
                                    // and later ones full, and the import still runs afterwards on
                                    // top of them.
                                    sorgu.Sorgu_Calistir("DELETE FROM TblParam");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblStok");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblStGrup");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblStokBarkod");
                                    tblno++;
                                    // Rows with IsYeni other than 0 survive this delete, which
                                    // keeps the rows that Transfer_YeniCari has yet to send.
                                    sorgu.Sorgu_Calistir("DELETE FROM TblCari WHERE IsYeni=0 ");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblRota");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblRotaPlan");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblDoviz");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblDovizKur");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblAracDepo");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblCaUrun");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblFiyatDetay");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblSebep");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblCariHar");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblPdaDizayn");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblKosul");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblKosulTip");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblKosulDetay");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblKosulDetayEk");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblSepetUst");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblSepetKat");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblSepetKalem");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblBelgeOzelKod");
                                    tblno++;
                                    // OutAracKm is emptied on each download, so the BasKm and
                                    // BitKm row sent by Transfer_AracKM is cleared here rather
                                    // than right after sending.
                                    sorgu.Sorgu_Calistir("DELETE FROM OutAracKm");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblSirket");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblCaGrup");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblKrediGOde");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblLokalDepo");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblOranSinir");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblFiyatIndeks");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblFiyatIndeksDt");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblTefat");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblAytRisk");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblStokHar");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblVade");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblAlakasyon");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblBarkodTip");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblSarjDetay");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblPlasYasak");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblLisk");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblAlakasyon");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblKosulDetayGl");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblOzelGrp");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblOneriSiparis");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblStokDepo");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblSecimCari");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblSecimler");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblCokluStokDepo");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblYatirimBilgi");
                                    tblno++;sorgu.Sorgu_Calistir("DELETE FROM TblStokSira");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblAcikSiparis");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM TblButceBilgi");
                                    tblno++;
                                    // Out tables are cleared selectively: only rows already
                                    // flagged IsGonder = 1 go, so unsent OutTahsilat, OutBelge and
                                    // OutBelgeDetay rows survive. The OutTahsilat and
                                    // OutBelgeDetay deletes use a subquery on OutBelge, so they
                                    // must run before OutBelge itself is cleared. Once the sent
                                    // OutBelge rows are gone, those subqueries would match nothing
                                    // and the dependent rows would stay behind.
                                    sorgu.Sorgu_Calistir("DELETE FROM OutTahsilat WHERE IsGonder = 1 ");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM OutTahsilat  WHERE IsBelge = 1 AND BelgeId IN (SELECT Id FROM OutBelge WHERE IsGonder=1) ");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM OutBelgeDetay  WHERE BelgeId IN (SELECT Id FROM OutBelge WHERE IsGonder=1) ");
                                    tblno++;
                                    sorgu.Sorgu_Calistir("DELETE FROM OutBelge  WHERE IsGonder = 1 ");
                                    tblno++;
                                  
                                  
                                }
                               
                               
                                
                                catch
                                {
                                    // The catch only shows tblno in a toast, and processing then
                                    // continues with the import.
                                    activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, "Silenemeyen Tablo var!! TabloNo:" +tblno.ToString(), ToastLength.Long).Show(); });
                        
                                 }
                               
                                frm.RunOnUiThread(() => { lbl.Text = "Veriler sisteme alınıyor..."; lbl.PostInvalidate(); });

                                int cnt =0 ;
                                  int c=0;
                                int k = 0;
                                String str = "";

                                // The first pass over DATA.out only counts lines, so the progress
                                // percentage has a denominator; the file is opened again for the
                                // real import.
                                StreamReader fa = System.IO.File.OpenText(nataPath2);
                                while ((str = fa.ReadLine()) != null)
                                {
                                    cnt++;
                                }
                                int maxcnt = cnt;
                                fa.Close();
                                fa = null;
                                frm.RunOnUiThread(() => { lbl.Text = "Veri sayısı hesaplandı..."; lbl.PostInvalidate(); });
                                // This TSorgu is released here, and a new one is created after
                                // BeginTransaction on baglanti.SqlConn, so the statement runner
                                // used for the import is built while the transaction is open.
                                if (sorgu != null)
                                {
                                    sorgu.Dispose();
                                }
                                sorgu = null;
                                System.GC.Collect();
                                
                                frm.RunOnUiThread(() => { lbl.Text = "Veriler yazılıyor..."; lbl.PostInvalidate(); });
                                fa = System.IO.File.OpenText(nataPath2);
                                
                                 c = 0;

                                if (sorgu != null)
                                {
                                    sorgu.Dispose();
                                    sorgu = null;
                                }



                                // Every import line runs between this BeginTransaction and the
                                // Commit below, so statements that go through baglanti.SqlConn are
                                // written by SQLite in one commit rather than one per line.
                                SqliteTransaction mytransaction = baglanti.SqlConn.BeginTransaction();
                                sorgu = new TSorgu(baglanti);
                                 k = 0;
                                while ((str = fa.ReadLine()) != null)
                                {
                                    c++;
                                    k++;
                                   
                                    // Progress is posted from inside the loop. Once k reaches 50,
                                    // the label shows eight characters after INTO in the current
                                    // line plus the percentage, and k restarts. For example, with
                                    // maxcnt 1000 and c 250 the text ends in % 25, from
                                    // 250*100/1000 in integer division. For a line without INTO,
                                    // IndexOf returns -1 and Substring starts at 4; if that line
                                    // is shorter than 12 characters, Substring throws and the
                                    // exception is swallowed.
                                    frm.RunOnUiThread(() =>
                                    {
                                        if (k >= 50)
                                        {
                                            try
                                            {
                                                lbl.Text = "Veriler yazılıyor..." + str.Substring(str.IndexOf("INTO") + 5, 8) + " % " + Convert.ToString(Convert.ToInt32((c * 100) / maxcnt));
                                                k = 0;
                                            }
                                            catch
                                            {

                                            }
                                        }
                                    });
                                    // Each line is executed on its own, and a failing statement is
                                    // skipped without any message, so a partly broken file still
                                    // commits every statement that succeeded.
                                    try
                                    {
                                        sorgu.Sorgu_Calistir2(str);
                                    }
                                    catch
                                    {
                                      
                                    }
                                }

                                fa.Close();
                                fa.Dispose();
                                fa = null;

                                // Commit writes every statement that succeeded above in one step.
                                mytransaction.Commit();
                                sorgu.Dispose();
                                sorgu = null;
                                // Both temporary files are removed after a committed import, so
                                // the next run starts without leftovers.
                                if (System.IO.File.Exists(nataPath2))
                                {
                                    System.IO.File.Delete(nataPath2);
                                }

                                if (System.IO.File.Exists(natPath))
                                {
                                    System.IO.File.Delete(natPath);
                                }
                                 // After the import, TblCari.IsZiyaret is set to 1 for each row
                                 // that has an OutZiyaret entry of Tip Z with the same CariKod and
                                 // SirketKod. OutZiyaret is not among the tables cleared above, so
                                 // its rows still exist at this point.
                                 sorgu = new TSorgu(baglanti);
                                sorgu.Sorgu_Calistir("UPDATE TblCari SET IsZiyaret=1  WHERE TblCari.CariKod IN (SELECT Z.CariKod FROM OutZiyaret Z WHERE Z.SirketKod = TblCari.SirketKod AND Z.Tip = 'Z') ");
                                sorgu.Dispose(); sorgu = null;
                                System.GC.Collect();

                            }

                            // The success toast appears whenever GetFile returned Result 0,
                            // including the case where DATA.out was missing.
                            activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, "Veriler Alındı!", ToastLength.Long).Show(); });
                            result = true;
                        }
                        else
                        {
                            activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, "Veri alınamadı!", ToastLength.Long).Show(); });
                        }
                    }
                    else
                    {
                        activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, "Veri hazırlanamadı!", ToastLength.Long).Show(); });
                    }

                }
                else
                {
                    activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, "Lisans bulunamadı!", ToastLength.Long).Show(); });
                }

            }
            catch (Exception ex)
            {
                // Any exception from the licence check onward that was not caught locally,
                // including write, decompression and import errors, ends here with false and a
                // message.
                TGenelFuncs.Goster_HataMsg(ex.Message, "Veri Alım", baglanti);

            }

            dsrv = null;



            return result;
        }

        /// <summary>
        /// Returns true when any OutAracKm row has both BasKm and BitKm above zero. The reader is
        /// closed and disposed on the normal path; a query error shows a message and returns false.
        /// </summary>
        public bool IsAracKmGirilmis()
        {
            bool result = false;
            try
            {
                TSorgu sorgu = new TSorgu(baglanti);
                sorgu.Sorgu_Ac("SELECT BasKm,BitKm FROM OutAracKm WHERE (BasKM > 0 AND BitKM >0) ");
                if (sorgu.Kayit_Sonraki())
                {
                    result = true;
                }
                sorgu.Kapat();
                sorgu.Dispose();
                sorgu = null;
            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "IsAracKMGirilmis", baglanti);
            }

            return result;
        }

        /// <summary>
        /// Converts one TBelge, with its main, Kapak and Depozit line lists, into the service types
        /// and sends them in a single Al_Belge call. pSirketKod and pSubeKod come from the caller,
        /// so Transfer_Belge can send each stored document under its own company and branch, while
        /// the online senders use baglanti's values. Returns true only for HataKod 0; otherwise
        /// HataStr is shown. Any exception, such as a non-numeric Acklm1 in a depot transfer, is
        /// shown and gives false.
        /// </summary>
        public Boolean Aktar_Belge(DNPCESERVIS.Service pSrv, TBelge pBelge, string pSirketKod, int pSubeKod)
        {
            bool result = false;
            try
            {
                MelmeFen.DNPCESERVIS._TBelge b;
                MelmeFen.DNPCESERVIS._TBelgeDetay[] bkalem = new DNPCESERVIS._TBelgeDetay[pBelge.BelgeKalem.Count];
                MelmeFen.DNPCESERVIS._TBelgeDetay[] bkapak = new DNPCESERVIS._TBelgeDetay[pBelge.BelgeKapakKalem.Count];
                MelmeFen.DNPCESERVIS._TBelgeDetay[] bdepozit = new DNPCESERVIS._TBelgeDetay[pBelge.BelgeDepozitKalem.Count];
                MelmeFen.DNPCESERVIS._TBelgeDetay dk = null;
                TBelgeDetay bk = null;

                // Kalem_Birlestir runs on the caller's TBelge when IsAktarKalemBirles is set.
                // Transfer_OnlineBelge may already have called it under IsKayitKalemBirles, so
                // both flags can apply to the same document.
                if (baglanti.Parametre.IsAktarKalemBirles)
                {
                    pBelge.Kalem_Birlestir();
                }

                // The header is copied field by field. A field added to the service's _TBelge
                // needs a matching line here, or it is sent with its default value.
                b = new DNPCESERVIS._TBelge();
                b.Acklm1 = pBelge.Acklm1;
                b.Acklm2 = pBelge.Acklm2;
                b.Acklm3 = pBelge.Acklm3;
                b.Acklm4 = Convert.ToString(pBelge.Acklm4);
                b.Acklm5 = Convert.ToString(pBelge.Acklm5);
                b.Acklm6 = Convert.ToString(pBelge.Acklm6);
                b.Acklm7 = Convert.ToString(pBelge.Acklm7);
                b.Acklm8 = Convert.ToString(pBelge.Acklm8);
                b.Acklm9 = Convert.ToString(pBelge.Acklm9);
                b.Acklm10 = Convert.ToString(pBelge.Acklm10);
                b.RotaKod = pBelge.RotaKod;
                b.Adres1 = pBelge.Adres1;
                b.Adres2 = pBelge.Adres2;
                b.AIsk1 = pBelge.AIsk1;
                b.AIsk1Id = pBelge.AIsk1Id;
                // The five header discount Tip fields are sent as empty strings; only the rate, Id
                // and Tutar come from the document.
                b.AIsk1Tip = "";
                b.AIsk1Tutar = pBelge.AIsk1Tutar;

                b.AIsk2 = pBelge.AIsk2;
                b.AIsk2Id = pBelge.AIsk2Id;
                b.AIsk2Tip = "";
                b.AIsk2Tutar = pBelge.AIsk2Tutar;


                b.AIsk3 = pBelge.AIsk3;
                b.AIsk3Id = pBelge.AIsk3Id;
                b.AIsk3Tip = "";
                b.AIsk3Tutar = pBelge.AIsk3Tutar;

                b.AIsk4 = pBelge.AIsk4;
                b.AIsk4Id = pBelge.AIsk4Id;
                b.AIsk4Tip = "";
                b.AIsk4Tutar = pBelge.AIsk4Tutar;

                b.AIsk5 = pBelge.AIsk5;
                b.AIsk5Id = pBelge.AIsk5Id;
                b.AIsk5Tip = "";
                b.AIsk5Tutar = pBelge.AIsk5Tutar;

                b.BelgeNo = pBelge.BelgeNo;
                // BTarih is sent as midnight of its own day, so a time of 14:35 becomes 00:00 and
                // only the date reaches the service. ITarih, PTarih, STarih and VTarih keep their
                // time parts. The new DateTime has Kind Unspecified, whatever the Kind of
                // pBelge.BTarih was.
                b.BTarih = new DateTime(pBelge.BTarih.Year, pBelge.BTarih.Month, pBelge.BTarih.Day, 0, 0, 0);
                b.CariKod = pBelge.CariKod;
                b.BelgeCins = pBelge.BelgeCins;
                b.BelgeTip = pBelge.BelgeTip;
                b.BelgeTur = pBelge.BelgeTur;
                b.OdemeTip = pBelge.OdemeTip;

                b.IlaveTutar = pBelge.IlaveTutar;
                b.IptalSebepKod = pBelge.IptalSebepKod;
                b.IsIptal = pBelge.IsIptal;
                b.IsYazdir = pBelge.IsYazdir;
                b.ITarih = pBelge.ITarih;
                b.MasrafTutar = pBelge.MasrafTutar;
                b.OKod1S = pBelge.OKod1S;
                b.OKod2S = pBelge.OKod2S;
                b.OKod3S = pBelge.OKod3S;
                b.OKod4S = pBelge.OKod4S;
                b.OKod5S = pBelge.OKod5S;
                b.PTarih = pBelge.PTarih;
                b.STarih = pBelge.STarih;
                b.TesAdres1 = pBelge.TesAdres1;
                b.TesAdres2 = pBelge.TesAdres2;
                b.TesCariKod = pBelge.TesCariKod;
                b.TesVd = pBelge.TesVd;
                b.TesVn = pBelge.TesVn;
                b.Unvan = pBelge.Unvan;
                b.VadeGun = pBelge.VadeGun;
                b.Vd = pBelge.Vd;
                b.Vn = pBelge.Vn;
                b.VTarih = pBelge.VTarih;
                b.Acklm10 = pBelge.Acklm10;
                b.IsKdvDah = pBelge.IsKdvDah;
                b.TevkifatPay = pBelge.TevkifatPay;
                b.TevkifatPayda = pBelge.TevkifatPayda;
                b.EkMaliyetTutar = pBelge.EkMaliyetTutar;
                b.OtvTutar = pBelge.OtvTutar;

                // Main lines are mapped with their full detail, including twelve discount slots
                // that each carry a rate, an Id and a KO1 value. The Kapak and Depozit loops below
                // copy far fewer fields.
                for (int i = 0; i < pBelge.BelgeKalem.Count; i++)
                {
                    dk = new DNPCESERVIS._TBelgeDetay();
                    bk = ((TBelgeDetay)pBelge.BelgeKalem[i]);

                    dk.StokKod = bk.StokKod;
                    dk.BazMiktar = bk.BazMiktar;
                    dk.BdlId = bk.BdlId;
                    dk.BdlIsk = bk.BdlIsk;
                    dk.Birim = bk.Birim;
                    dk.Doviz = bk.Doviz;
                    dk.DovizFiyat = bk.DovizFiyat;
                    dk.DovizKur = bk.DovizKur;
                    dk.Fiyat = bk.Fiyat;
                    dk.IlaveTutar = bk.IlaveTutar;
                    dk.IsBedelsiz = bk.IsBedelsiz;
                    dk.Isk1 = bk.Isk1;
                    dk.Isk1Id = bk.Isk1Id;
                    dk.Isk1KO1 = bk.Isk1KO1;
                    dk.Isk2 = bk.Isk2;
                    dk.Isk2Id = bk.Isk2Id;
                    dk.Isk2KO1 = bk.Isk2KO1;
                    dk.Isk3 = bk.Isk3;
                    dk.Isk3Id = bk.Isk3Id;
                    dk.Isk3KO1 = bk.Isk3KO1;
                    dk.Isk4 = bk.Isk4;
                    dk.Isk4Id = bk.Isk4Id;
                    dk.Isk4KO1 = bk.Isk4KO1;
                    dk.Isk5 = bk.Isk5;
                    dk.Isk5Id = bk.Isk5Id;
                    dk.Isk5KO1 = bk.Isk5KO1;
                    dk.Isk6 = bk.Isk6;
                    dk.Isk6Id = bk.Isk6Id;
                    dk.Isk6KO1 = bk.Isk6KO1;
                    dk.Isk7 = bk.Isk7;
                    dk.Isk7Id = bk.Isk7Id;
                    dk.Isk7KO1 = bk.Isk7KO1;
                    dk.Isk8 = bk.Isk8;
                    dk.Isk8Id = bk.Isk8Id;
                    dk.Isk8KO1 = bk.Isk8KO1;
                    dk.Isk9 = bk.Isk9;
                    dk.Isk9Id = bk.Isk9Id;
                    dk.Isk9KO1 = bk.Isk9KO1;
                    dk.Isk10 = bk.Isk10;
                    dk.Isk10Id = bk.Isk10Id;
                    dk.Isk10KO1 = bk.Isk10KO1;
                    dk.Isk11 = bk.Isk11;
                    dk.Isk11Id = bk.Isk11Id;
                    dk.Isk11KO1 = bk.Isk11KO1;
                    dk.Isk12 = bk.Isk12;
                    dk.Isk12Id = bk.Isk12Id;
                    dk.Isk12KO1 = bk.Isk12KO1;
                    dk.IsKdvDah = bk.IsKdvDah;
                    dk.IsYuzdeSepet = bk.IsYuzdeSepet;
                    dk.KalemTip = bk.KalemTip;
                    dk.Kdv = bk.Kdv;
                    dk.Miktar = bk.Miktar;
                    dk.Miktar2 = bk.Miktar2;
                    dk.SepetKod = bk.SepetKod;
                    dk.Tarih = bk.Tarih;
                    dk.VadeGun = bk.VadeGun;
                    dk.VTarih = bk.VTarih;
                    dk.SebepKod = bk.SebepKod;
                    dk.CikisTip = bk.CikisTip;
                    dk.KdvFiyat = bk.KdvFiyat;
                    dk.TevkifatTutar = bk.TevkifatTutar;
                    dk.EkMaliyetTutar = bk.EkMaliyetTutar;
                    dk.OtvOran = bk.OtvOran;
                    dk.OtvTutar = bk.OtvTutar;

                    dk.SipFisNo = Convert.ToString(bk.SipFisNo);
                    dk.ReyonKod = bk.ReyonKod;
                    // A null ReyonKod or Acklm is replaced by an empty string before sending.
                    if (dk.ReyonKod == null)
                    {
                        dk.ReyonKod = "";
                    }

                    dk.Acklm = bk.Acklm;
                    if (dk.Acklm == null)
                    {
                        dk.Acklm = "";
                    }
                    if ((pBelge.FisBelgeTip == TFisBelgeTip.btDepTrans))
                    {
                        if ((baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_KOLIGIR) != -1))
                        {
                            dk.Acklm = pBelge.Acklm1 + "*" + dk.Miktar;
                            dk.Miktar = dk.Miktar * Convert.ToDouble(pBelge.Acklm1);
                            dk.BazMiktar = dk.Miktar;
                        }
                    }

                    // The line-level DepoKod is taken from the line only when _PRM_ONLINEDEPO
                    // appears in EkParam. An empty-string DepoKod after that is replaced by the
                    // header DepoKod.
                    if ((baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_ONLINEDEPO) != -1))
                    {
                        dk.DepoKod = bk.DepoKod;
                    }

                    if ((dk.DepoKod == ""))
                    {
                        dk.DepoKod = pBelge.DepoKod;
                    }

                    // Depot transfers then override whatever was chosen above, putting the header
                    // DepoKod and KDepoKod on every line.
                    if ((pBelge.FisBelgeTip == TFisBelgeTip.btDepTrans))
                    {
                        dk.DepoKod = pBelge.DepoKod;
                        dk.KDepoKod = pBelge.KDepoKod;
                    }

                    bkalem[i] = dk;
                }

                // Kapak lines carry only the stock code, quantities, price, currency, unit,
                // SepetKod as text and BagKalemSira; every other field keeps the default of a new
                // _TBelgeDetay.
                for (int i = 0; i < pBelge.BelgeKapakKalem.Count; i++)
                {
                    dk = new DNPCESERVIS._TBelgeDetay();
                    bk = ((TBelgeDetay)pBelge.BelgeKapakKalem[i]);

                    dk.StokKod = bk.StokKod;
                    dk.Miktar = bk.Miktar;
                    dk.BazMiktar = bk.BazMiktar;
                    dk.Fiyat = bk.Fiyat;
                    dk.Doviz = bk.Doviz;
                    dk.DovizFiyat = bk.DovizFiyat;
                    dk.DovizKur = bk.DovizKur;
                    dk.Birim = bk.Birim;
                    dk.SepetKod = Convert.ToString(bk.SepetKod);
                    dk.BagKalemSira = bk.BagKalemSira;


                    bkapak[i] = dk;


                }

                // Depozit lines add EmanetMiktar and ParasalMiktar and send Gc with its sign
                // flipped, so a stored Gc of 1 goes out as -1 and -1 goes out as 1.
                for (int i = 0; i < pBelge.BelgeDepozitKalem.Count; i++)
                {
                    dk = new DNPCESERVIS._TBelgeDetay();
                    bk = ((TBelgeDetay)pBelge.BelgeDepozitKalem[i]);

                    dk.StokKod = bk.StokKod;
                    dk.Miktar = bk.Miktar;
                    dk.BazMiktar = bk.BazMiktar;
                    dk.EmanetMiktar = bk.EmanetMiktar;
                    dk.ParasalMiktar = bk.ParasalMiktar;
                    dk.Fiyat = bk.Fiyat;
                    dk.Doviz = bk.Doviz;
                    dk.DovizFiyat = bk.DovizFiyat;
                    dk.DovizKur = bk.DovizKur;
                    dk.Birim = bk.Birim;
                    dk.Gc = bk.Gc*-1;
                    bdepozit[i] = dk;


                }


                // PlasKod and FaalId come from the connection parameters, and the returned THata
                // decides the result. A null THata would throw on HataKod and end in the catch as
                // a failure.
                MelmeFen.DNPCESERVIS.THata r1 =  pSrv.Al_Belge(baglanti.Parametre.PlasKod, pSirketKod, pSubeKod, baglanti.Parametre.FaalId, b, bkalem, bkapak, bdepozit);
                if (r1.HataKod == 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                   
                    TGenelFuncs.Goster_HataMsg(r1.HataStr, "Aktar_Belge", baglanti);
             
                }

                bkalem = null;
                b = null;
                dk = null;
                bk = null;



            }
            catch (Exception ex)
            {
                result = false;
                
                TGenelFuncs.Goster_HataMsg(ex.Message, "Transfer_Belge", baglanti);
            }

            return result;
        }

        /// <summary>
        /// Sends one document immediately under baglanti's SirketKod and SubeKod.
        /// AtaUst_BelgeKalemleri runs first. The BelgeTip, BelgeTur and BelgeCins codes are then
        /// rebuilt from the Fis enum values, replacing any stored codes, and Kalem_Birlestir may
        /// run under IsKayitKalemBirles before Aktar_Belge. The result is Aktar_Belge's; an
        /// exception before that call shows a message and returns false.
        /// </summary>
        public Boolean Transfer_OnlineBelge(TBelge pBelge)
        {

            bool result = false;
            try
            {
                DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                pBelge.AtaUst_BelgeKalemleri();

              
                

                pBelge.BelgeTip = pBelge.EnumToBelgeTip(pBelge.FisBelgeTip);
                pBelge.BelgeTur = pBelge.EnumToBelgeTur(pBelge.FisBelgeTur);
                pBelge.BelgeCins = pBelge.EnumToBelgeCins(pBelge.FisBelgeCins);

                if (baglanti.Parametre.IsKayitKalemBirles)
                {
                    pBelge.Kalem_Birlestir();
                }


                result = Aktar_Belge(srv, pBelge, baglanti.SirketKod, baglanti.SubeKod);



                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "Transfer_DAT", baglanti);
            }

            System.GC.Collect();

            return result;
        }

        /// <summary>
        /// Asks the service to print the palet.fr3 design on pYazici with six text parameters,
        /// under baglanti's company and branch. The design path is passed unchanged as a fixed
        /// Windows-style string. Errors show a message, and the return value is left at false.
        /// </summary>
        public Boolean Transfer_OnlinePalet(string pYazici, string Param1, string Param2, string Param3, string Param4, string Param5, string Param6)
        {

            bool result = false;
            try
            {
                DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;




                srv.Yazdir_Dizayn(baglanti.SirketKod, baglanti.SubeKod, "C:\\DATAKOD\\palet.fr3", pYazici, Param1,
                
                     Param2,
                      Param3,
                      Param4,
                      Param5,
                      Param6);
      





                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "Transfer_DAT", baglanti);
            }

            System.GC.Collect();

            return result;
        }

        /// <summary>
        /// Sends the document's lines as a count, with the document's DepoKod and BTarih and false
        /// as the flag argument; only StokKod, Birim and Miktar of each line are sent.
        /// Transfer_OnlineSayimOff and Transfer_Sayim call the same Al_Sayim with true and today's
        /// date. Returns true only for HataKod 0.
        /// </summary>
        public Boolean Transfer_OnlineSayim(TBelge pBelge)
        {
            bool result = false;
            try
            {
                DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                DNPCESERVIS.THata r1 = null;

                DNPCESERVIS._TSayim[] m = new DNPCESERVIS._TSayim[pBelge.BelgeKalem.Count];
                DNPCESERVIS._TSayim mk = null;

                for (int i = 0; i < pBelge.BelgeKalem.Count; i++)
                {
                    mk = new DNPCESERVIS._TSayim();

                    mk.StokKod = ((TBelgeDetay)pBelge.BelgeKalem[i]).StokKod;
                    mk.Birim = ((TBelgeDetay)pBelge.BelgeKalem[i]).Birim;
                    mk.Miktar = ((TBelgeDetay)pBelge.BelgeKalem[i]).Miktar;
                    m[i] = mk;
                }



                r1 = srv.Al_Sayim(baglanti.Parametre.PlasKod, pBelge.DepoKod, baglanti.SirketKod, baglanti.SubeKod, baglanti.Parametre.FaalId, pBelge.BTarih, false, m);
                if (r1.HataKod == 0)
                {
                    result = true;
                }
                else
                {
                    TGenelFuncs.Goster_HataMsg(r1.HataStr, "Transfer_Sayim", baglanti);

                }




                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "Transfer_Sayim", baglanti);
            }

            System.GC.Collect();

            return result;
        }

        /// <summary>
        /// Uses the same mapping as Transfer_OnlineSayim, but the depot comes from the first line,
        /// the date is today and the flag is true. An empty BelgeKalem makes that first-line lookup
        /// throw, which is caught, shown and gives false.
        /// </summary>
        public Boolean Transfer_OnlineSayimOff(TBelge pBelge)
        {

            bool result = false;
            try
            {
                DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                DNPCESERVIS.THata r1 = null;

                DNPCESERVIS._TSayim[] m = new DNPCESERVIS._TSayim[pBelge.BelgeKalem.Count];
                DNPCESERVIS._TSayim mk = null;

                for (int i = 0; i < pBelge.BelgeKalem.Count; i++)
                {
                    mk = new DNPCESERVIS._TSayim();

                    mk.StokKod = ((TBelgeDetay)pBelge.BelgeKalem[i]).StokKod;
                    mk.Birim = ((TBelgeDetay)pBelge.BelgeKalem[i]).Birim;
                    mk.Miktar = ((TBelgeDetay)pBelge.BelgeKalem[i]).Miktar;
                    m[i] = mk;
                }



                r1 = srv.Al_Sayim(baglanti.Parametre.PlasKod, ((TBelgeDetay)pBelge.BelgeKalem[0]).DepoKod, baglanti.SirketKod, baglanti.SubeKod, baglanti.Parametre.FaalId, DateTime.Today, true, m);
                if (r1.HataKod == 0)
                {
                    result = true;
                }
                else
                {
                    TGenelFuncs.Goster_HataMsg(r1.HataStr, "Transfer_Sayim", baglanti);

                }




                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "Transfer_Sayim", baglanti);
            }

            System.GC.Collect();

            return result;
        }

        /// <summary>
        /// Builds a depot-transfer TBelge from what AracYuk_Yukle loads, dates it today, sets
        /// KDepoKod to the connection's DepoKod and DepoKod to MerkezDepoKod, and sends it through
        /// Aktar_Belge. Because the document is btDepTrans, Aktar_Belge applies the _PRM_KOLIGIR
        /// multiplication and copies both depots onto every line. This method flags or deletes
        /// nothing locally after a successful send.
        /// </summary>
        public Boolean Transfer_AracYuk(act_main pfrm)
        {
            bool result = false;
            try
            {
                frm.RunOnUiThread(() => { lbl.Text = "Araç yüklemesi aktarılıyor..."; lbl.PostInvalidate(); });
                //Yüklemeyi Hareket belgesi tipinde ayarlıyor
                TBelge belge = new TBelge(baglanti, TFisBelgeTip.btDepTrans, TFisBelgeTur.btNormal, TFisBelgeCins.bcNormal);
                belge.AracYuk_Yukle();
                belge.BTarih = System.DateTime.Today;
                belge.VTarih = System.DateTime.Today;
                belge.STarih = System.DateTime.Today;
                belge.KDepoKod = baglanti.Parametre.DepoKod;
                belge.DepoKod = baglanti.Parametre.MerkezDepoKod;

                belge.FisBelgeTip = TFisBelgeTip.btDepTrans;
                belge.FisBelgeTur = TFisBelgeTur.btNormal;
                belge.FisBelgeCins = TFisBelgeCins.bcNormal;

                // The string codes T, 3 and N are written directly instead of being derived
                // through EnumToBelgeTip and its siblings, as Transfer_OnlineBelge does, so they
                // must be kept in step with the enum values set just above.
                belge.BelgeTip = "T";
                belge.BelgeTur = "3";
                belge.BelgeCins = "N";
                belge.RotaKod = "";


                DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                result = Aktar_Belge(srv, belge, baglanti.SirketKod, baglanti.SubeKod);
                srv = null;


            }
            catch (Exception e)
            {
                TGenelFuncs.Goster_HataMsg(e.Message, "Transfer_DAT", baglanti);
            }
            System.GC.Collect();

            return result;
        }

        /// <summary>
        /// Sends every unsent OutBelge row whose BelgeTip is F, S, I, B or Y, one Al_Belge call per
        /// document through Aktar_Belge. One TBelge is reused: Kayit_Ac loads each Id, and the
        /// three line lists are cleared after each send. A rejected document stays unsent for the
        /// next run. The method returns true once the loop finishes, even if some documents failed;
        /// only an exception gives false, and it also stops the remaining documents.
        /// </summary>
        public Boolean Transfer_Belge(act_main pfrm)
        {
            bool result = false;
            DNPCESERVIS.Service srv;
            int cnt = 0;
            TBelge belge;
            TSorgu sorgu, sorgu1;
          

            try
            {
                belge = new TBelge(baglanti, TFisBelgeTip.btFatura, TFisBelgeTur.btSatis, TFisBelgeCins.bcNormal);


                srv = new DNPCESERVIS.Service();

                srv.Url = urlStr;
                sorgu = new TSorgu(baglanti);
                sorgu1 = new TSorgu(baglanti);
                // The count feeds only the progress text say/cnt shown after each document.
                sorgu.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutBelge " +

                            " WHERE IsGonder = 0    AND BelgeTip IN ('F','S','I','B','Y') "
                    );

             

                if (sorgu.Kayit_Sonraki())
                {
                    cnt = Convert.ToInt32(sorgu.Kayit_Deger("LN"));
                }

                int say = 0;

               
                sorgu.Sorgu_Ac("SELECT * FROM OutBelge " +

                                   " WHERE IsGonder = 0    AND BelgeTip IN ('F','S','I','B','Y') "
                       );
                Boolean Bs = sorgu.Kayit_Sonraki();


                while (Bs)
                {

                    say++;

                    //Belgeyi Aç
                    belge.Kayit_Ac(Convert.ToInt32(sorgu.Kayit_Deger("Id")));
                    // SirketKod and SubeKod are read from the stored OutBelge row rather than from
                    // baglanti, so each document goes out under the company and branch it was
                    // saved with.
                    if (Aktar_Belge(srv, belge, sorgu.Kayit_Deger("SirketKod").ToString(), Convert.ToInt32(sorgu.Kayit_Deger("SubeKod"))))
                    {

                        // On success, the document and its linked OutTahsilat rows with IsBelge =
                        // 1 are flagged IsGonder = 1. Al_VeriDosya later deletes exactly these
                        // flagged rows, and Transfer_Tahsilat skips IsBelge rows.
                        sorgu1.Sorgu_Calistir("UPDATE OutBelge Set IsGonder = 1  WHERE Id = " + Convert.ToInt32(sorgu.Kayit_Deger("Id")).ToString());

                        sorgu1.Sorgu_Calistir("UPDATE OutTahsilat Set IsGonder = 1  WHERE IsBelge=1 AND BelgeId = " + Convert.ToInt32(sorgu.Kayit_Deger("Id")).ToString());

                    }

                    frm.RunOnUiThread(() => { lbl.Text = "Belgeler aktarılıyor..." + say.ToString() + "/" + cnt.ToString(); lbl.PostInvalidate(); });

                    //Object Sıfırla
                    belge.BelgeKalem.Clear();
                    // The three line lists are emptied after each document, so the reused TBelge
                    // starts the next document with empty lists.
                    belge.BelgeKapakKalem.Clear();
                    belge.BelgeDepozitKalem.Clear();

                     Bs = sorgu.Kayit_Sonraki();
                }

                sorgu1.Kapat();
                sorgu.Kapat();
                sorgu1 = null;
                sorgu = null;
                belge = null;

                result = true;








                srv = null;

            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "Transfer_Belge", baglanti);

            }

            System.GC.Collect();

            return result;
        }

        /// <summary>
        /// Sends standalone OutTahsilat rows (IsBelge = 0 and not yet sent) one at a time with
        /// Al_Tahsilat, using each row's own SirketKod and SubeKod. A single _TTahsilat object is
        /// reused, and every field is overwritten before each call. A rejected row shows HataStr
        /// and stays unsent. The method still returns true after the loop; only an exception gives
        /// false, and it also stops the remaining rows.
        /// </summary>
        public bool Transfer_Tahsilat(act_main pfrm)
        {
            bool result = false;

            DNPCESERVIS.Service srv;
            int cnt = 0;
            TSorgu sorgu;
            MelmeFen.DNPCESERVIS._TTahsilat b;

            bool Bs;
            DNPCESERVIS.THata r1;
            DateTime Tarih;
            TSorgu sorgu1;

            try
            {
                TTahsilat tahsilat = new TTahsilat(baglanti);
                srv = new DNPCESERVIS.Service();

                srv.Url = urlStr;
                sorgu = new TSorgu(baglanti);


                b = new DNPCESERVIS._TTahsilat();

                sorgu.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutTahsilat " +
                            " WHERE IsGonder = 0 AND IsBelge = 0 "
                    );
                if (sorgu.Kayit_Sonraki())
                {
                    cnt = Convert.ToInt32(sorgu.Kayit_Deger("LN"));
                }


                int say = 0;

                sorgu.Sorgu_Ac("SELECT * FROM OutTahsilat " +
                            " WHERE IsGonder = 0 AND IsBelge = 0 "
                    );
                Bs = sorgu.Kayit_Sonraki();

                r1 = null;
                while (Bs)
                {
                    say++;
                    b.Acklm = sorgu.Kayit_Deger("Acklm").ToString();
                    b.BankaAd = sorgu.Kayit_Deger("BankaAd").ToString();
                    b.Borclu = sorgu.Kayit_Deger("Borclu").ToString();
                    b.CariKod = sorgu.Kayit_Deger("CariKod").ToString();
                    b.Doviz = sorgu.Kayit_Deger("Doviz").ToString();
                    b.DovizKur = Convert.ToDouble(sorgu.Kayit_Deger("DovizKur"));
                    b.DovizTutar = Convert.ToDouble(sorgu.Kayit_Deger("DovizTutar"));
                    // Each conversion here throws on a value it cannot convert. That exception
                    // leaves the loop through the outer catch, so the later rows wait for the next
                    // run.
                    b.IsCiro = Convert.ToBoolean(sorgu.Kayit_Deger("IsCiro"));
                    b.KrediKartNo = sorgu.Kayit_Deger("KrediKartNo").ToString();
                    b.MakbuzNo = sorgu.Kayit_Deger("MakbuzNo").ToString();
                    b.SirketKod = sorgu.Kayit_Deger("SirketKod").ToString();
                    b.SubeKod = Convert.ToInt32(sorgu.Kayit_Deger("SubeKod"));
                    // Tarih is sent as midnight of its day, while VTarih and TTarih are sent with
                    // their stored time.
                    Tarih = Convert.ToDateTime(sorgu.Kayit_Deger("Tarih"));
                    b.Tarih =
                                new DateTime(Tarih.Year, Tarih.Month, Tarih.Day, 0, 0, 0);
                    b.Tutar = Convert.ToDouble(sorgu.Kayit_Deger("Tutar"));
                    b.Vd = sorgu.Kayit_Deger("Vd").ToString();
                    b.Vn = sorgu.Kayit_Deger("Vn").ToString();
                    b.VTarih = Convert.ToDateTime(sorgu.Kayit_Deger("VTarih"));
                    b.TTarih = Convert.ToDateTime(sorgu.Kayit_Deger("TTarih"));
                    b.Tip = sorgu.Kayit_Deger("Tip").ToString();

                    b.Id = Convert.ToInt32(sorgu.Kayit_Deger("Id"));



                    // SirketKod and SubeKod are read from the row again for the call; they match
                    // the values just put into b.
                    r1 = srv.Al_Tahsilat(baglanti.Parametre.PlasKod, sorgu.Kayit_Deger("SirketKod").ToString(), Convert.ToInt32(sorgu.Kayit_Deger("SubeKod")), baglanti.Parametre.FaalId, b);
                    if (r1.HataKod == 0)
                    {

                        sorgu1 = new TSorgu(baglanti);
                        // A fresh TSorgu runs the flag update by b.Id, the Id read from this row
                        // just above.
                        sorgu1.Sorgu_Calistir("UPDATE OutTahsilat Set IsGonder = 1  WHERE Id = " + b.Id);
                        sorgu1 = null;
                    }
                    else
                    {
                        TGenelFuncs.Goster_HataMsg(r1.HataStr, "Transfer_Tahsilat", baglanti);

                    }

                    frm.RunOnUiThread(() => { lbl.Text = "Tahsilatlar aktarılıyor..." + say.ToString() + "/" + cnt.ToString(); lbl.PostInvalidate(); });

                    Bs = sorgu.Kayit_Sonraki();
                }

              
                sorgu.Kapat();
        


                sorgu = null;

                result = true;

                b = null;










                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "glob_Transfer_Tahsilat", baglanti);
            }

            System.GC.Collect();


            return result;
        }

        /// <summary>
        /// For each TblSirket row, collects all unsent OutZiyaret rows of that SirketKod, ordered
        /// by Tip descending, into one array and sends them in a single Al_Ziyaret call with that
        /// company's SubeKod. On success every OutZiyaret row of that company is flagged sent; on
        /// rejection they all stay unsent. The method returns true after all companies are
        /// processed, whatever the service answered.
        /// </summary>
        public bool Transfer_Ziyaret(act_main pfrm)
        {
            bool result = false;
            DNPCESERVIS.Service srv;

            int cnt = 0;
            TSorgu sorgu, sorgu1;
            MelmeFen.DNPCESERVIS._TZiyaret b = null;

            Boolean Bs;
            Boolean Bs1;
            DNPCESERVIS.THata r1;

            try
            {


                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                sorgu = new TSorgu(baglanti);
                sorgu1 = new TSorgu(baglanti);


                sorgu1.Sorgu_Ac("SELECT * FROM TblSirket");
                Bs1 = sorgu1.Kayit_Sonraki();
                while (Bs1)
                {

                    // Single quotes in SirketKod are doubled before the value goes into the SQL
                    // literal, so O'K becomes 'O''K' and cannot end the string early.
                    sorgu.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutZiyaret " +
                               " WHERE SirketKod = '" + sorgu1.Kayit_Deger("SirketKod").ToString().Replace("'", "''") + "' AND IsGonder = 0"
                               );

                    if (sorgu.Kayit_Sonraki())
                    {
                        cnt = Convert.ToInt32(sorgu.Kayit_Deger("LN"));
                    }

                    int say = 0;


                    sorgu.Sorgu_Ac("SELECT * FROM OutZiyaret " +
                                " WHERE SirketKod = '" + sorgu1.Kayit_Deger("SirketKod").ToString().Replace("'", "''") + "' AND IsGonder = 0 ORDER BY Tip DESC "
                        );

                    
                    Bs = sorgu.Kayit_Sonraki();

              

                    r1 = null;

                    // The array is sized by the COUNT just taken and filled through say. A company
                    // with no pending rows still gets an Al_Ziyaret call, with an empty array.
                    DNPCESERVIS._TZiyaret[] m = new DNPCESERVIS._TZiyaret[cnt];
                    while (Bs)
                    {

                        b = new DNPCESERVIS._TZiyaret();
                        b.Acklm = sorgu.Kayit_Deger("Acklm").ToString();
                        b.BasTarih = Convert.ToDateTime(sorgu.Kayit_Deger("BasTarih"));
                        b.BitTarih =Convert.ToDateTime( sorgu.Kayit_Deger("BitTarih"));
                        b.CariKod = sorgu.Kayit_Deger("CariKod").ToString();
                        b.RotaKod = sorgu.Kayit_Deger("RotaKod").ToString();
                        b.Tip = sorgu.Kayit_Deger("Tip").ToString();
                        b.Tarih = Convert.ToDateTime(sorgu.Kayit_Deger("Tarih"));
                        // ZiyaretId is taken from the row's FaalId column as text.
                        b.ZiyaretId = sorgu.Kayit_Deger("FaalId").ToString();

                        m[say] = b;

                        say++;

                        frm.RunOnUiThread(() => { lbl.Text = "Ziyaretler aktarılıyor..." + say.ToString() + "/" + cnt.ToString(); lbl.PostInvalidate(); });

                        Bs = sorgu.Kayit_Sonraki();
                    }

                




          



                
                    r1 = srv.Al_Ziyaret(baglanti.Parametre.PlasKod, sorgu1.Kayit_Deger("SirketKod").ToString(),
                                Convert.ToInt32(sorgu1.Kayit_Deger("SubeKod")), baglanti.Parametre.FaalId, m);
                    if (r1.HataKod == 0)
                    {
                        // The flag update is keyed only on SirketKod, matching the company filter
                        // of the select above.
                        sorgu.Sorgu_Calistir("UPDATE OutZiyaret Set IsGonder = 1  WHERE SirketKod = '" +
                                       sorgu1.Kayit_Deger("SirketKod").ToString().Replace("'", "''") + "'");

                    }
                    else
                    {
                        TGenelFuncs.Goster_HataMsg(r1.HataStr, "Transfer_Ziyaret1", baglanti);

                    }
                    m = null;
                    Bs1 = sorgu1.Kayit_Sonraki();
                }



                sorgu1.Kapat();
                sorgu.Kapat();
                sorgu1 = null;
                sorgu = null;

              
             
             
      
                b = null;
                result = true;
                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "Transfer_Ziyaret", baglanti);

            }
            
            System.GC.Collect();


            return result;
        }
        /// <summary>
        /// Sends each TblCari row with IsYeni = 1 through Al_YeniCari, along with up to two files
        /// read from the Personal folder. On success IsYeni is reset to 0 for that CariKod and
        /// SirketKod, after which the row no longer survives the TblCari delete in Al_VeriDosya. A
        /// rejected row shows a toast and keeps IsYeni = 1 for the next run. The method returns
        /// true after the loop; only an exception gives false, and it also stops the remaining
        /// rows.
        /// </summary>
        public bool Transfer_YeniCari(act_main pfrm)
        {
            bool result = false;


            int cnt = 0;

            try
            {



                DNPCESERVIS.Service srv;
                TSorgu sorgu, sorgu1;
                Boolean Bs;



                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                sorgu = new TSorgu(baglanti);
                sorgu1 = new TSorgu(baglanti);


                sorgu.Sorgu_Ac("SELECT COUNT(*) AS LN FROM TblCari WHERE IsYeni=1");
                if (sorgu.Kayit_Sonraki())
                {
                    cnt = Convert.ToInt32(sorgu.Kayit_Deger("LN"));
                }
                int say = 0;


                sorgu.Sorgu_Ac("SELECT * FROM TblCari WHERE IsYeni=1");
               

                Bs = sorgu.Kayit_Sonraki();
                DNPCESERVIS.THata r1 = null;
                while (Bs)
                {

                    byte[] ekb1 = null;
                    byte[] ekb2 = null;

                    // A blank OKodS7 means no first attachment, and ekb1 stays null. Otherwise the
                    // file name is OKodS7 and OKodS8 joined with no separator, so a and b name the
                    // file ab in the Personal folder.
                    if (sorgu.Kayit_Deger("OKodS7").ToString() != "")
                    {

                        try
                        {
                            String dpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                            String path = System.IO.Path.Combine(dpath, sorgu.Kayit_Deger("OKodS7").ToString() + sorgu.Kayit_Deger("OKodS8").ToString());

                            // The file is copied in 4096-byte chunks into a MemoryStream, whose
                            // ToArray gives the full contents. A missing or unreadable file shows
                            // a toast marked r1, and the row is still sent with ekb1 null.
                            FileStream fss = new System.IO.FileStream(path, System.IO.FileMode.Open);
                            byte[] buffer = new byte[4096];
                            int totalBytesCopied = 0;

                            System.IO.MemoryStream raw = new MemoryStream();
                            {
                                int bytesRead2 = fss.Read(buffer, 0, buffer.Length);
                                while (bytesRead2 > 0)
                                {
                                    raw.Write(buffer, 0, bytesRead2);
                                    bytesRead2 = fss.Read(buffer, 0, buffer.Length);
                                    totalBytesCopied += bytesRead2;

                                }
                                fss.Close();
                                raw.Position = 0;
                                ekb1 = raw.ToArray();
                            }



                        }
                        catch (Exception exf)
                        {
                            activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, "r1:" + exf.Message, ToastLength.Long).Show(); });

                        }
                    }


                    // The second attachment is built the same way from OKodS9 and OKodS10 into
                    // ekb2, with errors marked r2.
                    if (sorgu.Kayit_Deger("OKodS9").ToString() != "")
                    {

                        try
                        {
                            String dpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                            String path = System.IO.Path.Combine(dpath, sorgu.Kayit_Deger("OKodS9").ToString() + sorgu.Kayit_Deger("OKodS10").ToString());

                            FileStream fss = new System.IO.FileStream(path, System.IO.FileMode.Open);
                            byte[] buffer = new byte[4096];
                            int totalBytesCopied = 0;

                            System.IO.MemoryStream raw = new MemoryStream();
                            {
                                int bytesRead2 = fss.Read(buffer, 0, buffer.Length);
                                while (bytesRead2 > 0)
                                {
                                    raw.Write(buffer, 0, bytesRead2);
                                    bytesRead2 = fss.Read(buffer, 0, buffer.Length);
                                    totalBytesCopied += bytesRead2;

                                }
                                fss.Close();
                                raw.Position = 0;
                                ekb2 = raw.ToArray();
                            }



                        }
                        catch (Exception exf)
                        {
                            activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, "r2:" + exf.Message, ToastLength.Long).Show(); });

                        }
                    }

                    

                            // Every field value is sent as text except OKodN1 and OKodN2, which go
                            // through Convert.ToInt32. A non-numeric value there throws and stops
                            // the loop through the outer catch.
                            r1 = srv.Al_YeniCari(baglanti.Parametre.PlasKod, sorgu.Kayit_Deger("SirketKod").ToString(),
                                Convert.ToInt32(sorgu.Kayit_Deger("SubeKod")), sorgu.Kayit_Deger("CariKod").ToString(),
                                sorgu.Kayit_Deger("Unvan").ToString(), sorgu.Kayit_Deger("KisaUnvan").ToString(),
                                sorgu.Kayit_Deger("Adres1").ToString(), sorgu.Kayit_Deger("Adres2").ToString(),
                                sorgu.Kayit_Deger("Vd").ToString(),
                                sorgu.Kayit_Deger("Vn").ToString(), sorgu.Kayit_Deger("Grup1Kod").ToString(),
                                sorgu.Kayit_Deger("Grup2Kod").ToString(), sorgu.Kayit_Deger("Grup3Kod").ToString(), sorgu.Kayit_Deger("Grup4Kod").ToString(), sorgu.Kayit_Deger("Grup5Kod").ToString(),
                                sorgu.Kayit_Deger("Tel1").ToString(), Convert.ToInt32(sorgu.Kayit_Deger("OKodN1")), Convert.ToInt32(sorgu.Kayit_Deger("OKodN2")), sorgu.Kayit_Deger("Ilce").ToString(), sorgu.Kayit_Deger("Mobile").ToString(), ekb1, ekb2, sorgu.Kayit_Deger("Yetkili2").ToString()
                                );
                            if (r1.HataKod == 0)
                            {


                                // The reset matches on both CariKod and SirketKod, with quotes
                                // doubled, so the same code under another company keeps its IsYeni
                                // flag.
                                sorgu1.Sorgu_Calistir("UPDATE TblCari Set IsYeni = 0  WHERE CariKod = '" +
                                               sorgu.Kayit_Deger("CariKod").ToString().Replace("'", "''") + "'" +
                                               "   AND SirketKod = '" +
                                               sorgu.Kayit_Deger("SirketKod").ToString().Replace("'", "''") + "'");
                            }
                            else
                            {
                                // A rejection is shown as a toast rather than through
                                // Goster_HataMsg, as is the outer error below.
                                activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity,r1.HataStr + " Transfer_YeniCari", ToastLength.Long).Show(); });

                            }


                    say++;
                    frm.RunOnUiThread(() => { lbl.Text = "Yeni Cariler aktarılıyor..." + say.ToString() + "/" + cnt.ToString(); lbl.PostInvalidate(); });
                    Bs = sorgu.Kayit_Sonraki();
                }






                sorgu1.Kapat();
                sorgu.Kapat();
                sorgu1 = null;
                sorgu = null;






                result = true;
                srv = null;

            }

            catch (Exception ex)
            {
                activity.RunOnUiThread(() => { activity.OnContentChanged(); Toast.MakeText(activity, "glob_Transfer_YeniCari:" + ex.Message, ToastLength.Long).Show(); });

            }

            System.GC.Collect();


            return result;
        }



        /// <summary>
        /// Sends all OutSayim rows in a single Al_Sayim call, with baglanti's DepoKod, company and
        /// branch, today's date and true as the flag. Birim comes from TblStok.BirimEtk_1 through a
        /// LEFT JOIN on SirketKod and StokKod, not from the OutSayim row. On success OutSayim is
        /// emptied. The method returns true whenever no exception occurs, including when the
        /// service rejects the data.
        /// </summary>
        public Boolean Transfer_Sayim(act_main pfrm)
        {
            bool result = false;



            DNPCESERVIS.Service srv;


            int cnt = 0;

            TSorgu sorgu;
            MelmeFen.DNPCESERVIS.THata r1;
            Boolean Bs;

            try
            {


                DNPCESERVIS._TSayim[] m;
                DNPCESERVIS._TSayim mk;
                


                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                sorgu = new TSorgu(baglanti);




                sorgu.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutSayim");
                if (sorgu.Kayit_Sonraki())
                {
                    cnt = Convert.ToInt32(sorgu.Kayit_Deger("LN"));
                }
                int say = 0;


                sorgu.Sorgu_Ac("SELECT S.*,ST.BirimEtk_1 FROM OutSayim S LEFT JOIN TblStok ST ON (ST.SirketKod=S.SirketKod AND ST.StokKod=S.StokKod) ");
            
    

                r1 = null;
                // The array length is the COUNT from the first query, and say fills it in the row
                // order of the join.
                m = new DNPCESERVIS._TSayim[cnt];
                mk = null;
                Bs = sorgu.Kayit_Sonraki();
                while (Bs)
                {


                    mk = new DNPCESERVIS._TSayim();
                    mk.StokKod = sorgu.Kayit_Deger("StokKod").ToString();
                    mk.Birim = sorgu.Kayit_Deger("BirimEtk_1").ToString();
                    mk.Miktar = Convert.ToDouble(sorgu.Kayit_Deger("Miktar"));
                    m[say] = mk;

                    frm.RunOnUiThread(() => { lbl.Text = "Sayım bilgileri hazırlanıyor..." + say.ToString() + "/" + cnt.ToString(); lbl.PostInvalidate(); });

                    say++;
                    Bs = sorgu.Kayit_Sonraki();
                }



                frm.RunOnUiThread(() => { lbl.Text = "Sayım bilgileri aktarılıyor..."; lbl.PostInvalidate(); });
                r1 = srv.Al_Sayim(baglanti.Parametre.PlasKod, baglanti.Parametre.DepoKod, baglanti.SirketKod,
                                    baglanti.SubeKod, baglanti.Parametre.FaalId, DateTime.Today, true, m);
                if (r1.HataKod == 0)
                {
                    // The open reader is closed before the DELETE runs on the same TSorgu; Kapat
                    // is called once more after the branch.
                    sorgu.Kapat();
                    sorgu.Sorgu_Calistir("DELETE FROM OutSayim");
                }
                else
                {
                    TGenelFuncs.Goster_HataMsg(r1.HataStr, "Transfer_Sayim", baglanti);

                }

                sorgu.Kapat();

                sorgu = null;
                result = true;
                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "glob_Transfer_Sayim", baglanti);
            }

            System.GC.Collect();


            return result;
        }

        /// <summary>
        /// Sends only the first OutAracKm row's BasKm and BitKm, converted to int. An empty table
        /// skips the call, leaves r1 null and so still returns true; a rejection shows HataStr and
        /// returns false. The row is not removed here: Al_VeriDosya clears OutAracKm on the next
        /// download, and IsAracKmGirilmis can check beforehand that both values are above zero.
        /// </summary>
        public Boolean Transfer_AracKM(act_main pfrm)
        {
            bool result = false;



            DNPCESERVIS.Service srv;



            Boolean Bs;
            TSorgu sorgu;
            DNPCESERVIS.THata r1;

            try
            {

                frm.RunOnUiThread(() => { lbl.Text = "Araç Km bilgileri aktarılıyor..."; lbl.PostInvalidate(); });
                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                sorgu = new TSorgu(baglanti);


                r1 = null;
                sorgu.Sorgu_Ac("SELECT BasKm,BitKm FROM OutAracKm");
                Bs = sorgu.Kayit_Sonraki();
                if (Bs)
                {

                    r1 = srv.Al_AracKm(baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod, baglanti.Parametre.FaalId,
                                 Convert.ToInt32(sorgu.Kayit_Deger("BasKm")), Convert.ToInt32(sorgu.Kayit_Deger("BitKm")));
                }
                sorgu.Kapat();

                sorgu = null;
                if (r1 != null && r1.HataKod != 0)
                {
                    TGenelFuncs.Goster_HataMsg(r1.HataStr, "glob_Transfer_AracKm", baglanti);
                }
                else
                {
                    result = true;
                }
                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "glob_Transfer_AracKm", baglanti);
            }

            System.GC.Collect();


            return result;
        }

        /// <summary>
        /// For each TblSirket row, sends all OutGPS rows of that company in one Al_GPS call and
        /// deletes them when HataKod is 0; rejected rows stay for the next run. The points travel
        /// in _TZiyaret objects: GLong goes into Acklm and GLat into RotaKod, with CariKod copied
        /// as is. Returns true once every company has been processed, whatever the service
        /// answered.
        /// </summary>
        public Boolean Transfer_GPS( act_main pfrm)
        {
            bool result = false;



            DNPCESERVIS.Service srv;



            int cnt = 0;

            TSorgu sorgu,sorgu1;
            bool Bs;
            Boolean Bs1;
            DNPCESERVIS.THata r1;

            try
            {



                DNPCESERVIS._TZiyaret[] m;


                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                sorgu = new TSorgu(baglanti);
                sorgu1 = new TSorgu(baglanti);



                r1 = null;

                sorgu1.Sorgu_Ac("SELECT * FROM TblSirket");
                Bs1 = sorgu1.Kayit_Sonraki();
                DNPCESERVIS._TZiyaret mk = null;
                while (Bs1)
                {
                    sorgu.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutGPS " +
                               " WHERE SirketKod = '" + sorgu1.Kayit_Deger("SirketKod").ToString().Replace("'", "''") + "'"
                               );
                    if (sorgu.Kayit_Sonraki())
                    {
                        cnt = Convert.ToInt32(sorgu.Kayit_Deger("LN"));
                    }
                    int say = 0;
                    sorgu.Sorgu_Ac("SELECT * FROM OutGPS " +
                                " WHERE SirketKod = '" + sorgu1.Kayit_Deger("SirketKod").ToString().Replace("'", "''") + "'  "
                        );
                    Bs = sorgu.Kayit_Sonraki();

                    r1 = null;
                    // Sized from this company's COUNT; the shared cnt variable is reassigned for
                    // each company before use.
                    m = new DNPCESERVIS._TZiyaret[cnt];
                    while (Bs)
                    {

                        mk = new DNPCESERVIS._TZiyaret();
                        mk.Acklm = sorgu.Kayit_Deger("GLong").ToString();
                        mk.CariKod = sorgu.Kayit_Deger("CariKod").ToString();
                        mk.RotaKod = sorgu.Kayit_Deger("GLat").ToString();
                        m[say] = mk;

                        say++;

                        frm.RunOnUiThread(() => { lbl.Text = "Nokta GPS bilgileri aktarılıyor..." + say.ToString() + "/" + cnt.ToString(); lbl.PostInvalidate(); });

                        Bs = sorgu.Kayit_Sonraki();
                    }

                    r1 = srv.Al_GPS(baglanti.Parametre.PlasKod, sorgu1.Kayit_Deger("SirketKod").ToString(),
                                Convert.ToInt32(sorgu1.Kayit_Deger("SubeKod")), m);
                    if (r1.HataKod == 0)
                    {
                        sorgu.Sorgu_Calistir("DELETE FROM OutGPS   WHERE SirketKod = '" +
                                       sorgu1.Kayit_Deger("SirketKod").ToString().Replace("'", "''") + "'");

                    }
                    else
                    {
                        TGenelFuncs.Goster_HataMsg(r1.HataStr, "Transfer_GPS1", baglanti);

                    }
                    m = null;
                    Bs1 = sorgu1.Kayit_Sonraki();
                }

                sorgu1.Kapat();
                sorgu.Kapat();
                sorgu1 = null;
                sorgu = null;

                mk = null;





                result = true;
                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "Transfer_GPS", baglanti);

            }
            System.GC.Collect();


            return result;
        }


        /// <summary>
        /// Follows the same per-company pattern as Transfer_GPS for OutGPSZiyaret, but each entry
        /// also carries Tarih and Tip. When HataKod is 0, the company's rows are deleted rather
        /// than flagged.
        /// </summary>
        public Boolean Transfer_GPSZiyaret(act_main pfrm)
        {
            bool result = false;



            DNPCESERVIS.Service srv;



            int cnt = 0;

            TSorgu sorgu, sorgu1;
            bool Bs;
            Boolean Bs1;
            DNPCESERVIS.THata r1;

            try
            {






                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                sorgu = new TSorgu(baglanti);
                sorgu1 = new TSorgu(baglanti);



                r1 = null;

                sorgu1.Sorgu_Ac("SELECT * FROM TblSirket");
                Bs1 = sorgu1.Kayit_Sonraki();
                DNPCESERVIS._TZiyaret mk = null;
                while (Bs1)
                {
                    sorgu.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutGPSZiyaret " +
                               " WHERE SirketKod = '" + sorgu1.Kayit_Deger("SirketKod").ToString().Replace("'", "''") + "'"
                               );
                    if (sorgu.Kayit_Sonraki())
                    {
                        cnt = Convert.ToInt32(sorgu.Kayit_Deger("LN"));
                    }
                    int say = 0;
                    sorgu.Sorgu_Ac("SELECT * FROM OutGPSZiyaret " +
                                " WHERE SirketKod = '" + sorgu1.Kayit_Deger("SirketKod").ToString().Replace("'", "''") + "'  "
                        );
                    Bs = sorgu.Kayit_Sonraki();

                    r1 = null;
                    DNPCESERVIS._TZiyaret[] m = new DNPCESERVIS._TZiyaret[cnt];
                    while (Bs)
                    {

                        mk = new DNPCESERVIS._TZiyaret();
                        mk.Tarih = (Convert.ToDateTime(sorgu.Kayit_Deger("Tarih")));
                        mk.Tip = (Convert.ToString(sorgu.Kayit_Deger("Tip")));
                        mk.Acklm = sorgu.Kayit_Deger("GLong").ToString();
                        mk.CariKod = sorgu.Kayit_Deger("CariKod").ToString();
                        mk.RotaKod = sorgu.Kayit_Deger("GLat").ToString();
                        m[say] = mk;

                        say++;

                        frm.RunOnUiThread(() => { lbl.Text = "Ziyaret GPS bilgileri aktarılıyor..." + say.ToString() + "/" + cnt.ToString(); lbl.PostInvalidate(); });

                        Bs = sorgu.Kayit_Sonraki();
                    }

                    r1 = srv.Al_GPSZiyaret(baglanti.Parametre.PlasKod, sorgu1.Kayit_Deger("SirketKod").ToString(),
                                Convert.ToInt32(sorgu1.Kayit_Deger("SubeKod")), m);
                    if (r1.HataKod == 0)
                    {
                        sorgu.Sorgu_Calistir("DELETE FROM OutGPSZiyaret   WHERE SirketKod = '" +
                                       sorgu1.Kayit_Deger("SirketKod").ToString().Replace("'", "''") + "'");

                    }
                    else
                    {
                        TGenelFuncs.Goster_HataMsg(r1.HataStr, "Transfer_GPS1z", baglanti);

                    }
                    m = null;
                    Bs1 = sorgu1.Kayit_Sonraki();
                }

                sorgu1.Kapat();
                sorgu.Kapat();
                sorgu1 = null;
                sorgu = null;

                mk = null;




                result = true;
                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "Transfer_GPSZiy", baglanti);

            }
            System.GC.Collect();


            return result;
        }
        /// <summary>
        /// Sends every OutSecimler row, as CariKod, SecimKod and a numeric Val, in one Al_Secimler
        /// call under baglanti's company and branch, then empties OutSecimler when HataKod is 0. A
        /// rejection shows HataStr and keeps the rows; the method still returns true unless an
        /// exception occurs.
        /// </summary>
        public Boolean Transfer_CariSecim(act_main pfrm)
        {
            bool result = false;



            DNPCESERVIS.Service srv;



            int cnt = 0;

            TSorgu sorgu;
            bool Bs;
            DNPCESERVIS.THata r1;

            try
            {



                DNPCESERVIS._TSecim[] m;
                DNPCESERVIS._TSecim mk;


                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                sorgu = new TSorgu(baglanti);


                sorgu.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutSecimler");
                if (sorgu.Kayit_Sonraki())
                {
                    cnt = Convert.ToInt32(sorgu.Kayit_Deger("LN"));
                }
                int say = 0;


                sorgu.Sorgu_Ac("SELECT * FROM OutSecimler "
                        );



                r1 = null;
                m = new DNPCESERVIS._TSecim[cnt]; mk = null;
                Bs = sorgu.Kayit_Sonraki();
                while (Bs)
                {


                    mk = new DNPCESERVIS._TSecim();
                    mk.CariKod = sorgu.Kayit_Deger("CariKod").ToString();
                    mk.SecimKod = sorgu.Kayit_Deger("SecimKod").ToString();
                    mk.Val = Convert.ToDouble(sorgu.Kayit_Deger("Val"));
                    m[say] = mk;

                    frm.RunOnUiThread(() => { lbl.Text = "Cari Seçim bilgileri hazırlanıyor..." + say.ToString() + "/" + cnt.ToString(); lbl.PostInvalidate(); });
                    say++;
                    Bs = sorgu.Kayit_Sonraki();
                }

                frm.RunOnUiThread(() => { lbl.Text = "Cari Seçim bilgileri aktarılıyor..."; lbl.PostInvalidate(); });
                r1 = srv.Al_Secimler(baglanti.Parametre.PlasKod, baglanti.SirketKod,
                                    baglanti.SubeKod, m);
                if (r1.HataKod == 0)
                {
                    sorgu.Kapat();
                    sorgu.Sorgu_Calistir("DELETE FROM OutSecimler");
                }
                else
                {
                    TGenelFuncs.Goster_HataMsg(r1.HataStr, "Transfer_Secim", baglanti);

                }

                sorgu.Kapat();

                sorgu = null;
                mk = null;
                result = true;
                srv = null;

            }

            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "glob_Transfer_Secim", baglanti);
            }

            System.GC.Collect();


            return result;
        }
        /// <summary>
        /// Fetches _TSogukYuk rows for a takviye number, vehicle code and date, under baglanti's
        /// company, branch and PlasKod. The date is sent as six digits, two each for year, month
        /// and day with leading zeros, so the first of a month shows day 01. The 99999999 ms
        /// timeout allows about 27.8 hours. An error shows a message and returns null.
        /// </summary>
        public DNPCESERVIS._TSogukYuk[] Transfer_SogukYuk(int pTakviyeNo, String pAracKod, DateTime pTarih)
        {
            DNPCESERVIS._TSogukYuk[] result = null;

            try
            {
                DNPCESERVIS.Service srv;
                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;

                srv.Timeout = 99999999;

                result = srv.Al_SogukYuk(baglanti.SirketKod, baglanti.SubeKod, pTakviyeNo, baglanti.Parametre.PlasKod, pAracKod, string.Format("{0:yyMMdd}", pTarih), "");

                srv = null;


            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "", baglanti);

            }

            return result;
        }


        /// <summary>
        /// Fetches order lines for pFisNo and pTip through Al_Siparis. When every element is null,
        /// or the array is empty, a warning is shown through baglanti.activity, but the array is
        /// still returned for the caller to handle. A null array from the service makes the Length
        /// check throw, which is shown and returns null.
        /// </summary>
        public DNPCESERVIS._TSogukYuk[] Transfer_SiparisKalem(string pFisNo, string pTip)
        {
            DNPCESERVIS._TSogukYuk[] result = null;

            try
            {
                DNPCESERVIS.Service srv;
                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;

                srv.Timeout = 99999999;

                result = srv.Al_Siparis( baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod, pFisNo, pTip);

                srv = null;
                Boolean btr = false;
                for(int i=0;i<result.Length;i++)
                {
                    if (result[i] != null)
                    {
                        btr = true;
                    }
                }
                if (!btr)
                {
                    TGenelFuncs.Goster_UyarMsg("Sipariş kaydı bulunamadı!", baglanti.activity);
                }

            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "", baglanti);

            }

            return result;
        }

        /// <summary>
        /// Hands the given lines back to the service for printing; there is no result, and an error
        /// only shows a message.
        /// </summary>
        public void Transfer_Yazdir_SogukYuk(DNPCESERVIS._TSogukYuk[] pYuk)
        {
         

            try
            {
                DNPCESERVIS.Service srv;
                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;

                srv.Timeout = 99999999;
                srv.Yazdir_SogukYuk(pYuk);

                srv = null;


            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "", baglanti);

            }

        }

        /// <summary>
        /// Returns per-depot balances for one stock code as _TSayim entries, or null after an error
        /// message. This is the only method here that disposes its proxy after use.
        /// </summary>
        public DNPCESERVIS._TSayim[] Transfer_AlDepoMik(string pStokKod)
        {
            DNPCESERVIS._TSayim[] result = null;

            try
            {
                DNPCESERVIS.Service srv;
                srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;

                srv.Timeout = 99999999;

                result = srv.Al_DepoBakiye(baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod, pStokKod);
                srv.Dispose();
                srv = null;


            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "", baglanti);

            }

            return result;
        }


        /// <summary>
        /// For a non-blank code, asks Al_Cari for SQL text. When that text is non-empty, every
        /// TblCari row is deleted, IsYeni ones included, before the text runs, so the table then
        /// holds only what the service sent. A null or empty answer leaves TblCari unchanged.
        /// </summary>
        public Boolean Transfer_OnlineCari(string pCariKod)
        {

            bool result = false;

            if (pCariKod != "")
            {

                try
                {
                    DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                    srv.Url = urlStr;

                   

                    String msqText = srv.Al_Cari(baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod, pCariKod);
                    srv = null;

                    if (msqText != null && msqText != "")
                    {
                        TSorgu sorgu = new TSorgu(baglanti);
                        sorgu.Sorgu_Calistir("DELETE FROM TblCari");
                        sorgu.Sorgu_Calistir(msqText);
                        sorgu.Dispose(); sorgu = null;
                    }

                }
                catch (Exception ae)
                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_OnlineCari", baglanti);
                }
             

            }
            System.GC.Collect();
            return result;
        }

        public Boolean Transfer_OnlineStok(string pStokKod)
        {

            bool result = false;
           
          

            

            return result;
        }

        /// <summary>
        /// Returns the string array that Al_CariToplu gives for pKisit under baglanti's company and
        /// branch, or null after an error message; nothing is written locally.
        /// </summary>
        public string[] Transfer_OnlineCariToplu(string pKisit)
        {
            string[] result = null;

            try
            {
                DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;



                result = srv.Al_CariToplu(baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod, pKisit);
                
                srv = null;
            }
            catch (Exception ae)
            {
                TGenelFuncs.Goster_HataMsg(ae.Message, "Al_OnlineCariToplu", baglanti);
            }


            System.GC.Collect();
            return result;
        }


        /// <summary>
        /// Returns the CariKod the service reports for the order number pFisNo; an error leaves the
        /// empty string it started with.
        /// </summary>
        public string Transfer_OnlineSiparisCari(string pFisNo)
        {
            string result = "";

            try
            {
                DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;



                result = srv.Al_SiparisCariKod(baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod, pFisNo);

                srv = null;
            }
            catch (Exception ae)
            {
                TGenelFuncs.Goster_HataMsg(ae.Message, "Al_OnlineCari", baglanti);
            }


            System.GC.Collect();
            return result;
        }
        /// <summary>
        /// This overload, without parameters, returns the SevkNo list for this PlasKod, company and
        /// branch. The overload taking pFisNo below returns the lines of one fiş through
        /// Al_SevkOkuListe. Both give null after an error.
        /// </summary>
        public DNPCESERVIS._TSevkNoList[] Transfer_Online_SevkList()
        {

            DNPCESERVIS._TSevkNoList[] result = null;
            
            try
            {
                DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;
                result = srv.Al_SevkNoList(baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod);
                srv = null;
            }
            catch (Exception ae)
            {
                TGenelFuncs.Goster_HataMsg(ae.Message, "Al_SevkNoList", baglanti);
            }
            System.GC.Collect();
            return result;
        }
        /// <summary>
        /// A blank pFisNo skips the call and returns null without a message; the same guard appears
        /// in the other Sevk calls below.
        /// </summary>
        public DNPCESERVIS._TSevkMusList[] Transfer_Online_SevkMusList(String pFisNo)
        {

            DNPCESERVIS._TSevkMusList[] result = null;
            if (pFisNo != "")
            {
                try
                {
                    DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                    srv.Url = urlStr;
                    result = srv.Al_SevkMusList(pFisNo,baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod);
                    srv = null;
                }
                catch (Exception ae)
                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_SevkMusList", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }
        public DNPCESERVIS._TSevkList[] Transfer_Online_SevkList(String pFisNo)
        {

            DNPCESERVIS._TSevkList[] result = null;
            if (pFisNo != "")
            {
                try
                {
                    DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                    srv.Url = urlStr;
                    result = srv.Al_SevkOkuListe(pFisNo, baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod);
                    srv = null;
                }
                catch (Exception ae)
                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_SevkList", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }
        /// <summary>
        /// Ekle_SevkOku takes the unit before the quantity, the reverse of this method's
        /// parameters, so the call swaps pMiktar and pBirim. A blank pFisNo returns false without a
        /// call.
        /// </summary>
        public Boolean Transfer_Online_EkleSevkOku(String pFisNo, String pStokKod, double pMiktar, String pBirim)
        {

            bool result = false;
            if (pFisNo != "")
            {
                try
                {
                    DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                    srv.Url = urlStr;
                    result = srv.Ekle_SevkOku(pFisNo,pStokKod,pBirim,pMiktar, baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod);
                    srv = null;
                }
                catch (Exception ae)
                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Ekle_SevkOku", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }
        /// <summary>
        /// Calls Iptal_SevkOku for pStokKod on pFisNo and returns the service's answer; false also
        /// covers a blank pFisNo and errors.
        /// </summary>
        public Boolean Transfer_Online_IptalSevkOku(String pFisNo,String pStokKod)
        {

            bool result = false;
            if (pFisNo != "")
            {
                try
                {
                    DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                    srv.Url = urlStr;
                    result = srv.Iptal_SevkOku(pFisNo, pStokKod, baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod);
                    srv = null;
                }
                catch (Exception ae)
                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Iptal_SevkOku", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }

        /// <summary>
        /// Sends a position as two strings with a 3000 ms timeout. Every exception is ignored, so a
        /// slow or absent network never reaches the caller and nothing is reported.
        /// </summary>
        public void Transfer_GPSPersonel(String pLat, String pLong)
        {
            try
            {
                DNPCESERVIS.Service srv = new DNPCESERVIS.Service();
                srv.Url = urlStr;

                srv.Timeout = 3000;
                srv.Al_PerGPS(baglanti.Parametre.PlasKod, baglanti.SirketKod, pLat, pLong);
                srv = null;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the lot quantity from the service, or 0.0 for a blank lot number or after an
        /// error, so a result of 0.0 does not tell an empty lot from a failed call.
        /// </summary>
        public double Transfer_TARIM_LotMiktar(string  pLotNo)
        {
            double result = 0.0;
            if (pLotNo != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                    result = dsrv.TARIM_Al_LotMiktar(pLotNo, baglanti.SirketKod, baglanti.SubeKod);
                    dsrv = null;
                }
                catch (Exception ae)
                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_LotMiktar", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }


        /// <summary>
        /// Returns the service's THata for the lot as is, without checking HataKod; null means a
        /// blank lot number or an error that was already shown.
        /// </summary>
        public DNPCESERVIS.THata Transfer_TARIM_LotStok(string pLotNo)
        {
            DNPCESERVIS.THata result = null;
            if (pLotNo != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                    result = dsrv.TARIM_Al_LotStok(pLotNo, baglanti.SirketKod, baglanti.SubeKod);
                    dsrv = null;
                }
                catch (Exception ae)
                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_LotStok", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }
        /// <summary>
        /// The TARIM write calls from here on share one rule. A null THata leaves false; HataKod
        /// 100 is turned into an exception, so its HataStr goes through the same message path as
        /// transport errors; any other code counts as success. A blank pLotNo skips the call and
        /// returns false.
        /// </summary>
        public Boolean Transfer_TARIM_Aflatoksin(string pLotNo, string pBant, double pMiktar, string pYazici, string pOzellik, double pKasa,String pDepoKod,DateTime pBasT,DateTime pBasS, string pAcklm)
        {
            bool result = false;
            if (pLotNo != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                    DNPCESERVIS.THata res = dsrv.TARIM_Afla_LotNo(pLotNo, pBant,pMiktar, baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod,
                        pYazici, pOzellik,pKasa,pDepoKod,pBasT,pBasS,pAcklm);
                    dsrv = null;
                    if (res != null)
                    {
                        if (res.HataKod == 100)
                        {
                            throw new Exception(res.HataStr);
                        }
                        result = true;
                    }
                }
                catch (Exception ae)

                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_Aflatoksin", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }

        /// <summary>
        /// Applies the same rule as Transfer_TARIM_Aflatoksin to TARIM_Bol_LotNo, with one lot and
        /// pMiktar, pYazici, pOzellik and pKasa.
        /// </summary>
        public Boolean Transfer_TARIM_BolPalet(string pLotNo, double pMiktar, string pYazici, string pOzellik, double pKasa)
        {
            bool result = false;
            if (pLotNo != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                    DNPCESERVIS.THata res =  dsrv.TARIM_Bol_LotNo(pLotNo, pMiktar, baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod,
                        pYazici, pOzellik, pKasa);
                    dsrv = null;
                    if (res != null)
                    {
                        if (res.HataKod == 100)
                        {
                            throw new Exception(res.HataStr);
                        }
                        result = true;
                    }
                }
                catch (Exception ae)

                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_BolLotNo", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }

        /// <summary>
        /// pLotNos is passed as one string, so how several lots are separated inside it is settled
        /// between the caller and the service. The HataKod 100 rule applies.
        /// </summary>
        public Boolean Transfer_TARIM_BirlesPalet(string pLotNos, string pYazici, string pOzellik, double pKasa)
        {
            bool result = false;
            if (pLotNos != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                    DNPCESERVIS.THata res = dsrv.TARIM_Birles_LotNo(pLotNos , baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod,
                        pYazici, pOzellik, pKasa);
                    dsrv = null;
                    if (res != null)
                    {
                        if (res.HataKod == 100)
                        {
                            throw new Exception(res.HataStr);
                        }
                        result = true;
                    }
                }
                catch (Exception ae)

                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_BirlesLotNo", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }

        /// <summary>
        /// Passes seven text values and five numeric values to TARIM_DepoHareket, then PlasKod,
        /// company and branch, and pTip last; the HataKod 100 rule applies.
        /// </summary>
        public Boolean Transfer_TARIM_DepoHareket(string pLotNo, string pDepoKod, string pBilgi1, string pBilgi2, string pBilgi3,string pBilgi4,string pBilgi5,string pBilgi6,string pBilgi7,
            double pDeger1,double pDeger2,double pDeger3,double pDeger4,double pDeger5,int pTip )
        {
            bool result = false;
            if (pLotNo != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                   DNPCESERVIS.THata res =  dsrv.TARIM_DepoHareket(pLotNo, pDepoKod, pBilgi1, pBilgi2, pBilgi3,pBilgi4,pBilgi5,pBilgi6,pBilgi7,
                        pDeger1,pDeger2,pDeger3,pDeger4,pDeger5, baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod,pTip);
                    dsrv = null;
                    if (res != null)
                    {
                        if (res.HataKod == 100)
                        {
                            throw new Exception(res.HataStr);
                        }
                        result = true;
                    }
                }
                catch (Exception ae)

                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_DepoHareket", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }
        /// <summary>
        /// Applies the same HataKod 100 rule to TARIM_PaketHat, with a lot string and a depot code.
        /// </summary>
        public Boolean Transfer_TARIM_PaketHat(string pLotNos, string pDepoKod)
        {
            bool result = false;
            if (pLotNos != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                    DNPCESERVIS.THata res = dsrv.TARIM_PaketHat(pLotNos, pDepoKod, baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod);
                        
                    dsrv = null;
                    if (res != null)
                    {
                        if (res.HataKod == 100)
                        {
                            throw new Exception(res.HataStr);
                        }
                        result = true;
                    }
                }
                catch (Exception ae)

                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_PaketHat", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }
        /// <summary>
        /// A blank pLotNo skips the call and returns false; otherwise the HataKod 100 rule applies
        /// to TARIM_PaletOls.
        /// </summary>
        public Boolean Transfer_TARIM_PaletOls(string pLotNo, string pDepoKod, string pUretimNo,  double pMiktar, double pTarti, double pTarti2, string pAmbKod, string pYazici)
        {
            bool result = false;
            if (pLotNo != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                     DNPCESERVIS.THata res =dsrv.TARIM_PaletOls(pUretimNo,pDepoKod,pAmbKod,pMiktar,pTarti,pTarti2, baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod,pYazici);
                    dsrv = null;
                    if (res != null)
                    {
                        if (res.HataKod == 100)
                        {
                            throw new Exception(res.HataStr);
                        }
                        result = true;
                    }
                }
                catch (Exception ae)

                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_PaletOls", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }
        /// <summary>
        /// Returns the service's boolean directly. False also covers a blank pUretimNo and errors,
        /// so a false does not tell a missing number from a failed call.
        /// </summary>
        public Boolean Transfer_TARIM_UretimNoVarMi(string pUretimNo)
        {
            bool result = false;
            if (pUretimNo != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                    result =dsrv.TARIM_KontrolUretimNo(pUretimNo, baglanti.SirketKod, baglanti.SubeKod);
                    dsrv = null;
                }
                catch (Exception ae)

                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_KontrolUretimNo", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }

          /// <summary>
          /// Follows the same pattern as Transfer_TARIM_UretimNoVarMi, checking a palet number
          /// against pDepoKod.
          /// </summary>
          public Boolean Transfer_TARIM_PaletNoVarMi(string pPaletNo,string pDepoKod)
        {
            bool result = false;
            if (pPaletNo != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                    result =dsrv.TARIM_KontrolPaletDepo(pPaletNo,pDepoKod, baglanti.SirketKod, baglanti.SubeKod);
                    dsrv = null;
                }
                catch (Exception ae)

                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_PaletDepo", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }
        /// <summary>
        /// Here the blank check is on pDepoKod. Four text values and four numeric values go to
        /// TARIM_DepoOlcum under the HataKod 100 rule.
        /// </summary>
        public Boolean Transfer_TARIM_DepoOlcum(string pDepoKod, string pBilgi1, string pBilgi2, string pBilgi3,string pBilgi4,
            double pDeger1,double pDeger2,double pDeger3,double pDeger4 )
        {
            bool result = false;
            if (pDepoKod != "")
            {
                try
                {
                    DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                    dsrv.Url = urlStr;
                 DNPCESERVIS.THata res  = dsrv.TARIM_DepoOlcum(pDepoKod, pBilgi1, pBilgi2, pBilgi3, pBilgi4,
                        pDeger1, pDeger2, pDeger3, pDeger4 , baglanti.Parametre.PlasKod, baglanti.SirketKod, baglanti.SubeKod);
                    dsrv = null;
                    if (res != null)
                    {
                        if (res.HataKod == 100)
                        {
                            throw new Exception(res.HataStr);
                        }
                        result = true;
                    }
                }
                catch (Exception ae)
                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_DepoOlcum", baglanti);
                }
            }
            System.GC.Collect();
            return result;
        }

        /// <summary>
        /// Unlike the other TARIM methods, this one has no blank-input guard, so the call is
        /// attempted for any input. The argument order puts company, branch and PlasKod first, then
        /// every parameter in declaration order, and the HataKod 100 rule decides the result.
        /// </summary>
        public Boolean Transfer_TARIM_MalKabul(String pCariKod,DateTime pTarih,String pGelYer,String pNakliye,String pAciklama,double pMaliyet,
            String pStokKod,String pAnac,String pCesit,double pMiktar,String pBirim,String pCNo,String pIzNo,String pAcklm1,String pAcklm2,String pAcklm3,String pAcklm4,String pAcklm5
        ,String pAcklm6,String pAcklm7,String pAcklm8,String pAcklm9,String pAcklm10)
        {
            bool result = false;
            try
            {

                DNPCESERVIS.Service dsrv = new DNPCESERVIS.Service();
                dsrv.Url = urlStr;
                DNPCESERVIS.THata res = dsrv.TARIM_MalKabul(baglanti.SirketKod, baglanti.SubeKod, baglanti.Parametre.PlasKod, pCariKod, pTarih,
                    pGelYer, pNakliye, pAciklama, pMaliyet, pStokKod, pAnac, pCesit, pMiktar, pBirim, pCNo, pIzNo, pAcklm1, pAcklm2, pAcklm3, pAcklm4
                    , pAcklm5, pAcklm6, pAcklm7, pAcklm8, pAcklm9, pAcklm10);
                dsrv = null;
                if (res != null)
                {
                    if (res.HataKod == 100)
                    {
                        throw new Exception(res.HataStr);
                    }
                    result = true;
                }
            }
            catch (Exception ae)
                {
                    TGenelFuncs.Goster_HataMsg(ae.Message, "Al_TARIM_MalKabul", baglanti);
                }
     
            System.GC.Collect();
            return result;
        }
    }

}
