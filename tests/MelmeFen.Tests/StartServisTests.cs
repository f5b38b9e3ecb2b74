// Jobs of the start, the main menu, the service screen and the data exchange, driven through the
// host from the program's start, with the back-office stand-in in-process on a free 127.0.0.1 port.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

namespace MelmeFen.Tests
{
	public class StartServisTests : AppTest, IDisposable
	{
		readonly DnpceServis.Sunucu sunucu = new DnpceServis.Sunucu();
		readonly string sunucuDb = Path.Combine(Path.GetTempPath(), "startservis-" + Guid.NewGuid().ToString("N") + ".db3");
		string adres;

		public void Dispose()
		{
			sunucu.Stop();
			File.Delete(sunucuDb);
		}

		/// <summary>Starts the stand-in on a free port; returns "127.0.0.1:PORT" for the URL field.</summary>
		string SunucuAc()
		{
			int port = BosPort();
			sunucu.Start(port, sunucuDb);
			return adres = "127.0.0.1:" + port;
		}

		/// <summary>Rows the stand-in stored in one of its tables.</summary>
		long Gelen(string tablo)
		{
			return (long)GelenDeger("SELECT COUNT(*) FROM " + tablo);
		}

		/// <summary>The first value a query on the stand-in's tables gives.</summary>
		object GelenDeger(string sql)
		{
			using (var c = new SqliteConnection("Data Source=" + sunucuDb))
			{
				c.Open();
				using (var cmd = new SqliteCommand(sql, c))
					return cmd.ExecuteScalar();
			}
		}

		/// <summary>Two companies with their parameters and a default currency.</summary>
		protected static void Sirketler(string ekParam = "")
		{
			Satir("TblSirket", "SirketKod", "01", "SubeKod", "1", "SirketTanim", "Birinci");
			Satir("TblSirket", "SirketKod", "02", "SubeKod", "2", "SirketTanim", "İkinci");
			Satir("TblParam", "SirketKod", "01", "SubeKod", "1", "YazPort", "COM1", "EkParam", ekParam);
			Satir("TblParam", "SirketKod", "02", "SubeKod", "2", "YazPort", "COM2", "EkParam", ekParam);
			Satir("TblDoviz", "Doviz", "TL", "IsVarsayilan", "1");
		}

		/// <summary>dnpce.ini as the service screen writes it, for company 02 branch 2.</summary>
		static void Ini(string url)
		{
			File.WriteAllLines(Path.Combine(Home, "dnpce.ini"), new[] { url, "", "02", "", "2", "F1", "P01", "", "FA", "1", "IR", "1", "H", "" });
		}

		TBaglanti Baglanti
		{
			get { return ((act_main)Host.Activity).actController.baglanti; }
		}

		string Yap(params string[] eylemler)
		{
			string s = null;
			foreach (string e in eylemler)
			{
				s = Host.Do(e);
				Assert.DoesNotContain("ERROR:", s);
			}
			return s;
		}

		/// <summary>
		/// Does the action, then waits for the screen to show the text: a worker thread waiting on
		/// the back office can look idle to the host.
		/// </summary>
		string Bekle(string eylem, string beklenen)
		{
			string s = Yap(eylem);
			for (int i = 0; i < 300 && !s.Contains(beklenen); i++)
			{
				Thread.Sleep(100);
				Host.WaitIdle();
				s = Host.Screen();
			}
			Assert.Contains(beklenen, s);
			return s;
		}

		[Fact]
		public void LaterStartLoadsParametersAndAnotherVersionIsRebuilt()
		{
			Host.Start();
			Sirketler("KMZ");
			Satir("TblRotaPlan", "SirketKod", "02", "SubeKod", "2", "RPlanKod", "R1", "BasTarih", "2024-01-01", "BitTarih", "2030-12-31", "KacHaftadaBir", "1");
			Satir("TblKosul", "SirketKod", "02", "KosulKod", "K1", "Oncelik", "1");
			Ini("");

			Assert.Contains("=== act_main: MainSayfasi ===", Host.Start());
			Assert.DoesNotContain("Db Oluştu.", Host.Toasts);
			Assert.Equal("COM2", Baglanti.Parametre.YazPort);
			Assert.Equal("KMZ", Baglanti.Parametre.EkParam);
			Assert.Equal("İkinci", Baglanti.SirketTanim);
			Assert.Equal("TL", Baglanti.Doviz);
			Assert.Single(Baglanti.memRotaList);
			Assert.Single(Baglanti.KosulList);

			Sql("UPDATE TBLDBVER SET VER = 91");
			Assert.Contains("=== act_main: MainSayfasi ===", Host.Start());
			Assert.Contains("Db Oluştu.", Host.Toasts);
			Assert.Equal(92L, Scalar("SELECT VER FROM TBLDBVER"));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM TblSirket"));
		}

