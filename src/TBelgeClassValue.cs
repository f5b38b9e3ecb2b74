namespace MelmeFen
{
    public class TBelgeClassValue
    {
        /// <summary>
        /// Nothing here keeps DegerTip consistent with the runtime type of Deger.
        /// </summary>
        public object Deger;
        public string DegerTip;
    }
}
