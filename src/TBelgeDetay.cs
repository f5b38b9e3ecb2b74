/*
 * Holds one document line as a flat set of public fields that callers read and write directly. The
 * constructor keeps the given TBaglanti privately, creates a TStok bound to it, and resets every
 * field to a fixed starting value, copying SirketKod and Subekod from the connection. Al_Deger
 * then overwrites each column-backed field with the value of the same-named column in a TSorgu
 * row, converting it to the field's type. Dispose releases the owned TStok and empties bdlList.
 * After that, any member access through Stok or bdlList throws NullReferenceException, because
 * both references are null.
 */
using System;
using System.Collections;


namespace MelmeFen
{
    public partial class TBelgeDetay
    {
        /// <summary>
        /// The constructor copies the company and branch codes from the connection. A new line
        /// therefore carries the connection's values until Al_Deger replaces them with the row's
        /// SirketKod and SubeKod columns.
        /// </summary>
        public string SirketKod;
        public int Subekod;
        /// <summary>
        /// Id and BelgeId start at -1 in the constructor, while most other numeric fields start at
        /// 0. Al_Deger replaces them with the row's integer values.
        /// </summary>
        public int Id;
        public int BelgeId;
        public string FisNo;
        public string StokKod;
        public double Kdv;
        public double Miktar;
        public double BazMiktar;
        public string Birim;
        public double Fiyat;
        public bool IsKdvDah;
        public int Gc;
        public string KalemTip;
        public DateTime Tarih;
        public DateTime VTarih;
        public int VadeGun;
        public DateTime SonKullTarih;
        public string BelgeTip;
        public string BelgeTur;
        public string BelgeCins;
        public string SebepKod;
        public string CariKod;
        public string ReyonKod;
        public double EmanetMiktar;
        public double ParasalMiktar;
        public double Miktar2;
        public string CikisTip;
        /// <summary>
        /// Each of the twelve Isk slots has three fields: the value IskN, an IskNId and an amount
        /// IskNTutar. The Id fields are typed double but start at -1 and are filled through
        /// Convert.ToInt32, so once loaded they hold whole numbers.
        /// </summary>
        public double Isk1;
        public double Isk1Id;
        public double Isk1Tutar;
        public double Isk2;
        public double Isk2Id;
        public double Isk2Tutar;
        public double Isk3;
        public double Isk3Id;
        public double Isk3Tutar;
        public double Isk4;
        public double Isk4Id;
        public double Isk4Tutar;
        public double Isk5;
        public double Isk5Id;
        public double Isk5Tutar;
        public double Isk6;
        public double Isk6Id;
        public double Isk6Tutar;
        public double Isk7;
        public double Isk7Id;
        public double Isk7Tutar;
        public double Isk8;
        public double Isk8Id;
        public double Isk8Tutar;
        public double Isk9;
        public double Isk9Id;
        public double Isk9Tutar;
        public double Isk10;
        public double Isk10Id;
        public double Isk10Tutar;
        public double Isk11;
        public double Isk11Id;
        public double Isk11Tutar;
        public double Isk12;
        public double Isk12Id;
        public double Isk12Tutar;
        /// <summary>
        /// Each Isk slot has four KO values, from Isk1KO1 to Isk12KO4, 48 fields in all. All start
        /// at 0, and Al_Deger loads each from its own column.
        /// </summary>
        public double Isk1KO1;
        public double Isk1KO2;
        public double Isk1KO3;
        public double Isk1KO4;
        public double Isk2KO1;
        public double Isk2KO2;
        public double Isk2KO3;
        public double Isk2KO4;
        public double Isk3KO1;
        public double Isk3KO2;
        public double Isk3KO3;
        public double Isk3KO4;
        public double Isk4KO1;
        public double Isk4KO2;
        public double Isk4KO3;
        public double Isk4KO4;
        public double Isk5KO1;
        public double Isk5KO2;
        public double Isk5KO3;
        public double Isk5KO4;
        public double Isk6KO1;
        public double Isk6KO2;
        public double Isk6KO3;
        public double Isk6KO4;
        public double Isk7KO1;
        public double Isk7KO2;
        public double Isk7KO3;
        public double Isk7KO4;
        public double Isk8KO1;
        public double Isk8KO2;
        public double Isk8KO3;
        public double Isk8KO4;
        public double Isk9KO1;
        public double Isk9KO2;
        public double Isk9KO3;
        public double Isk9KO4;
        public double Isk10KO1;
        public double Isk10KO2;
        public double Isk10KO3;
        public double Isk10KO4;
        public double Isk11KO1;
        public double Isk11KO2;
        public double Isk11KO3;
        public double Isk11KO4;
        public double Isk12KO1;
        public double Isk12KO2;
        public double Isk12KO3;
        public double Isk12KO4;
        /// <summary>
        /// BdlId follows the same pattern as the IskNId fields: it is a double that starts at -1
        /// and is loaded through Convert.ToInt32.
        /// </summary>
        public double BdlIsk;
        public double BdlId;
        public double BdlIskTutar;
        public bool IsBedelsiz;
        public bool IsYuzdeSepet;
        /// <summary>
        /// SepetId starts at -1, while BagKalemSira starts at 0 and SepetKod starts empty.
        /// </summary>
        public int BagKalemSira;
        public string SepetKod;
        public int SepetId;
        /// <summary>
        /// These five AIsk amounts are separate from the twelve Isk slots. They start at 0 and are
        /// copied from their own columns.
        /// </summary>
        public double AIsk1Tutar;
        public double AIsk2Tutar;
        public double AIsk3Tutar;
        public double AIsk4Tutar;
        public double AIsk5Tutar;
        public string Doviz;
        public double DovizFiyat;
        public double DovizKur;
        /// <summary>
        /// There are three numeric and three string extra fields, EkN1 to EkN3 and EkS1 to EkS3,
        /// which start at 0 and as empty strings.
        /// </summary>
        public double EkN1;
        public double EkN2;
        public double EkN3;
        public string EkS1;
        public string EkS2;
        public string EkS3;
        /// <summary>
        /// The amounts from IlaveTutar to GenelToplam are stored values only: neither the
        /// constructor nor Al_Deger derives them from Fiyat, Miktar or the Isk amounts. A caller
        /// that changes those inputs must update these fields itself. KdvTutar is not assigned in
        /// the constructor and relies on the default 0.
        /// </summary>
        public double IlaveTutar;
        public double BrutTutar;
        public double AltIskTutar;
        public double KalemIskTutar;
        public double KdvTutar;
        public double NetTutar;
        public double GenelToplam;
        public string Acklm;
        /// <summary>
        /// Neither the constructor nor Al_Deger assigns Belge, so it stays null until a caller sets
        /// it.
        /// </summary>
        public TBelge Belge;
        /// <summary>
        /// Each line creates its own Stok in the constructor, using the same connection. Dispose
        /// disposes it and sets it to null.
        /// </summary>
        public TStok Stok;
        /// <summary>
        /// This is the connection passed to the constructor. The constructor dereferences it, so a
        /// null argument fails there at the latest, when SirketKod is read.
        /// </summary>
        private TBaglanti baglanti;
        /// <summary>
        /// IsDuzelt and IsSil are not read from any column. They start false, and loading a row
        /// with Al_Deger leaves whatever a caller has set.
        /// </summary>
        public bool IsDuzelt;
        public bool IsSil;
        /// <summary>
        /// The IsIskN flags, like the eIsIskN flags and IsIsk below, are not loaded by Al_Deger.
        /// The constructor sets them false, and loading a row leaves them unchanged.
        /// </summary>
        public bool IsIsk1;
        public bool IsIsk2;
        public bool IsIsk3;
        public bool IsIsk4;
        public bool IsIsk5;
        public bool IsIsk6;
        public bool IsIsk7;
        public bool IsIsk8;
        public bool IsIsk9;
        public bool IsIsk10;
        public bool IsIsk11;
        public bool IsIsk12;
        /// <summary>
        /// KdvFiyat through OtvTutar start at 0 and are the last columns Al_Deger reads.
        /// </summary>
        public double KdvFiyat;
        public double TevkifatTutar;
        public double EkMaliyetTutar;
        public double OtvOran;
        public double OtvTutar;
        /// <summary>
        /// DepoKod and KDepoKod start empty and are not loaded from the row.
        /// </summary>
        public string DepoKod;
        public string KDepoKod;
        public bool IsIsk;
        /// <summary>
        /// Neither the constructor nor Al_Deger sets bdlString or SipFisNo. Unlike the other string
        /// fields, they start as null rather than empty, so code reading them must allow for null.
        /// </summary>
        public string bdlString;
        public string SipFisNo;
        /// <summary>
        /// The constructor resets eIsIsk1 to eIsIsk10 and eIsIsk12. IesIsk11 is not assigned there,
        /// but as a bool field it still starts false.
        /// </summary>
        public bool eIsIsk1;
        public bool eIsIsk2;
        public bool eIsIsk3;
        public bool eIsIsk4;
        public bool eIsIsk5;
        public bool eIsIsk6;
        public bool eIsIsk7;
        public bool eIsIsk8;
        public bool eIsIsk9;
        public bool eIsIsk10;
        public bool IesIsk11;
        public bool eIsIsk12;
        /// <summary>
        /// The field initializer creates bdlList before the constructor body runs, so every new
        /// line has an empty, non-null list. It is an untyped ArrayList, so items read from it must
        /// be cast. Dispose clears it and sets it to null.
        /// </summary>
        public ArrayList bdlList = new ArrayList();

