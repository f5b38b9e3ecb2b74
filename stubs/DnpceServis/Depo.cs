// Stand-in for the company's back-office SOAP web service (DNPCESERVIS/service.asmx): where it
// keeps what the app sends, in its own SQLite file. One table per method holds a row per call
// (KayitId, Zaman = time received, then each parameter under its SOAP element name, the fields
// of a single object parameter such as pBelge or pTahsilat beside them); each array parameter
// gets a table <method>_<parameter> with a row per element (UstKayitId = the call's KayitId,
// Sira = position in the array). Dates are kept as the text sent, bools as 0/1, photos as BLOB.
// The shapes below are those of the proxy's methods and types in src/DNPCESERVIS.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Mono.Data.Sqlite;

namespace DnpceServis
{
    // Tip: S text, I int, D double, B bool, T dateTime, X base64Binary,
    //      N one object (fields stored beside the parameters), L array (own table).
    class Alan
    {
        public string Ad;
        public char Tip;
        public string Eleman;
        public Alan[] Alt;
    }

    class Metot
    {
        public string Ad;
        public bool Sarili;
        public Alan[] Alanlar;
    }

    class Depo : IDisposable
    {
        const string Ns = "http://tempuri.org/";
        const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";

        static Alan S(string ad) { return new Alan { Ad = ad, Tip = 'S' }; }
        static Alan I(string ad) { return new Alan { Ad = ad, Tip = 'I' }; }
        static Alan D(string ad) { return new Alan { Ad = ad, Tip = 'D' }; }
        static Alan B(string ad) { return new Alan { Ad = ad, Tip = 'B' }; }
        static Alan T(string ad) { return new Alan { Ad = ad, Tip = 'T' }; }
        static Alan X(string ad) { return new Alan { Ad = ad, Tip = 'X' }; }
        static Alan N(string ad, Alan[] alt) { return new Alan { Ad = ad, Tip = 'N', Alt = alt }; }
        static Alan L(string ad, string eleman, Alan[] alt) { return new Alan { Ad = ad, Tip = 'L', Eleman = eleman, Alt = alt }; }

        static readonly Alan[] TZiyaret = { S("CariKod"), S("RotaKod"), S("Tip"), T("Tarih"), T("BasTarih"), T("BitTarih"), S("Acklm"), S("ZiyaretId") };
        static readonly Alan[] TSecim = { S("SecimKod"), S("CariKod"), D("Val") };
        static readonly Alan[] TSayim = { S("StokKod"), S("Birim"), D("Miktar") };
        static readonly Alan[] TTahsilat = {
            S("SirketKod"), I("SubeKod"), I("Id"), S("CariKod"), T("Tarih"), T("VTarih"), T("TTarih"), S("Tip"), I("BelgeId"), B("IsBelge"),
            S("Borclu"), S("Vd"), S("Vn"), S("TcKimNo"), S("BankaAd"), S("MakbuzNo"), S("KrediKartNo"), S("Acklm"), D("Tutar"), S("Doviz"),
            D("DovizTutar"), D("DovizKur"), B("IsCiro"), S("KPKod") };
        static readonly Alan[] TBelge = Birles(
            new[] { S("SirketKod"), I("SubeKod"), I("Id"), S("FisNo"), S("BelgeNo"), S("BelgeTip"), S("BelgeTur"), S("BelgeCins"), S("CariKod"),
                T("BTarih"), T("VTarih"), T("STarih"), S("Unvan"), S("Adres1"), S("Adres2"), S("Vd"), S("Vn"), S("TesCariKod"), S("TesAdres1"),
                S("TesAdres2"), S("TesVd"), S("TesVn"), I("VadeGun"), T("PTarih"), T("ITarih"), T("YTarih"), B("IsYazdir"), B("IsIptal"), S("OdemeTip") },
            Sirali(1, 5, i => new[] { D("AIsk" + i), D("AIsk" + i + "Tutar"), S("AIsk" + i + "Tip"), I("AIsk" + i + "Id") }),
            new[] { S("IptalSebepKod") },
            Sirali(1, 5, i => new[] { S("OKod" + i + "S") }),
            Sirali(1, 10, i => new[] { S("Acklm" + i) }),
            new[] { D("BrutTutar"), D("AltIskTutar"), D("KalemIskTutar"), D("KapakIskTutar"), D("MasrafTutar"), D("IlaveTutar"), D("VerAmbTutar"),
                D("AlAmbTutar"), D("KdvTutar"), D("NetTutar"), D("GenelToplam"), B("IsKdvDah"), D("TevkifatPay"), D("TevkifatPayda"),
                D("EkMaliyetTutar"), D("OtvTutar"), S("RotaKod") });
        static readonly Alan[] TBelgeDetay = Birles(
            new[] { S("StokKod"), D("BazMiktar"), D("BdlId"), D("BdlIsk"), S("Birim"), S("Doviz"), D("DovizFiyat"), D("DovizKur"), D("Fiyat"),
                D("IlaveTutar"), B("IsBedelsiz") },
            Sirali(1, 12, i => new[] { D("Isk" + i), D("Isk" + i + "Id"), D("Isk" + i + "KO1") }),
            new[] { B("IsKdvDah"), B("IsYuzdeSepet"), S("KalemTip"), D("Kdv"), D("Miktar"), D("Miktar2"), S("SepetKod"), T("Tarih"), I("VadeGun"),
                T("VTarih"), S("SebepKod"), S("CikisTip"), D("KdvFiyat"), D("TevkifatTutar"), D("EkMaliyetTutar"), D("OtvOran"), D("OtvTutar"),
                S("SipFisNo"), S("ReyonKod"), S("Acklm"), S("DepoKod"), S("KDepoKod"), I("BagKalemSira"), D("EmanetMiktar"), D("ParasalMiktar"), I("Gc") });

