/*
 * Static helpers that record customer events as OutZiyaret rows, told apart by a one-letter Tip
 * and by what goes into Acklm, each insert using IsGonder 0 and the connection's ZiyaretId as
 * FaalId. Ekle_BosGec, Ekle_NotAl, Ekle_Planlanan, Kayit_CariAracKM and Kayit_CariVN insert rows
 * marked Temp 'X'; a later Ekle_Ziyaret stamps every such row with its route and times and clears
 * the mark. Most writers run inside a transaction on the connection, end it on error, show the
 * message and return false. IsPlanlananOk reads P and Z rows back by the ddMMyy date held in
 * Acklm.
 */
using System;
using System.Data;
using Android.Locations;
using Android.Content;
using Android.App;


namespace MelmeFen
{
    public class TZiyaret
    {
        /// <summary>
        /// Writes a Tip 'Z' row for the customer and then, in the same transaction, stamps pending
        /// rows, blanks the route on P rows, sets IsZiyaret in TblCari and deletes that customer's
        /// P row for the same day. Unlike the other writers it does not raise the connection's
        /// isZiyaret flag.
        /// </summary>
        public static Boolean Ekle_Ziyaret(TBaglanti pBaglanti, string pCariKod, string pRotaKod, DateTime pTarih, 
                       DateTime pBasTarih, DateTime pBitTarih)
        {
            bool result = false;
            TSorgu sp = null;
            try
            {
                sp = new TSorgu(pBaglanti);

                // Eklenen Ziyaret Bilgisi
                pBaglanti.TransactionBaslat();
                // Tarih takes today's date while Acklm holds pTarih as ddMMyy, six digits of day,
                // month and two-digit year; Temp is empty, so the update that follows leaves this
                // new row alone.
                sp.Sp_Hazirla("INSERT INTO OutZiyaret" +
                   "(SirketKod," +
                   "SubeKod," +
                   "CariKod," +
                   "RotaKod," +
                   "Tarih," +
                   "BasTarih," +
                   "BitTarih," +
                   "Tip," +
                   "Acklm," +
                   "Temp," +
                   "IsGonder,"+
                   "FaalId) " +
                   "VALUES(?,?,?,?,?,?,?,?,?,?,0,?) ");

                sp.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, pBaglanti.SirketKod);
                sp.Sp_Parametre_Ekle("@SubeKod", DbType.Int32, pBaglanti.SubeKod);
                sp.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, pCariKod);
                sp.Sp_Parametre_Ekle("@RotaKod", DbType.String, 10, pRotaKod);
                sp.Sp_Parametre_Ekle("@Tarih", DbType.Date, DateTime.Today);
                sp.Sp_Parametre_Ekle("@BasTarih", DbType.Date, pBasTarih);
                sp.Sp_Parametre_Ekle("@BitTarih", DbType.Date, pBitTarih);
                sp.Sp_Parametre_Ekle("@Tip", DbType.String, 1, "Z");
                sp.Sp_Parametre_Ekle("@Acklm", DbType.String, 100, String.Format("{0:ddMMyy}", pTarih));
                sp.Sp_Parametre_Ekle("@Temp", DbType.String, 1, "");
                sp.Sp_Parametre_Ekle("@FaalId", DbType.String, 50, pBaglanti.ZiyaretId);
                sp.Sp_Calistir();

                sp.Sp_Parametre_Temizle();
                // Every row still marked Temp 'X', for any customer, takes this call's RotaKod,
                // begin and end times and FaalId, and the mark is cleared so each pending row is
                // stamped once. For example, a note from Ekle_NotAl and a Tip 'K' row from
                // Kayit_CariAracKM written before this call both inherit this route.
                sp.Sp_Hazirla("UPDATE OutZiyaret " +
                     "   SET  RotaKod=?, BasTarih=?, BitTarih = ?, Temp = '', FaalId=? " +
                     " WHERE Temp = 'X' ");

                sp.Sp_Parametre_Ekle("@RotaKod", DbType.String, 10, pRotaKod);
                sp.Sp_Parametre_Ekle("@BasTarih", DbType.Date, pBasTarih);
                sp.Sp_Parametre_Ekle("@BitTarih", DbType.Date, pBitTarih);
                sp.Sp_Parametre_Ekle("@FaalId", DbType.String, 50, pBaglanti.ZiyaretId);

                sp.Sp_Calistir();

                // Runs as plain text with no parameters and blanks RotaKod on every P row,
                // including any the previous update just stamped, so planned rows keep no route.
                sp.Sorgu_Calistir("UPDATE OutZiyaret " +
                     "   SET  RotaKod = ''  WHERE Tip = 'P' ");

