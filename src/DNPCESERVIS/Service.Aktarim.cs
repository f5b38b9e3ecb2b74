/*
 * Calls a SOAP web service over HTTP, with one group of members per remote operation, all
 * following the same pattern. The synchronous form packs its arguments into an object array in
 * parameter order, sends them through the base class's Invoke, and casts the first reply element
 * to the return type. The asynchronous forms pass the same array and an operation name to
 * InvokeAsync, along with a completion delegate that is created on first use and kept in a
 * per-operation field. When the reply arrives, the matching On...Completed method wraps the base
 * class's results in an operation-specific event-args object and calls a per-operation field if it
 * is set. CancelAsync exposes the base cancellation, keyed by the userState given when the call
 * started.
 */
namespace MelmeFen.DNPCESERVIS {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;

    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Starts the call without a caller token by passing null as userState, so the completion's
        /// UserState is null and a later CancelAsync cannot single this call out by token.
        /// </summary>
        public void Al_VeriAsync(string pPlasKod) {
            this.Al_VeriAsync(pPlasKod, null);
        }

        /// <summary>
        /// Returns as soon as the request is queued; the outcome, including any SOAP fault or
        /// transport error, arrives only through OnAl_VeriOperationCompleted, never as an exception
        /// thrown here.
        /// </summary>
        public void Al_VeriAsync(string pPlasKod, object userState) {
            // The delegate is built on the first async call and reused after that, so every later
            // Al_Veri call shares one SendOrPostCallback instance instead of allocating a new one
            // each time.
            if ((this.Al_VeriOperationCompleted == null)) {
                this.Al_VeriOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_VeriOperationCompleted);
            }
            // The string names the operation that InvokeAsync looks up on this class for its SOAP
            // metadata, so it must match that method's name exactly. The array order must also
            // match that method's parameter order, because values are bound by position.
            this.InvokeAsync("Al_Veri", new object[] {
                        pPlasKod}, this.Al_VeriOperationCompleted, userState);
        }

        /// <summary>
        /// Runs as the posted completion callback. In the event-based pattern it normally runs on
        /// the synchronization context that was current when the async call began, such as a UI
        /// thread.
        /// </summary>
        private void OnAl_VeriOperationCompleted(object arg) {
            // If lf is null, the reply is dropped without any notice, so a caller that wants the
            // result must set lf before calling Al_VeriAsync.
            if ((this.lf != null)) {
                // The base class always posts an InvokeCompletedEventArgs to this callback, so the
                // cast holds here. It would fail only if this method were registered for some
                // other source.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged. On failure or
                // cancellation Error or Cancelled carries the cause, and the Results array should
                // not be relied on.
                this.lf(this, new Al_VeriCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Literal use with the Bare parameter style places each argument directly in the SOAP body
        /// as its own element, with no wrapper element named after the operation. The request and
        /// response namespaces set here must match what the server expects, or the parameters will
        /// not bind.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/_Al_Veri", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public bool _Al_Veri(string pPlasKod, bool pIsAndroid) {
            // The call blocks until the reply is parsed. A SOAP fault from the server surfaces as
            // an exception from Invoke rather than as a false result.
            object[] results = this.Invoke("_Al_Veri", new object[] {
                        pPlasKod,
                        pIsAndroid});
            // The first element of the result array holds the reply's return value. Unboxing it to
            // bool throws if the reply held nothing convertible, such as a null element.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Same as the three-argument overload with a null userState.
        /// </summary>
        public void _Al_VeriAsync(string pPlasKod, bool pIsAndroid) {
            this._Al_VeriAsync(pPlasKod, pIsAndroid, null);
        }
        
        /// <summary>
        /// Shares the lazy-delegate setup used by the other async methods, but keeps its own field,
        /// so completions for this operation never go through another operation's callback.
        /// </summary>
        public void _Al_VeriAsync(string pPlasKod, bool pIsAndroid, object userState) {
            if ((this._Al_VeriOperationCompleted == null)) {
                this._Al_VeriOperationCompleted = new System.Threading.SendOrPostCallback(this.On_Al_VeriOperationCompleted);
            }
            // pIsAndroid is boxed into the array as a bool and serialized as an XML boolean. Its
            // position after pPlasKod must stay in step with the parameter order of _Al_Veri.
            this.InvokeAsync("_Al_Veri", new object[] {
                        pPlasKod,
                        pIsAndroid}, this._Al_VeriOperationCompleted, userState);
        }
        
        /// <summary>
        /// Uses lg for notification, separate from the field used by the Al_Veri completion.
        /// Setting one therefore never delivers the other operation's results.
        /// </summary>
        private void On_Al_VeriOperationCompleted(object arg) {
            if ((this.lg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The result payload is the same bool that the synchronous _Al_Veri returns,
                // wrapped together with the error, cancel flag and caller token.
                this.lg(this, new _Al_VeriCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same Bare, literal binding as the other operations. The reply is a single string
        /// element, not a bool or a result object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Veri_Android", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public string Al_Veri_Android(string pPlasKod) {
            // A single-argument call. The device-kind flag that _Al_Veri sends is not part of this
            // request.
            object[] results = this.Invoke("Al_Veri_Android", new object[] {
                        pPlasKod});
            // The cast to string succeeds for a null element too, so callers may receive null here
            // and must check for it before use.
            return ((string)(results[0]));
        }
        
        public void Al_Veri_AndroidAsync(string pPlasKod) {
            this.Al_Veri_AndroidAsync(pPlasKod, null);
        }
        
        /// <summary>
        /// Completion goes through OnAl_Veri_AndroidOperationCompleted and then lh. If lh is unset,
        /// the string reply is lost.
        /// </summary>
        public void Al_Veri_AndroidAsync(string pPlasKod, object userState) {
            if ((this.Al_Veri_AndroidOperationCompleted == null)) {
                this.Al_Veri_AndroidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_Veri_AndroidOperationCompleted);
            }
            // The operation name and the single pPlasKod argument mirror the synchronous
            // Al_Veri_Android, so both forms send the same SOAP request body.
            this.InvokeAsync("Al_Veri_Android", new object[] {
                        pPlasKod}, this.Al_Veri_AndroidOperationCompleted, userState);
        }
        
        private void OnAl_Veri_AndroidOperationCompleted(object arg) {
            // Like the other completion methods, this one checks its field only once and then
            // calls it. Nothing is queued for a field set after the reply has already arrived.
            if ((this.lh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lh(this, new Al_Veri_AndroidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends pCihazKod and pKey as two separate body elements and reads back a single bool. How
        /// that bool is derived is decided entirely by the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Lisans", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public bool Al_Lisans(string pCihazKod, string pKey) {
            // Argument order matters: pCihazKod comes first and pKey second. Swapping them still
            // compiles, since both are strings, but it sends each value under the other's element.
            object[] results = this.Invoke("Al_Lisans", new object[] {
                        pCihazKod,
                        pKey});
            // Unboxing throws if the reply element is missing or not a boolean. A fault from the
            // server has already been thrown by Invoke before this line runs.
            return ((bool)(results[0]));
        }
        
        public void Al_LisansAsync(string pCihazKod, string pKey) {
            this.Al_LisansAsync(pCihazKod, pKey, null);
        }
        
        /// <summary>
        /// Each call passes its own userState through to the completion, so a caller running
        /// several requests at once can match each reply by that token.
        /// </summary>
        public void Al_LisansAsync(string pCihazKod, string pKey, object userState) {
            if ((this.Al_LisansOperationCompleted == null)) {
                this.Al_LisansOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_LisansOperationCompleted);
            }
            this.InvokeAsync("Al_Lisans", new object[] {
                        pCihazKod,
                        pKey}, this.Al_LisansOperationCompleted, userState);
        }
        
        private void OnAl_LisansOperationCompleted(object arg) {
            // li is the only field this completion reports through. Results for Al_LisansAsync are
            // never raised on any other field.
            if ((this.li != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.li(this, new Al_LisansCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The body carries eight elements in declared order: four identifying values, a header
        /// object, then three _TBelgeDetay arrays. The three arrays share one element type, so only
        /// their position tells the server which is which.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Belge", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public THata Al_Belge(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TBelge pBelge, _TBelgeDetay[] pBelgeDetay, _TBelgeDetay[] pKapakDetay, _TBelgeDetay[] pDepozitDetay) {
            // Swapping pBelgeDetay, pKapakDetay and pDepozitDetay compiles without error because
            // their types are identical. It silently sends each list under the wrong element, so
            // the order here must match the method signature exactly.
            object[] results = this.Invoke("Al_Belge", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pBelge,
                        pBelgeDetay,
                        pKapakDetay,
                        pDepozitDetay});
            // The reply is deserialized into a THata object and returned as is. Whatever the
            // server reports about success or failure lives inside that object, unless the server
            // sent a SOAP fault, in which case Invoke threw first.
            return ((THata)(results[0]));
        }
        
        public void Al_BelgeAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TBelge pBelge, _TBelgeDetay[] pBelgeDetay, _TBelgeDetay[] pKapakDetay, _TBelgeDetay[] pDepozitDetay) {
            this.Al_BelgeAsync(pPlasKod, pSirketKod, pSubeKod, pFaalId, pBelge, pBelgeDetay, pKapakDetay, pDepozitDetay, null);
        }

        /// <summary>
        /// Uses the same array order as Al_Belge. If a parameter is added to Al_Belge, it must be
        /// added here too, in the same position, or the async request no longer matches the
        /// operation it names.
        /// </summary>
        public void Al_BelgeAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TBelge pBelge, _TBelgeDetay[] pBelgeDetay, _TBelgeDetay[] pKapakDetay, _TBelgeDetay[] pDepozitDetay, object userState) {
            if ((this.Al_BelgeOperationCompleted == null)) {
                this.Al_BelgeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_BelgeOperationCompleted);
            }
            this.InvokeAsync("Al_Belge", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pBelge,
                        pBelgeDetay,
                        pKapakDetay,
                        pDepozitDetay}, this.Al_BelgeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports through lj, wrapping the THata reply in Al_BelgeCompletedEventArgs.
        /// </summary>
        private void OnAl_BelgeOperationCompleted(object arg) {
            if ((this.lj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lj(this, new Al_BelgeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Extends the Al_Belge body with a ninth element, pSeriKalem, placed after the three
        /// detail arrays. The first eight positions keep the same meaning as in Al_Belge.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_BelgeEx", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public THata Al_BelgeEx(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TBelge pBelge, _TBelgeDetay[] pBelgeDetay, _TBelgeDetay[] pKapakDetay, _TBelgeDetay[] pDepozitDetay, _TKalemSeri[] pSeriKalem) {
            // pSeriKalem goes last, matching its place in the parameter list. Moving it would
            // shift it under another element name.
            object[] results = this.Invoke("Al_BelgeEx", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pBelge,
                        pBelgeDetay,
                        pKapakDetay,
                        pDepozitDetay,
                        pSeriKalem});
            return ((THata)(results[0]));
        }
        
        public void Al_BelgeExAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TBelge pBelge, _TBelgeDetay[] pBelgeDetay, _TBelgeDetay[] pKapakDetay, _TBelgeDetay[] pDepozitDetay, _TKalemSeri[] pSeriKalem) {
            this.Al_BelgeExAsync(pPlasKod, pSirketKod, pSubeKod, pFaalId, pBelge, pBelgeDetay, pKapakDetay, pDepozitDetay, pSeriKalem, null);
        }
        
        /// <summary>
        /// The async form must list the same nine values in the same order as Al_BelgeEx, since
        /// InvokeAsync binds them by position against that method's parameters.
        /// </summary>
        public void Al_BelgeExAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TBelge pBelge, _TBelgeDetay[] pBelgeDetay, _TBelgeDetay[] pKapakDetay, _TBelgeDetay[] pDepozitDetay, _TKalemSeri[] pSeriKalem, object userState) {
            if ((this.Al_BelgeExOperationCompleted == null)) {
                this.Al_BelgeExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_BelgeExOperationCompleted);
            }
            this.InvokeAsync("Al_BelgeEx", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pBelge,
                        pBelgeDetay,
                        pKapakDetay,
                        pDepozitDetay,
                        pSeriKalem}, this.Al_BelgeExOperationCompleted, userState);
        }
        
        private void OnAl_BelgeExOperationCompleted(object arg) {
            // lk is checked for null only once, so setting it from another thread while the reply
            // is being delivered may or may not take effect for that reply.
            if ((this.lk != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lk(this, new Al_BelgeExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Five body elements: four identifying values, then a single _TTahsilat object rather than
        /// an array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Tahsilat", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public THata Al_Tahsilat(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TTahsilat pTahsilat) {
            // pSubeKod is an int and is boxed into the array. It is serialized as an XML int, so a
            // caller that holds the code as a string must convert it before calling.
            object[] results = this.Invoke("Al_Tahsilat", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pTahsilat});
            return ((THata)(results[0]));
        }
        
        public void Al_TahsilatAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TTahsilat pTahsilat) {
            this.Al_TahsilatAsync(pPlasKod, pSirketKod, pSubeKod, pFaalId, pTahsilat, null);
        }
        
        /// <summary>
        /// Its completion flows through OnAl_TahsilatOperationCompleted to ll, and never to the
        /// fields used by the other THata operations.
        /// </summary>
        public void Al_TahsilatAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TTahsilat pTahsilat, object userState) {
            if ((this.Al_TahsilatOperationCompleted == null)) {
                this.Al_TahsilatOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_TahsilatOperationCompleted);
            }
            this.InvokeAsync("Al_Tahsilat", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pTahsilat}, this.Al_TahsilatOperationCompleted, userState);
        }
        
        private void OnAl_TahsilatOperationCompleted(object arg) {
            if ((this.ll != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ll(this, new Al_TahsilatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes an array of _TZiyaret after the same four leading values used by Al_Tahsilat. An
        /// empty array is still sent as an element, while a null array depends on the serializer's
        /// handling of nulls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Ziyaret", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public THata Al_Ziyaret(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TZiyaret[] pZiyaret) {
            // The array is passed as a single object in the argument list, not spread into it, so
            // all visits travel as one parameter element.
            object[] results = this.Invoke("Al_Ziyaret", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pZiyaret});
            return ((THata)(results[0]));
        }
        
        public void Al_ZiyaretAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TZiyaret[] pZiyaret) {
            this.Al_ZiyaretAsync(pPlasKod, pSirketKod, pSubeKod, pFaalId, pZiyaret, null);
        }
        
        /// <summary>
        /// Mirrors Al_Ziyaret's parameter list, with userState added at the end, which is not sent
        /// to the server.
        /// </summary>
        public void Al_ZiyaretAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, _TZiyaret[] pZiyaret, object userState) {
            if ((this.Al_ZiyaretOperationCompleted == null)) {
                this.Al_ZiyaretOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_ZiyaretOperationCompleted);
            }
            this.InvokeAsync("Al_Ziyaret", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pZiyaret}, this.Al_ZiyaretOperationCompleted, userState);
        }
        
        private void OnAl_ZiyaretOperationCompleted(object arg) {
            // lm receives an Al_ZiyaretCompletedEventArgs, whose result payload is the THata
            // reply.
            if ((this.lm != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lm(this, new Al_ZiyaretCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// pBasKM and pBitKM are sent as two separate int elements. This client neither checks nor
        /// compares them, so any pair of values, including a start greater than the end, reaches
        /// the server unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_AracKm", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public THata Al_AracKm(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, int pBasKM, int pBitKM) {
            // The two kilometre values come last, in the order start then end, matching the
            // parameter list. Swapping them would compile and reverse their meaning on the wire.
            object[] results = this.Invoke("Al_AracKm", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pBasKM,
                        pBitKM});
            return ((THata)(results[0]));
        }
        
        public void Al_AracKmAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, int pBasKM, int pBitKM) {
            this.Al_AracKmAsync(pPlasKod, pSirketKod, pSubeKod, pFaalId, pBasKM, pBitKM, null);
        }
        
        /// <summary>
        /// Uses the same six values as Al_AracKm. The optional userState is kept out of the request
        /// body and returned only through UserState.
        /// </summary>
        public void Al_AracKmAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pFaalId, int pBasKM, int pBitKM, object userState) {
            if ((this.Al_AracKmOperationCompleted == null)) {
                this.Al_AracKmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_AracKmOperationCompleted);
            }
            this.InvokeAsync("Al_AracKm", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pBasKM,
                        pBitKM}, this.Al_AracKmOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports through ln, using Al_AracKmCompletedEventArgs, whose result payload is the THata
        /// reply.
        /// </summary>
        private void OnAl_AracKmOperationCompleted(object arg) {
            if ((this.ln != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ln(this, new Al_AracKmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends twenty-three body elements, mostly strings, two ints and two byte arrays. The
        /// XmlElement attributes mark resim1 and resim2 as base64Binary, so their bytes are encoded
        /// as base64 text inside their elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_YeniCari", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public THata Al_YeniCari(string pPlasKod, string pSirketKod, int pSubeKod, string pCariKod, string pCariUnvan, string pCariKisaUnvan, string pCariAdr1, string pCariAdr2, string pCariVD, string pCariVN, string pCariG1, string pCariG2, string pCariG3, string pCariG4, string pCariG5, string pTel, int pOKod1N, int pOKod2N, string pIlce, string pIl, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] resim1, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] resim2, string pEMail) {
            // With this many same-typed string arguments, their order is the only thing tying each
            // value to its element. For example, swapping pCariAdr1 and pCariVD compiles and sends
            // the address under the other field's name.
            object[] results = this.Invoke("Al_YeniCari", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pCariKod,
                        pCariUnvan,
                        pCariKisaUnvan,
                        pCariAdr1,
                        pCariAdr2,
                        pCariVD,
                        pCariVN,
                        pCariG1,
                        pCariG2,
                        pCariG3,
                        pCariG4,
                        pCariG5,
                        pTel,
                        pOKod1N,
                        pOKod2N,
                        pIlce,
                        pIl,
                        resim1,
                        resim2,
                        pEMail});
            return ((THata)(results[0]));
        }
        
        /// <summary>
        /// The async overloads carry no base64Binary attribute on resim1 and resim2. Serialization
        /// is driven by the Al_YeniCari metadata that InvokeAsync looks up by name, so the bytes
        /// are still encoded as base64.
        /// </summary>
        public void Al_YeniCariAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pCariKod, string pCariUnvan, string pCariKisaUnvan, string pCariAdr1, string pCariAdr2, string pCariVD, string pCariVN, string pCariG1, string pCariG2, string pCariG3, string pCariG4, string pCariG5, string pTel, int pOKod1N, int pOKod2N, string pIlce, string pIl, byte[] resim1, byte[] resim2, string pEMail) {
            this.Al_YeniCariAsync(pPlasKod, pSirketKod, pSubeKod, pCariKod, pCariUnvan, pCariKisaUnvan, pCariAdr1, pCariAdr2, pCariVD, pCariVN, pCariG1, pCariG2, pCariG3, pCariG4, pCariG5, pTel, pOKod1N, pOKod2N, pIlce, pIl, resim1, resim2, pEMail, null);
        }
        
        /// <summary>
        /// Twenty-four parameters, of which only the first twenty-three go into the request. The
        /// last, userState, is returned only through the completion.
        /// </summary>
        public void Al_YeniCariAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pCariKod, string pCariUnvan, string pCariKisaUnvan, string pCariAdr1, string pCariAdr2, string pCariVD, string pCariVN, string pCariG1, string pCariG2, string pCariG3, string pCariG4, string pCariG5, string pTel, int pOKod1N, int pOKod2N, string pIlce, string pIl, byte[] resim1, byte[] resim2, string pEMail, object userState) {
            if ((this.Al_YeniCariOperationCompleted == null)) {
                this.Al_YeniCariOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_YeniCariOperationCompleted);
            }
            this.InvokeAsync("Al_YeniCari", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pCariKod,
                        pCariUnvan,
                        pCariKisaUnvan,
                        pCariAdr1,
                        pCariAdr2,
                        pCariVD,
                        pCariVN,
                        pCariG1,
                        pCariG2,
                        pCariG3,
                        pCariG4,
                        pCariG5,
                        pTel,
                        pOKod1N,
                        pOKod2N,
                        pIlce,
                        pIl,
                        resim1,
                        resim2,
                        pEMail}, this.Al_YeniCariOperationCompleted, userState);
        }
        
        private void OnAl_YeniCariOperationCompleted(object arg) {
            // Reports through lo. If lo is unset, the THata reply for the new record is discarded
            // and the caller never learns the outcome.
            if ((this.lo != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lo(this, new Al_YeniCariCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends pTarih as a DateTime, which the XML serializer writes as an xs:dateTime value, and
        /// pIsOff as a boolean. pDepoKod sits second, ahead of pSirketKod, unlike the order in the
        /// other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Sayim", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public THata Al_Sayim(string pPlasKod, string pDepoKod, string pSirketKod, int pSubeKod, string pFaalId, System.DateTime pTarih, bool pIsOff, _TSayim[] pSayim) {
            // pDepoKod's early position is easy to miss when copying argument lists from the other
            // calls. It must stay second here to match the Al_Sayim signature.
            object[] results = this.Invoke("Al_Sayim", new object[] {
                        pPlasKod,
                        pDepoKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pTarih,
                        pIsOff,
                        pSayim});
            return ((THata)(results[0]));
        }
        
        public void Al_SayimAsync(string pPlasKod, string pDepoKod, string pSirketKod, int pSubeKod, string pFaalId, System.DateTime pTarih, bool pIsOff, _TSayim[] pSayim) {
            this.Al_SayimAsync(pPlasKod, pDepoKod, pSirketKod, pSubeKod, pFaalId, pTarih, pIsOff, pSayim, null);
        }
        
        /// <summary>
        /// Passes the same values in the same order as Al_Sayim. The DateTime is boxed into the
        /// array and serialized in the same way as in the synchronous call.
        /// </summary>
        public void Al_SayimAsync(string pPlasKod, string pDepoKod, string pSirketKod, int pSubeKod, string pFaalId, System.DateTime pTarih, bool pIsOff, _TSayim[] pSayim, object userState) {
            if ((this.Al_SayimOperationCompleted == null)) {
                this.Al_SayimOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_SayimOperationCompleted);
            }
            this.InvokeAsync("Al_Sayim", new object[] {
                        pPlasKod,
                        pDepoKod,
                        pSirketKod,
                        pSubeKod,
                        pFaalId,
                        pTarih,
                        pIsOff,
                        pSayim}, this.Al_SayimOperationCompleted, userState);
        }
        
        private void OnAl_SayimOperationCompleted(object arg) {
            // lp receives the wrapped THata reply for the count upload.
            if ((this.lp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lp(this, new Al_SayimCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Thirteen body elements: four identifying values, an int month code, four rate doubles,
        /// then four amount doubles. Doubles are serialized as XML double values, so NaN and
        /// infinity are written using XML's own spellings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Butce", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public THata Al_Butce(string pPlasKod, string pSirketKod, int pSubeKod, string pCariKod, int pAyKod, double pOran1, double pOran2, double pOran3, double pOran4, double pTutar1, double pTutar2, double pTutar3, double pTutar4) {
            // Rates and amounts are grouped by kind, not paired by index: pOran1 through pOran4
            // come first, then pTutar1 through pTutar4. Interleaving them would compile but send
            // each value under the wrong element.
            object[] results = this.Invoke("Al_Butce", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pCariKod,
                        pAyKod,
                        pOran1,
                        pOran2,
                        pOran3,
                        pOran4,
                        pTutar1,
                        pTutar2,
                        pTutar3,
                        pTutar4});
            return ((THata)(results[0]));
        }
        
        public void Al_ButceAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pCariKod, int pAyKod, double pOran1, double pOran2, double pOran3, double pOran4, double pTutar1, double pTutar2, double pTutar3, double pTutar4) {
            this.Al_ButceAsync(pPlasKod, pSirketKod, pSubeKod, pCariKod, pAyKod, pOran1, pOran2, pOran3, pOran4, pTutar1, pTutar2, pTutar3, pTutar4, null);
        }
        
        /// <summary>
        /// Matches the Al_Butce parameter list one for one, with userState added at the end.
        /// </summary>
        public void Al_ButceAsync(string pPlasKod, string pSirketKod, int pSubeKod, string pCariKod, int pAyKod, double pOran1, double pOran2, double pOran3, double pOran4, double pTutar1, double pTutar2, double pTutar3, double pTutar4, object userState) {
            if ((this.Al_ButceOperationCompleted == null)) {
                this.Al_ButceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_ButceOperationCompleted);
            }
            this.InvokeAsync("Al_Butce", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pCariKod,
                        pAyKod,
                        pOran1,
                        pOran2,
                        pOran3,
                        pOran4,
                        pTutar1,
                        pTutar2,
                        pTutar3,
                        pTutar4}, this.Al_ButceOperationCompleted, userState);
        }
        
        private void OnAl_ButceOperationCompleted(object arg) {
            // Reports through lq.
            if ((this.lq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lq(this, new Al_ButceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends an array of _TSecim after only three leading values. Unlike most other THata
        /// operations, it has no pFaalId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_Secimler", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public THata Al_Secimler(string pPlasKod, string pSirketKod, int pSubeKod, _TSecim[] pSecim) {
            object[] results = this.Invoke("Al_Secimler", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pSecim});
            return ((THata)(results[0]));
        }
        
        public void Al_SecimlerAsync(string pPlasKod, string pSirketKod, int pSubeKod, _TSecim[] pSecim) {
            this.Al_SecimlerAsync(pPlasKod, pSirketKod, pSubeKod, pSecim, null);
        }
        
        /// <summary>
        /// Takes the same four values as Al_Secimler, with the completion going through lr.
        /// </summary>
        public void Al_SecimlerAsync(string pPlasKod, string pSirketKod, int pSubeKod, _TSecim[] pSecim, object userState) {
            if ((this.Al_SecimlerOperationCompleted == null)) {
                this.Al_SecimlerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_SecimlerOperationCompleted);
            }
            this.InvokeAsync("Al_Secimler", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pSecim}, this.Al_SecimlerOperationCompleted, userState);
        }
        
        private void OnAl_SecimlerOperationCompleted(object arg) {
            if ((this.lr != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lr(this, new Al_SecimlerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reuses the _TZiyaret array type from Al_Ziyaret but, like Al_Secimler, sends no pFaalId,
        /// so it cannot be called by reusing Al_Ziyaret's argument list as is.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Al_GPS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public THata Al_GPS(string pPlasKod, string pSirketKod, int pSubeKod, _TZiyaret[] pZiyaret) {
            // Four body elements, the last of which is the whole visit array, sent as a single
            // parameter element.
            object[] results = this.Invoke("Al_GPS", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pZiyaret});
            return ((THata)(results[0]));
        }
        
        public void Al_GPSAsync(string pPlasKod, string pSirketKod, int pSubeKod, _TZiyaret[] pZiyaret) {
            this.Al_GPSAsync(pPlasKod, pSirketKod, pSubeKod, pZiyaret, null);
        }
        
        /// <summary>
        /// Completion goes through OnAl_GPSOperationCompleted to ls, and never to the lm field that
        /// the Al_Ziyaret completion uses.
        /// </summary>
        public void Al_GPSAsync(string pPlasKod, string pSirketKod, int pSubeKod, _TZiyaret[] pZiyaret, object userState) {
            if ((this.Al_GPSOperationCompleted == null)) {
                this.Al_GPSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAl_GPSOperationCompleted);
            }
            this.InvokeAsync("Al_GPS", new object[] {
                        pPlasKod,
                        pSirketKod,
                        pSubeKod,
                        pZiyaret}, this.Al_GPSOperationCompleted, userState);
        }
        
        private void OnAl_GPSOperationCompleted(object arg) {
            // As with every completion here, a null ls drops the reply, and a fault or
            // cancellation shows up only in Error or Cancelled on the event args.
            if ((this.ls != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ls(this, new Al_GPSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The new modifier hides the base method while forwarding to it directly. Only a pending
        /// call whose userState equals the argument is cancelled, and that call then completes with
        /// Cancelled set.
        /// </summary>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
