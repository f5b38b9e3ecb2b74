using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;


using ZXing;
using ZXing.Mobile;
using Android.Locations;

namespace MelmeFen
{
    public class Form_SipKalemList
    {
        ActivityController ac;
        TBelge belge;
        Form_Belge frmBelge;
        TBaglanti baglanti;

        List<DataListItem> l = new List<DataListItem>();
        ListView grdlist;
        ToggleButton tb;
        ToggleButton chksarj;
        ToggleButton chkdepo;
        Button btnFiltrele;
        TextView lblTutar;
        Button btnara;
        EditText edtara;

        HizliSipaListAdapter gridadapterH;
        SipaListAdapter gridadapterS;
        MobileBarcodeScanner scanner;

        List<TKalem> lstKalem = new List<TKalem>();
        readonly object kalemKilit = new object();

        TextView lbltbutce, lblbutceoran;

        filterPadDialog filterdlg;

        public bool iswaiting = false;

        /// <summary>
        /// Copies the on-screen quantities back into the document. Edited items with no document
        /// line become new "N" lines, but only when the quantity is above 0. Edited items that
        /// already have a line just update its quantity and budget discounts. Errors are swallowed
        /// per item, so one failing item does not stop the rest.
        /// </summary>
        void Kaydet_Kalemler()
        {
            try
            {
                int kalemsira = 1;
                for (int i = 0; i < lstKalem.Count; i++)
                {
                    try
                    {
                    if (lstKalem[i] != null && lstKalem[i].isedited)
                    {
                        if (lstKalem[i].KalemBelge == null)
                        {
                            if (lstKalem[i].Miktar > 0)
                            {
                                Android.Util.Log.Info("IXVONO", "Kalem " + kalemsira.ToString());
                                // Price is set from the list first, then overwritten by the price
                                // lookup below. The list price only remains if the lookup fails
                                // and throws.
                                int x = belge.Ekle_BelgeKalem(Convert.ToString(lstKalem[i].StokKod));

                                ((TBelgeDetay)belge.BelgeKalem[x]).StokKod = lstKalem[i].StokKod;
                                ((TBelgeDetay)belge.BelgeKalem[x]).DovizFiyat = Convert.ToDouble(lstKalem[i].Price);
                                ((TBelgeDetay)belge.BelgeKalem[x]).DovizKur = 1;
                                ((TBelgeDetay)belge.BelgeKalem[x]).Fiyat = lstKalem[i].Price;
                                ((TBelgeDetay)belge.BelgeKalem[x]).Miktar = lstKalem[i].Miktar;
                                ((TBelgeDetay)belge.BelgeKalem[x]).Birim = ((TBelgeDetay)belge.BelgeKalem[x]).Stok.SatBirim;
                                ((TBelgeDetay)belge.BelgeKalem[x]).IsKdvDah = false;
                                ((TBelgeDetay)belge.BelgeKalem[x]).Doviz = baglanti.Doviz;
                                ((TBelgeDetay)belge.BelgeKalem[x]).Belge = belge;
                                ((TBelgeDetay)belge.BelgeKalem[x]).Acklm = "";
                                ((TBelgeDetay)belge.BelgeKalem[x]).CikisTip = "N";
                                TStokFiyat sf = ((TBelgeDetay)belge.BelgeKalem[x]).Al_StokFiyat(lstKalem[i].StokKod, ((TBelgeDetay)belge.BelgeKalem[x]).Stok.SatBirim,
                                                  baglanti.Doviz,
                                                  belge.CariKod,
                                                  belge.Cari.OKod10S,
                                                  ac.baglanti.Parametre.PlasKod,
                                                  System.DateTime.Now,
                                                  true,
                                                  false,
                                                  false,
                                                  belge.TesCariKod,
                                                  belge.OKod2S);
                                ((TBelgeDetay)belge.BelgeKalem[x]).DovizFiyat = sf.Fiyat;
                                ((TBelgeDetay)belge.BelgeKalem[x]).Fiyat = sf.Fiyat;

                                ((TBelgeDetay)belge.BelgeKalem[x]).Hesapla_KosulIskonto(false);
                                // In budget mode the user's Isk5, Isk8 and Isk7 replace the
                                // condition discounts. An Isk8 of 0 falls back to the allowed
                                // maximum when that maximum is non-zero.
                                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_BUTCEBLG) != -1)
                                {
                                    ((TBelgeDetay)belge.BelgeKalem[x]).Isk5 = lstKalem[i].isk5;
                                    ((TBelgeDetay)belge.BelgeKalem[x]).Isk8 = lstKalem[i].isk8;
                                    ((TBelgeDetay)belge.BelgeKalem[x]).Isk7 = lstKalem[i].isk7;

                                    if(((TBelgeDetay)belge.BelgeKalem[x]).Isk8 == 0)
                                    {
                                        double tmpd = ((TBelgeDetay)belge.BelgeKalem[x]).Kontrol_OranSinir_SonKontrol(8, false);
                                        if (tmpd != 0)
                                        {
                                            ((TBelgeDetay)belge.BelgeKalem[x]).Isk8 = tmpd;
                                        }
                                    }
                                }
                                kalemsira++;
                            }
                        }
                        else
                        {
                            lstKalem[i].KalemBelge.Miktar = lstKalem[i].Miktar;

                            if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_BUTCEBLG) != -1)
                            {
                                lstKalem[i].KalemBelge.Isk5 = lstKalem[i].isk5;
                                lstKalem[i].KalemBelge.Isk8 = lstKalem[i].isk8;
                                lstKalem[i].KalemBelge.Isk7 = lstKalem[i].isk7;

                                if (lstKalem[i].KalemBelge.Isk8 == 0)
                                {
                                    double tmpd = lstKalem[i].KalemBelge.Kontrol_OranSinir_SonKontrol(8, false);
                                    if (tmpd != 0)
                                    {
                                        lstKalem[i].KalemBelge.Isk8 = tmpd;
                                    }
                                }
                            }
                        }
                    }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        private static string SqlStr(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        private static bool EkParamBayrakVar(string ekParam, string bayrak)
        {
            int p = ekParam.IndexOf(bayrak);
            while (p != -1)
            {
                int son = p + bayrak.Length;
                if (son >= ekParam.Length || !char.IsDigit(ekParam[son]))
                {
                    return true;
                }
                p = ekParam.IndexOf(bayrak, son);
            }
            return false;
        }

        /// <summary>
        /// Rebuilds lstKalem from the stock table for the filters given. It runs on a worker
        /// thread, sets iswaiting, and leaves the UI update to Doldur_KalemAdaptor. It returns at
        /// once, without clearing anything, when both the group and the search text are empty. The
        /// err marker is prefixed to toast messages to show the stage that failed.
        /// </summary>
        public void Prepare_KalemList(string pGrup1, string pGrup2, string pGrup3, string pGrup4, string pGrup5, bool pChecked, bool pisSarj, string pAra, bool pisdepo)
        {
            try
            {
                string err = "1";
 
                if (pGrup1 == "" && pAra == "")
                {
                    return;
                }
                iswaiting = true;
                bool issarjf = pisSarj;
                // issarjf true means the query uses the full stock list with group and search
                // filters. False means the customer's ordered list from TblSarjDetay, where the
                // group, search and free-text filters are not applied. Budget mode, an empty list
                // set, or a load request always use the full list.
                if (baglanti.Parametre.EkParam.IndexOf (baglanti.Parametre._PRM_BUTCEBLG) == -1)
                {
                    if(baglanti.memSarj.Count == 0)
                    {
                        issarjf = true;
                    }
                    if (belge.FisBelgeTip == TFisBelgeTip.btYukTalep)
                    {
                        issarjf = true;
                    }
                }
                else
                {
                    issarjf = true;
                }

                TSorgu tmpSorgu = null;
                try
                {
                    // Old items drop their references to document lines before the list is
                    // replaced, so the previous adapter cannot keep those lines reachable.
                    ManualResetEventSlim kalemTemiz = new ManualResetEventSlim(false);
                    ac.baglanti.activity.RunOnUiThread(() =>
                    {
                        try
                        {
                            grdlist.Adapter = null;
                            for (int tmpi = 0; tmpi < lstKalem.Count; tmpi++)
                            {
                                lstKalem[tmpi].Tag1 = null;
                                lstKalem[tmpi].Tag2 = null;
                                lstKalem[tmpi].Tag3 = null;
                                lstKalem[tmpi].Tag4 = null;
                                lstKalem[tmpi].KalemBelgeList = null;
                                lstKalem[tmpi] = null;
                            }
                            lstKalem.Clear();
                            lstKalem = null;
                            lstKalem = new List<TKalem>();
                        }
                        finally
                        {
                            kalemTemiz.Set();
                        }
                    });
                    kalemTemiz.Wait();
                    kalemTemiz.Dispose();

                    tmpSorgu = new TSorgu(baglanti);
                    err = "2";
                    string tmpy = " (SELECT DepoMik FROM TblStokDepo f " +
                      "   WHERE f.StokKod = s.StokKod " +
                      "   AND f.SirketKod = s.SirketKod " +
                      "   AND f.SubeKod = " + ac.baglanti.SubeKod.ToString() +
                      " ) AS DepoMik ";
                    // BICOZEL skips the warehouse subquery, so DepoMik is always 0 in that mode.
                    if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") != -1)
                    {
                        tmpy = "0 AS DepoMik ";
                    }
                    string tmpz = " AND Grup1Kod = '" + SqlStr(pGrup1) + "'";
                    if (pGrup1 == "")
                    {
                        tmpz = "";
                    }
                    string tmpq =
                      "SELECT s.StokKod, s.StokIsim, s.StokKisaIsim, " +
                      " s.Grup1Kod, s.Grup2Kod,s.Grup3Kod,s.Grup4Kod,s.Grup5Kod,s.Grup6Kod,s.Grup7Kod, " +
                      " s.Grup8Kod, s.Grup9Kod, s.Grup10Kod, s.Barkod_1, " +
                      "s.BirimEtk_1, s.BirimEtk_2, s.BirimEtk_3, s.SatBirimEtk, s.Barkod_2, s.Barkod_3, " +
                      " AlKdv,SatKdv,IadeKdv, SonFiyat_1,SonFiyat_2,SonFiyat_3,SonFiyat_4,SatBirimEtk, " +
                      "ifnull(SJ.Sira, 9999) AS SJSira, " + tmpy +
                      " FROM TblStok s " +
                      "  LEFT JOIN TblSarjDetay SJ ON (SJ.Kod = '" + belge.Cari.Grup1Kod + "' AND SJ.StokKod = s.StokKod) " +
                      "WHERE 1=1 " + tmpz;

                    if (!issarjf)
                    {
                        string tmpCariKod = belge.CariKod;
                        if (belge.TesCariKod != "")
                        {
                            tmpCariKod = belge.TesCariKod;
                        }
                        if (baglanti.Parametre.EkParam.IndexOf("STOKSIRA") != -1)
                        {
                            tmpq = "SELECT s.StokKod,s.StokIsim,s.StokKisaIsim,O.Oneri," +
                              " s.Barkod_1, " +
                              " s.Grup1Kod, s.Grup2Kod,s.Grup3Kod,s.Grup4Kod,s.Grup5Kod,s.Grup6Kod,s.Grup7Kod, " +
                              "s.BirimEtk_1, s.BirimEtk_2, s.BirimEtk_3, s.SatBirimEtk, s.Barkod_2, s.Barkod_3, " +
                              " s.Grup8Kod, s.Grup9Kod, s.Grup10Kod, SatBirimEtk, " +
                              " s.AlKdv,s.SatKdv,s.IadeKdv, s.SonFiyat_1,s.SonFiyat_2,s.SonFiyat_3,s.SonFiyat_4, D.Sira AS SJSira, " + tmpy +
                              " FROM TblSarjDetay D " +
                              " INNER JOIN TblStok s ON (S.StokKod = D.StokKod) " +
                              " LEFT JOIN TblOneriSiparis O ON (O.CariKod = '" + SqlStr(tmpCariKod) + "' AND O.StokKod = s.StokKod " +
                              " AND O.SirketKod = '" + baglanti.SirketKod + "' AND O.SubeKod = " + baglanti.SubeKod.ToString() +
                              " ) " +
                              " LEFT JOIN TblStokSira SR ON (SR.StokKod = s.StokKod " +
                              " AND SR.SirketKod = '" + baglanti.SirketKod + "' " +
                              " )" +
                              " WHERE s.SirketKod = '" + baglanti.SirketKod + "'" +
                              "   AND D.Kod = '" + belge.Cari.Grup1Kod + "'" +
                              " ORDER BY D.Sira, SR.Sira ";
                        }
                        else
                        {
                            tmpq = "SELECT s.StokKod,s.StokIsim,s.StokKisaIsim,O.Oneri, " +
                              " s.Barkod_1, " +
                              " s.Grup1Kod, s.Grup2Kod,s.Grup3Kod,s.Grup4Kod,s.Grup5Kod,s.Grup6Kod,s.Grup7Kod, " +
                              " s.Grup8Kod, s.Grup9Kod, s.Grup10Kod, SatBirimEtk, " +
                              " s.AlKdv,s.SatKdv,s.IadeKdv, s.SonFiyat_1,s.SonFiyat_2,s.SonFiyat_3,s.SonFiyat_4, D.Sira AS SJSira, " +
                              " s.BirimEtk_1, s.BirimEtk_2, s.BirimEtk_3, s.SatBirimEtk, s.Barkod_2, s.Barkod_3," + tmpy +
                              " FROM TblSarjDetay D " +
                              " INNER JOIN TblStok s ON (S.StokKod = D.StokKod) " +
                              " LEFT JOIN TblOneriSiparis O ON (O.CariKod = '" + SqlStr(tmpCariKod) + "' AND O.StokKod = s.StokKod " +
                              " AND O.SirketKod = '" + baglanti.SirketKod + "' AND O.SubeKod = " + baglanti.SubeKod.ToString() +
                              " ) " +
                              " WHERE s.SirketKod = '" + baglanti.SirketKod + "'" +
                              "   AND D.Kod = '" + belge.Cari.Grup1Kod + "'" +
                              " ORDER BY D.Sira ";
                        }
                    }

                    if (issarjf)
                    {
                        if (pGrup2 != "")
                        {
                            tmpq = tmpq + " AND s.Grup2Kod = '" + SqlStr(pGrup2) + "'";
                        }
                        if (pGrup3 != "")
                        {
                            tmpq = tmpq + " AND s.Grup3Kod = '" + SqlStr(pGrup3) +"'";
                        }
                        if (pGrup4 != "")
                        {
                            tmpq = tmpq + " AND s.Grup4Kod = '" + SqlStr(pGrup4) + "'";
                        }
                        if (pGrup5 != "")
                        {
                            tmpq = tmpq + " AND s.Grup5Kod = '" + SqlStr(pGrup5) + "'";
                        }
                    }

                    // The quick-order toggle replaces any earlier query text with the full stock
                    // list. Rows are then kept only if the document already has that stock code.
                    if (pChecked)
                    {
                        tmpq = "SELECT s.StokKod, s.StokKisaIsim, s.StokIsim, Grup1Kod, Grup2Kod,Grup3Kod,Grup4Kod,Grup5Kod,Grup6Kod,Grup7Kod, " +
                  "s.BirimEtk_1, s.BirimEtk_2, s.BirimEtk_3, s.SatBirimEtk, s.Barkod_2, s.Barkod_3, " +
                  " Grup8Kod, Grup9Kod, Grup10Kod, SatBirimEtk, s.Barkod_1, " +
                  " AlKdv,SatKdv,IadeKdv, SonFiyat_1,SonFiyat_2,SonFiyat_3,SonFiyat_4, ifnull(SJ.Sira,9999) AS SJSira, " + tmpy +
                  " FROM TblStok s " +
                  "  LEFT JOIN TblSarjDetay SJ ON (SJ.Kod = '" + belge.Cari.Grup1Kod + "' AND SJ.StokKod = s.StokKod) " +
                  "WHERE 1=1 ";
                    }

                    Android.Util.Log.Info("IXVONO", tmpq);

                    if (issarjf)
                    {
                        if (pAra != "")
                        {
                            string tmpAra = SqlStr(pAra);
                            tmpq = tmpq + " AND (StokIsim LIKE '%" + tmpAra + "%' OR s.StokKod LIKE '%" + tmpAra + "%' OR Barkod_1='" + tmpAra + "' OR Barkod_2='" + tmpAra + "' OR Barkod_3='" + tmpAra + "')";
                        }
                        // The ordering puts ordered-list items first by their position; items not
                        // on the list sort as 9999, then by name.
                        tmpSorgu.Sorgu_Ac(tmpq + " ORDER BY ifnull(SJ.Sira,9999), StokIsim ASC ");
                    }
                    else
                    {
                        tmpSorgu.Sorgu_Ac(tmpq);
                    }
                    bool tmpok = tmpSorgu.Kayit_Sonraki();
                    while (tmpok)
                    {
                        err = "3";

                        bool tmpha = false;
                        bool haveRec = true;

                        if (pChecked)
                        {
                            haveRec = false;

                            for (int i = 0; i < belge.BelgeKalem.Count; i++)
                            {
                                if (belge.BelgeKalem[i] != null && ((TBelgeDetay)belge.BelgeKalem[i]).StokKod == tmpSorgu.Kayit_Deger("StokKod").ToString())
                                {
                                    haveRec = true;
                                    break;
                                }
                            }
                        }
                        if (haveRec)
                        {
                            if (!pChecked)
                            {
                                // Items blocked by any entry in memYasakList are left out,
                                // matching on the stock code or any of the ten group fields. The
                                // quick-order view skips this check, so lines already in the
                                // document always show.
                                for (int i = 0; i < baglanti.memYasakList.Count; i++)
                                {
                                    TYasak tmpYasak = ((TYasak)(baglanti.memYasakList[i]));
                                    if (
                                        (tmpYasak.StokAlan == "StokKod" && tmpYasak.StokDeger == System.Convert.ToString(tmpSorgu.Kayit_Deger("StokKod"))) ||
                                        (tmpYasak.StokAlan == "Grup1Kod" && tmpYasak.StokDeger == tmpSorgu.Kayit_Deger("Grup1Kod").ToString()) ||
                                        (tmpYasak.StokAlan == "Grup2Kod" && tmpYasak.StokDeger == tmpSorgu.Kayit_Deger("Grup2Kod").ToString()) ||
                                        (tmpYasak.StokAlan == "Grup3Kod" && tmpYasak.StokDeger == tmpSorgu.Kayit_Deger("Grup3Kod").ToString()) ||
                                        (tmpYasak.StokAlan == "Grup4Kod" && tmpYasak.StokDeger == tmpSorgu.Kayit_Deger("Grup4Kod").ToString()) ||
                                        (tmpYasak.StokAlan == "Grup5Kod" && tmpYasak.StokDeger == tmpSorgu.Kayit_Deger("Grup5Kod").ToString()) ||
                                        (tmpYasak.StokAlan == "Grup6Kod" && tmpYasak.StokDeger == tmpSorgu.Kayit_Deger("Grup6Kod").ToString()) ||
                                        (tmpYasak.StokAlan == "Grup7Kod" && tmpYasak.StokDeger == tmpSorgu.Kayit_Deger("Grup7Kod").ToString()) ||
                                        (tmpYasak.StokAlan == "Grup8Kod" && tmpYasak.StokDeger == tmpSorgu.Kayit_Deger("Grup8Kod").ToString()) ||
                                        (tmpYasak.StokAlan == "Grup9Kod" && tmpYasak.StokDeger == tmpSorgu.Kayit_Deger("Grup9Kod").ToString()) ||
                                        (tmpYasak.StokAlan == "Grup10Kod" && tmpYasak.StokDeger == tmpSorgu.Kayit_Deger("Grup10Kod").ToString())
                                        )
                                    {
                                        tmpha = true;
                                        break;
                                    }
                                }
                            }

                            if (!tmpha)
                            {
                                err = "4";

                                double oldmik = 0, oldmtar = 0, oldnum = 0;
                                TBelgeDetay tmpBD = null;
                                double tmpD = 0, drdepo = 0;
                                // For sales invoices, sales dispatches and the btBirebir type, the
                                // vehicle stock shown is the remaining stock: warehouse quantity
                                // minus what this document already holds.
                                if (belge.FisBelgeTip == TFisBelgeTip.btFatura && belge.FisBelgeTur == TFisBelgeTur.btSatis
                                   || belge.FisBelgeTip == TFisBelgeTip.btBirebir || (belge.FisBelgeTip == TFisBelgeTip.btIrsaliye && belge.FisBelgeTur == TFisBelgeTur.btSatis)
                                    )
                                {
                                    err = "15";

                                    for (int i = 0; i < belge.BelgeKalem.Count; i++)
                                    {
                                        if (belge.BelgeKalem[i] != null)
                                        {
                                            tmpBD = ((TBelgeDetay)belge.BelgeKalem[i]);
                                            if (tmpBD.StokKod == System.Convert.ToString(tmpSorgu.Kayit_Deger("StokKod")))
                                            {
                                                tmpD = 0;

                                                double pay = 1, payda = 1;


                                                if (tmpBD.Birim == tmpBD.Stok.Birim1)
                                                {
                                                    pay = tmpBD.Stok.Pay1;
                                                    payda = tmpBD.Stok.Payda1;
                                                }
                                                else if (tmpBD.Birim == tmpBD.Stok.Birim2)
                                                {
                                                    pay = tmpBD.Stok.Pay2;
                                                    payda = tmpBD.Stok.Payda2;
                                                }
                                                else if (tmpBD.Birim == tmpBD.Stok.Birim3)
                                                {
                                                    pay = tmpBD.Stok.Pay3;
                                                    payda = tmpBD.Stok.Payda3;
                                                }
                                                else if (tmpBD.Birim == tmpBD.Stok.Birim4)
                                                {
                                                    pay = tmpBD.Stok.Pay4;
                                                    payda = tmpBD.Stok.Payda4;
                                                }
                                                else if (tmpBD.Birim == tmpBD.Stok.Birim5)
                                                {
                                                    pay = tmpBD.Stok.Pay5;
                                                    payda = tmpBD.Stok.Payda5;
                                                }

                                                // The line quantity is converted with the unit's
                                                // ratio. Example: Miktar 2, Pay 1, Payda 12 gives
                                                // 24. A unit matching none of Birim1 to Birim5 uses
                                                // 1/1.
                                                tmpD = tmpBD.Miktar * payda / pay;
                                                oldmik += tmpD;
                                            }
                                        }
                                    }
                                    TDepo tmpDD = null;

                                    err = "16";
                                    if (
                                        baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_ARACDPEKSI) != -1)
                                    {
                                        err = "17";

                                        for (int i = 0; i < frmBelge.aracDepoList.Count; i++)
                                        {
                                            tmpDD = ((TDepo)frmBelge.aracDepoList[i]);
                                            if (tmpDD != null && tmpDD.StokKod == System.Convert.ToString(tmpSorgu.Kayit_Deger("StokKod")))
                                            {
                                                drdepo = 0;
                                                // The value is rounded to 3 decimals through
                                                // formatting. Example: 10 - 2.3333 gives 7.667. With
                                                // the extra flag the figure may be zero or negative.
                                                // Without it, only a positive remainder is taken,
                                                // and otherwise drdepo stays 0.
                                                drdepo = System.Convert.ToDouble(String.Format("{0:###0.000}", (tmpDD.Miktar - oldmik)));
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        err = "18";

                                        if (frmBelge.aracDepoList != null)
                                        {
                                            for (int i = 0; i < frmBelge.aracDepoList.Count; i++)
                                            {
                                                tmpDD = ((TDepo)frmBelge.aracDepoList[i]);
                                                if (tmpDD != null && tmpDD.StokKod == System.Convert.ToString(tmpSorgu.Kayit_Deger("StokKod")))
                                                {
                                                    if (System.Convert.ToDouble(String.Format("{0:###0.000}", (tmpDD.Miktar - oldmik))) > 0)
                                                    {
                                                        drdepo = 0;
                                                        drdepo = System.Convert.ToDouble(String.Format("{0:###0.000}", (tmpDD.Miktar - oldmik)));
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                    }

                                }

                                TKalem newlst = new TKalem();
                                newlst.StokKod = System.Convert.ToString(tmpSorgu.Kayit_Deger("StokKod"));
                                newlst.Barkod = System.Convert.ToString(tmpSorgu.Kayit_Deger("Barkod_1"));

                                if (System.Convert.ToString(tmpSorgu.Kayit_Deger("SatBirimEtk")) == System.Convert.ToString(tmpSorgu.Kayit_Deger("BirimEtk_1")))
                                {
                                    newlst.Barkod = System.Convert.ToString(tmpSorgu.Kayit_Deger("Barkod_1"));
                                }
                                else if (System.Convert.ToString(tmpSorgu.Kayit_Deger("SatBirimEtk")) == System.Convert.ToString(tmpSorgu.Kayit_Deger("BirimEtk_2")))
                                {
                                    newlst.Barkod = System.Convert.ToString(tmpSorgu.Kayit_Deger("Barkod_2"));
                                }
                                else if (System.Convert.ToString(tmpSorgu.Kayit_Deger("SatBirimEtk")) == System.Convert.ToString(tmpSorgu.Kayit_Deger("BirimEtk_3")))
                                {
                                    newlst.Barkod = System.Convert.ToString(tmpSorgu.Kayit_Deger("Barkod_3"));
                                }

                                // Rows without a list position keep 9999, the same fallback value
                                // the SQL uses.
                                newlst.sarjsira = 9999;
                                try
                                {
                                    newlst.sarjsira = System.Convert.ToInt32(tmpSorgu.Kayit_Deger("SJSira"));
                                }
                                catch
                                {
                                }
                                if (ac.baglanti.Parametre.EkParam.IndexOf(ac.baglanti.Parametre._PRM_STOKKISA) != -1)
                                {
                                    newlst.StokIsim = System.Convert.ToString(tmpSorgu.Kayit_Deger("StokKisaIsim"));
                                }
                                else
                                {
                                    newlst.StokIsim = System.Convert.ToString(tmpSorgu.Kayit_Deger("StokIsim"));
                                }



                                err = "5";
                                newlst.oldmik = 0;
                                try
                                {
                                    // The counters are reset because the stock loop above used
                                    // oldmik in converted units. From here on, oldmik is the raw
                                    // "N" quantity for display.
                                    oldmik = 0; oldmtar = 0; oldnum = 0;

                                    for (int i = 0; i < belge.BelgeKalem.Count; i++)
                                    {
                                        if (belge.BelgeKalem[i] != null && ((TBelgeDetay)belge.BelgeKalem[i]).StokKod == newlst.StokKod && ((TBelgeDetay)belge.BelgeKalem[i]).IsSil == false)
                                        {
                                            err = "6";
                                            // Kalemlere ata.
                                            newlst.KalemBelgeList.Add(((TBelgeDetay)belge.BelgeKalem[i]));
                                            newlst.KalemListInx.Add(i);
                                            if (((TBelgeDetay)belge.BelgeKalem[i]).CikisTip == "N")
                                            {
                                                oldmik = oldmik + ((TBelgeDetay)belge.BelgeKalem[i]).Miktar;
                                                oldmtar = oldmtar + ((TBelgeDetay)belge.BelgeKalem[i]).GenelToplam;
                                                err = "7";
                                                newlst.KalemBelge = (TBelgeDetay)belge.BelgeKalem[i];
                                                newlst.KalemInx = i;
                                                if (((TBelgeDetay)belge.BelgeKalem[i]).DovizFiyat != 0)
                                                {
                                                    newlst.Price = ((TBelgeDetay)belge.BelgeKalem[i]).DovizFiyat;
                                                }
                                                newlst.isk = ((TBelgeDetay)belge.BelgeKalem[i]).KalemIskTutar;
                                                newlst.isk5 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk5;
                                                newlst.isk8 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk8;
                                                newlst.isk7 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk7;
                                            }
                                            else
                                            {
                                                // A free ("non-N") line becomes the item's linked
                                                // line only while no "N" line has been seen yet. A
                                                // later "N" line takes the link over.
                                                if (oldmik == 0)
                                                {
                                                    // Boş ürünün kalem detayını ata.
                                                    newlst.KalemBelge = (TBelgeDetay)belge.BelgeKalem[i];
                                                    newlst.KalemInx = i;
                                                    if (((TBelgeDetay)belge.BelgeKalem[i]).DovizFiyat != 0)
                                                    {
                                                        newlst.Price = ((TBelgeDetay)belge.BelgeKalem[i]).DovizFiyat;
                                                    }
                                                    newlst.isk = ((TBelgeDetay)belge.BelgeKalem[i]).KalemIskTutar;
                                                    newlst.isk5 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk5;
                                                    newlst.isk8 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk8;
                                                    newlst.isk7 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk7;
                                                }
                                                oldnum = oldnum + ((TBelgeDetay)belge.BelgeKalem[i]).Miktar;
                                            }
                                            err = "8";

                                            err = "9";
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                newlst.oldmik = oldmik;
                                newlst.Miktar = oldmik;
                                // In budget mode the entry field starts empty, so typed quantities
                                // are not added to the existing line by mistake. Kaydet_Kalemler
                                // overwrites the line quantity.
                                if (ac.baglanti.Parametre.EkParam.IndexOf(ac.baglanti.Parametre._PRM_BUTCEBLG) != -1)
                                {
                                    newlst.Miktar = 0;
                                }
                                newlst.BdlMik = oldnum;
                                newlst.Tutar = oldmtar;
                                newlst.depo = 0;

                                err = "10";
                                if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") != -1)
                                {
                                    // Under BICOZEL the VAT columns hold the min stock, max stock
                                    // and price, and they are read that way here.
                                    newlst.MinStok = System.Convert.ToDouble(tmpSorgu.Kayit_Deger("SatKdv"));
                                    newlst.MaxStok = System.Convert.ToDouble(tmpSorgu.Kayit_Deger("IadeKdv"));
                                    newlst.Price = System.Convert.ToDouble(tmpSorgu.Kayit_Deger("AlKdv"));
                                }
                                
                                err = "11";
                                // With no price from the document, the first positive of
                                // SonFiyat_1 to SonFiyat_4 is used, in that order. If all are 0
                                // the price stays 0.
                                if (newlst.Price == 0)
                                {
                                    if (System.Convert.ToDouble(tmpSorgu.Kayit_Deger("SonFiyat_1")) > 0)
                                    {
                                        newlst.Price = System.Convert.ToDouble(tmpSorgu.Kayit_Deger("SonFiyat_1"));
                                    }
                                    else if (System.Convert.ToDouble(tmpSorgu.Kayit_Deger("SonFiyat_2")) > 0)
                                    {
                                        newlst.Price = System.Convert.ToDouble(tmpSorgu.Kayit_Deger("SonFiyat_2"));
                                    }
                                    else if (System.Convert.ToDouble(tmpSorgu.Kayit_Deger("SonFiyat_3")) > 0)
                                    {
                                        newlst.Price = System.Convert.ToDouble(tmpSorgu.Kayit_Deger("SonFiyat_3"));
                                    }
                                    else if (System.Convert.ToDouble(tmpSorgu.Kayit_Deger("SonFiyat_4")) > 0)
                                    {
                                        newlst.Price = System.Convert.ToDouble(tmpSorgu.Kayit_Deger("SonFiyat_4"));
                                    }
                                }

                                if (belge.FisBelgeTip == TFisBelgeTip.btFatura && belge.FisBelgeTur == TFisBelgeTur.btSatis
                                   || belge.FisBelgeTip == TFisBelgeTip.btBirebir || (belge.FisBelgeTip == TFisBelgeTip.btIrsaliye && belge.FisBelgeTur == TFisBelgeTur.btSatis)
                                    )
                                {
                                    newlst.depo = drdepo;
                                }
                                else
                                {
                                    try
                                    {
                                        newlst.depo = System.Convert.ToDouble(tmpSorgu.Kayit_Deger("DepoMik"));
                                    }
                                    catch
                                    {

                                    }
                                }

                                // Which rows are kept: quick order keeps only items already in the
                                // document. Sales documents hide items with zero remaining stock
                                // unless they already have a line. The stock toggle hides anything
                                // at or below 0.
                                bool tmpF = true;
                                if (pChecked) // Hızlı sipariş 
                                {
                                    if (newlst.KalemBelge == null)
                                    {
                                        tmpF = false;
                                    }
                                    err = "12";
                                }
                                else
                                {
                                    if (newlst.KalemBelge == null)
                                    {
                                        if (belge.FisBelgeTip == TFisBelgeTip.btFatura && belge.FisBelgeTur == TFisBelgeTur.btSatis
                                           || belge.FisBelgeTip == TFisBelgeTip.btBirebir || (belge.FisBelgeTip == TFisBelgeTip.btIrsaliye && belge.FisBelgeTur == TFisBelgeTur.btSatis)
                                            )
                                        {
                                            if (newlst.depo == 0)
                                            {
                                                tmpF = false;
                                            }
                                        }
                                    }
                                }

                                if (pisdepo)
                                {
                                    if (newlst.depo <= 0)
                                    {
                                        tmpF = false;
                                    }
                                }

                                if (tmpF)
                                {
                                    lstKalem.Add(newlst);
                                }
                                else
                                {
                                    newlst = null;
                                }
                            }
                        }

                        tmpok = tmpSorgu.Kayit_Sonraki();
                    }
                    err = "13";
                    tmpSorgu.Kapat();
                    tmpSorgu.Dispose();
                    tmpSorgu = null;

                    // The budget labels are refreshed after the list is built, using document
                    // totals that Kaydet_Kalemler has already updated.
                    Guncelle_Butce();

                    System.GC.Collect();
                }
                catch (Exception ex)
                {
                    if (tmpSorgu != null)
                    {
                        try
                        {
                            tmpSorgu.Dispose();
                        }
                        catch
                        {
                        }
                        tmpSorgu = null;
                    }
                    ac.baglanti.activity.RunOnUiThread(() =>
                    {
                        ac.baglanti.activity.OnContentChanged();
                        Toast.MakeText(baglanti.activity, "A:" + err + ex.Message, ToastLength.Long).Show();
                    });
                }
            }
            catch (Exception ex)
            {
                ac.baglanti.activity.RunOnUiThread(() =>
                {
                    ac.baglanti.activity.OnContentChanged();
                    Toast.MakeText(baglanti.activity, "X:"+ex.Message, ToastLength.Long).Show();
                });
            }
        }

        /// <summary>
        /// Recomputes the document and shows the grand total right-aligned to 14 characters.
        /// BICOZEL shows the net amount instead. Hesapla_Belge runs on the UI thread here.
        /// </summary>
        public void RefreshTotal()
        {
            try
            {
                ac.baglanti.activity.RunOnUiThread(() =>
                {
                    belge.Hesapla_Belge();
                    if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") != -1)
                    {
                        lblTutar.Text = "Genel Toplam = " + TGenelFuncs.SagaDayali(String.Format("{0:#,##0.00}", belge.NetTutar), 14) + " " + ac.baglanti.Doviz;
                    }
                    else
                    {
                        lblTutar.Text = "Genel Toplam = " + TGenelFuncs.SagaDayali(String.Format("{0:#,##0.00}", belge.GenelToplam), 14) + " " + ac.baglanti.Doviz;
                    }
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// Prepares the document for totalling. It clears earlier free-goods results, removes
        /// generated lines, recomputes condition-based discounts and due dates, clamps discount
        /// rates when the rate-limit flag is set, and shows the user any warnings. Step order
        /// matters: the discount-limit pass reads values that Hesapla_Belge computes.
        /// </summary>
        void Kaydet_Belge()
        {
            string blv = "";
            // BDL Kosulları kontrol ediliyor....
            baglanti.lstapplied.Clear();
            for (int i = 0; i < belge.BelgeKalem.Count; i++)
            {
                ((TBelgeDetay)belge.BelgeKalem[i]).bdlString = "";
                ((TBelgeDetay)belge.BelgeKalem[i]).bdlList.Clear();
            }

            // Condition recalculation runs only when general condition rows exist or the online
            // warehouse flag is set. Otherwise the lines keep their current discounts.
            bool tmpY = false;
            if (baglanti.memKosulDetayGl.Count > 0)
            {
                tmpY = true;
            }
            if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_ONLINEDEPO) != -1)
            {
                tmpY = true;
            }

            if (tmpY)
            {
                bool istekrar = true;
                // After each deletion the scan starts again from index 0, because Sil_BelgeKalem
                // shifts the later indices. Deleting inside one forward loop would skip the line
                // that slides into the freed slot.
                while (istekrar)
                {
                    istekrar = false;
                    for (int i = 0; i < belge.BelgeKalem.Count; i++)
                    {
                        ((TBelgeDetay)belge.BelgeKalem[i]).BdlId = 0;
                        // Only non-"N" lines carrying the "@@" basket code are removed. Normal
                        // lines with that code stay.
                        if (((TBelgeDetay)belge.BelgeKalem[i]).SepetKod == "@@" && ((TBelgeDetay)belge.BelgeKalem[i]).CikisTip != "N")
                        {
                            belge.Sil_BelgeKalem(i);
                            istekrar = true;
                            break;
                        }
                    }
                }

                // Under the BICOZEL flag, zero-quantity lines are removed too. The same
                // restart-after-delete rule applies.
                if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") != -1)
                {
                    istekrar = true;
                    while (istekrar)
                    {
                        istekrar = false;
                        for (int i = 0; i < belge.BelgeKalem.Count; i++)
                        {
                            if (((TBelgeDetay)belge.BelgeKalem[i]).Miktar == 0)
                            {
                                belge.Sil_BelgeKalem(i);
                                istekrar = true;
                                break;
                            }
                        }
                    }
                }

                // Only "N" lines get condition discounts and due dates. Each one may append
                // free-goods text to bdlString, and that text is collected for the summary
                // message.
                for (int i = 0; i < belge.BelgeKalem.Count; i++)
                {
                    if (((TBelgeDetay)belge.BelgeKalem[i]).CikisTip == "N")
                    {
                        ((TBelgeDetay)belge.BelgeKalem[i]).Hesapla_KosulIskonto(false, true);
                        ((TBelgeDetay)belge.BelgeKalem[i]).Hesapla_KosulVade();
                        blv += ((TBelgeDetay)belge.BelgeKalem[i]).bdlString;
                    }
                }
            }
            // Totals are recomputed before the limit checks. The limit helpers below read the line
            // amounts that this step produces.
            belge.Hesapla_Belge();

            bool tmpZ = false;
            if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_ORANSINIR) != -1)
            {
                
                // Limits are checked only on lines with a non-zero Isk5. Any non-empty message
                // from Hesapla_KosulSinir zeroes Isk5 and shows the message.
                for (int i = 0; i < belge.BelgeKalem.Count; i++)
                {
                    if(((TBelgeDetay)belge.BelgeKalem[i]).Isk5 != 0)
                    {
                        TBelgeDetay td = (TBelgeDetay)belge.BelgeKalem[i];
                        bool block = false;
                        // Condition limits 1 to 10 are all checked. A "-" result marks the line as
                        // blocked, and a blocked line skips the final max-rate clamp.
                        for (int j = 1; j < 11; j++)
                        {
                            String tstr = td.Hesapla_KosulSinir(j);
                            if (tstr == "-")
                            {
                                block = true;
                            }
                            else if (tstr.Trim() != "")
                            {
                                tmpZ = true;
                                ((TBelgeDetay)belge.BelgeKalem[i]).Isk5 = 0;
                                if (tstr.Trim() != "")
                                {
                                    TGenelFuncs.Goster_UyarMsg("İskonto sinir kontrol uyarısı!" +
                                                               Convert.ToChar(13) + Convert.ToChar(10)
                                                               + tstr, ac.appActivity);
                                }
                            }
                        }

                        if (!block)
                        {
                            // A non-zero return is taken as the highest rate allowed, and Isk5 or
                            // Isk8 is set to it. Zero leaves the rate unchanged.
                            double tmpmax = td.Kontrol_OranSinir_SonKontrol(5, true);
                            if (tmpmax != 0)
                            {
                                tmpZ = true;
                                ((TBelgeDetay)belge.BelgeKalem[i]).Isk5 = tmpmax;
                            }
                            tmpmax = td.Kontrol_OranSinir_SonKontrol(8, true);
                            if (tmpmax != 0)
                            {
                                tmpZ = true;
                                ((TBelgeDetay)belge.BelgeKalem[i]).Isk8 = tmpmax;
                            }
                        }
                    }
                }
            }
            // One summary warning is shown if any line was clamped or zeroed, on top of the
            // per-line messages above.
            if (tmpZ)
            {
                TGenelFuncs.Goster_UyarMsg("Sınır kontrolüne giren kalemlerin iskonto değerleri olabilecek max.sınıra çekildi!", ac.appActivity);
            }
            if (blv != "")
            {
                TGenelFuncs.Goster_Msg("Bedelsiz hakedilen ürünler..." +
                                       Convert.ToChar(13) + Convert.ToChar(10)
                                       + "------------------------------------" +
                                       Convert.ToChar(13) + Convert.ToChar(10)
                                       + blv, ac.appActivity);
            }


            try
            {
                // With the line due-date flag, the document due date becomes the document date
                // plus the computed days. For example, 30 days from the 1st gives the 31st. A
                // result of 0 keeps the existing VTarih.
                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_KALEMVADE) != -1)
                {
                    int tmpIa = belge.Hesapla_VadeGun();
                    if (tmpIa != 0)
                    {
                        belge.VTarih = belge.BTarih.AddDays((double)tmpIa);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Binds lstKalem to the grid on the UI thread and clears iswaiting. It must run after
        /// Prepare_KalemList has finished replacing lstKalem.
        /// </summary>
        public void Doldur_KalemAdaptor()
        {
            ac.baglanti.activity.RunOnUiThread(() =>
            {


                if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") != -1)
                {
                    gridadapterH = new HizliSipaListAdapter(belge, this, ac.appActivity, lstKalem, ac.baglanti, ac);
                    grdlist.Adapter = gridadapterH;
                    
                }
                else
                {
                    if (gridadapterS != null)
                        gridadapterS.Dispose();
                    gridadapterS = null;
                    gridadapterS = new SipaListAdapter(this, frmBelge, belge, ac.appActivity, lstKalem, baglanti, ac);
                    grdlist.Adapter = gridadapterS;
                }
                iswaiting = false;
            });
        }

        /// <summary>
        /// Saves the edits first, so quantities typed into the current grid reach the document
        /// before the list is rebuilt from it. The control values are read here on the UI thread,
        /// because the worker below cannot touch the views.
        /// </summary>
        public void Tazele_Kalemler()
        {
            string arastr = edtara.Text;
            bool issarj = chksarj.Checked;
            bool istb = tb.Checked;
            bool isdepo = chkdepo.Checked;

            Android.Util.Log.Info("IXVONO","Kalemler Kaydediliyor");
            Kaydet_Kalemler();
            Android.Util.Log.Info("IXVONO","Kalemler Total");
            RefreshTotal();

            Android.Util.Log.Info("IXVONO", "Kalemler Listeleniyor");
            System.GC.Collect(System.GC.MaxGeneration);
            iswaiting = true;
            Android.App.ProgressDialog progress = Android.App.ProgressDialog.Show(
                ac.appActivity, "Yükleniyor...",
                "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
            var t = new Thread(() =>
            {
                try
                {
                    lock (kalemKilit)
                    {
                        Prepare_KalemList(ac.lastgrup1, ac.lastgrup2, ac.lastgrup3, ac.lastgrup4, ac.lastgrup5, istb, issarj, arastr, isdepo);
                        // The progress dialog is closed from the worker thread, before the adapter is
                        // rebound.
                        if (progress != null)
                        {
                            progress.Dismiss();
                            progress.Dispose();
                        }
                        Android.Util.Log.Info("IXVONO", "Adaptör");
                        Doldur_KalemAdaptor();
                    }
                    Android.Util.Log.Info("IXVONO", "Adaptör OK");
                }
                catch (Exception ex)
                {
                    if (progress != null)
                    {
                        progress.Dismiss();
                        progress.Dispose();
                    }
                    ac.baglanti.activity.RunOnUiThread(() =>
                    {
                        ac.baglanti.activity.OnContentChanged();
                        Toast.MakeText(baglanti.activity, "G3x:" + ex.Message, ToastLength.Long).Show();
                    });

                }
            });
            t.Start();
        }

        public void Prepare_Form_C()
        {
            Prepare_Form(ac, belge, frmBelge);
        }

        /// <summary>
        /// Looks up the scanned code against all three barcode columns. The first match opens the
        /// item detail for that stock; no match shows a warning. This runs on the UI thread because
        /// the scan completes on a task thread.
        /// </summary>
        void HandleScanResult(ZXing.Result result)
        {
            if (result != null && !String.IsNullOrEmpty(result.Text))
            {
                try
                {
                    ac.baglanti.activity.RunOnUiThread(() =>
                    {
                        TSorgu tmpq = new TSorgu(baglanti);
                        string tmpBarkod = SqlStr(result.Text);
                        
                        tmpq.Sorgu_Ac("SELECT * FROM TblStok WHERE (Barkod_1 = '" + tmpBarkod + "' OR Barkod_2 = '" + tmpBarkod + "' OR Barkod_3 = '" + tmpBarkod + "')");
                        if (tmpq.Kayit_Sonraki())
                        {
                            Form_KalemDetay.Prepare_Form(ac, belge, frmBelge, this, 
                                                         Convert.ToString(tmpq.Kayit_Deger("StokKod")), -1);
                        }
                        else
                        {
                            TGenelFuncs.Goster_UyarMsg(result.Text + " kodlu barkoda ait kayıt bulunamadı!", ac.appActivity);
                        }
                        tmpq.Kapat();
                        tmpq.Dispose();
                        tmpq = null;
                    });
                }
                catch
                {
                }
            }
        }
        // Butce sipariş Kontrolleri....
        void Guncelle_Butce()
        {
            try
            {
                // The budget total adds up the discount amount chosen by the digit found five
                // characters after the start of the _PRM_FYISKORAN flag in EkParam. A non-digit
                // there throws, and the catch below skips the update.
                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_FYISKORAN) != -1)
                {
                    belge.Hesapla_Belge();

                    int tmpIn = 1;
                    tmpIn = System.Convert.ToInt32(baglanti.Parametre.EkParam.Substring(baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_FYISKORAN) + 5, 1));
                    double kalemToplam = 0;
                    for (int i = 0; i < belge.BelgeKalem.Count; i++)
                    {
                        if (tmpIn == 1)
                        {
                            kalemToplam += ((TBelgeDetay)belge.BelgeKalem[i]).Isk1Tutar;
                        }
                        if (tmpIn == 2)
                        {
                            kalemToplam += ((TBelgeDetay)belge.BelgeKalem[i]).Isk2Tutar;
                        }
                        if (tmpIn == 3)
                        {
                            kalemToplam += ((TBelgeDetay)belge.BelgeKalem[i]).Isk3Tutar;
                        }
                        if (tmpIn == 4)
                        {
                            kalemToplam += ((TBelgeDetay)belge.BelgeKalem[i]).Isk4Tutar;
                        }
                        if (tmpIn == 5)
                        {
                            kalemToplam += ((TBelgeDetay)belge.BelgeKalem[i]).Isk5Tutar;
                        }
                        if (tmpIn == 6)
                        {
                            kalemToplam += ((TBelgeDetay)belge.BelgeKalem[i]).Isk6Tutar;
                        }
                        if (tmpIn == 7)
                        {
                            kalemToplam += ((TBelgeDetay)belge.BelgeKalem[i]).Isk7Tutar;
                        }
                        if (tmpIn == 8)
                        {
                            kalemToplam += ((TBelgeDetay)belge.BelgeKalem[i]).Isk8Tutar;
                        }
                    }

                    ac.baglanti.activity.RunOnUiThread(() =>
                    {
                        if (lbltbutce != null)
                        {
                            lbltbutce.Text = String.Format("{0:0.00}", kalemToplam);
                            if (belge.GenelToplam > 0)
                            {
                                lblbutceoran.Text = "%" + String.Format("{0:0.00}", kalemToplam * 100 / belge.BrutTutar);
                            }
                            else
                            {
                                lblbutceoran.Text = "%0.0";
                            }
                        }
                    });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the customer's budget figures for the current month, summed over every year with
        /// that month. The percentage shown is (Brut - Net) / Brut × 100. Example: 1000 and 900
        /// give 10.00. The panel is hidden when Brut is not positive.
        /// </summary>
        void Hazirla_ButceGenel()
        {
            try
            {
                bool ishave = false;
                LinearLayout tmpPnl;

                TSorgu tmpSorgu = new TSorgu(baglanti);
                tmpSorgu.Sorgu_Ac("SELECT SUM(Brut) AS Brut, SUM(Net) AS Net, SUM(Butce) AS Butce " +
          " FROM TblButceBilgi " +
          " WHERE Ay = " + System.DateTime.Today.Month.ToString() +
          "   AND SirketKod = '" + baglanti.SirketKod + "'" +
          "   AND CariKod = '" + SqlStr(belge.CariKod) + "'");

                if (tmpSorgu.Kayit_Sonraki())
                {
                    try
                    {
                        if (Convert.ToDouble(tmpSorgu.Kayit_Deger("Brut")) > 0)
                        {
                            // The query is read inside a UI-thread callback, while the cursor is
                            // closed and disposed just after this block. Changing this order
                            // affects which values the labels get.
                            ac.baglanti.activity.RunOnUiThread(() =>
                            {
                                var tmp2 = ac.appActivity.FindViewById<TextView>(Resource.Id.Lbl_bt);
                                tmp2.Text = String.Format("{0:#,###0.000}", Convert.ToDouble(tmpSorgu.Kayit_Deger("Brut")));

                                tmp2 = ac.appActivity.FindViewById<TextView>(Resource.Id.Lbl_nt);
                                tmp2.Text = String.Format("{0:#,###0.000}", Convert.ToDouble(tmpSorgu.Kayit_Deger("Net")));

                                tmp2 = ac.appActivity.FindViewById<TextView>(Resource.Id.Lbl_but);
                                tmp2.Text = String.Format("{0:#,###0.000}", Convert.ToDouble(tmpSorgu.Kayit_Deger("Butce")));

                                tmp2 = ac.appActivity.FindViewById<TextView>(Resource.Id.Lbl_but_hak);
                                tmp2.Text = "%" + String.Format("{0:0.00}", ((Convert.ToDouble(tmpSorgu.Kayit_Deger("Brut")) - Convert.ToDouble(tmpSorgu.Kayit_Deger("Net"))) / Convert.ToDouble(tmpSorgu.Kayit_Deger("Brut")) * 100));
                            });
                            ishave = true;
                        }
                    }
                    catch
                    {
                    }
                }
                tmpSorgu.Kapat();
                tmpSorgu.Dispose(); tmpSorgu = null;

                if (!ishave)
                {
                    tmpPnl = ac.appActivity.FindViewById<LinearLayout>(Resource.Id.Sip_Kalem_ButceBilgiPanel);
                    if (tmpPnl != null)
                        tmpPnl.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg("a:" + ex.Message, "", baglanti);
            }
        }

        /// <summary>
        /// Builds the item list screen. The layout and view ids depend on BICOZEL. Budget controls
        /// appear only in budget mode. Handlers are attached each time this runs on a freshly set
        /// content view, then the first list load starts.
        /// </summary>
        public void Prepare_Form(ActivityController _ac, TBelge pBelge, Form_Belge pfrmBelge)
        {
            baglanti = _ac.baglanti;
            baglanti.iskalemgirbtn = false;

            ac = _ac;
            frmBelge = pfrmBelge;
            belge = pBelge;

            if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") != -1)
            {
                _ac.appActivity.SetContentView(Resource.Layout.Zquickorder_kalem_liste_ixvono);

                grdlist = ac.appActivity.FindViewById<ListView>(Resource.Id.Sip_Kalem_Grd_zhizli);
                chksarj = _ac.appActivity.FindViewById<ToggleButton>(Resource.Id.Sip_Kalem_Chk_sarj);
                btnFiltrele = _ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_filtre_zhizli);
                lblTutar = _ac.appActivity.FindViewById<TextView>(Resource.Id.Sip_Kalem_Lbl_Toplam_zhizli);
                btnara = _ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_AraT_zhizli);
                edtara = _ac.appActivity.FindViewById<EditText>(Resource.Id.Sip_Kalem_Edt_Ara_zhizli);
                tb = ac.appActivity.FindViewById<ToggleButton>(Resource.Id.Sip_Kalem_Tb_zhizli);
            }
            else
            {
                _ac.appActivity.SetContentView(Resource.Layout.sip_kalem_liste_ixvono);
                grdlist = ac.appActivity.FindViewById<ListView>(Resource.Id.Sip_Kalem_Grd);
                chksarj = _ac.appActivity.FindViewById<ToggleButton>(Resource.Id.Sip_Kalem_Chk_sarj);
                btnFiltrele = _ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_filtre);
                lblTutar = _ac.appActivity.FindViewById<TextView>(Resource.Id.Sip_Kalem_Lbl_Toplam);
                btnara = _ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_AraT);
                edtara = _ac.appActivity.FindViewById<EditText>(Resource.Id.Sip_Kalem_Edt_Ara);
                tb = ac.appActivity.FindViewById<ToggleButton>(Resource.Id.Sip_Kalem_Tb);
            }


            

            if (ac.baglanti.Parametre.EkParam.IndexOf(ac.baglanti.Parametre._PRM_BUTCEBLG) == -1)
            {
                TextView tmpl = _ac.appActivity.FindViewById<TextView>(Resource.Id.lbl_butce);
                tmpl.Visibility = ViewStates.Gone;
                tmpl = _ac.appActivity.FindViewById<TextView>(Resource.Id.Lbl_butcex);
                tmpl.Visibility = ViewStates.Gone;

                tmpl = _ac.appActivity.FindViewById<TextView>(Resource.Id.lbl_butce_teklif);
                tmpl.Visibility = ViewStates.Gone;

                LinearLayout tmpk = _ac.appActivity.FindViewById<LinearLayout>(Resource.Id.Sip_Kalem_ButceBilgiPanel);
                if (tmpk != null)
                {
                    tmpk.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                Hazirla_ButceGenel();
            }

            chkdepo = _ac.appActivity.FindViewById<ToggleButton>(Resource.Id.Sip_Kalem_chk_depo);
            chkdepo.Checked = false;
            if (ac.baglanti.Parametre.EkParam.IndexOf(ac.baglanti.Parametre._PRM_BUTCEBLG) == -1)
            {
                chkdepo.Visibility = ViewStates.Gone;
            }

            try
            {
                lbltbutce = _ac.appActivity.FindViewById<TextView>(Resource.Id.lbl_butcek);
                lblbutceoran = _ac.appActivity.FindViewById<TextView>(Resource.Id.lbl_butceokl);
            }
            catch
            {

            }

            // The list-set toggle appears only when list sets exist and budget mode is off. Its
            // handler is attached whenever sets exist.
            if (baglanti.memSarj.Count > 0)
            {
                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_BUTCEBLG) != -1)
                {
                    chksarj.Visibility = ViewStates.Gone;
                }

                chksarj.CheckedChange += delegate { Tazele_Kalemler(); };
            }
            else
            {
                chksarj.Visibility = ViewStates.Gone;
            }

            tb.CheckedChange += delegate { Tazele_Kalemler(); };
            chkdepo.CheckedChange += delegate { Tazele_Kalemler(); };

            Button tmpBtnFormBack = null;
            if (baglanti.Parametre.EkParam.IndexOf ("BICOZEL") != -1)
            {
                tmpBtnFormBack = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_Geri_zhizli);
            }
            else
            {
                tmpBtnFormBack = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_Geri);
            }
            
            tmpBtnFormBack.Click += delegate
            {
                if (filterdlg != null)
                {
                    filterdlg.Dispose();
                }
                filterdlg = null;

                // Leaving a load request discards the unsaved edits and returns to the main
                // screen. Other document types save the edits first.
                if (belge.FisBelgeTip == TFisBelgeTip.btYukTalep)
                {
                    // Tekrar Friendlist...
                    Form_main tfrmfriendlist = new Form_main();

                    tfrmfriendlist.Prepare_Form(_ac);
                }
                else
                {
                    Kaydet_Kalemler();

                    frmBelge.Prepare_Form();
                }
            };
            
            Button btnFormClose;
            if (baglanti.Parametre.EkParam.IndexOf ("BICOZEL") != -1)
            {
                btnFormClose = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_Kapat_zhizli);
            }
            else
            {
                btnFormClose = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_Kapat);
            }

            btnFormClose.Click += delegate
            {
                if (filterdlg != null)
                {
                    filterdlg.Dispose();
                }
                filterdlg = null;
                Kaydet_Kalemler();

                bool tmpa = true;

                // With allocation checking on for these document types, every line must pass the
                // warehouse check before closing. The first failure reloads the list instead of
                // totalling.
                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_ALAKASYON) != -1)
                {
                    if (belge.FisBelgeTip == TFisBelgeTip.btFatura && belge.FisBelgeTur == TFisBelgeTur.btSatis
                        || belge.FisBelgeTip == TFisBelgeTip.btIrsaliye && belge.FisBelgeTur == TFisBelgeTur.btSatis || belge.FisBelgeTip == TFisBelgeTip.btBirebir || belge.FisBelgeTip == TFisBelgeTip.btKabul)
                    {
                        for (int i = 0; i < belge.BelgeKalem.Count; i++)
                        {
                            tmpa = TGenelFuncs.IsAlakasyonDepoMiktarVar(belge, ((TBelgeDetay)belge.BelgeKalem[i]).StokKod, ((TBelgeDetay)belge.BelgeKalem[i]).Miktar, i, "",baglanti);
                            if (tmpa == false)
                            {
                                break;
                            }
                        }
                    }
                }

                if (tmpa)
                {
                    Kaydet_Belge();

                    if (belge.FisBelgeTip == TFisBelgeTip.btYukTalep)
                    {
                        try
                        {
                            if (frmBelge.Id == -1) pBelge.Kayit_Ekle(); else pBelge.Kayit_Duzelt();


                            // Tekrar Friendlist...
                            Form_main tfrmfriendlist = new Form_main();

                            tfrmfriendlist.Prepare_Form(_ac);
                        }
                        catch (Exception ex)
                        {
                            _ac.baglanti.activity.RunOnUiThread(() =>
                            {
                                TGenelFuncs.Goster_HataMsg(ex.Message, "", _ac.baglanti);
                            });
                        }
                    }
                    else
                    {
                        // Only the first line with free-goods choices opens a selection dialog.
                        // The totals screen opens only when no line has any choices.
                        bool tmpb = false;
                        for (int i = 0; i < belge.BelgeKalem.Count; i++)
                        {
                            if (((TBelgeDetay)belge.BelgeKalem[i]).bdlList.Count > 0)
                            {
                                tmpb = true;
                                Dialog_BdlSec tmpBdl = new Dialog_BdlSec(baglanti.activity, ac, frmBelge, baglanti, "", belge, ((TBelgeDetay)belge.BelgeKalem[i]));
                                tmpBdl.Show();
                                break;
                            }
                        }
                        if (!tmpb)
                        {
                            Form_BelgeToplam frmbltoplam = new Form_BelgeToplam();
                            frmbltoplam.Prepare_Form(_ac, belge, frmBelge);
                        }
                    }
                }
                else
                {
                    lstKalem.Clear();
                    Tazele_Kalemler();
                }
            };


            Button btnbarkod = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_Ara_BarkodT);
            btnbarkod.Click += delegate
            {
                Kaydet_Kalemler();
                RefreshTotal();



                if (scanner == null)
                    scanner = new MobileBarcodeScanner(ac.appActivity);

                scanner.CancelButtonText = "İptal";
                scanner.UseCustomOverlay = false;

                scanner.CameraUnsupportedMessage = "Kameranız bu işlem için uyumsuz!!!";
                scanner.AutoFocus();
                scanner.TopText = "Kamerayı 6 cm uzaklıkta sabitleyiniz.";
                scanner.BottomText = "Barkod otomatik okuyuncaya kadar bekleyiniz.!";

                // Only a scan that ran to completion is handled. A cancelled or faulted scan is
                // ignored.
                scanner.Scan().ContinueWith(t =>
                {
                    // Evaluate result
                    if (t.Status == TaskStatus.RanToCompletion)
                        HandleScanResult(t.Result);
                });
            };

            Button btnSepetAl = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_Sepet);
            btnSepetAl.Click += delegate
            {
                if (filterdlg != null)
                {
                    filterdlg.Dispose();
                }
                filterdlg = null;

                Prepare_SepetSec_Form("B");
            };

            if (belge.FisBelgeTip == TFisBelgeTip.btYukTalep)
            {
                btnSepetAl.Visibility = ViewStates.Gone;
            }

            Button btnSepetAlP = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_SepetP);
            btnSepetAlP.Click += delegate
            {
                if (filterdlg != null)
                {
                    filterdlg.Dispose();
                }
                filterdlg = null;

                Prepare_SepetSec_Form("P");
            };

