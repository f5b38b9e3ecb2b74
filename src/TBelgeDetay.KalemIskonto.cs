/*
 * Picks the discount rule that applies to one document line. A SQL query over TblKosulDetayEk
 * gathers candidate rule ids whose active customer, stock and document criteria all match. The
 * rule tables cached on baglanti then decide the result. A plain rule copies its rate, Kat values
 * and PIsk codes into the returned TKalemIskonto. An advanced rule is evaluated only when isSonda
 * is set; it checks quantity brackets and extra conditions and may set a rate, queue TBedelsiz
 * entries in bdlList, or add lines straight to Belge. The method reads this line's Stok, StokKod
 * and Isk1 to Isk6, writes bdlList, BdlId, bdlString and Belge.BelgeKalem, and lets the first
 * candidate that yields a result win.
 */
using Android.Util;
using System;
using System.Collections;

namespace MelmeFen
{
    public partial class TBelgeDetay
    {
        private TKalemIskonto Al_KalemIskonto(string pKosulTipKod, string pCariAlan_S1, DateTime pCariAlan_T1, double pCariAlan_F1, string pStokAlan_S1,
									DateTime pStokAlan_T1, double pStokAlan_F1, string pBelgeAlan_S1, DateTime pBelgeAlan_T1, double pBelgeAlan_F1,
                                    DateTime pTarih, double pMiktar, string pKosulKod, string pCariAlanTip, string pStokAlanTip, string pBelgeAlanTip,
                                    bool pIsCari, bool pIsStok, bool pIsBelge, string pStokAlan, string pBelgeAlanDegerTip, bool isSonda)
        {
            // bdlList is created only when missing and is never cleared in this method, so entries
            // from earlier calls stay in it and count in the bdlList.Count check further down.
            if (bdlList == null)
                bdlList = new ArrayList();

            TKalemIskonto tKalIsk;
            tKalIsk = new TKalemIskonto();
            // Id -999 with every rate at zero and every PIsk code empty is the result when nothing
            // is found; it is returned unchanged when no candidate rule produces a result.
            tKalIsk.Id = -999;
            tKalIsk.Oran = 0;
            tKalIsk.Tutar = 0;
            tKalIsk.KatOran_1 = 0;
            tKalIsk.KatOran_2 = 0;
            tKalIsk.KatOran_3 = 0;
            tKalIsk.KatOran_4 = 0;
            tKalIsk.KatOran_5 = 0;
            tKalIsk.PIskTip1 = "";
            tKalIsk.PIskTip2 = "";
            tKalIsk.PIskTip3 = "";
            tKalIsk.PIskTip4 = "";
            tKalIsk.PIskTip5 = "";
            tKalIsk.PIskTip6 = "";
            tKalIsk.PIskTip7 = "";
            tKalIsk.PIskTip8 = "";
            tKalIsk.PIskTip9 = "";
            tKalIsk.PIskTip10 = "";
            tKalIsk.PIskTip11 = "";
            tKalIsk.PIskTip12 = "";
            // i_c, i_s and i_b record which criterion kinds (C, S, B) the caller requires, and
            // d_c, d_s and d_b record which kinds the rule currently being read has matched; a
            // rule qualifies only when both triples are equal.
            int i_c = 0, i_s = 0, i_b = 0;
            int d_c = 0, d_s = 0, d_b = 0;
            // iskId is the rule id of the last accepted row and stays -1 when the query returns no
            // accepted row.
            int iskId = -1;
            // alist collects qualifying rule ids as strings in query order, and that order decides
            // which rule wins in the second phase.
            ArrayList alist = new ArrayList();

            try
            {
                // The query is closed and disposed right after its rows are read, before the
                // cached rule tables are consulted.
                TSorgu tSrg = new TSorgu(this.baglanti);
                string strCrtSQLEk = "", strCrtSQL = "";
                // The base filter keeps rows for this company and branch, the given condition type
                // and code, and IsSinir 0.
                strCrtSQL = "SELECT K.IskId,K.Tip,K.S_Deger ";
                strCrtSQL = strCrtSQL + " FROM TblKosulDetayEk K";
                // SqlMetin doubles quotes so text values fit inside the single-quoted literals;
                // SubeKod is numeric and goes in unquoted.
                strCrtSQL = strCrtSQL + " WHERE K.SirketKod = '" + SqlMetin(this.baglanti.SirketKod) + "'";
                strCrtSQL = strCrtSQL + "   AND K.SubeKod = " + this.baglanti.SubeKod.ToString() + "";
                strCrtSQL = strCrtSQL + "   AND K.KosulTipKod = '" + SqlMetin(pKosulTipKod) + "'";
                strCrtSQL = strCrtSQL + "   AND K.KosulKod = '" + SqlMetin(pKosulKod) + "'";
                strCrtSQL = strCrtSQL + "   AND K.IsSinir = 0 ";
                // Only rows whose Adet threshold is at or below the line quantity pass; with
                // pMiktar 12, a row with Adet 10 is kept and one with Adet 20 is dropped.
                strCrtSQL = strCrtSQL + "   AND K.Adet <= " + TGenelFuncs.DoubleToStr(pMiktar);
                // The extra clause ORs one alternative per active criterion, so a row passes if it
                // matches any one of them; requiring all of them per rule happens in the loop
                // below through the i_ and d_ flags.
                strCrtSQLEk = " AND (";
                if (pIsCari)
                {
                    i_c = 1;
                    // Customer rows must carry exactly the caller's customer value.
                    strCrtSQLEk = strCrtSQLEk + " (K.Tip = 'C' AND K.S_Deger = '" + SqlMetin(pCariAlan_S1) + "')";
                }

                if (pIsStok)
                {
                    i_s = 1;
                    if (pIsCari)
                        strCrtSQLEk = strCrtSQLEk + " OR ";
                    // Stock rows are fetched without a value test because a stock match may go
                    // through memOzelGrp, which lives in memory; they are filtered row by row in
                    // the loop.
                    strCrtSQLEk = strCrtSQLEk + " (K.Tip = 'S') ";
                }

                if (pIsBelge)
                {
                    i_b = 1;
                    if (pIsCari || pIsStok)
                        strCrtSQLEk = strCrtSQLEk + " OR ";

                    // With pBelgeAlanDegerTip "F" the document criterion is numeric: a rule row
                    // applies when its F_Deger threshold is at or below the document value. Any
                    // other type compares S_Deger as text.
                    if (pBelgeAlanDegerTip == "F")
                        strCrtSQLEk = strCrtSQLEk + " (K.Tip = 'B' AND K.F_Deger <= " + pBelgeAlan_F1.ToString().Replace(",",".") + ")";
                    else
                        strCrtSQLEk = strCrtSQLEk + " (K.Tip = 'B' AND K.S_Deger = '" + SqlMetin(pBelgeAlan_S1) + "')";
                }

                strCrtSQLEk = strCrtSQLEk + ")";
                // The grouping loop compares each row's IskId only with the previous accepted
                // row's, so it relies on rows of one rule arriving next to each other; candidate
                // order in alist follows this sort.
                strCrtSQLEk = strCrtSQLEk + " ORDER BY K.MerkezId DESC, K.IskId";
                tSrg.Sorgu_Ac(strCrtSQL + strCrtSQLEk);
                iskId = -1;
                // tmp holds the id of the previous accepted row, starting at -1.
                int tmp = -1;
                bool isOk = true;
                bool isOzelGrp = false;

                // Rows of one IskId are read as a run, and when the id changes the finished run is
                // kept if its matched kinds equal the required ones. With customer and stock
                // required, rows (7,C), (7,S), (9,C) make run 7 hold C and S, so "7" is added when
                // 9 arrives; run 9 has only C and is rejected after the loop.
                while (tSrg.Kayit_Sonraki())
                {
                    // Flags are reset for every row; rows other than stock rows are accepted as
                    // they are, since the SQL already tested them.
                    isOzelGrp = false;
                    isOk = true;
                    if (Convert.ToString(tSrg.Kayit_Deger("Tip")) == "S")
                    {
                        if (pIsStok)
                        {
                            // A stock row starts out rejected and is accepted only if it matches
                            // this line's stock, either through memOzelGrp or directly.
                            isOk = false;

                            // In "OzelGrup" mode the row's S_Deger is looked up among memOzelGrp
                            // entries with that Kod. An entry matches when its DKod equals the
                            // line's StokKod (Tip 0) or the stock's group code of level Tip (1 to
                            // 10).
                            if (pStokAlan == "OzelGrup")
                            {
                                for (int sonuc = 0; sonuc < this.baglanti.memOzelGrp.Count; sonuc++)
                                {
                                    if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod == Convert.ToString(tSrg.Kayit_Deger("S_Deger")))
                                    {
                                        // A Tip 0 match on the stock code stops the scan at once.
                                        // Group-level matches keep scanning, so a later matching
                                        // entry overwrites pStokAlan_S1 again.
                                        if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 0 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == StokKod)
                                        {
                                            // pStokAlan_S1 is replaced by the matched Kod, and
                                            // that value, not the caller's, is what later goes to
                                            // Al_KosulToplam and Al_KosulToplamPasifIsk.
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                            break;
                                        }
                                        else if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 1 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == Stok.Grup1Kod)
                                        {
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                        }
                                        else if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 2 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == Stok.Grup2Kod)
                                        {
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                        }
                                        else if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 3 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == Stok.Grup3Kod)
                                        {
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                        }
                                        else if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 4 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == Stok.Grup4Kod)
                                        {
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                        }
                                        else if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 5 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == Stok.Grup5Kod)
                                        {
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                        }
                                        else if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 6 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == Stok.Grup6Kod)
                                        {
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                        }
                                        else if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 7 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == Stok.Grup7Kod)
                                        {
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                        }
                                        else if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 8 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == Stok.Grup8Kod)
                                        {
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                        }
                                        else if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 9 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == Stok.Grup9Kod)
                                        {
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                        }
                                        else if (((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Tip == 10 && ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).DKod == Stok.Grup10Kod)
                                        {
                                            pStokAlan_S1 = ((TOzelGrp)this.baglanti.memOzelGrp[sonuc]).Kod;
                                            isOk = true;
                                        }
                                    }
                                }
                                // isOzelGrp is set in both modes whenever the stock row was
                                // accepted, so it marks that the S criterion was met for this row.
                                if (isOk)
                                    isOzelGrp = true;
                            }
                            else
                            {
                                // Without OzelGrup the stock row must carry exactly the caller's
                                // stock value.
                                if (pStokAlan_S1 == Convert.ToString(tSrg.Kayit_Deger("S_Deger")))
                                    isOk = true;
                                if (isOk)
                                    isOzelGrp = true;
                            }


                        }
                    }

                    // Rejected rows are skipped entirely: they neither advance tmp nor set any
                    // flag, so a rule whose only stock row fails ends its run without d_s and is
                    // dropped.
                    if (isOk)
                    {
                        // Convert.ToInt32 on IskId throws for a value that isn't a number, and the
                        // catch below turns that into a plain Exception.
                        iskId = Convert.ToInt32(tSrg.Kayit_Deger("IskId"));
                        // A change of id means the previous run is complete, so it is judged
                        // before the flags are reset for the new run.
                        if (iskId != tmp)
                        {
                            // On the first accepted row tmp is -1 and all d_ flags are 0, which
                            // differ from any required set that contains a 1, so nothing is added
                            // then.
                            if (i_c == d_c && i_s == d_s && i_b == d_b)
                            {
                                alist.Add(tmp.ToString());
                            }
                            d_c = 0;
                            d_s = 0;
                            d_b = 0;

                            if (isOzelGrp)
                                d_s = 1;
                        }

                        // Each kind is counted once per run no matter how many rows of that kind
                        // the rule has, and an empty Tip sets nothing.
                        if (tSrg.Kayit_Deger("Tip").ToString() == "")
                        {
                        }
                        else if (tSrg.Kayit_Deger("Tip").ToString() == "C")
                            d_c = 1;
                        else if (tSrg.Kayit_Deger("Tip").ToString() == "S")
                            d_s = 1;
                        else if (tSrg.Kayit_Deger("Tip").ToString() == "B")
                            d_b = 1;

                        tmp = iskId;
                    }
                }

                    // The last run never meets an id change, so it is judged here. IndexOf keeps
                    // an id that was already added from an earlier run out of the list a second
                    // time. When no row was accepted, iskId is -1 and the flags are 0, so nothing
                    // is added if any criterion is required.
                    if ((alist.IndexOf(iskId.ToString()) == -1) && (i_c == d_c && i_s == d_s && i_b == d_b))
                    {
                        alist.Add(iskId.ToString());
                    }

                tSrg.Kapat();
                tSrg.Dispose();
                tSrg = null;

                // isCrt tells whether the document already has a line tied to this rule through
                // BdlId; isBulundu ends all the nested loops once a rule has produced a result.
                bool isCrt = false;
                bool isBulundu = false;

                // Candidates are tried in alist order and the first that produces a result wins;
                // each id is looked up among the cached rules in memKosulDetay.
                for (int i = 0; i < alist.Count; i++)
                {
                    for (int k = 0; k < this.baglanti.memKosulDetay.Count; k++)
                    {
                        if (((TKosulDetay)this.baglanti.memKosulDetay[k]).Id == Convert.ToInt32(alist[i]))
                        {
                            // Advanced rules are evaluated only when isSonda is true. Otherwise
                            // isBulundu stays false and the search moves on, so a later plain rule
                            // in alist can still supply the rate.
                            if (((TKosulDetay)this.baglanti.memKosulDetay[k]).IsGelismis)
                            {
                                if (isSonda)
                                {
                                    // iTopla is the base total from Al_KosulToplam, using the
                                    // line's stock criterion and the unit and KVTip of the rule's
                                    // first Tip 0 row in memKosulDetayGl; it stays 0 if the rule
                                    // has no Tip 0 row.
                                    double iTopla = 0;
                                    for (int j1 = 0; j1 < this.baglanti.memKosulDetayGl.Count; j1++)
                                    {
                                        if (((TKosulDetayGl)this.baglanti.memKosulDetayGl[j1]).IskId == Convert.ToInt32(alist[i]))
                                            if (((TKosulDetayGl)this.baglanti.memKosulDetayGl[j1]).Tip == 0)
                                            {
                                                iTopla = Al_KosulToplam(pStokAlan, pStokAlan_S1, ((TKosulDetayGl)this.baglanti.memKosulDetayGl[j1]).Birim, ((TKosulDetayGl)this.baglanti.memKosulDetayGl[j1]).KVTip, -1);
                                                break;
                                            }
                                    }

                                    // Each Tip 0 row of the rule is a bracket that applies when
                                    // Min <= iTopla <= Max; with brackets 1–9 and 10–99 and iTopla
                                    // 25, only the second qualifies. A bracket whose conditions
                                    // fail is skipped, and the next qualifying bracket is tried.
                                    for (int j = 0; j < this.baglanti.memKosulDetayGl.Count; j++)
                                    {
                                        if ((((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).IskId == Convert.ToInt32(alist[i])) && (((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).Tip == 0)
                                            && (((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).Min <= iTopla) && (((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).Max >= iTopla))
                                        {
                                            // oranEk becomes the smallest ratio of total to Deger
                                            // among the quantity conditions met, or stays -1 if
                                            // none were met. cnt counts the bracket's Tip 1
                                            // conditions and cnt2 counts those met.
                                            bool isKosulOk = true;
                                            double oranEk = -1;
                                            int cnt = 0;
                                            int cnt2 = 0;

                                            // Tip 1 rows of this rule whose RefId equals the
                                            // bracket's Id are the bracket's extra conditions.
                                            for (int n = 0; n < this.baglanti.memKosulDetayGl.Count; n++)
                                            {
                                                if (((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Tip == 1 && ((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).IskId == Convert.ToInt32(alist[i])
                                                    && Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).RefId) == Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).Id))
                                                {
                                                    cnt++;
                                                }
                                            }

                                            // KosBag 1 means a single met condition is enough, so
                                            // the required count is capped at 1.
                                            if (Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).KosBag) == 1 && cnt > 0)
                                                cnt = 1;

                                            for (int n = 0; n < this.baglanti.memKosulDetayGl.Count; n++)
                                            {
                                                if (((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Tip == 1 && ((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).IskId == Convert.ToInt32(alist[i])
                                                    && Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).RefId) == Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).Id))
                                                {
                                                    // A KVTip below 3 is a quantity condition: the total
                                                    // for the row's Kod, Birim, KVTip and StokTip must
                                                    // reach Deger.
                                                    if (Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).KVTip) < 3)
                                                    {
                                                        double tplm = Al_KosulToplam("", ((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Kod, Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Birim), Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).KVTip), Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).StokTip));
                                                        if (tplm >= Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Deger))
                                                        {
                                                            // oEk says how many times the threshold is covered.
                                                            // A total of 30 against Deger 10 gives 3, and with
                                                            // another met condition giving 2, oranEk ends at 2.
                                                            double oEk = tplm / Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Deger);

                                                            if (oranEk == -1)
                                                                oranEk = oEk;
                                                            else
                                                                if (oranEk > oEk)
                                                                oranEk = oEk;

                                                            cnt2++;
                                                            // Under KosBag 1 the scan stops at the first met
                                                            // quantity condition, so oranEk comes from that
                                                            // condition alone.
                                                            if (Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).KosBag) == 1)
                                                                break;
                                                        }
                                                    }
                                                    else if ((Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).KVTip) == 3) && (Isk1 == Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Deger)))
                                                    {
                                                        // KVTip 3 to 8 are met when this line's Isk1 to Isk6
                                                        // respectively equals Deger exactly; they count
                                                        // toward cnt2 but leave oranEk unchanged.
                                                        cnt2++;
                                                    }
                                                    else if ((Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).KVTip) == 4) && (Isk2 == Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Deger)))
                                                    {
                                                        cnt2++;
                                                    }
                                                    else if ((Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).KVTip) == 5) && (Isk3 == Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Deger)))
                                                    {
                                                        cnt2++;
                                                    }
                                                    else if ((Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).KVTip) == 6) && (Isk4 == Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Deger)))
                                                    {
                                                        cnt2++;
                                                    }
                                                    else if ((Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).KVTip) == 7) && (Isk5 == Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Deger)))
                                                    {
                                                        cnt2++;
                                                    }
                                                    else if ((Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).KVTip) == 8) && (Isk6 == Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[n]).Deger)))
                                                    {
                                                        cnt2++;
                                                    }
                                                }
                                            }

                                            // The bracket fails when it has conditions and cnt2
                                            // differs from cnt, if none was met or KosBag is 0.
                                            // With KosBag 0, three conditions and two met, it
                                            // fails; with KosBag 1 it passes once any condition is
                                            // met. A bracket with no Tip 1 rows always passes.
                                            if (cnt > 0 && cnt != cnt2)
                                            {
                                                if (cnt2 > 0)
                                                {
                                                    if (Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).KosBag) == 0)
                                                        isKosulOk = false;
                                                }
                                                else
                                                    isKosulOk = false;
                                            }

                                            if (isKosulOk)
                                            {
                                                // Tip 2 rows of this rule whose RefId points at the
                                                // bracket are its outcomes, applied in list order.
                                                for (int l = 0; l < this.baglanti.memKosulDetayGl.Count; l++)
                                                {
                                                    if (((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).Tip == 2 && ((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).IskId == Convert.ToInt32(alist[i])
                                                    && Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).RefId) == Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).Id))
                                                    {
                                                        // A KVTip 0 outcome sets the rate to the row's
                                                        // Deger, taking the Kat and PIsk values from the
                                                        // rule; if there are several such rows, the last one
                                                        // wins.
                                                        if (((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).KVTip == 0)//kosul katki
                                                        {
                                                            tKalIsk.Id = Convert.ToInt32(alist[i]);
                                                            tKalIsk.Oran = Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).Deger);
                                                            tKalIsk.Tutar = 0;
                                                            tKalIsk.KatOran_1 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).Kat1;
                                                            tKalIsk.KatOran_2 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).Kat2;
                                                            tKalIsk.KatOran_3 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).Kat3;
                                                            tKalIsk.KatOran_4 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).Kat4;
                                                            tKalIsk.KatOran_5 = 0;
                                                            tKalIsk.PIskTip1 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk1;
                                                            tKalIsk.PIskTip2 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk2;
                                                            tKalIsk.PIskTip3 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk3;
                                                            tKalIsk.PIskTip4 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk4;
                                                            tKalIsk.PIskTip5 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk5;
                                                            tKalIsk.PIskTip6 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk6;
                                                            tKalIsk.PIskTip7 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk7;
                                                            tKalIsk.PIskTip8 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk8;
                                                            tKalIsk.PIskTip9 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk9;
                                                            tKalIsk.PIskTip10 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk10;
                                                            tKalIsk.PIskTip11 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk11;
                                                            tKalIsk.PIskTip12 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk12;
                                                        }
                                                        else
                                                        {
                                                            // Other outcomes add goods, but only when no
                                                            // document line already carries this rule id in
                                                            // BdlId, so pricing the line again doesn't add them
                                                            // twice.
                                                            isCrt = false;
                                                            for (int m = 0; m < Belge.BelgeKalem.Count; m++)
                                                            {
                                                                if (((TBelgeDetay)Belge.BelgeKalem[m]).BdlId == Convert.ToInt32(alist[i]))
                                                                    isCrt = true;
                                                            }

                                                            if (!isCrt)
                                                            {
                                                                // For each non-empty PIsk1 to PIsk6 code,
                                                                // Al_KosulToplamPasifIsk is called with the position
                                                                // Bul_KosulTipKacinci returns for it, before any
                                                                // goods are queued or added.
                                                                if (((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk1 != "")
                                                                    Al_KosulToplamPasifIsk(pStokAlan, pStokAlan_S1, 1, 1, -1, Bul_KosulTipKacinci(((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk1));
                                                                if (((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk2 != "")
                                                                    Al_KosulToplamPasifIsk(pStokAlan, pStokAlan_S1, 1, 1, -1, Bul_KosulTipKacinci(((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk2));
                                                                if (((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk3 != "")
                                                                    Al_KosulToplamPasifIsk(pStokAlan, pStokAlan_S1, 1, 1, -1, Bul_KosulTipKacinci(((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk3));
                                                                if (((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk4 != "")
                                                                    Al_KosulToplamPasifIsk(pStokAlan, pStokAlan_S1, 1, 1, -1, Bul_KosulTipKacinci(((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk4));
                                                                if (((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk5 != "")
                                                                    Al_KosulToplamPasifIsk(pStokAlan, pStokAlan_S1, 1, 1, -1, Bul_KosulTipKacinci(((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk5));
                                                                if (((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk6 != "")
                                                                    Al_KosulToplamPasifIsk(pStokAlan, pStokAlan_S1, 1, 1, -1, Bul_KosulTipKacinci(((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk6));

                                                                // VerBag 1 only queues a TBedelsiz entry in bdlList;
                                                                // any other value adds a line to the document right
                                                                // away.
                                                                if (Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).VerBag) == 1)//seri
                                                                {
                                                                    double bedelsizKat = 0;
                                                                    int bedelsizBirim = 1;
                                                                    // The multiple is iTopla / Hedef, replaced by oranEk
                                                                    // when a quantity condition was met; iTopla 25 with
                                                                    // Hedef 10 gives 2.5.
                                                                    double oran = iTopla / Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).Hedef);
                                                                    if (oranEk != -1)
                                                                        oran = oranEk;

                                                                    string s1 = "";
                                                                    // The whole part is the text before the first '.' or
                                                                    // ','; 2.5 gives "2".
                                                                    for (int as1 = 0; as1 < oran.ToString().Length; as1++)
                                                                    {
                                                                        if (oran.ToString()[as1] == '.' || oran.ToString()[as1] == ',')
                                                                            break;
                                                                        else
                                                                            s1 = s1 + oran.ToString()[as1];
                                                                    }

                                                                    // A non-zero MaxKat caps the multiple, so with
                                                                    // MaxKat 1, "2" becomes "1"; MaxKat 0 leaves it
                                                                    // uncapped.
                                                                    if (Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).MaxKat) != 0 && Convert.ToInt32(s1) > Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).MaxKat))
                                                                        s1 = Convert.ToString(Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).MaxKat));

                                                                    // The quantity is the multiple times the outcome's
                                                                    // Deger: a multiple of 2 and Deger 3 give 6, and any
                                                                    // multiple below 1 gives 0.
                                                                    bedelsizKat = Convert.ToInt32(s1) * Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).Deger);
                                                                    bedelsizBirim = Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).Birim);
                                                                    TBedelsiz b1 = new TBedelsiz();
                                                                    b1.Kod = ((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).Kod;
                                                                    b1.Id = Convert.ToInt32(alist[i]);
                                                                    b1.Kat = bedelsizKat;
                                                                    b1.Birim = bedelsizBirim;
                                                                    b1.Tip = ((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).StokTip.ToString();
                                                                    this.bdlList.Add(b1);
                                                                }
                                                                else//bedelsiz
                                                                {
                                                                    // This line is marked with the rule id, so the isCrt
                                                                    // check above finds it on later calls whenever this
                                                                    // line is in Belge.BelgeKalem.
                                                                    this.BdlId = Convert.ToInt32(alist[i]);
                                                                    double bedelsizKat = 0;
                                                                    int bedelsizBirim = 1;
                                                                    // The multiple is worked out the same way as in the
                                                                    // queued case above.
                                                                    double oran = iTopla / Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[j]).Hedef);
                                                                    if (oranEk != -1)
                                                                        oran = oranEk;

                                                                    string s1 = "";
                                                                    for (int as1 = 0; as1 < oran.ToString().Length; as1++)
                                                                    {
                                                                        if (oran.ToString()[as1] == '.' || oran.ToString()[as1] == ',')
                                                                            break;
                                                                        else
                                                                            s1 = s1 + oran.ToString()[as1];
                                                                    }

                                                                    if (Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).MaxKat) != 0 && Convert.ToInt32(s1) > Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).MaxKat))
                                                                        s1 = Convert.ToString(Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).MaxKat));

                                                                    bedelsizKat = Convert.ToInt32(s1) * Convert.ToDouble(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).Deger);
                                                                    bedelsizBirim = Convert.ToInt32(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).Birim);

                                                                    // Ekle_BelgeKalem's result is used as an index into
                                                                    // BelgeKalem; -1 instead leads to an error message
                                                                    // naming the stock code.
                                                                    int a1 = this.Belge.Ekle_BelgeKalem(Convert.ToString(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).Kod), true, false);

                                                                    if (a1 != -1)
                                                                    {
                                                                        // The new line gets this outcome's stock code and
                                                                        // quantity, is flagged with IsBedelsiz, BdlIsk 100
                                                                        // and CikisTip "B", and gets fixed values for
                                                                        // SepetKod, BagKalemSira, Kdv, IsKdvDah and
                                                                        // DovizKur.
                                                                        TBelgeDetay bd = ((TBelgeDetay)this.Belge.BelgeKalem[a1]);
                                                                        bd.StokKod = Convert.ToString(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).Kod);
                                                                        bd.Miktar = bedelsizKat;
                                                                        bd.IsBedelsiz = true;
                                                                        bd.BdlIsk = 100;
                                                                        bd.CikisTip = "B";
                                                                        // Birim values 0 and 1 both take the stock's
                                                                        // SatBirim, and 2 to 4 take Birim1 to Birim3; any
                                                                        // other value leaves bd.Birim unchanged.
                                                                        if (bedelsizBirim == 0)
                                                                            bd.Birim = bd.Stok.SatBirim;
                                                                        else if (bedelsizBirim == 1)
                                                                            bd.Birim = bd.Stok.SatBirim;
                                                                        else if (bedelsizBirim == 2)
                                                                            bd.Birim = bd.Stok.Birim1;
                                                                        else if (bedelsizBirim == 3)
                                                                            bd.Birim = bd.Stok.Birim2;
                                                                        else if (bedelsizBirim == 4)
                                                                            bd.Birim = bd.Stok.Birim3;
                                                                        bd.SepetKod = "@@";
                                                                        bd.BagKalemSira = 0;
                                                                        bd.DovizFiyat = 0;
                                                                        bd.Kdv = 1;
                                                                        bd.IsKdvDah = false;
                                                                        bd.DovizKur = 1;
                                                                        // Prices start at 0 and are then replaced from
                                                                        // Al_StokFiyat.
                                                                        bd.Fiyat = 0;

                                                                        // Belge is linked before pricing; the lookup uses
                                                                        // today's date together with customer, currency and
                                                                        // PlasKod values from the document and baglanti.
                                                                        bd.Belge = this.Belge;
                                                                        TStokFiyat sfTmp = bd.Al_StokFiyat(bd.StokKod, bd.Birim, this.baglanti.Doviz, this.Belge.CariKod, this.Belge.Cari.OKod10S, this.baglanti.Parametre.PlasKod, DateTime.Today, true, false, false, this.Belge.TesCariKod, this.Belge.OKod2S);
                                                                        bd.DovizFiyat = sfTmp.Fiyat;
                                                                        bd.Fiyat = sfTmp.Fiyat;

                                                                        // Hesapla_KosulVade runs before the twelve discounts
                                                                        // are zeroed and their ids set to -1, so the added
                                                                        // line keeps no discount of its own.
                                                                        bd.Hesapla_KosulVade();
                                                                        bd.Isk1 = 0;
                                                                        bd.Isk2 = 0;
                                                                        bd.Isk3 = 0;
                                                                        bd.Isk4 = 0;
                                                                        bd.Isk5 = 0;
                                                                        bd.Isk6 = 0;
                                                                        bd.Isk7 = 0;
                                                                        bd.Isk8 = 0;
                                                                        bd.Isk9 = 0;
                                                                        bd.Isk10 = 0;
                                                                        bd.Isk11 = 0;
                                                                        bd.Isk12 = 0;
                                                                        bd.Isk1Id = -1;
                                                                        bd.Isk2Id = -1;
                                                                        bd.Isk3Id = -1;
                                                                        bd.Isk4Id = -1;
                                                                        bd.Isk5Id = -1;
                                                                        bd.Isk6Id = -1;
                                                                        bd.Isk7Id = -1;
                                                                        bd.Isk8Id = -1;
                                                                        bd.Isk9Id = -1;
                                                                        bd.Isk10Id = -1;
                                                                        bd.Isk11Id = -1;
                                                                        bd.Isk12Id = -1;

                                                                        // bdlString gains one line per added stock, ending
                                                                        // in CR LF, with the stock name, the quantity
                                                                        // formatted with no decimals and the unit; it isn't
                                                                        // reset here, so text from earlier calls stays.
                                                                        bdlString = bdlString + bd.Stok.StokIsim + " ürününden " + string.Format("{0:0}", bd.Miktar) + " " + bd.Birim + Convert.ToChar(13) + Convert.ToChar(10);
                                                                    }
                                                                    else
                                                                    {
                                                                        // On failure no line is added, but the bracket still
                                                                        // counts as found below.
                                                                        TGenelFuncs.Goster_HataMsg(Convert.ToString(((TKosulDetayGl)this.baglanti.memKosulDetayGl[l]).Kod) + " kodlu stok bulunamadı!","TBelgeDetay", this.baglanti);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // BdlId is set whenever bdlList holds any entry,
                                                // including entries left from earlier calls.
                                                if (bdlList.Count > 0)
                                                {
                                                        this.BdlId = Convert.ToInt32(alist[i]);
                                                }

                                                // Reaching here means a bracket passed its
                                                // conditions, so the search ends even if no outcome
                                                // set a rate and Id is still -999.
                                                isBulundu = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A plain rule's own Oran, Kat1 to Kat4 and PIsk1 to PIsk12 become
                                // the result; Tutar and KatOran_5 are always 0.
                                tKalIsk.Id = Convert.ToInt32(alist[i]);
                                tKalIsk.Oran = ((TKosulDetay)this.baglanti.memKosulDetay[k]).Oran;
                                tKalIsk.Tutar = 0;
                                tKalIsk.KatOran_1 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).Kat1;
                                tKalIsk.KatOran_2 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).Kat2;
                                tKalIsk.KatOran_3 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).Kat3;
                                tKalIsk.KatOran_4 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).Kat4;
                                tKalIsk.KatOran_5 = 0;
                                tKalIsk.PIskTip1 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk1;
                                tKalIsk.PIskTip2 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk2;
                                tKalIsk.PIskTip3 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk3;
                                tKalIsk.PIskTip4 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk4;
                                tKalIsk.PIskTip5 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk5;
                                tKalIsk.PIskTip6 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk6;
                                tKalIsk.PIskTip7 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk7;
                                tKalIsk.PIskTip8 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk8;
                                tKalIsk.PIskTip9 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk9;
                                tKalIsk.PIskTip10 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk10;
                                tKalIsk.PIskTip11 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk11;
                                tKalIsk.PIskTip12 = ((TKosulDetay)this.baglanti.memKosulDetay[k]).PIsk12;
                                isBulundu = true;
                                break;
                            }

                            // The k loop stops at the first cached rule with this id that produced
                            // a result, and the outer check below ends the candidate loop too.
                            if (isBulundu)
                                break;
                        }
                    }
                    if (isBulundu)
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure surfaces as a new Exception carrying only the original message, and
                // the clearing below doesn't run on that path.
                throw new Exception(ex.Message);
            }

            // alist is emptied before returning, and tKalIsk is returned whether or not a rule was
            // found.
            if (alist != null)
                alist.Clear();
            alist = null;

            return tKalIsk;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a single-quoted SQL literal, e.g.
        /// a'b becomes a''b; null comes back as an empty string.
        /// </summary>
        private static string SqlMetin(string deger)
        {
            if (deger == null)
                return "";
            return deger.Replace("'", "''");
        }
    }
}
