/*
 * Builds the customer list screen. A weekday spinner, a search box and several buttons decide
 * which customers Doldur_Liste loads from the local database into lstcariler. Each reload runs
 * that method on a worker thread, then rebinds an IcoListAdapter on the UI thread. Doldur_Liste
 * works out which route plans are due from the cached route list, picks one of five queries by the
 * spinner index, and fills lstcariler along with the parallel RotaListe and RotaKodListe. Tapping
 * a row stores its position in tempid and opens a menu whose handler, lst_DlgClick, opens a form
 * for lstcariler[tempid]. Prepare_Form must run first because it sets ac, baglanti and the views
 * every other member uses.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;



namespace MelmeFen
{
	public class Form_MusList
	{
		/// <summary>
		/// These are parallel lists filled for each loaded row: the CariKod goes here and the row's
		/// RotaKod goes at the same index in RotaKodListe.
		/// </summary>
		ArrayList RotaListe = new ArrayList();
		ArrayList RotaKodListe = new ArrayList();

		Spinner cbnGun;
		
		ListView lstMus;

		/// <summary>
		/// Set to true during a load when the selected weekday is not today's weekday.
		/// </summary>
		bool isRotDisi = false;

		/// <summary>
		/// These are the rows bound to the list view; an item's position in the view is its index
		/// here, and tempid relies on that.
		/// </summary>
		public List<DataListItem> lstcariler = new List<DataListItem>();

		ActivityController ac;
		TBaglanti baglanti;

		public String RehberKod = "";

		EditText edtbul;

		/// <summary>
		/// When true, loading never records planned visits.
		/// </summary>
		public bool IsRehber = false;
		public bool IsRehberOk = false;

		musBilgiForm frmbilgi;

		/// <summary>
		/// Left-pads a number to three digits so it can follow a two-digit year in the yyddd and
		/// yyWWW keys: 5 gives "005", 45 gives "045", and 123 stays "123".
		/// </summary>
		private string Basamak2(int pValue)
		{
			string tmpS = "" + pValue.ToString();
			if (pValue.ToString().Length == 1)
			{
				tmpS = "00" + pValue.ToString();
			}
			else
				if (pValue.ToString().Length == 2)
				{
					tmpS = "0" + pValue.ToString();
				}

			return tmpS;
		}

		/// <summary>
		/// Fills lstcariler for the spinner's current index (0 all customers, 1 to 7 Monday to
		/// Sunday, 8 new outlets), optionally filtered by pKisit. Errors are caught here and shown
		/// as a toast prefixed with loc, the last stage the method reached.
		/// </summary>
		private void Doldur_Liste(string pKisit)
		{
			// With CARIBUL set, an empty filter returns before lstcariler is cleared, so the
			// previous list stays on screen.
			if (baglanti.Parametre.EkParam.IndexOf("CARIBUL") != -1)
			{
				if (pKisit == "")
				{
					return;
				}
			}


			TSorgu tmpSorgu = null;
			string loc = "1";
			try
			{
				string tmpKisit = "";
				if (pKisit != "")
				{
					// Single quotes are doubled so the text stays inside the SQL string literal;
					// the filter matches any part of the customer code or title.
					string tmpKisitV = (pKisit ?? "").Replace("'", "''");
					tmpKisit = " AND (C.CariKod LIKE '%" + tmpKisitV + "%' OR C.Unvan LIKE '%" + tmpKisitV + "%' ) ";
				}

				lstcariler.Clear();

				isRotDisi = false;
				int tmpDay = Convert.ToInt32(cbnGun.SelectedItemId);
				// Stored on the controller so Prepare_Form can restore this selection the next
				// time the screen is built.
				ac.lastDay = tmpDay;
				loc = "2";
				// Weekdays are numbered 1 (Monday) to 7 (Sunday), matching the spinner; index 0
				// ("all") is treated as Sunday here.
				int tmpCGun = tmpDay;
				if (tmpCGun == 0)
				{
					tmpCGun = 7;
				}
				int tmpSGun = (int)DateTime.Today.DayOfWeek;
				if (tmpSGun == 0)
				{
					tmpSGun = 7;
				}

				DateTime tmpGercekTar = DateTime.Today;
				// tmpGercekTar becomes the date in the current Monday-to-Sunday week that falls on
				// the selected weekday. For example, if today is Wednesday (3), selecting Monday
				// (1) gives today minus 2 days and selecting Friday (5) gives today plus 2.
				if (tmpSGun != tmpCGun)
				{
					isRotDisi = true;
					if (tmpSGun > tmpCGun)
					{
						tmpGercekTar = DateTime.Today.AddDays((tmpSGun - tmpCGun) * -1);
					}
					else
					{
						tmpGercekTar = DateTime.Today.AddDays(tmpCGun - tmpSGun);
					}
				}
				loc = "3";

				// tmpIs is false only when a weekday from 1 to 7 equals today and
				// TZiyaret.IsPlanlananOk returns false; planned visits are then recorded for the
				// loaded customers. "All", new outlets and any other day always give true.
				bool tmpIs = false;
				if (tmpGercekTar.Day == DateTime.Today.Day
					&& tmpGercekTar.Month == DateTime.Today.Month
					&& tmpGercekTar.Year == DateTime.Today.Year)
				{
					if (tmpDay == 0)
					{
						tmpIs = true;
					}
					else
					{
						tmpIs = TZiyaret.IsPlanlananOk(baglanti, tmpGercekTar);
					}
				}
				else
				{
					tmpIs = true;
				}

				loc = "4";
				DateTime tmpDt;

				DateTime tmpDT = DateTime.Today;
				// This is a date key in yyddd form: for day 45 of a year whose yy is 24, it gives
				// "24" + "045" = 24045.
				int BugunInt = Convert.ToInt32(string.Format("{0:yy}",tmpDT)+Basamak2(tmpDT.DayOfYear));
				loc = "5";

				int tmpRtInt;
				// This is a week key in yyWWW form, where week = DayOfYear / 7 + 1 with integer
				// division: day 45 gives week 7, so the key is 24007.
				int d2_ = Convert.ToInt32(tmpDT.DayOfYear / 7) + 1;
				int tmpRtH = Convert.ToInt32(string.Format("{0:yy}", tmpDT) + Basamak2(d2_));

				int tmpRtX = 0;
				int tmpCreF = 0; // kaç haftada bir
				int tmpCreG = 0; // kaç günde bir
				string tmpPlanS = "";

				loc = "6";

				bool DoneF;

				ArrayList tmpArL = new ArrayList();

				loc = "7";

				tmpSorgu = new TSorgu(baglanti);
				TRota tmpRota = null;

				loc = "8";

				int i;
				// Collects the RPlanKod of every cached route that is due into tmpPlanS, as a
				// quoted, comma-terminated list such as 'A','B', for the IN clause later on.
				for (i = 0; i < baglanti.memRotaList.Count; i++)
				{
					tmpRota = (TRota)baglanti.memRotaList[i];
					loc = "9";
					tmpDt = tmpRota.BasTarih;
					tmpRtInt = Convert.ToInt32(string.Format("{0:yy}", tmpDt) + Basamak2(tmpDt.DayOfYear));
					tmpRtX = Convert.ToInt32(string.Format("{0:yy}", tmpDt) + Basamak2(Convert.ToInt32(tmpDt.DayOfYear /7)+1));
					tmpCreF = tmpRota.KacHaftadaBir;
					tmpCreG = tmpRota.KacGundeBir;

					loc = "10";
					// A day interval takes precedence over a week interval; an interval of 1 day
					// means the plan applies every day.
					if (tmpCreG > 0) // gün bazında
					{
						loc = "11";
						if (tmpCreG == 1)
						{
							loc = "12";
							tmpPlanS = tmpPlanS + ("'" + tmpRota.RPlanKod + "',");
							loc = "13";
						}
						else
						{
							loc = "14";
							int g;
							g = tmpRtInt;
							DoneF = true;
							// Steps from the route's start key by KacGundeBir days until it hits
							// or passes today's key. For example, with start 24040, every 3 days
							// and today 24046, the steps are 24043 and then 24046, which matches,
							// so the plan is added.
							while (DoneF)
							{
								loc = "15";
								g = g + tmpCreG;
								if (g == BugunInt)
								{
									tmpPlanS = tmpPlanS + ("'" + tmpRota.RPlanKod + "',");
									DoneF = false;
								}
								loc = "16";
								if (g > BugunInt)
								{
									DoneF = false;
								}
							}

							loc = "17";
						}
						loc = "18";
					}
					else
					{
						if (tmpCreF > 0)
						{
							loc = "19";
							DoneF = true;
							
							// Every-week routes start at the current week so they match on the
							// first pass; other routes start at their own start week and step by
							// KacHaftadaBir weeks.
							int h = tmpRtX;
							if (tmpCreF == 1)
							{
								h = tmpRtH;
							}
							
							loc = "20";
							// Stops once h passes the current week or the plan has been added. In
							// the matching week the plan is added only if the route is flagged for
							// the selected weekday; if it is not, the next step passes the current
							// week and ends the loop.
							while (DoneF)
							{
								loc = "21";
								if (h == tmpRtH)
								{
									loc = "22";
									bool IsIn = false;
									// gün kontrol et...
									int Gfil = tmpDay;
									// Index 0 ("all") checks the Sunday flag. Index 8 matches no
									// case, so weekly plans are never added for new outlets.
									if (Gfil == 0)
									{
										Gfil = 7;
									}
									switch (Gfil)
									{
										case 1: { if (tmpRota.IsPazartesi) { IsIn = true; } } break;
										case 2: { if (tmpRota.IsSali) { IsIn = true; } } break;
										case 3: { if (tmpRota.IsCarsamba) { IsIn = true; } } break;
										case 4: { if (tmpRota.IsPersembe) { IsIn = true; } } break;
										case 5: { if (tmpRota.IsCuma) { IsIn = true; } } break;
										case 6: { if (tmpRota.IsCumartesi) { IsIn = true; } } break;
										case 7: { if (tmpRota.IsPazar) { IsIn = true; } } break;
									}
									
									loc = "23";
									if (IsIn)
									{
										tmpPlanS = tmpPlanS + ("'" + tmpRota.RPlanKod + "',");
										DoneF = false;
									}
									loc = "24";
								}
								if (h > tmpRtH)
								{
									DoneF = false;
								}
								h = h + tmpCreF;
							}

						}
					}

					loc = "25";
				}
				// The same TSorgu is reopened below by Sorgu_Ac for the customer query.
				tmpSorgu.Kapat();

				loc = "26";
				string tmpStr, tmpStrF;

				tmpStr = "";
				tmpStrF = "";
				// Lists are sorted by title whenever isaz is set. Without it, weekday lists follow
				// route plan and priority order, while the "all" and new-outlet lists get no ORDER
				// BY.
				switch (tmpDay)
				{
					case 8:
					{
						if (isaz) { tmpStr = " ORDER BY C.Unvan "; }
					} break;

					case 0:
					{
						if (isaz)
						{
							tmpStr = " ORDER BY C.Unvan ";
						}
					} break;

					default:
					{
						if (isaz)
						{
							tmpStr = " ORDER BY C.Unvan "; 
						}
						else
						{
							tmpStr = "ORDER BY R.RPlanKod, R.OncelikSiraNo";
						}
					} break;
				}

				loc = "27";
				// Index 8 lists only customers with IsYeni = 1, with no route join.
				if (tmpDay == 8)
				{
					tmpSorgu.Sorgu_Ac(
						"SELECT C.ABakiye, C.BBakiye, " +
						" C.CariKod,C.Unvan,C.KisaUnvan, C.IsZiyaret, '' AS RotaKod "
						+ ", C.Grup1Kod,C.Grup2Kod,C.Grup3Kod,C.Grup4Kod " +
						" FROM TblCari C " +
						" WHERE C.SirketKod = '" + baglanti.SirketKod + "'" +
						"   AND C.IsYeni = 1 " + tmpStrF + " " + tmpKisit + "" + tmpStr);
					loc = "31";
				}
				else
					if (tmpDay == 0)
					{
						loc = "28";
						// With the SYRADEX option the risk table is joined to bring in Borc.
						if (baglanti.Parametre.EkParam.IndexOf("SYRADEX") != -1)
						{
							loc = "29";
							tmpSorgu.Sorgu_Ac(
								"SELECT C.ABakiye, C.BBakiye, " +
								" C.CariKod,C.Unvan,C.KisaUnvan, C.IsZiyaret" +
								" ,RSK.Borc,'' AS RotaKod "
								+ ", C.Grup1Kod,C.Grup2Kod,C.Grup3Kod,C.Grup4Kod " +
								" FROM TblCari C " +
								" LEFT JOIN TblAytRisk RSK ON (RSK.CariKod = C.CariKod) " +
								" WHERE C.SirketKod = '" + baglanti.SirketKod + "'" + tmpStrF + " " + tmpKisit + "" + tmpStr);
							loc = "30";
						}
						else
						{
							
							tmpSorgu.Sorgu_Ac(
								"SELECT C.ABakiye, C.BBakiye, " +
								" C.CariKod,C.Unvan,C.KisaUnvan, C.IsZiyaret, '' AS RotaKod "
								+ ", C.Grup1Kod,C.Grup2Kod,C.Grup3Kod,C.Grup4Kod " +
								" FROM TblCari C " +
								" WHERE C.SirketKod = '" + baglanti.SirketKod + "'" + tmpStrF + " " + tmpKisit + "" + tmpStr);
						}
						loc = "31";
					}
					else
					{
						loc = "32";
						// For a weekday, the query reads only routes whose plan was collected into
						// tmpPlanS, plus rows with IsYeni = 1. The trailing '' closes the list, so
						// the IN clause is valid even when tmpPlanS is empty.
						if (baglanti.Parametre.EkParam.IndexOf("SYRADEX") != -1)
						{
							loc = "33";

							tmpSorgu.Sorgu_Ac(
								"SELECT C.ABakiye, C.BBakiye, " +
								" C.CariKod,C.Unvan,C.KisaUnvan, C.IsZiyaret" +
								" ,RSK.Borc,R.RotaKod "
								+ ", C.Grup1Kod,C.Grup2Kod,C.Grup3Kod,C.Grup4Kod " +
								" FROM TblRota R " +
								"    LEFT JOIN TblCari C ON (C.SirketKod = R.SirketKod AND C.CariKod = R.CariKod) " +
								"    LEFT JOIN TblAytRisk RSK ON (RSK.CariKod = C.CariKod) " +
								" WHERE R.SirketKod = '" + baglanti.SirketKod + "'" +
								"   AND R.SubeKod = " + baglanti.SubeKod.ToString() + "" + tmpStrF + " " + tmpKisit + "" +
								"   AND R.SubeKod = " + baglanti.SubeKod.ToString() + "" +

								"   AND ( (R.RPlanKod IN (" + tmpPlanS + "'')) OR (IsYeni=1)) " + tmpStr);

							loc = "34";
						}
						else
						{
							loc = "35";

							// This branch selects no balance or Borc columns, and it reads only
							// routes in tmpPlanS. New outlets are not added here, unlike the
							// SYRADEX branch.
							tmpSorgu.Sorgu_Ac(
								"SELECT C.CariKod,C.Unvan,C.KisaUnvan, " +
								" C.IsZiyaret,R.RotaKod "
								+ ", C.Grup1Kod,C.Grup2Kod,C.Grup3Kod,C.Grup4Kod " +
								" FROM TblRota R " +
								"    , TblCari C " +
								" WHERE R.SirketKod = '" + baglanti.SirketKod + "'" +
								"   AND R.SubeKod = " + baglanti.SubeKod.ToString() + "" +
								"   AND C.SirketKod = R.SirketKod AND C.CariKod = R.CariKod " + tmpStrF + " " + tmpKisit + "" +
								"   AND ( (R.RPlanKod IN (" + tmpPlanS + "'')) ) " + tmpStr);

							loc = "36";
						}
					}

				loc = "37";


				// Cleared here so the parallel lists hold only this load's rows.
				RotaListe.Clear();
				RotaKodListe.Clear();
				long j = 0;
				bool DoneF2 = tmpSorgu.Kayit_Sonraki();
				while (DoneF2)
				{
					bool IsRlD = false;

					loc="38";

					// A customer that is already listed is skipped, so the first row for a CariKod
					// wins; under route ordering that is the row with the lowest plan code and
					// priority number.
					for (i = 0; i < lstcariler.Count; i++)
					{
						if (lstcariler[i].Kod == Convert.ToString(tmpSorgu.Kayit_Deger("CariKod")))
						{
							IsRlD = true;
							break;
						}
					}

					if (!IsRlD)
					{
						// Rows with a null or empty CariKod are dropped; the LEFT JOIN to TblCari
						// can produce them.
						if (tmpSorgu.Kayit_Deger("CariKod") != System.DBNull.Value && Convert.ToString(tmpSorgu.Kayit_Deger("CariKod")) != "")
						{
							loc="39";

							loc="40";
							// Sets the icon tag for the adapter: "zym" when IsZiyaret is true,
							// "none" otherwise.
							string tmpStr2="none";
							bool IsZiyaretE = Convert.ToBoolean(tmpSorgu.Kayit_Deger("IsZiyaret"));
							if(IsZiyaretE)
							{
								tmpStr2 = "zym";
							}

							loc="41";
							lstcariler.Add(new DataListItem(j, tmpSorgu.Kayit_Deger("CariKod").ToString(), tmpSorgu.Kayit_Deger("Unvan").ToString(),tmpStr2));
							j++;

							loc="42";
							RotaListe.Add(tmpSorgu.Kayit_Deger("CariKod").ToString());
							RotaKodListe.Add(tmpSorgu.Kayit_Deger("RotaKod").ToString());
							if (!IsRehber)
							{
								loc="42";
								// Records a planned visit on tmpGercekTar for each newly listed
								// customer, unless the form is in IsRehber mode.
								if (!tmpIs)
								{
									loc="43";
									TZiyaret.Ekle_Planlanan(baglanti, tmpSorgu.Kayit_Deger("CariKod").ToString(), tmpGercekTar);
									loc="44";
								}
							}
							loc="45";
						}
					}

					loc="45.1";
					DoneF2 = tmpSorgu.Kayit_Sonraki();

					loc="45.2";
				}

				loc="46";
				tmpSorgu.Kapat();
				tmpSorgu.Dispose();
				tmpSorgu = null;

				if (tmpArL != null)
				{
					tmpArL.Clear();
				}
				tmpArL = null;

				loc="47";
			}
			catch (Exception e)
			{
				// loc names the last stage reached, so the toast reads like "38:message".
				string tmpErr = loc; Exception tmpX = e;
				if (tmpSorgu != null)
				{
					tmpSorgu.Kapat();
					tmpSorgu.Dispose();
					tmpSorgu = null;
				}
				// This method runs on a worker thread, so the toast is posted to the UI thread.
				baglanti.activity.RunOnUiThread(() =>
				{
					baglanti.activity.OnContentChanged();
					Toast.MakeText(baglanti.activity, tmpErr + ":" + tmpX.Message, ToastLength.Long).Show();

				});
			}
		}

		int tempid = -1;

		/// <summary>
		/// Handles the row menu: choice 0 opens the visit form, 1 opens customer info, and 2 opens
		/// either the new-outlet editor or the info update form, depending on _isyeninokta set when
		/// the row was tapped. tempid must still index the lstcariler entry that was tapped.
		/// </summary>
		void lst_DlgClick(object sender, DialogClickEventArgs e)
		{
			if (e.Which == 0)
			{
				Form_Ziyaret.Prepare_Form(ac, lstcariler[tempid].Kod);
			}
			else
				if (e.Which == 1)
				{
					Form_MusInfo frmTcari = new Form_MusInfo();
					frmTcari.Prepare_Form(ac, lstcariler[tempid].Kod);
				}
				else
					if (e.Which == 2)
					{
						if (_isyeninokta)
						{
							Form_YeniNokta frmMusD = new Form_YeniNokta();
							frmMusD.Prepare_Form(ac, lstcariler[tempid].Kod);
						}
						else
						{
							if (frmbilgi != null)
							{
								frmbilgi = null;
							}

							frmbilgi = new musBilgiForm();
							frmbilgi.Prepare_Form(ac, lstcariler[tempid].Kod);
						}
					}
		}

		bool _isyeninokta;

		/// <summary>
		/// Builds the screen on the controller's activity and wires every handler; isZiyaret is
		/// reset to false on entry.
		/// </summary>
		public void Prepare_Form(ActivityController _ac)
		{
			_ac.baglanti.isZiyaret = false;

			ac = _ac;
			baglanti = _ac.baglanti;

			_ac.appActivity.SetContentView(Resource.Layout.MusList);

			// Spinner positions are the day indices that Doldur_Liste reads: 0 all, 1 to 7 Monday
			// to Sunday, 8 new outlets.
			string[] lstGunler = new string[] { "Tümü", "Pazartesi", "Salı", "Çarşamba", "Perşembe", "Cuma", "Cumartesi", "Pazar","Yeni Noktalar" };

			cbnGun = _ac.appActivity.FindViewById<Spinner>(Resource.Id.cboMViewList);

			lstMus = _ac.appActivity.FindViewById<ListView>(Resource.Id.lstMusList);

			Button btnBack;

			edtbul = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtKisit);

			btnBack = ac.appActivity.FindViewById<Button>(Resource.Id.btnBack);

			btnBack.Click += delegate
			{
				Form_main frmSM = new Form_main();
				frmSM.Prepare_Form(_ac);

			};

			// btnBack is reused for each button. The new-customer button is shown only when
			// Y_YeniMus is set, and it opens an empty new-outlet form.
			btnBack = ac.appActivity.FindViewById<Button>(Resource.Id.btnNew);
			if(_ac.baglanti.Parametre.Y_YeniMus)
			{
				btnBack.Visibility = ViewStates.Visible;
			}
			else
			{
				btnBack.Visibility = ViewStates.Gone;
			}

			btnBack.Click += delegate
			{
				// yeni müşteri yap

				Form_YeniNokta frmNM = new Form_YeniNokta();
				frmNM.Prepare_Form(ac, "");
			};

			btnBack = ac.appActivity.FindViewById<Button>(Resource.Id.btnNameList);
			// Toggles title sorting, relabels the button and reloads the list.
			btnBack.Click += delegate(object s,EventArgs e )
			{
				isaz = !isaz;
				if (isaz)
				{
					(s as Button).Text = "Z-S";
				}
				else
				{
					(s as Button).Text = "A-Z";
				}

				ProgressDialog progressDialog = ProgressDialog.Show(ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
				// Loads on a worker thread behind a modal progress dialog, then rebinds a new
				// adapter on the UI thread; search and spinner selection run the same sequence.
				new System.Threading.Thread(new System.Threading.ThreadStart(delegate
				{
					Action act = null;
					try
					{
						Doldur_Liste(edtbul.Text);

						if (progressDialog != null)
						{
							progressDialog.Dismiss();
							progressDialog.Dispose();
						}

						baglanti.activity.RunOnUiThread(act ?? (act = new Action(() => { IcoListAdapter adptr = new IcoListAdapter(_ac.appActivity, lstcariler); lstMus.Adapter = adptr; })));

					}
					catch
					{
						if (progressDialog != null)
						{
							progressDialog.Dismiss();
							progressDialog.Dispose();
						}

					}
				})).Start();
			};

			btnBack = ac.appActivity.FindViewById<Button>(Resource.Id.btnFind);
			// Reloads the list using the current text of edtbul as the filter.
			btnBack.Click += delegate
			{
				ProgressDialog progressDialog = ProgressDialog.Show(ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
				new System.Threading.Thread(new System.Threading.ThreadStart(delegate
				{
					Action act = null;
					try
					{
						Doldur_Liste(edtbul.Text);

						if (progressDialog != null)
						{
							progressDialog.Dismiss();
							progressDialog.Dispose();
						}

						baglanti.activity.RunOnUiThread(act ?? (act = new Action(() => { IcoListAdapter adptr = new IcoListAdapter(_ac.appActivity, lstcariler); lstMus.Adapter = adptr; })));

					}
					catch
					{
						if (progressDialog != null)
						{
							progressDialog.Dismiss();
							progressDialog.Dispose();
						}

					}
				})).Start();
			};

			ArrayAdapter adapter = new ArrayAdapter(_ac.appActivity, Resource.Layout.support_simple_spinner_dropdown_item, lstGunler);
			adapter.SetDropDownViewResource(Resource.Layout.support_simple_spinner_dropdown_item);
			cbnGun.Adapter = adapter;

			cbnGun.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(
				delegate(object sender, AdapterView.ItemSelectedEventArgs e)
				{
					ProgressDialog progressDialog = ProgressDialog.Show(ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);
					new System.Threading.Thread(new System.Threading.ThreadStart(delegate
					{
						Action act = null;
						try
						{
							Doldur_Liste(edtbul.Text);

							if (progressDialog != null)
							{
								progressDialog.Dismiss();
								progressDialog.Dispose();
							}

							baglanti.activity.RunOnUiThread(act ?? (act = new Action(() => { IcoListAdapter adptr = new IcoListAdapter(_ac.appActivity, lstcariler); lstMus.Adapter = adptr; })));

						}
						catch
						{
							if (progressDialog != null)
							{
								progressDialog.Dismiss();
								progressDialog.Dispose();
							}

						}
					})).Start();

				}
				);

			// Sunday maps to 7 so that today's weekday matches its spinner position.
			int tmpSGun = (int)DateTime.Today.DayOfWeek;
			if (tmpSGun == 0)
			{
				tmpSGun = 7;
			}

			// Restores the last loaded day if one is set (-1 means none), otherwise selects today;
			// the resulting ItemSelected event performs the first load.
			if (_ac.lastDay != -1)
			{
				cbnGun.SetSelection(_ac.lastDay, true);
			}
			else
			{
				cbnGun.SetSelection(tmpSGun, true);
			}

			lstMus.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>((sender, args) =>
				{
					// The tapped position is valid as an index into lstcariler because the adapter
					// is built from that list.
					ac.baglanti.basTar = DateTime.Now; // reset last Time

					tempid = args.Position;
					string[] dItem;

					// Index 8 (new outlets) offers "Düzelt" as the third choice; the other views
					// offer "Bilgi Güncelle".
					if (cbnGun.SelectedItemId == 8)
					{
						_isyeninokta = true;
						dItem = new string[] { "Ziyaret", "Nokta Bilgileri", "Düzelt" };
					}
					else
					{
						_isyeninokta = false;
						dItem = new string[] { "Ziyaret", "Nokta Bilgileri", "Bilgi Güncelle" };
					}


					AlertDialog.Builder builder = new AlertDialog.Builder(_ac.appActivity);
					builder.SetTitle("İşlem seçin.");
					builder.SetItems(dItem, new EventHandler<DialogClickEventArgs>(lst_DlgClick));
					AlertDialog dialog = builder.Create();
					dialog.Show();

				}
			);
		}

		/// <summary>
		/// When true, lists are ordered by customer title.
		/// </summary>
		bool isaz = false;
		
	}
}