		[Fact]
		public void ServiceSaveIsReadBackOnTheNextStartWithAndWithoutCompanies()
		{
			Host.Start();
			Yap("row listView1 4", "type edtPlasiyerKod P07", "type edtLokalUrl 127.0.0.1:1", "type edtBasKm 1200", "type edtBitKm 1350",
				"type edtFtSeri FA", "type edtFtSira 17", "type edtIrsSeri IR", "type edtIrsSira 5", "click btnFileSaveS");
			Host.Start();
			string s = Yap("row listView1 4");
			foreach (string v in new[] { "edtPlasiyerKod EditText \"P07\"", "edtLokalUrl EditText \"127.0.0.1:1\"", "edtBasKm EditText \"1200\"",
				"edtBitKm EditText \"1350\"", "edtFtSeri EditText \"FA\"", "edtFtSira EditText \"17\"", "edtIrsSeri EditText \"IR\"", "edtIrsSira EditText \"5\"" })
				Assert.Contains(v, s);

			Sirketler();
			Host.Start();
			Yap("row listView1 4", "spin cbnSirket 1", "spin cbnSube 1", "type edtYazPrinPort PRN9", "type edtBasKm 10", "type edtBitKm 20", "click btnFileSaveS");
			Assert.Equal("PRN9", Scalar("SELECT YazPort FROM TblParam WHERE SirketKod = '02'"));
			Assert.Equal("COM1", Scalar("SELECT YazPort FROM TblParam WHERE SirketKod = '01'"));
			Assert.Equal("02|2|10|20", Scalar("SELECT SirketKod || '|' || SubeKod || '|' || BasKm || '|' || BitKm FROM OutAracKm"));
			Host.Start();
			s = Yap("row listView1 4");
			Assert.Contains("cbnSirket Spinner selected 1: txtspinner TextView \"02\"", s);
			Assert.Contains("cbnSube Spinner selected 1: txtspinner TextView \"2\"", s);
			Assert.Contains("edtYazPrinPort EditText \"PRN9\"", s);
			Assert.Contains("edtPlasiyerKod EditText \"P07\"", s);
		}

		[Fact]
		public void LicenceRequestIsRefusedByTheBackOffice()
		{
			Host.Start();
			// No saved address: the bad URL is reported by the handler's own catch.
			Yap("row listView1 4", "type edtLokalUrl " + SunucuAc());
			Assert.Contains("message: Invalid URI", Yap("click btnLisans"));
			Yap("dialog positive", "click btnFileSaveS", "row listView1 4");
			Assert.Contains("message: Lisans verilemedi: bu sunucu lisans vermez.", Yap("click btnLisans"));
		}

