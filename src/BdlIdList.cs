namespace MelmeFen
{
    /// <summary>
    /// Fields default to 0 and null; nothing keeps them consistent.
    /// </summary>
    public class BdlIdList
    {
        public int BdlId;
        public TBelgeDetay BelgeDetay;
    }
}