        // The methods the app's jobs send data to, with their parameters in proxy order.
        public static readonly Metot[] Metotlar = {
            new Metot { Ad = "Al_YeniCari", Alanlar = new[] { S("pPlasKod"), S("pSirketKod"), I("pSubeKod"), S("pCariKod"), S("pCariUnvan"),
                S("pCariKisaUnvan"), S("pCariAdr1"), S("pCariAdr2"), S("pCariVD"), S("pCariVN"), S("pCariG1"), S("pCariG2"), S("pCariG3"),
                S("pCariG4"), S("pCariG5"), S("pTel"), I("pOKod1N"), I("pOKod2N"), S("pIlce"), S("pIl"), X("resim1"), X("resim2"), S("pEMail") } },
            new Metot { Ad = "Al_Belge", Alanlar = new[] { S("pPlasKod"), S("pSirketKod"), I("pSubeKod"), S("pFaalId"), N("pBelge", TBelge),
                L("pBelgeDetay", "_TBelgeDetay", TBelgeDetay), L("pKapakDetay", "_TBelgeDetay", TBelgeDetay),
                L("pDepozitDetay", "_TBelgeDetay", TBelgeDetay) } },
            new Metot { Ad = "Al_Tahsilat", Alanlar = new[] { S("pPlasKod"), S("pSirketKod"), I("pSubeKod"), S("pFaalId"), N("pTahsilat", TTahsilat) } },
            new Metot { Ad = "Al_Ziyaret", Alanlar = new[] { S("pPlasKod"), S("pSirketKod"), I("pSubeKod"), S("pFaalId"),
                L("pZiyaret", "_TZiyaret", TZiyaret) } },
            new Metot { Ad = "Al_Sayim", Alanlar = new[] { S("pPlasKod"), S("pDepoKod"), S("pSirketKod"), I("pSubeKod"), S("pFaalId"), T("pTarih"),
                B("pIsOff"), L("pSayim", "_TSayim", TSayim) } },
            new Metot { Ad = "Al_AracKm", Alanlar = new[] { S("pPlasKod"), S("pSirketKod"), I("pSubeKod"), S("pFaalId"), I("pBasKM"), I("pBitKM") } },
            new Metot { Ad = "Al_GPS", Alanlar = new[] { S("pPlasKod"), S("pSirketKod"), I("pSubeKod"), L("pZiyaret", "_TZiyaret", TZiyaret) } },
            new Metot { Ad = "Al_GPSZiyaret", Sarili = true, Alanlar = new[] { S("pPlasKod"), S("pSirketKod"), I("pSubeKod"),
                L("pZiyaret", "_TZiyaret", TZiyaret) } },
            new Metot { Ad = "Al_Secimler", Alanlar = new[] { S("pPlasKod"), S("pSirketKod"), I("pSubeKod"), L("pSecim", "_TSecim", TSecim) } },
            new Metot { Ad = "Al_PerGPS", Sarili = true, Alanlar = new[] { S("pPlasKod"), S("pSirketKod"), S("pLat"), S("pLong") } },
        };

