// Customers and visits: the customer list, its row actions, customer info and its
// reports, updating a customer, new outlets, the visit screen and the delivery-customer lookup,
// each driven from the app's start through the host on data put into dnpceAndr.db3.
using System;
using System.IO;
using Xunit;

namespace MelmeFen.Tests
{
	public class MusteriZiyaretTests : AppTest, IDisposable
	{
		/// <summary>Company 01 branch 1, three customers on route R1 (plan PL1: every week, every day),
		/// C002 blocked, C005 over its risk limit for orders, C003/C004 branches of C001, C006 off route.</summary>
		internal static readonly string[] Veri =
		{
			"INSERT INTO TblSirket VALUES ('01',1,'Deneme AŞ','Merkez')",
			"INSERT INTO TblParam (SirketKod,SubeKod,Sifre,IsIskDegis,IsAltIskDegis,IsFiyatDegis,IsIskAltSinir,IsFiyatSinir,IsKlmVadeDegis,IsCihazKosulYok,IsHizliBarkod,IsKalemOtoEkle,IsKalemBirles,IsKayitKalemBirles,IsAktarKalemBirles,IsTahMakYaz,IsPDAAracYukle,IsSayFarPlasAt,IsPlasCariBakiye,IsOdenCS,DepoKod,IadeDepoKod,MerkezDepoKod,NakitKasaKod,KrediKasaKod,YazPort,MaxCariHar,EkParam,Y_Ziyaret,Y_ASip,Y_SSip,Y_AIrs,Y_SIrs,Y_AFat,Y_SFat,Y_Tahsilat,Y_BosGec,Y_NotAl,Y_YeniMus,Y_Servis,Y_EkUyg,Y_SvIrs,Y_GirCik,Y_Sayim,Y_VeriAl,Y_VeriGonder,Y_Birebir,CihazKod,Miktar_Ondalik,Fiyat_Ondalik,Oran_Ondalik,Tutar_Ondalik,IsIskGor,IsDKurGor,IsDKurGir,IsMik2Kull,IsMik2Gir,IsMik2Koli,ASipDz,SSipDz,AIrsDz,SIrsDz,AFatDz,SFatDz,SvIrsDz,NakitTahDz,KrediTahDz,CekTahDz,SenetTahDz)" +
			" VALUES ('01',1,'',0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,'D1','D1','D1','K1','K1','',100,'',1,1,1,0,1,0,1,1,1,1,1,1,0,0,0,0,1,1,0,'',2,2,2,2,1,0,0,0,0,0,'','','','','','','','','','','')",
			"INSERT INTO TblCari (SirketKod,SubeKod,CariKod,BarkodNo,Unvan,KisaUnvan,MerkezCariKod,Adres1,Adres2,Vd,Vn,Tel1,Mobile,VadeGun,IsKdvMuaf,IsBloke,IsZincir,IsMrkIskonto,Grup1Kod,RiskLimit,Teminat,IsSipRisk,IsIrsRisk,IsFatRisk,BBakiye,ABakiye,OKodN1,OKodN2,OKodN3,OKodN4,OKodN5,Yetkili1,IsZiyaret,IsYeni,VadeGunRisk,VadeTutarRisk,H_VadeGunRisk,H_VadeTutarRisk,PlasBorc,PlasAlacak) VALUES" +
			" ('01',1,'C001','869001','Ali Market','Ali','','Çarşı 1','Kat 2','Merkez VD','1234567890','5551112233','5321112233',30,0,'',0,0,'G1B',0,0,'D','D','D',500,200,0,0,0,0,0,'Ali Bey',0,0,0,0,0,0,0,0)," +
			" ('01',1,'C002','','Veli Bakkal','','','Pazar 5','','Batı VD','222','5552','',0,0,'E',0,0,'',0,0,'D','D','D',0,0,0,0,0,0,0,'',0,0,0,0,0,0,0,0)," +
			" ('01',1,'C003','','Ali Market Şube 1','','C001','Yol 1','','','','','',0,0,'',0,0,'',0,0,'D','D','D',0,0,0,0,0,0,0,'',0,0,0,0,0,0,0,0)," +
			" ('01',1,'C004','','Ali Market Şube 2','','C001','Yol 2','','','','','',0,0,'',0,0,'',0,0,'D','D','D',0,0,0,0,0,0,0,'',0,0,0,0,0,0,0,0)," +
			" ('01',1,'C005','','Riskli Ltd','','','Sok 9','','X VD','555','5553','',0,0,'',0,0,'',100,0,'K','K','K',500,0,0,0,0,0,0,'',0,0,0,0,0,0,0,0)," +
			" ('01',1,'C006','','Rotasız Büfe','','','Cad 3','','','','','',0,0,'',0,0,'',0,0,'D','D','D',0,0,0,0,0,0,0,'',0,0,0,0,0,0,0,0)",
			"INSERT INTO TblRotaPlan VALUES ('01',1,'PL1','2020-01-06','2030-12-31',1,0,1,1,1,1,1,1,1)",
			"INSERT INTO TblRota VALUES ('01',1,'R1',1,'C001',1,'PL1'),('01',1,'R1',2,'C002',2,'PL1'),('01',1,'R1',3,'C005',3,'PL1')",
			"INSERT INTO TblCaGrup VALUES ('01','G1A',1,'Bakkal'),('01','G1B',1,'Market'),('01','G2A',2,'Kuzey')",
			"INSERT INTO TblSecimler VALUES ('01','S1','Soğutucu'),('01','S2','Raf')",
			"INSERT INTO TblSebep VALUES ('01',1,'B1','Kapalı','B',0)",
			"INSERT INTO TblAcikSiparis VALUES ('01',1,'C001',1,'ST1','Su 0.5L','2024-03-01','SP1',10,4)",
			"INSERT INTO TblCariHar VALUES ('01',1,'C001','240301','240331','F1','Satış Faturası',500,0,'FT1')",
			"INSERT INTO TblStokHar VALUES ('01',1,'C001',1,'240301','240331','F1','FT1',100,'ST1','Su 0.5L',10,10,100)",
		};

