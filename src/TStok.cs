/*
 * Holds one stock item's data in memory and loads it from the local SQLite tables through the
 * TSorgu query wrapper. Kayit_Ac and Kayit_BirimEtkAc search TblStok by stock code or barcode
 * within the connection's company and copy the first matching row into the fields through
 * Al_Deger. Kayit_Ac can also call TTransfer for the code and then re-read the row by stock code.
 * Bul_Barkod only returns a stock code for a barcode and leaves the fields untouched. TStokCS,
 * TKosulTip and TKosul have fields only, with no behaviour.
 */
using System;
using System.Web;
using System.Collections;
using Mono.Data;
using Mono.Data.Sqlite;

namespace MelmeFen
{
    /// <summary>
    /// Each instance keeps the TBaglanti passed to its constructor and uses it for every query and
    /// for the company code. A successful lookup overwrites the public fields in place, so one
    /// instance can be reused for several items.
    /// </summary>
    public class TStok
    {
        /// <summary>
        /// Comes from the connection, not from the row, when Al_Deger runs.
        /// </summary>
        public string SirketKod;
        public int SubeKod;
        public string StokKod;
        public string StokIsim;
        public string StokKisaIsim;
        public double AlKdv;
        public double SatKdv;
        public double IadeKdv;
        public string Tip;
        public bool IsRakip;
        public bool IsPenetSay;
        public string Grup1Kod;
        public string Grup2Kod;
        public string Grup3Kod;
        public string Grup4Kod;
        public string Grup5Kod;
        public string Grup6Kod;
        public string Grup7Kod;
        public string Grup8Kod;
        public string Grup9Kod;
        public string Grup10Kod;
        /// <summary>
        /// Filled from the SatBirimEtk column, not a column named SatBirim.
        /// </summary>
        public string SatBirim;
        public double SatisMin;
        public double SatisKat;
        public string DepoKod;
        /// <summary>
        /// The ten OKodNS fields are read from the columns OKodS1 to OKodS10, with the digit last
        /// in the column name.
        /// </summary>
        public string OKod1S;
        public string OKod2S;
        public string OKod3S;
        public string OKod4S;
        public string OKod5S;
        public string OKod6S;
        public string OKod7S;
        public string OKod8S;
        public string OKod9S;
        public string OKod10S;
        /// <summary>
        /// Al_Deger does not set these numeric fields, so they stay at the default 0.
        /// </summary>
        public double OKod1N;
        public double OKod2N;
        public double OKod3N;
        public double OKod4N;
        public double OKod5N;
        public string Birim1;
        public string Birim2;
        public string Birim3;
        public string Birim4;
        public string Birim5;
        /// <summary>
        /// The Pay, Payda, Barkod and AmbKod groups 1 to 4 are loaded by Al_Deger from the _1 to _4
        /// columns. Group 5 and all Puan fields keep their constructor values.
        /// </summary>
        public double Pay1;
        public double Payda1;
        public string Barkod1;
        public string AmbKod1;
        public double Puan1;
        public double Pay2;
        public double Payda2;
        public string Barkod2;
        public string AmbKod2;
        public double Puan2;
        public double Pay3;
        public double Payda3;
        public string Barkod3;
        public string AmbKod3;
        public double Puan3;
        public double Pay4;
        public double Payda4;
        public string Barkod4;
        public string AmbKod4;
        public double Puan4;
        public double Pay5;
        public double Payda5;
        public string Barkod5;
        public string AmbKod5;
        public double Puan5;

        /// <summary>
        /// Not set in the constructor, so they read 0 and false until Al_Deger fills slots 1 to 4.
        /// </summary>
        public double SonFiyat1;
        public bool IsKdvDah1;
        public double SonFiyat2;
        public bool IsKdvDah2;
        public double SonFiyat3;
        public bool IsKdvDah3;
        public double SonFiyat4;
        public bool IsKdvDah4;

        public string BarkodBirim;
        public double BarkodMiktar;
        public double DepoMiktar;
        /// <summary>
        /// Starts at 1 from the constructor rather than 0, and is replaced by the Alan1 column on
        /// load.
        /// </summary>
        public double Alan1;

        //*******************************

        private TBaglanti baglanti;

