// Test base: an empty app home, the host in-process, and plain SQL on the app's database.
using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

namespace MelmeFen.Tests
{
	[CollectionDefinition("app", DisableParallelization = true)]
	public class AppCollection { }

	[Collection("app")]
	public abstract class AppTest
	{
		protected static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		protected readonly AndroidHost.Host Host = new AndroidHost.Host { TimeoutMs = 60000 };

		protected AppTest()
		{
			if (!Home.StartsWith("/tmp/"))
				throw new InvalidOperationException("HOME must be a folder of its own under /tmp (tests.runsettings sets it), not " + Home);
			// The previous test's database connections are finalized now, not while this test
			// builds its new database.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			Directory.CreateDirectory(Home);
			foreach (string f in Directory.GetFiles(Home))
				File.Delete(f);
		}

		protected static string DbPath
		{
			get { return Path.Combine(Home, "dnpceAndr.db3"); }
		}

		/// <summary>Runs each statement on the app's database.</summary>
		protected static void Sql(params string[] statements)
		{
			using (var conn = new SqliteConnection("Data Source=" + DbPath))
			{
				conn.Open();
				foreach (string s in statements)
					using (var cmd = new SqliteCommand(s, conn))
						cmd.ExecuteNonQuery();
			}
		}

		/// <summary>The first column of the first row, or null.</summary>
		protected static object Scalar(string sql)
		{
			using (var conn = new SqliteConnection("Data Source=" + DbPath))
			{
				conn.Open();
				using (var cmd = new SqliteCommand(sql, conn))
				{
					object o = cmd.ExecuteScalar();
					return o == DBNull.Value ? null : o;
				}
			}
		}
	}
}