		/// <summary>First start builds the database; the data, dnpce.ini (company 01, branch 1, rep P1)
		/// and EkParam go in; the second start loads them, as they load only at start.</summary>
		string Basla(string ekParam = "", params string[] ekSql)
		{
			Host.Start();
			File.WriteAllText(Path.Combine(Home, "dnpce.ini"), "\n\n01\n\n1\nF1\nP1\n\n\n0\n\n0\nE\n\n");
			Sql(Veri);
			Sql("UPDATE TblParam SET EkParam = '" + ekParam + "'");
			Sql(ekSql);
			return Host.Start();
		}

		/// <summary>Main menu "Ziyaret", then the customer at row n and the action picked.</summary>
		string Musteri(int n, int islem)
		{
			Host.Do("row listView1 0");
			Host.Do("row lstMusList " + n);
			return Host.Do("dialog item " + islem);
		}

		public void Dispose()
		{
			Android.Runtime.HostDevices.Latitude = null;
			Android.Runtime.HostDevices.Longitude = null;
		}

		static string Bugun { get { return string.Format("{0:ddMMyy}", DateTime.Today); } }

		[Fact]
		public void MusteriListesi_GununRotasi_PlanliZiyaret_Arama_Siralama_Geri()
		{
			Basla();
			string s = Host.Do("row listView1 0");
			int gun = (int)DateTime.Today.DayOfWeek;
			Assert.Contains("cboMViewList Spinner selected " + (gun == 0 ? 7 : gun) + ":", s);
			Assert.Contains("lstMusList ListView (3 rows)", s);
			Assert.Contains("\"Riskli Ltd\"", s);
			Assert.DoesNotContain("Rotasız Büfe", s);
			Assert.Equal(3L, Scalar("SELECT COUNT(*) FROM OutZiyaret WHERE Tip = 'P' AND Acklm = '" + Bugun + "'"));

			Assert.Contains("lstMusList ListView (6 rows)", Host.Do("spin cboMViewList 0"));
			Host.Do("type edtKisit Şube");
			s = Host.Do("click btnFind");
			Assert.Contains("lstMusList ListView (2 rows)", s);
			Assert.Contains("\"Ali Market Şube 2\"", s);
			Host.Do("type edtKisit");
			s = Host.Do("click btnNameList");
			Assert.Contains("btnNameList Button \"Z-S\"", s);
			Assert.Contains("row 5: imgico ImageView image plus | txtpicklistname TextView \"Veli Bakkal\"", s);
			Assert.Contains("lstMusList ListView (0 rows)", Host.Do("spin cboMViewList 8"));
			Assert.Contains("=== act_main: MainSayfasi ===", Host.Do("click btnBack"));
			// the plan is written once a day, however often the list is loaded
			Host.Do("row listView1 0");
			Assert.Equal(3L, Scalar("SELECT COUNT(*) FROM OutZiyaret WHERE Tip = 'P'"));
		}

