namespace MelmeFen
{
	/// <summary>
	/// All values start at zero; nothing here derives Tutar from Kdv and Matrah.
	/// </summary>
	public class TKdvGrup
	{
		public double Kdv 	 = 0;
		public double Matrah = 0;
		public double Tutar	 = 0;
	}
}
