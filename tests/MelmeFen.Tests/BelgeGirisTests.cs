// Orders, invoices and waybills: the header, the item list, the line detail,
// the baskets with the free-goods condition choice, the budget keypad and the quick-order list,
// each driven from the app's start through the host on data put into dnpceAndr.db3.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

namespace MelmeFen.Tests
{
	public class BelgeGirisTests : AppTest
	{
		static void Stok(string kod, string isim, string grup, string barkod, int min = 0, int kat = 0)
		{
			Satir("TblStok", "SirketKod", "01", "SubeKod", 1, "StokKod", kod, "StokIsim", isim, "SatKdv", 18, "AlKdv", 18, "IadeKdv", 18,
				"Grup1Kod", grup, "SatBirimEtk", "AD", "SatisMin", min, "SatisKat", kat, "BirimEtk_1", "AD", "Pay_1", 1, "Payda_1", 1,
				"Barkod_1", barkod, "BirimEtk_2", "KOL", "Pay_2", 1, "Payda_2", 12);
		}

		/// <summary>Company 01/1, rep P1, customer C1 (price list L1, branch C1S) with four items of
		/// group G1/G2, list prices, van stock for S1 (50) and S2 (10), S4 banned for C1; the second
		/// start loads the parameters, as they load only at start.</summary>
		void Basla(string ekParam = "", Action ek = null)
		{
			Host.Start();
			File.WriteAllText(Path.Combine(Home, "dnpce.ini"), "\n\n01\n\n1\n\nP1\n\n\n0\n\n0\n\n");
			Satir("TblSirket", "SirketKod", "01", "SubeKod", 1, "SirketTanim", "Test AS");
			Satir("TblParam", "SirketKod", "01", "SubeKod", 1, "EkParam", ekParam, "Y_ASip", 1, "Y_SFat", 1, "Y_SIrs", 1, "IsIskDegis", 1,
				"IsFiyatDegis", 1, "IsIskGor", 1, "Miktar_Ondalik", 2, "Fiyat_Ondalik", 2, "Oran_Ondalik", 2, "Tutar_Ondalik", 2, "Y_Servis", 1);
			Satir("TblDoviz", "Doviz", "TL", "Onda", 2, "IsVarsayilan", 1);
			Satir("TblCari", "SirketKod", "01", "SubeKod", 1, "CariKod", "C1", "Unvan", "Bakkal Ali", "FiyatListeKod", "L1", "VadeGun", 30, "Grup1Kod", "CG1");
			Satir("TblCari", "SirketKod", "01", "SubeKod", 1, "CariKod", "C1S", "Unvan", "Ali Sube", "MerkezCariKod", "C1");
			Stok("S1", "Cay 500g", "G1", "8690001");
			Stok("S2", "Seker 1kg", "G1", "8690002", 2, 2);
			Stok("S3", "Kahve 100g", "G2", "8690003");
			Stok("S4", "Yasak Urun", "G1", "8690004");
			Satir("TblStokBarkod", "SirketKod", "01", "Id", 1, "StokKod", "S3", "Barkod", "777333", "Birim", "AD");
			Satir("TblStGrup", "SirketKod", "01", "SubeKod", 1, "Id", 1, "Kod1", "G1", "IKod1", "Gida");
			int id = 0;
			foreach (object[] f in new[] { new object[] { "S1", "AD", 10 }, new object[] { "S1", "KOL", 110 }, new object[] { "S2", "AD", 20 }, new object[] { "S3", "AD", 30 }, new object[] { "S4", "AD", 5 } })
				Satir("TblFiyatDetay", "SirketKod", "01", "Id", ++id, "SubeKod", 1, "Tip", "L", "StokKod", f[0], "Kod", "L1", "Fiyat", f[2], "BirimEtk", f[1], "USira", 1);
			Satir("TblAracDepo", "SirketKod", "01", "SubeKod", 1, "StokKod", "S1", "AracMiktar", 50);
			Satir("TblAracDepo", "SirketKod", "01", "SubeKod", 1, "StokKod", "S2", "AracMiktar", 10);
			Satir("TblCokluStokDepo", "SirketKod", "01", "SubeKod", 1, "StokKod", "S1", "DepoKod", "D1", "DepoMik", 300);
			Satir("TblPlasYasak", "Id", 1, "SirketKod", "01", "CariAlan", "CariKod", "CariDeger", "C1", "StokAlan", "StokKod", "StokDeger", "S4");
			Satir("TblBelgeOzelKod", "SirketKod", "01", "SubeKod", 1, "OzelKod", "OK1", "OzelKodAcklm", "Kampanya");
			if (ek != null)
				ek();
			Host.Start();
		}