            if (belge.FisBelgeTip == TFisBelgeTip.btYukTalep)
            {
                btnSepetAlP.Visibility = ViewStates.Gone;
            }


            // Enter in the search box is treated as a barcode lookup that opens the item detail.
            // Listing by search text happens only through the search button.
            edtara.KeyPress += delegate (object s, View.KeyEventArgs e)
            {
                e.Handled = false;
                if (e.KeyCode == Keycode.Enter)
                {
                    e.Handled = true;
                    TStok tmpq = new TStok(baglanti);

                    String tmps = tmpq.Bul_Barkod(edtara.Text);
                    if (tmps != "")
                    {
                        Form_KalemDetay.Prepare_Form(ac, belge, frmBelge, this,
                                                     tmps, -1);
                        return;
                    }

                    TGenelFuncs.Goster_UyarMsg("Barkod Bulunamadı!", ac.appActivity);
                }
            };

            btnara.Click += delegate
            {
                try
                {
                    Tazele_Kalemler();
                }
                catch (Exception ex)
                {
                    TGenelFuncs.Goster_HataMsg(ex.Message, "", _ac.baglanti);
                }
            };

            btnFiltrele.Click += delegate 
            {
                if (filterdlg != null)
                {
                    filterdlg.Dispose();
                }
                filterdlg = null;
                filterdlg = new filterPadDialog (ac.appActivity, baglanti, ac, this);
            };