        /// <summary>
        /// Puts the line into a fixed starting state: strings empty, numbers 0, the Id-like fields
        /// -1, the three dates DateTime.Today and CikisTip "N". baglanti must be stored first,
        /// because the TStok creation and the SirketKod and Subekod copies both read it.
        /// </summary>
        public TBelgeDetay(TBaglanti pBaglanti)
        {
            baglanti = pBaglanti;
            // Every line constructs its own TStok, so creating many lines creates as many TStok
            // objects. Each is released by its line's Dispose.
            Stok = new TStok(baglanti);

            Acklm = "";
            AIsk1Tutar = 0;
            AIsk2Tutar = 0;
            AIsk3Tutar = 0;
            AIsk4Tutar = 0;
            AIsk5Tutar = 0;
            AltIskTutar = 0;
            BagKalemSira = 0;
            BazMiktar = 0;
            BdlId = -1;
            BdlIsk = 0;
            BdlIskTutar = 0;
            BelgeCins = "";
            BelgeId = -1;
            BelgeTip = "";
            BelgeTur = "";
            Birim = "";
            BrutTutar = 0;
            CariKod = "";
            Doviz = "";
            DovizFiyat = 0;
            DovizKur = 0;
            EkN1 = 0;
            EkN2 = 0;
            EkN3 = 0;
            EkS1 = "";
            EkS2 = "";
            EkS3 = "";
            EmanetMiktar = 0;
            FisNo = "";
            Fiyat = 0;
            Gc = 0;
            GenelToplam = 0;
            Id = -1;
            IlaveTutar = 0;
            IsBedelsiz = false;
            IsDuzelt = false;
            Isk1 = 0;
            Isk10 = 0;
            Isk10Id = -1;
            Isk10KO1 = 0;
            Isk10KO2 = 0;
            Isk10KO3 = 0;
            Isk10KO4 = 0;
            Isk10Tutar = 0;
            Isk11 = 0;
            Isk11Id = -1;
            Isk11KO1 = 0;
            Isk11KO2 = 0;
            Isk11KO3 = 0;
            Isk11KO4 = 0;
            Isk11Tutar = 0;
            Isk12 = 0;
            Isk12Id = -1;
            Isk12KO1 = 0;
            Isk12KO2 = 0;
            Isk12KO3 = 0;
            Isk12KO4 = 0;
            Isk12Tutar = 0;
            Isk1Id = -1;
            Isk1KO1 = 0;
            Isk1KO2 = 0;
            Isk1KO3 = 0;
            Isk1KO4 = 0;
            Isk1Tutar = 0;
            Isk2 = 0;
            Isk2Id = -1;
            Isk2KO1 = 0;
            Isk2KO2 = 0;
            Isk2KO3 = 0;
            Isk2KO4 = 0;
            Isk2Tutar = 0;
            Isk3 = 0;
            Isk3Id = -1;
            Isk3KO1 = 0;
            Isk3KO2 = 0;
            Isk3KO3 = 0;
            Isk3KO4 = 0;
            Isk3Tutar = 0;
            Isk4 = 0;
            Isk4Id = -1;
            Isk4KO1 = 0;
            Isk4KO2 = 0;
            Isk4KO3 = 0;
            Isk4KO4 = 0;
            Isk4Tutar = 0;
            Isk5 = 0;
            Isk5Id = -1;
            Isk5KO1 = 0;
            Isk5KO2 = 0;
            Isk5KO3 = 0;
            Isk5KO4 = 0;
            Isk5Tutar = 0;
            Isk6 = 0;
            Isk6Id = -1;
            Isk6KO1 = 0;
            Isk6KO2 = 0;
            Isk6KO3 = 0;
            Isk6KO4 = 0;
            Isk6Tutar = 0;
            Isk7 = 0;
            Isk7Id = -1;
            Isk7KO1 = 0;
            Isk7KO2 = 0;
            Isk7KO3 = 0;
            Isk7KO4 = 0;
            Isk7Tutar = 0;
            Isk8 = 0;
            Isk8Id = -1;
            Isk8KO1 = 0;
            Isk8KO2 = 0;
            Isk8KO3 = 0;
            Isk8KO4 = 0;
            Isk8Tutar = 0;
            Isk9 = 0;
            Isk9Id = -1;
            Isk9KO1 = 0;
            Isk9KO2 = 0;
            Isk9KO3 = 0;
            Isk9KO4 = 0;
            Isk9Tutar = 0;
            IsKdvDah = false;
            IsSil = false;
            IsYuzdeSepet = false;
            KalemIskTutar = 0;
            KalemTip = "";
            Kdv = 0;
            Miktar = 0;
            Miktar2 = 0;
            // CikisTip is the one string field that starts non-empty.
            CikisTip = "N";
            NetTutar = 0;
            ParasalMiktar = 0;
            ReyonKod = "";
            SebepKod = "";
            SepetId = -1;
            SepetKod = "";
            SirketKod = baglanti.SirketKod;
            // DateTime.Today has a zero time part. A new line's Tarih, VTarih and SonKullTarih
            // therefore compare equal to those of another line created on the same local day.
            SonKullTarih = DateTime.Today;
            StokKod = "";
            Subekod = baglanti.SubeKod;
            Tarih = DateTime.Today;
            VadeGun = 0;
            VTarih = DateTime.Today;
            KdvFiyat = 0;
            TevkifatTutar = 0;
            EkMaliyetTutar = 0;
            OtvOran = 0;
            OtvTutar = 0;
            IsIsk1 = false;
            IsIsk2 = false;
            IsIsk3 = false;
            IsIsk4 = false;
            IsIsk5 = false;
            IsIsk6 = false;
            IsIsk7 = false;
            IsIsk8 = false;
            IsIsk9 = false;
            IsIsk10 = false;
            IsIsk11 = false;
            IsIsk12 = false;
            eIsIsk1 = false;
            eIsIsk2 = false;
            eIsIsk3 = false;
            eIsIsk4 = false;
            eIsIsk5 = false;
            eIsIsk6 = false;
            eIsIsk7 = false;
            eIsIsk8 = false;
            eIsIsk9 = false;
            eIsIsk10 = false;
            eIsIsk12 = false;
            DepoKod = "";
            KDepoKod = "";
            IsIsk = false;
        }
        /// <summary>
        /// Each reference is checked before use, so a second call to Dispose finds both fields null
        /// and does nothing. baglanti is left untouched because it came from the caller.
        /// </summary>
        public void Dispose()
        {
            if (Stok != null)
            {
                Stok.Dispose();
                Stok = null;
            }
            if (bdlList != null)
            {
                // Because bdlList is public, other code may hold the same ArrayList. Clearing it
                // before dropping the reference also empties it for any such holder.
                bdlList.Clear();
                bdlList = null;
            }
        }
        /// <summary>
        /// Copies one TSorgu row into the fields, looking up each value by column name through
        /// Kayit_Deger. Fields with no column, such as the flags, Belge, DepoKod and bdlList, keep
        /// their current values. Fields are assigned in order, so an exception part-way leaves
        /// earlier fields holding the new row's values and later ones holding their previous
        /// values.
        /// </summary>
        public void Al_Deger(TSorgu pSorgu)
        {
            // String fields take the value's ToString(). A DBNull value becomes an empty string,
            // and a null reference throws NullReferenceException.
            SirketKod = pSorgu.Kayit_Deger("SirketKod").ToString();
            // Convert.ToInt32 throws OverflowException for a value outside the int range and
            // InvalidCastException for DBNull. A string value is parsed using the current culture.
            Subekod = Convert.ToInt32(pSorgu.Kayit_Deger("SubeKod"));
            Id = Convert.ToInt32(pSorgu.Kayit_Deger("Id"));
            BelgeId = Convert.ToInt32(pSorgu.Kayit_Deger("BelgeId"));
            FisNo = pSorgu.Kayit_Deger("FisNo").ToString();
            StokKod = pSorgu.Kayit_Deger("StokKod").ToString();
            Kdv = Convert.ToDouble(pSorgu.Kayit_Deger("Kdv"));
            Miktar = Convert.ToDouble(pSorgu.Kayit_Deger("Miktar"));
            BazMiktar = Convert.ToDouble(pSorgu.Kayit_Deger("BazMiktar"));
            Birim = pSorgu.Kayit_Deger("Birim").ToString();
            Fiyat = Convert.ToDouble(pSorgu.Kayit_Deger("Fiyat"));
            // Convert.ToBoolean turns a numeric value into true when it is non-zero, so a stored 1
            // gives true and 0 gives false. A string must read True or False, in any case, or it
            // throws FormatException.
            IsKdvDah = Convert.ToBoolean(pSorgu.Kayit_Deger("IsKdvDah"));
            Gc = Convert.ToInt32(pSorgu.Kayit_Deger("Gc"));
            KalemTip = pSorgu.Kayit_Deger("KalemTip").ToString();
            // Convert.ToDateTime passes a DateTime through unchanged and parses a string with the
            // current culture. How a text date is read therefore depends on the device's culture.
            Tarih = Convert.ToDateTime(pSorgu.Kayit_Deger("Tarih"));
            VTarih = Convert.ToDateTime(pSorgu.Kayit_Deger("VTarih"));
            VadeGun = Convert.ToInt32(pSorgu.Kayit_Deger("VadeGun"));
            SonKullTarih = Convert.ToDateTime(pSorgu.Kayit_Deger("SonKullTarih"));
            BelgeTip = pSorgu.Kayit_Deger("BelgeTip").ToString();
            BelgeTur = pSorgu.Kayit_Deger("BelgeTur").ToString();
            BelgeCins = pSorgu.Kayit_Deger("BelgeCins").ToString();
            SebepKod = pSorgu.Kayit_Deger("SebepKod").ToString();
            CariKod = pSorgu.Kayit_Deger("CariKod").ToString();
            ReyonKod = pSorgu.Kayit_Deger("ReyonKod").ToString();
            EmanetMiktar = Convert.ToDouble(pSorgu.Kayit_Deger("EmanetMiktar"));
            ParasalMiktar = Convert.ToDouble(pSorgu.Kayit_Deger("ParasalMiktar"));
            Miktar2 = Convert.ToDouble(pSorgu.Kayit_Deger("Miktar2"));
            CikisTip = pSorgu.Kayit_Deger("CikisTip").ToString();
            Isk1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk1"));
            // Each Id column is read with Convert.ToInt32 and then widened into a double field. A
            // fractional stored value is rounded to the nearest integer with ties to even, for
            // example 2.5 becomes 2 and 3.5 becomes 4.
            Isk1Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk1Id"));
            Isk1Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk1Tutar"));
            Isk2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk2"));
            Isk2Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk2Id"));
            Isk2Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk2Tutar"));
            Isk3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk3"));
            Isk3Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk3Id"));
            Isk3Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk3Tutar"));
            Isk4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk4"));
            Isk4Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk4Id"));
            Isk4Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk4Tutar"));
            Isk5 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk5"));
            Isk5Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk5Id"));
            Isk5Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk5Tutar"));
            Isk6 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk6"));
            Isk6Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk6Id"));
            Isk6Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk6Tutar"));
            Isk7 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk7"));
            Isk7Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk7Id"));
            Isk7Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk7Tutar"));
            Isk8 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk8"));
            Isk8Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk8Id"));
            Isk8Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk8Tutar"));
            Isk9 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk9"));
            Isk9Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk9Id"));
            Isk9Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk9Tutar"));
            Isk10 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk10"));
            Isk10Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk10Id"));
            Isk10Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk10Tutar"));
            Isk11 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk11"));
            Isk11Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk11Id"));
            Isk11Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk11Tutar"));
            Isk12 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk12"));
            Isk12Id = Convert.ToInt32(pSorgu.Kayit_Deger("Isk12Id"));
            Isk12Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("Isk12Tutar"));
            // All 48 KO values are read as doubles, slot by slot, in the same order as they are
            // declared.
            Isk1KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk1KO1"));
            Isk1KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk1KO2"));
            Isk1KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk1KO3"));
            Isk1KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk1KO4"));
            Isk2KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk2KO1"));
            Isk2KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk2KO2"));
            Isk2KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk2KO3"));
            Isk2KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk2KO4"));
            Isk3KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk3KO1"));
            Isk3KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk3KO2"));
            Isk3KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk3KO3"));
            Isk3KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk3KO4"));
            Isk4KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk4KO1"));
            Isk4KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk4KO2"));
            Isk4KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk4KO3"));
            Isk4KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk4KO4"));
            Isk5KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk5KO1"));
            Isk5KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk5KO2"));
            Isk5KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk5KO3"));
            Isk5KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk5KO4"));
            Isk6KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk6KO1"));
            Isk6KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk6KO2"));
            Isk6KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk6KO3"));
            Isk6KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk6KO4"));
            Isk7KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk7KO1"));
            Isk7KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk7KO2"));
            Isk7KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk7KO3"));
            Isk7KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk7KO4"));
            Isk8KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk8KO1"));
            Isk8KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk8KO2"));
            Isk8KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk8KO3"));
            Isk8KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk8KO4"));
            Isk9KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk9KO1"));
            Isk9KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk9KO2"));
            Isk9KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk9KO3"));
            Isk9KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk9KO4"));
            Isk10KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk10KO1"));
            Isk10KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk10KO2"));
            Isk10KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk10KO3"));
            Isk10KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk10KO4"));
            Isk11KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk11KO1"));
            Isk11KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk11KO2"));
            Isk11KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk11KO3"));
            Isk11KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk11KO4"));
            Isk12KO1 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk12KO1"));
            Isk12KO2 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk12KO2"));
            Isk12KO3 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk12KO3"));
            Isk12KO4 = Convert.ToDouble(pSorgu.Kayit_Deger("Isk12KO4"));
            BdlIsk = Convert.ToDouble(pSorgu.Kayit_Deger("BdlIsk"));
            // BdlId uses the same integer conversion and rounding as the IskNId fields.
            BdlId = Convert.ToInt32(pSorgu.Kayit_Deger("BdlId"));
            BdlIskTutar = Convert.ToDouble(pSorgu.Kayit_Deger("BdlIskTutar"));
            // IsBedelsiz and IsYuzdeSepet follow the same Convert.ToBoolean rules as IsKdvDah.
            IsBedelsiz = Convert.ToBoolean(pSorgu.Kayit_Deger("IsBedelsiz"));
            IsYuzdeSepet = Convert.ToBoolean(pSorgu.Kayit_Deger("IsYuzdeSepet"));
            BagKalemSira = Convert.ToInt32(pSorgu.Kayit_Deger("BagKalemSira"));
            SepetKod = pSorgu.Kayit_Deger("SepetKod").ToString();
            SepetId = Convert.ToInt32(pSorgu.Kayit_Deger("SepetId"));
            AIsk1Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk1Tutar"));
            AIsk2Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk2Tutar"));
            AIsk3Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk3Tutar"));
            AIsk4Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk4Tutar"));
            AIsk5Tutar = Convert.ToDouble(pSorgu.Kayit_Deger("AIsk5Tutar"));
            Doviz = pSorgu.Kayit_Deger("Doviz").ToString();
            DovizFiyat = Convert.ToDouble(pSorgu.Kayit_Deger("DovizFiyat"));
            DovizKur = Convert.ToDouble(pSorgu.Kayit_Deger("DovizKur"));
            EkN1 = Convert.ToDouble(pSorgu.Kayit_Deger("EkN1"));
            EkN2 = Convert.ToDouble(pSorgu.Kayit_Deger("EkN2"));
            EkN3 = Convert.ToDouble(pSorgu.Kayit_Deger("EkN3"));
            EkS1 = pSorgu.Kayit_Deger("EkS1").ToString();
            EkS2 = pSorgu.Kayit_Deger("EkS2").ToString();
            EkS3 = pSorgu.Kayit_Deger("EkS3").ToString();
            IlaveTutar = Convert.ToDouble(pSorgu.Kayit_Deger("IlaveTutar"));
            // The stored totals are copied unchanged. They are not checked against Fiyat, Miktar
            // or the discount amounts loaded above.
            BrutTutar = Convert.ToDouble(pSorgu.Kayit_Deger("BrutTutar"));
            AltIskTutar = Convert.ToDouble(pSorgu.Kayit_Deger("AltIskTutar"));
            KalemIskTutar = Convert.ToDouble(pSorgu.Kayit_Deger("KalemIskTutar"));
            KdvTutar = Convert.ToDouble(pSorgu.Kayit_Deger("KdvTutar"));
            NetTutar = Convert.ToDouble(pSorgu.Kayit_Deger("NetTutar"));
            GenelToplam = Convert.ToDouble(pSorgu.Kayit_Deger("GenelToplam"));
            Acklm = pSorgu.Kayit_Deger("Acklm").ToString();
            KdvFiyat = Convert.ToDouble(pSorgu.Kayit_Deger("KdvFiyat"));
            TevkifatTutar = Convert.ToDouble(pSorgu.Kayit_Deger("TevkifatTutar"));
            EkMaliyetTutar = Convert.ToDouble(pSorgu.Kayit_Deger("EkMaliyetTutar"));
            OtvOran = Convert.ToDouble(pSorgu.Kayit_Deger("OtvOran"));
            OtvTutar = Convert.ToDouble(pSorgu.Kayit_Deger("OtvTutar"));
        }
    }
}
