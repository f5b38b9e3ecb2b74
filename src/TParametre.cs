/*
 * Holds application settings and loads them from two places: a keyless text file, dnpce.ini, in
 * the app's personal folder, and the TblParam table of the database reached through the shared
 * TBaglanti. Al_LokalParametreler reads the file, creating a blank one first if it is absent, and
 * writes the company and branch codes into the connection object. Vt_ParametreAl then uses those
 * codes to choose its TblParam row, so reading the file first is what points the database load at
 * the right company and branch. Kaydet_LokalParemetreler writes the file back in the same line
 * order the reader expects.
 */
using System;
using System.IO;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Net;


namespace MelmeFen
{
    public class TParametre
    {


        public string WEBSERVIS_Local_Url;
        public string WEBSERVIS_Net_Url;
        public string PlasKod;
        public string YEDEKYOL;
        /// <summary>
        /// Sifre through IsOdenCS are overwritten by Vt_ParametreAl from the TblParam columns of
        /// the same names. A NULL in any boolean column makes Convert.ToBoolean throw, which stops
        /// the load part way through.
        /// </summary>
        public string Sifre;
        public bool IsIskDegis;
        public bool IsAltIskDegis;
        public bool IsFiyatDegis;
        public bool IsIskAltSinir;
        public bool IsFiyatSinir;
        public bool IsKlmVadeDegis;
        public bool IsCihazKosulYok;
        public bool IsHizliBarkod;
        public bool IsKalemOtoEkle;
        public bool IsKalemBirles;
        public bool IsKayitKalemBirles;
        public bool IsAktarKalemBirles;
        public bool IsTahMakYaz;
        public bool IsPDAAracYukle;
        public bool IsSayFarPlasAt;
        public bool IsPlasCariBakiye;
        public bool IsOdenCS;    
        /// <summary>
        /// Text columns go through ToString, so a database NULL (DBNull) becomes an empty string
        /// instead of causing a failure.
        /// </summary>
        public string DepoKod;

        //iade - merkez 
        public string IadeDepoKod;
        public string MerkezDepoKod;

        public string NakitKasaKod;
        public string KrediKasaKod;
        public string YazPort;
        public int MaxCariHar;
        /// <summary>
        /// Assigned through ToString, so once any TblParam row has been read it holds a string,
        /// possibly empty, rather than null.
        /// </summary>
        public string EkParam;


        /// <summary>
        /// Each Y_ flag comes from the TblParam column of the same name. Vt_ParametreAl first sets
        /// Y_Servis, Y_VeriAl and Y_VeriGonder to true, and they keep that value when no row
        /// matches.
        /// </summary>
        public bool Y_Ziyaret;
        public bool Y_ASip;
        public bool Y_SSip;
        public bool Y_AIrs;
        public bool Y_SIrs;
        public bool Y_AFat;
        public bool Y_SFat;
        public bool Y_Tahsilat;
        public bool Y_BosGec;
        public bool Y_NotAl;
        public bool Y_YeniMus;
        public bool Y_Servis;
        public bool Y_EkUyg;
        public bool Y_SvIrs;
        public bool Y_GirCik;

        //tablete sonradan eklendi
        public bool Y_Sayim;
        public bool Y_VeriAl;
        public bool Y_VeriGonder;
        public bool Y_Birebir;


