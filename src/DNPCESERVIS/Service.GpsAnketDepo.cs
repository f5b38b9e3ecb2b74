/*
 * Adds more remote operations to the SOAP client proxy. Each operation comes three ways: a
 * blocking method, a pair of Async overloads, and a private completion callback. The blocking
 * method hands its arguments in order to Invoke and casts the first element of the reply to the
 * declared type. The Async overloads send the same arguments through InvokeAsync, using a callback
 * delegate built on the first call and reused after that. When the call finishes, the callback
 * raises a typed completion event through a private delegate field, but only if a handler is
 * attached. Compiler warning 1591, for missing XML docs, is off for the whole file.
 */
#pragma warning disable 1591

namespace MelmeFen.DNPCESERVIS {
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Custom accessors store handlers in the private field lc instead of a compiler-made
        /// backing field. Adding to a null field yields just the new handler, and removing a
        /// handler that was never added leaves the field unchanged.
        /// </summary>
        public event vl_genmmxxml_AndroidCompletedEventHandler vl_genmmxxml_AndroidCompleted {
            add {
                this.lc += value;
            }
            remove {
                this.lc -= value;
            }
        }
        
        /// <summary>
        /// Same forwarding pattern as above, with one private delegate field per event; this one
        /// uses ld.
        /// </summary>
        public event vl_chkmmxxmlCompletedEventHandler vl_chkmmxxmlCompleted {
            add {
                this.ld += value;
            }
            remove {
                this.ld -= value;
            }
        }
        
        public event vl_chkmmxxml_AndroidCompletedEventHandler vl_chkmmxxml_AndroidCompleted {
            add {
                this.le += value;
            }
            remove {
                this.le -= value;
            }
        }
        
        /// <summary>
        /// Backed by lf, while _Al_VeriCompleted below uses lg, so the two events keep separate
        /// handler lists even though their names differ only by the leading underscore.
        /// </summary>
        public event Al_VeriCompletedEventHandler Al_VeriCompleted {
            add {
                this.lf += value;
            }
            remove {
                this.lf -= value;
            }
        }
        
        public event _Al_VeriCompletedEventHandler _Al_VeriCompleted {
            add {
                this.lg += value;
            }
            remove {
                this.lg -= value;
            }
        }
        
        /// <summary>
        /// Backed by lh, a third field for a third variant of the same name.
        /// </summary>
        public event Al_Veri_AndroidCompletedEventHandler Al_Veri_AndroidCompleted {
            add {
                this.lh += value;
            }
            remove {
                this.lh -= value;
            }
        }
        
        public event Al_LisansCompletedEventHandler Al_LisansCompleted {
            add {
                this.li += value;
            }
            remove {
                this.li -= value;
            }
        }
        
        public event Al_BelgeCompletedEventHandler Al_BelgeCompleted {
            add {
                this.lj += value;
            }
            remove {
                this.lj -= value;
            }
        }
        
        public event Al_BelgeExCompletedEventHandler Al_BelgeExCompleted {
            add {
                this.lk += value;
            }
            remove {
                this.lk -= value;
            }
        }
        
        public event Al_TahsilatCompletedEventHandler Al_TahsilatCompleted {
            add {
                this.ll += value;
            }
            remove {
                this.ll -= value;
            }
        }
        
        public event Al_ZiyaretCompletedEventHandler Al_ZiyaretCompleted {
            add {
                this.lm += value;
            }
            remove {
                this.lm -= value;
            }
        }
        
        public event Al_AracKmCompletedEventHandler Al_AracKmCompleted {
            add {
                this.ln += value;
            }
            remove {
                this.ln -= value;
            }
        }
        
        public event Al_YeniCariCompletedEventHandler Al_YeniCariCompleted {
            add {
                this.lo += value;
            }
            remove {
                this.lo -= value;
            }
        }
        
        public event Al_SayimCompletedEventHandler Al_SayimCompleted {
            add {
                this.lp += value;
            }
            remove {
                this.lp -= value;
            }
        }
        
