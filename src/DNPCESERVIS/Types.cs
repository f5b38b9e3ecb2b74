#pragma warning disable 1591

namespace MelmeFen.DNPCESERVIS {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class THata {
        
        private int hataKodField;
        
        private string hataStrField;
        
        public int HataKod {
            get {
                return this.hataKodField;
            }
            set {
                this.hataKodField = value;
            }
        }
        
        public string HataStr {
            get {
                return this.hataStrField;
            }
            set {
                this.hataStrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TSayim {
        
        private string stokKodField;
        
        private string birimField;
        
        private double miktarField;
        
        public string StokKod {
            get {
                return this.stokKodField;
            }
            set {
                this.stokKodField = value;
            }
        }
        
        public string Birim {
            get {
                return this.birimField;
            }
            set {
                this.birimField = value;
            }
        }
        
        public double Miktar {
            get {
                return this.miktarField;
            }
            set {
                this.miktarField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TBelgeDetay {
        
        private string stokKodField;
        
        private double bazMiktarField;
        
        private double bdlIdField;
        
        private double bdlIskField;
        
        private string birimField;
        
        private string dovizField;
        
        private double dovizFiyatField;
        
        private double dovizKurField;
        
        private double fiyatField;
        
        private double ilaveTutarField;
        
        private bool isBedelsizField;
        
        private double isk1Field;
        
        private double isk1IdField;
        
        private double isk1KO1Field;
        
        private double isk2Field;
        
        private double isk2IdField;
        
        private double isk2KO1Field;
        
        private double isk3Field;
        
        private double isk3IdField;
        
        private double isk3KO1Field;
        
        private double isk4Field;
        
        private double isk4IdField;
        
        private double isk4KO1Field;
        
        private double isk5Field;
        
        private double isk5IdField;
        
        private double isk5KO1Field;
        
        private double isk6Field;
        
        private double isk6IdField;
        
        private double isk6KO1Field;
        
        private double isk7Field;
        
        private double isk7IdField;
        
        private double isk7KO1Field;
        
        private double isk8Field;
        
        private double isk8IdField;
        
        private double isk8KO1Field;
        
        private double isk9Field;
        
        private double isk9IdField;
        
        private double isk9KO1Field;
        
        private double isk10Field;
        
        private double isk10IdField;
        
        private double isk10KO1Field;
        
        private double isk11Field;
        
        private double isk11IdField;
        
        private double isk11KO1Field;
        
        private double isk12Field;
        
        private double isk12IdField;
        
        private double isk12KO1Field;
        
        private bool isKdvDahField;
        
        private bool isYuzdeSepetField;
        
        private string kalemTipField;
        
        private double kdvField;
        
        private double miktarField;
        
        private double miktar2Field;
        
        private string sepetKodField;
        
        private System.DateTime tarihField;
        
        private int vadeGunField;
        
        private System.DateTime vTarihField;
        
        private string sebepKodField;
        
        private string cikisTipField;
        
        private double kdvFiyatField;
        
        private double tevkifatTutarField;
        
        private double ekMaliyetTutarField;
        
        private double otvOranField;
        
        private double otvTutarField;
        
        private string sipFisNoField;
        
        private string reyonKodField;
        
        private string acklmField;
        
        private string depoKodField;
        
        private string kDepoKodField;
        
        private int bagKalemSiraField;
        
        private double emanetMiktarField;
        
        private double parasalMiktarField;
        
        private int gcField;
        
        public string StokKod {
            get {
                return this.stokKodField;
            }
            set {
                this.stokKodField = value;
            }
        }
        
        public double BazMiktar {
            get {
                return this.bazMiktarField;
            }
            set {
                this.bazMiktarField = value;
            }
        }
        
        public double BdlId {
            get {
                return this.bdlIdField;
            }
            set {
                this.bdlIdField = value;
            }
        }
        
        public double BdlIsk {
            get {
                return this.bdlIskField;
            }
            set {
                this.bdlIskField = value;
            }
        }
        
        public string Birim {
            get {
                return this.birimField;
            }
            set {
                this.birimField = value;
            }
        }
        
        public string Doviz {
            get {
                return this.dovizField;
            }
            set {
                this.dovizField = value;
            }
        }
        
        public double DovizFiyat {
            get {
                return this.dovizFiyatField;
            }
            set {
                this.dovizFiyatField = value;
            }
        }
        
        public double DovizKur {
            get {
                return this.dovizKurField;
            }
            set {
                this.dovizKurField = value;
            }
        }
        
        public double Fiyat {
            get {
                return this.fiyatField;
            }
            set {
                this.fiyatField = value;
            }
        }
        
        public double IlaveTutar {
            get {
                return this.ilaveTutarField;
            }
            set {
                this.ilaveTutarField = value;
            }
        }
        
        public bool IsBedelsiz {
            get {
                return this.isBedelsizField;
            }
            set {
                this.isBedelsizField = value;
            }
        }
        
        public double Isk1 {
            get {
                return this.isk1Field;
            }
            set {
                this.isk1Field = value;
            }
        }
        
        public double Isk1Id {
            get {
                return this.isk1IdField;
            }
            set {
                this.isk1IdField = value;
            }
        }
        
        public double Isk1KO1 {
            get {
                return this.isk1KO1Field;
            }
            set {
                this.isk1KO1Field = value;
            }
        }
        
        public double Isk2 {
            get {
                return this.isk2Field;
            }
            set {
                this.isk2Field = value;
            }
        }
        
        public double Isk2Id {
            get {
                return this.isk2IdField;
            }
            set {
                this.isk2IdField = value;
            }
        }
        
        public double Isk2KO1 {
            get {
                return this.isk2KO1Field;
            }
            set {
                this.isk2KO1Field = value;
            }
        }
        
        public double Isk3 {
            get {
                return this.isk3Field;
            }
            set {
                this.isk3Field = value;
            }
        }
        
        public double Isk3Id {
            get {
                return this.isk3IdField;
            }
            set {
                this.isk3IdField = value;
            }
        }
        
        public double Isk3KO1 {
            get {
                return this.isk3KO1Field;
            }
            set {
                this.isk3KO1Field = value;
            }
        }
        
        public double Isk4 {
            get {
                return this.isk4Field;
            }
            set {
                this.isk4Field = value;
            }
        }
        
        public double Isk4Id {
            get {
                return this.isk4IdField;
            }
            set {
                this.isk4IdField = value;
            }
        }
        
        public double Isk4KO1 {
            get {
                return this.isk4KO1Field;
            }
            set {
                this.isk4KO1Field = value;
            }
        }
        
        public double Isk5 {
            get {
                return this.isk5Field;
            }
            set {
                this.isk5Field = value;
            }
        }
        
        public double Isk5Id {
            get {
                return this.isk5IdField;
            }
            set {
                this.isk5IdField = value;
            }
        }
        
        public double Isk5KO1 {
            get {
                return this.isk5KO1Field;
            }
            set {
                this.isk5KO1Field = value;
            }
        }
        
        public double Isk6 {
            get {
                return this.isk6Field;
            }
            set {
                this.isk6Field = value;
            }
        }
        
        public double Isk6Id {
            get {
                return this.isk6IdField;
            }
            set {
                this.isk6IdField = value;
            }
        }
        
        public double Isk6KO1 {
            get {
                return this.isk6KO1Field;
            }
            set {
                this.isk6KO1Field = value;
            }
        }
        
        public double Isk7 {
            get {
                return this.isk7Field;
            }
            set {
                this.isk7Field = value;
            }
        }
        
        public double Isk7Id {
            get {
                return this.isk7IdField;
            }
            set {
                this.isk7IdField = value;
            }
        }
        
        public double Isk7KO1 {
            get {
                return this.isk7KO1Field;
            }
            set {
                this.isk7KO1Field = value;
            }
        }
        
        public double Isk8 {
            get {
                return this.isk8Field;
            }
            set {
                this.isk8Field = value;
            }
        }
        
        public double Isk8Id {
            get {
                return this.isk8IdField;
            }
            set {
                this.isk8IdField = value;
            }
        }
        
        public double Isk8KO1 {
            get {
                return this.isk8KO1Field;
            }
            set {
                this.isk8KO1Field = value;
            }
        }
        
        public double Isk9 {
            get {
                return this.isk9Field;
            }
            set {
                this.isk9Field = value;
            }
        }
        
        public double Isk9Id {
            get {
                return this.isk9IdField;
            }
            set {
                this.isk9IdField = value;
            }
        }
        
        public double Isk9KO1 {
            get {
                return this.isk9KO1Field;
            }
            set {
                this.isk9KO1Field = value;
            }
        }
        
        public double Isk10 {
            get {
                return this.isk10Field;
            }
            set {
                this.isk10Field = value;
            }
        }
        
        public double Isk10Id {
            get {
                return this.isk10IdField;
            }
            set {
                this.isk10IdField = value;
            }
        }
        
        public double Isk10KO1 {
            get {
                return this.isk10KO1Field;
            }
            set {
                this.isk10KO1Field = value;
            }
        }
        
        public double Isk11 {
            get {
                return this.isk11Field;
            }
            set {
                this.isk11Field = value;
            }
        }
        
        public double Isk11Id {
            get {
                return this.isk11IdField;
            }
            set {
                this.isk11IdField = value;
            }
        }
        
        public double Isk11KO1 {
            get {
                return this.isk11KO1Field;
            }
            set {
                this.isk11KO1Field = value;
            }
        }
        
        public double Isk12 {
            get {
                return this.isk12Field;
            }
            set {
                this.isk12Field = value;
            }
        }
        
        public double Isk12Id {
            get {
                return this.isk12IdField;
            }
            set {
                this.isk12IdField = value;
            }
        }
        
        public double Isk12KO1 {
            get {
                return this.isk12KO1Field;
            }
            set {
                this.isk12KO1Field = value;
            }
        }
        
        public bool IsKdvDah {
            get {
                return this.isKdvDahField;
            }
            set {
                this.isKdvDahField = value;
            }
        }
        
        public bool IsYuzdeSepet {
            get {
                return this.isYuzdeSepetField;
            }
            set {
                this.isYuzdeSepetField = value;
            }
        }
        
        public string KalemTip {
            get {
                return this.kalemTipField;
            }
            set {
                this.kalemTipField = value;
            }
        }
        
        public double Kdv {
            get {
                return this.kdvField;
            }
            set {
                this.kdvField = value;
            }
        }
        
        public double Miktar {
            get {
                return this.miktarField;
            }
            set {
                this.miktarField = value;
            }
        }
        
        public double Miktar2 {
            get {
                return this.miktar2Field;
            }
            set {
                this.miktar2Field = value;
            }
        }
        
        public string SepetKod {
            get {
                return this.sepetKodField;
            }
            set {
                this.sepetKodField = value;
            }
        }
        
        public System.DateTime Tarih {
            get {
                return this.tarihField;
            }
            set {
                this.tarihField = value;
            }
        }
        
        public int VadeGun {
            get {
                return this.vadeGunField;
            }
            set {
                this.vadeGunField = value;
            }
        }
        
        public System.DateTime VTarih {
            get {
                return this.vTarihField;
            }
            set {
                this.vTarihField = value;
            }
        }
        
        public string SebepKod {
            get {
                return this.sebepKodField;
            }
            set {
                this.sebepKodField = value;
            }
        }
        
        public string CikisTip {
            get {
                return this.cikisTipField;
            }
            set {
                this.cikisTipField = value;
            }
        }
        
        public double KdvFiyat {
            get {
                return this.kdvFiyatField;
            }
            set {
                this.kdvFiyatField = value;
            }
        }
        
        public double TevkifatTutar {
            get {
                return this.tevkifatTutarField;
            }
            set {
                this.tevkifatTutarField = value;
            }
        }
        
        public double EkMaliyetTutar {
            get {
                return this.ekMaliyetTutarField;
            }
            set {
                this.ekMaliyetTutarField = value;
            }
        }
        
        public double OtvOran {
            get {
                return this.otvOranField;
            }
            set {
                this.otvOranField = value;
            }
        }
        
        public double OtvTutar {
            get {
                return this.otvTutarField;
            }
            set {
                this.otvTutarField = value;
            }
        }
        
        public string SipFisNo {
            get {
                return this.sipFisNoField;
            }
            set {
                this.sipFisNoField = value;
            }
        }
        
        public string ReyonKod {
            get {
                return this.reyonKodField;
            }
            set {
                this.reyonKodField = value;
            }
        }
        
        public string Acklm {
            get {
                return this.acklmField;
            }
            set {
                this.acklmField = value;
            }
        }
        
        public string DepoKod {
            get {
                return this.depoKodField;
            }
            set {
                this.depoKodField = value;
            }
        }
        
        public string KDepoKod {
            get {
                return this.kDepoKodField;
            }
            set {
                this.kDepoKodField = value;
            }
        }
        
        public int BagKalemSira {
            get {
                return this.bagKalemSiraField;
            }
            set {
                this.bagKalemSiraField = value;
            }
        }
        
        public double EmanetMiktar {
            get {
                return this.emanetMiktarField;
            }
            set {
                this.emanetMiktarField = value;
            }
        }
        
        public double ParasalMiktar {
            get {
                return this.parasalMiktarField;
            }
            set {
                this.parasalMiktarField = value;
            }
        }
        
        public int Gc {
            get {
                return this.gcField;
            }
            set {
                this.gcField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TSogukYuk {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TAnketCevap {
    }
}

#pragma warning restore 1591
