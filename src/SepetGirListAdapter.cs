/*
 * Two adapters for SepetGirRow rows in which the user edits an amount for each DataListItem.
 * SepetGirListAdapter checks each edit against the item's EDeger and writes it to the row's Deger
 * and to the TSepetKalem in aryKalem indexed by the row's UstCode. It then has frmBelge
 * recalculate, and for non-isust rows it undoes the edit when the sum of "B" items exceeds
 * frmBelge.tophas. GelismisGirListAdapter only stores the parsed amount in Deger and calls Hesapla
 * on its Dialog_BdlSec. Both find the row through the EditText's Tag and accept either ',' or '.'
 * as the decimal separator.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

using Android.Runtime;
using Android.App;
using Android.Text;
using Android.Util;
using Android.Content;
using Android.Views;
using Android.Widget;

using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using ZXing.Mobile;
using Java.Lang;

namespace MelmeFen
{
    #region CTORowAdapter
    public class SepetGirListAdapter : BaseAdapter
    {
        public List<DataListItem> _dataList;
        Activity _activity;
        TBaglanti baglanti;
        ActivityController ac;
        Form_SipKalemList klm;
        TBelge belge;
        Form_SipKalemList frmBelge;
        bool isust;
        /// <summary>
        /// aryKalem holds TSepetKalem objects, and each row points into it by index through
        /// UstCode. The non-isust check sums the miktar of its "B" entries.
        /// </summary>
        public System.Collections.ArrayList aryKalem;
        /// <summary>
        /// isref is set while GetView writes the amount box, so that the AfterTextChanged handler
        /// ignores that change. It is one flag for the whole adapter, not one per row.
        /// </summary>
        bool isref;
        /// <summary>
        /// pIsUst fixes, for the adapter's whole lifetime, which of the two edit checks the handler
        /// uses.
        /// </summary>
        public SepetGirListAdapter(Form_SipKalemList pKlm, Form_SipKalemList pfrmBelge, TBelge pBelge, Activity activity, List<DataListItem> dataList, TBaglanti pBaglanti, ActivityController pAc, bool pIsUst, System.Collections.ArrayList pAryKalem)
        {
            aryKalem = pAryKalem;
            belge = pBelge;
            frmBelge = pfrmBelge;
            klm = pKlm;
            ac = pAc;
            baglanti = pBaglanti;
            _activity = activity;
            _dataList = dataList;
            this.isust = pIsUst;
        }

        public override int Count
        {
            get { return _dataList.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            View view = convertView ?? _activity.LayoutInflater.Inflate(
                    Resource.Layout.SepetGirRow, parent, false);
            ;
            try
            {
                // A position past the end returns the view unchanged.
                if (position > _dataList.Count - 1)
                {
                    return view;
                }
                this.isref = true;
                TextView txt1 = view.FindViewById<TextView>(Resource.Id.SGirBelgeRowCode);
                TextView txt2 = view.FindViewById<TextView>(Resource.Id.SGirBelgeRowPrice);
                EditText txt3 = view.FindViewById<EditText>(Resource.Id.SGirBelgeRowMiktar);
                TextView txt4 = view.FindViewById<TextView>(Resource.Id.SGirBelgeRowSiparisMiktar);
                txt1.Text = _dataList[position].Ad;
                txt2.Text = string.Format("{0:0.00}",_dataList[position].AltCode);
                // The amount box shows Deger with two decimals, while depomik shows up to four. So
                // 2.5 appears as "2.50" in the box and "2.5" in the order column.
                txt3.Text = string.Format("{0:0.00}", _dataList[position].Deger);
                txt4.Text = string.Format("{0:0.####}", _dataList[position].depomik);

                txt3.Tag = position;
                this.isref = false;
                txt3.AfterTextChanged -= (object _sender, Android.Text.AfterTextChangedEventArgs _args) => { };
                if (convertView == null)
                txt3.AfterTextChanged += (object sender, Android.Text.AfterTextChangedEventArgs _args) =>
                {
                    // Skips the text change GetView makes while binding, so only edits by the user
                    // reach the checks.
                    if (!isref)
                    {
                        EditText txtbox = (EditText)sender;
                        if (txtbox.Id == Resource.Id.SGirBelgeRowMiktar && txtbox.Tag != null)
                        {
                            try
                            {
                                CultureInfo ci = CultureInfo.CurrentCulture;
                                // Both separators become the culture's own, so "1,5" and "1.5"
                                // both parse as 1.5. Text that still fails, such as an empty box,
                                // throws and the outer catch drops the edit.
                                string mystring = txtbox.Text.Replace(",", ci.NumberFormat.NumberDecimalSeparator);
                                mystring = mystring.Replace(".", ci.NumberFormat.NumberDecimalSeparator);
                                double miktar = Convert.ToDouble(mystring);

                                bool cansend = true;
                                double fark = 0;
                                double topharc = 0;
                                // With isust only EDeger is enforced. topharc stays 0 here, so the
                                // later limit test compares 0 with tophas.
                                if (this.isust)
                                {
                                    double enaz = 0;
                                    double eryenideger = 0;
                                    enaz = _dataList[Convert.ToInt32(txtbox.Tag)].EDeger;
                                    eryenideger = miktar;
                                    if (eryenideger < enaz)
                                    {
                                        cansend = false;
                                        // On a value below EDeger the box keeps the typed text,
                                        // Deger and aryKalem keep their old values, and no
                                        // recalculation runs.
                                        TGenelFuncs.Goster_UyarMsg("Zorunlu değer altında giriş yapamazsınız!" + eryenideger.ToString() + ":" + enaz.ToString(), baglanti.activity);
                                    }
                                    else
                                    {
                                        // UstCode is converted to an integer and used as the index
                                        // into aryKalem, so the row and its basket item get the
                                        // same amount.
                                        _dataList[Convert.ToInt32(txtbox.Tag)].Deger = miktar;
                                        ((TSepetKalem)this.aryKalem[Convert.ToInt32(_dataList[Convert.ToInt32(txtbox.Tag)].UstCode)]).miktar = miktar;
                                    }
                                }
                                else
                                {
                                    // fark keeps the row's previous Deger. It is used both in the
                                    // sum below and to put the old amount back if the limit is
                                    // passed.
                                    fark = _dataList[Convert.ToInt32(txtbox.Tag)].Deger;
                                    for (int fi = 0; fi < this.aryKalem.Count; fi++)
                                    {
                                        TSepetKalem sk = (TSepetKalem)this.aryKalem[fi];
                                        if (sk.tip == "B")
                                        {
                                            topharc += sk.miktar;
                                        }
                                    }
                                    // Sum of all "B" items with this row's old value replaced by
                                    // the new one; for example sum 10, old 2, new 5 gives 13.
                                    topharc = topharc - fark + miktar;

                                    double enaz = 0;
                                    double eryenideger = 0;
                                    enaz = _dataList[Convert.ToInt32(txtbox.Tag)].EDeger;
                                    eryenideger = miktar;
                                    if (eryenideger < enaz)
                                    {
                                        // This branch reports the error as a toast through
                                        // RunOnUiThread, while the isust branch uses
                                        // Goster_UyarMsg.
                                        baglanti.activity.RunOnUiThread(() =>
                                        {
                                            this.baglanti.activity.OnContentChanged();
                                            Toast.MakeText(this.baglanti.activity, "Zorunlu değer altında giriş yapamazsınız!" + eryenideger.ToString() + ":" + enaz.ToString(), ToastLength.Long).Show();
                                        });
                                        cansend = false;
                                    }
                                    else
                                    {

                                        _dataList[Convert.ToInt32(txtbox.Tag)].Deger = miktar;
                                        ((TSepetKalem)this.aryKalem[Convert.ToInt32(_dataList[Convert.ToInt32(txtbox.Tag)].UstCode)]).miktar = miktar;
                                    }
                                }

                                if (cansend)
                                {
                                    // A sepettip of "B" selects Hesapla_Bedelsiz, and any other
                                    // value selects Hesapla_YuzdeSepet.
                                    if (this.frmBelge.sepettip == "B")
                                    {
                                        this.frmBelge.Hesapla_Bedelsiz();
                                    }
                                    else
                                    {
                                        this.frmBelge.Hesapla_YuzdeSepet();
                                    }
                                    // tophas is compared only after the recalculation above. With
                                    // a sum of 13 and tophas 12, the edit is rolled back.
                                    if (topharc > this.frmBelge.tophas)
                                    {
                                        cansend = false;
                                        baglanti.activity.RunOnUiThread(() =>
                                        {
                                            this.baglanti.activity.OnContentChanged();
                                            Toast.MakeText(this.baglanti.activity, "Verilebilecek miktar aşıldı!", ToastLength.Long).Show();
                                        });
                                        // Putting the old text back fires this handler again with
                                        // the old amount; the item in aryKalem is set back to the
                                        // old amount and the totals recalculated.
                                        txtbox.Text = fark.ToString();
                                        ((TSepetKalem)this.aryKalem[Convert.ToInt32(_dataList[Convert.ToInt32(txtbox.Tag)].UstCode)]).miktar = fark;
                                        // The form is recalculated again with the restored amount.
                                        if (this.frmBelge.sepettip == "B")
                                        {
                                            this.frmBelge.Hesapla_Bedelsiz();
                                        }
                                        else
                                        {
                                            this.frmBelge.Hesapla_YuzdeSepet();
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                };
            }
            catch
            {
            }
            // The view is returned even if filling it threw.
            return view;
        }


    }
    #endregion

    #region GelismisSepetGelen
    public class GelismisGirListAdapter : BaseAdapter
    {
        public List<DataListItem> _dataList;
        Activity _activity;
        TBaglanti baglanti;
        Dialog_BdlSec dlg;
        TBelge belge;
        bool isust;
        /// <summary>
        /// Takes no isust flag and no limits, so every edit that parses is accepted.
        /// </summary>
        public GelismisGirListAdapter(Dialog_BdlSec pDlg, TBelge pBelge, Activity activity, List<DataListItem> dataList, TBaglanti pBaglanti)
        {
            belge = pBelge;
            dlg = pDlg;
            baglanti = pBaglanti;
            _activity = activity;
            _dataList = dataList;
        }

        public override int Count
        {
            get { return _dataList.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            View view = convertView ?? _activity.LayoutInflater.Inflate(
                    Resource.Layout.SepetGirRow, parent, false);
            ;
            try
            {
                if (position > _dataList.Count - 1)
                {
                    return view;
                }
                TextView txt1 = view.FindViewById<TextView>(Resource.Id.SGirBelgeRowCode);
                TextView txt2 = view.FindViewById<TextView>(Resource.Id.SGirBelgeRowPrice);
                EditText txt3 = view.FindViewById<EditText>(Resource.Id.SGirBelgeRowMiktar);
                txt1.Text = _dataList[position].Ad;
                txt2.Text = string.Format("{0:0.00}", _dataList[position].AltCode);
                txt3.Tag = null;
                txt3.Text = string.Format("{0:0.00}", _dataList[position].Deger);

                // Tag is set only after Text, and from then on it gives the handler the position
                // of the row now shown, also for a recycled view.
                txt3.Tag = position;
                txt3.AfterTextChanged -= (object _sender, Android.Text.AfterTextChangedEventArgs _args) => { };
                // Unlike SepetGirListAdapter there is no isref guard; Tag is cleared while the row
                // is filled, so binding does not trigger Hesapla.
                if (convertView == null)
                txt3.AfterTextChanged += (object sender, Android.Text.AfterTextChangedEventArgs _args) =>
                {
                    EditText txtbox = (EditText)sender;
                    if (txtbox.Id == Resource.Id.SGirBelgeRowMiktar && txtbox.Tag != null)
                    {
                        try
                        {
                            CultureInfo ci = CultureInfo.CurrentCulture;
                            string mystring = txtbox.Text.Replace(",", ci.NumberFormat.NumberDecimalSeparator);
                            mystring = mystring.Replace(".", ci.NumberFormat.NumberDecimalSeparator);
                            // A parse failure, including an empty box, is swallowed, and neither
                            // Deger nor the dialog changes.
                            double miktar = Convert.ToDouble(mystring);
                            _dataList[Convert.ToInt32(txtbox.Tag)].Deger = miktar;
                            // AfterTextChanged fires for each change to the text, so Hesapla runs
                            // after every accepted keystroke.
                            dlg.Hesapla();
                        }
                        catch
                        {
                        }
                    }
                };
            }
            catch
            {
            }
            return view;
        }


    }
    #endregion
}
