// Closing documents: totals, save, van stock, print, online send,
// reopen from the document list, load request. Each test starts from the host (the skipped
// visit, Form_BosGec, is covered by MusteriZiyaretTests).
using System;
using System.IO;
using System.Linq;
using Android.Runtime;
using Mono.Data.Sqlite;
using Xunit;

namespace MelmeFen.Tests
{
	public class BelgeKapatTests : AppTest
	{
		/// <summary>
		/// Builds the database through the app, puts in a company, parameters, a customer, two items
		/// with van stock and an invoice design, writes the local settings and starts again.
		/// </summary>
		void Baslat(string ekParam = "", string url = "")
		{
			Host.Start();
			Satir("TblSirket", "SirketKod", "01", "SubeKod", 1, "SirketTanim", "Deneme");
			Satir("TblDoviz", "Doviz", "TL", "IsVarsayilan", 1, "Onda", 2);
			Satir("TblParam", "SirketKod", "01", "SubeKod", 1, "YazPort", "BTYAZ", "EkParam", ekParam, "Y_ASip", 1, "Y_SFat", 1,
				"Y_SIrs", 1, "Y_BosGec", 1, "IsFiyatDegis", 1, "IsAltIskDegis", 1, "Miktar_Ondalik", 2, "Fiyat_Ondalik", 2,
				"Oran_Ondalik", 2, "Tutar_Ondalik", 2, "SFatDz", "SF");
			Satir("TblCari", "SirketKod", "01", "SubeKod", 1, "CariKod", "C1", "Unvan", "Ali Market", "OdemeTip", "A");
			foreach (var s in new[] { new object[] { "S1", "Kola", 100 }, new object[] { "S2", "Su", 50 } })
			{
				Satir("TblStok", "SirketKod", "01", "SubeKod", 1, "StokKod", s[0], "StokIsim", s[1], "SatKdv", 18, "SatBirimEtk", "AD",
					"BirimEtk_1", "AD", "Pay_1", 1, "Payda_1", 1, "SatisKat", 1);
				Satir("TblAracDepo", "SirketKod", "01", "SubeKod", 1, "StokKod", s[0], "AracMiktar", s[2]);
			}
			// Sales invoice design: 6x40 page, one item a page (801), carried forward (802),
			// number (352), customer (101), items from row 3 (600: 602 name, 603 quantity), total (328) on the last page.
			int id = 0;
			foreach (int[] d in new[] { new[] { 1, 6, 40, 0, 0 }, new[] { 801, 1, 0, 0, 0 }, new[] { 802, 2, 20, 10, 0 }, new[] { 352, 1, 1, 10, 0 },
				new[] { 101, 1, 12, 20, 0 }, new[] { 600, 3, 0, 0, 0 }, new[] { 602, 1, 1, 10, 0 }, new[] { 603, 1, 12, 6, 0 }, new[] { 328, 5, 1, 12, 4 } })
				Satir("TblPdaDizayn", "SirketKod", "01", "DzKod", "SF", "Id", ++id, "Kod", d[0], "Satir", d[1], "Sutun", d[2], "Genislik", d[3], "YazDur", d[4]);
			File.WriteAllText(Path.Combine(Home, "dnpce.ini"), url + "\n\n01\n\n1\nF1\nP01\n\nA\n100\nB\n200\n\n\n");
			HostDevices.PrinterName = "BTYAZ";
			HostDevices.PrinterOutputFile = Path.Combine(Home, "yazici.txt");
			Assert.Contains("=== act_main: MainSayfasi ===", Host.Start());
		}

		/// <summary>Performs the actions in order; none may be refused. Returns the last screen.</summary>
		string Yap(params string[] eylemler)
		{
			string ekran = "";
			foreach (string e in eylemler)
			{
				ekran = Host.Do(e);
				Assert.False(ekran.StartsWith("ERROR"), e + "\n" + ekran);
			}
			return ekran;
		}

		static readonly string[] ZiyaretEkrani = { "row listView1 0", "spin cboMViewList 0", "row lstMusList 0", "dialog item 0" };

		static string[] Kalem(int satir, string yeniDetay, int miktar, int fiyat)
		{
			return new[] { "type Sip_Kalem_Edt_Ara S", "click Sip_Kalem_Btn_AraT", "inrow Sip_Kalem_Grd " + satir + " click " + yeniDetay,
				"type edtMiktar " + miktar, "type edtFiyat " + fiyat, "click btnSave" };
		}

