// Collections, collection list, the six reports, the van-load waybill print and document printing,
// each from the program's start on data put into the app's database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Runtime;
using Mono.Data.Sqlite;
using Xunit;

namespace MelmeFen.Tests
{
	public class TahsilatRaporTests : AppTest, IDisposable
	{
		private string Yazici { get { return Path.Combine(Home, "printer-out.txt"); } }

		public void Dispose()
		{
			HostDevices.PrinterName = "PRINTER";
		}

		/// <summary>
		/// First start (builds the database), then company S1/1, TL, parameters (printer PRN1, designs), a customer,
		/// two stock items on the van, card plans; the test starts the app again once its own rows are in.
		/// </summary>
		private void Baslat(string ekParam = "")
		{
			Host.Start();
			for (int i = 0; i < 100 && !Host.Toasts.Contains("Db Oluştu."); i++)
				Host.WaitIdle();
			Satir("TblSirket", "SirketKod", "S1", "SubeKod", 1, "SirketTanim", "Deneme A.Ş.");
			Satir("TblDoviz", "Doviz", "TL", "IsVarsayilan", 1, "AltBirim", "KR");
			Satir("TblParam", "SirketKod", "S1", "SubeKod", 1, "YazPort", "PRN1", "SvIrsDz", "SV", "ASipDz", "SP", "EkParam", ekParam,
				"Y_ASip", 1, "Y_SFat", 1, "Y_Tahsilat", 1, "Y_BosGec", 1, "Y_NotAl", 1, "MaxCariHar", 10);
			Satir("TblCari", "SirketKod", "S1", "SubeKod", 1, "CariKod", "C001", "Unvan", "Yılmaz Gıda Ltd.", "BBakiye", 1000, "ABakiye", 250);
			Satir("TblKrediGOde", "SirketKod", "S1", "SubeKod", 1, "Kod", "K3", "Tanim", "3 Taksit");
			Satir("TblKrediGOde", "SirketKod", "S1", "SubeKod", -1, "Kod", "K6", "Tanim", "6 Taksit");
			Satir("TblStok", "SirketKod", "S1", "StokKod", "ST01", "StokIsim", "Çay 500g", "SatKdv", 8, "BirimEtk_1", "AD", "Pay_1", 1, "Payda_1", 1);
			Satir("TblStok", "SirketKod", "S1", "StokKod", "ST02", "StokIsim", "Şeker 1kg", "SatKdv", 8, "BirimEtk_1", "KG", "Pay_1", 1, "Payda_1", 1);
			Satir("TblAracDepo", "SirketKod", "S1", "SubeKod", 1, "StokKod", "ST01", "AracMiktar", 20, "Devir", 5);
			Satir("TblAracDepo", "SirketKod", "S1", "SubeKod", 1, "StokKod", "ST02", "AracMiktar", 12);
			File.WriteAllText(Path.Combine(Home, "dnpce.ini"), "\n\nS1\n\n1\nF1\nP01\n\n\n0\n\n0\n\n\n");
		}

		/// <summary>A design: (kod, satır, sütun, genişlik, hiza, not) per field.</summary>
		private static void Dizayn(string dzKod, params object[][] alanlar)
		{
			int id = (int)(long)Scalar("SELECT COUNT(*) FROM TblPdaDizayn") + 1;
			foreach (object[] a in alanlar)
				Satir("TblPdaDizayn", "SirketKod", "S1", "DzKod", dzKod, "Id", id++, "Kod", a[0], "Satir", a[1], "Sutun", a[2], "Genislik", a[3], "Hiza", a[4], "NoteX", a[5]);
		}

