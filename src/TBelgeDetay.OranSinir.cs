/*
 * Checks one sales document line against the discount and unit price limits stored in
 * TblOranSinir, and warns the user about the first limit the line breaks. Kontrol_OranSinir works
 * in one of two ways. It can compound all twelve discount rates into one effective rate and look
 * up both rate and price limits. Or, given a single discount index, it looks up only that rate's
 * limit. Each lookup walks four levels (exact item and customer, item groups, customer groups,
 * both groups) and stops at the first level that returns a row, with SqlDeger escaping every code
 * joined into the query text.
 */
using System;
using System.Data.Common;
using Mono.Data.Sqlite;
using System.Web.Services.Protocols;
using Android.Net.Http;
using Android.Views.InputMethods;
using Android.Hardware;
namespace MelmeFen
{
	//... TBelgeDetay CLASS
	public partial class TBelgeDetay
	{
		//----------------------------------------------------------
		private static string SqlDeger(string pDeger)
		{
			// Returns null for null input. Otherwise every single quote becomes two, so a code
			// that contains a quote stays inside the quoted SQL literal it is joined into.
			return pDeger == null ? null : pDeger.Replace("'", "''");
		}
		//----------------------------------------------------------
		public bool Kontrol_OranSinir(int pIsk)
		{
			// Starts as accepted. Only a failed comparison below sets it to false.
			bool result = true;
			// Only sales documents are limited. Any other FisBelgeTur returns true without
			// touching the database.
			if (Belge.FisBelgeTur == TFisBelgeTur.btSatis)
			{
				TGenelFuncs gen = new TGenelFuncs();
				TSorgu sq = null;
				// Any exception from the queries or conversions lands in the catch. The catch
				// reports it, and the method then returns whatever result holds at that moment.
				try
				{
					//-- Oran Limit Kontrol --//
					double iskT = 0;
					//- 1.ISK
					double A1 = 0;
					// Discounts are compounded: each later rate applies to what remains of 100
					// after all earlier shares. Example: Isk1 10, Isk2 20 and Isk3 5 give A1 10,
					// A2 (100-10)*20/100 = 18 and A3 (100-28)*5/100 = 3.6, so the total is 31.6
					// rather than 35.
					if (Isk1 != 0)
					{
						A1 = Isk1;
					}
					//- 2.ISK
					double A2 = 0;
					if (Isk2 != 0)
					{
						// When Isk1 is zero the else branch takes Isk2 as it is. That equals the
						// compounded formula with A1 at zero: (100-0)*Isk2/100.
						if (A1 != 0)
						{
							A2 = ((100 - Isk1) * Isk2) / 100;
						}
						else
						{
							A2 = Isk2;
						}
					}
					//- 3.ISK
					double A3 = 0;
					if (Isk3 != 0)
					{
						// From the third rate on, the base is 100 minus the running sum of all
						// earlier shares. A zero rate anywhere in the chain only adds 0 and leaves
						// the later steps unchanged.
						A3 = ((100 - (A1 + A2)) * Isk3) / 100;
					}
					//- 4.ISK
					double A4 = 0;
					if (Isk4 != 0)
					{
						A4 = ((100 - (A1 + A2 + A3)) * Isk4) / 100;
					}
					//- 5.ISK
					double A5 = 0;
					if (Isk5 != 0)
					{
						A5 = ((100 - (A1 + A2 + A3 + A4)) * Isk5) / 100;
					}
					//- 6.ISK
					double A6 = 0;
					if (Isk6 != 0)
					{
						A6 = ((100 - (A1 + A2 + A3 + A4 + A5)) * Isk6) / 100;
					}
					//- 7.ISK
					double A7 = 0;
					if (Isk7 != 0)
					{
						A7 = ((100 - (A1 + A2 + A3 + A4 + A5 + A6)) * Isk7) / 100;
					}
					//- 8.ISK
					double A8 = 0;
					if (Isk8 != 0)
					{
						A8 = ((100 - (A1 + A2 + A3 + A4 + A5 + A6 + A7)) * Isk8) / 100;
					}
					//- 9.ISK
					double A9 = 0;
					if (Isk9 != 0)
					{
						A9 = ((100 - (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8)) * Isk9) / 100;
					}
					//- 10.ISK
					double A10 = 0;
					if (Isk10 != 0)
					{
						// Example: with all twelve rates at 10 the total is about 71.8 and not
						// 120, because each step takes 10 percent of a shrinking remainder.
						A10 = ((100 - (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9)) * Isk10) / 100;
					}
					//- 11.ISK
					double A11 = 0;
					if (Isk11 != 0)
					{
						A11 = ((100 - (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10)) * Isk11) / 100;
					}
					//- 12.ISK
					double A12 = 0;
					if (Isk12 != 0)
					{
						A12 = ((100 - (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11)) * Isk12) / 100;
					}
					//- TOPLAM
					iskT = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12;

					// One query object serves every lookup in turn. Each Sorgu_Ac opens the next
					// query on it, and it is closed and disposed after the last one, or in the
					// catch when a lookup fails.
					sq = new TSorgu(baglanti);
					TOranSinir aSinir = new TOranSinir();
					// -1 marks a limit that was not found. The fallback chain tests IskAlt or
					// FiyatAlt against -1 to decide whether to search the next level, and the
					// final checks ignore any bound of -1. A stored bound of -1 therefore acts
					// like a missing one.
					aSinir.FiyatAlt = -1;
					aSinir.FiyatUst = -1;
					aSinir.IskAlt = -1;
					aSinir.IskUst = -1;
					// pT receives the single rate picked by pIsk. It stays 0 when pIsk is outside
					// 1 to 12.
					double pT = 0;
					// pIsk -1 means check the whole line: the compounded total against rate limits
					// with SinirTip O, and the unit price against limits with SinirTip F. Any
					// other value checks one discount rate and skips the price check.
					if (pIsk == -1)
					{
						//- STOK & CARI
						sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
									"FROM TblOranSinir " +
									" WHERE     SKod = '" + SqlDeger(StokKod) + "' " +
									"   AND STip = 'S' " +
									"   AND CKod = '" + SqlDeger(Belge.CariKod) + "' " +
									"   AND CTip = 'C' " +
									"   AND IsKalem = 1 " +
									"   AND SinirTip = 'O' ");
						// Only the first returned row is used. The exact item and customer match
						// is the most specific level, so when it exists no group level is
						// searched.
						if(sq.Kayit_Sonraki())
						{
							// Both bounds are always read from the same row, so IskAlt and IskUst
							// never come from different levels unless a row stores -1 as its lower
							// bound.
							aSinir.IskAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
							aSinir.IskUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
						}
						//- STOK GRUP
						if(aSinir.IskAlt == -1)
						{
							// Second level: the item's ten group codes, each paired with its group
							// number as STip, for this customer. Several groups may hold limits,
							// and ordering by STip descending decides which row comes first and
							// wins.
							sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
										"FROM TblOranSinir " +
										" WHERE STIP <> 'S' " +
										"   AND ( " +
										"        (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10') " +
										"       ) " +
										"   AND CKod = '" + SqlDeger(Belge.CariKod) + "' " +
										"   AND CTip = 'C' " +
										"   AND IsKalem = 1 " +
										"   AND SinirTip = 'O' " +
										"  ORDER BY STip DESC ");
							if (sq.Kayit_Sonraki()) {
								aSinir.IskAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
								aSinir.IskUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
							}
						}
						//- CARI GRUP
						if(aSinir.IskAlt == -1)
						{
							// Third level: this exact item against any of the customer's ten group
							// codes, with CTip carrying the group number. The first row in
							// descending CTip order is taken.
							sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
										"FROM TblOranSinir " +
										" WHERE SKod = '" + SqlDeger(StokKod) + "' " +
										"   AND STip = 'S' " +
										"   AND ( " +
										"        (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10') " +
										"       ) " +
										"   AND CTip <> 'C' " +
										"   AND IsKalem = 1 " +
										"   AND SinirTip = 'O' " +
										"  ORDER BY CTip DESC ");
							if(sq.Kayit_Sonraki())
							{
								aSinir.IskAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
								aSinir.IskUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
							}
						}
						//- STK & CARI GRUP
						if(aSinir.IskAlt == -1)
						{
							// Fourth level: item groups and customer groups together. It is tried
							// only when no row was found with either the exact item or the exact
							// customer. Rows are ordered by STip and then CTip, both descending,
							// and only the first is read.
							sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
										"FROM TblOranSinir " +
										" WHERE STip <> 'S' " +
										"   AND ( " +
										"        (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10') " +
										"       ) " +
										"   AND ( " +
										"        (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10') " +
										"       ) " +
										"   AND CTip <> 'C' " +
										"   AND IsKalem = 1 " +
										"   AND SinirTip = 'O' " +
										"  ORDER BY STip DESC, CTip DESC ");
							if(sq.Kayit_Sonraki())
							{
								aSinir.IskAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
								aSinir.IskUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
							}
						}
						//-------------------------------------------------------
						//- STOK & CARI
						sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
									"FROM TblOranSinir " +
									" WHERE     SKod = '" + SqlDeger(StokKod) + "' " +
									"   AND STip = 'S' " +
									"   AND CKod = '" + SqlDeger(Belge.CariKod) + "' " +
									"   AND CTip = 'C' " +
									"   AND IsKalem = 1 " +
									"   AND SinirTip = 'F' ");
						// Price limits run the same four-level chain independently of the rate
						// chain and fill FiyatAlt and FiyatUst. A line can therefore get its price
						// limit from one level and its rate limit from another.
						if(sq.Kayit_Sonraki())
						{
							aSinir.FiyatAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
							aSinir.FiyatUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
						}
						//- STOK GRUP
						if(aSinir.FiyatAlt == -1)
						{
							// Item-group level for price limits. It runs only when the exact item
							// and customer price row was missing, and uses the same descending
							// STip order as for rates.
							sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
										"FROM TblOranSinir " +
										" WHERE STIP <> 'S' " +
										"   AND ( " +
										"        (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10') " +
										"       ) " +
										"   AND CKod = '" + SqlDeger(Belge.CariKod) + "' " +
										"   AND CTip = 'C' " +
										"   AND IsKalem = 1 " +
										"   AND SinirTip = 'F' " +
										"  ORDER BY STip DESC ");
							if(sq.Kayit_Sonraki())
							{
								aSinir.FiyatAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
								aSinir.FiyatUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
							}
						}
						//- CARI GRUP
						if(aSinir.FiyatAlt == -1)
						{
							// Customer-group level for price limits, ordered by CTip descending as
							// for rates.
							sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
										"FROM TblOranSinir " +
										" WHERE SKod = '" + SqlDeger(StokKod) + "' " +
										"   AND STip = 'S' " +
										"   AND ( " +
										"        (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10') " +
										"       ) " +
										"   AND CTip <> 'C' " +
										"   AND IsKalem = 1 " +
										"   AND SinirTip = 'F' " +
										"  ORDER BY CTip DESC ");
							if(sq.Kayit_Sonraki())
							{
								aSinir.FiyatAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
								aSinir.FiyatUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
							}
						}
						//- STK & CARI GRUP
						if(aSinir.FiyatAlt == -1)
						{
							// Last price level. If it returns nothing, FiyatAlt stays -1 and the
							// price check below is skipped.
							sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
										"FROM TblOranSinir " +
										" WHERE STip <> 'S' " +
										"   AND ( " +
										"        (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10') " +
										"       ) " +
										"   AND ( " +
										"        (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10') " +
										"       ) " +
										"   AND CTip <> 'C' " +
										"   AND IsKalem = 1 " +
										"   AND SinirTip = 'F' " +
										"  ORDER BY STip DESC, CTip DESC ");
							if(sq.Kayit_Sonraki())
							{
								aSinir.FiyatAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
								aSinir.FiyatUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
							}
						}
					}
					else
					{
						//-------------------------------------------------------
						if (pIsk == 1)
						{
							// Picks the one discount the caller asks about. The compounded iskT
							// from above is overwritten below, so only this rate is compared.
							pT = Isk1;
						}
						else if (pIsk == 2)
						{
							pT = Isk2;
						}
						else if (pIsk == 3)
						{
							pT = Isk3;
						}
						else if (pIsk == 4)
						{
							pT = Isk4;
						}
						else if (pIsk == 5)
						{
							pT = Isk5;
						}
						else if (pIsk == 6)
						{
							pT = Isk6;
						}
						else if (pIsk == 7)
						{
							pT = Isk7;
						}
						else if (pIsk == 8)
						{
							pT = Isk8;
						}
						else if (pIsk == 9)
						{
							pT = Isk9;
						}
						else if (pIsk == 10)
						{
							pT = Isk10;
						}
						else if (pIsk == 11)
						{
							pT = Isk11;
						}
						else if (pIsk == 12)
						{
							pT = Isk12;
						}
						// From here iskT is the raw single rate. For example, Isk3 = 7 is checked
						// as 7 no matter what Isk1 and Isk2 hold.
						iskT = pT;

						string pSinirTip = "";
						// SinirTip holds one character per rate: 1 to 9 use their digit, and 10,
						// 11 and 12 map to A, B and C. An index outside 1 to 12 keeps its number
						// text, and the queries look for that text as SinirTip.
						pSinirTip = pIsk.ToString();
						if(pIsk == 10)
						{
							pSinirTip = "A";
						}
						else if(pIsk == 11)
						{
							pSinirTip = "B";
						}
						else if(pIsk == 12)
						{
							pSinirTip = "C";
						}

						//- STOK & CARI
						sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
									"FROM TblOranSinir " +
									" WHERE     SKod = '" + SqlDeger(StokKod) + "' " +
									"   AND STip = 'S' " +
									"   AND CKod = '" + SqlDeger(Belge.CariKod) + "' " +
									"   AND CTip = 'C' " +
									"   AND IsKalem = 1 " +
									"   AND SinirTip = '" + pSinirTip + "' ");
						// Same four levels as the whole-line check, filtered by this rate's
						// SinirTip. FiyatAlt and FiyatUst stay -1 on this path.
						if(sq.Kayit_Sonraki())
						{
							aSinir.IskAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
							aSinir.IskUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
						}
						//- STOK GRUP
						if(aSinir.IskAlt == -1)
						{
							// Item-group level for the single rate, with the same descending STip
							// order.
							sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
										"FROM TblOranSinir " +
										" WHERE STIP <> 'S' " +
										"   AND ( " +
										"        (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10') " +
										"       ) " +
										"   AND CKod = '" + SqlDeger(Belge.CariKod) + "' " +
										"   AND CTip = 'C' " +
										"   AND IsKalem = 1 " +
										"   AND SinirTip = '" + pSinirTip + "' " +
										"  ORDER BY STip DESC ");
							if (sq.Kayit_Sonraki()) {
								aSinir.IskAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
								aSinir.IskUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
							}
						}
						//- CARI GRUP
						if(aSinir.IskAlt == -1)
						{
							// Customer-group level for the single rate, with the same descending
							// CTip order.
							sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
										"FROM TblOranSinir " +
										" WHERE SKod = '" + SqlDeger(StokKod) + "' " +
										"   AND STip = 'S' " +
										"   AND ( " +
										"        (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10') " +
										"       ) " +
										"   AND CTip <> 'C' " +
										"   AND IsKalem = 1 " +
										"   AND SinirTip = '" + pSinirTip + "' " +
										"  ORDER BY CTip DESC ");
							if(sq.Kayit_Sonraki())
							{
								aSinir.IskAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
								aSinir.IskUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
							}
						}
						//- STK & CARI GRUP
						if(aSinir.IskAlt == -1)
						{
							// Both-groups level for the single rate. If it finds nothing, IskAlt
							// stays -1 and no rate bound is enforced.
							sq.Sorgu_Ac("SELECT AltSinir,UstSinir " +
										"FROM TblOranSinir " +
										" WHERE STip <> 'S' " +
										"   AND ( " +
										"        (SKod = '" + SqlDeger(Stok.Grup1Kod) + "' AND STip='1') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup2Kod) + "' AND STip='2') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup3Kod) + "' AND STip='3') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup4Kod) + "' AND STip='4') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup5Kod) + "' AND STip='5') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup6Kod) + "' AND STip='6') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup7Kod) + "' AND STip='7') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup8Kod) + "' AND STip='8') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup9Kod) + "' AND STip='9') " +
										"        OR (SKod = '" + SqlDeger(Stok.Grup10Kod) + "' AND STip='10') " +
										"       ) " +
										"   AND ( " +
										"        (CKod = '" + SqlDeger(Belge.Cari.Grup1Kod) + "' AND CTip='1') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup2Kod) + "' AND CTip='2') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup3Kod) + "' AND CTip='3') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup4Kod) + "' AND CTip='4') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup5Kod) + "' AND CTip='5') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup6Kod) + "' AND CTip='6') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup7Kod) + "' AND CTip='7') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup8Kod) + "' AND CTip='8') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup9Kod) + "' AND CTip='9') " +
										"        OR (CKod = '" + SqlDeger(Belge.Cari.Grup10Kod) + "' AND CTip='10') " +
										"       ) " +
										"   AND CTip <> 'C' " +
										"   AND IsKalem = 1 " +
										"   AND SinirTip = '" + pSinirTip + "' " +
										"  ORDER BY STip DESC, CTip DESC ");
							if(sq.Kayit_Sonraki())
							{
								aSinir.IskAlt = Convert.ToDouble(sq.Kayit_Deger("AltSinir"));
								aSinir.IskUst = Convert.ToDouble(sq.Kayit_Deger("UstSinir"));
							}
						}
					}
					// Closes and releases the shared query object once all lookups are done.
					// Nothing below reads the database.
					sq.Kapat();
					sq.Dispose();
					sq = null;

					//- Fiyat Limit
					double fUst = aSinir.FiyatUst;
					// Bounds are scaled when the line's Birim is unit 2, 3 or 4 of the item. Both
					// bounds are multiplied by that unit's Payda and divided by its Pay. Example:
					// FiyatUst 5 with Payda2 12 and Pay2 1 becomes 60 for a line in Birim2.
					double fAlt = aSinir.FiyatAlt;
					// A line whose Birim matches none of Birim1 to Birim4 keeps the bounds
					// unscaled.
					if (Birim != Stok.Birim1)
					{
						if (Birim == Stok.Birim2)
						{
							// A missing bound of -1 is scaled too, for example to -12. That is why
							// the price check below tests the unscaled FiyatAlt for -1 before it
							// uses fAlt and fUst.
							fUst = (fUst * Stok.Payda2) / Stok.Pay2;
							fAlt = (fAlt * Stok.Payda2) / Stok.Pay2;
						}
						else if (Birim == Stok.Birim3)
						{
							fUst = (fUst * Stok.Payda3) / Stok.Pay3;
							fAlt = (fAlt * Stok.Payda3) / Stok.Pay3;
						}
						else if (Birim == Stok.Birim4)
						{
							fUst = (fUst * Stok.Payda4) / Stok.Pay4;
							fAlt = (fAlt * Stok.Payda4) / Stok.Pay4;
						}
					}
					//- KONTROL
					if (aSinir != null)
					{
						// Checks stop at the first failure and show one message with the range as
						// [lower-upper]. The lower discount bound is tested before the upper, and
						// the price is reached only when the discount is in range.
						if (aSinir.IskAlt > -1 && iskT < aSinir.IskAlt)
						{
							TGenelFuncs.Goster_Msg(TMessage.msg_ISKALTSINIR + " [" + aSinir.IskAlt.ToString() + "-" + aSinir.IskUst + "]", baglanti.activity);
							result = false;
						}
						else if (aSinir.IskUst > -1 && iskT > aSinir.IskUst)
						{
							// The upper bound is tested on its own. A row whose lower bound is -1
							// can still limit the rate from above.
							TGenelFuncs.Goster_Msg(TMessage.msg_ISKUSTSINIR + " [" + aSinir.IskAlt.ToString() + "-" + aSinir.IskUst + "]", baglanti.activity);
							result = false;
						}
						else if (pIsk == -1)
						{
							// Price is checked only for the whole-line call and only when a price
							// row was found. The comparison uses the unit-scaled bounds.
							if(aSinir.FiyatAlt != -1)
							{
								// Example: bounds 2 to 5 stored for Birim1, with the line in
								// Birim2, Payda2 12 and Pay2 1, become 24 to 60. A Fiyat of 20 is
								// then rejected as too low.
								if (fAlt > -1 && Fiyat < fAlt)
								{
									TGenelFuncs.Goster_Msg(TMessage.msg_FYALTSINIR + " [" + fAlt.ToString() + "-" + fUst.ToString() + "]", baglanti.activity);
									result = false;
								}
								else if (fUst > -1 && Fiyat > fUst)
								{
									TGenelFuncs.Goster_Msg(TMessage.msg_FYUSTSINIR + " [" + fAlt.ToString() + "-" + fUst.ToString() + "]", baglanti.activity);
									result = false;
								}
								else
								{
									// The price is within both bounds, or the failing side's bound
									// is -1 after scaling.
									result = true;
								}
							}
							else
							{
								result = true;
							}
						}
						else
						{
							result = true;
						}
					}
					aSinir = null;
				}
				catch (Exception ex)
				{
					// The error message names this method and is shown on the connection's
					// activity. result is left as it was.
					TGenelFuncs.Goster_HataMsg(ex.Message, "Kontrol_OranSinir", baglanti);
					if (sq != null)
					{
						sq.Kapat();
						sq.Dispose();
						sq = null;
					}
				}
			}
			// Returns true when the document is not a sale, no limit applies, or every value is
			// within its bounds. Returns false after a warning has been shown.
			return result;
		}
	}
}
