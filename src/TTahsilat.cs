/*
 * Maps one OutTahsilat row onto public fields and moves it through TSorgu on the connection given
 * to the constructor. Kayit_Ac selects a row by Id and copies it in with Al_Deger; Kayit_Ekle and
 * Kayit_Duzelt prepare an INSERT or UPDATE whose markers Ekle_Parametre fills from the fields;
 * Kayit_Sil deletes by Id. None of the methods catch errors, so a failing statement throws to the
 * caller instead of returning false.
 */
using System;
using System.Data;
using ZXing.Mobile;
using System.Security.Cryptography;


namespace MelmeFen
{
    /// <summary>
    /// Each public field matches an OutTahsilat column of the same name; Id is the key and is never
    /// bound as a parameter, so it changes only through the constructor, Al_Deger or direct
    /// assignment.
    /// </summary>
    public class TTahsilat
    {
            public string SirketKod;
            public int SubeKod;
            public int Id;
            public string CariKod;
            public DateTime Tarih;
            public DateTime VTarih;
            public DateTime TTarih;
            public string Tip;
            public int BelgeId;
            public bool IsBelge;
            public string Borclu;
            public string Vd;
            public string Vn;
            public string TcKimNo;
            public string BankaAd;
            public string MakbuzNo;
            public string KrediKartNo;
            public string Acklm;
            public double Tutar;
            public string Doviz;
            public double DovizTutar;
            public double DovizKur;
            public bool IsCiro;
            public string KPKod;

        TBaglanti baglanti;

