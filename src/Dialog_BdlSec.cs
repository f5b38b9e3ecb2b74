/*
 * Lets the user pick one not-yet-applied free-goods condition of a document line and spread its
 * entitled quantity over the stocks it allows. The constructor and Goster_BdlSec fill lstsepetust
 * from pFatKalem.bdlList and show it as a list. A click stores the row's bdlList index in tmpid,
 * and Goster_Kalem switches to a grid built by Doldur_Kalemler, where Hesapla compares the entered
 * total with the condition's Kat. Kaydet turns the positive entries into document lines and
 * records the condition Id in baglanti.lstapplied, which both this list and the follow-up scan use
 * to skip handled conditions. After a save, the next line with a pending condition gets a new
 * dialog; if none is left, the totals form opens.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

using Java.Util;
using Mono.Data.Sqlite;

#endregion

namespace MelmeFen
{
    public class Dialog_BdlSec
	{
		private Activity ac = null;				
		public	Dialog dlg;
		private ActivityController acx = null;
        private Form_Belge frmBelge = null;
		private TBaglanti baglanti = null;		
		private TBelge belge = null;
		private TBelgeDetay pFatKalem = null;
		private TextView lblBaslik = null;
		private TextView lblBaslik2 = null;
		private TextView lblBaslik3 = null;
		private AbsoluteLayout layout = null;
		//
		private string bdlgirtip = "";
		/// <summary>
		/// Rows of the condition list. Applied or filtered entries are skipped, so a row's position
		/// can differ from its bdlList index; Ek1 carries that index.
		/// </summary>
		private List<DataListItem> lstsepetust = new List<DataListItem>();
		/// <summary>
		/// One row per stock allowed by the chosen condition, with AltCode holding the resolved
		/// unit. Hesapla and Kaydet read each row's Deger as its entered quantity.
		/// </summary>
		private List<DataListItem> lstsepetklm = new List<DataListItem>();
		/// <summary>
		/// Index of the chosen condition in pFatKalem.bdlList. It stays -1 until a row is clicked,
		/// and while it is -1 Hesapla shows "0/0" and hides OK.
		/// </summary>
		private int tmpid = -1;
		/// <summary>
		/// verilen is the sum of the entered quantities and hakedilen is the condition's Kat.
		/// Hesapla resets both and sets them again on every call.
		/// </summary>
		private double verilen = 0d;
		private double hakedilen = 0d;

		//
       	public Dialog_BdlSec(Activity pAc, ActivityController pacx, Form_Belge pfrmBelge, TBaglanti pBaglanti, string pTip, TBelge pBelge, TBelgeDetay pBelgeDetay)
		{
			this.baglanti = pBaglanti;
			this.ac = pAc;
			this.belge = pBelge;
			this.pFatKalem = pBelgeDetay;			
			this.bdlgirtip = pTip;
            this.frmBelge = pfrmBelge;
			this.acx = pacx;
			
			// The dialog is cancelable. The exit and OK buttons and cancelling reset
			// baglanti.globalwait, which Show sets to true.
			dlg = new Dialog(ac,Resource.Style.FullHeightDialog);   
			dlg.SetContentView (Resource.Layout.Dialog_BdlSec);   
			dlg.SetTitle("Gelişmiş Koşul Seçim");
			dlg.CancelEvent += delegate { this.baglanti.globalwait = false; };
			dlg.SetCancelable(true);		  
			//
			GridView gridEtiket = (GridView)dlg.FindViewById(Resource.Id.gridviewBdlSec);		
			ListView listBdl = (ListView)dlg.FindViewById(Resource.Id.listBdlSec);
			lblBaslik = (TextView)dlg.FindViewById(Resource.Id.txtBdlSecBaslik);
			lblBaslik2 =  (TextView)dlg.FindViewById(Resource.Id.txtBdlSecBaslik2);
			lblBaslik3 = (TextView)dlg.FindViewById(Resource.Id.txtBdlSecBaslik3);
			layout = (AbsoluteLayout)dlg.FindViewById(Resource.Id.DialogBdlSecLayout);
			//
			lblBaslik.Text = "Lütfen hakedilen koşlulu seçin.";
			// The dialog opens on the condition list, so the quantity grid and its panel stay
			// hidden until a row is clicked.
			gridEtiket.Visibility = ViewStates.Gone;
			layout.Visibility = ViewStates.Gone;
			//
			Doldur_BdlGir_Liste();
			//
			InfoListAdapter adapterBdl = new InfoListAdapter(this.ac,lstsepetust);									
			listBdl.Adapter = adapterBdl;			
			listBdl.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs args) {
				// Ek1 holds the row's index in bdlList. That index becomes tmpid, which Hesapla,
				// Doldur_Kalemler and Kaydet use as the index into pFatKalem.bdlList.
				tmpid = Convert.ToInt32(lstsepetust[Convert.ToInt32(args.Position)].Ek1);
				Goster_Kalem();								
			};			
			//
			Button btnGeri = (Button)dlg.FindViewById(Resource.Id.btnBdlGeri);
			// On the list screen there is nothing to go back to, and btnBdlCik only closes the
			// dialog without saving.
			btnGeri.Visibility = ViewStates.Gone;
			btnGeri = (Button)dlg.FindViewById(Resource.Id.btnBdlCik);			
			btnGeri.Click += delegate {
				dlg.Hide();							
				dlg.Dismiss();
				dlg.Dispose();
				dlg = null;
				this.baglanti.globalwait = false;
				
			};			
		}	

		//
		public void Goster_BdlSec(){
			// SetContentView inflates a fresh copy of the layout, so the item screen's views and
			// handlers are dropped. All lookups and handlers are bound again here, which is how
			// Back on the item screen returns to the list.
			dlg.SetContentView (Resource.Layout.Dialog_BdlSec);
			//
			GridView gridEtiket = (GridView)dlg.FindViewById(Resource.Id.gridviewBdlSec);		
			ListView listBdl = (ListView)dlg.FindViewById(Resource.Id.listBdlSec);
            lblBaslik = (TextView)dlg.FindViewById(Resource.Id.txtBdlSecBaslik);
			lblBaslik2 =  (TextView)dlg.FindViewById(Resource.Id.txtBdlSecBaslik2);
			lblBaslik3 = (TextView)dlg.FindViewById(Resource.Id.txtBdlSecBaslik3);
			layout = (AbsoluteLayout)dlg.FindViewById(Resource.Id.DialogBdlSecLayout);
			//
			lblBaslik.Text = "Lütfen hakedilen koşlulu seçin.";
			gridEtiket.Visibility = ViewStates.Gone;
			layout.Visibility = ViewStates.Gone;
			//
			Doldur_BdlGir_Liste();
			//
			InfoListAdapter adapterBdl = new InfoListAdapter(this.ac,lstsepetust);									
			listBdl.Adapter = adapterBdl;			
			listBdl.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs args) {
				tmpid = Convert.ToInt32(lstsepetust[Convert.ToInt32(args.Position)].Ek1);
				Goster_Kalem();								
			};			
			//
			Button btnGeri = (Button)dlg.FindViewById(Resource.Id.btnBdlGeri);
			btnGeri.Visibility = ViewStates.Gone;
			btnGeri = (Button)dlg.FindViewById(Resource.Id.btnBdlCik);			
			btnGeri.Click += delegate {
				dlg.Hide();							
				dlg.Dismiss();
				dlg.Dispose();
				dlg = null;
				this.baglanti.globalwait = false;
			};			
		}
		//
		public void Goster_Kalem(){
			// Both screens use the same layout. The item screen differs only in which parts are
			// visible and in what the two buttons do.
			dlg.SetContentView (Resource.Layout.Dialog_BdlSec);   
			//
			GridView gridEtiket = (GridView)dlg.FindViewById(Resource.Id.gridviewBdlSec);		
			ListView listBdl = (ListView)dlg.FindViewById(Resource.Id.listBdlSec);
			lblBaslik = (TextView)dlg.FindViewById(Resource.Id.txtBdlSecBaslik);
			lblBaslik2 =  (TextView)dlg.FindViewById(Resource.Id.txtBdlSecBaslik2);
			lblBaslik3 = (TextView)dlg.FindViewById(Resource.Id.txtBdlSecBaslik3);
			layout = (AbsoluteLayout)dlg.FindViewById(Resource.Id.DialogBdlSecLayout);
			//			
			lblBaslik.Text = "Lütfen seçilen koşula ait hakedişi girin.";
			// The rows must exist before Hesapla sums them and before the grid adapter is built on
			// the same list.
			Doldur_Kalemler();
			listBdl.Visibility = ViewStates.Gone;
			layout.Visibility = ViewStates.Visible;
			gridEtiket.Visibility = ViewStates.Visible;						
			Hesapla();
			// The adapter gets this dialog and the lstsepetklm list itself, so quantities it
			// stores in Deger are the ones Hesapla and Kaydet later read.
			GelismisGirListAdapter adapterKlm = new GelismisGirListAdapter(this,belge, this.ac,lstsepetklm,baglanti);									
		    gridEtiket.Adapter = adapterKlm;								
			//
			Button btnGeri = (Button)dlg.FindViewById(Resource.Id.btnBdlCik);
			// On this screen btnBdlCik acts as OK: Hesapla shows it only when the totals match,
			// and the dialog closes only if Kaydet returns true.
			btnGeri.Click += delegate {
				if (Kaydet()) {
					dlg.Hide();							
					dlg.Dismiss();
					dlg.Dispose();
					dlg = null;
					this.baglanti.globalwait = false;
					//Hala bedelsiz var mı kontrolü
					TBelgeDetay tempKalem = null;
					// Finds the first document line that still has a condition whose Id is not in
					// lstapplied. sayac counts such conditions. Example: a line holding Ids 5 and
					// 7 while lstapplied holds 5 gives sayac 1, so that line is chosen.
					for (int i = 0; i < this.belge.BelgeKalem.Count; i++) {
						if (((TBelgeDetay)this.belge.BelgeKalem[i]).bdlList.Count > 0) {
							int sayac = 0;
							for (int j = 0; j < ((TBelgeDetay)this.belge.BelgeKalem[i]).bdlList.Count; j++) {
								bool f = false;
								for (int k = 0;k < baglanti.lstapplied.Count; k++) {
									if (this.baglanti.lstapplied[k]==((TBedelsiz)((TBelgeDetay)this.belge.BelgeKalem[i]).bdlList[j]).Id) {
										f = true;
									}						
								}
								if (!f) {
									sayac++;
								}
							}
							if (sayac > 0) {
								tempKalem = this.belge.BelgeKalem[i] as TBelgeDetay;
								break;
							}
						}
					}
					if (tempKalem != null) {
						// An empty tip lists all of that line's pending conditions. The same
						// baglanti carries lstapplied and globalwait over to the new dialog.
						Dialog_BdlSec tempForm = new Dialog_BdlSec(this.baglanti.activity,this.acx,frmBelge,this.baglanti,"",this.belge,tempKalem);
						tempForm.Show();
					} else {
						// No document line has a pending condition left, so the flow moves on to
						// the document totals form.
						Form_BelgeToplam tempFrmBelgeToplam = new Form_BelgeToplam();
	                    tempFrmBelgeToplam.Prepare_Form(this.acx, this.belge, this.frmBelge);
					}
				}						                
			};
			btnGeri = (Button)dlg.FindViewById(Resource.Id.btnBdlGeri);			
			// Back rebuilds the condition list. tmpid keeps its last value until another row is
			// clicked.
			btnGeri.Click += delegate {
				Goster_BdlSec();				
			};	
		} 		
		//
		public void Hesapla(){
			verilen = 0;
			hakedilen = 0;
			Button btnTamam = (Button)dlg.FindViewById(Resource.Id.btnBdlCik);
			if (tmpid!=-1){
				double tempKat = 0;
				int id = (int)tmpid;			
				tempKat = ((TBedelsiz)pFatKalem.bdlList[id]).Kat;
				hakedilen = tempKat;
				double tempDeger = 0;
				for (int i = 0; i<lstsepetklm.Count;i++) {
					tempDeger += Convert.ToDouble(lstsepetklm[i].Deger);
				}
				lblBaslik2.Text = "Verilen/Hakedilen:" + tempDeger.ToString() + "/" + tempKat.ToString();
				lblBaslik2.PostInvalidate();
				verilen = tempDeger;
				if (verilen == hakedilen) {
					btnTamam.Visibility = ViewStates.Visible;
				} else {
					btnTamam.Visibility = ViewStates.Gone;
				}
			} else {
				lblBaslik2.Text = "0/0";
				lblBaslik2.PostInvalidate();
				btnTamam.Visibility = ViewStates.Gone;
			}
		}
		//
		private void Doldur_Kalemler(){
			try {
				TStok tempStok = new TStok(baglanti); 
				try {
				lstsepetklm.Clear();
				int id = (int)tmpid;
				// Tip "0" means Kod names a single stock. Any other Tip treats Kod as a special
				// group code to be matched in baglanti.memOzelGrp.
				if (((TBedelsiz)pFatKalem.bdlList[id]).Tip == "0") {
					tempStok.Kayit_Ac(((TBedelsiz)pFatKalem.bdlList[id]).Kod);
					string fbirim = "";
					// Birim 0 and 1 both give the sales unit, and 2, 3 and 4 give Birim1, Birim2
					// and Birim3. Any other value leaves the unit empty.
					if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 0){
						fbirim = tempStok.SatBirim;
					} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 1) {
						fbirim = tempStok.SatBirim;
					} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 2) {
						fbirim = tempStok.Birim1;
					} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 3) {
						fbirim = tempStok.Birim2;
					} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 4) {
						fbirim = tempStok.Birim3;
					}
					DataListItem tmpListe = new DataListItem();
					tmpListe.Kod = tempStok.StokKod;										
					tmpListe.Ad = tempStok.StokIsim;
					tmpListe.AltCode = fbirim;
					tmpListe.Ek5 = "X";
					lstsepetklm.Add(tmpListe);
				} else {
					// Every group entry whose Kod matches adds rows. An entry of Tip 0 names one
					// stock in DKod, while any other Tip names a stock group code in DKod.
					for (int i = 0; i < baglanti.memOzelGrp.Count; i++) {
						if (((TOzelGrp)baglanti.memOzelGrp[i]).Kod == ((TBedelsiz)pFatKalem.bdlList[id]).Kod) {
							if (((TOzelGrp)baglanti.memOzelGrp[i]).Tip == 0) {
								tempStok.Kayit_Ac(((TOzelGrp)baglanti.memOzelGrp[i]).DKod);
								string fbirim = "";
								if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 0){
									fbirim = tempStok.SatBirim;
								} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 1) {
									fbirim = tempStok.SatBirim;
								} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 2) {
									fbirim = tempStok.Birim1;
								} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 3) {
									fbirim = tempStok.Birim2;
								} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 4) {
									fbirim = tempStok.Birim3;
								}
								DataListItem tmpListe = new DataListItem();
								tmpListe.Kod = ((TOzelGrp)baglanti.memOzelGrp[i]).DKod;										
								tmpListe.Ad = tempStok.StokIsim;
								tmpListe.AltCode = fbirim;
								tmpListe.Ek5 = "X";
								lstsepetklm.Add(tmpListe);								
							} else {
								// Single quotes are doubled because the code is pasted into SQL
								// literals. Example: "A'B" becomes "A''B".
								string grpKod = (((TOzelGrp)this.baglanti.memOzelGrp[i]).DKod ?? "").Replace("'", "''");
								TSorgu tmpQry = new TSorgu(this.baglanti);
								// A stock matches when any of its ten group fields equals the
								// code, so each matching stock yields one row.
								tmpQry.Sorgu_Ac("SELECT * FROM TblStok " +   
			        	                        " WHERE (" +
			                	                "    Grup1Kod = '" + grpKod + 
			                    	            "' OR Grup2Kod = '" + grpKod + 
			                        	        "' OR Grup3Kod = '" + grpKod +									                       
			                            	    "' OR Grup4Kod = '" + grpKod + 
			                                	"' OR Grup5Kod = '" + grpKod + 
			                                	"' OR Grup6Kod = '" + grpKod + 
			                                	"' OR Grup7Kod = '" + grpKod +																				
			                                	"' OR Grup8Kod = '" + grpKod + 
			                                	"' OR Grup9Kod = '" + grpKod + 
			                                	"' OR Grup10Kod = '" + grpKod +
			                                	   "')");		                    
								// The finally closes and disposes the query even when opening a
								// stock throws partway through the rows.
								try {
								bool has = tmpQry.Kayit_Sonraki();
								while (has){							
									// Each row returned opens its own stock, so every stock of the
									// group is listed with its own Kod and name.
									tempStok.Kayit_Ac(tmpQry.Kayit_Deger("StokKod").ToString());
									string fbirim = "";
									if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 0){
										fbirim = tempStok.SatBirim;
									} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 1) {
										fbirim = tempStok.SatBirim;
									} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 2) {
										fbirim = tempStok.Birim1;
									} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 3) {
										fbirim = tempStok.Birim2;
									} else if (((TBedelsiz)pFatKalem.bdlList[id]).Birim == 4) {
										fbirim = tempStok.Birim3;
									}
									DataListItem tmpListe = new DataListItem();
									tmpListe.Kod = tempStok.StokKod;
									tmpListe.Ad = tempStok.StokIsim;
									tmpListe.AltCode = fbirim;
									tmpListe.Ek5 = "X";
									lstsepetklm.Add(tmpListe);									
									has = tmpQry.Kayit_Sonraki();
								}								
								} finally {
								tmpQry.Kapat();
								tmpQry.Dispose();
								tmpQry = null;
								}
							}							
						}
					}
				}
				} finally {
				// tempStok is disposed whether or not filling the list failed.
				tempStok.Dispose();
				tempStok = null;	
				}
												
			} catch (Exception e){
				// Any error is shown as a toast, and the rows added before it stay in lstsepetklm.
				Toast.MakeText(this.baglanti.activity,e.Message,ToastLength.Long).Show();
			}
		}
		//
		private void Doldur_BdlGir_Liste(){	
			lstsepetust.Clear();
			TStok pStk = new TStok(baglanti); 
			for (int i = 0; i < pFatKalem.bdlList.Count; i++){
				bool pbgir = false;
				// An empty bdlgirtip lists every condition. Otherwise only the index whose text
				// equals it qualifies; for example, "2" shows only bdlList[2].
				if (bdlgirtip == "") {
				    pbgir = true;
				} else {
					pbgir = false;
				    if (i.ToString() == bdlgirtip){
					    pbgir = true;
				    }
				}
				bool f = false;
				// Conditions whose Id is already in lstapplied are left out, even if they pass the
				// tip filter.
				for (int k = 0;k < this.baglanti.lstapplied.Count; k++) {
					if (this.baglanti.lstapplied[k]==((TBedelsiz)pFatKalem.bdlList[i]).Id){
						f = true;
						break;
					}						
				}
				if (!f){
				    if (pbgir){
					    DataListItem tmpListe = new DataListItem();
					    tmpListe.Id = ((TBedelsiz)pFatKalem.bdlList[i]).Id;
					    tmpListe.Ek1 = i.ToString();
					    // Single-stock conditions show the stock's code and name. Group conditions
					    // show their code prefixed with "OZEL GRUP/".
					    if (((TBedelsiz)pFatKalem.bdlList[i]).Tip == "0") {
						    pStk.Kayit_Ac(((TBedelsiz)pFatKalem.bdlList[i]).Kod);
						    tmpListe.Kod = pStk.StokKod;										
						    tmpListe.Ad = pStk.StokIsim;							
					    } else {
						    tmpListe.Kod = ((TBedelsiz)pFatKalem.bdlList[i]).Kod;										
						    tmpListe.Ad = "OZEL GRUP/" + ((TBedelsiz)pFatKalem.bdlList[i]).Kod;
					    }					
					    this.lstsepetust.Add(tmpListe);
			 	    }		
				}	
			}				
			pStk.Dispose();
			pStk = null;			
		}	
		//
		private bool Kaydet(){
			bool r = false;			
			try {
				//
				for (int i = 0; i < lstsepetklm.Count; i++) {
					// Only quantities above zero become document lines; rows left at zero are
					// skipped.
					if (Convert.ToDouble(lstsepetklm[i].Deger)>0d) {
						// Ekle_BelgeKalem returns the new line's index in BelgeKalem, or -1 when
						// it adds nothing.
						int r1 = belge.Ekle_BelgeKalem(lstsepetklm[i].Kod,true,false);
						if (r1 != -1) {
							TBelgeDetay tempKalemDetay = (TBelgeDetay)belge.BelgeKalem[r1];
							tempKalemDetay.StokKod = lstsepetklm[i].Kod;
							tempKalemDetay.Miktar = Convert.ToDouble(lstsepetklm[i].Deger);
							// These fields mark the line as free: IsBedelsiz is set, BdlIsk is
							// 100, CikisTip is "B" and the basket code is "@@".
							tempKalemDetay.IsBedelsiz = true;
							tempKalemDetay.BdlIsk = 100d;
							tempKalemDetay.CikisTip = "B";
							tempKalemDetay.Birim = lstsepetklm[i].AltCode;
							tempKalemDetay.SepetKod = "@@";
							tempKalemDetay.BagKalemSira = 0;
							tempKalemDetay.DovizFiyat = 0d;
							tempKalemDetay.Kdv = 1d;
							tempKalemDetay.IsKdvDah = false;
							tempKalemDetay.DovizKur = 1d;
							tempKalemDetay.Fiyat = 0d;
							//
							TStokFiyat tempFiyat = tempKalemDetay.Al_StokFiyat(tempKalemDetay.StokKod,tempKalemDetay.Birim,this.baglanti.Doviz,this.belge.CariKod,
	                                                                          this.belge.Cari.OKod10S,this.baglanti.Parametre.PlasKod,DateTime.Today,true,false,false,this.belge.TesCariKod,this.belge.OKod2S);
							tempKalemDetay.DovizFiyat = tempFiyat.Fiyat;
							tempKalemDetay.Fiyat = tempFiyat.Fiyat;
							tempKalemDetay.Hesapla_KosulVade();
							//
							tempKalemDetay.Isk1 = 0;
							tempKalemDetay.Isk2 = 0;
							tempKalemDetay.Isk3 = 0;
							tempKalemDetay.Isk4 = 0;
							tempKalemDetay.Isk5 = 0;
							tempKalemDetay.Isk6 = 0;
							tempKalemDetay.Isk7 = 0;
							tempKalemDetay.Isk8 = 0;
							tempKalemDetay.Isk9 = 0;
							tempKalemDetay.Isk10 = 0;
							tempKalemDetay.Isk11 = 0;
							tempKalemDetay.Isk12 = 0;
							tempKalemDetay.Isk1Id = -1;
							tempKalemDetay.Isk2Id = -1;
							tempKalemDetay.Isk3Id = -1;
							tempKalemDetay.Isk4Id = -1;
							tempKalemDetay.Isk5Id = -1;
							tempKalemDetay.Isk6Id = -1;
							tempKalemDetay.Isk7Id = -1;
							tempKalemDetay.Isk8Id = -1;
							tempKalemDetay.Isk9Id = -1;
							tempKalemDetay.Isk10Id = -1;
							tempKalemDetay.Isk11Id = -1;
							tempKalemDetay.Isk12Id = -1;
							//
							pFatKalem.bdlString =  pFatKalem.bdlString + tempKalemDetay.Stok.StokIsim + " ürününden " 
							                    + string.Format("{0:0}",tempKalemDetay.Miktar) + " " + tempKalemDetay.Birim 
								                + System.Convert.ToChar(13) + System.Convert.ToChar(10);
						} else {
							// A stock that could not be added only shows an error. The loop goes
							// on, and the condition is still marked applied below.
							TGenelFuncs.Goster_HataMsg(lstsepetklm[i].Kod + " kodlu stok bulunamadı!","TBelgeDetay",this.baglanti);														
						}	
					}
				}
				// The Id must be read before RemoveAt, because removal shifts later entries down
				// and tmpid would then point at a different condition.
				this.baglanti.lstapplied.Add(((TBedelsiz)pFatKalem.bdlList[tmpid]).Id);
				pFatKalem.bdlList.RemoveAt(tmpid);
				r= true;
			} catch (Exception e) {
				// On an exception Kaydet returns false, so the dialog stays open. Lines added
				// before the failure remain in the document.
				TGenelFuncs.Goster_HataMsg(e.Message,"", this.baglanti);				
			}
			return r;
		}
		//
		public void Show(){
			// globalwait stays true until the dialog is closed through one of its buttons or cancelled.
			this.baglanti.globalwait = true;
			dlg.Show();
		}
    }
}
