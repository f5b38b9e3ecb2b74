/*
 * Binds a list of TKalem items to rows of the SipaRow layout and handles the buttons and input
 * fields on each row. GetView inflates a row only when none is recycled, caches its views in a
 * ViewHolder, and wires the click handlers once; every later call rebinds text, colours,
 * visibility and view Tags for the current position. Each clickable view keeps its row position as
 * a Java string Tag, and the handlers parse it back to index _dataList. Deleting goes through a
 * confirmation dialog whose callback reads tempinx and temppos, which the delete button sets
 * first, then resets the row and asks klm to refresh. Quantity and discount fields share the
 * single keydlg KeyPadDialog, and discount entries can be checked against limits on a temporary
 * copy of the order.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Mono;

namespace MelmeFen
{
	public class SipaListAdapter : BaseAdapter
	{
		/// <summary>
		/// Items shown by the adapter, indexed by list position; that position is what every view
		/// Tag stores and what handlers use to find the item.
		/// </summary>
		public IList<TKalem> _dataList;
		Activity _activity;
		private TBaglanti baglanti;
		private ActivityController ac;
		private Form_SipKalemList klm;
		private TBelge belge;
		private Form_Belge frmBelge;
		/// <summary>
		/// KalemInx of the line picked for deletion, written by the delete button just before the
		/// confirmation dialog opens; -1 until a delete is first requested.
		/// </summary>
		int tempinx = -1;
		/// <summary>
		/// Row position of the item picked for deletion; the confirm callback resets
		/// _dataList[temppos] and the views cached on it.
		/// </summary>
		int temppos = -1;
		/// <summary>
		/// True while a delete confirmation is open, so further delete taps are ignored; cleared by
		/// either dialog button or by cancelling.
		/// </summary>
		private bool issoruldu;
		/// <summary>
		/// Every ViewHolder created by GetView, kept only so Dispose can release their tags,
		/// handlers and the holders themselves.
		/// </summary>
		private IList<ViewHolder> holders = new List<ViewHolder>();
		/// <summary>
		/// Last dialog opened by the depot or photo button; each new one replaces the reference.
		/// </summary>
		Android.App.Dialog dlg;
		/// <summary>
		/// At most one keypad dialog exists at a time: the quantity and discount handlers dispose
		/// any previous one before creating another, and the close handlers dispose and clear it.
		/// </summary>
		private KeyPadDialog keydlg;

		/// <summary>
		/// Only stores references; nothing is read until Android asks for Count or GetView.
		/// dataList is kept as the same list object, so later changes to it show in Count.
		/// </summary>
		public SipaListAdapter(Form_SipKalemList pKlm, Form_Belge pfrmBelge, TBelge pBelge, Activity activity, List<TKalem> dataList, TBaglanti pBaglanti, ActivityController pAc)
			: base()
		{
			belge = pBelge;
			frmBelge = pfrmBelge;
			klm = pKlm;
			ac = pAc;
			baglanti = pBaglanti;
			_activity = activity;
			_dataList = dataList;
		}

		/// <summary>
		/// Row count follows _dataList directly, so NotifyDataSetChanged is enough after items are
		/// added or removed.
		/// </summary>
		public override int Count
		{
			get
			{
				return _dataList.Count;
			}
		}

		/// <summary>
		/// Ids are simply positions, so they are not stable when items are inserted or removed.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Returns the position itself as a Java object, not the TKalem; code that needs the item
		/// must index _dataList.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		/// <summary>
		/// Runs for both the Yes and No buttons; issoruldu is cleared either way, but lines are
		/// removed only on the positive button.
		/// </summary>
		void SilSor_DlgConfirmClick(object sender, DialogClickEventArgs e)
		{
			issoruldu = false;
			if (e.Which == (int)DialogButtonType.Positive)
			{
				// Stock and basket codes are read from line tempinx before any deletion, because
				// Sil_BelgeKalem may change the list and its indexes.
				string eskistokkod = ((TBelgeDetay)belge.BelgeKalem[tempinx]).StokKod;
				string sepetkod = ((TBelgeDetay)belge.BelgeKalem[tempinx]).SepetKod;
				// Each pass of the while loop removes at most one matching line and then restarts
				// from index 0, so removals never skip entries; the loop ends after a pass that
				// finds no live line with this StokKod. Lines with IsSil set are ignored.
				bool serach = true;
				bool setnull = false;
				while (serach)
				{
					serach = false;
					for (int c = 0; c < belge.BelgeKalem.Count; c++)
					{
						if (((TBelgeDetay)belge.BelgeKalem[c]).IsSil == false)
						{
							if (((TBelgeDetay)belge.BelgeKalem[c]).StokKod == eskistokkod)
							{
								serach = true;
								belge.Sil_BelgeKalem(c);
								// The first match also clears the TKalem and its cached row views
								// (Tag1 to Tag4 set in GetView); setnull makes later matches only
								// delete. For example, two live lines with the same stock code
								// take two deleting passes and one more pass that finds nothing.
								if (setnull == true)
								{
									break;
								}
								setnull = true;
								_dataList[temppos].KalemBelge = null;
								_dataList[temppos].Miktar = 0;
								_dataList[temppos].BdlMik = 0;
								_dataList[temppos].Tutar = 0;
								_dataList[temppos].KalemInx = -1;
								((TextView)_dataList[temppos].Tag2).Text = "0.00";
								((TextView)_dataList[temppos].Tag3).Text = "0.00";
								((TextView)_dataList[temppos].Tag4).Text = "0.00";
								((Button)_dataList[temppos].Tag1).Visibility = ViewStates.Invisible;
								break;
							}
						}
					}
				}
				// If the removed line had a non-empty SepetKod, every live line with that SepetKod
				// is removed too, using the same restart-after-each-delete loop.
				if (sepetkod != "")
				{
					serach = true;
					while (serach)
					{
						serach = false;
						for (int c = 0; c < belge.BelgeKalem.Count; c++)
						{
							if ((((TBelgeDetay)belge.BelgeKalem[c]).IsSil == false))
							{
								if (((TBelgeDetay)belge.BelgeKalem[c]).SepetKod == sepetkod)
								{
									serach = true;
									belge.Sil_BelgeKalem(c);
									// The row reset is repeated here inside an empty catch, so a
									// failure while updating the row views does not stop the
									// remaining basket deletions.
									try
									{
										_dataList[temppos].KalemBelge = null;
										_dataList[temppos].Miktar = 0;
										_dataList[temppos].BdlMik = 0;
										_dataList[temppos].Tutar = 0;
										_dataList[temppos].KalemInx = -1;
										((TextView)_dataList[temppos].Tag2).Text = "0.00";
										((TextView)_dataList[temppos].Tag3).Text = "0.00";
										((TextView)_dataList[temppos].Tag4).Text = "0.00";
									}
									catch
									{
									}
									break;
								}
							}
						}
					}
				}
				// The item list is rebuilt and totals recomputed only after all deletions, so the
				// screen reflects the final state of belge.
				klm.Tazele_Kalemler();
				klm.RefreshTotal();
			}
		}
		/// <summary>
		/// Releases the keypad first, then every cached holder. Each holder is handled inside its
		/// own try with an empty catch, so one failing holder does not stop the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (keydlg != null)
			{
				keydlg.Dispose();
				keydlg = null;
			}
					for (int i = 0; i < holders.Count; i++)
			{
				if (holders[i] != null)
				{
					try
					{
						// Each tag is the Java string holding the row position; it is disposed and
						// cleared so the view no longer refers to it.
						if (holders[i].btnfoto.Tag != null)
							holders[i].btnfoto.Tag.Dispose();
						holders[i].btnfoto.Tag = null;
						if (holders[i].btnyeni.Tag != null)
							holders[i].btnyeni.Tag.Dispose();
						holders[i].btnyeni.Tag = null;
						if (holders[i].btn.Tag != null)
							holders[i].btn.Tag.Dispose();
						holders[i].btn.Tag = null;
						if (holders[i].btndepolar.Tag != null)
							holders[i].btndepolar.Tag.Dispose();
						holders[i].btndepolar.Tag = null;
						if (holders[i].eisk5.Tag != null)
							holders[i].eisk5.Tag.Dispose();
						holders[i].eisk5.Tag = null;
						if (holders[i].eisk8.Tag != null)
							holders[i].eisk8.Tag.Dispose();
						holders[i].eisk8.Tag = null;
						if (holders[i].mik.Tag != null)
							holders[i].mik.Tag.Dispose();
						holders[i].mik.Tag = null;

						holders[i].btnfoto.Click -= delegate
						{
						};
						holders[i].btnyeni.Click -= delegate
						{
						};
						holders[i].btn.Click -= delegate
						{
						};
						// The three discount fields share the isk_Click method, so it can be
						// detached by reference here.
						holders[i].eisk5.Click -= isk_Click;
						holders[i].eisk8.Click -= isk_Click;
						holders[i].mik.Click -= delegate(object s, EventArgs e)
						{
						};
						holders[i].eisk7.Click -= isk_Click;
						// Clearing the click listeners drops the delegates attached in GetView
						// through the Click events.
						holders[i].btnfoto.SetOnClickListener(null);
						holders[i].btnyeni.SetOnClickListener(null);
						holders[i].btn.SetOnClickListener(null);
						holders[i].btns.SetOnClickListener(null);
						holders[i].btndepolar.SetOnClickListener(null);
						holders[i].mik.SetOnClickListener(null);

						
						// The slot is set to null, so the null check skips it if Dispose runs
						// again.
						holders[i].Dispose();
						holders[i] = null;
					}
					catch
					{
					}
				}
			}
			
			base.Dispose(disposing);
		}
		void lst_DlgClick(object sender, DialogClickEventArgs e)
		{
		}

		/// <summary>
		/// Handlers are attached only when a row is first inflated, so they cannot capture a
		/// position. They read the view Tag instead, which every call rewrites for the position
		/// being shown.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			LinearLayout row = (LinearLayout)convertView;
			ViewHolder holder = null;
			if (row == null)
			{
				// Inflated with attachToRoot false; the ListView adds the row itself.
				row = _activity.LayoutInflater.Inflate(Resource.Layout.SipaRow, parent, false) as LinearLayout;
				holder = new ViewHolder();
				holder.txt = row.FindViewById<TextView>(Resource.Id.sipa_txt1);
				holder.txt2 = row.FindViewById<TextView>(Resource.Id.sipa_txt2);
				holder.bdl = row.FindViewById<TextView>(Resource.Id.sipa_bdl);
				holder.mik = row.FindViewById<EditText>(Resource.Id.sipa_mik);
				holder.tmik = row.FindViewById<TextView>(Resource.Id.stok_mik);
				holder.depo = row.FindViewById<TextView>(Resource.Id.sipa_depo);
                holder.isk = row.FindViewById<TextView>(Resource.Id.sipa_isk);
                holder.fy = row.FindViewById<TextView>(Resource.Id.sipa_fy);
				holder.sipa_lblfoto = row.FindViewById<TextView>(Resource.Id.sipa_lblFoto);
                holder.eisk5 = row.FindViewById<EditText>(Resource.Id.sipa_isk5);
                holder.eisk7 = row.FindViewById<EditText>(Resource.Id.sipa_isk7);
                holder.eisk8 = row.FindViewById<EditText>(Resource.Id.sipa_isk8);
                holder.lblstokkod = row.FindViewById<TextView>(Resource.Id.lblstokkod);
                holder.lblbarkod = row.FindViewById<TextView>(Resource.Id.lblbarkod);
                holder.btn = row.FindViewById<Button>(Resource.Id.sipa_button2);
				holder.btns = row.FindViewById<Button>(Resource.Id.sipa_buttons);
				holder.btnyeni = row.FindViewById<Button>(Resource.Id.sipa_buttonyeni);
				holder.btnfoto = row.FindViewById<Button>(Resource.Id.sipa_buttonFoto);
				holder.btndepolar = row.FindViewById<Button>(Resource.Id.buttonDepolar);


				// Initial Tags for the new row; the same assignments are repeated below on every
				// bind, so a reused row points at its current position.
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.btn.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.btns.Tag = java;

				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.btnfoto.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.btnyeni.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.mik.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.eisk5.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.eisk7.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.eisk8.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.btndepolar.Tag = java;
				}
				// Lists the per-warehouse stock for this row's StokKod from TblCokluStokDepo,
				// limited to the connection's SirketKod, as "DepoKod:DepoMik" entries.
				holder.btndepolar.Click += delegate(object s1, EventArgs e1)
				{
					Button btn = (Button)s1;

					try
					{
						IList<string> lst = new List<string>();

						TSorgu sorgu=new TSorgu(baglanti);
						// Single quotes in both values are doubled so they stay inside the SQL
						// string literals.
						sorgu.Sorgu_Ac("SELECT * FROM TblCokluStokDepo  WHERE StokKod = '" + Convert.ToString(_dataList[Convert.ToInt32(btn.Tag.ToString())].StokKod).Replace("'", "''") + "'   AND SirketKod = '" + Convert.ToString(baglanti.SirketKod).Replace("'", "''") + "'");
						try
						{
							while (sorgu.Kayit_Sonraki())
							{
								// Quantities are formatted with grouping and up to five decimals,
								// e.g. 1234.5 becomes "1,234.5" and 12 becomes "12", using the
								// current culture's separators.
								lst.Add(Convert.ToString(sorgu.Kayit_Deger("DepoKod")) + ":" + string.Format("{0:#,##0.#####}", Convert.ToDouble(sorgu.Kayit_Deger("DepoMik"))));
							}
						}
						finally
						{
							// The cursor is closed and disposed in finally, so a failing read
							// still releases it before the outer catch shows the error.
							sorgu.Kapat();
							sorgu.Dispose();
						}
						sorgu = null;

						// An extra "Alakasyon" entry is added only when EkParam contains
						// _PRM_ALAKASYON; its amount comes from TGenelFuncs.Al_AlakasyonDepoMiktar
						// for the document's customer and this stock code.
						if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_ALAKASYON) != -1)
						{
							lst.Add("Alakasyon:" + string.Format("{0:#,##0.#####}", (TGenelFuncs.Al_AlakasyonDepoMiktar(belge.Cari, _dataList[Convert.ToInt32(btn.Tag.ToString())].StokKod, 0, -1, "", baglanti))));
						}
						// Copied into an array because SetItems takes string[].
						string[] items = new string[lst.Count];
						for (int i = 0; i < lst.Count; i++)
						{
							items[i] = lst[i];
						}

						// The dialog is built and shown on the UI thread of ac.appActivity.
						ac.appActivity.RunOnUiThread(() =>
							{
								AlertDialog.Builder diag = new AlertDialog.Builder((Context)ac.appActivity);
								diag.SetTitle("Depolar");
								diag.SetItems(items, new EventHandler<DialogClickEventArgs>(lst_DlgClick));
								dlg = diag.Create();
								dlg.Show();
							});
					}
					catch(Exception nn)    
					{
						// Any failure in the query or the dialog setup shows only the exception
						// message as a toast.
						Toast.MakeText((Context)ac.appActivity, nn.Message, ToastLength.Long).Show();    
					}
				};
					
				holder.btnfoto.Click -= delegate
				{
				};
				// Opens a full-screen dialog with a WebView that loads StokKod + ".jpg" from the
				// /resimler/ folder of WEBSERVIS_Local_Url over plain http, with JavaScript off
				// and zoom on.
				holder.btnfoto.Click += delegate(object _sender, EventArgs _args)
				{
					Button btn = (Button)_sender;
					if (btn != null)
					{
						dlg = new Android.App.Dialog(ac.appActivity, Resource.Style.Theme_NoTitleBar);
						dlg.SetContentView(Resource.Layout.dialogLayout);
						WebView view1 = new WebView((Context)ac.appActivity);
						view1.Settings.JavaScriptEnabled=false;
						view1.Settings.SetSupportZoom(true);
						view1.Settings.BuiltInZoomControls = true;
						view1.Settings.LoadWithOverviewMode = true;
						view1.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;

						view1.ScrollbarFadingEnabled = true;
						view1.VerticalScrollBarEnabled =true;
						view1.HorizontalScrollBarEnabled = true;

						dlg.AddContentView(view1, new ViewGroup.LayoutParams( ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent));

						view1.LoadUrl("http://" + baglanti.Parametre.WEBSERVIS_Local_Url + "/resimler/" + _dataList[Convert.ToInt32(btn.Tag.ToString())].StokKod + ".jpg");

						dlg.Show();
					}
				};
				holder.btnyeni.Click -= delegate
				{
				};
				// baglanti.iskalemgirbtn is set before the detail form opens, so repeated taps on
				// this or the edit button do nothing; this adapter never clears it.
				holder.btnyeni.Click += delegate(object _sender, EventArgs _args)
				{
					if (baglanti.iskalemgirbtn == false)
					{
						baglanti.iskalemgirbtn = true;
						Button btn = (Button)_sender;


						if (btn == null)
						{
							_activity.RunOnUiThread(() =>
								{
									_activity.OnContentChanged();
									Toast.MakeText((Context)_activity, "null", ToastLength.Long).Show();
								});
							return;
						}
						// -1 as the last argument is what the handlers pass whenever no existing
						// line is chosen, here to start a new line for the stock.
						Form_KalemDetay.Prepare_Form(ac, belge, frmBelge, klm, _dataList[Convert.ToInt32(btn.Tag.ToString())].StokKod, -1);
					}
				};
				holder.btn.Click -= delegate
				{
				};
				// Picks which order line of this stock the detail form edits: none yields a new
				// line, a single line is edited unless it belongs to a basket, and with several
				// lines a non-basket one is chosen.
				holder.btn.Click += delegate(object _sender, EventArgs _args)
				{
					if (baglanti.iskalemgirbtn == false)
					{
						baglanti.iskalemgirbtn = true;
						Button btn = (Button)_sender;


						if (btn == null)
						{
							_activity.RunOnUiThread(() =>
								{
									_activity.OnContentChanged();
									Toast.MakeText((Context)_activity, "null", ToastLength.Long).Show();
								});
							return;
						}
						if (_dataList[Convert.ToInt32(btn.Tag.ToString())].KalemBelge == null)
						{
							Form_KalemDetay.Prepare_Form(ac, belge, frmBelge, klm, _dataList[Convert.ToInt32(btn.Tag.ToString())].StokKod, -1);
							return;
						}
						if (_dataList[Convert.ToInt32(btn.Tag.ToString())].KalemBelgeList.Count == 1)
						{
							// A single line with a SepetKod cannot be edited here; a toast is
							// shown and a new line is opened instead.
							if (_dataList[Convert.ToInt32(btn.Tag.ToString())].KalemBelge.SepetKod != "")
							{
								_activity.RunOnUiThread(() =>
									{
										_activity.OnContentChanged();
										Toast.MakeText((Context)_activity, "Sepet kalemleri düzeltilemez! Yeni satır açıldı", ToastLength.Long).Show();
									});
								Form_KalemDetay.Prepare_Form(ac, belge, frmBelge, klm, _dataList[Convert.ToInt32(btn.Tag.ToString())].StokKod, -1);
							}
							else
							{
								Form_KalemDetay.Prepare_Form(ac, belge, frmBelge, klm, _dataList[Convert.ToInt32(btn.Tag.ToString())].StokKod, _dataList[Convert.ToInt32(btn.Tag.ToString())].KalemInx);
							}
						}
						else
						{
							// chkinx is overwritten on every non-basket line, so the last one
							// wins. For example, SepetKod values "A", "", "B", "" give chkinx 3
							// and open KalemListInx[3].
							int chkinx = -1;
							bool ischkerror = false;
							for (int c = 0; c < _dataList[Convert.ToInt32(btn.Tag.ToString())].KalemBelgeList.Count; c++)
							{
								if (_dataList[Convert.ToInt32(btn.Tag.ToString())].KalemBelgeList[c].SepetKod != "")
								{
									ischkerror = true;
								}
								else
								{
									chkinx = c;
								}
							}
							if (chkinx != -1)
							{
								Form_KalemDetay.Prepare_Form(ac, belge, frmBelge, klm, _dataList[Convert.ToInt32(btn.Tag.ToString())].StokKod, _dataList[Convert.ToInt32(btn.Tag.ToString())].KalemListInx[chkinx]);
							}
							else if (ischkerror)
							{
								_activity.RunOnUiThread(() =>
								{
									_activity.OnContentChanged();
									Toast.MakeText((Context)_activity, "Sepet kalemleri düzeltilemez! Yeni satır açıldı!", ToastLength.Long).Show();
								});
								Form_KalemDetay.Prepare_Form(ac, belge, frmBelge, klm, _dataList[Convert.ToInt32(btn.Tag.ToString())].StokKod, -1);
							}
							else
							{
								// Reached only when KalemBelgeList is empty, since any entry sets
								// either chkinx or ischkerror.
								Form_KalemDetay.Prepare_Form(ac, belge, frmBelge, klm, _dataList[Convert.ToInt32(btn.Tag.ToString())].StokKod, -1);
							}
						}


					}
				};
				// Delete works only for rows that already have a KalemBelge and while no
				// confirmation is pending; the chosen indexes are saved before the dialog opens
				// because SilSor_DlgConfirmClick reads them.
				holder.btns.Click += delegate(object _sender, EventArgs _args)
				{
					Button btn = (Button)_sender;
					if (!issoruldu)
					{
						if (_dataList[Convert.ToInt32(btn.Tag.ToString())].KalemBelge != null)
						{
							issoruldu = true;
							tempinx = _dataList[Convert.ToInt32(btn.Tag.ToString())].KalemInx;
							temppos = Convert.ToInt32(btn.Tag.ToString());
							AlertDialog.Builder diag = new AlertDialog.Builder((Context)baglanti.activity);
							diag.SetMessage("Sipariş kalemini silmek istediğinize emin misiniz?").SetPositiveButton("Evet", SilSor_DlgConfirmClick)
									.SetNegativeButton("Hayır", SilSor_DlgConfirmClick).Show().CancelEvent += delegate { issoruldu = false; };
						}
					}
				};
				// All three discount fields share isk_Click, which tells them apart by view Id.
				holder.eisk5.Click += isk_Click;
				holder.eisk8.Click += isk_Click;
				holder.eisk7.Click += isk_Click;
				// Opens the keypad for the quantity field with datainx 0; on OK the typed value
				// becomes Miktar and the item is marked as edited.
				holder.mik.Click += delegate(object s, EventArgs e)
				{
					if (keydlg != null)
					{
						keydlg.Dispose();
					}
					keydlg = null;
					keydlg = new KeyPadDialog(_activity, s as EditText, true);
					keydlg.data = _dataList[Convert.ToInt32((s as EditText).Tag.ToString())];
					keydlg.datainx = 0;
					keydlg.inx = Convert.ToInt32((s as EditText).Tag.ToString());

					keydlg.OnDlgClose += delegate(object s1, EventArgs e1)
					{
						if (keydlg.isresultok)
						{
							keydlg.data.isedited = true;
							keydlg.data.Miktar = keydlg.resultint;
						}
						if (keydlg != null)
						{
							keydlg.Dispose();
						}
						keydlg = null;
					};
				};
				// The holder is stored under the layout id as key, which is where the recycling
				// branch reads it back; it is also added to holders for Dispose.
				row.SetTag(Resource.Layout.SipaRow, holder);
				holders.Add(holder);
			}
			else
			{
				holder = ((ViewHolder)(row.GetTag(Resource.Layout.SipaRow)));
			}

			try
			{
				// A position past the end of _dataList returns the row without binding, which can
				// happen if the list shrank before the view refreshed.
				if (position > _dataList.Count - 1)
				{
					return row;
				}
				TKalem tk = _dataList[position];

				holder.txt.Text = _dataList[position].StokIsim;
				holder.txt2.Text = String.Format("{0:0.00}", tk.Tutar);
				((TextView)holder.mik).Text = String.Format("{0:0.##}", tk.Miktar);
				holder.tmik.Text = String.Format("{0:0.##}", tk.oldmik);
				holder.bdl.Text = String.Format("{0:0.00}", tk.BdlMik);
				holder.fy.Text = String.Format("{0:0.00}", tk.Price);
				holder.depo.Text = String.Format("{0:0.00}", tk.depo);
				holder.isk.Text = String.Format("{0:0.00}", tk.isk);
                ((TextView)holder.eisk5).Text = String.Format("{0:0.00}", tk.isk5);
                ((TextView)holder.eisk7).Text = String.Format("{0:0.00}", tk.isk7);
                ((TextView)holder.eisk8).Text = String.Format("{0:0.00}", tk.isk8);


				
				
				// When StokKod contains a dot, the label shows the text from the first dot onward,
				// dot included: "AB.123" becomes ".123".
				if (tk.StokKod.IndexOf(".") != -1){
					holder.lblstokkod.Text = tk.StokKod.Substring(tk.StokKod.IndexOf("."));
				}else{
					holder.lblstokkod.Text = tk.StokKod;
				}
				holder.lblbarkod.Text = tk.Barkod;
				// With _PRM_BUTCEBLG in EkParam, the photo button is replaced by its label and the
				// discount fields are hidden only when the customer's Grup1Kod is empty; otherwise
				// the quantity field and all three discount fields are hidden.
				if (ac.baglanti.Parametre.EkParam.IndexOf(ac.baglanti.Parametre._PRM_BUTCEBLG) != -1)
				{
					holder.btnfoto.Visibility = ViewStates.Gone;
					holder.sipa_lblfoto.Visibility = ViewStates.Visible;
					if (belge.Cari.Grup1Kod == "")
					{
                        holder.eisk5.Visibility = ViewStates.Gone;
                        holder.eisk7.Visibility = ViewStates.Gone;
                        holder.eisk8.Visibility = ViewStates.Gone;
					}
				}
				else
				{
					((TextView)holder.mik).Visibility = ViewStates.Gone;
					holder.eisk8.Visibility = ViewStates.Gone;
					holder.eisk7.Visibility = ViewStates.Gone;
                    holder.eisk5.Visibility = ViewStates.Gone;
				}

				// Tags are rewritten on every bind so that the handlers of a recycled row act on
				// the item now shown in it.
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.btn.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.btns.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.btnfoto.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.btnyeni.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.mik.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.eisk5.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.eisk7.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.eisk8.Tag = java;
				}
				using (Java.Lang.String java = new Java.Lang.String(position.ToString()))
				{
					holder.btndepolar.Tag = java;
				}

				// Items without a KalemBelge show "-" for the discount, bdl, total and old
				// quantity fields instead of the zeros written above.
				if (_dataList[position].KalemBelge == null)
				{
					holder.isk.Text = "-";
					holder.bdl.Text = "-";
					holder.txt2.Text = "-";
					holder.tmik.Text = "-";
				}

				// Colours are reset first because the row may be recycled. Light grey marks a
				// quantity or old quantity above zero; sarjsira from 100 to 200 gives red, and
				// above 200 up to 299 gives green, both with white text and both overriding the
				// grey.
				row.SetBackgroundColor(Color.White);
				holder.txt.SetTextColor(Color.Black);
				holder.txt2.SetTextColor(Color.Black);
				holder.tmik.SetTextColor(Color.Black);
				holder.bdl.SetTextColor(Color.Black);
				holder.fy.SetTextColor(Color.Black);
				holder.depo.SetTextColor(Color.Black);
				holder.isk.SetTextColor(Color.Black);
				if (tk.Miktar > 0 || tk.oldmik > 0)
				{
					row.SetBackgroundColor(Color.LightGray);
				}
				if (tk.sarjsira >= 100 && tk.sarjsira <= 200)
				{
					row.SetBackgroundColor(Color.Red);
					holder.txt.SetTextColor(Color.White);
					holder.txt2.SetTextColor(Color.White);
					holder.tmik.SetTextColor(Color.White);
					holder.bdl.SetTextColor(Color.White);
					holder.fy.SetTextColor(Color.White);
					holder.depo.SetTextColor(Color.White);
					holder.isk.SetTextColor(Color.White);
				}
				else if (tk.sarjsira > 200 && tk.sarjsira <= 299)
				{
					row.SetBackgroundColor(Color.Green);
					holder.txt.SetTextColor(Color.White);
					holder.txt2.SetTextColor(Color.White);
					holder.tmik.SetTextColor(Color.White);
					holder.bdl.SetTextColor(Color.White);
					holder.fy.SetTextColor(Color.White);
					holder.depo.SetTextColor(Color.White);
					holder.isk.SetTextColor(Color.White);
				}
				// The row views are stored on the item so SilSor_DlgConfirmClick can reset them
				// without rebinding. Because rows are recycled, they point to whichever row last
				// showed this item.
				tk.Tag1 = holder.btns;
				tk.Tag2 = holder.txt2;
				tk.Tag3 = holder.mik;
				tk.Tag4 = holder.bdl;
				// The delete button is shown only for items with a KalemBelge, matching the check
				// in its click handler.
				if (tk.KalemBelge != null)
				{
					((Button)holder.btns).Visibility = ViewStates.Visible;
				}
				else
				{
					((Button)holder.btns).Visibility = ViewStates.Invisible;
				}
			}
			catch (Exception ex)
			{
				// A binding error is shown as a toast and the partly bound row is still returned.
				_activity.RunOnUiThread(() =>
				{
					_activity.OnContentChanged();
					Toast.MakeText((Context)_activity, ex.Message, ToastLength.Long).Show();
				});
			}
			return row;
		}
		/// <summary>
		/// Opens the keypad for a discount field. datainx becomes 5, 7 or 8 from the field's Id,
		/// and on OK the value goes into isk5, isk7 or isk8 of the item. The limit check runs only
		/// when EkParam contains _PRM_ORANSINIR and the value is non-zero.
		/// </summary>
		void isk_Click(object sender, EventArgs e)
		{
			if (keydlg != null)
			{
				keydlg.Dispose();
			}
			keydlg = null;
			keydlg = new KeyPadDialog(_activity, sender as EditText, true);
			keydlg.data = _dataList[Convert.ToInt32((sender as EditText).Tag.ToString())];
			keydlg.datainx = 0;

			if ((sender as EditText).Id == Resource.Id.sipa_isk7)
			{
				keydlg.datainx = 7;
			}
			else if ((sender as EditText).Id == Resource.Id.sipa_isk8)
			{
				keydlg.datainx = 8;
			}
			else if ((sender as EditText).Id == Resource.Id.sipa_isk5)
			{
				keydlg.datainx = 5;
			}

			keydlg.inx = Convert.ToInt32((sender as EditText).Tag.ToString());
			keydlg.OnDlgClose += delegate(object s1, EventArgs e1)
			{
				try
				{

					if (keydlg.isresultok)
					{
						if (keydlg.datainx == 7) { keydlg.data.isk7 = keydlg.resultint; } else if (keydlg.datainx == 5) { keydlg.data.isk5 = keydlg.resultint; } else if (keydlg.datainx == 8) { keydlg.data.isk8 = keydlg.resultint; }
						if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_ORANSINIR) != -1)
						{
							if (keydlg.resultint != 0)
							{
								// A temporary TBelge with the same CariKod receives copies of
								// every current line, including stock, quantity, unit, prices with
								// DovizKur 1, and Isk1 to Isk6, so limits are checked without
								// changing belge.
								TBelge tbel = new TBelge(baglanti, TFisBelgeTip.btSiparis, TFisBelgeTur.btSatis, TFisBelgeCins.bcNormal);
								tbel.CariKod = belge.CariKod;
								tbel.Cari.Kayit_Ac(tbel.CariKod);
								for (int i = 0; i < belge.BelgeKalem.Count; i++)
								{
									TBelgeDetay bd = new TBelgeDetay(baglanti);
									bd.Belge = tbel;
									bd.Stok.Kayit_Ac(((TBelgeDetay)belge.BelgeKalem[i]).StokKod);
									bd.StokKod = ((TBelgeDetay)belge.BelgeKalem[i]).StokKod;
									bd.Miktar = ((TBelgeDetay)belge.BelgeKalem[i]).Miktar;
									bd.Birim = ((TBelgeDetay)belge.BelgeKalem[i]).Birim;
									bd.Fiyat = ((TBelgeDetay)belge.BelgeKalem[i]).Fiyat;
									bd.DovizFiyat = ((TBelgeDetay)belge.BelgeKalem[i]).DovizFiyat;
									bd.DovizKur = 1;
									bd.Isk1 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk1;
									bd.Isk2 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk2;
									bd.Isk3 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk3;
									bd.Isk4 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk4;
									bd.Isk5 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk5;
									bd.Isk6 = ((TBelgeDetay)belge.BelgeKalem[i]).Isk6;
									tbel.BelgeKalem.Add(bd);
								}

								// The edited item is added as one more line bdk, only when its
								// StokKod is non-empty, with the new value in Isk5, Isk7 or Isk8;
								// m tells Kontrol_OranSinir which discount to check.
								TBelgeDetay bdk = new TBelgeDetay(baglanti);
								bdk.Belge = tbel;
								bdk.StokKod = Convert.ToString(keydlg.data.StokKod);
								bdk.Stok.Kayit_Ac(bdk.StokKod);
								bdk.Miktar = keydlg.data.Miktar;

								if (bdk.StokKod != "")
								{
									tbel.BelgeKalem.Add(bdk);
									int m = 0;
									if (keydlg.datainx == 5) { m = 5; bdk.Isk5 = keydlg.resultint; }
									if (keydlg.datainx == 8) { m = 8; bdk.Isk8 = keydlg.resultint; }
									if (keydlg.datainx == 7) { m = 7; bdk.Isk7 = keydlg.resultint; }
									string hatalist = "";
									bool rslt = bdk.Kontrol_OranSinir(m);
									// If Kontrol_OranSinir fails, the field and value are reset to
									// 0. Otherwise conditions 1 to 10 are evaluated, and any
									// result other than "-" or blank is collected, zeroes the
									// discount and shows a toast with that result.
									if (rslt)
									{
										for (int c = 1; c < 11; c++)
										{
											string rst = bdk.Hesapla_KosulSinir(c);
											if (rst != "-" && rst.Trim() != "")
											{
												hatalist += rst;
												keydlg.data.isedited = true;
												if (rst.Trim() != "")
												{
													((EditText)keydlg._activecontrol).Text = "0";
													if (keydlg.datainx == 7) { keydlg.data.isk7 = 0; } else if (keydlg.datainx == 5) { keydlg.data.isk5 = 0; } else if (keydlg.datainx == 8) { keydlg.data.isk8 = 0; }
													_activity.RunOnUiThread(() =>
													{
														_activity.OnContentChanged();
														Toast.MakeText((Context)_activity, "İskonto sinir kontrol uyarısı!" + (char)(13) + (char)(10) + rst, ToastLength.Long).Show();
													});
												}
											}
										}
										// Only when no condition reported anything is the entered
										// value written again, so a warning leaves the discount at
										// 0.
										if (hatalist.Trim() == "")
										{
											if (keydlg.datainx == 7)
											{
												keydlg.data.isk7 = keydlg.resultint;
											}
											else if (keydlg.datainx == 5)
											{
												keydlg.data.isk5 = keydlg.resultint;
											}
											else if (keydlg.datainx == 8)
											{
												keydlg.data.isk8 = keydlg.resultint;
											}
										}
									}
									else
									{
										((EditText)keydlg._activecontrol).Text = "0";
										if (keydlg.datainx == 7) { keydlg.data.isk7 = 0; } else if (keydlg.datainx == 5) { keydlg.data.isk5 = 0; } else if (keydlg.datainx == 8) { keydlg.data.isk8 = 0; }
									}
								}
								// The temporary line and order are disposed in all cases once the
								// check has run.
								bdk.Dispose();
								bdk = null;
								tbel.Dispose();
								tbel = null;
							}
						}
					}

					// Errors anywhere in the close handler are swallowed by the empty catch, which
					// then skips this disposal of the keypad.
					if (keydlg != null)
					{
						keydlg.Dispose();
					}
					keydlg = null;
				}
				catch
				{
				}

				// A generation-0 collection runs after every discount keypad closes, whether or
				// not the value was accepted.
				System.GC.Collect(0);
			};
		}
	}
}
