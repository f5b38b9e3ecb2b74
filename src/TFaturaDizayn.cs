using Android.Database.Sqlite;

namespace MelmeFen
{
	/// <summary>
	/// Numeric fields start at zero; Formul, Not and YazDur stay null until assigned.
	/// </summary>
	public class TFaturaDizayn
	{
		public int Kod	   = 0;
		public int Satir   = 0;
		public int Sutun   = 0;
		public int Gen 	   = 0;
		public int Hizala  = 0;
		public string Formul;
		public string Not;
		public TYazDur YazDur;
	}
}