		/// <summary>A stored document with lines (stok, miktar); fiyat 20, KDV 8.</summary>
		private static void Belge(int id, string no, string tip, string odemeTip, params object[] kalemler)
		{
			double toplam = 0;
			for (int i = 0; i < kalemler.Length; i += 2)
			{
				double mik = Convert.ToDouble(kalemler[i + 1]);
				toplam += mik * 21.6;
				Satir("OutBelgeDetay", "SirketKod", "S1", "SubeKod", 1, "Id", id * 10 + i, "BelgeId", id, "CariKod", "C001", "StokKod", kalemler[i],
					"KalemTip", "S", "Miktar", mik, "BazMiktar", mik, "Birim", (string)kalemler[i] == "ST01" ? "AD" : "KG", "Fiyat", 20, "DovizFiyat", 20, "DovizKur", 1,
					"Doviz", "TL", "Kdv", 8, "Gc", tip == "S" ? 0 : -1, "BelgeTip", tip, "BelgeTur", "2", "BelgeCins", "N");
			}
			Satir("OutBelge", "SirketKod", "S1", "SubeKod", 1, "Id", id, "BelgeNo", no, "CariKod", "C001", "BelgeTip", tip, "BelgeTur", "2",
				"BelgeCins", "N", "OdemeTip", odemeTip, "GenelToplam", toplam);
		}

		private string Yap(params string[] eylemler)
		{
			string ekran = null;
			foreach (string e in eylemler)
			{
				ekran = Host.Do(e);
				Assert.DoesNotContain("ERROR:", ekran);
			}
			Assert.Empty(Host.Errors);
			return ekran;
		}

		private static object Deger(string sutun, string kosul)
		{
			return Scalar("SELECT " + sutun + " FROM OutTahsilat WHERE " + kosul);
		}

		[Fact]
		public void TahsilatNakitKartCekSenetKaydedilirSifirTutarReddedilir()
		{
			Baslat();
			Host.Start();
			string ekran = Yap("row listView1 0", "spin cboMViewList 0", "row lstMusList 0", "dialog item 0", "row listvw 2");
			Assert.Contains("edtTahBakiye TextView \"750.00\"", ekran);
			Assert.Contains("edtTahMakbuzNo EditText \"1\"", ekran);

			ekran = Yap("type edtTahTutar 0", "click btnKaydetTah");
			Assert.Contains("message: Tutar (0) olamaz!", ekran);
			ekran = Yap("dialog positive", "type edtTahTutar 150,50", "type edtTahAcklm peşin", "click btnKaydetTah");
			Assert.Contains("=== act_main: FormZiyaret ===", ekran);

			ekran = Yap("row listvw 2", "click rdTahKrediKar");
			Assert.Contains("edtTahBakiye TextView \"599.50\"", ekran);
			Assert.Contains("edtTahMakbuzNo EditText \"2\"", ekran);
			Yap("spin cbnOdemePlan 1", "type edtTahKrediKartNo 4111222233334444", "type edtTahTutar 200", "click btnKaydetTah");

			Yap("row listvw 2", "click rdTahCek", "click edtTahVTarih", "date 2031-03-15", "type edtTahBanka Ziraat", "type edtTahSeri CK-1",
				"spin cbnOdemeAS 1", "type edtTahTutar 300", "click btnKaydetTah");
			Yap("row listvw 2", "click rdTahSenet", "click edtTahVTarih", "date 2031-04-20", "type edtTahSeri SN-9", "type edtTahAcklm senet", "type edtTahTutar 400", "click btnKaydetTah");

			Assert.Equal(4L, Scalar("SELECT COUNT(*) FROM OutTahsilat WHERE CariKod = 'C001' AND IsGonder = 0"));
			Assert.Equal(150.5, Deger("Tutar", "Tip = 'N' AND MakbuzNo = '1' AND Acklm = 'peşin'"));
			Assert.Equal("4111222233334444", Deger("KrediKartNo", "Tip = 'K' AND Borclu = 'K3' AND Tutar = 200 AND MakbuzNo = '2'"));
			Assert.Equal(new DateTime(2031, 3, 15), Deger("VTarih", "Tip = 'C' AND BankaAd = 'Ziraat' AND KrediKartNo = 'CK-1' AND IsCiro = 1 AND Borclu = 'Yılmaz Gıda Ltd.'"));
			Assert.Equal(new DateTime(2031, 4, 20), Deger("VTarih", "Tip = 'S' AND KrediKartNo = 'SN-9' AND IsCiro = 0 AND Tutar = 400 AND Acklm = 'senet'"));
		}

