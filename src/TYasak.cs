/*
 * Holds a StokAlan and StokDeger pair as two public strings with no behaviour.
 */
namespace MelmeFen
{
    public class TYasak
    {
        public string StokAlan;
        public string StokDeger;
    }   
}
