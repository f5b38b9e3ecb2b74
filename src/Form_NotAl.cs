/*
 * Edits a customer's note. The type 'N' OutZiyaret row for this company, branch and customer is
 * loaded into the text box, and its Id is kept in the box's Tag. Saving updates that row, or adds
 * a new note through TZiyaret.Ekle_NotAl, then sets isZiyaret and returns to the visit form.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace MelmeFen
{
	public class Form_NotAl
	{
		public static void Prepare_Form(ActivityController _ac,string pCariKod)
		{
			_ac.appActivity.SetContentView(Resource.Layout.NotAl);

			EditText edtAcklm = _ac.appActivity.FindViewById<EditText>(Resource.Id.edtAcklm);

			string tmpN="";

			TSorgu tmpSorgu = new TSorgu(_ac.baglanti);
			tmpSorgu.Sorgu_Ac("SELECT * FROM OutZiyaret " +
				" WHERE SirketKod = '" + _ac.baglanti.SirketKod + "'" +
				"   AND SubeKod = " + _ac.baglanti.SubeKod.ToString() + "" +
				"   AND CariKod = '" + (pCariKod ?? "").Replace("'", "''") + "'" +
				"   AND Tip = 'N' ");
			// Only the first matching row is read; if there is none, Tag stays null and the box
			// starts empty.
			if (tmpSorgu.Kayit_Sonraki())
			{
				tmpN=tmpSorgu.Kayit_Deger("Acklm").ToString();
			
				edtAcklm.Tag = tmpSorgu.Kayit_Deger("Id").ToString();
			}
			tmpSorgu.Kapat();
			tmpSorgu.Dispose();
			tmpSorgu=null;

			edtAcklm.Text = tmpN;


			Button btnBack;

			btnBack = _ac.appActivity.FindViewById<Button>(Resource.Id.btnBack);
			btnBack.Click += delegate
			{
				Form_Ziyaret.Prepare_Form(_ac,pCariKod);

			};



			btnBack = _ac.appActivity.FindViewById<Button>(Resource.Id.btnExit);
			btnBack.Click += delegate
			{
				try
				{
					// A non-null Tag means a note row was found on load, so that row is updated by
					// Id instead of a new one being inserted.
					if (edtAcklm.Tag != null)
					{
						tmpSorgu = new TSorgu(_ac.baglanti);
						tmpSorgu.Sorgu_Calistir("UPDATE OutZiyaret SET " +
							"  Acklm = '" + (edtAcklm.Text ?? "").Replace("'", "''") + "'" +
							" WHERE Id = " + edtAcklm.Tag.ToString());
						tmpSorgu.Kapat();
					tmpSorgu.Dispose();
					tmpSorgu=null;

						_ac.baglanti.isZiyaret = true;
					}
					else
					{
					
						TZiyaret.Ekle_NotAl(_ac.baglanti, pCariKod, DateTime.Now, edtAcklm.Text);
						_ac.baglanti.isZiyaret = true;
					}
					Form_Ziyaret.Prepare_Form(_ac,pCariKod);

				}
				catch (Exception e)
				{
					// On error the message is shown and the form stays open.
					TGenelFuncs.Goster_HataMsg(e.Message, "", _ac.baglanti);
				}
			};
		}

	}
}