        static Alan[] Sirali(int bas, int son, Func<int, Alan[]> f)
        {
            List<Alan> l = new List<Alan>();
            for (int i = bas; i <= son; i++)
            {
                l.AddRange(f(i));
            }
            return l.ToArray();
        }

        static Alan[] Birles(params Alan[][] parcalar)
        {
            List<Alan> l = new List<Alan>();
            foreach (Alan[] p in parcalar)
            {
                l.AddRange(p);
            }
            return l.ToArray();
        }

        public static Metot Bul(string ad)
        {
            foreach (Metot m in Metotlar)
            {
                if (m.Ad == ad)
                {
                    return m;
                }
            }
            return null;
        }

        readonly SqliteConnection bag;

        public Depo(string yol)
        {
            bag = new SqliteConnection("Data Source=" + yol + ";Version=3");
            bag.Open();
            foreach (Metot m in Metotlar)
            {
                List<Alan> ust = new List<Alan>();
                foreach (Alan a in m.Alanlar)
                {
                    if (a.Tip == 'N')
                    {
                        ust.AddRange(a.Alt);
                    }
                    else if (a.Tip == 'L')
                    {
                        Tablo(m.Ad + "_" + a.Ad, "\"UstKayitId\" INTEGER NOT NULL REFERENCES \"" + m.Ad + "\"(\"KayitId\"), \"Sira\" INTEGER NOT NULL", a.Alt);
                    }
                    else
                    {
                        ust.Add(a);
                    }
                }
                Tablo(m.Ad, "\"Zaman\" TEXT NOT NULL", ust.ToArray());
            }
        }

        void Tablo(string ad, string bas, Alan[] alanlar)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("CREATE TABLE IF NOT EXISTS \"").Append(ad).Append("\" (\"KayitId\" INTEGER PRIMARY KEY AUTOINCREMENT, ").Append(bas);
            foreach (Alan a in alanlar)
            {
                sb.Append(", \"").Append(a.Ad).Append("\" ").Append(SqlTip(a.Tip));
            }
            sb.Append(")");
            using (SqliteCommand k = new SqliteCommand(sb.ToString(), bag))
            {
                k.ExecuteNonQuery();
            }
        }

        static string SqlTip(char tip)
        {
            switch (tip)
            {
                case 'I': case 'B': return "INTEGER";
                case 'D': return "REAL";
                case 'X': return "BLOB";
                default: return "TEXT";
            }
        }