		/// <summary>Main menu "Ziyaret", all days, customer C1, "Ziyaret", then the document row
		/// (0 order, 1 invoice, 2 waybill) of the visit screen.</summary>
		string Belge(int satir)
		{
			foreach (string a in new[] { "row listView1 0", "spin cboMViewList 0", "row lstMusList 0", "dialog item 0" })
				D(a);
			return D("row listvw " + satir);
		}

		/// <summary>Forward from the header and the group filter (G1): the item list.</summary>
		string Liste()
		{
			D("click btnIleri");
			D("click Sip_Kalem_Btn_filtre");
			return D("click btnOk");
		}

		string D(string a)
		{
			string r = Host.Do(a);
			Assert.False(r.StartsWith("ERROR"), a + "\n" + r);
			return r;
		}

		/// <summary>Keys on the budget keypad of the first item row: a digit key, "ok", or a click in the row.</summary>
		void Keypad(params string[] tuslar)
		{
			foreach (string a in tuslar)
				D(a.Length == 1 ? "click bt" + a : a == "ok" ? "click btResult" : "inrow Sip_Kalem_Grd 0 " + a);
		}

		static void Has(string part, string screen)
		{
			Assert.True(screen.Contains(part), "not found: " + part + "\n" + screen);
		}

		static string Satir(string ekran, int n)
		{
			foreach (string l in ekran.Split('\n'))
				if (l.StartsWith("  row " + n + ": "))
					return l;
			return "";
		}

		[Fact]
		public void Baslik_VadeTarihi_OzelKod_OdemeTipi_Kdv_Sevk_Not_BelgeyeKaydedilir()
		{
			Basla();
			string s = Belge(0);
			Has("cbnSevk Spinner selected 0: txtspinner TextView \"-Yok-\"", s);
			D("click edtVTarih");
			Has("edtVTarih EditText \"15.02.2030\"", D("date 2030-02-15"));
			D("spin cbnOTip 1");
			D("spin cbnKod1 1");
			D("spin cbnSevk 1");
			D("tick chkKdv");
			D("type edtAcklm Not bir");
			Liste();
			D("inrow Sip_Kalem_Grd 0 click sipa_button2");
			D("type edtMiktar 3");
			Has("Genel Toplam =          30.00 TL", D("click btnSave"));
			D("click Sip_Kalem_Btn_Kapat");
			Has("=== act_main: FormZiyaret ===", D("click bt_btnsave"));
			// The payment type picked on the first header form reaches the stored letter (K, closed).
			Assert.Equal("K|OK1|C1S|Not bir|1|2030-02-15", Scalar("SELECT OdemeTip||'|'||OKod1S||'|'||TesCariKod||'|'||Acklm1||'|'||IsKdvDah||'|'||date(VTarih) FROM OutBelge"));
		}

		[Fact]
		public void KalemListesi_AracStogu_Yasak_Arama_Barkod_Kamera_Depolar_Foto_Silme()
		{
			Basla();
			Belge(1);
			string s = Liste();
			// Invoice: van stock shown, S3 (no van stock) and S4 (banned) left out.
			Has("Sip_Kalem_Grd ListView (2 rows)", s);
			Has("sipa_depo TextView \"50.00\"", Satir(s, 0));
			Has("sipa_depo TextView \"10.00\"", Satir(s, 1));
			Assert.DoesNotContain("Yasak", s);
			D("type Sip_Kalem_Edt_Ara 777333");
			Has("lblStokKod TextView \"S3,Kahve 100g\"", D("enter Sip_Kalem_Edt_Ara"));
			Has("Miktar karşılanmıyor!", D("click btnSave"));
			D("dialog positive");
			D("click btnKalemList");
			D("click Sip_Kalem_Btn_Ara_BarkodT");
			Has("lblStokKod TextView \"S1,Cay 500g\"", D("barcode 8690001"));
			D("type edtMiktar 40,0");
			s = D("click btnSave");
			Has("sipa_depo TextView \"10.00\"", Satir(s, 0));
			Has("Genel Toplam =         472.00 TL", s);
			Has("item 0: D1:300", D("inrow Sip_Kalem_Grd 0 click buttonDepolar"));
			D("dialog back");
			Has("WebView url http:///resimler/S1.jpg", D("inrow Sip_Kalem_Grd 0 click sipa_buttonFoto"));
			D("dialog back");
			Has("Sipariş kalemini silmek istediğinize emin misiniz?", D("inrow Sip_Kalem_Grd 0 click sipa_buttons"));
			Has("Genel Toplam =           0.00 TL", D("dialog positive"));
		}