        public event Al_ButceCompletedEventHandler Al_ButceCompleted {
            add {
                this.lq += value;
            }
            remove {
                this.lq -= value;
            }
        }
        
        public event Al_SecimlerCompletedEventHandler Al_SecimlerCompleted {
            add {
                this.lr += value;
            }
            remove {
                this.lr -= value;
            }
        }
        
        /// <summary>
        /// Backed by ls, the last field in this run of event accessors.
        /// </summary>
        public event Al_GPSCompletedEventHandler Al_GPSCompleted {
            add {
                this.ls += value;
            }
            remove {
                this.ls -= value;
            }
        }

        /// <summary>
        /// The attribute makes the call document/literal wrapped: the arguments become child
        /// elements of one wrapper element named after the operation, in the given request
        /// namespace. The action string is sent as the SOAPAction header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_GPSZiyaret", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata Al_GPSZiyaret(string pPlasKod, string pSirketKod, int pSubeKod, _TZiyaret[] pZiyaret) {
            // Invoke serializes the array by position against this method's parameters, so the
            // order here must match the signature. A SOAP fault from the server is thrown as an
            // exception from Invoke, and nothing is returned then.
            object[] results = this.Invoke("Al_GPSZiyaret", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pZiyaret});
            // The reply carries its single return value at index 0, which is cast to THata.
            return ((THata)(results[0]));
        }
        
        public void Al_GPSZiyaretAsync(string pPlasKod, string pSirketKod, int pSubeKod, _TZiyaret[] pZiyaret) {
            // Delegates to the full overload with a null user state, so the completion args report
            // null UserState.
            this.Al_GPSZiyaretAsync(pPlasKod, pSirketKod, pSubeKod, pZiyaret, null);
        }
        
        public void Al_GPSZiyaretAsync(string pPlasKod, string pSirketKod, int pSubeKod, _TZiyaret[] pZiyaret, object userState) {
            // The callback delegate is created once and cached in this field, so every later async
            // call reuses the same instance.
            if ((this.Al_GPSZiyaretOperationCompleted == null)) {
                this.Al_GPSZiyaretOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_GPSZiyaretOperationCompleted);
            }
            // InvokeAsync returns at once. When the exchange ends, the cached callback is posted
            // through the synchronization context captured at call time and receives an
            // InvokeCompletedEventArgs.
            this.InvokeAsync("Al_GPSZiyaret", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pZiyaret}, this.Al_GPSZiyaretOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the raw completion object posted by InvokeAsync and converts it for subscribers
        /// of ji.
        /// </summary>
        private void OnAl_GPSZiyaretOperationCompleted(object arg) {
            // With no handler on ji the outcome is dropped, including any error, so failures of
            // unobserved calls go unnoticed.
            if ((this.ji != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array goes into the typed args together with the error, the
                // cancellation flag and the caller's user state.
                this.ji(this, new Al_GPSZiyaretCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has the same parameter list as Al_GPSZiyaret. Only the operation name and action differ,
        /// so the name string alone decides which server operation gets the array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Penet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata Al_Penet(string pPlasKod, string pSirketKod, int pSubeKod, _TZiyaret[] pZiyaret) {
            // The operation name here must equal the one in the attribute above, or the request
            // names a different operation than the SOAPAction header.
            object[] results = this.Invoke("Al_Penet", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pZiyaret});
            return ((THata)(results[0]));
        }
        
        public void Al_PenetAsync(string pPlasKod, string pSirketKod, int pSubeKod, _TZiyaret[] pZiyaret) {
            this.Al_PenetAsync(pPlasKod, pSirketKod, pSubeKod, pZiyaret, null);
        }
        
        /// <summary>
        /// Uses its own cached callback field, independent of the other operations, so completions
        /// are never routed to the wrong handler.
        /// </summary>
        public void Al_PenetAsync(string pPlasKod, string pSirketKod, int pSubeKod, _TZiyaret[] pZiyaret, object userState) {
            if ((this.Al_PenetOperationCompleted == null)) {
                this.Al_PenetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_PenetOperationCompleted);
            }
            this.InvokeAsync("Al_Penet", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pZiyaret}, this.Al_PenetOperationCompleted, userState);
        }
        
        private void OnAl_PenetOperationCompleted(object arg) {
            // Raised through jj; the same null check applies, so a result with no listener is
            // discarded.
            if ((this.jj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jj(this, new Al_PenetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a _TAnketCevap array in place of the _TZiyaret array used by the two operations
        /// above.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_AnketCevap", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public THata Al_AnketCevap(string pPlasKod, string pSirketKod, int pSubeKod, _TAnketCevap[] pCevap) {
            object[] results = this.Invoke("Al_AnketCevap", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pCevap});
            return ((THata)(results[0]));
        }
        
        public void Al_AnketCevapAsync(string pPlasKod, string pSirketKod, int pSubeKod, _TAnketCevap[] pCevap) {
            this.Al_AnketCevapAsync(pPlasKod, pSirketKod, pSubeKod, pCevap, null);
        }
        
        /// <summary>
        /// Follows the same lazy-callback and InvokeAsync pattern; the argument array order must
        /// match the synchronous method.
        /// </summary>
        public void Al_AnketCevapAsync(string pPlasKod, string pSirketKod, int pSubeKod, _TAnketCevap[] pCevap, object userState) {
            if ((this.Al_AnketCevapOperationCompleted == null)) {
                this.Al_AnketCevapOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_AnketCevapOperationCompleted);
            }
            this.InvokeAsync("Al_AnketCevap", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pCevap}, this.Al_AnketCevapOperationCompleted, userState);
        }
        
        private void OnAl_AnketCevapOperationCompleted(object arg) {
            // Raised through jk only when a handler exists.
            if ((this.jk != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jk(this, new Al_AnketCevapCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// In wrapped style the parameter names become XML element names. This method uses pSirket
        /// where the others use pSirketKod, so renaming either one would change the request the
        /// server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_DepoBakiye", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public _TSayim[] Al_DepoBakiye(string pPlasKod, string pSirket, int pSubeKod, string pStokKod) {
            object[] results = this.Invoke("Al_DepoBakiye", new object[] {
                        pPlasKod,
                        pSirket,
                        pSubeKod,
                        pStokKod});
            // The single return value is cast to a _TSayim array rather than THata.
            return ((_TSayim[])(results[0]));
        }
        
        public void Al_DepoBakiyeAsync(string pPlasKod, string pSirket, int pSubeKod, string pStokKod) {
            this.Al_DepoBakiyeAsync(pPlasKod, pSirket, pSubeKod, pStokKod, null);
        }
        
        /// <summary>
        /// Same lazy-callback pattern, with this operation's own cached field.
        /// </summary>
        public void Al_DepoBakiyeAsync(string pPlasKod, string pSirket, int pSubeKod, string pStokKod, object userState) {
            if ((this.Al_DepoBakiyeOperationCompleted == null)) {
                this.Al_DepoBakiyeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_DepoBakiyeOperationCompleted);
            }
            this.InvokeAsync("Al_DepoBakiye", new object[] {
                        pPlasKod,
                        pSirket,
                        pSubeKod,
                        pStokKod}, this.Al_DepoBakiyeOperationCompleted, userState);
        }
        
        private void OnAl_DepoBakiyeOperationCompleted(object arg) {
            // Raised through jl when a handler is attached.
            if ((this.jl != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jl(this, new Al_DepoBakiyeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Declared void, so the response carries no value and only a thrown exception signals
        /// failure.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Yazdir_Dizayn", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Yazdir_Dizayn(string pSirketKod, int pSube, string pFile, string pYazici, string Param1, string Param2, string Param3, string Param4, string Param5, string Param6) {
            // Ten arguments go out in signature order; pSube is the only integer, and Param1 to
            // Param6 are passed through as given.
            this.Invoke("Yazdir_Dizayn", new object[] {
                        pSirketKod,
                        pSube,
                        pFile,
                        pYazici,
                        Param1,
                        Param2,
                        Param3,
                        Param4,
                        Param5,
                        Param6});
        }
        
        public void Yazdir_DizaynAsync(string pSirketKod, int pSube, string pFile, string pYazici, string Param1, string Param2, string Param3, string Param4, string Param5, string Param6) {
            // Forwards all ten arguments plus a null user state.
            this.Yazdir_DizaynAsync(pSirketKod, pSube, pFile, pYazici, Param1, Param2, Param3, Param4, Param5, Param6, null);
        }
        
        /// <summary>
        /// Uses the same lazy-callback pattern as the other operations, with the same ten arguments
        /// as the synchronous call.
        /// </summary>
        public void Yazdir_DizaynAsync(string pSirketKod, int pSube, string pFile, string pYazici, string Param1, string Param2, string Param3, string Param4, string Param5, string Param6, object userState) {
            if ((this.Yazdir_DizaynOperationCompleted == null)) {
                this.Yazdir_DizaynOperationCompleted = new System.Threading.SendOrPostCallback(this.OnYazdir_DizaynOperationCompleted);
            }
            this.InvokeAsync("Yazdir_Dizayn", new object[] {
                        pSirketKod,
                        pSube,
                        pFile,
                        pYazici,
                        Param1,
                        Param2,
                        Param3,
                        Param4,
                        Param5,
                        Param6}, this.Yazdir_DizaynOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no return value to carry, this callback builds no operation-specific args.
        /// </summary>
        private void OnYazdir_DizaynOperationCompleted(object arg) {
            if ((this.jm != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises plain AsyncCompletedEventArgs, which carry only the error, the
                // cancellation flag and the user state; invokeArgs.Results is not passed on.
                this.jm(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The parameter order differs from the other operations here: the company code comes first
        /// and pPlasKod fourth. pTarih is a string sent as given, so its format is entirely up to
        /// the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_SogukYuk", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public _TSogukYuk[] Al_SogukYuk(string pSirket, int pSubeKod, int pTakviyeNo, string pPlasKod, string pAracKod, string pTarih, string pBelgeNo) {
            // All seven values are sent by position, so this order must track the signature
            // exactly.
            object[] results = this.Invoke("Al_SogukYuk", new object[] {
                        pSirket,
                        pSubeKod,
                        pTakviyeNo,
                        pPlasKod,
                        pAracKod,
                        pTarih,
                        pBelgeNo});
            // The single return value is cast to a _TSogukYuk array.
            return ((_TSogukYuk[])(results[0]));
        }
        
        public void Al_SogukYukAsync(string pSirket, int pSubeKod, int pTakviyeNo, string pPlasKod, string pAracKod, string pTarih, string pBelgeNo) {
            this.Al_SogukYukAsync(pSirket, pSubeKod, pTakviyeNo, pPlasKod, pAracKod, pTarih, pBelgeNo, null);
        }
        
        /// <summary>
        /// Same lazy-callback and InvokeAsync pattern as above, with this operation's own cached
        /// callback.
        /// </summary>
        public void Al_SogukYukAsync(string pSirket, int pSubeKod, int pTakviyeNo, string pPlasKod, string pAracKod, string pTarih, string pBelgeNo, object userState) {
            if ((this.Al_SogukYukOperationCompleted == null)) {
                this.Al_SogukYukOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_SogukYukOperationCompleted);
            }
            this.InvokeAsync("Al_SogukYuk", new object[] {
                        pSirket,
                        pSubeKod,
                        pTakviyeNo,
                        pPlasKod,
                        pAracKod,
                        pTarih,
                        pBelgeNo}, this.Al_SogukYukOperationCompleted, userState);
        }
        
        /// <summary>
        /// Last completion callback in this part of the proxy. It follows the same check, cast and
        /// raise sequence as the others.
        /// </summary>
        private void OnAl_SogukYukOperationCompleted(object arg) {
            // Raised through jn; if no handler is attached, the result and any error are
            // discarded.
            if ((this.jn != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jn(this, new Al_SogukYukCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