        /// <summary>
        /// Copies SirketKod and SubeKod from the connection and fills every other field with an
        /// empty string, zero, false or today's date, so an insert made straight after construction
        /// binds no null strings.
        /// </summary>
        public TTahsilat(TBaglanti pBaglanti)
        {
            baglanti = pBaglanti;
            SirketKod = baglanti.SirketKod;
            SubeKod = baglanti.SubeKod;
            Id = 0;
            CariKod = "";
            Tarih = DateTime.Today;
            VTarih = DateTime.Today;
            TTarih = DateTime.Today;
            Tip = "";
            BelgeId = 0;
            IsBelge = false;
            Borclu = "";
            Vd = "";
            Vn = "";
            TcKimNo = "";
            BankaAd = "";
            MakbuzNo = "";
            KrediKartNo = "";
            Acklm = "";
            Tutar = 0.0;
            Doviz = "";
            DovizTutar = 0.0;
            DovizKur = 0.0;
            IsCiro = false;
            KPKod = "";
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Copies the current row of pSorgu, so the caller must already be on a row via
        /// Kayit_Sonraki; assignments run in order, so a column that fails to convert throws part
        /// way with earlier fields already overwritten.
        /// </summary>
        public void Al_Deger(TSorgu pSorgu)
        {
            SirketKod = pSorgu.Kayit_Deger("SirketKod").ToString();
            SubeKod = Convert.ToInt32(pSorgu.Kayit_Deger("SubeKod"));
            Id = Convert.ToInt32(pSorgu.Kayit_Deger("Id"));
            CariKod = pSorgu.Kayit_Deger("CariKod").ToString();
            Tarih = Convert.ToDateTime(pSorgu.Kayit_Deger("Tarih"));
            VTarih = Convert.ToDateTime(pSorgu.Kayit_Deger("VTarih"));
            TTarih = Convert.ToDateTime(pSorgu.Kayit_Deger("TTarih"));
            Tip = pSorgu.Kayit_Deger("Tip").ToString();
            BelgeId = Convert.ToInt32(pSorgu.Kayit_Deger("BelgeId"));
            IsBelge = Convert.ToBoolean(pSorgu.Kayit_Deger("IsBelge"));
            Borclu = pSorgu.Kayit_Deger("Borclu").ToString();
            Vd = pSorgu.Kayit_Deger("Vd").ToString();
            Vn = pSorgu.Kayit_Deger("Vn").ToString();
            TcKimNo = pSorgu.Kayit_Deger("TcKimNo").ToString();
            BankaAd = pSorgu.Kayit_Deger("BankaAd").ToString();
            MakbuzNo = pSorgu.Kayit_Deger("MakbuzNo").ToString();
            KrediKartNo = pSorgu.Kayit_Deger("KrediKartNo").ToString();
            Acklm = pSorgu.Kayit_Deger("Acklm").ToString();
            Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Tutar"));
            Doviz = pSorgu.Kayit_Deger("Doviz").ToString();
            DovizTutar = Convert.ToDouble(pSorgu.Kayit_Deger("DovizTutar"));
            DovizKur = Convert.ToDouble(pSorgu.Kayit_Deger("DovizKur"));
            IsCiro = Convert.ToBoolean(pSorgu.Kayit_Deger("IsCiro"));
            KPKod = pSorgu.Kayit_Deger("KPKod").ToString();
        }

        /// <summary>
        /// Clears any earlier parameters, then binds the fields in the order of the unnamed ?
        /// markers in Kayit_Ekle and Kayit_Duzelt; adding or moving a column means changing both
        /// statements and this list together.
        /// </summary>
        void Ekle_Parametre(TSorgu pSorgu,  Boolean pIsDuzelt)
        {
            pSorgu.Sp_Parametre_Temizle();
            // Id is not among the bound values: the insert leaves that column out and the update
            // writes it into its WHERE text instead.
            pSorgu.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, SirketKod);
            pSorgu.Sp_Parametre_Ekle("@SubeKod", DbType.Int32, SubeKod);
            pSorgu.Sp_Parametre_Ekle("@CariKod", DbType.String, 15, CariKod);
            pSorgu.Sp_Parametre_Ekle("@Tarih", DbType.Date, Tarih);
            pSorgu.Sp_Parametre_Ekle("@VTarih", DbType.Date, VTarih);
            pSorgu.Sp_Parametre_Ekle("@TTarih", DbType.Date, TTarih);
            pSorgu.Sp_Parametre_Ekle("@Tip", DbType.String, 1, Tip);
            pSorgu.Sp_Parametre_Ekle("@BelgeId", DbType.Int32, BelgeId);
            pSorgu.Sp_Parametre_Ekle("@IsBelge", DbType.Boolean, IsBelge);
            pSorgu.Sp_Parametre_Ekle("@Borclu", DbType.String, 50, Borclu);
            pSorgu.Sp_Parametre_Ekle("@Vd", DbType.String, 20, Vd);
            pSorgu.Sp_Parametre_Ekle("@Vn", DbType.String, 20, Vn);
            pSorgu.Sp_Parametre_Ekle("@TcKimNo", DbType.String, 20, TcKimNo);
            pSorgu.Sp_Parametre_Ekle("@BankaAd", DbType.String, 30, BankaAd);
            pSorgu.Sp_Parametre_Ekle("@MakbuzNo", DbType.String, 20, MakbuzNo);
            pSorgu.Sp_Parametre_Ekle("@KrediKartNo", DbType.String, 50, KrediKartNo);
            pSorgu.Sp_Parametre_Ekle("@Acklm", DbType.String, 50, Acklm);
            pSorgu.Sp_Parametre_Ekle("@Tutar", DbType.Double, Tutar);
            pSorgu.Sp_Parametre_Ekle("@Doviz", DbType.String, 3, Doviz);
            pSorgu.Sp_Parametre_Ekle("@DovizTutar", DbType.Double, DovizTutar);
            pSorgu.Sp_Parametre_Ekle("@DovizKur", DbType.Double, DovizKur);
            pSorgu.Sp_Parametre_Ekle("@IsCiro", DbType.Boolean, IsCiro);
            pSorgu.Sp_Parametre_Ekle("@KPKod", DbType.String, 10, KPKod);
        }

