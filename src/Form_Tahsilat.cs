/*
 * Sets up an entry screen for one account's record: it loads the layout, shows the account's
 * current balance, fills two spinners, and shows or hides field groups depending on which of the
 * four radio buttons is checked. Saving copies the fields for the checked kind (type code "N",
 * "K", "C" or "S") into a TTahsilat. It adds a new record when pId is -1, otherwise it edits the
 * record with that id, and then moves to Form_Ziyaret or Form_TahList. In edit mode the stored
 * record fills the controls first. The vtarih and ttarih fields are shared by the date pickers,
 * the save handler and the final date text.
 */
using System;
using System.Collections.Generic;
using Java.IO;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using ZXing;
using Android.Graphics;
using Android.Webkit;
using System.Web;

namespace MelmeFen
{
	public class Form_Tahsilat
	{
	   	/// <summary>
	   	/// Backs the A/C spinner with two fixed entries, "A" at position 0 and "C" at position 1.
	   	/// </summary>
	   	List<DataListItem> aryac = new List<DataListItem>();
		/// <summary>
		/// Dates used only by "C" and "S" records. They default to now, are replaced by a date
		/// picker or a loaded record, and are written into the record on save.
		/// </summary>
		private DateTime vtarih;
		private DateTime ttarih;
		EditText edtVTarih;
		EditText edtTTarih;
		TextView edtBakiye;


		/// <summary>
		/// Callback of the picker opened from edtTTarih. It stores the chosen date and shows it as
		/// two-digit day, two-digit month and four-digit year, separated by dots.
		/// </summary>
		private void Act_TTarihDate(object sender, DatePickerDialog.DateSetEventArgs e) {
			ttarih = e.Date;
			edtTTarih.Text = string.Format("{0:dd.MM.yyyy}",ttarih);
		}

		private void Act_VTarihDate(object sender, DatePickerDialog.DateSetEventArgs e) {
			vtarih = e.Date;
			edtVTarih.Text = string.Format("{0:dd.MM.yyyy}",vtarih);
		}		
		
