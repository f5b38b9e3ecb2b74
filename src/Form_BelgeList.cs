using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace MelmeFen
{
    /// <summary>
    /// Lists the unsent stored documents of one type and kind; a tapped row reopens that document
    /// in Form_Belge.
    /// </summary>
    public class Form_BelgeList
    {
        ActivityController ac;
        TFisBelgeTip fisBelgeTip;
        TFisBelgeTur fisBelgeTur;
        List<DataListItem> tmpList = new List<DataListItem> { };

        void Doldur_Liste()
        {
            ProgressDialog progressDialog;

            tmpList.Clear();

            progressDialog = ProgressDialog.Show(ac.appActivity, "Yükleniyor...", "Veriler hazırlanıyor. Lütfen bekleyin...", false, false);

            new Thread(new ThreadStart(delegate
            {
                TSorgu srg;
                DataListItem dataitem;
                int ic = 0;

                try
                {
                    TBelge tmpBelge = new TBelge(ac.baglanti, fisBelgeTip, fisBelgeTur, TFisBelgeCins.bcNormal);
                    string belgeTip = tmpBelge.EnumToBelgeTip(fisBelgeTip);
                    string belgeTur = tmpBelge.EnumToBelgeTur(fisBelgeTur);
                    tmpBelge.Dispose();
                    tmpBelge = null;

                    srg = new TSorgu(ac.baglanti);
                    srg.Sp_Hazirla("SELECT B.Id, B.CariKod, B.BelgeNo, B.GenelToplam, C.Unvan " +
                                   " FROM OutBelge B LEFT JOIN TblCari C ON (C.CariKod = B.CariKod AND C.SirketKod = B.SirketKod) " +
                                   " WHERE B.SirketKod = ? " +
                                   "   AND B.SubeKod = ? " +
                                   "   AND B.BelgeTip = ? " +
                                   "   AND B.BelgeTur = ? " +
                                   "   AND B.IsGonder = 0 " +
                                   " ORDER BY B.Id ");
                    srg.Sp_Parametre_Ekle("@SirketKod", System.Data.DbType.String, 15, ac.baglanti.SirketKod);
                    srg.Sp_Parametre_Ekle("@SubeKod", System.Data.DbType.Int32, ac.baglanti.SubeKod);
                    srg.Sp_Parametre_Ekle("@BelgeTip", System.Data.DbType.String, 1, belgeTip);
                    srg.Sp_Parametre_Ekle("@BelgeTur", System.Data.DbType.String, 1, belgeTur);
                    srg.Sp_Ac();

                    while (srg.Kayit_Sonraki())
                    {
                        dataitem = new DataListItem();
                        dataitem.Id = ic;
                        dataitem.Kod = Convert.ToString(srg.Kayit_Deger("CariKod"));
                        dataitem.Ad = Convert.ToString(srg.Kayit_Deger("BelgeNo")) + "-" + Convert.ToString(srg.Kayit_Deger("Unvan"));
                        // Belge Id, satır seçilince Form_Belge'ye verilir
                        dataitem.UstCode = Convert.ToInt32(srg.Kayit_Deger("Id")).ToString();
                        dataitem.AltCode = String.Format("{0:#,##0.00}", Convert.ToDouble(srg.Kayit_Deger("GenelToplam")));
                        tmpList.Add(dataitem);
                        ic = ic + 1;
                    }

                    srg.Kapat();
                    srg.Dispose();
                    srg = null;

                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                        progressDialog.Dispose();
                    }

                    ac.baglanti.activity.RunOnUiThread(() =>
                    {
                        ListView listView;
                        BelgeListAdapter adapter;

                        listView = ac.appActivity.FindViewById<ListView>(Resource.Id.blgl_lst);
                        adapter = new BelgeListAdapter(ac.appActivity, tmpList);
                        listView.Adapter = adapter;
                    });
                }
                catch (Exception exp)
                {
                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                        progressDialog.Dispose();
                    }

                    ac.appActivity.RunOnUiThread(() =>
                    {
                        ac.appActivity.OnContentChanged();
                        Toast.MakeText(ac.appActivity, ic.ToString() + ":" + exp.Message, ToastLength.Long).Show();
                    });
                }
            })) { IsBackground = true }.Start();
        }

        public void Prepare_Form(ActivityController _ac, TFisBelgeTip pFisBelgeTip, TFisBelgeTur pFisBelgeTur)
        {
            ListView listView;
            Button button;

            ac = _ac;
            fisBelgeTip = pFisBelgeTip;
            fisBelgeTur = pFisBelgeTur;
            _ac.appActivity.SetContentView(Resource.Layout.frm_belgelist);

            listView = _ac.appActivity.FindViewById<ListView>(Resource.Id.blgl_lst);
            button = _ac.appActivity.FindViewById<Button>(Resource.Id.blgl_btngeri);

            button.Click += delegate
            {
                Form_Ziyaret.Prepare_Form(_ac, "");
            };

            Doldur_Liste();

            listView.ItemClick += (object sender, Android.Widget.AdapterView.ItemClickEventArgs args) =>
            {
                Form_Belge frmbelge = new Form_Belge();
                frmbelge.Prepare_Form(_ac, tmpList[args.Position].Kod, Convert.ToInt32(tmpList[args.Position].UstCode), fisBelgeTip, fisBelgeTur);
            };
        }
    }
}
