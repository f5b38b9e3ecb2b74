/*
 * Plain data holders: classes with public fields or pass-through properties, one class of static
 * text constants, and two structs. None of them carries behaviour or checks, so every field takes
 * whatever is assigned. Unset fields keep their defaults: 0 for numbers, false for bools, null for
 * strings and DateTime.MinValue for dates. TStokFiyat and TKalemIskonto are structs, so they are
 * copied whole when assigned or passed, and changing a copy leaves the original as it was, unlike
 * the classes, which are shared by reference.
 */
using System;

namespace MelmeFen
{
   /// <summary>
   /// All three fields are strings, so any value, null included, is accepted.
   /// </summary>
   public class TStokBarkod
    {
       public string StokKod;
       public string Barkod;
       public string Birim;


    }

   /// <summary>
   /// Miktar is a double and Tip an int. Nothing here limits their range.
   /// </summary>
   public class TOzelGrp
   {
       public string Kod;
       public string DKod;
       public double Miktar;
       public int Tip;
   
   
   }

   /// <summary>
   /// Four Kat doubles and twelve PIsk strings are numbered fields, not arrays, so code that walks
   /// them must name each one.
   /// </summary>
   public class TKosulDetay
   {
       public Int32 Id;
       public Double Oran;
       public Double Kat1;
       public Double Kat2;
       public Double Kat3;
       public Double Kat4;
       public string PIsk1;
       public string PIsk2;
       public string PIsk3;
       public string PIsk4;
       public string PIsk5;
       public string PIsk6;
       public string PIsk7;
       public string PIsk8;
       public string PIsk9;
       public string PIsk10;
       public string PIsk11;
       public string PIsk12;
       public bool IsGelismis;
     
   
   
   }


   /// <summary>
   /// Min and Max are separate doubles, with no check that Min stays at or below Max.
   /// </summary>
   public class TKosulDetayGl
   {
       public Int32 Id;
       public Byte Tip;
       public Double Min;
       public Double Max;
       public Int32 KVTip;
       public Int32 StokTip;
       public string Kod;
       public Double Deger;
       public Double MaxKat;
       public Int32 RefId;
       public Int32 IskId;
       public Int32 KosBag;
       public Int32 VerBag;
       public Int32 Birim;
       public double Hedef;
   }

   /// <summary>
   /// Pairs two doubles, both 0 until assigned.
   /// </summary>
   public class TKdv
   {
       public double Kdv;
       public double Tutar;
       
   }

   /// <summary>
   /// Four independent doubles with no check tying one to another.
   /// </summary>
   public class TOranSinir
   {
       public Double IskAlt;
       public Double IskUst;
       public Double FiyatAlt;
       public Double FiyatUst;
       
   }

   /// <summary>
   /// A start date, two int intervals, a plan code and seven independent bool flags. Any mix of
   /// flags can be set, including none.
   /// </summary>
   public class TRota
   {

       public DateTime BasTarih;
       public int KacHaftadaBir;
       public int KacGundeBir;
       public string RPlanKod;
       public bool IsPazartesi;
       public bool IsSali;
       public bool IsCarsamba;
       public bool IsPersembe;
       public bool IsCuma;
       public bool IsCumartesi;
       public bool IsPazar;
   }

   /// <summary>
   /// User-facing text grouped by prefix. The fields are static but not readonly, so assigning one
   /// changes it for every later reader in the process.
   /// </summary>
   public class TMessage
   {
       public static String belge_Normal = "Normal";
       public static String belge_Iade = "İade";
       public static String belge_Hizmet = "Hizmet";
       public static String belge_YurtDisi = "Yurt Dışı";
       public static String belge_Acik = "Açık";
       public static String belge_Kapali = "Kapalı";


       public static String menu_SevkEmri = "Sevk Emri";
       public static String menu_Siparis = "Sipariş";
       public static String menu_Fatura = "Fatura";
       public static String menu_Irsaliye = "İrsaliye";
       public static String menu_AlisIrsaliye = "Alış İrsaliyesi";
       public static String menu_AlisFaturasi = "Alış Faturası";
       public static String menu_NotAl = "Not Al";
       public static String menu_BosGec = "Boş Geç";
       public static String menu_Tahsilat = "Tahsilat";
       public static String menu_Birebir = "BireBir Değişim";
       public static String menu_AracYuk = "Araç Yükleme";
       public static String menu_AracCikis = "Araç Çıkış";
       public static String menu_AracGiris = "Araç Giriş";
       public static String menu_AracSayim = "Araç Sayım";
       public static String menu_Penetrasyon = "Penetrasyon";
       public static String menu_DepoTransfer = "Depolar Arası Transfer";
       public static String menu_AracKontrol = "Araç Kontrol";
       public static String menu_Belgeler = "Belgeler Menü";