		[Fact]
		public void TahsilatListesiDuzeltAyniKaydiDegistirirSilOnayIster()
		{
			Baslat();
			Satir("OutTahsilat", "SirketKod", "S1", "SubeKod", 1, "Id", 7, "CariKod", "C001", "Tip", "N", "MakbuzNo", "5", "Tutar", 100, "DovizTutar", 100, "Doviz", "TL");
			Satir("OutTahsilat", "SirketKod", "S1", "SubeKod", 1, "Id", 8, "CariKod", "C001", "Tip", "K", "MakbuzNo", "6", "Borclu", "K3", "KrediKartNo", "5555",
				"Tutar", 200, "DovizTutar", 200, "Doviz", "TL", "IsBelge", 1, "BelgeId", 3);
			Satir("OutTahsilat", "SirketKod", "S1", "SubeKod", 1, "Id", 9, "CariKod", "C001", "Tip", "N", "Tutar", 50, "DovizTutar", 50, "IsGonder", 1);
			Host.Start();

			string ekran = Yap("row listView1 1", "row listvw 2");
			Assert.Contains("lst_h_kriterleri ListView (2 rows)", ekran);
			Assert.Contains("row 1: BlYlstE TextView \"K-Yılmaz Gıda Ltd.\" | BlYlstAltCode TextView \"200.00\"", ekran);

			ekran = Yap("row lst_h_kriterleri 1", "dialog item 0");
			Assert.Contains("edtTahKrediKartNo EditText \"5555\"", ekran);
			Assert.Contains("cbnOdemePlan Spinner selected 1: txtspinner TextView \"3 Taksit\"", ekran);
			ekran = Yap("type edtTahTutar 250", "click btnKaydetTah");
			Assert.Contains("row 1: BlYlstE TextView \"K-Yılmaz Gıda Ltd.\" | BlYlstAltCode TextView \"250.00\"", ekran);
			Assert.Equal(3L, Scalar("SELECT COUNT(*) FROM OutTahsilat"));
			Assert.Equal(250.0, Deger("Tutar", "Id = 8 AND KrediKartNo = '5555' AND Borclu = 'K3' AND IsBelge = 1 AND BelgeId = 3"));

			ekran = Yap("row lst_h_kriterleri 0", "dialog item 1");
			Assert.Contains("message: Kaydı silmek istediğinize emin misiniz?", ekran);
			Assert.Contains("(2 rows)", Yap("dialog negative"));
			ekran = Yap("row lst_h_kriterleri 0", "dialog item 1", "dialog positive");
			Assert.Contains("lst_h_kriterleri ListView (1 rows)", ekran);
			Assert.Null(Scalar("SELECT Id FROM OutTahsilat WHERE Id = 7"));
		}

