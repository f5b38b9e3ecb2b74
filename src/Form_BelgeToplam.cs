using System;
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
    /// Totals screen of a document, opened when its item list is closed. Back returns to the item
    /// list; save stores the document (its stored lines are what lowers the van stock in
    /// TGenelFuncs.Al_DepoListe), prints it, sends it online where that is set, and returns to the
    /// customer's visit screen.
    /// </summary>
    public class Form_BelgeToplam
    {
        private ActivityController ac;
        private TBelge belge;
        private Form_Belge frmBelge;

        private TextView lblBrut;
        private TextView lblIsk;
        private TextView lblAIsk;
        private TextView lblKdv;
        private TextView lblGenel;

        void Goster_Toplam()
        {
            lblBrut.Text  = "Brüt Tutar = " + String.Format("{0:#,##0.00}", belge.BrutTutar) + " " + ac.baglanti.Doviz;
            lblIsk.Text   = "Kalem İskonto = " + String.Format("{0:#,##0.00}", belge.KalemIskTutar) + " " + ac.baglanti.Doviz;
            lblAIsk.Text  = "Alt İskonto = " + String.Format("{0:#,##0.00}", belge.AltIskTutar) + " " + ac.baglanti.Doviz;
            lblKdv.Text   = "KDV = " + String.Format("{0:#,##0.00}", belge.KdvTutar) + " " + ac.baglanti.Doviz;
            lblGenel.Text = "Genel Toplam = " + String.Format("{0:#,##0.00}", belge.GenelToplam) + " " + ac.baglanti.Doviz;
        }

        /// <summary>
        /// Runs the closing steps on a worker thread. frmBelge.Id -1 means a new document, any
        /// other value one reopened from the list.
        /// </summary>
        void Kaydet_Belge()
        {
            ProgressDialog progressDialog = ProgressDialog.Show(ac.appActivity, "Kaydediliyor...", "Belge kaydediliyor. Lütfen bekleyin...", false, false);

            new Thread(new ThreadStart(delegate
            {
                try
                {
                    if (frmBelge.Id == -1)
                    {
                        belge.Kayit_Ekle();
                    }
                    else
                    {
                        belge.Kayit_Duzelt();
                    }
                    ac.baglanti.isZiyaret = true;

                    if (ac.baglanti.Parametre.EkParam.IndexOf(ac.baglanti.Parametre._PRM_ONLINEDEPO) != -1)
                    {
                        TTransfer transfer = new TTransfer(ac.baglanti, ac.appActivity, 0);
                        transfer.Transfer_OnlineBelge(belge);
                        transfer = null;
                    }

                    if (belge.FisBelgeTip == TFisBelgeTip.btSiparis || belge.FisBelgeTip == TFisBelgeTip.btIrsaliye || belge.FisBelgeTip == TFisBelgeTip.btFatura)
                    {
                        TFaturaDizaynTool tw = new TFaturaDizaynTool(ac.baglanti, belge);
                        tw.Yazdir_Fatura(true);
                        tw.Dispose();
                    }

                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                        progressDialog.Dispose();
                    }

                    ac.baglanti.activity.RunOnUiThread(() =>
                    {
                        Form_Ziyaret.Prepare_Form(ac, belge.CariKod);
                    });
                }
                catch (Exception exp)
                {
                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                        progressDialog.Dispose();
                    }

                    TGenelFuncs.Goster_HataMsg(exp.Message, "Form_BelgeToplam", ac.baglanti);
                }
            })) { IsBackground = true }.Start();
        }

        public void Prepare_Form(ActivityController _ac, TBelge pBelge, Form_Belge pfrmBelge)
        {
            ac = _ac;
            belge = pBelge;
            frmBelge = pfrmBelge;

            _ac.appActivity.SetContentView(Resource.Layout.frm_belgetoplam);

            TextView lblCari = _ac.appActivity.FindViewById<TextView>(Resource.Id.bt_cariisim);
            lblBrut  = _ac.appActivity.FindViewById<TextView>(Resource.Id.bt_lblBrut);
            lblIsk   = _ac.appActivity.FindViewById<TextView>(Resource.Id.bt_lblIsk);
            lblAIsk  = _ac.appActivity.FindViewById<TextView>(Resource.Id.bt_lblAIsk);
            lblKdv   = _ac.appActivity.FindViewById<TextView>(Resource.Id.bt_lblKdv);
            lblGenel = _ac.appActivity.FindViewById<TextView>(Resource.Id.bt_lblGenel);
            EditText edtAIsk1 = _ac.appActivity.FindViewById<EditText>(Resource.Id.bt_edtAIsk1);

            lblCari.Text = belge.Cari.Unvan;

            // Alt iskontolar koşullardan alınıyor
            try
            {
                belge.Hesapla_KosulAltIskonto();
            }
            catch (Exception e)
            {
                TGenelFuncs.Goster_HataMsg(e.Message, "Hesapla_KosulAltIskonto", _ac.baglanti);
            }
            belge.Hesapla_Belge();

            edtAIsk1.Text = belge.AIsk1.ToString();
            edtAIsk1.Enabled = _ac.baglanti.Parametre.IsAltIskDegis;
            Goster_Toplam();

            edtAIsk1.AfterTextChanged += (sender, args) =>
            {
                double i = 0;
                try
                {
                    i = TGenelFuncs.TextToDouble(edtAIsk1.Text);
                }
                catch
                {

                }
                belge.AIsk1 = i;
                belge.Hesapla_Belge();
                Goster_Toplam();
            };

            Button btnGeri = _ac.appActivity.FindViewById<Button>(Resource.Id.bt_btngeri);
            btnGeri.Click += delegate
            {
                Form_SipKalemList flistk = new Form_SipKalemList();
                flistk.Prepare_Form(ac, belge, frmBelge);
            };

            Button btnSave = _ac.appActivity.FindViewById<Button>(Resource.Id.bt_btnsave);
            btnSave.Click += delegate
            {
                // Alt iskonto sınır kontrolü: önce toplam oran, sonra 1-5 sırayla
                if (ac.baglanti.Parametre.EkParam.IndexOf(ac.baglanti.Parametre._PRM_ORANSINIR) != -1)
                {
                    bool ok = belge.Kontrol_OranAltIskSinir(-1);
                    for (int i = 1; ok && i < 6; i++)
                    {
                        ok = belge.Kontrol_OranAltIskSinir(i);
                    }
                    if (!ok)
                    {
                        return;
                    }
                }

                Kaydet_Belge();
            };
        }
    }
}