       public static String uyar_StokBulunamadi = "Stok Bulanamadı!";
       public static String uyar_BarkodOkunamadi = "Barkod Okunamadı!";
       public static String hata = "Hata";
       public static String bilgi = "Bilgi";
       public static String uyar = "Uyarı";
       public static String uyar_KalemSilinecek = "Kalemi silmek istediğine emin misiniz?";
       public static String uyar_SepetSilinecek = "Silmek istediğiniz kalem sepet kalemi! SEPETİ SİLMEK İSTEDİĞİNİZE EMİN MİSİNİZ?";
       public static String uyar_MiktarKarsilanmiyor = "Miktar karşılanmıyor!";
       public static String uyar_RiskLimit = "Risk limiti/Vade riski aşıldı!";

       public static String sor = "Onay";
       public static String sor_AracYukKayit = "Araç Yüklemesini kaydetmek istediğinize emin misiniz?";
       public static String sor_AracSayKayit = "Sayımlarını kaydetmek istediğinize emin misiniz?";
       public static String sor_RiskLimit = "Risk limiti/Vade riski aşıldı! Devam edecek misiniz?";
       public static String sor_DepTransKayit = "Depolar arası transferi kaydetmek istediğinize emin misiniz?";
       public static String sor_AmbarGirisKayit = "Ambar Girişi kaydetmek istediğinize emin misiniz?";
       public static String sor_AmbarCikisKayit = "Ambar Çıkışı kaydetmek istediğinize emin misiniz?";
       public static String sor_AracKontrolKayit = "Araç Kontrol işlemini sonlandırmak istediğinize emin misiniz?";

       public static String msg_MAXKALEMSINIR = "Max.Kalem sayısı aşıldı!";
       public static String msg_ISKALTSINIR = "İskonto Alt Sınırı aşıldı!";
       public static String msg_ISKUSTSINIR = "İskonto Üst Sınırı aşıldı!";
       public static String msg_FYALTSINIR = "Fiyat Alt Sınırı aşıldı!";
       public static String msg_FYUSTSINIR = "Fiyat Üst Sınırı aşıldı!";
       public static String msg_FYORANYASAK = "Fiyat değiştirilemez!!!";


       public static String msg_ARACKMGIR = "Araç kilometre bilgisini girin...";

   }

  /// <summary>
  /// A code and a name behind pass-through properties with no validation; both start as null.
  /// </summary>
  public class TSebep
  {
         private String sebepKod;
         private String sebepAd;
         public String SebepKod
         {
             get { return sebepKod; }
             set { sebepKod = value; }
         }
         public String SebepAd
         {
             get { return sebepAd; }
             set { sebepAd = value; }
         }
  }

  /// <summary>
  /// Follows the same pattern as TSebep: pass-through properties over two private strings.
  /// </summary>
  public class TLokalDepo
  {
      private String depoKod;
      private String depoAd;
      public String DepoKod
      {
          get { return depoKod; }
          set { depoKod = value; }
      }
      public String DepoAd
      {
          get { return depoAd; }
          set { depoAd = value; }
      }
  }

  /// <summary>
  /// Class form of the discount record: five KatOran doubles and twelve PIskTip strings, shared by
  /// reference when assigned.
  /// </summary>
  public class TKalemIskontoRapor
  {
      public int Id;
      public double Oran;
      public double Tutar;
      public double KatOran_1;
      public double KatOran_2;
      public double KatOran_3;
      public double KatOran_4;
      public double KatOran_5;
      public string PIskTip1;
      public string PIskTip2;
      public string PIskTip3;
      public string PIskTip4;
      public string PIskTip5;
      public string PIskTip6;
      public string PIskTip7;
      public string PIskTip8;
      public string PIskTip9;
      public string PIskTip10;
      public string PIskTip11;
      public string PIskTip12;
      public string OT;
      public string KosulTipKod;
  }







  /// <summary>
  /// Stock price as TBelgeDetay.Al_StokFiyat finds it.
  /// </summary>
  public struct TStokFiyat
  {
      public double Fiyat;
      public double Kdv;
      public double KdvFiyat;
      public double EFiyat;
      public double Indeks;
      /// <summary>
      /// default(TStokFiyat) leaves both flags false and every amount 0.
      /// </summary>
      public bool isKdvDah;
      public bool IsIsk;
  }

  /// <summary>
  /// Line discount found by a condition; same shape as TKalemIskontoRapor.
  /// </summary>
  public struct TKalemIskonto
  {
      /// <summary>
      /// Being a struct, each assignment copies all 22 fields, and the strings stay null until set.
      /// </summary>
      public int Id;
      public double Oran;
      public double Tutar;
      public double KatOran_1;
      public double KatOran_2;
      public double KatOran_3;
      public double KatOran_4;
      public double KatOran_5;
      public string PIskTip1;
      public string PIskTip2;
      public string PIskTip3;
      public string PIskTip4;
      public string PIskTip5;
      public string PIskTip6;
      public string PIskTip7;
      public string PIskTip8;
      public string PIskTip9;
      public string PIskTip10;
      public string PIskTip11;
      public string PIskTip12;
      public string OT;
      public string KosulTipKod;
  }
}