            Tazele_Kalemler();
            RefreshTotal();
            if (belge.FisBelgeTip == TFisBelgeTip.btYukTalep)
            {
                chksarj.Visibility = ViewStates.Gone;
            }
        }

        // Sepet kayıtları....
        private ArrayList aryKat = new ArrayList();
        private ArrayList aryKalem = new ArrayList();

        public String sepetkod = "";
        public String sepettip = "";
        public String sepetad = "";
        String PIskTip1 = "";
        String PIskTip2 = "";
        String PIskTip3 = "";
        String PIskTip4 = "";
        String PIskTip5 = "";
        String PIskTip6 = "";
        String PIskTip7 = "";
        String PIskTip8 = "";
        String PIskTip9 = "";
        String PIskTip10 = "";
        String PIskTip11 = "";
        String PIskTip12 = "";
        int KlmIsk = -1;
        List<DataListItem> lstsepetust = new List<DataListItem>();
        List<DataListItem> lstsepetalt = new List<DataListItem>();

        private String ilkstok = "";
        private TextView lblBaslik, lblBaslik2, lblBaslik3;

        /// <summary>
        /// Lists baskets of the given type ("B" free goods, "P" percentage) linked either to one of
        /// the customer's ten group codes (K.Tip 'G') or directly to the customer (K.Tip 'M').
        /// </summary>
        private void Prepare_SepetSec_Form(string pTip)
        {
            try
            {
                ac.appActivity.SetContentView(Resource.Layout.sip_kalem_sepetsec_liste_ixvono);

                l.Clear();

                TSorgu tmpSorgu = new TSorgu(baglanti);
                tmpSorgu.Sorgu_Ac("SELECT U.SepetKod,U.Tanim " +
          " FROM TblSepetUst U" +
          " WHERE U.Tip = '" + pTip + "'" +
          "   AND U.SirketKod = '" + baglanti.SirketKod + "'" +
          "   AND (" +
          "           ( U.SepetKod IN ( SELECT K.SepetKod FROm TblSepetKalem K " +
          "           WHERE K.SirketKod = U.SirketKod " +
          "           AND K.SepetKod = U.SepetKod " +
          "           AND K.Tip = 'G' " +
          "           AND (K.Kod ='" + belge.Cari.Grup1Kod + "' " +
          "            OR K.Kod ='" + belge.Cari.Grup2Kod + "' " +
          "            OR K.Kod ='" + belge.Cari.Grup3Kod + "'  " +
          "            OR K.Kod ='" + belge.Cari.Grup4Kod + "'  " +
          "            OR K.Kod ='" + belge.Cari.Grup5Kod + "'  " +
          "            OR K.Kod ='" + belge.Cari.Grup6Kod + "'  " +
          "            OR K.Kod ='" + belge.Cari.Grup7Kod + "'  " +
          "            OR K.Kod ='" + belge.Cari.Grup8Kod + "'  " +
          "            OR K.Kod ='" + belge.Cari.Grup9Kod + "'  " +
          "            OR K.Kod ='" + belge.Cari.Grup10Kod + "' " +
          "            )" +
          "        )" +
          "        ) OR " +
          "        ( U.SepetKod IN (SELECT K.SepetKod " +
          "           FROM TblSepetKalem K WHERE K.SepetKod = U.SepetKod " +
          "           AND K.SirketKod = U.SirketKod " +
          "           AND K.Tip = 'M' " +
          "           AND K.Kod = '" + SqlStr(belge.CariKod) + "'" +
          "        )" +
          "     ))" +
          "  ORDER BY U.SepetKod, U.Tanim ");
                int n = 0;
                while (tmpSorgu.Kayit_Sonraki())
                {
                    l.Add(new DataListItem(n, tmpSorgu.Kayit_Deger("SepetKod").ToString(), tmpSorgu.Kayit_Deger("Tanim").ToString(), ""));
                    n++;
                }
                tmpSorgu.Kapat();
                tmpSorgu = null;

                ListView grdlist = ac.appActivity.FindViewById<ListView>(Resource.Id.Sip_Kalem_Grd_Sepet);
                InfoListAdapter adp = new InfoListAdapter(ac.appActivity, l);
                grdlist.Adapter = adp;

                Button btnSepetKapat = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_Btn_SepetKapat);
                btnSepetKapat.Click += delegate
                {
                    Prepare_Form_C();
                };

                grdlist.ItemClick += delegate (object sender, AdapterView.ItemClickEventArgs args)
                {
                    sepetad = l[args.Position].Ad;
                    Prepare_SepetGir_Form(l[args.Position].Kod, pTip);
                };
            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "SepetSec", baglanti);
            }
        }

        /// <summary>
        /// Free-goods basket. Every paid ("P") line must reach its minimum quantity. The summed
        /// paid quantity then picks the highest tier it reaches, and the free ("B") quantity
        /// follows from that tier. aryKat is read in KosulToplam DESC order, so the first tier met
        /// is the best one.
        /// </summary>
        public void Hesapla_Bedelsiz()
        {
            bool tmpA = false, tmpB = true, isFullSet = false;

            double tmpD = 0, tmpK = 0;
            double tmpK1 = 0, tmpK2 = 0;
            int verilen = 0;
            topgive = 0;
            tophas = 0;

            TSepetKalem tmpR = null;
            int i = 0;
            // The i-th "P" entry in aryKalem is matched to lstsepetust[i]. Both are filled in the
            // same query order in Doldur_SepetGir_Listeler, and that order must stay aligned.
            for (int k = 0; k < aryKalem.Count; k++)
            {
                tmpR = ((TSepetKalem)aryKalem[k]);
                if (tmpR.tip == "P")
                {
                    if (tmpR.miktar >= lstsepetust[i].EDeger)
                    {
                        tmpK += tmpR.miktar;
                    }
                    else
                    {
                        // One paid line below its minimum voids the whole basket: the total is
                        // reset and no tier applies.
                        tmpB = false;
                        tmpK = 0;
                        break;
                    }
                    i++;
                }
            }

            TSepetKat tmpR1 = null;
            if (tmpB)
            {
                for (int k = 0; k < aryKat.Count; k++)
                {
                    tmpR1 = ((TSepetKat)aryKat[k]);
                    if (tmpK >= tmpR1.kosultoplam)
                    {
                        // tmpA marks that the top tier (index 0) was met. Only the top tier is
                        // multiplied. A lower tier always grants a single set.
                        tmpK2 = tmpR1.kosultoplam; tmpD = tmpR1.vertoplam; tmpA = (k == 0);
                        isFullSet = true; break;
                    }
                }
                if (isFullSet)
                {
                    // The quotient is truncated to a whole number of sets by cutting at either
                    // decimal separator, so the result does not depend on culture. Example: total
                    // 23 against tier 10 gives 2.3, so 2 sets. With VermeToplam 2, that is 4 free.
                    String tmps = System.Convert.ToString((tmpK / tmpK2));
                    if (tmps.IndexOf(".") != -1 || tmps.IndexOf(",") != -1)
                    {
                        if (tmps.IndexOf(".") != -1) tmps = tmps.Substring(0, tmps.IndexOf("."));
                        if (tmps.IndexOf(",") != -1) tmps = tmps.Substring(0, tmps.IndexOf(","));
                    }

                    if (tmpA)
                    {
                        verilen = System.Convert.ToInt32(tmps);
                    }
                    else
                    {
                        verilen = 1;
                    }
                    tmpK1 = tmpD * verilen;

                    // topkat is the set multiplier later used by Kaydet_Bedelsiz to check paid
                    // quantities. tophas is the free quantity earned.
                    topkat = verilen;
                    tophas = tmpK1;

                    i = 0;
                    int value = 0;
                    for (int k = 0; k < aryKalem.Count; k++)
                    {
                        tmpR = ((TSepetKalem)aryKalem[k]);
                        if (tmpR.tip == "B")
                        {
                            value++;
                        }
                    }

                    // The earned quantity is filled in automatically only when the basket has
                    // exactly one free item. With several free items the user splits it, and the
                    // loop only counts them.
                    if (value == 1)
                    {
                        for (int k = 0; k < aryKalem.Count; k++)
                        {
                            tmpR = ((TSepetKalem)aryKalem[k]);
                            if (tmpR.tip == "B")
                            {
                                tmpR.miktar = tmpK1;
                                lstsepetalt[i].Deger = tmpR.miktar;
                                i++;
                                break;
                            }
                        }

                    }
                    else
                    {
                        for (int k = 0; k < aryKalem.Count; k++)
                        {
                            tmpR = ((TSepetKalem)aryKalem[k]);
                            if (tmpR.tip == "B")
                            {
                                i++;
                            }
                        }
                    }
                }
                else
                {
                    // The basket is valid but no tier is reached, so the free quantities are
                    // zeroed.
                    i = 0;
                    for (int k = 0; k < aryKalem.Count; k++)
                    {
                        tmpR = ((TSepetKalem)aryKalem[k]);
                        if (tmpR.tip == "B")
                        {
                            tmpR.miktar = 0;
                            lstsepetalt[i].Deger = 0;
                            i++;
                        }
                    }
                }

            }
            else
            {
                // A paid line is under its minimum, so every free quantity is zeroed and the
                // displayed values are cleared.
                i = 0;
                for (int k = 0; k < aryKalem.Count; k++)
                {
                    tmpR = ((TSepetKalem)aryKalem[k]);
                    if (tmpR.tip == "B")
                    {
                        tmpR.miktar = 0;
                        lstsepetalt[i].Deger = 0;
                        i++;
                    }
                }
            }

            // topgive is the free quantity the user is actually giving, summed over all "B" lines.
            i = 0;
            for (int k = 0; k < aryKalem.Count; k++)
            {
                tmpR = ((TSepetKalem)aryKalem[k]);
                if (tmpR.tip == "B")
                {
                    topgive += tmpR.miktar;
                    i++;
                }
            }

            lblBaslik2.Text = "Verilen/Hakedilen:" + topgive.ToString() + "/" + tophas.ToString();
            lblBaslik2.PostInvalidate();
            // The basket can be saved only when something is given and the amount given equals the
            // amount earned exactly. Example: 4 earned and 3 given blocks saving.
            if (topgive == 0)
            {
                issepetkaydet = false;
            }
            else
            {
                issepetkaydet = true;
                issepetkaydet = (topgive == tophas);
            }

        }

        /// <summary>
        /// Percentage basket. All paid lines must reach their minimum. The summed quantity then
        /// picks the first tier reached, and that tier's VermeToplam becomes the discount rate on
        /// every paid line.
        /// </summary>
        public void Hesapla_YuzdeSepet()
        {
            bool tmpB = true;

            double tmpD = 0, tmpK = 0;
            topgive = 0;
            tophas = 0;

            TSepetKalem tmpR = null;
            int i = 0;
            bool tmpeledit = false;
            bool tmpedHave = false;
            for (int k = 0; k < aryKalem.Count; k++)
            {
                tmpR = ((TSepetKalem)aryKalem[k]);
                if (tmpR.tip == "P")
                {
                    if (!tmpeledit)
                    {
                        // A minimum of -1 marks an optional item. When the basket has such items,
                        // at least one of them must have a quantity above 0, or the basket gets no
                        // rate.
                        if (lstsepetust[i].EDeger == -1)
                        {
                            tmpedHave = true;
                            if (tmpR.miktar > 0)
                            {
                                tmpeledit = true;
                            }
                        }
                    }
                    // A -1 minimum is always met here. Any quantity is at least -1, so optional
                    // items only add to the total.
                    if (tmpR.miktar >= lstsepetust[i].EDeger)
                    {
                        tmpK += tmpR.miktar;
                    }
                    else
                    {
                        tmpB = false;
                        tmpK = 0;
                        break;
                    }
                    i++;
                }
            }
            if ((tmpedHave) && (!tmpeledit))
            {
                tmpB = false;
            }
            TSepetKat tmpR1 = null;
            if (tmpB)
            {
                for (int k = 0; k < aryKat.Count; k++)
                {
                    tmpR1 = ((TSepetKat)aryKat[k]);
                    // Tiers arrive in KosulToplam DESC order, so the first one reached is the
                    // highest rate available. Example: tiers 20→10 and 10→5 with a total of 15
                    // give 5%.
                    if (tmpK >= tmpR1.kosultoplam)
                    {
                        tmpD = tmpR1.vertoplam;
                        break;
                    }
                }
            }

            i = 0;
            for (int k = 0; k < aryKalem.Count; k++)
            {
                tmpR = ((TSepetKalem)aryKalem[k]);
                if (tmpR.tip == "P")
                {
                    tmpR.isk = tmpD;
                    topgive = tmpD;
                }
            }
            lblBaslik2.Text = "Hakedilen: " + topgive.ToString() + "%";
            // Saving is allowed only when a rate above zero was earned.
            issepetkaydet = (topgive > 0);

        }

        /// <summary>
        /// Loads the basket header, its tiers and its items. With pClassOk false, only the display
        /// lists are rebuilt, and aryKalem and aryKat stay empty.
        /// </summary>
        private void Doldur_SepetGir_Listeler(bool pClassOk)
        {
            aryKalem.Clear();
            aryKat.Clear();

            lstsepetalt.Clear();
            lstsepetust.Clear();

            TSorgu tmpQ = new TSorgu(baglanti);


            TSepetKat tmpRR;
            bool tmpB = false;
            if (pClassOk)
            {
                tmpQ.Sorgu_Ac("SELECT * FROM TBLSepetUst " +
                              " WHERE SepetKod = '" + sepetkod + "'");
                if (tmpQ.Kayit_Sonraki())
                {
                    // A header name containing "%5" sets isyuzde5. Kaydet_Bedelsiz uses this flag
                    // to force a fixed Isk4 on the paid lines.
                    isyuzde5 = false;
                    if (Convert.ToString(tmpQ.Kayit_Deger("Tanim")).IndexOf("%5") != -1)
                    {
                        isyuzde5 = true;
                    }
                    PIskTip1 = tmpQ.Kayit_Deger("PIskTip1").ToString();
                    PIskTip2 = tmpQ.Kayit_Deger("PIskTip2").ToString();
                    PIskTip3 = tmpQ.Kayit_Deger("PIskTip3").ToString();
                    PIskTip4 = tmpQ.Kayit_Deger("PIskTip4").ToString();
                    PIskTip5 = tmpQ.Kayit_Deger("PIskTip5").ToString();
                    PIskTip6 = tmpQ.Kayit_Deger("PIskTip6").ToString();
                    PIskTip7 = tmpQ.Kayit_Deger("PIskTip7").ToString();
                    PIskTip8 = tmpQ.Kayit_Deger("PIskTip8").ToString();
                    PIskTip9 = tmpQ.Kayit_Deger("PIskTip9").ToString();
                    PIskTip10 = tmpQ.Kayit_Deger("PIskTip10").ToString();
                    PIskTip11 = tmpQ.Kayit_Deger("PIskTip11").ToString();
                    PIskTip12 = tmpQ.Kayit_Deger("PIskTip12").ToString();
                    KlmIsk = Convert.ToInt32(tmpQ.Kayit_Deger("KlmIsk"));
                }
                tmpQ.Kapat();

                tmpQ.Sorgu_Ac("SELECT * FROM TBLSepetKat " +
          " WHERE SirketKod = '" + baglanti.SirketKod + "'" +
          "   AND SepetKod = '" + sepetkod + "' ORDER BY KosulToplam DESC,VermeToplam DESC");
                // The DESC ordering is what Hesapla_Bedelsiz and Hesapla_YuzdeSepet depend on when
                // they take the first tier reached.
                tmpB = tmpQ.Kayit_Sonraki();
                while (tmpB)
                {
                    tmpRR = new TSepetKat();
                    tmpRR.kosultoplam = System.Convert.ToDouble(tmpQ.Kayit_Deger("KosulToplam"));
                    tmpRR.vertoplam = System.Convert.ToDouble(tmpQ.Kayit_Deger("VermeToplam"));
                    aryKat.Add(tmpRR);
                    tmpB = tmpQ.Kayit_Sonraki();
                }
                tmpQ.Kapat();
            }
            tmpQ.Sorgu_Ac("SELECT S.StokIsim,T.Kod, T.Birim, T.Deger, T.Tip, T.Isk, T.Fiyat " +
          " FROM TblSepetKalem T       " +
          " LEFT JOIN TblStok S        " +
          "   ON (S.StokKod = T.Kod " +
          "   AND S.SirketKod = T.SirketKod)" +
          " WHERE T.SirketKod = '" + baglanti.SirketKod + "'" +
          "   AND T.SepetKod = '" + sepetkod + "'" +
          "   AND (T.Tip = 'P' OR T.Tip = 'B') ");

            int ec = 0;
            int pc = 0;
            int bc = 0;

            TSepetKalem tmpRS;
            tmpB = tmpQ.Kayit_Sonraki();
            while (tmpB)
            {
                if (pClassOk)
                {
                    tmpRS = new TSepetKalem();
                    tmpRS.stokkod = tmpQ.Kayit_Deger("Kod").ToString();
                    tmpRS.birim = tmpQ.Kayit_Deger("Birim").ToString();
                    tmpRS.miktar = System.Convert.ToDouble(tmpQ.Kayit_Deger("Deger"));
                    tmpRS.emiktar = tmpRS.miktar;
                    tmpRS.tip = tmpQ.Kayit_Deger("Tip").ToString();
                    tmpRS.kisk = System.Convert.ToDouble(tmpQ.Kayit_Deger("Isk"));
                    tmpRS.fiyat = System.Convert.ToDouble(tmpQ.Kayit_Deger("Fiyat"));
                    // ArrayList.Add returns the new index. It is kept in UstCode so that a display
                    // row can find its aryKalem entry.
                    ec = aryKalem.Add(tmpRS);
                }

                double tmpVal = System.Convert.ToDouble(tmpQ.Kayit_Deger("Deger"));
                // A -1 optional marker is shown as 0, while Deger and EDeger keep -1 so the
                // optional rule still applies.
                if (tmpVal == -1)
                {
                    tmpVal = 0;
                }
                if (tmpQ.Kayit_Deger("Tip").ToString() == "P")
                {
                    DataListItem a = new DataListItem();
                    a.Id = pc;
                    a.Kod = tmpQ.Kayit_Deger("Kod").ToString();
                    a.Ad = tmpQ.Kayit_Deger("StokIsim").ToString();
                    a.AltCode = tmpQ.Kayit_Deger("Birim").ToString();
                    a.FirmCode = tmpVal.ToString();
                    a.UstCode = ec.ToString();
                    a.Deger = System.Convert.ToDouble(tmpQ.Kayit_Deger("Deger"));
                    a.depomik = TGenelFuncs.Al_StokDepoMik(baglanti, a.Kod);
                    a.EDeger = a.Deger;
                    pc++;
                    lstsepetust.Add(a);
                }
                else
                {
                    DataListItem a = new DataListItem();
                    a.Id = bc;
                    a.Kod = tmpQ.Kayit_Deger("Kod").ToString();
                    a.Ad = tmpQ.Kayit_Deger("StokIsim").ToString();
                    a.AltCode = tmpQ.Kayit_Deger("Birim").ToString();
                    a.FirmCode = tmpVal.ToString();
                    a.UstCode = ec.ToString();
                    a.Deger = System.Convert.ToDouble(tmpQ.Kayit_Deger("Deger"));
                    a.EDeger = a.Deger;
                    a.depomik = TGenelFuncs.Al_StokDepoMik(baglanti, a.Kod);
                    bc++;
                    lstsepetalt.Add(a);
                }

                tmpB = tmpQ.Kayit_Sonraki();
            }
            tmpQ.Kapat();
            tmpQ = null;
        }

        /// <summary>
        /// Writes a completed free-goods basket into the document. Paid quantities must equal their
        /// base amount times topkat, and free items must reach their base amount times topkat. All
        /// lines added in one call share a new BagKalemSira group number. Returns false after
        /// showing an error, and in that case nothing is added.
        /// </summary>
        private bool Kaydet_Bedelsiz()
        {
            bool tmpR = true;

            int cgrp = 0;
            TBelgeDetay tmpBD;
            // Hesaplama...

            TSepetKalem tmpRS;

            sepetkod = baglanti.SepetKod;

            for (int i = 0; i < aryKalem.Count; i++)
            {
                tmpRS = ((TSepetKalem)(aryKalem[i]));
                if (tmpRS != null)
                {
                    // Example: base 3 with topkat 2 requires exactly 6. Lines with a zero base or
                    // zero quantity are not checked.
                    if ((tmpRS.tip == "P")
                        && ((tmpRS.emiktar > 0) && (tmpRS.miktar > 0) && tmpRS.miktar != (tmpRS.emiktar * topkat)))
                    {
                        TGenelFuncs.Goster_HataMsg("Bedelli ürünlerde verilecek miktar katsayıya eşit olmalıdır!" +
                                                   Convert.ToChar(13) + Convert.ToChar(10)
                                                   + "Olması geren:" +
                                                   Convert.ToChar(13) + Convert.ToChar(10)
                                        + tmpRS.stokkod + "=" + String.Format("{0:0.####}", (tmpRS.emiktar * topkat)), "SepetGir", baglanti);
                        return false;
                    }
                }
            }

            for (int i = 0; i < aryKalem.Count; i++)
            {
                tmpRS = ((TSepetKalem)(aryKalem[i]));
                if (tmpRS != null)
                {
                    if ((tmpRS.tip != "P") && ((tmpRS.emiktar > 0) && (tmpRS.miktar < (tmpRS.emiktar * topkat))))
                    {
                        TGenelFuncs.Goster_HataMsg("Zorunlu Miktar girilmeli!", "SepetGir", baglanti);
                        return false;
                    }
                }
            }


            // The new group number is one above the highest BagKalemSira among existing free-goods
            // lines, so each applied basket can be told apart. With no such lines, the first group
            // is 1.
            for (int i = 0; i < belge.BelgeKalem.Count; i++)
            {
                tmpBD = ((TBelgeDetay)(belge.BelgeKalem[i]));
                if (tmpBD.IsBedelsiz)
                {
                    if (cgrp < tmpBD.BagKalemSira)
                    {
                        cgrp = tmpBD.BagKalemSira;
                    }
                }
            }
            cgrp++;

            double eski = 0;
            if ((belge.FisBelgeTip == TFisBelgeTip.btIrsaliye) || (belge.FisBelgeTip == TFisBelgeTip.btFatura))
            {
                for (int i = 0; i < aryKalem.Count; i++)
                {
                    tmpRS = ((TSepetKalem)(aryKalem[i]));
                    if (tmpRS.miktar > 0)
                    {
                        eski = tmpRS.miktar;
                        for (int j = 0; j < aryKalem.Count; j++)
                        {
                            if ((j != i) && (tmpRS.stokkod == ((TSepetKalem)aryKalem[j]).stokkod))
                            {
                                eski = eski + ((TSepetKalem)aryKalem[j]).miktar;
                            }
                        }
                    }
                }
            }

            if (tmpR)
            {
                int x = 0;
                TStokFiyat tmpIF;
                for (int i = 0; i < aryKalem.Count; i++)
                {
                    tmpRS = ((TSepetKalem)(aryKalem[i]));
                    if ((tmpRS.miktar > 0) && (tmpRS != null) && (tmpRS.tip == "P"))
                    {
                        x = belge.Ekle_BelgeKalem(tmpRS.stokkod);

                        tmpBD = ((TBelgeDetay)(belge.BelgeKalem[x]));
                        tmpBD.StokKod = tmpRS.stokkod;
                        tmpBD.Miktar = tmpRS.miktar;
                        tmpBD.Birim = tmpRS.birim;
                        tmpBD.SepetKod = sepetkod;
                        tmpBD.BagKalemSira = cgrp;
                        tmpBD.CikisTip = "N";
                        tmpBD.IsBedelsiz = true;
                        tmpBD.IsSil = false;
                        tmpIF = tmpBD.Al_StokFiyat(tmpBD.StokKod, tmpBD.Birim,
                              baglanti.Doviz, belge.CariKod, belge.Cari.OKod10S,
                              baglanti.Parametre.PlasKod, System.DateTime.Today, true,
                              (belge.FisBelgeCins == TFisBelgeCins.bcIade), false, belge.TesCariKod,
                              belge.OKod2S);
                        if (belge.IsKdvDah)
                        {
                            tmpBD.DovizFiyat = tmpIF.KdvFiyat;
                        }
                        else
                        {
                            tmpBD.DovizFiyat = tmpIF.Fiyat;
                        }
                        tmpBD.Kdv = tmpIF.Kdv;
                        tmpBD.IsKdvDah = tmpIF.isKdvDah;

                        tmpBD.DovizKur = TGenelFuncs.Al_DovizKur(baglanti, tmpBD.Doviz);
                        tmpBD.Fiyat = tmpBD.DovizFiyat * tmpBD.DovizKur;
                        tmpBD.Hesapla_KosulIskonto(false);
                        tmpBD.Hesapla_KosulVade();


                        // ism counts only non-general condition types. The slot cleared is
                        // therefore the item's position among those types, not its index in
                        // KosulTipList.
                        ArrayList iski = new ArrayList();
                        int ism = 0;
                        for (int m1 = 0; m1 < baglanti.KosulTipList.Count; m1++)
                        {
                            if (((TKosulTip)baglanti.KosulTipList[m1]).IsGenel == false)
                            {
                                ism++;
                                if (
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip1 && PIskTip1 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip2 && PIskTip2 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip3 && PIskTip3 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip4 && PIskTip4 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip5 && PIskTip5 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip6 && PIskTip6 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip7 && PIskTip7 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip8 && PIskTip8 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip9 && PIskTip9 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip10 && PIskTip10 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip11 && PIskTip11 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip12 && PIskTip12 != "")
                                   )
                                {
                                    iski.Add(ism);
                                }
                            }
                        }
                        for (int m1 = 0; m1 < iski.Count; m1++)
                        {
                            switch (System.Convert.ToInt32(iski[m1]))
                            {
                                case 1: tmpBD.Isk1 = 0; tmpBD.Isk1Id = 0; tmpBD.eIsIsk1 = true; break;
                                case 2: tmpBD.Isk2 = 0; tmpBD.Isk2Id = 0; tmpBD.eIsIsk2 = true; break;
                                case 3: tmpBD.Isk3 = 0; tmpBD.Isk3Id = 0; tmpBD.eIsIsk3 = true; break;
                                case 4: tmpBD.Isk4 = 0; tmpBD.Isk4Id = 0; tmpBD.eIsIsk4 = true; break;
                                case 5: tmpBD.Isk5 = 0; tmpBD.Isk5Id = 0; tmpBD.eIsIsk5 = true; break;
                                case 6: tmpBD.Isk6 = 0; tmpBD.Isk6Id = 0; tmpBD.eIsIsk6 = true; break;
                                case 7: tmpBD.Isk7 = 0; tmpBD.Isk7Id = 0; break;
                                case 8: tmpBD.Isk8 = 0; tmpBD.Isk8Id = 0; break;
                                case 9: tmpBD.Isk9 = 0; tmpBD.Isk9Id = 0; break;
                                case 10: tmpBD.Isk10 = 0; tmpBD.Isk10Id = 0; break;
                                case 11: tmpBD.Isk11 = 0; tmpBD.Isk11Id = 0; break;
                                case 12: tmpBD.Isk12 = 0; tmpBD.Isk12Id = 0; break;
                            }
                        }



                        // A fixed basket price overrides the looked-up price. Fiyat is
                        // recomputed from it.
                        if (tmpRS.fiyat > 0)
                        {
                            tmpBD.DovizFiyat = tmpRS.fiyat;
                            tmpBD.Fiyat = tmpBD.DovizFiyat * tmpBD.DovizKur;
                        }

                        // A per-item basket discount goes into the discount slot chosen by KlmIsk
                        // (1 to 8). It applies only when both values are positive.
                        if ((KlmIsk > 0) && (tmpRS.kisk > 0))
                        {
                            if (KlmIsk == 1)
                            {
                                tmpBD.Isk1 = tmpRS.kisk;
                            }
                            else if (KlmIsk == 2)
                            {
                                tmpBD.Isk2 = tmpRS.kisk;
                            }
                            else if (KlmIsk == 3)
                            {
                                tmpBD.Isk3 = tmpRS.kisk;
                            }
                            else if (KlmIsk == 4)
                            {
                                tmpBD.Isk4 = tmpRS.kisk;
                            }
                            else if (KlmIsk == 5)
                            {
                                tmpBD.Isk5 = tmpRS.kisk;
                            }
                            else if (KlmIsk == 6)
                            {
                                tmpBD.Isk6 = tmpRS.kisk;
                            }
                            else if (KlmIsk == 7)
                            {
                                tmpBD.Isk7 = tmpRS.kisk;
                            }
                            else if (KlmIsk == 8)
                            {
                                tmpBD.Isk8 = tmpRS.kisk;
                            }
                        }
                        if (isyuzde5)
                        {
                            tmpBD.Isk4 = 6.6;
                        }
                    }
                }

                tmpBD = null;
                x = 0;
                for (int i = 0; i < aryKalem.Count; i++)
                {
                    tmpRS = ((TSepetKalem)(aryKalem[i]));
                    if ((tmpRS.miktar > 0) && (tmpRS != null) && (tmpRS.tip != "P"))
                    {
                        x = belge.Ekle_BelgeKalem(tmpRS.stokkod);

                        tmpBD = ((TBelgeDetay)(belge.BelgeKalem[x]));
                        tmpBD.StokKod = tmpRS.stokkod;
                        tmpBD.Miktar = tmpRS.miktar;
                        tmpBD.IsBedelsiz = true;
                        // Free lines are marked with a full 100 free-goods discount and exit type
                        // "B". They are added after all paid lines.
                        tmpBD.BdlIsk = 100;
                        tmpBD.CikisTip = "B";
                        tmpBD.Birim = tmpRS.birim;
                        tmpBD.SepetKod = sepetkod;
                        tmpBD.BagKalemSira = cgrp;
                        tmpIF = tmpBD.Al_StokFiyat(tmpBD.StokKod, tmpBD.Birim,
                              baglanti.Doviz, belge.CariKod, belge.Cari.OKod10S,
                              baglanti.Parametre.PlasKod, System.DateTime.Today, true,
                              (belge.FisBelgeCins == TFisBelgeCins.bcIade), false, belge.TesCariKod,
                              belge.OKod2S);

                        if (belge.IsKdvDah)
                        {
                            tmpBD.DovizFiyat = tmpIF.KdvFiyat;
                        }
                        else
                        {
                            tmpBD.DovizFiyat = tmpIF.Fiyat;
                        }
                        tmpBD.Kdv = tmpIF.Kdv;
                        tmpBD.IsKdvDah = tmpIF.isKdvDah;

                        tmpBD.DovizKur = TGenelFuncs.Al_DovizKur(baglanti, tmpBD.Doviz);
                        tmpBD.Fiyat = tmpBD.DovizFiyat * tmpBD.DovizKur;
                    }
                }
            }
            return tmpR;

        }

        /// <summary>
        /// Writes a percentage basket. Every item with a positive quantity is added, but only "P"
        /// items are priced and discounted. The earned rate goes into the discount slot named by
        /// the first YISK_n flag found.
        /// </summary>
        private bool Kaydet_YuzdeSepet()
        {
            bool tmpR = true;

            int cgrp = 0;
            TBelgeDetay tmpBD;
            // Hesaplama...

            for (int i = 0; i < belge.BelgeKalem.Count; i++)
            {
                tmpBD = ((TBelgeDetay)(belge.BelgeKalem[i]));
                if (tmpBD.IsBedelsiz)
                {
                    if (cgrp < tmpBD.BagKalemSira)
                    {
                        cgrp = tmpBD.BagKalemSira;
                    }
                }
            }
            cgrp++;

            if (tmpR)
            {
                int x = 0;

                TStokFiyat tmpIF;
                TSepetKalem tmpK;
                for (int i = 0; i < aryKalem.Count; i++)
                {
                    tmpK = ((TSepetKalem)aryKalem[i]);
                    if (tmpK.miktar > 0)
                    {
                        x = belge.Ekle_BelgeKalem(tmpK.stokkod);
                        tmpBD = ((TBelgeDetay)(belge.BelgeKalem[x]));
                        if (tmpK.tip == "P")
                        {
                            tmpBD.StokKod = tmpK.stokkod;
                            tmpBD.Miktar = tmpK.miktar;
                            tmpBD.Birim = tmpK.birim;
                            tmpBD.SepetKod = sepetkod;
                            tmpBD.IsYuzdeSepet = true;
                            tmpBD.BagKalemSira = cgrp;
                            tmpBD.CikisTip = "N";
                            tmpIF = tmpBD.Al_StokFiyat(tmpBD.StokKod,
                                tmpBD.Birim, baglanti.Doviz, belge.CariKod,
                                belge.Cari.OKod10S, baglanti.Parametre.PlasKod,
                                System.DateTime.Today, true,
                                (belge.FisBelgeCins == TFisBelgeCins.bcIade), false,
                                belge.TesCariKod,
                                belge.OKod2S);

                            tmpBD.Hesapla_KosulIskonto(false);
                            tmpBD.Hesapla_KosulVade();


                            ArrayList iski = new ArrayList();
                            for (int m1 = 0; m1 < baglanti.KosulTipList.Count; m1++)
                            {
                                if (
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip1 && PIskTip1 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip2 && PIskTip2 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip3 && PIskTip3 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip4 && PIskTip4 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip5 && PIskTip5 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip6 && PIskTip6 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip7 && PIskTip7 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip8 && PIskTip8 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip9 && PIskTip9 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip10 && PIskTip10 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip11 && PIskTip11 != "") ||
                                    (((TKosulTip)baglanti.KosulTipList[m1]).Kod == PIskTip12 && PIskTip12 != "")
                                   )
                                {
                                    // Here the slot is KosulTipList position + 1, counting general
                                    // types too. Kaydet_Bedelsiz counts only non-general ones.
                                    iski.Add(m1 + 1);
                                }
                            }
                            for (int m1 = 0; m1 < iski.Count; m1++)
                            {
                                switch (System.Convert.ToInt32(iski[m1]))
                                {
                                    case 1: tmpBD.Isk1 = 0; tmpBD.Isk1Id = 0; break;
                                    case 2: tmpBD.Isk2 = 0; tmpBD.Isk2Id = 0; break;
                                    case 3: tmpBD.Isk3 = 0; tmpBD.Isk3Id = 0; break;
                                    case 4: tmpBD.Isk4 = 0; tmpBD.Isk4Id = 0; break;
                                    case 5: tmpBD.Isk5 = 0; tmpBD.Isk5Id = 0; break;
                                    case 6: tmpBD.Isk6 = 0; tmpBD.Isk6Id = 0; break;
                                    case 7: tmpBD.Isk7 = 0; tmpBD.Isk7Id = 0; break;
                                    case 8: tmpBD.Isk8 = 0; tmpBD.Isk8Id = 0; break;
                                    case 9: tmpBD.Isk9 = 0; tmpBD.Isk9Id = 0; break;
                                    case 10: tmpBD.Isk10 = 0; tmpBD.Isk10Id = 0; break;
                                    case 11: tmpBD.Isk11 = 0; tmpBD.Isk11Id = 0; break;
                                    case 12: tmpBD.Isk12 = 0; tmpBD.Isk12Id = 0; break;
                                }
                            }
                            iski.Clear();
                            iski = null;

                            if (belge.IsKdvDah)
                            {
                                tmpBD.DovizFiyat = tmpIF.KdvFiyat;
                            }
                            else
                            {
                                tmpBD.DovizFiyat = tmpIF.Fiyat;
                            }
                            tmpBD.Kdv = tmpIF.Kdv;
                            tmpBD.IsKdvDah = tmpIF.isKdvDah;

                            tmpBD.DovizKur = TGenelFuncs.Al_DovizKur(baglanti, tmpBD.Doviz);
                            tmpBD.Fiyat = tmpBD.DovizFiyat * tmpBD.DovizKur;

                            // The flags are tested in order from 1 upward with IndexOf. A flag
                            // text such as "YISK_1" also matches inside "YISK_10" to "YISK_12", so
                            // slot 1 requires the flag not to be followed by a digit.
                            if (EkParamBayrakVar(baglanti.Parametre.EkParam, "YISK_1"))
                            {
                                tmpBD.Isk1 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_2") != -1)
                            {
                                tmpBD.Isk2 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_3") != -1)
                            {
                                tmpBD.Isk3 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_4") != -1)
                            {
                                tmpBD.Isk4 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_5") != -1)
                            {
                                tmpBD.Isk5 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_6") != -1)
                            {
                                tmpBD.Isk6 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_7") != -1)
                            {
                                tmpBD.Isk7 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_8") != -1)
                            {
                                tmpBD.Isk8 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_9") != -1)
                            {
                                tmpBD.Isk9 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_10") != -1)
                            {
                                tmpBD.Isk10 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_11") != -1)
                            {
                                tmpBD.Isk11 = tmpK.isk;
                            }
                            else if (baglanti.Parametre.EkParam.IndexOf("YISK_12") != -1)
                            {
                                tmpBD.Isk12 = tmpK.isk;
                            }
                        }
                    }
                }


            }
            return tmpR;

        }

        /// <summary>
        /// Opens the paid-item page of a basket. A percentage basket saves straight from here. A
        /// free-goods basket continues to its free-item page, and saving happens there.
        /// </summary>
        private void Prepare_SepetGir_Form(String pSepetKod, string pSepetTip)
        {
            try
            {
                sepetkod = pSepetKod;
                sepettip = pSepetTip;
                baglanti.SepetKod = pSepetKod;
                ac.appActivity.SetContentView(Resource.Layout.sip_kalem_sepetgir_liste_ixvono);

                Doldur_SepetGir_Listeler(true);

                GridView gridlist = ac.appActivity.FindViewById<GridView>(Resource.Id.Sip_Kalem_Grd_SepetGir);

                lblBaslik = ac.appActivity.FindViewById<TextView>(Resource.Id.Sip_Kalem_lbl_sepet);
                lblBaslik2 = ac.appActivity.FindViewById<TextView>(Resource.Id.Sip_Kalem_lbl_sepet2);
                lblBaslik3 = ac.appActivity.FindViewById<TextView>(Resource.Id.Sip_Kalem_lbl_sepet3);
                lblBaslik.Text = sepetkod + "-" + sepetad;


                SepetGirListAdapter gridlistadapterD = new SepetGirListAdapter (this, this, belge, ac.appActivity, lstsepetust, baglanti, ac, true, aryKalem);
                gridlist.Adapter = gridlistadapterD;

                Button btntavan = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_btn_tavan);
                btntavan.Click += delegate
                {
                    Prepare_Form_C();
                };
                btntavan = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_btn_altkalem);
                btntavan.Click += delegate
                {
                    if(sepettip == "P")
                    {
                        if((issepetkaydet)&&(Kaydet_YuzdeSepet()))
                        {
                            Prepare_Form_C();
                        }
                        return;
                    }




                    Prepare_SepetGir_C_Form("2");
                };
            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "SepetGir", baglanti);
            }
        }

        

        /// <summary>
        /// Page "1" shows paid items and page "2" shows free items. Saving from page 2 requires
        /// issepetkaydet, which the Hesapla_ methods set.
        /// </summary>
        private void Prepare_SepetGir_C_Form(string pTip)
        {
            try
            {
                ac.appActivity.SetContentView(Resource.Layout.sip_kalem_sepetgir_liste_ixvono);

                GridView gridlist = ac.appActivity.FindViewById<GridView>(Resource.Id.Sip_Kalem_Grd_SepetGir);

                lblBaslik = ac.appActivity.FindViewById<TextView>(Resource.Id.Sip_Kalem_lbl_sepet);
                lblBaslik2 = ac.appActivity.FindViewById<TextView>(Resource.Id.Sip_Kalem_lbl_sepet2);
                lblBaslik3 = ac.appActivity.FindViewById<TextView>(Resource.Id.Sip_Kalem_lbl_sepet3);

                if (pTip == "1")
                {
                    lblBaslik.Text = "SEPET LİSTESİ / " + sepetkod + "-" + sepetad;
                    SepetGirListAdapter gridlistadapterD = new SepetGirListAdapter(this, this, belge, ac.appActivity, lstsepetust, baglanti, ac, true, aryKalem);
                    gridlist.Adapter = gridlistadapterD;
                }
                else
                {
                    lblBaslik.Text = "SEPET LİSTESİ / " + sepetkod + "-" + sepetad;
                    SepetGirListAdapter gridlistadapterD = new SepetGirListAdapter(this, this, belge, ac.appActivity, lstsepetalt, baglanti, ac, false, aryKalem);
                    gridlist.Adapter = gridlistadapterD;
                }


                Button btntavan = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_btn_tavan);
                btntavan.Click += delegate
                {
                    if (pTip == "1")
                    {
                        Prepare_Form_C();
                    }
                    else
                    {
                        Prepare_SepetGir_C_Form("1");
                    }
                };
                btntavan = ac.appActivity.FindViewById<Button>(Resource.Id.Sip_Kalem_btn_altkalem);
                btntavan.Click += delegate
                {
                    if (pTip == "1")
                    {
                        Prepare_SepetGir_C_Form("2");
                    }
                    else
                    {
                        if(issepetkaydet)
                        {
                            if (sepettip == "B")
                            {
                                if (Kaydet_Bedelsiz())
                                {
                                    Prepare_Form_C();
                                }
                            }
                            else
                            {
                                if(Kaydet_YuzdeSepet())
                                {
                                    Prepare_Form_C();
                                }
                            }
                        }
                    }
                };
            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "SepetGir", baglanti);
            }
        }

        public double tophas = 0, topgive = 0;
       
        bool isyuzde5 = false;
        bool issepetkaydet = false;
        int topkat = 0;
    }
}