		[Fact]
		public void KmZorunlu_BaslangicKmGirilmedenListeAcilmaz()
		{
			Basla("KMZORUNLU");
			Assert.Contains("message: Başlangıç KM girilmeli!", Host.Do("row listView1 0"));
			Host.Do("dialog positive");
			Sql("INSERT INTO OutAracKm VALUES ('01',1,1500,0)");
			Assert.Contains("=== act_main: MusList ===", Host.Do("row listView1 0"));
		}

		[Fact]
		public void MusteriSatiri_Islemleri_ZiyaretBilgiGuncelle_YeniNoktadaDuzelt()
		{
			Basla("", "UPDATE TblCari SET IsYeni = 1 WHERE CariKod = 'C006'");
			Host.Do("row listView1 0");
			string s = Host.Do("row lstMusList 0");
			Assert.Contains("item 2: Bilgi Güncelle", s);
			Assert.Contains("textView1 TextView \"Ali Market\"", Host.Do("dialog item 0"));
			Host.Do("row listvw 6");                              // Ziyaret Sonu: back to the list
			Host.Do("row lstMusList 0");
			Assert.Contains("=== act_main: musInfo ===", Host.Do("dialog item 1"));
			Host.Do("click btnMinf_Kapat");
			Host.Do("row lstMusList 0");
			Assert.Contains("antCariForm_Unvan EditText \"Ali Market\"", Host.Do("dialog item 2"));
			Host.Do("click btnMus_Kapat");
			Host.Do("spin cboMViewList 8");
			Assert.Contains("item 2: Düzelt", Host.Do("row lstMusList 0"));
			Assert.Contains("txtunvan EditText \"Rotasız Büfe\"", Host.Do("dialog item 2"));
		}

		[Fact]
		public void MusteriBilgi_AlanlarBakiye_UcRaporVeGeri()
		{
			Basla();
			string s = Musteri(0, 1);
			Assert.Contains("txtinfolistfirst TextView \"Vade Gün\" | txtinfolistsecond TextView \"30\"", s);
			Assert.Contains("\"Güncel Bakiye\" | txtinfolistsecond TextView \"" + TGenelFuncs.SagaDayali(string.Format("{0:#,##0.00}", 300.0), 14) + "\"", s);
			s = Host.Do("click btnCariInfo_Sp1");
			Assert.Contains("uiKod TextView \"SP1\" | uiAd TextView \"ST1\"", s);
			Assert.Contains("=== act_main: musInfo ===", Host.Do("click RP_ASip_Form_btnANA"));
			s = Host.Do("click btnCariInfo_Sp2");
			Assert.Contains("RPrtCariHarRowMEM1 TextView \"01.03.2024\" | RPrtCariHarRowMEM2 TextView \"31.03.2024\" | RPrtCariHarRowMEM3 TextView \"FT1\"", s);
			Assert.Contains("=== act_main: musInfo ===", Host.Do("click RP_CariHar_Form_btnANA"));
			s = Host.Do("click btnCariInfo_Sp3");
			Assert.Contains("RPrtStHarRowMEM3 TextView \"ST1\" | RPrtStHarRowMEM4 TextView \"Su 0.5L\"", s);
			Assert.Contains("=== act_main: musInfo ===", Host.Do("click RP_StHar_Form_btnANA"));
			Assert.Contains("=== act_main: MusList ===", Host.Do("click btnMinf_Kapat"));
		}

