/*
 * Checks a sales line's discount percentages and unit price against lower and upper bounds read
 * from TblOranSinir, and computes the line's discount amounts and totals.
 * Kontrol_OranSinir_SonKontrol works in one of two ways: for pIsk -1 it checks the combined
 * cascaded discount and also the price, and otherwise it checks one numbered discount. In both
 * cases it searches for bounds from the most specific product/customer pair out to group-level
 * pairs and stops at the first row found. SqlDeger escapes every value spliced into those queries.
 * Hesapla_KalemTutar fills Isk1Tutar..Isk12Tutar, BdlIskTutar and the net, tax and gross totals.
 * Hesapla_KalemAltIsk then spreads document-level discounts over what is left after the
 * KalemIskTutar that Hesapla_KalemTutar last stored.
 */
using System;


namespace MelmeFen
{
    public partial class TBelgeDetay
    {
        /// <summary>
        /// Turns a value into text that can sit inside a single-quoted SQL literal. Null becomes an
        /// empty string, and each single quote is doubled, so a code such as AB'1 is written as
        /// AB''1 and does not end the literal early.
        /// </summary>
        private static string SqlDeger(object pDeger)
        {
            if (pDeger == null) return "";
            return pDeger.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns 0 when the line passes, or when the document is not a sale. When a discount is
        /// out of range it returns OranSinir.IskUst, except for pIsk 8, which has its own rule
        /// below. pIsk -1 checks the cascaded total of all twelve discounts and the unit price.
        /// pIsk 1 to 12 checks only that one discount, against bounds whose SinirTip matches it.
        /// When isuyar is false, discount warnings and caught errors are not shown.
        /// </summary>
        public double Kontrol_OranSinir_SonKontrol(int pIsk, bool isuyar)
        {
            // Stays 0 for non-sales documents and for any exception caught below, so callers see
            // those cases as passing.
            double rvKontrol = 0;
            if (Belge.FisBelgeTur == TFisBelgeTur.btSatis)
            {
                TGenelFuncs Func = new TGenelFuncs();
              
                try
                {
                    // pTopIskOran ends up as the discount percentage that is compared with IskAlt
                    // and IskUst. pTopFiyatOran is declared but never read.
                    double pTopIskOran = 0;
                    double pTopFiyatOran = 0;
                    // Each pIskTutarN holds discount N as a percentage of the original price,
                    // after the earlier discounts have been taken off, so the sum is the effective
                    // total discount.
                    double pIskTutar1 = 0;
                    double pIskTutar2 = 0;

                    double pIskTutar3 = 0;
                    double pIskTutar4 = 0;
                    double pIskTutar5 = 0;
                    double pIskTutar6 = 0;
                    double pIskTutar7 = 0;
                    double pIskTutar8 = 0;
                    double pIskTutar9 = 0;
                    double pIskTutar10 = 0;
                    double pIskTutar11 = 0;
                    double pIskTutar12 = 0;

                    // The first discount applies to the full price, so its share of the price
                    // equals its rate.
                    pIskTutar1 = Isk1;

                    // When Isk1 is zero, the formula would give (100 - 0) * Isk2 / 100 = Isk2
                    // anyway, so both branches agree. Example: Isk1 10 and Isk2 5 give (100 - 10)
                    // * 5 / 100 = 4.5.
                    if (Isk2 != 0)
                    {
                        if (pIskTutar1 != 0)
                            pIskTutar2 = (100 - Isk1) * Isk2 / 100;
                        else
                            pIskTutar2 = Isk2;
                    }
                    // Each later discount applies to what remains after the earlier ones. Example:
                    // with shares 10 and 4.5 already taken, Isk3 20 gives (100 - 14.5) * 20 / 100
                    // = 17.1.
                    if (Isk3 != 0) pIskTutar3 = (100 - (pIskTutar1 + pIskTutar2)) * Isk3 / 100;
                    if (Isk4 != 0) pIskTutar4 = (100 - (pIskTutar1 + pIskTutar2 + pIskTutar3)) * Isk4 / 100;
                    if (Isk5 != 0) pIskTutar5 = (100 - (pIskTutar1 + pIskTutar2 + pIskTutar3 + pIskTutar4)) * Isk5 / 100;
                    // The same holds from here on; a discount whose rate is zero adds nothing.
                    if (Isk6 != 0) pIskTutar6 = (100 - (pIskTutar1 + pIskTutar2 + pIskTutar3 + pIskTutar4 + pIskTutar5)) * Isk6 / 100;
                    if (Isk7 != 0) pIskTutar7 = (100 - (pIskTutar1 + pIskTutar2 + pIskTutar3 + pIskTutar4 + pIskTutar5 + pIskTutar6)) * Isk7 / 100;
                    if (Isk8 != 0) pIskTutar8 = (100 - (pIskTutar1 + pIskTutar2 + pIskTutar3 + pIskTutar4 + pIskTutar5 + pIskTutar6 + pIskTutar7)) * Isk8 / 100;
                    if (Isk9 != 0) pIskTutar9 = (100 - (pIskTutar1 + pIskTutar2 + pIskTutar3 + pIskTutar4 + pIskTutar5 + pIskTutar6 + pIskTutar7 + pIskTutar8)) * Isk9 / 100;
                    if (Isk10 != 0) pIskTutar10 = (100 - (pIskTutar1 + pIskTutar2 + pIskTutar3 + pIskTutar4 + pIskTutar5 + pIskTutar6 + pIskTutar7 + pIskTutar8 + pIskTutar9)) * Isk10 / 100;
                    if (Isk11 != 0) pIskTutar11 = (100 - (pIskTutar1 + pIskTutar2 + pIskTutar3 + pIskTutar4 + pIskTutar5 + pIskTutar6 + pIskTutar7 + pIskTutar8 + pIskTutar9 + pIskTutar10)) * Isk11 / 100;
                    if (Isk12 != 0) pIskTutar12 = (100 - (pIskTutar1 + pIskTutar2 + pIskTutar3 + pIskTutar4 + pIskTutar5 + pIskTutar6 + pIskTutar7 + pIskTutar8 + pIskTutar9 + pIskTutar10 + pIskTutar11)) * Isk12 / 100;

                    // Example: Isk1 10, Isk2 5 and Isk3 20 give 10 + 4.5 + 17.1 = 31.6, which is
                    // compared against the bounds below when pIsk is -1.
                    pTopIskOran = (pIskTutar1 + pIskTutar2 + pIskTutar3 + pIskTutar4 + pIskTutar5 + pIskTutar6 + pIskTutar7 + pIskTutar8 + pIskTutar9 + pIskTutar10 + pIskTutar11 + pIskTutar12);
                    TSorgu QrySecim = new TSorgu(baglanti);
                    // -1 in each bound means "no bound found". Later steps test for -1 both to
                    // decide whether to keep searching and to decide whether to check a bound at
                    // all.
                    TOranSinir OranSinir = new TOranSinir();
                    OranSinir.FiyatAlt = -1;
                    OranSinir.FiyatUst = -1;
                    OranSinir.IskAlt = -1;
                    OranSinir.IskUst = -1;
                    double Isk = 0;
                    // Combined-discount mode. The search runs over four levels, each tried only
                    // while IskAlt is still -1: product with customer, then product group with
                    // customer, then product with customer group, then product group with customer
                    // group.
                    if (pIsk == -1)
                    {
                        // Most specific level: a bound stored for this exact product (STip 'S')
                        // and this exact customer (CTip 'C'). Rows with IsKalem 1 and SinirTip 'O'
                        // hold the bounds for the total discount.
                        QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                    " WHERE     SKod = '" + SqlDeger(StokKod) + "'" +
                                    "   AND STip = 'S' " +
                                    "   AND CKod = '" + SqlDeger(Belge.CariKod) + "'" +
                                    "   AND CTip = 'C' " +
                                    "   AND IsKalem = 1 " +
                                    "   AND SinirTip = 'O' ");
                        // Only the first row read is used. If no row exists, both discount bounds
                        // stay -1.
                        if (QrySecim.Kayit_Sonraki())
                        {
                            OranSinir.IskAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                            OranSinir.IskUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                        }
                        if (OranSinir.IskAlt == -1)
                        {
                            // Second level: a bound stored for any of the product's ten group
                            // codes, with this exact customer. The group number is written into
                            // STip.
                            QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                              "  WHERE STIP <> 'S' " +
                                              "   AND ( (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10')" +
                                              "       )" +
                                              "   AND CKod = '" + SqlDeger(Belge.CariKod) + "'" +
                                              "   AND CTip = 'C' " +
                                              "   AND IsKalem = 1 " +
                                              "   AND SinirTip = 'O' " +
                                              "  ORDER BY STip DESC ");
                            // Because only the first row is read, the ORDER BY on STip decides
                            // which group's bound wins when several groups have one.
                            if (QrySecim.Kayit_Sonraki())
                            {
                                OranSinir.IskAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                                OranSinir.IskUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                            }
                        }
                        if (OranSinir.IskAlt == -1)
                        {
                            // Third level: this exact product, with any of the customer's ten
                            // group codes. The group number is written into CTip.
                            QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                              " WHERE SKod = '" + SqlDeger(StokKod) + "'" +
                                              "   AND STip = 'S' " +
                                              "   AND ( (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10')" +
                                              "       )" +
                                              "   AND CTip <> 'C' " +
                                              "   AND IsKalem = 1 " +
                                              "   AND SinirTip = 'O' " +
                                              "  ORDER BY CTip DESC ");
                            if (QrySecim.Kayit_Sonraki())
                            {
                                OranSinir.IskAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                                OranSinir.IskUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                            }
                        }
                        if (OranSinir.IskAlt == -1)
                        {
                            // Last level: a product group combined with a customer group. Rows are
                            // ordered by STip first, then by CTip, to pick the single row that is
                            // used.
                            QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                              "  WHERE STip <> 'S' " +
                                              "   AND ( (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10')" +
                                              "       )" +
                                              "   AND ( (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10')" +
                                              "       )" +
                                              "   AND CTip <> 'C' " +
                                              "   AND IsKalem = 1 " +
                                              "   AND SinirTip = 'O' " +
                                              "  ORDER BY STip DESC, CTip DESC");
                            // If this level also finds nothing, IskAlt and IskUst stay -1, and the
                            // discount check below is skipped.
                            if (QrySecim.Kayit_Sonraki()) {
                                OranSinir.IskAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                                OranSinir.IskUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                            }

                        }

                        // Price bounds are loaded only in combined mode. They use IsKalem -1 and
                        // SinirTip 'F', and walk the same four levels, driven by FiyatAlt staying
                        // -1.
                        QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                 " WHERE     SKod = '" + SqlDeger(StokKod) + "'" +
                                 "   AND STip = 'S' " +
                                 "   AND CKod = '" + SqlDeger(Belge.CariKod) + "'" +
                                 "   AND CTip = 'C' " +
                                 "   AND IsKalem = -1 " +
                                 "   AND SinirTip = 'F' ");
                        // When found, FiyatAlt and FiyatUst are the bounds for the unit price.
                        // They are converted to the line's unit further down.
                        if (QrySecim.Kayit_Sonraki())
                        {
                            OranSinir.FiyatAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                            OranSinir.FiyatUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                        }
                        if (OranSinir.FiyatAlt == -1)
                        {
                            // Second price level: a product group with this exact customer, with
                            // the group order set by STip.
                            QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                              "  WHERE STIP <> 'S' " +
                                              "   AND ( (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10')" +
                                              "       )" +
                                              "   AND CKod = '" + SqlDeger(Belge.CariKod) + "'" +
                                              "   AND CTip = 'C' " +
                                              "   AND IsKalem = -1 " +
                                              "   AND SinirTip = 'F' " +
                                              "  ORDER BY STip DESC ");
                            if (QrySecim.Kayit_Sonraki())
                            {
                                OranSinir.FiyatAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                                OranSinir.FiyatUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                            }
                        }
                        if (OranSinir.FiyatAlt == -1)
                        {
                            // Third price level: this exact product with a customer group, with
                            // the group order set by CTip.
                            QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                              " WHERE SKod = '" + SqlDeger(StokKod) + "'" +
                                              "   AND STip = 'S' " +
                                              "   AND ( (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10')" +
                                              "       )" +
                                              "   AND CTip <> 'C' " +
                                              "   AND IsKalem = -1 " +
                                              "   AND SinirTip = 'F' " +
                                              "  ORDER BY CTip DESC ");
                            if (QrySecim.Kayit_Sonraki())
                            {
                                OranSinir.FiyatAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                                OranSinir.FiyatUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                            }
                        }
                        if (OranSinir.FiyatAlt == -1)
                        {
                            // Last price level: a product group with a customer group. If nothing
                            // matches, both price bounds stay -1.
                            QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                              "  WHERE STip <> 'S' " +
                                              "   AND ( (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10')" +
                                              "       )" +
                                              "   AND ( (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10')" +
                                              "       )" +
                                              "   AND CTip <> 'C' " +
                                              "   AND IsKalem = -1 " +
                                              "   AND SinirTip = 'F' " +
                                              "  ORDER BY STip DESC, CTip DESC");
                            if (QrySecim.Kayit_Sonraki())
                            {
                                OranSinir.FiyatAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                                OranSinir.FiyatUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                            }

                        }
                    }
                    else
                    {
                        // Single-discount mode picks the rate for the numbered discount being
                        // checked. A pIsk outside 1 to 12 leaves Isk at 0.
                        if (pIsk == 1)
                            Isk = Isk1;
                        else if (pIsk == 2)
                            Isk = Isk2;
                        else if (pIsk == 3)
                            Isk = Isk3;
                        else if (pIsk == 4)
                            Isk = Isk4;
                        else if (pIsk == 5)
                            Isk = Isk5;
                        else if (pIsk == 6)
                            Isk = Isk6;
                        else if (pIsk == 7)
                            Isk = Isk7;
                        else if (pIsk == 8)
                            Isk = Isk8;
                        else if (pIsk == 9)
                            Isk = Isk9;
                        else if (pIsk == 10)
                            Isk = Isk10;
                        else if (pIsk == 11)
                            Isk = Isk11;
                        else if (pIsk == 12)
                            Isk = Isk12;

                    
                        // Here the rate of that one discount is compared as it stands, not the
                        // cascaded total. Price bounds are not loaded, so they stay -1.
                        pTopIskOran = Isk;
                        String pIskID = "";
                        pIskID = pIsk.ToString();
                        // Discounts 10 to 12 use the letters A to C in SinirTip, so every discount
                        // number fits in one character. The value is spliced in without SqlDeger
                        // because it can only be a number or one of these letters.
                        if (pIsk == 10) pIskID = "A";
                        if (pIsk == 11) pIskID = "B";
                        if (pIsk == 12) pIskID = "C";

                        // Same four-level search as in combined mode, but matching SinirTip to the
                        // discount's id instead of 'O'. The first level is this product with this
                        // customer.
                        QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                      " WHERE     SKod = '" + SqlDeger(StokKod) + "'" +
                                      "   AND STip = 'S' " +
                                      "   AND CKod = '" + SqlDeger(Belge.CariKod) + "'" +
                                      "   AND CTip = 'C' " +
                                      "   AND IsKalem = 1 " +
                                      "   AND SinirTip = '" + pIskID + "' ");
                        if (QrySecim.Kayit_Sonraki())
                        {
                            OranSinir.IskAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                            OranSinir.IskUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                        }
                        QrySecim.Kapat();
                  
                        // Second level for the single discount: a product group with this exact
                        // customer.
                        if (OranSinir.IskAlt == -1)
                        {
                            QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                              "  WHERE STIP <> 'S' " +
                                              "   AND ( (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10')" +
                                              "       )" +
                                              "   AND CKod = '" + SqlDeger(Belge.CariKod) + "'" +
                                              "   AND CTip = 'C' " +
                                              "   AND IsKalem = 1 " +
                                              "   AND SinirTip = '"+pIskID+"' " +
                                              "  ORDER BY STip DESC ");
                            if (QrySecim.Kayit_Sonraki())
                            {
                                OranSinir.IskAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                                OranSinir.IskUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                            }
                            QrySecim.Kapat();
                        }
                        // Third level for the single discount: this exact product with a customer
                        // group.
                        if (OranSinir.IskAlt == -1)
                        {
                            QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                              " WHERE SKod = '" + SqlDeger(StokKod) + "'" +
                                              "   AND STip = 'S' " +
                                              "   AND ( (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10')" +
                                              "       )" +
                                              "   AND CTip <> 'C' " +
                                              "   AND IsKalem = 1 " +
                                              "   AND SinirTip = '"+pIskID+"' " +
                                              "  ORDER BY CTip DESC ");
                            if (QrySecim.Kayit_Sonraki())
                            {
                                OranSinir.IskAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                                OranSinir.IskUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                            }
                            QrySecim.Kapat();
                        }
                        // Last level for the single discount: a product group with a customer
                        // group, ordered by STip and then CTip.
                        if (OranSinir.IskAlt == -1)
                        {
                            QrySecim.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir " +
                                              "  WHERE STip <> 'S' " +
                                              "   AND ( (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
                                              "       OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10')" +
                                              "       )" +
                                              "   AND ( (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
                                              "       OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10')" +
                                              "       )" +
                                              "   AND CTip <> 'C' " +
                                              "   AND IsKalem = 1 " +
                                              "   AND SinirTip = '"+pIskID+"' " +
                                              "  ORDER BY STip DESC, CTip DESC");
                            if (QrySecim.Kayit_Sonraki()) {
                                OranSinir.IskAlt = Convert.ToDouble(QrySecim.Kayit_Deger("AltSinir"));
                                OranSinir.IskUst = Convert.ToDouble(QrySecim.Kayit_Deger("UstSinir"));
                            }
                            QrySecim.Kapat();
                        }

                    }
                    // The query object is released once all lookups are done. Nothing further
                    // below reads from it.
                    QrySecim.Kapat();
                    QrySecim.Dispose();
                    QrySecim = null;
           

                    // Oran carries the upper price bound and Alt the lower one. Both start as
                    // stored, in the terms of Stok.Birim1.
                    double Oran = OranSinir.FiyatUst;
                    double Alt = OranSinir.FiyatAlt;

                    // When the line uses another unit, the bounds are scaled by that unit's
                    // Payda/Pay ratio. Example: an upper bound of 10 with Payda2 12 and Pay2 1
                    // becomes 10 * 12 / 1 = 120 for a Birim2 line. If the unit matches none of
                    // Birim1 to Birim4, the bounds are used unscaled.
                    if (Birim != Stok.Birim1)
                    {
                        if (Birim == Stok.Birim2) { 
                            Oran = Oran * Stok.Payda2 / Stok.Pay2;
                            Alt = Alt * Stok.Payda2 / Stok.Pay2;
                        }
                        else if (Birim == Stok.Birim3)
                        {
                            Oran = Oran * Stok.Payda3 / Stok.Pay3;
                            Alt = Alt * Stok.Payda3 / Stok.Pay3;
                        }
                        else if (Birim == Stok.Birim4)
                        {
                            Oran = Oran * Stok.Payda4 / Stok.Pay4;
                            Alt = Alt * Stok.Payda4 / Stok.Pay4;
                        }
                    }
                    // Rounded to five decimals before they are compared with Fiyat and shown in
                    // the message.
                    Alt = TGenelFuncs.Yuvarla(Alt, 5);
                    Oran = TGenelFuncs.Yuvarla(Oran, 5);
                    // Scaling can change the -1 "no bound" value, for example to -12 with a ratio
                    // of 12. Any negative is reset to -1 so that the "> -1" checks below still
                    // treat it as absent.
                    if (Alt < 0) Alt = -1;
                    if (Oran < 0) Oran = -1;
                 
                    if (OranSinir != null)
                    {
                        // Discount bounds are checked before the price. A discount below its lower
                        // bound is reported first, and the price is then not examined.
                        if ((OranSinir.IskAlt > -1) && (pTopIskOran < OranSinir.IskAlt))
                        {
                            if (isuyar)
                                TGenelFuncs.Goster_Msg(Stok.StokIsim + " " +TMessage.msg_ISKALTSINIR + 
                                 " [" + OranSinir.IskAlt.ToString() + "-" + OranSinir.IskUst + "]",baglanti.activity);
                            // Out-of-range results return the upper discount bound to the caller.
                            rvKontrol = OranSinir.IskUst;
                            // For discount 8 the result is 0, unless the bounds are a positive
                            // fixed value (lower equals upper, for example [5-5]). In that case
                            // that value is returned.
                            if (pIsk == 8)
                            {
                                rvKontrol = 0;
                                if (OranSinir.IskUst > 0 && OranSinir.IskAlt == OranSinir.IskUst)
                                    rvKontrol = OranSinir.IskAlt;
                            }
                        }
                        else if ((OranSinir.IskUst > -1) && (pTopIskOran > OranSinir.IskUst))
                        {
                            if (isuyar)
                                TGenelFuncs.Goster_Msg(Stok.StokIsim + " " + TMessage.msg_ISKUSTSINIR + 
                                " [" + OranSinir.IskAlt.ToString() + "-" + OranSinir.IskUst + "]",baglanti.activity);
                            rvKontrol = OranSinir.IskUst;
                            if (pIsk == 8)
                            {
                                rvKontrol = 0;
                                if (OranSinir.IskUst > 0 && OranSinir.IskAlt == OranSinir.IskUst)
                                    rvKontrol = OranSinir.IskAlt;
                            }
                        }
                        else if (pIsk == -1)
                        {
                            // Compares the line's Fiyat with the lower bound after unit
                            // conversion. A missing bound (-1) skips that side.
                            if ((Alt > -1) && Fiyat < Alt)
                            {
                                TGenelFuncs.Goster_Msg(Stok.StokIsim + " " + TMessage.msg_FYALTSINIR + 
                                    " [" + Alt.ToString() + "-" + Oran.ToString() + "]",baglanti.activity);
                                // A price out of range also returns OranSinir.IskUst. This is -1
                                // if no discount bound was found.
                                rvKontrol = OranSinir.IskUst;
                            }
                            else if ((Oran > -1) && (Fiyat > Oran))
                            {
                                TGenelFuncs.Goster_Msg(Stok.StokIsim + " " + TMessage.msg_FYUSTSINIR + 
                                " [" + Alt.ToString() + "-" + Oran.ToString() + "]",baglanti.activity);
                                rvKontrol = OranSinir.IskUst;
                            }
                            else
                            {
                                rvKontrol = 0;
                            }

                        }
                        else
                        {
                            // Single-discount mode with the discount inside its bounds, or with no
                            // bounds found, passes with 0.
                            rvKontrol = 0;
                        }
                    }
                    OranSinir = null;
                }
                catch (Exception ex)
                {
                    // Any failure in the lookups or conversions is caught here, and the method
                    // returns 0. The error is shown only when isuyar is true.
                    if (isuyar)
                        TGenelFuncs.Goster_HataMsg(ex.Message, "Kontrol_OranSinir", baglanti);
                }
               
            }
       
            return rvKontrol;
        }

        /// <summary>
        /// Computes the line's discount amounts and totals from Miktar, Fiyat or KdvFiyat,
        /// IlaveTutar and the discount rates. pIsKdvDahil selects the tax-inclusive price as the
        /// base. pIskYuvarlama is not read.
        /// </summary>
        public void Hesapla_KalemTutar(bool pIsKdvDahil,bool pIskYuvarlama)
        {
            double iskTut = 0;
            double ttlk2 = 0;
            double ttlk3 = 0;

            double Tutar = Fiyat;
            if (pIsKdvDahil) Tutar = KdvFiyat;

            // ttlk3 is the running amount that is left after each discount in turn. Example:
            // Miktar 2, price 50 and IlaveTutar 0 start it at 100.
            ttlk3 = Miktar * (Tutar + IlaveTutar);

            //Kalem İskontoları
            for (int i = 0; i < baglanti.KosulTipList.Count;i++)
            {
                // A net-based discount cascades. In the example, Isk1 10 on 100 gives 10 and
                // leaves 90, and then Isk2 5 on 90 gives 4.5. If Isk2 is not net-based, it is
                // taken from Miktar * (Tutar + IlaveTutar), which is 100, giving 5.
                if (((TKosulTip)baglanti.KosulTipList[i]).IsNetHesap)
                    iskTut = ttlk3;
                else
                    iskTut = TGenelFuncs.Yuvarla(Miktar * (Tutar + IlaveTutar), baglanti.Parametre.Tutar_Ondalik);

                // Discount amounts are kept at eight decimals, while the running remainder is
                // rounded to the parameter's amount precision.
                byte pIskOndalik = 8;

                if ((i + 1) == 1)
                {
                    Isk1Tutar = TGenelFuncs.Yuvarla(iskTut * Isk1 / 100, pIskOndalik);
                    ttlk2 = Isk1Tutar;
                }
                if ((i + 1) == 2)
                {
                    Isk2Tutar = TGenelFuncs.Yuvarla(iskTut * Isk2 / 100, pIskOndalik);
                    ttlk2 = Isk2Tutar;
                }
                if ((i + 1) == 3)
                {
                    Isk3Tutar = TGenelFuncs.Yuvarla(iskTut * Isk3 / 100, pIskOndalik);
                    ttlk2 = Isk3Tutar;
                }
                if ((i + 1) == 4)
                {
                    Isk4Tutar = TGenelFuncs.Yuvarla(iskTut * Isk4 / 100, pIskOndalik);
                    ttlk2 = Isk4Tutar;
                }
                if ((i + 1) == 5)
                {
                    Isk5Tutar = TGenelFuncs.Yuvarla(iskTut * Isk5 / 100, pIskOndalik);
                    ttlk2 = Isk5Tutar;
                }
                if ((i + 1) == 6)
                {
                    Isk6Tutar = TGenelFuncs.Yuvarla(iskTut * Isk6 / 100, pIskOndalik);
                    ttlk2 = Isk6Tutar;
                }
                if ((i + 1) == 7)
                {
                    Isk7Tutar = TGenelFuncs.Yuvarla(iskTut * Isk7 / 100, pIskOndalik);
                    ttlk2 = Isk7Tutar;
                }
                if ((i + 1) == 8)
                {
                    Isk8Tutar = TGenelFuncs.Yuvarla(iskTut * Isk8 / 100, pIskOndalik);
                    ttlk2 = Isk8Tutar;
                }
                if ((i + 1) == 9)
                {
                    Isk9Tutar = TGenelFuncs.Yuvarla(iskTut * Isk9 / 100, pIskOndalik);
                    ttlk2 = Isk9Tutar;
                }
                if ((i + 1) == 10)
                {
                    Isk10Tutar = TGenelFuncs.Yuvarla(iskTut * Isk10 / 100, pIskOndalik);
                    ttlk2 = Isk10Tutar;
                }
                if ((i + 1) == 11)
                {
                    Isk11Tutar = TGenelFuncs.Yuvarla(iskTut * Isk11 / 100, pIskOndalik);
                    ttlk2 = Isk11Tutar;
                }
                if ((i + 1) == 12)
                {
                    Isk12Tutar = TGenelFuncs.Yuvarla(iskTut * Isk12 / 100, pIskOndalik);
                    ttlk2 = Isk12Tutar;
                }
                // The discount just computed is taken off the remainder, so the next net-based
                // discount sees the reduced base.
                ttlk3 = TGenelFuncs.Yuvarla(ttlk3 - ttlk2, baglanti.Parametre.Tutar_Ondalik);
            }

            // The BdlIsk percentage is applied to Miktar * Tutar without IlaveTutar, and is not
            // affected by the cascade above. Example: Miktar 2, Tutar 50 and BdlIsk 3 give 3.
            BdlIskTutar = TGenelFuncs.Yuvarla(Miktar * Tutar * BdlIsk / 100,baglanti.Parametre.Tutar_Ondalik);
            // BrutTutar is left unrounded, and it includes IlaveTutar.
            BrutTutar = Miktar * (Tutar+IlaveTutar);
            // The sum covers all twelve amounts whatever their stored values, plus BdlIskTutar.
            KalemIskTutar = Isk1Tutar + Isk2Tutar + Isk3Tutar + Isk4Tutar + Isk5Tutar + Isk6Tutar + Isk7Tutar + Isk8Tutar + Isk9Tutar + Isk10Tutar + Isk11Tutar + Isk12Tutar + BdlIskTutar;
            // AltIskTutar is read as it stands. This method does not set it, so the net reflects
            // whatever document-level discount was last stored on the line.
            NetTutar = BrutTutar - (KalemIskTutar + AltIskTutar);
            // Tax is Kdv percent of the net. Example: a net of 85.5 with Kdv 18 gives 15.39, and a
            // GenelToplam of 100.89.
            KdvTutar = NetTutar * Kdv / 100;
            GenelToplam = NetTutar + KdvTutar;
        }

        /// <summary>
        /// Spreads up to five document-level discount rates from Belge over this line. Each rate is
        /// applied in turn to what remains of the line after KalemIskTutar and the earlier document
        /// discounts. pKlmKapak is not read.
        /// </summary>
        public void Hesapla_KalemAltIsk(double pBelgeNetTutar, double pKlmKapak, bool pIsKdvDah)
        {
            double pAltIskTutar = 0;
            // pIsKdvDah selects the tax-inclusive price as the base, in the same way as in
            // Hesapla_KalemTutar.
            double pBirimTutar = Fiyat;
            if (pIsKdvDah) pBirimTutar = KdvFiyat;
           
            // pKlmTutar is computed but not used further.
            double pKlmTutar = TGenelFuncs.Yuvarla(Miktar * pBirimTutar,baglanti.Parametre.Tutar_Ondalik);
            
            // All five amounts are cleared first, so a rate that is zero, or a remainder that is
            // already used up, leaves its amount at 0.
            AIsk1Tutar = 0;
            AIsk2Tutar = 0;
            AIsk3Tutar = 0;
            AIsk4Tutar = 0;
            AIsk5Tutar = 0;

            double pIsk = 0;
            // The starting remainder is the unrounded line amount minus KalemIskTutar. For this to
            // reflect the current discounts, Hesapla_KalemTutar must already have run for the
            // current values.
            pAltIskTutar = (Miktar * pBirimTutar) - KalemIskTutar;
            
            // pIsk is pBelgeNetTutar * rate / 100, and it is then divided by pBelgeNetTutar again,
            // so the result equals remainder * rate / 100. Example: Miktar 3, Fiyat 40 and
            // KalemIskTutar 20 leave 100, and AIsk1 10 gives 10. When pBelgeNetTutar is 0, the
            // double division 0/0 gives NaN.
            if (pAltIskTutar > 0 && Belge.AIsk1 > 0)
            {
                pIsk = pBelgeNetTutar / 100 * Belge.AIsk1;
                AIsk1Tutar = pAltIskTutar * pIsk / pBelgeNetTutar;
            }

            // Each later document discount works on the remainder after the earlier ones. In the
            // example, 100 - 10 = 90, and AIsk2 5 gives 4.5.
            pAltIskTutar = pAltIskTutar - AIsk1Tutar;
            if (pAltIskTutar > 0 && Belge.AIsk2 > 0)
            {
                pIsk = pBelgeNetTutar / 100 * Belge.AIsk2;
                AIsk2Tutar = pAltIskTutar * pIsk / pBelgeNetTutar;
            }
            // Subtracting a zero amount leaves the remainder unchanged, so skipped discounts do
            // not shift the base of the later ones.
            pAltIskTutar = pAltIskTutar - AIsk2Tutar;
            if (pAltIskTutar > 0 && Belge.AIsk3 > 0)
            {
                pIsk = pBelgeNetTutar / 100 * Belge.AIsk3;
                AIsk3Tutar = pAltIskTutar * pIsk / pBelgeNetTutar;
            }
            // Same step for the third rate. A remainder at or below zero stops any further
            // document discount on this line.
            pAltIskTutar = pAltIskTutar - AIsk3Tutar;
            if (pAltIskTutar > 0 && Belge.AIsk4 > 0)
            {
                pIsk = pBelgeNetTutar / 100 * Belge.AIsk4;
                AIsk4Tutar = pAltIskTutar * pIsk / pBelgeNetTutar;
            }
            // Same step for the fourth rate, on the remainder left after AIsk1Tutar to AIsk3Tutar.
            pAltIskTutar = pAltIskTutar - AIsk4Tutar;
            // The fifth rate is the last one. The remainder after it is not stored, and these
            // amounts are not summed into AltIskTutar here.
            if (pAltIskTutar > 0 && Belge.AIsk5 > 0)
            {
                pIsk = pBelgeNetTutar / 100 * Belge.AIsk5;
                AIsk5Tutar = pAltIskTutar * pIsk / pBelgeNetTutar;
            }
        }


    }//TBelgeDetay
}//NameSpc
