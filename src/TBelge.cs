using System;
using System.Collections;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.Widget;
using Android.Database.Sqlite;
using Android.Graphics.Drawables;
using Android.Graphics;
using Mono.Data.Sqlite;

namespace MelmeFen
{
    public class TBelge : IDisposable
    {
        /// <summary>
        /// ALANLAR
        /// </summary>
        public string SirketKod;
        public int SubeKod;
        /// <summary>
        /// −1 until set for insert, usually from Al_MaxID.
        /// </summary>
        public int Id;                        // INTEGER
        public string FisNo;
        public string BelgeNo;                // VARCHAR(12)
        public string BelgeTip;               // CHAR(1)    
        public string BelgeTur;               // CHAR(1)     
        public string BelgeCins;              // CHAR(1)     
        public string CariKod;                // VARCHAR(15) 
        public DateTime BTarih;               // DATE
        public DateTime VTarih;               // DATE 
        public DateTime STarih;               // DATE
        public string Unvan;                  // VARCHAR(60) 
        public string Adres1;                 // VARCHAR(50)  FPERAKENDEUNVAN 
        public string Adres2;                 // VARCHAR(50)
        public string Vd;                     // VARCHAR(15)  
        public string Vn;                     // VARCHAR(15)
        public string TesCariKod;             // VARCHAR(15)
        public string TesAdres1;              // VARCHAR(50) 
        public string TesAdres2;              // VARCHAR(50)
        public string TesVd;                  // VARCHAR(15)
        public string TesVn;                  // VARCHAR(15)
        public int VadeGun;                   // SMALLINT
        public DateTime PTarih;               // DATE
        public DateTime ITarih;               // DATE
        public DateTime YTarih;               // DATE
        public bool IsYazdir;                 // SMALLINT
        public bool IsIptal;                  // SMALLINT
        public string OdemeTip;               // CHAR(1)      
        public double AIsk1;                  // NUMERIC(11,7) 
        public double AIsk1Tutar;             // NUMERIC(11,7)
        public string AIsk1Tip;               // CHAR(1)
        public int AIsk1Id;                   // INTEGER
        public double AIsk2;                  // NUMERIC(11,7) 
        public double AIsk2Tutar;             // NUMERIC(11,7)
        public string AIsk2Tip;               // CHAR(1)
        public int AIsk2Id;                   // INTEGER
        public double AIsk3;                  // NUMERIC(11,7) 
        public double AIsk3Tutar;             // NUMERIC(11,7)
        public string AIsk3Tip;               // CHAR(1)
        public int AIsk3Id;                   // INTEGER
        public double AIsk4;                  // NUMERIC(11,7) 
        public double AIsk4Tutar;             // NUMERIC(11,7)
        public string AIsk4Tip;               // CHAR(1)
        public int AIsk4Id;                   // INTEGER
        public double AIsk5;                  // NUMERIC(11,7)
        public double AIsk5Tutar;             // NUMERIC(11,7)
        public string AIsk5Tip;               // CHAR(1)
        public int AIsk5Id;                   // INTEGER
        public string IptalSebepKod;          // VARCHAR(10)
        public string OKod1S;                 // VARCHAR(30)
        public string OKod2S;                 // VARCHAR(30)
        public string OKod3S;                 // VARCHAR(30)
        public string OKod4S;                 // VARCHAR(30)
        public string OKod5S; 	              // VARCHAR(30)
        public string Acklm1;                 // VARCHAR(50)
        public string Acklm2;                 // VARCHAR(50)
        public string Acklm3;                 // VARCHAR(50)
        public string Acklm4;                 // VARCHAR(50)
        public string Acklm5;                 // VARCHAR(50)
        public string Acklm6;                 // VARCHAR(50)
        public string Acklm7;                 // VARCHAR(50)
        public string Acklm8;                 // VARCHAR(50)
        public string Acklm9;                 // VARCHAR(50)
        public string Acklm10;                // VARCHAR(50) FMAKBUZ
        public double BrutTutar;              // NUMERIC(11,2)
        public double AltIskTutar;            // NUMERIC(11,2)
        public double KalemIskTutar;          // NUMERIC(11,2)
        public double KapakIskTutar;          // NUMERIC(11,2)
        public double MasrafTutar;            // NUMERIC(11,2)
        public double IlaveTutar;             // NUMERIC(11,2)
        public double VerAmbTutar;            // NUMERIC(11,2)
        public double AlAmbTutar;             // NUMERIC(11,2)
        public double KdvTutar;               // NUMERIC(11,2)
        public double NetTutar;               // NUMERIC(11,2)
        public double GenelToplam;            // NUMERIC(11,2)
        public bool IsKdvDah;                 // SMALLINT
        public double TevkifatPay;            // NUMERIC(11,2)
        public double TevkifatPayda;          // NUMERIC(11,2)
        public double TevkifatTutar;          // NUMERIC(11,2)
        public double EkMaliyetTutar;         // NUMERIC(11,2)
        public double OtvTutar;               // NUMERIC(11,2)
        public string RotaKod;                // VARCHAR(10)
        /// <summary>
        /// Belgenin Sistem İçi Kullanılan Bilgileri
        /// </summary>
        public string DepoKod;
        public string KDepoKod;
        /// <summary>
        /// The enums drive the calculations; the string codes are rebuilt from them before each
        /// save.
        /// </summary>
        public TFisBelgeTip FisBelgeTip;
        public TFisBelgeTur FisBelgeTur;
        public TFisBelgeCins FisBelgeCins;
        public TFisOdemeTip FisOdemeTip;       

        public TCari Cari;
        /// <summary>
        /// The Silinen lists hold Id-only stubs whose rows are deleted at the next successful save.
        /// </summary>
        public ArrayList BelgeKalem;
        public ArrayList SilinenBelgeKalem;
        public ArrayList BelgeDepozitKalem;
        public ArrayList SilinenBelgeDepozitKalem;
        public ArrayList BelgeKapakKalem;
        public ArrayList SilinenBelgeKapakKalem;
        

        /// <summary>
        /// The total as loaded, or 0 for a new document; IsRisk adds only GenelToplam minus this
        /// value.
        /// </summary>
        public double tmpGenelToplam;

        TBaglanti baglanti;

        public List<BdlIdList> bdlidlist = new List<BdlIdList>();

        /// <summary>
        /// SINIF OLUSTURUCU
        /// </summary>
        /// <param name="pBaglanti"></param>
        /// <param name="pFisBelgeTip"></param>
        /// <param name="pFisBelgeTur"></param>
        /// <param name="pFisBelgeCins"></param>
        public TBelge(TBaglanti pBaglanti, TFisBelgeTip pFisBelgeTip, TFisBelgeTur pFisBelgeTur, TFisBelgeCins pFisBelgeCins)
        {
            // Id −1 marks an unsaved document, and each AIskNId −1 means no condition is attached.
            // tmpGenelToplam 0 makes the risk check count the full total of a new document.
            // SirketKod and SubeKod come from the connection.
            this.baglanti = pBaglanti;
            this.Cari = new TCari(this.baglanti);
            this.BelgeKalem = new ArrayList();
            this.SilinenBelgeKalem = new ArrayList();
            this.BelgeDepozitKalem = new ArrayList();
            this.SilinenBelgeDepozitKalem = new ArrayList();
            this.BelgeKapakKalem = new ArrayList();
            this.SilinenBelgeKapakKalem = new ArrayList();
            this.FisBelgeTip = pFisBelgeTip;
            this.FisBelgeTur = pFisBelgeTur;
            this.FisBelgeCins = pFisBelgeCins;
            RotaKod = "";
            this.Acklm1 = "";
            this.Acklm10 = "";
            this.Acklm2 = "";
            this.Acklm3 = "";
            this.Acklm4 = "";
            this.Acklm5 = "";
            this.Acklm6 = "";
            this.Acklm7 = "";
            this.Acklm8 = "";
            this.Acklm9 = "";
            this.Adres1 = "";
            this.Adres2 = "";
            this.AIsk1 = 0;
            this.AIsk1Id = -1;
            this.AIsk1Tip = "";
            this.AIsk1Tutar = 0;
            this.AIsk2 = 0;
            this.AIsk2Id = -1;
            this.AIsk2Tip = "";
            this.AIsk2Tutar = 0;
            this.AIsk3 = 0;
            this.AIsk3Id = -1;
            this.AIsk3Tip = "";
            this.AIsk3Tutar = 0;
            this.AIsk4 = 0;
            this.AIsk4Id = -1;
            this.AIsk4Tip = "";
            this.AIsk4Tutar = 0;
            this.AIsk5 = 0;
            this.AIsk5Id = -1;
            this.AIsk5Tip = "";
            this.AIsk5Tutar = 0;
            this.AlAmbTutar = 0;
            this.AltIskTutar = 0;
            this.BelgeCins = "";
            this.BelgeNo = "";
            this.BelgeTip = "";
            this.BelgeTur = "";
            this.BrutTutar = 0;
            this.BTarih = DateTime.Today;
            this.CariKod = "";
            this.FisNo = "";
            this.GenelToplam = 0;
            this.Id = -1;
            this.IlaveTutar = 0;
            this.IptalSebepKod = "";
            this.IsIptal = false;
            this.IsYazdir = false;
            this.ITarih = DateTime.Today;
            this.KalemIskTutar = 0;
            this.KapakIskTutar = 0;
            this.KdvTutar = 0;
            this.MasrafTutar = 0;
            this.NetTutar = 0;
            this.OdemeTip = "";
            this.OKod1S = "";
            this.OKod2S = "";
            this.OKod3S = "";
            this.OKod4S = "";
            this.OKod5S = "";
            this.PTarih = DateTime.Today;
            this.SirketKod = baglanti.SirketKod;
            this.BelgeCins = "";
            this.STarih = DateTime.Today;
            this.SubeKod = baglanti.SubeKod;
            this.TesAdres1 = "";
            this.TesAdres2 = "";
            this.TesCariKod = "";
            this.TesVd = "";
            this.TesVn = "";
            this.Unvan = "";
            this.VadeGun = 0;
            this.Vd = "";
            this.VerAmbTutar = 0;
            this.Vn = "";
            this.VTarih = DateTime.Today;
            this.YTarih = DateTime.Today;
            tmpGenelToplam = 0;
            this.IsKdvDah = false;
            this.TevkifatPay = 0;
            this.TevkifatPayda = 0;
            this.TevkifatTutar = 0;
            this.EkMaliyetTutar = 0;
            this.OtvTutar = 0;
            this.DepoKod = "";
            this.KDepoKod = "";
        }

        /// <summary>
        /// The finalizer calls Dispose.
        /// </summary>
        ~TBelge()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Empties the line lists and sets them to null; errors from a line's own Dispose are
            // ignored. A second call does nothing because of the null checks. Any later use of the
            // lists throws NullReferenceException.
            if (this.BelgeKalem != null)
            {
                for (int i = 0; i < this.BelgeKalem.Count; i++)
                {
                    if (this.BelgeKalem[i] != null)
                    {
                        try
                        {
                            ((TBelgeDetay)this.BelgeKalem[i]).Dispose();
                        }
                        catch
                        {
 
                        }                        
                        this.BelgeKalem[i] = null;
                    }
                }
                this.BelgeKalem.Clear();
            }
            if (this.SilinenBelgeKalem != null)
            {
                this.SilinenBelgeKalem.Clear();
            }

            if (this.BelgeDepozitKalem != null)
            {
                this.BelgeDepozitKalem.Clear();
            }
            if (this.SilinenBelgeDepozitKalem != null)
            {
                this.SilinenBelgeDepozitKalem.Clear();
            }

            if (this.BelgeKapakKalem != null)
            {
                this.BelgeKapakKalem.Clear();
            }
            if (this.SilinenBelgeKapakKalem != null)
            {
                this.SilinenBelgeKapakKalem.Clear();
            }

            this.BelgeKalem = null;
            this.SilinenBelgeKalem = null;

            this.BelgeDepozitKalem = null;
            this.SilinenBelgeDepozitKalem = null;

            this.BelgeKapakKalem = null;
            this.SilinenBelgeKapakKalem = null;
        }

        /// <summary>
        /// Veritabanindaki degerleri aktarir
        /// </summary>
        /// <param name="pSorgu"></param>
        private void Al_Deger(TSorgu pSorgu)
        {
            // SubeKod is taken from the connection, not from the record.
            this.SirketKod = Convert.ToString(pSorgu.Kayit_Deger("SirketKod"));
            this.SubeKod = baglanti.SubeKod;
            this.Id = Convert.ToInt32(pSorgu.Kayit_Deger("Id"));
            this.BelgeNo = Convert.ToString(pSorgu.Kayit_Deger("BelgeNo"));
            this.BelgeTip = Convert.ToString(pSorgu.Kayit_Deger("BelgeTip"));
            this.BelgeTur = Convert.ToString(pSorgu.Kayit_Deger("BelgeTur"));
            this.BelgeCins = Convert.ToString(pSorgu.Kayit_Deger("BelgeCins"));
            this.CariKod = Convert.ToString(pSorgu.Kayit_Deger("CariKod"));
            this.BTarih = Convert.ToDateTime(pSorgu.Kayit_Deger("BTarih"));
            this.VTarih = Convert.ToDateTime(pSorgu.Kayit_Deger("VTarih"));
            this.STarih = Convert.ToDateTime(pSorgu.Kayit_Deger("STarih"));
            this.Unvan = Convert.ToString(pSorgu.Kayit_Deger("Unvan"));
            this.Adres1 = Convert.ToString(pSorgu.Kayit_Deger("Adres1"));
            this.Adres2 = Convert.ToString(pSorgu.Kayit_Deger("Adres2"));
            this.Vd = Convert.ToString(pSorgu.Kayit_Deger("Vd"));
            this.Vn = Convert.ToString(pSorgu.Kayit_Deger("Vn"));
            this.TesCariKod = Convert.ToString(pSorgu.Kayit_Deger("TesCariKod"));
            this.TesAdres1 = Convert.ToString(pSorgu.Kayit_Deger("TesAdres1"));
            this.TesAdres2 = Convert.ToString(pSorgu.Kayit_Deger("TesAdres2"));
            this.TesVd = Convert.ToString(pSorgu.Kayit_Deger("TesVd"));
            this.TesVn = Convert.ToString(pSorgu.Kayit_Deger("TesVn"));
            this.VadeGun = Convert.ToInt32(pSorgu.Kayit_Deger("VadeGun"));
            this.PTarih = Convert.ToDateTime(pSorgu.Kayit_Deger("PTarih"));
            this.ITarih = Convert.ToDateTime(pSorgu.Kayit_Deger("ITarih"));
            this.IsYazdir = Convert.ToBoolean(pSorgu.Kayit_Deger("IsYazdir"));
            this.IsIptal = Convert.ToBoolean(pSorgu.Kayit_Deger("IsIptal"));
            this.OdemeTip = Convert.ToString(pSorgu.Kayit_Deger("OdemeTip"));
            this.AIsk1 = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk1"));
            this.AIsk1Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk1Tutar"));
            this.AIsk1Tip = Convert.ToString(pSorgu.Kayit_Deger("AIsk1Tip"));
            this.AIsk1Id = Convert.ToInt32(pSorgu.Kayit_Deger("AIsk1Id"));
            this.AIsk2 = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk2"));
            this.AIsk2Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk2Tutar"));
            this.AIsk2Tip = Convert.ToString(pSorgu.Kayit_Deger("AIsk2Tip"));
            this.AIsk2Id = Convert.ToInt32(pSorgu.Kayit_Deger("AIsk2Id"));
            this.AIsk3 = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk3"));
            this.AIsk3Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk3Tutar"));
            this.AIsk3Tip = Convert.ToString(pSorgu.Kayit_Deger("AIsk3Tip"));
            this.AIsk3Id = Convert.ToInt32(pSorgu.Kayit_Deger("AIsk3Id"));
            this.AIsk4 = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk4"));
            this.AIsk4Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk4Tutar"));
            this.AIsk4Tip = Convert.ToString(pSorgu.Kayit_Deger("AIsk4Tip"));
            this.AIsk4Id = Convert.ToInt32(pSorgu.Kayit_Deger("AIsk4Id"));
            this.AIsk5 = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk5"));
            this.AIsk5Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk5Tutar"));
            this.AIsk5Tip = Convert.ToString(pSorgu.Kayit_Deger("AIsk5Tip"));
            this.AIsk5Id = Convert.ToInt32(pSorgu.Kayit_Deger("AIsk5Id"));
            this.IptalSebepKod = Convert.ToString(pSorgu.Kayit_Deger("IptalSebepKod"));
            this.OKod1S = Convert.ToString(pSorgu.Kayit_Deger("OKod1S"));
            this.OKod2S = Convert.ToString(pSorgu.Kayit_Deger("OKod2S"));
            this.OKod3S = Convert.ToString(pSorgu.Kayit_Deger("OKod3S"));
            this.OKod4S = Convert.ToString(pSorgu.Kayit_Deger("OKod4S"));
            this.OKod5S = Convert.ToString(pSorgu.Kayit_Deger("OKod5S"));
            this.Acklm1 = Convert.ToString(pSorgu.Kayit_Deger("Acklm1"));
            this.Acklm2 = Convert.ToString(pSorgu.Kayit_Deger("Acklm2"));
            this.Acklm3 = Convert.ToString(pSorgu.Kayit_Deger("Acklm3"));
            this.Acklm4 = Convert.ToString(pSorgu.Kayit_Deger("Acklm4"));
            this.Acklm5 = Convert.ToString(pSorgu.Kayit_Deger("Acklm5"));
            this.Acklm6 = Convert.ToString(pSorgu.Kayit_Deger("Acklm6"));
            this.Acklm7 = Convert.ToString(pSorgu.Kayit_Deger("Acklm7"));
            this.Acklm8 = Convert.ToString(pSorgu.Kayit_Deger("Acklm8"));
            this.Acklm9 = Convert.ToString(pSorgu.Kayit_Deger("Acklm9"));
            this.Acklm10 = Convert.ToString(pSorgu.Kayit_Deger("Acklm10"));
            this.BrutTutar = Convert.ToDouble(pSorgu.Kayit_Deger("BrutTutar"));
            this.AltIskTutar = Convert.ToDouble(pSorgu.Kayit_Deger("AltIskTutar"));
            this.KalemIskTutar = Convert.ToDouble(pSorgu.Kayit_Deger("KalemIskTutar"));
            this.KapakIskTutar = Convert.ToDouble(pSorgu.Kayit_Deger("KapakIskTutar"));
            this.MasrafTutar = Convert.ToDouble(pSorgu.Kayit_Deger("MasrafTutar"));
            this.IlaveTutar = Convert.ToDouble(pSorgu.Kayit_Deger("IlaveTutar"));
            this.VerAmbTutar = Convert.ToDouble(pSorgu.Kayit_Deger("VerAmbTutar"));
            this.AlAmbTutar = Convert.ToDouble(pSorgu.Kayit_Deger("AlAmbTutar"));
            this.KdvTutar = Convert.ToDouble(pSorgu.Kayit_Deger("KdvTutar"));
            this.NetTutar = Convert.ToDouble(pSorgu.Kayit_Deger("NetTutar"));
            this.GenelToplam = Convert.ToDouble(pSorgu.Kayit_Deger("GenelToplam"));
            this.IsKdvDah = Convert.ToBoolean(pSorgu.Kayit_Deger("IsKdvDah"));
            this.TevkifatPay = Convert.ToDouble(pSorgu.Kayit_Deger("TevkifatPay"));
            this.TevkifatPayda = Convert.ToDouble(pSorgu.Kayit_Deger("TevkifatPayda"));
            this.TevkifatTutar = Convert.ToDouble(pSorgu.Kayit_Deger("TevkifatTutar"));
            this.EkMaliyetTutar = Convert.ToDouble(pSorgu.Kayit_Deger("EkMaliyetTutar"));
            this.OtvTutar = Convert.ToDouble(pSorgu.Kayit_Deger("OtvTutar"));
            this.RotaKod = Convert.ToString(pSorgu.Kayit_Deger("RotaKod"));

            // The enums are rebuilt from the stored codes. The payment enum is set only for "A" or
            // "K"; any other code leaves the current value.
            this.FisBelgeTip = BelgeTipToEnum(this.BelgeTip);
            this.FisBelgeTur = BelgeTurToEnum(this.BelgeTur);
            this.FisBelgeCins = BelgeCinsToEnum(this.BelgeCins);
            if (this.OdemeTip == "A")
                this.FisOdemeTip = TFisOdemeTip.otAcik;
            else if (this.OdemeTip == "K")
                this.FisOdemeTip = TFisOdemeTip.otKapali;
        }

