/*
 * A plain holder for a list row's position and its text, edit, button and label views. It derives
 * from Java.Lang.Object so it can be stored as a view tag. It has no logic.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace MelmeFen
{
	public class ViewHolder : Java.Lang.Object
	{
		public int position;
		public TextView txt;
		public TextView txt2;
        public TextView bdl;
        public EditText mik;
        public TextView tmik;
        public TextView depo;
        public TextView isk;
        public TextView fy;
        public TextView sipa_lblfoto;
        public EditText eisk5;
        public EditText eisk7;
        public EditText eisk8;
        public TextView lblbarkod;
        public TextView lblstokkod;
        
		public Button btn;
        public Button btns;
        public Button btnyeni;
        public Button btnfoto;
        public Button btndepolar;
    }
}
