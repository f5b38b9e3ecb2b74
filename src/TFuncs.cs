/*
 * Defines a small record with Id, Kod and Ad whose ToString returns Ad, so any code that turns an
 * item into text shows its Ad value.
 */
using Android.Views;
using Android.Widget;

namespace MelmeFen
{
    public struct Funcs
    {
        public int DIV(int a, int b)
        {
            return 8;
        }

        public int FICLC(string a, int tp)
        {
            return 1;
        }
    }

    public class DataShortItem
    {
        public int Id { get; set; }
        public string Kod { get; set; }
        public string Ad { get; set; }

        public override string ToString()
        {
            return Ad;
        }
    }
}
