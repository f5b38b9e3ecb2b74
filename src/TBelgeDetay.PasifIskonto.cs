/*
 * Works on the lines in Belge.BelgeKalem and on two lookup lists kept on baglanti: the
 * special-group rows in memOzelGrp and the rule types in KosulTipList. Al_KosulToplamPasifIsk
 * walks every line, decides whether the rule's target covers that line, and writes directly into
 * the matching line objects. Bul_KosulTipKacinci only reads KosulTipList and turns a rule type
 * code into a 1-based position, or -1. Neither method keeps state between calls; each reads the
 * lists as they stand when it is called.
 */
using System;
using System.Collections;
using System.Web;

namespace MelmeFen
{
    public partial class TBelgeDetay
    {
        /// <summary>
        /// pStokTip and pStokAlan describe what the rule targets, and pDeger is the code the target
        /// must equal. pDeger is compared as a string in every branch. For each matching line,
        /// discount level pIsk is set to 0 and its IsIskN flag is raised. A pIsk outside 1 to 8
        /// leaves matched lines unchanged.
        /// </summary>
        private double Al_KosulToplamPasifIsk(string pStokAlan, string pDeger, int pBirim, int pDegerTip, int pStokTip, int pIsk)
        {
            double toplam = 0;
            TBelgeClassUtil belgeClassUtil = new TBelgeClassUtil(baglanti);
            ArrayList pasifList = new ArrayList();

            // Each element is cast to TBelgeDetay, so every entry of BelgeKalem must be of that
            // type or the cast throws.
            for (int i = 0; i < Belge.BelgeKalem.Count; i++)
            {
                // Lines with a nonzero BdlIsk are never changed, whatever the rule targets.
                if (((TBelgeDetay)Belge.BelgeKalem[i]).BdlIsk == 0)
                {
                    // varmi is reset for every line, so a match on one line never carries over to
                    // the next.
                    bool varmi = false;

                    // A pStokTip of -1 means the target is named by the field name in pStokAlan.
                    // Any other value names the target by number: 0 for the product code, 11 for a
                    // special group, and anything else as a group field index.
                    if (pStokTip == -1)
                    {
                        // OzelGrup is the only field name resolved by scanning the special-group
                        // list; every other name is read from the product through
                        // Al_StokClassValue.
                        if (pStokAlan == "OzelGrup")
                        {
                            // A special group is the set of memOzelGrp rows that share one Kod.
                            // Each row's Tip says what its DKod is compared with: 0 means the
                            // line's product code, and 1 to 10 mean the product's Grup1Kod to
                            // Grup10Kod. Rows with any other Tip are ignored.
                            for (int j = 0; j < baglanti.memOzelGrp.Count; j++)
                            {
                                if (((TOzelGrp)baglanti.memOzelGrp[j]).Kod == pDeger)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 0)
                                    {
                                        // A product-code row ends the scan at once on a hit. Group
                                        // rows below set varmi but let the loop continue, which
                                        // cannot change the outcome because nothing in the loop
                                        // sets varmi back to false.
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).StokKod)
                                        {
                                            varmi = true;
                                            break;
                                        }
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 1)
                                    {
                                        // Group rows read the line's Stok object, so it must be
                                        // present for these comparisons.
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup1Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 2)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup2Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 3)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup3Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 4)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup4Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 5)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup5Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 6)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup6Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 7)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup7Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 8)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup8Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 9)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup9Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 10)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup10Kod)
                                            varmi = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Al_StokClassValue resolves the field named pStokAlan on the line's
                            // product and returns it wrapped in a TBelgeClassValue.
                            TBelgeClassValue stokClassValue = belgeClassUtil.Al_StokClassValue(pStokAlan, ((TBelgeDetay)Belge.BelgeKalem[i]).Stok);
                            // Deger is converted to a string before the comparison, and string ==
                            // is ordinal and case-sensitive, so pDeger must match that text
                            // exactly.
                            if (Convert.ToString(stokClassValue.Deger) == pDeger)
                                varmi = true;
                            stokClassValue = null;
                        }
                    }
                    else
                    {
                        // Numbered targets start here; 0 compares the line's product code directly
                        // with pDeger.
                        if (pStokTip == 0)
                        {
                            if (((TBelgeDetay)Belge.BelgeKalem[i]).StokKod == pDeger)
                                varmi = true;
                        }
                        else if (pStokTip == 11)
                        {
                            // 11 runs the same special-group scan as the OzelGrup field name
                            // above, so both ways of naming a special group select the same lines.
                            for (int j = 0; j < baglanti.memOzelGrp.Count; j++)
                            {
                                if (((TOzelGrp)baglanti.memOzelGrp[j]).Kod == pDeger)
                                {
                                    if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 0)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).StokKod)
                                        {
                                            varmi = true;
                                            break;
                                        }
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 1)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup1Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 2)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup2Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 3)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup3Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 4)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup4Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 5)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup5Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 6)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup6Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 7)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup7Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 8)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup8Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 9)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup9Kod)
                                            varmi = true;
                                    }
                                    else if (((TOzelGrp)baglanti.memOzelGrp[j]).Tip == 10)
                                    {
                                        if (((TOzelGrp)baglanti.memOzelGrp[j]).DKod == ((TBelgeDetay)Belge.BelgeKalem[i]).Stok.Grup10Kod)
                                            varmi = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any other number builds the field name from itself; for example,
                            // pStokTip 4 reads Grup4Kod through Al_StokClassValue. The value is
                            // then compared as a string, just like the named-field branch.
                            TBelgeClassValue stokClassValue = belgeClassUtil.Al_StokClassValue("Grup" + pStokTip.ToString() + "Kod", ((TBelgeDetay)Belge.BelgeKalem[i]).Stok);
                            if (Convert.ToString(stokClassValue.Deger) == pDeger)
                                varmi = true;
                        }
                    }
                    // A matched line gets the chosen level cleared and its flag set together, so
                    // the level reads as 0 and is marked as set.
                    if (varmi)
                    {
                        // pIsk picks one of the eight discount levels; for example, pIsk 3 sets
                        // Isk3 to 0 and IsIsk3 to true. No other level on the line is touched.
                        if (pIsk == 1)
                        {
                            ((TBelgeDetay)Belge.BelgeKalem[i]).Isk1 = 0;
                            ((TBelgeDetay)Belge.BelgeKalem[i]).IsIsk1 = true;
                        }
                        else if (pIsk == 2)
                        {
                            ((TBelgeDetay)Belge.BelgeKalem[i]).Isk2 = 0;
                            ((TBelgeDetay)Belge.BelgeKalem[i]).IsIsk2 = true;
                        }
                        else if (pIsk == 3)
                        {
                            ((TBelgeDetay)Belge.BelgeKalem[i]).Isk3 = 0;
                            ((TBelgeDetay)Belge.BelgeKalem[i]).IsIsk3 = true;
                        }
                        else if (pIsk == 4)
                        {
                            ((TBelgeDetay)Belge.BelgeKalem[i]).Isk4 = 0;
                            ((TBelgeDetay)Belge.BelgeKalem[i]).IsIsk4 = true;
                        }
                        else if (pIsk == 5)
                        {
                            ((TBelgeDetay)Belge.BelgeKalem[i]).Isk5 = 0;
                            ((TBelgeDetay)Belge.BelgeKalem[i]).IsIsk5 = true;
                        }
                        else if (pIsk == 6)
                        {
                            ((TBelgeDetay)Belge.BelgeKalem[i]).Isk6 = 0;
                            ((TBelgeDetay)Belge.BelgeKalem[i]).IsIsk6 = true;
                        }
                        else if (pIsk == 7)
                        {
                            ((TBelgeDetay)Belge.BelgeKalem[i]).Isk7 = 0;
                            ((TBelgeDetay)Belge.BelgeKalem[i]).IsIsk7 = true;
                        }
                        else if (pIsk == 8)
                        {
                            ((TBelgeDetay)Belge.BelgeKalem[i]).Isk8 = 0;
                            ((TBelgeDetay)Belge.BelgeKalem[i]).IsIsk8 = true;
                        }
                    }
                }
            }
            pasifList.Clear();
            pasifList = null;
            belgeClassUtil = null;

            return toplam;
        }

        /// <summary>
        /// Returns the 1-based position of the rule type whose Kod equals pKod, counting only types
        /// whose IsGenel is false. Returns -1 when no such type exists or when the found type has
        /// IsMerkez set.
        /// </summary>
        private int Bul_KosulTipKacinci(string pKod)
        {
            int kacinci = -1;

            // The counter starts at 1 and grows only for the non-general types passed over, so
            // general types never shift the position.
            int kosulTipKacinci = 1;
            for (int i = 0; i < baglanti.KosulTipList.Count; i++)
            {
                // General types are skipped entirely: they can neither match pKod nor add to the
                // count.
                if (!((TKosulTip)baglanti.KosulTipList[i]).IsGenel)
                {
                    // The first non-general type with this code decides the result, so a later
                    // duplicate is never reached.
                    if (((TKosulTip)baglanti.KosulTipList[i]).Kod == pKod)
                    {
                        // A type with IsMerkez yields -1, the same value as not found, so a caller
                        // cannot tell these two cases apart from the result alone.
                        if (((TKosulTip)baglanti.KosulTipList[i]).IsMerkez)
                        {
                            kacinci = -1;
                            break;
                        }
                        else
                        {
                            // Example: for a list of general A, non-general B and non-general C
                            // with pKod C, passing B raises the counter to 2, and C then returns
                            // 2.
                            kacinci = kosulTipKacinci;
                            break;
                        }
                    }
                    else
                        kosulTipKacinci++;
                }
            }
            // If the loop ends without a match, kacinci keeps its initial -1; an empty
            // KosulTipList also gives -1.
            return kacinci;
        }
    }
}
