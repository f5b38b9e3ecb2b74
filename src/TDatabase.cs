using System;
using Mono.Data.Sqlite;
using System.IO;
using System.Collections;
using Android.App;
using Android.Content;
using Android.Widget;

namespace MelmeFen
{
    /// <summary>
    /// Owns the path of the device's local SQLite file, the schema script that builds it, and the
    /// check of the stored schema version against the one this class expects.
    /// </summary>
    public class TDatabase
    {
        /// <summary>
        /// Must be assigned before IsVeritabaniDegisik is called, which passes it to the connection
        /// and uses it to post the toast; Ols_Database takes its activity as a parameter instead.
        /// </summary>
        public act_main activity;
        private string databaseName;

        public string DatabaseName
        { get { return databaseName; } }

	    private ArrayList  dbScriptList;
        /// <summary>
        /// Null until Ols_ScriptList has run. Ols_Database rebuilds it on every call. Entries are
        /// SQL strings, executed in list order.
        /// </summary>
        public ArrayList DbScriptList
        {
            get { return dbScriptList; }
        }
		
        /// <summary>
        /// This number is written into TBLDBVER when the file is built and compared with it on
        /// later starts. Any change to the script list needs a new value here, or devices that
        /// already have a file keep the old schema.
        /// </summary>
        private int DBVersiyon = 92;

        public TDatabase()
        {
            // The path depends only on the platform folder and the fixed file name, so every
            // TDatabase instance points at the same file.
            string sdCard = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);     
            string dbPath = Path.Combine(sdCard, "dnpceAndr.db3");

            databaseName = dbPath;
        }

