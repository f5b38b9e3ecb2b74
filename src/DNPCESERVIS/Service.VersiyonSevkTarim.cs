#pragma warning disable 1591

namespace MelmeFen.DNPCESERVIS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private Al_GPSZiyaretCompletedEventHandler ji;
        
        private Al_PenetCompletedEventHandler jj;
        
        private Al_AnketCevapCompletedEventHandler jk;
        
        private Al_DepoBakiyeCompletedEventHandler jl;
        
        private Yazdir_DizaynCompletedEventHandler jm;
        
        private Al_SogukYukCompletedEventHandler jn;
        
        private vl_genmmxxml_AndroidCompletedEventHandler lc;
        
        private vl_chkmmxxmlCompletedEventHandler ld;
        
        private vl_chkmmxxml_AndroidCompletedEventHandler le;
        
        private Al_VeriCompletedEventHandler lf;
        
        private _Al_VeriCompletedEventHandler lg;
        
        private Al_Veri_AndroidCompletedEventHandler lh;
        
        private Al_LisansCompletedEventHandler li;
        
        private Al_BelgeCompletedEventHandler lj;
        
        private Al_BelgeExCompletedEventHandler lk;
        
        private Al_TahsilatCompletedEventHandler ll;
        
        private Al_ZiyaretCompletedEventHandler lm;
        
        private Al_AracKmCompletedEventHandler ln;
        
        private Al_YeniCariCompletedEventHandler lo;
        
        private Al_SayimCompletedEventHandler lp;
        
        private Al_ButceCompletedEventHandler lq;
        
        private Al_SecimlerCompletedEventHandler lr;
        
        private Al_GPSCompletedEventHandler ls;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Versiyon", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Al_Versiyon() {
            object[] results = this.Invoke("Al_Versiyon", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Al_VersiyonAsync() {
            this.Al_VersiyonAsync(null);
        }
        
        /// <remarks/>
        public void Al_VersiyonAsync(object userState) {
            if ((this.Al_VersiyonOperationCompleted == null)) {
                this.Al_VersiyonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_VersiyonOperationCompleted);
            }
            this.InvokeAsync("Al_Versiyon", new object[0], this.Al_VersiyonOperationCompleted, userState);
        }
        
        private void OnAl_VersiyonOperationCompleted(object arg) {
            if ((this.Al_VersiyonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Al_VersiyonCompleted(this, new Al_VersiyonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/vl_genmmxxml_Android", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata vl_genmmxxml_Android(string pCihazKod) {
            object[] results = this.Invoke("vl_genmmxxml_Android", new object[] {
                        pCihazKod});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void vl_genmmxxml_AndroidAsync(string pCihazKod) {
            this.vl_genmmxxml_AndroidAsync(pCihazKod, null);
        }
        
        /// <remarks/>
        public void vl_genmmxxml_AndroidAsync(string pCihazKod, object userState) {
            if ((this.vl_genmmxxml_AndroidOperationCompleted == null)) {
                this.vl_genmmxxml_AndroidOperationCompleted = new System.Threading.SendOrPostCallback(this.Onvl_genmmxxml_AndroidOperationCompleted);
            }
            this.InvokeAsync("vl_genmmxxml_Android", new object[] {
                        pCihazKod}, this.vl_genmmxxml_AndroidOperationCompleted, userState);
        }
        
        private void Onvl_genmmxxml_AndroidOperationCompleted(object arg) {
            if ((this.lc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lc(this, new vl_genmmxxml_AndroidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/vl_chkmmxxml_Android", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool vl_chkmmxxml_Android(string pCihazKod) {
            object[] results = this.Invoke("vl_chkmmxxml_Android", new object[] {
                        pCihazKod});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void vl_chkmmxxml_AndroidAsync(string pCihazKod) {
            this.vl_chkmmxxml_AndroidAsync(pCihazKod, null);
        }
        
        /// <remarks/>
        public void vl_chkmmxxml_AndroidAsync(string pCihazKod, object userState) {
            if ((this.vl_chkmmxxml_AndroidOperationCompleted == null)) {
                this.vl_chkmmxxml_AndroidOperationCompleted = new System.Threading.SendOrPostCallback(this.Onvl_chkmmxxml_AndroidOperationCompleted);
            }
            this.InvokeAsync("vl_chkmmxxml_Android", new object[] {
                        pCihazKod}, this.vl_chkmmxxml_AndroidOperationCompleted, userState);
        }
        
        private void Onvl_chkmmxxml_AndroidOperationCompleted(object arg) {
            if ((this.le != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.le(this, new vl_chkmmxxml_AndroidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TUpdateStat GetFile(string pPlasKod) {
            object[] results = this.Invoke("GetFile", new object[] {
                        pPlasKod});
            return ((TUpdateStat)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileAsync(string pPlasKod) {
            this.GetFileAsync(pPlasKod, null);
        }
        
        /// <remarks/>
        public void GetFileAsync(string pPlasKod, object userState) {
            if ((this.GetFileOperationCompleted == null)) {
                this.GetFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileOperationCompleted);
            }
            this.InvokeAsync("GetFile", new object[] {
                        pPlasKod}, this.GetFileOperationCompleted, userState);
        }
        
        private void OnGetFileOperationCompleted(object arg) {
            if ((this.GetFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileCompleted(this, new GetFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_PerGPS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata Al_PerGPS(string pPlasKod, string pSirketKod, string pLat, string pLong) {
            object[] results = this.Invoke("Al_PerGPS", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pLat,
                        pLong});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void Al_PerGPSAsync(string pPlasKod, string pSirketKod, string pLat, string pLong) {
            this.Al_PerGPSAsync(pPlasKod, pSirketKod, pLat, pLong, null);
        }
        
        /// <remarks/>
        public void Al_PerGPSAsync(string pPlasKod, string pSirketKod, string pLat, string pLong, object userState) {
            if ((this.Al_PerGPSOperationCompleted == null)) {
                this.Al_PerGPSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_PerGPSOperationCompleted);
            }
            this.InvokeAsync("Al_PerGPS", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pLat,
                        pLong}, this.Al_PerGPSOperationCompleted, userState);
        }
        
        private void OnAl_PerGPSOperationCompleted(object arg) {
            if ((this.Al_PerGPSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Al_PerGPSCompleted(this, new Al_PerGPSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Cari", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Al_Cari(string pPlasKod, string pSirketKod, int pSubeKod, string pCariKod) {
            object[] results = this.Invoke("Al_Cari", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pCariKod});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Al_CariAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pCariKod) {
            this.Al_CariAsync(pPlasKod, pSirketKod, pSubeKod, pCariKod, null);
        }
        
        /// <remarks/>
        public void Al_CariAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pCariKod, object userState) {
            if ((this.Al_CariOperationCompleted == null)) {
                this.Al_CariOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_CariOperationCompleted);
            }
            this.InvokeAsync("Al_Cari", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pCariKod}, this.Al_CariOperationCompleted, userState);
        }
        
        private void OnAl_CariOperationCompleted(object arg) {
            if ((this.Al_CariCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Al_CariCompleted(this, new Al_CariCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_CariToplu", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] Al_CariToplu(string pPlasKod, string pSirketKod, int pSubeKod, string pKisit) {
            object[] results = this.Invoke("Al_CariToplu", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pKisit});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void Al_CariTopluAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pKisit) {
            this.Al_CariTopluAsync(pPlasKod, pSirketKod, pSubeKod, pKisit, null);
        }
        
        /// <remarks/>
        public void Al_CariTopluAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pKisit, object userState) {
            if ((this.Al_CariTopluOperationCompleted == null)) {
                this.Al_CariTopluOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_CariTopluOperationCompleted);
            }
            this.InvokeAsync("Al_CariToplu", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pKisit}, this.Al_CariTopluOperationCompleted, userState);
        }
        
        private void OnAl_CariTopluOperationCompleted(object arg) {
            if ((this.Al_CariTopluCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Al_CariTopluCompleted(this, new Al_CariTopluCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Siparis", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public _TSogukYuk[] Al_Siparis(string pPlasKod, string pSirketKod, int pSubeKod, string pFisNo, string pTip) {
            object[] results = this.Invoke("Al_Siparis", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFisNo,
                        pTip});
            return ((_TSogukYuk[])(results[0]));
        }
        
        /// <remarks/>
        public void Al_SiparisAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFisNo, string pTip) {
            this.Al_SiparisAsync(pPlasKod, pSirketKod, pSubeKod, pFisNo, pTip, null);
        }
        
        /// <remarks/>
        public void Al_SiparisAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFisNo, string pTip, object userState) {
            if ((this.Al_SiparisOperationCompleted == null)) {
                this.Al_SiparisOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_SiparisOperationCompleted);
            }
            this.InvokeAsync("Al_Siparis", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFisNo,
                        pTip}, this.Al_SiparisOperationCompleted, userState);
        }
        
        private void OnAl_SiparisOperationCompleted(object arg) {
            if ((this.Al_SiparisCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Al_SiparisCompleted(this, new Al_SiparisCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_SiparisCariKod", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Al_SiparisCariKod(string pPlasKod, string pSirketKod, int pSubeKod, string pFisNo) {
            object[] results = this.Invoke("Al_SiparisCariKod", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFisNo});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Al_SiparisCariKodAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFisNo) {
            this.Al_SiparisCariKodAsync(pPlasKod, pSirketKod, pSubeKod, pFisNo, null);
        }
        
        /// <remarks/>
        public void Al_SiparisCariKodAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFisNo, object userState) {
            if ((this.Al_SiparisCariKodOperationCompleted == null)) {
                this.Al_SiparisCariKodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_SiparisCariKodOperationCompleted);
            }
            this.InvokeAsync("Al_SiparisCariKod", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFisNo}, this.Al_SiparisCariKodOperationCompleted, userState);
        }
        
        private void OnAl_SiparisCariKodOperationCompleted(object arg) {
            if ((this.Al_SiparisCariKodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Al_SiparisCariKodCompleted(this, new Al_SiparisCariKodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Yazdir_SogukYuk", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Yazdir_SogukYuk(_TSogukYuk[] pYuk) {
            this.Invoke("Yazdir_SogukYuk", new object[] {
                        pYuk});
        }
        
        /// <remarks/>
        public void Yazdir_SogukYukAsync(_TSogukYuk[] pYuk) {
            this.Yazdir_SogukYukAsync(pYuk, null);
        }
        
        /// <remarks/>
        public void Yazdir_SogukYukAsync(_TSogukYuk[] pYuk, object userState) {
            if ((this.Yazdir_SogukYukOperationCompleted == null)) {
                this.Yazdir_SogukYukOperationCompleted = new System.Threading.SendOrPostCallback(this.OnYazdir_SogukYukOperationCompleted);
            }
            this.InvokeAsync("Yazdir_SogukYuk", new object[] {
                        pYuk}, this.Yazdir_SogukYukOperationCompleted, userState);
        }
        
        private void OnYazdir_SogukYukOperationCompleted(object arg) {
            if ((this.Yazdir_SogukYukCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Yazdir_SogukYukCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_SevkNoList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public _TSevkNoList[] Al_SevkNoList(string pPlasKod, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("Al_SevkNoList", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod});
            return ((_TSevkNoList[])(results[0]));
        }
        
        /// <remarks/>
        public void Al_SevkNoListAsync(string pPlasKod, string pSirketKod, int pSubeKod) {
            this.Al_SevkNoListAsync(pPlasKod, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void Al_SevkNoListAsync(string pPlasKod, string pSirketKod, int pSubeKod, object userState) {
            if ((this.Al_SevkNoListOperationCompleted == null)) {
                this.Al_SevkNoListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_SevkNoListOperationCompleted);
            }
            this.InvokeAsync("Al_SevkNoList", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod}, this.Al_SevkNoListOperationCompleted, userState);
        }
        
        private void OnAl_SevkNoListOperationCompleted(object arg) {
            if ((this.Al_SevkNoListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Al_SevkNoListCompleted(this, new Al_SevkNoListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_SevkMusList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public _TSevkMusList[] Al_SevkMusList(string pFisNo, string pPlasKod, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("Al_SevkMusList", new object[] {
                        pFisNo,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod});
            return ((_TSevkMusList[])(results[0]));
        }
        
        /// <remarks/>
        public void Al_SevkMusListAsync(string pFisNo, string pPlasKod, string pSirketKod, int pSubeKod) {
            this.Al_SevkMusListAsync(pFisNo, pPlasKod, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void Al_SevkMusListAsync(string pFisNo, string pPlasKod, string pSirketKod, int pSubeKod, object userState) {
            if ((this.Al_SevkMusListOperationCompleted == null)) {
                this.Al_SevkMusListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_SevkMusListOperationCompleted);
            }
            this.InvokeAsync("Al_SevkMusList", new object[] {
                        pFisNo,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod}, this.Al_SevkMusListOperationCompleted, userState);
        }
        
        private void OnAl_SevkMusListOperationCompleted(object arg) {
            if ((this.Al_SevkMusListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Al_SevkMusListCompleted(this, new Al_SevkMusListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_SevkOkuListe", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public _TSevkList[] Al_SevkOkuListe(string pFisNo, string pPlasKod, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("Al_SevkOkuListe", new object[] {
                        pFisNo,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod});
            return ((_TSevkList[])(results[0]));
        }
        
        /// <remarks/>
        public void Al_SevkOkuListeAsync(string pFisNo, string pPlasKod, string pSirketKod, int pSubeKod) {
            this.Al_SevkOkuListeAsync(pFisNo, pPlasKod, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void Al_SevkOkuListeAsync(string pFisNo, string pPlasKod, string pSirketKod, int pSubeKod, object userState) {
            if ((this.Al_SevkOkuListeOperationCompleted == null)) {
                this.Al_SevkOkuListeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_SevkOkuListeOperationCompleted);
            }
            this.InvokeAsync("Al_SevkOkuListe", new object[] {
                        pFisNo,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod}, this.Al_SevkOkuListeOperationCompleted, userState);
        }
        
        private void OnAl_SevkOkuListeOperationCompleted(object arg) {
            if ((this.Al_SevkOkuListeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Al_SevkOkuListeCompleted(this, new Al_SevkOkuListeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Ekle_SevkOku", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Ekle_SevkOku(string pFisNo, string pStokKod, string pBirim, double pMiktar, string pPlasKod, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("Ekle_SevkOku", new object[] {
                        pFisNo,
                        pStokKod,
                        pBirim,
                        pMiktar,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void Ekle_SevkOkuAsync(string pFisNo, string pStokKod, string pBirim, double pMiktar, string pPlasKod, string pSirketKod, int pSubeKod) {
            this.Ekle_SevkOkuAsync(pFisNo, pStokKod, pBirim, pMiktar, pPlasKod, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void Ekle_SevkOkuAsync(string pFisNo, string pStokKod, string pBirim, double pMiktar, string pPlasKod, string pSirketKod, int pSubeKod, object userState) {
            if ((this.Ekle_SevkOkuOperationCompleted == null)) {
                this.Ekle_SevkOkuOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEkle_SevkOkuOperationCompleted);
            }
            this.InvokeAsync("Ekle_SevkOku", new object[] {
                        pFisNo,
                        pStokKod,
                        pBirim,
                        pMiktar,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod}, this.Ekle_SevkOkuOperationCompleted, userState);
        }
        
        private void OnEkle_SevkOkuOperationCompleted(object arg) {
            if ((this.Ekle_SevkOkuCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Ekle_SevkOkuCompleted(this, new Ekle_SevkOkuCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Iptal_SevkOku", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Iptal_SevkOku(string pFisNo, string pStokKod, string pPlasKod, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("Iptal_SevkOku", new object[] {
                        pFisNo,
                        pStokKod,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void Iptal_SevkOkuAsync(string pFisNo, string pStokKod, string pPlasKod, string pSirketKod, int pSubeKod) {
            this.Iptal_SevkOkuAsync(pFisNo, pStokKod, pPlasKod, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void Iptal_SevkOkuAsync(string pFisNo, string pStokKod, string pPlasKod, string pSirketKod, int pSubeKod, object userState) {
            if ((this.Iptal_SevkOkuOperationCompleted == null)) {
                this.Iptal_SevkOkuOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIptal_SevkOkuOperationCompleted);
            }
            this.InvokeAsync("Iptal_SevkOku", new object[] {
                        pFisNo,
                        pStokKod,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod}, this.Iptal_SevkOkuOperationCompleted, userState);
        }
        
        private void OnIptal_SevkOkuOperationCompleted(object arg) {
            if ((this.Iptal_SevkOkuCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Iptal_SevkOkuCompleted(this, new Iptal_SevkOkuCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_Al_LotStok", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata TARIM_Al_LotStok(string pLotNo, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("TARIM_Al_LotStok", new object[] {
                        pLotNo,
                        pSirketKod,
                        pSubeKod});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_Al_LotStokAsync(string pLotNo, string pSirketKod, int pSubeKod) {
            this.TARIM_Al_LotStokAsync(pLotNo, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void TARIM_Al_LotStokAsync(string pLotNo, string pSirketKod, int pSubeKod, object userState) {
            if ((this.TARIM_Al_LotStokOperationCompleted == null)) {
                this.TARIM_Al_LotStokOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_Al_LotStokOperationCompleted);
            }
            this.InvokeAsync("TARIM_Al_LotStok", new object[] {
                        pLotNo,
                        pSirketKod,
                        pSubeKod}, this.TARIM_Al_LotStokOperationCompleted, userState);
        }
        
        private void OnTARIM_Al_LotStokOperationCompleted(object arg) {
            if ((this.TARIM_Al_LotStokCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_Al_LotStokCompleted(this, new TARIM_Al_LotStokCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_Al_LotMiktar", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double TARIM_Al_LotMiktar(string pLotNo, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("TARIM_Al_LotMiktar", new object[] {
                        pLotNo,
                        pSirketKod,
                        pSubeKod});
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_Al_LotMiktarAsync(string pLotNo, string pSirketKod, int pSubeKod) {
            this.TARIM_Al_LotMiktarAsync(pLotNo, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void TARIM_Al_LotMiktarAsync(string pLotNo, string pSirketKod, int pSubeKod, object userState) {
            if ((this.TARIM_Al_LotMiktarOperationCompleted == null)) {
                this.TARIM_Al_LotMiktarOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_Al_LotMiktarOperationCompleted);
            }
            this.InvokeAsync("TARIM_Al_LotMiktar", new object[] {
                        pLotNo,
                        pSirketKod,
                        pSubeKod}, this.TARIM_Al_LotMiktarOperationCompleted, userState);
        }
        
        private void OnTARIM_Al_LotMiktarOperationCompleted(object arg) {
            if ((this.TARIM_Al_LotMiktarCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_Al_LotMiktarCompleted(this, new TARIM_Al_LotMiktarCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_Bol_LotNo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata TARIM_Bol_LotNo(string pLotNo, double pMiktar, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici, string pOzellik, double pKasa) {
            object[] results = this.Invoke("TARIM_Bol_LotNo", new object[] {
                        pLotNo,
                        pMiktar,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pYazici,
                        pOzellik,
                        pKasa});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_Bol_LotNoAsync(string pLotNo, double pMiktar, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici, string pOzellik, double pKasa) {
            this.TARIM_Bol_LotNoAsync(pLotNo, pMiktar, pPlasKod, pSirketKod, pSubeKod, pYazici, pOzellik, pKasa, null);
        }
        
        /// <remarks/>
        public void TARIM_Bol_LotNoAsync(string pLotNo, double pMiktar, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici, string pOzellik, double pKasa, object userState) {
            if ((this.TARIM_Bol_LotNoOperationCompleted == null)) {
                this.TARIM_Bol_LotNoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_Bol_LotNoOperationCompleted);
            }
            this.InvokeAsync("TARIM_Bol_LotNo", new object[] {
                        pLotNo,
                        pMiktar,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pYazici,
                        pOzellik,
                        pKasa}, this.TARIM_Bol_LotNoOperationCompleted, userState);
        }
        
        private void OnTARIM_Bol_LotNoOperationCompleted(object arg) {
            if ((this.TARIM_Bol_LotNoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_Bol_LotNoCompleted(this, new TARIM_Bol_LotNoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_Birles_LotNo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata TARIM_Birles_LotNo(string pLotNos, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici, string pOzellik, double pKasa) {
            object[] results = this.Invoke("TARIM_Birles_LotNo", new object[] {
                        pLotNos,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pYazici,
                        pOzellik,
                        pKasa});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_Birles_LotNoAsync(string pLotNos, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici, string pOzellik, double pKasa) {
            this.TARIM_Birles_LotNoAsync(pLotNos, pPlasKod, pSirketKod, pSubeKod, pYazici, pOzellik, pKasa, null);
        }
        
        /// <remarks/>
        public void TARIM_Birles_LotNoAsync(string pLotNos, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici, string pOzellik, double pKasa, object userState) {
            if ((this.TARIM_Birles_LotNoOperationCompleted == null)) {
                this.TARIM_Birles_LotNoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_Birles_LotNoOperationCompleted);
            }
            this.InvokeAsync("TARIM_Birles_LotNo", new object[] {
                        pLotNos,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pYazici,
                        pOzellik,
                        pKasa}, this.TARIM_Birles_LotNoOperationCompleted, userState);
        }
        
        private void OnTARIM_Birles_LotNoOperationCompleted(object arg) {
            if ((this.TARIM_Birles_LotNoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_Birles_LotNoCompleted(this, new TARIM_Birles_LotNoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_DepoHareket", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata TARIM_DepoHareket(string pLotNo, string pDepoKod, string pBilgi1, string pBilgi2, string pBilgi3, string pBilgi4, string pBilgi5, string pBilgi6, string pBilgi7, double pDeger1, double pDeger2, double pDeger3, double pDeger4, double pDeger5, string pPlasKod, string pSirketKod, int pSubeKod, int pTip) {
            object[] results = this.Invoke("TARIM_DepoHareket", new object[] {
                        pLotNo,
                        pDepoKod,
                        pBilgi1,
                        pBilgi2,
                        pBilgi3,
                        pBilgi4,
                        pBilgi5,
                        pBilgi6,
                        pBilgi7,
                        pDeger1,
                        pDeger2,
                        pDeger3,
                        pDeger4,
                        pDeger5,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pTip});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_DepoHareketAsync(string pLotNo, string pDepoKod, string pBilgi1, string pBilgi2, string pBilgi3, string pBilgi4, string pBilgi5, string pBilgi6, string pBilgi7, double pDeger1, double pDeger2, double pDeger3, double pDeger4, double pDeger5, string pPlasKod, string pSirketKod, int pSubeKod, int pTip) {
            this.TARIM_DepoHareketAsync(pLotNo, pDepoKod, pBilgi1, pBilgi2, pBilgi3, pBilgi4, pBilgi5, pBilgi6, pBilgi7, pDeger1, pDeger2, pDeger3, pDeger4, pDeger5, pPlasKod, pSirketKod, pSubeKod, pTip, null);
        }
        
        /// <remarks/>
        public void TARIM_DepoHareketAsync(string pLotNo, string pDepoKod, string pBilgi1, string pBilgi2, string pBilgi3, string pBilgi4, string pBilgi5, string pBilgi6, string pBilgi7, double pDeger1, double pDeger2, double pDeger3, double pDeger4, double pDeger5, string pPlasKod, string pSirketKod, int pSubeKod, int pTip, object userState) {
            if ((this.TARIM_DepoHareketOperationCompleted == null)) {
                this.TARIM_DepoHareketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_DepoHareketOperationCompleted);
            }
            this.InvokeAsync("TARIM_DepoHareket", new object[] {
                        pLotNo,
                        pDepoKod,
                        pBilgi1,
                        pBilgi2,
                        pBilgi3,
                        pBilgi4,
                        pBilgi5,
                        pBilgi6,
                        pBilgi7,
                        pDeger1,
                        pDeger2,
                        pDeger3,
                        pDeger4,
                        pDeger5,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pTip}, this.TARIM_DepoHareketOperationCompleted, userState);
        }
        
        private void OnTARIM_DepoHareketOperationCompleted(object arg) {
            if ((this.TARIM_DepoHareketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_DepoHareketCompleted(this, new TARIM_DepoHareketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_PaketHat", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata TARIM_PaketHat(string pLotNos, string pDepoKod, string pPlasKod, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("TARIM_PaketHat", new object[] {
                        pLotNos,
                        pDepoKod,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_PaketHatAsync(string pLotNos, string pDepoKod, string pPlasKod, string pSirketKod, int pSubeKod) {
            this.TARIM_PaketHatAsync(pLotNos, pDepoKod, pPlasKod, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void TARIM_PaketHatAsync(string pLotNos, string pDepoKod, string pPlasKod, string pSirketKod, int pSubeKod, object userState) {
            if ((this.TARIM_PaketHatOperationCompleted == null)) {
                this.TARIM_PaketHatOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_PaketHatOperationCompleted);
            }
            this.InvokeAsync("TARIM_PaketHat", new object[] {
                        pLotNos,
                        pDepoKod,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod}, this.TARIM_PaketHatOperationCompleted, userState);
        }
        
        private void OnTARIM_PaketHatOperationCompleted(object arg) {
            if ((this.TARIM_PaketHatCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_PaketHatCompleted(this, new TARIM_PaketHatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_PaletOls", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata TARIM_PaletOls(string pUretimNo, string pDepoKod, string pAmbKod, double pMiktar, double pTarti, double pTarti2, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici) {
            object[] results = this.Invoke("TARIM_PaletOls", new object[] {
                        pUretimNo,
                        pDepoKod,
                        pAmbKod,
                        pMiktar,
                        pTarti,
                        pTarti2,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pYazici});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_PaletOlsAsync(string pUretimNo, string pDepoKod, string pAmbKod, double pMiktar, double pTarti, double pTarti2, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici) {
            this.TARIM_PaletOlsAsync(pUretimNo, pDepoKod, pAmbKod, pMiktar, pTarti, pTarti2, pPlasKod, pSirketKod, pSubeKod, pYazici, null);
        }
        
        /// <remarks/>
        public void TARIM_PaletOlsAsync(string pUretimNo, string pDepoKod, string pAmbKod, double pMiktar, double pTarti, double pTarti2, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici, object userState) {
            if ((this.TARIM_PaletOlsOperationCompleted == null)) {
                this.TARIM_PaletOlsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_PaletOlsOperationCompleted);
            }
            this.InvokeAsync("TARIM_PaletOls", new object[] {
                        pUretimNo,
                        pDepoKod,
                        pAmbKod,
                        pMiktar,
                        pTarti,
                        pTarti2,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pYazici}, this.TARIM_PaletOlsOperationCompleted, userState);
        }
        
        private void OnTARIM_PaletOlsOperationCompleted(object arg) {
            if ((this.TARIM_PaletOlsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_PaletOlsCompleted(this, new TARIM_PaletOlsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_KontrolUretimNo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool TARIM_KontrolUretimNo(string pUretimNo, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("TARIM_KontrolUretimNo", new object[] {
                        pUretimNo,
                        pSirketKod,
                        pSubeKod});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_KontrolUretimNoAsync(string pUretimNo, string pSirketKod, int pSubeKod) {
            this.TARIM_KontrolUretimNoAsync(pUretimNo, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void TARIM_KontrolUretimNoAsync(string pUretimNo, string pSirketKod, int pSubeKod, object userState) {
            if ((this.TARIM_KontrolUretimNoOperationCompleted == null)) {
                this.TARIM_KontrolUretimNoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_KontrolUretimNoOperationCompleted);
            }
            this.InvokeAsync("TARIM_KontrolUretimNo", new object[] {
                        pUretimNo,
                        pSirketKod,
                        pSubeKod}, this.TARIM_KontrolUretimNoOperationCompleted, userState);
        }
        
        private void OnTARIM_KontrolUretimNoOperationCompleted(object arg) {
            if ((this.TARIM_KontrolUretimNoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_KontrolUretimNoCompleted(this, new TARIM_KontrolUretimNoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_KontrolPaletDepo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool TARIM_KontrolPaletDepo(string pPaletNo, string pDepoKod, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("TARIM_KontrolPaletDepo", new object[] {
                        pPaletNo,
                        pDepoKod,
                        pSirketKod,
                        pSubeKod});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_KontrolPaletDepoAsync(string pPaletNo, string pDepoKod, string pSirketKod, int pSubeKod) {
            this.TARIM_KontrolPaletDepoAsync(pPaletNo, pDepoKod, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void TARIM_KontrolPaletDepoAsync(string pPaletNo, string pDepoKod, string pSirketKod, int pSubeKod, object userState) {
            if ((this.TARIM_KontrolPaletDepoOperationCompleted == null)) {
                this.TARIM_KontrolPaletDepoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_KontrolPaletDepoOperationCompleted);
            }
            this.InvokeAsync("TARIM_KontrolPaletDepo", new object[] {
                        pPaletNo,
                        pDepoKod,
                        pSirketKod,
                        pSubeKod}, this.TARIM_KontrolPaletDepoOperationCompleted, userState);
        }
        
        private void OnTARIM_KontrolPaletDepoOperationCompleted(object arg) {
            if ((this.TARIM_KontrolPaletDepoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_KontrolPaletDepoCompleted(this, new TARIM_KontrolPaletDepoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_DepoOlcum", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata TARIM_DepoOlcum(string pDepoKod, string pBilgi1, string pBilgi2, string pBilgi3, string pBilgi4, double pDeger1, double pDeger2, double pDeger3, double pDeger4, string pPlasKod, string pSirketKod, int pSubeKod) {
            object[] results = this.Invoke("TARIM_DepoOlcum", new object[] {
                        pDepoKod,
                        pBilgi1,
                        pBilgi2,
                        pBilgi3,
                        pBilgi4,
                        pDeger1,
                        pDeger2,
                        pDeger3,
                        pDeger4,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_DepoOlcumAsync(string pDepoKod, string pBilgi1, string pBilgi2, string pBilgi3, string pBilgi4, double pDeger1, double pDeger2, double pDeger3, double pDeger4, string pPlasKod, string pSirketKod, int pSubeKod) {
            this.TARIM_DepoOlcumAsync(pDepoKod, pBilgi1, pBilgi2, pBilgi3, pBilgi4, pDeger1, pDeger2, pDeger3, pDeger4, pPlasKod, pSirketKod, pSubeKod, null);
        }
        
        /// <remarks/>
        public void TARIM_DepoOlcumAsync(string pDepoKod, string pBilgi1, string pBilgi2, string pBilgi3, string pBilgi4, double pDeger1, double pDeger2, double pDeger3, double pDeger4, string pPlasKod, string pSirketKod, int pSubeKod, object userState) {
            if ((this.TARIM_DepoOlcumOperationCompleted == null)) {
                this.TARIM_DepoOlcumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_DepoOlcumOperationCompleted);
            }
            this.InvokeAsync("TARIM_DepoOlcum", new object[] {
                        pDepoKod,
                        pBilgi1,
                        pBilgi2,
                        pBilgi3,
                        pBilgi4,
                        pDeger1,
                        pDeger2,
                        pDeger3,
                        pDeger4,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod}, this.TARIM_DepoOlcumOperationCompleted, userState);
        }
        
        private void OnTARIM_DepoOlcumOperationCompleted(object arg) {
            if ((this.TARIM_DepoOlcumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_DepoOlcumCompleted(this, new TARIM_DepoOlcumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_MalKabul", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata TARIM_MalKabul(string pSirketKod, int pSubeKod, string pPlasKod, string pCariKod, System.DateTime pTarih, string pGelYer, string pNakliye, string pAciklama, double pMaliyet, string pStokKod, string pAnac, string pCesit, double pMiktar, string pBirim, string pCNo, string pIzNo, string pAcklm1, string pAcklm2, string pAcklm3, string pAcklm4, string pAcklm5, string pAcklm6, string pAcklm7, string pAcklm8, string pAcklm9, string pAcklm10) {
            object[] results = this.Invoke("TARIM_MalKabul", new object[] {
                        pSirketKod,
                        pSubeKod,
                        pPlasKod,
                        pCariKod,
                        pTarih,
                        pGelYer,
                        pNakliye,
                        pAciklama,
                        pMaliyet,
                        pStokKod,
                        pAnac,
                        pCesit,
                        pMiktar,
                        pBirim,
                        pCNo,
                        pIzNo,
                        pAcklm1,
                        pAcklm2,
                        pAcklm3,
                        pAcklm4,
                        pAcklm5,
                        pAcklm6,
                        pAcklm7,
                        pAcklm8,
                        pAcklm9,
                        pAcklm10});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_MalKabulAsync(string pSirketKod, int pSubeKod, string pPlasKod, string pCariKod, System.DateTime pTarih, string pGelYer, string pNakliye, string pAciklama, double pMaliyet, string pStokKod, string pAnac, string pCesit, double pMiktar, string pBirim, string pCNo, string pIzNo, string pAcklm1, string pAcklm2, string pAcklm3, string pAcklm4, string pAcklm5, string pAcklm6, string pAcklm7, string pAcklm8, string pAcklm9, string pAcklm10) {
            this.TARIM_MalKabulAsync(pSirketKod, pSubeKod, pPlasKod, pCariKod, pTarih, pGelYer, pNakliye, pAciklama, pMaliyet, pStokKod, pAnac, pCesit, pMiktar, pBirim, pCNo, pIzNo, pAcklm1, pAcklm2, pAcklm3, pAcklm4, pAcklm5, pAcklm6, pAcklm7, pAcklm8, pAcklm9, pAcklm10, null);
        }
        
        /// <remarks/>
        public void TARIM_MalKabulAsync(string pSirketKod, int pSubeKod, string pPlasKod, string pCariKod, System.DateTime pTarih, string pGelYer, string pNakliye, string pAciklama, double pMaliyet, string pStokKod, string pAnac, string pCesit, double pMiktar, string pBirim, string pCNo, string pIzNo, string pAcklm1, string pAcklm2, string pAcklm3, string pAcklm4, string pAcklm5, string pAcklm6, string pAcklm7, string pAcklm8, string pAcklm9, string pAcklm10, object userState) {
            if ((this.TARIM_MalKabulOperationCompleted == null)) {
                this.TARIM_MalKabulOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_MalKabulOperationCompleted);
            }
            this.InvokeAsync("TARIM_MalKabul", new object[] {
                        pSirketKod,
                        pSubeKod,
                        pPlasKod,
                        pCariKod,
                        pTarih,
                        pGelYer,
                        pNakliye,
                        pAciklama,
                        pMaliyet,
                        pStokKod,
                        pAnac,
                        pCesit,
                        pMiktar,
                        pBirim,
                        pCNo,
                        pIzNo,
                        pAcklm1,
                        pAcklm2,
                        pAcklm3,
                        pAcklm4,
                        pAcklm5,
                        pAcklm6,
                        pAcklm7,
                        pAcklm8,
                        pAcklm9,
                        pAcklm10}, this.TARIM_MalKabulOperationCompleted, userState);
        }
        
        private void OnTARIM_MalKabulOperationCompleted(object arg) {
            if ((this.TARIM_MalKabulCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_MalKabulCompleted(this, new TARIM_MalKabulCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TARIM_Afla_LotNo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata TARIM_Afla_LotNo(string pLotNo, string pBant, double pMiktar, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici, string pOzellik, double pKasa, string pDepoKod, System.DateTime pBasT, System.DateTime pBasS, string pAcklm) {
            object[] results = this.Invoke("TARIM_Afla_LotNo", new object[] {
                        pLotNo,
                        pBant,
                        pMiktar,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pYazici,
                        pOzellik,
                        pKasa,
                        pDepoKod,
                        pBasT,
                        pBasS,
                        pAcklm});
            return ((THata)(results[0]));
        }
        
        /// <remarks/>
        public void TARIM_Afla_LotNoAsync(string pLotNo, string pBant, double pMiktar, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici, string pOzellik, double pKasa, string pDepoKod, System.DateTime pBasT, System.DateTime pBasS, string pAcklm) {
            this.TARIM_Afla_LotNoAsync(pLotNo, pBant, pMiktar, pPlasKod, pSirketKod, pSubeKod, pYazici, pOzellik, pKasa, pDepoKod, pBasT, pBasS, pAcklm, null);
        }
        
        /// <remarks/>
        public void TARIM_Afla_LotNoAsync(string pLotNo, string pBant, double pMiktar, string pPlasKod, string pSirketKod, int pSubeKod, string pYazici, string pOzellik, double pKasa, string pDepoKod, System.DateTime pBasT, System.DateTime pBasS, string pAcklm, object userState) {
            if ((this.TARIM_Afla_LotNoOperationCompleted == null)) {
                this.TARIM_Afla_LotNoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTARIM_Afla_LotNoOperationCompleted);
            }
            this.InvokeAsync("TARIM_Afla_LotNo", new object[] {
                        pLotNo,
                        pBant,
                        pMiktar,
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pYazici,
                        pOzellik,
                        pKasa,
                        pDepoKod,
                        pBasT,
                        pBasS,
                        pAcklm}, this.TARIM_Afla_LotNoOperationCompleted, userState);
        }
        
        private void OnTARIM_Afla_LotNoOperationCompleted(object arg) {
            if ((this.TARIM_Afla_LotNoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TARIM_Afla_LotNoCompleted(this, new TARIM_Afla_LotNoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Veri", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public bool Al_Veri(string pPlasKod) {
            object[] results = this.Invoke("Al_Veri", new object[] {
                        pPlasKod});
            return ((bool)(results[0]));
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