		[Fact]
		public void SiparisKapatilirKaydedilirListedenAcilipDegistirilipTekrarKaydedilir()
		{
			Baslat();
			Yap(ZiyaretEkrani.Concat(new[] { "row listvw 0", "click btnIleri" }).Concat(Kalem(0, "sipa_buttonyeni", 24, 10)).ToArray());
			Assert.Contains("bt_lblGenel TextView \"Genel Toplam = 283.20 TL\"", Yap("click Sip_Kalem_Btn_Kapat"));
			Assert.Contains("=== act_main: FormZiyaret ===", Yap("click bt_btnsave"));
			long id = (long)Scalar("SELECT Id FROM OutBelge WHERE BelgeTip || BelgeTur || BelgeCins || OdemeTip = 'S2NA'");

			// Visit end, back to the main menu, documents, orders: the stored order is listed.
			Assert.Contains("row 0: BlYlstE TextView \"-Ali Market\" | BlYlstAltCode TextView \"283.20\"",
				Yap("row listvw 5", "click btnBack", "row listView1 1", "row listvw 0"));
			Yap(new[] { "row blgl_lst 0", "click btnIleri" }.Concat(Kalem(0, "sipa_button2", 12, 10)).Concat(new[] { "click Sip_Kalem_Btn_Kapat" }).ToArray());
			Assert.Contains("=== act_main: FormZiyaret ===", Yap("click bt_btnsave"));

			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM OutBelge"));
			Assert.Equal(id, Scalar("SELECT Id FROM OutBelge"));
			Assert.Equal(141.6, (double)Scalar("SELECT GenelToplam FROM OutBelge"), 2);
			Assert.Equal("1|12.0", Scalar("SELECT COUNT(*) || '|' || SUM(Miktar) FROM OutBelgeDetay WHERE BelgeId = " + id));
		}

		[Fact]
		public void FaturaAracStogunuBirKezDusururSayfaBasinaSeriNoAlirOnlineGonderilir()
		{
			int port = BosPort();
			string servisDb = Path.Combine(Home, "servis.db3");
			var sunucu = new DnpceServis.Sunucu();
			sunucu.Start(port, servisDb);
			try
			{
				Baslat("ONLINE_DEPO", "127.0.0.1:" + port);
				Yap(ZiyaretEkrani.Concat(new[] { "row listvw 1", "type edtBelgeNo A100", "click btnIleri" })
					.Concat(Kalem(0, "sipa_buttonyeni", 24, 10)).Concat(Kalem(1, "sipa_buttonyeni", 5, 2))
					.Concat(new[] { "click Sip_Kalem_Btn_Kapat" }).ToArray());
				Assert.Contains("=== act_main: FormZiyaret ===", Yap("click bt_btnsave"));

				// Two pages, each with its own number; the counter moved by one.
				string[] sayfalar = File.ReadAllText(HostDevices.PrinterOutputFile).Replace("\0", "").Split('\n')
					.Where(s => s.Contains("Ali Market")).ToArray();
				Assert.Equal(new[] { "A100", "A101" }, sayfalar.Select(s => s.Trim().Substring(0, 4)).ToArray());
				Assert.Equal("101", File.ReadAllLines(Path.Combine(Home, "dnpce.ini"))[9]);

				// The stored lines lower the van stock once: 100 - 24 and 50 - 5 on a new invoice.
				Assert.Equal(0.0, (double)Scalar("SELECT SUM(Giden) FROM TblAracDepo"));
				string ekran = Yap("row listvw 1", "click btnIleri", "type Sip_Kalem_Edt_Ara S", "click Sip_Kalem_Btn_AraT");
				Assert.Contains("\"S1\"", ekran.Split('\n').First(s => s.Contains("sipa_depo TextView \"76.00\"")));
				Assert.Contains("\"S2\"", ekran.Split('\n').First(s => s.Contains("sipa_depo TextView \"45.00\"")));

				using (var c = new SqliteConnection("Data Source=" + servisDb))
				{
					c.Open();
					// Sent before printing: the number it was stored under, not the next page's.
					using (var cmd = new SqliteCommand("SELECT group_concat(BelgeNo) FROM Al_Belge WHERE BelgeTip = 'F' AND CariKod = 'C1'", c))
						Assert.Equal(Scalar("SELECT BelgeNo FROM OutBelge"), cmd.ExecuteScalar());
				}
			}
			finally
			{
				sunucu.Stop();
			}
		}

		[Fact]
		public void YukTalebiKapatilinceKaydedilirTekrarAcilincaAyniTalepDuzeltilir()
		{
			Baslat();
			foreach (int[] k in new[] { new[] { 0, 30 }, new[] { 1, 6 } })
			{
				string ekran = Yap("row listView1 6", "type Sip_Kalem_Edt_Ara S", "click Sip_Kalem_Btn_AraT",
					"inrow Sip_Kalem_Grd " + k[0] + " click sipa_buttonyeni", "type edtMiktar " + k[1]);
				Assert.Contains("edtFiyat EditText \"0\" (gone)", ekran);
				Assert.Contains("=== act_main: MainSayfasi ===", Yap("click btnSave", "click Sip_Kalem_Btn_Kapat"));
			}
			Assert.Equal("1|Y", Scalar("SELECT COUNT(*) || '|' || MAX(BelgeTip) FROM OutBelge"));
			Assert.Equal("S1:30.0,S2:6.0", Scalar("SELECT GROUP_CONCAT(StokKod || ':' || Miktar) FROM (SELECT * FROM OutBelgeDetay ORDER BY StokKod)"));
		}
	}
}