        /// <summary>
        /// Gives the string fields empty strings instead of null and the numeric fields 0, so
        /// callers can read an unloaded instance without null checks. The exception is Alan1, which
        /// starts at 1.
        /// </summary>
        public TStok(TBaglanti pBaglanti)
        {
            baglanti = pBaglanti;

            AlKdv = 0;
            Birim1 = "";
            Birim2 = "";
            Birim3 = "";
            Birim4 = "";
            Birim5 = "";
            DepoKod = "";
            Grup10Kod = "";
            Grup1Kod = "";
            Grup2Kod = "";
            Grup3Kod = "";
            Grup4Kod = "";
            Grup5Kod = "";
            Grup6Kod = "";
            Grup7Kod = "";
            Grup8Kod = "";
            Grup9Kod = "";
            IadeKdv = 0;
            IsPenetSay = false;
            IsRakip = false;
            OKod10S = "";
            OKod1S = "";
            OKod2S = "";
            OKod3S = "";
            OKod4S = "";
            OKod5S = "";
            OKod6S = "";
            OKod7S = "";
            OKod8S = "";
            OKod9S = "";
            SatBirim = "";
            SatisKat = 0;
            SatisMin = 0;
            SatKdv = 0;
            SirketKod = "";
            StokIsim = "";
            StokKisaIsim = "";
            StokKod = "";
            SubeKod = 0;
            Tip = "";

            Pay1 = 0;
            Payda1 = 0;
            Barkod1 = "";
            AmbKod1 = "";
            Puan1 = 0;
            Pay2 = 0;
            Payda2 = 0;
            Barkod2 = "";
            AmbKod2 = "";
            Puan2 = 0;
            Pay3 = 0;
            Payda3 = 0;
            Barkod3 = "";
            AmbKod3 = "";
            Puan3 = 0;
            Pay4 = 0;
            Payda4 = 0;
            Barkod4 = "";
            AmbKod4 = "";
            Puan4 = 0;
            Pay5 = 0;
            Payda5 = 0;
            Barkod5 = "";
            AmbKod5 = "";
            Puan5 = 0;
            DepoMiktar = 0;
            Alan1 = 1;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns an empty string for null and doubles each single quote, so the value can be
        /// placed inside a quoted SQL literal. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string Temizle(string deger)
        {
            return deger == null ? "" : deger.Replace("'", "''");
        }

        /// <summary>
        /// Copies the current row of pSorgu into the fields, column by column. The caller must
        /// already have positioned the query on a row with Kayit_Sonraki. The Convert calls throw
        /// when a column value cannot be converted to the target type.
        /// </summary>
        public void Al_Deger(TSorgu pSorgu)
        {
            SirketKod = baglanti.SirketKod;
            SubeKod = Convert.ToInt32(pSorgu.Kayit_Deger("SubeKod"));
            StokKod = pSorgu.Kayit_Deger("StokKod").ToString();
            StokIsim = pSorgu.Kayit_Deger("StokIsim").ToString();
            StokKisaIsim = pSorgu.Kayit_Deger("StokKisaIsim").ToString();
            AlKdv = Convert.ToDouble(pSorgu.Kayit_Deger("AlKdv"));
            SatKdv = Convert.ToDouble(pSorgu.Kayit_Deger("SatKdv"));
            IadeKdv = Convert.ToDouble(pSorgu.Kayit_Deger("IadeKdv"));
            Tip = pSorgu.Kayit_Deger("Tip").ToString();
            IsRakip = Convert.ToBoolean(pSorgu.Kayit_Deger("IsRakip"));
            IsPenetSay = Convert.ToBoolean(pSorgu.Kayit_Deger("IsPenetSay"));
            Grup1Kod = pSorgu.Kayit_Deger("Grup1Kod").ToString();
            Grup2Kod = pSorgu.Kayit_Deger("Grup2Kod").ToString();
            Grup3Kod = pSorgu.Kayit_Deger("Grup3Kod").ToString();
            Grup4Kod = pSorgu.Kayit_Deger("Grup4Kod").ToString();
            Grup5Kod = pSorgu.Kayit_Deger("Grup5Kod").ToString();
            Grup6Kod = pSorgu.Kayit_Deger("Grup6Kod").ToString();
            Grup7Kod = pSorgu.Kayit_Deger("Grup7Kod").ToString();
            Grup8Kod = pSorgu.Kayit_Deger("Grup8Kod").ToString();
            Grup9Kod = pSorgu.Kayit_Deger("Grup9Kod").ToString();
            Grup10Kod = pSorgu.Kayit_Deger("Grup10Kod").ToString();
            // The unit, packaging and barcode columns carry suffixes, such as BirimEtk_1,
            // AmbalajKod_1 and Barkod_1, that differ from the field names.
            SatBirim = pSorgu.Kayit_Deger("SatBirimEtk").ToString();
            SatisMin = Convert.ToDouble(pSorgu.Kayit_Deger("SatisMin"));
            SatisKat = Convert.ToDouble(pSorgu.Kayit_Deger("SatisKat"));
            DepoKod = pSorgu.Kayit_Deger("DepoKod").ToString();
            OKod1S = pSorgu.Kayit_Deger("OKodS1").ToString();
            OKod2S = pSorgu.Kayit_Deger("OKodS2").ToString();
            OKod3S = pSorgu.Kayit_Deger("OKodS3").ToString();
            OKod4S = pSorgu.Kayit_Deger("OKodS4").ToString();
            OKod5S = pSorgu.Kayit_Deger("OKodS5").ToString();
            OKod6S = pSorgu.Kayit_Deger("OKodS6").ToString();
            OKod7S = pSorgu.Kayit_Deger("OKodS7").ToString();
            OKod8S = pSorgu.Kayit_Deger("OKodS8").ToString();
            OKod9S = pSorgu.Kayit_Deger("OKodS9").ToString();
            OKod10S = pSorgu.Kayit_Deger("OKodS10").ToString();

            // Slot 1 to 4 prices and the IsKdvDah flags are read here, while Puan1 to Puan4 are
            // not.
            Birim1 = pSorgu.Kayit_Deger("BirimEtk_1").ToString();
            Pay1 = Convert.ToDouble(pSorgu.Kayit_Deger("Pay_1"));
            Payda1 = Convert.ToDouble(pSorgu.Kayit_Deger("Payda_1"));
            AmbKod1 = pSorgu.Kayit_Deger("AmbalajKod_1").ToString();
            Barkod1 = pSorgu.Kayit_Deger("Barkod_1").ToString();
            SonFiyat1 = Convert.ToDouble(pSorgu.Kayit_Deger("SonFiyat_1"));
            IsKdvDah1 = Convert.ToBoolean(pSorgu.Kayit_Deger("IsKdvDah_1"));
            

            Birim2 = pSorgu.Kayit_Deger("BirimEtk_2").ToString();
            Pay2 = Convert.ToDouble(pSorgu.Kayit_Deger("Pay_2"));
            Payda2 = Convert.ToDouble(pSorgu.Kayit_Deger("Payda_2"));
            AmbKod2 = pSorgu.Kayit_Deger("AmbalajKod_2").ToString();
            Barkod2 = pSorgu.Kayit_Deger("Barkod_2").ToString();
            SonFiyat2 = Convert.ToDouble(pSorgu.Kayit_Deger("SonFiyat_2"));
            IsKdvDah2 = Convert.ToBoolean(pSorgu.Kayit_Deger("IsKdvDah_2"));
            

            Birim3 = pSorgu.Kayit_Deger("BirimEtk_3").ToString();
            Pay3 = Convert.ToDouble(pSorgu.Kayit_Deger("Pay_3"));
            Payda3 = Convert.ToDouble(pSorgu.Kayit_Deger("Payda_3"));
            AmbKod3 = pSorgu.Kayit_Deger("AmbalajKod_3").ToString();
            Barkod3 = pSorgu.Kayit_Deger("Barkod_3").ToString();
            SonFiyat3 = Convert.ToDouble(pSorgu.Kayit_Deger("SonFiyat_3"));
            IsKdvDah3 = Convert.ToBoolean(pSorgu.Kayit_Deger("IsKdvDah_3"));
            

            Birim4 = pSorgu.Kayit_Deger("BirimEtk_4").ToString();
            Pay4 = Convert.ToDouble(pSorgu.Kayit_Deger("Pay_4"));
            Payda4 = Convert.ToDouble(pSorgu.Kayit_Deger("Payda_4"));
            AmbKod4 = pSorgu.Kayit_Deger("AmbalajKod_4").ToString();
            Barkod4 = pSorgu.Kayit_Deger("Barkod_4").ToString();
            SonFiyat4 = Convert.ToDouble(pSorgu.Kayit_Deger("SonFiyat_4"));
            IsKdvDah4 = Convert.ToBoolean(pSorgu.Kayit_Deger("IsKdvDah_4"));

            // The stock quantity comes from the DepoMik column.
            DepoMiktar = Convert.ToDouble(pSorgu.Kayit_Deger("DepoMik"));

            Alan1 = Convert.ToDouble(pSorgu.Kayit_Deger("Alan1"));
        }

        /// <summary>
        /// Returns the StokKod for a barcode, or an empty string when neither table has it. It does
        /// not touch the instance's fields.
        /// </summary>
        public string Bul_Barkod(string pBarkod)
        {
            string sonuc = "";
            // Cleaned once and reused in both queries.
            string barkod = Temizle(pBarkod);

            TSorgu sorgu = new TSorgu(baglanti);
            bool Kontrol = false;

            // Checks only Barkod_1 to Barkod_3 and has no SirketKod filter, so a match can come
            // from any company's rows. Only the first returned row is used.
            sorgu.Sorgu_Ac("SELECT * FROM TblStok " +
                " WHERE Barkod_1 = '" + barkod + "' OR Barkod_2 = '" + barkod + "' OR Barkod_3 = '" + barkod + "'");

            if (sorgu.Kayit_Sonraki())
            {
                Kontrol = true;
                sonuc = sorgu.Kayit_Deger("StokKod").ToString();
            }

            // The second table is queried only when TblStok had no match. For example, a barcode
            // listed only in TblStokBarkod returns that row's StokKod.
            if (!Kontrol)
            {
                sorgu.Sorgu_Ac("SELECT * FROM TblStokBarkod " +
                " WHERE Barkod = '" + barkod + "'");

                if (sorgu.Kayit_Sonraki())
                {
                    Kontrol = true;
                    sonuc = sorgu.Kayit_Deger("StokKod").ToString();
                }
            }

            // The one TSorgu was used for both queries and is closed and disposed once here.
            sorgu.Kapat();
            sorgu.Dispose();
            sorgu = null;

            return sonuc;
        }

        /// <summary>
        /// Returns true when a row was copied into the fields. Because IsLokalOk stays false, the
        /// local search always runs, and the online step depends only on the parameter check.
        /// </summary>
        public bool Kayit_Ac(string pStokKod)
        {
            bool sonuc = false;
            bool IsLokalOk = false;
            // The cleaned code is used in the SQL text, while the online transfer below receives
            // the original pStokKod.
            string stokKod = Temizle(pStokKod);

            //Aramayý önce lokalde yapýyor.

            if (!IsLokalOk)
            {
                TSorgu sorgu = new TSorgu(baglanti);

                // The input is matched against StokKod and against Barkod_1 to Barkod_4, so either
                // a code or a barcode finds the item. The query has no ORDER BY, so when several
                // rows match, which one comes first is left to SQLite.
                sorgu.Sorgu_Ac("SELECT S.* FROM TblStok S " +
                       " WHERE S.SirketKod = '" + baglanti.SirketKod + "'   AND((S.StokKod = '" + stokKod + "') OR (S.Barkod_1 = '" + stokKod + "') " +
                       " OR (S.Barkod_2 = '" + stokKod + "')OR (S.Barkod_3 = '" + stokKod + "')OR (S.Barkod_4 = '" + stokKod + "') )");

                // Only the first row is loaded, and any further matches are ignored.
                if (sorgu.Kayit_Sonraki())
                {
                    Al_Deger(sorgu);
                    sonuc = true;
                }

                sorgu.Kapat();
                sorgu.Dispose();
                sorgu = null;
            }

            // Yukarýdaki aramadan sonra istersek Online depodan da arýyoruz.
            // Bunun için lokalde stoklar table'ýna yazýyoruz

            if (baglanti.Parametre.EkParam.IndexOf (baglanti.Parametre._PRM_ONLINEDEPO) != -1  && !IsLokalOk)
            {
                
                // This runs only when EkParam contains the _PRM_ONLINEDEPO text anywhere as a
                // substring. It runs even after a local hit.
                TTransfer transfer = new TTransfer(baglanti,baglanti.activity,0);
                transfer.Transfer_OnlineStok(pStokKod);
                transfer = null;

                TSorgu sorgu = new TSorgu(baglanti);

                // This re-read matches StokKod only, not barcodes. An item the local search found
                // by barcode is loaded again here only if its StokKod equals the input.
                sorgu.Sorgu_Ac("SELECT * FROM TblStok " +
                    " WHERE SirketKod = '" + baglanti.SirketKod + "'   AND StokKod = '" + stokKod + "'");

                // A row found here overwrites the fields loaded by the first search. If no row is
                // found, the result of the first search stands.
                if(sorgu.Kayit_Sonraki())
                {
                    sonuc = true; 
                    Al_Deger(sorgu);
                }

                sorgu.Kapat();
                sorgu.Dispose();
                sorgu = null;
            }

            // True if either search copied a row.
            return sonuc;

        }

        /// <summary>
        /// Performs the same local lookup as the first half of Kayit_Ac, with no online transfer,
        /// and returns whether a row was loaded.
        /// </summary>
        public bool Kayit_BirimEtkAc(string pStokKod)
        {
            bool sonuc = false;
            bool IsLokalOk = false;
            string stokKod = Temizle(pStokKod);

            //Aramayý önce lokalde yapýyor.

            if (!IsLokalOk)
            {
                TSorgu sorgu = new TSorgu(baglanti);

                // Uses the same match rule as Kayit_Ac, with the company filter plus StokKod or
                // Barkod_1 to Barkod_4.
                sorgu.Sorgu_Ac("SELECT S.* FROM TblStok S " +
                       " WHERE S.SirketKod = '" + baglanti.SirketKod + "'   AND((S.StokKod = '" + stokKod + "') OR (S.Barkod_1 = '" + stokKod + "') " +
                       " OR (S.Barkod_2 = '" + stokKod + "')OR (S.Barkod_3 = '" + stokKod + "')OR (S.Barkod_4 = '" + stokKod + "') )");

                if (sorgu.Kayit_Sonraki())
                {
                    Al_Deger(sorgu);
                    sonuc = true;
                }

                sorgu.Kapat();
                sorgu.Dispose();
                sorgu = null;
            }

            return sonuc;

        }
    }