                sp.Sp_Parametre_Temizle();
                // Sets IsZiyaret to 1 on the TblCari row matching the connection's SirketKod and
                // this customer; with no matching row nothing is updated and the steps carry on.
                sp.Sp_Hazirla("UPDATE TblCari SET IsZiyaret = 1 " +
                     " WHERE SirketKod = ? " +
                     "   AND CariKod = ?");
                sp.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, pBaglanti.SirketKod);
                sp.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, pCariKod);
                sp.Sp_Calistir();


                sp.Sp_Parametre_Temizle();
                // Removes only this customer's P row whose Acklm equals pTarih in ddMMyy form; P
                // rows for other dates or customers remain, and IsPlanlananOk still finds the day
                // through the Z row written above.
                sp.Sp_Hazirla("DELETE FROM OutZiyaret " +
                     " WHERE CariKod = ? " +
                     "   AND Acklm = ? " +
                     "   AND Tip = 'P' ");
                sp.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, pCariKod);
                sp.Sp_Parametre_Ekle("@Acklm", DbType.String, 100, String.Format("{0:ddMMyy}", pTarih));
                sp.Sp_Calistir();

                // The query object is released and set to null before the commit, so if the commit
                // throws the catch block does not dispose it a second time.
                sp.Dispose();
                sp = null;
                pBaglanti.CommitTransaction();
                result = true;
            }
            catch (Exception hata)
            {
                // On failure the transaction is closed with TransactionBitir instead of
                // CommitTransaction; any error from that call is swallowed so the original message
                // is the one shown, and the other transactional methods repeat this.
                try
                {
                   pBaglanti.TransactionBitir();
                }
                catch { }
                if (sp != null)
                    sp.Dispose();
                TGenelFuncs.Goster_HataMsg(hata.Message, "Ekle_Ziyaret", pBaglanti);
            }

            return result;
        }

        /// <summary>
        /// Replaces the customer's B row: it first deletes every B row for the connection's
        /// SirketKod and SubeKod and this customer, whatever their date, then inserts a new one
        /// when a code is given. Success raises isZiyaret.
        /// </summary>
        public static Boolean Ekle_BosGec(TBaglanti pBaglanti, string pCariKod, 
                        DateTime pTarih, string pBosGecKod)
        {
            bool result = false;
            TSorgu sp = null;
            try
            {
                sp = new TSorgu(pBaglanti);


                pBaglanti.TransactionBaslat();

                // Önceki Eklenen Bos Gecler Siliniyor
                sp.Sp_Hazirla("DELETE FROM OutZiyaret " +
                     " WHERE SirketKod = ? " +
                     "   AND SubeKod = ? " +
                     "   AND CariKod = ? " +
                     "   AND Tip = 'B' ");
                sp.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, pBaglanti.SirketKod);
                sp.Sp_Parametre_Ekle("@SubeKod", DbType.Int32, pBaglanti.SubeKod);
                sp.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, pCariKod);
                sp.Sp_Calistir();
                sp.Sp_Parametre_Temizle();


                // An empty code only clears earlier B rows and still commits and returns true; a
                // null code is not equal to the empty string and so reaches the insert.
                if (pBosGecKod != "")
                {
                    sp.Sp_Hazirla("INSERT INTO OutZiyaret" +
                       "(SirketKod," +
                       "SubeKod," +
                       "CariKod," +
                       "RotaKod," +
                       "Tarih," +
                       "BasTarih," +
                       "BitTarih," +
                       "Tip," +
                       "Acklm," +
                       "Temp," +
                       "IsGonder,"+
                       "FaalId) " +
                       "VALUES(?,?,?,?,?,?,?,?,?,?,0,?) ");

                    sp.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, pBaglanti.SirketKod);
                    sp.Sp_Parametre_Ekle("@SubeKod", DbType.Int32, pBaglanti.SubeKod);
                    sp.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, pCariKod);
                    // RotaKod stays empty here and begin and end both take pTarih; Temp 'X' lets
                    // the next Ekle_Ziyaret fill in the route and times.
                    sp.Sp_Parametre_Ekle("@RotaKod", DbType.String, 10, "");
                    sp.Sp_Parametre_Ekle("@Tarih", DbType.Date, DateTime.Today);
                    sp.Sp_Parametre_Ekle("@BasTarih", DbType.Date, pTarih);
                    sp.Sp_Parametre_Ekle("@BitTarih", DbType.Date, pTarih);
                    sp.Sp_Parametre_Ekle("@Tip", DbType.String, 1, "B");
                    sp.Sp_Parametre_Ekle("@Acklm", DbType.String, 100, pBosGecKod);
                    sp.Sp_Parametre_Ekle("@Temp", DbType.String, 1, "X");
                    sp.Sp_Parametre_Ekle("@FaalId", DbType.String, 50, pBaglanti.ZiyaretId);

                    sp.Sp_Calistir();
                }

                // The query object is disposed after the branch, so an empty code releases it too.
                sp.Dispose();
                sp = null;

                pBaglanti.CommitTransaction();
                pBaglanti.isZiyaret = true;
                result = true;
            }
            catch (Exception hata)
            {
                try
                {
                    pBaglanti.TransactionBitir();
                }
                catch { }
                if (sp != null)
                    sp.Dispose();
                TGenelFuncs.Goster_HataMsg(hata.Message, "Ekle_Ziyaret", pBaglanti);
            }

            return result;
        }

        /// <summary>
        /// Stores the free text pNot in Acklm of a Tip 'N' row dated pTarih, inside a transaction,
        /// with Temp 'X' so the next Ekle_Ziyaret attaches its route and times. Success raises
        /// isZiyaret.
        /// </summary>
        public static Boolean Ekle_NotAl(TBaglanti pBaglanti, string pCariKod, DateTime pTarih, string pNot)
        {
            bool result = false;
            TSorgu sp = null;
            try
            {
                sp = new TSorgu(pBaglanti);

                // Eklenen Ziyaret Bilgisi
                pBaglanti.TransactionBaslat();
                sp.Sp_Hazirla("INSERT INTO OutZiyaret" +
                             "(SirketKod," +
                             "SubeKod," +
                             "CariKod," +
                             "RotaKod," +
                             "Tarih," +
                             "BasTarih," +
                             "BitTarih," +
                             "Tip," +
                             "Acklm," +
                             "Temp," +
                             "IsGonder,"+
                             "FaalId) " +
                             "VALUES(?,?,?,?,?,?,?,?,?,?,0,?) ");

                sp.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, pBaglanti.SirketKod);
                sp.Sp_Parametre_Ekle("@SubeKod", DbType.Int32, pBaglanti.SubeKod);
                sp.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, pCariKod);
                sp.Sp_Parametre_Ekle("@RotaKod", DbType.String, 10, "");
                sp.Sp_Parametre_Ekle("@Tarih", DbType.Date, DateTime.Today);
                sp.Sp_Parametre_Ekle("@BasTarih", DbType.Date, pTarih);
                sp.Sp_Parametre_Ekle("@BitTarih", DbType.Date, pTarih);
                sp.Sp_Parametre_Ekle("@Tip", DbType.String, 1, "N");
                sp.Sp_Parametre_Ekle("@Acklm", DbType.String, 100, pNot);
                sp.Sp_Parametre_Ekle("@Temp", DbType.String, 1, "X");
                sp.Sp_Parametre_Ekle("@FaalId", DbType.String, 50, pBaglanti.ZiyaretId);

                sp.Sp_Calistir();
                sp.Dispose();
                sp = null;

                pBaglanti.CommitTransaction();

                pBaglanti.isZiyaret = true;
                result = true;
            }
            catch (Exception hata)
            {
                try
                {
                    pBaglanti.TransactionBitir();
                }
                catch { }
                if (sp != null)
                    sp.Dispose();
                TGenelFuncs.Goster_HataMsg(hata.Message, "Ekle_Ziyaret", pBaglanti);
            }

            return result;
        }

        /// <summary>
        /// Adds a Tip 'P' row for one customer and date outside any transaction; an empty pCariKod
        /// skips the insert yet still returns true. Failures only dispose and show the message,
        /// since there is no transaction to end, and isZiyaret is left unchanged.
        /// </summary>
        public static Boolean Ekle_Planlanan(TBaglanti pBaglanti, string pCariKod, DateTime pTarih)
        {
            bool result = false;
            TSorgu sp = null;
            try
            {
                sp = new TSorgu(pBaglanti);
                if (pCariKod != "")
                {
                    sp.Sp_Hazirla("INSERT INTO OutZiyaret" +
                                 "(SirketKod," +
                                 "SubeKod," +
                                 "CariKod," +
                                 "RotaKod," +
                                 "Tarih," +
                                 "BasTarih," +
                                 "BitTarih," +
                                 "Tip," +
                                 "Acklm," +
                                 "Temp," +
                                 "IsGonder,"+
                                 "FaalId) " +
                                 "VALUES(?,?,?,?,?,?,?,?,?,?,0,?) ");

                    sp.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, pBaglanti.SirketKod);
                    sp.Sp_Parametre_Ekle("@SubeKod", DbType.Int32, pBaglanti.SubeKod);
                    sp.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, pCariKod);
                    sp.Sp_Parametre_Ekle("@RotaKod", DbType.String, 10, "");
                    // Unlike the other writers, Tarih here is pTarih rather than today, so all
                    // three date columns hold the planned day.
                    sp.Sp_Parametre_Ekle("@Tarih", DbType.Date, pTarih);
                    sp.Sp_Parametre_Ekle("@BasTarih", DbType.Date, pTarih);
                    sp.Sp_Parametre_Ekle("@BitTarih", DbType.Date, pTarih);
                    sp.Sp_Parametre_Ekle("@Tip", DbType.String, 1, "P");
                    // The ddMMyy date in Acklm is what IsPlanlananOk counts and what the delete in
                    // Ekle_Ziyaret matches when it removes this row.
                    sp.Sp_Parametre_Ekle("@Acklm", DbType.String, 100, String.Format("{0:ddMMyy}", pTarih));
                    sp.Sp_Parametre_Ekle("@Temp", DbType.String, 1, "X");
                    sp.Sp_Parametre_Ekle("@FaalId", DbType.String, 50, pBaglanti.ZiyaretId);

                    sp.Sp_Calistir();
                }

                sp.Dispose();
                sp = null;

                result = true;
            }
            catch (Exception hata)
            {
                if (sp != null)
                    sp.Dispose();
                TGenelFuncs.Goster_HataMsg(hata.Message, "Ekle_Planlanan", pBaglanti);
            }

            return result;
        }

        /// <summary>
        /// Records pAracKm for the customer as a Tip 'K' row in a transaction; earlier K rows are
        /// not removed, so each call adds another row. Success raises isZiyaret.
        /// </summary>
        public static Boolean Kayit_CariAracKM(TBaglanti pBaglanti, string pCariKod, DateTime pTarih, int pAracKm)
        {
            bool result = false;
            TSorgu sp = null;
            try
            {
                sp = new TSorgu(pBaglanti);

                // Eklenen Ziyaret Bilgisi
                pBaglanti.TransactionBaslat();

                sp.Sp_Hazirla("INSERT INTO OutZiyaret" +
                             "(SirketKod," +
                             "SubeKod," +
                             "CariKod," +
                             "RotaKod," +
                             "Tarih," +
                             "BasTarih," +
                             "BitTarih," +
                             "Tip," +
                             "Acklm," +
                             "Temp," +
                             "IsGonder,"+
                             "FaalId) " +
                             "VALUES(?,?,?,?,?,?,?,?,?,?,0,?) ");

                sp.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, pBaglanti.SirketKod);
                sp.Sp_Parametre_Ekle("@SubeKod", DbType.Int32, pBaglanti.SubeKod);
                sp.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, pCariKod);
                sp.Sp_Parametre_Ekle("@RotaKod", DbType.String, 10, "");
                sp.Sp_Parametre_Ekle("@Tarih", DbType.Date, DateTime.Today);
                sp.Sp_Parametre_Ekle("@BasTarih", DbType.Date, pTarih);
                sp.Sp_Parametre_Ekle("@BitTarih", DbType.Date, pTarih);
                sp.Sp_Parametre_Ekle("@Tip", DbType.String, 1, "K");
                // The integer is stored as its decimal text, so 12500 becomes "12500" in Acklm.
                sp.Sp_Parametre_Ekle("@Acklm", DbType.String, 100, pAracKm.ToString());
                sp.Sp_Parametre_Ekle("@Temp", DbType.String, 1, "X");
                sp.Sp_Parametre_Ekle("@FaalId", DbType.String, 50, pBaglanti.ZiyaretId);

                sp.Sp_Calistir();
                sp.Dispose();
                sp = null;
                pBaglanti.CommitTransaction();
                pBaglanti.isZiyaret = true;
                result = true;
            }
            catch (Exception hata)
            {
                try
                {
                    pBaglanti.TransactionBitir();
                }
                catch { }
                if (sp != null)
                    sp.Dispose();
                TGenelFuncs.Goster_HataMsg(hata.Message, "Ekle_ZiyaretKM", pBaglanti);
            }

            return result;
        }

        /// <summary>
        /// Keeps a single Tip 'W' row per customer code: inside one transaction it deletes the
        /// existing W rows and inserts a new one carrying pVn in Acklm. Success raises isZiyaret.
        /// </summary>
        public static Boolean Kayit_CariVN(TBaglanti pBaglanti, string pCariKod, DateTime pTarih, string pVn)
        {
            bool result = false;
            TSorgu sp = null;
            try
            {
                sp = new TSorgu(pBaglanti);

                pBaglanti.TransactionBaslat();
                // The delete filters on CariKod alone, so W rows with this code are removed
                // whatever SirketKod or SubeKod they carry.
                sp.Sp_Hazirla("DELETE FROM OutZiyaret WHERE CariKod = ? AND Tip = 'W' ");
                sp.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, pCariKod);
                sp.Sp_Calistir();
                sp.Sp_Parametre_Temizle();

                sp.Sp_Hazirla("INSERT INTO OutZiyaret" +
                             "(SirketKod," +
                             "SubeKod," +
                             "CariKod," +
                             "RotaKod," +
                             "Tarih," +
                             "BasTarih," +
                             "BitTarih," +
                             "Tip," +
                             "Acklm," +
                             "Temp," +
                             "IsGonder,"+
                             "FaalId) " +
                             "VALUES(?,?,?,?,?,?,?,?,?,?,0,?) ");

                sp.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, pBaglanti.SirketKod);
                sp.Sp_Parametre_Ekle("@SubeKod", DbType.Int32, pBaglanti.SubeKod);
                sp.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, pCariKod);
                sp.Sp_Parametre_Ekle("@RotaKod", DbType.String, 10, "");
                sp.Sp_Parametre_Ekle("@Tarih", DbType.Date, DateTime.Today);
                sp.Sp_Parametre_Ekle("@BasTarih", DbType.Date, pTarih);
                sp.Sp_Parametre_Ekle("@BitTarih", DbType.Date, pTarih);
                sp.Sp_Parametre_Ekle("@Tip", DbType.String, 1, "W");
                sp.Sp_Parametre_Ekle("@Acklm", DbType.String, 100, pVn);
                sp.Sp_Parametre_Ekle("@Temp", DbType.String, 1, "X");
                sp.Sp_Parametre_Ekle("@FaalId", DbType.String, 50, pBaglanti.ZiyaretId);

                sp.Sp_Calistir();
                sp.Dispose();
                sp = null;
                pBaglanti.CommitTransaction();
                pBaglanti.isZiyaret = true;
                result = true;
            }
            catch (Exception hata)
            {
                try
                {
                    pBaglanti.TransactionBitir();
                }
                catch { }
                if (sp != null)
                    sp.Dispose();
                TGenelFuncs.Goster_HataMsg(hata.Message, "Ekle_ZiyaretKM", pBaglanti);
            }

            return result;
        }

        /// <summary>
        /// Returns true when OutZiyaret holds at least one P row, or failing that at least one Z
        /// row, for the connection's SirketKod and pDate; SubeKod and CariKod are not checked.
        /// </summary>
        public static Boolean IsPlanlananOk(TBaglanti pBaglanti, DateTime pDate)
        {
            bool result = false;
            TSorgu sp = null;
            try
            {
                sp = new TSorgu(pBaglanti);

                // The date is formatted as ddMMyy to match the Acklm text written by
                // Ekle_Planlanan and Ekle_Ziyaret, and the values are joined straight into the SQL
                // text rather than bound.
                sp.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutZiyaret " +
                     " WHERE Acklm = '" + String.Format("{0:ddMMyy}", pDate) + "' " +
                     "   AND SirketKod = '" + pBaglanti.SirketKod + "' " +
                     "   AND Tip = 'P'   ");

                if (sp.Kayit_Sonraki())
                {
                    // A positive count answers at once without running the second query.
                    if (Convert.ToInt32(sp.Kayit_Deger("LN")) > 0)
                        result = true;
                    else
                    {
                        // The Z check is needed because Ekle_Ziyaret deletes the customer's P row
                        // for the day, so a visited day can have a Z row but no P row left.
                        sp.Sorgu_Ac("SELECT COUNT(*) AS LN FROM OutZiyaret " +
                            " WHERE Acklm = '" + String.Format("{0:ddMMyy}", pDate) + "' " +
                            "   AND SirketKod = '" + pBaglanti.SirketKod + "' " +
                            "   AND Tip = 'Z'   ");
                                if (sp.Kayit_Sonraki())
                                if (Convert.ToInt32(sp.Kayit_Deger("LN")) > 0)
                                    result = true;
                    }
                }

                sp.Kapat();
                sp.Dispose();
                sp = null;
            }
            catch (Exception hata)
            {
                // On error the result stays false and the query object is released before the
                // message is shown.
                if (sp != null)
                    sp.Dispose();
                TGenelFuncs.Goster_HataMsg(hata.Message, "IsPlanlananOK", pBaglanti);
            }

            return result;
        }
    }
}