        public string CihazKod;
        /// <summary>
        /// The four *_Ondalik values are integers read from TblParam. Convert.ToInt32 throws on a
        /// NULL column, which fails the load just as a NULL boolean does.
        /// </summary>
        public int Miktar_Ondalik;
        public int Tutar_Ondalik;
        public int Fiyat_Ondalik;
        public int Oran_Ondalik;
        public bool IsIskGor;
        public bool IsDKurGor;
        public bool IsDKurGir;
        public bool IsMik2Kull;
        public bool IsMik2Gir;
        public bool IsMik2Koli;
        public string ASipDz;
        public string SSipDz;
        public string AIrsDz;
        public string SIrsDz;
        public string AFatDz;
        public string SFatDz;
        public string SvIrsDz;
        public string NakitTahDz;
        public string KrediTahDz;
        public string CekTahDz;
        public string SenetTahDz;
        //Ek Parametreler
        //----------------------------
        public string _PRM_GPS = "GPS";
        /// <summary>
        /// These keys are ordinary public instance fields, set when each object is created, so
        /// every TParametre holds its own copy and any caller may reassign them.
        /// </summary>
        public string _PRM_ARACDPEKSI = "ARACDPEKSI";
        public string _PRM_KOSULSUZ = "KOSULSUZ";
        public string _PRM_COKLUBARKOD = "CKBRKD";
        public string _PRM_FAZLATESLIM = "FZLTSLM";
        public string _PRM_TARIHKILIT = "TRHKLT";
        public string _PRM_CIKISTIPKAPALI = "CIKTIPKAPA";
        public string _PRM_GURME = "GURME";
        public string _PRM_KDVDAHOZL = "KDVDAHOZL";
        public string _PRM_FYISKORAN = "FYIO_";
        public string _PRM_KLMSERISOR = "KLMSERISOR";
        public string _PRM_OZELFYINXSIZ = "OZELFYINXSIZ";
        public string _PRM_FYINXNET = "FYINXNET";
        public string _PRM_OKOD1ZOR = "OKOD1ZOR";
        public string _PRM_OKOD2ZOR = "OKOD2ZOR";
        public string _PRM_SEVK5GUN = "STARIH5GUN";
        public string _PRM_LISK = "LISK";
        public string _PRM_DEPTRANKLMOTO = "DEPTRANSKLMOTO";
        public string _PRM_KOLIGIR = "KOLIGIR";
        public string _PRM_SAYIMOFFLINE = "SAYOFF";
        public string _LPRM_SEVKCARISUBE = "SEVKCARISUBE";
        public string _PRM_BUTCEBLG = "BUTCEBLG";
        public string _PRM_IADEISK = "IADEISK";
        public string _PRM_AYNIBARKOD = "AYNIBARKOD";
        public string _PRM_KALEMVADE = "KALEMVADE";
        public string _PRM_VNSOR = "VNSOR";
        public string _PRM_ARACDEPOSUZ = "ARACDEPOSUZ";
        public string _PRM_ALAKASYON = "ALAKASYON";
        public string _PRM_CARIKISA = "CARIKISA";
        public string _PRM_STOKKISA = "STOKKISA";
        public string _PRM_KMZORUNLU = "KMZORUNLU";
        public string _PRM_SLIP = "SLIP_YAZDIR";
        public string _PRM_FYSINIRDEGIS = "FYSINIR_DEGIS";
        public string _PRM_ZIYARETKM = "ZIYARET_KM";
        public string _PRM_ORANSINIR = "ORAN_SINIR";
        public string _PRM_ONLINEDEPO = "ONLINE_DEPO";
        public string _PRM_KDVDAHIL = "KDVDAHIL";
        public string _PRM_KDVDAHILZORUNLU = "KDVDHLKAPALI";
        public string _PRM_BELGEIPTALKAPALI = "BELGEIPTALKAPALI";
        public string _PRM_TUMBELGEIPTALKAPALI = "TUMBELGEIPTALKAPALI";
        public string _PRM_TAHSILME = "TAHSILME";        
        //-----------------------    
        public string FaalId;
        public string FtSeri;
        public int FtSira;
        public string IrsSeri;
        public int IrsSira;
        public string StartMenuGizle;


        /// <summary>
        /// The shared connection object. Both load methods read and write its SirketKod and
        /// SubeKod, and every database query here runs over its SqlConn.
        /// </summary>
        private TBaglanti baglanti;
        /// <summary>
        /// Only stores the connection. Every settings field keeps its default value until
        /// Al_LokalParametreler and Vt_ParametreAl are called.
        /// </summary>
        public  TParametre(TBaglanti pBaglanti)
        {
            baglanti = pBaglanti;
        }
       

