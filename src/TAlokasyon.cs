namespace MelmeFen
{
    public class TAlokasyon
    {
        public string Kod;
        public string CariTip;
        public string CariKod;
        public string StokTip;
        public string StokKod;
        public double Miktar;
        /// <summary>
        /// Giden is not limited by Miktar here; either may exceed the other.
        /// </summary>
        public double Giden;
    }
}
