// Stand-in for the company's back-office SOAP web service (DNPCESERVIS/service.asmx), and for
// the licence server behind it. It answers SOAP 1.1 document/literal in http://tempuri.org/
// exactly as the app's proxy (src/DNPCESERVIS) sends it, Wrapped or Bare as each proxy method
// declares, on 127.0.0.1 only. What the app sends is kept in its own SQLite file (Depo.cs).
// The licence check always refuses. Any method it does not implement gets a SOAP fault.
// One line per request goes to standard output.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace DnpceServis
{
    public class Sunucu
    {
        const string Ns = "http://tempuri.org/";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";
        const string XsdNs = "http://www.w3.org/2001/XMLSchema";
        const string Yol = "/DNPCESERVIS/service.asmx";

        HttpListener dinleyici;
        Thread isParcacigi;
        Depo depo;

        /// <summary>The service address to give the app's proxy.</summary>
        public string Url { get; private set; }

        /// <summary>Opens (or creates) the SQLite file and starts answering on 127.0.0.1:port.</summary>
        public void Start(int port, string dbPath)
        {
            depo = new Depo(dbPath);
            dinleyici = new HttpListener();
            dinleyici.Prefixes.Add("http://127.0.0.1:" + port + "/DNPCESERVIS/");
            try
            {
                dinleyici.Start();
            }
            catch
            {
                depo.Dispose();
                throw;
            }
            Url = "http://127.0.0.1:" + port + Yol;
            isParcacigi = new Thread(Dinle);
            isParcacigi.IsBackground = true;
            isParcacigi.Name = "DnpceServis";
            isParcacigi.Start();
        }

        /// <summary>Stops listening and closes the SQLite file.</summary>
        public void Stop()
        {
            if (dinleyici == null)
            {
                return;
            }
            dinleyici.Close();
            isParcacigi.Join();
            depo.Dispose();
            dinleyici = null;
        }

        // Requests are answered one at a time, so the SQLite connection is used by one thread only.
        void Dinle()
        {
            while (true)
            {
                HttpListenerContext c;
                try
                {
                    c = dinleyici.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Isle(c);
                }
                catch (Exception e)
                {
                    Satir("?", "yanıt yazılamadı: " + e.Message);
                    try { c.Response.Abort(); } catch (Exception) { }
                }
            }
        }

        void Isle(HttpListenerContext c)
        {
            HttpListenerRequest istek = c.Request;
            if (!string.Equals(istek.Url.AbsolutePath, Yol, StringComparison.OrdinalIgnoreCase))
            {
                Satir(istek.HttpMethod + " " + istek.Url.AbsolutePath, "404");
                Duz(c, 404, "Bulunamadı");
                return;
            }
            if (istek.HttpMethod != "POST")
            {
                Satir(istek.HttpMethod + " " + istek.Url.AbsolutePath, "405");
                Duz(c, 405, "Yalnızca SOAP 1.1 POST");
                return;
            }

            string eylem = (istek.Headers["SOAPAction"] ?? "").Trim().Trim('"');
            string etiket = eylem == "" ? "?" : eylem;
            XmlDocument belge = new XmlDocument();
            XmlElement govde = null;
            try
            {
                belge.Load(istek.InputStream);
                XmlElement zarf = belge.DocumentElement;
                if (zarf != null && zarf.LocalName == "Envelope" && zarf.NamespaceURI == SoapNs)
                {
                    govde = Cocuk(zarf, "Body", SoapNs);
                }
            }
            catch (XmlException e)
            {
                Satir(etiket, "hata: XML okunamadı");
                Hata(c, "İstek XML olarak okunamadı: " + e.Message);
                return;
            }
            if (govde == null)
            {
                Satir(etiket, "hata: SOAP zarfı yok");
                Hata(c, "İstek bir SOAP 1.1 zarfı değil.");
                return;
            }

            // The SOAPAction header names the method; without it the body's first element does.
            string metot = null;
            if (eylem != "")
            {
                if (eylem.StartsWith(Ns, StringComparison.Ordinal))
                {
                    metot = eylem.Substring(Ns.Length);
                }
            }
            else
            {
                XmlElement ilk = IlkCocuk(govde);
                if (ilk != null && ilk.NamespaceURI == Ns)
                {
                    metot = ilk.LocalName;
                }
            }
            if (metot == null)
            {
                Satir(etiket, "hata: metot belirsiz");
                Hata(c, "SOAPAction tanınmadı: " + eylem);
                return;
            }

            switch (metot)
            {
                case "Al_Versiyon":
                    if (Sarili(c, govde, metot) == null) { return; }
                    string surum = typeof(Sunucu).Assembly.GetName().Version.ToString();
                    Satir(metot, surum);
                    Cevap(c, metot, true, w => w.WriteString(surum));
                    return;

                case "vl_chkmmxxml_Android":
                    {
                        XmlElement kap = Sarili(c, govde, metot);
                        if (kap == null) { return; }
                        Satir(metot, "cihaz " + Metin(kap, "pCihazKod") + " -> false (lisans yok)");
                        Cevap(c, metot, true, w => w.WriteString("false"));
                        return;
                    }

                case "vl_genmmxxml_Android":
                    {
                        XmlElement kap = Sarili(c, govde, metot);
                        if (kap == null) { return; }
                        string neden = "Lisans verilemedi: bu sunucu lisans vermez.";
                        Satir(metot, "cihaz " + Metin(kap, "pCihazKod") + " -> HataKod=1 (lisans yok)");
                        Cevap(c, metot, true, w => THata(w, 1, neden));
                        return;
                    }
            }

            Metot m = Depo.Bul(metot);
            if (m == null)
            {
                Satir(metot, "hata: bu sunucuda yok");
                Hata(c, "Bu sunucuda " + metot + " metodu yok.");
                return;
            }
            XmlElement parametreler = m.Sarili ? Sarili(c, govde, metot) : govde;
            if (parametreler == null)
            {
                return;
            }
            string sebep = depo.Kaydet(m, parametreler);
            if (sebep == null)
            {
                Satir(metot, "kaydedildi, HataKod=0");
                Cevap(c, metot, m.Sarili, w => THata(w, 0, null));
            }
            else
            {
                Satir(metot, "HataKod=1 " + sebep);
                Cevap(c, metot, m.Sarili, w => THata(w, 1, sebep));
            }
        }

        // The wrapper element of a Wrapped request; on a mismatch a fault is sent and null returned.
        XmlElement Sarili(HttpListenerContext c, XmlElement govde, string metot)
        {
            XmlElement ilk = IlkCocuk(govde);
            if (ilk == null || ilk.LocalName != metot || ilk.NamespaceURI != Ns)
            {
                Satir(metot, "hata: gövdede <" + metot + "> yok");
                Hata(c, "İstek gövdesinde " + metot + " öğesi bekleniyordu.");
                return null;
            }
            return ilk;
        }

        static XmlElement IlkCocuk(XmlElement e)
        {
            foreach (XmlNode n in e.ChildNodes)
            {
                if (n is XmlElement)
                {
                    return (XmlElement)n;
                }
            }
            return null;
        }

        static XmlElement Cocuk(XmlElement e, string ad, string ns)
        {
            foreach (XmlNode n in e.ChildNodes)
            {
                if (n is XmlElement && n.LocalName == ad && n.NamespaceURI == ns)
                {
                    return (XmlElement)n;
                }
            }
            return null;
        }

        static string Metin(XmlElement kap, string ad)
        {
            XmlElement e = Cocuk(kap, ad, Ns);
            return e == null ? "" : e.InnerText;
        }

        static void THata(XmlWriter w, int kod, string str)
        {
            w.WriteElementString("HataKod", Ns, XmlConvert.ToString(kod));
            if (str != null)
            {
                w.WriteElementString("HataStr", Ns, str);
            }
        }

        // Wrapped: <MResponse><MResult>..</MResult></MResponse>; Bare: <MResult>..</MResult>.
        static void Cevap(HttpListenerContext c, string metot, bool sarili, Action<XmlWriter> sonuc)
        {
            Zarf(c, 200, w =>
            {
                if (sarili)
                {
                    w.WriteStartElement(metot + "Response", Ns);
                }
                w.WriteStartElement(metot + "Result", Ns);
                sonuc(w);
                w.WriteEndElement();
                if (sarili)
                {
                    w.WriteEndElement();
                }
            });
        }

        // A fault with a detail element: the proxy raises SoapException (without it, SoapHeaderException).
        static void Hata(HttpListenerContext c, string mesaj)
        {
            Zarf(c, 500, w =>
            {
                w.WriteStartElement("soap", "Fault", SoapNs);
                w.WriteElementString("faultcode", "soap:Client");
                w.WriteElementString("faultstring", mesaj);
                w.WriteElementString("detail", "");
                w.WriteEndElement();
            });
        }

        static void Zarf(HttpListenerContext c, int durum, Action<XmlWriter> icerik)
        {
            MemoryStream ms = new MemoryStream();
            XmlWriterSettings ayar = new XmlWriterSettings();
            ayar.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(ms, ayar))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteAttributeString("xmlns", "xsi", null, XsiNs);
                w.WriteAttributeString("xmlns", "xsd", null, XsdNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                icerik(w);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            Gonder(c, durum, "text/xml; charset=utf-8", ms.ToArray());
        }

        static void Duz(HttpListenerContext c, int durum, string metin)
        {
            Gonder(c, durum, "text/plain; charset=utf-8", new UTF8Encoding(false).GetBytes(metin));
        }

        static void Gonder(HttpListenerContext c, int durum, string tur, byte[] veri)
        {
            c.Response.StatusCode = durum;
            c.Response.ContentType = tur;
            c.Response.ContentLength64 = veri.Length;
            c.Response.OutputStream.Write(veri, 0, veri.Length);
            c.Response.Close();
        }

        static void Satir(string metot, string sonuc)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + metot + " " + sonuc.Replace("\r", "").Replace('\n', ' '));
        }
    }
}
