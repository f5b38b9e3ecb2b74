/*
 * Wraps one SQLite command and at most one open reader over the shared connection in
 * baglanti.SqlConn, which it opens on demand but never closes. Plain SQL text goes through
 * Sorgu_Ac or Sorgu_Calistir. Parameterised SQL goes through Sp_Hazirla, then Sp_Parametre_Ekle
 * once per @name, then Sp_Ac or Sp_Calistir. Rows are walked with Kayit_Sonraki and Kayit_Deger,
 * and Kapat or Dispose releases the reader and command so the object can be reused.
 */
using Mono.Data.Sqlite;


//Bütün sql sorguları işlemleriyle amaçlanmıştır

namespace MelmeFen
{
    public class TSorgu : System.IDisposable
    {
        private SqliteConnection sqlConn;
        private SqliteCommand sqlComm;
        private TBaglanti baglanti;
        private SqliteDataReader sqlReader;

        public  TSorgu(TBaglanti pBaglanti)
        {
                baglanti = pBaglanti; 
        }


        /// <summary>
        /// Performs the same release as Kapat; the connection belongs to baglanti and stays open.
        /// </summary>
        public  void Dispose()
        {
           if(sqlReader != null)
           {
               sqlReader.Close();
               sqlReader.Dispose();
           }
           sqlReader = null;
           if (sqlComm != null)
               sqlComm.Dispose();
           sqlComm = null;
        }

        //Normal SQL kullanarak kayıtları getirir
        public  SqliteDataReader  Sorgu_Ac(string pSql)
        {
            sqlConn = baglanti.SqlConn;
            if (sqlConn.State == System.Data.ConnectionState.Closed)
            {
                //Eğer connection nesnesi kapatılmışsa açılıyor
                sqlConn.Open();
            }
            // Any reader or command still held is released first, so a reader returned by an
            // earlier call becomes unusable after this one.
            if (sqlReader != null)
            {
                sqlReader.Close();
                sqlReader.Dispose();
            }
            sqlReader = null;
            if (sqlComm != null)
                sqlComm.Dispose();
            sqlComm = null;

            sqlComm = sqlConn.CreateCommand();
                                   
            sqlComm.CommandType = System.Data.CommandType.Text;
            sqlComm.CommandText = pSql;

            sqlReader = sqlComm.ExecuteReader();
            return sqlReader; 
        }
        //SQL kullanarak yapılan işlemde kullanılır
        public  bool Kayit_Sonraki()
        {
            // Needs a reader from Sorgu_Ac or Sp_Ac. After Kapat or Dispose the field is null and
            // this call throws.
            return sqlReader.Read();
        }

        public  object Kayit_Deger(string pField)
        {
            // Looks up the column by name; a NULL value comes back as DBNull, which callers
            // convert.
            return sqlReader[pField];
        }

        public  bool Sorgu_Calistir(string pSql)
        {
            sqlConn = baglanti.SqlConn;
            if (sqlConn.State == System.Data.ConnectionState.Closed)
            {
                //Eğer connection nesnesi kapatılmışsa açılıyor
                sqlConn.Open();
            }
            if (sqlComm != null)
                sqlComm.Dispose();
            sqlComm = null;

            sqlComm = sqlConn.CreateCommand();
            
            sqlComm.CommandType = System.Data.CommandType.Text;
            
            sqlComm.CommandText = pSql;
            sqlComm.ExecuteNonQuery();
            
            return true;
        }
        //Mevcut komut nesnesini kullanarak çalıştırır
        public  bool Sorgu_Calistir2(string pSql)
        {
            sqlConn = baglanti.SqlConn;
            if (sqlConn.State == System.Data.ConnectionState.Closed)
            {
                //Eğer connection nesnesi kapatılmışsa açılıyor
                sqlConn.Open();
            }
            // The reader is closed before the existing command is reused below for a non-query.
            if (sqlReader != null)
            {
                sqlReader.Close();
                sqlReader.Dispose();
            }
            sqlReader = null;
            if (sqlComm == null)
                sqlComm = sqlConn.CreateCommand();
            // Clearing the parameters keeps values bound by an earlier Sp_Parametre_Ekle call from
            // staying attached to the new text.
            sqlComm.Parameters.Clear();

            sqlComm.CommandType = System.Data.CommandType.Text;

            sqlComm.CommandText = pSql;
            sqlComm.ExecuteNonQuery();

            return true;
        }


        public  void Kapat()
        {
            if (sqlReader != null)
            {
                sqlReader.Close();
                sqlReader.Dispose();
            }
            sqlReader = null;
            if (sqlComm != null)
                sqlComm.Dispose();
            sqlComm = null;
        }

        //Parametreli komut hazırlar
        public  bool Sp_Hazirla(string pSQL)
        {
            sqlConn = baglanti.SqlConn; 
            if (sqlConn.State == System.Data.ConnectionState.Closed)
            {
                //Eğer connection nesnesi kapatılmışsa açılıyor
                sqlConn.Open();
            }

            // Replaces sqlComm with a new command, which starts with no parameters.
            sqlComm = sqlConn.CreateCommand();
            
            sqlComm.CommandText = pSQL;
            return true;
        }

        public  void Sp_Parametre_Temizle()
        {
            sqlComm.Parameters.Clear();
        }
        public  void Sp_Parametre_Ekle(string pParamAd, System.Data.DbType pType, object pParamVal)
        {
            // Requires Sp_Hazirla first. The name must match a placeholder in the SQL, for example
            // "@SirketKod".
            SqliteParameter sp1 = sqlComm.Parameters.Add(pParamAd, pType);
            sp1.Value = pParamVal;
        }

        public  void Sp_Parametre_Ekle(string pParamAd, System.Data.DbType pType, int pSize, object pParamVal)
        {
            SqliteParameter sp1 = sqlComm.Parameters.Add(pParamAd, pType, pSize);
            sp1.Value = pParamVal;
        }


        public  bool Sp_Calistir()
        {
            // Prepare compiles the statement before the non-query runs. The method returns true
            // whenever no exception is thrown.
            sqlComm.Prepare();
            sqlComm.ExecuteNonQuery();               
            
            return true;
        }

        //Hazırlanan parametreli komutla kayıtları getirir
        public  SqliteDataReader Sp_Ac()
        {
            // Runs the prepared command as a query after releasing any earlier reader. The command
            // and its parameters stay in place until Kapat.
            if (sqlReader != null)
            {
                sqlReader.Close();
                sqlReader.Dispose();
            }
            sqlReader = sqlComm.ExecuteReader();
            return sqlReader;
        }
    }
}
