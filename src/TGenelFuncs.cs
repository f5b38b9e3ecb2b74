/*
 * Static helpers that an Android app's screens call for number text conversion, stock and
 * allocation quantity checks, loading vehicle stock lists, the next MakbuzNo, exchange rates, code
 * lookups and alert dialogs. Most database helpers take a TBaglanti that carries the company and
 * branch codes, parameter flags, cached allocation and special-code lists and the current
 * activity; they open a TSorgu, walk rows with Kayit_Sonraki and Kayit_Deger, then close and
 * dispose it. String values reach the SQL text through SqlDeger, which doubles single quotes.
 * Al_DepoListe builds the TDepo list that IsAracDepoMiktarVar checks a requested quantity against.
 * The allocation checks read pBaglanti.alokasyonList and sum saved OutBelgeDetay lines. Errors and
 * warnings go through the Goster_ methods, which post an AlertDialog to the UI thread.
 */
using System;
using System.Collections;
using System.Web;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mono.Data.Sqlite;


namespace MelmeFen
{
    /// <summary>
    /// Every member is static and the class declares no fields, so shared state lives in the
    /// TBaglanti and the database that callers pass in.
    /// </summary>
    public class TGenelFuncs
    {
        public static double TextToDouble(string pDbl)
        {
            String tmpDS = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string tmpVal = pDbl.Replace(",", tmpDS);
            tmpVal = tmpVal.Replace(".", tmpDS);
            return System.Convert.ToDouble(tmpVal);
        }
        /// <summary>
        /// Returns the DepoMik of the first TblStokDepo row for the stock code in the connection's
        /// company and branch. It returns 0 when no row matches. It also returns 0 after an error
        /// while querying, which is shown through Goster_HataMsg instead of being thrown.
        /// </summary>
        public static double Al_StokDepoMik(TBaglanti pBaglanti, string pStokKod)
        {
            double tmpMik = 0;
            try
            {
                TSorgu tmpQry = new TSorgu(pBaglanti);
                // Company and branch come from the connection. The company code and pStokKod are
                // escaped with SqlDeger, while SubeKod is inserted as a number.
                tmpQry.Sorgu_Ac("SELECT DepoMik FROM TblStokDepo " +
                                " WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                                "   AND SubeKod = " + pBaglanti.SubeKod.ToString() +
                                "   AND StokKod = '" + SqlDeger(pStokKod) + "'"
                );
                // Only the first row is read; if several rows match, the rest are ignored.
                if (tmpQry.Kayit_Sonraki())
                {
                    tmpMik = System.Convert.ToDouble(tmpQry.Kayit_Deger("DepoMik"));
                }
                tmpQry.Kapat();
                tmpQry.Dispose();
                tmpQry = null;
            }
            catch (System.Exception ex)
            {
                Goster_HataMsg(ex.Message, "", pBaglanti);
            }
            return tmpMik;
        }

        /// <summary>
        /// Math.Round without a MidpointRounding argument rounds halves to even, so Yuvarla(2.5, 0)
        /// is 2 and Yuvarla(3.5, 0) is 4. A pOnda outside 0 to 15 makes Math.Round throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static double Yuvarla(double pVal, int pOnda)
        {
            return Math.Round(pVal, pOnda); ;
        }

        public static void PlayBarOkSound()
        {
        }
        public static string Al_PlasFisNo(string pPlasKod)
        {
            string tmpStr = "";
            // This builds the plasiyer code followed by a timestamp. "HH" is the 24-hour clock,
            // so 09:00 and 21:00 on the same day give different digits. Two
            // calls within one second also return the same number.
            tmpStr = pPlasKod + string.Format("{0:ddMMyyHHmmss}", System.DateTime.Now);
            // The result is pPlasKod followed by exactly twelve digits, so a code of "P7" yields a
            // fourteen-character number.
            return tmpStr;
        }
        public static void PlayBarErrorSound()
        {
        }
        /// <summary>
        /// Formats a double with the current culture and swaps any ',' for '.', giving a
        /// '.'-decimal string whichever culture is active. For example, 3.5 prints as "3,5" on a
        /// ',' culture and comes back as "3.5". TextToDouble accepts either mark, so the text can
        /// be read back.
        /// </summary>
        public static string DoubleToStr(double pVal)
        {
            string tmpVal = pVal.ToString();
            string tmpStr = "";
            // The character loop replaces every ',' in the text, not only the first one.
            for (int x = 0; x < tmpVal.Length; x++)
            {
                if (tmpVal[x] == ',')
                {
                    tmpStr += ".";
                }
                else
                {
                    tmpStr += tmpVal[x].ToString();
                }
            }
            return tmpStr;
        }

        /// <summary>
        /// Decides whether the vehicle stock can cover pMiktar of pStokKod in unit pBirim, counting
        /// what the document's other lines of that stock already take. pAracDepoList should hold
        /// TDepo entries, such as those built by Al_DepoListe, whose Miktar is in the base unit.
        /// pInx is -1 for a line not yet in pBelge.BelgeKalem, or else the index of the line being
        /// edited. A false result also shows the uyar_MiktarKarsilanmiyor warning on
        /// pBaglanti.activity.
        /// </summary>
        public static bool IsAracDepoMiktarVar(TBelge pBelge, ArrayList pAracDepoList, string pStokKod, double pMiktar, int pInx, string pBirim, TBaglanti pBaglanti)
        {
            // Either parameter flag appearing anywhere in EkParam (a substring search) turns the
            // check off, and true is returned before any stock is loaded. With _PRM_ARACDEPOSUZ
            // set, Al_DepoListe also returns an empty list, so that list is never compared
            // against.
            if (pBaglanti.Parametre.EkParam.IndexOf(pBaglanti.Parametre._PRM_ARACDEPOSUZ) != -1)
            {
                return true;
            }
            if (pBaglanti.Parametre.EkParam.IndexOf(pBaglanti.Parametre._PRM_ARACDPEKSI) != -1)
            {
                return true;
            }
            // Pay and Payda start at 1, so a unit that matches none of the stock's units is
            // treated as already being the base unit.
            bool tmpRet = false;
            double tmpMiktar = 0;
            double tmpFark = 0;
            TDepo tmpDepo;
            double tmpIrsMik = 0;
            double tmpPay = 1;
            double tmpPayda = 1;
            TBelgeDetay tmpBD = null;

            // A new line has no TBelgeDetay yet, so the stock record is opened from the database
            // to find the ratio for pBirim. Only Birim1 to Birim4 are compared on this path.
            if (pInx == -1)
            {
                TStok tmpStok = new TStok(pBaglanti);
                tmpStok.Kayit_Ac(pStokKod);
                if (tmpStok.Birim1 == pBirim)
                {
                    tmpPay = tmpStok.Pay1;
                    tmpPayda = tmpStok.Payda1;
                }
                else if (tmpStok.Birim2 == pBirim)
                {
                    tmpPay = tmpStok.Pay2;
                    tmpPayda = tmpStok.Payda2;
                }
                else if (tmpStok.Birim3 == pBirim)
                {
                    tmpPay = tmpStok.Pay3;
                    tmpPayda = tmpStok.Payda3;
                }
                else if (tmpStok.Birim4 == pBirim)
                {
                    tmpPay = tmpStok.Pay4;
                    tmpPayda = tmpStok.Payda4;
                }
                tmpStok = null;
            }
            else
            {
                // For an existing line, the unit and ratios come from the stored TBelgeDetay and
                // its loaded Stok, so pBirim is not consulted. Birim5 is also compared on this
                // path.
                tmpBD = (TBelgeDetay)pBelge.BelgeKalem[pInx];
                if (tmpBD.Birim == tmpBD.Stok.Birim1)
                {
                    tmpPay = tmpBD.Stok.Pay1; ;
                    tmpPayda = tmpBD.Stok.Payda1; ;
                }
                else if (tmpBD.Birim == tmpBD.Stok.Birim2)
                {
                    tmpPay = tmpBD.Stok.Pay2; ;
                    tmpPayda = tmpBD.Stok.Payda2; ;
                }
                else if (tmpBD.Birim == tmpBD.Stok.Birim3)
                {
                    tmpPay = tmpBD.Stok.Pay3; ;
                    tmpPayda = tmpBD.Stok.Payda3; ;
                }
                else if (tmpBD.Birim == tmpBD.Stok.Birim4)
                {
                    tmpPay = tmpBD.Stok.Pay4; ;
                    tmpPayda = tmpBD.Stok.Payda4; ;
                }
                else if (tmpBD.Birim == tmpBD.Stok.Birim5)
                {
                    tmpPay = tmpBD.Stok.Pay5; ;
                    tmpPayda = tmpBD.Stok.Payda5; ;
                }
            }
            // Converts the request to the base unit as quantity times Payda over Pay. With Pay 1
            // and Payda 12, a request of 2 becomes 24 base units.
            tmpIrsMik = pMiktar * tmpPayda / tmpPay;

            // Adds up, in base units, what every other line of the same stock already uses.
            // Skipping x == pInx keeps the edited line's old quantity from being counted alongside
            // its new one. With pInx -1, no index is skipped and every line counts.
            for (int x = 0; x < pBelge.BelgeKalem.Count; x++)
            {
                if (x != pInx)
                {
                    tmpBD = (TBelgeDetay)pBelge.BelgeKalem[x];
                    if (tmpBD.StokKod == pStokKod)
                    {
                        tmpMiktar = 0;
                        // The ratio is reset for each line. Without the reset, a line whose unit
                        // matches none of the stock's units would reuse the previous line's ratio.
                        tmpPay = 1;
                        tmpPayda = 1;
                        if (tmpBD.Birim == tmpBD.Stok.Birim1)
                        {
                            tmpPay = tmpBD.Stok.Pay1; ;
                            tmpPayda = tmpBD.Stok.Payda1; ;
                        }
                        else if (tmpBD.Birim == tmpBD.Stok.Birim2)
                        {
                            tmpPay = tmpBD.Stok.Pay2; ;
                            tmpPayda = tmpBD.Stok.Payda2; ;
                        }
                        else if (tmpBD.Birim == tmpBD.Stok.Birim3)
                        {
                            tmpPay = tmpBD.Stok.Pay3; ;
                            tmpPayda = tmpBD.Stok.Payda3; ;
                        }
                        else if (tmpBD.Birim == tmpBD.Stok.Birim4)
                        {
                            tmpPay = tmpBD.Stok.Pay4; ;
                            tmpPayda = tmpBD.Stok.Payda4; ;
                        }
                        else if (tmpBD.Birim == tmpBD.Stok.Birim5)
                        {
                            tmpPay = tmpBD.Stok.Pay5; ;
                            tmpPayda = tmpBD.Stok.Payda5; ;
                        }
                        tmpMiktar = tmpBD.Miktar * tmpPayda / tmpPay;

                        tmpFark += tmpMiktar;
                    }
                }
            }

            // The first entry for the stock that has enough ends the search. An entry that falls
            // short does not, so a later entry with the same code can still pass. With no entry
            // for the stock, the result stays false.
            for (int x = 0; x < pAracDepoList.Count; x++)
            {
                tmpDepo = (TDepo)pAracDepoList[x];
                if (tmpDepo.StokKod == pStokKod)
                {
                    // The difference is rounded to three decimals by formatting and reparsing in
                    // the current culture, which keeps tiny floating-point leftovers from failing
                    // an exact match. For example, Miktar 30 and tmpFark 10 leave 20, which is
                    // below a request of 24, so the check fails.
                    if (System.Convert.ToDouble(String.Format("{0:###0.000}", (tmpDepo.Miktar - tmpFark))) >= tmpIrsMik)
                    {
                        tmpRet = true;
                        break;
                    }
                }
            }

            if (tmpRet == false)
            {
                Goster_UyarMsg(TMessage.uyar_MiktarKarsilanmiyor, pBaglanti.activity);
            }

            return tmpRet;
        }

