using Mono.Data.Sqlite;
using Android.Content;


namespace MelmeFen
{
    /// <summary>
    /// Maps the field names used by templates and printouts to values taken from a document, a
    /// customer or a product. Each method is an if/else chain where the first match wins, so a name
    /// added again further down the chain is never reached. The same name, such as SubeKod, can
    /// appear in several methods and is read from whichever record that method receives.
    /// </summary>
    public class TBelgeClassUtil
    {
        /// <summary>
        /// Only the PerKod, AracKod and HHKod names in Al_BelgeClassValue read this. The other
        /// lookups work even when it is null.
        /// </summary>
        TBaglanti baglanti=null;
        public TBelgeClassUtil(TBaglanti pBaglanti)
        {
            // Stored as given, with no null check. A null connection only fails later, on the
            // three names that read it. PerKod also needs the connection's Parametre to be set.
            this.baglanti = pBaglanti;
        }

        /// <summary>
        /// Looks up one document field by exact, case-sensitive name, so a null or unknown pAlan
        /// yields an empty string coded "S". Every comparison reads only pAlan, so an unknown name
        /// never touches pBelge. Names that read the document need a non-null pBelge, and
        /// MerkezCariKod, IlKod and Ilce also need a non-null pBelge.Cari. PerKod, AracKod and
        /// HHKod come from the connection instead, and IsTerm always answers true without reading
        /// anything.
        /// </summary>
        public TBelgeClassValue Al_BelgeClassValue(string pAlan,TBelge pBelge)
        {
            TBelgeClassValue aDeger=new TBelgeClassValue ();
            // The null here is what the final check relies on to tell that no branch produced a
            // value. Starting from any other value would make unknown names return it instead of
            // an empty string.
            aDeger.Deger=null;aDeger.DegerTip="";
            
            //BELGE TABLO ALANLARI
            if(pAlan=="SubeKod"){aDeger.Deger=pBelge.SubeKod;aDeger.DegerTip="I";}
            else
            if(pAlan=="FisNo"){aDeger.Deger=pBelge.FisNo;aDeger.DegerTip="S";}
            else
            if(pAlan=="BelgeNo"){aDeger.Deger=pBelge.BelgeNo;aDeger.DegerTip="S";}
            else
            if(pAlan=="CariKod"){aDeger.Deger=pBelge.CariKod;aDeger.DegerTip="S";}
            else
            if(pAlan=="MerkezCariKod"){aDeger.Deger=pBelge.Cari.MerkezCariKod;aDeger.DegerTip="S";}
            else
            if(pAlan=="Adres1"){aDeger.Deger=pBelge.Adres1;aDeger.DegerTip="S";}
            else
            if(pAlan=="Adres2"){aDeger.Deger=pBelge.Adres2;aDeger.DegerTip="S";}
            else
            if(pAlan=="Vd"){aDeger.Deger=pBelge.Vd;aDeger.DegerTip="S";}
            else
            if(pAlan=="Vn"){aDeger.Deger=pBelge.Vn;aDeger.DegerTip="S";}
            else
            if(pAlan=="IlKod"){aDeger.Deger=pBelge.Cari.IlKod;aDeger.DegerTip="S";}
            else
            if(pAlan=="Ilce"){aDeger.Deger=pBelge.Cari.Ilce;aDeger.DegerTip="S";}
            else
            if(pAlan=="TesCariKod"){aDeger.Deger=pBelge.TesCariKod;aDeger.DegerTip="S";}
            else
            if(pAlan=="BTarih"){aDeger.Deger=pBelge.BTarih;aDeger.DegerTip="T";}
            else
            if(pAlan=="STarih"){aDeger.Deger=pBelge.STarih;aDeger.DegerTip="T";}
            else
            if(pAlan=="VTarih"){aDeger.Deger=pBelge.VTarih;aDeger.DegerTip="T";}
            else
            if(pAlan=="VadeGun"){aDeger.Deger=pBelge.VadeGun;aDeger.DegerTip="I";}
            else
            if(pAlan=="PTarih"){aDeger.Deger=pBelge.PTarih;aDeger.DegerTip="T";}
            else
            if(pAlan=="ITarih"){aDeger.Deger=pBelge.ITarih;aDeger.DegerTip="Y";}
            else
            if(pAlan=="YTarih"){aDeger.Deger=pBelge.YTarih;aDeger.DegerTip="T";}
            else
            if(pAlan=="IsYazdir"){aDeger.Deger=pBelge.IsYazdir;aDeger.DegerTip="B";}
            
            else
            if(pAlan=="IsTerm"){aDeger.Deger=true;aDeger.DegerTip="B";}
            
            else
            if(pAlan=="IsIptal"){aDeger.Deger=pBelge.IsIptal;aDeger.DegerTip="B";}
            else
            if(pAlan=="PerKod"){aDeger.Deger=baglanti.Parametre.PlasKod;aDeger.DegerTip="S";}
            else
            if(pAlan=="AracKod"){aDeger.Deger=baglanti.AracKod;aDeger.DegerTip="S";}
            else
            if(pAlan=="HHKod"){aDeger.Deger=baglanti.HHKod;aDeger.DegerTip="S";}
            else
            if(pAlan=="OdemeTip"){aDeger.Deger=pBelge.OdemeTip;aDeger.DegerTip="S";}
            else
            if(pAlan=="BelgeTip"){aDeger.Deger=pBelge.BelgeTip;aDeger.DegerTip="S";}
            else
            if(pAlan=="BelgeTur"){aDeger.Deger=pBelge.BelgeTur;aDeger.DegerTip="S";}
            else
            if(pAlan=="BelgeCins"){aDeger.Deger=pBelge.BelgeCins;aDeger.DegerTip="S";}
            else
            if(pAlan=="IptalSebepKod"){aDeger.Deger=pBelge.IptalSebepKod;aDeger.DegerTip="S";}
            else
            if(pAlan=="OKod1S"){aDeger.Deger=pBelge.OKod1S;aDeger.DegerTip="S";}
            else
            if(pAlan=="OKod2S"){aDeger.Deger=pBelge.OKod2S;aDeger.DegerTip="S";}
            else
            if(pAlan=="OKod3S"){aDeger.Deger=pBelge.OKod3S;aDeger.DegerTip="S";}
            else
            if(pAlan=="OKod4S"){aDeger.Deger=pBelge.OKod4S;aDeger.DegerTip="S";}
            else
            if(pAlan=="OKod5S"){aDeger.Deger=pBelge.OKod5S;aDeger.DegerTip="S";}
            else
            if(pAlan=="Acklm1"){aDeger.Deger=pBelge.Acklm1;aDeger.DegerTip="S";}
            else
            if(pAlan=="Acklm2"){aDeger.Deger=pBelge.Acklm2;aDeger.DegerTip="S";}
            else
            if(pAlan=="Acklm3"){aDeger.Deger=pBelge.Acklm3;aDeger.DegerTip="S";}
            else
            if(pAlan=="Acklm4"){aDeger.Deger=pBelge.Acklm4;aDeger.DegerTip="S";}
            else
            if(pAlan=="Acklm5"){aDeger.Deger=pBelge.Acklm5;aDeger.DegerTip="S";}
            else
            if(pAlan=="GenelToplam"){aDeger.Deger=pBelge.GenelToplam;aDeger.DegerTip="F";}

            // Deger starts as null, so this one check catches two cases: a name that matched no
            // branch, and a matched property that held null. Either way the caller gets an empty
            // string coded "S". A matched null also loses the letter its branch assigned. The
            // empty type code set at the start therefore never reaches the caller.
            if (aDeger.Deger==null)
            {aDeger.Deger="";aDeger.DegerTip="S";}

            // Each call builds a new instance, so a caller can keep or change the result without
            // affecting other lookups.
            return aDeger;

        }

