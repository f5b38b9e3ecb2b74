/*
 * Shows a numeric keypad dialog and writes what the user types into a caller-supplied EditText.
 * The constructor builds the dialog, wires one shared click handler to the digit buttons and the
 * back, erase and result buttons, and shows it at once. btn_Click builds the text in strval. On OK
 * it writes the value to the target, stores it as text and as a parsed double, and raises
 * OnDlgClose. Dispose unhooks the handlers and dismisses the dialog, so the owner ends the dialog
 * by disposing this object.
 */
using System;
using Android.Widget;
using Android.Graphics;

namespace MelmeFen
{
    public class KeyPadDialog : Java.Lang.Object
    {

        Android.App.Activity _context;
        /// <summary>
        /// The EditText that receives the entered value when OK is pressed.
        /// </summary>
        public Android.Widget.EditText _activecontrol;
        public TKalem data;
        public Android.App.Dialog dlg;

        public event EventHandler OnDlgClose;
        /// <summary>
        /// Handlers are detached before Dismiss and Dispose so the Java buttons keep no reference
        /// to this object; the null check makes a second Dispose call skip this block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (dlg != null)
            {
                Android.Widget.Button brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt0);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt1);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt2);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt3);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt4);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt5);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt6);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt7);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt8);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt9);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.btBack);
                brvv.Click -= btn_Click;
                brvv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.btResult);
                brvv.Click -= btn_Click;
                dlg.Dismiss();
                dlg.Dispose();
                dlg = null;
            }
            base.Dispose(disposing);
        }
        public int datainx = -1;
        public int inx = -1;
        Android.Widget.EditText edt;
        /// <summary>
        /// Holds the digits typed so far; edt only displays this buffer.
        /// </summary>
        string strval;
        /// <summary>
        /// Parsed value of the last OK press; stays 0 until then.
        /// </summary>
        public double resultint;
        public string resultstr = "";
        public bool isresultok;
        /// <summary>
        /// The dialog is built and shown inside the constructor, so subscribers to OnDlgClose must
        /// attach right after construction and before the user presses OK.
        /// </summary>
        public KeyPadDialog(Android.App.Activity pcontext,Android.Widget.EditText pactiveeditcontrol,bool _iscreated)
        {
            _context = pcontext;
            _activecontrol = pactiveeditcontrol;
            dlg = new Android.App.Dialog(_context);
            dlg.SetContentView (Resource.Layout.keyboardinputlayout);
          
                  edt = dlg.FindViewById<Android.Widget.EditText>(Resource.Id.lblValue);

                  strval = "";
            edt.Text = strval;
                Android.Widget.Button brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt0);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt1);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt2);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt3);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt4);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt5);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt6);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt7);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt8);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.bt9);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.btBack);
            
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.btResult);
                brv.Click+=btn_Click;
                brv = dlg.FindViewById<Android.Widget.Button>(Resource.Id.btErase);
                brv.Click+=btn_Click;
               dlg.Show();

        }


        /// <summary>
        /// Buttons are told apart by their visible text, not their id: "OK" confirms, "Sil" clears,
        /// and any other text is appended to the buffer.
        /// </summary>
        void btn_Click(object sender, EventArgs e)
        {
            Android.Widget.Button btn = (Android.Widget.Button)sender;
         
            if (btn.Text == "OK")
            {
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
                // Swaps '.' for the current culture's separator before parsing, e.g. "12.5"
                // becomes "12,5" on a comma culture and parses as 12.5.
                strval = strval.Replace(".", culture.NumberFormat.NumberDecimalSeparator);
                _activecontrol.Text = strval;
                resultstr = strval;
                    // If the text does not parse, such as an empty buffer, TryParse leaves
                    // resultint at 0, while resultstr still holds the raw text.
                    double.TryParse(strval, out resultint);
                isresultok = true;
                    // The dialog is not dismissed here; the subscriber decides what to do next,
                    // such as disposing this object.
                    if (OnDlgClose != null)
                    {
                        OnDlgClose(this, new EventArgs());
                    }
            }
            else if (btn.Text == "Sil")
            {
                // Clears only the buffer and display; the target EditText keeps its previous
                // value.
                strval = "";
                edt.Text = "";
            }
            else
            {

                // Each press appends the button's label, so a label change alters what is typed.
                strval = strval + btn.Text;
                edt.Text = strval;
            }
        }
    }
}
