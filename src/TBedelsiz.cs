namespace MelmeFen
{
    /// <summary>
    /// Numeric fields start at zero and strings at null until assigned.
    /// </summary>
    public class TBedelsiz
    {
        public string Tip;
        public string Kod;
        public double Kat;
        public int Id;
        public int Birim;
    }
}