		[Fact]
		public void MusteriGuncelle_ZorunluAlan_Grup_IkiResim_Konum_KaydetVeGonderilecek()
		{
			Basla();
			string s = Musteri(0, 2);
			Assert.Contains("spnCariForm_Grup1 Spinner selected 2: txtspinner TextView \"Market\"", s);
			Host.Do("type antCariForm_Tel");
			Assert.Contains("message: Lütfen Tel. giriniz!", Host.Do("click btnMus_Ok"));
			Host.Do("dialog positive");
			Host.Do("type antCariForm_Tel 5550000000");
			Host.Do("spin spnCariForm_Grup1 1");
			Host.Do("spin spnCariForm_Grup2 1");
			Host.Do("click btnSrmCek1");
			Host.Do("photo");
			Host.Do("click btnSrmCek2");
			Host.Do("photo");
			Host.Do("gps 41.5 29.25");
			Assert.Contains("Konumlama başarıyla alındı!", Host.Do("click btnCariForm_Gps"));
			Host.Do("dialog positive");
			Assert.Contains("=== act_main: MusList ===", Host.Do("click btnMus_Ok"));

			Assert.Equal("5550000000|G1A|G2A|1", Scalar("SELECT Tel1||'|'||Grup1Kod||'|'||Grup2Kod||'|'||IsYeni FROM TblCari WHERE CariKod = 'C001'"));
			foreach (string resim in new[] { "OKodS7||OKodS8", "OKodS9||OKodS10" })
			{
				string ad = (string)Scalar("SELECT " + resim + " FROM TblCari WHERE CariKod = 'C001'");
				Assert.StartsWith("act", ad);
				Assert.True(File.Exists(Path.Combine(Home, ad)), ad);
			}
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM OutGPS WHERE CariKod = 'C001' AND GLat = '" + 41.5 + "' AND GLong = '" + 29.25 + "'"));
		}

