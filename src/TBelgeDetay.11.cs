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
            Sorgu.Sorgu_Calistir("DELETE FROM OUTBELGEDETAY WHERE Id = " + pId.ToString());
            Sorgu.Dispose();
            Sorgu = null;
            sonuc = true;
            return sonuc;
        }
    }
}