        /// <summary>
        /// Replaces any earlier list. Order is binding: each CREATE INDEX follows the CREATE TABLE
        /// it refers to, and a statement that fails stops the build in Ols_Database. The list has
        /// no ALTER or DROP steps, so it only fits an empty file.
        /// </summary>
        public void Ols_ScriptList()
        {
            dbScriptList = new ArrayList();
			
			// VER is the primary key, so the table holds at most one row per version number. The
			// check reads only the first row it gets back.
			dbScriptList.Add("CREATE TABLE TBLDBVER ( VER integer , PRIMARY KEY  ( VER )  ) ");
			dbScriptList.Add(" INSERT INTO TBLDBVER(VER)VALUES(" + DBVersiyon.ToString()+ ")");

            // Most tables start their key with SirketKod, and many add SubeKod, so data for
            // several companies and branches can sit side by side. Here that means one parameter
            // row per company and branch.
            dbScriptList.Add("CREATE TABLE TblParam (SirketKod nvarchar(15),SubeKod integer, Sifre nvarchar(20), IsIskDegis boolean, IsAltIskDegis boolean, IsFiyatDegis boolean, IsIskAltSinir boolean, IsFiyatSinir boolean, IsKlmVadeDegis boolean, IsCihazKosulYok boolean, IsHizliBarkod boolean, IsKalemOtoEkle boolean, IsKalemBirles boolean, IsKayitKalemBirles boolean, IsAktarKalemBirles boolean, IsTahMakYaz boolean, IsPDAAracYukle boolean, IsSayFarPlasAt boolean, IsPlasCariBakiye boolean, IsOdenCS boolean, DepoKod nvarchar(10), IadeDepoKod nvarchar(10), MerkezDepoKod nvarchar(10),NakitKasaKod nvarchar(10), KrediKasaKod nvarchar(10), YazPort nvarchar(10),MaxCariHar integer, EkParam ntext, Y_Ziyaret boolean, Y_ASip boolean, Y_SSip boolean, Y_AIrs boolean, Y_SIrs boolean, Y_AFat boolean, Y_SFat boolean, Y_Tahsilat boolean, Y_BosGec boolean, Y_NotAl boolean, Y_YeniMus boolean, Y_Servis boolean, Y_EkUyg boolean, Y_SvIrs boolean, Y_GirCik boolean, Y_Sayim boolean, Y_VeriAl boolean, Y_VeriGonder boolean, Y_Birebir boolean,CihazKod nvarchar(20),Miktar_Ondalik float,Fiyat_Ondalik float, Oran_Ondalik float, Tutar_Ondalik float, IsIskGor boolean, IsDKurGor boolean, IsDKurGir boolean, IsMik2Kull boolean, IsMik2Gir boolean, IsMik2Koli boolean, ASipDz nvarchar(20),SSipDz nvarchar(20), AIrsDz nvarchar(20), SIrsDz nvarchar(20), AFatDz nvarchar(20), SFatDz nvarchar(20), SvIrsDz nvarchar(20),NakitTahDz nvarchar(20),KrediTahDz nvarchar(20),CekTahDz nvarchar(20),SenetTahDz nvarchar(20),  PRIMARY KEY  ( SirketKod,SubeKod )  ) ");

            dbScriptList.Add("CREATE TABLE TblStok (SirketKod nvarchar(15),SubeKod integer,StokKod nvarchar(35),StokIsim nvarchar(60),StokKisaIsim nvarchar(25),AlKdv float,SatKdv float,IadeKdv float,Tip nvarchar(1),IsRakip boolean,IsPenetSay boolean,Grup1Kod nvarchar(10),Grup2Kod nvarchar(10),Grup3Kod nvarchar(10),Grup4Kod nvarchar(10),Grup5Kod nvarchar(10),Grup6Kod nvarchar(10),Grup7Kod nvarchar(10),Grup8Kod nvarchar(10),Grup9Kod nvarchar(10),Grup10Kod nvarchar(10),SatBirimEtk nvarchar(3),SatisMin float,SatisKat float,DepoKod nvarchar(10),OKodS1 nvarchar(30), OKodS2 nvarchar(30), OKodS3 nvarchar(30), OKodS4 nvarchar(30), OKodS5 nvarchar(30), OKodS6 nvarchar(30), OKodS7 nvarchar(30), OKodS8 nvarchar(30), OKodS9 nvarchar(30), OKodS10 nvarchar(30), BirimEtk_1 nvarchar(3),Pay_1 float, Payda_1 float, Barkod_1 nvarchar(35),AmbalajKod_1 nvarchar(10),SonFiyat_1 float, IsKdvDah_1 boolean,BirimEtk_2 nvarchar(3),Pay_2 float, Payda_2 float, Barkod_2 nvarchar(35),AmbalajKod_2 nvarchar(10),SonFiyat_2 float, IsKdvDah_2 boolean,BirimEtk_3 nvarchar(3),Pay_3 float, Payda_3 float, Barkod_3 nvarchar(35),AmbalajKod_3 nvarchar(10),SonFiyat_3 float, IsKdvDah_3 boolean,BirimEtk_4 nvarchar(3),Pay_4 float, Payda_4 float, Barkod_4 nvarchar(35),AmbalajKod_4 nvarchar(10),SonFiyat_4 float, IsKdvDah_4 boolean,DepoMik float,Alan1 float,IsGirSeri bit,  PRIMARY KEY  ( SirketKod,StokKod )  ) ");

            // Each index leads with SirketKod. A query that does not filter on SirketKod cannot
            // seek on them by the group column alone.
            dbScriptList.Add("CREATE INDEX IX_TblStok_Grup1 ON TblStok  ( SirketKod,Grup1Kod  )  ");
            dbScriptList.Add("CREATE INDEX IX_TblStok_Grup2 ON TblStok  ( SirketKod,Grup2Kod  )  ");
            dbScriptList.Add("CREATE INDEX IX_TblStok_Grup3 ON TblStok  ( SirketKod,Grup3Kod  )  ");
            dbScriptList.Add("CREATE INDEX IX_TblStok_Grup4 ON TblStok  ( SirketKod,Grup4Kod  )  ");
            dbScriptList.Add("CREATE INDEX IX_TblStok_Grup5 ON TblStok  ( SirketKod,Grup5Kod  )  ");
            dbScriptList.Add("CREATE INDEX IX_TblStok_Grup12 ON TblStok  ( SirketKod,Grup1Kod, Grup2Kod  )  ");
			
            dbScriptList.Add("CREATE TABLE TblStGrup (SirketKod nvarchar(15),SubeKod integer,Id integer,Kod1 nvarchar(10),IKod1 nvarchar(30),Kod2 nvarchar(10),IKod2 nvarchar(30),Kod3 nvarchar(10),IKod3 nvarchar(30),Kod4 nvarchar(10),IKod4 nvarchar(30),Kod5 nvarchar(10),IKod5 nvarchar(30),Kod6 nvarchar(10),IKod6 nvarchar(30),Kod7 nvarchar(10),IKod7 nvarchar(30),Kod8 nvarchar(10),IKod8 nvarchar(30),Kod9 nvarchar(10),IKod9 nvarchar(30),Kod10 nvarchar(10),IKod10 nvarchar(30), PRIMARY KEY  ( SirketKod,Id )  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblStGrup_SirketSube ON TblStGrup  ( SirketKod,SubeKod  )  ");

            dbScriptList.Add("CREATE TABLE TblStokBarkod (SirketKod nvarchar(15),Id Integer, StokKod nvarchar(35),Barkod nvarchar(35),Birim nvarchar(3), PRIMARY KEY  ( SirketKod,Id )  ) ");

            dbScriptList.Add("CREATE TABLE TblCari (SirketKod nvarchar(15),SubeKod integer, CariKod nvarchar(15), BarkodNo nvarchar(35), Unvan nvarchar(60), KisaUnvan nvarchar(30), MerkezCariKod nvarchar(15), Adres1 nvarchar(50),Adres2 nvarchar(50),PostaKod nvarchar(5),IlKod nvarchar(3),IlAd nvarchar(30),Ilce nvarchar(30),TekelRuhsatNo nvarchar(15),Vd nvarchar(30),Vn nvarchar(15),Tel1 nvarchar(15),Tel2 nvarchar(15),Fax1 nvarchar(15),Fax2 nvarchar(15),Mobile nvarchar(15),OdemeTip nvarchar(1),VadeGun integer,IsKdvMuaf boolean,IsBloke nvarchar(1),IsZincir boolean,IsMrkIskonto boolean,FiyatListeKod nvarchar(10),FiyatGrupKod nvarchar(10),KdvGrupKod nvarchar(10),Grup1Kod nvarchar(10),Grup2Kod nvarchar(10),Grup3Kod nvarchar(10),Grup4Kod nvarchar(10),Grup5Kod nvarchar(10),Grup6Kod nvarchar(10),Grup7Kod nvarchar(10),Grup8Kod nvarchar(10),Grup9Kod nvarchar(10),Grup10Kod nvarchar(10),RiskLimit float,Teminat float,IsSipRisk nvarchar(1),IsIrsRisk nvarchar(1),IsFatRisk nvarchar(1),BBakiye float,ABakiye float,OKodS1 nvarchar(30),OKodS2 nvarchar(30),OKodS3 nvarchar(30),OKodS4 nvarchar(30),OKodS5 nvarchar(30),OKodS6 nvarchar(30),OKodS7 nvarchar(30),OKodS8 nvarchar(30),OKodS9 nvarchar(30),OKodS10 nvarchar(30),OKodN1 float,OKodN2 float,OKodN3 float,OKodN4 float,OKodN5 float,Yetkili1 nvarchar(50),Yetkili2 nvarchar(50),IsZiyaret boolean,IsYeni boolean,PIsk1 nvarchar(10),PIsk2 nvarchar(10),PIsk3 nvarchar(10),PIsk4 nvarchar(10),PIsk5 nvarchar(10),PIsk6 nvarchar(10),PIsk7 nvarchar(10),PIsk8 nvarchar(10),PIsk9 nvarchar(10),PIsk10 nvarchar(10),PIsk11 nvarchar(10),PIsk12 nvarchar(10),VadeGunRisk integer, VadeTutarRisk float, H_VadeGunRisk integer, H_VadeTutarRisk float, PlasBorc float,PlasAlacak float,RiskCekOran float, RiskCekCiroOran float, RiskSenetOran float, RiskSenetCiroOran float, RiskSiparisOran float, RiskCekTutar float, RiskCekCiroTutar float, RiskSenetTutar float, RiskSenetCiroTutar float, RiskSiparisTutar float,  PRIMARY KEY  ( SirketKod,CariKod )  ) ");

            dbScriptList.Add("CREATE TABLE TblRota( SirketKod nvarchar(15), SubeKod integer, RotaKod nvarchar(10),  Id Integer,  CariKod nvarchar(15), OncelikSiraNo integer, RPlanKod nvarchar(10),   PRIMARY KEY   ( SirketKod,SubeKod, Id )  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblRota_SirketStok ON TblRota  ( SirketKod,SubeKod  )  ");
            dbScriptList.Add("CREATE INDEX IX_TblRota_SirketSubePlan ON TblRota  ( SirketKod,SubeKod,RPlanKod  )  ");

            dbScriptList.Add("CREATE TABLE TblRotaPlan( SirketKod nvarchar(15), SubeKod integer, RPlanKod nvarchar(10),  BasTarih nvarchar(20), BitTarih nvarchar(20), KacHaftadaBir integer, KacGundeBir integer,  IsPazartesi boolean,  IsSali boolean,  IsCarsamba boolean, IsPersembe boolean,  IsCuma boolean,  IsCumartesi boolean,  IsPazar boolean,   PRIMARY KEY   ( SirketKod,SubeKod, RPlanKod )  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblRotaPlan_Tarih ON TblRotaPlan  ( BasTarih,BitTarih  )  ");

            // TblDoviz and TblDovizKur are keyed by the currency code alone, so one set of
            // currencies and rates is shared by all companies in the file. The same holds for the
            // other tables whose key has no SirketKod: TblPdaDizayn, TblBarkodTip, TblAytRisk,
            // TblLisk and TblGurmeOdmTip.
            dbScriptList.Add("CREATE TABLE TblDoviz (Doviz nvarchar(3),Onda tinyint,IsVarsayilan boolean, AltBirim nvarchar(3),AltBirimAcklm nvarchar(15), PRIMARY KEY  ( Doviz )  ) ");
            dbScriptList.Add("CREATE TABLE TblDovizKur (Doviz nvarchar(3),DvzAlis float,DvzSatis float,EfkAlis float,EfkSatis float,  PRIMARY KEY  ( Doviz )  ) ");

            dbScriptList.Add("CREATE TABLE TblCaUrun (SirketKod nvarchar(15),Id Integer, SubeKod integer, StokKod nvarchar(35),CariKod nvarchar(15),YStokKod nvarchar(35),YStokAd nvarchar(60),GrupKod nvarchar(10),GrupNo tinyint,Tip nvarchar(1), PRIMARY KEY  ( SirketKod,Id )  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblCaUrun_SirketSubeStokCari ON TblCaUrun  ( SirketKod,SubeKod,StokKod,CariKod  )  ");

            dbScriptList.Add("CREATE TABLE TblFiyatDetay (SirketKod nvarchar(15),Id Integer, SubeKod integer, Tip nvarchar(1),StokKod nvarchar(35),Kod nvarchar(15),BasSaat nvarchar(4),BitSaat nvarchar(4),Fiyat float,Doviz nvarchar(3),IsKdvDah boolean,Kdv float,BirimEtk nvarchar(3),CariKod nvarchar(15),IsIsk boolean, GrupNo int,USira int,Lokasyon nvarchar(10),  PRIMARY KEY  ( SirketKod,Id )  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblFiyatDetay_SirketSubeStok ON TblFiyatDetay  ( SirketKod,SubeKod,StokKod,BirimEtk,Tip,Kod  )  ");
            dbScriptList.Add("CREATE INDEX IX_TblFiyatDetay_SirketSubeStok2 ON TblFiyatDetay  ( SirketKod,SubeKod,StokKod,BirimEtk,Tip,CariKod  )  ");
            dbScriptList.Add("CREATE INDEX IX_TblFiyatDetay_Sira ON TblFiyatDetay  ( SirketKod,SubeKod,USira  )  ");

            dbScriptList.Add("CREATE TABLE TblAracDepo (SirketKod nvarchar(15),SubeKod integer, StokKod nvarchar(35),AracMiktar float, Giden float,Miktar2 float, Devir float,  PRIMARY KEY  ( SirketKod,SubeKod,StokKod )  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblAracDepo_SirketStokSube ON TblAracDepo  ( SirketKod,SubeKod,StokKod  )  ");

            dbScriptList.Add("CREATE TABLE TblSebep (SirketKod nvarchar(15),SubeKod integer, SebepKod nvarchar(10),SebepAcklm nvarchar(30),SebepTip nvarchar(1),IsSat boolean,  PRIMARY KEY  ( SirketKod,SubeKod,SebepKod )  ) ");

            dbScriptList.Add("CREATE TABLE TblCariHar ( SirketKod nvarchar(15), Id Integer,  CariKod nvarchar(15), Tarih nvarchar(12),  VTarih nvarchar(12), FisNo nvarchar(15),  IslemTipAd nvarchar(50), Borc float,  Alacak float, BelgeNo nvarchar(15),    PRIMARY KEY  ( SirketKod,Id )  ) ");

            // Kod is the only NOT NULL column in the schema. An insert into this table that leaves
            // it out fails, and that rule is enforced nowhere else.
            dbScriptList.Add("CREATE TABLE TblPdaDizayn( SirketKod nvarchar(15), DzKod nvarchar(10), Id Integer, Kod integer NOT NULL,  Satir integer,  Sutun integer,  Genislik integer,  Hiza integer, Format nvarchar(20), NoteX nvarchar(100), Tip nvarchar(1), YazDur integer,   PRIMARY KEY   ( Id )  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblPdaDizayn_Sirket ON TblPdaDizayn  ( SirketKod  )  ");

            dbScriptList.Add("CREATE TABLE TblKosul( SirketKod nvarchar(15), KosulKod nvarchar(10), Tip nvarchar(1), CariAlan nvarchar(50), StokAlan nvarchar(50), BelgeAlan nvarchar(50), CariAlanTip nvarchar(1), StokAlanTip nvarchar(1), BelgeAlanTip nvarchar(1), IsCariAlan boolean, IsStokAlan boolean, IsBelgeAlan boolean, Oncelik integer,   PRIMARY KEY   ( SirketKod,KosulKod )  ) ");

            dbScriptList.Add("CREATE TABLE TblKosulTip( SirketKod nvarchar(15), Kod nvarchar(10), IsKilit boolean, IsGenel boolean, IsNetHesap boolean, IsKotaHaric boolean, OY nvarchar(1), Sira integer, IsMerkez bit,    PRIMARY KEY   ( SirketKod,Kod )  ) ");


            dbScriptList.Add("CREATE TABLE TblKosulDetay( SirketKod nvarchar(15), SubeKod int, Id Integer,  IskId integer, KosulKod nvarchar(10), KosulTipKod nvarchar(10), OT nvarchar(1), Oncelik integer,  IskOran float,  IskTutar float,  Adet float,  IsKilit boolean,  KatOran_1 float, KatOran_2 float,  KatOran_3 float,  KatOran_4 float,  PIskTip1 nvarchar(10),  PIskTip2 nvarchar(10),  PIskTip3 nvarchar(10),  PIskTip4 nvarchar(10),  PIskTip5 nvarchar(10),  PIskTip6 nvarchar(10),  PIskTip7 nvarchar(10),  PIskTip8 nvarchar(10),  PIskTip9 nvarchar(10),  PIskTip10 nvarchar(10),  PIskTip11 nvarchar(10),  PIskTip12 nvarchar(10),  CariAlan nvarchar(50), StokAlan nvarchar(50), BelgeAlan nvarchar(50), CariAlanTip nvarchar(1), StokAlanTip nvarchar(1), BelgeAlanTip nvarchar(1), IsCariAlan boolean,  IsStokAlan boolean,  IsBelgeAlan boolean,  MerkezId int,  IsGelismis boolean,  IsSinir boolean,    PRIMARY KEY   ( SirketKod,Id )  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblKosulDetay_Genel ON TblKosulDetay  ( SirketKod  )  ");

            dbScriptList.Add("CREATE TABLE TblKosulDetayEk( SirketKod nvarchar(15), SubeKod integer, Id Integer,  IskId integer, KosulTipKod nvarchar(10),  KosulKod nvarchar(10),  Adet float, Tip nvarchar(1), S_Deger nvarchar(50), S_Deger2 nvarchar(50), T_Deger nvarchar(12),  T_Deger2 nvarchar(12),  F_Deger float,  F_Deger2 float,  MerkezId int,  IsGelismis boolean,  IsSinir boolean,   PRIMARY KEY   ( SirketKod,Id )  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblKosulDetayEk_Sirket ON TblKosulDetayEk  ( SirketKod,SubeKod,KosulKod,KosulTipKod,Adet,Tip,S_Deger  )  ");

            // In SQLite a column declared "Integer PRIMARY KEY" becomes the rowid. Inserting NULL
            // or leaving it out assigns the next number. TblSepetKat, TblSepetKalem, OutTahsilat,
            // OutZiyaret, OutSayim, OutSayimOff and OutGPSZiyaret use the same form. Tables whose
            // key is a composite such as (SirketKod, Id) get no such number, and the inserting
            // code must supply Id.
            dbScriptList.Add("CREATE TABLE TblVade( SirketKod nvarchar(15), Id Integer PRIMARY KEY,  IskId integer, Tip nvarchar(1), S_Deger nvarchar(50), S_Deger2 nvarchar(50), T_Deger nvarchar(12),  T_Deger2 nvarchar(12),  F_Deger float,  F_Deger2 float,  VadeGun integer,  VadeKod nvarchar(10), KosulTipKod nvarchar(10),  KosulKod nvarchar(10), OT nvarchar(1), Oncelik integer,  IskOran float,  IskTutar float,  IsKilit boolean,  PIskTip1 nvarchar(10),  PIskTip2 nvarchar(10),  PIskTip3 nvarchar(10),  PIskTip4 nvarchar(10),  PIskTip5 nvarchar(10),  PIskTip6 nvarchar(10),  PIskTip7 nvarchar(10),  PIskTip8 nvarchar(10),  PIskTip9 nvarchar(10),  PIskTip10 nvarchar(10),  PIskTip11 nvarchar(10),  PIskTip12 nvarchar(10),  CariAlan nvarchar(50), StokAlan nvarchar(50), BelgeAlan nvarchar(50), CariAlanTip nvarchar(1), StokAlanTip nvarchar(1), BelgeAlanTip nvarchar(1), IsCariAlan boolean,  IsStokAlan boolean,  IsBelgeAlan boolean  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblVade_Sirket ON TblVade  ( SirketKod,KosulKod,Oncelik  )  ");
            dbScriptList.Add("CREATE INDEX IX_TbVade_2 ON TblVade  ( SirketKod,KosulKod,S_Deger  )  ");
            dbScriptList.Add("CREATE INDEX IX_TblVade_3 ON TblVade  ( S_Deger )  ");

            // SQLite does not enforce the lengths in nvarchar(n), and it treats boolean and bit as
            // numeric affinity. Longer strings are stored as given, so any length limit must be
            // kept by the code that writes the rows.
            dbScriptList.Add("CREATE TABLE TblSepetUst( SirketKod nvarchar(15), SepetKod nvarchar(10), Tanim nvarchar(30), Tip nvarchar(1),  IsFix boolean,  PIskTip1 nvarchar(10),  PIskTip2 nvarchar(10),  PIskTip3 nvarchar(10),  PIskTip4 nvarchar(10),  PIskTip5 nvarchar(10),  PIskTip6 nvarchar(10),  PIskTip7 nvarchar(10),  PIskTip8 nvarchar(10),  PIskTip9 nvarchar(10),  PIskTip10 nvarchar(10),  PIskTip11 nvarchar(10),  PIskTip12 nvarchar(10),  KlmIsk int,   PRIMARY KEY   ( SirketKod,SepetKod )  ) ");

            dbScriptList.Add("CREATE TABLE TblSepetKat( SirketKod nvarchar(15), Id Integer PRIMARY KEY,  SepetKod nvarchar(10), KosulToplam float,  VermeToplam float  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblSepetKat_SirketSepet ON TblSepetKat  ( SirketKod,SepetKod  )  ");

            dbScriptList.Add("CREATE TABLE TblSepetKalem( SirketKod nvarchar(15) , Id Integer PRIMARY KEY,  SepetKod nvarchar(10), Kod nvarchar(35),  Tip nvarchar(1), GrupNo integer,  Deger float,  Birim nvarchar(3),  Isk float,  Fiyat float  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblSepetKalem_SirketSepet ON TblSepetKalem  ( SirketKod,SepetKod  )  ");

            dbScriptList.Add("CREATE TABLE TblBelgeOzelKod (SirketKod nvarchar(15),SubeKod integer, OzelKod nvarchar(10),OzelKodAcklm nvarchar(30),Sira integer,   PRIMARY KEY  ( SirketKod,SubeKod,OzelKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblSirket (SirketKod nvarchar(15),SubeKod integer, SirketTanim nvarchar(60),SubeAd nvarchar(30),  PRIMARY KEY  ( SirketKod,SubeKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblCaGrup (SirketKod nvarchar(15),GrupKod nvarchar(10),GrupNo integer, GrupAd nvarchar(30),   PRIMARY KEY  ( SirketKod,GrupKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblKrediGOde (SirketKod nvarchar(15),SubeKod integer, Kod nvarchar(10),Tanim nvarchar(30),  PRIMARY KEY  ( SirketKod,SubeKod,Kod )  ) ");
            dbScriptList.Add("CREATE TABLE TblCariSatisCok (SirketKod nvarchar(15),CariKod nvarchar(15),StokKod nvarchar(35),   PRIMARY KEY  ( SirketKod,CariKod,StokKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblCariSatisAz (SirketKod nvarchar(15),CariKod nvarchar(15),StokKod nvarchar(35),   PRIMARY KEY  ( SirketKod,CariKod,StokKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblSatisCok (SirketKod nvarchar(15),StokKod nvarchar(35),  PRIMARY KEY  ( SirketKod,StokKod )  ) ");
            
            dbScriptList.Add("CREATE TABLE TblIrsNo (SirketKod nvarchar(15),Seri nvarchar(30),   PRIMARY KEY  ( SirketKod,Seri )  ) ");
            dbScriptList.Add("CREATE TABLE TblCariKapat ( SirketKod nvarchar(15), Id Integer,  CariKod nvarchar(15), Ba integer,  Tarih nvarchar(12),  VTarih nvarchar(12), FisNo nvarchar(15),  IslemTipAd nvarchar(50), Tutar float,  Kapatilan float, Kullanilan float,   PRIMARY KEY  ( SirketKod,Id )  ) ");

            dbScriptList.Add("CREATE TABLE TblLokalDepo (SirketKod nvarchar(15),SubeKod int, DepoKod nvarchar(10),Tanim nvarchar(30),OKod1S nvarchar(30),   PRIMARY KEY  ( SirketKod,SubeKod,DepoKod )  ) ");
            // The key spans seven columns, so a bound is unique only for the full combination of
            // stock, customer and limit kind. A second row with the same seven values fails the
            // insert.
            dbScriptList.Add("CREATE TABLE TblOranSinir (SirketKod nvarchar(15),SubeKod int, SKod nvarchar(30),STip nvarchar(1),CKod nvarchar(15),CTip nvarchar(1),SinirTip nvarchar(1),IsKalem boolean,AltSinir float,UstSinir float,  PRIMARY KEY  ( SirketKod,SubeKod,SKod,STip,CKod,CTip,SinirTip )  ) ");
            dbScriptList.Add("CREATE TABLE TblFiyatIndeks (SirketKod nvarchar(15),SubeKod int, Kod nvarchar(10),Oran float,  PRIMARY KEY  ( SirketKod,Kod )  ) ");
            dbScriptList.Add("CREATE TABLE TblFiyatIndeksDt (SirketKod nvarchar(15),SubeKod int, Kod nvarchar(10),RKod nvarchar(35),RTip nvarchar(2),Tip nvarchar(2),  PRIMARY KEY  ( SirketKod,SubeKod,Kod,RKod,RTip,Tip )  ) ");
            dbScriptList.Add("CREATE TABLE TblArac (SirketKod nvarchar(15),SubeKod int, AracKod nvarchar(10),PlakaNo nvarchar(15),   PRIMARY KEY  ( SirketKod,AracKod )  ) ");
 
            dbScriptList.Add("CREATE TABLE TblBarkodTip (Id int, SirketKod nvarchar(15),BarDizayn nvarchar(50),BarKisit nvarchar(50),  PRIMARY KEY  ( Id )  ) ");

            dbScriptList.Add("CREATE TABLE TblTefat ( SirketKod nvarchar(15), Id Integer,  CariKod nvarchar(15), Tarih nvarchar(12),  VTarih nvarchar(12), Gun integer,  FisNo nvarchar(15),  IslemTipAd nvarchar(50), Borc float,  Alacak float,  PRIMARY KEY  ( SirketKod,Id )  ) ");

            dbScriptList.Add("CREATE TABLE TblAytRisk ( CariKod nvarchar(15), ToplamRisk float,  ToplamBorc float,  CekBorcu float,  Borc float,  GecikenBorc float,  GecikenGun integer,   PRIMARY KEY  ( CariKod )  ) ");
            
            dbScriptList.Add("CREATE TABLE TblStokHar ( SirketKod nvarchar(15), SubeKod integer,  CariKod nvarchar(15), Id Integer,  Tarih nvarchar(12),  VTarih nvarchar(12), FisNo nvarchar(15),  BelgeNo nvarchar(12),  GenelToplam float,  StokKod nvarchar(15), StokIsim nvarchar(60), Miktar float,  Fiyat float, NetTutar float,   PRIMARY KEY  ( SirketKod,Id )  ) ");
            
            dbScriptList.Add("CREATE TABLE TblAlakasyon (SirketKod nvarchar(15),Kod nvarchar(10), StokTip nvarchar(2), StokKod nvarchar(35),CariTip nvarchar(2),CariKod nvarchar(15),Miktar float,Giden float,Sira int,  PRIMARY KEY  ( SirketKod,Kod,StokTip,StokKod,CariTip,CariKod )  ) ");
            
            dbScriptList.Add("CREATE TABLE TblSarjDetay (SirketKod nvarchar(15),Kod nvarchar(10), StokKod nvarchar(35),Sira int,  PRIMARY KEY  ( SirketKod,Kod,StokKod )  ) ");
            dbScriptList.Add("CREATE INDEX IX_TblSarjDetay ON TblSarjDetay  ( SirketKod,Kod,StokKod  )  ");
            
            dbScriptList.Add("CREATE TABLE TblPlasYasak (Id integer, SirketKod nvarchar(15),CariAlan nvarchar(30), CariDeger nvarchar(15), StokAlan nvarchar(30), StokDeger nvarchar(35),    PRIMARY KEY  ( SirketKod, Id )  ) ");
            
            dbScriptList.Add("CREATE TABLE TblLisk (Id integer, SirketKod nvarchar(15),CariOKod1S nvarchar(30), BelgeOKod1S nvarchar(30), Var1 nvarchar(200), Var2 nvarchar(200), Var3 nvarchar(200), Var4 nvarchar(200), Var5 nvarchar(200), Tip integer, Tur integer, StokKod nvarchar(30), Kosul nvarchar(200), Formul nvarchar(200), BdlStokKod nvarchar(30), BdlBirim nvarchar(3),    PRIMARY KEY  ( Id )  ) ");
            
            dbScriptList.Add("CREATE TABLE TblKosulDetayGl (Id integer, IskId integer, SirketKod nvarchar(15),SubeKod int, Minm float, Maxm float, Hedef float, KosBag integer,VerBag integer, Tip nvarchar(1), KVTip integer, StokTip integer, Kod nvarchar(35), Deger float, MaxKat float, Birim integer, RefId integer,   PRIMARY KEY  ( SirketKod,Id )  ) ");
            
            dbScriptList.Add("CREATE TABLE TblOzelGrp (SirketKod nvarchar(15),Kod nvarchar(10), DKod nvarchar(35), Miktar float, Tip integer,   PRIMARY KEY  ( SirketKod,Kod,DKod,Tip )  ) ");
            dbScriptList.Add("CREATE TABLE TblStokDepo (SirketKod nvarchar(15),SubeKod integer, StokKod nvarchar(35), DepoMik float,   PRIMARY KEY  ( SirketKod,SubeKod,StokKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblOneriSiparis (SirketKod nvarchar(15),SubeKod integer, CariKod nvarchar(15), StokKod nvarchar(35), Oneri float,    PRIMARY KEY  ( SirketKod,SubeKod,CariKod,StokKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblSecimler (SirketKod nvarchar(15),SecimKod nvarchar(15), Acklm nvarchar(35),    PRIMARY KEY  ( SirketKod,SecimKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblSecimCari (SirketKod nvarchar(15),SecimKod nvarchar(10), CariKod nvarchar(15), Val float,    PRIMARY KEY  ( SirketKod,SecimKod,CariKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblCokluStokDepo (SirketKod nvarchar(15),SubeKod integer, StokKod nvarchar(35), DepoKod nvarchar(10), DepoMik float,    PRIMARY KEY  ( SirketKod,SubeKod,StokKod,DepoKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblYatirimBilgi (SirketKod nvarchar(15),StokKod nvarchar(35), CariKod nvarchar(15), Miktar float,    PRIMARY KEY  ( SirketKod,StokKod,CariKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblStokSira (SirketKod nvarchar(15),StokKod nvarchar(10), Sira int,   PRIMARY KEY  ( SirketKod,StokKod )  ) ");
            dbScriptList.Add("CREATE TABLE TblAcikSiparis ( SirketKod nvarchar(15), SubeKod integer,  CariKod nvarchar(15), Id Integer,  StokKod nvarchar(35),  StokIsim nvarchar(60),  Tarih nvarchar(20),   FisNo nvarchar(15),  Miktar float,  Kalan float,  CONSTRAINT PK_TblAcikSiparis PRIMARY KEY  ( SirketKod,Id )  ) ");
            dbScriptList.Add("CREATE TABLE TblButceBilgi (SirketKod nvarchar(15),SubeKod integer, Ay integer, CariKod nvarchar(15), OKod1S nvarchar(30),Brut float, Net float, Butce float, GTN float,  CONSTRAINT PK_TblButceBilgi PRIMARY KEY  ( SirketKod,SubeKod,CariKod,Ay,OKod1S )  ) ");
            

            // Out tables declare dates as datetime, while the Tbl tables hold them in nvarchar
            // columns. SQLite has no date storage class, so the stored form is whatever the
            // writing code and the provider produce. Comparisons and index order on those columns
            // are those of the stored values.
            dbScriptList.Add("CREATE TABLE OutBelge( SirketKod nvarchar(15), SubeKod integer, Id Integer,  BelgeNo nvarchar(12), BelgeTip nvarchar(1), BelgeTur nvarchar(1), BelgeCins nvarchar(1), CariKod nvarchar(15), BTarih datetime, VTarih datetime, STarih datetime, Unvan nvarchar(60), Adres1 nvarchar(50), Adres2 nvarchar(50), Vd nvarchar(15), Vn nvarchar(15), TesCariKod nvarchar(15), TesAdres1 nvarchar(50), TesAdres2 nvarchar(50), TesVd nvarchar(15), TesVn nvarchar(15), VadeGun integer, PTarih datetime, ITarih datetime, IsYazdir boolean, IsIptal boolean, OdemeTip nvarchar(1), AIsk1 float, AIsk1Tutar float, AIsk1Tip nvarchar(1), AIsk1Id integer, AIsk2 float, AIsk2Tutar float, AIsk2Tip nvarchar(1), AIsk2Id integer, AIsk3 float, AIsk3Tutar float, AIsk3Tip nvarchar(1), AIsk3Id integer, AIsk4 float, AIsk4Tutar float, AIsk4Tip nvarchar(1), AIsk4Id integer, AIsk5 float, AIsk5Tutar float, AIsk5Tip nvarchar(1), AIsk5Id integer, IptalSebepKod nvarchar(10), OKod1S nvarchar(30), OKod2S nvarchar(30), OKod3S nvarchar(30), OKod4S nvarchar(30), OKod5S nvarchar(30), Acklm1 nvarchar(50), Acklm2 nvarchar(50), Acklm3 nvarchar(50), Acklm4 nvarchar(50), Acklm5 nvarchar(50), Acklm6 nvarchar(50), Acklm7 nvarchar(50), Acklm8 nvarchar(50), Acklm9 nvarchar(50), Acklm10 nvarchar(50), BrutTutar float,  AltIskTutar float, KalemIskTutar float, KapakIskTutar float,  MasrafTutar float,  IlaveTutar float,  VerAmbTutar float,  AlAmbTutar float,  KdvTutar float,  NetTutar float,  GenelToplam float,  IsGonder boolean, IsKdvDah boolean, TevkifatPay float,  TevkifatPayda float,  TevkifatTutar float,  EkMaliyetTutar float,  OtvTutar float,  RotaKod nvarchar(10),   PRIMARY KEY   ( SirketKod,Id )  ) ");
            dbScriptList.Add("CREATE TABLE OutBelgeDetay( SirketKod nvarchar(15), SubeKod integer,  Id integer,  BelgeId integer,  FisNo nvarchar(15), StokKod nvarchar(35), Kdv float, Miktar float, BazMiktar float, Birim nvarchar(3), Fiyat float,  IsKdvDah boolean,  Gc integer, KalemTip nvarchar(1), Tarih datetime,  VTarih datetime,  VadeGun integer,  SonKullTarih datetime, BelgeTip nvarchar(1), BelgeTur nvarchar(1), BelgeCins nvarchar(1), SebepKod nvarchar(10), CariKod nvarchar(15), ReyonKod nvarchar(10), EmanetMiktar float,  ParasalMiktar float,  Miktar2 float,  CikisTip nvarchar(2),  Isk1 float,  Isk1Id integer,  Isk1Tutar float,  Isk2 float,  Isk2Id integer,  Isk2Tutar float,  Isk3 float,  Isk3Id integer,  Isk3Tutar float,  Isk4 float,  Isk4Id integer,  Isk4Tutar float,  Isk5 float,  Isk5Id integer,  Isk5Tutar float,  Isk6 float,  Isk6Id integer,  Isk6Tutar float,  Isk7 float,  Isk7Id integer,  Isk7Tutar float,  Isk8 float,  Isk8Id integer,  Isk8Tutar float,  Isk9 float,  Isk9Id integer,  Isk9Tutar float,  Isk10 float,  Isk10Id integer,  Isk10Tutar float,  Isk11 float,  Isk11Id integer,  Isk11Tutar float,  Isk12 float,  Isk12Id integer,  Isk12Tutar float,  Isk1KO1 float,  Isk1KO2 float,  Isk1KO3 float,  Isk1KO4 float,  Isk2KO1 float,  Isk2KO2 float,  Isk2KO3 float,  Isk2KO4 float,  Isk3KO1 float,  Isk3KO2 float,  Isk3KO3 float,  Isk3KO4 float,  Isk4KO1 float,  Isk4KO2 float,  Isk4KO3 float,  Isk4KO4 float,  Isk5KO1 float,  Isk5KO2 float,  Isk5KO3 float,  Isk5KO4 float , Isk6KO1 float , Isk6KO2 float,  Isk6KO3 float,  Isk6KO4 float,  Isk7KO1 float,  Isk7KO2 float,  Isk7KO3 float,  Isk7KO4 float,  Isk8KO1 float,  Isk8KO2 float,  Isk8KO3 float,  Isk8KO4 float,  Isk9KO1 float,  Isk9KO2 float,  Isk9KO3 float,  Isk9KO4 float,  Isk10KO1 float,  Isk10KO2 float,  Isk10KO3 float,  Isk10KO4 float,  Isk11KO1 float,  Isk11KO2 float,  Isk11KO3 float,  Isk11KO4 float,  Isk12KO1 float,  Isk12KO2 float,  Isk12KO3 float,  Isk12KO4 float,  BdlIsk float,  BdlId integer,  BdlIskTutar float,  IsBedelsiz boolean,  IsYuzdeSepet boolean,  BagKalemSira integer,  SepetKod nvarchar(10), SepetId integer, AIsk1Tutar float, AIsk2Tutar float, AIsk3Tutar float, AIsk4Tutar float, AIsk5Tutar float, Doviz nvarchar(3), DovizFiyat float,  DovizKur float,  EkN1 float,  EkN2 float,  EkN3 float,  EkS1 nvarchar(30), EkS2 nvarchar(30), EkS3 nvarchar(30), IlaveTutar float,  BrutTutar float,  AltIskTutar float,  KalemIskTutar float,  KdvTutar float,  NetTutar float,  GenelToplam float,  Acklm nvarchar(50), KdvFiyat float,  TevkifatTutar float,  EkMaliyetTutar float,  OtvOran float,  OtvTutar float,    PRIMARY KEY   ( SirketKod,Id )  ) ");
            dbScriptList.Add("CREATE TABLE OutTahsilat (  SirketKod nvarchar(15), SubeKod integer, Id Integer PRIMARY KEY,  CariKod nvarchar(15), Tarih datetime, VTarih datetime, TTarih datetime, Tip nvarchar(1),  BelgeId Integer, IsBelge boolean, Borclu nvarchar(50), Vd nvarchar(20), Vn nvarchar(20), TcKimNo nvarchar(20), BankaAd nvarchar(30), MakbuzNo nvarchar(20), KrediKartNo nvarchar(50), Acklm nvarchar(50), Tutar float,  Doviz nvarchar(3), DovizTutar float,  DovizKur float,  IsCiro boolean, KPKod nvarchar(10), IsGonder boolean ) ");
            dbScriptList.Add("CREATE TABLE OutAracKm (  SirketKod nvarchar(15), SubeKod integer, BasKm integer,  BitKm integer,    PRIMARY KEY  ( SirketKod,SubeKod )  ) ");
            dbScriptList.Add("CREATE TABLE OutZiyaret (  SirketKod nvarchar(15), SubeKod integer, Id Integer PRIMARY KEY,  CariKod nvarchar(15), RotaKod nvarchar(10), Tarih datetime, BasTarih datetime, BitTarih datetime, Tip nvarchar(1),  Acklm nvarchar(100), Temp nvarchar(1), FaalId nvarchar(50), IsGonder boolean  ) ");
            dbScriptList.Add("CREATE TABLE OutSayim (  SirketKod nvarchar(15), SubeKod integer, Id Integer PRIMARY KEY,  StokKod nvarchar(30), Miktar float,  Miktar2 float  ) ");
            dbScriptList.Add("CREATE TABLE OutSayimOff (  SirketKod nvarchar(15), SubeKod integer, Id Integer PRIMARY KEY,  DepoKod nvarchar(10),  StokKod nvarchar(30), Miktar float,  Miktar2 float  ) ");
            // The key is company, stock and customer, so there is one penetration row per pair.
            // Writing the same pair again fails unless the writer replaces the row.
            dbScriptList.Add("CREATE TABLE OutPenet (  SirketKod nvarchar(15), StokKod nvarchar(30), CariKod nvarchar(15), Miktar float,  Miktar2 float,    PRIMARY KEY  ( SirketKod,StokKod,CariKod)  ) ");
            // OutGPS holds one position per customer per company. OutGPSZiyaret keeps a row for
            // every recorded visit.
            dbScriptList.Add("CREATE TABLE OutGPS (  SirketKod nvarchar(15), CariKod nvarchar(15), GLat nvarchar(30),  GLong nvarchar(30),    PRIMARY KEY  ( SirketKod,CariKod)  ) ");
            
            dbScriptList.Add("CREATE TABLE OutGPSZiyaret (  Id Integer PRIMARY KEY,  Tarih datetime,  SirketKod nvarchar(15), CariKod nvarchar(15), GLat nvarchar(30),  GLong nvarchar(30),  Tip nvarchar(1)  ) ");
            
            dbScriptList.Add("CREATE TABLE OutSecimler (  SirketKod nvarchar(15), CariKod nvarchar(15), SecimKod nvarchar(10),  Val float,   PRIMARY KEY  ( SirketKod,CariKod,SecimKod)  ) ");
            dbScriptList.Add("CREATE TABLE TblGurmeOdmTip (Kod nvarchar(10), Tanim nvarchar(30),    PRIMARY KEY  (Kod )  ) ");
            
            dbScriptList.Add("CREATE TABLE TblGurmeTeslim (SirketKod nvarchar(15),FisNo nvarchar(15), BTarih nvarchar(20), CariUnvan nvarchar(100), Adres nvarchar(200), CariAcklm nvarchar(200), GenelToplam float, CariKod nvarchar(15),   PRIMARY KEY  ( SirketKod,FisNo )  ) ");
            dbScriptList.Add("CREATE TABLE TblGurmeTeslimDt (SirketKod nvarchar(15),FisNo nvarchar(15), Id integer, StokKod nvarchar(35), Miktar float, Birim nvarchar(3), Fiyat float, GenelToplam float,    PRIMARY KEY  ( SirketKod,FisNo,Id )  ) ");
            dbScriptList.Add("CREATE TABLE TblGurmeVaryas (SirketKod nvarchar(15),KalemId integer, VarAd nvarchar(30), Miktar float, Fiyat float,    PRIMARY KEY  ( SirketKod,KalemId,VarAd )  ) ");
            dbScriptList.Add("CREATE TABLE TblStokVaryasyon (SirketKod nvarchar(15), StokKod nvarchar(35), VarAd nvarchar(20), Fiyat float,   PRIMARY KEY  ( SirketKod,StokKod,VarAd )  ) ");
            // VarAd is unique per company here, whatever Tip, GrupNo or GrupKod hold.
            // TblStokVaryasyon allows the same name once per stock.
            dbScriptList.Add("CREATE TABLE TblGenelVaryasyon (SirketKod nvarchar(15), Tip nvarchar(1), VarAd nvarchar(20), GrupNo int, GrupKod nvarchar(10), Fiyat float,  PRIMARY KEY  ( SirketKod,VarAd )  ) ");
        }
		  