        /// <summary>
        /// Same contract as the document lookup: exact names, with an empty string coded "S" for an
        /// unknown name or a null property. Any name that reads pCari needs it to be non-null.
        /// EMail, WebSite, SorumluSef and SorumluPers always return an empty string. BorcAdat and
        /// AlacAdat always return 0, and IsAlici and IsAktif always return true. None of these read pCari.
        /// </summary>
        public TBelgeClassValue Al_CariClassValue(string pAlan, TCari pCari)
        {
            TBelgeClassValue aDeger = new TBelgeClassValue();
            aDeger.Deger = null; aDeger.DegerTip = "";

            // Names shared with the document lookup, such as MerkezCariKod, IlKod and Ilce, are
            // read here from the customer record directly rather than through a document's Cari.
            if (pAlan == "SubeKod"){ aDeger.Deger = pCari.SubeKod; aDeger.DegerTip = "I"; }
            else
            if (pAlan == "CariKod"){ aDeger.Deger = pCari.CariKod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "BarkodNo"){ aDeger.Deger = pCari.BarkodNo; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Unvan"){ aDeger.Deger = pCari.Unvan; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "KisaUnvan"){ aDeger.Deger = pCari.KisaUnvan; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Yetkili1"){ aDeger.Deger = pCari.Yetkili1; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Yetkili2"){ aDeger.Deger = pCari.Yetkili2; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "MerkezCariKod"){ aDeger.Deger = pCari.MerkezCariKod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Adres1"){ aDeger.Deger = pCari.Adres1; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Adres2"){ aDeger.Deger = pCari.Adres2; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "PostaKod"){ aDeger.Deger = pCari.PostaKod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "IlKod"){ aDeger.Deger = pCari.IlKod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Ilce"){ aDeger.Deger = pCari.Ilce; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "TekelRuhsatNo"){ aDeger.Deger = pCari.TekelRuhsatNo; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Vd"){ aDeger.Deger = pCari.Vd; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Vn"){ aDeger.Deger = pCari.Vn; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Tel1"){ aDeger.Deger = pCari.Tel1; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Tel2"){ aDeger.Deger = pCari.Tel2; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Fax1"){ aDeger.Deger = pCari.Fax1; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Fax2"){ aDeger.Deger = pCari.Fax2; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Mobile"){ aDeger.Deger = pCari.Mobile; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "EMail"){ aDeger.Deger = ""; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "WebSite"){ aDeger.Deger = ""; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OdemeTip"){ aDeger.Deger = pCari.OdemeTip; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "VadeGun"){ aDeger.Deger = pCari.VadeGun; aDeger.DegerTip = "I"; }
            else
            if (pAlan == "IsAktif"){ aDeger.Deger = true; aDeger.DegerTip = "B"; }
            else
            if (pAlan == "IsKdvMuaf"){ aDeger.Deger = pCari.IsKdvMuaf; aDeger.DegerTip = "B"; }
            else
            if (pAlan == "IsBloke"){ aDeger.Deger = pCari.IsBloke; aDeger.DegerTip = "B"; }
            else
            if (pAlan == "IsZincir"){ aDeger.Deger = pCari.IsZincir; aDeger.DegerTip = "B"; }
            else
            if (pAlan == "IsMrkIskonto"){ aDeger.Deger = pCari.IsMrkIskonto; aDeger.DegerTip = "B"; }
            else
            if (pAlan == "FiyatListeKod"){ aDeger.Deger = pCari.FiyatListeKod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "FiyatGrupKod"){ aDeger.Deger = pCari.FiyatGrupKod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "KdvGrupKod"){ aDeger.Deger = pCari.KdvGrupKod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup1Kod"){ aDeger.Deger = pCari.Grup1Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup2Kod"){ aDeger.Deger = pCari.Grup2Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup3Kod"){ aDeger.Deger = pCari.Grup3Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup4Kod"){ aDeger.Deger = pCari.Grup4Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup5Kod"){ aDeger.Deger = pCari.Grup5Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup6Kod"){ aDeger.Deger = pCari.Grup6Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup7Kod"){ aDeger.Deger = pCari.Grup7Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup8Kod"){ aDeger.Deger = pCari.Grup8Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup9Kod"){ aDeger.Deger = pCari.Grup9Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup10Kod"){ aDeger.Deger = pCari.Grup10Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "RiskLimit"){ aDeger.Deger = pCari.RiskLimit; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "Teminat"){ aDeger.Deger = pCari.Teminat; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "BorcAdat"){ aDeger.Deger = 0; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "AlacAdat"){ aDeger.Deger = 0; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "IsAlici"){ aDeger.Deger = true; aDeger.DegerTip = "B"; }
            else
            if (pAlan == "SorumluSef"){ aDeger.Deger = ""; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "SorumluPers"){ aDeger.Deger = ""; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "BBakiye"){ aDeger.Deger = pCari.BBakiye; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "ABakiye"){ aDeger.Deger = pCari.ABakiye; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "OKod1S"){ aDeger.Deger = pCari.OKod1S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod2S"){ aDeger.Deger = pCari.OKod2S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod3S"){ aDeger.Deger = pCari.OKod3S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod4S"){ aDeger.Deger = pCari.OKod4S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod5S"){ aDeger.Deger = pCari.OKod5S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod6S"){ aDeger.Deger = pCari.OKod6S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod7S"){ aDeger.Deger = pCari.OKod7S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod8S") { aDeger.Deger = pCari.OKod8S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod9S") { aDeger.Deger = pCari.OKod9S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod10S"){ aDeger.Deger = pCari.OKod10S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod1N"){ aDeger.Deger = pCari.OKod1N; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "OKod2N"){ aDeger.Deger = pCari.OKod2N; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "OKod3N"){ aDeger.Deger = pCari.OKod3N; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "OKod4N"){ aDeger.Deger = pCari.OKod4N; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "OKod5N"){ aDeger.Deger = pCari.OKod5N; aDeger.DegerTip = "F"; }

            // The fixed empty strings above are not null, so they keep the letter their own branch
            // set. Only unmatched names and null properties are recoded to "S" here.
            if (aDeger.Deger == null)
            { aDeger.Deger = ""; aDeger.DegerTip = "S"; }

            return aDeger;

        }

