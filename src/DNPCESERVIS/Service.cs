namespace MelmeFen.DNPCESERVIS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://tempuri.org/")]
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback Al_GPSZiyaretOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_PenetOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_AnketCevapOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_DepoBakiyeOperationCompleted;
        
        private System.Threading.SendOrPostCallback Yazdir_DizaynOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SogukYukOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SogukYukBelgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SiparisOperationCompleted;
        
        private System.Threading.SendOrPostCallback Yazdir_SogukYukOperationCompleted;
        
        private System.Threading.SendOrPostCallback Kaydet_BarkodBilgiOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SiparisListeOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_IsEmriListeOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SeriListeOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_KalemReceteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Kaydet_UretimSonuOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_CariOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_CariTopluOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SiparisCariKodOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_StokOnlineOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SevkNoListOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SevkMusListOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SevkOkuListeOperationCompleted;
        
        private System.Threading.SendOrPostCallback Kontrol_SevkOkuMiktarOperationCompleted;
        
        private System.Threading.SendOrPostCallback Ekle_SevkOkuOperationCompleted;
        
        private System.Threading.SendOrPostCallback Iptal_SevkOkuOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_PerGPSOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_VeriGurmeOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_Al_LotStokOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_Al_LotMiktarOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_Bol_LotNoOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_Birles_LotNoOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_DepoHareketOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_PaketHatOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_PaletOlsOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_KontrolUretimNoOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_KontrolPaletDepoOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_DepoOlcumOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_MalKabulOperationCompleted;
        
        private System.Threading.SendOrPostCallback TARIM_Afla_LotNoOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_VersiyonOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileLenOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExeFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExeFileWOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExeFileWDOperationCompleted;
        
        private System.Threading.SendOrPostCallback vl_genmmxxmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback vl_genmmxxml_AndroidOperationCompleted;
        
        private System.Threading.SendOrPostCallback vl_chkmmxxmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback vl_chkmmxxml_AndroidOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_VeriOperationCompleted;
        
        private System.Threading.SendOrPostCallback _Al_VeriOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_Veri_AndroidOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_LisansOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_BelgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_BelgeExOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_TahsilatOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_ZiyaretOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_AracKmOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_YeniCariOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SayimOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_ButceOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_SecimlerOperationCompleted;
        
        private System.Threading.SendOrPostCallback Al_GPSOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public Service() {
            this.Url = "http://localhost/DNPCESERVIS/Service.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event Al_GPSZiyaretCompletedEventHandler Al_GPSZiyaretCompleted;
        
        /// <remarks/>
        public event Al_PenetCompletedEventHandler Al_PenetCompleted;
        
        /// <remarks/>
        public event Al_AnketCevapCompletedEventHandler Al_AnketCevapCompleted;
        
        /// <remarks/>
        public event Al_DepoBakiyeCompletedEventHandler Al_DepoBakiyeCompleted;
        
        /// <remarks/>
        public event Yazdir_DizaynCompletedEventHandler Yazdir_DizaynCompleted;
        
        /// <remarks/>
        public event Al_SogukYukCompletedEventHandler Al_SogukYukCompleted;
        
        /// <remarks/>
        public event Al_SogukYukBelgeCompletedEventHandler Al_SogukYukBelgeCompleted;
        
        /// <remarks/>
        public event Al_SiparisCompletedEventHandler Al_SiparisCompleted;
        
        /// <remarks/>
        public event Yazdir_SogukYukCompletedEventHandler Yazdir_SogukYukCompleted;
        
        /// <remarks/>
        public event Kaydet_BarkodBilgiCompletedEventHandler Kaydet_BarkodBilgiCompleted;
        
        /// <remarks/>
        public event Al_SiparisListeCompletedEventHandler Al_SiparisListeCompleted;
        
        /// <remarks/>
        public event Al_IsEmriListeCompletedEventHandler Al_IsEmriListeCompleted;
        
        /// <remarks/>
        public event Al_SeriListeCompletedEventHandler Al_SeriListeCompleted;
        
        /// <remarks/>
        public event Al_KalemReceteCompletedEventHandler Al_KalemReceteCompleted;
        
        /// <remarks/>
        public event Kaydet_UretimSonuCompletedEventHandler Kaydet_UretimSonuCompleted;
        
        /// <remarks/>
        public event Al_CariCompletedEventHandler Al_CariCompleted;
        
        /// <remarks/>
        public event Al_CariTopluCompletedEventHandler Al_CariTopluCompleted;
        
        /// <remarks/>
        public event Al_SiparisCariKodCompletedEventHandler Al_SiparisCariKodCompleted;
        
        /// <remarks/>
        public event Al_StokOnlineCompletedEventHandler Al_StokOnlineCompleted;
    }
}