		/// <summary>One unsent record of each kind the exchange sends.</summary>
		static void Gonderilecekler()
		{
			Satir("TblStok", "SirketKod", "02", "SubeKod", "2", "StokKod", "S1", "StokIsim", "Su", "BirimEtk_1", "AD", "Pay_1", "1", "Payda_1", "1");
			Satir("TblCari", "SirketKod", "02", "SubeKod", "2", "CariKod", "C1", "Unvan", "Müşteri", "IsZiyaret", "1");
			Satir("TblCari", "SirketKod", "02", "SubeKod", "2", "CariKod", "Y1", "Unvan", "Yeni", "IsYeni", "1");
			Satir("OutBelge", "SirketKod", "02", "SubeKod", "2", "Id", "1", "BelgeNo", "B1", "BelgeTip", "S", "BelgeTur", "S", "BelgeCins", "N", "CariKod", "C1");
			Satir("OutBelgeDetay", "SirketKod", "02", "SubeKod", "2", "Id", "1", "BelgeId", "1", "StokKod", "S1", "Miktar", "2", "Birim", "AD", "Fiyat", "10", "KalemTip", "S", "CariKod", "C1");
			Satir("OutTahsilat", "SirketKod", "02", "SubeKod", "2", "CariKod", "C1", "Tip", "C", "Tutar", "50", "Doviz", "TL", "DovizKur", "1", "TTarih", new DateTime(2031, 5, 20));
			Satir("OutZiyaret", "SirketKod", "02", "SubeKod", "2", "CariKod", "C1", "Tip", "Z");
			Satir("OutSayim", "SirketKod", "02", "SubeKod", "2", "StokKod", "S1", "Miktar", "3");
			Satir("OutGPS", "SirketKod", "02", "CariKod", "C1", "GLat", "41.0", "GLong", "29.0");
			Satir("OutGPSZiyaret", "SirketKod", "02", "CariKod", "C1", "GLat", "41.0", "GLong", "29.0", "Tip", "B");
			Satir("OutSecimler", "SirketKod", "02", "CariKod", "C1", "SecimKod", "SE1", "Val", "1");
		}

