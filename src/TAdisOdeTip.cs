namespace MelmeFen
{
    /// <summary>
    /// Plain holder; both setters store any value, including null, without checks.
    /// </summary>
    public class TAdisOdeTip
    {
        string kod;

        public string Kod
        {
            get { return kod; }
            set { kod = value; }
        }
        string tanim;

        public string Tanim
        {
            get { return tanim; }
            set { tanim = value; }
        }
    }
}
