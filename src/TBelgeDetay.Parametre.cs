/*
 * Prepares one sales document line for storage and checks it against price limits. Ekle_Parametre
 * fills a caller-supplied TSorgu with every stored field of the line, and the caller then runs the
 * procedure. Al_MaxID reads the highest Id in OutBelgeDetay over the shared baglanti connection
 * and returns the value above it. IsOranSinirVarForFiyat checks TblOranSinir at four levels, from
 * most specific to least, and stops at the first level whose row moves the lower bound off -1.
 * SqlMetin makes every code that these queries embed safe to place inside a quoted SQL literal.
 */
using System;

namespace MelmeFen
{
    public partial class TBelgeDetay
    {

        void Ekle_Parametre(TSorgu pSorgu, bool pIsDuzelt)
        {
            // Runs before any parameter is added, so a pSorgu reused for several lines starts from
            // a cleared list rather than carrying the previous line's values along with these.
            pSorgu.Sp_Parametre_Temizle();

            // String parameters pass a size as the third argument (15 here). Numeric, boolean and
            // date parameters use the overload without a size.
            pSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, SirketKod);
            pSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, Subekod);
            // With pIsDuzelt false, @Id goes in with this line's Id. With pIsDuzelt true, the list
            // holds one parameter fewer and everything after it is unchanged.
            if (!pIsDuzelt)//DÜZELT DEĞİLSE
                pSorgu.Sp_Parametre_Ekle("@Id", System.Data.DbType.Int32, Id);
            pSorgu.Sp_Parametre_Ekle("@BelgeId", System.Data.DbType.Int32, BelgeId);
            pSorgu.Sp_Parametre_Ekle("@FisNo", System.Data.DbType.String, 15, FisNo);
            pSorgu.Sp_Parametre_Ekle("@StokKod", System.Data.DbType.String, 35, StokKod);
            pSorgu.Sp_Parametre_Ekle("@Kdv", System.Data.DbType.Double, Kdv);
            pSorgu.Sp_Parametre_Ekle("@Miktar", System.Data.DbType.Double, Miktar);
            pSorgu.Sp_Parametre_Ekle("@BazMiktar", System.Data.DbType.Double, BazMiktar);
            pSorgu.Sp_Parametre_Ekle("@Birim", System.Data.DbType.String, 3, Birim);
            pSorgu.Sp_Parametre_Ekle("@Fiyat", System.Data.DbType.Double, Fiyat);
            pSorgu.Sp_Parametre_Ekle("@IdKdvDah", System.Data.DbType.Boolean, IsKdvDah);
            pSorgu.Sp_Parametre_Ekle("@Gc", System.Data.DbType.Int32, Gc);
            pSorgu.Sp_Parametre_Ekle("@KalemTip", System.Data.DbType.String, 1, KalemTip);
            pSorgu.Sp_Parametre_Ekle("@Tarih", System.Data.DbType.DateTime, Tarih);
            pSorgu.Sp_Parametre_Ekle("@VTarih", System.Data.DbType.DateTime, VTarih);
            pSorgu.Sp_Parametre_Ekle("@VadeGun", System.Data.DbType.Int32, VadeGun);
            pSorgu.Sp_Parametre_Ekle("@SonKullTarih", System.Data.DbType.DateTime, SonKullTarih);
            pSorgu.Sp_Parametre_Ekle("@BelgeTip", System.Data.DbType.String, 1, BelgeTip);
            pSorgu.Sp_Parametre_Ekle("@BelgeTur", System.Data.DbType.String, 1, BelgeTur);
            pSorgu.Sp_Parametre_Ekle("@BelgeCins", System.Data.DbType.String, 1, BelgeCins);
            pSorgu.Sp_Parametre_Ekle("@SebepKod", System.Data.DbType.String, 10, SebepKod);
            pSorgu.Sp_Parametre_Ekle("@CariKod", System.Data.DbType.String, 15, CariKod);
            pSorgu.Sp_Parametre_Ekle("@ReyonKod", System.Data.DbType.String, 10, ReyonKod);
            pSorgu.Sp_Parametre_Ekle("@EmanetMiktar", System.Data.DbType.Double, EmanetMiktar);
            pSorgu.Sp_Parametre_Ekle("@ParasalMiktar", System.Data.DbType.Double, ParasalMiktar);
            pSorgu.Sp_Parametre_Ekle("@Miktar2", System.Data.DbType.Double, Miktar2);
            pSorgu.Sp_Parametre_Ekle("@CikisTip", System.Data.DbType.String, 2, CikisTip);
            // Discount slots 1 to 12 each send three values in the same order: the rate, the
            // discount's Id and the computed amount.
            pSorgu.Sp_Parametre_Ekle("@Isk1", System.Data.DbType.Double, Isk1);
            pSorgu.Sp_Parametre_Ekle("@Isk1Id", System.Data.DbType.Int32, Isk1Id);
            pSorgu.Sp_Parametre_Ekle("@Isk1Tutar", System.Data.DbType.Double, Isk1Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk2", System.Data.DbType.Double, Isk2);
            pSorgu.Sp_Parametre_Ekle("@Isk2Id", System.Data.DbType.Int32, Isk2Id);
            pSorgu.Sp_Parametre_Ekle("@Isk2Tutar", System.Data.DbType.Double, Isk2Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk3", System.Data.DbType.Double, Isk3);
            pSorgu.Sp_Parametre_Ekle("@Isk3Id", System.Data.DbType.Int32, Isk3Id);
            pSorgu.Sp_Parametre_Ekle("@Isk3Tutar", System.Data.DbType.Double, Isk3Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk4", System.Data.DbType.Double, Isk4);
            pSorgu.Sp_Parametre_Ekle("@Isk4Id", System.Data.DbType.Int32, Isk4Id);
            pSorgu.Sp_Parametre_Ekle("@Isk4Tutar", System.Data.DbType.Double, Isk4Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk5", System.Data.DbType.Double, Isk5);
            pSorgu.Sp_Parametre_Ekle("@Isk5Id", System.Data.DbType.Int32, Isk5Id);
            pSorgu.Sp_Parametre_Ekle("@Isk5Tutar", System.Data.DbType.Double, Isk5Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk6", System.Data.DbType.Double, Isk6);
            pSorgu.Sp_Parametre_Ekle("@Isk6Id", System.Data.DbType.Int32, Isk6Id);
            pSorgu.Sp_Parametre_Ekle("@Isk6Tutar", System.Data.DbType.Double, Isk6Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk7", System.Data.DbType.Double, Isk7);
            pSorgu.Sp_Parametre_Ekle("@Isk7Id", System.Data.DbType.Int32, Isk7Id);
            pSorgu.Sp_Parametre_Ekle("@Isk7Tutar", System.Data.DbType.Double, Isk7Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk8", System.Data.DbType.Double, Isk8);
            pSorgu.Sp_Parametre_Ekle("@Isk8Id", System.Data.DbType.Int32, Isk8Id);
            pSorgu.Sp_Parametre_Ekle("@Isk8Tutar", System.Data.DbType.Double, Isk8Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk9", System.Data.DbType.Double, Isk9);
            pSorgu.Sp_Parametre_Ekle("@Isk9Id", System.Data.DbType.Int32, Isk9Id);
            pSorgu.Sp_Parametre_Ekle("@Isk9Tutar", System.Data.DbType.Double, Isk9Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk10", System.Data.DbType.Double, Isk10);
            pSorgu.Sp_Parametre_Ekle("@Isk10Id", System.Data.DbType.Int32, Isk10Id);
            pSorgu.Sp_Parametre_Ekle("@Isk10Tutar", System.Data.DbType.Double, Isk10Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk11", System.Data.DbType.Double, Isk11);
            pSorgu.Sp_Parametre_Ekle("@Isk11Id", System.Data.DbType.Int32, Isk11Id);
            pSorgu.Sp_Parametre_Ekle("@Isk11Tutar", System.Data.DbType.Double, Isk11Tutar);
            pSorgu.Sp_Parametre_Ekle("@Isk12", System.Data.DbType.Double, Isk12);
            pSorgu.Sp_Parametre_Ekle("@Isk12Id", System.Data.DbType.Int32, Isk12Id);
            pSorgu.Sp_Parametre_Ekle("@Isk12Tutar", System.Data.DbType.Double, Isk12Tutar);
            // Each of the twelve discount slots then sends four further values, KO1 to KO4, which
            // gives 48 parameters in this block, all typed as Double.
            pSorgu.Sp_Parametre_Ekle("@Isk1KO1", System.Data.DbType.Double, Isk1KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk1KO2", System.Data.DbType.Double, Isk1KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk1KO3", System.Data.DbType.Double, Isk1KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk1KO4", System.Data.DbType.Double, Isk1KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk2KO1", System.Data.DbType.Double, Isk2KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk2KO2", System.Data.DbType.Double, Isk2KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk2KO3", System.Data.DbType.Double, Isk2KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk2KO4", System.Data.DbType.Double, Isk2KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk3KO1", System.Data.DbType.Double, Isk3KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk3KO2", System.Data.DbType.Double, Isk3KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk3KO3", System.Data.DbType.Double, Isk3KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk3KO4", System.Data.DbType.Double, Isk3KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk4KO1", System.Data.DbType.Double, Isk4KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk4KO2", System.Data.DbType.Double, Isk4KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk4KO3", System.Data.DbType.Double, Isk4KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk4KO4", System.Data.DbType.Double, Isk4KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk5KO1", System.Data.DbType.Double, Isk5KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk5KO2", System.Data.DbType.Double, Isk5KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk5KO3", System.Data.DbType.Double, Isk5KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk5KO4", System.Data.DbType.Double, Isk5KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk6KO1", System.Data.DbType.Double, Isk6KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk6KO2", System.Data.DbType.Double, Isk6KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk6KO3", System.Data.DbType.Double, Isk6KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk6KO4", System.Data.DbType.Double, Isk6KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk7KO1", System.Data.DbType.Double, Isk7KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk7KO2", System.Data.DbType.Double, Isk7KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk7KO3", System.Data.DbType.Double, Isk7KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk7KO4", System.Data.DbType.Double, Isk7KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk8KO1", System.Data.DbType.Double, Isk8KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk8KO2", System.Data.DbType.Double, Isk8KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk8KO3", System.Data.DbType.Double, Isk8KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk8KO4", System.Data.DbType.Double, Isk8KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk9KO1", System.Data.DbType.Double, Isk9KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk9KO2", System.Data.DbType.Double, Isk9KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk9KO3", System.Data.DbType.Double, Isk9KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk9KO4", System.Data.DbType.Double, Isk9KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk10KO1", System.Data.DbType.Double, Isk10KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk10KO2", System.Data.DbType.Double, Isk10KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk10KO3", System.Data.DbType.Double, Isk10KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk10KO4", System.Data.DbType.Double, Isk10KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk11KO1", System.Data.DbType.Double, Isk11KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk11KO2", System.Data.DbType.Double, Isk11KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk11KO3", System.Data.DbType.Double, Isk11KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk11KO4", System.Data.DbType.Double, Isk11KO4);
            pSorgu.Sp_Parametre_Ekle("@Isk12KO1", System.Data.DbType.Double, Isk12KO1);
            pSorgu.Sp_Parametre_Ekle("@Isk12KO2", System.Data.DbType.Double, Isk12KO2);
            pSorgu.Sp_Parametre_Ekle("@Isk12KO3", System.Data.DbType.Double, Isk12KO3);
            pSorgu.Sp_Parametre_Ekle("@Isk12KO4", System.Data.DbType.Double, Isk12KO4);
            // The Bdl trio follows the same rate, Id and amount pattern as the numbered discount
            // slots.
            pSorgu.Sp_Parametre_Ekle("@BdlIsk", System.Data.DbType.Double, BdlIsk);
            pSorgu.Sp_Parametre_Ekle("@BdlId", System.Data.DbType.Int32, BdlId);
            pSorgu.Sp_Parametre_Ekle("@BdlIskTutar", System.Data.DbType.Double, BdlIskTutar);
            pSorgu.Sp_Parametre_Ekle("@IsBedelsiz", System.Data.DbType.Boolean, IsBedelsiz);
            pSorgu.Sp_Parametre_Ekle("@IsYuzdeSepet", System.Data.DbType.Boolean, IsYuzdeSepet);
            pSorgu.Sp_Parametre_Ekle("@BagKalemSira", System.Data.DbType.Int32, BagKalemSira);
            pSorgu.Sp_Parametre_Ekle("@SepetKod", System.Data.DbType.String, 10, SepetKod);
            pSorgu.Sp_Parametre_Ekle("@SepetId", System.Data.DbType.Int32, SepetId);
            // Only five AIsk amounts are sent, with no rate or Id beside them, unlike the twelve
            // Isk slots above.
            pSorgu.Sp_Parametre_Ekle("@AIsk1Tutar", System.Data.DbType.Double, AIsk1Tutar);
            pSorgu.Sp_Parametre_Ekle("@AIsk2Tutar", System.Data.DbType.Double, AIsk2Tutar);
            pSorgu.Sp_Parametre_Ekle("@AIsk3Tutar", System.Data.DbType.Double, AIsk3Tutar);
            pSorgu.Sp_Parametre_Ekle("@AIsk4Tutar", System.Data.DbType.Double, AIsk4Tutar);
            pSorgu.Sp_Parametre_Ekle("@AIsk5Tutar", System.Data.DbType.Double, AIsk5Tutar);
            // The currency code is sent as a 3-character string, next to the price in that
            // currency and its exchange rate.
            pSorgu.Sp_Parametre_Ekle("@Doviz", System.Data.DbType.String, 3, Doviz);
            pSorgu.Sp_Parametre_Ekle("@DovizFiyat", System.Data.DbType.Double, DovizFiyat);
            pSorgu.Sp_Parametre_Ekle("@DovizKur", System.Data.DbType.Double, DovizKur);
            pSorgu.Sp_Parametre_Ekle("@EkN1", System.Data.DbType.Double, EkN1);
            pSorgu.Sp_Parametre_Ekle("@EkN2", System.Data.DbType.Double, EkN2);
            pSorgu.Sp_Parametre_Ekle("@EkN3", System.Data.DbType.Double, EkN3);
            pSorgu.Sp_Parametre_Ekle("@EkS1", System.Data.DbType.String, 30, EkS1);
            pSorgu.Sp_Parametre_Ekle("@EkS2", System.Data.DbType.String, 30, EkS2);
            pSorgu.Sp_Parametre_Ekle("@EkS3", System.Data.DbType.String, 30, EkS3);
            pSorgu.Sp_Parametre_Ekle("@IlaveTutar", System.Data.DbType.Double, IlaveTutar);
            // These totals are taken from the object as they stand, so any change to quantity,
            // price or discounts must be recomputed into them before this method runs.
            pSorgu.Sp_Parametre_Ekle("@BrutTutar", System.Data.DbType.Double, BrutTutar);
            pSorgu.Sp_Parametre_Ekle("@AltIskTutar", System.Data.DbType.Double, AltIskTutar);
            pSorgu.Sp_Parametre_Ekle("@KalemIskTutar", System.Data.DbType.Double, KalemIskTutar);
            pSorgu.Sp_Parametre_Ekle("@KdvTutar", System.Data.DbType.Double, KdvTutar);
            pSorgu.Sp_Parametre_Ekle("@NetTutar", System.Data.DbType.Double, NetTutar);
            pSorgu.Sp_Parametre_Ekle("@GenelToplam", System.Data.DbType.Double, GenelToplam);
            pSorgu.Sp_Parametre_Ekle("@Acklm", System.Data.DbType.String, 50, Acklm);
            pSorgu.Sp_Parametre_Ekle("@KdvFiyat", System.Data.DbType.Double, KdvFiyat);
            pSorgu.Sp_Parametre_Ekle("@TevkifatTutar", System.Data.DbType.Double, TevkifatTutar);
            pSorgu.Sp_Parametre_Ekle("@EkMaliyetTutar", System.Data.DbType.Double, EkMaliyetTutar);

            // The Otv rate and amount are the last two parameters added.
            pSorgu.Sp_Parametre_Ekle("@OtvOran", System.Data.DbType.Double, OtvOran);
            pSorgu.Sp_Parametre_Ekle("@OtvTutar", System.Data.DbType.Double, OtvTutar);
        }

        //OutBelgeDetay TABLOSUNDAN BİR SONRAKİ Id No DÖNDÜRÜYOR
        public int Al_MaxID()
        {

            // Starts at 1, so a failed read ends with a return value of 2. If Kayit_Deger gives
            // null, Convert.ToInt32 yields 0 and the method returns 1.
            int _MaxID = 1;
            try
            {
                TSorgu psorgu = new TSorgu(baglanti);

                // MAX runs over the whole table with no filter by company, branch or document, so
                // the returned Id is one above every line stored in OutBelgeDetay. For example, a
                // highest Id of 41 gives 42.
                psorgu.Sorgu_Ac("SELECT MAX(Id) AS M FROM OutBelgeDetay");
                // An aggregate query returns a single row even when the table is empty, so this
                // branch is normally entered and the conversion below decides the result.
                if (psorgu.Kayit_Sonraki())
                {
                    // This inner catch swallows only conversion failures, such as a NULL maximum
                    // on an empty table. _MaxID then keeps its starting value of 1, and no error
                    // message is shown.
                    try
                    {
                        _MaxID = Convert.ToInt32(psorgu.Kayit_Deger("M"));
                    }
                    catch
                    {
                    }
                }

                psorgu.Kapat();
                psorgu.Dispose();
                psorgu = null;
            }
            catch (Exception hata)
            {
                // Failures outside the conversion, such as opening the query, are reported through
                // Goster_HataMsg with the "Al_Max_ID" tag. The method still returns _MaxID + 1
                // afterwards instead of throwing.
                TGenelFuncs.Goster_HataMsg(hata.Message, "Al_Max_ID", baglanti);
            }

            return _MaxID + 1;
        }

        /// <summary>
        /// Converts any value to text and doubles each single quote so it fits inside a '...'
        /// literal in the SQL built below. For example, O'NEIL becomes O''NEIL.
        /// </summary>
        static string SqlMetin(object pDeger)
        {
            return Convert.ToString(pDeger).Replace("'", "''");
        }

        /// <summary>
        /// Returns true when a price limit row (SinirTip 'F', IsKalem 1) exists for this line at
        /// one of four levels, tried in this order: item with customer, item group with customer,
        /// item with customer group, and item group with customer group. Only whether a row was
        /// found is returned, and the bounds read along the way are compared with -1 only. There is
        /// no try/catch, so query or conversion errors reach the caller.
        /// </summary>
        public bool IsOranSinirVarForFiyat()
        {
            bool Sonuc = false;

            // -1 marks "not found" for all four bounds. Only the Fiyat pair is filled in below,
            // and the Isk pair stays at -1.
            TOranSinir OranSinir = new TOranSinir();
            OranSinir.FiyatAlt = -1;
            OranSinir.FiyatUst = -1;
            OranSinir.IskAlt = -1;
            OranSinir.IskUst = -1;
            TSorgu psorgu = new TSorgu(baglanti);
            try
            {
            // Level 1 is the exact match: STip 'S' holds the item code and CTip 'C' holds this
            // document's customer code.
            psorgu.Sorgu_Ac("SELECT AltSinir,UstSinir " +
                          "FROM TblOranSinir " +
                          " WHERE     SKod = '" + SqlMetin(this.StokKod) + "' " +
                          "  AND STip = 'S'  " +
                          "  AND CKod = '" + SqlMetin(this.Belge.CariKod) + "' " +
                          "  AND CTip = 'C'  " +
                          "  AND IsKalem = 1  " +
                          "  AND SinirTip = 'F' ");
            // Only the first returned row is read. If several rows match, the one the database
            // returns first decides the bounds.
            if (psorgu.Kayit_Sonraki())
            {
                OranSinir.FiyatAlt = Convert.ToDouble(psorgu.Kayit_Deger("AltSinir"));
                OranSinir.FiyatUst = Convert.ToDouble(psorgu.Kayit_Deger("UstSinir"));
            }

            // Every later level is gated on FiyatAlt alone. A found row whose AltSinir is stored
            // as -1 therefore lets the next level run and possibly overwrite both values.
            if (OranSinir.FiyatAlt == -1)
            {
                // Level 2 matches any of the item's ten group codes, each paired with its own STip
                // digit, for the exact customer.
                psorgu.Sorgu_Ac("SELECT AltSinir,UstSinir " +
                "FROM TblOranSinir " +
                "WHERE STIP <> 'S' " +
                "  AND ( (SKod = '" + SqlMetin(this.Stok.Grup1Kod) + "' AND STip='1') " +
                "      OR (SKod = '" + SqlMetin(this.Stok.Grup2Kod) + "' AND STip='2') " +
                "      OR (SKod = '" + SqlMetin(this.Stok.Grup3Kod) + "' AND STip='3') " +
                "      OR (SKod = '" + SqlMetin(this.Stok.Grup4Kod) + "' AND STip='4') " +
                "      OR (SKod = '" + SqlMetin(this.Stok.Grup5Kod) + "' AND STip='5') " +
                "      OR (SKod = '" + SqlMetin(this.Stok.Grup6Kod) + "' AND STip='6') " +
                "      OR (SKod = '" + SqlMetin(this.Stok.Grup7Kod) + "' AND STip='7') " +
                "      OR (SKod = '" + SqlMetin(this.Stok.Grup8Kod) + "' AND STip='8') " +
                "      OR (SKod = '" + SqlMetin(this.Stok.Grup9Kod) + "' AND STip='9') " +
                "      OR (SKod = '" + SqlMetin(this.Stok.Grup10Kod) + "' AND STip='10') " +
                "     ) " +
                "  AND CKod = '" + SqlMetin(this.Belge.CariKod) + "' " +
                "  AND CTip = 'C' " +
                "  AND IsKalem = 1 " +
                "  AND SinirTip = 'F' " +
                "ORDER BY STip DESC ");
                // Because the rows are sorted by STip in descending order, when both group 3 and
                // group 7 of the item have a row, the group 7 row is read first and used.
                if (psorgu.Kayit_Sonraki())
                {
                    OranSinir.FiyatAlt = Convert.ToDouble(psorgu.Kayit_Deger("AltSinir"));
                    OranSinir.FiyatUst = Convert.ToDouble(psorgu.Kayit_Deger("UstSinir"));
                }
            }

            // Level 3 matches the exact item against any of the customer's ten group codes from
            // Belge.Cari, each paired with its CTip digit.
            if (OranSinir.FiyatAlt == -1)
            {
                psorgu.Sorgu_Ac("SELECT AltSinir,UstSinir " +
                                   "FROM TblOranSinir" +
                                   " WHERE SKod = '" + SqlMetin(this.StokKod) + "' " +
                                   "  AND STip = 'S' " +
                                   "  AND ( (CKod = '" + SqlMetin(this.Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup10Kod) + "' AND CTip='10') " +
                                   "     ) " +
                                   "  AND CTip <> 'C' " +
                                   "  AND IsKalem = 1 " +
                                   "  AND SinirTip = 'F' " +
                                   "ORDER BY CTip DESC ");
                // Because the rows are sorted by CTip in descending order, a match on customer
                // group 6 is preferred over a match on group 2.
                if (psorgu.Kayit_Sonraki())
                {
                    OranSinir.FiyatAlt = Convert.ToDouble(psorgu.Kayit_Deger("AltSinir"));
                    OranSinir.FiyatUst = Convert.ToDouble(psorgu.Kayit_Deger("UstSinir"));
                }
            }
            // Level 4 requires an item group and a customer group to match together.
            if (OranSinir.FiyatAlt == -1)
            {
                psorgu.Sorgu_Ac("SELECT AltSinir,UstSinir" +
                                   " FROM TblOranSinir" +
                                   " WHERE STip <> 'S'" +
                                   "  AND ( (SKod = '" + SqlMetin(this.Stok.Grup1Kod) + "' AND STip='1') " +
                                   "      OR (SKod = '" + SqlMetin(this.Stok.Grup2Kod) + "' AND STip='2') " +
                                   "      OR (SKod = '" + SqlMetin(this.Stok.Grup3Kod) + "' AND STip='3') " +
                                   "      OR (SKod = '" + SqlMetin(this.Stok.Grup4Kod) + "' AND STip='4') " +
                                   "      OR (SKod = '" + SqlMetin(this.Stok.Grup5Kod) + "' AND STip='5') " +
                                   "      OR (SKod = '" + SqlMetin(this.Stok.Grup6Kod) + "' AND STip='6') " +
                                   "      OR (SKod = '" + SqlMetin(this.Stok.Grup7Kod) + "' AND STip='7') " +
                                   "      OR (SKod = '" + SqlMetin(this.Stok.Grup8Kod) + "' AND STip='8') " +
                                   "      OR (SKod = '" + SqlMetin(this.Stok.Grup9Kod) + "' AND STip='9') " +
                                   "      OR (SKod = '" + SqlMetin(this.Stok.Grup10Kod) + "' AND STip='10') " +
                                   "     ) " +
                                   "  AND ( (CKod = '" + SqlMetin(this.Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
                                   "      OR (CKod = '" + SqlMetin(this.Belge.Cari.Grup10Kod) + "' AND CTip='10') " +
                                   "     ) " +
                                   "  AND CTip <> 'C' " +
                                   "  AND IsKalem = 1 " +
                                   "  AND SinirTip = 'F' " +
                                   "ORDER BY STip DESC, CTip DESC ");
                // The sort is by STip first and then by CTip. For example, a row with STip 5 and
                // CTip 2 is read before a row with STip 3 and CTip 9.
                if (psorgu.Kayit_Sonraki())
                {
                    OranSinir.FiyatAlt = Convert.ToDouble(psorgu.Kayit_Deger("AltSinir"));
                    OranSinir.FiyatUst = Convert.ToDouble(psorgu.Kayit_Deger("UstSinir"));
                }
            }
            }
            finally
            {
                // The same psorgu is reopened with Sorgu_Ac for each level and closed only once, here,
                // after the last level that ran.
                psorgu.Kapat();
                psorgu.Dispose();
                psorgu = null;
            }
            // Returns true when either bound has moved off -1. For example, AltSinir 0 with
            // UstSinir 100 gives true because 0 > -1. A final row with AltSinir -1 and UstSinir 50
            // also gives true.
            if (OranSinir.FiyatAlt > -1 || OranSinir.FiyatUst > -1)
                Sonuc = true;

            return Sonuc;

        }
    }

}
