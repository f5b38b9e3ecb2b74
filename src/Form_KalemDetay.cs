/*
 * Builds and wires the Android form that edits one line of a document for a single stock code. It
 * loads the layout, fills the controls either from an existing line (pInx is its index in
 * pBelge.BelgeKalem) or, when pInx is -1, from a temporary TBelgeDetay that is priced and
 * discounted but never added. It then attaches handlers for quantity edits, unit changes and Save.
 * Save runs limit checks on a temporary line, checks stock in the vehicle depot for some document
 * types, writes the form into the document's own line, shows the line list again and recalculates
 * the document. Flags in Parametre.EkParam and other Parametre fields decide which controls are
 * shown or enabled, and a setup failure is shown as a toast.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Media;
using Android.Telephony;
using Android.Bluetooth;
using Android.Net.Wifi;
using Android.Net;
using Java.Util;
using Java.IO;
using Android.Text;
using ZXing.Mobile;

namespace MelmeFen {
	/// <summary>
	/// Has no fields. The whole form is one static method, and its state lives in the locals that
	/// the event handlers capture (the controls, stk2, isbekle, ilkSecim).
	/// </summary>
	public class Form_KalemDetay {

		/// <summary>
		/// pInx is -1 for a new line; otherwise it must be a valid index into pBelge.BelgeKalem.
		/// pfrmKalemList is shown again after a successful save or from the list button, and
		/// pfrmBelge provides aracDepoList for the depot check on Save.
		/// </summary>
		public static void Prepare_Form(ActivityController _ac, TBelge pBelge, Form_Belge pfrmBelge, Form_SipKalemList pfrmKalemList, String pStokKod, int pInx) {
			// Collects generation 0 before the new view is built. A full collection follows at the
			// end of setup.
			GC.Collect(0);
			bool isbekle = false;
			try {
				// Replaces the activity's current view. Every FindViewById below depends on this
				// layout, and a control missing from it gives null and a NullReferenceException on
				// first use, which goes to the toast in the outer catch.
				_ac.appActivity.SetContentView (Resource.Layout.Form_KalemDetay);

				Spinner cbnBirim = (Spinner)_ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnBirim);
				Spinner cbnCikisTip = (Spinner)_ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnCikisTip);
				EditText edtMiktar = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtMiktar);
				EditText edtFiyat = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtFiyat);
				EditText edtAcklm = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtAcklm);
				TextView lblStokKod = (TextView)_ac.appActivity.FindViewById<TextView>(Resource.Id.lblStokKod);
				TextView lblisk1 = (TextView)_ac.appActivity.FindViewById<TextView>(Resource.Id.lblisk1);
				TextView lblisk2 = (TextView)_ac.appActivity.FindViewById<TextView>(Resource.Id.lblisk2);
				TextView lblisk3 = (TextView)_ac.appActivity.FindViewById<TextView>(Resource.Id.lblisk3);
				TextView lblisk4 = (TextView)_ac.appActivity.FindViewById<TextView>(Resource.Id.lblisk4);
				TextView lblisk5 = (TextView)_ac.appActivity.FindViewById<TextView>(Resource.Id.lblisk5);
				TextView lblisk6 = (TextView)_ac.appActivity.FindViewById<TextView>(Resource.Id.lblisk6);
				TextView lblisk7 = (TextView)_ac.appActivity.FindViewById<TextView>(Resource.Id.lblisk7);
				TextView lblisk8 = (TextView)_ac.appActivity.FindViewById<TextView>(Resource.Id.lblisk8);
				TextView lblDepMik = (TextView)_ac.appActivity.FindViewById<TextView>(Resource.Id.lblDepMik);
				EditText edtisk1 = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtisk1);
				EditText edtisk2 = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtisk2);
				EditText edtisk3 = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtisk3);
				EditText edtisk4 = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtisk4);
				EditText edtisk5 = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtisk5);
				EditText edtisk6 = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtisk6);
				EditText edtisk7 = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtisk7);
				EditText edtisk8 = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtisk8);
				EditText edtVadeGun = (EditText)_ac.appActivity.FindViewById<EditText>(Resource.Id.edtvadegun);

				// All eight discount label and box pairs start hidden. The loop over KosulTipList
				// shows only as many pairs as there are non-general condition types, and only when
				// IsIskGor is set.
				lblisk1.Visibility = ViewStates.Invisible;
				edtisk1.Visibility = ViewStates.Invisible;
				lblisk2.Visibility = ViewStates.Invisible;
				edtisk2.Visibility = ViewStates.Invisible;
				lblisk3.Visibility = ViewStates.Invisible;
				edtisk3.Visibility = ViewStates.Invisible;
				lblisk4.Visibility = ViewStates.Invisible;
				edtisk4.Visibility = ViewStates.Invisible;
				lblisk5.Visibility = ViewStates.Invisible;
				edtisk5.Visibility = ViewStates.Invisible;
				lblisk6.Visibility = ViewStates.Invisible;
				edtisk6.Visibility = ViewStates.Invisible;
				lblisk7.Visibility = ViewStates.Invisible;
				edtisk7.Visibility = ViewStates.Invisible;
				lblisk8.Visibility = ViewStates.Invisible;
				edtisk8.Visibility = ViewStates.Invisible;

				// EkParam is searched as plain text, so the flag may appear anywhere in it. Gone
				// removes the spinner from the layout, but it still gets its adapter below and its
				// SelectedItemId is still read on Save, where it stays at position 0 ("N").
				if (_ac.baglanti.Parametre.EkParam.IndexOf(_ac.baglanti.Parametre._PRM_CIKISTIPKAPALI) != -1) {
					cbnCikisTip.Visibility = ViewStates.Gone;
				}

				TSorgu f = new TSorgu(_ac.baglanti);
				// Sums the depot quantities for this stock code and company. Each value is placed
				// inside a quoted SQL literal with its single quotes doubled.
				f.Sorgu_Ac("SELECT SUM(DepoMik) AS DepoMik FROM TblCokluStokDepo  WHERE StokKod = '" + (pStokKod ?? "").Replace("'", "''") + "'   AND SirketKod = '" + (Convert.ToString(_ac.baglanti.SirketKod) ?? "").Replace("'", "''") + "'");
				while (f.Kayit_Sonraki()) {
					try {
						// The format groups thousands and keeps up to three decimals, so 1234.5
						// shows as 1,234.5 under a comma-grouping culture. A value that can't be
						// converted, such as a SUM over no rows, is swallowed and the label keeps
						// its layout text.
						lblDepMik.Text = String.Format("{0:#,##0.###}",  Convert.ToDouble(f.Kayit_Deger("DepoMik")));
					} catch { }
				}
				// The query is closed and then disposed before the form goes on, so no reader
				// stays open while the user edits.
				f.Kapat();
				f.Dispose();
				f = null;

				Button btnKalemList = (Button)_ac.appActivity.FindViewById<Button>(Resource.Id.btnKalemList);
				// Goes back to the line list without saving anything on this form.
				btnKalemList.Click += delegate {
					pfrmKalemList.Prepare_Form(_ac, pBelge, pfrmBelge);
                };

                Button btnKaydet = (Button)_ac.appActivity.FindViewById<Button>(Resource.Id.btnSave);

				// Save handler. Any exception inside it, including a non-integer due-day text in
				// Convert.ToInt32, is shown through Goster_HataMsg, and whatever was already
				// written to the line stays.
				btnKaydet.Click += delegate {
					try {
						// i keeps 1 when the quantity can't be parsed, and the box is reset to
						// "1". Later steps read edtMiktar.Text again, so they also see 1.
						double i = 1;
						try {
							i = TGenelFuncs.TextToDouble(edtMiktar.Text);
						} catch {
							edtMiktar.Text = "1";
						}
						bool ok = true;

                        // The adapter items are {"N","B"}, and an ArrayAdapter's item id is its
                        // position, so id 1 means "B". The limit pre-check is skipped for "B"
                        // lines and runs only when the ORANSINIR flag is in EkParam.
                        if (cbnCikisTip.SelectedItemId != 1) {
							if (_ac.baglanti.Parametre.EkParam.IndexOf(_ac.baglanti.Parametre._PRM_ORANSINIR) != -1) {
								// A throwaway line is filled from the form so that the limits are
								// tested before the document's own line is touched.
								TBelgeDetay v = new TBelgeDetay(_ac.baglanti);
								v.StokKod = pStokKod;
								v.Belge = pBelge;
								v.Stok.Kayit_Ac(pStokKod);
								if (cbnBirim.SelectedItemId == 0) {
									v.Birim = v.Stok.Birim1;
								} else if (cbnBirim.SelectedItemId == 1) {
									v.Birim = v.Stok.Birim2;
								} else if (cbnBirim.SelectedItemId == 2) {
									v.Birim = v.Stok.Birim3;
								} else if (cbnBirim.SelectedItemId == 3) {
									v.Birim = v.Stok.Birim4;
								}
								v.Belge = pBelge;
								v.Miktar = TGenelFuncs.TextToDouble(edtMiktar.Text);
								v.Isk1 = TGenelFuncs.TextToDouble(edtisk1.Text);
								v.Isk2 = TGenelFuncs.TextToDouble(edtisk2.Text);
								v.Isk3 = TGenelFuncs.TextToDouble(edtisk3.Text);
								v.Isk4 = TGenelFuncs.TextToDouble(edtisk4.Text);
								v.Isk5 = TGenelFuncs.TextToDouble(edtisk5.Text);
								v.Isk6 = TGenelFuncs.TextToDouble(edtisk6.Text);
								v.Isk7 = TGenelFuncs.TextToDouble(edtisk7.Text);
								v.Isk8 = TGenelFuncs.TextToDouble(edtisk8.Text);
								// An empty or non-integer due-day text throws here and ends the
								// save through the outer catch.
								v.VadeGun = Convert.ToInt32(edtVadeGun.Text);
								v.DovizFiyat = TGenelFuncs.TextToDouble(edtFiyat.Text);
								v.DovizKur = 1;
								v.Doviz = _ac.baglanti.Doviz;
								v.Fiyat = v.DovizFiyat;
								v.Acklm = edtAcklm.Text;
								// The checks run in order -1, then 1 through 8. The first false
								// result stops the chain, and ok then blocks the save.
								ok = v.Kontrol_OranSinir(-1);
								if (ok) {
									ok = v.Kontrol_OranSinir(1);
									if (ok) {
										ok = v.Kontrol_OranSinir(2);
										if (ok) {
											ok = v.Kontrol_OranSinir(3);
											if (ok) {
												ok = v.Kontrol_OranSinir(4);
												if (ok) {
													ok = v.Kontrol_OranSinir(5);
													if (ok) {
														ok = v.Kontrol_OranSinir(6);
														if (ok) {
															ok = v.Kontrol_OranSinir(7);
															if (ok) {
																ok = v.Kontrol_OranSinir(8);
															}
														}
													}
												}
											}
										}
									}
								}
								v.Dispose();
								v = null;
							} else {
								ok = true;
							}
						}
						if (ok) {
                            int inx = pInx;
							bool ztc = true;
							// The depot check runs only for sales invoices, sales dispatches and
							// btBirebir documents. Every other type goes straight on with ztc
							// true.
							if ((pBelge.FisBelgeTip == TFisBelgeTip.btFatura && pBelge.FisBelgeTur == TFisBelgeTur.btSatis) || ((pBelge.FisBelgeTip == TFisBelgeTip.btIrsaliye && pBelge.FisBelgeTur == TFisBelgeTur.btSatis) || (pBelge.FisBelgeTip == TFisBelgeTip.btBirebir))) {
								String stk_birim = "";
								// The unit text is resolved from a fresh stock record by spinner
								// position, because IsAracDepoMiktarVar takes the unit as a
								// string.
								TStok stk = new TStok(_ac.baglanti);
								stk.Kayit_Ac(pStokKod);
								if (cbnBirim.SelectedItemId == 0) {
									stk_birim = stk.Birim1;
								} else if (cbnBirim.SelectedItemId == 1) {
									stk_birim = stk.Birim2;
								} else if (cbnBirim.SelectedItemId == 2) {
									stk_birim = stk.Birim3;
								} else if (cbnBirim.SelectedItemId == 3) {
									stk_birim = stk.Birim4;
								}
								stk.Dispose();
								stk = null;
								// When this returns false, nothing below runs, the document is not
								// changed and the form stays open.
								ztc = TGenelFuncs.IsAracDepoMiktarVar(pBelge, pfrmBelge.aracDepoList, pStokKod, TGenelFuncs.TextToDouble(edtMiktar.Text), pInx, stk_birim, _ac.baglanti);
							}
							if (ztc) {
								if (pInx == -1) {
									// A new line is added to the document before any validation,
									// and inx becomes its index. The RemoveAt calls below depend
									// on that index.
									inx = pBelge.Ekle_BelgeKalem(pStokKod, true, false);
								}
								// k is the document's own line object. From here on, assignments
								// change the document directly, even when a later check returns
								// early; a new line is taken out again when the minimum or multiple
								// check fails.
								TBelgeDetay k = (TBelgeDetay)pBelge.BelgeKalem[inx];
								double pay = 1;
								double payda = 1;
								// Picks the conversion factors of the chosen unit. Position 3
								// (Birim4) and any other position leave both at 1.
								if (cbnBirim.SelectedItemId == 0) {
									pay = k.Stok.Pay1;
									payda = k.Stok.Payda1;
								} else if (cbnBirim.SelectedItemId == 1) {
									pay = k.Stok.Pay2;
									payda = k.Stok.Payda2;
								} else if (cbnBirim.SelectedItemId == 2) {
									pay = k.Stok.Pay3;
									payda = k.Stok.Payda3;
								}
								// Converts the quantity into the stock's base amount. For example,
								// Pay2 = 1, Payda2 = 12 and quantity 3 give i = 36. This is double
								// arithmetic, so a zero pay gives infinity or NaN rather than an
								// exception.
								i = i * payda / pay;
								if (k.Stok.SatisMin != 0) {
									// The minimum is compared with the converted amount. With
									// SatisMin 10, an i of 36 passes and an i of 5 fails.
									if (i < k.Stok.SatisMin) {
										TGenelFuncs.Goster_UyarMsg("Belirenen min.satış miktarının altında giriş yapamazsınız! Min:" + k.Stok.SatisMin, _ac.appActivity);
										ok = false;
										if (pInx == -1) { pBelge.BelgeKalem.RemoveAt(inx); }
										return;
									}
								}
								if (k.Stok.SatisKat != 0) {
									// The multiple check looks for a decimal point in the
									// quotient's text, with a comma first turned into a point. For
									// example, 36 / 12 = 3 gives "3" and passes, while 36 / 10 =
									// 3.6 gives "3.6" and fails.
									Double satKat = i / k.Stok.SatisKat;
									String satKatStr = satKat.ToString().Replace(",", ".");
									if (satKatStr.IndexOf(".") != -1) {
										TGenelFuncs.Goster_UyarMsg("Belirenen satış miktar katlarının haricinde giriş yapamazsınız! Kat:" + k.Stok.SatisKat, _ac.appActivity);
										ok = false;
										if (pInx == -1) { pBelge.BelgeKalem.RemoveAt(inx); }
										return;
									}
								}
								// From here the form values go into the document's own line. Birim
								// is picked by spinner position, as in the pre-check.
								k.StokKod = pStokKod;
								if (cbnBirim.SelectedItemId == 0) {
									k.Birim = k.Stok.Birim1;
								} else if (cbnBirim.SelectedItemId == 1) {
									k.Birim = k.Stok.Birim2;
								} else if (cbnBirim.SelectedItemId == 2) {
									k.Birim = k.Stok.Birim3;
								} else if (cbnBirim.SelectedItemId == 3) {
									k.Birim = k.Stok.Birim4;
								}
								// Position 1 of the exit type spinner stores "B" and every other
								// position stores "N".
								if (cbnCikisTip.SelectedItemId == 1) {
									k.CikisTip = "B";
								} else {
									k.CikisTip = "N";
								}
								// All twelve current discounts are saved so they can be restored
								// if the overall limit check -1 fails further down.
								double btis1 = k.Isk1;
								double btis2 = k.Isk2;
								double btis3 = k.Isk3;
								double btis4 = k.Isk4;
								double btis5 = k.Isk5;
								double btis6 = k.Isk6;
								double btis7 = k.Isk7;
								double btis8 = k.Isk8;
								double btis9 = k.Isk9;
								double btis10 = k.Isk10;
								double btis11 = k.Isk11;
								double btis12 = k.Isk12;
								// Miktar keeps the quantity as typed in the chosen unit, not the
								// converted i used for the minimum and multiple checks.
								k.Miktar = TGenelFuncs.TextToDouble(edtMiktar.Text);
								k.Isk1 = TGenelFuncs.TextToDouble(edtisk1.Text);
								k.Isk2 = TGenelFuncs.TextToDouble(edtisk2.Text);
								k.Isk3 = TGenelFuncs.TextToDouble(edtisk3.Text);
								k.Isk4 = TGenelFuncs.TextToDouble(edtisk4.Text);
								k.Isk5 = TGenelFuncs.TextToDouble(edtisk5.Text);
								k.Isk6 = TGenelFuncs.TextToDouble(edtisk6.Text);
								k.Isk7 = TGenelFuncs.TextToDouble(edtisk7.Text);
								k.Isk8 = TGenelFuncs.TextToDouble(edtisk8.Text);
								k.VadeGun = Convert.ToInt32(edtVadeGun.Text);
								k.Acklm = edtAcklm.Text;
								// A "B" line drops the eight entered discounts and gets BdlIsk 100
								// instead.
								if (k.CikisTip == "B") {
									k.Isk1 = 0;
									k.Isk2 = 0;
									k.Isk3 = 0;
									k.Isk4 = 0;
									k.Isk5 = 0;
									k.Isk6 = 0;
									k.Isk7 = 0;
									k.Isk8 = 0;
									k.BdlIsk = 100;
								}
								// The typed price is taken as the foreign-currency price with rate
								// 1, in the connection's currency, and Fiyat is set to the same
								// value.
								k.DovizFiyat = TGenelFuncs.TextToDouble(edtFiyat.Text);
								k.DovizKur = 1;
								k.Doviz = _ac.baglanti.Doviz;
								k.Fiyat = k.DovizFiyat;
								bool iskSinAsildi = false;
								// Without the ORANSINIR flag, no limit logic runs and the line is
								// accepted as written.
								if (_ac.baglanti.Parametre.EkParam.IndexOf(_ac.baglanti.Parametre._PRM_ORANSINIR) != -1) {
									string strUyar = "";
									// Condition limits are evaluated for p = 1 to 10. A result of
									// "-" only marks a limit as exceeded. Any other non-empty text
									// is collected as a warning, and that discount and its id are
									// cleared.
									for (int p = 1; p < 11; p++) {
										string u = k.Hesapla_KosulSinir(p);
										if (u == "-") {
											iskSinAsildi = true;
										} else if (u.Trim() != "") {
											strUyar += u;
											if (p == 1) {
												k.Isk1 = 0;
												k.Isk1Id = -1;
											} else if (p == 2) {
												k.Isk2 = 0;
												k.Isk2Id = -1;
											} else if (p == 3) {
												k.Isk3 = 0;
												k.Isk3Id = -1;
											} else if (p == 4) {
												k.Isk4 = 0;
												k.Isk4Id = -1;
											} else if (p == 5) {
												k.Isk5 = 0;
												k.Isk5Id = -1;
											} else if (p == 6) {
												k.Isk6 = 0;
												k.Isk6Id = -1;
											} else if (p == 7) {
												k.Isk7 = 0;
												k.Isk7Id = -1;
											} else if (p == 8) {
												k.Isk8 = 0;
												k.Isk8Id = -1;
											} else if (p == 9) {
												k.Isk9 = 0;
												k.Isk9Id = -1;
											} else if (p == 10) {
												k.Isk10 = 0;
												k.Isk10Id = -1;
											}
										}
									}
									if (strUyar.Trim() != "") {
										// The heading and the collected warnings are joined with
										// CR LF. The return leaves the form open, and the line
										// keeps the discounts that were just cleared.
										TGenelFuncs.Goster_UyarMsg("İskonto sinir kontrol uyarısı!" + Convert.ToChar(13) + Convert.ToChar(10) + strUyar, _ac.appActivity);
										ok = false;
										iskSinAsildi = true;
										return;
									} else {
										ok = true;
										// A "-" result skips all further checks, and ok stays
										// true, so the line is saved. Otherwise the overall check
										// -1 runs first, and its failure restores the saved
										// discounts.
										if (!iskSinAsildi) {
											ok = k.Kontrol_OranSinir(-1);
											if (!ok) {
												k.Isk1 = btis1;
												k.Isk2 = btis2;
												k.Isk3 = btis3;
												k.Isk4 = btis4;
												k.Isk5 = btis5;
												k.Isk6 = btis6;
												k.Isk7 = btis7;
												k.Isk8 = btis8;
												k.Isk9 = btis9;
												k.Isk10 = btis10;
												k.Isk11 = btis11;
												k.Isk12 = btis12;
											} else {
												// Check 5 runs only after -1 passes, and check 8
												// only after 5 passes. A failure sets ok false, so
												// the list is not shown and the user stays on the
												// form. For check 5, Isk5 is zeroed; for check 8,
												// the box shows the line's Isk8.
												ok = k.Kontrol_OranSinir(5);
												if (!ok) {
													k.Isk5 = 0;
													TGenelFuncs.Goster_UyarMsg("BÜTÇE için sınır aşıldı!", _ac.appActivity);
												} else {
													ok = k.Kontrol_OranSinir(8);
													if (!ok) {
														edtisk8.Text = k.Isk8.ToString();
														TGenelFuncs.Goster_UyarMsg("BÜTÇE 2 için sınır aşıldı!", _ac.appActivity);
													}
												}
											}
										}
									}
								} else {
									ok = true;
								}
								// After a successful save, the line list is prepared first and
								// then the document totals are recalculated.
								if (ok) {
									pfrmKalemList.Prepare_Form(_ac, pBelge, pfrmBelge);
									pBelge.Hesapla_Belge();
                                }
							}
						}
					} catch (Exception e2) {
						TGenelFuncs.Goster_HataMsg(e2.Message, "", _ac.baglanti);
					}
				};

				// Price editing follows IsFiyatDegis. A price typed into the box is what Save
				// stores.
				edtFiyat.Enabled = _ac.baglanti.Parametre.IsFiyatDegis;

				int lbl = 0;

				// lbl counts only the non-general condition types, so the nth such type names the
				// nth discount pair. For example, a list [general, A, B] puts A on pair 1 and B on
				// pair 2, and any type past the eighth matches no case. IsKilit disables the box,
				// but the IsIskDegis and budget blocks further down can override Enabled again.
				for (int i = 0; i < _ac.baglanti.KosulTipList.Count; i++) {
					if (((TKosulTip)_ac.baglanti.KosulTipList[i]).IsGenel == false) {
						lbl++;
						switch (lbl) {
							case 1 :
								lblisk1.Text = ((TKosulTip)_ac.baglanti.KosulTipList[i]).Kod;
								if (_ac.baglanti.Parametre.IsIskGor) {
									lblisk1.Visibility = ViewStates.Visible;
								}
								if (_ac.baglanti.Parametre.IsIskGor) {
									edtisk1.Visibility = ViewStates.Visible;
								}
								edtisk1.Enabled = !((TKosulTip)_ac.baglanti.KosulTipList[i]).IsKilit;
								break;
							case 2 :
								lblisk2.Text = ((TKosulTip)_ac.baglanti.KosulTipList[i]).Kod;
								if (_ac.baglanti.Parametre.IsIskGor) {
									lblisk2.Visibility = ViewStates.Visible;
								}
								if (_ac.baglanti.Parametre.IsIskGor) {
									edtisk2.Visibility = ViewStates.Visible;
								}
								edtisk2.Enabled = !((TKosulTip)_ac.baglanti.KosulTipList[i]).IsKilit;
								break;
							case 3 :
								lblisk3.Text = ((TKosulTip)_ac.baglanti.KosulTipList[i]).Kod;
								if (_ac.baglanti.Parametre.IsIskGor) {
									lblisk3.Visibility = ViewStates.Visible;
								}
								if (_ac.baglanti.Parametre.IsIskGor) {
									edtisk3.Visibility = ViewStates.Visible;
								}
								edtisk3.Enabled = !((TKosulTip)_ac.baglanti.KosulTipList[i]).IsKilit;
								break;
							case 4 :
								lblisk4.Text = ((TKosulTip)_ac.baglanti.KosulTipList[i]).Kod;
								if (_ac.baglanti.Parametre.IsIskGor) {
									lblisk4.Visibility = ViewStates.Visible;
								}
								if (_ac.baglanti.Parametre.IsIskGor) {
									edtisk4.Visibility = ViewStates.Visible;
								}
								edtisk4.Enabled = !((TKosulTip)_ac.baglanti.KosulTipList[i]).IsKilit;
								break;
							case 5 :
								lblisk5.Text = ((TKosulTip)_ac.baglanti.KosulTipList[i]).Kod;
								if (_ac.baglanti.Parametre.IsIskGor) {
									lblisk5.Visibility = ViewStates.Visible;
								}
								if (_ac.baglanti.Parametre.IsIskGor) {
									edtisk5.Visibility = ViewStates.Visible;
								}
								edtisk5.Enabled = !((TKosulTip)_ac.baglanti.KosulTipList[i]).IsKilit;
								break;
							case 6 :
								lblisk6.Text = ((TKosulTip)_ac.baglanti.KosulTipList[i]).Kod;
								if (_ac.baglanti.Parametre.IsIskGor) {
									lblisk6.Visibility = ViewStates.Visible;
								}
								if (_ac.baglanti.Parametre.IsIskGor) {
									edtisk6.Visibility = ViewStates.Visible;
								}
								edtisk6.Enabled = !((TKosulTip)_ac.baglanti.KosulTipList[i]).IsKilit;
								break;
							case 7 :
								lblisk7.Text = ((TKosulTip)_ac.baglanti.KosulTipList[i]).Kod;
								if (_ac.baglanti.Parametre.IsIskGor) {
									lblisk7.Visibility = ViewStates.Visible;
								}
								if (_ac.baglanti.Parametre.IsIskGor) {
									edtisk7.Visibility = ViewStates.Visible;
								}
								edtisk7.Enabled = !((TKosulTip)_ac.baglanti.KosulTipList[i]).IsKilit;
								break;
							case 8 :
								lblisk8.Text = ((TKosulTip)_ac.baglanti.KosulTipList[i]).Kod;
								if (_ac.baglanti.Parametre.IsIskGor) {
									lblisk8.Visibility = ViewStates.Visible;
								}
								if (_ac.baglanti.Parametre.IsIskGor) {
									edtisk8.Visibility = ViewStates.Visible;
								}
								edtisk8.Enabled = !((TKosulTip)_ac.baglanti.KosulTipList[i]).IsKilit;
								break;
						}
					}
				}

				// Position 0 "N" is the default. It is changed to "B" only when an existing line
				// was saved with "B".
				String[] items = new String[] { "N", "B" };
				ArrayAdapter<String> adapterCT = new ArrayAdapter<String>(_ac.appActivity, Resource.Layout.SpinnerItem, items);
				adapterCT.SetDropDownViewResource(Resource.Layout.SpinnerItem);
				cbnCikisTip.Adapter = adapterCT;
				cbnCikisTip.SetSelection(0, true);

				// Only non-empty units are listed, in order, and the spinner is preselected on the
				// stock's SatBirim, the last match winning.
				List<String> items2 = new List<String>();
				TStok stk2 = new TStok(_ac.baglanti);
				stk2.Kayit_Ac(pStokKod);
				lblStokKod.Text = stk2.StokKod + "," + stk2.StokIsim;
				if (stk2.Birim1 != "") {
					items2.Add(stk2.Birim1);
				}
				if (stk2.Birim2 != "") {
					items2.Add(stk2.Birim2);
				}
				if (stk2.Birim3 != "") {
					items2.Add(stk2.Birim3);
				}
				if (stk2.Birim4 != "") {
					items2.Add(stk2.Birim4);
				}
				ArrayAdapter<String> adapter = new ArrayAdapter<String>(_ac.appActivity, Resource.Layout.SpinnerItem, items2);
				adapter.SetDropDownViewResource(Resource.Layout.SpinnerItem);
				cbnBirim.Adapter = adapter;
				for (int i = 0; i < items2.Count; i++) {
					if (items2[i].ToString() == stk2.SatBirim) {
						cbnBirim.SetSelection(i, true);
					}
				}
				// These defaults are set before the quantity handler is attached, so they fire no
				// handler. edtisk1 is not reset here because both branches below fill it.
				edtMiktar.Text = "1";
				edtisk2.Text = "0";
				edtisk3.Text = "0";
				edtisk4.Text = "0";
				edtisk5.Text = "0";
				edtisk6.Text = "0";
				edtisk7.Text = "0";
				edtisk8.Text = "0";
				edtVadeGun.Text = "0";
				// An existing line is shown as saved. A null Acklm throws here, and the error ends
				// up in the setup toast.
				if (pInx != -1) {
					for (int i = 0; i < items2.Count; i++) {
						if (items2[i].ToString() == ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Birim) {
							cbnBirim.SetSelection(i, true);
						}
					}
					if (((TBelgeDetay)pBelge.BelgeKalem[pInx]).CikisTip == "B") {
						cbnCikisTip.SetSelection(1, true);
					}
					edtMiktar.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Miktar.ToString();
					edtisk1.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Isk1.ToString();
					edtisk2.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Isk2.ToString();
					edtisk3.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Isk3.ToString();
					edtisk4.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Isk4.ToString();
					edtisk5.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Isk5.ToString();
					edtisk6.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Isk6.ToString();
					edtisk7.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Isk7.ToString();
					edtisk8.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Isk8.ToString();
					edtVadeGun.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).VadeGun.ToString();
					edtAcklm.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Acklm.ToString();
					edtFiyat.Text = ((TBelgeDetay)pBelge.BelgeKalem[pInx]).Fiyat.ToString();
				} else {
					// A new line gets its price and discounts from a temporary line that is
					// disposed afterwards, so the document stays unchanged until Save. A spinner
					// with no units gives a null SelectedItem and fails here.
					TBelgeDetay k = new TBelgeDetay(_ac.baglanti);
					k.StokKod = pStokKod;
					k.Belge = pBelge;
					k.Stok.Kayit_Ac(pStokKod);
					if (cbnBirim.SelectedItemId == 0) {
						k.Birim = stk2.Birim1;
					} else if (cbnBirim.SelectedItemId == 1) {
						k.Birim = stk2.Birim2;
					} else if (cbnBirim.SelectedItemId == 2) {
						k.Birim = stk2.Birim3;
					} else if (cbnBirim.SelectedItemId == 3) {
						k.Birim = stk2.Birim4;
					}
					k.Belge = pBelge;
					TStokFiyat sf = k.Al_StokFiyat(pStokKod, cbnBirim.SelectedItem.ToString(), _ac.baglanti.Doviz, pBelge.CariKod, pBelge.Cari.OKod10S, _ac.baglanti.Parametre.PlasKod, DateTime.Now, true, (pBelge.FisBelgeCins == TFisBelgeCins.bcIade), false, pBelge.TesCariKod, pBelge.OKod2S);
					if (isbekle == false) {
						k.Hesapla_KosulIskonto(false);
					}
					// A nonzero result from the final check for pair 8 replaces the computed Isk8.
					// Zero keeps what Hesapla_KosulIskonto produced.
					double ort8 = k.Kontrol_OranSinir_SonKontrol(8, false);
					if (ort8 != 0) {
						k.Isk8 = ort8;
					}
					edtisk1.Text = k.Isk1.ToString();
					edtisk2.Text = k.Isk2.ToString();
					edtisk3.Text = k.Isk3.ToString();
					edtisk4.Text = k.Isk4.ToString();
					edtisk5.Text = k.Isk5.ToString();
					edtisk6.Text = k.Isk6.ToString();
					edtisk7.Text = k.Isk7.ToString();
					edtisk8.Text = k.Isk8.ToString();
					edtVadeGun.Text = k.VadeGun.ToString();
					// The price box shows the VAT-inclusive price when the document has IsKdvDah
					// set, and the net price otherwise.
					if (pBelge.IsKdvDah) {
						edtFiyat.Text = sf.KdvFiyat.ToString();
					} else {
						edtFiyat.Text = sf.Fiyat.ToString();
					}
					k.Dispose();
					k = null;
				}

                // Every quantity edit recomputes the condition discounts on a temporary line,
                // using 0 when the text doesn't parse. All eight boxes are overwritten, including
                // values the user typed, but the price is not recomputed.
                edtMiktar.AfterTextChanged += (sender, args) =>{
                    double i = 0;
                    try {
                        i = TGenelFuncs.TextToDouble(edtMiktar.Text);
                    } catch {

                    }
					TBelgeDetay k = new TBelgeDetay(_ac.baglanti);
					k.StokKod = pStokKod;
					k.Belge = pBelge;
					k.Stok.Kayit_Ac(pStokKod);
					if (cbnBirim.SelectedItemId == 0) {
						k.Birim = stk2.Birim1;
					} else if (cbnBirim.SelectedItemId == 1) {
						k.Birim = stk2.Birim2;
					} else if (cbnBirim.SelectedItemId == 2) {
						k.Birim = stk2.Birim3;
					} else if (cbnBirim.SelectedItemId == 3) {
						k.Birim = stk2.Birim4;
					}
					k.Belge = pBelge;
					k.Miktar = i;
					if (isbekle == false) {
						k.Hesapla_KosulIskonto(false);
					}
					edtisk1.Text = k.Isk1.ToString();
					edtisk2.Text = k.Isk2.ToString();
					edtisk3.Text = k.Isk3.ToString();
					edtisk4.Text = k.Isk4.ToString();
					edtisk5.Text = k.Isk5.ToString();
					edtisk6.Text = k.Isk6.ToString();
					edtisk7.Text = k.Isk7.ToString();
					edtisk8.Text = k.Isk8.ToString();

                    k.Dispose();
					k = null;
				};

				// Changing the unit reloads the price for that unit. The selection that the spinner
				// reports once after the form is shown is skipped for an existing line, so its
				// stored price and discounts stay.
				bool ilkSecim = (pInx != -1);
				// The unit is taken from args.Position. An unparsable quantity throws inside the
				// try and is reported with the title "Stok Birim Fiyat".
				cbnBirim.ItemSelected += (sender, args) => {
					if (ilkSecim) {
						ilkSecim = false;
						return;
					}
					try {
						TBelgeDetay k = new TBelgeDetay(_ac.baglanti);
						k.StokKod = pStokKod;
						k.Belge = pBelge;
						k.Stok.Kayit_Ac(pStokKod);
						if (args.Position == 0) {
							k.Birim = k.Stok.Birim1;
						} else if (args.Position == 1) {
							k.Birim = k.Stok.Birim2;
						} else if (args.Position == 2) {
							k.Birim = k.Stok.Birim3;
						} else if (args.Position == 3) {
							k.Birim = k.Stok.Birim4;
						}
						k.Belge = pBelge;
						k.Miktar = TGenelFuncs.TextToDouble(edtMiktar.Text);
						TStokFiyat sf = k.Al_StokFiyat(k.StokKod, k.Birim, _ac.baglanti.Doviz, k.Belge.CariKod, k.Belge.Cari.OKod10S, _ac.baglanti.Parametre.PlasKod, DateTime.Now, true, (pBelge.FisBelgeCins == TFisBelgeCins.bcIade), false, k.Belge.TesCariKod, pBelge.OKod2S);
						if (k.Belge.IsKdvDah) {
							edtFiyat.Text = sf.KdvFiyat.ToString();
						} else {
							edtFiyat.Text = sf.Fiyat.ToString();
						}
						// When the price record carries IsIsk, all eight discount boxes are reset
						// to "0". Otherwise they keep their current text.
						k.IsIsk = sf.IsIsk;
						if (k.IsIsk) {
							edtisk1.Text = "0";
							edtisk2.Text = "0";
							edtisk3.Text = "0";
							edtisk4.Text = "0";
							edtisk5.Text = "0";
							edtisk6.Text = "0";
							edtisk7.Text = "0";
							edtisk8.Text = "0";
						}
						k.Dispose();
						k = null;
					} catch (Exception e2) {
						TGenelFuncs.Goster_HataMsg(e2.Message, "Stok Birim Fiyat", _ac.baglanti);
					}
				};
				// When IsIskDegis is false, each box is enabled only if its ACIK_ISKn text is
				// found in EkParam. This replaces the IsKilit setting made by the condition-type
				// loop.
				if (_ac.baglanti.Parametre.IsIskDegis == false) {
					edtisk1.Enabled = (_ac.baglanti.Parametre.EkParam.IndexOf("ACIK_ISK1") != -1);
					edtisk2.Enabled = (_ac.baglanti.Parametre.EkParam.IndexOf("ACIK_ISK2") != -1);
					edtisk3.Enabled = (_ac.baglanti.Parametre.EkParam.IndexOf("ACIK_ISK3") != -1);
					edtisk4.Enabled = (_ac.baglanti.Parametre.EkParam.IndexOf("ACIK_ISK4") != -1);
					edtisk5.Enabled = (_ac.baglanti.Parametre.EkParam.IndexOf("ACIK_ISK5") != -1);
					edtisk6.Enabled = (_ac.baglanti.Parametre.EkParam.IndexOf("ACIK_ISK6") != -1);
					edtisk7.Enabled = (_ac.baglanti.Parametre.EkParam.IndexOf("ACIK_ISK7") != -1);
					edtisk8.Enabled = (_ac.baglanti.Parametre.EkParam.IndexOf("ACIK_ISK8") != -1);
				}
				// Load request documents hide every discount pair, even those the loop made
				// visible, and remove the price box from the layout. This only hides the pair, so
				// Save still reads the boxes' text.
				if (pBelge.FisBelgeTip == TFisBelgeTip.btYukTalep) {
					lblisk1.Visibility = ViewStates.Invisible;
					edtisk1.Visibility = ViewStates.Invisible;
					lblisk2.Visibility = ViewStates.Invisible;
					edtisk2.Visibility = ViewStates.Invisible;
					lblisk3.Visibility = ViewStates.Invisible;
					edtisk3.Visibility = ViewStates.Invisible;
					lblisk4.Visibility = ViewStates.Invisible;
					edtisk4.Visibility = ViewStates.Invisible;
					lblisk5.Visibility = ViewStates.Invisible;
					edtisk5.Visibility = ViewStates.Invisible;
					lblisk6.Visibility = ViewStates.Invisible;
					edtisk6.Visibility = ViewStates.Invisible;
					lblisk7.Visibility = ViewStates.Invisible;
					edtisk7.Visibility = ViewStates.Invisible;
					lblisk8.Visibility = ViewStates.Invisible;
					edtisk8.Visibility = ViewStates.Invisible;
					edtFiyat.Visibility = ViewStates.Gone;
				}
				// With the budget flag, boxes 5 and 8 are enabled only when the customer's
				// Grup1Kod is non-empty. This runs last, so it overrides the earlier Enabled
				// settings for those two boxes.
				if (_ac.baglanti.Parametre.EkParam.IndexOf(_ac.baglanti.Parametre._PRM_BUTCEBLG) != -1) {
					if (pBelge.Cari.Grup1Kod == "") {
						edtisk5.Enabled = false;
						edtisk8.Enabled = false;
					} else {
						edtisk5.Enabled = true;
						edtisk8.Enabled = true;
					}
				}
				isbekle = false;
				// A full collection after setup reclaims the temporary stock, price and line
				// objects built above.
				GC.Collect();
			} catch (Exception e) {
				_ac.appActivity.RunOnUiThread (() => {
					_ac.appActivity.OnContentChanged();
					Toast.MakeText(_ac.appActivity, e.Message, ToastLength.Long).Show();
				});
			}
		}
	}
}