		[Fact]
		public void KalemDetay_Birim_Fiyat_Vade_KatKontrolu_YeniSatirBirakmaz()
		{
			Basla();
			Belge(0);
			Liste();
			D("inrow Sip_Kalem_Grd 0 click sipa_button2");
			Has("edtFiyat EditText \"110\"", D("spin cbnBirim 1"));
			D("type edtFiyat 100");
			D("type edtMiktar 2");
			D("type edtvadegun 45");
			Has("Genel Toplam =         236.00 TL", D("click btnSave"));
			string s = D("inrow Sip_Kalem_Grd 0 click sipa_button2");
			Has("edtvadegun EditText \"45\"", s);
			Has("edtFiyat EditText \"100\"", s);
			D("click btnKalemList");
			// S2 sells in multiples of 2: a refused new line is not left in the document.
			D("click Sip_Kalem_Btn_filtre");
			D("click btnOk");
			D("inrow Sip_Kalem_Grd 1 click sipa_button2");
			D("type edtMiktar 3");
			Has("satış miktar katlarının haricinde", D("click btnSave"));
			D("dialog positive");
			D("type edtMiktar 4");
			s = D("click btnSave");
			Has("stok_mik TextView \"4\"", Satir(s, 1));
			Has("Genel Toplam =         330.40 TL", s);
		}

		static void Sepet()
		{
			Satir("TblSepetUst", "SirketKod", "01", "SepetKod", "B1", "Tanim", "Kampanya", "Tip", "B");
			int id = 0;
			foreach (object[] k in new[] { new object[] { "C1", "M", 0 }, new object[] { "S1", "P", 4 }, new object[] { "S2", "P", 4 }, new object[] { "S3", "B", 0 }, new object[] { "S1", "B", 0 } })
				Satir("TblSepetKalem", "SirketKod", "01", "Id", ++id, "SepetKod", "B1", "Kod", k[0], "Tip", k[1], "Deger", k[2], "Birim", "AD");
			Satir("TblSepetKat", "SirketKod", "01", "Id", 1, "SepetKod", "B1", "KosulToplam", 8, "VermeToplam", 3);
		}

		[Fact]
		public void BedelsizSepet_FazlaVerilemez_KalemlereIslenir()
		{
			Basla("", Sepet);
			Belge(0);
			D("click btnIleri");
			Has("txtinfolistfirst TextView \"B1\"", D("click Sip_Kalem_Btn_Sepet"));
			D("row Sip_Kalem_Grd_Sepet 0");
			D("inrow Sip_Kalem_Grd_SepetGir 0 type SGirBelgeRowMiktar 4");
			Has("Verilen/Hakedilen:0/3", D("inrow Sip_Kalem_Grd_SepetGir 1 type SGirBelgeRowMiktar 4"));
			D("click Sip_Kalem_btn_altkalem");
			D("inrow Sip_Kalem_Grd_SepetGir 0 type SGirBelgeRowMiktar 2");
			D("inrow Sip_Kalem_Grd_SepetGir 1 type SGirBelgeRowMiktar 2");
			Assert.Contains("Verilebilecek miktar aşıldı!", Host.Toasts);
			D("inrow Sip_Kalem_Grd_SepetGir 1 type SGirBelgeRowMiktar 1");
			string s = D("click Sip_Kalem_btn_altkalem");
			Has("=== act_main: sip_kalem_liste_ixvono ===", s);
			Has("Genel Toplam =         141.60 TL", s);
			s = D("click Sip_Kalem_Btn_Kapat");
			Has("Brüt Tutar = 190.00 TL", s);
			Has("Kalem İskonto = 70.00 TL", s);
		}

		/// <summary>An advanced condition on S1: 10 or more earn one S3 per 10, queued for the choice.</summary>
		static void Kosul()
		{
			Satir("TblKosulTip", "SirketKod", "01", "Kod", "ISK1", "Sira", 1);
			Satir("TblKosul", "SirketKod", "01", "KosulKod", "K1", "StokAlan", "StokKod", "StokAlanTip", "S", "IsStokAlan", 1);
			Satir("TblKosulDetay", "SirketKod", "01", "SubeKod", 1, "Id", 2, "IskId", 2, "KosulKod", "K1", "KosulTipKod", "ISK1", "IsGelismis", 1);
			Satir("TblKosulDetayEk", "SirketKod", "01", "SubeKod", 1, "Id", 2, "IskId", 2, "KosulTipKod", "ISK1", "KosulKod", "K1", "Tip", "S", "S_Deger", "S1");
			Satir("TblKosulDetayGl", "SirketKod", "01", "SubeKod", 1, "Id", 10, "IskId", 2, "Tip", "X", "Minm", 10, "Maxm", 9999, "Hedef", 10, "VerBag", 1);
			Satir("TblKosulDetayGl", "SirketKod", "01", "SubeKod", 1, "Id", 11, "IskId", 2, "Tip", "V", "RefId", 10, "KVTip", 1, "Kod", "S3", "Deger", 1);
		}

