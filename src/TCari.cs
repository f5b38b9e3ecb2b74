/*
 * Holds one TblCari row in public fields and moves it between those fields and the database
 * through TSorgu query objects opened on a TBaglanti connection. Kayit_Ac selects the row for the
 * connection's company code and a given account code and copies its columns into the fields
 * through Al_Deger. When that row is missing and a connection option is set, it first pulls the
 * row in through TTransfer. Kayit_Ekle inserts every column with values bound by Ekle_Parametre,
 * and Kayit_Duzelt rewrites a smaller set of columns. GBakiye and GTahsilat query OutTahsilat and
 * OutBelge on every read, so their values are computed live rather than cached.
 */
using System;

namespace MelmeFen
{
    /// <summary>
    /// Every query this class issues is limited to baglanti.SirketKod plus an account code. The
    /// public SirketKod field is filled on load, but it is not the value bound when writing.
    /// </summary>
    public class TCari
    {
        /// <summary>
        /// Overwritten from the connection in Al_Deger rather than read from the row. Inserts and
        /// updates bind baglanti.SirketKod, not this field.
        /// </summary>
        public String SirketKod;
        public Int32 SubeKod;
        public String CariKod;
        public String BarkodNo;
        public String Unvan;
        public String KisaUnvan;
        public String MerkezCariKod;
        public String Adres1;
        public String Adres2;
        public String PostaKod;
        public String IlKod;
        /// <summary>
        /// Loaded from the IlAd column. Kayit_Ekle does not write it back; it binds an empty string
        /// for IlAd instead.
        /// </summary>
        public String Il;
        public String Ilce;
        public String TekelRuhsatNo;
        public String Vd;
        public String Vn;
        public String Tel1;
        public String Tel2;
        public String Fax1;
        public String Fax2;
        public String Mobile;
        public String OdemeTip;
        public int VadeGun;
        public Boolean IsKdvMuaf;
        /// <summary>
        /// Held as text, unlike the Boolean flags around it. Kayit_Ekle ignores it and always binds
        /// "0" for this column.
        /// </summary>
        public String IsBloke;
        public Boolean IsZincir;
        public Boolean IsMrkIskonto;
        public String FiyatListeKod;
        public String FiyatGrupKod;
        public String KdvGrupKod;
        public String Grup1Kod;
        public String Grup2Kod;
        public String Grup3Kod;
        public String Grup4Kod;
        public String Grup5Kod;
        public String Grup6Kod;
        public String Grup7Kod;
        public String Grup8Kod;
        public String Grup9Kod;
        public String Grup10Kod;
        public double RiskLimit;
        public double Teminat;
        public String IsSipRisk;
        public String IsIrsRisk;
        public String IsFatRisk;
        /// <summary>
        /// Together with ABakiye this is the stored starting position. Bakiye is BBakiye minus
        /// ABakiye, and GBakiye adds that same difference to the document and collection sums it
        /// queries.
        /// </summary>
        public double BBakiye;
        public double ABakiye;
        public String OKod1S;
        public String OKod2S;
        public String OKod3S;
        public String OKod4S;
        public String OKod5S;
        public String OKod6S;
        public String OKod7S;
        public String OKod8S;
        public String OKod9S;
        public String OKod10S;
        public double OKod1N;
        public double OKod2N;
        public double OKod3N;
        public double OKod4N;
        public double OKod5N;
        public String Yetkili1;
        public String Yetkili2;
        public Boolean IsZiyaret;
        public Boolean IsYeni;

        /// <summary>
        /// The constructor leaves PIsk1 to PIsk12 null. They hold strings only after Al_Deger has
        /// run or a caller has set them.
        /// </summary>
        public String PIsk1;
        public String PIsk2;
        public String PIsk3;
        public String PIsk4;
        public String PIsk5;
        public String PIsk6;
        public String PIsk7;
        public String PIsk8;
        public String PIsk9;
        public String PIsk10;
        public String PIsk11;
        public String PIsk12;
        /// <summary>
        /// VadeGunRisk through PlasAlacak are filled by Al_Deger. Kayit_Ekle binds zero for these
        /// six columns instead of the field values, and Kayit_Duzelt does not touch them.
        /// </summary>
        public int VadeGunRisk;
        public double VadeTutarRisk;
        public int H_VadeGunRisk;
        public double H_VadeTutarRisk;
        public double PlasBorc;
        public double PlasAlacak;
        /// <summary>
        /// The ten Risk fields are loaded together in one guarded block of Al_Deger and are never
        /// written back by this class.
        /// </summary>
        public double RiskCekOran;
        public double RiskCekCiroOran;
        public double RiskSenetOran;
        public double RiskSenetCiroOran;
        public double RiskSiparisOran;
        public double RiskCekTutar;
        public double RiskCekCiroTutar;
        public double RiskSenetTutar;
        public double RiskSenetCiroTutar;
        public double RiskSiparisTutar;

        /// <summary>
        /// Connection passed in by the caller. It supplies the company code for every query and
        /// parameter, the EkParam option text checked in Kayit_Ac, and the activity handed to
        /// TTransfer. This class never closes it.
        /// </summary>
        TBaglanti baglanti;

        /// <summary>
        /// Computed from the stored fields alone, with no query. For example, BBakiye 300 and
        /// ABakiye 100 give 200.
        /// </summary>
        public double Bakiye { get { return (this.BBakiye - this.ABakiye); } }
        /// <summary>
        /// Each read runs three queries through Hesapla_GuncelBakiye, so reading it repeatedly
        /// repeats the database work. Hold the value in a local when it is needed more than once.
        /// </summary>
        public double GBakiye { get { return Hesapla_GuncelBakiye(); } }
        /// <summary>
        /// Each read runs one query through Hesapla_GuncelTahsilat and yields 0 if that query
        /// fails.
        /// </summary>
        public double GTahsilat { get { return Hesapla_GuncelTahsilat(); } }