        /// <summary>
        /// Appends pId to the query, so pId 42 gives WHERE Id = 42, and reads only the first row.
        /// With a row Al_Deger overwrites the fields and true is returned; with none the fields
        /// keep their earlier values and the result is false.
        /// </summary>
        public Boolean Kayit_Ac(int pId)
        {
            bool result = false;
            TSorgu sp = new TSorgu(baglanti);
            sp.Sorgu_Ac("SELECT * FROM OutTahsilat " +
                                 " WHERE Id = " + pId);
            if (sp.Kayit_Sonraki())
            {
                Al_Deger(sp);
                result = true;
            }
            sp.Kapat();
            sp.Dispose();
            sp = null;

            return result;
        }

        public Boolean Kayit_Ekle()
        {
            bool result = false;
            TSorgu sp = new TSorgu(baglanti);

            // Twenty-three markers take the values bound by Ekle_Parametre, while the last column,
            // IsGonder, is written as the literal 0 on every insert.
            sp.Sp_Hazirla("INSERT INTO OutTahsilat(" +
                    "SirketKod," +
                    "SubeKod," +
                    "CariKod," +
                    "Tarih," +
                    "VTarih," +
                    "TTarih," +
                    "Tip," +
                    "BelgeId," +
                    "IsBelge," +
                    "Borclu," +
                    "Vd," +
                    "Vn," +
                    "TcKimNo," +
                    "BankaAd," +
                    "MakbuzNo," +
                    "KrediKartNo," +
                    "Acklm," +
                    "Tutar," +
                    "Doviz," +
                    "DovizTutar," +
                    "DovizKur," +
                    "IsCiro," +
                    "KPKod," +
                    "IsGonder)" +
             "VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,0)");

            Ekle_Parametre(sp, false);
            
            // The new row's key is not read back, so Id keeps its earlier value, 0 for a freshly
            // constructed object, after the insert.
            sp.Sp_Calistir();
            sp.Dispose();
            sp = null;

            result = true;
            // True is returned whenever Sp_Calistir comes back without throwing; raising isZiyaret
            // on the shared connection is the write's only effect outside the table, and Kayit_Sil
            // leaves the flag alone.
            baglanti.isZiyaret = true;

            return result;
        }

        /// <summary>
        /// Overwrites the row whose Id equals this object's Id; IsGonder is not in the SET list, so
        /// it keeps its stored value. If no row has that Id, for example Id still 0 after
        /// Kayit_Ekle, nothing changes and true is still returned.
        /// </summary>
        public Boolean Kayit_Duzelt()
        {
            bool result = false;
            TSorgu sp = new TSorgu(baglanti);
            sp.Sp_Hazirla("UPDATE OutTahsilat SET " +
                    "SirketKod = ?," +
                    "SubeKod = ?," +
                    "CariKod = ?," +
                    "Tarih = ?," +
                    "VTarih = ?," +
                    "TTarih = ?," +
                    "Tip = ?," +
                    "BelgeId = ?," +
                    "IsBelge = ?," +
                    "Borclu = ?," +
                    "Vd = ?," +
                    "Vn = ?," +
                    "TcKimNo = ?," +
                    "BankaAd = ?," +
                    "MakbuzNo = ?," +
                    "KrediKartNo = ?," +
                    "Acklm = ?," +
                    "Tutar = ?," +
                    "Doviz = ?," +
                    "DovizTutar = ?," +
                    "DovizKur = ?," +
                    "IsCiro = ?," +
                    "KPKod = ? " +
             " WHERE Id = " + Id);

            Ekle_Parametre(sp, false);

            sp.Sp_Calistir();
            sp.Dispose();
            sp = null;

            baglanti.isZiyaret = true;

            result = true;
            return result;

        }

        /// <summary>
        /// Deletes by the pId argument rather than this object's Id and leaves the fields
        /// untouched; it returns true even when no row matched, because no affected count is
        /// checked.
        /// </summary>
        public Boolean Kayit_Sil(int pId)
        {
            bool result = false;
            TSorgu sp = new TSorgu(baglanti);
            sp.Sorgu_Calistir("DELETE FROM OutTahsilat WHERE Id = " + pId);
            sp.Dispose();
            sp = null;

            result = true;
            return result;
        }
    }
}
