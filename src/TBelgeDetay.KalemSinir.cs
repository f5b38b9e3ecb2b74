/*
 * Works out which stored discount condition applies to one order line and returns its Id and Oran,
 * falling back to Id -999 with zero rates when nothing applies. Al_KalemSinir reads candidate
 * IskId values from TblKosulDetayEk through TSorgu. It keeps only the IskIds whose matched row
 * kinds ('C', 'S', 'B') equal the kinds the caller asked for. It then resolves each candidate
 * against the lists held on baglanti: memKosulDetay, memKosulDetayGl and memOzelGrp. Simple rules
 * give their Oran at once. Advanced rules call Al_KosulToplam to total the lines of the owning
 * Belge and test range and sub-condition thresholds. Al_SqlMetin escapes every string that is
 * spliced into the SQL text.
 */
using System;
using System.Collections;
using Mono.Data.Sqlite;

namespace MelmeFen
{
    public partial class TBelgeDetay
    {
        /// <summary>
        /// Returns "" for null and otherwise doubles every single quote, so that the value can sit
        /// inside a '...' SQL literal; for example a'b becomes a''b.
        /// </summary>
        private static string Al_SqlMetin(string pDeger)
        {
            if (pDeger == null) return "";
            return pDeger.Replace("'", "''");
        }

