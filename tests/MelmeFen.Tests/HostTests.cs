using Xunit;

namespace MelmeFen.Tests
{
	public class HostTests : AppTest
	{
		[Fact]
		public void FreshHomeShowsSplashBuildsDatabaseAndOpensMainMenu()
		{
			string screen = Host.Start();

			Assert.Contains("Db Oluştu.", Host.Toasts);
			Assert.Contains("=== act_main: MainSayfasi ===", screen);
			Assert.Contains("listView1 ListView (8 rows)", screen);
			Assert.True(System.IO.File.Exists(DbPath));
		}

		[Fact]
		public void FailedDatabaseBuildOpensNoMainMenu()
		{
			System.IO.Directory.CreateDirectory(DbPath);
			try
			{
				string screen = Host.Start();
				Assert.DoesNotContain("Db Oluştu.", Host.Toasts);
				Assert.DoesNotContain("MainSayfasi", screen);
			}
			finally
			{
				System.IO.Directory.Delete(DbPath);
			}
		}
	}
}
