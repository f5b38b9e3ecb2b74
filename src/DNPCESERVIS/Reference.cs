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
    public class _TZiyaret {
        
        private string cariKodField;
        
        private string rotaKodField;
        
        private string tipField;
        
        private System.DateTime tarihField;
        
        private System.DateTime basTarihField;
        
        private System.DateTime bitTarihField;
        
        private string acklmField;
        
        private string ziyaretIdField;
        
        public string CariKod {
            get {
                return this.cariKodField;
            }
            set {
                this.cariKodField = value;
            }
        }
        
        public string RotaKod {
            get {
                return this.rotaKodField;
            }
            set {
                this.rotaKodField = value;
            }
        }
        
        public string Tip {
            get {
                return this.tipField;
            }
            set {
                this.tipField = value;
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
        
        public System.DateTime BasTarih {
            get {
                return this.basTarihField;
            }
            set {
                this.basTarihField = value;
            }
        }
        
        public System.DateTime BitTarih {
            get {
                return this.bitTarihField;
            }
            set {
                this.bitTarihField = value;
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
        
        public string ZiyaretId {
            get {
                return this.ziyaretIdField;
            }
            set {
                this.ziyaretIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TSecim {
        
        private string secimKodField;
        
        private string cariKodField;
        
        private double valField;
        
        public string SecimKod {
            get {
                return this.secimKodField;
            }
            set {
                this.secimKodField = value;
            }
        }
        
        public string CariKod {
            get {
                return this.cariKodField;
            }
            set {
                this.cariKodField = value;
            }
        }
        
        public double Val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TTahsilat {
        
        private string sirketKodField;
        
        private int subeKodField;
        
        private int idField;
        
        private string cariKodField;
        
        private System.DateTime tarihField;
        
        private System.DateTime vTarihField;
        
        private System.DateTime tTarihField;
        
        private string tipField;
        
        private int belgeIdField;
        
        private bool isBelgeField;
        
        private string borcluField;
        
        private string vdField;
        
        private string vnField;
        
        private string tcKimNoField;
        
        private string bankaAdField;
        
        private string makbuzNoField;
        
        private string krediKartNoField;
        
        private string acklmField;
        
        private double tutarField;
        
        private string dovizField;
        
        private double dovizTutarField;
        
        private double dovizKurField;
        
        private bool isCiroField;
        
        private string kPKodField;
        
        public string SirketKod {
            get {
                return this.sirketKodField;
            }
            set {
                this.sirketKodField = value;
            }
        }
        
        public int SubeKod {
            get {
                return this.subeKodField;
            }
            set {
                this.subeKodField = value;
            }
        }
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string CariKod {
            get {
                return this.cariKodField;
            }
            set {
                this.cariKodField = value;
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
        
        public System.DateTime VTarih {
            get {
                return this.vTarihField;
            }
            set {
                this.vTarihField = value;
            }
        }
        
        public System.DateTime TTarih {
            get {
                return this.tTarihField;
            }
            set {
                this.tTarihField = value;
            }
        }
        
        public string Tip {
            get {
                return this.tipField;
            }
            set {
                this.tipField = value;
            }
        }
        
        public int BelgeId {
            get {
                return this.belgeIdField;
            }
            set {
                this.belgeIdField = value;
            }
        }
        
        public bool IsBelge {
            get {
                return this.isBelgeField;
            }
            set {
                this.isBelgeField = value;
            }
        }
        
        public string Borclu {
            get {
                return this.borcluField;
            }
            set {
                this.borcluField = value;
            }
        }
        
        public string Vd {
            get {
                return this.vdField;
            }
            set {
                this.vdField = value;
            }
        }
        
        public string Vn {
            get {
                return this.vnField;
            }
            set {
                this.vnField = value;
            }
        }
        
        public string TcKimNo {
            get {
                return this.tcKimNoField;
            }
            set {
                this.tcKimNoField = value;
            }
        }
        
        public string BankaAd {
            get {
                return this.bankaAdField;
            }
            set {
                this.bankaAdField = value;
            }
        }
        
        public string MakbuzNo {
            get {
                return this.makbuzNoField;
            }
            set {
                this.makbuzNoField = value;
            }
        }
        
        public string KrediKartNo {
            get {
                return this.krediKartNoField;
            }
            set {
                this.krediKartNoField = value;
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
        
        public double Tutar {
            get {
                return this.tutarField;
            }
            set {
                this.tutarField = value;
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
        
        public double DovizTutar {
            get {
                return this.dovizTutarField;
            }
            set {
                this.dovizTutarField = value;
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
        
        public bool IsCiro {
            get {
                return this.isCiroField;
            }
            set {
                this.isCiroField = value;
            }
        }
        
        public string KPKod {
            get {
                return this.kPKodField;
            }
            set {
                this.kPKodField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TKalemSeri {
        
        private string seriNoField;
        
        private double pMiktarField;
        
        private int pInxField;
        
        public string SeriNo {
            get {
                return this.seriNoField;
            }
            set {
                this.seriNoField = value;
            }
        }
        
        public double pMiktar {
            get {
                return this.pMiktarField;
            }
            set {
                this.pMiktarField = value;
            }
        }
        
        public int pInx {
            get {
                return this.pInxField;
            }
            set {
                this.pInxField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TBelge {
        
        private string sirketKodField;
        
        private int subeKodField;
        
        private int idField;
        
        private string fisNoField;
        
        private string belgeNoField;
        
        private string belgeTipField;
        
        private string belgeTurField;
        
        private string belgeCinsField;
        
        private string cariKodField;
        
        private System.DateTime bTarihField;
        
        private System.DateTime vTarihField;
        
        private System.DateTime sTarihField;
        
        private string unvanField;
        
        private string adres1Field;
        
        private string adres2Field;
        
        private string vdField;
        
        private string vnField;
        
        private string tesCariKodField;
        
        private string tesAdres1Field;
        
        private string tesAdres2Field;
        
        private string tesVdField;
        
        private string tesVnField;
        
        private int vadeGunField;
        
        private System.DateTime pTarihField;
        
        private System.DateTime iTarihField;
        
        private System.DateTime yTarihField;
        
        private bool isYazdirField;
        
        private bool isIptalField;
        
        private string odemeTipField;
        
        private double aIsk1Field;
        
        private double aIsk1TutarField;
        
        private string aIsk1TipField;
        
        private int aIsk1IdField;
        
        private double aIsk2Field;
        
        private double aIsk2TutarField;
        
        private string aIsk2TipField;
        
        private int aIsk2IdField;
        
        private double aIsk3Field;
        
        private double aIsk3TutarField;
        
        private string aIsk3TipField;
        
        private int aIsk3IdField;
        
        private double aIsk4Field;
        
        private double aIsk4TutarField;
        
        private string aIsk4TipField;
        
        private int aIsk4IdField;
        
        private double aIsk5Field;
        
        private double aIsk5TutarField;
        
        private string aIsk5TipField;
        
        private int aIsk5IdField;
        
        private string iptalSebepKodField;
        
        private string oKod1SField;
        
        private string oKod2SField;
        
        private string oKod3SField;
        
        private string oKod4SField;
        
        private string oKod5SField;
        
        private string acklm1Field;
        
        private string acklm2Field;
        
        private string acklm3Field;
        
        private string acklm4Field;
        
        private string acklm5Field;
        
        private string acklm6Field;
        
        private string acklm7Field;
        
        private string acklm8Field;
        
        private string acklm9Field;
        
        private string acklm10Field;
        
        private double brutTutarField;
        
        private double altIskTutarField;
        
        private double kalemIskTutarField;
        
        private double kapakIskTutarField;
        
        private double masrafTutarField;
        
        private double ilaveTutarField;
        
        private double verAmbTutarField;
        
        private double alAmbTutarField;
        
        private double kdvTutarField;
        
        private double netTutarField;
        
        private double genelToplamField;
        
        private bool isKdvDahField;
        
        private double tevkifatPayField;
        
        private double tevkifatPaydaField;
        
        private double ekMaliyetTutarField;
        
        private double otvTutarField;
        
        private string rotaKodField;
        
        public string SirketKod {
            get {
                return this.sirketKodField;
            }
            set {
                this.sirketKodField = value;
            }
        }
        
        public int SubeKod {
            get {
                return this.subeKodField;
            }
            set {
                this.subeKodField = value;
            }
        }
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string FisNo {
            get {
                return this.fisNoField;
            }
            set {
                this.fisNoField = value;
            }
        }
        
        public string BelgeNo {
            get {
                return this.belgeNoField;
            }
            set {
                this.belgeNoField = value;
            }
        }
        
        public string BelgeTip {
            get {
                return this.belgeTipField;
            }
            set {
                this.belgeTipField = value;
            }
        }
        
        public string BelgeTur {
            get {
                return this.belgeTurField;
            }
            set {
                this.belgeTurField = value;
            }
        }
        
        public string BelgeCins {
            get {
                return this.belgeCinsField;
            }
            set {
                this.belgeCinsField = value;
            }
        }
        
        public string CariKod {
            get {
                return this.cariKodField;
            }
            set {
                this.cariKodField = value;
            }
        }
        
        public System.DateTime BTarih {
            get {
                return this.bTarihField;
            }
            set {
                this.bTarihField = value;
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
        
        public System.DateTime STarih {
            get {
                return this.sTarihField;
            }
            set {
                this.sTarihField = value;
            }
        }
        
        public string Unvan {
            get {
                return this.unvanField;
            }
            set {
                this.unvanField = value;
            }
        }
        
        public string Adres1 {
            get {
                return this.adres1Field;
            }
            set {
                this.adres1Field = value;
            }
        }
        
        public string Adres2 {
            get {
                return this.adres2Field;
            }
            set {
                this.adres2Field = value;
            }
        }
        
        public string Vd {
            get {
                return this.vdField;
            }
            set {
                this.vdField = value;
            }
        }
        
        public string Vn {
            get {
                return this.vnField;
            }
            set {
                this.vnField = value;
            }
        }
        
        public string TesCariKod {
            get {
                return this.tesCariKodField;
            }
            set {
                this.tesCariKodField = value;
            }
        }
        
        public string TesAdres1 {
            get {
                return this.tesAdres1Field;
            }
            set {
                this.tesAdres1Field = value;
            }
        }
        
        public string TesAdres2 {
            get {
                return this.tesAdres2Field;
            }
            set {
                this.tesAdres2Field = value;
            }
        }
        
        public string TesVd {
            get {
                return this.tesVdField;
            }
            set {
                this.tesVdField = value;
            }
        }
        
        public string TesVn {
            get {
                return this.tesVnField;
            }
            set {
                this.tesVnField = value;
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
        
        public System.DateTime PTarih {
            get {
                return this.pTarihField;
            }
            set {
                this.pTarihField = value;
            }
        }
        
        public System.DateTime ITarih {
            get {
                return this.iTarihField;
            }
            set {
                this.iTarihField = value;
            }
        }
        
        public System.DateTime YTarih {
            get {
                return this.yTarihField;
            }
            set {
                this.yTarihField = value;
            }
        }
        
        public bool IsYazdir {
            get {
                return this.isYazdirField;
            }
            set {
                this.isYazdirField = value;
            }
        }
        
        public bool IsIptal {
            get {
                return this.isIptalField;
            }
            set {
                this.isIptalField = value;
            }
        }
        
        public string OdemeTip {
            get {
                return this.odemeTipField;
            }
            set {
                this.odemeTipField = value;
            }
        }
        
        public double AIsk1 {
            get {
                return this.aIsk1Field;
            }
            set {
                this.aIsk1Field = value;
            }
        }
        
        public double AIsk1Tutar {
            get {
                return this.aIsk1TutarField;
            }
            set {
                this.aIsk1TutarField = value;
            }
        }
        
        public string AIsk1Tip {
            get {
                return this.aIsk1TipField;
            }
            set {
                this.aIsk1TipField = value;
            }
        }
        
        public int AIsk1Id {
            get {
                return this.aIsk1IdField;
            }
            set {
                this.aIsk1IdField = value;
            }
        }
        
        public double AIsk2 {
            get {
                return this.aIsk2Field;
            }
            set {
                this.aIsk2Field = value;
            }
        }
        
        public double AIsk2Tutar {
            get {
                return this.aIsk2TutarField;
            }
            set {
                this.aIsk2TutarField = value;
            }
        }
        
        public string AIsk2Tip {
            get {
                return this.aIsk2TipField;
            }
            set {
                this.aIsk2TipField = value;
            }
        }
        
        public int AIsk2Id {
            get {
                return this.aIsk2IdField;
            }
            set {
                this.aIsk2IdField = value;
            }
        }
        
        public double AIsk3 {
            get {
                return this.aIsk3Field;
            }
            set {
                this.aIsk3Field = value;
            }
        }
        
        public double AIsk3Tutar {
            get {
                return this.aIsk3TutarField;
            }
            set {
                this.aIsk3TutarField = value;
            }
        }
        
        public string AIsk3Tip {
            get {
                return this.aIsk3TipField;
            }
            set {
                this.aIsk3TipField = value;
            }
        }
        
        public int AIsk3Id {
            get {
                return this.aIsk3IdField;
            }
            set {
                this.aIsk3IdField = value;
            }
        }
        
        public double AIsk4 {
            get {
                return this.aIsk4Field;
            }
            set {
                this.aIsk4Field = value;
            }
        }
        
        public double AIsk4Tutar {
            get {
                return this.aIsk4TutarField;
            }
            set {
                this.aIsk4TutarField = value;
            }
        }
        
        public string AIsk4Tip {
            get {
                return this.aIsk4TipField;
            }
            set {
                this.aIsk4TipField = value;
            }
        }
        
        public int AIsk4Id {
            get {
                return this.aIsk4IdField;
            }
            set {
                this.aIsk4IdField = value;
            }
        }
        
        public double AIsk5 {
            get {
                return this.aIsk5Field;
            }
            set {
                this.aIsk5Field = value;
            }
        }
        
        public double AIsk5Tutar {
            get {
                return this.aIsk5TutarField;
            }
            set {
                this.aIsk5TutarField = value;
            }
        }
        
        public string AIsk5Tip {
            get {
                return this.aIsk5TipField;
            }
            set {
                this.aIsk5TipField = value;
            }
        }
        
        public int AIsk5Id {
            get {
                return this.aIsk5IdField;
            }
            set {
                this.aIsk5IdField = value;
            }
        }
        
        public string IptalSebepKod {
            get {
                return this.iptalSebepKodField;
            }
            set {
                this.iptalSebepKodField = value;
            }
        }
        
        public string OKod1S {
            get {
                return this.oKod1SField;
            }
            set {
                this.oKod1SField = value;
            }
        }
        
        public string OKod2S {
            get {
                return this.oKod2SField;
            }
            set {
                this.oKod2SField = value;
            }
        }
        
        public string OKod3S {
            get {
                return this.oKod3SField;
            }
            set {
                this.oKod3SField = value;
            }
        }
        
        public string OKod4S {
            get {
                return this.oKod4SField;
            }
            set {
                this.oKod4SField = value;
            }
        }
        
        public string OKod5S {
            get {
                return this.oKod5SField;
            }
            set {
                this.oKod5SField = value;
            }
        }
        
        public string Acklm1 {
            get {
                return this.acklm1Field;
            }
            set {
                this.acklm1Field = value;
            }
        }
        
        public string Acklm2 {
            get {
                return this.acklm2Field;
            }
            set {
                this.acklm2Field = value;
            }
        }
        
        public string Acklm3 {
            get {
                return this.acklm3Field;
            }
            set {
                this.acklm3Field = value;
            }
        }
        
        public string Acklm4 {
            get {
                return this.acklm4Field;
            }
            set {
                this.acklm4Field = value;
            }
        }
        
        public string Acklm5 {
            get {
                return this.acklm5Field;
            }
            set {
                this.acklm5Field = value;
            }
        }
        
        public string Acklm6 {
            get {
                return this.acklm6Field;
            }
            set {
                this.acklm6Field = value;
            }
        }
        
        public string Acklm7 {
            get {
                return this.acklm7Field;
            }
            set {
                this.acklm7Field = value;
            }
        }
        
        public string Acklm8 {
            get {
                return this.acklm8Field;
            }
            set {
                this.acklm8Field = value;
            }
        }
        
        public string Acklm9 {
            get {
                return this.acklm9Field;
            }
            set {
                this.acklm9Field = value;
            }
        }
        
        public string Acklm10 {
            get {
                return this.acklm10Field;
            }
            set {
                this.acklm10Field = value;
            }
        }
        
        public double BrutTutar {
            get {
                return this.brutTutarField;
            }
            set {
                this.brutTutarField = value;
            }
        }
        
        public double AltIskTutar {
            get {
                return this.altIskTutarField;
            }
            set {
                this.altIskTutarField = value;
            }
        }
        
        public double KalemIskTutar {
            get {
                return this.kalemIskTutarField;
            }
            set {
                this.kalemIskTutarField = value;
            }
        }
        
        public double KapakIskTutar {
            get {
                return this.kapakIskTutarField;
            }
            set {
                this.kapakIskTutarField = value;
            }
        }
        
        public double MasrafTutar {
            get {
                return this.masrafTutarField;
            }
            set {
                this.masrafTutarField = value;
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
        
        public double VerAmbTutar {
            get {
                return this.verAmbTutarField;
            }
            set {
                this.verAmbTutarField = value;
            }
        }
        
        public double AlAmbTutar {
            get {
                return this.alAmbTutarField;
            }
            set {
                this.alAmbTutarField = value;
            }
        }
        
        public double KdvTutar {
            get {
                return this.kdvTutarField;
            }
            set {
                this.kdvTutarField = value;
            }
        }
        
        public double NetTutar {
            get {
                return this.netTutarField;
            }
            set {
                this.netTutarField = value;
            }
        }
        
        public double GenelToplam {
            get {
                return this.genelToplamField;
            }
            set {
                this.genelToplamField = value;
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
        
        public double TevkifatPay {
            get {
                return this.tevkifatPayField;
            }
            set {
                this.tevkifatPayField = value;
            }
        }
        
        public double TevkifatPayda {
            get {
                return this.tevkifatPaydaField;
            }
            set {
                this.tevkifatPaydaField = value;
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
        
        public double OtvTutar {
            get {
                return this.otvTutarField;
            }
            set {
                this.otvTutarField = value;
            }
        }
        
        public string RotaKod {
            get {
                return this.rotaKodField;
            }
            set {
                this.rotaKodField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TUpdateStat {
        
        private int resultField;
        
        private byte[] dataField;
        
        public int Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TSevkList {
        
        private string stokKodField;
        
        private string stokIsimField;
        
        private double planMiktarField;
        
        private double okuMiktarField;
        
        private string birimField;
        
        public string StokKod {
            get {
                return this.stokKodField;
            }
            set {
                this.stokKodField = value;
            }
        }
        
        public string StokIsim {
            get {
                return this.stokIsimField;
            }
            set {
                this.stokIsimField = value;
            }
        }
        
        public double PlanMiktar {
            get {
                return this.planMiktarField;
            }
            set {
                this.planMiktarField = value;
            }
        }
        
        public double OkuMiktar {
            get {
                return this.okuMiktarField;
            }
            set {
                this.okuMiktarField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TSevkMusList {
        
        private string cariKodField;
        
        private string unvanField;
        
        public string CariKod {
            get {
                return this.cariKodField;
            }
            set {
                this.cariKodField = value;
            }
        }
        
        public string Unvan {
            get {
                return this.unvanField;
            }
            set {
                this.unvanField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class _TSevkNoList {
        
        private string fisNoField;
        
        private System.DateTime tarihField;
        
        public string FisNo {
            get {
                return this.fisNoField;
            }
            set {
                this.fisNoField = value;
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
    }
}

#pragma warning restore 1591
