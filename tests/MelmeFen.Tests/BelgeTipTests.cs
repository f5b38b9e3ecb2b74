using System;
using Xunit;

namespace MelmeFen.Tests
{
	/// <summary>
	/// The document type, kind and payment rules TBelge carries, as it saves and reloads them.
	/// </summary>
	public class BelgeTipTests : AppTest
	{
		TBaglanti Baglanti()
		{
			Host.Start();
			System.IO.File.WriteAllText(System.IO.Path.Combine(Home, "dnpce.ini"), "\n\n01\n\n1\nF1\nP1\n\n\n0\n\n0\nE\n\n");
			Sql(MusteriZiyaretTests.Veri);
			Host.Start();
			return ((act_main)Host.Activity).actController.baglanti;
		}

		[Fact]
		public void TypeLettersAndOpenPaymentSurviveSaveAndReload()
		{
			TBaglanti b = Baglanti();
			var cases = new[]
			{
				Tuple.Create(TFisBelgeTip.btSiparis, TFisBelgeTur.btSatis, TFisBelgeCins.bcNormal, "S", "2", "N"),
				Tuple.Create(TFisBelgeTip.btFatura, TFisBelgeTur.btAlis, TFisBelgeCins.bcIade, "F", "1", "I"),
				Tuple.Create(TFisBelgeTip.btIrsaliye, TFisBelgeTur.btSatis, TFisBelgeCins.bcHizmet, "I", "2", "H"),
				Tuple.Create(TFisBelgeTip.btYukTalep, TFisBelgeTur.btNormal, TFisBelgeCins.bcNormal, "Y", "3", "N"),
			};
			int id = 1;
			foreach (var c in cases)
			{
				using (var belge = new TBelge(b, c.Item1, c.Item2, c.Item3))
				{
					belge.Id = id;
					belge.CariKod = "C001";
					Assert.True(belge.Kayit_Ekle());
				}
				Assert.Equal(c.Item4 + c.Item5 + c.Item6 + "A", Scalar("SELECT BelgeTip || BelgeTur || BelgeCins || OdemeTip FROM OutBelge WHERE Id = " + id));
				using (var belge = new TBelge(b, TFisBelgeTip.btSayim, TFisBelgeTur.btUretim, TFisBelgeCins.bcYurtDisi))
				{
					belge.FisOdemeTip = TFisOdemeTip.otKapali;
					Assert.True(belge.Kayit_Ac(id));
					Assert.Equal(c.Item1, belge.FisBelgeTip);
					Assert.Equal(c.Item2, belge.FisBelgeTur);
					Assert.Equal(c.Item3, belge.FisBelgeCins);
					Assert.Equal(TFisOdemeTip.otAcik, belge.FisOdemeTip);
				}
				id++;
			}
		}
	}
}