        /// <summary>
        /// Rewrites dnpce.ini from scratch with one value per line. The file has no keys, so this
        /// order must match the ReadLine sequence in Al_LokalParametreler; a shifted line would
        /// land in the wrong field.
        /// </summary>
        public  void Kaydet_LokalParemetreler()
        {
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filePath = System.IO.Path.Combine(folderPath, "dnpce.ini");

            if (System.IO.File.Exists(filePath))
                System.IO.File.Delete(filePath);

            StreamWriter sw = System.IO.File.CreateText(filePath);
            sw.WriteLine(WEBSERVIS_Local_Url);
            sw.WriteLine(WEBSERVIS_Net_Url);
            sw.WriteLine(baglanti.SirketKod);
            sw.WriteLine("");
            // Written as decimal text so that Convert.ToInt32 can parse it back on the next read.
            sw.WriteLine(baglanti.SubeKod.ToString());
            sw.WriteLine(FaalId);
            sw.WriteLine(baglanti.Parametre.PlasKod);
            sw.WriteLine(YEDEKYOL);
            sw.WriteLine(FtSeri);
            sw.WriteLine(FtSira.ToString());
            sw.WriteLine(IrsSeri);
            sw.WriteLine(IrsSira.ToString());
            sw.WriteLine(StartMenuGizle);

            sw.WriteLine("");//En son eklenen sorun yaptığı için sonuna satır eklendi
            sw.Close();
            sw = null;
        }

        /// <summary>
        /// Loads the settings kept in dnpce.ini, then reads the company name from the database for
        /// the screen title. It returns true whenever it reaches the end. Errors while creating or
        /// opening the file propagate as exceptions, while bad or missing values inside the file
        /// are mostly absorbed by fallbacks for each field.
        /// </summary>
        public  bool Al_LokalParametreler()
        {
            bool result = false;
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filePath = System.IO.Path.Combine(folderPath, "dnpce.ini");

            //Eğer dosya yoksa boş lokal parametreler kaydediliyor
            if (!System.IO.File.Exists(filePath))
            {
                if (System.IO.File.Exists(filePath))
                    System.IO.File.Delete(filePath);

                StreamWriter sw = System.IO.File.CreateText(filePath);
               
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine(0);
                //---------
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("0");
                sw.WriteLine("");
                sw.WriteLine("0");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.Close();
                sw.Dispose();
                sw = null;
            }
            if (System.IO.File.Exists(filePath))
            {
               

                //Dosyayı okuyoruz
                StreamReader reader = System.IO.File.OpenText(filePath);

                // Default for when the line is absent. An empty or missing line is replaced by
                // "E" later.
                StartMenuGizle = "E";

                // ReadLine returns null once the file runs out of lines, so a short file leaves
                // the later string fields null rather than failing.
                WEBSERVIS_Local_Url = reader.ReadLine();
                WEBSERVIS_Net_Url = reader.ReadLine();
                // SirketKod goes straight into the connection object, where Vt_ParametreAl later
                // uses it as a query key.
                baglanti.SirketKod = reader.ReadLine();
                reader.ReadLine();
                try
                {
                    // Worked cases: "3" sets SubeKod to 3. An empty line throws FormatException,
                    // which is swallowed, so SubeKod keeps its previous value. A missing line
                    // gives null, and Convert.ToInt32(null) returns 0.
                    baglanti.SubeKod = Convert.ToInt32(reader.ReadLine());
                }
                catch { }
                FaalId = reader.ReadLine();
                PlasKod = reader.ReadLine();
                YEDEKYOL = reader.ReadLine(); ;
                try
                {
                    FtSeri = reader.ReadLine();
                }
                catch { }
                try
                {
                    // Unlike SubeKod, a parse failure here resets the field to 0: "abc" gives 0,
                    // while "17" gives 17.
                    FtSira = Convert.ToInt32(reader.ReadLine());
                }
                catch { FtSira = 0; }
                try
                {
                    IrsSeri = reader.ReadLine();
                }
                catch { }
                try
                {

                    IrsSira = Convert.ToInt32(reader.ReadLine());
                }
                catch { IrsSira = 0; }
                try
                {
                    StartMenuGizle = reader.ReadLine();
                    if (string.IsNullOrEmpty(StartMenuGizle))
                        StartMenuGizle = "E";
                }
                catch{ }
                //--------------------------

                //Ekran başlığında firma ismi göstermek için..
                try
                {
                    // This lookup runs while the file reader is still open and needs
                    // baglanti.SqlConn, which TSorgu opens if it is closed. Any failure, including
                    // a missing table or connection, is ignored and leaves SirketTanim unchanged.
                    TSorgu sqlQuery = new TSorgu(baglanti);
                    sqlQuery.Sp_Hazirla("SELECT SirketTanim FROM TblSirket WHERE SirketKod = @SirketKod");
                    // A null SirketKod, as left by a truncated file, is sent as an empty string so
                    // the parameter value is never null.
                    sqlQuery.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, baglanti.SirketKod ?? "");
                    sqlQuery.Sp_Ac();
                    if (sqlQuery.Kayit_Sonraki())
                    {
                        baglanti.SirketTanim = sqlQuery.Kayit_Deger("SirketTanim").ToString();
                    }
                    sqlQuery.Kapat();
                    sqlQuery.Dispose();
                    sqlQuery = null;
                }
                catch { }

                //Dosyayı kapatıyoruz
                reader.Close();
                reader.Dispose();
                reader = null;

            }
            result = true;
            return result;
        }

