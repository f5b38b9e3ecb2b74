/*
 * Shows order items as editable list rows and copies each accepted quantity into a TBelge
 * document. GetView fills a HizliSipRow for one TKalem and, when it inflates a new row, attaches
 * focus handlers to the Miktar and BdlMik boxes. Each handler checks the typed value against the
 * item's MinStok and MaxStok, stores it in the TKalem and passes it to AktarKalem. AktarKalem
 * updates or adds the matching TBelgeDetay in belge.BelgeKalem. CikisTip "B" marks lines fed from
 * BdlMik, and other lines are fed from Miktar. The handlers do nothing while formkalem.iswaiting
 * is true.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using ZXing.Mobile;
using Java.Lang;

namespace MelmeFen
{
    public class HizliSipaListAdapter : BaseAdapter
    {
        public List<TKalem> _dataList;
        Activity _activity;
        TBaglanti baglanti;
        ActivityController ac;
        Form_SipKalemList formkalem;
        TBelge belge;
        /// <summary>
        /// Keeps the document the lines are written into and the form whose iswaiting flag and
        /// RefreshTotal the handlers use. It also keeps the connection that supplies Doviz and the
        /// activity for toasts, and the caller's own list rather than a copy.
        /// </summary>
        public HizliSipaListAdapter(TBelge pBelge, Form_SipKalemList pFormKalem, Activity activity, List<TKalem> dataList, TBaglanti pBaglanti, ActivityController pAc)
        {
            formkalem = pFormKalem;
            belge = pBelge;
            ac = pAc;
            baglanti = pBaglanti;
            _activity = activity;
            _dataList = dataList;
        }
        public override int Count
        {
            get { return _dataList.Count; }
        }

        /// <summary>
        /// Ids are row positions, so an item's id changes if the list is reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Returns the position converted to a Java object, not the TKalem at that position.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }
        /// <summary>
        /// With IsBdl false it uses klm.Miktar and lines whose CikisTip is not "B". With IsBdl true
        /// it uses klm.BdlMik and lines whose CikisTip is "B". The first line with the same StokKod
        /// is updated in place. A positive amount for a stock code with no such line adds a new
        /// line. This method removes no lines, and a zero or negative amount only sets the existing
        /// line's Miktar to 0.
        /// </summary>
        public void AktarKalem(TKalem klm, bool IsBdl)
        {
            bool isthere = false;
            try
            {
                if (!IsBdl)
                {
                    // The loop stops at the first match, so if two normal lines share a StokKod
                    // only the earlier one changes.
                    for (int i = 0; i < belge.BelgeKalem.Count; i++)
                    {
                        if (((TBelgeDetay)belge.BelgeKalem[i]).StokKod == klm.StokKod && ((TBelgeDetay)belge.BelgeKalem[i]).CikisTip != "B")
                        {
                            isthere = true;
                            // Zero and negative amounts both end up as 0 on the line.
                            if (klm.Miktar > 0)
                            {
                                ((TBelgeDetay)belge.BelgeKalem[i]).Miktar = klm.Miktar;
                            }
                            else
                            {
                                ((TBelgeDetay)belge.BelgeKalem[i]).Miktar = 0;
                            }

                            break;
                        }
                    }
                    // A new line is made only for a positive amount, so entering 0 for a stock
                    // code not yet in the document changes nothing.
                    if (!isthere && klm.Miktar > 0)
                    {
                        // Ekle_BelgeKalem returns the index of the added line, which is then
                        // filled in. The price is the stock's AlKdv in the connection's currency
                        // at rate 1. klm.Price gets the same value so that the row can show its
                        // total.
                        int index = belge.Ekle_BelgeKalem(klm.StokKod, true, false);
                        TBelgeDetay belgedetay = (TBelgeDetay)belge.BelgeKalem[index];
                        belgedetay.Belge = belge;
                        belgedetay.StokKod = klm.StokKod;
                        belgedetay.Miktar = klm.Miktar;
                        belgedetay.CikisTip = "N";
                        belgedetay.DovizFiyat = belgedetay.Stok.AlKdv;
                        belgedetay.Doviz = baglanti.Doviz;
                        belgedetay.DovizKur = 1;
                        belgedetay.Fiyat = belgedetay.DovizFiyat;
                        belgedetay.Kdv = 1;
                        klm.Price = belgedetay.Fiyat;

                   }

                }
            }
            catch (System.Exception ex2)
            {
                // Errors appear as a toast on the UI thread. The "y:" prefix separates them from
                // the "x:" messages of the BdlMik part.
                this.baglanti.activity.RunOnUiThread(() =>
                {
                    this.baglanti.activity.OnContentChanged();
                    Toast.MakeText(this.baglanti.activity, "y:" + ex2.Message, ToastLength.Long).Show();
                });
            }
            isthere = false;
            // With IsBdl true the block above did no work, so only this part acts. With IsBdl
            // false only the block above acts.
            if (IsBdl)
            {
                try
                {
                    for (int i = 0; i < belge.BelgeKalem.Count; i++)
                    {
                        if (((TBelgeDetay)belge.BelgeKalem[i]).StokKod == klm.StokKod && ((TBelgeDetay)belge.BelgeKalem[i]).CikisTip == "B")
                        {
                            isthere = true;
                            // For a "B" line, a zero or negative BdlMik also sets BdlIsk back to
                            // 0.
                            if (klm.BdlMik > 0)
                            {
                                ((TBelgeDetay)belge.BelgeKalem[i]).Miktar = klm.BdlMik;
                            }
                            else
                            {
                                ((TBelgeDetay)belge.BelgeKalem[i]).Miktar = 0;
                                ((TBelgeDetay)belge.BelgeKalem[i]).BdlIsk = 0;
                            }

                            break;
                        }
                    }
                    if (!isthere && klm.BdlMik > 0)
                    {
                        int index = belge.Ekle_BelgeKalem(klm.StokKod, true, false);
                        TBelgeDetay belgedetay = (TBelgeDetay)belge.BelgeKalem[index];
                        belgedetay.StokKod = klm.StokKod;
                        belgedetay.Belge = belge;
                        belgedetay.Miktar = klm.BdlMik;
                        belgedetay.CikisTip = "B";
                        // Every new "B" line gets BdlIsk 100, while its Fiyat still comes from
                        // AlKdv like a normal line.
                        belgedetay.BdlIsk = 100;
                        belgedetay.DovizFiyat = belgedetay.Stok.AlKdv;
                        belgedetay.Doviz = baglanti.Doviz;
                        belgedetay.DovizKur = 1;
                        belgedetay.Fiyat = belgedetay.DovizFiyat;
                        klm.Price = belgedetay.Fiyat;
                    }
                }
                catch (System.Exception ex2)
                {
                    this.baglanti.activity.RunOnUiThread(() =>
                    {
                        this.baglanti.activity.OnContentChanged();
                        Toast.MakeText(this.baglanti.activity, "x:" + ex2.Message, ToastLength.Long).Show();
                    });
                }
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // FocusChange handlers are attached only when a row view is first inflated; recycled
            // views keep them and find their list item through Tag.
            View view = convertView ?? _activity.LayoutInflater.Inflate(
                    Resource.Layout.HizliSipRow, parent, false);
            ;

            try
            {
                TextView txt1 = view.FindViewById<TextView>(Resource.Id.HizliSipRowHesapTextView);
                TextView txt2 = view.FindViewById<TextView>(Resource.Id.HizliSipRowTutarTextView);
                TextView txt3 = view.FindViewById<TextView>(Resource.Id.HizliSipIMinTextView);
                TextView txt4 = view.FindViewById<TextView>(Resource.Id.HizliSipIMaxTextView);
                TextView txt5 = view.FindViewById<TextView>(Resource.Id.HizliSipIFiyatTextView);
                EditText txt6 = view.FindViewById<EditText>(Resource.Id.HizliSipIMiktarEditText);
                EditText txt7 = view.FindViewById<EditText>(Resource.Id.HizliSipIBedelsizMiktarEditText);

                txt1.Text = _dataList[position].StokIsim;
                txt3.Text = _dataList[position].MinStok.ToString();
                txt4.Text = _dataList[position].MaxStok.ToString();
                txt5.Text = string.Format("{0:0.00}", _dataList[position].Price);
                txt6.Text = _dataList[position].Miktar.ToString();
                txt7.Text = _dataList[position].BdlMik.ToString();
                // The row total is Miktar times Price with two decimals, using the current
                // culture's separator. For example, Miktar 3 and Price 12.5 show "37.50" or
                // "37,50".
                txt2.Text = string.Format("{0:0.00}", (_dataList[position].Miktar * _dataList[position].Price));
                // Tag holds the row position. The handler stays on the view when it is recycled
                // and reads Tag to find the item now shown, not the one the view was inflated for.
                txt6.Tag = position;
                txt6.FocusChange -= (object _sender, View.FocusChangeEventArgs _args) => { } ;
                if (convertView == null)
                txt6.FocusChange += (object sender, View.FocusChangeEventArgs args) =>
                {
                    // FocusChange fires both when the box gains focus and when it loses it, so the
                    // checks and AktarKalem run on both. All of it is skipped while
                    // formkalem.iswaiting is set.
                    if (!formkalem.iswaiting)
                    {
                        EditText txtbox = (EditText)sender;
                        if (txtbox.Id == Resource.Id.HizliSipIMiktarEditText && txtbox.Tag != null)
                        {
                            try
                            {
                                bool cansend = true;
                                // Only positive amounts are checked against the limits. A 0 goes
                                // straight to AktarKalem, which sets a matching line to 0. Text
                                // that is not a number throws here.
                                if (Convert.ToDouble(txtbox.Text) > 0)
                                {
                                    // With MinStok 5 and MaxStok 20, an entry of 3 fails here, 25
                                    // fails the next test and 10 passes. On failure the box and
                                    // Miktar become 0, the total is redrawn, RefreshTotal runs and
                                    // an error message is shown.
                                    if (Convert.ToDouble(txtbox.Text) < Convert.ToInt32(_dataList[Convert.ToInt32(txtbox.Tag)].MinStok))
                                    {
                                        cansend = false;
                                        txtbox.Text = "0";
                                        _dataList[Convert.ToInt32(txtbox.Tag)].Miktar = 0;
                                        try
                                        {
                                            // txt2 is the total box of the view this handler was
                                            // attached to, which is the same view whose Tag gives
                                            // the position.
                                            txt2.Text = string.Format("{0:0.00}", (_dataList[Convert.ToInt32(txtbox.Tag)].Miktar * _dataList[Convert.ToInt32(txtbox.Tag)].Price));
                                        }
                                        catch
                                        {
                                        }
                                        formkalem.RefreshTotal();
                                        TGenelFuncs.Goster_HataMsg("Min. değerin üstünde miktar girmelisiniz!", "", ac.baglanti);
                                    }
                                    else if (Convert.ToInt32(_dataList[Convert.ToInt32(txtbox.Tag)].MaxStok) > 0 && Convert.ToDouble(txtbox.Text) > Convert.ToInt32(_dataList[Convert.ToInt32(txtbox.Tag)].MaxStok))
                                    {
                                        // This branch is reached only when MaxStok is positive, so
                                        // a MaxStok of 0 leaves the amount without an upper limit.
                                        cansend = false;
                                        txtbox.Text = "0";
                                        _dataList[Convert.ToInt32(txtbox.Tag)].Miktar = 0;
                                        try
                                        {
                                            txt2.Text = string.Format("{0:0.00}", (_dataList[Convert.ToInt32(txtbox.Tag)].Miktar * _dataList[Convert.ToInt32(txtbox.Tag)].Price));
                                        }
                                        catch
                                        {
                                        }
                                        formkalem.RefreshTotal();
                                        TGenelFuncs.Goster_HataMsg("Max. değerin üstünde miktar girmelisiniz!", "", ac.baglanti);
                                    }

                                }
                                if (cansend)
                                {
                                    try
                                    {
                                        // Text that is not a number fails the
                                        // Convert.ToDouble checks above and the outer catch drops
                                        // the edit with no message.
                                        _dataList[Convert.ToInt32(txtbox.Tag)].Miktar = Convert.ToDouble(txtbox.Text);

                                        // AktarKalem can set Price when it creates a line, so the
                                        // row total below is computed after it.
                                        AktarKalem(_dataList[Convert.ToInt32(txtbox.Tag)], false);
                                        try
                                        {

                                            txt2.Text = string.Format("{0:0.00}", (_dataList[Convert.ToInt32(txtbox.Tag)].Miktar * _dataList[Convert.ToInt32(txtbox.Tag)].Price));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    catch
                                    {

                                    }

                                    // RefreshTotal is called even when the inner try threw.
                                    formkalem.RefreshTotal();
                                }
                            }
                            catch
                            {
                            }
                        }
                        // Selecting all the text on gaining focus makes the next typed number
                        // replace the old one instead of adding to it.
                        if (txtbox.HasFocus)
                        {
                            txtbox.SelectAll();
                        }
                    }
                };
                // The BdlMik box follows the same pattern, with the row position in its own Tag.
                txt7.Tag = position;
                txt7.FocusChange -= (object _sender, View.FocusChangeEventArgs _args) => { };
                if (convertView == null)
                txt7.FocusChange += (object sender, View.FocusChangeEventArgs args) =>
                {
                    if (!formkalem.iswaiting)
                    {
                        EditText txtbox = (EditText)sender;
                        if (txtbox.Id == Resource.Id.HizliSipIBedelsizMiktarEditText && txtbox.Tag != null)
                        {
                            try
                            {
                                bool cansend = true;
                                // This box is read with Convert.ToInt32, so text such as "2.5"
                                // throws and the catch below shows the exception message. The same
                                // MinStok and MaxStok rules apply as for Miktar.
                                if (Convert.ToInt32(txtbox.Text) > 0)
                                {
                                    if (Convert.ToInt32(txtbox.Text) < Convert.ToInt32(_dataList[Convert.ToInt32(txtbox.Tag)].MinStok))
                                    {
                                        cansend = false;
                                        txtbox.Text = "0";
                                        _dataList[Convert.ToInt32(txtbox.Tag)].BdlMik = 0;
                                        TGenelFuncs.Goster_HataMsg("Min. değerin üstünde miktar girmelisiniz!", "", ac.baglanti);
                                    }
                                    else if (Convert.ToInt32(_dataList[Convert.ToInt32(txtbox.Tag)].MaxStok) > 0 && Convert.ToInt32(txtbox.Text) > Convert.ToInt32(_dataList[Convert.ToInt32(txtbox.Tag)].MaxStok))
                                    {
                                        cansend = false;
                                        txtbox.Text = "0";
                                        _dataList[Convert.ToInt32(txtbox.Tag)].BdlMik = 0;
                                        TGenelFuncs.Goster_HataMsg("Max. değerin üstünde miktar girmelisiniz!", "", ac.baglanti);
                                    }
                                }

                                // Unlike the Miktar handler, this path neither redraws txt2 nor
                                // calls RefreshTotal after AktarKalem.
                                if (cansend)
                                {
                                    _dataList[Convert.ToInt32(txtbox.Tag)].BdlMik = Convert.ToInt32(txtbox.Text);
                                    AktarKalem(_dataList[Convert.ToInt32(txtbox.Tag)], true);
                                }
                            }
                            catch (Exception ex)
                            {
                                TGenelFuncs.Goster_HataMsg(ex.Message, "", ac.baglanti);
                            }
                        }
                        if (txtbox.HasFocus)
                        {
                            txtbox.SelectAll();
                        }
                    }
                };
            }
            catch
            {
            }
            // The view is returned even if filling it threw, with whatever fields were set before
            // the exception.
            return view;
        }


    }
}