    /// <summary>
    /// Has the same fields as TStok, without the connection or methods, and adds slot 5 price
    /// fields. It has no constructor, so its strings start as null and Alan1 starts at 0, unlike
    /// TStok.
    /// </summary>
    public class TStokCS
    {
        public string SirketKod;
        public int SubeKod;
        public string StokKod;
        public string StokIsim;
        public string StokKisaIsim;
        public double AlKdv;
        public double SatKdv;
        public double IadeKdv;
        public string Tip;
        public bool IsRakip;
        public bool IsPenetSay;
        public string Grup1Kod;
        public string Grup2Kod;
        public string Grup3Kod;
        public string Grup4Kod;
        public string Grup5Kod;
        public string Grup6Kod;
        public string Grup7Kod;
        public string Grup8Kod;
        public string Grup9Kod;
        public string Grup10Kod;
        public string SatBirim;
        public double SatisMin;
        public double SatisKat;
        public string DepoKod;
        public string OKod1S;
        public string OKod2S;
        public string OKod3S;
        public string OKod4S;
        public string OKod5S;
        public string OKod6S;
        public string OKod7S;
        public string OKod8S;
        public string OKod9S;
        public string OKod10S;
        public double OKod1N;
        public double OKod2N;
        public double OKod3N;
        public double OKod4N;
        public double OKod5N;
        public string Birim1;
        public string Birim2;
        public string Birim3;
        public string Birim4;
        public string Birim5;
        public double Pay1;
        public double Payda1;
        public string Barkod1;
        public string AmbKod1;
        public double Puan1;

