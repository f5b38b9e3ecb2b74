/*
 * Plain data holders with no behaviour: TKalem is a line record of strings, doubles, four Tag
 * objects and links to one or more TBelgeDetay entries, TSepetKat keeps two double fields that
 * start at zero, and TSepetKalem is a smaller line record of strings and doubles.
 */
using System.Collections.Generic;

namespace MelmeFen
{
    public class TKalem{
      public string StokKod;
      public string StokIsim;
      public double Price;
      public double Miktar;
      public double BdlMik;
      public string Birim;
      public double Tutar;
      public TBelgeDetay KalemBelge;
      public int KalemInx;
      public object Tag1;
      public object Tag2;
      public object Tag3;
      public object Tag4;
      public double depo;
      public double isk;
      public double MaxStok;
      public double MinStok;
      public bool isedited = false;
      public double oldmik;
      /// <summary>
      /// Both lists are created with each TKalem, so callers can add details and indexes at once;
      /// KalemBelge and KalemInx hold a single detail and index beside them.
      /// </summary>
      public IList<TBelgeDetay> KalemBelgeList = new List<TBelgeDetay>();
      public IList<int> KalemListInx = new List<int>();
      public double isk5;
      public double isk8;
      public double isk7;
      public string Barkod;
      public int sarjsira = 9999;
    }

    public class TSepetKat
    {
        public double kosultoplam = 0.0;
        public double vertoplam = 0.0;

     
    }

    public class TSepetKalem
    {
        public string stokkod;
        public string birim;
        public double miktar;
        public double emiktar;
        public string tip;
        public double isk;
        public double kisk;
        public double fiyat;
        public double depomik;
    }
}