        private void Ekle_Parametre(TSorgu pSorgu, bool pIsDuzelt)
        {
            // The statements use unnamed ? placeholders, so the order of the calls below must
            // match the column order. The codes are rebuilt from the enums before binding.
            pSorgu.Sp_Parametre_Temizle();
            this.BelgeTip = EnumToBelgeTip(FisBelgeTip);
            this.BelgeTur = EnumToBelgeTur(FisBelgeTur);
            this.BelgeCins = EnumToBelgeCins(FisBelgeCins);
            if (this.FisOdemeTip == TFisOdemeTip.otAcik)
                this.OdemeTip = "A";
            else
                this.OdemeTip = "K";
            pSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, baglanti.SirketKod);
            pSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, baglanti.SubeKod);
            // Id and RotaKod are bound only for the insert; the update carries Id in its WHERE and
            // leaves RotaKod out.
            if (!pIsDuzelt)
            {
                pSorgu.Sp_Parametre_Ekle("@Id", System.Data.DbType.Int32, Id);
            }
            pSorgu.Sp_Parametre_Ekle("@BelgeNo", System.Data.DbType.String, 12, BelgeNo);
            pSorgu.Sp_Parametre_Ekle("@BelgeTip", System.Data.DbType.String, 1, BelgeTip);
            pSorgu.Sp_Parametre_Ekle("@BelgeTur", System.Data.DbType.String, 1, BelgeTur);
            pSorgu.Sp_Parametre_Ekle("@BelgeCins", System.Data.DbType.String, 1, BelgeCins);
            pSorgu.Sp_Parametre_Ekle("@CariKod", System.Data.DbType.String, 15, CariKod);
            pSorgu.Sp_Parametre_Ekle("@BTarih", System.Data.DbType.Date, BTarih);
            pSorgu.Sp_Parametre_Ekle("@VTarih", System.Data.DbType.Date, VTarih);
            pSorgu.Sp_Parametre_Ekle("@STarih", System.Data.DbType.Date, STarih);

            pSorgu.Sp_Parametre_Ekle("@Unvan", System.Data.DbType.String, 60, Unvan);
            pSorgu.Sp_Parametre_Ekle("@Adres1", System.Data.DbType.String, 50, Adres1);
            pSorgu.Sp_Parametre_Ekle("@Adres2", System.Data.DbType.String, 50, Adres2);
            pSorgu.Sp_Parametre_Ekle("@Vd", System.Data.DbType.String, 15, Vd);
            pSorgu.Sp_Parametre_Ekle("@Vn", System.Data.DbType.String, 15, Vn);
            pSorgu.Sp_Parametre_Ekle("@TesCariKod", System.Data.DbType.String, 15, TesCariKod);
            pSorgu.Sp_Parametre_Ekle("@TesAdres1", System.Data.DbType.String, 50, TesAdres1);
            pSorgu.Sp_Parametre_Ekle("@TesAdres2", System.Data.DbType.String, 50, TesAdres2);
            pSorgu.Sp_Parametre_Ekle("@TesVd", System.Data.DbType.String, 15, TesVd);
            pSorgu.Sp_Parametre_Ekle("@TesVn", System.Data.DbType.String, 15, TesVn);

            pSorgu.Sp_Parametre_Ekle("@VadeGun", System.Data.DbType.Int32, VadeGun);
            pSorgu.Sp_Parametre_Ekle("@PTarih", System.Data.DbType.Date, PTarih);
            pSorgu.Sp_Parametre_Ekle("@ITarih", System.Data.DbType.Date, ITarih);
            pSorgu.Sp_Parametre_Ekle("@IsYazdir", System.Data.DbType.Boolean, IsYazdir);
            pSorgu.Sp_Parametre_Ekle("@IsIptal", System.Data.DbType.Boolean, IsIptal);
            pSorgu.Sp_Parametre_Ekle("@OdemeTip", System.Data.DbType.String, 1, OdemeTip);
            pSorgu.Sp_Parametre_Ekle("@AIsk1", System.Data.DbType.Double, AIsk1);
            pSorgu.Sp_Parametre_Ekle("@AIsk1Tutar", System.Data.DbType.Double, AIsk1Tutar);
            pSorgu.Sp_Parametre_Ekle("@AIsk1Tip", System.Data.DbType.String, 1, AIsk1Tip);
            pSorgu.Sp_Parametre_Ekle("@AIsk1Id", System.Data.DbType.Int32, AIsk1Id);
            pSorgu.Sp_Parametre_Ekle("@AIsk2", System.Data.DbType.Double, AIsk2);
            pSorgu.Sp_Parametre_Ekle("@AIsk2Tutar", System.Data.DbType.Double, AIsk2Tutar);
            pSorgu.Sp_Parametre_Ekle("@AIsk2Tip", System.Data.DbType.String, 1, AIsk2Tip);
            pSorgu.Sp_Parametre_Ekle("@AIsk2Id", System.Data.DbType.Int32, AIsk2Id);
            pSorgu.Sp_Parametre_Ekle("@AIsk3", System.Data.DbType.Double, AIsk3);
            pSorgu.Sp_Parametre_Ekle("@AIsk3Tutar", System.Data.DbType.Double, AIsk3Tutar);
            pSorgu.Sp_Parametre_Ekle("@AIsk3Tip", System.Data.DbType.String, 1, AIsk3Tip);
            pSorgu.Sp_Parametre_Ekle("@AIsk3Id", System.Data.DbType.Int32, AIsk3Id);
            pSorgu.Sp_Parametre_Ekle("@AIsk4", System.Data.DbType.Double, AIsk4);
            pSorgu.Sp_Parametre_Ekle("@AIsk4Tutar", System.Data.DbType.Double, AIsk4Tutar);
            pSorgu.Sp_Parametre_Ekle("@AIsk4Tip", System.Data.DbType.String, 1, AIsk4Tip);
            pSorgu.Sp_Parametre_Ekle("@AIsk4Id", System.Data.DbType.Int32, AIsk4Id);
            pSorgu.Sp_Parametre_Ekle("@AIsk5", System.Data.DbType.Double, AIsk5);
            pSorgu.Sp_Parametre_Ekle("@AIsk5Tutar", System.Data.DbType.Double, AIsk5Tutar);
            pSorgu.Sp_Parametre_Ekle("@AIsk5Tip", System.Data.DbType.String, 1, AIsk5Tip);
            pSorgu.Sp_Parametre_Ekle("@AIsk5Id", System.Data.DbType.Int32, AIsk5Id);
            pSorgu.Sp_Parametre_Ekle("@IptalSebepKod", System.Data.DbType.String, 10, IptalSebepKod);
            pSorgu.Sp_Parametre_Ekle("@OKod1S", System.Data.DbType.String, 30, OKod1S);
            pSorgu.Sp_Parametre_Ekle("@OKod2S", System.Data.DbType.String, 30, OKod2S);
            pSorgu.Sp_Parametre_Ekle("@OKod3S", System.Data.DbType.String, 30, OKod3S);
            pSorgu.Sp_Parametre_Ekle("@OKod4S", System.Data.DbType.String, 30, OKod4S);
            pSorgu.Sp_Parametre_Ekle("@OKod5S", System.Data.DbType.String, 30, OKod5S);
            pSorgu.Sp_Parametre_Ekle("@Acklm1", System.Data.DbType.String, 50, Acklm1);
            pSorgu.Sp_Parametre_Ekle("@Acklm2", System.Data.DbType.String, 50, Acklm2);
            pSorgu.Sp_Parametre_Ekle("@Acklm3", System.Data.DbType.String, 50, Acklm3);
            pSorgu.Sp_Parametre_Ekle("@Acklm4", System.Data.DbType.String, 50, Acklm4);
            pSorgu.Sp_Parametre_Ekle("@Acklm5", System.Data.DbType.String, 50, Acklm5);
            pSorgu.Sp_Parametre_Ekle("@Acklm6", System.Data.DbType.String, 50, Acklm6);
            pSorgu.Sp_Parametre_Ekle("@Acklm7", System.Data.DbType.String, 50, Acklm7);
            pSorgu.Sp_Parametre_Ekle("@Acklm8", System.Data.DbType.String, 50, Acklm8);
            pSorgu.Sp_Parametre_Ekle("@Acklm9", System.Data.DbType.String, 50, Acklm9);
            pSorgu.Sp_Parametre_Ekle("@Acklm10", System.Data.DbType.String, 50, Acklm10);
            pSorgu.Sp_Parametre_Ekle("@BrutTutar", System.Data.DbType.Double, BrutTutar);
            pSorgu.Sp_Parametre_Ekle("@AltIskTutar", System.Data.DbType.Double, AltIskTutar);
            pSorgu.Sp_Parametre_Ekle("@KalemIskTutar", System.Data.DbType.Double, KalemIskTutar);
            pSorgu.Sp_Parametre_Ekle("@KapakIskTutar", System.Data.DbType.Double, KapakIskTutar);
            pSorgu.Sp_Parametre_Ekle("@MasrafTutar", System.Data.DbType.Double, MasrafTutar);
            pSorgu.Sp_Parametre_Ekle("@IlaveTutar", System.Data.DbType.Double, IlaveTutar);
            pSorgu.Sp_Parametre_Ekle("@VerAmbTutar", System.Data.DbType.Double, VerAmbTutar);
            pSorgu.Sp_Parametre_Ekle("@AlAmbTutar", System.Data.DbType.Double, AlAmbTutar);
            pSorgu.Sp_Parametre_Ekle("@KdvTutar", System.Data.DbType.Double, KdvTutar);
            pSorgu.Sp_Parametre_Ekle("@NetTutar", System.Data.DbType.Double, NetTutar);
            pSorgu.Sp_Parametre_Ekle("@GenelToplam", System.Data.DbType.Double, GenelToplam);
            pSorgu.Sp_Parametre_Ekle("@IsKdvDah", System.Data.DbType.Boolean, IsKdvDah);
            pSorgu.Sp_Parametre_Ekle("@TevkifatPay", System.Data.DbType.Double, TevkifatPay);
            pSorgu.Sp_Parametre_Ekle("@TevkifatPayda", System.Data.DbType.Double, TevkifatPayda);
            pSorgu.Sp_Parametre_Ekle("@TevkifatTutar", System.Data.DbType.Double, TevkifatTutar);
            pSorgu.Sp_Parametre_Ekle("@EkMaliyetTutar", System.Data.DbType.Double, EkMaliyetTutar);
            pSorgu.Sp_Parametre_Ekle("@OtvTutar", System.Data.DbType.Double, OtvTutar);
            if (!pIsDuzelt)
            {
                pSorgu.Sp_Parametre_Ekle("@RotaKod", System.Data.DbType.String, 10, RotaKod);
            }
        }

        private static string Sql_Metin(string pDeger)
        {
            // Doubles each quote so the value can sit inside a single-quoted SQL literal: a'b
            // becomes a''b. null becomes "".
            if (pDeger == null)
                return "";
            return pDeger.Replace("'", "''");
        }

        /// <summary>
        /// Belgedeki kalemleri ekran açmak için okur
        /// </summary>
        private void Al_BelgeKalemleri()
        {
            // Reloads all lines of this document. KalemTip "S" rows become stock lines, "A"
            // deposit lines and "K" kapak lines; other types are ignored. Each line is marked
            // IsDuzelt so that saving updates it. The deletion queues are left as they are.
            string ek = "";
            TSorgu tmpSorgu = new TSorgu(baglanti);
            tmpSorgu.Sorgu_Ac("SELECT B.*,S.*" +
                              "  FROM OutBelgeDetay B" +
                              "     LEFT JOIN TblStok   S ON (S.StokKod = B.StokKod AND S.SirketKod = B.SirketKod)" +
                              "  WHERE B.BelgeId = " + Id.ToString() +
                              "   AND B.SirketKod = '" + Sql_Metin(this.SirketKod) + "'" + ek
                              );
            this.BelgeKalem.Clear();
            this.BelgeKapakKalem.Clear();
            this.BelgeDepozitKalem.Clear();
            int tmpInx;
            while (tmpSorgu.Kayit_Sonraki())
            {
                if (tmpSorgu.Kayit_Deger("KalemTip").ToString() == "S")
                {
                    // Stock lines reopen Stok by code. Deposit and kapak lines read the stock
                    // fields from the joined row.
                    tmpInx = this.Ekle_BelgeKalem(tmpSorgu.Kayit_Deger("StokKod").ToString(), false, false);
                    ((TBelgeDetay)this.BelgeKalem[tmpInx]).Al_Deger(tmpSorgu);
                    ((TBelgeDetay)this.BelgeKalem[tmpInx]).Stok.Kayit_Ac(((TBelgeDetay)this.BelgeKalem[tmpInx]).StokKod);
                    ((TBelgeDetay)this.BelgeKalem[tmpInx]).IsDuzelt = true;
                }
                else if (tmpSorgu.Kayit_Deger("KalemTip").ToString() == "A")
                {
                    // Deposit rows with Gc −1 are loaded as given; all others as taken.
                    tmpInx = this.Ekle_BelgeDepozitKalem(tmpSorgu.Kayit_Deger("StokKod").ToString(),Convert.ToInt32(tmpSorgu.Kayit_Deger("Gc")) == -1, false, false);
                    ((TBelgeDetay)this.BelgeDepozitKalem[tmpInx]).Al_Deger(tmpSorgu);
                    ((TBelgeDetay)this.BelgeDepozitKalem[tmpInx]).Stok.Al_Deger(tmpSorgu);
                    ((TBelgeDetay)this.BelgeDepozitKalem[tmpInx]).IsDuzelt = true;
                }
                else if (tmpSorgu.Kayit_Deger("KalemTip").ToString() == "K")
                {
                    tmpInx = this.Ekle_BelgeKapakKalem(tmpSorgu.Kayit_Deger("StokKod").ToString(), false, false);
                    ((TBelgeDetay)this.BelgeKapakKalem[tmpInx]).Al_Deger(tmpSorgu);
                    ((TBelgeDetay)this.BelgeKapakKalem[tmpInx]).Stok.Al_Deger(tmpSorgu);
                    ((TBelgeDetay)this.BelgeKapakKalem[tmpInx]).IsDuzelt = true;
                }
            }
            tmpSorgu.Kapat();
            tmpSorgu.Dispose();
            tmpSorgu = null;
        }

        public void AtaUst_BelgeKalemleri()
        {
            // Gc is the stock direction: 1 in, −1 out, 0 none. It is set for every stock and kapak
            // line from the header type and kind. Purchase invoices and waybills get 1, sales get
            // −1, and other kinds get 0. btBirebir gets −1 and btDepTrans gets 1. btAmbar and
            // btAmbalaj follow their in or out kind, orders get 0, and types not listed keep 1.
            int tmpGc = 1;
            if (FisBelgeTip == TFisBelgeTip.btBirebir)
            {
                tmpGc = -1;
            }
            else if (FisBelgeTip == TFisBelgeTip.btDepTrans)
            {
                tmpGc = 1;
            }
            else if (FisBelgeTip == TFisBelgeTip.btAmbar)
            {
                if (FisBelgeTur == TFisBelgeTur.btAmbarGiris)
                {
                    tmpGc = 1;
                }
                else
                {
                    tmpGc = -1;
                }
            }
            else if (FisBelgeTip == TFisBelgeTip.btAmbalaj)
            {
                if (FisBelgeTur == TFisBelgeTur.btAmbalajGiris)
                {
                    tmpGc = 1;
                }
                else
                {
                    tmpGc = -1;
                }
            }
            else if (FisBelgeTip == TFisBelgeTip.btFatura ||
                     FisBelgeTip == TFisBelgeTip.btIrsaliye
                     )
            {
                if (FisBelgeTur == TFisBelgeTur.btAlis)
                {
                    tmpGc = 1;
                }
                else if (FisBelgeTur == TFisBelgeTur.btSatis)
                {
                    tmpGc = -1;
                }
                else
                {
                    tmpGc = 0;
                }

                if (FisBelgeCins == TFisBelgeCins.bcIade)
                {
                    tmpGc = tmpGc * -1;
                }
            }
            else if (FisBelgeTip == TFisBelgeTip.btSiparis)
            {
                tmpGc = 0;
            }

            // Any return document ends with Gc 1, whatever its type.
            if ( FisBelgeCins == TFisBelgeCins.bcIade )
                tmpGc = 1;


            // Header values are copied onto every line before saving, because the line rows carry
            // BelgeId, CariKod, FisNo and the codes themselves. Call this after Id, CariKod and
            // FisNo are final.
            for (int i = 0; i < BelgeKalem.Count; i++)
            {
                if (BelgeKalem[i] != null)
                {
                    ((TBelgeDetay)BelgeKalem[i]).Belge = this;
                    ((TBelgeDetay)BelgeKalem[i]).FisNo = FisNo;
                    ((TBelgeDetay)BelgeKalem[i]).BelgeCins = EnumToBelgeCins(FisBelgeCins);
                    ((TBelgeDetay)BelgeKalem[i]).BelgeTip = EnumToBelgeTip(FisBelgeTip);
                    ((TBelgeDetay)BelgeKalem[i]).BelgeTur = EnumToBelgeTur(FisBelgeTur);
                    ((TBelgeDetay)BelgeKalem[i]).CariKod = CariKod;
                    ((TBelgeDetay)BelgeKalem[i]).Gc = tmpGc;
                    ((TBelgeDetay)BelgeKalem[i]).KalemTip = "S";
                    ((TBelgeDetay)BelgeKalem[i]).BelgeId = Id;
                    
                    double tmpPay = 1;
                    double tmpPayda = 1;

                    TBelgeDetay tmpBelgeDetay = (TBelgeDetay)BelgeKalem[i];
                    // Stok is opened if it is still empty, so that the unit factors are available.
                    if (tmpBelgeDetay.Stok.StokKod == "")
                    {
                        tmpBelgeDetay.Stok.Kayit_Ac(tmpBelgeDetay.StokKod);
                    }
                    // BazMiktar turns the quantity into the base unit, using the factors of
                    // whichever Birim1–Birim5 matches. Miktar 2 with Pay 1 and Payda 12 gives 2 ×
                    // 12 / 1 = 24. A unit that matches none keeps the factor 1/1.
                    if (((TBelgeDetay)BelgeKalem[i]).Birim == tmpBelgeDetay.Stok.Birim1)
                    {
                        tmpPay = tmpBelgeDetay.Stok.Pay1;
                        tmpPayda = tmpBelgeDetay.Stok.Payda1;
                    }
                    else if (((TBelgeDetay)BelgeKalem[i]).Birim == tmpBelgeDetay.Stok.Birim2)
                    {
                        tmpPay = tmpBelgeDetay.Stok.Pay2;
                        tmpPayda = tmpBelgeDetay.Stok.Payda2;
                    }
                    else if (((TBelgeDetay)BelgeKalem[i]).Birim == tmpBelgeDetay.Stok.Birim3)
                    {
                        tmpPay = tmpBelgeDetay.Stok.Pay3;
                        tmpPayda = tmpBelgeDetay.Stok.Payda3;
                    }
                    else if (((TBelgeDetay)BelgeKalem[i]).Birim == tmpBelgeDetay.Stok.Birim4)
                    {
                        tmpPay = tmpBelgeDetay.Stok.Pay4;
                        tmpPayda = tmpBelgeDetay.Stok.Payda4;
                    }
                    else if (((TBelgeDetay)BelgeKalem[i]).Birim == tmpBelgeDetay.Stok.Birim5)
                    {
                        tmpPay = tmpBelgeDetay.Stok.Pay5;
                        tmpPayda = tmpBelgeDetay.Stok.Payda5;
                    }

                    ((TBelgeDetay)BelgeKalem[i]).BazMiktar = (((TBelgeDetay)BelgeKalem[i]).Miktar * tmpPayda) / tmpPay;
                }
            }

            // Deposit lines keep the Gc set when they were added (given or taken). Their base
            // quantity is EmanetMiktar + ParasalMiktar, for example 4 + 2 = 6.
            for (int i = 0; i < BelgeDepozitKalem.Count; i++)
            {
                ((TBelgeDetay)BelgeDepozitKalem[i]).Belge = this;
                ((TBelgeDetay)BelgeDepozitKalem[i]).FisNo = FisNo;
                ((TBelgeDetay)BelgeDepozitKalem[i]).BelgeCins = EnumToBelgeCins(FisBelgeCins);
                ((TBelgeDetay)BelgeDepozitKalem[i]).BelgeTip = EnumToBelgeTip(FisBelgeTip);
                ((TBelgeDetay)BelgeDepozitKalem[i]).BelgeTur = EnumToBelgeTur(FisBelgeTur);
                ((TBelgeDetay)BelgeDepozitKalem[i]).CariKod = CariKod;

                ((TBelgeDetay)BelgeDepozitKalem[i]).KalemTip = "A";
                ((TBelgeDetay)BelgeDepozitKalem[i]).BelgeId = Id;
                ((TBelgeDetay)BelgeDepozitKalem[i]).BazMiktar = ((TBelgeDetay)BelgeDepozitKalem[i]).EmanetMiktar + ((TBelgeDetay)BelgeDepozitKalem[i]).ParasalMiktar;
            }            

            // Kapak lines take the document Gc and use Miktar as the base quantity.
            for (int i = 0; i < BelgeKapakKalem.Count; i++)
            {
                ((TBelgeDetay)BelgeKapakKalem[i]).Belge = this;
                ((TBelgeDetay)BelgeKapakKalem[i]).FisNo = FisNo;
                ((TBelgeDetay)BelgeKapakKalem[i]).BelgeCins = EnumToBelgeCins(FisBelgeCins);
                ((TBelgeDetay)BelgeKapakKalem[i]).BelgeTip = EnumToBelgeTip(FisBelgeTip);
                ((TBelgeDetay)BelgeKapakKalem[i]).BelgeTur = EnumToBelgeTur(FisBelgeTur);
                ((TBelgeDetay)BelgeKapakKalem[i]).CariKod = CariKod;
                ((TBelgeDetay)BelgeKapakKalem[i]).Gc = tmpGc;
                ((TBelgeDetay)BelgeKapakKalem[i]).KalemTip = "K";
                ((TBelgeDetay)BelgeKapakKalem[i]).BelgeId = Id;
                ((TBelgeDetay)BelgeKapakKalem[i]).BazMiktar = ((TBelgeDetay)BelgeKapakKalem[i]).Miktar;
            }            
        }

        /// <summary>
        /// Belge kalemlerini kaydeder
        /// </summary>
        private bool Kaydet_BelgeKalemleri()
        {
            // Saves the stock lines. Loaded lines (IsDuzelt) are updated; new lines get the next
            // Id from Al_MaxID and are inserted. Lines with an empty StokKod are skipped. Saving
            // stops at the first failure. Queued deletions run only when every line saved, so
            // after a failure they stay queued. This runs inside the caller's transaction.
            bool tmpResult = true;
            for (int i = 0; i < BelgeKalem.Count; i++)
            {
                if (((TBelgeDetay)BelgeKalem[i]).StokKod.ToString() != "")
                {
                    if (((TBelgeDetay)BelgeKalem[i]).IsDuzelt)
                        tmpResult = ((TBelgeDetay)BelgeKalem[i]).Kayit_Duzelt();
                    else
                    {
                        ((TBelgeDetay)BelgeKalem[i]).Id = ((TBelgeDetay)BelgeKalem[i]).Al_MaxID();
                        tmpResult = ((TBelgeDetay)BelgeKalem[i]).Kayit_Ekle();
                    }
                }

                if (!tmpResult)
                {
                    break;
                }
            }
            if (tmpResult)
            {
                for (int i = 0; i < SilinenBelgeKalem.Count; i++)
                {
                    // Queued items are stubs that hold only the Id of the row to delete.
                    int tmpId = ((TBelgeDetay)SilinenBelgeKalem[i]).Id;
                    ((TBelgeDetay)SilinenBelgeKalem[i]).Kayit_Sil(tmpId);
                }
            }
            return tmpResult;
        }

        /// <summary>
        /// Belge depozit kalemlerini kaydeder
        /// </summary>
        private bool Kaydet_BelgeDepozitKalemleri()
        {
            // Same rules as for the stock lines, applied to the deposit lines.
            bool tmpResult = true;
            for (int i = 0; i < BelgeDepozitKalem.Count; i++)
            {
                if (((TBelgeDetay)BelgeDepozitKalem[i]).StokKod.ToString() != "")
                {
                    if (((TBelgeDetay)BelgeDepozitKalem[i]).IsDuzelt)
                        tmpResult = ((TBelgeDetay)BelgeDepozitKalem[i]).Kayit_Duzelt();
                    else
                    {
                        ((TBelgeDetay)BelgeDepozitKalem[i]).Id = ((TBelgeDetay)BelgeDepozitKalem[i]).Al_MaxID();
                        tmpResult = ((TBelgeDetay)BelgeDepozitKalem[i]).Kayit_Ekle();
                    }
                }
                if (!tmpResult)
                {
                    break;
                }
            }
            if (tmpResult)
            {
                for (int i = 0; i < SilinenBelgeDepozitKalem.Count; i++)
                {
                    int tmpId = ((TBelgeDetay)SilinenBelgeDepozitKalem[i]).Id;
                    ((TBelgeDetay)SilinenBelgeDepozitKalem[i]).Kayit_Sil(tmpId);
                }
            }
            return tmpResult;
        }

        /// <summary>
        /// Belge kapak kalemlerini kaydeder
        /// </summary>
        /// <returns></returns>
        private bool Kaydet_BelgeKapakKalemleri()
        {
            // Same rules as for the stock lines, applied to the kapak lines.
            bool tmpResult = true;
            for (int i = 0; i < BelgeKapakKalem.Count; i++)
            {
                if (((TBelgeDetay)BelgeKapakKalem[i]).StokKod.ToString() != "")
                {
                    if (((TBelgeDetay)BelgeKapakKalem[i]).IsDuzelt)
                        tmpResult = ((TBelgeDetay)BelgeKapakKalem[i]).Kayit_Duzelt();
                    else
                    {
                        ((TBelgeDetay)BelgeKapakKalem[i]).Id = ((TBelgeDetay)BelgeKapakKalem[i]).Al_MaxID();
                        tmpResult = ((TBelgeDetay)BelgeKapakKalem[i]).Kayit_Ekle();
                    }
                }
                if (!tmpResult)
                {
                    break;
                }
            }
            if (tmpResult)
            {
                for (int i = 0; i < SilinenBelgeKapakKalem.Count; i++)
                {
                    int tmpId = ((TBelgeDetay)SilinenBelgeKapakKalem[i]).Id;
                    ((TBelgeDetay)SilinenBelgeKapakKalem[i]).Kayit_Sil(tmpId);
                }
            }
            return tmpResult;
        }

        /// <summary>
        /// String olan belge tipini enuma cevirir
        /// </summary>
        /// <param name="pBelgeTip"></param>
        /// <returns></returns>
        public TFisBelgeTip BelgeTipToEnum(string pBelgeTip)
        {
            // Unknown or empty codes map to btSiparis. The letters must stay in step with
            // EnumToBelgeTip so that a saved document reloads as the same type.
            TFisBelgeTip tmpBelgeTip = TFisBelgeTip.btSiparis;

            if (pBelgeTip == "W")
                tmpBelgeTip = TFisBelgeTip.btAracKontrol;
            else if (pBelgeTip == "S")
                tmpBelgeTip = TFisBelgeTip.btSiparis;
            else if (pBelgeTip == "I")
                tmpBelgeTip = TFisBelgeTip.btIrsaliye;
            else if (pBelgeTip == "F")
                tmpBelgeTip = TFisBelgeTip.btFatura;
            else if (pBelgeTip == "M")
                tmpBelgeTip = TFisBelgeTip.btAmbar;
            else if (pBelgeTip == "T")
                tmpBelgeTip = TFisBelgeTip.btDepTrans;
            else if (pBelgeTip == "A")
                tmpBelgeTip = TFisBelgeTip.btAmbalaj;
            else if (pBelgeTip == "X")
                tmpBelgeTip = TFisBelgeTip.btAdisyon;
            else if (pBelgeTip == "Y")
                tmpBelgeTip = TFisBelgeTip.btYukTalep;
            else if (pBelgeTip == "B")
                tmpBelgeTip = TFisBelgeTip.btBirebir;
            else if (pBelgeTip == "Q")
                tmpBelgeTip = TFisBelgeTip.btSayim;
            return tmpBelgeTip;
        }

        /// <summary>
        /// Enum olarak ki belge tipini stringe dondurur
        /// </summary>
        /// <param name="pBelgeTip"></param>
        /// <returns></returns>
        public string EnumToBelgeTip(TFisBelgeTip pBelgeTip)
        {
            // Types not listed here, such as btAracYuk, map to "".
            string tmpBelgeTip = "";
            if (pBelgeTip == TFisBelgeTip.btAracKontrol)
                tmpBelgeTip = "W";
            else if (pBelgeTip == TFisBelgeTip.btSiparis)
                tmpBelgeTip = "S";
            else if (pBelgeTip == TFisBelgeTip.btIrsaliye)
                tmpBelgeTip = "I";
            else if (pBelgeTip == TFisBelgeTip.btFatura)
                tmpBelgeTip = "F";
            else if (pBelgeTip == TFisBelgeTip.btAmbar)
                tmpBelgeTip = "M";
            else if (pBelgeTip == TFisBelgeTip.btDepTrans)
                tmpBelgeTip = "T";
            else if (pBelgeTip == TFisBelgeTip.btAmbalaj)
                tmpBelgeTip = "A";
            else if (pBelgeTip == TFisBelgeTip.btAdisyon)
                tmpBelgeTip = "X";
            else if (pBelgeTip == TFisBelgeTip.btYukTalep)
                tmpBelgeTip = "Y";
            else if (pBelgeTip == TFisBelgeTip.btBirebir)
                tmpBelgeTip = "B";
            else if (pBelgeTip == TFisBelgeTip.btSayim)
                tmpBelgeTip = "Q"; 
            return tmpBelgeTip;
        }

        /// <summary>
        /// String belge turunu enuma cevirir
        /// </summary>
        /// <param name="pBelgeTur"></param>
        /// <returns></returns>
        public TFisBelgeTur BelgeTurToEnum(string pBelgeTur)
        {
            // Unknown codes map to btAlis. The digits must stay in step with EnumToBelgeTur.
            TFisBelgeTur tmpBelgeTur = TFisBelgeTur.btAlis;
            if (pBelgeTur == "1")
                tmpBelgeTur = TFisBelgeTur.btAlis;
            else if (pBelgeTur == "2")
                tmpBelgeTur = TFisBelgeTur.btSatis;
            else if (pBelgeTur == "3")
                tmpBelgeTur = TFisBelgeTur.btNormal;
            else if (pBelgeTur == "4")
                tmpBelgeTur = TFisBelgeTur.btAmbarGiris;
            else if (pBelgeTur == "5")
                tmpBelgeTur = TFisBelgeTur.btAmbarCikis;
            else if (pBelgeTur == "6")
                tmpBelgeTur = TFisBelgeTur.btAmbalajGiris;
            else if (pBelgeTur == "7")
                tmpBelgeTur = TFisBelgeTur.btAmbalajCikis;
            else if (pBelgeTur == "8")
                tmpBelgeTur = TFisBelgeTur.btUretim;

            return tmpBelgeTur;
        }

        /// <summary>
        /// Enum olarak ki belge turunu stringe cevirir
        /// </summary>
        /// <param name="pBelgeTur"></param>
        /// <returns></returns>
        public string EnumToBelgeTur(TFisBelgeTur pBelgeTur)
        {
            // Kinds not listed here map to "".
            string tmpBelgeTur = "";
            if (pBelgeTur == TFisBelgeTur.btAlis)
                tmpBelgeTur = "1";
            else if (pBelgeTur == TFisBelgeTur.btSatis)
                tmpBelgeTur = "2";
            else if (pBelgeTur == TFisBelgeTur.btNormal)
                tmpBelgeTur = "3";
            else if (pBelgeTur == TFisBelgeTur.btAmbarGiris)
                tmpBelgeTur = "4";
            else if (pBelgeTur == TFisBelgeTur.btAmbarCikis)
                tmpBelgeTur = "5";
            else if (pBelgeTur == TFisBelgeTur.btAmbalajGiris)
                tmpBelgeTur = "6";
            else if (pBelgeTur == TFisBelgeTur.btAmbalajCikis)
                tmpBelgeTur = "7";
            else if (pBelgeTur == TFisBelgeTur.btUretim)
                tmpBelgeTur = "8";
            return tmpBelgeTur;
        }

        /// <summary>
        /// String olan belge cinsini enuma cevirir
        /// </summary>
        /// <param name="pBelgeCins"></param>
        /// <returns></returns>
        public TFisBelgeCins BelgeCinsToEnum(string pBelgeCins)
        {
            // Unknown codes map to bcNormal. The letters must stay in step with EnumToBelgeCins.
            TFisBelgeCins tmpBelgeCins = TFisBelgeCins.bcNormal;
            if (pBelgeCins == "N")
                tmpBelgeCins = TFisBelgeCins.bcNormal;
            else if (pBelgeCins == "H")
                tmpBelgeCins = TFisBelgeCins.bcHizmet;
            else if (pBelgeCins == "D")
                tmpBelgeCins = TFisBelgeCins.bcDevir;
            else if (pBelgeCins == "I")
                tmpBelgeCins = TFisBelgeCins.bcIade;
            else if (pBelgeCins == "T")
                tmpBelgeCins = TFisBelgeCins.bcIthalatIhracat;
            else if (pBelgeCins == "Y")
                tmpBelgeCins = TFisBelgeCins.bcYurtIci;
            else if (pBelgeCins == "E")
                tmpBelgeCins = TFisBelgeCins.bcYurtDisi;
            return tmpBelgeCins;
        }

        /// <summary>
        /// Enum olarak ki belge cinsini stringe çevirir
        /// </summary>
        /// <param name="pBelgeCins"></param>
        /// <returns></returns>
        public string EnumToBelgeCins(TFisBelgeCins pBelgeCins)
        {
            // Kinds not listed here map to "".
            string tmpBelgeCins = "";
            if (pBelgeCins == TFisBelgeCins.bcNormal)
                tmpBelgeCins = "N";
            else if (pBelgeCins == TFisBelgeCins.bcHizmet)
                tmpBelgeCins = "H";
            else if (pBelgeCins == TFisBelgeCins.bcDevir)
                tmpBelgeCins = "D";
            else if (pBelgeCins == TFisBelgeCins.bcIade)
                tmpBelgeCins = "I";
            else if (pBelgeCins == TFisBelgeCins.bcIthalatIhracat)
                tmpBelgeCins = "T";
            else if (pBelgeCins == TFisBelgeCins.bcYurtIci)
                tmpBelgeCins = "Y";
            else if (pBelgeCins == TFisBelgeCins.bcYurtDisi)
                tmpBelgeCins = "E";
            return tmpBelgeCins;
        }

        /// <summary>
        /// Posts the stock lines to the van depot. For each line, BazMiktar × Gc is added to Giden
        /// of the matching TblAracDepo row, so a sale of 24 base units with Gc −1 adds −24. Lines
        /// are matched against pAracDepoList as passed in, not against the table. A stock not in
        /// the list gets a new row with AracMiktar 0 and that amount as Giden. Errors are rethrown
        /// as a new exception that carries only the message.
        /// </summary>
        public bool Guncelle_Depo(ArrayList pAracDepoList)
        {

            bool tmpResult = false;
            TDepo tmpDepo = null;
            TBelgeDetay tmpBDetay = null;
            bool tmpFind = false;
            try
            {
                TSorgu tmpSorgu = new TSorgu(baglanti);
                for (int i = 0; i < BelgeKalem.Count; i++)
                {
                    tmpFind = false;
                    tmpBDetay = (TBelgeDetay)BelgeKalem[i];
                    for (int i2 = 0; i2 < pAracDepoList.Count ; i2++)
                    {
                        tmpDepo = (TDepo)pAracDepoList[i2];
                        if (tmpDepo.StokKod == tmpBDetay.StokKod)
                        {
                            tmpFind = true;
                            break;
                        }
                    }
                    if (tmpFind)
                    {
                        tmpSorgu.Sp_Parametre_Temizle();
                        // The ? placeholders bind in order: amount, company, branch, stock.
                        tmpSorgu.Sp_Hazirla("UPDATE TblAracDepo " +
                                            "SET  Giden = Giden + ? " +
                                            " WHERE SirketKod = ?" +
                                            "   AND SubeKod = ?" +
                                            "   AND StokKod = ?");
                        tmpSorgu.Sp_Parametre_Ekle("@Giden", System.Data.DbType.Double, tmpBDetay.BazMiktar * tmpBDetay.Gc);
                        tmpSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, baglanti.SirketKod);
                        tmpSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, baglanti.SubeKod);
                        tmpSorgu.Sp_Parametre_Ekle("@StokKod", System.Data.DbType.String, 35, tmpBDetay.StokKod);
                        tmpSorgu.Sp_Calistir();
                    }
                    else
                    {
                        tmpSorgu.Sp_Parametre_Temizle();
                        tmpSorgu.Sp_Hazirla("INSERT INTO TblAracDepo(SirketKod,SubeKod,StokKod,AracMiktar,Giden,Miktar2)" +
                                            "VALUES(?,?,?,?,?,?)");
                        tmpSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, baglanti.SirketKod);
                        tmpSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, baglanti.SubeKod);
                        tmpSorgu.Sp_Parametre_Ekle("@StokKod", System.Data.DbType.String, 35, tmpBDetay.StokKod);
                        tmpSorgu.Sp_Parametre_Ekle("@AracMiktar", System.Data.DbType.Double, 0);
                        tmpSorgu.Sp_Parametre_Ekle("@Giden", System.Data.DbType.Double, tmpBDetay.BazMiktar * tmpBDetay.Gc);
                        tmpSorgu.Sp_Parametre_Ekle("@Miktar2", System.Data.DbType.Double, 0);
                        tmpSorgu.Sp_Calistir();
                    }
                }
                
                tmpSorgu.Kapat();
                tmpSorgu.Dispose();
                tmpSorgu = null;

                tmpResult = true;
            }
            catch (Exception ex)
            {
                tmpResult = false;
                throw new Exception(ex.Message);
            }
            return tmpResult;                       
        }

        /// <summary>
        /// ODEME ISLEMI YAPILDIGINDA ILGILI HAREKETLER OLUSTURULUR
        /// </summary>
        public void Ols_Hareket()
        {
            // Rebuilds the collection row tied to this document. Rows with IsBelge 1 and this
            // BelgeId are deleted first, so saving again never doubles the row, and an invoice
            // switched to open account loses it. A closed-payment invoice then gets one row of
            // GenelToplam, dated BTarih, at rate 1, with Acklm10 as the receipt number. This is
            // called inside the save transaction.
            TSorgu tmpSorgu = new TSorgu(baglanti);
            tmpSorgu.Sorgu_Calistir("DELETE FROM OutTahsilat WHERE IsBelge=1 AND BelgeId = " + Id.ToString());
            tmpSorgu.Dispose();
            tmpSorgu = null;
            if (FisBelgeTip == TFisBelgeTip.btFatura)
            {
                if (FisOdemeTip == TFisOdemeTip.otKapali)
                {
                    TTahsilat tmpTahsilat = new TTahsilat(baglanti);
                    tmpTahsilat.Tarih = BTarih;
                    tmpTahsilat.VTarih = BTarih;
                    tmpTahsilat.BelgeId = Id;
                    tmpTahsilat.IsBelge = true;
                    tmpTahsilat.CariKod = CariKod;
                    tmpTahsilat.Tutar = GenelToplam;
                    tmpTahsilat.Doviz = baglanti.Doviz;
                    tmpTahsilat.DovizKur = 1;
                    tmpTahsilat.DovizTutar = GenelToplam;
                    tmpTahsilat.MakbuzNo = Acklm10;
                    tmpTahsilat.Tip = "N";
                    tmpTahsilat.Kayit_Ekle();
                    tmpTahsilat.Dispose();
                    tmpTahsilat = null;
                }
            }
        }        

        public string Al_FaturaSeriSira()
        {
            string tmpResult = "";

            // The counter is advanced and saved locally before the number is returned, so a
            // document that later fails to save still uses up its number. Series "A" with FtSira
            // 41 returns "A42".
            baglanti.Parametre.FtSira++;

            string tmpSira = baglanti.Parametre.FtSira.ToString();
            string tmpSiraSifir = "";
            tmpResult = baglanti.Parametre.FtSeri + tmpSiraSifir + tmpSira;

            baglanti.Parametre.Kaydet_LokalParemetreler();

            return tmpResult;
        }

        public string Al_IrsSeriSira()
        {
            string tmpResult = "";

            // Same as the invoice number, using the waybill series and counter: "B" with IrsSira 7
            // returns "B8".
            baglanti.Parametre.IrsSira++;

            string tmpSira = baglanti.Parametre.IrsSira.ToString();
            string tmpSiraSifir = "";
            tmpResult = baglanti.Parametre.IrsSeri + tmpSiraSifir + tmpSira;

            baglanti.Parametre.Kaydet_LokalParemetreler();

            return tmpResult;
        }

        
        /// <summary>
        /// Returns Cari's risk flag for this document type when an open-account sale breaches the
        /// customer's limit or due-date rules, and "" otherwise. Only sales on open account are
        /// checked, and a flag equal to "D" skips the check.
        /// </summary>
        public string IsRisk()
        {
            string tmpResult = "";
            string tmpTrh = "";
            bool tmpFind = false;

            if (FisBelgeTur == TFisBelgeTur.btSatis)
            {
                if (FisOdemeTip == TFisOdemeTip.otAcik)
                {                    

                    if (FisBelgeTip == TFisBelgeTip.btFatura)
                    {
                        // Each document type reads its own flag. Types other than invoice and
                        // waybill use the order flag.
                        if (Cari.IsFatRisk != "D")
                        {
                            tmpTrh = Cari.IsFatRisk;
                            tmpFind = true;
                        }
                    }
                    else if (FisBelgeTip == TFisBelgeTip.btIrsaliye)
                    {
                        if (Cari.IsIrsRisk != "D")
                        {
                            tmpTrh = Cari.IsIrsRisk;
                            tmpFind = true;
                        }
                    }
                    else
                    {
                        if (Cari.IsSipRisk != "D")
                        {
                            tmpTrh = Cari.IsSipRisk;
                            tmpFind = true;
                        }
                    }

                    if (tmpFind)
                    {
                        // The limit check runs only when RiskLimit is positive. The due-date rules
                        // below still run when it is 0.
                        if (Cari.RiskLimit > 0)
                        {
                            // Starts from the customer figures held on Cari. Collections recorded
                            // on this device for the customer are then added, split into cheque
                            // ('C') or note ('S') and endorsed or not (IsCiro).
                            double tmpRiskCekTutar = Cari.RiskCekTutar;
                            double tmpRiskCekCiroTutar = Cari.RiskCekCiroTutar;
                            double tmpRiskSenetTutar = Cari.RiskSenetTutar;
                            double tmpRiskSenetCiroTutar = Cari.RiskSenetCiroTutar;
                            double tmpRiskSiparisTutar = Cari.RiskSiparisTutar;                                                

                            TSorgu tmpSorgu = new TSorgu(baglanti);
                            tmpSorgu.Sorgu_Ac("SELECT Tip, IsCiro, Tutar FROM OutTahsilat" +
                                              " WHERE Tip IN ('C','S')" +
                                              "   AND CariKod = '" + Sql_Metin(Cari.CariKod) + "'" +
                                              "   AND SirketKod = '" + Sql_Metin(baglanti.SirketKod) + "'");
                            while (tmpSorgu.Kayit_Sonraki())
                            {                               
                                if (Convert.ToString(tmpSorgu.Kayit_Deger("Tip")) == "C")
                                {
                                    if (Convert.ToBoolean(tmpSorgu.Kayit_Deger("IsCiro")))
                                    {
                                        tmpRiskCekCiroTutar = tmpRiskCekCiroTutar + Convert.ToDouble(tmpSorgu.Kayit_Deger("Tutar"));
                                    }
                                    else
                                    {
                                        tmpRiskCekTutar = tmpRiskCekTutar + Convert.ToDouble(tmpSorgu.Kayit_Deger("Tutar"));
                                    }
                                }
                                else
                                {
                                    if (Convert.ToBoolean(tmpSorgu.Kayit_Deger("IsCiro")))
                                    {
                                        tmpRiskSenetCiroTutar = tmpRiskSenetCiroTutar + Convert.ToDouble(tmpSorgu.Kayit_Deger("Tutar"));
                                    }
                                    else
                                    {
                                        tmpRiskSenetTutar = tmpRiskSenetTutar + Convert.ToDouble(tmpSorgu.Kayit_Deger("Tutar"));
                                    }
                                }
                            }
                            tmpSorgu.Kapat();

                            // Order exposure adds the gross of every sales-order line for this
                            // customer in documents that are not cancelled. An empty sum that
                            // can't be converted is ignored and adds 0.
                            double tmpRiskSiparisTutarCari = 0;
                            string tmpSql = "SELECT SUM(BrutTutar) AS LN FROM OutBelgeDetay" +
                                            "  WHERE BelgeTip = 'S'" +
                                            "    AND BelgeTur = '2'" +
                                            "    AND CariKod = '" + Sql_Metin(CariKod) + "'" +
                                            "   AND BelgeId IN (SELECT Id FROM OutBelge WHERE  IsIptal<>1) ";
                            tmpSorgu.Sorgu_Ac(tmpSql);
                            if (tmpSorgu.Kayit_Sonraki())
                            {
                                try
                                {
                                    tmpRiskSiparisTutarCari = tmpRiskSiparisTutarCari + Convert.ToDouble(tmpSorgu.Kayit_Deger("LN"));
                                }
                                catch
                                { 
                                }
                            }
                            tmpSorgu.Kapat();

                            tmpSorgu.Dispose();
                            tmpSorgu = null;

                            // Each instrument held counts only at its configured percentage, so
                            // 2,000 in cheques at RiskCekOran 50 counts as 1,000. The local order
                            // lines are added in full, without a percentage.
                            tmpRiskCekTutar = (tmpRiskCekTutar * Cari.RiskCekOran) / 100;
                            tmpRiskCekCiroTutar = (tmpRiskCekCiroTutar * Cari.RiskCekCiroOran) / 100;
                            tmpRiskSenetTutar = (tmpRiskSenetTutar * Cari.RiskSenetOran) / 100;
                            tmpRiskSenetCiroTutar = (tmpRiskSenetCiroTutar * Cari.RiskSenetCiroOran) / 100;
                            tmpRiskSiparisTutar = ((tmpRiskSiparisTutar * Cari.RiskSiparisOran) / 100) + tmpRiskSiparisTutarCari;

                            // Exposure over the limit is GBakiye plus the weighted items, less
                            // (RiskLimit + Teminat). A negative value is headroom.
                            double tmpTutar = 0;
                            tmpTutar = TGenelFuncs.Yuvarla(Cari.GBakiye + (tmpRiskCekTutar + tmpRiskCekCiroTutar + tmpRiskSenetTutar + tmpRiskSenetCiroTutar + tmpRiskSiparisTutar) -
                                                             (Cari.RiskLimit + Cari.Teminat), 2);

                            // The document counts only by how much it changed since loading.
                            // tmpGenelToplam is the total when the document was opened, and 0 for
                            // a new one. With headroom −500, a new document of 600 gives 100 > 0
                            // and is flagged. An opened 600 document raised to 650 gives −500 −
                            // 600 + 650 = −450 and is not flagged.
                            if ((tmpTutar - tmpGenelToplam + GenelToplam) > 0)
                            {
                                tmpResult = tmpTrh;                                
                            }
                        }
                        // The due-date rules apply only when the limit did not flag. With
                        // VadeTutarRisk set, the document is flagged when VadeGunRisk ≤
                        // H_VadeGunRisk, rounded VadeTutarRisk ≤ rounded H_VadeTutarRisk, and
                        // GTahsilat < H_VadeTutarRisk.
                        if (tmpResult == "")
                        {
                            if (Cari.VadeTutarRisk != 0)
                            {
                                if (Cari.VadeGunRisk <= Cari.H_VadeGunRisk)
                                {
                                    if (TGenelFuncs.Yuvarla(Cari.VadeTutarRisk, 2) <= TGenelFuncs.Yuvarla(Cari.H_VadeTutarRisk, 2))
                                    {
                                        if (!(TGenelFuncs.Yuvarla(Cari.GTahsilat, 2) >= TGenelFuncs.Yuvarla(Cari.H_VadeTutarRisk, 2)))
                                        {
                                            tmpResult = tmpTrh;
                                        }
                                    }
                                }
                            }
                            else if ((tmpResult == "") && (Cari.VadeGunRisk != 0))
                            {
                                // With only VadeGunRisk set, the document is flagged when
                                // GTahsilat < H_VadeTutarRisk and VadeGunRisk ≤ H_VadeGunRisk.
                                if (!(TGenelFuncs.Yuvarla(Cari.GTahsilat, 2) >= TGenelFuncs.Yuvarla(Cari.H_VadeTutarRisk, 2)))
                                {
                                    if (Cari.VadeGunRisk <= Cari.H_VadeGunRisk)
                                    {
                                        tmpResult = tmpTrh;
                                    }
                                }
                            }
                        }                         
                    }
                }
            }
            return tmpResult;
        }

        /// <summary>
        /// The next header Id is MAX(Id) + 1. If the value can't be converted, tmpResult stays 1
        /// and 2 is returned. A failed query is shown and also returns 2. Nothing reserves the
        /// value, so call this right before the insert.
        /// </summary>
        public int Al_MaxID()
        {
            int tmpResult = 1;
            try
            {
                TSorgu tmpSorgu = new TSorgu(baglanti);
                tmpSorgu.Sorgu_Ac("SELECT MAX(Id) AS LN FROM OutBelge");
                if (tmpSorgu.Kayit_Sonraki())
                {
                    try
                    {
                        tmpResult = Convert.ToInt32(tmpSorgu.Kayit_Deger("LN"));
                    }
                    catch
                    { }
                }
                tmpSorgu.Kapat();
                tmpSorgu.Dispose();
                tmpSorgu = null;
            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "Al_Max_ID",baglanti);
            }
            return tmpResult + 1;
        }   

        /// <summary>
        /// Checks the footer discount against the limits in TblOranSinir. pIsk −1 checks the
        /// combined rate of all five steps; 1 to 5 checks that single step, looked up under
        /// SinirTip "G" to "K". It returns false and shows a message when the rate is out of range.
        /// It returns true when the rate is in range, when no limit is found, or when an exception
        /// occurs, which is shown.
        /// </summary>
        public bool Kontrol_OranAltIskSinir(int pIsk)
        {
            bool tmpResult = true;
            TGenelFuncs tmpGenelFuncs = new TGenelFuncs();
            try
            {
                /// ÜST ALTSINIR KONTROLÜ
                double tmpGenelSkFarki = 0;                
                double tmpAIsk1 = 0;
                double tmpAIsk2 = 0;
                double tmpAIsk3 = 0;
                double tmpAIsk4 = 0;
                double tmpAIsk5 = 0;

                // The rates compound, each step applying to what the earlier steps left. AIsk1 10,
                // AIsk2 10 and AIsk3 10 give 10, then 90 × 10 / 100 = 9, then (100 − 19) × 10 /
                // 100 = 8.1, for a combined 27.1.
                tmpAIsk1 = AIsk1;

                if (AIsk2 != 0)
                {
                    if (tmpAIsk1 != 0)
                        tmpAIsk2 = ((100 - AIsk1) * AIsk2) / 100;
                    else
                        tmpAIsk2 = AIsk2;
                }
                

                if (AIsk3 != 0)
                {
                    tmpAIsk3 = (((100 - (tmpAIsk1 + tmpAIsk2)) * AIsk3) / 100);
                }
                

                if (AIsk4 != 0)
                {
                    tmpAIsk4 = (((100 - (tmpAIsk1 + tmpAIsk2 + tmpAIsk3)) * AIsk4) / 100);
                }
                

                if (AIsk5 != 0)
                {
                    tmpAIsk5 = (((100 - (tmpAIsk1 + tmpAIsk2 + tmpAIsk3 + tmpAIsk4)) * AIsk5) / 100);
                }
                

                tmpGenelSkFarki = tmpAIsk1 + tmpAIsk2 + tmpAIsk3 + tmpAIsk4 + tmpAIsk5;
                TSorgu tmpSorgu = new TSorgu(baglanti);

                /// ALTINISKONTO ORAN SINIRLARI
                TOranSinir tmpOranSinir = new TOranSinir();
                // −1 stands for "no limit"; each bound is checked only when it is above −1.
                tmpOranSinir.FiyatAlt = -1;
                tmpOranSinir.FiyatUst = -1;
                tmpOranSinir.IskAlt = -1;
                tmpOranSinir.IskUst = -1;

                double tmpIskKalem = 0;                

                // The customer's own row (CTip 'C') is read first. Only if it gives no lower bound
                // are rows for Cari's ten group codes tried. Only the first row returned is used,
                // so ORDER BY CTip decides which group wins when several match.
                if (pIsk == -1)
                {
                    tmpSorgu.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir" +
                                      "  WHERE" +
                                      "     CKod = '" + Sql_Metin(CariKod) + "'" +
                                      "   AND CTip = 'C'" +
                                      "   AND IsKalem = 0" +
                                      "   AND SinirTip = 'O' ");
                    if (tmpSorgu.Kayit_Sonraki())
                    {
                        tmpOranSinir.IskAlt = Convert.ToDouble(tmpSorgu.Kayit_Deger("AltSinir"));
                        tmpOranSinir.IskUst = Convert.ToDouble(tmpSorgu.Kayit_Deger("UstSinir"));
                    }

                    // A customer row whose AltSinir is −1 also falls through to the group rows.
                    if (tmpOranSinir.IskAlt == -1)
                    {
                        tmpSorgu.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir" +
                                          "  WHERE" +
                                          "     ( (CKod = '" + Sql_Metin(Cari.Grup1Kod) + "' AND CTip='1')" + 
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup2Kod) + "' AND CTip='2')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup3Kod) + "' AND CTip='3')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup4Kod) + "' AND CTip='4')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup5Kod) + "' AND CTip='5')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup6Kod) + "' AND CTip='6')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup7Kod) + "' AND CTip='7')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup8Kod) + "' AND CTip='8')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup9Kod) + "' AND CTip='9')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup10Kod) + "' AND CTip='10')" +
                                          "      )" +
                                          "    AND CTip <> 'C'" +
                                          "    AND IsKalem = 0" +
                                          "    AND SinirTip = 'O'" +
                                          "   ORDER BY CTip DESC ");
                        if (tmpSorgu.Kayit_Sonraki())
                        {
                            tmpOranSinir.IskAlt = Convert.ToDouble(tmpSorgu.Kayit_Deger("AltSinir"));
                            tmpOranSinir.IskUst = Convert.ToDouble(tmpSorgu.Kayit_Deger("UstSinir"));
                        }
                    }
                }
                else
                {
                    if (pIsk == 1)
                        tmpIskKalem = tmpAIsk1;
                    else if (pIsk == 2)
                        tmpIskKalem = tmpAIsk2;
                    else if (pIsk == 3)
                        tmpIskKalem = tmpAIsk3;
                    else if (pIsk == 4)
                        tmpIskKalem = tmpAIsk4;
                    else if (pIsk == 5)
                        tmpIskKalem = tmpAIsk5;       

                    string tmpSinirTip = "";
                    tmpSinirTip = pIsk.ToString();
                    if (pIsk == 1)
                        tmpSinirTip = "G";
                    else if (pIsk == 2)
                        tmpSinirTip = "H";
                    else if (pIsk == 3)
                        tmpSinirTip = "I";
                    else if (pIsk == 4)
                        tmpSinirTip = "J";
                    else if (pIsk == 5)
                        tmpSinirTip = "K";                    

                    // For a single step the effective share of that step is compared, for example
                    // 9 for AIsk2 above, not the 10 that was entered.
                    tmpGenelSkFarki = tmpIskKalem;
                    tmpSorgu.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir" +
                                      "  WHERE" +
                                      "     CKod = '" + Sql_Metin(CariKod) + "'" +
                                      "   AND CTip = 'C'" +
                                      "   AND IsKalem = 0" +
                                      "   AND SinirTip = '" + Sql_Metin(tmpSinirTip) + "' ");
                    if (tmpSorgu.Kayit_Sonraki())
                    {
                        tmpOranSinir.IskAlt = Convert.ToDouble(tmpSorgu.Kayit_Deger("AltSinir"));
                        tmpOranSinir.IskUst = Convert.ToDouble(tmpSorgu.Kayit_Deger("UstSinir"));
                    }

                    if (tmpOranSinir.IskAlt == -1)
                    {
                        tmpSorgu.Sorgu_Ac("SELECT AltSinir,UstSinir FROM TblOranSinir" +
                                          "  WHERE" +
                                          "     ( (CKod = '" + Sql_Metin(Cari.Grup1Kod) + "' AND CTip='1')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup2Kod) + "' AND CTip='2')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup3Kod) + "' AND CTip='3')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup4Kod) + "' AND CTip='4')" + 
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup5Kod) + "' AND CTip='5')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup6Kod) + "' AND CTip='6')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup7Kod) + "' AND CTip='7')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup8Kod) + "' AND CTip='8')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup9Kod) + "' AND CTip='9')" +
                                          "       OR (CKod = '" + Sql_Metin(Cari.Grup10Kod) + "' AND CTip='10')" +
                                          "      )" +
                                          "    AND CTip <> 'C'" +
                                          "    AND IsKalem = 0" +
                                          "    AND SinirTip = '" + Sql_Metin(tmpSinirTip) + "'" +
                                          "   ORDER BY CTip DESC ");
                        if (tmpSorgu.Kayit_Sonraki())
                        {
                            tmpOranSinir.IskAlt = Convert.ToDouble(tmpSorgu.Kayit_Deger("AltSinir"));
                            tmpOranSinir.IskUst = Convert.ToDouble(tmpSorgu.Kayit_Deger("UstSinir"));
                        }
                    }
                }               

                tmpSorgu.Kapat();
                tmpSorgu.Dispose();
                tmpSorgu = null;

                if (tmpOranSinir != null)
                {
                    // For example, limits 5–20 against a combined 27.1 show the upper-limit
                    // message and return false.
                    if ((tmpOranSinir.IskAlt > -1) && (tmpGenelSkFarki < tmpOranSinir.IskAlt))
                    {
                        TGenelFuncs.Goster_Msg(TMessage.msg_ISKALTSINIR + " [" + tmpOranSinir.IskAlt.ToString() + "-" + tmpOranSinir.IskUst + "]" ,baglanti.activity);
                        tmpResult = false;
                    }
                    else if ((tmpOranSinir.IskUst > -1) && (tmpGenelSkFarki > tmpOranSinir.IskUst))
                    {                        
                        TGenelFuncs.Goster_Msg(TMessage.msg_ISKUSTSINIR + " [" + tmpOranSinir.IskAlt.ToString() + "-" + tmpOranSinir.IskUst + "]",baglanti.activity);
                        tmpResult = false;
                    }
                    else
                    {
                        tmpResult = true;
                    }
                }
                tmpOranSinir = null;
            }
            catch (Exception ex)
            {
                TGenelFuncs.Goster_HataMsg(ex.Message, "Kontrol_OranAltIskSinir",baglanti);
            }
            return tmpResult;
        }

        /// <summary>
        /// Belgedeki tum kalemleri tarar birlestirilmesi gerekenleri birlestirir.
        /// </summary>
        public void Kalem_Birlestir()
        {
            // Rebuilds BelgeKalem with duplicate unsaved lines folded together. A new line
            // (IsDuzelt false) with CikisTip "N" is merged into an earlier new line only when
            // these all match: stock, unit, term, foreign price, currency, rate, Isk1–Isk10 and
            // Acklm. The earlier line must also have no SebepKod and no SepetKod. Only Miktar,
            // Miktar2 and BazMiktar are summed; the amount fields keep the first line's values, so
            // run Hesapla_Belge afterwards. Saved lines are copied one by one, keep their Id, and
            // are never merged.
            ArrayList tmpYeniKalemList = new ArrayList();
            TBelgeDetay tmpKalem = null;
            TBelgeDetay tmpYeniKalem = null;
            int i2 = 0;
            int i = 0;
            bool tmpBirlesti = false;

            for (i = 0; i < BelgeKalem.Count; i++)
            {
                tmpKalem = (TBelgeDetay)BelgeKalem[i];
                if (tmpKalem != null)
                {
                    tmpBirlesti = false;
                    
                    if (tmpKalem.IsDuzelt == false)
                    {
                        if (tmpKalem.CikisTip == "N")
                        {
                            for (i2 = 0; i2 < tmpYeniKalemList.Count; i2++)
                            {
                                tmpYeniKalem = (TBelgeDetay)tmpYeniKalemList[i2];
                                if ((tmpYeniKalem.SebepKod == "") && (tmpYeniKalem.CikisTip == "N") &&
                                    (tmpYeniKalem.StokKod == tmpKalem.StokKod) &&
                                    (tmpYeniKalem.Birim == tmpKalem.Birim) &&
                                    (tmpYeniKalem.VadeGun == tmpKalem.VadeGun) &&
                                    (tmpYeniKalem.SepetKod == "") &&
                                    (tmpYeniKalem.DovizFiyat == tmpKalem.DovizFiyat) &&
                                    (tmpYeniKalem.Doviz == tmpKalem.Doviz) &&
                                    (tmpYeniKalem.DovizKur == tmpKalem.DovizKur) &&
                                    (tmpYeniKalem.Isk1 == tmpKalem.Isk1) &&
                                    (tmpYeniKalem.Isk2 == tmpKalem.Isk2) &&
                                    (tmpYeniKalem.Isk3 == tmpKalem.Isk3) &&
                                    (tmpYeniKalem.Isk4 == tmpKalem.Isk4) &&
                                    (tmpYeniKalem.Isk5 == tmpKalem.Isk5) &&
                                    (tmpYeniKalem.Isk6 == tmpKalem.Isk6) &&
                                    (tmpYeniKalem.Isk7 == tmpKalem.Isk7) &&
                                    (tmpYeniKalem.Isk8 == tmpKalem.Isk8) &&
                                    (tmpYeniKalem.Isk9 == tmpKalem.Isk9) &&
                                    (tmpYeniKalem.Isk10 == tmpKalem.Isk10) &&
                                    (tmpYeniKalem.Acklm == tmpKalem.Acklm) && (tmpYeniKalem.IsDuzelt == false))
                                {
                                    tmpBirlesti = true;
                                    tmpYeniKalem.Miktar = tmpYeniKalem.Miktar + tmpKalem.Miktar;
                                    tmpYeniKalem.Miktar2 = tmpYeniKalem.Miktar2 + tmpKalem.Miktar2;
                                    tmpYeniKalem.BazMiktar = tmpYeniKalem.BazMiktar + tmpKalem.BazMiktar;
                                    break;
                                }
                            }
                        }
                        if (tmpBirlesti == false)
                        {
                            tmpYeniKalem = new TBelgeDetay(baglanti);

                            // Id −1 and IsDuzelt false mark the line as having no row yet, so
                            // saving inserts it.
                            tmpYeniKalem.Id = -1;                            
                            tmpYeniKalem.Acklm = tmpKalem.Acklm;
                            tmpYeniKalem.AIsk1Tutar = tmpKalem.AIsk1Tutar;
                            tmpYeniKalem.AIsk2Tutar = tmpKalem.AIsk2Tutar;
                            tmpYeniKalem.AIsk3Tutar = tmpKalem.AIsk3Tutar;
                            tmpYeniKalem.AIsk4Tutar = tmpKalem.AIsk4Tutar;
                            tmpYeniKalem.AIsk5Tutar = tmpKalem.AIsk5Tutar;
                            tmpYeniKalem.AltIskTutar = tmpKalem.AltIskTutar;
                            tmpYeniKalem.BagKalemSira = tmpKalem.BagKalemSira;
                            tmpYeniKalem.BazMiktar = tmpKalem.BazMiktar;
                            tmpYeniKalem.Miktar2 = tmpKalem.Miktar2;
                            tmpYeniKalem.BdlId = tmpKalem.BdlId;
                            tmpYeniKalem.BdlIsk = tmpKalem.BdlIsk;
                            tmpYeniKalem.BdlIskTutar = tmpKalem.BdlIskTutar;
                            tmpYeniKalem.BelgeCins = tmpKalem.BelgeCins;
                            tmpYeniKalem.BelgeId = tmpKalem.BelgeId;
                            tmpYeniKalem.BelgeTip = tmpKalem.BelgeTip;
                            tmpYeniKalem.BelgeTur = tmpKalem.BelgeTur;
                            tmpYeniKalem.Birim = tmpKalem.Birim;
                            tmpYeniKalem.BrutTutar = tmpKalem.BrutTutar;
                            tmpYeniKalem.CariKod = tmpKalem.CariKod;
                            tmpYeniKalem.Doviz = tmpKalem.Doviz;
                            tmpYeniKalem.DovizFiyat = tmpKalem.DovizFiyat;
                            tmpYeniKalem.DovizKur = tmpKalem.DovizKur;
                            tmpYeniKalem.EkN1 = tmpKalem.EkN1;
                            tmpYeniKalem.EkN2 = tmpKalem.EkN2;
                            tmpYeniKalem.EkN3 = tmpKalem.EkN3;
                            tmpYeniKalem.EkS1 = tmpKalem.EkS1;
                            tmpYeniKalem.EkS2 = tmpKalem.EkS2;
                            tmpYeniKalem.EkS3 = tmpKalem.EkS3;
                            tmpYeniKalem.EmanetMiktar = tmpKalem.EmanetMiktar;
                            tmpYeniKalem.FisNo = tmpKalem.FisNo;
                            tmpYeniKalem.Fiyat = tmpKalem.Fiyat;
                            tmpYeniKalem.Gc = tmpKalem.Gc;
                            tmpYeniKalem.GenelToplam = tmpKalem.GenelToplam;
                            tmpYeniKalem.IlaveTutar = tmpKalem.IlaveTutar;
                            tmpYeniKalem.IsBedelsiz = tmpKalem.IsBedelsiz;
                            tmpYeniKalem.Isk1 = tmpKalem.Isk1;
                            tmpYeniKalem.Isk10 = tmpKalem.Isk10;
                            tmpYeniKalem.Isk10Id = tmpKalem.Isk10Id;
                            tmpYeniKalem.Isk10KO1 = tmpKalem.Isk10KO1;
                            tmpYeniKalem.Isk10KO2 = tmpKalem.Isk10KO2;
                            tmpYeniKalem.Isk10KO3 = tmpKalem.Isk10KO3;
                            tmpYeniKalem.Isk10KO4 = tmpKalem.Isk10KO4;
                            tmpYeniKalem.Isk10Tutar = tmpKalem.Isk10Tutar;
                            tmpYeniKalem.Isk11 = tmpKalem.Isk11;
                            tmpYeniKalem.Isk11Id = tmpKalem.Isk11Id;
                            tmpYeniKalem.Isk11KO1 = tmpKalem.Isk11KO1;
                            tmpYeniKalem.Isk11KO2 = tmpKalem.Isk11KO2;
                            tmpYeniKalem.Isk11KO3 = tmpKalem.Isk11KO3;
                            tmpYeniKalem.Isk11KO4 = tmpKalem.Isk11KO4;
                            tmpYeniKalem.Isk11Tutar = tmpKalem.Isk11Tutar;
                            tmpYeniKalem.Isk12 = tmpKalem.Isk12;
                            tmpYeniKalem.Isk12Id = tmpKalem.Isk12Id;
                            tmpYeniKalem.Isk12KO1 = tmpKalem.Isk12KO1;
                            tmpYeniKalem.Isk12KO2 = tmpKalem.Isk12KO2;
                            tmpYeniKalem.Isk12KO3 = tmpKalem.Isk12KO3;
                            tmpYeniKalem.Isk12KO4 = tmpKalem.Isk12KO4;
                            tmpYeniKalem.Isk12Tutar = tmpKalem.Isk12Tutar;
                            tmpYeniKalem.Isk1Id = tmpKalem.Isk1Id;
                            tmpYeniKalem.Isk1KO1 = tmpKalem.Isk1KO1;
                            tmpYeniKalem.Isk1KO2 = tmpKalem.Isk1KO2;
                            tmpYeniKalem.Isk1KO3 = tmpKalem.Isk1KO3;
                            tmpYeniKalem.Isk1KO4 = tmpKalem.Isk1KO4;
                            tmpYeniKalem.Isk1Tutar = tmpKalem.Isk1Tutar;
                            tmpYeniKalem.Isk2 = tmpKalem.Isk2;
                            tmpYeniKalem.Isk2Id = tmpKalem.Isk2Id;
                            tmpYeniKalem.Isk2KO1 = tmpKalem.Isk2KO1;
                            tmpYeniKalem.Isk2KO3 = tmpKalem.Isk2KO3;
                            tmpYeniKalem.Isk2KO4 = tmpKalem.Isk2KO4;
                            tmpYeniKalem.Isk2Tutar = tmpKalem.Isk2Tutar;
                            tmpYeniKalem.Isk3 = tmpKalem.Isk3;
                            tmpYeniKalem.Isk3Id = tmpKalem.Isk3Id;
                            tmpYeniKalem.Isk3KO1 = tmpKalem.Isk3KO1;
                            tmpYeniKalem.Isk3KO2 = tmpKalem.Isk3KO2;
                            tmpYeniKalem.Isk3KO3 = tmpKalem.Isk3KO3;
                            tmpYeniKalem.Isk3KO4 = tmpKalem.Isk3KO4;
                            tmpYeniKalem.Isk3Tutar = tmpKalem.Isk3Tutar;
                            tmpYeniKalem.Isk4 = tmpKalem.Isk4;
                            tmpYeniKalem.Isk4Id = tmpKalem.Isk4Id;
                            tmpYeniKalem.Isk4KO1 = tmpKalem.Isk4KO1;
                            tmpYeniKalem.Isk4KO2 = tmpKalem.Isk4KO2;
                            tmpYeniKalem.Isk4KO3 = tmpKalem.Isk4KO3;
                            tmpYeniKalem.Isk4KO4 = tmpKalem.Isk4KO4;
                            tmpYeniKalem.Isk4Tutar = tmpKalem.Isk4Tutar;
                            tmpYeniKalem.Isk5 = tmpKalem.Isk5;
                            tmpYeniKalem.Isk5Id = tmpKalem.Isk5Id;
                            tmpYeniKalem.Isk5KO1 = tmpKalem.Isk5KO1;
                            tmpYeniKalem.Isk5KO2 = tmpKalem.Isk5KO2;
                            tmpYeniKalem.Isk5KO3 = tmpKalem.Isk5KO3;
                            tmpYeniKalem.Isk5KO4 = tmpKalem.Isk5KO4;
                            tmpYeniKalem.Isk5Tutar = tmpKalem.Isk5Tutar;
                            tmpYeniKalem.Isk6 = tmpKalem.Isk6;
                            tmpYeniKalem.Isk6Id = tmpKalem.Isk6Id;
                            tmpYeniKalem.Isk6KO1 = tmpKalem.Isk6KO1;
                            tmpYeniKalem.Isk6KO2 = tmpKalem.Isk6KO2;
                            tmpYeniKalem.Isk6KO3 = tmpKalem.Isk6KO3;
                            tmpYeniKalem.Isk6KO4 = tmpKalem.Isk6KO4;
                            tmpYeniKalem.Isk6Tutar = tmpKalem.Isk6Tutar;
                            tmpYeniKalem.Isk7 = tmpKalem.Isk7;
                            tmpYeniKalem.Isk7Id = tmpKalem.Isk7Id;
                            tmpYeniKalem.Isk7KO1 = tmpKalem.Isk7KO1;
                            tmpYeniKalem.Isk7KO2 = tmpKalem.Isk7KO2;
                            tmpYeniKalem.Isk7KO3 = tmpKalem.Isk7KO3;
                            tmpYeniKalem.Isk7KO4 = tmpKalem.Isk7KO4;
                            tmpYeniKalem.Isk7Tutar = tmpKalem.Isk7Tutar;
                            tmpYeniKalem.Isk8 = tmpKalem.Isk8;
                            tmpYeniKalem.Isk8Id = tmpKalem.Isk8Id;
                            tmpYeniKalem.Isk8KO1 = tmpKalem.Isk8KO1;
                            tmpYeniKalem.Isk8KO2 = tmpKalem.Isk8KO2;
                            tmpYeniKalem.Isk8KO3 = tmpKalem.Isk8KO3;
                            tmpYeniKalem.Isk8KO4 = tmpKalem.Isk8KO4;
                            tmpYeniKalem.Isk8Tutar = tmpKalem.Isk8Tutar;
                            tmpYeniKalem.Isk9 = tmpKalem.Isk9;
                            tmpYeniKalem.Isk9Id = tmpKalem.Isk9Id;
                            tmpYeniKalem.Isk9KO1 = tmpKalem.Isk9KO1;
                            tmpYeniKalem.Isk9KO2 = tmpKalem.Isk9KO2;
                            tmpYeniKalem.Isk9KO3 = tmpKalem.Isk9KO3;
                            tmpYeniKalem.Isk9KO4 = tmpKalem.Isk9KO4;
                            tmpYeniKalem.Isk9Tutar = tmpKalem.Isk9Tutar;
                            tmpYeniKalem.IsKdvDah = tmpKalem.IsKdvDah;
                            tmpYeniKalem.IsYuzdeSepet = tmpKalem.IsYuzdeSepet;
                            tmpYeniKalem.KalemIskTutar = tmpKalem.KalemIskTutar;
                            tmpYeniKalem.KalemTip = tmpKalem.KalemTip;
                            tmpYeniKalem.Kdv = tmpKalem.Kdv;
                            tmpYeniKalem.KdvTutar = tmpKalem.KdvTutar;
                            tmpYeniKalem.Miktar = tmpKalem.Miktar;
                            tmpYeniKalem.NetTutar = tmpKalem.NetTutar;
                            tmpYeniKalem.ParasalMiktar = tmpKalem.ParasalMiktar;
                            tmpYeniKalem.ReyonKod = tmpKalem.ReyonKod;
                            tmpYeniKalem.SebepKod = tmpKalem.SebepKod;
                            tmpYeniKalem.SepetId = tmpKalem.SepetId;
                            tmpYeniKalem.SepetKod = tmpKalem.SepetKod;
                            tmpYeniKalem.SirketKod = tmpKalem.SirketKod;
                            tmpYeniKalem.SonKullTarih = tmpKalem.SonKullTarih;
                            tmpYeniKalem.StokKod = tmpKalem.StokKod;
                            tmpYeniKalem.Subekod = tmpKalem.Subekod;
                            tmpYeniKalem.Tarih = tmpKalem.Tarih;
                            tmpYeniKalem.VadeGun = tmpKalem.VadeGun;
                            tmpYeniKalem.VTarih = tmpKalem.VTarih;
                            tmpYeniKalem.IsSil = false;
                            tmpYeniKalem.IsDuzelt = tmpKalem.IsDuzelt;
                            tmpYeniKalem.CikisTip = tmpKalem.CikisTip;
                            tmpYeniKalemList.Add(tmpYeniKalem);
                        }
                    }
                    else if (tmpKalem.IsDuzelt)
                    {
                        // A saved line keeps its Id and IsDuzelt true, so saving updates its
                        // existing row.
                        tmpYeniKalem = new TBelgeDetay(baglanti);

                        tmpYeniKalem.Id = tmpKalem.Id;
                        tmpYeniKalem.Acklm = tmpKalem.Acklm;
                        tmpYeniKalem.AIsk1Tutar = tmpKalem.AIsk1Tutar;
                        tmpYeniKalem.AIsk2Tutar = tmpKalem.AIsk2Tutar;
                        tmpYeniKalem.AIsk3Tutar = tmpKalem.AIsk3Tutar;
                        tmpYeniKalem.AIsk4Tutar = tmpKalem.AIsk4Tutar;
                        tmpYeniKalem.AIsk5Tutar = tmpKalem.AIsk5Tutar;
                        tmpYeniKalem.AltIskTutar = tmpKalem.AltIskTutar;
                        tmpYeniKalem.BagKalemSira = tmpKalem.BagKalemSira;
                        tmpYeniKalem.BazMiktar = tmpKalem.BazMiktar;
                        tmpYeniKalem.Miktar2 = tmpKalem.Miktar2;
                        tmpYeniKalem.BdlId = tmpKalem.BdlId;
                        tmpYeniKalem.BdlIsk = tmpKalem.BdlIsk;
                        tmpYeniKalem.BdlIskTutar = tmpKalem.BdlIskTutar;
                        tmpYeniKalem.BelgeCins = tmpKalem.BelgeCins;
                        tmpYeniKalem.BelgeId = tmpKalem.BelgeId;
                        tmpYeniKalem.BelgeTip = tmpKalem.BelgeTip;
                        tmpYeniKalem.BelgeTur = tmpKalem.BelgeTur;
                        tmpYeniKalem.Birim = tmpKalem.Birim;
                        tmpYeniKalem.BrutTutar = tmpKalem.BrutTutar;
                        tmpYeniKalem.CariKod = tmpKalem.CariKod;
                        tmpYeniKalem.Doviz = tmpKalem.Doviz;
                        tmpYeniKalem.DovizFiyat = tmpKalem.DovizFiyat;
                        tmpYeniKalem.DovizKur = tmpKalem.DovizKur;
                        tmpYeniKalem.EkN1 = tmpKalem.EkN1;
                        tmpYeniKalem.EkN2 = tmpKalem.EkN2;
                        tmpYeniKalem.EkN3 = tmpKalem.EkN3;
                        tmpYeniKalem.EkS1 = tmpKalem.EkS1;
                        tmpYeniKalem.EkS2 = tmpKalem.EkS2;
                        tmpYeniKalem.EkS3 = tmpKalem.EkS3;
                        tmpYeniKalem.EmanetMiktar = tmpKalem.EmanetMiktar;
                        tmpYeniKalem.FisNo = tmpKalem.FisNo;
                        tmpYeniKalem.Fiyat = tmpKalem.Fiyat;
                        tmpYeniKalem.Gc = tmpKalem.Gc;
                        tmpYeniKalem.GenelToplam = tmpKalem.GenelToplam;
                        tmpYeniKalem.IlaveTutar = tmpKalem.IlaveTutar;
                        tmpYeniKalem.IsBedelsiz = tmpKalem.IsBedelsiz;
                        tmpYeniKalem.Isk1 = tmpKalem.Isk1;
                        tmpYeniKalem.Isk10 = tmpKalem.Isk10;
                        tmpYeniKalem.Isk10Id = tmpKalem.Isk10Id;
                        tmpYeniKalem.Isk10KO1 = tmpKalem.Isk10KO1;
                        tmpYeniKalem.Isk10KO2 = tmpKalem.Isk10KO2;
                        tmpYeniKalem.Isk10KO3 = tmpKalem.Isk10KO3;
                        tmpYeniKalem.Isk10KO4 = tmpKalem.Isk10KO4;
                        tmpYeniKalem.Isk10Tutar = tmpKalem.Isk10Tutar;
                        tmpYeniKalem.Isk11 = tmpKalem.Isk11;
                        tmpYeniKalem.Isk11Id = tmpKalem.Isk11Id;
                        tmpYeniKalem.Isk11KO1 = tmpKalem.Isk11KO1;
                        tmpYeniKalem.Isk11KO2 = tmpKalem.Isk11KO2;
                        tmpYeniKalem.Isk11KO3 = tmpKalem.Isk11KO3;
                        tmpYeniKalem.Isk11KO4 = tmpKalem.Isk11KO4;
                        tmpYeniKalem.Isk11Tutar = tmpKalem.Isk11Tutar;
                        tmpYeniKalem.Isk12 = tmpKalem.Isk12;
                        tmpYeniKalem.Isk12Id = tmpKalem.Isk12Id;
                        tmpYeniKalem.Isk12KO1 = tmpKalem.Isk12KO1;
                        tmpYeniKalem.Isk12KO2 = tmpKalem.Isk12KO2;
                        tmpYeniKalem.Isk12KO3 = tmpKalem.Isk12KO3;
                        tmpYeniKalem.Isk12KO4 = tmpKalem.Isk12KO4;
                        tmpYeniKalem.Isk12Tutar = tmpKalem.Isk12Tutar;
                        tmpYeniKalem.Isk1Id = tmpKalem.Isk1Id;
                        tmpYeniKalem.Isk1KO1 = tmpKalem.Isk1KO1;
                        tmpYeniKalem.Isk1KO2 = tmpKalem.Isk1KO2;
                        tmpYeniKalem.Isk1KO3 = tmpKalem.Isk1KO3;
                        tmpYeniKalem.Isk1KO4 = tmpKalem.Isk1KO4;
                        tmpYeniKalem.Isk1Tutar = tmpKalem.Isk1Tutar;
                        tmpYeniKalem.Isk2 = tmpKalem.Isk2;
                        tmpYeniKalem.Isk2Id = tmpKalem.Isk2Id;
                        tmpYeniKalem.Isk2KO1 = tmpKalem.Isk2KO1;
                        tmpYeniKalem.Isk2KO3 = tmpKalem.Isk2KO3;
                        tmpYeniKalem.Isk2KO4 = tmpKalem.Isk2KO4;
                        tmpYeniKalem.Isk2Tutar = tmpKalem.Isk2Tutar;
                        tmpYeniKalem.Isk3 = tmpKalem.Isk3;
                        tmpYeniKalem.Isk3Id = tmpKalem.Isk3Id;
                        tmpYeniKalem.Isk3KO1 = tmpKalem.Isk3KO1;
                        tmpYeniKalem.Isk3KO2 = tmpKalem.Isk3KO2;
                        tmpYeniKalem.Isk3KO3 = tmpKalem.Isk3KO3;
                        tmpYeniKalem.Isk3KO4 = tmpKalem.Isk3KO4;
                        tmpYeniKalem.Isk3Tutar = tmpKalem.Isk3Tutar;
                        tmpYeniKalem.Isk4 = tmpKalem.Isk4;
                        tmpYeniKalem.Isk4Id = tmpKalem.Isk4Id;
                        tmpYeniKalem.Isk4KO1 = tmpKalem.Isk4KO1;
                        tmpYeniKalem.Isk4KO2 = tmpKalem.Isk4KO2;
                        tmpYeniKalem.Isk4KO3 = tmpKalem.Isk4KO3;
                        tmpYeniKalem.Isk4KO4 = tmpKalem.Isk4KO4;
                        tmpYeniKalem.Isk4Tutar = tmpKalem.Isk4Tutar;
                        tmpYeniKalem.Isk5 = tmpKalem.Isk5;
                        tmpYeniKalem.Isk5Id = tmpKalem.Isk5Id;
                        tmpYeniKalem.Isk5KO1 = tmpKalem.Isk5KO1;
                        tmpYeniKalem.Isk5KO2 = tmpKalem.Isk5KO2;
                        tmpYeniKalem.Isk5KO3 = tmpKalem.Isk5KO3;
                        tmpYeniKalem.Isk5KO4 = tmpKalem.Isk5KO4;
                        tmpYeniKalem.Isk5Tutar = tmpKalem.Isk5Tutar;
                        tmpYeniKalem.Isk6 = tmpKalem.Isk6;
                        tmpYeniKalem.Isk6Id = tmpKalem.Isk6Id;
                        tmpYeniKalem.Isk6KO1 = tmpKalem.Isk6KO1;
                        tmpYeniKalem.Isk6KO2 = tmpKalem.Isk6KO2;
                        tmpYeniKalem.Isk6KO3 = tmpKalem.Isk6KO3;
                        tmpYeniKalem.Isk6KO4 = tmpKalem.Isk6KO4;
                        tmpYeniKalem.Isk6Tutar = tmpKalem.Isk6Tutar;
                        tmpYeniKalem.Isk7 = tmpKalem.Isk7;
                        tmpYeniKalem.Isk7Id = tmpKalem.Isk7Id;
                        tmpYeniKalem.Isk7KO1 = tmpKalem.Isk7KO1;
                        tmpYeniKalem.Isk7KO2 = tmpKalem.Isk7KO2;
                        tmpYeniKalem.Isk7KO3 = tmpKalem.Isk7KO3;
                        tmpYeniKalem.Isk7KO4 = tmpKalem.Isk7KO4;
                        tmpYeniKalem.Isk7Tutar = tmpKalem.Isk7Tutar;
                        tmpYeniKalem.Isk8 = tmpKalem.Isk8;
                        tmpYeniKalem.Isk8Id = tmpKalem.Isk8Id;
                        tmpYeniKalem.Isk8KO1 = tmpKalem.Isk8KO1;
                        tmpYeniKalem.Isk8KO2 = tmpKalem.Isk8KO2;
                        tmpYeniKalem.Isk8KO3 = tmpKalem.Isk8KO3;
                        tmpYeniKalem.Isk8KO4 = tmpKalem.Isk8KO4;
                        tmpYeniKalem.Isk8Tutar = tmpKalem.Isk8Tutar;
                        tmpYeniKalem.Isk9 = tmpKalem.Isk9;
                        tmpYeniKalem.Isk9Id = tmpKalem.Isk9Id;
                        tmpYeniKalem.Isk9KO1 = tmpKalem.Isk9KO1;
                        tmpYeniKalem.Isk9KO2 = tmpKalem.Isk9KO2;
                        tmpYeniKalem.Isk9KO3 = tmpKalem.Isk9KO3;
                        tmpYeniKalem.Isk9KO4 = tmpKalem.Isk9KO4;
                        tmpYeniKalem.Isk9Tutar = tmpKalem.Isk9Tutar;
                        tmpYeniKalem.IsKdvDah = tmpKalem.IsKdvDah;
                        tmpYeniKalem.IsYuzdeSepet = tmpKalem.IsYuzdeSepet;
                        tmpYeniKalem.KalemIskTutar = tmpKalem.KalemIskTutar;
                        tmpYeniKalem.KalemTip = tmpKalem.KalemTip;
                        tmpYeniKalem.Kdv = tmpKalem.Kdv;
                        tmpYeniKalem.KdvTutar = tmpKalem.KdvTutar;
                        tmpYeniKalem.Miktar = tmpKalem.Miktar;
                        tmpYeniKalem.NetTutar = tmpKalem.NetTutar;
                        tmpYeniKalem.ParasalMiktar = tmpKalem.ParasalMiktar;
                        tmpYeniKalem.ReyonKod = tmpKalem.ReyonKod;
                        tmpYeniKalem.SebepKod = tmpKalem.SebepKod;
                        tmpYeniKalem.SepetId = tmpKalem.SepetId;
                        tmpYeniKalem.SepetKod = tmpKalem.SepetKod;
                        tmpYeniKalem.SirketKod = tmpKalem.SirketKod;
                        tmpYeniKalem.SonKullTarih = tmpKalem.SonKullTarih;
                        tmpYeniKalem.StokKod = tmpKalem.StokKod;
                        tmpYeniKalem.Subekod = tmpKalem.Subekod;
                        tmpYeniKalem.Tarih = tmpKalem.Tarih;
                        tmpYeniKalem.VadeGun = tmpKalem.VadeGun;
                        tmpYeniKalem.VTarih = tmpKalem.VTarih;
                        tmpYeniKalem.CikisTip = tmpKalem.CikisTip;                        
                        tmpYeniKalem.IsSil = false;
                        tmpYeniKalem.IsDuzelt = true;
                        tmpYeniKalemList.Add(tmpYeniKalem);
                    }
                }
            }

            // The lines are added back through Ekle_BelgeKalem with stock loading, which reopens
            // Stok and looks up a price. Every field is then overwritten from the merged copy, so
            // the price looked up there is not kept.
            BelgeKalem.Clear();

            for (i2 = 0; i2 < tmpYeniKalemList.Count; i2++)
            {
                tmpYeniKalem = (TBelgeDetay)tmpYeniKalemList[i2];
                i = Ekle_BelgeKalem(tmpYeniKalem.StokKod, true, false);
                if (i == -1)
                    i = Ekle_BelgeKalem(tmpYeniKalem.StokKod, false, false);
                tmpKalem = (TBelgeDetay)BelgeKalem[i];

                tmpKalem.Id = tmpYeniKalem.Id;
                tmpKalem.Acklm = tmpYeniKalem.Acklm;
                tmpKalem.AIsk1Tutar = tmpYeniKalem.AIsk1Tutar;
                tmpKalem.AIsk2Tutar = tmpYeniKalem.AIsk2Tutar;
                tmpKalem.AIsk3Tutar = tmpYeniKalem.AIsk3Tutar;
                tmpKalem.AIsk4Tutar = tmpYeniKalem.AIsk4Tutar;
                tmpKalem.AIsk5Tutar = tmpYeniKalem.AIsk5Tutar;
                tmpKalem.AltIskTutar = tmpYeniKalem.AltIskTutar;
                tmpKalem.BagKalemSira = tmpYeniKalem.BagKalemSira;
                tmpKalem.BazMiktar = tmpYeniKalem.BazMiktar;
                tmpKalem.BdlId = tmpYeniKalem.BdlId;
                tmpKalem.BdlIsk = tmpYeniKalem.BdlIsk;
                tmpKalem.BdlIskTutar = tmpYeniKalem.BdlIskTutar;
                tmpKalem.BelgeCins = tmpYeniKalem.BelgeCins;
                tmpKalem.BelgeId = tmpYeniKalem.BelgeId;
                tmpKalem.BelgeTip = tmpYeniKalem.BelgeTip;
                tmpKalem.BelgeTur = tmpYeniKalem.BelgeTur;
                tmpKalem.Birim = tmpYeniKalem.Birim;
                tmpKalem.BrutTutar = tmpYeniKalem.BrutTutar;
                tmpKalem.CariKod = tmpYeniKalem.CariKod;            
                tmpKalem.Doviz = tmpYeniKalem.Doviz;
                tmpKalem.DovizFiyat = tmpYeniKalem.DovizFiyat;
                tmpKalem.DovizKur = tmpYeniKalem.DovizKur;
                tmpKalem.EkN1 = tmpYeniKalem.EkN1;
                tmpKalem.EkN2 = tmpYeniKalem.EkN2;
                tmpKalem.EkN3 = tmpYeniKalem.EkN3;
                tmpKalem.EkS1 = tmpYeniKalem.EkS1;
                tmpKalem.EkS2 = tmpYeniKalem.EkS2;
                tmpKalem.EkS3 = tmpYeniKalem.EkS3;
                tmpKalem.EmanetMiktar = tmpYeniKalem.EmanetMiktar;
                tmpKalem.FisNo = tmpYeniKalem.FisNo;
                tmpKalem.Fiyat = tmpYeniKalem.Fiyat;
                tmpKalem.Gc = tmpYeniKalem.Gc;
                tmpKalem.GenelToplam = tmpYeniKalem.GenelToplam;               
                tmpKalem.IlaveTutar = tmpYeniKalem.IlaveTutar;
                tmpKalem.IsBedelsiz = tmpYeniKalem.IsBedelsiz;
                tmpKalem.Isk1 = tmpYeniKalem.Isk1;
                tmpKalem.Isk10 = tmpYeniKalem.Isk10;
                tmpKalem.Isk10Id = tmpYeniKalem.Isk10Id;
                tmpKalem.Isk10KO1 = tmpYeniKalem.Isk10KO1;
                tmpKalem.Isk10KO2 = tmpYeniKalem.Isk10KO2;
                tmpKalem.Isk10KO3 = tmpYeniKalem.Isk10KO3;
                tmpKalem.Isk10KO4 = tmpYeniKalem.Isk10KO4;
                tmpKalem.Isk10Tutar = tmpYeniKalem.Isk10Tutar;
                tmpKalem.Isk11 = tmpYeniKalem.Isk11;
                tmpKalem.Isk11Id = tmpYeniKalem.Isk11Id;
                tmpKalem.Isk11KO1 = tmpYeniKalem.Isk11KO1;
                tmpKalem.Isk11KO2 = tmpYeniKalem.Isk11KO2;
                tmpKalem.Isk11KO3 = tmpYeniKalem.Isk11KO3;
                tmpKalem.Isk11KO4 = tmpYeniKalem.Isk11KO4;
                tmpKalem.Isk11Tutar = tmpYeniKalem.Isk11Tutar;
                tmpKalem.Isk12 = tmpYeniKalem.Isk12;
                tmpKalem.Isk12Id = tmpYeniKalem.Isk12Id;
                tmpKalem.Isk12KO1 = tmpYeniKalem.Isk12KO1;
                tmpKalem.Isk12KO2 = tmpYeniKalem.Isk12KO2;
                tmpKalem.Isk12KO3 = tmpYeniKalem.Isk12KO3;
                tmpKalem.Isk12KO4 = tmpYeniKalem.Isk12KO4;
                tmpKalem.Isk12Tutar = tmpYeniKalem.Isk12Tutar;
                tmpKalem.Isk1Id = tmpYeniKalem.Isk1Id;
                tmpKalem.Isk1KO1 = tmpYeniKalem.Isk1KO1;
                tmpKalem.Isk1KO2 = tmpYeniKalem.Isk1KO2;
                tmpKalem.Isk1KO3 = tmpYeniKalem.Isk1KO3;
                tmpKalem.Isk1KO4 = tmpYeniKalem.Isk1KO4;
                tmpKalem.Isk1Tutar = tmpYeniKalem.Isk1Tutar;
                tmpKalem.Isk2 = tmpYeniKalem.Isk2;
                tmpKalem.Isk2Id = tmpYeniKalem.Isk2Id;
                tmpKalem.Isk2KO1 = tmpYeniKalem.Isk2KO1;
                tmpKalem.Isk2KO3 = tmpYeniKalem.Isk2KO3;
                tmpKalem.Isk2KO4 = tmpYeniKalem.Isk2KO4;
                tmpKalem.Isk2Tutar = tmpYeniKalem.Isk2Tutar;
                tmpKalem.Isk3 = tmpYeniKalem.Isk3;
                tmpKalem.Isk3Id = tmpYeniKalem.Isk3Id;
                tmpKalem.Isk3KO1 = tmpYeniKalem.Isk3KO1;
                tmpKalem.Isk3KO2 = tmpYeniKalem.Isk3KO2;
                tmpKalem.Isk3KO3 = tmpYeniKalem.Isk3KO3;
                tmpKalem.Isk3KO4 = tmpYeniKalem.Isk3KO4;
                tmpKalem.Isk3Tutar = tmpYeniKalem.Isk3Tutar;
                tmpKalem.Isk4 = tmpYeniKalem.Isk4;
                tmpKalem.Isk4Id = tmpYeniKalem.Isk4Id;
                tmpKalem.Isk4KO1 = tmpYeniKalem.Isk4KO1;
                tmpKalem.Isk4KO2 = tmpYeniKalem.Isk4KO2;
                tmpKalem.Isk4KO3 = tmpYeniKalem.Isk4KO3;
                tmpKalem.Isk4KO4 = tmpYeniKalem.Isk4KO4;
                tmpKalem.Isk4Tutar = tmpYeniKalem.Isk4Tutar;
                tmpKalem.Isk5 = tmpYeniKalem.Isk5;
                tmpKalem.Isk5Id = tmpYeniKalem.Isk5Id;
                tmpKalem.Isk5KO1 = tmpYeniKalem.Isk5KO1;
                tmpKalem.Isk5KO2 = tmpYeniKalem.Isk5KO2;
                tmpKalem.Isk5KO3 = tmpYeniKalem.Isk5KO3;
                tmpKalem.Isk5KO4 = tmpYeniKalem.Isk5KO4;
                tmpKalem.Isk5Tutar = tmpYeniKalem.Isk5Tutar;
                tmpKalem.Isk6 = tmpYeniKalem.Isk6;
                tmpKalem.Isk6Id = tmpYeniKalem.Isk6Id;
                tmpKalem.Isk6KO1 = tmpYeniKalem.Isk6KO1;
                tmpKalem.Isk6KO2 = tmpYeniKalem.Isk6KO2;
                tmpKalem.Isk6KO3 = tmpYeniKalem.Isk6KO3;
                tmpKalem.Isk6KO4 = tmpYeniKalem.Isk6KO4;
                tmpKalem.Isk6Tutar = tmpYeniKalem.Isk6Tutar;
                tmpKalem.Isk7 = tmpYeniKalem.Isk7;
                tmpKalem.Isk7Id = tmpYeniKalem.Isk7Id;
                tmpKalem.Isk7KO1 = tmpYeniKalem.Isk7KO1;
                tmpKalem.Isk7KO2 = tmpYeniKalem.Isk7KO2;
                tmpKalem.Isk7KO3 = tmpYeniKalem.Isk7KO3;
                tmpKalem.Isk7KO4 = tmpYeniKalem.Isk7KO4;
                tmpKalem.Isk7Tutar = tmpYeniKalem.Isk7Tutar;
                tmpKalem.Isk8 = tmpYeniKalem.Isk8;
                tmpKalem.Isk8Id = tmpYeniKalem.Isk8Id;
                tmpKalem.Isk8KO1 = tmpYeniKalem.Isk8KO1;
                tmpKalem.Isk8KO2 = tmpYeniKalem.Isk8KO2;
                tmpKalem.Isk8KO3 = tmpYeniKalem.Isk8KO3;
                tmpKalem.Isk8KO4 = tmpYeniKalem.Isk8KO4;
                tmpKalem.Isk8Tutar = tmpYeniKalem.Isk8Tutar;
                tmpKalem.Isk9 = tmpYeniKalem.Isk9;
                tmpKalem.Isk9Id = tmpYeniKalem.Isk9Id;
                tmpKalem.Isk9KO1 = tmpYeniKalem.Isk9KO1;
                tmpKalem.Isk9KO2 = tmpYeniKalem.Isk9KO2;
                tmpKalem.Isk9KO3 = tmpYeniKalem.Isk9KO3;
                tmpKalem.Isk9KO4 = tmpYeniKalem.Isk9KO4;
                tmpKalem.Isk9Tutar = tmpYeniKalem.Isk9Tutar;
                tmpKalem.IsKdvDah = tmpYeniKalem.IsKdvDah;
                tmpKalem.IsYuzdeSepet = tmpYeniKalem.IsYuzdeSepet;
                tmpKalem.KalemIskTutar = tmpYeniKalem.KalemIskTutar;
                tmpKalem.KalemTip = tmpYeniKalem.KalemTip;
                tmpKalem.Kdv = tmpYeniKalem.Kdv;
                tmpKalem.KdvTutar = tmpYeniKalem.KdvTutar;               
                tmpKalem.Miktar = tmpYeniKalem.Miktar;
                tmpKalem.NetTutar = tmpYeniKalem.NetTutar;                
                tmpKalem.ParasalMiktar = tmpYeniKalem.ParasalMiktar;
                tmpKalem.ReyonKod = tmpYeniKalem.ReyonKod;
                tmpKalem.SebepKod = tmpYeniKalem.SebepKod;
                tmpKalem.SepetId = tmpYeniKalem.SepetId;
                tmpKalem.SepetKod = tmpYeniKalem.SepetKod;
                tmpKalem.SirketKod = tmpYeniKalem.SirketKod;            
                tmpKalem.SonKullTarih = tmpYeniKalem.SonKullTarih;
                tmpKalem.StokKod = tmpYeniKalem.StokKod;
                tmpKalem.Subekod = tmpYeniKalem.Subekod;
                tmpKalem.Tarih = tmpYeniKalem.Tarih;            
                tmpKalem.VadeGun = tmpYeniKalem.VadeGun;
                tmpKalem.VTarih = tmpYeniKalem.VTarih;
                tmpKalem.CikisTip = tmpYeniKalem.CikisTip;
                tmpKalem.Miktar2 = tmpYeniKalem.Miktar2;
                tmpKalem.IsDuzelt = tmpYeniKalem.IsDuzelt;                
                tmpKalem.IsSil = false;
            }
            tmpYeniKalemList.Clear();
            tmpYeniKalemList = null;
            GC.Collect();
        }

        /// <summary>
        /// Folds the line at pInx into another line with the same stock, unit and Acklm. This
        /// happens only when IsKalemBirles is on and both lines have CikisTip "N". The target must
        /// not be free, not a percentage basket, and have no reason code. Miktar and Miktar2 are
        /// added together, and the source line is removed and queued for deletion. BazMiktar is
        /// left for AtaUst_BelgeKalemleri to work out again. Returns the target index, or −1 when
        /// nothing merged and the source stays.
        /// </summary>
        public int Ekle_Kalem_Birles(int pInx, TBelgeDetay srcKalem)
        {
            int tmpInx = -1;
            if (baglanti.Parametre.IsKalemBirles)
            {
                if (srcKalem.CikisTip == "N")
                {
                    for (int i = 0; i < this.BelgeKalem.Count; i++)
                    {
                        if (pInx != i)
                        {
                            if ((((TBelgeDetay)this.BelgeKalem[i]).StokKod == srcKalem.StokKod) &&
                                (((TBelgeDetay)this.BelgeKalem[i]).Birim == srcKalem.Birim) &&
                                (((TBelgeDetay)this.BelgeKalem[i]).Acklm == srcKalem.Acklm) &&
                                (((TBelgeDetay)this.BelgeKalem[i]).CikisTip == "N") &&
                                (((TBelgeDetay)this.BelgeKalem[i]).IsBedelsiz == false) &&
                                (((TBelgeDetay)this.BelgeKalem[i]).IsYuzdeSepet == false) && 
                                (((TBelgeDetay)this.BelgeKalem[i]).SebepKod == ""))
                            {
                                ((TBelgeDetay)this.BelgeKalem[i]).Miktar = ((TBelgeDetay)this.BelgeKalem[i]).Miktar + srcKalem.Miktar;
                                ((TBelgeDetay)this.BelgeKalem[i]).Miktar2 = ((TBelgeDetay)this.BelgeKalem[i]).Miktar2 + srcKalem.Miktar2;
                                tmpInx = i;
                                break;
                            }
                        }
                    }
                }
            }
            if (tmpInx != -1)
            {
                this.Sil_BelgeKalem(pInx);
                if (tmpInx > pInx)
                    tmpInx--;
            }
            return tmpInx;
        }

        /// <summary>
        /// Belge kaleme yeni bir nesne ekler
        /// </summary>
        /// <param name="pStokKod">Stok Kodu</param>
        /// <param name="pIsYukleStok">Stok Yüklensin mi?</param>
        /// <returns></returns>
        public int Ekle_BelgeKalem(string pStokKod, bool pIsYukleStok = true, bool pIsBirles = false)
        {
            // Adds a stock line and returns its index. With pIsYukleStok the stock is opened by
            // code; an unknown code adds nothing and returns −1. Without it an empty line is added
            // for the caller to fill, as when loading.
            int tmpResult = -1;
            bool tmpIsBirlesti = false;
            TBelgeDetay tmpDetay = new TBelgeDetay(baglanti);            
            tmpDetay.Belge = this;
            if (pIsYukleStok)
            {
                if (pStokKod != "")
                {
                    // The barcode fields are reset before opening, so a failed lookup leaves
                    // StokKod "" and the line is turned away below.
                    tmpDetay.Stok.StokKod = "";
                    tmpDetay.Stok.BarkodBirim = "";
                    tmpDetay.Stok.BarkodMiktar = 1;
                    tmpDetay.Belge = this;
                    if (tmpDetay.Stok.Kayit_Ac(pStokKod))
                    {
                        tmpDetay.Stok.BarkodBirim = tmpDetay.Stok.SatBirim;
                    }
                    else
                    {
                        tmpDetay.Stok.StokKod = "";
                    }
                }
            }
            if (((tmpDetay.Stok.StokKod != "") || (pIsYukleStok == false)))
            {
                tmpDetay.StokKod = tmpDetay.Stok.StokKod;
                tmpDetay.Belge = this;

                // The depot is copied onto the line only when EkParam contains _PRM_ONLINEDEPO,
                // and never for transfers.
                if (FisBelgeTip != TFisBelgeTip.btDepTrans)
                {
                    if (this.baglanti.Parametre.EkParam.IndexOf(this.baglanti.Parametre._PRM_ONLINEDEPO) != -1)
                    {
                        tmpDetay.DepoKod = DepoKod;
                    }   
                }

                if (pIsYukleStok)
                {
                    // A new line starts at one barcode quantity in the sales unit.
                    tmpDetay.Miktar = tmpDetay.Stok.BarkodMiktar;
                    tmpDetay.BazMiktar = tmpDetay.Stok.BarkodMiktar;
                    tmpDetay.Doviz = baglanti.Doviz;
                    tmpDetay.Birim = tmpDetay.Stok.SatBirim;

                    if (!tmpIsBirlesti)
                    {
                        // Van load, count, warehouse and transfer documents get no price lookup.
                        if ((FisBelgeTip != TFisBelgeTip.btAracYuk) && (FisBelgeTip != TFisBelgeTip.btSayim) &&
                            (FisBelgeTip != TFisBelgeTip.btAmbar) && (FisBelgeTip != TFisBelgeTip.btDepTrans))
                        {
                            TStokFiyat tmpSFiyat = tmpDetay.Al_StokFiyat(tmpDetay.StokKod,
                                                                         tmpDetay.Birim,
                                                                         tmpDetay.Doviz,
                                                                         CariKod,
                                                                         Cari.OKod10S,
                                                                         this.baglanti.Parametre.PlasKod,
                                                                         DateTime.Today,
                                                                         true,
                                                                         this.FisBelgeCins == TFisBelgeCins.bcIade,
                                                                         false, this.TesCariKod,this.OKod2S);
                            // The price list gives both a net and a tax-inclusive price; the one
                            // matching the header mode is taken.
                            if (IsKdvDah)
                                tmpDetay.DovizFiyat = tmpSFiyat.KdvFiyat;
                            else
                                tmpDetay.DovizFiyat = tmpSFiyat.Fiyat;
                            tmpDetay.IsIsk = tmpSFiyat.IsIsk;
                            // The tax rate comes from Stok.IadeKdv on returns, from Stok.AlKdv on
                            // purchases, and from the price list otherwise.
                            if (this.FisBelgeCins == TFisBelgeCins.bcIade)
                                tmpDetay.Kdv = tmpDetay.Stok.IadeKdv;                            
                            else
                            {
                                tmpDetay.Kdv = tmpSFiyat.Kdv;
                                if (this.FisBelgeTur == TFisBelgeTur.btAlis)
                                    tmpDetay.Kdv = tmpDetay.Stok.AlKdv;
                            }
                            tmpDetay.IsKdvDah = tmpSFiyat.isKdvDah;
                            tmpDetay.DovizKur = TGenelFuncs.Al_DovizKur(baglanti, tmpDetay.Doviz);
                            // The local price is the foreign price times the rate, for example 10
                            // × 30 = 300.
                            tmpDetay.Fiyat = tmpDetay.DovizFiyat * tmpDetay.DovizKur;
                        }
                    }
                }
            }
            if ((pIsYukleStok == false) || (tmpDetay.StokKod != ""))
            {
                this.BelgeKalem.Add(tmpDetay);
                tmpResult = this.BelgeKalem.Count - 1;
            }
            return tmpResult;
        }

        /// <summary>
        /// Belgeden kalemi siler
        /// </summary>
        /// <param name="pInx"></param>
        public void Sil_BelgeKalem(int pInx)
        {
            // Removes the line and queues an Id-only stub, so its row is deleted at the next save.
            TBelgeDetay tmpDetay = new TBelgeDetay(this.baglanti);
            tmpDetay.Id = ((TBelgeDetay)this.BelgeKalem[pInx]).Id;
            this.SilinenBelgeKalem.Add(tmpDetay);
            this.BelgeKalem.RemoveAt(pInx);
        }

        /// <summary>
        /// Belgeye depozito kalemi ekler
        /// </summary>
        /// <param name="pStokKod">Stok Kodu</param>
        /// <param name="pIsYukleStok">Stok Yüklensin mi?</param>
        /// <returns></returns>
        public int Ekle_BelgeDepozitKalem(string pStokKod, bool pIsVerilen, bool pIsYukleStok, bool pIsBirles)
        {
            // Adds a deposit line. pIsVerilen true gives Gc −1 (given); otherwise Gc is 1 (taken).
            // Quantities start at 0 and BazMiktar at 1. With pIsBirles, an existing line with the
            // same stock, unit and Gc is reused: its EmanetMiktar and ParasalMiktar are set to 0
            // and its index is returned.
            int tmpResult = -1;
            bool tmpIsBirlesti = false;
            TBelgeDetay tmpDetay = new TBelgeDetay(baglanti);
            tmpDetay.Belge = this;
            if (pIsYukleStok)
            {
                if (pStokKod != "")
                {
                    tmpDetay.Stok.Kayit_Ac(pStokKod);
                }
            }
            if (((tmpDetay.Stok.StokKod != "") || (pIsYukleStok == false)))
            {
                tmpDetay.StokKod = tmpDetay.Stok.StokKod;
                tmpDetay.Belge = this;
                
                if (pIsYukleStok)
                {
                    tmpDetay.Miktar = 0;
                    tmpDetay.EmanetMiktar = 0;
                    tmpDetay.ParasalMiktar = 0;

                    tmpDetay.BazMiktar = 1;
                    tmpDetay.Doviz = baglanti.Doviz;
                    tmpDetay.Birim = tmpDetay.Stok.SatBirim;

                    if (pIsVerilen)
                        tmpDetay.Gc = -1;
                    else
                        tmpDetay.Gc = 1;

                    if (pIsBirles)
                    {
                        for (int i = 0; i < this.BelgeDepozitKalem.Count; i++)
                        {
                            if (((TBelgeDetay)this.BelgeDepozitKalem[i]).StokKod == pStokKod &&
                                ((TBelgeDetay)this.BelgeDepozitKalem[i]).Birim == tmpDetay.Birim && 
                                ((TBelgeDetay)this.BelgeDepozitKalem[i]).Gc == tmpDetay.Gc)
                            {
                                tmpIsBirlesti = true;
                                ((TBelgeDetay)this.BelgeDepozitKalem[i]).EmanetMiktar = tmpDetay.EmanetMiktar;
                                ((TBelgeDetay)this.BelgeDepozitKalem[i]).ParasalMiktar = tmpDetay.ParasalMiktar;
                                tmpResult = i;
                                break;
                            }
                        }
                    }

                    if (!tmpIsBirlesti)
                    {
                        TStokFiyat tmpSFiyat = tmpDetay.Al_StokFiyat(tmpDetay.StokKod,
                                                                     tmpDetay.Birim,
                                                                     tmpDetay.Doviz,
                                                                     CariKod,
                                                                     Cari.OKod10S,
                                                                     this.baglanti.Parametre.PlasKod,
                                                                     DateTime.Today,
                                                                     true,
                                                                     this.FisBelgeCins == TFisBelgeCins.bcIade,
                                                                     false, this.TesCariKod,this.OKod2S);
                        // The price follows the header mode, as for stock lines.
                        if (IsKdvDah)
                            tmpDetay.DovizFiyat = tmpSFiyat.KdvFiyat;
                        else
                            tmpDetay.DovizFiyat = tmpSFiyat.Fiyat;
                        tmpDetay.Kdv = tmpSFiyat.Kdv;
                        tmpDetay.IsKdvDah = tmpSFiyat.isKdvDah;
                        tmpDetay.DovizKur = TGenelFuncs.Al_DovizKur(baglanti, tmpDetay.Doviz);
                        tmpDetay.Fiyat = tmpDetay.DovizFiyat * tmpDetay.DovizKur;
                    }
                }                
                if (!tmpIsBirlesti)
                {
                    this.BelgeDepozitKalem.Add(tmpDetay);
                    tmpResult = this.BelgeDepozitKalem.Count - 1;
                }
            }
            return tmpResult;
        }

        /// <summary>
        /// Belgeden depozito kalemi siler
        /// </summary>
        /// <param name="pInx"></param>
        public void Sil_BelgeDepozitKalem(int pInx)
        {
            // Removes the deposit line and queues an Id-only stub, so its row is deleted at the
            // next save.
            TBelgeDetay tmpDetay = new TBelgeDetay(this.baglanti);
            tmpDetay.Id = ((TBelgeDetay)this.BelgeDepozitKalem[pInx]).Id;
            this.SilinenBelgeDepozitKalem.Add(tmpDetay);
            this.BelgeDepozitKalem.RemoveAt(pInx);
        }

        /// <summary>
        /// Belgeye kapak kalemi ekler
        /// </summary>
        /// <param name="pStokKod">Stok Kodu</param>
        /// <param name="pIsYukleStok">Stok Yüklensin mi?</param>
        /// <returns></returns>
        public int Ekle_BelgeKapakKalem(string pStokKod, bool pIsYukleStok, bool pIsBirles)
        {
            // Adds a kapak line with Miktar 1. With pIsBirles, an existing line with the same
            // stock and unit has its Miktar set to 1 and its index returned. When EkParam contains
            // _PRM_GURME, the line's StokKod is not filled from Stok.
            int tmpResult = -1;
            bool tmpIsBirlesti = false;
            TBelgeDetay tmpDetay = new TBelgeDetay(baglanti);
            tmpDetay.Belge = this;
            if (pIsYukleStok)
            {
                if (pStokKod != "")
                {
                    tmpDetay.Stok.Kayit_Ac(pStokKod);
                }
            }
            if (((tmpDetay.Stok.StokKod != "") || (pIsYukleStok == false)))
            {
                if (this.baglanti.Parametre.EkParam.IndexOf(this.baglanti.Parametre._PRM_GURME) == -1)
                {
                    tmpDetay.StokKod = tmpDetay.Stok.StokKod;
                }
                tmpDetay.Belge = this;
                
                if (pIsYukleStok)
                {
                    tmpDetay.Miktar = 1;
                    tmpDetay.BazMiktar = 1;
                    tmpDetay.Doviz = baglanti.Doviz;
                    tmpDetay.Birim = tmpDetay.Stok.SatBirim;

                    if (pIsBirles)
                    {
                        for (int i = 0; i < this.BelgeKapakKalem.Count; i++)
                        {
                            if (((TBelgeDetay)this.BelgeKapakKalem[i]).StokKod == pStokKod &&
                                ((TBelgeDetay)this.BelgeKapakKalem[i]).Birim == tmpDetay.Birim)
                            {
                                tmpIsBirlesti = true;
                                ((TBelgeDetay)this.BelgeKapakKalem[i]).Miktar = tmpDetay.Miktar;
                                tmpResult = i;
                                break;
                            }
                        }
                    }

                    if (!tmpIsBirlesti)
                    {
                        TStokFiyat tmpSFiyat = tmpDetay.Al_StokFiyat(tmpDetay.StokKod,
                                                                         tmpDetay.Birim,
                                                                         tmpDetay.Doviz,
                                                                         CariKod,
                                                                         Cari.OKod10S,
                                                                         this.baglanti.Parametre.PlasKod,
                                                                         DateTime.Today,
                                                                         true,
                                                                         this.FisBelgeCins == TFisBelgeCins.bcIade,
                                                                         false, this.TesCariKod,this.OKod2S);

                        // Kapak lines always take the net price, whatever IsKdvDah is.
                        tmpDetay.DovizFiyat = tmpSFiyat.Fiyat;
                        tmpDetay.Kdv = tmpSFiyat.Kdv;
                        tmpDetay.IsKdvDah = tmpSFiyat.isKdvDah;
                        tmpDetay.DovizKur = TGenelFuncs.Al_DovizKur(baglanti, tmpDetay.Doviz);
                        tmpDetay.Fiyat = tmpDetay.DovizFiyat * tmpDetay.DovizKur;                        
                    }                    
                }            
                if (!tmpIsBirlesti)
                {
                    this.BelgeKapakKalem.Add(tmpDetay);
                    tmpResult = this.BelgeKapakKalem.Count - 1;
                }
            }
            return tmpResult;
        }

        /// <summary>
        /// Belgeden kapak kalemi siler
        /// </summary>
        /// <param name="pInx"></param>
        public void Sil_BelgeKapakKalem(int pInx)
        {
            // Removes the kapak line and queues an Id-only stub, so its row is deleted at the next
            // save.
            TBelgeDetay tmpDetay = new TBelgeDetay(this.baglanti);
            tmpDetay.Id = ((TBelgeDetay)this.BelgeKapakKalem[pInx]).Id;
            this.SilinenBelgeKapakKalem.Add(tmpDetay);
            this.BelgeKapakKalem.RemoveAt(pInx);
        }

        /// <summary>
        /// Tüm Belgenin hesaplamasını yapar
        /// </summary>
        public void Hesapla_Belge()
        {
            // Works out every line amount and the header totals. The lines are walked twice. The
            // first pass only finds eskiGecisTutar, the document amount after line discounts. The
            // second pass uses that figure as the base for sharing the footer discounts and the
            // kapak amount across the lines. Kayit_Ekle and Kayit_Duzelt call
            // AtaUst_BelgeKalemleri before this, which links each line back to this document.
            double tmpTutar = 0;
            double tmpBrutTutar = 0;
            double tmpEkMaliyetTutar = 0;            
            double tmpTutar1 = 0;
            double tmpToplamIskonto = 0;
            double tmpKalemIskonto = 0;
            double tmpKapakIskonto = 0;
            double tmpToplamKalemIskonto = 0;
            double tmpGenelNetTutar = 0;
            double tmpGenelKDVTutar = 0;
            double tmpToplamKalemTutar = 0;
            double tmpToplamKalemKdvTutar = 0;

            double tmpGenelKapakK = 0;
            double tmpGenelVerilenD = 0;
            double tmpGenelAlinanD = 0;

            double tmpToplamIskontoKalem = 0;
            double tmpToplamIskontoAlt = 0;
            double tmpToplamIskontoAltKalem = 0;

            double tmpToplamIlave = 0;
            double tmpToplamTevkifat = 0;            
            double tmpTevkifatToplam = 0;

            // The header footer-discount amounts are zeroed before the line passes. They are
            // worked out again after both passes.
            AIsk1Tutar = 0;
            AIsk2Tutar = 0;
            AIsk3Tutar = 0;
            AIsk4Tutar = 0;
            AIsk5Tutar = 0;

            ArrayList tmpOranKdvList = new ArrayList();
            bool tmpSonuc = false;

            // The string codes are rebuilt from the enums, so the codes saved with the header
            // always match FisBelgeTip, FisBelgeTur, FisBelgeCins and FisOdemeTip. Any payment
            // type other than otAcik is written as "K".
            BelgeTip = EnumToBelgeTip(FisBelgeTip);
            BelgeTur = EnumToBelgeTur(FisBelgeTur);
            BelgeCins = EnumToBelgeCins(FisBelgeCins);
            if (FisOdemeTip == TFisOdemeTip.otAcik)
                OdemeTip = "A";
            else
                OdemeTip = "K";
            TKdv tmpOranKdv = null;
            TBelgeDetay tmpBelDetay = null;

            // Kapak lines are priced only when EkParam does not contain _PRM_GURME. Their gross
            // Miktar × Fiyat (3 × 2.50 = 7.50) is summed into tmpGenelKapakK. That sum is later
            // taken off the net and shared out across the stock lines.
            if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_GURME) == -1)
            {
                for (int i = 0; i < BelgeKapakKalem.Count; i++)
                {
                    ((TBelgeDetay)BelgeKapakKalem[i]).BrutTutar = ((TBelgeDetay)BelgeKapakKalem[i]).Miktar * ((TBelgeDetay)BelgeKapakKalem[i]).Fiyat;
                    ((TBelgeDetay)BelgeKapakKalem[i]).GenelToplam = ((TBelgeDetay)BelgeKapakKalem[i]).BrutTutar;

                    tmpGenelKapakK += ((TBelgeDetay)BelgeKapakKalem[i]).BrutTutar;
                }
            }

            for (int i = 0; i < BelgeKalem.Count; i++)
            {
                tmpBelDetay = (TBelgeDetay)BelgeKalem[i];

                // In KDV-inclusive mode the entered DovizFiyat is taken as gross of tax and
                // divided by (100 + Kdv) / 100 to get the net unit price. The line flag is then
                // cleared so the line code treats Fiyat as net from here on.
                if (IsKdvDah)
                {
                    tmpBelDetay.KdvFiyat = tmpBelDetay.DovizFiyat;
                    tmpBelDetay.Fiyat = (tmpBelDetay.DovizFiyat * tmpBelDetay.DovizKur) / ((100 + tmpBelDetay.Kdv) / 100);
                    tmpBelDetay.IsKdvDah = false;
                }
                else
                {
                    // Otherwise the entered price is net, and KdvFiyat is built upward from it
                    // with the same factor.
                    tmpBelDetay.Fiyat = tmpBelDetay.DovizFiyat * tmpBelDetay.DovizKur;
                    tmpBelDetay.KdvFiyat = (tmpBelDetay.DovizFiyat * tmpBelDetay.DovizKur) * ((100 + tmpBelDetay.Kdv) / 100);
                }

                // The line's footer-discount shares are cleared so the first pass measures the
                // amounts before any footer discount.
                tmpBelDetay.AIsk1Tutar = 0;
                tmpBelDetay.AIsk2Tutar = 0;
                tmpBelDetay.AIsk3Tutar = 0;
                tmpBelDetay.AIsk4Tutar = 0;
                tmpBelDetay.AIsk5Tutar = 0;                

                // First pass for KDV-inclusive documents. The line net is gross plus IlaveTutar,
                // less line discounts and any footer share already on the line. NetTutar is set
                // from this figure after the second Hesapla_KalemTutar call, so this is the value
                // the line keeps.
                if (IsKdvDah)
                {
                    tmpBelDetay.Hesapla_KalemTutar(false, false);
                    tmpKalemIskonto = 0;                    
                    tmpToplamKalemIskonto = TGenelFuncs.Yuvarla(tmpBelDetay.Isk1Tutar + tmpBelDetay.Isk2Tutar + tmpBelDetay.Isk3Tutar + tmpBelDetay.Isk4Tutar + tmpBelDetay.Isk5Tutar + tmpBelDetay.Isk6Tutar + tmpBelDetay.Isk7Tutar + tmpBelDetay.Isk8Tutar + tmpBelDetay.Isk9Tutar + tmpBelDetay.Isk10Tutar + tmpBelDetay.Isk11Tutar + tmpBelDetay.Isk12Tutar + tmpBelDetay.BdlIskTutar, baglanti.Parametre.Tutar_Ondalik);
                    tmpToplamIskontoAltKalem = tmpBelDetay.AIsk1Tutar + tmpBelDetay.AIsk2Tutar + tmpBelDetay.AIsk3Tutar + tmpBelDetay.AIsk4Tutar + tmpBelDetay.AIsk5Tutar;
                    tmpBrutTutar = tmpBelDetay.Miktar * tmpBelDetay.Fiyat;

                    tmpGenelNetTutar = (tmpBrutTutar + tmpBelDetay.IlaveTutar) - (tmpToplamKalemIskonto + tmpToplamIskontoAltKalem);

                    tmpBelDetay.Hesapla_KalemTutar(true, false);

                    tmpKalemIskonto = 0;

                    tmpBelDetay.NetTutar = tmpGenelNetTutar;
                }
                else
                {
                    tmpBelDetay.Hesapla_KalemTutar(false, false);
                    tmpKalemIskonto = 0;
                }
                tmpKalemIskonto = 0;

                // Lines still marked KDV-inclusive keep the unrounded amount. Others are rounded
                // to Tutar_Ondalik decimals, so 3 × 1.3333 = 3.9999 becomes 4.00 at two decimals.
                if (tmpBelDetay.IsKdvDah)
                    tmpTutar = tmpBelDetay.Miktar * (tmpBelDetay.Fiyat + tmpBelDetay.IlaveTutar);
                else
                    tmpTutar = TGenelFuncs.Yuvarla(tmpBelDetay.Miktar * (tmpBelDetay.Fiyat + tmpBelDetay.IlaveTutar), baglanti.Parametre.Tutar_Ondalik);

                tmpToplamIlave += tmpBelDetay.IlaveTutar;

                tmpToplamIskonto = TGenelFuncs.Yuvarla(tmpBelDetay.Isk1Tutar + tmpBelDetay.Isk2Tutar + tmpBelDetay.Isk3Tutar + tmpBelDetay.Isk4Tutar + tmpBelDetay.Isk5Tutar + tmpBelDetay.Isk6Tutar + tmpBelDetay.Isk7Tutar + tmpBelDetay.Isk8Tutar + tmpBelDetay.Isk9Tutar + tmpBelDetay.Isk10Tutar + tmpBelDetay.Isk11Tutar + tmpBelDetay.Isk12Tutar + tmpBelDetay.BdlIskTutar, baglanti.Parametre.Tutar_Ondalik);
                tmpBelDetay.AltIskTutar = tmpBelDetay.AIsk1Tutar + tmpBelDetay.AIsk2Tutar + tmpBelDetay.AIsk3Tutar + tmpBelDetay.AIsk4Tutar + tmpBelDetay.AIsk5Tutar;

                if (IsKdvDah)
                {
                    // KDV-inclusive lines get their gross rebuilt as net plus line discounts, so
                    // BrutTutar agrees with the net taken from the inclusive price.
                    tmpBelDetay.BrutTutar = tmpGenelNetTutar + tmpToplamIskonto;
                    tmpEkMaliyetTutar = tmpGenelNetTutar;
                }
                else
                    tmpEkMaliyetTutar = tmpTutar - tmpToplamIskonto;

                // A base below zero is clamped so that discounts larger than the line never
                // produce negative tax.
                if (tmpEkMaliyetTutar < 0)
                    tmpEkMaliyetTutar = 0;

                // Tax on the line base, for example 200 × 18 / 100 = 36. In this pass it only
                // feeds the per-rate buckets.
                tmpTutar1 = tmpEkMaliyetTutar * tmpBelDetay.Kdv / 100;
                if (IsKdvDah)
                {
                    tmpBelDetay.KdvTutar = tmpTutar1;
                    tmpToplamKalemKdvTutar += tmpEkMaliyetTutar + tmpToplamIskonto;
                }
                else                
                    tmpToplamKalemKdvTutar += tmpTutar;

                tmpToplamIskontoKalem += tmpToplamIskonto;

                tmpToplamTevkifat += tmpTevkifatToplam;

                // Lines with the same Kdv rate share one TKdv bucket, so rounding happens once per
                // rate. Three 18% lines with 1.004 tax each give 3.012, which rounds to 3.01.
                // Rounding each line first would give 3.00.
                tmpSonuc = false;
                for (int j = 0; j < tmpOranKdvList.Count; j++)
                {
                    tmpSonuc = false;
                    if (((TKdv)tmpOranKdvList[j]).Kdv == tmpBelDetay.Kdv)
                    {
                        tmpSonuc = true;
                        tmpOranKdv = (TKdv)tmpOranKdvList[j];
                        tmpOranKdv.Tutar = tmpOranKdv.Tutar + tmpTutar1;
                        break;
                    }
                }

                if (tmpSonuc == false)
                {
                    tmpOranKdv = new TKdv();
                    tmpOranKdv.Kdv = tmpBelDetay.Kdv;
                    tmpOranKdv.Tutar = tmpTutar1;
                    tmpOranKdvList.Add(tmpOranKdv);
                }

                KalemIskTutar = tmpToplamIskonto;
            }

            // First-pass tax is the sum of the rounded buckets. In KDV-inclusive mode it is added
            // to eskiGecisTutar below, so the sharing base there includes tax.
            tmpGenelKDVTutar = 0;
            for (int j = 0; j < tmpOranKdvList.Count; j++)
            {
                tmpGenelKDVTutar = tmpGenelKDVTutar + TGenelFuncs.Yuvarla(((TKdv)tmpOranKdvList[j]).Tutar, baglanti.Parametre.Tutar_Ondalik);
            }
            // eskiGecisTutar is the first-pass gross less line discounts, clamped at 0. For
            // example, 1,000 gross less 50 of line discounts gives 950. It is the denominator for
            // sharing the kapak amount and the base passed to Hesapla_KalemAltIsk. The second pass
            // never changes it.
            double tmpGecisTutar = TGenelFuncs.Yuvarla(tmpToplamKalemKdvTutar - tmpToplamIskontoKalem, baglanti.Parametre.Tutar_Ondalik);
            if (tmpGecisTutar < 0)
                tmpGecisTutar = 0;

            if (IsKdvDah)
            {
                tmpGecisTutar = tmpGecisTutar + tmpGenelKDVTutar;
            }    
            double eskiGecisTutar = tmpGecisTutar;

            // Every running total is reset so the second pass adds up from zero. Only
            // eskiGecisTutar, tmpGenelKapakK and tmpToplamIlave carry over, and tmpToplamIlave is
            // collected in the first pass only.
            tmpOranKdvList.Clear();
            tmpOranKdvList = null;
            tmpOranKdvList = new ArrayList();
            tmpToplamKalemKdvTutar = 0;
            tmpToplamIskontoKalem = 0;
            tmpGenelKDVTutar = 0;
            tmpGecisTutar = 0;
            tmpToplamKalemTutar = 0;
            tmpToplamIskontoAlt = 0;
            tmpToplamTevkifat = 0;

            // Second pass: each line gets its share of the footer discounts through
            // Hesapla_KalemAltIsk against eskiGecisTutar, and its amounts are worked out again.
            for (int i = 0; i < BelgeKalem.Count; i++)
            {
                tmpBelDetay = (TBelgeDetay)BelgeKalem[i];
                
                if (IsKdvDah)
                {
                    tmpBelDetay.Hesapla_KalemTutar(false, true);
                    tmpBelDetay.Hesapla_KalemAltIsk(eskiGecisTutar, tmpKapakIskonto, false);
                    tmpKalemIskonto = 0;
                    tmpToplamKalemIskonto = tmpBelDetay.Isk1Tutar + tmpBelDetay.Isk2Tutar + tmpBelDetay.Isk3Tutar + tmpBelDetay.Isk4Tutar + tmpBelDetay.Isk5Tutar + tmpBelDetay.Isk6Tutar + tmpBelDetay.Isk7Tutar + tmpBelDetay.Isk8Tutar + tmpBelDetay.Isk9Tutar + tmpBelDetay.Isk10Tutar + tmpBelDetay.Isk11Tutar + tmpBelDetay.Isk12Tutar + tmpBelDetay.BdlIskTutar;
                    tmpToplamIskontoAltKalem = tmpBelDetay.AIsk1Tutar + tmpBelDetay.AIsk2Tutar + tmpBelDetay.AIsk3Tutar + tmpBelDetay.AIsk4Tutar + tmpBelDetay.AIsk5Tutar;
                    tmpBrutTutar = tmpBelDetay.Miktar * tmpBelDetay.Fiyat;

                    tmpGenelNetTutar = (tmpBrutTutar + tmpBelDetay.IlaveTutar) - (tmpToplamKalemIskonto + tmpToplamIskontoAltKalem);
                    
                    tmpBelDetay.Hesapla_KalemTutar(true, false);

                    tmpBelDetay.Hesapla_KalemAltIsk(eskiGecisTutar, tmpKapakIskonto, true);

                    tmpBelDetay.Hesapla_KalemTutar(true, false);

                    tmpKalemIskonto = 0;

                    tmpBelDetay.NetTutar = tmpGenelNetTutar;
                }
                else
                {
                    tmpBelDetay.Hesapla_KalemAltIsk(eskiGecisTutar, tmpKapakIskonto, false);
                    tmpBelDetay.Hesapla_KalemTutar(false, false);
                    tmpKalemIskonto = 0;
                }


                tmpTutar = TGenelFuncs.Yuvarla(tmpBelDetay.Miktar * (tmpBelDetay.Fiyat + tmpBelDetay.IlaveTutar), baglanti.Parametre.Tutar_Ondalik);                                
                tmpGecisTutar = tmpTutar - tmpKalemIskonto;
         
                //--------------------------ALT İSKONTO İÇ HESAPLAMA ----------------------------------//
                tmpKapakIskonto = 0;
                // A line's kapak share is in proportion to its amount. A line of 200, with
                // eskiGecisTutar 1,000 and a kapak total of 50, gets 200 × 50 / 1,000 = 10. The
                // guard stops a zero base from dividing and skips documents with no kapak lines.
                if (eskiGecisTutar > 0 && tmpGenelKapakK > 0)
                {
                    tmpKapakIskonto = TGenelFuncs.Yuvarla(tmpGecisTutar * tmpGenelKapakK / eskiGecisTutar, baglanti.Parametre.Tutar_Ondalik);
                }

                // The line calls are repeated now that this line's kapak share is known. The calls
                // above ran with the share left from the previous line, or 0 for the first line.
                if (IsKdvDah)
                {
                    tmpBelDetay.Hesapla_KalemTutar(false, true);
                    tmpBelDetay.Hesapla_KalemAltIsk(eskiGecisTutar, tmpKapakIskonto, false);
                    tmpKalemIskonto = 0;
                    tmpToplamKalemIskonto = tmpBelDetay.Isk1Tutar + tmpBelDetay.Isk2Tutar + tmpBelDetay.Isk3Tutar + tmpBelDetay.Isk4Tutar + tmpBelDetay.Isk5Tutar + tmpBelDetay.Isk6Tutar + tmpBelDetay.Isk7Tutar + tmpBelDetay.Isk8Tutar + tmpBelDetay.Isk9Tutar + tmpBelDetay.Isk10Tutar + tmpBelDetay.Isk11Tutar + tmpBelDetay.Isk12Tutar + tmpBelDetay.BdlIskTutar;
                    tmpToplamIskontoAltKalem = tmpBelDetay.AIsk1Tutar + tmpBelDetay.AIsk2Tutar + tmpBelDetay.AIsk3Tutar + tmpBelDetay.AIsk4Tutar + tmpBelDetay.AIsk5Tutar;
                    tmpBrutTutar = tmpBelDetay.Miktar * tmpBelDetay.Fiyat;

                    tmpGenelNetTutar = (tmpBrutTutar + tmpBelDetay.IlaveTutar) - (tmpToplamKalemIskonto + tmpToplamIskontoAltKalem);

                    tmpBelDetay.Hesapla_KalemTutar(true, false);

                    tmpBelDetay.Hesapla_KalemAltIsk(eskiGecisTutar, tmpKapakIskonto, true);
                    
                    tmpBelDetay.Hesapla_KalemTutar(true, false);

                    tmpKalemIskonto = 0;

                    tmpBelDetay.NetTutar = tmpGenelNetTutar;
                }
                else
                {
                    tmpBelDetay.Hesapla_KalemAltIsk(eskiGecisTutar, tmpKapakIskonto, false);
                    tmpBelDetay.Hesapla_KalemTutar(false, false);
                    tmpKalemIskonto = 0;
                }

                if (IsKdvDah)
                {
                    tmpBelDetay.Hesapla_KalemTutar(true, true);                    
                }

                if (IsKdvDah)
                {
                    tmpKalemIskonto = tmpBelDetay.Isk1Tutar + tmpBelDetay.Isk2Tutar + tmpBelDetay.Isk3Tutar + tmpBelDetay.Isk4Tutar + tmpBelDetay.Isk5Tutar + tmpBelDetay.Isk6Tutar + tmpBelDetay.Isk7Tutar + tmpBelDetay.Isk8Tutar + tmpBelDetay.Isk9Tutar + tmpBelDetay.Isk10Tutar + tmpBelDetay.Isk11Tutar + tmpBelDetay.Isk12Tutar + tmpBelDetay.BdlIskTutar;
                }
                else
                {
                    tmpKalemIskonto = TGenelFuncs.Yuvarla(tmpBelDetay.Isk1Tutar + tmpBelDetay.Isk2Tutar + tmpBelDetay.Isk3Tutar + tmpBelDetay.Isk4Tutar + tmpBelDetay.Isk5Tutar + tmpBelDetay.Isk6Tutar + tmpBelDetay.Isk7Tutar + tmpBelDetay.Isk8Tutar + tmpBelDetay.Isk9Tutar + tmpBelDetay.Isk10Tutar + tmpBelDetay.Isk11Tutar + tmpBelDetay.Isk12Tutar + tmpBelDetay.BdlIskTutar, baglanti.Parametre.Tutar_Ondalik);
                }

                tmpKapakIskonto = 0;
                // The share is worked out again from the line amount after its own discounts,
                // using the same ratio as above.
                if (eskiGecisTutar > 0 && tmpGenelKapakK > 0)
                {
                    tmpKapakIskonto = TGenelFuncs.Yuvarla((tmpTutar - tmpKalemIskonto) * tmpGenelKapakK / eskiGecisTutar, baglanti.Parametre.Tutar_Ondalik);
                }

                tmpToplamIskontoAltKalem = tmpBelDetay.AIsk1Tutar + tmpBelDetay.AIsk2Tutar + tmpBelDetay.AIsk3Tutar + tmpBelDetay.AIsk4Tutar + tmpBelDetay.AIsk5Tutar;

                // In KDV-inclusive mode the tax base is the net worked out from the inclusive
                // price. Otherwise it is the amount less line, footer and kapak discounts, for
                // example 200 − 10 − 9 − 10 = 171.
                if (IsKdvDah)
                {
                    tmpBelDetay.BrutTutar = tmpGenelNetTutar + tmpKalemIskonto + tmpToplamIskontoAltKalem;
                    tmpBelDetay.NetTutar = tmpGenelNetTutar;
                    tmpGecisTutar = tmpGenelNetTutar;
                    
                }
                else
                    tmpGecisTutar = tmpTutar - (tmpKalemIskonto + tmpToplamIskontoAltKalem + tmpKapakIskonto);

                tmpBelDetay.AltIskTutar = tmpBelDetay.AIsk1Tutar + tmpBelDetay.AIsk2Tutar + tmpBelDetay.AIsk3Tutar + tmpBelDetay.AIsk4Tutar + tmpBelDetay.AIsk5Tutar;

                tmpTutar1 = 0;
                if (tmpGecisTutar < 0)
                    tmpGecisTutar = 0;

                // Tax is taken only on a positive base, for example 171 × 18 / 100 = 30.78.
                if (tmpGecisTutar > 0)
                    tmpTutar1 = tmpGecisTutar * tmpBelDetay.Kdv / 100;

                tmpTevkifatToplam = 0;

                tmpSonuc = false;
                for (int j = 0; j < tmpOranKdvList.Count; j++)
                {
                    tmpSonuc = false;
                    if (((TKdv)tmpOranKdvList[j]).Kdv == tmpBelDetay.Kdv)
                    {
                        tmpSonuc = true;
                        tmpOranKdv = (TKdv)tmpOranKdvList[j];
                        tmpOranKdv.Tutar = tmpOranKdv.Tutar + tmpTutar1;
                        break;
                    }
                }

                if (tmpSonuc == false)
                {
                    tmpOranKdv = new TKdv();
                    tmpOranKdv.Kdv = tmpBelDetay.Kdv;
                    tmpOranKdv.Tutar = tmpTutar1;
                    tmpOranKdvList.Add(tmpOranKdv);
                }

                // The gross total is the net plus discounts in KDV-inclusive mode, and the rounded
                // line amount otherwise.
                if (IsKdvDah)
                {
                    tmpBelDetay.KdvTutar = tmpTutar1;
                    tmpToplamKalemKdvTutar += tmpGecisTutar + tmpKalemIskonto + tmpToplamIskontoAltKalem;
                }
                else
                {
                    tmpToplamKalemKdvTutar += tmpTutar;
                }
                tmpBelDetay.KdvTutar = tmpTutar1;

                if (IsKdvDah)
                {
                    tmpBelDetay.GenelToplam = tmpBelDetay.NetTutar + tmpBelDetay.KdvTutar;
                }

                tmpToplamIskontoKalem += tmpKalemIskonto;
                tmpGenelKDVTutar += tmpTutar1;
                tmpToplamIskontoAlt += tmpToplamIskontoAltKalem;
                tmpToplamTevkifat += tmpTevkifatToplam;
            }

            // Only in KDV-inclusive mode is the total tax rebuilt from the per-rate buckets, each
            // rounded. Otherwise it stays the sum of the unrounded line taxes added up in the
            // loop.
            if (IsKdvDah)
            {
                tmpGenelKDVTutar = 0;
                for (int j = 0; j < tmpOranKdvList.Count; j++)
                {
                    tmpGenelKDVTutar = tmpGenelKDVTutar + TGenelFuncs.Yuvarla(((TKdv)tmpOranKdvList[j]).Tutar, baglanti.Parametre.Tutar_Ondalik);
                }
            }

            tmpOranKdvList.Clear();
            tmpOranKdvList = null;

            // Deposit lines carry money only through ParasalMiktar × Fiyat. Gc −1 adds to the
            // deposit given (VerAmbTutar) and Gc 1 to the deposit taken (AlAmbTutar). A line with
            // Gc 0 counts in neither, and EmanetMiktar carries no money here.
            for (int i = 0; i < BelgeDepozitKalem.Count; i++)
            {
                ((TBelgeDetay)BelgeDepozitKalem[i]).BrutTutar = ((TBelgeDetay)BelgeDepozitKalem[i]).ParasalMiktar * ((TBelgeDetay)BelgeDepozitKalem[i]).Fiyat;
                ((TBelgeDetay)BelgeDepozitKalem[i]).GenelToplam = ((TBelgeDetay)BelgeDepozitKalem[i]).BrutTutar;
                if (((TBelgeDetay)BelgeDepozitKalem[i]).Gc == -1)
                {
                    tmpGenelVerilenD += ((TBelgeDetay)BelgeDepozitKalem[i]).ParasalMiktar * ((TBelgeDetay)BelgeDepozitKalem[i]).Fiyat;
                }
                else if (((TBelgeDetay)BelgeDepozitKalem[i]).Gc == 1)
                {
                    tmpGenelAlinanD += ((TBelgeDetay)BelgeDepozitKalem[i]).ParasalMiktar * ((TBelgeDetay)BelgeDepozitKalem[i]).Fiyat;
                }
            }

            // Withholding is taken off the tax and the result is clamped at 0.
            tmpGenelKDVTutar = tmpGenelKDVTutar - tmpToplamTevkifat;
            if (tmpGenelKDVTutar < 0)
                tmpGenelKDVTutar = 0;

            // These rounded totals only give the footer discount a rounded base below. Further
            // down they are replaced by the unrounded second-pass sums.
            BrutTutar = TGenelFuncs.Yuvarla(tmpToplamKalemKdvTutar, baglanti.Parametre.Tutar_Ondalik);                      // Belge Br top
            KalemIskTutar = TGenelFuncs.Yuvarla(tmpToplamIskontoKalem, baglanti.Parametre.Tutar_Ondalik);                   // Belge Kalem iskontolari top

            AIsk1Tutar = 0;
            AIsk2Tutar = 0;
            AIsk3Tutar = 0;
            AIsk4Tutar = 0;
            AIsk5Tutar = 0;
            AltIskTutar = 0;

            ////////////ALT ISKONTO//////////////

            double tmpTutarDeg = 0;
            // Footer discounts cascade, each one applied to what the earlier ones left. On a base
            // of 1,000, AIsk1 10 gives 100 and leaves 900; AIsk2 5 then gives 45 and leaves 855. A
            // zero rate or a zero remainder gives 0. KDV-inclusive documents use eskiGecisTutar as
            // the base.
            if (IsKdvDah)
            {
                tmpTutarDeg = eskiGecisTutar;
            }
            else
            {
                tmpTutarDeg = BrutTutar - KalemIskTutar;
            }

            if (tmpTutarDeg == 0)
                AIsk1Tutar = 0;
            else if (AIsk1 == 0)
                AIsk1Tutar = 0;
            else
                AIsk1Tutar = TGenelFuncs.Yuvarla((tmpTutarDeg / 100) * (AIsk1), baglanti.Parametre.Tutar_Ondalik);
            tmpTutarDeg = tmpTutarDeg - AIsk1Tutar;

            if (tmpTutarDeg == 0)
                AIsk2Tutar = 0;
            else if (AIsk2 == 0)
                AIsk2Tutar = 0;
            else
                AIsk2Tutar = TGenelFuncs.Yuvarla((tmpTutarDeg / 100) * (AIsk2), baglanti.Parametre.Tutar_Ondalik);
            tmpTutarDeg = tmpTutarDeg - AIsk2Tutar;

            if (tmpTutarDeg == 0)
                AIsk3Tutar = 0;
            else if (AIsk3 == 0)
                AIsk3Tutar = 0;
            else
                AIsk3Tutar = TGenelFuncs.Yuvarla((tmpTutarDeg / 100) * (AIsk3), baglanti.Parametre.Tutar_Ondalik);
            tmpTutarDeg = tmpTutarDeg - AIsk3Tutar;

            if (tmpTutarDeg == 0)
                AIsk4Tutar = 0;
            else if (AIsk4 == 0)
                AIsk4Tutar = 0;
            else
                AIsk4Tutar = TGenelFuncs.Yuvarla((tmpTutarDeg / 100) * (AIsk4), baglanti.Parametre.Tutar_Ondalik);
            tmpTutarDeg = tmpTutarDeg - AIsk4Tutar;

            if (tmpTutarDeg == 0)
                AIsk5Tutar = 0;
            else if (AIsk5 == 0)
                AIsk5Tutar = 0;
            else
                AIsk5Tutar = TGenelFuncs.Yuvarla((tmpTutarDeg / 100) * (AIsk5), baglanti.Parametre.Tutar_Ondalik);

            // This cascaded total is used only to derive NetTutar below. The stored AltIskTutar is
            // later replaced by the sum of the per-line shares.
            AltIskTutar = AIsk1Tutar + AIsk2Tutar + AIsk3Tutar + AIsk4Tutar + AIsk5Tutar;

            // Net = gross − line discounts − footer discounts − kapak, clamped at 0. For example,
            // 1,000 − 50 − 95 − 10 = 845. In KDV-inclusive mode each part is rounded first.
            if (IsKdvDah)
            {
                double tx1 = TGenelFuncs.Yuvarla(tmpToplamKalemKdvTutar, baglanti.Parametre.Tutar_Ondalik);
                double tx2 = TGenelFuncs.Yuvarla(tmpToplamIskontoKalem, baglanti.Parametre.Tutar_Ondalik);
                double tx3 = TGenelFuncs.Yuvarla(AltIskTutar, baglanti.Parametre.Tutar_Ondalik);

                tmpGecisTutar = tx1 - tx2 - (tx3 + tmpGenelKapakK);
            }
            else
            {
                tmpGecisTutar = TGenelFuncs.Yuvarla((tmpToplamKalemKdvTutar - tmpToplamIskontoKalem - (AltIskTutar + tmpGenelKapakK)), baglanti.Parametre.Tutar_Ondalik);
            }
            if (tmpGecisTutar < 0) 
                tmpGecisTutar = 0;

            // The total before deposits is net plus tax.
            tmpToplamKalemTutar = tmpGecisTutar + tmpGenelKDVTutar;

            if (tmpToplamKalemTutar < 0)
                tmpToplamKalemTutar = 0;

            KapakIskTutar = tmpGenelKapakK;
            VerAmbTutar = tmpGenelVerilenD;
            AlAmbTutar = tmpGenelAlinanD;
            IlaveTutar = tmpToplamIlave;

            // The stored header fields come from the second-pass sums; BrutTutar and KalemIskTutar
            // are stored unrounded.
            AltIskTutar = tmpToplamIskontoAlt;
            BrutTutar = tmpToplamKalemKdvTutar;
            KalemIskTutar = tmpToplamIskontoKalem;            
            KdvTutar = tmpGenelKDVTutar;            
            NetTutar = tmpGecisTutar;

            TevkifatTutar = tmpToplamTevkifat;
            
            GenelToplam = TGenelFuncs.Yuvarla(tmpToplamKalemTutar, baglanti.Parametre.Tutar_Ondalik);
            // The deposit adjustment follows the direction of the document. A sale adds the
            // deposit given and subtracts the deposit taken: 500 + 20 − 5 = 515. Any other kind
            // reverses the signs: 500 + 5 − 20 = 485.
            if (FisBelgeTur == TFisBelgeTur.btSatis)
                GenelToplam = TGenelFuncs.Yuvarla(tmpToplamKalemTutar + VerAmbTutar - AlAmbTutar, baglanti.Parametre.Tutar_Ondalik);
            else
                GenelToplam = TGenelFuncs.Yuvarla(tmpToplamKalemTutar + AlAmbTutar - VerAmbTutar, baglanti.Parametre.Tutar_Ondalik);
        }

        public int Hesapla_VadeGun()
        {
            // Works out the term as an average weighted by amount over the stock lines. Lines with
            // no term use Cari.VadeGun. 100 at 30 days and 100 at 60 days give (3,000 + 6,000) /
            // 200 = 45. A zero net total returns 0.
            int tmpResult = 0;
            double tmpTutar = 0;
            double tmpToplamTutar = 0;
            int tmpVadeGun = 0;

            TBelgeDetay tmpBelgeDetay = null;

            for (int i = 0; i < this.BelgeKalem.Count; i++)
            {
                tmpBelgeDetay = (TBelgeDetay)this.BelgeKalem[i];
                tmpVadeGun = tmpBelgeDetay.VadeGun;

                if (tmpVadeGun == 0)
                {
                    tmpVadeGun = Cari.VadeGun;
                }
                tmpTutar = tmpTutar + tmpBelgeDetay.NetTutar;
                tmpToplamTutar = tmpToplamTutar + (tmpBelgeDetay.NetTutar * tmpVadeGun);
            }

            if (tmpTutar != 0)
                tmpResult = (int)TGenelFuncs.Yuvarla(tmpToplamTutar / tmpTutar, 0);

            return tmpResult;
        }

        public TKalemIskonto Al_AltIskonto(string pKosulTipKod,
                                           string pCariAlan_S1, DateTime pCariAlan_T1, double pCariAlan_F1,
                                           string pStokAlan_S1, DateTime pStokAlan_T1, double pStokAlan_F1,
                                           string pBelgeAlan_S1, DateTime pBelgeAlan_T1, double pBelgeAlan_F1,
                                           DateTime pTarih, double pMiktar, string pKosulKod, string pCariAlanTip,
                                           string pStokAlanTip, string pBelgeAlanTip, bool pIsCari, bool pIsStok, bool pIsBelge)
        {
            // Finds a footer-discount rate in TblKosulDetay for a condition type and code. Id −999
            // means no match. When pKosulTipKod is in KosulTipList, pKosulKod must be listed under
            // it or no query runs; a type missing from the list is queried directly. Rows need
            // Adet ≤ pMiktar. The customer and document filters match S_Deger against the string
            // value only. Only the first row is used.
            TKalemIskonto tmpResult = new TKalemIskonto();
            tmpResult.Id = -999;
            tmpResult.Oran = 0;
            tmpResult.Tutar = 0;
      
            tmpResult.KatOran_1 = 0;
            tmpResult.KatOran_2 = 0;
            tmpResult.KatOran_3 = 0;
            tmpResult.KatOran_4 = 0;
            tmpResult.KatOran_5 = 0;

            tmpResult.PIskTip1 = "";
            tmpResult.PIskTip2 = "";
            tmpResult.PIskTip3 = "";
            tmpResult.PIskTip4 = "";
            tmpResult.PIskTip5 = "";
            tmpResult.PIskTip6 = "";
            tmpResult.PIskTip7 = "";
            tmpResult.PIskTip8 = "";
            tmpResult.PIskTip9 = "";
            tmpResult.PIskTip10 = "";
            tmpResult.PIskTip11 = "";
            tmpResult.PIskTip12 = "";
            try
            {
                bool tmpFind = true;
                TKosulTip tmpKosulTip = null;
                for (int i = 0; i < this.baglanti.KosulTipList.Count; i++)
                {
                    tmpKosulTip = (TKosulTip)this.baglanti.KosulTipList[i];
                    if (tmpKosulTip.Kod == pKosulTipKod)
                    {
                        tmpFind = false;
                        for (int i2 = 0; i2 < tmpKosulTip.kosulList.Count; i2++)
                        {
                            if (tmpKosulTip.kosulList[i2].ToString() == pKosulKod)
                            {
                                tmpFind = true;
                                break;
                            }
                        }
                        break;
                    }
                }
                if (tmpFind)
                {
                    TSorgu tmpSorgu = new TSorgu(this.baglanti);
                    string tmpSQL = "";
                    string tmpSelect = "SELECT K.IskId,K.IskOran,K.KatOran_1,K.KatOran_2,K.KatOran_3,K.KatOran_4," + 
                                      "  K.PIskTip1, K.PIskTip2,K.PIskTip3,K.PIskTip4,K.PIskTip5,K.PIskTip6,K.PIskTip7, K.PIskTip8, K.PIskTip9,K.PIskTip10,K.PIskTip11,K.PIskTip12" +
                                       "  FROM TblKosulDetay K" +
                                       "  WHERE K.SirketKod = '" + Sql_Metin(this.baglanti.SirketKod) + "'" +
                                       "   AND K.SubeKod = " + this.baglanti.SubeKod.ToString() +
                                       "   AND K.KosulTipKod = '" + Sql_Metin(pKosulTipKod) + "'" +
                                       "   AND K.KosulKod = '" + Sql_Metin(pKosulKod) + "'" +
                                       "   AND K.Adet <= " + TGenelFuncs.DoubleToStr(pMiktar);
            
                    if (pIsCari)
                    { 
                        tmpSQL = tmpSQL +
                                "   AND (" +
                                "           (K.IskId IN ( SELECT D.IskId FROM TblKosulDetayEk D" +
                                "                        WHERE D.Tip = 'C'" +
                                "                          AND D.IskId = K.IskId " +
                                "                           AND D.S_Deger = '" + Sql_Metin(pCariAlan_S1) + "')" +
                                "         )" +
                                "          ) ";                      
                    }                        

                    if (pIsBelge)
                    {
                        tmpSQL = tmpSQL +
                                "   AND (" +
                                "           (K.IskId IN ( SELECT D.IskId FROM TblKosulDetayEk D" +
                                "                        WHERE D.Tip = 'B'" +
                                "                          AND D.IskId = K.IskId " +
                                "                           AND D.S_Deger = '" + Sql_Metin(pBelgeAlan_S1) + "')" +
                                "         )" +
                                "         ) ";                        
                    }
                    
                    tmpSorgu.Sorgu_Ac(tmpSelect + tmpSQL);
                    if (tmpSorgu.Kayit_Sonraki())
                    {
                        tmpResult.Id = Convert.ToInt32(tmpSorgu.Kayit_Deger("IskId"));
                        tmpResult.Oran = Convert.ToDouble(tmpSorgu.Kayit_Deger("IskOran"));
                        tmpResult.KatOran_1 = Convert.ToDouble(tmpSorgu.Kayit_Deger("KatOran_1"));
                        tmpResult.KatOran_2 = Convert.ToDouble(tmpSorgu.Kayit_Deger("KatOran_2"));
                        tmpResult.KatOran_3 = Convert.ToDouble(tmpSorgu.Kayit_Deger("KatOran_3"));
                        tmpResult.KatOran_4 = Convert.ToDouble(tmpSorgu.Kayit_Deger("KatOran_4"));                        
                        tmpResult.KatOran_5 = 0;

                        tmpResult.PIskTip1 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip1"));
                        tmpResult.PIskTip2 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip2"));
                        tmpResult.PIskTip3 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip3"));
                        tmpResult.PIskTip4 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip4"));
                        tmpResult.PIskTip5 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip5"));
                        tmpResult.PIskTip6 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip6"));
                        tmpResult.PIskTip7 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip7"));
                        tmpResult.PIskTip8 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip8"));
                        tmpResult.PIskTip9 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip9"));
                        tmpResult.PIskTip10 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip10"));
                        tmpResult.PIskTip11 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip11"));
                        tmpResult.PIskTip12 = Convert.ToString(tmpSorgu.Kayit_Deger("PIskTip12"));
                    }

                    tmpSorgu.Kapat();
                    tmpSorgu.Dispose();
                    tmpSorgu = null;
                }                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return tmpResult;
        }

        public void Hesapla_KosulAltIskonto()
        {
            // Fills AIsk1–AIsk5 from the general condition types (IsGenel) in KosulTipList order.
            // The n-th general type fills slot n, and types after the fifth fill nothing. Within a
            // type, the first condition that returns a match wins. Rates are reset to 0 first, so
            // a slot with no match stays 0.
            this.AIsk1 = 0;
            this.AIsk2 = 0;
            this.AIsk3 = 0;
            this.AIsk4 = 0;
            this.AIsk5 = 0;

            TKalemIskonto tmpKalemIskonto = new TKalemIskonto();
            tmpKalemIskonto.Id = -1;
            tmpKalemIskonto.KatOran_1 = 0;
            tmpKalemIskonto.KatOran_2 = 0;
            tmpKalemIskonto.KatOran_3 = 0;
            tmpKalemIskonto.KatOran_4 = 0;
            tmpKalemIskonto.KatOran_5 = 0;
            tmpKalemIskonto.Oran = 0;
            tmpKalemIskonto.OT = "";
            tmpKalemIskonto.PIskTip1 = "";
            tmpKalemIskonto.PIskTip2 = "";
            tmpKalemIskonto.PIskTip3 = "";
            tmpKalemIskonto.PIskTip4 = "";
            tmpKalemIskonto.PIskTip5 = "";
            tmpKalemIskonto.PIskTip6 = "";
            tmpKalemIskonto.PIskTip7 = "";
            tmpKalemIskonto.PIskTip8 = "";
            tmpKalemIskonto.PIskTip9 = "";
            tmpKalemIskonto.PIskTip10 = "";
            tmpKalemIskonto.PIskTip11 = "";
            tmpKalemIskonto.PIskTip12 = "";
            tmpKalemIskonto.Tutar = 0;

            int tmpIskSiraSayac = 0;
            try
            {
                TKosul tmpKosul = null;

                string tmpCariAlanSValue = "";
                DateTime tmpCariAlanTValue = DateTime.Now;
                double tmpCariAlanFValue = 0;

                string tmpBelgeAlanSValue = "";
                DateTime tmpBelgeAlanTValue = DateTime.Now;
                double tmpBelgeAlanFValue = 0;
                
                TBelgeClassUtil tmpBelgeClassUtil = new TBelgeClassUtil(baglanti);
                TBelgeClassValue tmpOValue = null;
                string tmpKosulTipKod = "";
                bool tmpBulunduIsk = false;
                for (int i = 0; i < baglanti.KosulTipList.Count; i++)
                {                    
                    if (((TKosulTip)baglanti.KosulTipList[i]).IsGenel == true)
                    {                        
                        for (int i2 = 0; i2 < this.baglanti.KosulList.Count; i2++)
                        {
                            tmpKosul = (TKosul)baglanti.KosulList[i2];

                            // The slot counter moves on when the type code changes, which happens
                            // at the first condition of each general type.
                            if (tmpKosulTipKod != ((TKosulTip)this.baglanti.KosulTipList[i]).Kod)
                            {
                                tmpKosulTipKod = ((TKosulTip)this.baglanti.KosulTipList[i]).Kod;
                                tmpIskSiraSayac = tmpIskSiraSayac + 1;
                                tmpBulunduIsk = false;
                            }
                            if (tmpKosul.IsCariAlan)
                            {
                                tmpOValue = tmpBelgeClassUtil.Al_CariClassValue(tmpKosul.CariAlan, this.Cari);
                                if (tmpOValue.DegerTip == "S")
                                {
                                    tmpCariAlanSValue = tmpOValue.Deger.ToString();
                                }
                                else if (tmpOValue.DegerTip == "T")
                                {
                                    tmpCariAlanTValue = Convert.ToDateTime(tmpOValue.Deger);
                                }
                                else if (tmpOValue.DegerTip == "F")
                                {
                                    tmpCariAlanFValue = Convert.ToDouble(tmpOValue.Deger);
                                }
                                else if (tmpOValue.DegerTip == "I")
                                {
                                    tmpCariAlanFValue = Convert.ToInt32(tmpOValue.Deger);
                                }
                                else if (tmpOValue.DegerTip == "B")
                                {
                                    tmpCariAlanFValue = Convert.ToInt32(tmpOValue.Deger);
                                }
                            }
                            if (tmpKosul.IsBelgeAlan)
                            {
                                tmpOValue = tmpBelgeClassUtil.Al_BelgeClassValue(tmpKosul.BelgeAlan, this);
                                if (tmpOValue.DegerTip == "S")
                                {
                                    tmpBelgeAlanSValue = tmpOValue.Deger.ToString();
                                }
                                else if (tmpOValue.DegerTip == "T")
                                {
                                    tmpBelgeAlanTValue = Convert.ToDateTime(tmpOValue.Deger);
                                }
                                else if (tmpOValue.DegerTip == "F")
                                {
                                    tmpBelgeAlanFValue = Convert.ToDouble(tmpOValue.Deger);
                                }
                                else if (tmpOValue.DegerTip == "I")
                                {
                                    tmpBelgeAlanFValue = Convert.ToInt32(tmpOValue.Deger);
                                }
                                else if (tmpOValue.DegerTip == "B")
                                {
                                    tmpBelgeAlanFValue = Convert.ToInt32(tmpOValue.Deger);
                                }
                            }                            

                            if (tmpBulunduIsk == false)
                            {
                                // A quantity of 9999999 keeps the Adet threshold from limiting
                                // footer discounts.
                                tmpKalemIskonto = this.Al_AltIskonto(tmpKosulTipKod,
                                                                       tmpCariAlanSValue, tmpCariAlanTValue,
                                                                       tmpCariAlanFValue, "", System.DateTime.Today, 0,
                                                                       tmpBelgeAlanSValue, tmpBelgeAlanTValue,
                                                                       tmpBelgeAlanFValue, this.BTarih, 9999999,
                                                                       tmpKosul.KosulKod, tmpKosul.CariAlanTip,
                                                                       tmpKosul.StokAlanTip, tmpKosul.BelgeAlanTip,
                                                                       tmpKosul.IsCariAlan, tmpKosul.IsStokAlan,
                                                                       tmpKosul.IsBelgeAlan);
                                if (tmpKalemIskonto.Id != -999)
                                {
                                    switch (tmpIskSiraSayac)
                                    {
                                        case 1:
                                            this.AIsk1 = tmpKalemIskonto.Oran;
                                            this.AIsk1Id = tmpKalemIskonto.Id;
                                            break;
                                        case 2:
                                            this.AIsk2 = tmpKalemIskonto.Oran;
                                            this.AIsk2Id = tmpKalemIskonto.Id;
                                            break;
                                        case 3:
                                            this.AIsk3 = tmpKalemIskonto.Oran;
                                            this.AIsk3Id = tmpKalemIskonto.Id;
                                            break;
                                        case 4:
                                            this.AIsk4 = tmpKalemIskonto.Oran;
                                            this.AIsk4Id = tmpKalemIskonto.Id;
                                            break;
                                        case 5:
                                            this.AIsk5 = tmpKalemIskonto.Oran;
                                            this.AIsk5Id = tmpKalemIskonto.Id;
                                            break;
                                    }
                                    tmpBulunduIsk = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Belge Id sine göre belgeyi açar
        /// </summary>
        /// <param name="pId">Belge No</param>
        /// <returns></returns>
        public bool Kayit_Ac(int pId)
        {            
            // Loads the header by Id, then the customer, then all lines. tmpGenelToplam keeps the
            // loaded total so that IsRisk counts only the change. Returns false when no row
            // matches. Errors are rethrown with the message only.
            bool tmpResult = false;
            try
            {
                TSorgu tmpSorgu = new TSorgu(baglanti);
                tmpSorgu.Sorgu_Ac("SELECT * FROM OutBelge" +
                                  "  WHERE Id = " + pId.ToString());
                if (tmpSorgu.Kayit_Sonraki())
                {
                    Al_Deger(tmpSorgu);
                    tmpGenelToplam = GenelToplam;
                    Cari.Kayit_Ac(CariKod);
                    Al_BelgeKalemleri();
                    tmpResult = true;
                }
                tmpSorgu.Kapat();
                tmpSorgu.Dispose();
                tmpSorgu = null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return tmpResult;
        }

        public bool Kayit_Ekle()
        {
            // Inserts the document with its lines, deposits, kapak lines and collection row in one
            // transaction. Id must already be set, for example from Al_MaxID.
            // AtaUst_BelgeKalemleri and Hesapla_Belge run before the transaction, so the totals
            // written to the header are final. err_step gathers each step reached and is added to
            // the error, showing how far the save got. isZiyaret is set only after the commit.
            bool tmpResult = false;
            string err_step = "Belge kayıt için hazırlanıyor.";
            try
            {
                err_step = err_step + "Belge kalem bilgileri atanıyor." + Convert.ToChar(13) + Convert.ToChar(10);
                AtaUst_BelgeKalemleri();
                err_step = err_step + "Belge hesaplanıyor." + Convert.ToChar(13) + Convert.ToChar(10);
                Hesapla_Belge();

                err_step = err_step + "Transaction başlatılıyor." + Convert.ToChar(13) + Convert.ToChar(10);
                baglanti.TransactionBaslat();
                TSorgu tmpSorgu = new TSorgu(baglanti);
                // The column list and the ? order must match Ekle_Parametre(false) call for call.
                // IsGonder is the literal 0 between GenelToplam and IsKdvDah, not a parameter.
                string sqlCumlecik = "INSERT INTO OutBelge(SirketKod,SubeKod,Id,BelgeNo,BelgeTip,BelgeTur,BelgeCins,CariKod,BTarih,VTarih,STarih,Unvan,Adres1,Adres2,Vd,Vn,TesCariKod,TesAdres1,TesAdres2,TesVd,TesVn,VadeGun,PTarih,ITarih,IsYazdir,IsIptal,OdemeTip,AIsk1,AIsk1Tutar,AIsk1Tip,AIsk1Id,AIsk2,AIsk2Tutar,AIsk2Tip,AIsk2Id,AIsk3,AIsk3Tutar,AIsk3Tip,AIsk3Id,AIsk4,AIsk4Tutar,AIsk4Tip,AIsk4Id,AIsk5,AIsk5Tutar,AIsk5Tip,AIsk5Id,IptalSebepKod,OKod1S,OKod2S,OKod3S,OKod4S,OKod5S,Acklm1,Acklm2,Acklm3,Acklm4,Acklm5,Acklm6,Acklm7,Acklm8,Acklm9,Acklm10,BrutTutar,AltIskTutar,KalemIskTutar,KapakIskTutar,MasrafTutar,IlaveTutar,VerAmbTutar,AlAmbTutar,KdvTutar,NetTutar,GenelToplam,IsGonder, IsKdvDah,TevkifatPay,TevkifatPayda,TevkifatTutar,EkMaliyetTutar,OtvTutar,RotaKod " +
                              ") " +
                              "VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,0, ?,?,?,?,?,?,?" +
                              ")";

                tmpSorgu.Sp_Hazirla(sqlCumlecik);
                err_step = err_step + "Belge üst bilgileri atanıyor ." + Convert.ToChar(13) + Convert.ToChar(10);
                Ekle_Parametre(tmpSorgu, false);
                err_step = err_step + "Belge üst bilgileri kaydediliyor." + Convert.ToChar(13) + Convert.ToChar(10);
                tmpSorgu.Sp_Calistir();
                tmpSorgu.Dispose();
                tmpSorgu = null;
                err_step = err_step + "Belge kalemleri kaydediliyor." + Convert.ToChar(13) + Convert.ToChar(10);
                if (!Kaydet_BelgeKalemleri())
                    throw new Exception("Belge kalemleri kaydedilemedi.");

                err_step = err_step + "Belge depozito kalemleri kaydediliyor." + Convert.ToChar(13) + Convert.ToChar(10);
                if (!Kaydet_BelgeDepozitKalemleri())
                    throw new Exception("Belge depozito kalemleri kaydedilemedi.");

                err_step = err_step + "Belge kapak kalemleri kaydediliyor." + Convert.ToChar(13) + Convert.ToChar(10);
                if (!Kaydet_BelgeKapakKalemleri())
                    throw new Exception("Belge kapak kalemleri kaydedilemedi.");

                err_step = err_step + "Hareket bilgileri oluşturuluyor." + Convert.ToChar(13) + Convert.ToChar(10);
                Ols_Hareket();

                err_step = err_step + "Transaction onaylanıyor." + Convert.ToChar(13) + Convert.ToChar(10);
                baglanti.CommitTransaction();
                tmpResult = true;
                baglanti.isZiyaret = true;
            }
            catch (Exception ex)
            {
                // A failure inside TransactionBitir is swallowed so that the original error
                // reaches the caller.
                try
                {
                    baglanti.TransactionBitir();
                }
                catch{}
                throw new Exception(ex.Message + " " + err_step);
            }
            GC.Collect();
            return tmpResult;
        }

        /// <summary>
        /// Belgeyi Düzeltir
        /// </summary>
        public bool Kayit_Duzelt()
        {
            // Updates the header and then saves the lines in the same order as Kayit_Ekle.
            // Ekle_Parametre(true) leaves out Id, which sits in the WHERE, and RotaKod, which is
            // not in the SET, so the route never changes on an edit.
            bool tmpResult = false;
            try
            {
                AtaUst_BelgeKalemleri();
                Hesapla_Belge();
                baglanti.TransactionBaslat();

                TSorgu tmpSorgu = new TSorgu(baglanti);
                tmpSorgu.Sp_Hazirla("UPDATE OutBelge" +
                                    "  SET" +
                                      "  SirketKod=?,SubeKod=?,BelgeNo=?,BelgeTip=?,BelgeTur=?,BelgeCins=?,CariKod=?,BTarih=?,VTarih=?,STarih=?,Unvan=?,Adres1=?,Adres2=?,Vd=?,Vn=?,TesCariKod=?,TesAdres1=?,TesAdres2=?,TesVd=?,TesVn=?,VadeGun=?,PTarih=?,ITarih=?,IsYazdir=?,IsIptal=?,OdemeTip=?,AIsk1=?,AIsk1Tutar=?,AIsk1Tip=?,AIsk1Id=?,AIsk2=?,AIsk2Tutar=?,AIsk2Tip=?,AIsk2Id=?,AIsk3=?,AIsk3Tutar=?,AIsk3Tip=?,AIsk3Id=?,AIsk4=?,AIsk4Tutar=?,AIsk4Tip=?,AIsk4Id=?,AIsk5=?,AIsk5Tutar=?,AIsk5Tip=?,AIsk5Id=?,IptalSebepKod=?,OKod1S=?,OKod2S=?,OKod3S=?,OKod4S=?,OKod5S=?,Acklm1=?,Acklm2=?,Acklm3=?,Acklm4=?,Acklm5=?,Acklm6=?,Acklm7=?,Acklm8=?,Acklm9=?,Acklm10=?,BrutTutar=?,AltIskTutar=?,KalemIskTutar=?,KapakIskTutar=?,MasrafTutar=?,IlaveTutar=?,VerAmbTutar=?,AlAmbTutar=?,KdvTutar=?,NetTutar=?,GenelToplam=?, IsKdvDah=?,TevkifatPay=?,TevkifatPayda=?,TevkifatTutar=?,EkMaliyetTutar=?,OtvTutar=?" +
                                    " WHERE Id = " + Id.ToString());
                Ekle_Parametre(tmpSorgu, true);
                tmpSorgu.Sp_Calistir();
                tmpSorgu.Dispose();
                tmpSorgu = null;

                Kaydet_BelgeKalemleri();
                Kaydet_BelgeDepozitKalemleri();
                Kaydet_BelgeKapakKalemleri();

                Ols_Hareket();

                baglanti.CommitTransaction();
                tmpResult = true;
            }
            catch (Exception ex)
            {
                baglanti.TransactionBitir();
                throw new Exception(ex.Message);
            }
            GC.Collect();
            return tmpResult;
        }

        /// <summary>
        /// Belgeyi siler
        /// </summary>
        /// <returns></returns>
        public bool Kayit_Sil()
        {
            // Deletes the header, its lines and its collection rows in one transaction.
            bool tmpResult = false;
            try
            {
                BelgeTip = EnumToBelgeTip(FisBelgeTip);
                BelgeTur = EnumToBelgeTur(FisBelgeTur);
                baglanti.TransactionBaslat();

                TSorgu tmpSorgu = new TSorgu(baglanti);
                tmpSorgu.Sorgu_Calistir("DELETE FROM OutBelge WHERE Id = " + Id.ToString());
                tmpSorgu.Sorgu_Calistir("DELETE FROM OutBelgeDetay " +
                                         " WHERE BelgeId = " + Id.ToString());
                tmpSorgu.Sorgu_Calistir("DELETE FROM OutTahsilat " +
                                         " WHERE IsBelge = 1" +
                                         "   AND BelgeId = " + Id.ToString());
                tmpSorgu.Dispose();
                tmpSorgu = null;
                tmpResult = true;
                baglanti.CommitTransaction();
            }
            catch (Exception ex)
            {
                baglanti.TransactionBitir();
                throw new Exception(ex.Message);
            }
            return tmpResult;
        }

        public bool Kayit_Sil(int pId)
        {
            // Same as Kayit_Sil() but for the given Id, without reading or changing this object.
            bool tmpResult = false;
            try
            {
                TSorgu tmpSorgu = new TSorgu(baglanti);

                baglanti.TransactionBaslat();
                tmpSorgu.Sorgu_Calistir("DELETE FROM OutBelge WHERE Id = " + pId.ToString());
                tmpSorgu.Sorgu_Calistir("DELETE FROM OutBelgeDetay" +
                                         " WHERE BelgeId = " + pId.ToString());
                tmpSorgu.Sorgu_Calistir("DELETE FROM OutTahsilat " +
                                         " WHERE IsBelge = 1" +
                                         "   AND BelgeId = " + pId.ToString());
                baglanti.CommitTransaction();
                tmpSorgu.Dispose();
                tmpSorgu = null;

                tmpResult = true;
            }
            catch (Exception ex)
            {
                try
                {
                    baglanti.TransactionBitir();
                }
                catch
                {
                }
                throw new Exception(ex.Message);
            }
            return tmpResult;
        }

        /// <summary>
        /// Araç Görevi Yüklenecek
        /// </summary>
        public void AracDepo_Yukle()
        {
            // Replaces the lines with the depot stock list. The unit is set to Birim1 after
            // adding; stock that no longer opens is reported and skipped.
            TBelgeDetay tmpDetay;
            ArrayList tmpStokList = TGenelFuncs.Al_DepoListe(baglanti);
            TDepo tmpDepo = null;
            int i3 = 0;
            this.BelgeKalem.Clear();
            for (int i = 0; i < tmpStokList.Count; i++)
            {
                tmpDepo = (TDepo)tmpStokList[i];
                if (tmpDepo != null)
                {
                    i3 = this.Ekle_BelgeKalem(tmpDepo.StokKod, true, false);
                    if (i3 != -1)
                    {
                        tmpDetay = (TBelgeDetay)this.BelgeKalem[i3];
                        tmpDetay.Miktar = tmpDepo.Miktar;
                        tmpDetay.Birim = tmpDetay.Stok.Birim1;
                    }
                    else
                    {
                        TGenelFuncs.Goster_Msg("Stok Bulunamadı! : " + tmpDepo.StokKod, baglanti.activity);
                    }                    
                }
            }
            tmpStokList.Clear();
            tmpStokList = null;
            
            GC.Collect();  
        }

        public void AracYuk_Yukle()
        {
            // Replaces the lines with the van load list. The unit is set to Birim1 after adding;
            // stock that no longer opens is reported and skipped.
            TBelgeDetay tmpDetay;
            ArrayList tmpStokList = TGenelFuncs.Al_AracYukListe(baglanti);
            TDepo tmpDepo = null;
            int i3 = 0;
            this.BelgeKalem.Clear();
            for (int i = 0; i < tmpStokList.Count; i++)
            {
                tmpDepo = (TDepo)tmpStokList[i];
                if (tmpDepo != null)
                {
                    i3 = this.Ekle_BelgeKalem(tmpDepo.StokKod, true, false);
                    if (i3 != -1)
                    {
                        tmpDetay = (TBelgeDetay)this.BelgeKalem[i3];
                        tmpDetay.Miktar = tmpDepo.Miktar;
                        tmpDetay.Birim = tmpDetay.Stok.Birim1;
                    }
                    else
                    {
                        TGenelFuncs.Goster_Msg("Stok Bulunamadı! : " + tmpDepo.StokKod, baglanti.activity);
                    }
                }
            }
            tmpStokList.Clear();
            tmpStokList = null;

            GC.Collect();
        }
        public bool AracYuk_Kaydet()
        {
            // Replaces the van stock for this company and branch with this document. All
            // TblAracDepo rows are deleted, and one row per stock is inserted with the summed base
            // quantity. Two lines of the same stock at 24 and 6 become one row of 30. The delete
            // and the inserts share one transaction. On error TransactionBitir is called, the
            // message is shown and false is returned.
            bool tmpResult = false;
            try
            {
                TSorgu tmpSorgu = new TSorgu(this.baglanti);
                ArrayList tmpAracList = new ArrayList();
                try
                {                    
                    AtaUst_BelgeKalemleri();
                    Kalem_Birlestir();

                    TBelgeDetay tmpKalem;
                    // One TDepo is reused for every insert; its fields are set again each time.
                    TDepo tmpYeniKalem = new TDepo(baglanti);
                    baglanti.TransactionBaslat();
                    tmpSorgu.Sorgu_Calistir("DELETE FROM TblAracDepo" +
                                            " WHERE SirketKod = '" + Sql_Metin(baglanti.SirketKod) + "'" +
                                            "   AND SubeKod = " + baglanti.SubeKod.ToString());
                    tmpSorgu.Kapat();

                    bool tmpFind = false;
                    // Quantities are summed by StokKod only, across units, through BazMiktar.
                    for (int i = 0; i < this.BelgeKalem.Count; i++)
                    {
                        tmpFind = false;
                        tmpKalem = (TBelgeDetay)this.BelgeKalem[i];
                        if (tmpKalem != null)
                        {
                            for (int i2 = 0; i2 < tmpAracList.Count; i2++)
                            {
                                TBelgeDetay tmpEKalem = (TBelgeDetay)tmpAracList[i2];
                                if (tmpEKalem.StokKod == tmpKalem.StokKod)
                                {
                                    tmpEKalem.Miktar = tmpEKalem.Miktar + tmpKalem.BazMiktar;
                                    tmpFind = true;
                                    break;                                    
                                }
                            }
                            if (tmpFind == false)
                            {
                                TBelgeDetay tmpYKalem = new TBelgeDetay(baglanti);
                                tmpYKalem.StokKod = tmpKalem.StokKod;
                                tmpYKalem.Miktar = tmpKalem.BazMiktar;
                                tmpAracList.Add(tmpYKalem);
                            }
                        }                        
                    }                    
                    for (int i = 0; i < tmpAracList.Count; i++)
                    {
                        tmpKalem = (TBelgeDetay)tmpAracList[i];
                        if (tmpKalem != null)
                        {
                            tmpYeniKalem.StokKod = tmpKalem.StokKod;
                            tmpYeniKalem.Miktar = tmpKalem.Miktar;
                            tmpYeniKalem.Giden = 0;
                            tmpYeniKalem.KoliAdet = 0;
                            tmpYeniKalem.Kayit_Ekle();
                        }                    
                    }
                    tmpYeniKalem = null;
                    tmpResult = true;
                    tmpAracList = null;
                    baglanti.CommitTransaction();
                }
                catch (Exception ex)
                {
                    tmpResult = false;
                    try
                    {
                        baglanti.TransactionBitir();
                    }
                    catch { }
                    TGenelFuncs.Goster_HataMsg(ex.Message, "AracYuk_Kaydet", this.baglanti);
                }
                if (tmpSorgu != null)
                {
                    tmpSorgu.Dispose();
                }
                tmpSorgu = null;
            }
            catch (Exception ex)
            {
                tmpResult = false;
                TGenelFuncs.Goster_HataMsg(ex.Message, "AracYuk_Kaydet", this.baglanti);
            }
            GC.Collect();
            return tmpResult;
        }

        public bool AracYuk_Ekle()
        {
            // Adds the document quantities to the van stock. A stock already on the van gets
            // AracMiktar = list quantity + BazMiktar, for example 10 + 24 = 34. The list is read
            // before the transaction starts. tmpAdim holds a step code that is put in front of any
            // error message.
            string tmpAdim = "1";
            bool tmpResult = false;
            try
            {
                TSorgu tmpSorgu = new TSorgu(this.baglanti);
                try
                {
                    tmpAdim = "2";
                    ArrayList tmpDepoList = TGenelFuncs.Al_AracYukListe(this.baglanti);                    
                    AtaUst_BelgeKalemleri();
                    tmpAdim = "3";
                    baglanti.TransactionBaslat();
                    tmpAdim = "4";
                    TBelgeDetay tmpKalem;
                    bool tmpFind = false;
                    tmpAdim = "5";
                    for (int i = 0; i < this.BelgeKalem.Count; i++)
                    {
                        tmpFind = false;
                        tmpAdim = "6";
                        tmpKalem = (TBelgeDetay)this.BelgeKalem[i];
                        tmpAdim = "7";
                        if (tmpKalem != null)
                        {
                            tmpAdim = "8";
                            for (int i2 = 0; i2 < tmpDepoList.Count; i2++)
                            {
                                tmpAdim = "9";
                                TDepo tmpDepo = (TDepo)tmpDepoList[i2];
                                tmpAdim = "10";
                                if (tmpDepo.StokKod == tmpKalem.StokKod)
                                {
                                    tmpAdim = "11";
                                    tmpFind = true;
                                    tmpSorgu.Sp_Hazirla("UPDATE TblAracDepo" +
                                                        "  SET AracMiktar =?" +
                                                        "  WHERE StokKod = ?" +
                                                        "    AND SirketKod =?" +
                                                        "    AND SubeKod=?");
                                    // The parameters bind in placeholder order: quantity, stock,
                                    // company, branch.
                                    tmpSorgu.Sp_Parametre_Ekle("@Miktar", System.Data.DbType.Double, tmpDepo.Miktar + tmpKalem.BazMiktar);
                                    tmpAdim = "12";
                                    tmpSorgu.Sp_Parametre_Ekle("@StokKod", System.Data.DbType.String, 30, tmpKalem.StokKod);
                                    tmpAdim = "13";
                                    tmpSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, baglanti.SirketKod);
                                    tmpAdim = "14";
                                    tmpSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, baglanti.SubeKod);
                                    tmpAdim = "15";
                                    tmpSorgu.Sp_Calistir();
                                    tmpAdim = "16";
                                    tmpSorgu.Sp_Parametre_Temizle();
                                    tmpAdim = "17";
                                    break;
                                }
                                tmpAdim = "18";
                            }
                            tmpAdim = "19";
                            if (!tmpFind)
                            {
                                tmpAdim = "20";
                                TDepo tmpYeniKalem = new TDepo(this.baglanti);
                                tmpAdim = "21";
                                tmpYeniKalem.StokKod = tmpKalem.StokKod;
                                tmpAdim = "22";
                                tmpYeniKalem.Miktar = tmpKalem.BazMiktar;
                                tmpYeniKalem.Giden = 0;
                                tmpYeniKalem.KoliAdet = 0;
                                tmpAdim = "23";
                                tmpYeniKalem.Kayit_Ekle();
                                tmpAdim = "24";
                                tmpYeniKalem = null;
                            }
                            tmpAdim = "25";
                        }
                        tmpAdim = "26";
                    }
                    tmpAdim = "27";
                    tmpResult = true;
                    baglanti.CommitTransaction();                    
                    tmpAdim = "28";
                }
                catch (Exception ex)
                {
                    tmpResult = false;
                    try
                    {
                        baglanti.TransactionBitir();
                    }
                    catch { }
                    TGenelFuncs.Goster_HataMsg(tmpAdim + ":" + ex.Message, "AracYuk_Ekle", this.baglanti);
                }
                if (tmpSorgu != null)
                {
                    tmpSorgu.Dispose();
                }
                tmpSorgu = null;
            }
            catch (Exception ex)
            {
                tmpResult = false;
                TGenelFuncs.Goster_HataMsg(tmpAdim + ":" + ex.Message, "AracYuk_Ekle", this.baglanti);
            }
            GC.Collect();
            return tmpResult;
        }

        public bool AracYuk_Cikis()
        {
            // Takes the document quantities off the van stock in one transaction. A line that
            // would go below zero throws, and so does a line for stock not on the van. Either
            // error ends the whole document and calls TransactionBitir.
            string tmpAdim = "1";
            bool tmpResult = false;
            try
            {
                TSorgu tmpSorgu = new TSorgu(this.baglanti);
                try
                {
                    tmpAdim = "2";
                    ArrayList tmpDepoList = TGenelFuncs.Al_AracYukListe(this.baglanti);
                    AtaUst_BelgeKalemleri();
                    tmpAdim = "3";
                    baglanti.TransactionBaslat();
                    tmpAdim = "4";
                    TBelgeDetay tmpKalem;
                    bool tmpFind = false;
                    tmpAdim = "5";
                    for (int i = 0; i < this.BelgeKalem.Count; i++)
                    {
                        tmpFind = false;
                        tmpAdim = "6";
                        tmpKalem = (TBelgeDetay)this.BelgeKalem[i];
                        tmpAdim = "7";
                        if (tmpKalem != null)
                        {
                            tmpAdim = "8";
                            for (int i2 = 0; i2 < tmpDepoList.Count; i2++)
                            {
                                tmpAdim = "9";
                                TDepo tmpDepo = (TDepo)tmpDepoList[i2];
                                tmpAdim = "10";
                                if (tmpDepo.StokKod == tmpKalem.StokKod)
                                {
                                    // For example, 34 on the van less 24 leaves 10 and the row is
                                    // updated; 24 less 24 leaves 0 and the row is deleted.
                                    if (tmpDepo.Miktar - tmpKalem.BazMiktar < 0)
                                    {
                                        throw new Exception(tmpKalem.Stok.StokIsim + " Mal için araçtan fazla mal çıkıyorsunuz!"); 
                                    }
                                    else if (tmpDepo.Miktar - tmpKalem.BazMiktar == 0)
                                    {
                                        tmpSorgu.Sp_Hazirla("DELETE FROM TblAracDepo" +
                                                            " WHERE StokKod = ?" +
                                                            "   AND SirketKod = ?" +
                                                            "   AND SubeKod = ?");
                                        tmpSorgu.Sp_Parametre_Ekle("@StokKod", System.Data.DbType.String, 30, tmpKalem.StokKod);
                                        tmpSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, baglanti.SirketKod);
                                        tmpSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, baglanti.SubeKod);
                                        tmpSorgu.Sp_Calistir();
                                        tmpSorgu.Sp_Parametre_Temizle();
                                        tmpFind = true;
                                        break;
                                    }
                                    tmpAdim = "11";
                                    tmpFind = true;
                                    tmpSorgu.Sp_Hazirla("UPDATE TblAracDepo" +
                                                        "  SET AracMiktar = ?" +
                                                        "  WHERE StokKod = ?" +
                                                        "    AND SirketKod =?" +
                                                        "    AND SubeKod=?");
                                    tmpSorgu.Sp_Parametre_Ekle("@Miktar", System.Data.DbType.Double, tmpDepo.Miktar - tmpKalem.BazMiktar);
                                    tmpAdim = "12";
                                    tmpSorgu.Sp_Parametre_Ekle("@StokKod", System.Data.DbType.String, 30, tmpKalem.StokKod);
                                    tmpAdim = "13";
                                    tmpSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, baglanti.SirketKod);
                                    tmpAdim = "14";
                                    tmpSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, baglanti.SubeKod);
                                    tmpAdim = "15";
                                    tmpSorgu.Sp_Calistir();
                                    tmpAdim = "16";
                                    tmpSorgu.Sp_Parametre_Temizle();
                                    tmpAdim = "17";
                                    break;
                                }
                                tmpAdim = "18";
                            }
                            tmpAdim = "19";
                            if (!tmpFind)
                            {
                                throw new Exception("Araçta olmayan malı çıkamazsınız!");                                
                            }
                            tmpAdim = "25";
                        }
                        tmpAdim = "26";
                    }
                    tmpAdim = "27";
                    tmpResult = true;
                    baglanti.CommitTransaction();
                    tmpAdim = "28";
                }
                catch (Exception ex)
                {
                    tmpResult = false;
                    try
                    {
                        baglanti.TransactionBitir();
                    }
                    catch { }
                    TGenelFuncs.Goster_HataMsg(tmpAdim + ":" + ex.Message, "AracYuk_Cikis", this.baglanti);
                }
                if (tmpSorgu != null)
                {
                    tmpSorgu.Dispose();
                }
                tmpSorgu = null;
            }
            catch (Exception ex)
            {
                tmpResult = false;
                TGenelFuncs.Goster_HataMsg(tmpAdim + ":" + ex.Message, "AracYuk_Cikis", this.baglanti);
            }
            GC.Collect();
            return tmpResult;
        }

        /// <summary>
        /// Ara Depo Sayım
        /// </summary>
        /// <returns></returns>
     
        public bool AracSayim_Kaydet()
        {
            // Replaces the van count for this company and branch: the old rows are deleted, then
            // one row is inserted per line with BazMiktar as Miktar. Lines are merged first, so
            // repeated entries of the same stock, unit and price become one row.
            bool tmpResult = false;
            try
            {
                TSorgu tmpSorgu = new TSorgu(this.baglanti);
                tmpSorgu.Sorgu_Calistir("DELETE FROM OutSayim" +
                                        "  WHERE SirketKod = '" + Sql_Metin(this.baglanti.SirketKod) + "'" +
                                        "   AND SubeKod = " + this.baglanti.SubeKod.ToString());
                tmpSorgu.Kapat();
                string tmpSQL = "INSERT INTO OutSayim(SirketKod,SubeKod,StokKod,Miktar,Miktar2)" +
                           "VALUES(?,?,?,?,?)";
                AtaUst_BelgeKalemleri();
                Kalem_Birlestir();
                TBelgeDetay tmpKalem;
                for (int i = 0; i < this.BelgeKalem.Count; i++)
                {
                    tmpKalem = (TBelgeDetay)this.BelgeKalem[i];
                    if (tmpKalem != null)
                    {
                        tmpSorgu.Sp_Hazirla(tmpSQL);
                        tmpSorgu.Sp_Parametre_Temizle();
                        tmpSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, this.baglanti.SirketKod);
                        tmpSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, this.baglanti.SubeKod);
                        tmpSorgu.Sp_Parametre_Ekle("@StokKod", System.Data.DbType.String, 30, tmpKalem.StokKod);
                        tmpSorgu.Sp_Parametre_Ekle("@Miktar", System.Data.DbType.Double, tmpKalem.BazMiktar);
                        tmpSorgu.Sp_Parametre_Ekle("@Miktar2", System.Data.DbType.Double, tmpKalem.Miktar2);
                        tmpSorgu.Sp_Calistir();
                        tmpSorgu.Kapat();
                    }
                }
                tmpSorgu.Dispose();
                tmpSorgu = null;
                tmpResult = true;
            }
            catch (Exception ex)
            {
                tmpResult = false;
                TGenelFuncs.Goster_HataMsg(ex.Message, "AracSayim_Kaydet", this.baglanti);
            }
            return tmpResult;
        }

        public void AracSayim_Yukle()
        {
            // Reloads the saved van count into lines in Birim1. Miktar2 goes through
            // Convert.ToInt32, which rounds to the nearest whole number with halves going to even,
            // so 2.5 becomes 2.
            TBelgeDetay tmpDetay;
            TSorgu tmpSorgu = new TSorgu(this.baglanti);
            int tmpInx = 0;
            this.BelgeKalem.Clear();

            tmpSorgu.Sorgu_Ac("SELECT StokKod,Miktar,Miktar2 FROM OutSayim" +
                              "  WHERE SirketKod = '" + Sql_Metin(this.baglanti.SirketKod) + "'" +
                              "   AND SubeKod = " + this.baglanti.SubeKod.ToString());
            while(tmpSorgu.Kayit_Sonraki())
            {
                tmpInx = this.Ekle_BelgeKalem(tmpSorgu.Kayit_Deger("StokKod").ToString(), true, false);
                if (tmpInx == -1)
                    continue;
                tmpDetay = (TBelgeDetay)this.BelgeKalem[tmpInx];
                tmpDetay.Miktar = Convert.ToDouble(tmpSorgu.Kayit_Deger("Miktar"));
                tmpDetay.Birim = tmpDetay.Stok.Birim1;

                tmpDetay.Miktar2 = Convert.ToInt32(tmpSorgu.Kayit_Deger("Miktar2"));
            }
            tmpSorgu.Kapat();
            tmpSorgu.Dispose();
            tmpSorgu = null;
        }

        public bool DepoSayim_Kaydet()
        {
            // Same as AracSayim_Kaydet, but kept per DepoKod in OutSayimOff; only that depot's
            // rows are replaced.
            bool tmpResult = false;
            try
            {
                TBelgeDetay tmpKalem;

                TSorgu tmpSorgu = new TSorgu(this.baglanti);
                tmpSorgu.Sp_Hazirla("DELETE FROM OutSayimOff" +
                                    "  WHERE SirketKod = ?" +
                                    "   AND SubeKod = ?" +
                                    "   AND DepoKod = ?");
                tmpSorgu.Sp_Parametre_Temizle();
                tmpSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, this.baglanti.SirketKod);
                tmpSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, this.baglanti.SubeKod);
                tmpSorgu.Sp_Parametre_Ekle("@DepoKod", System.Data.DbType.String, 10, DepoKod);
                tmpSorgu.Sp_Calistir();
                tmpSorgu.Kapat();
                string tmpSQL = "INSERT INTO OutSayimOff(SirketKod,SubeKod,DepoKod,StokKod,Miktar,Miktar2)" +
                                "VALUES(?,?,?,?,?,?)";
                AtaUst_BelgeKalemleri();
                Kalem_Birlestir();
                for (int i2 = 0; i2 < this.BelgeKalem.Count; i2++)
                {
                    tmpKalem = (TBelgeDetay)this.BelgeKalem[i2];
                    if (tmpKalem != null)
                    {
                        tmpSorgu.Sp_Hazirla(tmpSQL);
                        tmpSorgu.Sp_Parametre_Temizle();
                        tmpSorgu.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, this.baglanti.SirketKod);
                        tmpSorgu.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, this.baglanti.SubeKod);
                        tmpSorgu.Sp_Parametre_Ekle("@DepoKod", System.Data.DbType.String, 10, DepoKod);
                        tmpSorgu.Sp_Parametre_Ekle("@StokKod", System.Data.DbType.String, 30, tmpKalem.StokKod);
                        tmpSorgu.Sp_Parametre_Ekle("@Miktar", System.Data.DbType.Double, tmpKalem.BazMiktar);
                        tmpSorgu.Sp_Parametre_Ekle("@Miktar2", System.Data.DbType.Double, tmpKalem.Miktar2);
                        tmpSorgu.Sp_Calistir();
                        tmpSorgu.Kapat();
                    }
                }
                tmpSorgu.Dispose();
                tmpSorgu = null;
                tmpResult = true;
            }
            catch (Exception ex)
            {
                tmpResult = false;
                TGenelFuncs.Goster_HataMsg(ex.Message, "AracSayim_Kaydet", this.baglanti);
            }
            return tmpResult;
        }

        public void DepoSayim_Yukle(string pDepoKod)
        {
            // Reloads one depot's saved count, tags each line with pDepoKod, and rounds Miktar2 as
            // AracSayim_Yukle does.
            TBelgeDetay tmpDetay;
            TSorgu tmpSorgu = new TSorgu(this.baglanti);
            int tmpInx = 0;
            this.BelgeKalem.Clear();

            tmpSorgu.Sorgu_Ac("SELECT StokKod,Miktar,Miktar2 FROM OutSayimOff" +
                              "  WHERE SirketKod = '" + Sql_Metin(this.baglanti.SirketKod) + "'" +
                              "   AND SubeKod = " + this.baglanti.SubeKod.ToString() +
                              "   AND DepoKod = '" + Sql_Metin(pDepoKod) + "'");
            while (tmpSorgu.Kayit_Sonraki())
            {
                tmpInx = this.Ekle_BelgeKalem(tmpSorgu.Kayit_Deger("StokKod").ToString(), true, false);
                if (tmpInx == -1)
                    continue;
                tmpDetay = (TBelgeDetay)this.BelgeKalem[tmpInx];
                tmpDetay.Miktar = Convert.ToDouble(tmpSorgu.Kayit_Deger("Miktar"));
                tmpDetay.Birim = tmpDetay.Stok.Birim1;

                tmpDetay.Miktar2 = Convert.ToInt32(tmpSorgu.Kayit_Deger("Miktar2"));
                tmpDetay.DepoKod = pDepoKod;
            }
            tmpSorgu.Kapat();
            tmpSorgu.Dispose();
            tmpSorgu = null;
        }
    }
}