		public void Prepare_Form(ActivityController _ac, string pCariKod, int pId)
		{
			// Must run before every FindViewById below, since those look up views in this layout.
			_ac.appActivity.SetContentView (Resource.Layout.FormTah);
			
			// Stays open for the lifetime of the handlers, because the save handler reads cr.Unvan
			// for "C" and "S". It is opened near the end of this method, before any click can run.
			TCari cr = new TCari(_ac.baglanti);

			// Captured by the save handler. In edit mode it is replaced with the loaded record's
			// account code.
			var carikod = pCariKod;
			
			vtarih = DateTime.Now;
			ttarih = DateTime.Now;
			
 			
			RadioGroup rg = _ac.appActivity.FindViewById<RadioGroup>(Resource.Id.rdTahsilat);
			Spinner cbnOdePlan = _ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnOdemePlan);
			edtVTarih = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtTahVTarih);
			edtTTarih = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtTahTTarih);
			EditText edtBanka = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtTahBanka);
			EditText edtKartNo = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtTahKrediKartNo);
			EditText edtMakbuzNo = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtTahMakbuzNo);
			EditText edtAcklm = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtTahAcklm);
			EditText edtTutar = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtTahTutar);
			Spinner cbnAC = _ac.appActivity.FindViewById<Spinner>(Resource.Id.cbnOdemeAS);
			EditText edtSeri = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtTahSeri);
			LinearLayout lnvtarih = _ac.appActivity.FindViewById<LinearLayout>(Resource.Id.lnVTarih);
			LinearLayout lnttarih = _ac.appActivity.FindViewById<LinearLayout>(Resource.Id.lnTTarih);
			LinearLayout lnodeme = _ac.appActivity.FindViewById<LinearLayout>(Resource.Id.lnOdemePlan);
			LinearLayout lnkartno = _ac.appActivity.FindViewById<LinearLayout>(Resource.Id.lnTahKrediKartNo);
			LinearLayout lnbanka = _ac.appActivity.FindViewById<LinearLayout>(Resource.Id.lnTahBanka);
			LinearLayout lnac = _ac.appActivity.FindViewById<LinearLayout>(Resource.Id.lnOdeme);
			LinearLayout lnseri = _ac.appActivity.FindViewById<LinearLayout>(Resource.Id.lnTahSeri);
			// A separate TCari is used only to compute the balance and is disposed right away, so
			// cr is unaffected.
			TCari crd = new TCari(_ac.baglanti);
			crd.Kayit_Ac(pCariKod);
			edtBakiye = _ac.appActivity.FindViewById<TextView>(Resource.Id.edtTahBakiye);
			// "#,##0.00" groups thousands and keeps two decimals, e.g. 1234.5 shows as 1,234.50
			// when the culture uses a comma for grouping and a dot for decimals.
			edtBakiye.Text = String.Format("{0:#,##0.00}",crd.Hesapla_GuncelBakiye());
			crd.Dispose();

			
			// The optional groups start hidden. lnac is not hidden here, so the A/C spinner stays
			// visible until a radio button is checked.
			lnvtarih.Visibility = ViewStates.Gone;
			lnttarih.Visibility = ViewStates.Gone;
			lnodeme.Visibility = ViewStates.Gone;
			lnkartno.Visibility = ViewStates.Gone;
			lnbanka.Visibility = ViewStates.Gone;
			lnseri.Visibility = ViewStates.Gone;
			
			
			aryac.Add(new DataListItem(0, "A", "Asıl",""));
			aryac.Add(new DataListItem(1, "C", "Ciro",""));

			SpinnerListAdapter dataAdapter = new SpinnerListAdapter (_ac.appActivity, aryac);
			cbnAC.Adapter = dataAdapter;			
			cbnAC.Prompt = "Lütfen A/C seçin.";
			
			// Leaves the form without saving: a new entry returns to Form_Ziyaret for the account,
			// an edit returns to the list. The variable is reused later for the save button.
			Button btnCek = _ac.appActivity.FindViewById<Button>(Resource.Id.btnCekTahGiris);
				btnCek.Click+= delegate {
				if (pId == -1) {
					Form_Ziyaret.Prepare_Form(_ac,pCariKod);
				} else {
					Form_TahList frmtah = new Form_TahList();
					frmtah.Prepare_Form(_ac);
				}
			};			

			// The save handler indexes memKrediG with the spinner's selected item id. That lookup
			// is correct only if the adapter's item ids equal list positions.
			SpinnerListAdapter odata = new SpinnerListAdapter (_ac.appActivity, _ac.baglanti.memKrediG);
			cbnOdePlan.Adapter = odata;			
			cbnOdePlan.Prompt = "Lütfen ödeme planı seçin.";
			
			// Only visibility changes here; fields in hidden groups keep their text. lnbanka is
			// shown only for rdTahCek, and lnac only for rdTahCek and rdTahSenet.
			rg.CheckedChange+=delegate(object sender, RadioGroup.CheckedChangeEventArgs e) 
			{
				
				switch (rg.CheckedRadioButtonId)
				{
				case Resource.Id.rdTahNakit:
					lnvtarih.Visibility = ViewStates.Gone;
					lnttarih.Visibility = ViewStates.Gone;
					lnodeme.Visibility = ViewStates.Gone;
					lnkartno.Visibility = ViewStates.Gone;
					lnbanka.Visibility = ViewStates.Gone;
					lnac.Visibility = ViewStates.Gone;
					lnseri.Visibility = ViewStates.Gone;
					break;
				case Resource.Id.rdTahKrediKar:
					lnvtarih.Visibility = ViewStates.Gone;
					lnttarih.Visibility = ViewStates.Gone;
					lnodeme.Visibility = ViewStates.Visible;
					lnkartno.Visibility = ViewStates.Visible;
					lnbanka.Visibility = ViewStates.Gone;
					lnseri.Visibility = ViewStates.Gone;
					lnac.Visibility = ViewStates.Gone;
					break;
					
				case Resource.Id.rdTahCek:
					lnvtarih.Visibility = ViewStates.Visible;
					lnttarih.Visibility = ViewStates.Visible;
					lnodeme.Visibility = ViewStates.Gone;
					lnkartno.Visibility = ViewStates.Gone;
					lnbanka.Visibility = ViewStates.Visible;
					lnac.Visibility = ViewStates.Visible;
					lnseri.Visibility = ViewStates.Visible;
					break;
					
				case Resource.Id.rdTahSenet:
					lnvtarih.Visibility = ViewStates.Visible;
					lnttarih.Visibility = ViewStates.Visible;
					lnodeme.Visibility = ViewStates.Gone;
					lnkartno.Visibility = ViewStates.Gone;
					lnbanka.Visibility = ViewStates.Gone;
					lnac.Visibility = ViewStates.Visible;
					lnseri.Visibility = ViewStates.Visible;
					break;
				}
				
			};
			
			// DatePickerDialog takes a zero-based month, so March (Month 3) is passed as 2.
			edtTTarih.Click+= delegate {
				 	Dialog DPDialog= new DatePickerDialog(_ac.appActivity, Act_TTarihDate, ttarih.Year, ttarih.Month-1, ttarih.Day);
		          	DPDialog.Show();
			};		
			
			edtVTarih.Click+= delegate {
			 	Dialog DPDialog= new DatePickerDialog(_ac.appActivity, Act_VTarihDate, vtarih.Year, vtarih.Month-1, vtarih.Day);
	          	DPDialog.Show();
			};
			
			// Save handler: builds the record from the fields of the checked kind, then stores it.
			btnCek = _ac.appActivity.FindViewById<Button>(Resource.Id.btnKaydetTah);
			btnCek.Click+= delegate {
				try {
					// Set to true only after an add or edit succeeds. A zero amount or a missing
					// payment plan keeps the user on this form.
					bool doKaydet = false;
					TTahsilat tTah = new TTahsilat(_ac.baglanti);
					// In edit mode the stored record is loaded first, so properties the chosen
					// branch does not set keep their stored values.
					if (pId != -1) tTah.Kayit_Ac(pId);
					tTah.CariKod = carikod;
					switch (rg.CheckedRadioButtonId) {
					case Resource.Id.rdTahNakit:
						 tTah.MakbuzNo = edtMakbuzNo.Text; 
						 tTah.Acklm = edtAcklm.Text; 
						 tTah.Tutar = TGenelFuncs.TextToDouble(edtTutar.Text);
						 tTah.Doviz = _ac.baglanti.Doviz;
						 // With a rate of 1, DovizTutar equals Tutar, e.g. 250 × 1 = 250.
						 tTah.DovizKur = 1;
						 tTah.DovizTutar = tTah.Tutar * tTah.DovizKur;
						 tTah.Tip = "N";
						if (tTah.DovizTutar != 0) {
							if (pId==-1) {
								tTah.Kayit_Ekle();
							} else {
								tTah.Kayit_Duzelt();
							}
							doKaydet = true;
						} else {
							 TGenelFuncs.Goster_HataMsg("Tutar (0) olamaz!","TTahsilat",_ac.baglanti);
						}
						 break;
					case Resource.Id.rdTahKrediKar:
						// AdapterView reports no selection as a negative id.
						if(cbnOdePlan.SelectedItemId < 0) {
							TGenelFuncs.Goster_Msg("Lütfen Ödeme Planı seçin!",_ac.appActivity);
						} else {
						 tTah.MakbuzNo = edtMakbuzNo.Text; 
						 tTah.Acklm = edtAcklm.Text; 
						 tTah.Tutar = TGenelFuncs.TextToDouble(edtTutar.Text);
						 tTah.Doviz = _ac.baglanti.Doviz;
						 tTah.DovizKur = 1;
						 // For "K" records Borclu holds the chosen plan's Kod. Loading finds the
						 // spinner position again by matching this Kod.
						 tTah.Borclu = _ac.baglanti.memKrediG[Convert.ToInt32(cbnOdePlan.SelectedItemId)].Kod;
						 tTah.KrediKartNo = edtKartNo.Text;
						 tTah.DovizTutar = tTah.Tutar * tTah.DovizKur;
						 tTah.Tip = "K";
						 if (tTah.Tutar != 0) {
							if (pId==-1) {
								tTah.Kayit_Ekle();
							} else {
								tTah.Kayit_Duzelt();
							}
							doKaydet = true;
						 } else {
							 TGenelFuncs.Goster_HataMsg("Tutar (0) olamaz!","TTahsilat",_ac.baglanti);							 
						 }
						}
						 break;
					case Resource.Id.rdTahCek:
						// The spinner's item id 1 matches the "C" entry, which is stored as
						// IsCiro.
						if(cbnAC.SelectedItemId == 1) {
							tTah.IsCiro = true;
						} else {
							tTah.IsCiro = false;
						}
						string crunvan = "";
						// The account title is cut to its first 49 characters, e.g. a 60-character
						// title keeps characters 0 to 48.
						if (cr.Unvan.Length > 49) {
							crunvan = cr.Unvan.Substring(0,49);
						} else {
							crunvan = cr.Unvan;
						}
						tTah.KrediKartNo = ""; 
						tTah.Borclu = crunvan; 
						tTah.VTarih = vtarih; 
						tTah.TTarih = ttarih; 
						tTah.BankaAd = edtBanka.Text; 
						tTah.Acklm = edtAcklm.Text; 
						tTah.Vn = ""; 
						tTah.Tutar = TGenelFuncs.TextToDouble(edtTutar.Text);
						tTah.Doviz = _ac.baglanti.Doviz;
						tTah.DovizKur = 1;
						tTah.DovizTutar = tTah.Tutar * tTah.DovizKur;
						tTah.MakbuzNo = edtMakbuzNo.Text; 
						// For "C" and "S" the series number is stored in KrediKartNo. Loading
						// reads it back into edtSeri.
						tTah.KrediKartNo = edtSeri.Text; 
						tTah.Tip = "C";
						 if (tTah.Tutar != 0) {
							if (pId==-1) {
								tTah.Kayit_Ekle();
							} else {
								tTah.Kayit_Duzelt();
							}
							doKaydet = true;
						 } else {
							 TGenelFuncs.Goster_HataMsg("Tutar (0) olamaz!","TTahsilat",_ac.baglanti);
						 }							
						break;
					case Resource.Id.rdTahSenet:
						if(cbnAC.SelectedItemId == 1) {
							tTah.IsCiro = true; 
						} else {
							tTah.IsCiro = false; 
						}
						string smunvan = "";
						if (cr.Unvan.Length > 49) {
							smunvan = cr.Unvan.Substring(0,49);
						} else {
							smunvan = cr.Unvan;
						}
						tTah.MakbuzNo = edtMakbuzNo.Text;
						// The "S" branch sets no BankaAd, so an edited record keeps its stored
						// bank name.
						tTah.Borclu = smunvan; tTah.VTarih = vtarih; tTah.TTarih = ttarih; 
						tTah.Tutar = TGenelFuncs.TextToDouble(edtTutar.Text);
						tTah.Doviz = _ac.baglanti.Doviz;
						tTah.DovizKur = 1;
						tTah.DovizTutar = tTah.Tutar * tTah.DovizKur;
						tTah.Tip = "S";
						tTah.Acklm = edtAcklm.Text;
						tTah.KrediKartNo = edtSeri.Text; 
						 if (tTah.Tutar != 0) {
							if (pId==-1) {
								tTah.Kayit_Ekle();
							} else {
								tTah.Kayit_Duzelt();
							}
							doKaydet = true;
						 } else {
							 TGenelFuncs.Goster_HataMsg("Tutar (0) olamaz!","TTahsilat",_ac.baglanti);
						 }							
						break;
					}
					// Navigation mirrors the back button: a new entry goes to Form_Ziyaret, an
					// edit goes to Form_TahList.
					if (doKaydet) {
						if (pId == -1) {
							Form_Ziyaret.Prepare_Form(_ac,pCariKod);
						} else {
							Form_TahList frmtah = new Form_TahList();
							frmtah.Prepare_Form(_ac);
						}
					}
				} catch (Exception ex) {
					// Any exception from reading or saving, such as an out-of-range memKrediG
					// index, is shown as a message and the form stays open.
					TGenelFuncs.Goster_HataMsg(ex.Message,"",_ac.baglanti);		
				}
			};				


			// Edit mode: the stored record decides the checked kind and the field values.
			if(pId != -1) {
				TTahsilat tTah = new TTahsilat(_ac.baglanti);
				
				tTah.Kayit_Ac(pId);
				// cr is reopened with the record's own account, so both the title and carikod come
				// from the stored record.
				cr.Kayit_Ac(tTah.CariKod);
				carikod = cr.CariKod;

				//Nakit
				if(tTah.Tip == "N") {
					edtMakbuzNo.Text = tTah.MakbuzNo;
					edtAcklm.Text=tTah.Acklm;
					edtTutar.Text=tTah.Tutar.ToString();              
					
					RadioButton rdmk = _ac.appActivity.FindViewById<RadioButton>(Resource.Id.rdTahNakit);
					// Checking the button fires the CheckedChange handler attached above, which
					// shows the groups for this kind. That handler must already be attached when
					// this line runs.
					rdmk.Checked = true;
					
				}
					
				//Kredi Kartı
				if(tTah.Tip == "K") {
					edtMakbuzNo.Text = tTah.MakbuzNo;
					edtAcklm.Text=tTah.Acklm;
					edtTutar.Text=tTah.Tutar.ToString();              
					
					edtKartNo.Text = tTah.KrediKartNo;
					// FindIndex returns -1 when no plan has the stored Kod.
					cbnOdePlan.SetSelection(_ac.baglanti.memKrediG.FindIndex(x => x.Kod == tTah.Borclu), true);
					RadioButton rdmk = _ac.appActivity.FindViewById<RadioButton>(Resource.Id.rdTahKrediKar);
					rdmk.Checked = true;
				}
				
				//Çek
				if(tTah.Tip == "C") {
					// Position 1 is the "C" entry, matching how IsCiro is saved.
					if (tTah.IsCiro) {
						cbnAC.SetSelection(1,true);
					} else {
						cbnAC.SetSelection(0,true);
					}
					// These dates reach the edit boxes only through the formatting at the end of
					// the method.
					vtarih = tTah.VTarih;
					ttarih = tTah.TTarih;
					edtBanka.Text=tTah.BankaAd;              
					edtAcklm.Text=tTah.Acklm;
					edtSeri.Text=tTah.KrediKartNo;              					
					edtTutar.Text=tTah.Tutar.ToString();              
					edtMakbuzNo.Text = tTah.MakbuzNo; 
					
					RadioButton rdmk = _ac.appActivity.FindViewById<RadioButton>(Resource.Id.rdTahCek);
					rdmk.Checked = true;
					                          
				}

				//Senet
				if(tTah.Tip == "S") {
					if (tTah.IsCiro) {
						cbnAC.SetSelection(1,true);
					} else {
						cbnAC.SetSelection(0,true);
					}
					edtMakbuzNo.Text = tTah.MakbuzNo;
					vtarih = tTah.VTarih;
					ttarih = tTah.TTarih;
					edtTutar.Text=tTah.Tutar.ToString();  
					edtAcklm.Text=tTah.Acklm;
					edtSeri.Text=tTah.KrediKartNo;
					
					RadioButton rdmk = _ac.appActivity.FindViewById<RadioButton>(Resource.Id.rdTahSenet);
					rdmk.Checked = true;
					
				}
				
				
				// The record is needed only to fill the controls; the save handler creates its own
				// instance.
				tTah.Dispose(); tTah = null;
				
				  
			} else {

				// For a new entry cr is opened with pCariKod, so the save handler can read its
				// title.
				cr.Kayit_Ac(pCariKod);
				RadioButton rdmk = _ac.appActivity.FindViewById<RadioButton>(Resource.Id.rdTahNakit);
				rdmk.Checked = true;
				
				
				// Prefills a receipt number from TGenelFuncs.Al_MaxMakNo; the user can still edit
				// it.
				string makno = TGenelFuncs.Al_MaxMakNo(_ac.baglanti);
				edtMakbuzNo.Text = makno;

			}
			
			// Runs in both modes, showing either the default of now or the loaded record's dates.
			edtVTarih.Text = string.Format("{0:dd.MM.yyyy}",vtarih);
			edtTTarih.Text = string.Format("{0:dd.MM.yyyy}",ttarih);		

		}
	}
}