        /// <summary>Stores one call; null when stored, else the reason it was not.</summary>
        public string Kaydet(Metot m, XmlElement kap)
        {
            List<KeyValuePair<string, object>> ust = new List<KeyValuePair<string, object>>();
            List<KeyValuePair<string, List<List<KeyValuePair<string, object>>>>> diziler =
                new List<KeyValuePair<string, List<List<KeyValuePair<string, object>>>>>();
            try
            {
                foreach (Alan a in m.Alanlar)
                {
                    XmlElement e = Cocuk(kap, a.Ad);
                    if (a.Tip == 'N')
                    {
                        if (e == null || Bos(e))
                        {
                            return a.Ad + " gelmedi, kaydedilmedi.";
                        }
                        Oku(e, a.Alt, ust);
                    }
                    else if (a.Tip == 'L')
                    {
                        List<List<KeyValuePair<string, object>>> satirlar = new List<List<KeyValuePair<string, object>>>();
                        if (e != null && !Bos(e))
                        {
                            int sira = 0;
                            foreach (XmlNode n in e.ChildNodes)
                            {
                                XmlElement o = n as XmlElement;
                                if (o == null || o.LocalName != a.Eleman || o.NamespaceURI != Ns)
                                {
                                    continue;
                                }
                                sira++;
                                if (Bos(o))
                                {
                                    continue;
                                }
                                List<KeyValuePair<string, object>> s = new List<KeyValuePair<string, object>>();
                                s.Add(new KeyValuePair<string, object>("Sira", (long)sira));
                                Oku(o, a.Alt, s);
                                satirlar.Add(s);
                            }
                        }
                        diziler.Add(new KeyValuePair<string, List<List<KeyValuePair<string, object>>>>(m.Ad + "_" + a.Ad, satirlar));
                    }
                    else
                    {
                        ust.Add(new KeyValuePair<string, object>(a.Ad, Deger(e, a)));
                    }
                }
            }
            catch (FormatException ex)
            {
                return "Gelen veri okunamadı, kaydedilmedi: " + ex.Message;
            }

            SqliteTransaction islem = bag.BeginTransaction();
            try
            {
                ust.Insert(0, new KeyValuePair<string, object>("Zaman", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)));
                Ekle(islem, m.Ad, ust);
                long kayitId;
                using (SqliteCommand k = new SqliteCommand("SELECT last_insert_rowid()", bag, islem))
                {
                    kayitId = Convert.ToInt64(k.ExecuteScalar());
                }
                foreach (KeyValuePair<string, List<List<KeyValuePair<string, object>>>> d in diziler)
                {
                    foreach (List<KeyValuePair<string, object>> s in d.Value)
                    {
                        s.Insert(0, new KeyValuePair<string, object>("UstKayitId", kayitId));
                        Ekle(islem, d.Key, s);
                    }
                }
                islem.Commit();
                return null;
            }
            catch (Exception ex)
            {
                islem.Rollback();
                return "Veritabanına kaydedilemedi: " + ex.Message;
            }
            finally
            {
                islem.Dispose();
            }
        }

        void Ekle(SqliteTransaction islem, string tablo, List<KeyValuePair<string, object>> degerler)
        {
            StringBuilder ad = new StringBuilder();
            StringBuilder yer = new StringBuilder();
            using (SqliteCommand k = new SqliteCommand())
            {
                k.Connection = bag;
                k.Transaction = islem;
                for (int i = 0; i < degerler.Count; i++)
                {
                    if (i > 0)
                    {
                        ad.Append(", ");
                        yer.Append(", ");
                    }
                    ad.Append('"').Append(degerler[i].Key).Append('"');
                    yer.Append("@p").Append(i);
                    k.Parameters.Add(new SqliteParameter("@p" + i, degerler[i].Value));
                }
                k.CommandText = "INSERT INTO \"" + tablo + "\" (" + ad + ") VALUES (" + yer + ")";
                k.ExecuteNonQuery();
            }
        }

        static void Oku(XmlElement e, Alan[] alanlar, List<KeyValuePair<string, object>> hedef)
        {
            foreach (Alan a in alanlar)
            {
                hedef.Add(new KeyValuePair<string, object>(a.Ad, Deger(Cocuk(e, a.Ad), a)));
            }
        }

        // A missing or nil element is stored as NULL.
        static object Deger(XmlElement e, Alan a)
        {
            if (e == null || Bos(e))
            {
                return DBNull.Value;
            }
            string t = e.InnerText;
            try
            {
                switch (a.Tip)
                {
                    case 'I': return (long)XmlConvert.ToInt32(t);
                    case 'D': return XmlConvert.ToDouble(t);
                    case 'B': return XmlConvert.ToBoolean(t) ? 1L : 0L;
                    case 'T': XmlConvert.ToDateTime(t, XmlDateTimeSerializationMode.RoundtripKind); return t;
                    case 'X': return Convert.FromBase64String(t);
                    default: return t;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                throw new FormatException(a.Ad + " = '" + t + "': " + ex.Message);
            }
        }

        static bool Bos(XmlElement e)
        {
            string nil = e.GetAttribute("nil", XsiNs);
            return nil == "true" || nil == "1";
        }

        static XmlElement Cocuk(XmlElement e, string ad)
        {
            foreach (XmlNode n in e.ChildNodes)
            {
                if (n is XmlElement && n.LocalName == ad && n.NamespaceURI == Ns)
                {
                    return (XmlElement)n;
                }
            }
            return null;
        }

        public void Dispose()
        {
            bag.Dispose();
        }
    }
}