		[Fact]
		public void AltiRaporKayitliVeridenHesaplanir()
		{
			Baslat();
			Belge(1, "S-1", "S", "A", "ST01", 3, "ST02", 2);
			Belge(2, "F-1", "F", "K", "ST01", 5, "ST02", 5);
			Belge(3, "I-1", "I", "A", "ST01", 2.5);
			foreach (string tip in new[] { "S", "F" })
				Satir("OutBelge", "SirketKod", "S2", "SubeKod", 1, "Id", tip == "S" ? 8 : 9, "CariKod", "C001", "BelgeTip", tip, "BelgeTur", "2", "GenelToplam", 1000);
			Satir("OutZiyaret", "SirketKod", "S1", "SubeKod", 1, "Id", 1, "CariKod", "C001", "Tip", "Z", "BasTarih", DateTime.Today.AddHours(14.5), "BitTarih", DateTime.Today.AddHours(15));
			Satir("OutTahsilat", "SirketKod", "S1", "SubeKod", 1, "Id", 1, "CariKod", "C001", "Tip", "K", "Tutar", 250, "DovizTutar", 250);
			Satir("OutTahsilat", "SirketKod", "S1", "SubeKod", 1, "Id", 2, "CariKod", "C001", "Tip", "C", "Tutar", 300, "DovizTutar", 300, "VTarih", new DateTime(2031, 3, 15));
			Satir("OutTahsilat", "SirketKod", "S1", "SubeKod", 1, "Id", 3, "CariKod", "C001", "Tip", "N", "Tutar", 216, "DovizTutar", 216, "IsBelge", 1, "BelgeId", 2);
			Host.Start();

			string[][] beklenen = {
				new[] { "S İ P A R İ Ş", "ST01            Çay 500g                            3AD", "SİPARİŞ TOPLAMI:                    108" },
				new[] { "O Z E T L E R I", "15.03.2031  Yılmaz Gıda Ltd.                      300.00", "NAKIT       x 1              216.00", "K.KART      x 1              250.00" },
				new[] { "B E L G E", "Yılmaz Gıda Ltd.                                  216.00     54.00    108.00      0.00    250.00    300.00      0.00" },
				new[] { "S A T I S", "ST01            Çay 500g                            7.5", "SATIS TOPLAMI:                      270" },
				new[] { "G Ü N", "F-1           C001       Yılmaz Gıda Ltd.           216.00      254.00", "14:30", "CEK         x 1              300.00" },
				new[] { "S T O K", "ST01           Çay 500g                        5.000   15.000   12.500    7.500    0.000    0.000" } };
			for (int r = 0; r < 6; r++)
			{
				string ekran = Yap("row listView1 2", "dialog item " + r);
				Assert.Contains("=== act_main: RP_Custom_Form ===", ekran);
				foreach (string satir in beklenen[r])
					Assert.Contains(satir, ekran);
				Assert.Contains("=== act_main: MainSayfasi ===", Yap("click RP_Custom_Form_btnANA"));
			}
		}

		private static readonly object[][] SevkDizayn = {
			new object[] { 1, 8, 40, 0, 0, "" }, new object[] { 700, 1, 1, 20, 0, "SEVK İRSALİYESİ" }, new object[] { 600, 3, 0, 0, 0, "" },
			new object[] { 601, 1, 5, 5, 0, "" }, new object[] { 602, 1, 11, 15, 0, "" }, new object[] { 603, 1, 27, 6, 1, "" }, new object[] { 605, 1, 34, 3, 0, "" } };

		[Fact]
		public void SevkIrsaliyesiDizaynlaYaziciyaGider()
		{
			Baslat();
			Dizayn("SV", SevkDizayn);
			Belge(2, "F-1", "F", "K", "ST01", 5);
			HostDevices.PrinterName = "PRN1";
			Host.Start();

			Assert.Contains("=== act_main: MainSayfasi ===", Yap("row listView1 2", "dialog item 6"));
			string[] satirlar = File.ReadAllText(Yazici).TrimEnd('\0').Split(new[] { "\r\n" }, StringSplitOptions.None);
			Assert.Equal(9, satirlar.Length);
			Assert.Equal("", satirlar[8]);
			Assert.Equal(" SEVK IRSALIYESI                        ", satirlar[0]);
			Assert.Equal("     ST01  Cay 500g            15 AD    ", satirlar[2]);
			Assert.Equal("     ST02  Seker 1kg           12 KG    ", satirlar[3]);
		}

		/// <summary>A 30-column page: the sixteenth row ends at byte 510 of a 512-byte packet, and
		/// its CR LF goes on into the next packet. The title is centred in a field narrower than it.</summary>
		[Fact]
		public void SatirSonuPaketSinirindaBolunur()
		{
			Baslat();
			Dizayn("SV", new object[] { 1, 20, 30, 0, 0, "" }, new object[] { 700, 1, 1, 10, 2, "SEVK İRSALİYESİ" });
			Belge(2, "F-1", "F", "K", "ST01", 5);
			HostDevices.PrinterName = "PRN1";
			Host.Start();

			Yap("row listView1 2", "dialog item 6");
			string metin = File.ReadAllText(Yazici).TrimEnd('\0');
			Assert.Equal(20 * 32, metin.Length);
			Assert.StartsWith(" VK IRSALIY ", metin);
		}

