/*
 * Lays out a TBelge document or a TTahsilat collection as a grid of single-character cells and
 * sends the rows to a SmartDevicePrintEngine. The layout comes from TblPdaDizayn rows, and each
 * row gives a field code, a row, a column, a width and, for documents, an alignment, a format and
 * a page rule. Every Hazirla_ method builds rows of spaces and drops each field's text into place
 * through Ekle_Str. For documents, Yazdir_Fatura must run first: it loads the design into aryDz,
 * sets the page size and item limits, and then calls Hazirla_Fatura once per page, while fields
 * carry the item position and running totals from page to page. The collection methods load their
 * own design and print a single page.
 */
using System;
using System.Collections;
using Mono.Data.Sqlite;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Media;
using Android.Util;
using Android.App;
using Android.Graphics;
using ZXing;
using ZXing.Mobile;
using ZXing.Common;

namespace MelmeFen
{
	/// <summary>
	/// One instance serves one document or one collection. The constructor used decides whether
	/// fatura or tahsilat is set, and the design list aryDz is set to null at the end of each run,
	/// so each layout needs a new instance.
	/// </summary>
	public class TFaturaDizaynTool
	{
		/// <summary>
		/// Connection object that supplies the company code, the parameters (design codes, printer
		/// port, extra flags in EkParam), the currency names and the activity used for error
		/// toasts.
		/// </summary>
		private TBaglanti baglanti;
		/// <summary>
		/// Document being laid out. Only the TBelge constructor sets it, and Hazirla_Fatura and
		/// Yazdir_Fatura read it.
		/// </summary>
		private TBelge fatura;
		/// <summary>
		/// Collection for the receipt methods, set by the TTahsilat constructor.
		/// Hazirla_TahsilatCoklu also reads it for the customer and the design choice, while the
		/// per-entry values come from aryTahs.
		/// </summary>
		public TTahsilat tahsilat;
		/// <summary>
		/// Index into fatura.BelgeKalem where the next page's item block resumes. Hazirla_Fatura
		/// stores the index of the item it stops at, so that item becomes the first one on the
		/// following page.
		/// </summary>
		private int lastkaleminx = 0;
		/// <summary>
		/// Resume indexes for the cover item list and for the given and received deposit lists.
		/// Each is reset to 0 on its first use, guarded by the matching isKapakFirst,
		/// isVerDepozitFirst or isAlDepozitFirst flag.
		/// </summary>
		private int lastkapakinx = 0, lastverdepozitinx = 0, lastaldepozitinx = 0;
		/// <summary>
		/// Running item total that is never reset between pages, so after page n it holds the sum
		/// for pages 1 to n. Each item adds Miktar times Fiyat when isSayfaToplamBrut is set, and
		/// BrutTutar minus KalemIskTutar otherwise.
		/// </summary>
		private double sayfatoplam = 0;
		/// <summary>
		/// Current page number. Yazdir_Fatura advances it before each Hazirla_Fatura call in
		/// carried-total mode, and the page rules, the page number field and the row offset in
		/// Yazdir_NakYekunPrinter all read it.
		/// </summary>
		private int sayfano = 0;
		/// <summary>
		/// Copy of sayfatoplam taken before each page is laid out, so it holds the total of all
		/// earlier pages. The 802 field prints it from page 2 on.
		/// </summary>
		private double nakliyeyekun = 0;
		/// <summary>
		/// True when EkParam contains the _PRM_SLIP marker; it is passed to every Print call.
		/// </summary>
		private Boolean isSlip = false;
		/// <summary>
		/// Engine shared by all pages in carried-total mode. Yazdir_Fatura creates it only when
		/// printing is requested, and prints and disposes it once after the last page.
		/// </summary>
		private SmartDevicePrintEngine SDPE2;
		/// <summary>
		/// Page size in cells, taken from the design entry with Kod 1: its Sutun gives the width
		/// and its Satir the height.
		/// </summary>
		private int PageWidth = 0;
		private int PageHeight = 0;
		/// <summary>
		/// Item lines allowed per page, taken from the Satir of the design entry with Kod 801. It
		/// limits each item block only in carried-total mode, and it sets the page count in
		/// Yazdir_Fatura.
		/// </summary>
		private int KalemCount = 0;
		/// <summary>
		/// Carried-total mode. It is switched on when the design holds an entry with Kod 802, and
		/// it makes Yazdir_Fatura split the items over several pages that share SDPE2.
		/// </summary>
		private Boolean isNakYekun = false;
		/// <summary>
		/// Set only when the 802 entry's note is exactly "BRUT"; it chooses the gross formula for
		/// sayfatoplam.
		/// </summary>
		private bool isSayfaToplamBrut = false;
		/// <summary>
		/// List of TTahsilat entries that Hazirla_TahsilatCoklu prints together. The caller must
		/// fill it before that call, because the method reads its Count without a null check.
		/// </summary>
		public ArrayList aryTahs;
		/// <summary>
		/// Returns a copy of val in which twelve specific character codes are each replaced by a
		/// plain ASCII letter, with every other character copied unchanged. All printed text passes
		/// through it just before it reaches the engine. A null val throws at val.Length.
		/// </summary>
		public String Al_ConverTC(String val)
		{
			// The result grows by appending one character at a time, so the number of characters
			// copied grows with the square of the row length.
			String newval = "";
			for (var i = 0; i < (val.Length);i++)
			{
				if(val[i] == 304)
				{
					newval += "I";
				}
				else if (val[i] == 305)
				{
					newval += "i";
				}
				else if (val[i] == 220)
				{
					newval += "U";
				}
				else if (val[i] == 252)
				{
					newval += "u";		
				}
				else if (val[i] == 350)
				{
					newval += "S";
				}
				else if (val[i] == 351)
				{
					newval += "s";
				}
				else if (val[i] == 286)
				{
					newval += "G";
				}
				else if (val[i] == 287)
				{
					newval += "g";
				}
				else if (val[i] == 214)
				{
					newval += "O";
				}
				else if (val[i] == 246)
				{
					newval += "o";
				}
				else if (val[i] == 199)
				{
					newval += "C";
				}
				else if (val[i] == 231)
				{
					newval += "c";	
				}
				else
				{
					// Any character outside the twelve codes passes through as it is, including
					// other non-ASCII characters, which then reach the printer unchanged.
					newval += val[i];	
				}		
			}
			return newval;	
		}

		/// <summary>
		/// Number of pages of the current document. Yazdir_Fatura computes it in carried-total
		/// mode, and Yazdir_NakYekunPrinter multiplies the page height by it to size the shared
		/// logical page.
		/// </summary>
		private int totalpage = 1;
		/// <summary>
		/// Stays true until the first Yazdir_NakYekunPrinter call creates the shared page, so
		/// CreatePage runs only once per document.
		/// </summary>
		private bool isFirst = true;
		/// <summary>
		/// Design entries (TFaturaDizayn) in the order the query returns them, sorted by Satir.
		/// Yazdir_Fatura or a receipt method fills the list, and every field loop reads it.
		/// </summary>
		private ArrayList aryDz = new ArrayList();
		/// <summary>
		/// Kod of the design entry being handled. It is kept so that the error message in
		/// Hazirla_Fatura can name the field code that was in hand when a step failed.
		/// </summary>
		private String lastdzkod = "";
		private bool isKapakFirst = true;
		private bool isVerDepozitFirst = true;
		private bool isAlDepozitFirst = true;

		/// <summary>
		/// Builds a tool for a document. tahsilat stays null, so only Yazdir_Fatura and
		/// Hazirla_Fatura apply to this instance.
		/// </summary>
		public TFaturaDizaynTool (TBaglanti pBaglanti, TBelge pFatura)
		{
			baglanti = pBaglanti;
			fatura = pFatura;
			// IndexOf finds the marker anywhere in EkParam, so it also matches when the marker
			// text sits inside a longer token.
			isSlip = (!(baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_SLIP) == -1));

		}

		/// <summary>
		/// Builds a tool for a collection. fatura stays null, so only the receipt methods apply to
		/// this instance.
		/// </summary>
		public TFaturaDizaynTool (TBaglanti pBaglanti, TTahsilat pTahsilat)
		{
			baglanti = pBaglanti;
			tahsilat = pTahsilat;
			isSlip = (!(baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_SLIP) == -1));
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Escapes text for a single-quoted SQL literal by doubling each quote, so a'b becomes
		/// a''b. A null value becomes an empty literal instead of throwing.
		/// </summary>
		private String Sql_Str(String pVal)
		{
			if (pVal == null)
			{
				return "";
			}
			return pVal.Replace("'", "''");
		}

		/// <summary>
		/// Returns a row of pCount cells, each holding a single space, and rowLines is built from
		/// these so every cell can be overwritten by index. A pCount of 0 gives an empty array, and
		/// a negative count throws when the array is created.
		/// </summary>
		private String[] Doldur_Str(int pCount)
		{
			String[] ret = new String[pCount];
			
			for (var i = 0; i < pCount; i++)
			{
				if(i == 0)
				{
					ret[i] = " ";
				}
				else
				{
					ret[i] = " ";
				}
			}

			return ret;
		}

		/// <summary>
		/// Repeats pVal pCount times, so ("-", 3) gives "---". A count of 0 or less gives an empty
		/// string.
		/// </summary>
		private String Doldur_Str(String pVal, int pCount)
		{
			String ret = "";
			
			for (var i = 0; i < pCount; i++)
			{
				ret += pVal;
			}
			return ret;
		}

		/// <summary>
		/// Lets a design entry's own format string override the default; an empty Format column
		/// falls back to pDefaultStr. The chosen string goes straight to string.Format, so it must
		/// hold a {0} placeholder.
		/// </summary>
		private String IsFormatStr(String pFormatStr, String pDefaultStr)
		{
			if (pFormatStr != "")
			{
				return pFormatStr;
			}
			return pDefaultStr;
		}

		/// <summary>
		/// Writes pStr into the cells from pSutun to pSutun + pGenislik - 1 of a row and pads the
		/// unused cells of the field with spaces. Alignment 1 is right, 2 is centre, and any other
		/// value is left. The row must be long enough for the whole field, or the final copy throws
		/// IndexOutOfRangeException. pStr must not be null, because every branch reads its Length.
		/// </summary>
		private String[] Ekle_Str(String[] pKaynak, String pStr, int pSutun, int pGenislik, int pHiza)
		{
			int ii = 0;
			int jj = 0;
			// tmp is the same array as pKaynak, not a copy. The row is therefore changed in place,
			// and the return value is that same array, so callers that assign it back to rowLines
			// store the same reference.
			String[] tmp = pKaynak;

			// The field is built first in a separate buffer of its own width, so the whole field
			// is blanked even when the text is shorter than the field.
			String[] tmp2 = Doldur_Str(pGenislik);

			// Right alignment copies from the end of the text backwards. So at most pGenislik
			// characters show, and the first characters are the ones dropped. For width 5 and
			// "123456", the field shows "23456".
			if (pHiza == 1)
			{
				// When the text is shorter than the field, the leading cells keep their spaces.
				// For example, "42" in width 5 gives three spaces followed by 42.
				jj = pStr.Length - 1;
				ii = pGenislik - 1;
				for (; ii >= 0;)
				{
					if (jj < 0)
					{
						break;
					}
					tmp2[ii] = pStr[jj] + "";
					jj--;
					ii--;
				}
			}
			else if (pHiza == 2)
			{
				// Centre start uses integer division. For width 10 and "ABCD", bas is 3, and the
				// text fills cells 3 to 6. A text wider than the field keeps its middle part.
				int bas = Convert.ToInt32((pGenislik - pStr.Length) / 2);
				// Math.Max keeps the start inside the field when bas is negative. The text index
				// ii - bas then begins past the text's first characters.
				ii = Math.Max(bas, 0);
				for (; ii < pGenislik; ii++)
				{
					if (ii - bas > pStr.Length - 1)
					{
						break;
					}
					tmp2[ii] = pStr[ii - bas] + "";
				}
			}
			else
			{
				// With left alignment, text longer than the field loses its tail, so "ABCDEFG" in
				// width 4 shows "ABCD".
				ii = 0;
				for (; ii < pGenislik; ii++)
				{
					if (ii > pStr.Length - 1)
					{
						break;
					}
					tmp2[ii] = pStr[ii] + "";
				}
			}

			// Copies the finished buffer into the row and overwrites whatever the target cells
			// held. A field placed later over an earlier one therefore wins, and its spaces blank
			// the earlier text.
			jj = 0;
			ii = pSutun;
			for (; ii < pSutun + pGenislik; ii++)
			{
				tmp[ii] = tmp2[jj];
				jj++;
			}

			return tmp;
		}