		[Fact]
		public void BedelsizKosulSecimi_HakedilenGirilince_ToplamlaraGecer()
		{
			Basla("", Kosul);
			Belge(0);
			Liste();
			D("inrow Sip_Kalem_Grd 0 click sipa_button2");
			D("type edtMiktar 20");
			D("click btnSave");
			Has("txtinfolistfirst TextView \"S3\"", D("click Sip_Kalem_Btn_Kapat"));
			Has("Verilen/Hakedilen:0/2", D("row listBdlSec 0"));
			Assert.DoesNotContain("btnBdlCik Button \"Tamam\" (gone)", D("inrow gridviewBdlSec 0 type SGirBelgeRowMiktar 2"));
			string s = D("click btnBdlCik");
			Has("Brüt Tutar = 260.00 TL", s);
			Has("Genel Toplam = 236.00 TL", s);
		}

		/// <summary>After the first condition is applied, its S2 alternative is hidden, and the
		/// next dialog's first row is a second condition (ISK2, one of group G1 per 10): picking it
		/// lists the stocks of G1.</summary>
		[Fact]
		public void BedelsizKosulSecimi_UygulanandanSonraSecilenKosulAcilir()
		{
			Basla("", () =>
			{
				Kosul();
				Satir("TblKosulDetayGl", "SirketKod", "01", "SubeKod", 1, "Id", 12, "IskId", 2, "Tip", "V", "RefId", 10, "KVTip", 1, "Kod", "S2", "Deger", 1);
				Satir("TblKosulTip", "SirketKod", "01", "Kod", "ISK2", "Sira", 2);
				Satir("TblKosulDetay", "SirketKod", "01", "SubeKod", 1, "Id", 3, "IskId", 3, "KosulKod", "K1", "KosulTipKod", "ISK2", "IsGelismis", 1);
				Satir("TblKosulDetayEk", "SirketKod", "01", "SubeKod", 1, "Id", 3, "IskId", 3, "KosulTipKod", "ISK2", "KosulKod", "K1", "Tip", "S", "S_Deger", "S1");
				Satir("TblKosulDetayGl", "SirketKod", "01", "SubeKod", 1, "Id", 20, "IskId", 3, "Tip", "X", "Minm", 10, "Maxm", 9999, "Hedef", 10, "VerBag", 1);
				Satir("TblKosulDetayGl", "SirketKod", "01", "SubeKod", 1, "Id", 21, "IskId", 3, "Tip", "V", "RefId", 20, "KVTip", 1, "StokTip", 1, "Kod", "OG1", "Deger", 1);
				Satir("TblOzelGrp", "SirketKod", "01", "Kod", "OG1", "DKod", "G1", "Tip", 1);
			});
			Belge(0);
			Liste();
			D("inrow Sip_Kalem_Grd 0 click sipa_button2");
			D("type edtMiktar 20");
			D("click btnSave");
			D("click Sip_Kalem_Btn_Kapat");
			D("row listBdlSec 0");
			D("inrow gridviewBdlSec 0 type SGirBelgeRowMiktar 2");
			D("click btnBdlCik");
			string s = D("row listBdlSec 0");
			Has("SGirBelgeRowCode TextView \"Cay 500g\"", Satir(s, 0));
			Has("SGirBelgeRowCode TextView \"Seker 1kg\"", Satir(s, 1));
		}

		[Fact]
		public void ButceKeypad_MiktarVeIskontolar_SatiraGecer()
		{
			Basla("BUTCEBLG", () => { for (int i = 1; i <= 8; i++) Satir("TblKosulTip", "SirketKod", "01", "Kod", "ISK" + i, "Sira", i); });
			Belge(0);
			Liste();
			Keypad("click sipa_mik", "1", "0", "ok", "click sipa_isk5", "5", "ok");
			string s = D("click Sip_Kalem_Btn_AraT");
			Has("sipa_isk5 EditText \"5.00\"", Satir(s, 0));
			Has("Genel Toplam =         112.10 TL", s);
			// The existing line takes a new quantity and discount 7 as well.
			Keypad("click sipa_mik", "1", "0", "ok", "click sipa_isk7", "1", "0", "ok");
			s = D("click Sip_Kalem_Btn_AraT");
			Has("sipa_isk TextView \"15.00\"", Satir(s, 0));
			Has("Genel Toplam =         100.30 TL", s);
		}

