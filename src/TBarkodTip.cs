namespace MelmeFen
{
    /// <summary>
    /// Both fields stay null until assigned; nothing here validates them.
    /// </summary>
    public class TBarkodTip
    {
        public string BarDizayn;
        public string BarKisit;
    }
}