		[Fact]
		public void YeniNokta_Kontroller_YeniKod_Grup_Secim_Resim_Konum_Kaydet_SonraDuzelt()
		{
			Basla();
			Host.Do("row listView1 0");
			Host.Do("click btnNew");
			Host.Do("type txtunvan Yeni Büfe");
			Host.Do("type txtadres1 Cad 7");
			Host.Do("type txttel 5559998877");
			Host.Do("type txtvd Kadıköy");
			Host.Do("type txtvn 99");
			Assert.Contains("message: Lütfen E-Posta giriniz!", Host.Do("click btngonder"));
			Host.Do("dialog positive");
			Host.Do("type txteposta a@b.c");
			Host.Do("type txtilce Moda");
			Host.Do("type txtm2 40");
			Host.Do("spin txtgrup1 2");
			Host.Do("inrow lstcrisk 1 tick checkBox1");
			Host.Do("click btnmagazaresmicek");
			Host.Do("photo");
			Host.Do("gps 41 29");
			Host.Do("click btnkonum");
			Host.Do("dialog positive");
			Assert.Contains("=== act_main: MusList ===", Host.Do("click btngonder"));

			string kod = (string)Scalar("SELECT CariKod FROM TblCari WHERE IsYeni = 1");
			Assert.Equal(14, kod.Length);
			Assert.Equal("Yeni Büfe|-1|G1B|a@b.c|40.0|[YENICARI@]", Scalar("SELECT Unvan||'|'||SubeKod||'|'||Grup1Kod||'|'||Yetkili2||'|'||OKodN1||'|'||OKodS1 FROM TblCari WHERE CariKod = '" + kod + "'"));
			Assert.True(File.Exists(Path.Combine(Home, (string)Scalar("SELECT OKodS7||OKodS8 FROM TblCari WHERE CariKod = '" + kod + "'"))));
			Assert.Equal("S2", Scalar("SELECT group_concat(SecimKod) FROM OutSecimler WHERE CariKod = '" + kod + "'"));
			Assert.Equal("S2", Scalar("SELECT group_concat(SecimKod) FROM TblSecimCari WHERE CariKod = '" + kod + "'"));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM OutGPS WHERE CariKod = '" + kod + "'"));

			// edit: the list of new outlets, "Düzelt", the stored card and ticks come back
			Host.Do("spin cboMViewList 8");
			Host.Do("row lstMusList 0");
			string s = Host.Do("dialog item 2");
			Assert.Contains("txtgrup1 Spinner selected 2: txtspinner TextView \"Market\"", s);
			Assert.Contains("row 1: checkBox1 CheckBox [x] | uiKod TextView \"Raf\"", s);
			Host.Do("type txtunvan Yeni Büfe 2");
			Host.Do("inrow lstcrisk 0 tick checkBox1");
			Host.Do("inrow lstcrisk 1 tick checkBox1");
			Assert.Contains("=== act_main: MusList ===", Host.Do("click btngonder"));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM TblCari WHERE IsYeni = 1 AND Unvan = 'Yeni Büfe 2'"));
			Assert.Equal("S1", Scalar("SELECT group_concat(SecimKod) FROM OutSecimler WHERE CariKod = '" + kod + "'"));
			Assert.True(File.Exists(Path.Combine(Home, (string)Scalar("SELECT OKodS7||OKodS8 FROM TblCari WHERE CariKod = '" + kod + "'"))));
		}

