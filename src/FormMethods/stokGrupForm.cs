/*
 * Prepare_Form takes an ActivityController and does no work with it.
 */
using Android.OS;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace MelmeFen.FormMethods
{
    public class stokGrupForm
    {
        public static void Prepare_Form(ActivityController _ac)
        {
        }
    }
}