		[Fact]
		public void ButceKeypad_KdvDahilIskontoKdvDahilFiyattanAlinir()
		{
			Basla("BUTCEBLG", () => { for (int i = 1; i <= 8; i++) Satir("TblKosulTip", "SirketKod", "01", "Kod", "ISK" + i, "Sira", i); });
			Belge(0);
			D("tick chkKdv");
			Liste();
			Keypad("click sipa_mik", "1", "0", "ok", "click sipa_isk5", "5", "ok");
			Has("sipa_isk TextView \"5.00\"", Satir(D("click Sip_Kalem_Btn_AraT"), 0));
		}

		/// <summary>FYIO_5 sums discount 5 into the budget; C1's mobile number earns 10 % in slot 4.</summary>
		[Fact]
		public void ButceKeypad_ButceToplamiSecilenIskontodur()
		{
			Basla("BUTCEBLG FYIO_5", () =>
			{
				for (int i = 1; i <= 8; i++) Satir("TblKosulTip", "SirketKod", "01", "Kod", "ISK" + i, "Sira", i);
				Sql("UPDATE TblCari SET Mobile = '5551234' WHERE CariKod = 'C1'");
				Satir("TblKosul", "SirketKod", "01", "KosulKod", "KM", "CariAlan", "Mobile", "CariAlanTip", "S", "IsCariAlan", 1);
				Satir("TblKosulDetay", "SirketKod", "01", "SubeKod", 1, "Id", 5, "IskId", 5, "KosulKod", "KM", "KosulTipKod", "ISK4", "IskOran", 10);
				Satir("TblKosulDetayEk", "SirketKod", "01", "SubeKod", 1, "Id", 5, "IskId", 5, "KosulTipKod", "ISK4", "KosulKod", "KM", "Tip", "C", "S_Deger", "5551234");
			});
			Belge(0);
			Liste();
			Keypad("click sipa_mik", "1", "0", "ok", "click sipa_isk5", "5", "ok");
			string s = D("click Sip_Kalem_Btn_AraT");
			Has("sipa_isk TextView \"15.00\"", Satir(s, 0));
			Has("lbl_butcek TextView \"5.00\"", s);
		}

		[Fact]
		public void HizliSiparis_MinKontrolu_BedelliVeBedelsizMiktar()
		{
			Basla("BICOZEL", () => Sql("UPDATE TblStok SET AlKdv = 12.5, SatKdv = 2, IadeKdv = 20 WHERE StokKod = 'S1'", "UPDATE TblStok SET AlKdv = 7, SatKdv = 0, IadeKdv = 0 WHERE StokKod = 'S2'"));
			Belge(0);
			D("click btnIleri");
			D("click Sip_Kalem_Btn_filtre_zhizli");
			Has("HizliSipIMinTextView TextView \"2\"", Satir(D("click btnOk"), 0));
			string g = "inrow Sip_Kalem_Grd_zhizli ";
			D(g + "0 focus HizliSipIMiktarEditText");
			D(g + "0 type HizliSipIMiktarEditText 1");
			Has("Min. değerin üstünde miktar girmelisiniz!", D(g + "0 blur HizliSipIMiktarEditText"));
			D("dialog positive");
			D(g + "0 focus HizliSipIMiktarEditText");
			D(g + "0 type HizliSipIMiktarEditText 4");
			Has("Genel Toplam =          50.00 TL", D(g + "0 blur HizliSipIMiktarEditText"));
			D(g + "1 focus HizliSipIBedelsizMiktarEditText");
			D(g + "1 type HizliSipIBedelsizMiktarEditText 1.5");
			Has("message: ", D(g + "1 blur HizliSipIBedelsizMiktarEditText"));
			D("dialog positive");
			D(g + "1 focus HizliSipIBedelsizMiktarEditText");
			D(g + "1 type HizliSipIBedelsizMiktarEditText 2");
			D(g + "1 blur HizliSipIBedelsizMiktarEditText");
			string s = D("click Sip_Kalem_Btn_Kapat_zhizli");
			Has("Brüt Tutar = 64.00 TL", s);
			Has("Kalem İskonto = 14.00 TL", s);
		}
	}
}
