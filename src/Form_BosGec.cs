using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace MelmeFen
{
    /// <summary>
    /// Skip-visit screen. The reason picked from TblSebep is recorded for the customer on save,
    /// then back to the customer's visit screen, whose "Ziyaret Sonu" ends the visit.
    /// </summary>
    public class Form_BosGec
    {
        ActivityController ac;
        string carikod;
        List<string> lstKod = new List<string>();
        List<string> lstSebep = new List<string>();

        public void Prepare_Form(ActivityController _ac, string cariKod)
        {
            ac = _ac;
            carikod = cariKod;
            _ac.appActivity.SetContentView(Resource.Layout.frm_bosgec);

            Spinner cbnSebep = _ac.appActivity.FindViewById<Spinner>(Resource.Id.bs_cbnbosgec);
            Button btnKaydet = _ac.appActivity.FindViewById<Button>(Resource.Id.bs_btnsave);
            Button btnGeri = _ac.appActivity.FindViewById<Button>(Resource.Id.bs_btngeri);

            btnGeri.Click += delegate
            {
                Form_Ziyaret.Prepare_Form(_ac, carikod);
            };

            try
            {
                TSorgu srg = new TSorgu(_ac.baglanti);
                srg.Sp_Hazirla("SELECT SebepKod, SebepAcklm FROM TblSebep " +
                               " WHERE SirketKod = ? " +
                               "   AND (SubeKod = ? OR SubeKod = -1) " +
                               " ORDER BY SebepKod ");
                srg.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, _ac.baglanti.SirketKod);
                srg.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, _ac.baglanti.SubeKod);
                srg.Sp_Ac();
                while (srg.Kayit_Sonraki())
                {
                    lstKod.Add(Convert.ToString(srg.Kayit_Deger("SebepKod")));
                    lstSebep.Add(Convert.ToString(srg.Kayit_Deger("SebepKod")) + " - " + Convert.ToString(srg.Kayit_Deger("SebepAcklm")));
                }
                srg.Kapat();
                srg.Dispose();
                srg = null;
            }
            catch (Exception e)
            {
                TGenelFuncs.Goster_HataMsg(e.Message, "Form_BosGec", _ac.baglanti);
            }

            ArrayAdapter<string> adapter = new ArrayAdapter<string>(_ac.appActivity, Resource.Layout.BaseListElement, lstSebep);
            cbnSebep.Adapter = adapter;

            btnKaydet.Click += delegate
            {
                if (cbnSebep.SelectedItemId < 0)
                    return;
                if (TZiyaret.Ekle_BosGec(_ac.baglanti, carikod, DateTime.Now, lstKod[(int)cbnSebep.SelectedItemId]))
                    Form_Ziyaret.Prepare_Form(_ac, carikod);
            };
        }
    }
}