		/// <summary>
		/// Writes one laid-out page into the shared engine at a row offset given by sayfano. All
		/// pages land one below another on a single logical page, which Yazdir_Fatura prints once.
		/// Hazirla_Fatura passes PageWidth as pSatir and PageHeight as pSutun.
		/// </summary>
		private void Yazdir_NakYekunPrinter(SmartDevicePrintEngine pSDPE, ArrayList ary, int pSatir, int pSutun)
		{
			if (isFirst) {
				// The page is created once per document, with the page height times totalpage as
				// its second argument. With PageHeight 60 and 3 pages, that argument is 180.
				pSDPE.CreatePage(pSatir, pSutun * totalpage);
				isFirst = false;
			}

			String[] line;
			String text = "";
			int ii = 0;
			int jj = 1;


			if (sayfano == 1)
			{
				jj = 1;
			}
			else
			{
				// Start row for this page is PageHeight times the number of earlier pages, plus
				// one. For example, pSutun 60 and sayfano 3 give 121, right after the 120 rows of
				// pages 1 and 2. For sayfano 1 the formula gives the same 1 as the branch above.
				jj = ((pSutun * (sayfano - 1)) + 1);
			}

			for (int i = 0; i < ary.Count;i++)
			{
				text = "";
				// Each entry is a row array of one-character cells, and joining them gives the
				// printable text line.
				line = (String[])ary[i];
				ii = 0;
				for (; ii < line.Length;ii++)
				{
					text += line[ii];	
				}
				
				try
				{
					pSDPE.WriteToLogicalPage (1, jj, Al_ConverTC(text));
				}
				catch (Exception)
				{
					// A failed write is reported with the row number it was meant for, and the
					// loop carries on with the next row.
					TGenelFuncs.Goster_HataMsg("hata:" + jj , "", baglanti);
				}
				jj += 1;
			}
			System.GC.Collect();
		}

		/// <summary>
		/// Prints one page through its own engine: it creates the engine, writes each row, prints
		/// and disposes of it. Receipts use it, and so do documents outside carried-total mode.
		/// </summary>
		private void Yazdir_Printer(ArrayList ary, int pSatir, int pSutun)
		{
			SmartDevicePrintEngine pSDPE;

			pSDPE = new SmartDevicePrintEngine ();
			pSDPE.baglanti = baglanti;

			// When the port is "TEST", no port is assigned and Print is skipped below, so the
			// layout runs without any output.
			if (baglanti.Parametre.YazPort != "TEST") {
				pSDPE.Port = baglanti.Parametre.YazPort;
			}

			pSDPE.CreatePage (pSatir, pSutun);

			String[] line;
			String text = "";
			int ii = 0;
			int jj = 1;


			for (int i = 0; i < ary.Count;i++)
			{
				text = "";
				line = (String[])ary[i];
				ii = 0;
				for (; ii < line.Length;ii++)
				{
					text += line[ii];	
				}

				// Write errors are dropped here without a message, unlike in
				// Yazdir_NakYekunPrinter.
				try
				{
					// Rows are written in rowLines order with the second argument counting up from
					// 1, and each text passes through Al_ConverTC first.
					pSDPE.WriteToLogicalPage (1, jj, Al_ConverTC(text));
				}
				catch (Exception)
				{
				}
				jj += 1;
			}

			if (baglanti.Parametre.YazPort != "TEST") {
				pSDPE.Print (isSlip);
			}
			// NewPage and Dispose run whether or not Print ran.
			pSDPE.NewPage ();
			pSDPE.Dispose ();
			pSDPE = null;
			System.GC.Collect();
		}

		/// <summary>
		/// Spells a whole number using the words in the three arrays below, joined without spaces,
		/// and puts "Eksi " in front of negatives. Digits are taken in groups of three from the
		/// right. Each nonzero digit picks a word by its place in the group, and the group label
		/// comes from BirlerDizisi by group index. For example, 2500 gives "BeşYüz" for the 500
		/// group and "İkiBin" for the 2 group, joined as "İkiBinBeşYüz".
		/// </summary>
		public static String NumberToText(long nTextOlarakCevirilecekSayi)
		{
			String cr = "";
			String[] BirlerDizisi = {"", "Bin", "Milyon", "Milyar", "Trilyon", "Katrilyon", "Kenttrilyon"};
			String[] OnlarDizisi = {"Bir", "İki", "Üç", "Dört", "Beş", "Altı", "Yedi", "Sekiz", "Dokuz"};
			String[] YirmilerDizisi = {"On", "Yirmi", "Otuz", "Kırk", "Elli", "Altmış", "Yetmiş", "Seksen", "Doksan"};
			long PSayi = 0;
			int YuzdeBir = 0;
			int GrupSayisi = 0;
			int eb = 0;
			int b = 0;
			int UcBasamakGrubu = 0;
			int UcBasamakSayisi = 0;
			String AlinanSayi = "";
			String HamSayi = "";
			String Yazi = "";
			String BirlerDerecesi = "";
			String BasamakAdi = "";
			String Sonuc = "";

			// The sign is kept apart from the digits. Math.Abs throws OverflowException for
			// long.MinValue, the one long that has no positive counterpart.
			if(nTextOlarakCevirilecekSayi < 0)
				cr = "Eksi ";
			else
				cr = "";
			// PSayi stays 0 when the input is 0, and the switch below turns that into "Sıfır".
			if(nTextOlarakCevirilecekSayi != 0)
			{
				PSayi = Math.Abs(nTextOlarakCevirilecekSayi);
			}
			
			// noktalı sayıyı AlinanSayi'ya aktar
			AlinanSayi = PSayi.ToString();

			// AlinanSayi uzunlugu bulunur
			YuzdeBir = AlinanSayi.Length;

			// eger 0 olursa Sıfır'ı ver çık
			switch(PSayi)
			{
				// Zero has no nonzero digit, so the group loop would leave the result empty; it
				// gets its own word instead.
				case 0:
					Sonuc = "Sıfır";
					break;
				// 1000 is written as the label alone. The group loop would give "BirBin", which
				// the check after the loop would also trim to "Bin".
				case 1000:
					Sonuc = "Bin";
					break;

				default:
					// Each pass takes up to three digits off the right end of AlinanSayi, and
					// YuzdeBir is the number of digits still to the left. For "12345", the first
					// pass takes "345" and leaves 2, and the second takes "12" and leaves 0.
					do
					{
						// Son Kontrol : Sayının kalanı 3 den büyük mü
						if(YuzdeBir >= 3)
							eb = 3;
						else
							eb = YuzdeBir;

						// AlinanSayi küçülüp uzunluğu kadar küçülsün
						YuzdeBir = YuzdeBir - eb;

						// sayının rakkamları bi bi oku
						HamSayi = AlinanSayi.Substring(YuzdeBir);
						if((HamSayi != "000") || (HamSayi != "00") || (HamSayi != "0"))
						{
							// 3 haneli ilk 1-3 arası rakkamı al grup oluştur
							for (b = 0; b <= HamSayi.Length - 1; b++)
							{
								// 3 basamağı ayrı ayrı oku üç ise yüz iki ise on
								UcBasamakSayisi = Int32.Parse(HamSayi.Substring(b, 1));

								// üç basamağın derecesi
								UcBasamakGrubu = HamSayi.Length - b - 1;

								// Zero digits add nothing, so 105 gives "Yüz" plus "Beş", with no
								// word for the tens place.
								if(UcBasamakSayisi != 0)
								{
									switch(UcBasamakGrubu)
									{
										// Within a group, place 0 is units, 1 is tens and 2 is
										// hundreds, and the digit value minus one indexes the
										// array.
										case 0:
											Yazi += OnlarDizisi[UcBasamakSayisi - 1];
											break;
										case 1:
											Yazi += YirmilerDizisi[UcBasamakSayisi - 1];
											break;
										case 2:
											// A hundreds digit of 1 is written as "Yüz" alone, and
											// any other as the digit word plus "Yüz", so 300 gives
											// "ÜçYüz".
											BasamakAdi = (UcBasamakSayisi == 1 ? "Yüz" : OnlarDizisi[UcBasamakSayisi - 1] + "Yüz");
											Yazi += BasamakAdi;
											break;
									}
									// The label is set only when a group has a nonzero digit.
									// GrupSayisi 0 gives "", 1 gives "Bin" and 2 gives "Milyon".
									BirlerDerecesi = BirlerDizisi[GrupSayisi];
								}
							}
						}
						// Groups are handled from low to high, so each group's words go in front
						// of what Sonuc already holds.
						Sonuc = Yazi + BirlerDerecesi + Sonuc;
						Yazi = "";
						// virgules satırı uzunluğu kadar küçült
						AlinanSayi = AlinanSayi.Substring(0, YuzdeBir);
						// Counts groups so that the next one takes the next label in BirlerDizisi.
						GrupSayisi++;
					}while(YuzdeBir > 0);
				
					// Numbers from 1000 to 1999 start with "BirBin" after the loop, and dropping
					// the first three characters leaves "Bin...". For example, 1500 becomes
					// "BirBinBeşYüz" and then "BinBeşYüz".
					if(Sonuc.Length >= 6 && Sonuc.Substring(0, 6) == "BirBin")
						Sonuc = Sonuc.Substring(3);

					break;
			}
			
			// cr is "Eksi " for negatives and empty otherwise.
			Sonuc = cr + Sonuc;
			return Sonuc;
		}