		[Fact]
		public void Ziyaret_NotAl_Konumlama_ZiyaretSonu_ListeyeDoner()
		{
			Basla("GPSAL");
			string s = Musteri(0, 0);
			Assert.Contains("listvw ListView (8 rows)", s);
			Assert.Contains("TextView \"Konumlama\"", s);
			Host.Do("row listvw 5");
			Host.Do("type edtAcklm Kapıda görüşüldü");
			Assert.Contains("=== act_main: FormZiyaret ===", Host.Do("click btnExit"));
			Host.Do("gps 41.5 29.5");
			Assert.Contains("Konumlama başarıyla alındı!", Host.Do("row listvw 7"));
			Host.Do("dialog positive");
			s = Host.Do("row listvw 6");
			Assert.Contains("row 0: imgico ImageView image minus | txtpicklistname TextView \"Ali Market\"", s);

			Assert.Equal(true, Scalar("SELECT IsZiyaret FROM TblCari WHERE CariKod = 'C001'"));
			Assert.Equal("N:Kapıda görüşüldü,Z:" + Bugun, Scalar("SELECT group_concat(Tip||':'||Acklm) FROM (SELECT * FROM OutZiyaret WHERE CariKod = 'C001' ORDER BY Id)"));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM OutZiyaret WHERE Temp = 'X' AND Tip <> 'P'"));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM OutGPS WHERE CariKod = 'C001'"));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM OutGPSZiyaret WHERE CariKod = 'C001' AND Tip = 'Z'"));
		}

		[Fact]
		public void Ziyaret_SatirlarParametreyle_KilitliVeRiskliCariSiparisAcamaz_DigerleriBelgeAcar()
		{
			Basla("", "UPDATE TblParam SET Y_SFat = 0");
			string s = Musteri(1, 0);                              // Veli Bakkal, IsBloke 'E'
			Assert.DoesNotContain("\"Fatura\"", s);
			Assert.Contains("listvw ListView (6 rows)", s);
			Assert.Contains("message: Cari kilitli! İşlem yapamazsınız!", Host.Do("row listvw 0"));
			Host.Do("dialog positive");
			Host.Do("row listvw 5");                              // Ziyaret Sonu
			Host.Do("row lstMusList 2");                          // Riskli Ltd, over its limit
			Host.Do("dialog item 0");
			Assert.Contains("message: " + TMessage.uyar_RiskLimit, Host.Do("row listvw 0"));
			Host.Do("dialog positive");
			Assert.Contains("=== act_main: FormZiyaret ===", Host.Do("screen"));
			Assert.Contains("=== act_main: FormBelge ===", Host.Do("row listvw 1"));   // İrsaliye
			Host.Do("click btnGeri");
			Assert.Contains("=== act_main: FormTah ===", Host.Do("row listvw 2"));     // Tahsilat
			Host.Do("click btnCekTahGiris");
			Host.Do("row listvw 5");
			Host.Do("row lstMusList 0");
			Host.Do("dialog item 0");
			Assert.Contains("=== act_main: FormBelge ===", Host.Do("row listvw 0"));   // Sipariş
		}

		[Fact]
		public void BosGec_SebepSecilir_BZiyaretKaydiKalir_ListeyeDoner()
		{
			Basla();
			Musteri(2, 0);
			Assert.Contains("bs_cbnbosgec Spinner selected 0: \"B1 - Kapalı\"", Host.Do("row listvw 4"));
			Assert.Contains("=== act_main: FormZiyaret ===", Host.Do("click bs_btnsave"));
			Assert.Contains("=== act_main: MusList ===", Host.Do("row listvw 6"));   // Ziyaret Sonu
			Assert.Equal(1L, Scalar("SELECT COUNT(DISTINCT FaalId) FROM OutZiyaret WHERE CariKod = 'C005' AND Tip IN ('B', 'Z')"));
			Assert.Equal("B:B1,Z:" + Bugun, Scalar("SELECT group_concat(Tip||':'||Acklm) FROM (SELECT * FROM OutZiyaret WHERE CariKod = 'C005' AND Tip <> 'P' ORDER BY Id)"));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM OutZiyaret WHERE CariKod = 'C005' AND Tip = 'P'"));
		}

		[Fact]
		public void CarisizZiyaret_SatirlarBelgeVeTahsilatListesiAcar_GeriDonAnaMenu()
		{
			Basla();
			string s = Host.Do("row listView1 1");
			Assert.Contains("textView1 TextView \"\"", s);
			Assert.Contains("listvw ListView (5 rows)", s);
			Assert.Contains("TextView \"Geri Dön\"", s);
			foreach (int satir in new[] { 0, 1, 2 })
			{
				Assert.Contains("=== act_main: frm_belgelist ===", Host.Do("row listvw " + satir));
				Host.Do("click blgl_btngeri");
			}
			Assert.Contains("=== act_main: h_list ===", Host.Do("row listvw 3"));
			Host.Do("click btn_h_Tazele");
			Assert.Contains("=== act_main: MainSayfasi ===", Host.Do("row listvw 4"));
		}

		[Fact]
		public void SevkCariRehberi_SubelerListelenir_Suzulur_SecilenBaslikta()
		{
			Basla();
			Musteri(0, 0);
			Host.Do("row listvw 0");
			string s = Host.Do("click btnTedarikci");
			Assert.Contains("=== Dialog layout MusRehberi", s);
			Assert.Contains("lstMus ListView (3 rows)", s);
			Host.Do("type edtBul 2");
			s = Host.Do("click btnMusTamam");
			Assert.Contains("lstMus ListView (2 rows)", s);
			Assert.Contains("row 1: txtspinner TextView \"Ali Market Şube 2\"", s);
			s = Host.Do("row lstMus 1");
			Assert.Contains("cbnSevk Spinner selected 2: txtspinner TextView \"Ali Market Şube 2\"", s);
			Host.Do("click btnTedarikci");
			Assert.Contains("cbnSevk Spinner selected 2:", Host.Do("click btnMusVazgec"));
			// forward to the items and back: the header shows the delivery customer the document now holds
			Host.Do("click btnIleri");
			Assert.Contains("cbnSevk Spinner selected 2:", Host.Do("click Sip_Kalem_Btn_Geri"));
		}
	}
}