		[Fact]
		public void ExchangeSendsMarksSentStopsAtTheLicenceAndStartsANewPeriod()
		{
			Host.Start();
			Sirketler();
			Gonderilecekler();
			Satir("OutAracKm", "SirketKod", "02", "SubeKod", "2", "BasKm", "10", "BitKm", "20");
			Ini(SunucuAc());
			Host.Start();

			Assert.Contains("AKTARIMDAN SONRA YENİ FAALİYET YAPILSIN MI?", Yap("row listView1 3"));
			string s = Bekle("dialog positive", "=== act_main: FormServis ===");
			Assert.Contains("Lisans bulunamadı!", Host.Toasts);
			Assert.Empty(Host.Errors);
			foreach (string t in new[] { "Al_YeniCari", "Al_Belge_pBelgeDetay", "Al_Tahsilat", "Al_Ziyaret_pZiyaret", "Al_Sayim_pSayim",
				"Al_AracKm", "Al_GPS_pZiyaret", "Al_GPSZiyaret_pZiyaret", "Al_Secimler_pSecim" })
				Assert.True(Gelen(t) == 1, t);
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM TblCari WHERE IsYeni = 1"));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM OutTahsilat WHERE IsGonder = 1"));
			Assert.StartsWith("2031-05-20", (string)GelenDeger("SELECT TTarih FROM Al_Tahsilat"));
			Assert.Equal(0L, Scalar("SELECT (SELECT COUNT(*) FROM OutSayim) + (SELECT COUNT(*) FROM OutGPS) + (SELECT COUNT(*) FROM OutGPSZiyaret) + (SELECT COUNT(*) FROM OutSecimler)"));
			// The new period after a sent exchange clears documents and visits and takes a new id.
			Assert.Equal(0L, Scalar("SELECT (SELECT COUNT(*) FROM OutBelge) + (SELECT COUNT(*) FROM OutZiyaret)"));
			Assert.NotEqual("F1", Baglanti.Parametre.FaalId);
			Assert.Contains("lblFaaliyet TextView \"P01", s);
		}

		[Fact]
		public void ExchangeWithoutUrlOpensServiceAndWithTheBackOfficeDownSaysSo()
		{
			Host.Start();
			Assert.Contains("=== act_main: FormServis ===", Yap("row listView1 3"));

			SunucuAc();
			sunucu.Stop();
			Ini(adres);
			Host.Start();
			Yap("row listView1 3");
			Bekle("dialog negative", "=== act_main: MainSayfasi ===");
			Assert.Contains("Bağlantı sağlanamadı!", Host.Toasts);
		}

		[Fact]
		public void QuickSendSendsWithoutDownload()
		{
			Host.Start();
			Sirketler();
			Satir("OutTahsilat", "SirketKod", "02", "SubeKod", "2", "CariKod", "C1", "Tip", "N", "Tutar", "50", "Doviz", "TL", "DovizKur", "1");
			Ini(SunucuAc());
			Host.Start();

			Bekle("row listView1 7", "=== act_main: FormServis ===");
			Assert.Equal(1L, Gelen("Al_Tahsilat"));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM OutTahsilat WHERE IsGonder = 1"));
			Assert.DoesNotContain("Lisans bulunamadı!", Host.Toasts);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void NewPeriodIsRefusedWhileADocumentIsUnsentElseClears()
		{
			Host.Start();
			Sirketler();
			Gonderilecekler();
			Ini("127.0.0.1:1");
			Host.Start();

			Yap("row listView1 5");
			Assert.Contains("Gonderilmemiş belgeler mevcut!", Yap("dialog positive"));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM OutBelge"));

			Sql("UPDATE OutBelge SET IsGonder = 1");
			Yap("dialog positive", "row listView1 5", "dialog positive");
			Assert.Equal(0L, Scalar("SELECT (SELECT COUNT(*) FROM OutBelge) + (SELECT COUNT(*) FROM OutBelgeDetay) + (SELECT COUNT(*) FROM OutZiyaret)"));
			Assert.Equal("C1", Scalar("SELECT group_concat(CariKod) FROM TblCari WHERE IsZiyaret = 0"));
			string faal = File.ReadAllLines(Path.Combine(Home, "dnpce.ini"))[5];
			Assert.StartsWith("P01", faal);
			Assert.NotEqual("F1", faal);
		}

		[Fact]
		public void GpsTimerSendsTheLastKnownPosition()
		{
			Host.Start();
			Sirketler("GPSAL");
			Ini(SunucuAc());
			Android.Runtime.HostDevices.Latitude = 41.0082;
			Android.Runtime.HostDevices.Longitude = 28.9784;
			try
			{
				Host.Start();
				// The app's own 200 s timer, found through the runtime's timer list and made to tick now.
				var zamanlayicilar = Zamanlayicilar().Where(t => Host.AppAssembly == TikDelegesi(t).Method.DeclaringType.Assembly).ToList();
				Assert.NotEmpty(zamanlayicilar);
				zamanlayicilar.ForEach(t => t.Interval = 50);
				for (int i = 0; i < 100 && Gelen("Al_PerGPS") == 0; i++)
					Thread.Sleep(100);
				zamanlayicilar.ForEach(t => t.Stop());
				Assert.Equal("41.0082|28.9784", GelenDeger("SELECT pLat || '|' || pLong FROM Al_PerGPS"));
				Assert.Empty(Host.Errors);
			}
			finally
			{
				Android.Runtime.HostDevices.Latitude = null;
				Android.Runtime.HostDevices.Longitude = null;
			}
		}

		static System.Timers.ElapsedEventHandler TikDelegesi(System.Timers.Timer t)
		{
			return (System.Timers.ElapsedEventHandler)typeof(System.Timers.Timer).GetField("onIntervalElapsed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(t);
		}

		static System.Timers.Timer[] Zamanlayicilar()
		{
			Type zt = typeof(Timer);
			object zamanlayan = zt.Assembly.GetType("System.Threading.Timer+Scheduler").GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			var liste = (IEnumerable)zamanlayan.GetType().GetField("list", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(zamanlayan);
			lock (liste)
				return liste.Cast<Timer>()
					.Select(t => ((TimerCallback)zt.GetField("callback", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(t)).Target as System.Timers.Timer)
					.Where(t => t != null && t.Enabled && TikDelegesi(t) != null).ToArray();
		}

		[Fact]
		public void MenuItemsOpenTheirScreens()
		{
			Host.Start();
			Sirketler();
			Ini("");
			Host.Start();
			Assert.Contains("=== act_main: FormZiyaret ===", Yap("row listView1 1"));
			Host.Start();
			Assert.Contains("AlertDialog \"Rapor seçin.\"", Yap("row listView1 2"));
			Assert.Contains("=== act_main: RP_Custom_Form ===", Yap("dialog item 0"));
			Host.Start();
			Assert.Contains("=== act_main: sip_kalem_liste_ixvono ===", Yap("row listView1 6"));
		}
	}
}
