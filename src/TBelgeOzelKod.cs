namespace MelmeFen
{
    public class TBelgeOzelKod
    {
        public string Kod;
        public string Tanim;
        /// <summary>
        /// Sira defaults to zero; duplicate values are not prevented here.
        /// </summary>
        public int Sira;
    }
}
