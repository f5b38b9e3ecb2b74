/*
 * Prices one line of a sales document and totals the document's lines that match a condition.
 * Al_StokFiyat starts with an override that returns the item's AlKdv and skips everything else.
 * Otherwise it runs a cascade and stops at the first step that yields a price: a price-table
 * lookup for the test customer, the same lookup for the document's customer, the item's stored
 * last price for the unit, and finally a recursive call for the item's base unit with the result
 * converted to the requested unit. VAT is resolved separately from the customer exemption, a
 * customer row, a VAT-group row or the item's own rates. The index percentage is then applied, any
 * included VAT is stripped and the values are rounded. Al_KosulToplam2222 walks Belge.BelgeKalem
 * and sums quantity, amount or distinct item count over the lines whose item matches a field, code
 * or custom group.
 */
using System;
using System.Collections;
using Mono.Data.Sqlite;
using Android.Widget;
using Android.Content;
using Android.App;
using Android.Text;
using Android.Util;
using Android.Graphics;

using Android.Views;
using System.Xml.Serialization;

namespace MelmeFen {
    public partial class TBelgeDetay {

        /// <summary>
        /// Sums one measure over every line in Belge.BelgeKalem whose item matches pDeger. pStokTip
        /// picks the test: -1 compares the item field named by pStokAlan, 0 compares the item code,
        /// 11 uses the custom groups in baglanti.memOzelGrp, and any other value compares field
        /// "Grup{pStokTip}Kod". pDegerTip picks the measure: 0 is quantity, 1 is quantity times
        /// price, 2 is the number of distinct item codes. The result is 0 when no line matches or
        /// when pDegerTip is not 0, 1 or 2.
        /// </summary>
        private double Al_KosulToplam2222(String pStokAlan, String pDeger, int pBirim, int pDegerTip, int pStokTip) {

            double Sonuc = 0;
            double binanaMiktar = 0;

            TBelgeClassUtil xBelgeClassUtil = new TBelgeClassUtil(baglanti);
            // Holds the item codes already counted, so pDegerTip 2 counts each code once however
            // many lines carry it.
            ArrayList memKosulStokKod = new ArrayList();

            for (int i = 0; i < Belge.BelgeKalem.Count; i++) {

                // Lines with a nonzero BdlIsk never add to the total, whatever their item.
                if (((TBelgeDetay)Belge.BelgeKalem[i]).BdlIsk == 0) {

                    bool IsEkle = false;

                    if (pStokTip == -1) {

                        // The field value is turned into a string before the comparison, so a
                        // numeric field only matches when its text form equals pDeger exactly.
                        TBelgeClassValue xBelgeClassValue = xBelgeClassUtil.Al_StokClassValue(pStokAlan, ((TBelgeDetay)Belge.BelgeKalem[i]).Stok);
                        if (Convert.ToString(xBelgeClassValue.Deger) == pDeger) {
                            IsEkle = true;
                        }
                        xBelgeClassValue = null;

                    } else if (pStokTip == 0) {//STOK

                        if (((TBelgeDetay)Belge.BelgeKalem[i]).StokKod == pDeger) {
                            IsEkle = true;
                        }

                    } else if (pStokTip == 11) {//OZELGRP

                        // Every custom-group row whose Kod equals pDeger is a possible match. One
                        // group can list several rows, each pointing at an item code or at one of
                        // the item's ten group codes.
                        for (int k = 0; k < baglanti.memOzelGrp.Count; k++) {

                            if (((TOzelGrp)baglanti.memOzelGrp[k]).Kod == pDeger) {

                                // Tip 0 rows name an item code directly, and a hit ends the scan
                                // at once.
                                if (((TOzelGrp)baglanti.memOzelGrp[k]).Tip == 0) {//Stok

                                    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).StokKod) {
                                        IsEkle = true;
                                        break;
                                    }

                                } else {

                                    // Tip 1 to 10 compare the row's DKod with the matching
                                    // GrupNKod of the item. A hit sets IsEkle but the scan goes
                                    // on, which cannot clear it again. Rows with any other Tip
                                    // match nothing.
                                    switch (((TOzelGrp)baglanti.memOzelGrp[k]).Tip) {
                                        case 1:     if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup1Kod) IsEkle = true; break;
                                        case 2:     if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup2Kod) IsEkle = true; break;
                                        case 3:     if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup3Kod) IsEkle = true; break;
                                        case 4:     if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup4Kod) IsEkle = true; break;
                                        case 5:     if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup5Kod) IsEkle = true; break;
                                        case 6:     if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup6Kod) IsEkle = true; break;
                                        case 7:     if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup7Kod) IsEkle = true; break;
                                        case 8:     if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup8Kod) IsEkle = true; break;
                                        case 9:     if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup9Kod) IsEkle = true; break;
                                        case 10:    if (((TOzelGrp)baglanti.memOzelGrp[k]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup10Kod) IsEkle = true; break;
                                    }

                                }

                            }
                        }

                    } else {

                        // The field name is built from the number, so pStokTip 3 reads "Grup3Kod".
                        // This branch also catches values such as 12 or 20, which yield names like
                        // "Grup12Kod".
                        TBelgeClassValue xBelgeClassValue = xBelgeClassUtil.Al_StokClassValue("Grup" + pStokTip.ToString() + "Kod", ((TBelgeDetay)Belge.BelgeKalem[i]).Stok);
                        if (Convert.ToString(xBelgeClassValue.Deger) == pDeger) {
                            IsEkle = true;
                        }
                        
                    }

                    if (IsEkle) {

                        if (pDegerTip == 0) {//Miktar

                            // pBirim 0 and 1 both add the line's Miktar as it stands, with no unit
                            // conversion.
                            if (pBirim == 0) {//OMiktar
                                Sonuc = Sonuc + ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar;
                            } else if (pBirim == 1) {//Ayniminda
                                Sonuc = Sonuc + ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar;
                            } else {

                                // Divides the line quantity by the unit-1 ratio (Pay1/Payda1). The
                                // branches below then multiply by the ratio of the unit chosen
                                // through pBirim.
                                binanaMiktar = ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda1 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay1;

                                // Spn is pBirim minus 2, so only pBirim 3, 4 and 5 add anything
                                // here. For example, Miktar 6 with Pay1 = Payda1 = 1 gives
                                // binanaMiktar 6, and with Pay2 1 and Payda2 12, Spn 2 adds 6 * 1
                                // / 12 = 0.5. Spn 1 always gives back Miktar itself.
                                int Spn = pBirim - 2;
                                if (Spn == 1) {//Pay1
                                    Sonuc = Sonuc + binanaMiktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay1 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda1;
                                } else if (Spn == 2) {//Pay2
                                    Sonuc = Sonuc + binanaMiktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay2 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda2;
                                } else if (Spn == 3) {//Pay3
                                    Sonuc = Sonuc + binanaMiktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Pay3 / ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Payda3;
                                }

                            }

                        } else if (pDegerTip == 1) {//Tutar

                            // The amount is the raw Miktar times Fiyat of the line, without any
                            // discount or VAT applied.
                            Sonuc = Sonuc + ((TBelgeDetay)Belge.BelgeKalem[i]).Miktar * ((TBelgeDetay)Belge.BelgeKalem[i]).Fiyat;

                        } else if (pDegerTip == 2) {//Adet

                            // ArrayList.IndexOf compares strings by value. Lines with codes A, B,
                            // A therefore add 2.
                            if (memKosulStokKod.IndexOf(((TBelgeDetay)Belge.BelgeKalem[i]).StokKod) == -1) {
                                Sonuc = Sonuc + 1;
                                memKosulStokKod.Add(((TBelgeDetay)Belge.BelgeKalem[i]).StokKod);
                            }

                        }

                    }
                }
            }
            memKosulStokKod.Clear();
            memKosulStokKod = null;
            xBelgeClassUtil = null;

            return Sonuc;
        }

        /// <summary>
        /// Returns the unit price, VAT rate, index rate and related flags for pStokKod in unit
        /// pBirimEtk. Each price step runs only while IsFyt is still false, so the first source
        /// that yields a price wins. pIsNotIndeks suppresses the index step; the recursive
        /// base-unit call passes true so the index is applied only once, by the outer call. pDoviz,
        /// pPerKod and pTarih are only passed on to that recursive call.
        /// </summary>
        public TStokFiyat Al_StokFiyat(String pStokKod, String pBirimEtk, String pDoviz, String pCariKod, String pCariOKod1S, String pPerKod, DateTime pTarih, bool pIsSatis, bool pIsIade, bool pIsNotIndeks, String pTesCariKod, string pOzelKod2) {

            // Every field starts at zero or false, so a caller gets Fiyat 0 when no source yields
            // a price. Only Fiyat, isKdvDah and IsIsk come from the price table.
            var xResult = default(TStokFiyat);
            xResult.Fiyat = 0;
            xResult.isKdvDah = false;
            xResult.Kdv = 0;
            xResult.Indeks = 0;
            xResult.EFiyat = 0;
            xResult.IsIsk = false;

            // IsFyt records that a price was found and IsKdv that a VAT rate was found. OzelFiyat
            // marks a hit in the price table by this call's own queries, not by the recursive call
            // further down.
            bool IsFyt = false;
            bool IsKdv = false;
            bool OzelFiyat = false;


            // When EkParam contains "BICOZEL", Fiyat is the item's AlKdv and Kdv is fixed at 1.
            // The price table, VAT rules, index, VAT stripping and rounding are all skipped.
            if (baglanti.Parametre.EkParam.IndexOf("BICOZEL") != -1) {

                TStok xStok = new TStok(baglanti);
                xStok.Kayit_Ac(pStokKod);
                xResult.Fiyat = xStok.AlKdv;
                xResult.isKdvDah = false;
                xResult.Kdv = 1;
                xStok.Dispose(); xStok = null;

            } else {
                TSorgu xSorgu = null;
                try {

                    // One query object serves every lookup below. It is closed after each query
                    // and disposed before the final VAT stripping.
                    xSorgu = new TSorgu(baglanti);

                    //TEST Cari
                    if (pTesCariKod != "") {

                        // A test customer code, when given, is tried before the document's
                        // customer. Its groups, price group and price list feed the same lookup as
                        // the document customer does further down.
                        TCari xCariTes = new TCari(baglanti);

                        try {
                            // A failed load is ignored, so the lookup then runs with whatever
                            // group codes the TCari holds when it is left unloaded.
                            xCariTes.Kayit_Ac(pTesCariKod);
                        } catch { }

                        // The table is queried only when at least one source is enabled, so the OR
                        // block below never ends up empty.
                        if (baglanti.isFiyatFyGrup || baglanti.isFiyatFyListe || baglanti.isFiyatMusOzel || baglanti.isFiyatMusGrupOzel) {

                            String Str2 = "SELECT F.Fiyat,F.IsKdvDah,F.IsIsk FROM TblFiyatDetay F " +
                                          " WHERE F.SirketKod = '" + SqlStr(baglanti.SirketKod) + "'";
                            // With "AYTAS" in EkParam, rows from every branch of the company
                            // qualify. Otherwise only rows for baglanti.SubeKod qualify.
                            if (baglanti.Parametre.EkParam.IndexOf("AYTAS") == -1) {
                                Str2 = Str2 + "   AND F.SubeKod = " + baglanti.SubeKod.ToString();
                            }
                            Str2 += "   AND (   ";


                            if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_LISK) != -1) {

                                if (baglanti.isFiyatMusOzel) {
                                    // With the _PRM_LISK parameter, a customer row matches on the
                                    // exact pTesCariKod, on '*', on an empty code, or when its
                                    // CariKod is a prefix of the test customer's OKod10S. For
                                    // example, a row coded "12" matches "1234".
                                    Str2 = Str2 + "            (F.Tip = 'M' AND (F.CariKod = '" + SqlStr(pTesCariKod) + "' OR F.CariKod = '*' OR F.CariKod='' OR F.CariKod = SUBSTRING('" + SqlStr(xCariTes.OKod10S) + "',1,LEN(F.CariKod)) )   )";
                                }

                            } else {

                                if (baglanti.isFiyatMusOzel) {
                                    Str2 = Str2 + "            (F.Tip = 'M' AND F.CariKod = '" + SqlStr(pTesCariKod) + "')";
                                }

                            }

                            // Each source clause gets a leading " OR " only if an earlier clause
                            // was emitted. The order is M, O, G, L, and the flags decide which
                            // clauses appear.
                            if (baglanti.isFiyatMusGrupOzel) {
                                if (baglanti.isFiyatMusOzel) {
                                    Str2 += " OR ";
                                }
                                // Type 'O' rows match any of the customer's ten group codes. An
                                // empty group code matches rows whose CariKod is empty.
                                Str2 = Str2 + "         (F.Tip = 'O' AND (F.CariKod='" + SqlStr(xCariTes.Grup1Kod) + "' OR F.CariKod='" + SqlStr(xCariTes.Grup2Kod) + "' OR " +
                                                                       "F.CariKod='" + SqlStr(xCariTes.Grup3Kod) + "' OR F.CariKod='" + SqlStr(xCariTes.Grup4Kod) + "' OR " +
                                                                       "F.CariKod='" + SqlStr(xCariTes.Grup5Kod) + "' OR F.CariKod='" + SqlStr(xCariTes.Grup6Kod) + "' OR " +
                                                                       "F.CariKod='" + SqlStr(xCariTes.Grup7Kod) + "' OR F.CariKod='" + SqlStr(xCariTes.Grup8Kod) + "' OR " +
                                                                       "F.CariKod='" + SqlStr(xCariTes.Grup9Kod) + "' OR F.CariKod='" + SqlStr(xCariTes.Grup10Kod) + "') ) ";
                            }

                            if (baglanti.isFiyatFyGrup) {
                                if (baglanti.isFiyatMusOzel || baglanti.isFiyatMusGrupOzel) {
                                    Str2 += " OR ";
                                }
                                Str2 = Str2 + "          (F.Tip = 'G' AND F.Kod = '" + SqlStr(xCariTes.FiyatGrupKod) + "' ) ";
                            }

                            if (baglanti.isFiyatFyListe) {
                                if (baglanti.isFiyatMusOzel || baglanti.isFiyatMusGrupOzel || baglanti.isFiyatFyGrup) {
                                    Str2 += " OR ";
                                }
                                Str2 = Str2 + "        (F.Tip = 'L' AND F.Kod = '" + SqlStr(xCariTes.FiyatListeKod) + "' ) ";
                            }

                            Str2 += "    ) ";
                            
                            // With "OKOD2_FIYAT" on sales, rows for location pOzelKod2 and rows
                            // with no location both qualify. Lokasyon DESC puts the
                            // location-specific row ahead of the empty one when the other sort
                            // keys tie.
                            if (pIsSatis) {
                                if (baglanti.Parametre.EkParam.IndexOf("OKOD2_FIYAT") != -1) {
                                    Str2 = Str2 + " AND (F.Lokasyon = '" + SqlStr(pOzelKod2) + "' OR F.Lokasyon = '') ";
                                    Str2 = Str2 + "   AND F.BirimEtk = '" + SqlStr(pBirimEtk) + "' " +
                                                  "   AND F.StokKod = '" + SqlStr(pStokKod) + "' ORDER BY F.USira, F.GrupNo DESC, F.CariKod DESC, F.Lokasyon DESC ";
                                }else{                                    
                                    Str2 = Str2 + "   AND F.BirimEtk = '" + SqlStr(pBirimEtk) + "' " +
                                                  "   AND F.StokKod = '" + SqlStr(pStokKod) + "' ORDER BY F.USira, F.GrupNo DESC, F.CariKod DESC ";
                                }
                            } else {
                                Str2 = Str2 + "   AND F.BirimEtk = '" + SqlStr(pBirimEtk) + "' " +
                                              "   AND F.StokKod = '" + SqlStr(pStokKod) + "' ORDER BY F.USira, F.GrupNo DESC, F.CariKod DESC ";
                            }

                            // The ORDER BY decides the winner: lowest USira first, then highest
                            // GrupNo, then highest CariKod. Because of that, a row with an empty
                            // CariKod loses to a non-empty one on a tie.
                            xSorgu.Sorgu_Ac(Str2);

                            // Only the first row is read. A stored price of 0 still counts as
                            // found here, unlike the last-price step below.
                            if (xSorgu.Kayit_Sonraki()) {

                                xResult.Fiyat = Convert.ToDouble(xSorgu.Kayit_Deger("Fiyat"));
                                xResult.isKdvDah = Convert.ToBoolean(xSorgu.Kayit_Deger("IsKdvDah"));
                                xResult.IsIsk = Convert.ToBoolean(xSorgu.Kayit_Deger("IsIsk"));
                                IsFyt = true;
                                OzelFiyat = true;

                            }
                            xSorgu.Kapat();

                        }

                        // Kdv is still 0 at this point, so the division leaves Fiyat unchanged.
                        // The final block repeats this step with the resolved Kdv.
                        if (IsFyt) {
                            xResult.KdvFiyat = xResult.Fiyat;
                            if (xResult.isKdvDah) {
                                xResult.Fiyat = xResult.Fiyat / ((100 + xResult.Kdv) / 100);
                            }
                            xResult.Fiyat = TGenelFuncs.Yuvarla(xResult.Fiyat, baglanti.Parametre.Fiyat_Ondalik);
                            xResult.Kdv = TGenelFuncs.Yuvarla(xResult.Kdv, baglanti.Parametre.Oran_Ondalik);
                        }
                    }

                    //BELGE Cari
                    if (!IsFyt) {

                        // The same lookup, keyed on pCariKod and the document customer's group,
                        // price-group and price-list codes. It runs only when the test customer
                        // yielded nothing.
                        if (baglanti.isFiyatFyGrup || baglanti.isFiyatFyListe || baglanti.isFiyatMusOzel || baglanti.isFiyatMusGrupOzel) {

                            String Str2 = "SELECT F.Fiyat,F.IsKdvDah,F.IsIsk FROM TblFiyatDetay F " +
                                          " WHERE F.SirketKod = '" + SqlStr(baglanti.SirketKod) + "'";
                            if (baglanti.Parametre.EkParam.IndexOf("AYTAS") == -1) {
                                Str2 = Str2 + "   AND F.SubeKod = " + baglanti.SubeKod.ToString();
                            }
                            Str2 += "   AND (   ";


                            if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_LISK) != -1) {

                                if (baglanti.isFiyatMusOzel) {
                                    // Here the _PRM_LISK branch and the plain branch both match on
                                    // pCariKod.
                                    Str2 = Str2 + "            (F.Tip = 'M' AND (F.CariKod = '" + SqlStr(pCariKod) + "' OR F.CariKod = '*' OR F.CariKod='' OR F.CariKod = SUBSTRING('" + SqlStr(pCariOKod1S) + "',1,LEN(F.CariKod)) )   )";
                                }

                            } else {

                                if (baglanti.isFiyatMusOzel) {
                                    Str2 = Str2 + "            (F.Tip = 'M' AND F.CariKod = '" + SqlStr(pCariKod) + "')";
                                }

                            }

                            if (baglanti.isFiyatMusGrupOzel) {
                                if (baglanti.isFiyatMusOzel) {
                                    Str2 += " OR ";
                                }
                                Str2 = Str2 + "         (F.Tip = 'O' AND (F.CariKod='" + SqlStr(Belge.Cari.Grup1Kod) + "' OR F.CariKod='" + SqlStr(Belge.Cari.Grup2Kod) + "' OR " +
                                                                       "F.CariKod='" + SqlStr(Belge.Cari.Grup3Kod) + "' OR F.CariKod='" + SqlStr(Belge.Cari.Grup4Kod) + "' OR " +
                                                                       "F.CariKod='" + SqlStr(Belge.Cari.Grup5Kod) + "' OR F.CariKod='" + SqlStr(Belge.Cari.Grup6Kod) + "' OR " +
                                                                       "F.CariKod='" + SqlStr(Belge.Cari.Grup7Kod) + "' OR F.CariKod='" + SqlStr(Belge.Cari.Grup8Kod) + "' OR " +
                                                                       "F.CariKod='" + SqlStr(Belge.Cari.Grup9Kod) + "' OR F.CariKod='" + SqlStr(Belge.Cari.Grup10Kod) + "') ) ";
                            }

                            if (baglanti.isFiyatFyGrup) {
                                if (baglanti.isFiyatMusOzel || baglanti.isFiyatMusGrupOzel) {
                                    Str2 += " OR ";
                                }
                                Str2 = Str2 + "          (F.Tip = 'G' AND F.Kod = '" + SqlStr(Belge.Cari.FiyatGrupKod) + "' ) ";
                            }

                            if (baglanti.isFiyatFyListe) {
                                if (baglanti.isFiyatMusOzel || baglanti.isFiyatMusGrupOzel || baglanti.isFiyatFyGrup) {
                                    Str2 += " OR ";
                                }
                                Str2 = Str2 + "        (F.Tip = 'L' AND F.Kod = '" + SqlStr(Belge.Cari.FiyatListeKod) + "' ) ";
                            }

                            Str2 += "    ) ";
                            
                            if (pIsSatis) {
                                if (baglanti.Parametre.EkParam.IndexOf("OKOD2_FIYAT") != -1) {
                                    Str2 = Str2 + " AND (F.Lokasyon = '" + SqlStr(pOzelKod2) + "' OR F.Lokasyon = '') ";
                                    Str2 = Str2 + "   AND F.BirimEtk = '" + SqlStr(pBirimEtk) + "' " +
                                                  "   AND F.StokKod = '" + SqlStr(pStokKod) + "' ORDER BY F.USira, F.GrupNo DESC, F.CariKod DESC, F.Lokasyon DESC ";
                                }else{                                    
                                    Str2 = Str2 + "   AND F.BirimEtk = '" + SqlStr(pBirimEtk) + "' " +
                                                  "   AND F.StokKod = '" + SqlStr(pStokKod) + "' ORDER BY F.USira, F.GrupNo DESC, F.CariKod DESC ";
                                }
                            } else {
                                Str2 = Str2 + "   AND F.BirimEtk = '" + SqlStr(pBirimEtk) + "' " +
                                              "   AND F.StokKod = '" + SqlStr(pStokKod) + "' ORDER BY F.USira, F.GrupNo DESC, F.CariKod DESC ";
                            }

                            xSorgu.Sorgu_Ac(Str2);

                            if (xSorgu.Kayit_Sonraki()) {

                                xResult.Fiyat = Convert.ToDouble(xSorgu.Kayit_Deger("Fiyat"));
                                xResult.isKdvDah = Convert.ToBoolean(xSorgu.Kayit_Deger("IsKdvDah"));
                                xResult.IsIsk = Convert.ToBoolean(xSorgu.Kayit_Deger("IsIsk"));
                                IsFyt = true;
                                OzelFiyat = true;

                            }
                            xSorgu.Kapat();

                        }

                    }

                    // Falls back to the item's stored last price for the requested unit. A price
                    // of 0 or less leaves IsFyt false, so the base-unit conversion can still run,
                    // although Fiyat and isKdvDah have already been overwritten.
                    if (!IsFyt) {//Belgedeki Fiyat

                        TStok xStok = null;
                        bool xStokAcDis = true;

                        // The member Stok is reused when it already holds an item code and a first
                        // unit. Otherwise a new TStok is opened for pStokKod and disposed after
                        // use.
                        if (Convert.ToString(Stok.StokKod) != "" && Convert.ToString(Stok.Birim1) != "") {
                            xStokAcDis = false;
                            xStok = Stok;
                        } else {
                            xStok = new TStok(baglanti);
                            xStok.Kayit_Ac(pStokKod);
                        }

                        // pBirimEtk is compared with units 1 to 4 in order. A unit matching none
                        // of them leaves Fiyat at 0.
                        if (xStok.Birim1 == pBirimEtk) {
                            xResult.Fiyat = xStok.SonFiyat1;
                            xResult.isKdvDah = xStok.IsKdvDah1;
                            if (xResult.Fiyat > 0) {
                                IsFyt = true;
                            }
                        } else if (xStok.Birim2 == pBirimEtk) {
                            xResult.Fiyat = xStok.SonFiyat2;
                            xResult.isKdvDah = xStok.IsKdvDah2;
                            if (xResult.Fiyat > 0) {
                                IsFyt = true;
                            }
                        } else if (xStok.Birim3 == pBirimEtk) {
                            xResult.Fiyat = xStok.SonFiyat3;
                            xResult.isKdvDah = xStok.IsKdvDah3;
                            if (xResult.Fiyat > 0) {
                                IsFyt = true;
                            }
                        } else if (xStok.Birim4 == pBirimEtk) {
                            xResult.Fiyat = xStok.SonFiyat4;
                            xResult.isKdvDah = xStok.IsKdvDah4;
                            if (xResult.Fiyat > 0) {
                                IsFyt = true;
                            }
                        }

                        // Only a TStok opened here is disposed, never the shared member Stok.
                        if (xStokAcDis && xStok != null) {
                            xStok.Dispose();
                            xStok = null;
                        }

                    }

                    //----------- IsKdvMuaf -----------------------------
                    TCari xCari = new TCari(baglanti);

                    // A failed customer load is swallowed, and the exemption check then reads
                    // IsKdvMuaf from the unloaded TCari.
                    try {
                        xCari.Kayit_Ac(pCariKod);
                    } catch { }

                    // A VAT-exempt customer gets Kdv 0 and skips every other VAT source.
                    if (xCari.IsKdvMuaf) {
                        xResult.Kdv = 0;
                        IsKdv = true;
                    } else {

                        if (baglanti.isKdvMusOzel) {

                            // Looks up a type 'N' row for this customer, item and unit. Unlike the
                            // price query, this query always filters on SubeKod, even with
                            // "AYTAS".
                            xSorgu.Sorgu_Ac("SELECT Kdv FROM TblFiyatDetay " +
                                          " WHERE SirketKod = '" + SqlStr(baglanti.SirketKod) + "' " +
                                          "   AND SubeKod = " + baglanti.SubeKod.ToString() + " " +
                                          "   AND CariKod = '" + SqlStr(pCariKod) + "' " +
                                          "   AND BirimEtk = '" + SqlStr(pBirimEtk) + "' " +
                                          "   AND StokKod = '" + SqlStr(pStokKod) + "' " +
                                          "   AND Tip = 'N' ");

                            if (xSorgu.Kayit_Sonraki()) {
                                xResult.Kdv = Convert.ToDouble(xSorgu.Kayit_Deger("Kdv"));

                                // A stored rate of 0 counts as not found, so the next source is
                                // tried.
                                if (xResult.Kdv != 0) {
                                    IsKdv = true;
                                }
                            }

                            xSorgu.Kapat();
                        }

                        //BELGE CARI
                        if (!IsKdv) {

                            // The VAT-group row (type 'K') is tried only when the document
                            // customer has a KdvGrupKod.
                            if (baglanti.isKdvGrup && Belge.Cari.KdvGrupKod != "") {

                                xSorgu.Sorgu_Ac("SELECT Kdv FROM TblFiyatDetay " +
                                              " WHERE SirketKod = '" + SqlStr(baglanti.SirketKod) + "' " +
                                              "   AND SubeKod = " + baglanti.SubeKod.ToString() + " " +
                                              "   AND Kod = '" + SqlStr(Belge.Cari.KdvGrupKod) + "' " +
                                              "   AND BirimEtk = '" + SqlStr(pBirimEtk) + "' " +
                                              "   AND StokKod = '" + SqlStr(pStokKod) + "' " +
                                              "   AND Tip = 'K' ");

                                if (xSorgu.Kayit_Sonraki()) {
                                    xResult.Kdv = Convert.ToDouble(xSorgu.Kayit_Deger("Kdv"));

                                    if (xResult.Kdv != 0) {
                                        IsKdv = true;
                                    }
                                }

                                xSorgu.Kapat();
                            }

                            if (!IsKdv) {
                                // This loads the member Stok when it is still empty, so later
                                // steps and callers see it filled.
                                if (Stok.StokKod == "") {
                                    Stok.Kayit_Ac(pStokKod);
                                }
                                // Returns use IadeKdv. Other documents use SatKdv for sales and
                                // AlKdv otherwise.
                                if (pIsIade) {
                                    xResult.Kdv = Stok.IadeKdv;
                                } else {
                                    xResult.Kdv = Stok.SatKdv;
                                    if (!pIsSatis) {
                                        xResult.Kdv = Stok.AlKdv;
                                    }
                                }
                            }
                        }
                    }

                    // With still no price, the price of the item's base unit is looked up and
                    // converted to the requested unit.
                    if (!IsFyt) {//Hammadde Fiyati

                        TStok xStok = null;
                        bool xStokAcDis = true;

                        if (Convert.ToString(Stok.StokKod) != "" && Convert.ToString(Stok.Birim1) != "") {
                            xStokAcDis = false;
                            xStok = Stok;
                        } else {
                            xStok = new TStok(baglanti);
                            xStok.Kayit_Ac(pStokKod);
                        }

                        String pHamBirimEtk = "";
                        // Alan1 holds the number of the base unit, from 1 to 4. Any other value,
                        // or an empty unit name, falls back to Birim1.
                        if (xStok.Alan1 == 1) {
                            pHamBirimEtk = xStok.Birim1;
                        } else if (xStok.Alan1 == 2) {
                            pHamBirimEtk = xStok.Birim2;
                        } else if (xStok.Alan1 == 3) {
                            pHamBirimEtk = xStok.Birim3;
                        } else if (xStok.Alan1 == 4) {
                            pHamBirimEtk = xStok.Birim4;
                        }
                        if (pHamBirimEtk == "") pHamBirimEtk = xStok.Birim1;


                        // When the requested unit already is the base unit, nothing is converted
                        // and Fiyat stays as the last-price step left it. This check also stops
                        // the recursion, because the inner call asks for the base unit itself.
                        if (pHamBirimEtk != pBirimEtk) {

                            // A unit not found among units 2 to 4, such as Birim1, keeps the ratio
                            // 1/1.
                            double BPay = 1; double BPayda = 1;
                            double FBPay = 1; double FBPayda = 1;

                            if (xStok.Birim2 == pBirimEtk) {
                                BPay = xStok.Pay2;
                                BPayda = xStok.Payda2;
                            } else if (xStok.Birim3 == pBirimEtk) {
                                BPay = xStok.Pay3;
                                BPayda = xStok.Payda3;
                            } else if (xStok.Birim4 == pBirimEtk) {
                                BPay = xStok.Pay4;
                                BPayda = xStok.Payda4;
                            }

                            if (xStok.Birim2 == pHamBirimEtk) {
                                FBPay = xStok.Pay2;
                                FBPayda = xStok.Payda2;
                            } else if (xStok.Birim3 == pHamBirimEtk) {
                                FBPay = xStok.Pay3;
                                FBPayda = xStok.Payda3;
                            } else if (xStok.Birim4 == pHamBirimEtk) {
                                FBPay = xStok.Pay4;
                                FBPayda = xStok.Payda4;
                            }

                            // The inner call replaces the whole result, Kdv included, and resolves
                            // VAT for the base unit rather than for pBirimEtk. Passing true for
                            // pIsNotIndeks keeps the index out of the inner call, so only this
                            // call applies it.
                            xResult = Al_StokFiyat(pStokKod, pHamBirimEtk, pDoviz, pCariKod, pCariOKod1S, pPerKod, pTarih, pIsSatis, pIsIade, true, pTesCariKod, pOzelKod2);
                            // The inner call has already stripped VAT and rounded, so the price is
                            // rescaled by both unit ratios. For example, a base-unit price of 10
                            // with base ratio 1/1 and requested Pay 1 and Payda 12 gives 10 * 1 /
                            // 1 * 12 / 1 = 120.
                            xResult.Fiyat = xResult.Fiyat * FBPay / FBPayda * BPayda / BPay;
                            // Cleared so the final block does not strip VAT a second time from a
                            // price that is already net.
                            xResult.isKdvDah = false;
                        }

                        if (xStokAcDis && xStok != null) {
                            xStok.Dispose();
                            xStok = null;
                        }

                    }

                    // EFiyat keeps the price before the index is applied and before VAT is
                    // stripped.
                    xResult.EFiyat = xResult.Fiyat;

                    //------ Skala Uygulama ------
                    bool xIsInx = true;
                    // With _PRM_OZELFYINXSIZ set, a price taken from the price table is kept free
                    // of the index.
                    if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_OZELFYINXSIZ) != -1) {
                        if (OzelFiyat) xIsInx = false;
                    }

                    if (xIsInx && !pIsNotIndeks && baglanti.isFiyatIndeks) {

                        double Fyt = 0;

                        // Finds an index code that lists both this item (RTip 'S', through A) and
                        // one of the document customer's group codes (RTip 'C', through B). The
                        // WHERE conditions on B drop every row without such a match.
                        String Str2 = "SELECT F.Kod, F.Oran FROM TblFiyatIndeksDt A " +
                                     " LEFT JOIN TblFiyatIndeksDt B ON (B.Kod = A.Kod AND B.SirketKod = A.SirketKod) " +
                                     " LEFT JOIN TblFiyatIndeks F ON (F.Kod = A.Kod AND F.SirketKod = A.SirketKod) " +
                                     " WHERE A.SirketKod = '" + SqlStr(baglanti.SirketKod) + "'" +
                                     "   AND A.SubeKod = " + baglanti.SubeKod.ToString() +
                                     "   AND (A.RKod = '" + SqlStr(pStokKod) + "' AND A.RTip = 'S')  " +
                                     "   AND ( " +
                                     "            (B.RKod = '" + SqlStr(Belge.Cari.Grup1Kod) + "' AND B.RTip = 'C') " +
                                     "        OR (B.RKod = '" + SqlStr(Belge.Cari.Grup2Kod) + "' AND B.RTip = 'C') " +
                                     "        OR (B.RKod = '" + SqlStr(Belge.Cari.Grup3Kod) + "' AND B.RTip = 'C') " +
                                     "        OR (B.RKod = '" + SqlStr(Belge.Cari.Grup4Kod) + "' AND B.RTip = 'C') " +
                                     "        OR (B.RKod = '" + SqlStr(Belge.Cari.Grup5Kod) + "' AND B.RTip = 'C') " +
                                     "        OR (B.RKod = '" + SqlStr(Belge.Cari.Grup6Kod) + "' AND B.RTip = 'C') " +
                                     "        OR (B.RKod = '" + SqlStr(Belge.Cari.Grup7Kod) + "' AND B.RTip = 'C') " +
                                     "        OR (B.RKod = '" + SqlStr(Belge.Cari.Grup8Kod) + "' AND B.RTip = 'C') " +
                                     "        OR (B.RKod = '" + SqlStr(Belge.Cari.Grup9Kod) + "' AND B.RTip = 'C') " +
                                     "        OR (B.RKod = '" + SqlStr(Belge.Cari.Grup10Kod) + "' AND B.RTip = 'C') " +
                                     "      ) ";


                        xSorgu.Sorgu_Ac(Str2);

                        // Only the first row's Oran is used. No ORDER BY is given, so when several
                        // index codes match, which one wins is not fixed.
                        if (xSorgu.Kayit_Sonraki()) {

                            Fyt = Convert.ToDouble(xSorgu.Kayit_Deger("Oran"));
                        }
                        xSorgu.Kapat();

                        xResult.Indeks = Fyt;

                        // Both branches amount to Fiyat * (1 + Fyt / 100). For example, 200 with 5
                        // gives 210, and 200 with -10 gives 180.
                        if (Fyt != 0) {
                            if (Fyt > 0) {
                                xResult.Fiyat = xResult.Fiyat + xResult.Fiyat * Fyt / 100;
                            } else {
                                xResult.Fiyat = xResult.Fiyat - xResult.Fiyat * (Fyt * -1) / 100;
                            }
                        }

                    }

                    if (xSorgu != null) xSorgu.Dispose();
                    xSorgu = null;

                    // KdvFiyat takes the price after the index but before VAT stripping, so it
                    // equals the net Fiyat whenever isKdvDah is false. With isKdvDah true, 118 at
                    // Kdv 18 gives KdvFiyat 118 and Fiyat 100.
                    xResult.KdvFiyat = xResult.Fiyat;
                    if (xResult.isKdvDah) {
                        xResult.Fiyat = xResult.Fiyat / ((100 + xResult.Kdv) / 100);
                    }
                    // Rounding happens last, so the index and VAT division work at full precision.
                    xResult.Fiyat = TGenelFuncs.Yuvarla(xResult.Fiyat, baglanti.Parametre.Fiyat_Ondalik);
                    xResult.Kdv = TGenelFuncs.Yuvarla(xResult.Kdv, baglanti.Parametre.Oran_Ondalik);

                } catch (Exception ex) {

                    if (xSorgu != null) xSorgu.Dispose();
                    // Callers get a plain Exception that carries only the message. The original
                    // exception type and stack trace are not kept.
                    throw new Exception(ex.Message);
                }
            }
            return xResult;
        }

        /// <summary>
        /// Doubles single quotes so a value such as O'Neil stays inside its quoted SQL literal, and
        /// turns null into an empty string. Numeric values such as SubeKod are added to the queries
        /// directly, without this function.
        /// </summary>
        private static String SqlStr(String pDeger) {
            return pDeger == null ? "" : pDeger.Replace("'", "''");
        }
    }
}
