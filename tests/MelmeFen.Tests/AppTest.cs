// Test base: an empty app home, the host in-process, and plain SQL on the app's database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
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

		/// <summary>
		/// Inserts one row from column/value pairs; the other columns get '' (text), today (dates) or
		/// 0, as the app's reads convert no NULL. A lone integer key not given is left to SQLite.
		/// </summary>
		protected static void Satir(string tablo, params object[] alanDeger)
		{
			var verilen = new Dictionary<string, object>();
			for (int i = 0; i < alanDeger.Length; i += 2)
				verilen[(string)alanDeger[i]] = alanDeger[i + 1];
			using (var conn = new SqliteConnection("Data Source=" + DbPath))
			{
				conn.Open();
				var kolonlar = new List<string[]>();
				using (var cmd = new SqliteCommand("PRAGMA table_info(" + tablo + ")", conn))
				using (var r = cmd.ExecuteReader())
					while (r.Read())
						kolonlar.Add(new[] { r.GetString(1), r.GetString(2).ToLowerInvariant(), r.GetInt32(5).ToString() });
				int anahtar = kolonlar.FindAll(k => k[2] != "0").Count;
				using (var cmd = new SqliteCommand(conn))
				{
					var adlar = new List<string>();
					foreach (string[] k in kolonlar)
					{
						object v;
						if (!verilen.TryGetValue(k[0], out v))
						{
							if (anahtar == 1 && k[2] != "0" && k[1] == "integer")
								continue;
							v = k[1].Contains("char") || k[1].Contains("text") ? "" : k[1].Contains("date") ? (object)DateTime.Today : 0;
						}
						adlar.Add(k[0]);
						cmd.Parameters.AddWithValue("@p" + adlar.Count, v);
					}
					cmd.CommandText = "INSERT INTO " + tablo + "(" + string.Join(",", adlar) + ") VALUES(@p" +
						string.Join(",@p", System.Linq.Enumerable.Range(1, adlar.Count)) + ")";
					cmd.ExecuteNonQuery();
				}
			}
		}

		/// <summary>A free TCP port on 127.0.0.1, for the back-office stand-in.</summary>
		internal static int BosPort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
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