        public double SonFiyat1;
        public bool IsKdvDah1;

        public double Pay2;
        public double Payda2;
        public string Barkod2;
        public string AmbKod2;
        public double Puan2;

        public double SonFiyat2;
        public bool IsKdvDah2;

        public double Pay3;
        public double Payda3;
        public string Barkod3;
        public string AmbKod3;
        public double Puan3;

        public double SonFiyat3;
        public bool IsKdvDah3;

        public double Pay4;
        public double Payda4;
        public string Barkod4;
        public string AmbKod4;
        public double Puan4;

        public double SonFiyat4;
        public bool IsKdvDah4;

        public double Pay5;
        public double Payda5;
        public string Barkod5;
        public string AmbKod5;
        public double Puan5;

        /// <summary>
        /// Only this class has a fifth price slot, and TStok has no matching field to copy from.
        /// </summary>
        public double SonFiyat5;
        public bool IsKdvDah5;

        public double DepoMiktar;
        public double Alan1;
    }

    /// <summary>
    /// A data holder with no logic. kosulList is an untyped ArrayList and is not created here, so
    /// it stays null until assigned.
    /// </summary>
    public class TKosulTip
    {
        public string Kod;
        public string Tanim;
        public bool IsKilit;
        public bool IsNetHesap;
        public bool IsKotaHaric;
        public string OY;
        public int Sira;
        public bool IsGenel;
        public ArrayList kosulList;
        public bool IsMerkez;
    }

    /// <summary>
    /// Holds field names and field type strings for three areas, with flags of the same names. No
    /// code here checks that the flags and the strings agree.
    /// </summary>
    public class TKosul
    {
        public string KosulKod;
        public string CariAlan;
        public string StokAlan;
        public string BelgeAlan;
        public string CariAlanTip;
        public string StokAlanTip;
        public string BelgeAlanTip;
        public bool IsCariAlan;
        public bool IsStokAlan;
        public bool IsBelgeAlan;
    }

}
