/*
 * Deletes one OUTBELGEDETAY row by Id through a short-lived TSorgu on the shared connection, and
 * returns true whenever no exception escapes.
 */
namespace MelmeFen
{
    public partial class TBelgeDetay
    {
        public bool Kayit_Sil(int pId)
        {
            bool sonuc = false;
            TSorgu Sorgu = new TSorgu(baglanti);
            try
            {
                Sorgu.Sorgu_Calistir("DELETE FROM OUTBELGEDETAY WHERE Id = " + pId.ToString());
            }
            finally
            {
                Sorgu.Dispose();
            }
            Sorgu = null;
            sonuc = true;
            return sonuc;
        }
    }
}