		[Fact]
		public void YazSiraNoHerKalemiKendiSatirindaNumaralar()
		{
			Baslat("YAZSIRANO");
			Dizayn("SV", SevkDizayn);
			HostDevices.PrinterName = "PRN1";
			Host.Start();

			Yap("row listView1 2", "dialog item 6");
			string metin = File.ReadAllText(Yazici);
			Assert.Contains(" 1.  ST01  Cay 500g            20 AD", metin);
			Assert.Contains(" 2.  ST02  Seker 1kg           12 KG", metin);
		}

		[Fact]
		public void KayitliBelgeKapanisEkranindanYazdirilir()
		{
			Baslat();
			Dizayn("SP", new object[] { 1, 9, 40, 0, 0, "" }, new object[] { 700, 1, 1, 10, 0, "SİPARİŞ" }, new object[] { 352, 1, 25, 10, 1, "" },
				new object[] { 101, 2, 1, 30, 0, "" }, new object[] { 600, 4, 0, 0, 0, "" }, new object[] { 601, 1, 1, 5, 0, "" },
				new object[] { 603, 1, 20, 5, 1, "" }, new object[] { 639, 1, 27, 8, 1, "" }, new object[] { 328, 8, 20, 15, 1, "" });
			Belge(1, "S-1", "S", "A", "ST01", 3, "ST02", 2);
			HostDevices.PrinterName = "PRN1";
			Host.Start();

			string ekran = Yap("row listView1 1", "row listvw 0", "row blgl_lst 0", "click btnIleri", "click Sip_Kalem_Btn_Kapat");
			Assert.Contains("bt_lblGenel TextView \"Genel Toplam = 108.00 TL\"", ekran);
			Host.QuietMs = 1500; // the print thread sleeps 650 ms after a packet
			Assert.Contains("=== act_main: FormZiyaret ===", Yap("click bt_btnsave"));
			string[] satirlar = File.ReadAllText(Yazici).TrimEnd('\0').Split(new[] { "\r\n" }, StringSplitOptions.None);
			Assert.Equal(" SIPARIS                        S-1     ", satirlar[0]);
			Assert.Equal(" Yilmaz Gida Ltd.                       ", satirlar[1]);
			Assert.Equal(" ST01                   3      64.8     ", satirlar[3]);
			Assert.Equal(" ST02                   2      43.2     ", satirlar[4]);
			Assert.Equal("                             108.00     ", satirlar[7]);
		}

		/// <summary>Two items a page, carried forward, with a cover section after the items: the
		/// second page goes on with the third item.</summary>
		[Fact]
		public void NakliYekunSayfasiKalemlerdenDevamEder()
		{
			Baslat();
			Dizayn("SP", new object[] { 1, 6, 40, 0, 0, "" }, new object[] { 801, 2, 0, 0, 0, "" }, new object[] { 802, 0, 0, 0, 0, "BRUT" },
				new object[] { 600, 2, 0, 0, 0, "" }, new object[] { 601, 1, 1, 5, 0, "" }, new object[] { 603, 1, 20, 5, 1, "" },
				new object[] { 750, 5, 0, 0, 0, "" }, new object[] { 751, 1, 1, 5, 0, "" });
			Belge(1, "S-1", "S", "A", "ST01", 3, "ST02", 2, "ST01", 1);
			Satir("OutBelgeDetay", "SirketKod", "S1", "SubeKod", 1, "Id", 99, "BelgeId", 1, "CariKod", "C001", "StokKod", "ST02", "KalemTip", "K", "Miktar", 1,
				"Birim", "KG", "Doviz", "TL", "BelgeTip", "S", "BelgeTur", "2", "BelgeCins", "N");
			HostDevices.PrinterName = "PRN1";
			Host.Start();

			Yap("row listView1 1", "row listvw 0", "row blgl_lst 0", "click btnIleri", "click Sip_Kalem_Btn_Kapat");
			Host.QuietMs = 1500;
			Yap("click bt_btnsave");
			string metin = File.ReadAllText(Yazici);
			Assert.Equal(2, metin.Split(new[] { " ST01                   3" }, StringSplitOptions.None).Length);
			Assert.Contains(" ST01                   1", metin);
		}
	}
}