        /// <summary>
        /// Totals the lines of the owning document that match one criterion. pStokTip chooses how a
        /// line is matched, pDegerTip chooses what is added, and pBirim chooses the unit in which
        /// Miktar is counted. The result is 0 when the document has no lines or no line matches.
        /// </summary>
        private double Al_KosulToplam(string pStokAlan, string pDeger, int pBirim, int pDegerTip, int pStokTip)
        {
            double functionReturnValue = 0;
            double dMiktar = 0;
            double dBirimMiktar = 0;
            TBelgeClassUtil bcu;
            System.Collections.ArrayList bgrKods;

            // Holds the StokKod values already counted, and is used only when pDegerTip is 2, so
            // that each product code adds 1 at most once.
            bgrKods = new ArrayList();

            // bcu is used only to read a product field by name through Al_StokClassValue.
            bcu = new TBelgeClassUtil(baglanti);

            // Walks every line of Belge, not only the current one; a line with any BdlIsk other
            // than 0 is left out of every total.
            for (int i = 0; i <= Belge.BelgeKalem.Count-1; i++)
            {
                // Pesin satis ve indirimi dahil degil
                if (((TBelgeDetay)Belge.BelgeKalem[i]).BdlIsk == 0)
                {
                    // ucret starts false for each line and becomes true once the line meets the
                    // pStokTip/pStokAlan criterion; only then does the line add to dMiktar.
                    bool ucret = false;
                    // A pStokTip of -1 matches by the field named in pStokAlan, and the name
                    // "OzelGrup" switches to a lookup in the custom group list.
                    if (pStokTip == -1)
                    {
                        if (pStokAlan == "OzelGrup")
                        {
                            // Looks only at memOzelGrp entries whose Kod equals pDeger. Tip 0
                            // compares DKod with the line's StokKod, and Tip 1 to 10 compare DKod
                            // with the product's Grup1Kod to Grup10Kod. One hit is enough; only a
                            // Tip 0 hit stops the scan, and later entries can never clear ucret.
                            for (int k = 0; k <= baglanti.memOzelGrp.Count-1; k++)
                            {
                                if (((TOzelGrp)baglanti.memOzelGrp[k]).Kod == pDeger)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 0)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).StokKod)
                                        {
                                            ucret = true;
                                            break;
                                        }
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 1)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup1Kod)
                                            ucret = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 2)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup2Kod)
                                            ucret = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 3)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup3Kod)
                                            ucret = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 4)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup4Kod)
                                            ucret = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 5)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup5Kod)
                                            ucret = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 6)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup6Kod)
                                            ucret = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 7)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup7Kod)
                                            ucret = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 8)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup8Kod)
                                            ucret = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 9)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup9Kod)
                                            ucret = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 10)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup10Kod)
                                            ucret = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any other field name is resolved on the line's Stok by
                            // Al_StokClassValue, and its Deger is compared as a string with
                            // pDeger.
                            TBelgeClassValue sv = bcu.Al_StokClassValue(pStokAlan, ((TBelgeDetay)Belge.BelgeKalem[i]).Stok);
                            if (Convert.ToString(sv.Deger) == pDeger) ucret = true;
                            sv = null;
                        }
                    }
                    else if (pStokTip == 0)
                    {
                        // A pStokTip of 0 needs the line's StokKod to equal pDeger exactly.
                        if (((TBelgeDetay)Belge.BelgeKalem[i]).StokKod == pDeger) ucret = true;
                    }
                    else if (pStokTip == 11)
                    {
                        // A pStokTip of 11 does the same custom group scan as the "OzelGrup" case,
                        // whatever pStokAlan holds.
                        for (int k = 0; k <= baglanti.memOzelGrp.Count-1; k++)
                        {
                            if (((TOzelGrp)baglanti.memOzelGrp[k]).Kod == pDeger)
                            {
                                if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 0)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).StokKod)
                                    {
                                        ucret = true;
                                        break;
                                    }
                                }
                                else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 1)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup1Kod)
                                        ucret = true;
                                }
                                else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 2)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup2Kod)
                                        ucret = true;
                                }
                                else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 3)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup3Kod)
                                        ucret = true;
                                }
                                else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 4)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup4Kod)
                                        ucret = true;
                                }
                                else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 5)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup5Kod)
                                        ucret = true;
                                }
                                else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 6)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup6Kod)
                                        ucret = true;
                                }
                                else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 7)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup7Kod)
                                        ucret = true;
                                }
                                else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 8)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup8Kod)
                                        ucret = true;
                                }
                                else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 9)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup9Kod)
                                        ucret = true;
                                }
                                else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 10)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup10Kod)
                                        ucret = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other pStokTip builds the field name from the number, for example 4
                        // gives "Grup4Kod", and compares that field's value with pDeger.
                        TBelgeClassValue sv = bcu.Al_StokClassValue("Grup" + pStokTip.ToString() + "Kod", ((TBelgeDetay)Belge.BelgeKalem[i]).Stok);
                        if (Convert.ToString(sv.Deger) == pDeger) ucret = true;
                    }

                    if (ucret)
                    {
                        // pDegerTip 0 adds Miktar converted according to pBirim, 1 adds
                        // Miktar*Fiyat, and 2 adds 1 per distinct StokKod; any other pDegerTip
                        // adds nothing.
                        if (pDegerTip == 0)
                        {
                            if (pBirim == 0)
                            {
                                // With pBirim 0, a line already in the stock's SatBirim adds its
                                // Miktar unchanged, and other lines go through the conversion
                                // below.
                                if (((TBelgeDetay)Belge.BelgeKalem[i]).Birim == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.SatBirim)
                                {
                                    dMiktar = dMiktar + ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar;
                                }
                                else
                                {
                                    // dBirimMiktar multiplies Miktar by PaydaN and divides by PayN
                                    // for whichever of Birim1 to Birim3 the line uses; a line in
                                    // Birim2 with Miktar 2, Payda2 12 and Pay2 1 gives 2*12/1 =
                                    // 24.
                                    dBirimMiktar = ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar;
                                    if (((TBelgeDetay)Belge.BelgeKalem[i]).Birim == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Birim1)
                                    {
                                        dBirimMiktar = ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda1 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay1;
                                    }
                                    else if (((TBelgeDetay)Belge.BelgeKalem[i]).Birim == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Birim2)
                                    {
                                        dBirimMiktar = ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda2 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay2;
                                    }
                                    else if (((TBelgeDetay)Belge.BelgeKalem[i]).Birim == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Birim3)
                                    {
                                        dBirimMiktar = ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda3 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay3;
                                    }

                                    // numd takes pBirim, which is 0 on this path, so the switch
                                    // sets nothing and cond stays "". A line whose Birim is ""
                                    // therefore adds Miktar unchanged. Any other line takes the
                                    // numd == 0 step: 24 with Pay1 1 and Payda1 1 adds 24.
                                    int numd = pBirim;
                                    string cond = "";
                                    switch (numd)
                                    {
                                        case 1:
                                            cond = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Birim1;
                                            break;
                                        case 2:
                                            cond = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Birim2;
                                            break;
                                        case 3:
                                            cond = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Birim3;
                                            break;
                                    }
                                    if (cond == ((TBelgeDetay)Belge.BelgeKalem[i]).Birim)
                                    {
                                        dMiktar = dMiktar + ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar;
                                    }
                                    else if (numd == 0)
                                    {
                                        dMiktar = dMiktar + (dBirimMiktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay1 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda1);
                                    }
                                    else if (numd == 1)
                                    {
                                        dMiktar = dMiktar + (dBirimMiktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay1 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda1);
                                    }
                                    else if (numd == 2)
                                    {
                                        dMiktar = dMiktar + (dBirimMiktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay2 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda2);
                                    }
                                    else if (numd == 3)
                                    {
                                        dMiktar = dMiktar + (dBirimMiktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay3 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda3);
                                    }
                                }
                            }
                            else if (pBirim == 1)
                            {
                                // With pBirim 1, Miktar is added as it stands, whatever unit the
                                // line uses.
                                dMiktar = dMiktar + ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar;
                            }
                            else
                            {
                                // p and pd start at 1, so a line in Birim1, or in a unit that is
                                // not listed, keeps its Miktar through the division below.
                                double p = 1;
                                double pd = 1;

                                if (((TBelgeDetay)Belge.BelgeKalem[i]).Birim == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Birim2)
                                {
                                    p = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay2;
                                    pd = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda2;
                                }
                                else if (((TBelgeDetay)Belge.BelgeKalem[i]).Birim == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Birim3)
                                {
                                    p = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay3;
                                    pd = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda3;
                                }
                                else if (((TBelgeDetay)Belge.BelgeKalem[i]).Birim == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Birim4)
                                {
                                    p = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay4;
                                    pd = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda4;
                                }

                                // Stok Birim 1'e cevir...
                                dBirimMiktar = ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar * pd / p;

                                // Convert.ToByte throws OverflowException when pBirim - 1 falls
                                // outside 0 to 255, for example when pBirim is negative, so such
                                // values end the whole call with an exception.
                                if (Convert.ToByte(pBirim - 1) < 1)
                                {
                                    dMiktar = dMiktar + ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar;
                                }
                                else
                                {
                                    // pBirim 3 (pBirim - 1 = 2) scales by Pay2/Payda2, and pBirim
                                    // 4 scales by Pay3/Payda3; pBirim 2 or 5 and above keep 1/1.
                                    // Example: Miktar 4 in Birim2 with Pay2 1 and Payda2 6 gives
                                    // dBirimMiktar 24, and pBirim 3 then adds 24*1/6 = 4.
                                    p = 1;
                                    pd = 1;
                                    if (Convert.ToByte(pBirim - 1) == 2)
                                    {
                                        p = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay2;
                                        pd = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda2;
                                    }
                                    else if (Convert.ToByte(pBirim - 1) == 3)
                                    {
                                        p = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay3;
                                        pd = ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda3;
                                    }

                                    dMiktar = dMiktar + (dBirimMiktar * p / pd);
                                }
                            }
                        }
                        else if (pDegerTip == 1)
                        {
                            // Adds the line's Miktar times Fiyat; no BdlIsk or Isk values are
                            // applied here.
                            dMiktar = dMiktar + (((TBelgeDetay)Belge.BelgeKalem[i]).Miktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Fiyat);
                        }
                        else if (pDegerTip == 2)
                        {
                            // An IndexOf of -1 means the code has not been counted yet; lines with
                            // codes A, B, A give a total of 2.
                            if (bgrKods.IndexOf(((TBelgeDetay)Belge.BelgeKalem[i]).StokKod) == -1)
                            {
                                dMiktar = dMiktar + 1;
                                bgrKods.Add(((TBelgeDetay)Belge.BelgeKalem[i]).StokKod);
                            }
                        }
                    }
                }
            }

            functionReturnValue = dMiktar;

            // The list is local and is dropped before the method returns, so counts never carry
            // over between calls.
            bgrKods.Clear();
            bgrKods = null;

            bcu = null;

            return functionReturnValue;
        }

        // Kosul degerleri...
        private TKalemIskonto Al_KalemSinir(string pKosulTipKod, string pCariAlan_S1, DateTime pCariAlan_T1, double pCariAlan_F1, string pStokAlan_S1, DateTime pStokAlan_T1, double pStokAlan_F1, string pBelgeAlan_S1, DateTime pBelgeAlan_T1, double pBelgeAlan_F1, DateTime pTarih, double pMiktar, string pKosulKod, string pCariAlanTip, string pStokAlanTip, string pBelgeAlanTip, bool pIsCari, bool pIsStok, bool pIsBelge, string pStokAlan, bool isSonda)
        {
            // Builds the line's discount result from boundary condition rows. The result starts as
            // Id -999 with every rate zero and every PIskTip empty, and below only Id and Oran are
            // ever set. A caller that gets Id -999 back knows that no condition produced a rate,
            // or that an advanced match had no rate row.
            TKalemIskonto TBeDetay;
            TBeDetay = default(TKalemIskonto);
            TBeDetay.Id = -999;
            TBeDetay.Oran = 0;
            TBeDetay.Tutar = 0;
            TBeDetay.KatOran_1 = 0;
            TBeDetay.KatOran_2 = 0;
            TBeDetay.KatOran_3 = 0;
            TBeDetay.KatOran_4 = 0;
            TBeDetay.KatOran_5 = 0;
            TBeDetay.PIskTip1 = "";
            TBeDetay.PIskTip2 = "";
            TBeDetay.PIskTip3 = "";
            TBeDetay.PIskTip4 = "";
            TBeDetay.PIskTip5 = "";
            TBeDetay.PIskTip6 = "";
            TBeDetay.PIskTip7 = "";
            TBeDetay.PIskTip8 = "";
            TBeDetay.PIskTip9 = "";
            TBeDetay.PIskTip10 = "";
            TBeDetay.PIskTip11 = "";
            TBeDetay.PIskTip12 = "";

            // P_C, P_S and P_B record which row kinds the caller requires; P_RC, P_RS and P_RB
            // record which kinds the current IskId's rows have matched. An IskId becomes a
            // candidate only when the two triples are equal.
            int P_C = 0;
            int P_S = 0;
            int P_B = 0;

            int P_RC = 0;
            int P_RS = 0;
            int P_RB = 0;

            // bId is the IskId of the group being read; it is -1 before the first accepted row.
            int bId = -1;

            System.Collections.ArrayList bIds;
            TSorgu Sorgu = null;
            try
            {
                Sorgu = new TSorgu(baglanti);

                string sSQL = "";

                // Limits the base query to rows with IsSinir = 1 for this company, branch,
                // KosulTipKod and KosulKod. Every string value passes through Al_SqlMetin, while
                // SubeKod is inserted by its ToString.
                string sAlanSorgu = "SELECT K.IskId,K.Tip,K.S_Deger " +
                    " FROM TblKosulDetayEk K " +
                    " WHERE K.SirketKod = '" + Al_SqlMetin(baglanti.SirketKod) + "'" +
                    "   AND K.SubeKod = " + baglanti.SubeKod.ToString() +
                    "   AND K.KosulTipKod = '" + Al_SqlMetin(pKosulTipKod) + "'" +
                    "   AND K.KosulKod = '" + Al_SqlMetin(pKosulKod) + "'" +
                    "   AND K.IsSinir = 1 " +
                    "";

                // The kinds are ORed: 'C' rows must equal pCariAlan_S1, 'B' rows must equal
                // pBelgeAlan_S1, and 'S' rows come back unfiltered and are tested in code below.
                // The parentheses only get content when at least one of pIsCari, pIsStok or
                // pIsBelge is true.
                string sWhere = " AND (";

                if (pIsCari)
                {
                    P_C = 1;

                    sWhere = sWhere + " (K.Tip = 'C' AND K.S_Deger = '" + Al_SqlMetin(pCariAlan_S1) + "')";

                }
                if (pIsStok)
                {
                    P_S = 1;
                    // " OR " goes in only when an earlier kind was written; with pIsCari and
                    // pIsBelge set, the clause becomes ( C test OR B test ).
                    if (pIsCari) sWhere = sWhere + " OR ";
                    sWhere = sWhere + " (K.Tip = 'S') ";

                }
                if (pIsBelge)
                {
                    P_B = 1;
                    if (pIsCari || pIsStok) sWhere = sWhere + " OR ";
                    sWhere = sWhere + " (K.Tip = 'B' AND K.S_Deger = '" + Al_SqlMetin(pBelgeAlan_S1) + "')";

                }

                sWhere = sWhere + ")";

                // The group-change check below treats each run of consecutive rows with the same
                // IskId as one group. Rows arrive by MerkezId descending, then IskId.
                sWhere = sWhere + " ORDER BY K.MerkezId DESC, K.IskId";

                Sorgu.Sorgu_Ac(sAlanSorgu + sWhere);

                bId = -1;
                int iId = -1;
                // pStk says whether the current row counts at all, and isPstk says whether it is
                // an 'S' row that matched this line's product.
                bool pStk = true;
                bool isPstk = false;

                bIds = new ArrayList();

                bool kayit = Sorgu.Kayit_Sonraki();
                while (kayit)
                {
                    isPstk = false;
                    pStk = true;

                    // Only 'S' rows are checked here, because 'C' and 'B' rows were already
                    // filtered by the SQL and keep pStk true.
                    if (Convert.ToString(Sorgu.Kayit_Deger("Tip")) == "S")
                    {
                        if (pIsStok)
                        {
                            pStk = false;

                            // For "OzelGrup", the row's S_Deger names a custom group. It matches
                            // when that group lists this line's StokKod (Tip 0) or one of its Stok
                            // GrupNKod values (Tip 1 to 10). On a match, pStokAlan_S1 is
                            // overwritten with the group Kod, and that value is later handed to
                            // Al_KosulToplam as pDeger for advanced totals.
                            if (pStokAlan == "OzelGrup")
                            {
                                for (int k = 0; k <= baglanti.memOzelGrp.Count-1; k++)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).Kod == Convert.ToString(Sorgu.Kayit_Deger("S_Deger")))
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 0)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == StokKod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                                break;
                                            }
                                        }
                                        else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 1)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == Stok.Grup1Kod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                            }
                                        }
                                        else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 2)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == Stok.Grup2Kod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                            }
                                        }
                                        else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 3)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == Stok.Grup3Kod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                            }
                                        }
                                        else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 4)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == Stok.Grup4Kod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                            }
                                        }
                                        else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 5)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == Stok.Grup5Kod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                            }
                                        }
                                        else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 6)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == Stok.Grup6Kod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                            }
                                        }
                                        else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 7)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == Stok.Grup7Kod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                            }
                                        }
                                        else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 8)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == Stok.Grup8Kod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                            }
                                        }
                                        else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 9)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == Stok.Grup9Kod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                            }
                                        }
                                        else if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 10)
                                        {
                                            if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == Stok.Grup10Kod)
                                            {
                                                pStokAlan_S1 = ((TOzelGrp)baglanti.memOzelGrp[k]).Kod;
                                                pStk = true;
                                            }
                                        }
                                    }
                                }

                                if (pStk) isPstk = true;
                            }
                            else
                            {
                                // Outside "OzelGrup", the caller's pStokAlan_S1 must equal the
                                // row's S_Deger exactly.
                                if (pStokAlan_S1 == Convert.ToString(Sorgu.Kayit_Deger("S_Deger"))) pStk = true;
                                if (pStk) isPstk = true;
                            }
                        }
                    }

                    // An 'S' row that does not match is skipped completely: it neither marks P_RS
                    // nor closes the current group.
                    if (pStk)
                    {
                        iId = Convert.ToInt32(Sorgu.Kayit_Deger("IskId"));
                        // A new IskId closes the previous group, which is accepted when its
                        // matched kinds equal the required ones, and then the marks are reset.
                        // Example with C and S required and rows (7,C),(7,S),(9,C): at 9, group 7
                        // holds 1,1,0 and is added; group 9 ends with 1,0,0 and is rejected.
                        if (bId != iId)
                        {
                            if (P_C == P_RC && P_S == P_RS && P_B == P_RB)
                            {
                                bIds.Add(bId.ToString());
                            }

                            P_RC = 0;
                            P_RS = 0;
                            P_RB = 0;

                            if (isPstk) P_RS = 1;
                        }

                        // Each counted row marks its own kind for the current group, so duplicate
                        // rows of one kind simply set the same mark again.
                        if (Sorgu.Kayit_Deger("Tip").ToString() == "C")
                        {
                            P_RC = 1;
                        }
                        else if (Sorgu.Kayit_Deger("Tip").ToString() == "S")
                        {
                            P_RS = 1;
                        }
                        else if (Sorgu.Kayit_Deger("Tip").ToString() == "B")
                        {
                            P_RB = 1;
                        }

                        bId = iId;
                    }

                    kayit = Sorgu.Kayit_Sonraki();
                }
                // Closes the last group after the loop; the IndexOf guard stops an id that is
                // already listed from being added twice.
                if (bIds.IndexOf(bId.ToString()) == -1)
                {
                    if (P_C == P_RC && P_S == P_RS && P_B == P_RB)
                    {
                        bIds.Add(bId.ToString());
                    }
                }

                // The query is closed and disposed before the in-memory lists are searched, so
                // nothing below touches the database.
                Sorgu.Kapat();
                Sorgu.Dispose();
                Sorgu = null;

                bool foundkosul = false;
                // Candidates are tried in the order they were collected. The first one that
                // produces a result wins, and foundkosul then breaks out of every enclosing loop.
                for (int i = 0; i <= bIds.Count-1; i++)
                {
                    for (int k = 0; k <= baglanti.memKosulDetay.Count-1; k++)
                    {
                        // Only memKosulDetay entries whose Id equals the candidate IskId are
                        // considered.
                        if (((TKosulDetay)baglanti.memKosulDetay[k]).Id == Convert.ToInt32(bIds[i]))
                        {
                            // Gelismis Kosullar...
                            if (((TKosulDetay)baglanti.memKosulDetay[k]).IsGelismis)
                            {
                                // Advanced rules are evaluated only when isSonda is true;
                                // otherwise nothing is set and the search moves on to the next
                                // entry or candidate.
                                if (isSonda)
                                {
                                    // dMiktar2 comes from the first Tip 0 row of this IskId, using
                                    // its Birim and KVTip with pStokTip -1. It totals the lines
                                    // matched by pStokAlan against pStokAlan_S1, which may be the
                                    // custom group Kod set above. Every range reuses this total,
                                    // and it stays 0 when the rule has no Tip 0 row.
                                    double dMiktar2 = 0;
                                    // Kosul aralik
                                    for (int ka = 0; ka <= baglanti.memKosulDetayGl.Count-1; ka++)
                                    {
                                        if (((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).IskId == Convert.ToInt32(bIds[i]) && ((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).Tip == 0)
                                        {
                                            dMiktar2 = Al_KosulToplam(pStokAlan, pStokAlan_S1, ((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).Birim, ((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).KVTip, -1);
                                            break;
                                        }
                                    }

                                    // Each Tip 0 row is a range with inclusive bounds; a total of
                                    // 15 fits Min 10 and Max 20. The first range that holds the
                                    // total and passes its sub-conditions decides the result.
                                    for (int ka = 0; ka <= baglanti.memKosulDetayGl.Count-1; ka++)
                                    {
                                        if (((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).IskId == Convert.ToInt32(bIds[i]) && ((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).Tip == 0)
                                        {
                                            if (((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).Min <= dMiktar2 && ((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).Max >= dMiktar2)
                                            {
                                                bool tm = true;

                                                // tp1 counts the Tip 1 sub-conditions whose RefId
                                                // points at this range's Id, and tp2 counts the ones
                                                // that are met. When KosBag is 1, tp1 is cut to 1 so
                                                // that a single success is enough.
                                                int tp1 = 0;
                                                int tp2 = 0;
                                                for (int ke = 0; ke <= baglanti.memKosulDetayGl.Count-1; ke++)
                                                {
                                                    if (((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Tip == 1 && ((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).IskId == Convert.ToInt32(bIds[i]) && Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).RefId) == Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).Id))
                                                    {
                                                        tp1 = tp1 + 1;
                                                    }
                                                }

                                                if (Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).KosBag) == 1 && tp1 > 0) tp1 = 1;

                                                for (int ke = 0; ke <= baglanti.memKosulDetayGl.Count-1; ke++)
                                                {
                                                    if (((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Tip == 1 && ((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).IskId == Convert.ToInt32(bIds[i]) && Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).RefId) == Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).Id))
                                                    {
                                                        // For a KVTip below 3, the sub-condition totals the
                                                        // lines matching its Kod with its own StokTip, Birim
                                                        // and KVTip, and it is met when that total is at
                                                        // least Deger. When KosBag is 1, the first success
                                                        // ends the loop.
                                                        if (Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).KVTip) < 3)
                                                        {
                                                            double dMiktar = Al_KosulToplam("", Convert.ToString(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Kod), Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Birim), Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).KVTip), Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).StokTip));

                                                            if (dMiktar >= Convert.ToDouble(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Deger))
                                                            {
                                                                tp2 = tp2 + 1;

                                                                if (Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).KosBag) == 1)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        else if (Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).KVTip) == 3)
                                                        {
                                                            // KVTip 3 to 8 compare this line's Isk1 to Isk6 for
                                                            // exact equality with Deger; these matches never end
                                                            // the loop, so tp2 can grow past tp1.
                                                            if (Isk1 == Convert.ToDouble(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Deger)) tp2 = tp2 + 1;
                                                        }
                                                        else if (Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).KVTip) == 4)
                                                        {
                                                            if (Isk2 == Convert.ToDouble(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Deger)) tp2 = tp2 + 1;
                                                        }
                                                        else if (Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).KVTip) == 5)
                                                        {
                                                            if (Isk3 == Convert.ToDouble(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Deger)) tp2 = tp2 + 1;
                                                        }
                                                        else if (Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).KVTip) == 6)
                                                        {
                                                            if (Isk4 == Convert.ToDouble(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Deger)) tp2 = tp2 + 1;
                                                        }
                                                        else if (Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).KVTip) == 7)
                                                        {
                                                            if (Isk5 == Convert.ToDouble(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Deger)) tp2 = tp2 + 1;
                                                        }
                                                        else if (Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).KVTip) == 8)
                                                        {
                                                            if (Isk6 == Convert.ToDouble(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Deger)) tp2 = tp2 + 1;
                                                        }
                                                    }
                                                }

                                                // With no sub-conditions (tp1 0), the range passes.
                                                // With KosBag 0, all must hold: 3 sub-conditions
                                                // with 2 met is rejected. With KosBag 1, one is
                                                // enough: tp1 1 and tp2 2 from two Isk matches
                                                // passes, and tp2 0 fails.
                                                if (tp1 > 0 && tp1 != tp2)
                                                {
                                                    if (tp2 > 0)
                                                    {
                                                        // Kosul tuttu
                                                        if (Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).KosBag) == 0)
                                                        {
                                                            tm = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Kosul tutmadi!
                                                        tm = false;
                                                    }
                                                }

                                                // Is alanlarda uygunsa sonucu ver...
                                                if (tm)
                                                {
                                                    // The rate comes from Tip 2 rows with KVTip 2 that
                                                    // point at this range, and the last such row wins.
                                                    // If there is none, foundkosul is still set, so the
                                                    // search stops while Id stays -999 and Oran stays 0.
                                                    for (int ke = 0; ke <= baglanti.memKosulDetayGl.Count-1; ke++)
                                                    {
                                                        if (((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Tip == 2 && ((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).IskId == Convert.ToInt32(bIds[i]) && Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).RefId) == Convert.ToInt32(((TKosulDetayGl)baglanti.memKosulDetayGl[ka]).Id) && ((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).KVTip == 2)
                                                        {
                                                            TBeDetay.Id = Convert.ToInt32(bIds[i]);
                                                            TBeDetay.Oran = Convert.ToDouble(((TKosulDetayGl)baglanti.memKosulDetayGl[ke]).Deger);
                                                        }
                                                    }

                                                    // This break only leaves the range loop; the
                                                    // foundkosul checks further down end the entry loop
                                                    // and the candidate loop.
                                                    foundkosul = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A non-advanced rule applies as soon as it is found and returns
                                // its Oran from memKosulDetay, with no threshold checks.
                                TBeDetay.Id = Convert.ToInt32(bIds[i]);
                                TBeDetay.Oran = ((TKosulDetay)baglanti.memKosulDetay[k]).Oran;
                                foundkosul = true;
                                break;
                            }

                            if (foundkosul) break;
                        }
                    }

                    if (foundkosul) break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether from the query or from a Convert call, is rethrown as a
                // plain Exception carrying only the original message.
                if (Sorgu != null) Sorgu.Dispose();
                throw new Exception(ex.Message);
            }

            if(bIds != null)
              bIds.Clear();
            bIds = null;

            // Returns the struct by value; only Id and Oran can differ from the defaults set at
            // the top.
            return TBeDetay;
        }
    }
}