        /// <summary>
        /// True when the version stored in TBLDBVER differs from DBVersiyon, whether the stored one
        /// is older or newer. An empty TBLDBVER leaves rVer at 0, which also counts as different.
        /// </summary>
        public bool IsVeritabaniDegisik()
        {
			 int rVer = 0;
			
			 TBaglanti myConn = new TBaglanti(activity);
	         TSorgu myComm = new TSorgu(myConn);
			 
			// Only the first row returned is used. With more than one version row, which one comes
			// back is not fixed by the query.
			myComm.Sorgu_Ac("SELECT * FROM TBLDBVER");
            if (myComm.Kayit_Sonraki())
            {
                rVer = Convert.ToInt32(myComm.Kayit_Deger("VER"));
            }
			
			// The try covers only the toast. A failure there is swallowed so that the command and
			// connection below are still closed.
			try
			{
			 activity.RunOnUiThread(() =>
                   {
                        activity.OnContentChanged();
                        Toast.MakeText(activity, "ver=2.3", ToastLength.Long).Show();
                    });
			}
			catch(Exception)
			{
			}
			
            // The command is closed before its connection.
            myComm.Kapat();
            myComm.Dispose();
            myComm = null;

            myConn.SqlConn.Close();
            myConn.Dispose();
            myConn = null;
			return DBVersiyon != rVer;
        }
		
		
        /// <summary>
        /// Builds a fresh database file from the script list and shows progress in the splash
        /// activity's label. Every call discards the existing file and all of its rows, including
        /// unsent records in the Out tables.
        /// </summary>
        public bool Ols_Database(act_main pSplashAct)
        {
            bool createdDB=false;
			int lastrow = 0;
            try
            {
                // The label is looked up once, before the build starts. The UI-thread callbacks
                // below reuse it.
                TextView lbl = pSplashAct.FindViewById<TextView>(Resource.Id.lblCalismaTarih);
				
				
                // An existing file is removed first, because the script contains only CREATE
                // statements and would fail on tables that already exist.
                if (System.IO.File.Exists(databaseName))
					System.IO.File.Delete(databaseName);
				
                // Creates an empty file for the connection below to open.
                Mono.Data.Sqlite.SqliteConnection.CreateFile(databaseName);

                // Rebuilt here, so DbScriptList matches what this run executes.
                Ols_ScriptList();
               
				TBaglanti myConn = new TBaglanti(pSplashAct);
                TSorgu myComm = new TSorgu(myConn);

                // Each statement runs on its own with no enclosing transaction. If one fails, the
                // earlier ones stay in the file until the delete in the catch removes it.
                for (int i = 0; i < dbScriptList.Count; ++i)
                {
					// Counts the statements attempted. On failure it holds the 1-based position of
					// the failing statement. If the third statement throws, the toast starts with
					// "3:".
					lastrow =lastrow +1;
                    myComm.Sorgu_Calistir(dbScriptList[i].ToString());

                    // A copy taken per iteration is needed because the lambda runs later on the UI
                    // thread. All iterations of a for loop share one i, so reading i there could
                    // show a later value.
                    int current = i + 1;
                    pSplashAct.RunOnUiThread(() =>
                    {
                        // Shows, for example, "Veritabanı oluşturuluyor...5/N", where N is the
                        // number of statements in the list. The label only changes when the UI
                        // thread processes the posted update, so counts may be skipped on screen.
                        lbl.Text = " Veritabanı oluşturuluyor..."+ Convert.ToString(current) +"/"+ dbScriptList.Count.ToString();
                        lbl.PostInvalidate();
                    });
                }

                myComm.Kapat();
                myComm.Dispose();
                myComm = null;

                myConn.Conn_Kapat();
                myConn.Dispose();
                myConn = null;
                createdDB = true;
                return createdDB;
            }
            catch (Exception ex)
            {
                // Removes the partly built file so that a later start does not find a schema that
                // has only some of its tables. File.Delete does not throw when the file is already
                // gone.
                System.IO.File.Delete(databaseName);
                pSplashAct.RunOnUiThread(() =>
                {
                    // Uses the application context rather than the activity to show the toast. The
                    // message carries the statement position, a colon and the exception text.
                    Toast.MakeText(Application.Context,lastrow.ToString() +":"+ ex.Message, ToastLength.Long).Show();
                });
            }
            return createdDB;
        }
    }
}