        /// <summary>
        /// Product lookup with the same fallback as the other two. BayiKod always returns an empty
        /// string and IsAktif always returns true, without reading pStok. Every other listed name
        /// needs a non-null pStok.
        /// </summary>
        public TBelgeClassValue Al_StokClassValue(string pAlan, TStok pStok)
        {
            TBelgeClassValue aDeger = new TBelgeClassValue();
            aDeger.Deger = null; aDeger.DegerTip = "";

            if (pAlan == "BayiKod") { aDeger.Deger = ""; aDeger.DegerTip = "S"; }
            else
                if (pAlan == "SubeKod") { aDeger.Deger = pStok.SubeKod; aDeger.DegerTip = "I"; }
            else
            if (pAlan == "StokKod") { aDeger.Deger = pStok.StokKod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "StokIsim"){ aDeger.Deger = pStok.StokIsim; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "StokKisaIsim"){ aDeger.Deger = pStok.StokKisaIsim; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "IsAktif"){ aDeger.Deger = true; aDeger.DegerTip = "B"; }
            else
            if (pAlan == "AlKdv") { aDeger.Deger = pStok.AlKdv; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "SatKdv"){ aDeger.Deger = pStok.SatKdv; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "IadeKdv"){ aDeger.Deger = pStok.IadeKdv; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "Tip"){ aDeger.Deger = pStok.Tip; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "IsRakip"){ aDeger.Deger = pStok.IsRakip; aDeger.DegerTip = "B"; }
            else
            if (pAlan == "IsPenetSay"){ aDeger.Deger = pStok.IsPenetSay; aDeger.DegerTip = "B"; }
            else
            if (pAlan == "Grup1Kod"){ aDeger.Deger = pStok.Grup1Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup2Kod"){ aDeger.Deger = pStok.Grup2Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup3Kod"){ aDeger.Deger = pStok.Grup3Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup4Kod"){ aDeger.Deger = pStok.Grup4Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup5Kod"){ aDeger.Deger = pStok.Grup5Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup6Kod"){ aDeger.Deger = pStok.Grup6Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup7Kod") { aDeger.Deger = pStok.Grup7Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup8Kod"){ aDeger.Deger = pStok.Grup8Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup9Kod") { aDeger.Deger = pStok.Grup9Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "Grup10Kod"){ aDeger.Deger = pStok.Grup10Kod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "SatBirim"){ aDeger.Deger = pStok.SatBirim; aDeger.DegerTip = "I"; }
            else
            if (pAlan == "RaporBirim"){ aDeger.Deger = ""; aDeger.DegerTip = "I"; }
            else
            if (pAlan == "IsUyarMinMik"){ aDeger.Deger = 0; aDeger.DegerTip = "B"; }
            else
            if (pAlan == "DepoKod"){ aDeger.Deger = pStok.DepoKod; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod1S"){ aDeger.Deger = pStok.OKod1S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod2S"){ aDeger.Deger = pStok.OKod2S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod3S"){ aDeger.Deger = pStok.OKod3S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod4S"){ aDeger.Deger = pStok.OKod4S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod5S"){ aDeger.Deger = pStok.OKod5S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod6S"){ aDeger.Deger = pStok.OKod6S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod7S"){ aDeger.Deger = pStok.OKod7S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod8S"){ aDeger.Deger = pStok.OKod8S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod9S"){ aDeger.Deger = pStok.OKod9S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod10S"){ aDeger.Deger = pStok.OKod10S; aDeger.DegerTip = "S"; }
            else
            if (pAlan == "OKod1N"){ aDeger.Deger = pStok.OKod1N; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "OKod2N"){ aDeger.Deger = pStok.OKod2N; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "OKod3N"){ aDeger.Deger = pStok.OKod3N; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "OKod4N"){ aDeger.Deger = pStok.OKod4N; aDeger.DegerTip = "F"; }
            else
            if (pAlan == "OKod5N"){ aDeger.Deger = pStok.OKod5N; aDeger.DegerTip = "F"; }

            // As in the other lookups, this covers both unmatched names and null properties.
            // Constant answers set by a branch are never null, so they pass through unchanged.
            if (aDeger.Deger == null)
            { aDeger.Deger = ""; aDeger.DegerTip = "S"; }

            return aDeger;

        }
    }
}