        /// <summary>
        /// Checks a requested quantity against an allocation quota from pBaglanti.alokasyonList for
        /// the document's customer. The matching TAlokasyon is chosen in four passes of falling
        /// priority, each taking the first hit in list order. When none matches, there is no quota
        /// and the result is true. Otherwise the quota's Miktar must cover the entries' Giden,
        /// matching saved lines, this document's other lines and the request, all in base units. A
        /// shortfall shows the warning prefixed with "ALAKASYON -&gt; " and returns false.
        /// </summary>
        public static bool IsAlakasyonDepoMiktarVar(TBelge pBelge, string pStokKod, double pMiktar, int pInx, string pBirim, TBaglanti pBaglanti)
        {
            bool tmpRet = false;
            double tmpMiktar = 0;
            double tmpFark = 0;
            double tmpIrsMik = 0;
            double tmpPay = 1;
            double tmpPayda = 1;

            bool tmpVarmi = false;
            TAlokasyon tmpAlk = null;
            string tmpAlkTip = "";
            ArrayList tmpAlList = new ArrayList();

            // The stock record is loaded before the search because passes 1 and 3 compare
            // allocation codes with its ten group codes. The pInx == -1 branch also reads its unit
            // ratios.
            TStok tmpStok = new TStok(pBaglanti);
            tmpStok.Kayit_Ac(pStokKod);

            // Pass 0: when StokTip and CariTip are both "0", StokKod and CariKod are compared
            // directly with pStokKod and the document's CariKod. Null list slots are skipped in
            // this pass and in every later one.
            for (int i = 0; i < pBaglanti.alokasyonList.Count; i++)
            {
                if (pBaglanti.alokasyonList[i]!=null && ((TAlokasyon)pBaglanti.alokasyonList[i]).StokTip == "0" &&
                    ((TAlokasyon)pBaglanti.alokasyonList[i]).CariTip == "0" &&
                    ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == pStokKod && 
                    ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.CariKod)
                {
                    tmpAlkTip = "0";
                    tmpVarmi = true;
                    tmpAlk = (TAlokasyon)pBaglanti.alokasyonList[i];
                    break;
                }
            }
            if (tmpVarmi == false)
            {
                // Pass 1: a StokTip other than "0" lets StokKod match any of the stock's Grup1Kod
                // to Grup10Kod, while the customer must still match exactly.
                for (int i = 0; i < pBaglanti.alokasyonList.Count; i++)
                {
                    if (pBaglanti.alokasyonList[i] != null && ((TAlokasyon)pBaglanti.alokasyonList[i]).StokTip != "0" &&
                        ((TAlokasyon)pBaglanti.alokasyonList[i]).CariTip == "0")
                    {
                        if (((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup1Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup2Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup3Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup4Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup5Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup6Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup7Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup8Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup9Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup10Kod)
                        {
                            if (((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.CariKod)
                            {
                                tmpAlkTip = "1";
                                tmpVarmi = true;
                                tmpAlk = (TAlokasyon)pBaglanti.alokasyonList[i];
                                break;
                            }
                        }
                    }
                }
            }
            if (tmpVarmi == false)
            {
                // Pass 2: the stock code must match exactly, while CariKod is matched against any
                // of the document customer's ten group codes.
                for (int i = 0; i < pBaglanti.alokasyonList.Count; i++)
                {
                    if (pBaglanti.alokasyonList[i] != null && ((TAlokasyon)pBaglanti.alokasyonList[i]).StokTip == "0" &&
                        ((TAlokasyon)pBaglanti.alokasyonList[i]).CariTip != "0" &&
                        ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == pStokKod)
                    {
                        if (((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup1Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup2Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup3Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup4Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup5Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup6Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup7Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup8Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup9Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup10Kod)
                        {

                            tmpAlkTip = "2";
                            tmpVarmi = true;
                            tmpAlk = (TAlokasyon)pBaglanti.alokasyonList[i];
                            break;
                        }
                    }
                }
            }
            if (tmpVarmi == false)
            {
                // Pass 3: both stock and customer are matched through their group codes. This pass
                // is reached only when the three more specific passes found nothing.
                for (int i = 0; i < pBaglanti.alokasyonList.Count; i++)
                {
                    if (pBaglanti.alokasyonList[i] != null && ((TAlokasyon)pBaglanti.alokasyonList[i]).StokTip != "0" &&
                        ((TAlokasyon)pBaglanti.alokasyonList[i]).CariTip != "0")
                    {
                        if (((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup1Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup2Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup3Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup4Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup5Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup6Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup7Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup8Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup9Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup10Kod)
                        {
                            if (((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup1Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup2Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup3Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup4Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup5Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup6Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup7Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup8Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup9Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pBelge.Cari.Grup10Kod)
                            {

                                tmpAlkTip = "3";
                                tmpVarmi = true;
                                tmpAlk = (TAlokasyon)pBaglanti.alokasyonList[i];
                                break;
                            }
                        }
                    }
                }
            }
            
            if (tmpVarmi == true)
            {
                TBelgeDetay tmpBD = null;
                // The unit ratio lookup mirrors IsAracDepoMiktarVar. A new line looks pBirim up in
                // Birim1 to Birim4 of the loaded stock, while an existing line uses its own unit
                // across Birim1 to Birim5.
                if (pInx == -1)
                {
                    if (tmpStok.Birim1 == pBirim)
                    {
                        tmpPay = tmpStok.Pay1;
                        tmpPayda = tmpStok.Payda1;
                    }
                    else if (tmpStok.Birim2 == pBirim)
                    {
                        tmpPay = tmpStok.Pay2;
                        tmpPayda = tmpStok.Payda2;
                    }
                    else if (tmpStok.Birim3 == pBirim)
                    {
                        tmpPay = tmpStok.Pay3;
                        tmpPayda = tmpStok.Payda3;
                    }
                    else if (tmpStok.Birim4 == pBirim)
                    {
                        tmpPay = tmpStok.Pay4;
                        tmpPayda = tmpStok.Payda4;
                    }
                    tmpStok.Dispose();
                    tmpStok = null;
                }
                else
                {
                    tmpBD = (TBelgeDetay)pBelge.BelgeKalem[pInx];
                    if (tmpBD.Birim == tmpBD.Stok.Birim1)
                    {
                        tmpPay = tmpBD.Stok.Pay1; ;
                        tmpPayda = tmpBD.Stok.Payda1; ;
                    }
                    else if (tmpBD.Birim == tmpBD.Stok.Birim2)
                    {
                        tmpPay = tmpBD.Stok.Pay2; ;
                        tmpPayda = tmpBD.Stok.Payda2; ;
                    }
                    else if (tmpBD.Birim == tmpBD.Stok.Birim3)
                    {
                        tmpPay = tmpBD.Stok.Pay3; ;
                        tmpPayda = tmpBD.Stok.Payda3; ;
                    }
                    else if (tmpBD.Birim == tmpBD.Stok.Birim4)
                    {
                        tmpPay = tmpBD.Stok.Pay4; ;
                        tmpPayda = tmpBD.Stok.Payda4; ;
                    }
                    else if (tmpBD.Birim == tmpBD.Stok.Birim5)
                    {
                        tmpPay = tmpBD.Stok.Pay5; ;
                        tmpPayda = tmpBD.Stok.Payda5; ;
                    }
                }
                // This uses the same base-unit conversion as the vehicle check: pMiktar times
                // Payda over Pay.
                tmpIrsMik = pMiktar * tmpPayda / tmpPay;

                // Every entry sharing the chosen allocation's Kod forms one quota, so all of their
                // stock codes and Giden amounts count against tmpAlk.Miktar.
                for (int x = 0; x < pBaglanti.alokasyonList.Count; x++)
                {
                    if (pBaglanti.alokasyonList[x] != null && ((TAlokasyon)pBaglanti.alokasyonList[x]).Kod == tmpAlk.Kod)
                    {
                        tmpAlList.Add((TAlokasyon)pBaglanti.alokasyonList[x]);
                    }
                }
                for (int x = 0; x < pBelge.BelgeKalem.Count; x++)
                {
                    if (x != pInx)
                    {
                        tmpBD = (TBelgeDetay)pBelge.BelgeKalem[x];
                        bool tmpHesapOK = false;
                        // For pass 0 and pass 2 quotas, another line counts when its stock code
                        // equals an entry's StokKod. For pass 1 and pass 3 quotas, it counts when
                        // any of its stock's ten group codes does. The customer is not checked
                        // again, because every line belongs to pBelge.
                        if (tmpAlkTip == "0" || tmpAlkTip == "2")
                        {
                            for (int c = 0; c < tmpAlList.Count; c++)
                            {
                                if (tmpBD.StokKod == ((TAlokasyon)tmpAlList[c]).StokKod)
                                {
                                    tmpHesapOK = true;
                                }
                            }
                        }
                        else
                        {
                            for (int c = 0; c < tmpAlList.Count; c++)
                            {
                                if (tmpBD.Stok.Grup1Kod == ((TAlokasyon)tmpAlList[c]).StokKod ||
                                    tmpBD.Stok.Grup2Kod == ((TAlokasyon)tmpAlList[c]).StokKod ||
                                    tmpBD.Stok.Grup3Kod == ((TAlokasyon)tmpAlList[c]).StokKod ||
                                    tmpBD.Stok.Grup4Kod == ((TAlokasyon)tmpAlList[c]).StokKod ||
                                    tmpBD.Stok.Grup5Kod == ((TAlokasyon)tmpAlList[c]).StokKod ||
                                    tmpBD.Stok.Grup6Kod == ((TAlokasyon)tmpAlList[c]).StokKod ||
                                    tmpBD.Stok.Grup7Kod == ((TAlokasyon)tmpAlList[c]).StokKod ||
                                    tmpBD.Stok.Grup8Kod == ((TAlokasyon)tmpAlList[c]).StokKod ||
                                    tmpBD.Stok.Grup9Kod == ((TAlokasyon)tmpAlList[c]).StokKod ||
                                    tmpBD.Stok.Grup10Kod == ((TAlokasyon)tmpAlList[c]).StokKod)
                                {
                                    tmpHesapOK = true;
                                }
                            }
                        }
                        if (tmpHesapOK)
                        {
                            tmpMiktar = 0;
                            // The ratio is reset for each line, so an unmatched unit falls back to
                            // 1/1 instead of the previous line's ratio.
                            tmpPay = 1;
                            tmpPayda = 1;
                            if (tmpBD.Birim == tmpBD.Stok.Birim1)
                            {
                                tmpPay = tmpBD.Stok.Pay1; ;
                                tmpPayda = tmpBD.Stok.Payda1; ;
                            }
                            else if (tmpBD.Birim == tmpBD.Stok.Birim2)
                            {
                                tmpPay = tmpBD.Stok.Pay2; ;
                                tmpPayda = tmpBD.Stok.Payda2; ;
                            }
                            else if (tmpBD.Birim == tmpBD.Stok.Birim3)
                            {
                                tmpPay = tmpBD.Stok.Pay3; ;
                                tmpPayda = tmpBD.Stok.Payda3; ;
                            }
                            else if (tmpBD.Birim == tmpBD.Stok.Birim4)
                            {
                                tmpPay = tmpBD.Stok.Pay4; ;
                                tmpPayda = tmpBD.Stok.Payda4; ;
                            }
                            else if (tmpBD.Birim == tmpBD.Stok.Birim5)
                            {
                                tmpPay = tmpBD.Stok.Pay5; ;
                                tmpPayda = tmpBD.Stok.Payda5; ;
                            }
                            tmpMiktar = tmpBD.Miktar * tmpPayda / tmpPay;
                            tmpFark += tmpMiktar;
                        }
                    }
                }
                double tmpOnceki = 0;
                double tmpGiden = 0;
                TSorgu tmpQryGiden = new TSorgu(pBaglanti);
                // Sums the base quantities of saved OutBelgeDetay lines with BelgeTip 'S' and
                // BelgeTur '2'. The joins to TblStok and TblCari supply the group columns used by
                // the filter appended below. A line without a matching stock or customer row drops
                // out of the sum.
                string tmpQry =
                    " SELECT SUM(BD.BazMiktar) AS GIDEN " +
                    "                 FROM OutBelgeDetay BD " +
                    "                             , TblStok S, TblCari C " +
                    "                            WHERE BD.BelgeTip = 'S' " +
                    "                            AND BD.BelgeTur = '2' " +
                    "                             AND S.StokKod = BD.StokKod" +
                    "                        AND C.CariKod = BD.CariKod" +
                    "                      ";
                string tmpKodes = "";
                // tmpOnceki adds up the entries' Giden values. tmpKodes collects their escaped
                // stock codes, each quoted and followed by a comma.
                for (int c = 0; c < tmpAlList.Count; c++)
                {
                    tmpOnceki += ((TAlokasyon)tmpAlList[c]).Giden;
                    tmpKodes = tmpKodes + "'" + SqlDeger(((TAlokasyon)tmpAlList[c]).StokKod) + "',";
                }
                if (tmpAlkTip == "0")
                {
                    // Appending '@' closes the list after the trailing comma and keeps it
                    // non-empty: codes A and B give IN ('A','B','@').
                    tmpQry += " AND BD.StokKod IN (" + tmpKodes + "'@')" +
                              " AND BD.CariKod = '" + SqlDeger(pBelge.CariKod) + "'";
                }
                else if (tmpAlkTip == "1")
                {
                    // Pass 1 quota: the same customer, with any of the stock's group columns among
                    // the allocation's codes.
                    tmpQry += " AND BD.CariKod = '" + SqlDeger(pBelge.CariKod) + "'" +
                              " AND (" +
                              "   (S.Grup1Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup2Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup3Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup4Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup5Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup6Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup7Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup8Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup9Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup10Kod IN (" + tmpKodes + "'@'))" +
                              "          )    " +
                              "                       ";
                }
                else if (tmpAlkTip == "2")
                {
                    // Pass 2 quota: the listed stock codes, on lines of any customer whose group
                    // columns include the allocation's CariKod, not only the document's customer.
                    tmpQry += " AND BD.StokKod IN (" + tmpKodes + "'@')" +
                             " AND (" +
                             "   (C.Grup1Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup2Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup3Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup4Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup5Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup6Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup7Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup8Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup9Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup10Kod = '" + SqlDeger(tmpAlk.CariKod) + "')" +
                             "          )    " +
                             "                       "
                        ;
                }
                else if (tmpAlkTip == "3")
                {
                    // Pass 3 quota: both group filters apply together, again across every customer
                    // in the group.
                    tmpQry += " AND (" +
                              "   (S.Grup1Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup2Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup3Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup4Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup5Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup6Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup7Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup8Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup9Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup10Kod IN (" + tmpKodes + "'@'))" +
                              "          )    " +
                              "         " +
                              " AND (" +
                              "   (C.Grup1Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup2Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup3Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup4Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup5Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup6Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup7Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup8Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup9Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup10Kod = '" + SqlDeger(tmpAlk.CariKod) + "')" +
                              "          )    " +
                              "                       ";
                }

                // The query is opened only after the filter for the chosen pass has been appended,
                // and it yields a single SUM row.
                tmpQryGiden.Sorgu_Ac(tmpQry);
                if (tmpQryGiden.Kayit_Sonraki())
                {
                    try
                    {
                        // If the sum can't be converted, tmpGiden stays 0 and the check goes on
                        // with only the entries' Giden.
                        tmpGiden = System.Convert.ToDouble(tmpQryGiden.Kayit_Deger("GIDEN"));
                    }
                    catch { }
                }
                tmpQryGiden.Kapat();
                tmpQryGiden.Dispose();
                tmpQryGiden = null;
                // tmpGiden now holds everything already used from the quota: the matching saved
                // lines plus the entries' own Giden.
                tmpGiden = tmpGiden + tmpOnceki;

                tmpRet = false;
                if (tmpAlk.Miktar > 0)
                {
                    // For example, Miktar 100, a used total of 40 and other lines of 20 leave 40
                    // after rounding to three decimals. A request of 24 base units passes, and one
                    // of 45 fails. A quota whose Miktar is 0 or less fails every request.
                    if (System.Convert.ToDouble(String.Format("{0:###0.000}", (tmpAlk.Miktar - tmpGiden - tmpFark))) >= tmpIrsMik)
                    {
                        tmpRet = true;
                    }
                }
                else
                {
                    tmpRet = false;
                }

                if (tmpRet == false)
                {
                    Goster_UyarMsg("ALAKASYON -> " + TMessage.uyar_MiktarKarsilanmiyor, pBaglanti.activity);
                }
            }
            else
            {
                // No allocation applies to this stock and customer, so nothing limits the
                // quantity.
                tmpRet = true;
            }

            tmpAlList = null;
            return tmpRet;
        }

        /// <summary>
        /// Returns how much of the applicable allocation quota is left for pStokKod and customer
        /// pCari. It uses the same four-pass lookup, Kod grouping and OutBelgeDetay sum as
        /// IsAlakasyonDepoMiktarVar. Lines of an open document are not subtracted, because tmpFark
        /// is never changed from 0. The result is 0 when no allocation matches or its Miktar is not
        /// positive. It can be negative once the used amount exceeds the quota.
        /// </summary>
        public static double Al_AlakasyonDepoMiktar(TCari pCari, string pStokKod, double pMiktar, int pInx, string pBirim, TBaglanti pBaglanti)
        {
            double tmpRet = 0;
            double tmpFark = 0;

            bool tmpVarmi = false;
            TAlokasyon tmpAlk = null;
            string tmpAlkTip = "";
            ArrayList tmpAlList = new ArrayList();

            TStok tmpStok = new TStok(pBaglanti);
            tmpStok.Kayit_Ac(pStokKod);

            // Passes 0 to 3 mirror IsAlakasyonDepoMiktarVar but match against pCari instead of a
            // document's customer; the first hit in list order wins each pass.
            for (int i = 0; i < pBaglanti.alokasyonList.Count; i++)
            {
                if (pBaglanti.alokasyonList[i] != null && ((TAlokasyon)pBaglanti.alokasyonList[i]).StokTip == "0" &&
                    ((TAlokasyon)pBaglanti.alokasyonList[i]).CariTip == "0" &&
                    ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == pStokKod && ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.CariKod)
                {
                    tmpAlkTip = "0";
                    tmpVarmi = true;
                    tmpAlk = (TAlokasyon)pBaglanti.alokasyonList[i];
                    break;
                }
            }
            if (tmpVarmi == false)
            {
                for (int i = 0; i < pBaglanti.alokasyonList.Count; i++)
                {
                    if (pBaglanti.alokasyonList[i] != null && ((TAlokasyon)pBaglanti.alokasyonList[i]).StokTip != "0" &&
                        ((TAlokasyon)pBaglanti.alokasyonList[i]).CariTip == "0")
                    {
                        if (((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup1Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup2Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup3Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup4Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup5Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup6Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup7Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup8Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup9Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup10Kod)
                        {
                            if (((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.CariKod)
                            {
                                tmpAlkTip = "1";
                                tmpVarmi = true;
                                tmpAlk = (TAlokasyon)pBaglanti.alokasyonList[i];
                                break;
                            }
                        }
                    }
                }
            }
            if (tmpVarmi == false)
            {
                for (int i = 0; i < pBaglanti.alokasyonList.Count; i++)
                {
                    if (pBaglanti.alokasyonList[i] != null && ((TAlokasyon)pBaglanti.alokasyonList[i]).StokTip == "0" &&
                        ((TAlokasyon)pBaglanti.alokasyonList[i]).CariTip != "0" &&
                        ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == pStokKod)
                    {
                        if (((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup1Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup2Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup3Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup4Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup5Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup6Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup7Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup8Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup9Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup10Kod)
                        {

                            tmpAlkTip = "2";
                            tmpVarmi = true;
                            tmpAlk = (TAlokasyon)pBaglanti.alokasyonList[i];
                            break;
                        }
                    }
                }
            }
            if (tmpVarmi == false)
            {
                for (int i = 0; i < pBaglanti.alokasyonList.Count; i++)
                {
                    if (pBaglanti.alokasyonList[i] != null && ((TAlokasyon)pBaglanti.alokasyonList[i]).StokTip != "0" &&
                        ((TAlokasyon)pBaglanti.alokasyonList[i]).CariTip != "0")
                    {
                        if (((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup1Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup2Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup3Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup4Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup5Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup6Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup7Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup8Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup9Kod ||
                            ((TAlokasyon)pBaglanti.alokasyonList[i]).StokKod == tmpStok.Grup10Kod)
                        {
                            if (((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup1Kod ||
                                ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup2Kod ||
                                ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup3Kod ||
                                ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup4Kod ||
                                ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup5Kod ||
                                ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup6Kod ||
                                ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup7Kod ||
                                ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup8Kod ||
                                ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup9Kod ||
                                ((TAlokasyon)pBaglanti.alokasyonList[i]).CariKod == pCari.Grup10Kod)
                            {
                                tmpAlkTip = "3";
                                tmpVarmi = true;
                                tmpAlk = (TAlokasyon)pBaglanti.alokasyonList[i];
                                break;
                            }
                        }
                    }
                }
            }

            // The stock record is needed only for its group codes during the search, so it is
            // released before the quota is computed.
            tmpStok.Dispose();
            tmpStok = null;

            if (tmpVarmi == true)
            {
                // Gathers every entry with the chosen Kod into one quota, just as the checking
                // method does.
                for (int x = 0; x < pBaglanti.alokasyonList.Count; x++)
                {
                    if (pBaglanti.alokasyonList[x] != null && ((TAlokasyon)pBaglanti.alokasyonList[x]).Kod == tmpAlk.Kod)
                    {
                        tmpAlList.Add((TAlokasyon)pBaglanti.alokasyonList[x]);
                    }
                }
                double tmpOnceki = 0;
                double tmpGiden = 0;
                string tmpKodes = "";
                for (int c = 0; c < tmpAlList.Count; c++)
                {
                    tmpOnceki += ((TAlokasyon)tmpAlList[c]).Giden;
                    tmpKodes = tmpKodes + "'" + SqlDeger(((TAlokasyon)tmpAlList[c]).StokKod) + "',";
                }

                TSorgu tmpQryGiden = new TSorgu(pBaglanti);
                string tmpQry =
                " SELECT SUM(BD.BazMiktar) AS GIDEN " +
                "                 FROM OutBelgeDetay BD " +
                "                             , TblStok S, TblCari C" +
                "                            WHERE BD.BelgeTip = 'S' " +
                "                            AND BD.BelgeTur = '2' " +
                "                             AND S.StokKod = BD.StokKod" +
                "                        AND C.CariKod = BD.CariKod" +
                "                       ";

                if (tmpAlkTip == "0")
                {
                    tmpQry += " AND BD.StokKod IN (" + tmpKodes + "'@') AND BD.CariKod = '" + SqlDeger(pCari.CariKod) + "'";
                }
                else if (tmpAlkTip == "1")
                {
                    tmpQry += " AND BD.CariKod = '" + SqlDeger(pCari.CariKod) + "'" +
                              " AND (" +
                              "   (S.Grup1Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup2Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup3Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup4Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup5Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup6Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup7Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup8Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup9Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup10Kod IN (" + tmpKodes + "'@'))" +
                              "          )    " +
                              "                       ";
                }
                else if (tmpAlkTip == "2")
                {
                    tmpQry += " AND BD.StokKod IN (" + tmpKodes + "'@')" +
                             " AND (" +
                             "   (C.Grup1Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup2Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup3Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup4Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup5Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup6Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup7Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup8Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup9Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                             "          (C.Grup10Kod = '" + SqlDeger(tmpAlk.CariKod) + "')" +
                             "          )    " +
                             "                       ";
                }
                else if (tmpAlkTip == "3")
                {
                    tmpQry += " AND (" +
                              "   (S.Grup1Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup2Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup3Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup4Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup5Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup6Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup7Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup8Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup9Kod IN (" + tmpKodes + "'@')) OR" +
                              "          (S.Grup10Kod IN (" + tmpKodes + "'@'))" +
                              "          )    " +
                              "         " +
                              " AND (" +
                              "   (C.Grup1Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup2Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup3Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup4Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup5Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup6Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup7Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup8Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup9Kod = '" + SqlDeger(tmpAlk.CariKod) + "') OR" +
                              "          (C.Grup10Kod = '" + SqlDeger(tmpAlk.CariKod) + "')" +
                              "          )    " +
                              "                       ";
                }

                tmpQryGiden.Sorgu_Ac(tmpQry);
                if (tmpQryGiden.Kayit_Sonraki())
                {
                    try
                    {
                        tmpGiden = System.Convert.ToDouble(tmpQryGiden.Kayit_Deger("GIDEN"));
                    }
                    catch { }
                }
                tmpQryGiden.Kapat();
                tmpQryGiden.Dispose();
                tmpQryGiden = null;
                tmpGiden = tmpGiden + tmpOnceki;

                if (tmpAlk.Miktar > 0)
                {
                    // The remaining quota is rounded to three decimals. For example, Miktar 100
                    // with 40 already used returns 60.
                    tmpRet = System.Convert.ToDouble(String.Format("{0:###0.000}", (tmpAlk.Miktar - tmpGiden - tmpFark)));
                }
            }
            return tmpRet;
        }
        /// <summary>
        /// Builds the vehicle stock list as TDepo entries keyed by stock code, with Miktar in base
        /// units. It starts from the TblAracDepo rows, then adjusts them with three grouped passes
        /// over OutBelgeDetay lines of the company and branch whose document has IsIptal 0. An
        /// exception stops the work, disposes both queries, shows an error and returns whatever was
        /// collected so far. With _PRM_ARACDEPOSUZ in EkParam, no query runs and the list is empty.
        /// </summary>
        public static ArrayList Al_DepoListe(TBaglanti pBaglanti)
        {
            ArrayList tmpDepoList = new ArrayList();
            if (pBaglanti.Parametre.EkParam.IndexOf(pBaglanti.Parametre._PRM_ARACDEPOSUZ) == -1)
            {
                TSorgu tmpQry = null;
                TSorgu tmpQryOut = null;
                try
                {
                    TDepo tDepo;
                    tmpQry = new TSorgu(pBaglanti);
                    tmpQryOut = new TSorgu(pBaglanti);

                    tmpQry.Sorgu_Ac("SELECT * FROM TblAracDepo " +
                                     " WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                                     "   AND SubeKod = " + pBaglanti.SubeKod.ToString()
                        );
                    bool isOk = tmpQry.Kayit_Sonraki();
                    while (isOk)
                    {
                        tDepo = new TDepo(pBaglanti);
                        tDepo.StokKod = tmpQry.Kayit_Deger("StokKod").ToString();
                        // The starting amount is AracMiktar minus Giden; for example, 50 and 5
                        // give 45.
                        tDepo.Miktar = System.Convert.ToDouble(tmpQry.Kayit_Deger("AracMiktar")) - System.Convert.ToDouble(tmpQry.Kayit_Deger("Giden"));
                        // eMiktar is set only when an entry is created, so it keeps this starting
                        // value while the later passes change Miktar alone.
                        tDepo.eMiktar = tDepo.Miktar;
                        tmpDepoList.Add(tDepo);
                        isOk = tmpQry.Kayit_Sonraki();
                    }
                    tmpQry.Kapat();

                    // First pass: for each stock, reason code and document kind, the sum of
                    // BazMiktar times Gc, so the sign of Gc decides whether a group raises or
                    // lowers the amount. The LEFT JOIN to TblSebep keeps lines that have no reason
                    // row. IsSat and BelgeCins are in the grouping so the filter below can judge
                    // each group.
                    tmpQryOut.Sorgu_Ac(
                        "SELECT D.StokKod,D.SebepKod,D.BelgeCins,S.IsSat,SUM(D.BazMiktar * D.Gc) AS GIDEN" +
                        " FROM OutBelgeDetay D " +
                        "   LEFT JOIN TblSebep S ON (S.SirketKod=D.SirketKod AND S.SebepKod=D.SebepKod) " +
                        "   LEFT JOIN OutBelge BL ON (BL.Id = D.BelgeId)" +
                        " WHERE D.SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                        "   AND D.SubeKod = " + pBaglanti.SubeKod.ToString() +
                        "   AND BL.IsIptal = 0" +
                        " GROUP BY D.StokKod,S.IsSat,D.SebepKod,D.BelgeCins "
                    );
                    int ptmpX;
                    isOk = tmpQryOut.Kayit_Sonraki();
                    while (isOk)
                    {
                        bool tmpEkle = false;
                        // A group with a reason code is applied only when that reason's IsSat is
                        // true. A group without a reason code is applied unless its BelgeCins is
                        // "I".
                        if (tmpQryOut.Kayit_Deger("SebepKod").ToString() != "")
                        {

                            if (System.Convert.ToBoolean(tmpQryOut.Kayit_Deger("IsSat")))
                            {
                                tmpEkle = true;
                            }
                        }
                        else if (tmpQryOut.Kayit_Deger("BelgeCins").ToString() != "I")
                        {
                            tmpEkle = true;
                        }

                        if (tmpEkle)
                        {
                            bool tmpBul = false;
                            for (ptmpX = 0; ptmpX < tmpDepoList.Count; ptmpX++)
                            {
                                if (((TDepo)tmpDepoList[ptmpX]).StokKod == tmpQryOut.Kayit_Deger("StokKod").ToString())
                                {
                                    tDepo = (TDepo)tmpDepoList[ptmpX];
                                    try
                                    {
                                        // tmpBul is set before the conversion, so a GIDEN that
                                        // fails to convert leaves the existing entry untouched and
                                        // does not add a duplicate below.
                                        tmpBul = true;
                                        tDepo.Miktar = tDepo.Miktar + System.Convert.ToDouble(tmpQryOut.Kayit_Deger("GIDEN"));
                                        break;
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                }
                            }
                            // A stock that appears only in documents gets its own entry starting
                            // at the group's sum; for example, a group sum of -3 creates an entry
                            // of -3.
                            if (!tmpBul)
                            {
                                tDepo = new TDepo(pBaglanti);
                                tDepo.StokKod = tmpQryOut.Kayit_Deger("StokKod").ToString();
                                tDepo.Miktar = System.Convert.ToDouble(tmpQryOut.Kayit_Deger("GIDEN"));
                                tDepo.eMiktar = tDepo.Miktar;
                                tmpDepoList.Add(tDepo);
                            }
                        }
                        isOk = tmpQryOut.Kayit_Sonraki();
                    }

                    tmpQryOut.Kapat();

                    // Second pass, limited to BelgeTip 'B' documents whose BelgeCins is not 'I'.
                    // Groups whose reason has IsSat true add their plain BazMiktar sum, without
                    // the Gc factor, and create entries as needed.
                    tmpQryOut.Sorgu_Ac(
                        "SELECT D.StokKod,D.SebepKod,D.BelgeCins,S.IsSat,SUM(D.BazMiktar) AS GIDEN" +
                        " FROM OutBelgeDetay D " +
                        "   LEFT JOIN TblSebep S ON (S.SirketKod=D.SirketKod AND S.SebepKod=D.SebepKod) " +
                        "   LEFT JOIN OutBelge BL ON (BL.Id = D.BelgeId)" +
                        " WHERE D.SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                        "   AND D.SubeKod = " + pBaglanti.SubeKod.ToString() +
                        "   AND BL.IsIptal = 0" +
                        "   AND BL.BelgeTip = 'B'" +
                        "   AND BL.BelgeCins <> 'I'" +
                        " GROUP BY D.StokKod,S.IsSat,D.SebepKod,D.BelgeCins "
                    );
                    int X;
                    isOk = tmpQryOut.Kayit_Sonraki();
                    while (isOk)
                    {
                        bool tmpEkle = false;
                        if (tmpQryOut.Kayit_Deger("SebepKod").ToString() != "" &&
                            System.Convert.ToBoolean(tmpQryOut.Kayit_Deger("IsSat")))
                        {
                            tmpEkle = true;
                        }

                        if (tmpEkle)
                        {
                            bool tmpBul = false;
                            for (X = 0; X < tmpDepoList.Count; X++)
                            {
                                if (((TDepo)tmpDepoList[X]).StokKod == tmpQryOut.Kayit_Deger("StokKod").ToString())
                                {
                                    tDepo = (TDepo)tmpDepoList[X];
                                    try
                                    {
                                        tmpBul = true;
                                        tDepo.Miktar = tDepo.Miktar + System.Convert.ToDouble(tmpQryOut.Kayit_Deger("GIDEN"));
                                        break;
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                }
                            }
                            if (!tmpBul)
                            {
                                tDepo = new TDepo(pBaglanti);
                                tDepo.StokKod = tmpQryOut.Kayit_Deger("StokKod").ToString();
                                tDepo.Miktar = System.Convert.ToDouble(tmpQryOut.Kayit_Deger("GIDEN"));
                                tDepo.eMiktar = tDepo.Miktar;
                                tmpDepoList.Add(tDepo);
                            }
                        }
                        isOk = tmpQryOut.Kayit_Sonraki();
                    }

                    // Third pass over all BelgeTip 'B' documents: groups whose reason has IsSat
                    // false subtract their BazMiktar sum.
                    tmpQryOut.Sorgu_Ac(
                        "SELECT D.StokKod,D.SebepKod,D.BelgeCins,S.IsSat,SUM(D.BazMiktar) AS GIDEN" +
                        " FROM OutBelgeDetay D " +
                        "   LEFT JOIN TblSebep S ON (S.SirketKod=D.SirketKod AND S.SebepKod=D.SebepKod) " +
                        "   LEFT JOIN OutBelge BL ON (BL.Id = D.BelgeId)" +
                        " WHERE D.SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                        "   AND D.SubeKod = " + pBaglanti.SubeKod.ToString() +
                        "   AND BL.IsIptal = 0" +
                        "   AND BL.BelgeTip = 'B'" +
                        " GROUP BY D.StokKod,S.IsSat,D.SebepKod,D.BelgeCins "
                    );
                    int i;
                    isOk = tmpQryOut.Kayit_Sonraki();
                    while (isOk)
                    {
                        bool tmpEkle = false;
                        if (tmpQryOut.Kayit_Deger("SebepKod").ToString() != "" &&
                            !System.Convert.ToBoolean(tmpQryOut.Kayit_Deger("IsSat")))
                        {
                            tmpEkle = true;
                        }

                        if (tmpEkle)
                        {
                            // Unlike the earlier passes, a stock code missing from the list is
                            // skipped here rather than added. For example, an entry at 35 after
                            // the first two passes and a group sum of 2 ends at 33.
                            for (i = 0; i < tmpDepoList.Count; i++)
                            {
                                if (((TDepo)tmpDepoList[i]).StokKod == tmpQryOut.Kayit_Deger("StokKod").ToString())
                                {
                                    tDepo = (TDepo)tmpDepoList[i];
                                    try
                                    {
                                        tDepo.Miktar = tDepo.Miktar - System.Convert.ToDouble(tmpQryOut.Kayit_Deger("GIDEN"));
                                        break;
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        isOk = tmpQryOut.Kayit_Sonraki();
                    }
                    tmpQryOut.Kapat();
                    tmpQryOut.Dispose();
                    tmpQryOut = null;
                    if (tmpQry != null) { tmpQry.Dispose(); }
                    tmpQry = null;
                }
                catch (System.Exception ex)
                {
                    // The list comes back as built up to the failure, so after the error dialog
                    // the caller may receive partial amounts.
                    if (tmpQryOut != null) { tmpQryOut.Dispose(); }
                    tmpQryOut = null;
                    if (tmpQry != null) { tmpQry.Dispose(); }
                    tmpQry = null;
                    Goster_HataMsg(ex.Message, "Al_DepoListe()", pBaglanti);
                }
            }
            return tmpDepoList;
        }
        /// <summary>
        /// Returns the raw vehicle stock from TblAracDepo as AracMiktar minus Giden per row. It
        /// applies none of the document adjustments of Al_DepoListe and ignores the
        /// _PRM_ARACDEPOSUZ flag. Rows are not merged, so a stock code stored twice appears twice.
        /// Errors are shown, and the rows read so far are returned.
        /// </summary>
        public static ArrayList Al_AracYukListe(TBaglanti pBaglanti)
        {
            ArrayList tmpDepoList = new ArrayList();
            try
            {
                TDepo tDepo;
                TSorgu tmpQry = new TSorgu(pBaglanti);

                tmpQry.Sorgu_Ac("SELECT * FROM TblAracDepo " +
                                " WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                                "   AND SubeKod = " + pBaglanti.SubeKod.ToString()
                );
                bool isOk = tmpQry.Kayit_Sonraki();
                while (isOk)
                {
                    tDepo = new TDepo(pBaglanti);
                    tDepo.StokKod = tmpQry.Kayit_Deger("StokKod").ToString();
                    tDepo.Miktar = System.Convert.ToDouble(tmpQry.Kayit_Deger("AracMiktar")) - System.Convert.ToDouble(tmpQry.Kayit_Deger("Giden"));
                    tDepo.eMiktar = tDepo.Miktar;
                    tmpDepoList.Add(tDepo);
                    isOk = tmpQry.Kayit_Sonraki();
                }
                tmpQry.Kapat();
                tmpQry.Dispose();
                tmpQry = null;
            }
            catch (System.Exception ex)
            {
                Goster_HataMsg(ex.Message, "Al_ADepoListe()", pBaglanti);
            }
            return tmpDepoList;
        }
        /// <summary>
        /// Same shape as Al_AracYukListe, but it reads OutAracYuk and takes AracMiktar as it is,
        /// with nothing subtracted.
        /// </summary>
        public static ArrayList sAl_AracYukListe(TBaglanti pBaglanti)
        {
            ArrayList tmpDepoList = new ArrayList();
            try
            {
                TDepo tDepo;
                TSorgu tmpQry = new TSorgu(pBaglanti);

                tmpQry.Sorgu_Ac("SELECT * FROM OutAracYuk " +
                                " WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                                "   AND SubeKod = " + pBaglanti.SubeKod.ToString()
                );
                bool isOk = tmpQry.Kayit_Sonraki();
                while (isOk)
                {
                    tDepo = new TDepo(pBaglanti);
                    tDepo.StokKod = tmpQry.Kayit_Deger("StokKod").ToString();
                    tDepo.Miktar = System.Convert.ToDouble(tmpQry.Kayit_Deger("AracMiktar"));
                    tDepo.eMiktar = tDepo.Miktar;
                    tmpDepoList.Add(tDepo);
                    isOk = tmpQry.Kayit_Sonraki();
                }
                tmpQry.Kapat();
                tmpQry.Dispose();
                tmpQry = null;
            }
            catch (System.Exception ex)
            {
                Goster_HataMsg(ex.Message, "Al_AracDepoListe()", pBaglanti);
            }
            return tmpDepoList;
        }
        /// <summary>
        /// Returns the next MakbuzNo as text: the largest MakbuzNo of the company's OutTahsilat
        /// rows, read as an integer, plus one. With no rows, or a value that fails to convert, the
        /// count starts from 0 and the result is "1"; a maximum of 41 gives "42". The branch is not
        /// filtered. Only the conversion is guarded, so errors from opening the query reach the
        /// caller.
        /// </summary>
        public static string Al_MaxMakNo(TBaglanti pBaglanti)
        {
            int tmpVal = 0;
            TSorgu tmpQry = new TSorgu(pBaglanti);
            tmpQry.Sorgu_Ac("SELECT MAX(CAST(MakbuzNo AS integer)) AS LN FROM OutTahsilat WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'");
            if (tmpQry.Kayit_Sonraki())
                try
                {
                    tmpVal = System.Convert.ToInt32(tmpQry.Kayit_Deger("LN").ToString().Trim());
                }
                catch { }
            tmpVal++;
            tmpQry.Kapat();
            tmpQry.Dispose();
            tmpQry = null;
            return tmpVal.ToString();
        }


        /// <summary>
        /// Replaces each occurrence of the first character of oldChar in pVal with the whole
        /// newChar string; later characters of oldChar are ignored. For example, ("a-b-c", "-",
        /// "--") gives "a--b--c". An empty oldChar throws IndexOutOfRangeException as soon as pVal
        /// has a character.
        /// </summary>
        public static string ReplaceAllStr(string pVal, string oldChar, string newChar)
        {
            string tmpRet = "";
            for (int i = 0; i < pVal.Length; i++)
            {
                if (pVal[i] == oldChar[0])
                {
                    tmpRet += newChar;
                }
                else
                {
                    tmpRet += pVal[i];
                }
            }
            return tmpRet;
        }
        /// <summary>
        /// Shows pMsg in a dialog with a single "Tamam" button, whose handler does nothing beyond
        /// letting the dialog close. The work is posted with RunOnUiThread, so callers on
        /// background threads can use it, and when called off the UI thread it returns before the
        /// dialog appears. Exceptions while building or showing the dialog are swallowed.
        /// </summary>
        public static void Goster_HataMsg(string pMsg, string pModul, TBaglanti pBaglanti)
        {

            pBaglanti.activity.RunOnUiThread(() =>
            {
                try
                {
                    Android.App.AlertDialog.Builder tmpDialog = new Android.App.AlertDialog.Builder(pBaglanti.activity);
                    tmpDialog.SetMessage(pMsg)
                        .SetPositiveButton("Tamam", delegate { return; })
                        .Show();
                }
                catch { }
            });
        }
        /// <summary>
        /// Same dialog as Goster_HataMsg, but it takes the activity directly. IsAracDepoMiktarVar
        /// and IsAlakasyonDepoMiktarVar use it for their shortfall warnings.
        /// </summary>
        public static void Goster_UyarMsg(string pMsg, Android.App.Activity pActivity)
        {
            pActivity.RunOnUiThread(() =>
            {
                try
                {
                    Android.App.AlertDialog.Builder tmpDialog = new Android.App.AlertDialog.Builder(pActivity);
                    tmpDialog.SetMessage(pMsg)
                        .SetPositiveButton("Tamam", delegate { return; })
                        .Show();
                }
                catch { }
            });
        }
        /// <summary>
        /// Shows the same single-button dialog on the UI thread as Goster_UyarMsg, with the same
        /// swallowed exceptions.
        /// </summary>
        public static void Goster_Msg(string pMsg, Android.App.Activity pActivity)
        {

            pActivity.RunOnUiThread(() =>
            {
                try
                {
                    Android.App.AlertDialog.Builder tmpDialog = new Android.App.AlertDialog.Builder(pActivity);
                    tmpDialog.SetMessage(pMsg)
                        .SetPositiveButton("Tamam", delegate { return; })
                        .Show();
                }
                catch { }
            });
        }

        public static void Goster_SorMsg(string pMsg)
        {
        }

        /// <summary>
        /// Returns an array of pCount strings, each a single space; SagaDayali overwrites this
        /// padding.
        /// </summary>
        private static string[] Doldur_Str(int pCount)
        {
            string[] tmpVal = new string[pCount];
            for (int x = 0; x < pCount; x++)
            {
                if (x == 0)
                {
                    tmpVal[x] = " ";
                }
                else
                {
                    tmpVal[x] = " ";
                }
            }
            return tmpVal;
        }
        /// <summary>
        /// Right-aligns pStr in a field of pGenislik characters padded with spaces, copying from
        /// the end of both. Slot 0 is never written because the loop stops at i &gt; 0, so at most
        /// pGenislik - 1 characters of pStr appear and longer text keeps only its rightmost part.
        /// For example, ("42", 5) gives "   42" and ("abcdef", 3) gives " ef". A width of 0 returns
        /// an empty string.
        /// </summary>
        public static string SagaDayali(string pStr, int pGenislik)
        {
            int i = 0;
            int j = 0;
            string tmpStr = "";
            string[] tmpChr = Doldur_Str(pGenislik);
            j = pStr.Length - 1;
            i = pGenislik - 1;
            while (i > 0)
            {
                if (j < 0) { break; }
                tmpChr[i] = pStr[j].ToString();
                j--;
                i--;
            }
            for (i = 0; i < tmpChr.Length; i++)
            {
                tmpStr += tmpChr[i];
            }
            return tmpStr;
        }

        /// <summary>
        /// Returns the selling rate DvzSatis for pDoviz from TblDovizKur, or 1 when TblDoviz marks
        /// the currency IsVarsayilan. It also returns 1 when no rate row exists. Reading errors are
        /// shown through Goster_HataMsg, and the rate stays 1 if the failure comes before it is
        /// assigned.
        /// </summary>
        public static double Al_DovizKur(TBaglanti pBaglanti, string pDoviz)
        {
            double tmpKur = 1;
            try
            {
                TSorgu tmpQry = new TSorgu(pBaglanti);
                tmpQry.Sorgu_Ac("SELECT D.DvzSatis,DZ.IsVarsayilan FROM TblDovizKur D " +
                                " LEFT JOIN TblDoviz DZ ON (DZ.Doviz = D.Doviz) " +
                                " WHERE D.Doviz = '" + SqlDeger(pDoviz) + "'"
                );

                bool isOk = tmpQry.Kayit_Sonraki();
                if (isOk)
                {
                    // The currency marked IsVarsayilan rates 1 whatever DvzSatis holds for it.
                    if (System.Convert.ToBoolean(tmpQry.Kayit_Deger("IsVarsayilan")))
                    {
                        tmpKur = 1;
                    }
                    else
                    {
                        tmpKur = System.Convert.ToDouble(tmpQry.Kayit_Deger("DvzSatis"));
                    }
                }
                tmpQry.Kapat();
                tmpQry.Dispose();
                tmpQry = null;
            }
            catch (System.Exception ex)
            {
                Goster_HataMsg(ex.Message, "Al_DovizKur", pBaglanti);
            }
            return tmpKur;
        }
        /// <summary>
        /// Searches the cached memOzelKod list in order and returns the Kod of the first entry
        /// whose Tanim equals pTanim, or an empty string when none matches.
        /// </summary>
        public static string Bul_OzelKod(TBaglanti pBaglanti, string pTanim)
        {
            string tmpKod = "";
            for (int i = 0; i < pBaglanti.memOzelKod.Count; i++)
            {
                if (((TBelgeOzelKod)pBaglanti.memOzelKod[i]).Tanim == pTanim)
                {
                    tmpKod = ((TBelgeOzelKod)pBaglanti.memOzelKod[i]).Kod;
                    break;
                }
            }
            return tmpKod;
        }
        /// <summary>
        /// Reverse of Bul_OzelKod: the first entry whose Kod equals pKod gives its Tanim, or else
        /// an empty string.
        /// </summary>
        public static string Bul_OzelKodAcklm(TBaglanti pBaglanti, string pKod)
        {
            string tmpAcklm = "";
            for (int i = 0; i < pBaglanti.memOzelKod.Count; i++)
            {
                if (((TBelgeOzelKod)pBaglanti.memOzelKod[i]).Kod == pKod)
                {
                    tmpAcklm = ((TBelgeOzelKod)pBaglanti.memOzelKod[i]).Tanim;
                    break;
                }
            }
            return tmpAcklm;
        }
        public static bool Doldur_OzelKod(TBaglanti pBaglanti, int pSira)
        {
            bool TMPOK = false;
            return TMPOK;
        }
        public static bool Doldur_StokBirim(TBaglanti pBaglanti, TStok tmpStok)
        {
            bool TMPOK = false;
            return TMPOK;
        }
        public static bool Doldur_StokBirim(TBaglanti pBaglanti, string pStokKod)
        {
            bool TMPOK = false;
            return TMPOK;
        }


        public static void Doldur_DovizListe(TBaglanti pBaglanti)
        {
        }

        public static void Doldur_SebepListe(TBaglanti pBaglanti, string pTip)
        {
            try
            {
                ArrayList odList = new ArrayList();
                TSebep insSbp = null;
                TSorgu MyQry = new TSorgu(pBaglanti);
                // Reads the reason codes of type pTip for the company, taking rows stored for the
                // current branch and rows with SubeKod -1 alike.
                MyQry.Sorgu_Ac("SELECT SebepKod,SebepAcklm FROM TblSebep " +
                               " WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                               "   AND (SubeKod = " + pBaglanti.SubeKod.ToString() + " OR SubeKod=-1)" +
                               "   AND SebepTip = '" + SqlDeger(pTip) + "'"
                );
                bool isOk = MyQry.Kayit_Sonraki();
                while (isOk)
                {
                    insSbp = new TSebep();
                    insSbp.SebepKod = MyQry.Kayit_Deger("SebepKod").ToString();
                    insSbp.SebepAd = MyQry.Kayit_Deger("SebepAcklm").ToString();
                    odList.Add(insSbp);
                    isOk = MyQry.Kayit_Sonraki();
                }
                MyQry.Kapat();
                MyQry.Dispose();
                MyQry = null;
            }
            catch (System.Exception ex)
            {
                Goster_HataMsg(ex.Message, "Doldur_SebepListe", pBaglanti);
            }
            // A full garbage collection is forced after each run, whether or not the query failed.
            System.GC.Collect();
        }
        /// <summary>
        /// Returns the CariKod of the first TblCari row with this barcode, for the company and the
        /// current or -1 branch. Every exception is swallowed, so an empty string means either no
        /// match or a failed query.
        /// </summary>
        public static string Bul_BarkodCari(TBaglanti pBaglanti, string pBarkod)
        {
            string tmpVal = "";
            try
            {
                TSorgu tmpQry = new TSorgu(pBaglanti);
                tmpQry.Sorgu_Ac("SELECT CariKod FROM TblCari " +
                               " WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                               "   AND (SubeKod=-1 OR SubeKod = " + pBaglanti.SubeKod.ToString() + ")" +
                               "   AND BarkodNo = '" + SqlDeger(pBarkod) + "'"

                );
                if (tmpQry.Kayit_Sonraki())
                {
                    tmpVal = tmpQry.Kayit_Deger("CariKod").ToString();
                }
                tmpQry.Kapat();
                tmpQry.Dispose();
                tmpQry = null;
            }
            catch (System.Exception) { }
            return tmpVal;
        }
        /// <summary>
        /// Returns the Tanim of local depot pDepoKod, or an empty string when no row matches;
        /// Convert.ToString also turns a null value into an empty string. Nothing is caught here,
        /// so query errors reach the caller.
        /// </summary>
        public static string Al_DepoAd(TBaglanti pBaglanti, string pDepoKod)
        {
            string tmpVal = "";
            TSorgu tmpQry = new TSorgu(pBaglanti);
            tmpQry.Sorgu_Ac("SELECT DepoKod,Tanim FROM TblLokalDepo " +
                            " WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                            "   AND (SubeKod = " + pBaglanti.SubeKod.ToString() + " OR SubeKod=-1)" +
                            "   AND DepoKod = '" + SqlDeger(pDepoKod) + "'"
            );
            if (tmpQry.Kayit_Sonraki())
            {
                tmpVal = System.Convert.ToString(tmpQry.Kayit_Deger("Tanim"));
            }
            tmpQry.Kapat();
            tmpQry.Dispose();
            tmpQry = null;

            return tmpVal;
        }

        public static void Doldur_LokalDepoListe(TBaglanti pBaglanti, string pTip)
        {
            try
            {
                ArrayList odList = new ArrayList();
                TLokalDepo insSbp = null;
                TSorgu MyQry = new TSorgu(pBaglanti);
                // Reads every local depot of the company for the current or -1 branch into
                // TLokalDepo items. A failure is reported under the label "Doldur_DepoListe".
                MyQry.Sorgu_Ac("SELECT DepoKod,Tanim FROM TblLokalDepo " +
                               " WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                               "   AND (SubeKod = " + pBaglanti.SubeKod.ToString() + " OR SubeKod=-1) "
                );
                bool isOk = MyQry.Kayit_Sonraki();
                while (isOk)
                {
                    insSbp = new TLokalDepo();
                    insSbp.DepoKod = MyQry.Kayit_Deger("DepoKod").ToString();
                    insSbp.DepoAd = MyQry.Kayit_Deger("Tanim").ToString();
                    odList.Add(insSbp);
                    isOk = MyQry.Kayit_Sonraki();
                }
                MyQry.Kapat();
                MyQry.Dispose();
                MyQry = null;
            }
            catch (System.Exception ex)
            {
                Goster_HataMsg(ex.Message, "Doldur_DepoListe", pBaglanti);
            }
            System.GC.Collect();
        }
        public static void Doldur_AmbalajListe(TBaglanti pBaglanti, string pTip)
        {
            // tmpTag marks the last step reached and is passed to Goster_HataMsg with the module
            // label. An error while opening the query leaves "1", and one while fetching the first
            // row leaves "2". An error while reading the first row's fields leaves "3", on any
            // later row "4", and while closing "5".
            string tmpTag = "1";
            try
            {
                ArrayList odList = new ArrayList();
                TLokalDepo insSbp = null;
                TSorgu MyQry = new TSorgu(pBaglanti);
                // Lists the company's TblStok items with Tip 'A' for the current or -1 branch,
                // storing the stock code and name in TLokalDepo's DepoKod and DepoAd fields.
                MyQry.Sorgu_Ac("SELECT StokKod, StokIsim FROM TblStok " +
                               " WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                               "   AND (SubeKod = " + pBaglanti.SubeKod.ToString() + " OR SubeKod=-1)" +
                               "   AND Tip = 'A' "
                );
                tmpTag = "2";
                bool isOk = MyQry.Kayit_Sonraki();
                tmpTag = "3";
                while (isOk)
                {
                    insSbp = new TLokalDepo();
                    insSbp.DepoKod = MyQry.Kayit_Deger("StokKod").ToString();
                    insSbp.DepoAd = MyQry.Kayit_Deger("StokIsim").ToString();
                    tmpTag = "4";
                    odList.Add(insSbp);
                    isOk = MyQry.Kayit_Sonraki();
                }
                tmpTag = "5";
                MyQry.Kapat();
                MyQry.Dispose();
                MyQry = null;
                tmpTag = "6";
                tmpTag = "7";
            }
            catch (System.Exception ex)
            {
                Goster_HataMsg(ex.Message, tmpTag + ":Doldur_AmabalajListe", pBaglanti);
            }
            System.GC.Collect();
        }

        public static void Doldur_LokalDepoListe_2(TBaglanti pBaglanti, string pTip)
        {
            try
            {
                ArrayList odList = new ArrayList();
                TLokalDepo insSbp = null;
                TSorgu MyQry = new TSorgu(pBaglanti);
                // Like Doldur_LokalDepoListe, but keeps only the depots whose OKod1S equals pTip.
                MyQry.Sorgu_Ac("SELECT DepoKod,Tanim FROM TblLokalDepo " +
                               " WHERE SirketKod = '" + SqlDeger(pBaglanti.SirketKod) + "'" +
                               "   AND (SubeKod = " + pBaglanti.SubeKod.ToString() + " OR SubeKod=-1)" +
                               "   AND OKod1S = '" + SqlDeger(pTip) + "'"
                );
                bool isOk = MyQry.Kayit_Sonraki();
                while (isOk)
                {
                    insSbp = new TLokalDepo();
                    insSbp.DepoKod = MyQry.Kayit_Deger("DepoKod").ToString();
                    insSbp.DepoAd = MyQry.Kayit_Deger("Tanim").ToString();
                    odList.Add(insSbp);
                    isOk = MyQry.Kayit_Sonraki();
                }
                MyQry.Kapat();
                MyQry.Dispose();
                MyQry = null;
            }
            catch (System.Exception ex)
            {
                Goster_HataMsg(ex.Message, "Doldur_DepoListe", pBaglanti);
            }
            System.GC.Collect();
        }
        /// <summary>
        /// Returns true when any OutAracKm row has a BasKm above 0; the table is not filtered by
        /// company or branch. On an error, the dialog is shown and false is returned.
        /// </summary>
        public static bool IsAracBasKmGirilmis(TBaglanti pBaglanti)
        {
            bool tmpRet = false;
            try
            {
                TSorgu tmpQry = new TSorgu(pBaglanti);
                tmpQry.Sorgu_Ac("SELECT BasKm FROM OutAracKm WHERE (BasKM > 0) ");
                if (tmpQry.Kayit_Sonraki())
                {
                    tmpRet = true;
                }
                tmpQry.Kapat();
                tmpQry.Dispose();
                tmpQry = null;
            }
            catch (System.Exception ex)
            {
                Goster_HataMsg(ex.Message, "IsAracBasKMGirilmis", pBaglanti);
            }
            return tmpRet;

        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each quote, so a'b becomes
        /// 'a''b' once wrapped; null becomes an empty string. Numeric values such as SubeKod are
        /// concatenated without passing through it.
        /// </summary>
        private static string SqlDeger(string pVal)
        {
            if (pVal == null)
            {
                return "";
            }
            return pVal.Replace("'", "''");
        }
    }
}
