using System;
using System.IO;
using System.Web.Services.Protocols;
using MelmeFen.DNPCESERVIS;
using Mono.Data.Sqlite;
using Xunit;

namespace MelmeFen.Tests
{
	/// <summary>
	/// The app's SOAP proxy against the back-office stand-in on 127.0.0.1: one call per message
	/// shape the jobs use, each answer coming back as the proxy's typed result.
	/// </summary>
	public class ServisProxyTests : IDisposable
	{
		readonly DnpceServis.Sunucu sunucu = new DnpceServis.Sunucu();
		readonly string dbPath = Path.Combine(Path.GetTempPath(), "servisproxy-" + Guid.NewGuid().ToString("N") + ".db3");
		readonly Service srv = new Service();

		public ServisProxyTests()
		{
			sunucu.Start(AppTest.BosPort(), dbPath);
			srv.Url = sunucu.Url;
		}

		public void Dispose()
		{
			sunucu.Stop();
			File.Delete(dbPath);
		}

		object Scalar(string sql)
		{
			using (var c = new SqliteConnection("Data Source=" + dbPath))
			{
				c.Open();
				using (var cmd = new SqliteCommand(sql, c))
					return cmd.ExecuteScalar();
			}
		}

		[Fact]
		public void ScalarAnswersAndTheLicenceRefusal()
		{
			Assert.False(string.IsNullOrEmpty(srv.Al_Versiyon()));
			Assert.False(srv.vl_chkmmxxml_Android("358240051111110"));
			THata h = srv.vl_genmmxxml_Android("358240051111110");
			Assert.NotEqual(0, h.HataKod);
			Assert.False(string.IsNullOrEmpty(h.HataStr));
		}

		[Fact]
		public void DocumentWithLinesIsStored()
		{
			var belge = new _TBelge { BelgeNo = "S1", BelgeTip = "S", CariKod = "C1", BTarih = new DateTime(2026, 12, 18) };
			var kalem = new[] { new _TBelgeDetay { StokKod = "ST1", Miktar = 3 }, new _TBelgeDetay { StokKod = "ST2", Miktar = 5 } };
			THata h = srv.Al_Belge("P01", "01", 1, "F1", belge, kalem, new _TBelgeDetay[0], new _TBelgeDetay[0]);

			Assert.Equal(0, h.HataKod);
			Assert.Equal("S1", Scalar("SELECT BelgeNo FROM Al_Belge"));
			Assert.Equal(8.0, Convert.ToDouble(Scalar("SELECT SUM(Miktar) FROM Al_Belge_pBelgeDetay")));
		}

		[Fact]
		public void BinaryDateAndArrayParametersAreStored()
		{
			byte[] foto = { 0xFF, 0xD8, 0xFF, 0xD9 };
			THata h = srv.Al_YeniCari("P01", "01", 1, "Y1", "Yeni", "Y", "A1", "A2", "VD", "VN", "", "", "", "", "", "555", 0, 0, "Ilce", "Il", foto, null, "");
			Assert.Equal(0, h.HataKod);
			Assert.Equal(foto, (byte[])Scalar("SELECT resim1 FROM Al_YeniCari"));

			h = srv.Al_Sayim("P01", "D1", "01", 1, "F1", new DateTime(2026, 12, 18), false, new[] { new _TSayim { StokKod = "ST1", Birim = "AD", Miktar = 7 } });
			Assert.Equal(0, h.HataKod);
			Assert.Equal(7.0, Convert.ToDouble(Scalar("SELECT Miktar FROM Al_Sayim_pSayim")));
		}

		[Fact]
		public void UnknownMethodComesBackAsSoapFault()
		{
			Assert.Throws<SoapException>(() => srv.Al_Cari("P01", "01", 1, "C1"));
		}
	}
}