        /// <summary>
        /// Loads the TblParam row for baglanti.SirketKod and baglanti.SubeKod, then the default
        /// currency name, then asks the connection object to load its follow-up data. It returns
        /// true on success and also when there is no connection to query. Any exception is reported
        /// through TGenelFuncs.Goster_HataMsg and the method returns false; fields assigned before
        /// the failing column keep their new values.
        /// </summary>
        public bool Vt_ParametreAl()
        {
            TSorgu SQLQuery = null;
            try
            {
                Y_Servis = true;
                Y_VeriAl = true;
                Y_VeriGonder = true;
              
                // Without a connection nothing is queried, and the method still returns true with
                // only the three defaults above set.
                if (baglanti != null && baglanti.SqlConn != null)
                {
                    // The connection is closed here and reopened by TSorgu, because each TSorgu
                    // method opens baglanti.SqlConn when it finds it closed.
                    baglanti.SqlConn.Close();
                    //Parametreleri okuyoruz
                    SQLQuery = new TSorgu(baglanti);

                    SQLQuery.Sp_Hazirla("SELECT * FROM TblParam " +
                                        " WHERE SirketKod = @SirketKod" +
                                        "   AND SubeKod = @SubeKod");
                    SQLQuery.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, baglanti.SirketKod ?? "");
                    SQLQuery.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, baglanti.SubeKod);
                    SQLQuery.Sp_Ac();
                    // Every matching row overwrites the same fields, so with duplicate rows the
                    // last one read wins. With no rows, the fields keep their earlier values.
                    while (SQLQuery.Kayit_Sonraki())
                    {
                        Sifre = SQLQuery.Kayit_Deger("Sifre").ToString();
                        IsIskDegis = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsIskDegis"));
                        IsAltIskDegis = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsAltIskDegis"));
                        IsFiyatDegis = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsFiyatDegis"));
                        IsIskAltSinir = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsIskAltSinir"));
                        IsFiyatSinir = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsFiyatSinir"));
                        IsKlmVadeDegis = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsKlmVadeDegis"));
                        IsCihazKosulYok = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsCihazKosulYok"));
                        IsHizliBarkod = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsHizliBarkod"));
                        IsKalemOtoEkle = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsKalemOtoEkle"));
                        IsKalemBirles = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsKalemBirles"));
                        IsKayitKalemBirles = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsKayitKalemBirles"));
                        IsAktarKalemBirles = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsAktarKalemBirles"));
                        IsTahMakYaz = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsTahMakYaz"));
                        IsPDAAracYukle = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsPDAAracYukle"));
                        IsSayFarPlasAt = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsSayFarPlasAt"));
                        IsPlasCariBakiye = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsPlasCariBakiye"));
                        IsOdenCS = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsOdenCS"));                        
                        DepoKod = SQLQuery.Kayit_Deger("DepoKod").ToString();
                        IadeDepoKod = SQLQuery.Kayit_Deger("IadeDepoKod").ToString();
                        MerkezDepoKod = SQLQuery.Kayit_Deger("MerkezDepoKod").ToString();
                        NakitKasaKod = SQLQuery.Kayit_Deger("NakitKasaKod").ToString();
                        KrediKasaKod = SQLQuery.Kayit_Deger("KrediKasaKod").ToString();
                        YazPort = SQLQuery.Kayit_Deger("YazPort").ToString();
                        MaxCariHar = Convert.ToInt32(SQLQuery.Kayit_Deger("MaxCariHar"));
                        EkParam =  SQLQuery.Kayit_Deger("EkParam").ToString();
                        Y_Ziyaret = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_Ziyaret"));
                        Y_ASip = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_ASip"));
                        Y_SSip = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_SSip"));
                        Y_AIrs = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_AIrs"));
                        Y_SIrs = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_SIrs"));
                        Y_AFat = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_AFat"));
                        Y_SFat = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_SFat"));
                        Y_Tahsilat = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_Tahsilat"));
                        Y_BosGec = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_BosGec"));
                        Y_NotAl = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_NotAl"));
                        Y_YeniMus = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_YeniMus"));
                        Y_Servis = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_Servis"));
                        Y_EkUyg = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_EkUyg"));
                        Y_SvIrs = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_SvIrs"));
                        Y_GirCik = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_GirCik"));
                        Y_Sayim = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_Sayim"));
                        Y_VeriAl = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_VeriAl"));
                        Y_VeriGonder = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_VeriGonder"));
                        Y_Birebir = Convert.ToBoolean(SQLQuery.Kayit_Deger("Y_Birebir"));                        
                        CihazKod = SQLQuery.Kayit_Deger("CihazKod").ToString();
                        Miktar_Ondalik = Convert.ToInt32(SQLQuery.Kayit_Deger("Miktar_Ondalik"));
                        Fiyat_Ondalik = Convert.ToInt32(SQLQuery.Kayit_Deger("Fiyat_Ondalik"));
                        Oran_Ondalik = Convert.ToInt32(SQLQuery.Kayit_Deger("Oran_Ondalik"));
                        Tutar_Ondalik = Convert.ToInt32(SQLQuery.Kayit_Deger("Tutar_Ondalik"));
                        IsIskGor = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsIskGor"));
                        IsDKurGor = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsDKurGor"));
                        IsDKurGir = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsDKurGir"));
                        IsMik2Kull = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsMik2Kull"));
                        IsMik2Gir = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsMik2Gir"));
                        IsMik2Koli = Convert.ToBoolean(SQLQuery.Kayit_Deger("IsMik2Koli"));
                        ASipDz = SQLQuery.Kayit_Deger("ASipDz").ToString();
                        SSipDz = SQLQuery.Kayit_Deger("SSipDz").ToString();
                        AIrsDz = SQLQuery.Kayit_Deger("AIrsDz").ToString();
                        SIrsDz = SQLQuery.Kayit_Deger("SIrsDz").ToString();
                        AFatDz = SQLQuery.Kayit_Deger("AFatDz").ToString();
                        SFatDz = SQLQuery.Kayit_Deger("SFatDz").ToString();
                        SvIrsDz = SQLQuery.Kayit_Deger("SvIrsDz").ToString();
                        NakitTahDz = SQLQuery.Kayit_Deger("NakitTahDz").ToString();
                        KrediTahDz = SQLQuery.Kayit_Deger("KrediTahDz").ToString();
                        CekTahDz = SQLQuery.Kayit_Deger("CekTahDz").ToString();
                        SenetTahDz = SQLQuery.Kayit_Deger("SenetTahDz").ToString();
                    }
                    // Kapat disposes the command, so the next query goes through Sorgu_Ac, which
                    // builds a fresh command on the same TSorgu.
                    SQLQuery.Kapat();

                    //Döviz İsmi
                    SQLQuery.Sorgu_Ac("SELECT Doviz FROM TblDoviz WHERE IsVarsayilan=1");
                    // Only the first row flagged IsVarsayilan=1 is used. If no row is flagged,
                    // baglanti.Doviz is left as it was.
                    if (SQLQuery.Kayit_Sonraki())
                    {
                        baglanti.Doviz = SQLQuery.Kayit_Deger("Doviz").ToString();
                    }
                    SQLQuery.Kapat();

                    SQLQuery.Dispose();
                    SQLQuery = null;

                    // These calls run only after the parameter fields are filled.
                    // Al_HangiKosullarVar is skipped when baglanti.Parametre.EkParam is null.
                    baglanti.Al_IlkStokGrup();
                    if (baglanti.Parametre.EkParam != null)
                        baglanti.Al_HangiKosullarVar();
                }

                return true;
            }

            catch (Exception ex)
            {
                // Releases the TSorgu's reader and command before the error is shown; the shared
                // connection itself is left as it is.
                if (SQLQuery != null)
                {
                    try { SQLQuery.Dispose(); } catch { }
                    SQLQuery = null;
                }
                TGenelFuncs.Goster_HataMsg(ex.Message, "vtParametre Al", baglanti);
                return false;
            }
        }
    }
}
