/*
 * Holds one vehicle-stock record and writes it to TblAracDepo. The caller fills StokKod and Miktar
 * and then calls Kayit_Ekle. Kayit_Ekle takes the company and branch codes from the connection
 * that was passed to the constructor.
 */
using System;
using System.Transactions;
using System.Data;

namespace MelmeFen
{
    public class TDepo
    {
        public string StokKod;
        public double Miktar;
        public double eMiktar;
        public double Giden;
        public int KoliAdet;
        public string stokAd;
        public string birim;
        public string CariKod;
        public string Unvan;
        public string Birim;
        public double a;
        public double b;
        private TSorgu sorgu;
        private TBaglanti baglanti;
        public TDepo(TBaglanti pBaglanti)
        {
            baglanti = pBaglanti;
            // CariKod and Unvan start as empty strings rather than null, and every other field
            // keeps its default of null or zero.
            CariKod = "";
            Unvan = "";
        }

        public bool Kayit_Ekle()
        {

            bool sonuc = false;
            TSorgu Sorgu = null;

            try
            {
                Sorgu = new TSorgu(baglanti);
                // The placeholders are positional, so the parameters below are added in the same
                // order as the columns listed here.
                Sorgu.Sp_Hazirla("INSERT INTO TblAracDepo(SirketKod,SubeKod,StokKod,AracMiktar,Giden,Miktar2)VALUES(?,?,?,?,?,?)");
                Sorgu.Sp_Parametre_Ekle("@SirketKod", DbType.String, 15, (object)baglanti.SirketKod);
                Sorgu.Sp_Parametre_Ekle("@SubeKod", DbType.Int32, (object)baglanti.SubeKod);
                Sorgu.Sp_Parametre_Ekle("@StokKod", DbType.String, 35, (object)StokKod);
                Sorgu.Sp_Parametre_Ekle("@AracMiktar", DbType.Double, (object)Miktar);
                // A new row always starts with Giden and Miktar2 at zero, whatever the Giden field
                // of this object holds.
                Sorgu.Sp_Parametre_Ekle("@Giden", DbType.Double, (object)0);
                Sorgu.Sp_Parametre_Ekle("@Miktar2", DbType.Double, (object)0);
                Sorgu.Sp_Calistir();
                Sorgu.Dispose();
                Sorgu = null;
                sonuc = true;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message, and
                // false is never returned because a failure throws instead.
                if (Sorgu != null)
                    Sorgu.Dispose();
                throw new Exception(ex.Message);
            }
            GC.Collect();
            return sonuc;
        }
    }
}
