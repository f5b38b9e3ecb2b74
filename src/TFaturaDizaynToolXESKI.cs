/*
 * Fills fixed-size character grids for payment receipts and for invoice-like documents, then sends
 * them row by row to a SmartDevicePrintEngine. The layout comes from TblPdaDizayn rows. Each row
 * names a field code (Kod), a grid row (Satir), a start column (Sutun) and a width; document
 * layouts also carry alignment, a number format and a page rule, and a Kod 1 row gives the page
 * size. Each Hazirla_* method builds a grid of one-character cells. It then walks every layout
 * entry whose Satir matches the current grid row and writes the value that entry's code selects
 * through Ekle_Str. Yazdir_Fatura has to run before Hazirla_Fatura: it loads the layout and page
 * settings into fields, then drives one pass per page, carrying the line cursor and running totals
 * in shared fields. An instance serves one print, because the layout list is set to null at the
 * end.
 */
using System;
using System.Collections;
using System.IO;

namespace MelmeFen
{
    /// <summary>
    /// Built around either a TBelge document or a TTahsilat payment. The invoice path reads fatura
    /// and the receipt paths read tahsilat, so the object the other constructor would have set is
    /// null. Most fields hold state that lives across the page passes of a single Yazdir_Fatura
    /// call.
    /// </summary>
    public class TFaturaDizaynToolXESKI
    {
        //---vars
        private TBaglanti baglanti;
        /// <summary>
        /// Document to print; set only by the first constructor. Hazirla_Fatura reads its header
        /// values, item lines, cover lines and deposit lines, and Yazdir_Fatura may replace its
        /// BelgeNo between pages.
        /// </summary>
        private TBelge fatura;
        /// <summary>
        /// Payment to print; set only by the second constructor. Its Tip picks the receipt layout.
        /// In Hazirla_TahsilatCoklu it still supplies the customer and the code 108 balance, while
        /// aryTahs supplies the listed payments.
        /// </summary>
        public TTahsilat tahsilat;
        /// <summary>
        /// Index of the next entry to print in whichever list the current block walks: item lines,
        /// cover lines or deposit lines. It survives between page passes, so a paged document
        /// resumes where the previous page stopped. The 750, 760 and 780 blocks reset it to 0 the
        /// first time each one runs.
        /// </summary>
        private int lastkaleminx = 0;
        /// <summary>
        /// Running total of the item lines printed so far. It is never reset during one print, so
        /// on page 2 it already includes page 1's lines. Code 803 prints it, and Yazdir_Fatura
        /// copies it into nakliyeyekun before each page.
        /// </summary>
        private double sayfatoplam = 0;
        /// <summary>
        /// Current page number in paged mode. Yazdir_Fatura raises it before each Hazirla_Fatura
        /// pass, so the first page is 1. It drives the YazDur first-page rules, code 800, code 802
        /// and the row offset inside the shared printer page.
        /// </summary>
        private int sayfano = 0;
        /// <summary>
        /// Total carried over from earlier pages. Yazdir_Fatura sets it to sayfatoplam just before
        /// each page, so on page 3 it holds the lines of pages 1 and 2. Code 802 prints it only
        /// from page 2 on.
        /// </summary>
        private double nakliyeyekun = 0;
        /// <summary>
        /// Number of pages in paged mode. Yazdir_NakYekunPrinter multiplies one page's height by it
        /// to create a single logical page tall enough to hold every page stacked one below the
        /// other.
        /// </summary>
        private int totalpage = 1;
        /// <summary>
        /// True until Yazdir_NakYekunPrinter has created the shared page on SDPE2. The page is
        /// therefore created once per instance, and every later page writes into it.
        /// </summary>
        private bool isFirst = true;
        /// <summary>
        /// Read from the parameter string at construction and passed to every Print call.
        /// </summary>
        private bool isSlip = false;
        /// <summary>
        /// Printer engine shared by all pages in paged mode. Yazdir_Fatura creates it,
        /// Yazdir_NakYekunPrinter writes one page into it per pass, and Yazdir_Fatura finally
        /// prints and disposes it.
        /// </summary>
        private SmartDevicePrintEngine SDPE2;
        /// <summary>
        /// Layout entries (TFaturaDizayn) in Satir order, as loaded from TblPdaDizayn. Every fill
        /// loop scans the whole list for each grid row. Each print method clears the list and sets
        /// it to null at the end.
        /// </summary>
        ArrayList aryDz = new ArrayList();
        /// <summary>
        /// Cells per grid row and number of grid rows, read from the Sutun and Satir of the Kod 1
        /// layout entry. If no such entry is loaded, both stay 0 and the grid has no rows.
        /// </summary>
        private int PageWidth;
        private int PageHeight;
        /// <summary>
        /// Maximum lines per page in paged mode, taken from the Satir of the Kod 801 entry.
        /// Yazdir_Fatura divides the line count by it to get totalpage, and each list block stops
        /// after this many entries.
        /// </summary>
        private int KalemCount;
        /// <summary>
        /// Turns on paged mode; set when the layout contains a Kod 802 entry. Pages then share
        /// SDPE2, list blocks are cut at KalemCount and totals are carried from page to page.
        /// </summary>
        private bool isNakYekun;
        /// <summary>
        /// Chooses how each item line adds to sayfatoplam. When the 802 entry's Not is BRUT it adds
        /// Miktar times Fiyat; otherwise it adds BrutTutar minus KalemIskTutar.
        /// </summary>
        private bool isSayfaToplamBrut;
        /// <summary>
        /// TTahsilat list that Hazirla_TahsilatCoklu prints, one grid row per entry. It must be
        /// assigned before that call; a null list raises an exception, which that method's catch
        /// reports, and nothing is printed.
        /// </summary>
        public ArrayList aryTahs;
        //---functions
        public string Al_ConverTC(string val)
        {
            string returnstr = "";
            // Builds a copy of val in which twelve specific character codes, all above 127, become
            // plain ASCII letters: six turn into upper-case letters and six into lower-case ones.
            // Every other character is copied as is, and an empty val gives an empty string. Both
            // printer writers pass each finished row through this before handing it to the engine.
            for(int i=0;i<val.Length;i++)
            {
                // Each comparison checks the char's numeric code against one fixed value. The
                // first match decides the replacement, and the final else keeps the original
                // character.
                if(val[i] == 304) returnstr += "I";
                else if(val[i] == 305) returnstr += "i";
                else if(val[i] == 220) returnstr += "U";
                else if(val[i] == 252) returnstr += "u";
                else if(val[i] == 350) returnstr += "S";
                else if(val[i] == 351) returnstr += "s";
                else if(val[i] == 286) returnstr += "G";
                else if(val[i] == 287) returnstr += "g";
                else if(val[i] == 214) returnstr += "O";
                else if(val[i] == 246) returnstr += "o";
                else if(val[i] == 199) returnstr += "C";
                else if(val[i] == 231) returnstr += "c";
                else returnstr += val[i];
            }
            return returnstr;
        }
        /// <summary>
        /// Kod of the layout entry last examined in Hazirla_Fatura. It is put into the error title,
        /// so a failure can be traced back to a field code.
        /// </summary>
        private string lastdzkod = "";
        /// <summary>
        /// Each of these three flags is true until its block first runs on this instance: 750 for
        /// cover lines, 760 for given deposits and 780 for taken deposits. That first run restarts
        /// the shared lastkaleminx at 0; on later pages the block continues from the cursor
        /// instead.
        /// </summary>
        private bool isKapakFirst = true;
        private bool isVerDepozitFirst = true;
        private bool isAlDepozitFirst = true;
        /// <summary>
        /// Invoice-side constructor. No database work happens here; Yazdir_Fatura loads the layout
        /// later.
        /// </summary>
        public TFaturaDizaynToolXESKI(TBaglanti pBaglanti,TBelge pFatura)
        {
            this.baglanti = pBaglanti;
            this.fatura = pFatura;
            // Slip printing is on when the EkParam string contains the _PRM_SLIP marker anywhere.
            // The flag is later passed to every Print call.
            isSlip = (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_SLIP) != -1);
        }
        /// <summary>
        /// Receipt-side constructor. fatura stays null, so only the Hazirla_Tahsilat methods apply
        /// to an instance built this way.
        /// </summary>
        public TFaturaDizaynToolXESKI(TBaglanti pBaglanti, TTahsilat pTahsilat)
        {
            this.baglanti = pBaglanti;
            this.tahsilat = pTahsilat;
            isSlip = (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_SLIP) != -1);
        }
        /// <summary>
        /// Does nothing. Each print method disposes the engine it used and drops its own lists.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// Prepares a value for a quoted SQL literal by doubling every single quote, so a'b becomes
        /// a''b; null gives an empty string. The layout and serial queries splice its result
        /// between quotes.
        /// </summary>
        private static string Sql_Str(string pVal)
        {
            if (pVal == null) return "";
            return pVal.Replace("'", "''");
        }
        /// <summary>
        /// Returns a blank row of pCount cells, each holding a one-character space string. Rows are
        /// arrays so that Ekle_Str can overwrite single columns. A pCount of 0 gives an empty row.
        /// </summary>
        private string[] Doldur_Str(int pCount)
        {
            string[] retstr = new string[pCount];
            for (int i = 0; i < pCount; i++)
            {
                if (i == 0) retstr[i] = " ";
                else retstr[i] = " ";
            }
            return retstr;
        }
        /// <summary>
        /// Repeats pVal pCount times: ("-", 3) gives "---". A count of zero or less gives an empty
        /// string.
        /// </summary>
        private string Doldur_Str(string pVal, int pCount)
        {
            string retstr = "";
            for (int i = 0; i < pCount; i++)
            {
                retstr += pVal;
            }
            return retstr;
        }
        /// <summary>
        /// Returns the layout entry's own format string when it is not empty, else the given
        /// default. The result goes to string.Format, so a layout format must contain a {0...}
        /// placeholder. Text without a placeholder prints as is, and a malformed placeholder
        /// throws, which ends the current Hazirla_Fatura pass in its catch.
        /// </summary>
        private string IsFormatStr(string pFormatStr, string pDefaultStr)
        {
            if (pFormatStr != "") return pFormatStr;
            else return pDefaultStr;
        }
        /// <summary>
        /// Writes pStr into cells pSutun to pSutun+pGenislik-1 of a row, one character per cell.
        /// pHiza 1 aligns right, 2 centres, and any other value aligns left. The whole field is
        /// first filled with spaces, so an earlier value in those cells is cleared. Text longer
        /// than the field is cut: right alignment keeps its end, the other two keep its start.
        /// </summary>
        private string[] Ekle_Str(string[] pKaynak,string pStr,int pSutun,int pGenislik, int pHiza)
        {
            int i = 0, x=0;
            // No copy is made: the row passed in is changed in place and also returned. Callers
            // that assign the result back to ary, or that call this several times with the same
            // val, all work on one array.
            string[] returnstr = pKaynak;
            string[] newstr = Doldur_Str(pGenislik);
            // Right alignment fills from the last cell backwards and stops before cell 0, so at
            // most pGenislik-1 characters show, the rightmost ones. For example, width 5 with
            // "1234567" gives " 4567".
            if (pHiza == 1)
            {
                x = pStr.Length - 1;
                i = pGenislik - 1;
                for (; i > 0; i--)
                {
                    if (x < 0) break;
                    newstr[i] = pStr[x].ToString();
                    x--;
                }
            }
            else if (pHiza == 2)
            {
                // Centring starts at half the free space, rounded down by integer division: width
                // 10 and "abcd" start at cell 3 and fill cells 3 to 6. When the text is longer
                // than the field, the start is clamped to 0 and the tail is cut.
                i = Convert.ToInt32((pGenislik - pStr.Length) / 2);
                if (i < 0) i = 0;
                x = 0;
                for (; i < pGenislik; i++)
                {
                    if (x > pStr.Length - 1) break;
                    newstr[i] = pStr[x].ToString();
                    x++;
                }
            }
            else
            {
                // Left alignment copies characters from the start up to the field width, so
                // "abcdef" in width 4 gives "abcd" and shorter text leaves trailing spaces.
                i = 0;
                for (; i < pGenislik; i++)
                {
                    if (i > pStr.Length - 1) break;
                    newstr[i] = pStr[i].ToString();
                }
            }
            // Copies the prepared field into the row. The row needs at least pSutun+pGenislik
            // cells; otherwise an IndexOutOfRangeException goes to the caller. A width of 0 writes
            // nothing and leaves the row unchanged.
            x = 0;
            i = pSutun;
            for (; i < pSutun + pGenislik; i++)
            {
                returnstr[i] = newstr[x];
                x++;
            }
            return returnstr;
        }
        /// <summary>
        /// Writes each grid row, with its cells joined, as one text line to a fixed print.txt file
        /// under My Documents, replacing that file.
        /// </summary>
        private void Yazdir_Dosya(ArrayList ary)
        {
            StreamWriter sw;
            // File.CreateText overwrites an existing file, so only the last grid written survives.
            sw = File.CreateText("\\My Documents\\print.txt");
            string[] val;
            string prnstr = "";
            int n = 0;
            for (int i = 0; i < ary.Count; i++)
            {
                prnstr = "" ;
                val = (string[])ary[i];
                n = 0;
                for (; n < val.Length; n++) prnstr += val[n];
                sw.WriteLine(prnstr);
            }
            sw.Close();
            sw = null;
        }
        /// <summary>
        /// Paged-mode writer. It adds one page of rows to the shared engine without printing, so
        /// Yazdir_Fatura can print all pages together afterwards. Hazirla_Fatura passes PageWidth
        /// as pSatir and PageHeight as pSutun, so the page height is what sets the row offset.
        /// </summary>
        private void Yazdir_NakYekunPrinter(SmartDevicePrintEngine pSDPE, ArrayList ary, int pSatir, int pSutun)
        {
            // The shared page is created only once. Its second size argument, the one that also
            // sets the row offset, is multiplied by totalpage, so it has room for every page
            // stacked one below the other.
            if (isFirst)
            {
                pSDPE.CreatePage(pSatir, pSutun * totalpage);
                isFirst = false;
            }
            string[] val;
            string prnstr = "";
            int n = 0;
            int i = 1;
            // Row position where this page starts: page 1 starts at 1 and page n at height times
            // (n-1) plus 1. With 40 rows per page, page 3 occupies positions 81 to 120. Both
            // branches give 1 on page 1.
            if (sayfano == 1) //baslangic
                i = 1;
            else //devam
                i = (pSutun * (sayfano-1)) + 1;
            for (int k = 0; k < ary.Count; k++)
            {
                prnstr = "" ;
                val = (string[])ary[k];
                n = 0;
                for (; n < val.Length; n++) prnstr += val[n];
                // Each row is joined, folded to ASCII by Al_ConverTC and written at the running
                // position. A row the engine rejects is skipped silently, and the counter still
                // moves on, so later rows keep their positions.
                try { pSDPE.WriteToLogicalPage(1, i, Al_ConverTC(prnstr)); }
                catch (Exception) { }
                i++;
            }
            GC.Collect();
        }
        /// <summary>
        /// Single-page writer. It creates its own engine, writes the rows from position 1, prints
        /// and disposes it, so each call is a separate print job and leaves no state behind.
        /// </summary>
        private void Yazdir_Printer(ArrayList ary, int pSatir, int pSutun)
        {
            SmartDevicePrintEngine SDPE = null;
            SDPE = new SmartDevicePrintEngine();

            // When the configured port is TEST, the engine keeps its default port instead of being
            // given one.
            if(baglanti.Parametre.YazPort != "TEST")
                SDPE.Port = baglanti.Parametre.YazPort;
            
            SDPE.CreatePage(pSatir, pSutun);
            string[] val;
            string prnstr = "";
            int n = 0;
            int i = 1;
            for (int k = 0; k < ary.Count; k++)
            {
                prnstr = "" ;
                val = (string[])ary[k];
                n = 0;
                for (; n < val.Length; n++) prnstr += val[n];
                // As in the paged writer, a failed row write is ignored and the next row still
                // goes one position lower.
                try { SDPE.WriteToLogicalPage(1, i, Al_ConverTC(prnstr)); }
                catch (Exception) { }
                i++;
            }
            // Print sends the page with the slip flag. NewPage runs before Dispose, and the engine
            // is not used again after this.
            SDPE.Print(isSlip);
            SDPE.NewPage();
            SDPE.Dispose();
            SDPE = null;
            GC.Collect();
        }
        /// <summary>
        /// Sayiyi metine dönüstürür
        /// </summary>
        /// <param name="nTextOlarakCevirilecekSayi">Sayi :)</param>
        /// <returns>Metin... </returns>
        public static string NumberToText(long nTextOlarakCevirilecekSayi)
        {
            //Ana dizilerimiz
            string[] birlerDizisi = new string[]
            {"","Bin", "Milyon", "Milyar", "Trilyon", "Katrilyon", "Kenttrilyon"};

            //Diger degiskenlerimiz
            string[] sonuc = new string[]
            {"Bir", "İki","Üç","Dört","Beş","Altı", "Yedi", "Sekiz","Dokuz"};

            // Tens words, indexed by digit minus 1 like sonuc. birlerDizisi names the three-digit
            // groups from the right; index 0 is the units group, which has no name.
            string[] onlarDizisi = new string[]
            {"On", "Yirmi","Otuz","Kırk","Elli","Altmış", "Yetmiş", "Seksen","Doksan"};

            // Builds Turkish words for a whole number. It cuts the digits into groups of three
            // from the right, spells each group's hundreds, tens and units, appends the group name
            // and puts the result in front of what is already built. Words are joined without
            // spaces, so 2345 becomes İkiBinÜçYüzKırkBeş.
            long yazilacakDeger = 0;
            int basamakSayisi = 0;
            int kacinciBasamak = 0;
            int basamakDegeri = 0;
            int birlerDegeri = 0;
            int index=0;
            int y=0;

            string alinanSayi="", kademe="", sayi="", yuzluk="", ceviri="", eksi="", grupAdi="";
            
            // A negative input gets the Eksi prefix and is spelled from its absolute value, so -7
            // gives Eksi Yedi.
            eksi = (nTextOlarakCevirilecekSayi)<0 ? "Eksi " : "";
            if (nTextOlarakCevirilecekSayi != 0) yazilacakDeger = Math.Abs(nTextOlarakCevirilecekSayi); //Abs : mutlak deger verir
            alinanSayi = yazilacakDeger.ToString();
            basamakSayisi = alinanSayi.Length;
            long fff = yazilacakDeger;
            // Zero and exactly one thousand are answered directly; all other values go through the
            // group loop.
            if (fff == 0) { ceviri = "Sıfır"; }
            else if (fff == 1000) { ceviri = "Bin"; }
            else
            {

                do
                {
                    // Takes the rightmost three remaining digits, or fewer for the last, leftmost
                    // group: 12345 is cut into 345, then 12. basamakSayisi counts the digits still
                    // left.
                    if (basamakSayisi >= 3) basamakDegeri = 3;
                    else basamakDegeri = basamakSayisi;

                    basamakSayisi -= basamakDegeri;
                    // yuzluk is the current group, because alinanSayi is shortened to the unused
                    // leading digits at the end of every iteration.
                    yuzluk = alinanSayi.Substring(basamakSayisi);
                    if (yuzluk != "000" || yuzluk != "00" || yuzluk != "0")
                    {
                        for (index = 0; index <= yuzluk.Length - 1; index++)
                        {
                            // Each digit picks a word by its place in the group. Place 0 takes a
                            // word from sonuc and place 1 from onlarDizisi. Place 2 takes a
                            // hundreds word: a digit of 1 gives Yüz alone, and other digits put
                            // their unit word in front. Zero digits add nothing.
                            birlerDegeri = int.Parse(yuzluk.Substring(index, 1));
                            kacinciBasamak = yuzluk.Length - index - 1;
                            if (birlerDegeri != 0)
                            {
                                switch (kacinciBasamak)
                                {
                                    case 0:
                                        sayi = sayi + sonuc[birlerDegeri - 1];
                                        break;
                                    case 1:
                                        sayi = sayi + onlarDizisi[birlerDegeri - 1];
                                        break;
                                    case 2:
                                        kademe = birlerDegeri == 1 ? "Yüz" : sonuc[birlerDegeri - 1] + "Yüz";
                                        sayi = sayi + kademe;
                                        break;
                                }
                                // birlerDizisi[y] gives the name for group index y: the second
                                // group gets Bin and the third Milyon. It is assigned only inside
                                // the nonzero-digit branch, so 1000005 comes out as BirMilyonBeş
                                // with no Bin.
                                grupAdi = birlerDizisi[y];
                            }
                        }
                    }
                    // The finished group goes in front of the lower groups already built, and sayi
                    // is cleared for the next group.
                    ceviri = sayi + grupAdi + ceviri; sayi = "";
                    alinanSayi = alinanSayi.Substring(0, basamakSayisi);

                    y++;
                } while (basamakSayisi > 0);

                // Removes the leading Bir from BirBin, so 1500 gives BinBeşYüz rather than
                // BirBinBeşYüz. The check looks only at the start of the text.
                if (ceviri.Length >= 6 && ceviri.Substring(0, 6) == "BirBin")
                {
                    ceviri = ceviri.Substring(3);
                }
            }
            ceviri = eksi + ceviri;
            return ceviri;
        }
        /// <summary>
        /// Builds the receipt grid for the single payment in tahsilat and prints it with
        /// Yazdir_Printer when pYazdir is true. Each call loads its own layout into aryDz, so no
        /// earlier setup is needed apart from the constructor.
        /// </summary>
        public void Hazirla_Tahsilat(int pTahId, bool pYazdir)
        {
            int i = 0, y = 0;
            string[] val;
            ArrayList ary = new ArrayList();
            try
            {
                //TFaturaDizayn
                TSorgu tbl = new TSorgu(baglanti);
                TFaturaDizayn tr;
                string dzkod = "";
                // The layout code depends on the payment type: N, K, C and S each map to their own
                // parameter. Any other Tip leaves the code empty, and the query then looks for
                // rows with an empty DzKod.
                if (tahsilat.Tip == "N")
                {
                    dzkod = baglanti.Parametre.NakitTahDz;
                }
                else if (tahsilat.Tip == "K")
                {
                    dzkod = baglanti.Parametre.KrediTahDz;
                }
                else if (tahsilat.Tip == "C")
                {
                    dzkod = baglanti.Parametre.CekTahDz;
                }
                else if (tahsilat.Tip == "S")
                {
                    dzkod = baglanti.Parametre.SenetTahDz;
                }
                // Loads this company's layout rows for the chosen code, in Satir order. Only Kod,
                // Satir, Sutun, Genislik and NoteX are read, so Hizala keeps the value a new
                // TFaturaDizayn starts with, and every receipt field uses that alignment.
                tbl.Sorgu_Ac("SELECT * FROM TblPdaDizayn " +
                               " WHERE SirketKod = '" + Sql_Str(baglanti.SirketKod) + "' " +
                               "   AND DzKod = '" + Sql_Str(dzkod) + "' " +
                               " ORDER BY Satir"); while (tbl.Kayit_Sonraki())
                {
                    tr = new TFaturaDizayn();
                    tr.Kod = Convert.ToInt32(tbl.Kayit_Deger("Kod"));
                    tr.Satir = Convert.ToInt32(tbl.Kayit_Deger("Satir"));
                    tr.Sutun = Convert.ToInt32(tbl.Kayit_Deger("Sutun"));
                    tr.Gen = Convert.ToInt32(tbl.Kayit_Deger("Genislik"));
                    tr.Not = tbl.Kayit_Deger("NoteX").ToString();
                    // A Kod 1 row sets the page size and a Kod 801 row sets the line limit. Both
                    // rows stay in aryDz, where no fill case matches them.
                    if (tr.Kod == 1)
                    {
                        PageHeight = tr.Satir;
                        PageWidth = tr.Sutun;
                    }
                    else if (tr.Kod == 801)
                    {
                        KalemCount = tr.Satir;
                    }
                    aryDz.Add(tr);
                }
                // The query object is closed and disposed before the grid is built, so the fill
                // loops need no open cursor.
                tbl.Kapat();
                tbl.Dispose();
                tbl = null;

                i = 0;
                // Blank grid of PageHeight rows with PageWidth cells each. Without a Kod 1 layout
                // row both values are 0, the grid is empty and nothing is filled.
                for (; i < PageHeight; i++) ary.Add(Doldur_Str(PageWidth));

                //Cari
                TCari lCari = new TCari(baglanti);
                // Customer record for the payment's CariKod; it is the source of the 1xx fields.
                lCari.Kayit_Ac(tahsilat.CariKod);

                i = 0;
                // For each grid row, every layout entry whose Satir equals the row number
                // (1-based, hence i + 1) is written. Several entries may share a row, and an entry
                // later in the list overwrites overlapping cells.
                for (; i < ary.Count; i++)
                {
                    y = 0;
                    for (; y < aryDz.Count; y++)
                    {
                        tr = (TFaturaDizayn)aryDz[y];
                        val = (string[])ary[i];
                        if (tr.Satir == i + 1)
                        {
                            switch (tr.Kod)
                            {
                                case 100:
                                    ary[i] = Ekle_Str(val, lCari.CariKod, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 101:
                                    ary[i] = Ekle_Str(val, lCari.Unvan, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 102:
                                    ary[i] = Ekle_Str(val, lCari.Adres1, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 103:
                                    ary[i] = Ekle_Str(val, lCari.Adres2, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 104:
                                    ary[i] = Ekle_Str(val, lCari.Vn, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 105:
                                    ary[i] = Ekle_Str(val, lCari.Vd, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 106:
                                    // Money fields use the #,##0.00 pattern: group separators and
                                    // two decimals, with the separator characters taken from the
                                    // current culture.
                                    ary[i] = Ekle_Str(val, string.Format("{0:#,##0.00}", lCari.Bakiye), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 107:
                                    ary[i] = Ekle_Str(val, string.Format("{0:#,##0.00}", lCari.GBakiye), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 108:
                                    // Code 108 shows GBakiye plus this payment's Tutar: with
                                    // GBakiye 500 and Tutar 200 it prints 700 with two decimals.
                                    ary[i] = Ekle_Str(val, string.Format("{0:#,##0.00}", lCari.GBakiye + tahsilat.Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 109:
                                    ary[i] = Ekle_Str(val, lCari.Ilce, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 110:
                                    ary[i] = Ekle_Str(val, lCari.Il, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 200:
                                    ary[i] = Ekle_Str(val, baglanti.Parametre.PlasKod, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 201:
                                    // Codes 201 and 202 use the device clock at fill time, not a
                                    // payment date. hh is the 12-hour hour, so 14:05 prints as
                                    // 02:05.
                                    ary[i] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", DateTime.Today), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 202:
                                    ary[i] = Ekle_Str(val, string.Format("{0:hh:mm}", DateTime.Now), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 300:
                                    // Codes 300 and 301 print the payment's Tarih and VTarih as
                                    // day.month.year.
                                    ary[i] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", tahsilat.Tarih), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 301:
                                    ary[i] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", tahsilat.VTarih), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 303:
                                    // Code 303 spells the amount. The amount is formatted with two
                                    // decimals and split at the separator, which is a comma or a
                                    // point depending on culture. For 1234.50, intg becomes 1234
                                    // and rel becomes 050, read as 50. The text is then
                                    // #BinİkiYüzOtuzDört, the Doviz text, Elli, the DovizEk text,
                                    // then a closing #.
                                    string tutar = string.Format("{0:###0.00}", tahsilat.Tutar);
                                    string intg = "";
                                    string rel = "0";
                                    string str = "0";
                                    bool isnoke = false;
                                    int x = 0;
                                    for (x = 0; x < tutar.Length; x++)
                                    {
                                        if (tutar[x] == ',' || tutar[x] == '.') { isnoke = true; }
                                        else if (isnoke) { rel += tutar[x].ToString(); }
                                        else { intg += tutar[x].ToString(); }
                                    }
                                    // rel starts as 0, so it stays exactly 0 only when no
                                    // separator was seen. A zero fraction such as .00 gives rel
                                    // 000, which reads as 0 and is spelled Sıfır.
                                    if (rel == "0")
                                        str = "#" + NumberToText(Convert.ToInt32(intg)) + " " + baglanti.Doviz + "#";
                                    else
                                    {
                                        if (rel.Length == 1) rel += "0";
                                        str = "#" + NumberToText(Convert.ToInt32(intg)) + " " + baglanti.Doviz +
                                                    " " + NumberToText(Convert.ToInt32(rel)) + " " + baglanti.DovizEk + "#";
                                    }
                                    ary[i] = Ekle_Str(val, str, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 500:
                                    ary[i] = Ekle_Str(val, tahsilat.KrediKartNo, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 501:
                                    ary[i] = Ekle_Str(val, tahsilat.MakbuzNo, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 502:
                                    // Code 502 is the payment amount with two decimals, and 503
                                    // the same in its currency amount.
                                    ary[i] = Ekle_Str(val, string.Format("{0:#,##0.00}", tahsilat.Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 503:
                                    ary[i] = Ekle_Str(val, string.Format("{0:#,##0.00}", tahsilat.DovizTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 504:
                                    ary[i] = Ekle_Str(val, tahsilat.Doviz, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 505:
                                    // Code 505 turns the type letter into a word. An unknown
                                    // letter prints nothing, but Ekle_Str still blanks the field.
                                    string tipstr = "";
                                    if (tahsilat.Tip == "C") tipstr = "CEK";
                                    else if (tahsilat.Tip == "K") tipstr = "KREDI KART";
                                    else if (tahsilat.Tip == "N") tipstr = "NAKIT";
                                    else if (tahsilat.Tip == "S") tipstr = "SENET";
                                    ary[i] = Ekle_Str(val, tipstr, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 506:
                                    ary[i] = Ekle_Str(val, tahsilat.Borclu, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 507:
                                    ary[i] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", tahsilat.TTarih), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 508:
                                    ary[i] = Ekle_Str(val, tahsilat.BankaAd, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 510:
                                    ary[i] = Ekle_Str(val, tahsilat.Vd, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 511:
                                    ary[i] = Ekle_Str(val, tahsilat.Vn, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 512:
                                    string ktipstr = "";
                                    // Code 512 prints CIRO when IsCiro is true and ASIL otherwise.
                                    if (tahsilat.IsCiro == false) ktipstr = "ASIL";
                                    else ktipstr = "CIRO";
                                    ary[i] = Ekle_Str(val, ktipstr, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 513:
                                    ary[i] = Ekle_Str(val, tahsilat.Acklm, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                // Codes 700 to 719 print the entry's own NoteX text, giving fixed
                                // labels on the form.
                                case 700: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 701: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 702: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 703: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 704: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 705: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 706: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 707: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 708: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 709: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 710: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 711: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 712: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 713: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 714: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 715: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 716: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 717: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 718: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 719: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                            }
                        }
                    }
                }
                // Printing is optional; without it the grid is only built and then dropped.
                if (pYazdir) Yazdir_Printer(ary, PageWidth, PageHeight);
                // The layout list is set to null, so this instance cannot load a layout again: a
                // second call fails at aryDz.Add and ends in the catch.
                aryDz.Clear();
                aryDz = null;
                ary.Clear();
                ary = null;
                lCari = null;
                GC.Collect();
            }
            catch (Exception f)
            {
                // An exception at any step before printing, such as a field wider than the row or
                // a bad number in the layout, is passed to Goster_HataMsg with this title, and
                // nothing is printed.
                TGenelFuncs.Goster_HataMsg(f.Message, "Tahsilat Dizayn Hazırla", baglanti);
            }
        }
        /// <summary>
        /// Receipt that lists several payments. The header comes from tahsilat and its customer,
        /// code 303 spells the sum of all aryTahs amounts, and the per-payment fields are written
        /// once for each entry of aryTahs, each one row below the previous.
        /// </summary>
        public void Hazirla_TahsilatCoklu(int pTahId, bool pYazdir)
        {
            int i = 0, y = 0;
            string[] val;
            ArrayList ary = new ArrayList();
            try
            {
                //TFaturaDizayn
                TSorgu tbl = new TSorgu(baglanti);
                TFaturaDizayn tr;
                string dzkod = "";
                // The layout choice follows the Tip of tahsilat, not of the listed payments, so
                // the whole list is printed with that payment's layout.
                if (tahsilat.Tip == "N")
                {
                    dzkod = baglanti.Parametre.NakitTahDz;
                }
                else if (tahsilat.Tip == "K")
                {
                    dzkod = baglanti.Parametre.KrediTahDz;
                }
                else if (tahsilat.Tip == "C")
                {
                    dzkod = baglanti.Parametre.CekTahDz;
                }
                else if (tahsilat.Tip == "S")
                {
                    dzkod = baglanti.Parametre.SenetTahDz;
                }
                tbl.Sorgu_Ac("SELECT * FROM TblPdaDizayn " +
                               " WHERE SirketKod = '" + Sql_Str(baglanti.SirketKod) + "' " +
                               "   AND DzKod = '" + Sql_Str(dzkod) + "' " +
                               " ORDER BY Satir"); while (tbl.Kayit_Sonraki())
                {
                    tr = new TFaturaDizayn();
                    tr.Kod = Convert.ToInt32(tbl.Kayit_Deger("Kod"));
                    tr.Satir = Convert.ToInt32(tbl.Kayit_Deger("Satir"));
                    tr.Sutun = Convert.ToInt32(tbl.Kayit_Deger("Sutun"));
                    tr.Gen = Convert.ToInt32(tbl.Kayit_Deger("Genislik"));
                    tr.Not = tbl.Kayit_Deger("NoteX").ToString();
                    if (tr.Kod == 1)
                    {
                        PageHeight = tr.Satir;
                        PageWidth = tr.Sutun;
                    }
                    else if (tr.Kod == 801)
                    {
                        KalemCount = tr.Satir;
                    }
                    aryDz.Add(tr);
                }
                tbl.Kapat();
                tbl.Dispose();
                tbl = null;

                i = 0;
                for (; i < PageHeight; i++) ary.Add(Doldur_Str(PageWidth));

                //Cari
                TCari lCari = new TCari(baglanti);
                // Only the customer of tahsilat is opened; the listed payments are assumed to
                // share it for the 1xx fields.
                lCari.Kayit_Ac(tahsilat.CariKod);

                // Sum of every listed payment's Tutar, used only by code 303. The 108 balance
                // still adds tahsilat.Tutar alone.
                double isTutar = 0;
                for (int x = 0; x < aryTahs.Count; x++)
                {
                    isTutar += ((TTahsilat)aryTahs[x]).Tutar;
                }
                i = 0;
                for (; i < ary.Count; i++)
                {
                    y = 0;
                    for (; y < aryDz.Count; y++)
                    {
                        tr = (TFaturaDizayn)aryDz[y];
                        val = (string[])ary[i];
                        if (tr.Satir == i + 1)
                        {
                            // The header switch leaves out the per-payment codes 301 and 500 to
                            // 513; the second pass below writes those.
                            switch (tr.Kod)
                            {
                                case 100:
                                    ary[i] = Ekle_Str(val, lCari.CariKod, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 101:
                                    ary[i] = Ekle_Str(val, lCari.Unvan, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 102:
                                    ary[i] = Ekle_Str(val, lCari.Adres1, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 103:
                                    ary[i] = Ekle_Str(val, lCari.Adres2, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 104:
                                    ary[i] = Ekle_Str(val, lCari.Vn, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 105:
                                    ary[i] = Ekle_Str(val, lCari.Vd, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 106:
                                    ary[i] = Ekle_Str(val, string.Format("{0:#,##0.00}", lCari.Bakiye), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 107:
                                    ary[i] = Ekle_Str(val, string.Format("{0:#,##0.00}", lCari.GBakiye), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 108:
                                    // Same as in Hazirla_Tahsilat: GBakiye plus the single
                                    // tahsilat's Tutar, not the list total.
                                    ary[i] = Ekle_Str(val, string.Format("{0:#,##0.00}", lCari.GBakiye + tahsilat.Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 109:
                                    ary[i] = Ekle_Str(val, lCari.Ilce, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 110:
                                    ary[i] = Ekle_Str(val, lCari.Il, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 200:
                                    ary[i] = Ekle_Str(val, baglanti.Parametre.PlasKod, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 201:
                                    ary[i] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", DateTime.Today), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 202:
                                    ary[i] = Ekle_Str(val, string.Format("{0:hh:mm}", DateTime.Now), tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                                case 700: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 701: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 702: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 703: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 704: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 705: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 706: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 707: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 708: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 709: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 710: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 711: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 712: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 713: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 714: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 715: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 716: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 717: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 718: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                case 719: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;

                                case 303:
                                    // Spells isTutar the same way as the single receipt. With
                                    // payments of 100 and 250.25 it spells 350 and 25.
                                    string tutar = string.Format("{0:###0.00}", isTutar);
                                    string intg = "";
                                    string rel = "0";
                                    string str = "0";
                                    bool isnoke = false;
                                    int x = 0;
                                    for (x = 0; x < tutar.Length; x++)
                                    {
                                        if (tutar[x] == ',' || tutar[x] == '.') { isnoke = true; }
                                        else if (isnoke) { rel += tutar[x].ToString(); }
                                        else { intg += tutar[x].ToString(); }
                                    }
                                    if (rel == "0")
                                        str = "#" + NumberToText(Convert.ToInt32(intg)) + " " + baglanti.Doviz + "#";
                                    else
                                    {
                                        if (rel.Length == 1) rel += "0";
                                        str = "#" + NumberToText(Convert.ToInt32(intg)) + " " + baglanti.Doviz +
                                                    " " + NumberToText(Convert.ToInt32(rel)) + " " + baglanti.DovizEk + "#";
                                    }
                                    ary[i] = Ekle_Str(val, str, tr.Sutun, tr.Gen, tr.Hizala);
                                    break;
                            }
                        }
                    }
                }
                //Satırlar
                int slncnt = 0;
                // Second pass. For payment x, a layout entry on row r is written into row r + x,
                // so the entries laid out for the first payment act as a template that moves down
                // one row per payment. With 502 on row 10 and three payments, the amounts land on
                // rows 10, 11 and 12.
                for (int x = 0; x < aryTahs.Count; x++)
                {
                    i = 0;
                    for (; i < ary.Count; i++)
                    {
                        y = 0;
                        for (; y < aryDz.Count; y++)
                        {
                            tr = (TFaturaDizayn)aryDz[y];
                            try
                            {
                                // A payment whose shifted row falls past the bottom of the grid
                                // makes this index throw. The empty catch skips that field, so
                                // payments that do not fit are dropped without an error.
                                val = (string[])ary[i + slncnt];
                                if (tr.Satir == i + 1)
                                {
                                    switch (tr.Kod)
                                    {
                                        // Code 509 is matched but writes nothing.
                                        case 509:
                                            break;
                                        case 301:
                                            // Each payment's own VTarih is used here; the header
                                            // pass does not write 301 in this method.
                                            ary[i + slncnt] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", ((TTahsilat)aryTahs[x]).VTarih), tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 500:
                                            ary[i + slncnt] = Ekle_Str(val, ((TTahsilat)aryTahs[x]).KrediKartNo, tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 501:
                                            ary[i + slncnt] = Ekle_Str(val, ((TTahsilat)aryTahs[x]).MakbuzNo, tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 502:
                                            ary[i + slncnt] = Ekle_Str(val, string.Format("{0:#,##0.00}", ((TTahsilat)aryTahs[x]).Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 503:
                                            ary[i + slncnt] = Ekle_Str(val, string.Format("{0:#,##0.00}", ((TTahsilat)aryTahs[x]).DovizTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 504:
                                            ary[i + slncnt] = Ekle_Str(val, ((TTahsilat)aryTahs[x]).Doviz, tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 505:
                                            string tipstr = "";
                                            if (((TTahsilat)aryTahs[x]).Tip == "C") tipstr = "CEK";
                                            else if (((TTahsilat)aryTahs[x]).Tip == "K") tipstr = "KREDI KART";
                                            else if (((TTahsilat)aryTahs[x]).Tip == "N") tipstr = "NAKIT";
                                            else if (((TTahsilat)aryTahs[x]).Tip == "S") tipstr = "SENET";
                                            ary[i + slncnt] = Ekle_Str(val, tipstr, tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 506:
                                            ary[i + slncnt] = Ekle_Str(val, ((TTahsilat)aryTahs[x]).Borclu, tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 507:
                                            ary[i + slncnt] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", ((TTahsilat)aryTahs[x]).TTarih), tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 508:
                                            ary[i + slncnt] = Ekle_Str(val, ((TTahsilat)aryTahs[x]).BankaAd, tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 510:
                                            ary[i + slncnt] = Ekle_Str(val, ((TTahsilat)aryTahs[x]).Vd, tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 511:
                                            ary[i + slncnt] = Ekle_Str(val, ((TTahsilat)aryTahs[x]).Vn, tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 512:
                                            string ktipstr = "";
                                            if (((TTahsilat)aryTahs[x]).IsCiro == false) ktipstr = "ASIL";
                                            else ktipstr = "CIRO";
                                            ary[i + slncnt] = Ekle_Str(val, ktipstr, tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                        case 513:
                                            ary[i + slncnt] = Ekle_Str(val, ((TTahsilat)aryTahs[x]).Acklm, tr.Sutun, tr.Gen, tr.Hizala);
                                            break;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    // slncnt always equals the index of the next payment, which gives the one-row
                    // shift.
                    slncnt++;
                }
                if (pYazdir) Yazdir_Printer(ary, PageWidth, PageHeight);
                aryDz.Clear();
                aryDz = null;
                ary.Clear();
                ary = null;
                lCari = null;
                GC.Collect();
            }
            catch (Exception f)
            {
                TGenelFuncs.Goster_HataMsg(f.Message, "Tahsilat Dizayn Hazırla", baglanti);
            }
        }
       
        /// <summary>
        /// Fills one page of the document grid and prints it. Yazdir_Fatura must already have
        /// loaded aryDz, the page size and the paging fields. In paged mode it is called once per
        /// page with sayfano set, and pIsLast marks the final page for the YazDur rules. The line
        /// cursor and running totals it changes are read again by the next pass.
        /// </summary>
        public void Hazirla_Fatura(int pFatId, bool pYazdir, bool pIsLast)
        {
            // lStat records how far the method got. The catch puts it, together with lastdzkod,
            // into the error title, for example 6/600 or k/603:12.
            string lStat = "1";
            int i = 0, y = 0, x = 0, difvar = 0, kx = 0, dzi = 0;
            bool isslp = false;
            string[] val;
            TFaturaDizayn tr;
            bool issatirok = true;
            ArrayList ary = new ArrayList();
            try
            {
                i = 0;
                // Rows here have PageWidth-1 cells, one fewer than the receipt grid, so a field's
                // Sutun plus width must not exceed PageWidth-1.
                for (; i < PageHeight; i++) ary.Add(Doldur_Str(PageWidth-1));

                lStat = "2";
                TBelgeDetay lbls;
                //Cari
                TCari lCari = new TCari(baglanti);
                // lCari is the TesCariKod account when one is set, else the document's own
                // customer. Codes 113 to 123 and 135 read it, while 100 to 111 and 124 to 134 read
                // fatura.Cari; 112 prints TesCariKod itself.
                if (fatura.TesCariKod != "")
                    lCari.Kayit_Ac(fatura.TesCariKod);
                else
                    lCari.Kayit_Ac(fatura.CariKod);
                i = 0;
                for (; i < ary.Count; i++)
                {
                    lStat = "3";
                    y = 0;
                    for (; y < aryDz.Count; y++)
                    {
                        tr = (TFaturaDizayn)aryDz[y];
                        val = (string[])ary[i];
                        lStat = "4";
                        // Updated for every entry examined, so after a failure it names the entry
                        // being processed at that moment.
                        lastdzkod = tr.Kod.ToString();
                        issatirok = true;
                        // YazDur decides, per page, whether an entry is used. ydIlkHaric skips
                        // page 1 and ydSonHaric skips the last page. ydIlkSayfa keeps only page 1
                        // and ydSonSayfa only the last page. ydHerSayfa always prints. The
                        // first-page checks compare sayfano, and the last-page checks use pIsLast.
                        if (sayfano == 1 && tr.YazDur == TYazDur.ydIlkHaric) issatirok = false; 
                        if (pIsLast && tr.YazDur == TYazDur.ydSonHaric) issatirok = false;
                        lStat = "5";
                        if (sayfano != 1 && tr.YazDur == TYazDur.ydIlkSayfa) issatirok = false; 
                        if (!pIsLast && tr.YazDur == TYazDur.ydSonSayfa) issatirok = false;

                        lStat = "5";
                        if (issatirok)
                        {
                            if (tr.Satir == i + 1)
                            {
                                lStat = "6/" + tr.Kod.ToString();
                                switch (tr.Kod)
                                {
                                    case 100:
                                        ary[i] = Ekle_Str(val, fatura.Cari.CariKod, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 101:
                                        ary[i] = Ekle_Str(val, fatura.Cari.Unvan, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 102:
                                        ary[i] = Ekle_Str(val, fatura.Cari.Adres1, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 103:
                                        ary[i] = Ekle_Str(val, fatura.Cari.Adres2, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 104:
                                        ary[i] = Ekle_Str(val, fatura.Cari.Vn, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 105:
                                        ary[i] = Ekle_Str(val, fatura.Cari.Vd, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 106:
                                        // Number fields take the entry's Format when one is set,
                                        // else #,##0.00, through IsFormatStr.
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.Cari.Bakiye), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 107:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.Cari.GBakiye), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 108:
                                        // For an open-account document, code 108 shows GBakiye
                                        // minus GenelToplam; for any other payment kind it shows
                                        // GBakiye as is. With GBakiye 1,000 and GenelToplam 250,
                                        // an open document prints 750 with two decimals.
                                        if (fatura.FisOdemeTip == TFisOdemeTip.otAcik)
                                            ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.Cari.GBakiye - fatura.GenelToplam), tr.Sutun, tr.Gen, tr.Hizala);
                                        else
                                            ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.Cari.GBakiye), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 109:
                                        ary[i] = Ekle_Str(val, fatura.Cari.Ilce, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 110:
                                        ary[i] = Ekle_Str(val, fatura.Cari.Il, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 111:
                                        ary[i] = Ekle_Str(val, fatura.Cari.PostaKod, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 124:
                                        ary[i] = Ekle_Str(val, fatura.Cari.OKod1S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 125:
                                        ary[i] = Ekle_Str(val, fatura.Cari.OKod2S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 126:
                                        ary[i] = Ekle_Str(val, fatura.Cari.OKod3S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 127:
                                        ary[i] = Ekle_Str(val, fatura.Cari.OKod4S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 128:
                                        ary[i] = Ekle_Str(val, fatura.Cari.OKod5S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 129:
                                        ary[i] = Ekle_Str(val, fatura.Cari.OKod6S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 130:
                                        ary[i] = Ekle_Str(val, fatura.Cari.OKod7S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 131:
                                        ary[i] = Ekle_Str(val, fatura.Cari.OKod8S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 132:
                                        ary[i] = Ekle_Str(val, fatura.Cari.OKod9S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 133:
                                        ary[i] = Ekle_Str(val, fatura.Cari.OKod10S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 134:
                                        ary[i] = Ekle_Str(val, fatura.Cari.Tel1, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;

                                    case 112:
                                        ary[i] = Ekle_Str(val, fatura.TesCariKod, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 113:
                                        // Codes 113 to 123 mirror 101 to 111, but they read the
                                        // account chosen for lCari.
                                        ary[i] = Ekle_Str(val, lCari.Unvan, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 114:
                                        ary[i] = Ekle_Str(val, lCari.Adres1, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 115:
                                        ary[i] = Ekle_Str(val, lCari.Adres2, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 116:
                                        ary[i] = Ekle_Str(val, lCari.Vn, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 117:
                                        ary[i] = Ekle_Str(val, lCari.Vd, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 118:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), lCari.Bakiye), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 119:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), lCari.GBakiye), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 120:
                                        if (fatura.FisOdemeTip == TFisOdemeTip.otAcik)
                                            ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), lCari.GBakiye - fatura.GenelToplam), tr.Sutun, tr.Gen, tr.Hizala);
                                        else
                                            ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), lCari.GBakiye), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 121:
                                        ary[i] = Ekle_Str(val, lCari.Ilce, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 122:
                                        ary[i] = Ekle_Str(val, lCari.Il, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 123:
                                        ary[i] = Ekle_Str(val, lCari.PostaKod, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 135:
                                        ary[i] = Ekle_Str(val, lCari.Tel1, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;

                                    case 200:
                                        ary[i] = Ekle_Str(val, baglanti.Parametre.PlasKod, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 201:
                                        ary[i] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", DateTime.Today), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 202:
                                        ary[i] = Ekle_Str(val, string.Format("{0:hh:mm}", DateTime.Now), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 203:
                                        // Code 203 reads every Seri from TblIrsNo for the company,
                                        // joins them with commas and stores the list, still ending
                                        // in a comma, in fatura.Acklm9. A database error is
                                        // ignored and keeps whatever had been gathered.
                                        string seristr = "";
                                        try
                                        {
                                            TSorgu tblSeri = new TSorgu(baglanti);
                                            tblSeri.Sorgu_Ac("SELECT Seri FROM TblIrsNo WHERE SirketKod='" + Sql_Str(baglanti.SirketKod) + "'");
                                            bool dt = tblSeri.Kayit_Sonraki();
                                            while (dt)
                                            {
                                                seristr = seristr + tblSeri.Kayit_Deger("Seri").ToString() + ",";
                                                dt = tblSeri.Kayit_Sonraki();
                                            }
                                            tblSeri.Kapat();
                                            tblSeri = null;
                                            // The document object is changed here as a side effect
                                            // of filling the form.
                                            fatura.Acklm9 = seristr;
                                        }
                                        catch
                                        {
                                        }
                                        // Only the printed copy loses the trailing comma: A,B,
                                        // prints as A,B.
                                        if (seristr.Length > 1) seristr = seristr.Substring(0, seristr.Length - 1);
                                        ary[i] = Ekle_Str(val, seristr, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 803:
                                        // Code 803 prints sayfatoplam as it stands when this row
                                        // is reached. Rows are filled top-down, so above the item
                                        // block it leaves out this page's lines and below the item
                                        // block it includes them.
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul,"{0:#,##0.00}"), sayfatoplam), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 800:
                                        ary[i] = Ekle_Str(val, sayfano.ToString(), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 802:
                                        // Code 802 prints the carried total only from page 2 on.
                                        // If page 1's lines came to 100, page 2 shows 100 whatever
                                        // its own lines add.
                                        if (sayfano > 1) ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), nakliyeyekun), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 300:
                                        ary[i] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", fatura.BTarih), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 301:
                                        ary[i] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", fatura.VTarih), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 302:
                                        ary[i] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", fatura.STarih), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 303:
                                        // Same spelling as receipt code 303, applied to
                                        // GenelToplam.
                                        string tutar = string.Format("{0:###0.00}", fatura.GenelToplam);
                                        string intg = "";
                                        string rel = "0";
                                        string str = "0";
                                        bool isnoke = false;
                                        for (x = 0; x < tutar.Length; x++)
                                        {
                                            if (tutar[x] == ',' || tutar[x] == '.') { isnoke = true; }
                                            else if (isnoke) { rel += tutar[x].ToString(); }
                                            else { intg += tutar[x].ToString(); }
                                        }
                                        if (rel == "0")
                                            str = "#" + NumberToText(Convert.ToInt32(intg)) + " " + baglanti.Doviz + "#";
                                        else
                                        {
                                            if (rel.Length == 1) rel += "0";
                                            str = "#" + NumberToText(Convert.ToInt32(intg)) + " " + baglanti.Doviz +
                                                        " " + NumberToText(Convert.ToInt32(rel)) + " " + baglanti.DovizEk + "#";
                                        }
                                        ary[i] = Ekle_Str(val, str, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 304:
                                        ary[i] = Ekle_Str(val, fatura.Acklm1, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 305:
                                        ary[i] = Ekle_Str(val, fatura.Acklm2, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 306:
                                        ary[i] = Ekle_Str(val, fatura.Acklm3, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 307:
                                        ary[i] = Ekle_Str(val, fatura.Acklm4, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 308:
                                        ary[i] = Ekle_Str(val, fatura.Acklm5, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 314:
                                        double miktar2 = 0;
                                        // Code 314 sums Miktar2 over all item lines of the
                                        // document, not only this page's, and prints it with
                                        // default ToString formatting. Null entries are skipped.
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) miktar2 += lbls.Miktar2;
                                        }
                                        ary[i] = Ekle_Str(val, miktar2.ToString(), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 315:
                                        double miktar = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) miktar += lbls.Miktar;
                                        }
                                        // Code 315 sums Miktar over all item lines and shows three
                                        // decimals unless the entry has its own Format.
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.000}"), miktar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 316:
                                        ary[i] = Ekle_Str(val, fatura.OKod1S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 317:
                                        ary[i] = Ekle_Str(val, fatura.OKod2S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 318:
                                        ary[i] = Ekle_Str(val, fatura.OKod3S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 319:
                                        ary[i] = Ekle_Str(val, fatura.OKod4S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 320:
                                        ary[i] = Ekle_Str(val, fatura.OKod5S, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 321:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.BrutTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 322:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AltIskTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 323:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.KalemIskTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 324:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.MasrafTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 325:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.IlaveTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 326:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.KdvTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 327:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.NetTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 328:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.GenelToplam), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 329:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AIsk1Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 330:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AIsk2Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 331:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AIsk3Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 332:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AIsk4Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 333:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AIsk5Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 334:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AIsk1), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 335:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AIsk2), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 336:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AIsk3), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 337:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AIsk4), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 338:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AIsk5), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 339:
                                        // Codes 339 to 350 each sum one of the twelve line
                                        // discount amounts over all item lines, skipping null
                                        // entries.
                                        double isk1tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk1tut += lbls.Isk1Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk1tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 340:
                                        double isk2tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk2tut += lbls.Isk2Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk2tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 341:
                                        double isk3tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk3tut += lbls.Isk3Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk3tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 342:
                                        double isk4tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk4tut += lbls.Isk4Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk4tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 343:
                                        double isk5tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk5tut += lbls.Isk5Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk5tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 344:
                                        double isk6tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk6tut += lbls.Isk6Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk6tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 345:
                                        double isk7tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk7tut += lbls.Isk7Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk7tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 346:
                                        double isk8tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk8tut += lbls.Isk8Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk8tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 347:
                                        double isk9tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk9tut += lbls.Isk9Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk9tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 348:
                                        double isk10tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk10tut += lbls.Isk10Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk10tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 349:
                                        double isk11tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk11tut += lbls.Isk11Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk11tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 350:
                                        double isk12tut = 0;
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            if (lbls != null) isk12tut += lbls.Isk12Tutar;
                                        }
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.00}"), isk12tut), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 351:
                                        string odesturstr = "";
                                        // Code 351 prints ACIK for open, KAPALI for closed and
                                        // nothing for any other payment kind.
                                        if (fatura.FisOdemeTip == TFisOdemeTip.otAcik) odesturstr = "ACIK";
                                        else if (fatura.FisOdemeTip == TFisOdemeTip.otKapali) odesturstr = "KAPALI";
                                        ary[i] = Ekle_Str(val, odesturstr, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 352:
                                        ary[i] = Ekle_Str(val, fatura.BelgeNo, tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 353:
                                        // Codes 353 and 355 both print KapakIskTutar.
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.KapakIskTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 354:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.AlAmbTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 355:
                                        ary[i] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), fatura.KapakIskTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                        break;
                                    case 600:
                                        //BELGE KALEMLER
                                        lStat = "a";
                                        // Code 600 writes item lines starting at this row. difvar
                                        // is the next free row: each line takes one row, or two
                                        // when a 601 to 698 entry has Satir 2.
                                        difvar = i;
                                        // k counts the lines handled on this page. In paged mode
                                        // the loop stops once KalemCount lines have been counted.
                                        int k = 1;
                                        for(x = lastkaleminx; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            lStat = "b";
                                            lastkaleminx = x;
                                            lStat = "c";
                                            if (isNakYekun && k > KalemCount) break;
                                            lStat = "d";
                                            k++;

                                            lStat = "e";
                                            isslp = false;
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];
                                            lStat = "f";
                                            // A null entry still counts toward the page limit but
                                            // writes no row and adds nothing to the total.
                                            if (lbls != null)
                                            {
                                                lStat = "g";
                                                // Adds the line to the running total. With BRUT,
                                                // Miktar 3 at Fiyat 10 adds 30; otherwise the line
                                                // adds BrutTutar minus KalemIskTutar.
                                                if(isSayfaToplamBrut) sayfatoplam += (lbls.Miktar * lbls.Fiyat);
                                                else sayfatoplam = sayfatoplam + lbls.BrutTutar - lbls.KalemIskTutar;
                                                lStat = "h";
                                                dzi = 0;
                                                // Every layout entry is scanned for each line. Only
                                                // 601 to 698 entries move the target row, and the
                                                // switch writes only the codes it knows.
                                                for (; dzi < aryDz.Count; dzi++)
                                                {
                                                    lStat = "j";
                                                    tr = (TFaturaDizayn)aryDz[dzi];
                                                    lStat = "k/" + tr.Kod.ToString() + ":" + difvar.ToString();
                                                    // Inside the block, Satir is relative to the line: 1
                                                    // means the line's first row and 2 its second row.
                                                    // Any other value falls back to the first row.
                                                    if (tr.Kod > 600 && tr.Kod < 699)
                                                    {
                                                        if (tr.Satir == 1)
                                                        {
                                                            kx = difvar;
                                                            val = (string[])ary[difvar];
                                                        }
                                                        else if (tr.Satir == 2)
                                                        {
                                                            kx = difvar + 1;
                                                            val = (string[])ary[difvar + 1];
                                                            // isslp makes the line take two rows when difvar
                                                            // advances below.
                                                            isslp = true;
                                                        }
                                                        else
                                                        {
                                                            kx = difvar;
                                                            val = (string[])ary[difvar];
                                                        }
                                                    }
                                                    // Records the sub-entry code, so a failure while
                                                    // writing a line names the field involved.
                                                    lastdzkod = tr.Kod.ToString();
                                                    switch (tr.Kod)
                                                    {
                                                        case 601:
                                                            ary[kx] = Ekle_Str(val, lbls.StokKod, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 602:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.StokIsim, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 603:
                                                            // By default, line quantities show up to three
                                                            // decimals, prices and discount amounts four, and
                                                            // line totals up to two. The entry's Format
                                                            // overrides these for most codes, but not for 604,
                                                            // 631 or 634.
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Miktar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 604:
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:#,###0.###}", lbls.BazMiktar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 605:
                                                            ary[kx] = Ekle_Str(val, lbls.Birim, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 606:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Fiyat), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 607:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk1), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 608:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk2), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 609:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk3), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 610:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk4), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 611:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk5), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 612:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk6), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 613:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk7), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 614:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk8), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 615:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk9), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 616:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk10), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 617:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk11), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 618:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.Isk12), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 619:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk1Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 620:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk2Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 621:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk3Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 622:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk4Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 623:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk5Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 624:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk6Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 625:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk7Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 626:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk8Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 627:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk9Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 628:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk10Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 629:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk11Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 630:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.0000}"), lbls.Isk12Tutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 631:
                                                            ary[kx] = Ekle_Str(val, string.Format("{0}", lbls.VadeGun), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 632:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.000}"), lbls.Kdv), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 633:
                                                            // Code 633 prints the document's due date, BTarih
                                                            // plus the document's VadeGun, so it is the same on
                                                            // every line. The line's own VadeGun is code 631.
                                                            DateTime vad = fatura.BTarih.AddDays(fatura.VadeGun);
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:dd.MM.yyyy}", vad), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 634:
                                                            ary[kx] = Ekle_Str(val, lbls.Miktar2.ToString(), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 635:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.##}"), lbls.BrutTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 636:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.##}"), lbls.KalemIskTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 637:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.##}"), lbls.KdvTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 638:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.##}"), lbls.NetTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 639:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.##}"), lbls.GenelToplam), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 642:
                                                            string brmstr = "";
                                                            // Code 642 prints one of the stock's four unit
                                                            // names, chosen by the entry's Not (1 to 4). When
                                                            // Birim1 is empty, the stock record is first opened
                                                            // by StokKod. An empty chosen name leaves the field
                                                            // untouched.
                                                            if (lbls.Stok.Birim1 == "") lbls.Stok.Kayit_Ac(lbls.StokKod);
                                                            if (tr.Not == "1") brmstr = lbls.Stok.Birim1;
                                                            else if (tr.Not == "2") brmstr = lbls.Stok.Birim2;
                                                            else if (tr.Not == "3") brmstr = lbls.Stok.Birim3;
                                                            else if (tr.Not == "4") brmstr = lbls.Stok.Birim4;
                                                            if (brmstr != "") ary[kx] = Ekle_Str(val, brmstr, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 643:
                                                            // Code 643 converts the base quantity into the unit
                                                            // chosen by Not: BazMiktar times Pay over Payda. So
                                                            // 24 base units with Pay 1 and Payda 12 print 2. pay
                                                            // stays -1 when that unit has no name, and then
                                                            // nothing is written.
                                                            double pay = -1;
                                                            double payda = 1;
                                                            if (lbls.Stok.Birim1 == "") lbls.Stok.Kayit_Ac(lbls.StokKod);
                                                            if (tr.Not == "1")
                                                            {
                                                                if (lbls.Stok.Birim1 != "")
                                                                {
                                                                    pay = lbls.Stok.Pay1;
                                                                    payda = lbls.Stok.Payda1;
                                                                }
                                                            }
                                                            else if (tr.Not == "2")
                                                            {
                                                                if (lbls.Stok.Birim2 != "")
                                                                {
                                                                    pay = lbls.Stok.Pay2;
                                                                    payda = lbls.Stok.Payda2;
                                                                }
                                                            }
                                                            else if (tr.Not == "3")
                                                            {
                                                                if (lbls.Stok.Birim3 != "")
                                                                {
                                                                    pay = lbls.Stok.Pay3;
                                                                    payda = lbls.Stok.Payda3;
                                                                }
                                                            }
                                                            else if (tr.Not == "4")
                                                            {
                                                                if (lbls.Stok.Birim4 != "")
                                                                {
                                                                    pay = lbls.Stok.Pay4;
                                                                    payda = lbls.Stok.Payda4;
                                                                }
                                                            }
                                                            if (pay != -1)
                                                                ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.BazMiktar * pay / payda), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 644:
                                                            // Code 644 repeats the 642 logic.
                                                            if (lbls.Stok.Birim1 == "") lbls.Stok.Kayit_Ac(lbls.StokKod);
                                                            string brm2str = "";
                                                            if (tr.Not == "1") brm2str = lbls.Stok.Birim1;
                                                            else if (tr.Not == "2") brm2str = lbls.Stok.Birim2;
                                                            else if (tr.Not == "3") brm2str = lbls.Stok.Birim3;
                                                            else if (tr.Not == "4") brm2str = lbls.Stok.Birim4;
                                                            if (brm2str != "") ary[kx] = Ekle_Str(val, brm2str, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 645:
                                                            // Code 645 repeats the 643 conversion.
                                                            if (lbls.Stok.Birim1 == "") lbls.Stok.Kayit_Ac(lbls.StokKod);
                                                            double pay2 = -1;
                                                            double payda2 = 1;
                                                            if (tr.Not == "1")
                                                            {
                                                                if (lbls.Stok.Birim1 != "")
                                                                {
                                                                    pay2 = lbls.Stok.Pay1;
                                                                    payda2 = lbls.Stok.Payda1;
                                                                }
                                                            }
                                                            else if (tr.Not == "2")
                                                            {
                                                                if (lbls.Stok.Birim2 != "")
                                                                {
                                                                    pay2 = lbls.Stok.Pay2;
                                                                    payda2 = lbls.Stok.Payda2;
                                                                }
                                                            }
                                                            else if (tr.Not == "3")
                                                            {
                                                                if (lbls.Stok.Birim3 != "")
                                                                {
                                                                    pay2 = lbls.Stok.Pay3;
                                                                    payda2 = lbls.Stok.Payda3;
                                                                }
                                                            }
                                                            else if (tr.Not == "4")
                                                            {
                                                                if (lbls.Stok.Birim4 != "")
                                                                {
                                                                    pay2 = lbls.Stok.Pay4;
                                                                    payda2 = lbls.Stok.Payda4;
                                                                }
                                                            }
                                                            if (pay2 != -1)
                                                                ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.BazMiktar * pay2 / payda2), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 646:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,###0.###}"), lbls.BdlIsk), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 647:
                                                            ary[kx] = Ekle_Str(val, string.Format(IsFormatStr(tr.Formul, "{0:#,##0.00}"), lbls.BdlIskTutar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 648:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.OKod1S, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 649:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.OKod2S, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 650:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.OKod3S, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 651:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.OKod4S, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 652:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.OKod5S, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 653:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.OKod6S, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 654:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.OKod7S, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 655:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.OKod8S, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 656:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.OKod9S, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 657:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.OKod10S, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 658:
                                                            // Code 658 prints the barcode that belongs to the
                                                            // line's unit, comparing it with the stock's first
                                                            // three units in order. A unit that matches none of
                                                            // them writes nothing.
                                                            if (lbls.Birim == lbls.Stok.Birim1)
                                                            {
                                                                ary[kx] = Ekle_Str(val, lbls.Stok.Barkod1, tr.Sutun, tr.Gen, tr.Hizala);
                                                            }
                                                            else if (lbls.Birim == lbls.Stok.Birim2)
                                                            {
                                                                ary[kx] = Ekle_Str(val, lbls.Stok.Barkod2, tr.Sutun, tr.Gen, tr.Hizala);
                                                            }
                                                            else if (lbls.Birim == lbls.Stok.Birim3)
                                                            {
                                                                ary[kx] = Ekle_Str(val, lbls.Stok.Barkod3, tr.Sutun, tr.Gen, tr.Hizala);
                                                            }
                                                            break;
                                                    }
                                                }
                                                // Moves to the next free row; a line that used a
                                                // second row skips one more.
                                                difvar++;
                                                if (isslp) difvar++;
                                            }
                                        }
                                        break;
                                    case 400:
                                        //KDV Grupları
                                        int qqamo = 0;
                                        int qqcol = 0;
                                        int qqaco = 0;
                                        int qqahc = 0;
                                        int qqatc = 0;
                                        int qqact = 0;
                                        TFaturaDizayn trk;
                                        // Code 400 prints a tax summary. Entries 401, 402 and 404
                                        // give column offsets, relative to the 400 entry's Sutun,
                                        // and widths for the rate, base and tax columns. A missing
                                        // entry leaves a width of 0, so that column is not
                                        // written.
                                        for (x = 0; x < aryDz.Count; x++)
                                        {
                                            trk = (TFaturaDizayn)aryDz[x];
                                            if (trk.Kod == 401) {qqcol = trk.Sutun;qqamo = trk.Gen;}
                                            else if (trk.Kod == 402) { qqaco = trk.Sutun; qqahc = trk.Gen; }
                                            else if (trk.Kod == 404) { qqact = trk.Sutun; qqatc = trk.Gen; }
                                        }
                                        bool isKDVVar = false;
                                        ArrayList ksys = new ArrayList();

                                        // Item lines are grouped by Kdv rate, in the order each
                                        // rate first appears across the whole document.
                                        for (x = 0; x < fatura.BelgeKalem.Count; x++)
                                        {
                                            isKDVVar = false;
                                            lbls = (TBelgeDetay)fatura.BelgeKalem[x];

                                            for (int yy = 0; yy < ksys.Count; yy++)
                                            {
                                                TKdvGrup ksy = (TKdvGrup)ksys[yy];
                                                if (ksy.Kdv == lbls.Kdv)
                                                {
                                                    // The base adds each line's BrutTutar minus its line
                                                    // and footer discounts, rounded per line to
                                                    // Tutar_Ondalik decimals. The tax adds the unrounded
                                                    // base times the rate over 100. Two lines at rate 18
                                                    // with bases 100 and 50 give a base of 150 and a tax
                                                    // of 27.
                                                    ksy.Matrah = ksy.Matrah + TGenelFuncs.Yuvarla(lbls.BrutTutar - (lbls.KalemIskTutar + lbls.AltIskTutar), baglanti.Parametre.Tutar_Ondalik);
                                                    ksy.Tutar = ksy.Tutar + ((lbls.BrutTutar - (lbls.KalemIskTutar + lbls.AltIskTutar)) * lbls.Kdv / 100);
                                                    isKDVVar = true;
                                                    break;
                                                }
                                            }
                                            if (!isKDVVar)
                                            {
                                                // A new rate starts its own group with this line's
                                                // rounded base and tax.
                                                TKdvGrup ksy = new TKdvGrup();
                                                ksy.Kdv = lbls.Kdv;
                                                ksy.Matrah = TGenelFuncs.Yuvarla(lbls.BrutTutar - (lbls.KalemIskTutar + lbls.AltIskTutar), baglanti.Parametre.Tutar_Ondalik);
                                                ksy.Tutar = ((lbls.BrutTutar - (lbls.KalemIskTutar + lbls.AltIskTutar)) * lbls.Kdv / 100);
                                                ksys.Add(ksy);
                                            }
                                        }
                                        // One row per rate, going down from the 400 row. More
                                        // rates than rows left makes the index throw, and the pass
                                        // ends in the catch.
                                        for (x = 0; x < ksys.Count; x++)
                                        {
                                            TKdvGrup ksy = (TKdvGrup)ksys[x];
                                            val = (string[])ary[i + x];
                                            // The three calls share val and rely on Ekle_Str
                                            // changing it in place, so all three columns end up on
                                            // the same row. All three use the 400 entry's
                                            // alignment.
                                            ary[i + x] = Ekle_Str(val, string.Format("{0:#,###0.00}", ksy.Kdv), tr.Sutun + qqcol, qqamo, tr.Hizala);
                                            ary[i + x] = Ekle_Str(val, string.Format("{0:#,###0.00}", ksy.Matrah), tr.Sutun + qqaco, qqahc, tr.Hizala);
                                            ary[i + x] = Ekle_Str(val, string.Format("{0:#,###0.00}", ksy.Tutar), tr.Sutun + qqact, qqatc, tr.Hizala);
                                        }

                                        ksys.Clear();
                                        ksys = null;
                                        val = (string[])ary[i];
                                        break;
                                    case 750:
                                        //KAPAK KALEMLER
                                        if (isKapakFirst)
                                        {
                                            lastkaleminx = 0;
                                            isKapakFirst = false;
                                        }
                                        difvar = i;
                                        int k750 = 1;
                                        // The same page limit and row advance as the item block
                                        // apply, using its own counter k750.
                                        for (x = lastkaleminx; x < fatura.BelgeKapakKalem.Count; x++)
                                        {
                                            lastkaleminx = x;
                                            if (isNakYekun && k750 > KalemCount) break;
                                            k750++;

                                            isslp = false;
                                            lbls = (TBelgeDetay)fatura.BelgeKapakKalem[x];
                                            if (lbls != null)
                                            {
                                                dzi = 0;
                                                for (; dzi < aryDz.Count; dzi++)
                                                {
                                                    tr = (TFaturaDizayn)aryDz[dzi];
                                                    // Sub-entries 751 to 758 place the cover line's
                                                    // fields. Satir 1 or 2 picks the line's first or
                                                    // second row, as in the item block.
                                                    if (tr.Kod > 750 && tr.Kod < 759)
                                                    {
                                                        if (tr.Satir == 1)
                                                        {
                                                            kx = difvar;
                                                            val = (string[])ary[difvar];
                                                        }
                                                        else if (tr.Satir == 2)
                                                        {
                                                            kx = difvar + 1;
                                                            val = (string[])ary[difvar + 1];
                                                            isslp = true;
                                                        }
                                                        else
                                                        {
                                                            kx = difvar;
                                                            val = (string[])ary[difvar];
                                                        }
                                                    }
                                                    lastdzkod = tr.Kod.ToString();
                                                    switch (tr.Kod)
                                                    {
                                                        case 751:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.StokKod, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 752:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.StokIsim, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 753:
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:#,###0.###}", lbls.Miktar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 754:
                                                            ary[kx] = Ekle_Str(val, lbls.Birim, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 755:
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:#,###0.0000}", lbls.Fiyat), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 756:
                                                            // Code 756 is Miktar times Fiyat with two decimals.
                                                            // Cover fields use fixed formats and ignore the
                                                            // entry's Format.
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:#,###0.00}", lbls.Miktar * lbls.Fiyat), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                    }
                                                }
                                                difvar++;
                                                if (isslp) difvar++;
                                            }
                                        }
                                        break;
                                    case 760:
                                        //VERILEN DEPOZITLER
                                        if (isVerDepozitFirst)
                                        {
                                            lastkaleminx = 0;
                                            isVerDepozitFirst = false;
                                        }
                                        difvar = i;
                                        int k760 = 1;
                                        for (x = lastkaleminx; x < fatura.BelgeDepozitKalem.Count; x++)
                                        {
                                            lastkaleminx = x;
                                            // The count includes every entry in the list,
                                            // including those the Gc filter below skips. In paged
                                            // mode a page can therefore show fewer than KalemCount
                                            // deposit lines.
                                            if (isNakYekun && k760 > KalemCount) break;
                                            k760++;

                                            isslp = false;
                                            lbls = (TBelgeDetay)fatura.BelgeDepozitKalem[x];
                                            // Given deposits are the entries whose Gc is -1. The
                                            // 780 block takes the entries with Gc 1 from the same
                                            // list.
                                            if (lbls != null && lbls.Gc == -1)
                                            {
                                                dzi = 0;
                                                for (; dzi < aryDz.Count; dzi++)
                                                {
                                                    tr = (TFaturaDizayn)aryDz[dzi];
                                                    if (tr.Kod > 760 && tr.Kod < 779)
                                                    {
                                                        if (tr.Satir == 1)
                                                        {
                                                            kx = difvar;
                                                            val = (string[])ary[difvar];
                                                        }
                                                        else if (tr.Satir == 2)
                                                        {
                                                            kx = difvar + 1;
                                                            val = (string[])ary[difvar + 1];
                                                            isslp = true;
                                                        }
                                                        else
                                                        {
                                                            kx = difvar;
                                                            val = (string[])ary[difvar];
                                                        }
                                                    }
                                                    lastdzkod = tr.Kod.ToString();
                                                    switch (tr.Kod)
                                                    {
                                                        case 761:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.StokKod, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 762:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.StokIsim, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 763:
                                                            // The quantity is EmanetMiktar plus ParasalMiktar,
                                                            // while the amount in code 766 uses only
                                                            // ParasalMiktar times Fiyat.
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:#,###0.###}", lbls.EmanetMiktar + lbls.ParasalMiktar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 764:
                                                            ary[kx] = Ekle_Str(val, lbls.Birim, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 765:
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:#,###0.0000}", lbls.Fiyat), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 766:
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:#,###0.00}", lbls.ParasalMiktar * lbls.Fiyat), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                    }
                                                }
                                                difvar++;
                                                if (isslp) difvar++;
                                            }
                                        }
                                        break;
                                    case 780:
                                        //ALINAN DEPOZITLER
                                        if (isAlDepozitFirst)
                                        {
                                            lastkaleminx = 0;
                                            isAlDepozitFirst = false;
                                        }
                                        difvar = i;
                                        int k780 = 1;
                                        for (x = lastkaleminx; x < fatura.BelgeDepozitKalem.Count; x++)
                                        {
                                            lastkaleminx = x;
                                            if (isNakYekun && k780 > KalemCount) break;
                                            k780++;

                                            isslp = false;
                                            lbls = (TBelgeDetay)fatura.BelgeDepozitKalem[x];
                                            // Same walk as the 760 block over BelgeDepozitKalem,
                                            // keeping only entries with Gc 1 and using sub-entries
                                            // 781 to 789.
                                            if (lbls != null && lbls.Gc == 1)
                                            {
                                                dzi = 0;
                                                for (; dzi < aryDz.Count; dzi++)
                                                {
                                                    tr = (TFaturaDizayn)aryDz[dzi];
                                                    if (tr.Kod > 780 && tr.Kod < 790)
                                                    {
                                                        if (tr.Satir == 1)
                                                        {
                                                            kx = difvar;
                                                            val = (string[])ary[difvar];
                                                        }
                                                        else if (tr.Satir == 2)
                                                        {
                                                            kx = difvar + 1;
                                                            val = (string[])ary[difvar + 1];
                                                            isslp = true;
                                                        }
                                                        else
                                                        {
                                                            kx = difvar;
                                                            val = (string[])ary[difvar];
                                                        }
                                                    }
                                                    lastdzkod = tr.Kod.ToString();
                                                    switch (tr.Kod)
                                                    {
                                                        case 781:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.StokKod, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 782:
                                                            ary[kx] = Ekle_Str(val, lbls.Stok.StokIsim, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 783:
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:#,###0.###}", lbls.EmanetMiktar + lbls.ParasalMiktar), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 784:
                                                            ary[kx] = Ekle_Str(val, lbls.Birim, tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 785:
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:#,###0.0000}", lbls.Fiyat), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                        case 786:
                                                            ary[kx] = Ekle_Str(val, string.Format("{0:#,###0.00}", lbls.ParasalMiktar * lbls.Fiyat), tr.Sutun, tr.Gen, tr.Hizala);
                                                            break;
                                                    }
                                                }
                                                difvar++;
                                                if (isslp) difvar++;
                                            }
                                        }
                                        break;
                                    // Codes 700 to 719 print their NoteX text and, like any header
                                    // field, are subject to the YazDur page rule.
                                    case 700: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 701: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 702: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 703: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 704: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 705: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 706: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 707: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 708: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 709: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 710: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 711: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 712: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 713: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 714: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 715: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 716: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 717: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 718: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;
                                    case 719: ary[i] = Ekle_Str(val, tr.Not, tr.Sutun, tr.Gen, tr.Hizala); break;

                                }
                            }
                        }
                    }
                }
                lStat = "16";
                // Without pYazdir the page is only built; the cursor and totals still advance, so
                // later passes stay consistent.
                if (pYazdir)
                {
                    lStat = "17";
                    // In paged mode this page is added to the shared SDPE2 page, which
                    // Yazdir_Fatura prints later; otherwise the page is printed at once.
                    if (isNakYekun)
                        Yazdir_NakYekunPrinter(SDPE2, ary, PageWidth, PageHeight);
                    else
                        Yazdir_Printer(ary, PageWidth, PageHeight);
                    lStat = "18";
                }

                lStat = "19";
                ary.Clear();
                ary = null;
                GC.Collect();
            }
            catch (Exception f)
            {
                // On failure, the title carries lStat and the last layout code, and this page is
                // not printed. Yazdir_Fatura then carries on with its next page.
                TGenelFuncs.Goster_HataMsg(f.Message, lStat + ":Fatura Dizayn Hazırla(" + lastdzkod + ")", baglanti);
            }
        }
        /// <summary>
        /// Entry point for documents. It picks the layout code from the document's type and
        /// direction, loads the layout and page settings, then prepares one page or, in paged mode,
        /// every page. With pIsYazdir false the grids are built but nothing is printed.
        /// </summary>
        public bool Yazdir_Fatura(bool pIsYazdir)
        {
            bool retbool = true;
            TSorgu tbl = new TSorgu(baglanti);
            TFaturaDizayn tr;
            string dzkod = "";
            // btSayim and btAracYuk each have a single layout parameter. btSiparis, btIrsaliye and
            // btFatura choose between two parameters depending on whether FisBelgeTur is btAlis.
            // Any other type leaves the code empty.
            if (fatura.FisBelgeTip == TFisBelgeTip.btSayim)
            {
                dzkod = baglanti.Parametre.ASipDz;
            }
            else if (fatura.FisBelgeTip == TFisBelgeTip.btSiparis)
            {
                if (fatura.FisBelgeTur == TFisBelgeTur.btAlis)
                    dzkod = baglanti.Parametre.SSipDz;
                else
                    dzkod = baglanti.Parametre.ASipDz;
            }
            else if (fatura.FisBelgeTip == TFisBelgeTip.btIrsaliye)
            {
                if (fatura.FisBelgeTur == TFisBelgeTur.btAlis)
                    dzkod = baglanti.Parametre.AIrsDz;
                else
                    dzkod = baglanti.Parametre.SIrsDz;
            }
            else if (fatura.FisBelgeTip == TFisBelgeTip.btFatura)
            {
                if (fatura.FisBelgeTur == TFisBelgeTur.btAlis)
                    dzkod = baglanti.Parametre.AFatDz;
                else
                    dzkod = baglanti.Parametre.SFatDz;
            }
            else if (fatura.FisBelgeTip == TFisBelgeTip.btAracYuk)
            {
                dzkod = baglanti.Parametre.SvIrsDz;
            }

            // Unlike the receipt loaders, this query's rows are kept in aryDz for Hazirla_Fatura
            // to reuse on every page.
            tbl.Sorgu_Ac("SELECT * FROM TblPdaDizayn " +
                           " WHERE SirketKod = '" + Sql_Str(baglanti.SirketKod) + "' " +
                           "   AND DzKod = '" + Sql_Str(dzkod) + "' " +
                           " ORDER BY Satir"); while (tbl.Kayit_Sonraki())
            {
                tr = new TFaturaDizayn();
                tr.Kod = Convert.ToInt32(tbl.Kayit_Deger("Kod"));
                tr.Satir = Convert.ToInt32(tbl.Kayit_Deger("Satir"));
                tr.Sutun = Convert.ToInt32(tbl.Kayit_Deger("Sutun"));
                tr.Gen = Convert.ToInt32(tbl.Kayit_Deger("Genislik"));
                tr.Not = tbl.Kayit_Deger("NoteX").ToString();
                // This loader also reads alignment, format and the YazDur page rule, which the
                // receipt loaders skip.
                tr.Hizala = Convert.ToInt32(tbl.Kayit_Deger("Hiza"));
                tr.Formul = tbl.Kayit_Deger("Format").ToString();
                // YazDur values 0 to 4 map to the five page rules; any other value keeps the
                // TFaturaDizayn default.
                if (Convert.ToInt32(tbl.Kayit_Deger("YazDur")) == 0) tr.YazDur = TYazDur.ydHerSayfa;
                else if (Convert.ToInt32(tbl.Kayit_Deger("YazDur")) == 1) tr.YazDur = TYazDur.ydIlkHaric;
                else if (Convert.ToInt32(tbl.Kayit_Deger("YazDur")) == 2) tr.YazDur = TYazDur.ydIlkSayfa;
                else if (Convert.ToInt32(tbl.Kayit_Deger("YazDur")) == 3) tr.YazDur = TYazDur.ydSonHaric;
                else if (Convert.ToInt32(tbl.Kayit_Deger("YazDur")) == 4) tr.YazDur = TYazDur.ydSonSayfa;
                if (tr.Kod == 1)
                {
                    PageHeight = tr.Satir;
                    PageWidth = tr.Sutun;
                }
                else if (tr.Kod == 801)
                {
                    KalemCount = tr.Satir;
                }
                else if (tr.Kod == 802)
                {
                    // An 802 entry turns on paged mode, and a Not of BRUT switches the page totals
                    // to Miktar times Fiyat.
                    if (tr.Not == "BRUT") isSayfaToplamBrut = true;
                    else isSayfaToplamBrut = false;
                    isNakYekun = true;
                }
                aryDz.Add(tr);
            }
            tbl.Kapat();
            tbl = null;

            // For a count document, the page height becomes the line count plus 6, replacing the
            // layout height so that every line fits on one page.
            if (fatura.FisBelgeTip == TFisBelgeTip.btSayim)
            {
                PageHeight = fatura.BelgeKalem.Count + 6;
            }
            //Nakliye Yekun
            totalpage = 0;
            // Pages needed = line count divided by KalemCount, rounded up: seven lines with
            // KalemCount 3 give three pages. KalemCount must be above zero when there are lines,
            // since i grows only by that amount.
            if (isNakYekun)
            {
                int i = 0;
                while (i < fatura.BelgeKalem.Count)
                {
                    totalpage++;
                    i += KalemCount;
                }
                // A document with no item lines still gets one page.
                if (totalpage == 0) totalpage = 1;
                if (pIsYazdir)
                {
                    // The shared engine is given the configured port directly; its page is created
                    // by the first page write.
                    SDPE2 = new SmartDevicePrintEngine();
                    SDPE2.Port = baglanti.Parametre.YazPort;
                }
                for (int k = 0; k < totalpage; k++)
                {
                    // Before each page, the counter is raised and the carried total is taken from
                    // the running total, so page 2's code 802 shows page 1's sum.
                    sayfano++;
                    nakliyeyekun = sayfatoplam;
                    // pIsLast is true only on the final pass.
                    Hazirla_Fatura(1, pIsYazdir, (k + 1)==totalpage);
                    // From the second pass on, after that page has been built, a sales dispatch
                    // note or sales invoice takes a new BelgeNo from the serial methods. The
                    // following pages and the document keep the new number.
                    if (k != 0)
                    {
                        if (fatura.FisBelgeTip == TFisBelgeTip.btIrsaliye)
                        {
                            if (fatura.FisBelgeTur == TFisBelgeTur.btSatis)
                            {
                                fatura.BelgeNo = fatura.Al_IrsSeriSira();
                            }
                        }
                        else if (fatura.FisBelgeTip == TFisBelgeTip.btFatura)
                        {
                            if (fatura.FisBelgeTur == TFisBelgeTur.btSatis)
                            {
                                fatura.BelgeNo = fatura.Al_FaturaSeriSira();
                            }
                        }
                    }
                }
                if(pIsYazdir)
                {
                    // All pages are printed together as one job on the shared engine.
                    SDPE2.Print(isSlip);
                    SDPE2.Dispose();
                    SDPE2 = null;
                }
                GC.Collect();
            }
            else
            {
                // Without an 802 entry, the whole document goes through one pass marked as the
                // last page.
                Hazirla_Fatura(1, pIsYazdir, true);
            }

            // Clearing aryDz and setting it to null makes the instance single-use.
            aryDz.Clear();
            aryDz = null;
            GC.Collect();
            // The result is always true. Failures inside Hazirla_Fatura are reported by its own
            // catch, and this method catches nothing itself.
            return retbool;
        }
    }

}