        /// <summary>
        /// Starts a blank record: text fields become empty strings and numbers and flags become
        /// zero or false. A record built here and passed to Kayit_Ekle therefore binds empty
        /// values, not nulls, for those fields. PIsk1 to PIsk12 stay null, and the Vade and Risk
        /// numbers keep their default of zero.
        /// </summary>
        public TCari(TBaglanti pBaglanti)
        {
            baglanti = pBaglanti;
            this.BBakiye = 0;
            this.ABakiye = 0;
            this.Adres1 = "";
            this.Adres2 = "";
            this.BarkodNo = "";
            this.CariKod = "";
            this.Fax1 = "";
            this.Fax2 = "";
            this.FiyatGrupKod = "";
            this.FiyatListeKod = "";
            this.Grup10Kod = "";
            this.Grup1Kod = "";
            this.Grup2Kod = "";
            this.Grup3Kod = "";
            this.Grup4Kod = "";
            this.Grup5Kod = "";
            this.Grup6Kod = "";
            this.Grup7Kod = "";
            this.Grup8Kod = "";
            this.Grup9Kod = "";
            this.Il = "";
            this.IlKod = "";
            this.Ilce = "";
            this.IsBloke = "";
            this.IsFatRisk = "";
            this.IsIrsRisk = "";
            this.IsKdvMuaf = false;
            this.IsMrkIskonto = false;
            this.IsSipRisk = "";
            this.IsZincir = false;
            this.KdvGrupKod = "";
            this.KisaUnvan = "";
            this.MerkezCariKod = "";
            this.Mobile = "";
            this.OdemeTip = "";
            this.OKod10S = "";
            this.OKod1S = "";
            this.OKod2S = "";
            this.OKod3S = "";
            this.OKod4S = "";
            this.OKod5S = "";
            this.OKod6S = "";
            this.OKod7S = "";
            this.OKod8S = "";
            this.OKod9S = "";
            this.OKod1N = 0;
            this.OKod2N = 0;
            this.OKod3N = 0;
            this.OKod4N = 0;
            this.OKod5N = 0;
            this.PostaKod = "";
            this.RiskLimit = 0;
            this.SirketKod = "";
            this.SubeKod = 0;
            this.TekelRuhsatNo = "";
            this.Tel1 = "";
            this.Tel2 = "";
            this.Teminat = 0;
            this.Unvan = "";
            this.VadeGun = 0;
            this.Vd = "";
            this.Vn = "";
            this.IsZiyaret = false;
            this.IsYeni = false;
            this.Yetkili1 = "";
            this.Yetkili2 = "";
            this.PlasAlacak = 0;
            this.PlasBorc = 0;
        }
        /// <summary>
        /// Releases nothing. Each method disposes its own TSorgu, and the connection belongs to the
        /// caller, so this object holds nothing of its own to free.
        /// </summary>
        public void Dispose()
        {

        }
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, and turns null
        /// into an empty string. For example, AB'C becomes AB''C, which the query reads as AB'C.
        /// </summary>
        private static String Temizle(String pDeger)
        {
            return (pDeger ?? "").Replace("'", "''");
        }
        /// <summary>
        /// Copies the current row of an open query into the fields by column name, so Kayit_Sonraki
        /// must already have moved the query onto a row. Some field and column names differ: Il
        /// comes from IlAd and OKod1S from OKodS1. A read or conversion failure before the guarded
        /// block is not caught here. Fields assigned up to that point keep their new values, and
        /// the exception reaches the caller.
        /// </summary>
        private void Al_Deger(TSorgu pSorgu)
        {
            // Taken from the connection, which is the same company code the Kayit_Ac select
            // filtered on.
            this.SirketKod = baglanti.SirketKod;
            this.SubeKod = Convert.ToInt32(pSorgu.Kayit_Deger("SubeKod"));
            this.CariKod = pSorgu.Kayit_Deger("CariKod").ToString();
            this.BarkodNo = pSorgu.Kayit_Deger("BarkodNo").ToString();
            this.Unvan = pSorgu.Kayit_Deger("Unvan").ToString();
            this.KisaUnvan = pSorgu.Kayit_Deger("KisaUnvan").ToString();
            this.MerkezCariKod = pSorgu.Kayit_Deger("MerkezCariKod").ToString();
            this.PostaKod = pSorgu.Kayit_Deger("PostaKod").ToString();
            this.Adres1 = pSorgu.Kayit_Deger("Adres1").ToString();
            this.Adres2 = pSorgu.Kayit_Deger("Adres2").ToString();
            this.Il = pSorgu.Kayit_Deger("IlAd").ToString();
            this.IlKod = pSorgu.Kayit_Deger("IlKod").ToString();
            this.Ilce = pSorgu.Kayit_Deger("Ilce").ToString();
            this.TekelRuhsatNo = pSorgu.Kayit_Deger("TekelRuhsatNo").ToString();
            this.Vd = pSorgu.Kayit_Deger("Vd").ToString();
            this.Vn = pSorgu.Kayit_Deger("Vn").ToString();
            this.Tel1 = pSorgu.Kayit_Deger("Tel1").ToString();
            this.Tel2 = pSorgu.Kayit_Deger("Tel2").ToString();
            this.Fax1 = pSorgu.Kayit_Deger("Fax1").ToString();
            this.Fax2 = pSorgu.Kayit_Deger("Fax2").ToString();
            this.Mobile = pSorgu.Kayit_Deger("Mobile").ToString();
            this.OdemeTip = pSorgu.Kayit_Deger("OdemeTip").ToString();
            this.VadeGun = Convert.ToInt32(pSorgu.Kayit_Deger("VadeGun"));
            this.IsKdvMuaf = Convert.ToBoolean(pSorgu.Kayit_Deger("IsKdvMuaf"));
            this.IsBloke = pSorgu.Kayit_Deger("IsBloke").ToString();
            this.IsZincir = Convert.ToBoolean(pSorgu.Kayit_Deger("IsZincir"));
            this.IsMrkIskonto = Convert.ToBoolean(pSorgu.Kayit_Deger("IsMrkIskonto"));
            this.FiyatGrupKod = pSorgu.Kayit_Deger("FiyatGrupKod").ToString();
            this.FiyatListeKod = pSorgu.Kayit_Deger("FiyatListeKod").ToString();
            this.KdvGrupKod = pSorgu.Kayit_Deger("KdvGrupKod").ToString();
            this.Grup10Kod = pSorgu.Kayit_Deger("Grup10Kod").ToString();
            this.Grup1Kod = pSorgu.Kayit_Deger("Grup1Kod").ToString();
            this.Grup2Kod = pSorgu.Kayit_Deger("Grup2Kod").ToString();
            this.Grup3Kod = pSorgu.Kayit_Deger("Grup3Kod").ToString();
            this.Grup4Kod = pSorgu.Kayit_Deger("Grup4Kod").ToString();
            this.Grup5Kod = pSorgu.Kayit_Deger("Grup5Kod").ToString();
            this.Grup6Kod = pSorgu.Kayit_Deger("Grup6Kod").ToString();
            this.Grup7Kod = pSorgu.Kayit_Deger("Grup7Kod").ToString();
            this.Grup8Kod = pSorgu.Kayit_Deger("Grup8Kod").ToString();
            this.Grup9Kod = pSorgu.Kayit_Deger("Grup9Kod").ToString();
            this.RiskLimit = Convert.ToDouble(pSorgu.Kayit_Deger("RiskLimit"));
            this.Teminat = Convert.ToDouble(pSorgu.Kayit_Deger("Teminat"));
            this.IsSipRisk = pSorgu.Kayit_Deger("IsSipRisk").ToString();
            this.IsFatRisk = pSorgu.Kayit_Deger("IsFatRisk").ToString();
            this.IsIrsRisk = pSorgu.Kayit_Deger("IsIrsRisk").ToString();
            // These two feed Bakiye directly and form the last term of Hesapla_GuncelBakiye.
            this.BBakiye = Convert.ToDouble(pSorgu.Kayit_Deger("BBakiye"));
            this.ABakiye = Convert.ToDouble(pSorgu.Kayit_Deger("ABakiye"));
            this.OKod1S = pSorgu.Kayit_Deger("OKodS1").ToString();
            this.OKod2S = pSorgu.Kayit_Deger("OKodS2").ToString();
            this.OKod3S = pSorgu.Kayit_Deger("OKodS3").ToString();
            this.OKod4S = pSorgu.Kayit_Deger("OKodS4").ToString();
            this.OKod5S = pSorgu.Kayit_Deger("OKodS5").ToString();
            this.OKod6S = pSorgu.Kayit_Deger("OKodS6").ToString();
            this.OKod7S = pSorgu.Kayit_Deger("OKodS7").ToString();
            this.OKod8S = pSorgu.Kayit_Deger("OKodS8").ToString();
            this.OKod9S = pSorgu.Kayit_Deger("OKodS9").ToString();
            this.OKod10S = pSorgu.Kayit_Deger("OKodS10").ToString();
            this.OKod1N = Convert.ToDouble(pSorgu.Kayit_Deger("OKodN1"));
            this.OKod2N = Convert.ToDouble(pSorgu.Kayit_Deger("OKodN2"));
            this.OKod3N = Convert.ToDouble(pSorgu.Kayit_Deger("OKodN3"));
            this.OKod4N = Convert.ToDouble(pSorgu.Kayit_Deger("OKodN4"));
            this.OKod5N = Convert.ToDouble(pSorgu.Kayit_Deger("OKodN5"));
            this.Yetkili1 = pSorgu.Kayit_Deger("Yetkili1").ToString();
            this.Yetkili2 = pSorgu.Kayit_Deger("Yetkili2").ToString();
            this.IsZiyaret = Convert.ToBoolean(pSorgu.Kayit_Deger("IsZiyaret"));
            this.IsYeni = Convert.ToBoolean(pSorgu.Kayit_Deger("IsYeni"));

            this.PIsk1 = pSorgu.Kayit_Deger("PIsk1").ToString();
            this.PIsk2 = pSorgu.Kayit_Deger("PIsk2").ToString();
            this.PIsk3 = pSorgu.Kayit_Deger("PIsk3").ToString();
            this.PIsk4 = pSorgu.Kayit_Deger("PIsk4").ToString();
            this.PIsk5 = pSorgu.Kayit_Deger("PIsk5").ToString();
            this.PIsk6 = pSorgu.Kayit_Deger("PIsk6").ToString();
            this.PIsk7 = pSorgu.Kayit_Deger("PIsk7").ToString();
            this.PIsk8 = pSorgu.Kayit_Deger("PIsk8").ToString();
            this.PIsk9 = pSorgu.Kayit_Deger("PIsk9").ToString();
            this.PIsk10 = pSorgu.Kayit_Deger("PIsk10").ToString();
            this.PIsk11 = pSorgu.Kayit_Deger("PIsk11").ToString();
            this.PIsk12 = pSorgu.Kayit_Deger("PIsk12").ToString();
            this.VadeGunRisk = Convert.ToInt32(pSorgu.Kayit_Deger("VadeGunRisk"));
            this.VadeTutarRisk = Convert.ToDouble(pSorgu.Kayit_Deger("VadeTutarRisk"));
            this.H_VadeGunRisk = Convert.ToInt32(pSorgu.Kayit_Deger("H_VadeGunRisk"));
            this.H_VadeTutarRisk = Convert.ToDouble(pSorgu.Kayit_Deger("H_VadeTutarRisk"));
            this.PlasBorc = Convert.ToDouble(pSorgu.Kayit_Deger("PlasBorc"));
            this.PlasAlacak = Convert.ToDouble(pSorgu.Kayit_Deger("PlasAlacak"));

            // These ten columns are read under a catch-all. If any single read or conversion
            // throws, all ten are reset to 0, including those already read, so the record never
            // holds a partial set of them.
            try
            {
                this.RiskCekOran = Convert.ToDouble(pSorgu.Kayit_Deger("RiskCekOran"));
                this.RiskCekCiroOran = Convert.ToDouble(pSorgu.Kayit_Deger("RiskCekCiroOran"));
                this.RiskSenetOran = Convert.ToDouble(pSorgu.Kayit_Deger("RiskSenetOran"));
                this.RiskSenetCiroOran = Convert.ToDouble(pSorgu.Kayit_Deger("RiskSenetCiroOran"));
                this.RiskSiparisOran = Convert.ToDouble(pSorgu.Kayit_Deger("RiskSiparisOran"));

                this.RiskCekTutar = Convert.ToDouble(pSorgu.Kayit_Deger("RiskCekTutar"));
                this.RiskCekCiroTutar = Convert.ToDouble(pSorgu.Kayit_Deger("RiskCekCiroTutar"));
                this.RiskSenetTutar = Convert.ToDouble(pSorgu.Kayit_Deger("RiskSenetTutar"));
                this.RiskSenetCiroTutar = Convert.ToDouble(pSorgu.Kayit_Deger("RiskSenetCiroTutar"));
                this.RiskSiparisTutar = Convert.ToDouble(pSorgu.Kayit_Deger("RiskSiparisTutar"));
            }
            catch
            {
                this.RiskCekOran = 0;
                this.RiskCekCiroOran = 0;
                this.RiskSenetOran = 0;
                this.RiskSenetCiroOran = 0;
                this.RiskSiparisOran = 0;

                this.RiskCekTutar = 0;
                this.RiskCekCiroTutar = 0;
                this.RiskSenetTutar = 0;
                this.RiskSenetCiroTutar = 0;
                this.RiskSiparisTutar = 0;
            }

        }
        private void Ekle_Parametre(TSorgu pSorgu)
        {
            // The company code comes from the connection, not the SirketKod field.
            pSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, baglanti.SirketKod);
            pSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, this.SubeKod);
            pSorgu.Sp_Parametre_Ekle("@CariKod", System.Data.DbType.String, 15, this.CariKod);
            pSorgu.Sp_Parametre_Ekle("@BarkodNo", System.Data.DbType.String, 35, this.BarkodNo);
            pSorgu.Sp_Parametre_Ekle("@Unvan", System.Data.DbType.String, 60, this.Unvan);
            pSorgu.Sp_Parametre_Ekle("@KisaUnvan", System.Data.DbType.String, 30, this.KisaUnvan);
            pSorgu.Sp_Parametre_Ekle("@MerkezCariKod", System.Data.DbType.String, 15, this.MerkezCariKod);
            pSorgu.Sp_Parametre_Ekle("@PostaKod", System.Data.DbType.String, 5, this.PostaKod);
            pSorgu.Sp_Parametre_Ekle("@Adres1", System.Data.DbType.String, 50, this.Adres1);
            pSorgu.Sp_Parametre_Ekle("@Adres2", System.Data.DbType.String, 50, this.Adres2);
            // IlKod and IlAd are always bound as empty strings, whatever the IlKod and Il fields
            // hold.
            pSorgu.Sp_Parametre_Ekle("@IlKod", System.Data.DbType.String, 3, "");
            pSorgu.Sp_Parametre_Ekle("@IlAd", System.Data.DbType.String, 30, "");
            pSorgu.Sp_Parametre_Ekle("@Ilce", System.Data.DbType.String, 30, this.Ilce);
            pSorgu.Sp_Parametre_Ekle("@TekelRuhsatNo", System.Data.DbType.String, 15, this.TekelRuhsatNo);
            pSorgu.Sp_Parametre_Ekle("@Vd", System.Data.DbType.String, 30, this.Vd);
            pSorgu.Sp_Parametre_Ekle("@Vn", System.Data.DbType.String, 15, this.Vn);
            pSorgu.Sp_Parametre_Ekle("@Tel1", System.Data.DbType.String, 15, this.Tel1);
            pSorgu.Sp_Parametre_Ekle("@Tel2", System.Data.DbType.String, 15, this.Tel2);
            pSorgu.Sp_Parametre_Ekle("@Fax1", System.Data.DbType.String, 15, this.Fax1);
            pSorgu.Sp_Parametre_Ekle("@Fax2", System.Data.DbType.String, 15, this.Fax2);
            pSorgu.Sp_Parametre_Ekle("@Mobile", System.Data.DbType.String, 15, this.Mobile);
            pSorgu.Sp_Parametre_Ekle("@OdemeTip", System.Data.DbType.String, 1, this.OdemeTip);
            pSorgu.Sp_Parametre_Ekle("@VadeGun", System.Data.DbType.Int32, this.VadeGun);
            pSorgu.Sp_Parametre_Ekle("@IsKdvMuaf", System.Data.DbType.Boolean, this.IsKdvMuaf);
            // Bound as the fixed text "0" with no size, ignoring the IsBloke field.
            pSorgu.Sp_Parametre_Ekle("@IsBloke", System.Data.DbType.String, "0");
            pSorgu.Sp_Parametre_Ekle("@IsZincir", System.Data.DbType.Boolean, this.IsZincir);
            pSorgu.Sp_Parametre_Ekle("@IsMrkIskonto", System.Data.DbType.Boolean, this.IsMrkIskonto);
            pSorgu.Sp_Parametre_Ekle("@FiyatListeKod", System.Data.DbType.String, 10, this.FiyatListeKod);
            pSorgu.Sp_Parametre_Ekle("@FiyatGrupKod", System.Data.DbType.String, 10, this.FiyatGrupKod);
            pSorgu.Sp_Parametre_Ekle("@KdvGrupKod", System.Data.DbType.String, 10, this.KdvGrupKod);
            pSorgu.Sp_Parametre_Ekle("@Grup1Kod", System.Data.DbType.String, 10, this.Grup1Kod);
            pSorgu.Sp_Parametre_Ekle("@Grup2Kod", System.Data.DbType.String, 10, this.Grup2Kod);
            pSorgu.Sp_Parametre_Ekle("@Grup3Kod", System.Data.DbType.String, 10, this.Grup3Kod);
            pSorgu.Sp_Parametre_Ekle("@Grup4Kod", System.Data.DbType.String, 10, this.Grup4Kod);
            pSorgu.Sp_Parametre_Ekle("@Grup5Kod", System.Data.DbType.String, 10, this.Grup5Kod);
            pSorgu.Sp_Parametre_Ekle("@Grup6Kod", System.Data.DbType.String, 10, this.Grup6Kod);
            pSorgu.Sp_Parametre_Ekle("@Grup7Kod", System.Data.DbType.String, 10, this.Grup7Kod);
            pSorgu.Sp_Parametre_Ekle("@Grup8Kod", System.Data.DbType.String, 10, this.Grup8Kod);
            pSorgu.Sp_Parametre_Ekle("@Grup9Kod", System.Data.DbType.String, 10, this.Grup9Kod);
            pSorgu.Sp_Parametre_Ekle("@Grup10Kod", System.Data.DbType.String, 10, this.Grup10Kod);
            pSorgu.Sp_Parametre_Ekle("@RiskLimit", System.Data.DbType.Double, this.RiskLimit);
            pSorgu.Sp_Parametre_Ekle("@Teminat", System.Data.DbType.Double, this.Teminat);
            pSorgu.Sp_Parametre_Ekle("@IsSipRisk", System.Data.DbType.String, 1, this.IsSipRisk);
            pSorgu.Sp_Parametre_Ekle("@IsIrsRisk", System.Data.DbType.String, 1, this.IsIrsRisk);
            pSorgu.Sp_Parametre_Ekle("@IsFatRisk", System.Data.DbType.String, 1, this.IsFatRisk);
            // ABakiye is bound before BBakiye because the insert column list names them in that
            // order.
            pSorgu.Sp_Parametre_Ekle("@ABakiye", System.Data.DbType.Double, this.ABakiye);
            pSorgu.Sp_Parametre_Ekle("@BBakiye", System.Data.DbType.Double, this.BBakiye);
            pSorgu.Sp_Parametre_Ekle("@OKod1S", System.Data.DbType.String, 30, this.OKod1S);
            pSorgu.Sp_Parametre_Ekle("@OKod2S", System.Data.DbType.String, 30, this.OKod2S);
            pSorgu.Sp_Parametre_Ekle("@OKod3S", System.Data.DbType.String, 30, this.OKod3S);
            pSorgu.Sp_Parametre_Ekle("@OKod4S", System.Data.DbType.String, 30, this.OKod4S);
            pSorgu.Sp_Parametre_Ekle("@OKod5S", System.Data.DbType.String, 30, this.OKod5S);
            pSorgu.Sp_Parametre_Ekle("@OKod6S", System.Data.DbType.String, 30, this.OKod6S);
            pSorgu.Sp_Parametre_Ekle("@OKod7S", System.Data.DbType.String, 30, this.OKod7S);
            pSorgu.Sp_Parametre_Ekle("@OKod8S", System.Data.DbType.String, 30, this.OKod8S);
            pSorgu.Sp_Parametre_Ekle("@OKod9S", System.Data.DbType.String, 30, this.OKod9S);
            pSorgu.Sp_Parametre_Ekle("@OKod10S", System.Data.DbType.String, 30, this.OKod10S);
            pSorgu.Sp_Parametre_Ekle("@OKod1N", System.Data.DbType.Double, this.OKod1N);
            pSorgu.Sp_Parametre_Ekle("@OKod2N", System.Data.DbType.Double, this.OKod2N);
            pSorgu.Sp_Parametre_Ekle("@OKod3N", System.Data.DbType.Double, this.OKod3N);
            pSorgu.Sp_Parametre_Ekle("@OKod4N", System.Data.DbType.Double, this.OKod4N);
            pSorgu.Sp_Parametre_Ekle("@OKod5N", System.Data.DbType.Double, this.OKod5N);
            pSorgu.Sp_Parametre_Ekle("@Yetkili1", System.Data.DbType.String, 50, this.Yetkili1);
            pSorgu.Sp_Parametre_Ekle("@Yetkili2", System.Data.DbType.String, 50, this.Yetkili2);
            pSorgu.Sp_Parametre_Ekle("@IsZiyaret", System.Data.DbType.Boolean, this.IsZiyaret);
            pSorgu.Sp_Parametre_Ekle("@IsYeni", System.Data.DbType.Boolean, this.IsYeni);
            pSorgu.Sp_Parametre_Ekle("@PIsk1", System.Data.DbType.String, 10, this.PIsk1);
            pSorgu.Sp_Parametre_Ekle("@PIsk2", System.Data.DbType.String, 10, this.PIsk2);
            pSorgu.Sp_Parametre_Ekle("@PIsk3", System.Data.DbType.String, 10, this.PIsk3);
            pSorgu.Sp_Parametre_Ekle("@PIsk4", System.Data.DbType.String, 10, this.PIsk4);
            pSorgu.Sp_Parametre_Ekle("@PIsk5", System.Data.DbType.String, 10, this.PIsk5);
            pSorgu.Sp_Parametre_Ekle("@PIsk6", System.Data.DbType.String, 10, this.PIsk6);
            pSorgu.Sp_Parametre_Ekle("@PIsk7", System.Data.DbType.String, 10, this.PIsk7);
            pSorgu.Sp_Parametre_Ekle("@PIsk8", System.Data.DbType.String, 10, this.PIsk8);
            pSorgu.Sp_Parametre_Ekle("@PIsk9", System.Data.DbType.String, 10, this.PIsk9);
            pSorgu.Sp_Parametre_Ekle("@PIsk10", System.Data.DbType.String, 10, this.PIsk10);
            pSorgu.Sp_Parametre_Ekle("@PIsk11", System.Data.DbType.String, 10, this.PIsk11);
            pSorgu.Sp_Parametre_Ekle("@PIsk12", System.Data.DbType.String, 10, this.PIsk12);
            // The last six columns are bound as zero, not from the matching fields that Al_Deger
            // loads.
            pSorgu.Sp_Parametre_Ekle("@VadeGunRisk", System.Data.DbType.Int32, 0);
            pSorgu.Sp_Parametre_Ekle("@VadeTutarRisk", System.Data.DbType.Double, 0);
            pSorgu.Sp_Parametre_Ekle("@H_VadeGunRisk", System.Data.DbType.Int32, 0);
            pSorgu.Sp_Parametre_Ekle("@H_VadeTutarRisk", System.Data.DbType.Double, 0);
            pSorgu.Sp_Parametre_Ekle("@PlasBorc", System.Data.DbType.Double, 0);
            pSorgu.Sp_Parametre_Ekle("@PlasAlacak", System.Data.DbType.Double, 0);
        }
        /// <summary>
        /// Builds a running balance from three sums for this company and account. The first sums
        /// Tutar in OutTahsilat. The other two sum GenelToplam of non-cancelled OutBelge documents
        /// of type F or I, one for BelgeTur '1' and one for BelgeTur '2'. The result is the
        /// BelgeTur '2' total minus the Tutar and BelgeTur '1' totals, plus BBakiye minus ABakiye.
        /// Empty result sets add nothing, so an account with no rows gets exactly Bakiye.
        /// </summary>
        public double Hesapla_GuncelBakiye()
        {
            double vBakiye = 0;

            TSorgu vSorgu = null;
            try
            {
                vSorgu = new TSorgu(baglanti);
                double vToplamTahsilat = 0;
                double vToplamFaturalanan = 0;
                double vToplamSevkiyat = 0;

                // Both literal values go through Temizle because they are concatenated into the
                // SQL text rather than bound as parameters.
                vSorgu.Sorgu_Ac("SELECT Tutar FROM OutTahsilat " +
                    "WHERE SirketKod = '" + Temizle(baglanti.SirketKod) + "' " +
                    " AND CariKod = '" + Temizle(this.CariKod) + "'");

                // Each row adds its Tutar; for example, rows of 70 and 50 give 120.
                while (vSorgu.Kayit_Sonraki())
                {
                    vToplamTahsilat = vToplamTahsilat + Convert.ToDouble(vSorgu.Kayit_Deger("Tutar"));
                }
                // One TSorgu is reused for all three selects, so each result set is closed before
                // the next Sorgu_Ac.
                vSorgu.Kapat();

                // BelgeTur '1' totals are subtracted, the same way as collections.
                vSorgu.Sorgu_Ac("SELECT GenelToplam FROM OutBelge " +
                    "WHERE SirketKod = '" + Temizle(baglanti.SirketKod) + "' " +
                    " AND BelgeTip IN ('F','I') " +
                    "  AND BelgeTur = '1' " +
                    "  AND IsIptal = 0 " +
                    "  AND CariKod = '" + Temizle(this.CariKod) + "'");

                while (vSorgu.Kayit_Sonraki())
                {
                    vToplamFaturalanan = vToplamFaturalanan + Convert.ToDouble(vSorgu.Kayit_Deger("GenelToplam"));
                }
                vSorgu.Kapat();

                // BelgeTur '2' totals are the only sums that raise the balance.
                vSorgu.Sorgu_Ac("SELECT GenelToplam FROM OutBelge " +
                    "WHERE SirketKod = '" + Temizle(baglanti.SirketKod) + "' " +
                    " AND BelgeTip IN ('F','I') " +
                    "  AND IsIptal = 0 " +
                    "  AND CariKod = '" + Temizle(this.CariKod) + "'" +
                    "  AND BelgeTur = '2' ");

                while (vSorgu.Kayit_Sonraki())
                {
                    vToplamSevkiyat = vToplamSevkiyat + Convert.ToDouble(vSorgu.Kayit_Deger("GenelToplam"));
                }
                vSorgu.Kapat();
                vSorgu.Dispose();
                vSorgu = null;


                // Example: BelgeTur '2' total 500, Tutar total 120, BelgeTur '1' total 80, BBakiye
                // 300 and ABakiye 100 give 500 - (120 + 80) + 200 = 500.
                vBakiye = (vToplamSevkiyat) - (vToplamTahsilat + vToplamFaturalanan) + (this.BBakiye - this.ABakiye);
            }
            catch (Exception)
            {
                // Any failure in the three queries discards all partial sums and falls back to the
                // stored difference. Callers get Bakiye instead of an exception.
                if (vSorgu != null) vSorgu.Dispose();
                vBakiye = (this.BBakiye - this.ABakiye);
            }

            return vBakiye;
        }
        /// <summary>
        /// Sums Tutar over every OutTahsilat row for this company and account, the same first query
        /// Hesapla_GuncelBakiye runs. No rows gives 0, and any exception also gives 0, so the
        /// result alone cannot tell a failed query from an account with no collections.
        /// </summary>
        public double Hesapla_GuncelTahsilat()
        {
            double vBakiye = 0;

            try
            {
                TSorgu vSorgu = new TSorgu(baglanti);
                double vToplamTahsilat = 0;

                vSorgu.Sorgu_Ac("SELECT Tutar FROM OutTahsilat " +
                    "WHERE SirketKod = '" + Temizle(baglanti.SirketKod) + "' " +
                    " AND CariKod = '" + Temizle(this.CariKod) + "'");

                while (vSorgu.Kayit_Sonraki())
                {
                    vToplamTahsilat = vToplamTahsilat + Convert.ToDouble(vSorgu.Kayit_Deger("Tutar"));
                }
                vSorgu.Kapat();

                vSorgu.Dispose();
                vSorgu = null;

                vBakiye = (vToplamTahsilat);
            }
            catch (Exception)
            {
                vBakiye = 0;
            }

            return vBakiye;
        }
        /// <summary>
        /// Loads the TblCari row for the connection's company and pCariKod into the fields and
        /// returns true only when such a row is found. If the first select finds nothing and the
        /// connection's EkParam text contains the _PRM_ONLINEDEPO value, Transfer_OnlineCari is run
        /// for that code and the same select is repeated. When the result is false, the fields keep
        /// whatever they held before the call.
        /// </summary>
        public Boolean Kayit_Ac(String pCariKod)
        {
            Boolean vSonuc = false;
            TSorgu vSorgu = new TSorgu(baglanti);
            try
            {
            // SELECT * returns every column of TblCari, and Al_Deger picks the ones it needs by
            // name.
            vSorgu.Sorgu_Ac("SELECT * FROM TblCari " +
                            " WHERE SirketKod = '" + Temizle(baglanti.SirketKod) + "' " +
                            "  AND CariKod = '" + Temizle(pCariKod) + "'");

            // Only the first matching row is read; any further rows are ignored.
            if (vSorgu.Kayit_Sonraki())
            {
                vSonuc = true;
                Al_Deger(vSorgu);
            }
            else
            {
                // IndexOf returns -1 when the option text is absent. In that case no transfer is
                // tried and the method returns false.
                if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_ONLINEDEPO) != -1)
                {
                    TTransfer vTransfer = new TTransfer(baglanti, baglanti.activity, 0);
                    vTransfer.Transfer_OnlineCari(pCariKod);
                    vTransfer = null;
                    // Repeats the first select after the transfer. If it still finds nothing, the
                    // result stays false.
                    vSorgu.Sorgu_Ac("SELECT * FROM TblCari " +
                                   " WHERE SirketKod = '" + Temizle(baglanti.SirketKod) + "' " +
                                   "  AND CariKod = '" + Temizle(pCariKod) + "'");
                    if (vSorgu.Kayit_Sonraki())
                    {
                        vSonuc = true;
                        Al_Deger(vSorgu);
                    }
                }
            }
            }
            finally
            {
                // Runs whether the select, the transfer or Al_Deger throws, so the query is closed
                // and disposed before any exception leaves the method.
                vSorgu.Kapat();
                vSorgu.Dispose();
                vSorgu = null;
            }

            return vSonuc;
        }
        /// <summary>
        /// Inserts the current fields as a new TblCari row. The statement lists 84 columns against
        /// seven groups of twelve ? markers, also 84, and Ekle_Parametre supplies the values in
        /// that same order. Keep all three in step whenever a column changes.
        /// </summary>
        public Boolean Kayit_Ekle()
        {

            Boolean vSonuc = false;
            TSorgu vSorgu = new TSorgu(baglanti);

            vSorgu.Sp_Hazirla("INSERT INTO TblCari " +
        "(SirketKod,SubeKod,CariKod,BarkodNo,Unvan,KisaUnvan,MerkezCariKod,PostaKod, " +
        "Adres1,Adres2,IlKod,IlAd,Ilce,TekelRuhsatNo,Vd,Vn,Tel1,Tel2,Fax1,Fax2,Mobile,OdemeTip,VadeGun,IsKdvMuaf," +
        "IsBloke,IsZincir,IsMrkIskonto,FiyatListeKod,FiyatGrupKod,KdvGrupKod,Grup1Kod,Grup2Kod,Grup3Kod,Grup4Kod,Grup5Kod,Grup6Kod," +
        "Grup7Kod,Grup8Kod,Grup9Kod,Grup10Kod,RiskLimit,Teminat,IsSipRisk,IsIrsRisk,IsFatRisk,ABakiye,BBakiye,OKodS1,OKodS2,OKodS3," +
        "OKodS4,OKodS5,OKodS6,OKodS7,OKodS8,OKodS9,OKodS10,OKodN1,OKodN2,OKodN3,OKodN4,OKodN5, " +
        "Yetkili1,Yetkili2,IsZiyaret,IsYeni,PIsk1,PIsk2,PIsk3,PIsk4,PIsk5,PIsk6,PIsk7,PIsk8,PIsk9,PIsk10,PIsk11,PIsk12, " +
        "VadeGunRisk,VadeTutarRisk,H_VadeGunRisk,H_VadeTutarRisk,PlasBorc,PlasAlacak) " +
        "VALUES (?,?,?,?,?,?,?,?,?,?,?,?," +
        "?,?,?,?,?,?,?,?,?,?,?,?," +
        "?,?,?,?,?,?,?,?,?,?,?,?," +
        "?,?,?,?,?,?,?,?,?,?,?,?," +
        "?,?,?,?,?,?,?,?,?,?,?,?," +
        "?,?,?,?,?,?,?,?,?,?,?,?," +
        "?,?,?,?,?,?,?,?,?,?,?,?)");

            try
            {
                // Parameters are added after Sp_Hazirla has set the statement text, and
                // Sp_Calistir then runs it once. Any exception propagates to the caller after the
                // query is disposed.
                Ekle_Parametre(vSorgu);
                vSorgu.Sp_Calistir();
            }
            finally
            {
                vSorgu.Dispose();
                vSorgu = null;
            }

            // Reached only when Sp_Calistir returned normally, so this method never returns false.
            vSonuc = true;

            return vSonuc;
        }
        /// <summary>
        /// Rewrites 21 columns of the row matched by the connection's company code and the current
        /// CariKod, leaving the other columns as stored. The outcome of the update is not checked,
        /// so true is returned even when no row matches. That happens, for example, when CariKod
        /// was changed after Kayit_Ac.
        /// </summary>
        public Boolean Kayit_Duzelt()
        {
            Boolean vSonuc = false;
            TSorgu vSorgu = new TSorgu(baglanti);
            vSorgu.Sp_Hazirla("UPDATE TblCari SET Unvan=?,KisaUnvan=?,Adres1=?,Adres2=?,Vd=?,Vn=?,Grup1Kod=?,Grup2Kod=?,Grup3Kod=? " +
                ",Grup4Kod=?,Grup5Kod=?,Tel1=?,Mobile=?,Yetkili2=?,OKodN1=?,OKodN2=?,OKodS7=?,OKodS8=?,OKodS9=?,OKodS10=?,Ilce=?  "  +
                " WHERE SirketKod = ? " +
                "  AND CariKod = ?");

            // Values are added in the order of the SET list and then the two WHERE markers,
            // because the ? markers are matched by position.
            vSorgu.Sp_Parametre_Ekle("@Unvan", System.Data.DbType.String, 60, Unvan);
            vSorgu.Sp_Parametre_Ekle("@KisaUnvan", System.Data.DbType.String, 30, KisaUnvan);
            vSorgu.Sp_Parametre_Ekle("@Adres1", System.Data.DbType.String, 50, Adres1);
            vSorgu.Sp_Parametre_Ekle("@Adres2", System.Data.DbType.String, 50, Adres2);
            vSorgu.Sp_Parametre_Ekle("@Vd", System.Data.DbType.String, 30, Vd);
            vSorgu.Sp_Parametre_Ekle("@Vn", System.Data.DbType.String, 15, Vn);
            vSorgu.Sp_Parametre_Ekle("@Grup1Kod", System.Data.DbType.String, 10, Grup1Kod);
            vSorgu.Sp_Parametre_Ekle("@Grup2Kod", System.Data.DbType.String, 10, Grup2Kod);
            vSorgu.Sp_Parametre_Ekle("@Grup3Kod", System.Data.DbType.String, 10, Grup3Kod);
            vSorgu.Sp_Parametre_Ekle("@Grup4Kod", System.Data.DbType.String, 10, Grup4Kod);
            vSorgu.Sp_Parametre_Ekle("@Grup5Kod", System.Data.DbType.String, 10, Grup5Kod);
            vSorgu.Sp_Parametre_Ekle("@Tel1", System.Data.DbType.String, 20, Tel1);
            vSorgu.Sp_Parametre_Ekle("@Mobile", System.Data.DbType.String, 20, Mobile);
            vSorgu.Sp_Parametre_Ekle("@Yetkili2", System.Data.DbType.String, 20, Yetkili2);
            vSorgu.Sp_Parametre_Ekle("@OKod1N", System.Data.DbType.Double, OKod1N);
            vSorgu.Sp_Parametre_Ekle("@OKod2N", System.Data.DbType.Double, OKod2N);
            vSorgu.Sp_Parametre_Ekle("@OKod7S", System.Data.DbType.String, 30, OKod7S);
            vSorgu.Sp_Parametre_Ekle("@OKod8S", System.Data.DbType.String, 30, OKod8S);
            vSorgu.Sp_Parametre_Ekle("@OKod9S", System.Data.DbType.String, 30, OKod9S);
            vSorgu.Sp_Parametre_Ekle("@OKod10S", System.Data.DbType.String, 30, OKod10S);
            vSorgu.Sp_Parametre_Ekle("@Ilce", System.Data.DbType.String, 30, Ilce);
            // The last two bind the WHERE clause: the company from the connection and the account
            // from the CariKod field.
            vSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, baglanti.SirketKod);
            vSorgu.Sp_Parametre_Ekle("@CariKod", System.Data.DbType.String, 15, CariKod);
            vSorgu.Sp_Calistir();
            vSorgu.Dispose();
            vSorgu = null;

            // Reached only when Sp_Calistir did not throw. An exception from it leaves the method
            // before this line, so no false result is produced.
            vSonuc = true;
            return vSonuc;

        }
    }
}