		/// <summary>
		/// Lays out a single collection receipt. It picks the design by tahsilat.Tip, loads its
		/// entries into aryDz and fills a grid of PageHeight rows of PageWidth spaces. It then
		/// opens the customer record, writes every field whose Satir matches the row, and prints
		/// when pYazdir is set. Any exception is shown as a message instead of being thrown.
		/// </summary>
		public void Hazirla_Tahsilat(int pTahId, bool pYazdir)
		{
			int ii = 0;
			int jj = 0;
			String[] tmp;

			ArrayList rowLines = new ArrayList();
			try
			{
				TSorgu sr = new TSorgu(baglanti);
				TFaturaDizayn dz;
				String dzKod = "";

				// Tip "N", "K", "C" and "S" each map to a design code parameter, and any other Tip
				// leaves dzKod empty.
				if (tahsilat.Tip == "N")
				{
					dzKod = baglanti.Parametre.NakitTahDz;
				}
				else if (tahsilat.Tip == "K")
				{
					dzKod = baglanti.Parametre.KrediTahDz;
				}
				else if (tahsilat.Tip == "C")
				{
					dzKod = baglanti.Parametre.CekTahDz;
				}
				else if (tahsilat.Tip == "S")
				{
					dzKod = baglanti.Parametre.SenetTahDz;
				}
				
				// Both values pass through Sql_Str, so a quote inside them stays within the
				// literal.
				sr.Sorgu_Ac("SELECT * FROM TblPdaDizayn " + 
				            " WHERE SirketKod = '" + Sql_Str(baglanti.SirketKod) + "' " + 
				            "   AND DzKod = '" + Sql_Str(dzKod) + "' ORDER BY Satir");
				// Only Kod, Satir, Sutun, Genislik and NoteX are read here. Hiza and Format are
				// not, so dz.Hizala keeps whatever value a new TFaturaDizayn has.
				while (sr.Kayit_Sonraki())
				{
					dz = new TFaturaDizayn();
					dz.Kod = Convert.ToInt32(sr.Kayit_Deger("Kod"));
					dz.Satir = Convert.ToInt32(sr.Kayit_Deger("Satir"));
					dz.Sutun = Convert.ToInt32(sr.Kayit_Deger("Sutun"));
					dz.Gen = Convert.ToInt32(sr.Kayit_Deger("Genislik"));
					dz.Not = sr.Kayit_Deger("NoteX").ToString();
					// The Kod 1 entry carries the page size rather than a field. It still goes
					// into aryDz, but the switch below has no case for it.
					if (dz.Kod == 1)
					{
						PageHeight = dz.Satir;
						PageWidth = dz.Sutun;
					}
					else if (dz.Kod == 801)
					{
						KalemCount = dz.Satir;
					}
					aryDz.Add(dz);
				}
				sr.Kapat();
				sr.Dispose();
				sr = null;

				ii = 0;
				// With no Kod 1 entry, PageHeight stays 0, the grid has no rows and no field is
				// placed.
				for (; ii < PageHeight;ii++)
				{
					rowLines.Add(Doldur_Str(PageWidth));
				}

				// The customer record is opened by tahsilat.CariKod, and the customer fields below
				// read it rather than tahsilat.
				TCari cr = new TCari(baglanti);
				cr.Kayit_Ac(tahsilat.CariKod);

				// For each grid row, every design entry is checked, and entries whose Satir equals
				// that row counting from 1 are written into it. Rows beyond PageHeight are never
				// visited, so an entry with a larger Satir is ignored.
				ii = 0;
				for (; ii < rowLines.Count;ii ++)
				{
					jj = 0;
					for (; jj < aryDz.Count;jj++)
					{
						dz = (TFaturaDizayn)aryDz[jj];
						
						if (dz.Satir == (ii + 1))
						{
							tmp = (String[])rowLines[ii];
							switch (dz.Kod)
							{
								case 100: //Cari Kod
									rowLines[ii] = Ekle_Str(tmp, cr.CariKod, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 101: //Cari Ünvan
									rowLines[ii] = Ekle_Str(tmp, cr.Unvan, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 102: //Cari Adres 1
									rowLines[ii] = Ekle_Str(tmp, cr.Adres1, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 103: //Cari Adres 2
									rowLines[ii] = Ekle_Str(tmp, cr.Adres2, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 104: //VN
									rowLines[ii] = Ekle_Str(tmp, cr.Vn, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 105: //VD
									rowLines[ii] = Ekle_Str(tmp, cr.Vd, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 106: //Cari Borç
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:#,##0.00}", cr.Bakiye), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 107: //Cari Genel Borç
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:#,##0.00}",cr.GBakiye), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 108: // Cari Önceki Genel Borç
									// Adds the receipt amount back to the current general balance,
									// so GBakiye 400 and Tutar 100 print 500.
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:#,##0.00}",cr.GBakiye + tahsilat.Tutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 109: //ilce
									rowLines[ii] = Ekle_Str(tmp, cr.Ilce, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 110: //il
									rowLines[ii] = Ekle_Str(tmp, cr.Il, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 200: //plasiyer
									rowLines[ii] = Ekle_Str(tmp, baglanti.Parametre.PlasKod, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 201: //sistem tarih
									// DateTime.Today and DateTime.Now are read at layout time, not
									// taken from the receipt.
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",DateTime.Today), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 202: //sistem saat
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:HH:mm}",DateTime.Now), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 300: // belege tarih
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",tahsilat.Tarih), dz.Sutun, dz.Gen, dz.Hizala);
									
									break;
								case 301: // giriş tarih
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",tahsilat.VTarih), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 303:
									// Splits the amount into whole and fractional digit strings at
									// any ',' or '.', so the text comes out the same under either
									// decimal separator of the current culture.
									String mytotal = string.Format("{0:###0.00}", tahsilat.Tutar);
									String tlsec = "";
									String krsec = "0";
									String sonuc = "0";
									Boolean virsec = false;
									int ndx = 0;
									
									// For example, 125.50 formats as "125.50" or "125,50". tlsec
									// becomes "125" and krsec becomes "050", because krsec starts
									// as "0".
									for(ndx = 0;ndx < mytotal.Length; ndx++)
									{
										if (mytotal[ndx] == ',' || mytotal[ndx] == '.')
								     	{
											virsec = true;
										}
									    else if (virsec == true)
								   		{
											krsec += mytotal[ndx];
										}
									  	else
								    	{
											tlsec += mytotal[ndx];
									    }
								    }
						 		   	// krsec stays "0" only when the formatted amount has no
						 		   	// separator at all; otherwise the else branch runs. A whole
						 		   	// amount such as 125.00 gives krsec "000", which NumberToText
						 		   	// spells as "Sıfır".
						 		   	if (krsec == "0")
									{
								    	sonuc = "#" + NumberToText(Convert.ToInt32(tlsec)) + " " + baglanti.Doviz + "#";
									    }
									else
									{
								    	if (krsec.Length == 1)
								    	{
											krsec += "0";
											}
										// The text is wrapped in '#' marks and holds the whole
										// part, baglanti.Doviz, the fraction as a number in words,
										// then baglanti.DovizEk. For 125.50 it reads
										// "#YüzYirmiBeş", Doviz, "Elli", DovizEk and "#".
										// Convert.ToInt32 throws OverflowException for whole parts
										// beyond the int range, and the outer catch reports it.
										sonuc = "#" + NumberToText(Convert.ToInt32(tlsec)) + " " + baglanti.Doviz + " " + NumberToText(Convert.ToInt32(krsec)) + " " + baglanti.DovizEk+ "#";
								    }
									
									rowLines[ii] = Ekle_Str(tmp, sonuc, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 500:
									rowLines[ii] = Ekle_Str(tmp, tahsilat.KrediKartNo, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 501:
									rowLines[ii] = Ekle_Str(tmp, tahsilat.MakbuzNo, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 502:
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:#,##0.00}", tahsilat.Tutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 503:
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:#,##0.00}", tahsilat.DovizTutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 504:
									rowLines[ii] = Ekle_Str(tmp, tahsilat.Doviz, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 505:
									// An unknown Tip leaves the text empty, which Ekle_Str writes
									// as a blank field.
									String tipacikla = "";
									if (tahsilat.Tip == "C")
									{
										tipacikla = "CEK";
									}
									else if (tahsilat.Tip == "K")
									{
										tipacikla = "KREDI KART";
									}
									else if (tahsilat.Tip == "N")
									{
										tipacikla = "NAKIT";
									}
									else if (tahsilat.Tip == "S")
									{
										tipacikla = "SENET";
									}

									rowLines[ii] = Ekle_Str(tmp, tipacikla, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 506:
									rowLines[ii] = Ekle_Str(tmp, tahsilat.Borclu, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 507:
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",tahsilat.TTarih), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 508:
									rowLines[ii] = Ekle_Str(tmp, tahsilat.BankaAd, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 510:
									rowLines[ii] = Ekle_Str(tmp, tahsilat.Vd, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 511:
									rowLines[ii] = Ekle_Str(tmp, tahsilat.Vn, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 512:
									// IsCiro false prints "ASIL", and true prints "CIRO".
									String tipac = "";
									if (tahsilat.IsCiro == false)
									{
										tipac = "ASIL";
									}
									else
									{
										tipac = "CIRO";
									}
									rowLines[ii] = Ekle_Str(tmp, tipac, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 513:
									rowLines[ii] = Ekle_Str(tmp, tahsilat.Acklm, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								// Codes 700 to 719 print the design entry's own NoteX text, so
								// fixed labels can be placed anywhere on the form.
								case 700:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 701:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 702:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 703:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 704:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 705:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 706:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 707:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 708:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 709:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 710:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 711:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 712:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 713:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 714:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 715:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 716:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 717:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 718:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 719:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
							}
						}
					}
				}
				if (pYazdir)
				{
					Yazdir_Printer(rowLines, PageWidth, PageHeight);
				}
				
				aryDz.Clear();
				aryDz = null;
				rowLines.Clear();
				rowLines = null;
				System.GC.Collect();
			}
			catch (Exception e)
			{
				// Errors such as a failed query or a field that runs past the end of its row are
				// shown through Goster_HataMsg. No printing happens once a step has failed.
				TGenelFuncs.Goster_HataMsg(e.Message,"Tahsilat Dizayn Hazırla" , baglanti);
			}
		}

		/// <summary>
		/// Lays out one receipt for all the collections in aryTahs. Header and customer fields come
		/// from tahsilat, and the amount in words comes from the sum of all entries. Per-entry
		/// fields are repeated on successive rows, with entry k placed k rows below its design row.
		/// </summary>
		public void Hazirla_TahsilatCoklu(int pTahId, bool pYazdir)
		{
			int ii = 0;
			int jj = 0;
			String[] tmp;
			
			ArrayList rowLines = new ArrayList();
			try
			{
				TSorgu sr = new TSorgu(baglanti);
				TFaturaDizayn dz;
				String dzKod = "";
				if (tahsilat.Tip == "N")
				{
					dzKod = baglanti.Parametre.NakitTahDz;
				}
				else if (tahsilat.Tip == "K")
				{
					dzKod = baglanti.Parametre.KrediTahDz;
				}
				else if (tahsilat.Tip == "C")
				{
					dzKod = baglanti.Parametre.CekTahDz;
				}
				else if (tahsilat.Tip == "S")
				{
					dzKod = baglanti.Parametre.SenetTahDz;
				}
				sr.Sorgu_Ac("SELECT * FROM TblPdaDizayn " + 
				            " WHERE SirketKod = '" + Sql_Str(baglanti.SirketKod) + "' " + 
				            "   AND DzKod = '" + Sql_Str(dzKod) + "' ORDER BY Satir");
				while (sr.Kayit_Sonraki())
				{
					dz = new TFaturaDizayn();
					dz.Kod = Convert.ToInt32(sr.Kayit_Deger("Kod"));
					dz.Satir = Convert.ToInt32(sr.Kayit_Deger("Satir"));
					dz.Sutun = Convert.ToInt32(sr.Kayit_Deger("Sutun"));
					dz.Gen = Convert.ToInt32(sr.Kayit_Deger("Genislik"));
					dz.Not = sr.Kayit_Deger("NoteX").ToString();
					if (dz.Kod == 1)
					{
						PageHeight = dz.Satir;
						PageWidth = dz.Sutun;
					}
					else if (dz.Kod == 801)
					{
						KalemCount = dz.Satir;
					}
					aryDz.Add(dz);
				}
				sr.Kapat();
				sr.Dispose();
				sr = null;

				ii = 0;
				for (; ii < PageHeight;ii++)
				{
					rowLines.Add(Doldur_Str(PageWidth));
				}

				TCari cr = new TCari(baglanti);
				cr.Kayit_Ac(tahsilat.CariKod);

				// Sum of every entry's Tutar. Only the 303 text uses it; the 108 balance still
				// adds tahsilat.Tutar alone.
				double tahtotalm = 0;
				for (int k = 0; k < aryTahs.Count;k ++)
				{
					tahtotalm += ((TTahsilat)aryTahs[k]).Tutar;
				}

				ii = 0;
				// The first pass writes the fields shared by the whole receipt. Per-entry codes
				// such as 301 and 500 to 513 have no case here and are left for the second pass.
				for (; ii < rowLines.Count;ii ++)
				{
					jj = 0;
					for (; jj < aryDz.Count;jj++)
					{
						dz = (TFaturaDizayn)aryDz[jj];
						tmp = (String[])rowLines[ii];
						if (dz.Satir == (ii + 1))
						{
							switch (dz.Kod)
							{
								case 100: //Cari Kod
									rowLines[ii] = Ekle_Str(tmp, cr.CariKod, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 101: //Cari Ünvan
									rowLines[ii] = Ekle_Str(tmp, cr.Unvan, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 102: //Cari Adres 1
									rowLines[ii] = Ekle_Str(tmp, cr.Adres1, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 103: //Cari Adres 2
									rowLines[ii] = Ekle_Str(tmp, cr.Adres2, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 104: //VN
									rowLines[ii] = Ekle_Str(tmp, cr.Vn, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 105: //VD
									rowLines[ii] = Ekle_Str(tmp, cr.Vd, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 106: //Cari Borç
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:#,##0.00}", cr.Bakiye), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 107: //Cari Genel Borç
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:#,##0.00}",cr.GBakiye), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 108: // Cari Önceki Genel Borç
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:#,##0.00}",cr.GBakiye + tahsilat.Tutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 109: //ilce
									rowLines[ii] = Ekle_Str(tmp, cr.Ilce, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 110: //il
									rowLines[ii] = Ekle_Str(tmp, cr.Il, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 200: //plasiyer
									rowLines[ii] = Ekle_Str(tmp, baglanti.Parametre.PlasKod, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 201: //sistem tarih
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",DateTime.Today), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 202: //sistem saat
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:HH:mm}",DateTime.Now), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 700:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 701:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 702:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 703:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 704:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 705:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 706:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 707:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 708:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 709:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 710:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 711:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 712:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 713:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 714:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 715:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 716:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 717:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 718:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 719:
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 303:
									// Same word conversion as in Hazirla_Tahsilat, applied to the
									// total. Entries of 100, 50 and 25.25 give 175.25, which is
									// spelled "YüzYetmişBeş" for the whole part and "YirmiBeş" for
									// the fraction.
									String mytotal = string.Format("{0:###0.00}", tahtotalm);
									String tlsec = "";
									String krsec = "0";
									String sonuc = "0";
									Boolean virsec = false;
									int ndx = 0;
									
									for(ndx = 0;ndx < mytotal.Length; ndx++)
									{
										if((mytotal[ndx] == ',') || (mytotal[ndx] == '.'))
									    {
									    	virsec = true;
									    }
									    else if (virsec == true)
									    {
									    	krsec += mytotal[ndx];
									    }
									    else
									    {
									    	tlsec += mytotal[ndx];
									    }
									}
									if (krsec == "0")
									{
									    sonuc = "#" + TFaturaDizaynTool.NumberToText(Convert.ToInt32(tlsec)) + " " + baglanti.Doviz + "#";
									}
									else
									{
									    if (krsec.Length == 1)
									    {
									    	krsec += "0";
									    }
										sonuc = "#" + TFaturaDizaynTool.NumberToText(Convert.ToInt32(tlsec)) + " " + baglanti.Doviz + " " + TFaturaDizaynTool.NumberToText(Convert.ToInt32(krsec)) + " " + baglanti.DovizEk + "#";
									}
									rowLines[ii] = Ekle_Str(tmp, sonuc, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								
							}
						}
					}
				}
				// tahi always equals tk, so it serves as the row offset of the current entry.
				int tahi = 0;
				for (int tk = 0;tk < aryTahs.Count;tk++)
				{
					ii = 0;
					for (; ii < rowLines.Count;ii ++)
					{
						jj = 0;
						for (; jj < aryDz.Count;jj++)
						{
							dz = (TFaturaDizayn)aryDz[jj];
							try
							{
								// rowLines[ii+tahi] past the last row throws
								// ArgumentOutOfRangeException, and the empty catch swallows it, so
								// entries that would fall below the page are silently left out.
								// For example, PageHeight 20 and design row 18 leave room for
								// entries 0 to 2 only, on rows 18, 19 and 20.
								tmp = (String[])rowLines[ii+tahi];
								// The design row is matched against ii, but the text goes to ii +
								// tahi, so all per-entry fields of one entry shift down together.
								if (dz.Satir == (ii + 1))
								{
									switch (dz.Kod)
									{
										case 301: // giriş tarih
											rowLines[ii + tahi] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",((TTahsilat)aryTahs[tk]).VTarih), dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 500:
											rowLines[ii + tahi] = Ekle_Str(tmp, ((TTahsilat)aryTahs[tk]).KrediKartNo, dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 501:
											rowLines[ii + tahi] = Ekle_Str(tmp, ((TTahsilat)aryTahs[tk]).MakbuzNo, dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 502:
											rowLines[ii + tahi] = Ekle_Str(tmp, string.Format("{0:#,##0.00}", ((TTahsilat)aryTahs[tk]).Tutar), dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 503:
											rowLines[ii + tahi] = Ekle_Str(tmp, string.Format("{0:#,##0.00}", ((TTahsilat)aryTahs[tk]).DovizTutar), dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 504:
											rowLines[ii + tahi] = Ekle_Str(tmp, ((TTahsilat)aryTahs[tk]).Doviz, dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 505:
											String tipacikla = "";
											if (((TTahsilat)aryTahs[tk]).Tip == "C")
											{
												tipacikla = "CEK";
											}
											else if (((TTahsilat)aryTahs[tk]).Tip == "K")
											{
												tipacikla = "KREDI KART";
											}
											else if (((TTahsilat)aryTahs[tk]).Tip == "N")
											{
												tipacikla = "NAKIT";
											}
											else if (((TTahsilat)aryTahs[tk]).Tip == "S")
											{
												tipacikla = "SENET";
											}

											rowLines[ii + tahi] = Ekle_Str(tmp, tipacikla, dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 506:
											rowLines[ii + tahi] = Ekle_Str(tmp, ((TTahsilat)aryTahs[tk]).Borclu, dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 507:
											rowLines[ii + tahi] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",((TTahsilat)aryTahs[tk]).TTarih), dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 508:
											rowLines[ii + tahi] = Ekle_Str(tmp, ((TTahsilat)aryTahs[tk]).BankaAd, dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 510:
											rowLines[ii + tahi] = Ekle_Str(tmp, ((TTahsilat)aryTahs[tk]).Vd, dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 511:
											rowLines[ii + tahi] = Ekle_Str(tmp, ((TTahsilat)aryTahs[tk]).Vn, dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 512:
											String tipac = "";
											if (((TTahsilat)aryTahs[tk]).IsCiro == false)
											{
												tipac = "ASIL";
											}
											else
											{
												tipac = "CIRO";
											}
											rowLines[ii + tahi] = Ekle_Str(tmp, tipac, dz.Sutun, dz.Gen, dz.Hizala);
											break;
										case 513:
											rowLines[ii + tahi] = Ekle_Str(tmp, ((TTahsilat)aryTahs[tk]).Acklm, dz.Sutun, dz.Gen, dz.Hizala);
											break;
									}
								}
							}
							catch
							{
							}
						}
					}
					tahi += 1;
				}
				// Printing happens once, after all entries have been placed.
				if (pYazdir)
				{
					Yazdir_Printer(rowLines, PageWidth, PageHeight);
				}
				aryDz.Clear();
				aryDz = null;
				rowLines.Clear();
				rowLines = null;
				System.GC.Collect();
			}
			catch (Exception e)
			{
				TGenelFuncs.Goster_HataMsg(e.Message,"Tahsilat Dizayn Hazırla" , baglanti);
			}
		}

		/// <summary>
		/// Lays out one page of the document from aryDz, and Yazdir_Fatura must first have loaded
		/// it together with PageHeight, PageWidth and KalemCount. Plain fields come from fatura and
		/// its customers. The block codes 600, 750, 760 and 780 expand into one or two rows per
		/// item from their design row, and 400 expands into one row per Kdv rate. Page state held
		/// in fields carries over between calls, and pIsLast marks the final page for the page
		/// rules.
		/// </summary>
		public void Hazirla_Fatura(int pFatId, bool pYazdir, Boolean pIsLast)
		{
			// ar is a progress marker set throughout the method. The error message shows it with
			// lastdzkod, so a failure can be traced to the step and the field code.
			String ar = "1";
			int ii = 0;
			int jj = 0;
			int cnt = 0;
			int ll = 0;
			int lineCount = 0;
			int hedef = 0;
			Boolean plusone = false;
			String[] tmp;
			TFaturaDizayn dz;
			Boolean ispl = true;
			ArrayList rowLines = new ArrayList();
			// siraNo is local, so the item numbers printed under YAZSIRANO start again from 1 on
			// each page.
			int siraNo = 0;
			
			try
			{
				ii = 0;
				for (; ii < PageHeight;ii++)
				{
					// Rows here have PageWidth - 1 cells, one fewer than in the receipt methods. A
					// field must end before that last column, or Ekle_Str throws.
					rowLines.Add(Doldur_Str(PageWidth - 1));
				}
				ar = "2";
				TBelgeDetay belge;
				// cr is the delivery customer when TesCariKod is set, and the document's own
				// customer otherwise. Codes 113 to 123 and 135 read cr, while 100 to 111 and 124
				// to 134 read fatura.Cari.
				TCari cr = new TCari(baglanti);
				if (fatura.TesCariKod != "")
				{
					cr.Kayit_Ac(fatura.TesCariKod);
				}
				else
				{
					cr.Kayit_Ac(fatura.CariKod);
				}

				ii = 0;
				for (; ii < rowLines.Count; ii++)
				{
					ar = "3";
					jj = 0;
					for (; jj < aryDz.Count; jj++)
					{
						dz = (TFaturaDizayn)aryDz[jj];
						tmp = (String[])rowLines[ii];
						ar = "4";
						// lastdzkod is updated before any field is written, so a failure names the
						// entry that was in hand.
						lastdzkod = dz.Kod + "";
						ispl = true;
						// Page rules: ydIlkHaric skips page 1, ydSonHaric skips the last page,
						// ydIlkSayfa appears only when sayfano is 1, and ydSonSayfa appears only
						// when pIsLast is set. ydHerSayfa passes every check.
						if (sayfano == 1 && dz.YazDur == TYazDur.ydIlkHaric)
						{
							ispl = false;
						}
						if (pIsLast && dz.YazDur == TYazDur.ydSonHaric)
						{
							ispl = false;
						}
						ar = "5";
						if (sayfano != 1 && dz.YazDur == TYazDur.ydIlkSayfa)
						{
							ispl = false;
						}
						if (!pIsLast && dz.YazDur == TYazDur.ydSonSayfa)
						{
							ispl = false;
						}
						ar = "5";
						// Only entries that pass the page rules and sit on this row are written.
						// Codes with no case below, such as 1, 801 and the item column codes, fall
						// through with no effect.
						if (ispl && dz.Satir == (ii + 1))
						{
							ar = "6/" + dz.Kod;
							switch (dz.Kod)
							{
								case 100: //Cari Kod
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.CariKod, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 101: //Cari Ünvan
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.Unvan, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 102: //Cari Adres 1
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.Adres1, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 103: //Cari Adres 2
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.Adres2, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 104: //VN
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.Vn, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 105: //VD
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.Vd, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 106: //Cari Borç
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.Cari.Bakiye), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 107: //Cari Genel Borç
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.Cari.GBakiye), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 108: // Cari Önceki Genel Borç
									// For an open-account document, the document total is taken
									// off the current general balance, so GBakiye 500 and
									// GenelToplam 120 print 380. Other payment types print GBakiye
									// as it is.
									if (fatura.FisOdemeTip == TFisOdemeTip.otAcik)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.Cari.GBakiye - fatura.GenelToplam), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.Cari.GBakiye), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 109: //ilce
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.Ilce, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 110: //il
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.Il, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 111: //posta kodu
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.PostaKod, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 124: // Cari Açıklama Kodu 1
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.OKod1S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 125:
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.OKod2S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 126:
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.OKod3S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 127:
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.OKod4S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 128:
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.OKod5S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 129:
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.OKod6S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 130:
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.OKod7S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 131:
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.OKod8S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 132:
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.OKod9S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 133:
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.OKod10S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 134: // Cari telefon
									rowLines[ii] = Ekle_Str(tmp, fatura.Cari.Tel1, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 112: // Teslim cari kod
									// Prints TesCariKod as stored, which is empty when there is no
									// delivery customer.
									rowLines[ii] = Ekle_Str(tmp, fatura.TesCariKod, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 113:
									rowLines[ii] = Ekle_Str(tmp, cr.Unvan, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 114:
									rowLines[ii] = Ekle_Str(tmp, cr.Adres1, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 115:
									rowLines[ii] = Ekle_Str(tmp, cr.Adres2, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 116:
									rowLines[ii] = Ekle_Str(tmp, cr.Vn, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 117:
									rowLines[ii] = Ekle_Str(tmp, cr.Vd, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 118:
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), cr.Bakiye), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 119:
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), cr.GBakiye), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 120:
									if (fatura.FisOdemeTip == TFisOdemeTip.otAcik)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), cr.GBakiye - fatura.GenelToplam), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), cr.GBakiye), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 121:
									rowLines[ii] = Ekle_Str(tmp, cr.Ilce, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 122:
									rowLines[ii] = Ekle_Str(tmp, cr.Il, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 123:
									rowLines[ii] = Ekle_Str(tmp, cr.PostaKod, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 135:
									rowLines[ii] = Ekle_Str(tmp, cr.Tel1, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 200: //plasiyer
									rowLines[ii] = Ekle_Str(tmp, baglanti.Parametre.PlasKod, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 201: //sistem tarih
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",DateTime.Today), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 202: //sistem saat
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:HH:mm}",DateTime.Now), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 203: // irsaliye serileri
									String seriler = "";
									try
									{
										// Reads every series in TblIrsNo for the company, joins
										// them with commas and also stores the list in
										// fatura.Acklm9. A failing query is ignored and leaves the
										// list empty.
										TSorgu srSeri = new TSorgu(baglanti);
										srSeri.Sorgu_Ac("SELECT Seri FROM TblIrsNo WHERE SirketKod='" + Sql_Str(baglanti.SirketKod) + "'");
										while (srSeri.Kayit_Sonraki())
										{
											seriler = seriler + srSeri.Kayit_Deger("Seri").ToString() + ",";
										}
										srSeri.Kapat();
										srSeri = null;
										fatura.Acklm9 = seriler;
									}
									catch
									{
									}
									// Drops the trailing comma, so "A,B," becomes "A,B".
									if (seriler.Length > 1)
									{
										seriler = seriler.Substring(0, seriler.Length - 1);
									}
									rowLines[ii] = Ekle_Str(tmp, seriler, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 803: // sayfa toplamı
									// Rows are filled top to bottom, so a page total placed above
									// the item block shows sayfatoplam before this page's items
									// are added, and one placed below it includes them. Both are
									// running totals from page 1.
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), sayfatoplam), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 800: // sayfa no
									rowLines[ii] = Ekle_Str(tmp, sayfano.ToString(), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 802: // nakli yekün
									// The carried-forward total is left blank on the first page,
									// where no earlier page exists.
									if (sayfano > 1)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), nakliyeyekun), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 300: // belege tarih
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",fatura.BTarih), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 301: // giriş tarih
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",fatura.VTarih), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 302:
									rowLines[ii] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}",fatura.STarih), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 303: // toplam tutar metin
									// The amount in words follows the same steps as in
									// Hazirla_Tahsilat, applied to GenelToplam.
									String mytotal = string.Format("{0:###0.00}",fatura.GenelToplam);
									String tlsec = "";
									String krsec = "0";
									String sonuc = "0";
									Boolean virsec = false;
									int ndx = 0;

									for(ndx = 0;ndx < mytotal.Length; ndx++)
									{
										if((mytotal[ndx] == ',') || (mytotal[ndx] == '.'))
										{
											virsec = true;
										}
										else if (virsec == true)
										{
											krsec += mytotal[ndx];
										}
										else
										{
											tlsec += mytotal[ndx];
										}
									}
									if (krsec == "0")
									{
										sonuc = "#" + TFaturaDizaynTool.NumberToText(Convert.ToInt32(tlsec)) + " " + baglanti.Doviz + "#";
									}
									else
									{
										if (krsec.Length == 1)
										{
											krsec += "0";
										}
										sonuc = "#" + TFaturaDizaynTool.NumberToText(Convert.ToInt32(tlsec)) + " " + baglanti.Doviz + " " + TFaturaDizaynTool.NumberToText(Convert.ToInt32(krsec)) + " " + baglanti.DovizEk + "#";
									}
									rowLines[ii] = Ekle_Str(tmp, sonuc, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 304: // belge açıklama 1
									rowLines[ii] = Ekle_Str(tmp, fatura.Acklm1, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 305: // belge açıklama 2
									rowLines[ii] = Ekle_Str(tmp, fatura.Acklm2, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 306: // belge açıklama 3
									rowLines[ii] = Ekle_Str(tmp, fatura.Acklm3, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 307: // belge açıklama 4
									rowLines[ii] = Ekle_Str(tmp, fatura.Acklm4, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 308: // belge açıklama 5
									rowLines[ii] = Ekle_Str(tmp, fatura.Acklm5, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 314:
									// Sums Miktar2 over every item of the document and skips null
									// entries. It prints the sum with ToString, so no grouping or
									// fixed decimals apply.
									double test = 0;
									int ss = 0;
									TBelgeDetay tmpbelge;
									for (; ss < fatura.BelgeKalem.Count;ss++)
									{
										tmpbelge = (TBelgeDetay)fatura.BelgeKalem[ss];
										if (tmpbelge != null)
										{
											test += tmpbelge.Miktar2;
										}
									}
									rowLines[ii] = Ekle_Str(tmp, test.ToString(), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 315: // Baz Miktar Toplamı
									double test3 = 0;
									int ss3 = 0;
									TBelgeDetay tmpbelge3;
									for (; ss3 < fatura.BelgeKalem.Count;ss3++)
									{
										tmpbelge3 = (TBelgeDetay)fatura.BelgeKalem[ss3];
										if (tmpbelge3 != null)
										{
											test3 += tmpbelge3.Miktar;
										}
									}
									// Sums Miktar over all items of the document, not only the
									// items on this page.
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.000}"), test3), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 316: // Açıklama Kodu 1
									rowLines[ii] = Ekle_Str(tmp, fatura.OKod1S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 317: // Açıklama Kodu 2
									rowLines[ii] = Ekle_Str(tmp, fatura.OKod2S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 318: // Açıklama Kodu 3
									rowLines[ii] = Ekle_Str(tmp, fatura.OKod3S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 319: // Açıklama Kodu 4
									rowLines[ii] = Ekle_Str(tmp, fatura.OKod4S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 320: // Açıklama Kodu 5
									rowLines[ii] = Ekle_Str(tmp, fatura.OKod5S, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 321: // Brut Tutar
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.BrutTutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 322: // İND. TUTAR
									// Discount fields share one rule. A positive amount is
									// printed, and a zero or negative amount is also printed
									// unless EkParam contains ISKBOSYAZ, in which case the field
									// is blanked.
									if (fatura.AltIskTutar > 0)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AltIskTutar), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
									{
										rowLines[ii] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AltIskTutar), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 323: // KLM. İND TUTAR
									if (fatura.KalemIskTutar > 0)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.KalemIskTutar), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
									{
										rowLines[ii] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.KalemIskTutar), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 324: // MASRAF
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.MasrafTutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 325: // İLAVE
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.IlaveTutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 326: // KDV TUTARI
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.KdvTutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 327: // NET
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.NetTutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 328: // GENEL TOPLAM
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.GenelToplam), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 329: // ÖZEL İSKONTO TUTARI
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AIsk1Tutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 330: // ÖZEL İSKONTO TUTARI
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AIsk2Tutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 331: // ÖZEL İSKONTO TUTARI
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AIsk3Tutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 332: // ÖZEL İSKONTO TUTARI
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AIsk4Tutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 333: // ÖZEL İSKONTO TUTARI
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AIsk5Tutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 334:
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AIsk1), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 335:
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AIsk2), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 336:
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AIsk3), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 337:
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AIsk4), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 338:
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AIsk5), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 339:
									double test4 = 0;
									int ss4 = 0;
									TBelgeDetay tmpbelge4;
									for (; ss4 < fatura.BelgeKalem.Count;ss4++)
									{
										tmpbelge4 = (TBelgeDetay)fatura.BelgeKalem[ss4];
										if (tmpbelge4 != null)
										{
											test4 += tmpbelge4.Isk1Tutar;
										}
									}
									// Document-wide sums of the per-item discount amounts 1 to 8
									// follow the ISKBOSYAZ blanking rule, while sums 9 to 12 below
									// always print.
									if (test4 > 0)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), test4), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
									{
										rowLines[ii] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), test4), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 340:
									double test5 = 0;
									int ss5 = 0;
									TBelgeDetay tmpbelge5;
									for (; ss5 < fatura.BelgeKalem.Count;ss5++)
									{
										tmpbelge5 = (TBelgeDetay)fatura.BelgeKalem[ss5];
										if (tmpbelge5 != null)
										{
											test5 += tmpbelge5.Isk2Tutar;
										}
									}
									if (test5 > 0)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), test5), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
									{
										rowLines[ii] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), test5), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 341:
									double test6 = 0;
									int ss6 = 0;
									TBelgeDetay tmpbelge6;
									for (; ss6 < fatura.BelgeKalem.Count;ss6++)
									{
										tmpbelge6 = (TBelgeDetay)fatura.BelgeKalem[ss6];
										if (tmpbelge6 != null)
										{
											test6 += tmpbelge6.Isk3Tutar;
										}
									}
									if (test6 > 0)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), test6), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
									{
										rowLines[ii] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), test6), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 342:
									double test7 = 0;
									int ss7 = 0;
									TBelgeDetay tmpbelge7;
									for (; ss7 < fatura.BelgeKalem.Count;ss7++)
									{
										tmpbelge7 = (TBelgeDetay)fatura.BelgeKalem[ss7];
										if (tmpbelge7 != null)
										{
											test7 += tmpbelge7.Isk4Tutar;
										}
									}
									if (test7 > 0)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), test7), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
									{
										rowLines[ii] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), test7), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 343:
									double test8 = 0;
									int ss8 = 0;
									TBelgeDetay tmpbelge8;
									for (; ss8 < fatura.BelgeKalem.Count;ss8++)
									{
										tmpbelge8 = (TBelgeDetay)fatura.BelgeKalem[ss8];
										if (tmpbelge8 != null)
										{
											test8 += tmpbelge8.Isk5Tutar;
										}
									}
									if (test8 > 0)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), test8), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
									{
										rowLines[ii] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), test8), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 344:
									double testa = 0;
									int ssa = 0;
									TBelgeDetay tmpbelgea;
									for (; ssa < fatura.BelgeKalem.Count;ssa++)
									{
										tmpbelgea = (TBelgeDetay)fatura.BelgeKalem[ssa];
										if (tmpbelgea != null)
										{
											testa += tmpbelgea.Isk6Tutar;
										}
									}
									if (testa > 0)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), testa), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
									{
										rowLines[ii] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), testa), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 345:
									double testb = 0;
									int ssb = 0;
									TBelgeDetay tmpbelgeb;
									for (; ssb < fatura.BelgeKalem.Count;ssb++)
									{
										tmpbelgeb = (TBelgeDetay)fatura.BelgeKalem[ssb];
										if (tmpbelgeb != null)
										{
											testb += tmpbelgeb.Isk7Tutar;
										}
									}
									if (testb > 0)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), testb), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
									{
										rowLines[ii] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), testb), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 346:
									double testc = 0;
									int ssc = 0;
									TBelgeDetay tmpbelgec;
									for (; ssc < fatura.BelgeKalem.Count;ssc++)
									{
										tmpbelgec = (TBelgeDetay)fatura.BelgeKalem[ssc];
										if (tmpbelgec != null)
										{
											testc += tmpbelgec.Isk8Tutar;
										}
									}
									if (testc > 0)
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), testc), dz.Sutun, dz.Gen, dz.Hizala);
									}
									else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
									{
										rowLines[ii] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
									}
									else
									{
										rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), testc), dz.Sutun, dz.Gen, dz.Hizala);
									}
									break;
								case 347:
									double testd = 0;
									int ssd = 0;
									TBelgeDetay tmpbelged;
									for (; ssd < fatura.BelgeKalem.Count;ssd++)
									{
										tmpbelged = (TBelgeDetay)fatura.BelgeKalem[ssd];
										if (tmpbelged != null)
										{
											testd += tmpbelged.Isk9Tutar;
										}
									}
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), testd), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 348:
									double teste = 0;
									int sse = 0;
									TBelgeDetay tmpbelgee;
									for (; sse < fatura.BelgeKalem.Count;sse++)
									{
										tmpbelgee = (TBelgeDetay)fatura.BelgeKalem[sse];
										if (tmpbelgee != null)
										{
											teste += tmpbelgee.Isk10Tutar;
										}
									}
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), teste), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 349:
									double testf = 0;
									int ssf = 0;
									TBelgeDetay tmpbelgef;
									for (; ssf < fatura.BelgeKalem.Count;ssf++)
									{
										tmpbelgef = (TBelgeDetay)fatura.BelgeKalem[ssf];
										if (tmpbelgef != null)
										{
											testf += tmpbelgef.Isk11Tutar;
										}
									}
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), testf), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 350:
									double testg = 0;
									int ssg = 0;
									TBelgeDetay tmpbelgeg;
									for (; ssg < fatura.BelgeKalem.Count;ssg++)
									{
										tmpbelgeg = (TBelgeDetay)fatura.BelgeKalem[ssg];
										if (tmpbelgeg != null)
										{
											testg += tmpbelgeg.Isk12Tutar;
										}
									}
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.00}"), testg), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 351:
									// Payment types other than open and closed print an empty
									// field.
									String odtip = "";
									if (fatura.FisOdemeTip == TFisOdemeTip.otAcik)
									{
										odtip = "ACIK";
									}
									else if (fatura.FisOdemeTip == TFisOdemeTip.otKapali)
									{
										odtip = "KAPALI";
									}
									rowLines[ii] = Ekle_Str(tmp, odtip, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 352:
									rowLines[ii] = Ekle_Str(tmp, fatura.BelgeNo, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 353:
									// Codes 353 and 355 both print KapakIskTutar.
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.KapakIskTutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 354:
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.AlAmbTutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 355:
									rowLines[ii] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), fatura.KapakIskTutar), dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 600: // kalem bilgileri
									ar = "a";
									// The item block starts on the design row of the 600 entry.
									// lineCount moves down one row per item, or two rows when an
									// item column sits on the item's second line.
									lineCount = ii;
									// Counts the items placed on this page, starting at 1. When
									// the count passes KalemCount in carried-total mode, the block
									// stops.
									int lineCountIYISayfa = 1;
									// Starts from lastkaleminx, where the previous page stopped.
									// The first page starts at 0, the field's initial value.
									for (cnt = lastkaleminx; cnt < fatura.BelgeKalem.Count; cnt++)
									{
										ar = "b";
										// lastkaleminx is written before the limit check, so when
										// the loop breaks it holds the index of the first item not
										// placed. For example, KalemCount 10 places items 0 to 9;
										// at index 10 the counter is 11, the loop breaks, and the
										// next page starts with item 10.
										lastkaleminx = cnt;
										Boolean siraYazildi = false;
										ar = "c";
										if (isNakYekun == true && lineCountIYISayfa > KalemCount)
										{
											break;
										}
										ar = "d";
										lineCountIYISayfa++;
										ar = "e";
										plusone = false;
										belge = (TBelgeDetay)fatura.BelgeKalem[cnt];
										ar = "f";
										// Null entries are skipped without taking a row, but they
										// still count towards the page limit.
										if (belge != null)
										{
											ar = "g";
											// With Miktar 3, Fiyat 10, BrutTutar 30 and
											// KalemIskTutar 5, the gross rule adds 30 and the net
											// rule adds 25.
											if (isSayfaToplamBrut == true)
											{
												sayfatoplam += belge.Miktar * belge.Fiyat;
											}
											else
											{
												sayfatoplam = sayfatoplam + belge.BrutTutar - belge.KalemIskTutar;
											}
											ar = "h";
											if (siraYazildi == false)
											{
												siraNo++;
												siraYazildi = true;
												// The number goes in cell indexes 1 to 3 of the
												// item's first row, left-aligned, so item 5 shows
												// "5.". A column field placed over those cells later
												// overwrites it.
												if (baglanti.Parametre.EkParam.IndexOf("YAZSIRANO") != -1)
												{
													rowLines[lineCount] = Ekle_Str((String[])rowLines[lineCount], siraNo + ".", 1, 3, 0);
												}
											}

											// This inner loop writes the current item's columns.
											// For item codes, dz.Satir means the line within the
											// item (1 or 2), not the page row.
											for (ll = 0; ll < aryDz.Count;ll++)
											{
												ar = "j";
												dz = (TFaturaDizayn)aryDz[ll];
												ar = "k/" + dz.Kod + ":" + lineCount;

												//for row with multi lines
												if ((dz.Kod > 600) && (dz.Kod < 699))
												{
													// Satir 2 targets the row below and sets plusone, so
													// the next item starts two rows down; any other
													// value writes on the first line. Codes outside 601
													// to 698 keep hedef and tmp from the previous entry,
													// but the switch below has no case for them.
													if (dz.Satir == 1)
													{
														hedef = lineCount;
														tmp = (string[])rowLines[lineCount];
													}
													else if(dz.Satir == 2)
													{
														hedef = lineCount + 1;
														tmp = (string[])rowLines[lineCount+1];
														plusone = true;
													}
													else
													{
														hedef = lineCount;
														tmp = (string[])rowLines[lineCount];
													}
												}
												lastdzkod = dz.Kod + "";
												switch (dz.Kod)
												{
													case 601: //stok kodu
														rowLines[hedef] = Ekle_Str(tmp, belge.StokKod, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 602: // stok adı
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.StokIsim, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 603: // miktar
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Miktar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 604: // baz miktar
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:#,###0.###}", belge.BazMiktar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 605: // birim
														rowLines[hedef] = Ekle_Str(tmp, belge.Birim, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 606: // fiyat
														// With YAZFYKDVLI, btIrsaliye documents print the
														// price with Kdv added, so Fiyat 100 at Kdv 18
														// prints 118.0000. Other document types, and all
														// types without the flag, print Fiyat.
														if (baglanti.Parametre.EkParam.IndexOf("YAZFYKDVLI") != -1)
														{
															if (fatura.FisBelgeTip == TFisBelgeTip.btIrsaliye)
															{
																rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Fiyat + (belge.Fiyat * belge.Kdv / 100)), dz.Sutun, dz.Gen, dz.Hizala);
															}
															else
															{
																rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Fiyat), dz.Sutun, dz.Gen, dz.Hizala);
															}
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Fiyat), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 607: //iskonto1
														// Per-item discount rates and amounts 1 to 8 are
														// blanked under ISKBOSYAZ when not positive, while 9
														// to 12 always print.
														if (belge.Isk1 > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk1), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk1), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 608: //iskonto2
														if (belge.Isk2 > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk2), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk2), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 609: //iskonto3
														if (belge.Isk3 > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk3), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk3), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 610: //iskonto4
														if (belge.Isk4 > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk4), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk4), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 611: //iskonto5
														if (belge.Isk5 > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk5), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk5), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 612: //iskonto6
														if (belge.Isk6 > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk6), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk6), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 613: //iskonto7
														if (belge.Isk7 > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk7), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk7), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 614: //iskonto8
														if (belge.Isk8 > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk8), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk8), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 615: // iskonto9
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk9), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 616: // iskonto10
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk10), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 617: // iskonto11
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk11), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 618: // iskonto12
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Isk12), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 619: //iskonto tutar 1
														if (belge.Isk1Tutar > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk1Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk1Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 620: //iskonto tutar 2
														if (belge.Isk2Tutar > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk2Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk2Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 621: //iskonto tutar 3
														if (belge.Isk3Tutar > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk3Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk3Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 622: //iskonto tutar 4
														if (belge.Isk4Tutar > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk4Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk4Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 623: //iskonto tutar 5
														if (belge.Isk5Tutar > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk5Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk5Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 624: //iskonto tutar 6
														if (belge.Isk6Tutar > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk6Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk6Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 625: //iskonto tutar 7
														if (belge.Isk7Tutar > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk7Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk7Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 626: //iskonto tutar 8
														if (belge.Isk8Tutar > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk8Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk8Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 627: //iskonto tutar 9
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk9Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 628: //iskonto tutar 10
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk10Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 629: //iskonto tutar 11
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk11Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 630: //iskonto tutar 12
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.0000}"), belge.Isk12Tutar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 631: // belge vade
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0}", belge.VadeGun), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 632: // stok kdv
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.000}"), belge.Kdv), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 633: // vade tarih
														// The due date uses the document's BTarih and
														// VadeGun, not the item's, so every item shows the
														// same date.
														DateTime vtr = fatura.BTarih.AddDays(fatura.VadeGun);
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:dd.MM.yyyy}", vtr), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 634: // stok taxmiktar
														rowLines[hedef] = Ekle_Str(tmp, belge.Miktar2.ToString(), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 635: // brut tutar
														// Item amounts use "#,##0.##" by default, so
														// trailing zero decimals are dropped: 30.50 prints
														// as 30.5.
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.##}"), belge.BrutTutar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 636: //kalem ind.tutar
														if (belge.KalemIskTutar > 0)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.##}"), belge.KalemIskTutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (baglanti.Parametre.EkParam.IndexOf("ISKBOSYAZ") != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, "", dz.Sutun, dz.Gen, dz.Hizala);
														}
														else
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.##}"), belge.KalemIskTutar), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 637: // kdv
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.##}"), belge.KdvTutar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 638: // net
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.##}"), belge.NetTutar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 639: // toptan
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.##}"), belge.GenelToplam), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 642: // selected birim  not'a gore selected birim veriliyor
														String sBirim = "";
														// An empty Birim1 is taken to mean the stock card
														// isn't loaded yet, so it is opened by StokKod
														// before the unit fields are read.
														if (belge.Stok.Birim1 == "")
														{
															belge.Stok.Kayit_Ac(belge.StokKod);
														}
														// dz.Not picks the unit: "S" means the sale unit and
														// "1" to "4" the numbered units. Any other note, or
														// an empty unit name, leaves the field untouched.
														if (dz.Not == "S")
														{
															sBirim = belge.Stok.SatBirim;
														}
														else if (dz.Not == "1")
														{
															sBirim = belge.Stok.Birim1;
														}
														else if (dz.Not == "2")
														{
															sBirim = belge.Stok.Birim2;
														}
														else if (dz.Not == "3")
														{
															sBirim = belge.Stok.Birim3;
														}
														else if (dz.Not == "4")
														{
															sBirim = belge.Stok.Birim4;
														}
														if (sBirim != "")
														{
															rowLines[hedef] = Ekle_Str(tmp, sBirim, dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 643: //get Selected birim Miktar and return Selected birim type miktar
														// stPay -1 marks that no unit was found, and in that
														// case nothing is written.
														double stPay = -1;
														double stPayda = 1;
														if (belge.Stok.Birim1 == "")
														{
															belge.Stok.Kayit_Ac(belge.StokKod);
														}
														// For "S", the numbered unit whose name equals
														// SatBirim supplies Pay and Payda. Units are checked
														// from 1 to 4, and the first match is used.
														if (dz.Not == "S")
														{
															if (belge.Stok.Birim1 == belge.Stok.SatBirim) 
															{
																stPay = belge.Stok.Pay1;
																stPayda = belge.Stok.Payda1;
															}
															else if (belge.Stok.Birim2 == belge.Stok.SatBirim) 
															{
																stPay = belge.Stok.Pay2;
																stPayda = belge.Stok.Payda2;
															}
															else if (belge.Stok.Birim3 == belge.Stok.SatBirim) 
															{
																stPay = belge.Stok.Pay3;
																stPayda = belge.Stok.Payda3;
															}
															else if (belge.Stok.Birim4 == belge.Stok.SatBirim) 
															{
																stPay = belge.Stok.Pay4;
																stPayda = belge.Stok.Payda4;
															}
														}
														else if (dz.Not == "1")
														{
															if (belge.Stok.Birim1 != "") 
															{
																stPay = belge.Stok.Pay1;
																stPayda = belge.Stok.Payda1;
															}
														}
														else if (dz.Not == "2")
														{
															if (belge.Stok.Birim2 != "") 
															{
																stPay = belge.Stok.Pay2;
																stPayda = belge.Stok.Payda2;
															}
														}
														else if (dz.Not == "3")
														{
															if (belge.Stok.Birim3 != "") 
															{
																stPay = belge.Stok.Pay3;
																stPayda = belge.Stok.Payda3;
															}
														}
														else if (dz.Not == "4")
														{
															if (belge.Stok.Birim4 != "") 
															{
																stPay = belge.Stok.Pay4;
																stPayda = belge.Stok.Payda4;
															}
														}
														if (stPay != -1)
														{
															if (dz.Not == "S")
															{
																// The sale-unit case scales Miktar, and the numbered
																// units scale BazMiktar. For example, BazMiktar 24
																// with Pay 1 and Payda 12 prints 2. A Payda of 0
																// gives an infinite or NaN double rather than an
																// exception.
																rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.Miktar * stPay / stPayda), dz.Sutun, dz.Gen, dz.Hizala);
															}
															else
															{
																rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.BazMiktar * stPay / stPayda), dz.Sutun, dz.Gen, dz.Hizala);
															}
														}
														break;
													case 644: 
														// Same unit choice as code 642, without the "S"
														// option.
														if (belge.Stok.Birim1 == "")
														{
															belge.Stok.Kayit_Ac(belge.StokKod);
														}
														String stU = "";
														if (dz.Not == "1")
														{
															stU = belge.Stok.Birim1;
														}
														else if (dz.Not == "2")
														{
															stU = belge.Stok.Birim2;
														}
														else if (dz.Not == "3")
														{
															stU = belge.Stok.Birim3;
														}
														else if (dz.Not == "4")
														{
															stU = belge.Stok.Birim4;
														}
														if (stU != "")
														{
															rowLines[hedef] = Ekle_Str(tmp, stU, dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 645: //get Selected birim Miktar and return Selected birim type miktar
														if (belge.Stok.Birim1 == "")
														{
															belge.Stok.Kayit_Ac(belge.StokKod);
														}
														// Same conversion as code 643, for units 1 to 4
														// only, always scaling BazMiktar.
														double stPay2 = -1;
														double stPayda2 = 1;
														if (dz.Not == "1")
														{
															if (belge.Stok.Birim1 != "") 
															{
																stPay2 = belge.Stok.Pay1;
																stPayda2 = belge.Stok.Payda1;
															}
														}
														else if (dz.Not == "2")
														{
															if (belge.Stok.Birim2 != "") 
															{
																stPay2 = belge.Stok.Pay2;
																stPayda2 = belge.Stok.Payda2;
															}
														}
														else if (dz.Not == "3")
														{
															if (belge.Stok.Birim3 != "") 
															{
																stPay2 = belge.Stok.Pay3;
																stPayda2 = belge.Stok.Payda3;
															}
														}
														else if (dz.Not == "4")
														{
															if (belge.Stok.Birim4 != "") 
															{
																stPay2 = belge.Stok.Pay4;
																stPayda2 = belge.Stok.Payda4;
															}
														}
														if (stPay2 != -1)
														{
															rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.BazMiktar * stPay2 / stPayda2), dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
													case 646: // bedelsiz iskonto
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,###0.###}"), belge.BdlIsk), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 647: // bedelsiz iskonto tutarı
														rowLines[hedef] = Ekle_Str(tmp, string.Format(IsFormatStr(dz.Formul, "{0:#,##0.00}"), belge.BdlIskTutar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 648: // Stok Açıklama Kodu 1
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.OKod1S , dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 649: // Stok Açıklama Kodu 2
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.OKod2S , dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 650: // Stok Açıklama Kodu 3
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.OKod3S , dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 651: // Stok Açıklama Kodu 4
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.OKod4S , dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 652: // Stok Açıklama Kodu 5
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.OKod5S , dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 653: // Stok Açıklama Kodu 6
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.OKod6S , dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 654: // Stok Açıklama Kodu 7
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.OKod7S , dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 655: // Stok Açıklama Kodu 8
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.OKod8S , dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 656: // Stok Açıklama Kodu 9
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.OKod9S , dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 657: // Stok Açıklama Kodu 10
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.OKod10S , dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 658: // barkod
														// The barcode printed is the one whose unit name
														// matches the item's Birim among Birim1 to Birim3.
														// With no match, the field is left as it was.
														if (belge.Birim == belge.Stok.Birim1)
														{
															rowLines[hedef] = Ekle_Str(tmp, belge.Stok.Barkod1 , dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (belge.Birim == belge.Stok.Birim2)
														{
															rowLines[hedef] = Ekle_Str(tmp, belge.Stok.Barkod2 , dz.Sutun, dz.Gen, dz.Hizala);
														}
														else if (belge.Birim == belge.Stok.Birim3)
														{
															rowLines[hedef] = Ekle_Str(tmp, belge.Stok.Barkod3 , dz.Sutun, dz.Gen, dz.Hizala);
														}
														break;
												}
											}

											// Moves down one row per item, plus one more when an
											// item column used the second line.
											lineCount++;
											if(plusone == true)
											{
												lineCount++;
											}
										}
									}
									break;
								case 400: // kdv grupları
									// Column offsets and widths for the rate, base and tax come
									// from entries 401, 402 and 404, and their Sutun is added to
									// the 400 entry's Sutun. A missing entry leaves its offset and
									// width at 0.
									int kdvgen = 0;
									int kdvsut = 0;
									int kdvmatrahgen = 0;
									int kdvmatrahsut = 0;
									int kdvtutargen = 0;
									int kdvtutarsut = 0;
									for (ll = 0;ll <  aryDz.Count;ll++)
									{
										TFaturaDizayn tdzt = (TFaturaDizayn)aryDz[ll];
										if (tdzt.Kod == 401)
										{
											kdvsut = tdzt.Sutun;
											kdvgen = tdzt.Gen;
										}
										else if (tdzt.Kod == 402)
										{
											kdvmatrahsut = tdzt.Sutun;
											kdvmatrahgen = tdzt.Gen;
										}
										else if (tdzt.Kod == 404)
										{
											kdvtutarsut = tdzt.Sutun;
											kdvtutargen = tdzt.Gen;
										}
									}
									
									Boolean typ = false;
									ArrayList kdvs = new ArrayList();
									// Groups the items by equal Kdv. The base is BrutTutar minus
									// the item and document discounts, passed through
									// TGenelFuncs.Yuvarla with Tutar_Ondalik, and the tax is that
									// base before Yuvarla times Kdv / 100. For example, net
									// amounts of 100 and 50 at rate 18 form one group with tax 27.
									for (ll = 0;ll < fatura.BelgeKalem.Count;ll++)
									{
										typ = false;
										TBelgeDetay kdvKalem = (TBelgeDetay)fatura.BelgeKalem[ll];
										for (int tt = 0;tt < kdvs.Count;tt++)
										{
											TKdvGrup grp = (TKdvGrup)kdvs[tt];
											if (grp.Kdv == kdvKalem.Kdv)
											{
												grp.Matrah += TGenelFuncs.Yuvarla(kdvKalem.BrutTutar - (kdvKalem.KalemIskTutar + kdvKalem.AltIskTutar),baglanti.Parametre.Tutar_Ondalik);
												grp.Tutar += (kdvKalem.BrutTutar - (kdvKalem.KalemIskTutar + kdvKalem.AltIskTutar)) * kdvKalem.Kdv / 100;
												typ = true;
												break;
											}
										}
										
										// A rate not seen yet starts a new group, so groups keep
										// the order in which their rates first appear among the
										// items.
										if (typ == false)
										{
											TKdvGrup yeniGrp = new TKdvGrup();
											yeniGrp.Kdv = kdvKalem.Kdv;
											yeniGrp.Matrah = TGenelFuncs.Yuvarla(kdvKalem.BrutTutar - (kdvKalem.KalemIskTutar + kdvKalem.AltIskTutar),baglanti.Parametre.Tutar_Ondalik);
											yeniGrp.Tutar = (kdvKalem.BrutTutar - (kdvKalem.KalemIskTutar + kdvKalem.AltIskTutar)) * kdvKalem.Kdv / 100;
											kdvs.Add(yeniGrp);
										}
									}
									
									// Group ll goes on row ii + ll, one row per rate down from the
									// 400 entry's row. More rates than rows left throw
									// ArgumentOutOfRangeException, which the outer catch reports.
									for (ll = 0; ll < kdvs.Count;ll++)
									{
										TKdvGrup tmpgrp = (TKdvGrup)kdvs[ll];
										
										// All three writes go into the same array tmp, which
										// Ekle_Str changes in place, so the row keeps all three
										// fields.
										tmp = (String[])rowLines[ii + ll];
										rowLines[ii + ll] = Ekle_Str(tmp, string.Format("{0:#,###0.00}",tmpgrp.Kdv), dz.Sutun + kdvsut, kdvgen, dz.Hizala);
										rowLines[ii + ll] = Ekle_Str(tmp, string.Format("{0:#,###0.00}",tmpgrp.Matrah), dz.Sutun + kdvmatrahsut, kdvmatrahgen, dz.Hizala);
										rowLines[ii + ll] = Ekle_Str(tmp, string.Format("{0:#,###0.00}",tmpgrp.Tutar), dz.Sutun + kdvtutarsut, kdvtutargen, dz.Hizala);
									}
									
									// kdvs covers every item of the document, not only the items
									// on this page, so each page that prints the 400 block shows
									// the same groups.
									kdvs.Clear();
									kdvs = null;
									tmp = (String[])rowLines[ii];
									break;
								// Cover items (BelgeKapakKalem) have their own list and their own
								// index, lastkapakinx, which carries across pages like the main
								// items' index.
								case 750: //kapak kalem bilgileri
									// The cover item index is reset to 0 the first time a 750
									// block is laid out.
									if (isKapakFirst == true)
									{
										lastkapakinx = 0;
										isKapakFirst = false;
									}
									lineCount = ii;
									int lineCountIYISayfaKapak = 1;
									for (cnt = lastkapakinx; cnt < fatura.BelgeKapakKalem.Count; cnt++)
									{
										lastkapakinx = cnt;
										// Same per-page limit as the item block, counted
										// separately for cover items and checked against the same
										// KalemCount.
										if (isNakYekun == true && lineCountIYISayfaKapak > KalemCount)
										{
											break;
										}
										lineCountIYISayfaKapak++;
										plusone = false;
										belge = (TBelgeDetay)fatura.BelgeKapakKalem[cnt];
										if (belge != null)
										{
											for (ll = 0; ll < aryDz.Count;ll++)
											{
												dz = (TFaturaDizayn)aryDz[ll];
												//for row with multi lines
												if ((dz.Kod > 750) && (dz.Kod < 759))
												{
													// Item columns 751 to 758 use Satir 1 or 2 as the
													// line within a cover item, as in the 600 block.
													if (dz.Satir == 1)
													{
														hedef = lineCount;
														tmp = (string[])rowLines[lineCount];
													}
													else if(dz.Satir == 2)
													{
														hedef = lineCount + 1;
														tmp = (string[])rowLines[lineCount+1];
														plusone = true;
													}
													else
													{
														hedef = lineCount;
														tmp = (string[])rowLines[lineCount];
													}
												}
												lastdzkod = dz.Kod + "";
												switch (dz.Kod)
												{
													case 751: //stok kodu
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.StokKod, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 752: // stok adı
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.StokIsim, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 753: // miktar
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:#,###0.###}", belge.Miktar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 754: // birim
														rowLines[hedef] = Ekle_Str(tmp, belge.Birim, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 755: // Fiyat
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:#,###0.0000}",belge.Fiyat), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 756: // Toplam
														// The total is computed here as Miktar times Fiyat
														// rather than read from a stored amount, so 4 at 2.5
														// prints 10.00.
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:#,###0.00}",belge.Miktar * belge.Fiyat), dz.Sutun, dz.Gen, dz.Hizala);
														break;
												}
											}
											lineCount++;
											if(plusone == true)
											{
												lineCount++;
											}
										}
									}
									break;
								case 760: //depozito verilen kalem bilgileri
									// Given deposits: only entries with Gc -1 are written. Every
									// entry of BelgeDepozitKalem still counts towards the page
									// limit, including the Gc 1 entries that the 780 block prints.
									if (isVerDepozitFirst == true)
									{
										lastverdepozitinx = 0;
										isVerDepozitFirst = false;
									}
									lineCount = ii;
									int lineCountIYISayfaDepo = 1;
									for (cnt = lastverdepozitinx; cnt < fatura.BelgeDepozitKalem.Count; cnt++)
									{
										lastverdepozitinx = cnt;
										if (isNakYekun == true && lineCountIYISayfaDepo > KalemCount)
										{
											break;
										}
										lineCountIYISayfaDepo++;
										plusone = false;
										belge = (TBelgeDetay)fatura.BelgeDepozitKalem[cnt];
										if (belge != null && belge.Gc == -1)
										{
											for (ll = 0; ll < aryDz.Count;ll++)
											{
												dz = (TFaturaDizayn)aryDz[ll];
												//for row with multi lines
												if ((dz.Kod > 760) && (dz.Kod < 779))
												{
													if (dz.Satir == 1)
													{
														hedef = lineCount;
														tmp = (string[])rowLines[lineCount];
													}
													else if(dz.Satir == 2)
													{
														hedef = lineCount + 1;
														tmp = (string[])rowLines[lineCount+1];
														plusone = true;
													}
													else
													{
														hedef = lineCount;
														tmp = (string[])rowLines[lineCount];
													}
												}
												lastdzkod = dz.Kod + "";
												switch (dz.Kod)
												{
													case 761: //stok kodu
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.StokKod, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 762: // stok adı
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.StokIsim, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 763: // miktar
														// The quantity shows EmanetMiktar plus
														// ParasalMiktar, while the total below uses
														// ParasalMiktar alone. Amounts of 3 and 2 at Fiyat 5
														// print 5 and 10.00.
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:#,###0.###}", belge.EmanetMiktar + belge.ParasalMiktar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 764: // birim
														rowLines[hedef] = Ekle_Str(tmp, belge.Birim, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 765: // Fiyat
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:#,###0.0000}",belge.Fiyat), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 766: // Toplam
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:#,###0.00}",belge.ParasalMiktar * belge.Fiyat), dz.Sutun, dz.Gen, dz.Hizala);
														break;
												}
											}
											lineCount++;
											if(plusone == true)
											{
												lineCount++;
											}
										}
									}
									break;
								// Received deposits are the Gc 1 entries of the same list. They
								// have their own resume index, lastaldepozitinx.
								case 780: //depozito alınan kalem bilgileri
									if (isAlDepozitFirst == true)
									{
										lastaldepozitinx = 0;
										isAlDepozitFirst = false;
									}
									lineCount = ii;
									int lineCountIYISayfaAlDepo = 1;
									for (cnt = lastaldepozitinx; cnt < fatura.BelgeDepozitKalem.Count; cnt++)
									{
										lastaldepozitinx = cnt;
										// Page limit counting works as for given deposits: Gc -1
										// entries count here too, although they are skipped.
										if (isNakYekun == true && lineCountIYISayfaAlDepo > KalemCount)
										{
											break;
										}
										lineCountIYISayfaAlDepo++;
										plusone = false;
										belge = (TBelgeDetay)fatura.BelgeDepozitKalem[cnt];
										if (belge != null && belge.Gc == 1)
										{
											for (ll = 0; ll < aryDz.Count;ll++)
											{
												dz = (TFaturaDizayn)aryDz[ll];
												//for row with multi lines
												if ((dz.Kod > 780) && (dz.Kod < 790))
												{
													if (dz.Satir == 1)
													{
														hedef = lineCount;
														tmp = (string[])rowLines[lineCount];
													}
													else if(dz.Satir == 2)
													{
														hedef = lineCount + 1;
														tmp = (string[])rowLines[lineCount+1];
														plusone = true;
													}
													else
													{
														hedef = lineCount;
														tmp = (string[])rowLines[lineCount];
													}
												}
												lastdzkod = dz.Kod + "";
												switch (dz.Kod)
												{
													case 781: //stok kodu
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.StokKod, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 782: // stok adı
														rowLines[hedef] = Ekle_Str(tmp, belge.Stok.StokIsim, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 783: // miktar
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:#,###0.###}", belge.EmanetMiktar + belge.ParasalMiktar), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 784: // birim
														rowLines[hedef] = Ekle_Str(tmp, belge.Birim, dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 785: // Fiyat
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:#,###0.0000}",belge.Fiyat), dz.Sutun, dz.Gen, dz.Hizala);
														break;
													case 786: // Toplam
														rowLines[hedef] = Ekle_Str(tmp, string.Format("{0:#,###0.00}",belge.ParasalMiktar * belge.Fiyat), dz.Sutun, dz.Gen, dz.Hizala);
														break;
												}
											}
											lineCount++;
											if(plusone == true)
											{
												lineCount++;
											}
										}
									}
									break;
								// Codes 700 to 719 print the NoteX text from the design as a fixed
								// label.
								case 700: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 701: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 702: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 703: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 704: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 705: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 706: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 707: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 708: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 709: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 710: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 711: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 712: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 713: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 714: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 715: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 716: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 717: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 718: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
								case 719: // dizayn notu
									rowLines[ii] = Ekle_Str(tmp, dz.Not, dz.Sutun, dz.Gen, dz.Hizala);
									break;
							}
						}
					}
				}
				ar = "16";
				if (pYazdir)
				{
					ar = "17";
					// In carried-total mode the page goes into the shared SDPE2 at its page
					// offset; otherwise it is printed at once through its own engine.
					if (isNakYekun == true)
					{
						Yazdir_NakYekunPrinter(SDPE2, rowLines, PageWidth, PageHeight);
					}
					else
					{
						Yazdir_Printer(rowLines, PageWidth, PageHeight);
					}
					ar = "18";
				}
				ar = "19";
				
				rowLines.Clear();
				rowLines = null;
				System.GC.Collect();
			}
			catch (Exception e)
			{
				// The message shows the last ar marker and the field code in hand. A failure
				// inside an item column, for example, shows a marker such as "k/603:12", which
				// gives the field code and lineCount.
				TGenelFuncs.Goster_HataMsg(e.Message, ar + ":Fatura Dizayn Hazırla(" + lastdzkod + ")", baglanti);
			}
		}

		/// <summary>
		/// Entry point for documents. It picks the design code by FisBelgeTip and FisBelgeTur and
		/// loads the design into aryDz. It then lays out one page or, when the design has an 802
		/// entry, as many pages as KalemCount requires, and all of those pages share one engine.
		/// With pIsYazdir false, the layout still runs but nothing is printed.
		/// </summary>
		public Boolean Yazdir_Fatura(bool pIsYazdir)
		{
			// The method returns true on every path, and errors are reported only through the
			// toast in the catch below.
			Boolean ret = true;

			try {
				TSorgu sr = new TSorgu (baglanti);
				TFaturaDizayn dz;
				String dzkod = "";

				// btAracYuk uses SvIrsDz, and a document type not listed here leaves dzkod empty.
				if (fatura.FisBelgeTip == TFisBelgeTip.btSayim) {
					dzkod = baglanti.Parametre.ASipDz;
				
				} else if (fatura.FisBelgeTip == TFisBelgeTip.btSiparis) {
					if (fatura.FisBelgeTur == TFisBelgeTur.btAlis) {

						dzkod = baglanti.Parametre.SSipDz;

					} else {
						dzkod = baglanti.Parametre.ASipDz;
					}
				} else if (fatura.FisBelgeTip == TFisBelgeTip.btIrsaliye) {
					if (fatura.FisBelgeTur == TFisBelgeTur.btAlis) {
						dzkod = baglanti.Parametre.AIrsDz;
					} else {
						dzkod = baglanti.Parametre.SIrsDz;
					}
				} else if (fatura.FisBelgeTip == TFisBelgeTip.btFatura) {
					if (fatura.FisBelgeTur == TFisBelgeTur.btAlis) {
						dzkod = baglanti.Parametre.AFatDz;
					} else {
						dzkod = baglanti.Parametre.SFatDz;
					}
				} else if (fatura.FisBelgeTip == TFisBelgeTip.btAracYuk) {
					dzkod = baglanti.Parametre.SvIrsDz;
				}

				sr.Sorgu_Ac ("SELECT * FROM TblPdaDizayn " +
				"WHERE SirketKod = '" + Sql_Str(baglanti.SirketKod) + "' " +
				"AND DzKod = '" + Sql_Str(dzkod) + "' ORDER BY Satir");
				while (sr.Kayit_Sonraki ()) {
					dz = new TFaturaDizayn ();
					dz.Kod = Convert.ToInt32 (sr.Kayit_Deger ("Kod"));
					dz.Satir = Convert.ToInt32 (sr.Kayit_Deger ("Satir"));
					dz.Sutun = Convert.ToInt32 (sr.Kayit_Deger ("Sutun"));
					dz.Gen = Convert.ToInt32 (sr.Kayit_Deger ("Genislik"));
					dz.Not = sr.Kayit_Deger ("NoteX").ToString ();
					// Unlike the receipt methods, this reads the alignment and the format string,
					// so Hizala and Formul take effect in Hazirla_Fatura.
					dz.Hizala = Convert.ToInt32 (sr.Kayit_Deger ("Hiza"));
					dz.Formul = sr.Kayit_Deger ("Format").ToString ();
					// YazDur values 0 to 4 map to the page rules, and any other value leaves the
					// TFaturaDizayn default.
					if (Convert.ToInt32 (sr.Kayit_Deger ("YazDur")) == 0) {
						dz.YazDur = TYazDur.ydHerSayfa;
					} else if (Convert.ToInt32 (sr.Kayit_Deger ("YazDur")) == 1) {
						dz.YazDur = TYazDur.ydIlkHaric;
					} else if (Convert.ToInt32 (sr.Kayit_Deger ("YazDur")) == 2) {
						dz.YazDur = TYazDur.ydIlkSayfa;
					} else if (Convert.ToInt32 (sr.Kayit_Deger ("YazDur")) == 3) {
						dz.YazDur = TYazDur.ydSonHaric;
					} else if (Convert.ToInt32 (sr.Kayit_Deger ("YazDur")) == 4) {
						dz.YazDur = TYazDur.ydSonSayfa;
					}

					// Kod 1 sets the page size, 801 the items per page, and 802 turns on
					// carried-total mode. These entries stay in aryDz, where the 802 entry also
					// prints the carried total.
					if (dz.Kod == 1) {
						PageHeight = dz.Satir;
						PageWidth = dz.Sutun;
					} else if (dz.Kod == 801) {
						KalemCount = dz.Satir;
					} else if (dz.Kod == 802) {
						// Only the exact note "BRUT" selects the gross page total; any other note
						// keeps the net rule.
						isSayfaToplamBrut = (dz.Not == "BRUT");
						isNakYekun = true;
					}
				
					aryDz.Add (dz);
				}
			
				sr.Kapat ();
				sr = null;

				// btSayim documents get a page height of item count plus 6, which replaces the Kod
				// 1 height so that all lines fit on one page.
				if (fatura.FisBelgeTip == TFisBelgeTip.btSayim) {
					PageHeight = fatura.BelgeKalem.Count + 6;
				}
			
				if (isNakYekun == true) {
					totalpage = 0;
					int st = 0;
					// Pages needed are the item count divided by KalemCount, rounded up, so 25
					// items at 10 per page give 3. With items present and a KalemCount of 0, st
					// never grows and the loop doesn't end.
					while (st < fatura.BelgeKalem.Count) {
						totalpage += 1;
						st += KalemCount;
					}
					// No items gives 0 pages from the loop, so one page is still laid out.
					if (totalpage == 0) {
						totalpage = 1;
					}
				
					if (pIsYazdir == true) {
			
						SDPE2 = new SmartDevicePrintEngine ();
						SDPE2.baglanti = baglanti;
						// The port is assigned as it is, including "TEST", unlike in
						// Yazdir_Printer.
						SDPE2.Port = baglanti.Parametre.YazPort;

					}
					// Each pass advances sayfano and copies the running total before the page, so
					// page n's carried total is the sum of pages 1 to n-1. The last pass gets
					// pIsLast true.
					for (int pageslen = 0; pageslen < totalpage; pageslen++) {
						sayfano += 1;
						nakliyeyekun = sayfatoplam;
						Hazirla_Fatura (1, pIsYazdir, pageslen + 1 == totalpage);
						// From the second page on, sales waybills and sales invoices take a new
						// series number. The number is fetched after a page is laid out, for the
						// following page, so none is fetched after the last page.
						if (pageslen + 1 != totalpage) {
							if (fatura.FisBelgeTip == TFisBelgeTip.btIrsaliye) {
								if (fatura.FisBelgeTur == TFisBelgeTur.btSatis) {
									fatura.BelgeNo = fatura.Al_IrsSeriSira ();
								}
							} else if (fatura.FisBelgeTip == TFisBelgeTip.btFatura) {
								if (fatura.FisBelgeTur == TFisBelgeTur.btSatis) {
									fatura.BelgeNo = fatura.Al_FaturaSeriSira ();
								}
							}
						}
					}
					// Print runs once, after all pages have been written into the tall shared
					// page.
					if (pIsYazdir == true) {
						SDPE2.Print (isSlip);
						SDPE2.Dispose ();
						SDPE2 = null;
					}
					System.GC.Collect ();
				} else {
					// Single-page path: totalpage is 0, sayfano isn't advanced, and the one call
					// is marked as the last page.
					totalpage = 0;
					Hazirla_Fatura (1, pIsYazdir, true);
				}
			
				// The design list is released here, so each instance lays out one document.
				aryDz.Clear ();
				aryDz = null;
			
				System.GC.Collect ();
			} catch (Exception e) {
				// The toast must be shown from the UI thread, so it is posted through
				// RunOnUiThread with the message of the caught exception.
				baglanti.activity.RunOnUiThread(() =>
						{
							baglanti.activity.OnContentChanged();
							Toast.MakeText(baglanti.activity,e.Message,ToastLength.Long).Show();
						});
			}
			return ret;
		}
	}
}
