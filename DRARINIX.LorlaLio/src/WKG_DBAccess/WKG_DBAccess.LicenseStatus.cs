/*
 * Client calls for the SLIMS license web service, one set per operation. The blocking method sends
 * a SOAP request through the base class's Invoke, waits for the reply and casts its first value.
 * The Async methods start the same request through InvokeAsync and return at once. When an
 * asynchronous request finishes, the base class posts the operation's On...OperationCompleted
 * method. That method copies the results, error, cancelled flag and user state into the
 * operation's own event args and raises its Completed event. Each callback delegate is built on
 * first use and kept in a field.
 */
namespace DRARINIX.LorlaLio.WKG_DBAccess
{
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    
    
    /// <remarks/>
    public partial class WKG_DBAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void SLIMS_GetLicenseStatusAsync(string CPUID, string pcode, object userState) {
            // The completion callback is created on the first asynchronous call and kept, so later
            // calls of this operation hand InvokeAsync the same delegate.
            if ((this.SLIMS_GetLicenseStatusOperationCompleted == null)) {
                this.SLIMS_GetLicenseStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetLicenseStatusOperationCompleted);
            }
            // InvokeAsync returns immediately. The callback is posted through the
            // SynchronizationContext that is current at this call, so a request started on the UI
            // thread completes on the UI thread, where handlers may touch controls.
            this.InvokeAsync("SLIMS_GetLicenseStatus", new object[] {
                        CPUID,
                        pcode}, this.SLIMS_GetLicenseStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called once for each finished SLIMS_GetLicenseStatus request; it only forwards the
        /// outcome.
        /// </summary>
        private void OnSLIMS_GetLicenseStatusOperationCompleted(object arg) {
            // With no subscriber, the outcome is dropped without notice, including any error the
            // request ended with.
            if ((this.SLIMS_GetLicenseStatusCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, which is what makes
                // this cast hold.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args receive the raw results array, the error, the cancelled flag and
                // the caller's userState, in that order. A failed request arrives in Error instead
                // of being thrown.
                this.SLIMS_GetLicenseStatusCompleted(this, new SLIMS_GetLicenseStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_GetLicenseStatus_FromLicenseID", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SLIMS_GetLicenseStatus_FromLicenseID(string LicenseID) {
            // Invoke blocks until the reply arrives. Its first argument must equal this method's
            // name, because the base class looks up the SoapDocumentMethod attribute and the
            // parameter list by that name. Renaming one without the other breaks the call.
            object[] results = this.Invoke("SLIMS_GetLicenseStatus_FromLicenseID", new object[] {
                        LicenseID});
            // results[0] is the return value. A SOAP fault or a transport failure throws from
            // Invoke, so this line is reached only with a reply.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetLicenseStatus_FromLicenseIDAsync(string LicenseID) {
            // The short overload passes null as userState, so the completion's UserState is null.
            this.SLIMS_GetLicenseStatus_FromLicenseIDAsync(LicenseID, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetLicenseStatus_FromLicenseIDAsync(string LicenseID, object userState) {
            // Each operation has its own callback field, so one operation's completions never run
            // another operation's handler.
            if ((this.SLIMS_GetLicenseStatus_FromLicenseIDOperationCompleted == null)) {
                this.SLIMS_GetLicenseStatus_FromLicenseIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetLicenseStatus_FromLicenseIDOperationCompleted);
            }
            // The userState comes back unchanged in the event args' UserState. That lets a caller
            // with several requests in flight tell them apart, and the same value can be passed to
            // CancelAsync to cancel this request.
            this.InvokeAsync("SLIMS_GetLicenseStatus_FromLicenseID", new object[] {
                        LicenseID}, this.SLIMS_GetLicenseStatus_FromLicenseIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Each On...OperationCompleted method runs on the context that InvokeAsync captured, not
        /// on the thread that did the network work.
        /// </summary>
        private void OnSLIMS_GetLicenseStatus_FromLicenseIDOperationCompleted(object arg) {
            if ((this.SLIMS_GetLicenseStatus_FromLicenseIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The string result isn't unpacked here; it travels inside the results array.
                this.SLIMS_GetLicenseStatus_FromLicenseIDCompleted(this, new SLIMS_GetLicenseStatus_FromLicenseIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_GetCurrentReleasedLicense_FromRID", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_GetCurrentReleasedLicense_FromRID(string RID) {
            // With literal use and wrapped parameters, the request body is one element named after
            // the operation in RequestNamespace. It holds RID as a child element of the same name,
            // so renaming the parameter changes what the service receives.
            object[] results = this.Invoke("SLIMS_GetCurrentReleasedLicense_FromRID", new object[] {
                        RID});
            // The reply is deserialized to a DataSet. A null reference passes through the cast
            // unchanged, so callers must allow for null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetCurrentReleasedLicense_FromRIDAsync(string RID) {
            // Forwards to the full overload with a null userState.
            this.SLIMS_GetCurrentReleasedLicense_FromRIDAsync(RID, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetCurrentReleasedLicense_FromRIDAsync(string RID, object userState) {
            if ((this.SLIMS_GetCurrentReleasedLicense_FromRIDOperationCompleted == null)) {
                this.SLIMS_GetCurrentReleasedLicense_FromRIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetCurrentReleasedLicense_FromRIDOperationCompleted);
            }
            // The argument array built here keeps the same order as the blocking method's
            // parameters.
            this.InvokeAsync("SLIMS_GetCurrentReleasedLicense_FromRID", new object[] {
                        RID}, this.SLIMS_GetCurrentReleasedLicense_FromRIDOperationCompleted, userState);
        }
        
        private void OnSLIMS_GetCurrentReleasedLicense_FromRIDOperationCompleted(object arg) {
            if ((this.SLIMS_GetCurrentReleasedLicense_FromRIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SLIMS_GetCurrentReleasedLicense_FromRIDCompleted on the context captured
                // when the request started.
                this.SLIMS_GetCurrentReleasedLicense_FromRIDCompleted(this, new SLIMS_GetCurrentReleasedLicense_FromRIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_GetCurrentReleasedLicense_FromRID_Pcod" +
            "e", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_GetCurrentReleasedLicense_FromRID_Pcode(string RID, string Pcode) {
            // Invoke matches the array to the method's parameters by position, so RID must stay
            // first and Pcode second.
            object[] results = this.Invoke("SLIMS_GetCurrentReleasedLicense_FromRID_Pcode", new object[] {
                        RID,
                        Pcode});
            // A DataSet or null comes back, as in the RID-only version.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetCurrentReleasedLicense_FromRID_PcodeAsync(string RID, string Pcode) {
            // Same as the full overload, with no userState.
            this.SLIMS_GetCurrentReleasedLicense_FromRID_PcodeAsync(RID, Pcode, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetCurrentReleasedLicense_FromRID_PcodeAsync(string RID, string Pcode, object userState) {
            if ((this.SLIMS_GetCurrentReleasedLicense_FromRID_PcodeOperationCompleted == null)) {
                this.SLIMS_GetCurrentReleasedLicense_FromRID_PcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetCurrentReleasedLicense_FromRID_PcodeOperationCompleted);
            }
            // The two strings go in the same order as for the blocking call, RID then Pcode.
            this.InvokeAsync("SLIMS_GetCurrentReleasedLicense_FromRID_Pcode", new object[] {
                        RID,
                        Pcode}, this.SLIMS_GetCurrentReleasedLicense_FromRID_PcodeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for the RID and Pcode lookup. Results, Error, Cancelled and UserState are
        /// copied out of the base class's args into this operation's own type.
        /// </summary>
        private void OnSLIMS_GetCurrentReleasedLicense_FromRID_PcodeOperationCompleted(object arg) {
            if ((this.SLIMS_GetCurrentReleasedLicense_FromRID_PcodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The DataSet isn't read here. A failure shows in the event args' Error, and the
                // Cancelled flag is set when CancelAsync stopped the request.
                this.SLIMS_GetCurrentReleasedLicense_FromRID_PcodeCompleted(this, new SLIMS_GetCurrentReleasedLicense_FromRID_PcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_ReleaseLicense", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_ReleaseLicense(string CPUID, string pcode) {
            // CPUID comes before pcode here, while SLIMS_LicenseDetailsForProd takes its product
            // code first. Both are strings, so a call with the two swapped still compiles.
            object[] results = this.Invoke("SLIMS_ReleaseLicense", new object[] {
                        CPUID,
                        pcode});
            // The returned DataSet, or null, goes to the caller as the service sent it.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_ReleaseLicenseAsync(string CPUID, string pcode) {
            // Forwards to the three-argument overload with no caller state.
            this.SLIMS_ReleaseLicenseAsync(CPUID, pcode, null);
        }
        
        /// <remarks/>
        public void SLIMS_ReleaseLicenseAsync(string CPUID, string pcode, object userState) {
            // The field is per instance, so each proxy builds its release callback once and keeps
            // it for its lifetime.
            if ((this.SLIMS_ReleaseLicenseOperationCompleted == null)) {
                this.SLIMS_ReleaseLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_ReleaseLicenseOperationCompleted);
            }
            // Unlike the blocking call, errors of this request don't throw here; they reach
            // SLIMS_ReleaseLicenseCompleted.
            this.InvokeAsync("SLIMS_ReleaseLicense", new object[] {
                        CPUID,
                        pcode}, this.SLIMS_ReleaseLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an asynchronous release finishes, whether it succeeded, failed or was
        /// cancelled.
        /// </summary>
        private void OnSLIMS_ReleaseLicenseOperationCompleted(object arg) {
            if ((this.SLIMS_ReleaseLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_ReleaseLicenseCompleted(this, new SLIMS_ReleaseLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_ValidateRID", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SLIMS_ValidateRID(string RID) {
            // SLIMS_ValidateRID sends only the RID and returns the service's answer as a string.
            object[] results = this.Invoke("SLIMS_ValidateRID", new object[] {
                        RID});
            // A string reply is cast as is, so an empty or null string is returned unchanged.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_ValidateRIDAsync(string RID) {
            this.SLIMS_ValidateRIDAsync(RID, null);
        }
        
        /// <remarks/>
        public void SLIMS_ValidateRIDAsync(string RID, object userState) {
            // The callback delegate is built from OnSLIMS_ValidateRIDOperationCompleted the first
            // time and reused after that.
            if ((this.SLIMS_ValidateRIDOperationCompleted == null)) {
                this.SLIMS_ValidateRIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_ValidateRIDOperationCompleted);
            }
            this.InvokeAsync("SLIMS_ValidateRID", new object[] {
                        RID}, this.SLIMS_ValidateRIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// A failed validation request still comes here, with the exception in Error.
        /// </summary>
        private void OnSLIMS_ValidateRIDOperationCompleted(object arg) {
            if ((this.SLIMS_ValidateRIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // SLIMS_ValidateRIDCompleted receives this proxy as its sender.
                this.SLIMS_ValidateRIDCompleted(this, new SLIMS_ValidateRIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_ValidateRIDForProduct", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SLIMS_ValidateRIDForProduct(string RID, string PCode) {
            // The product-specific check sends RID and PCode, in that order, and returns the
            // service's string.
            object[] results = this.Invoke("SLIMS_ValidateRIDForProduct", new object[] {
                        RID,
                        PCode});
            // Returns the string reply unchanged.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_ValidateRIDForProductAsync(string RID, string PCode) {
            // Forwards both strings to the overload below with a null userState.
            this.SLIMS_ValidateRIDForProductAsync(RID, PCode, null);
        }
        
        /// <remarks/>
        public void SLIMS_ValidateRIDForProductAsync(string RID, string PCode, object userState) {
            if ((this.SLIMS_ValidateRIDForProductOperationCompleted == null)) {
                this.SLIMS_ValidateRIDForProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_ValidateRIDForProductOperationCompleted);
            }
            // Same two arguments in the same order, started without blocking.
            this.InvokeAsync("SLIMS_ValidateRIDForProduct", new object[] {
                        RID,
                        PCode}, this.SLIMS_ValidateRIDForProductOperationCompleted, userState);
        }
        
        /// <summary>
        /// SLIMS_ValidateRIDForProductCompleted has its own event args type, separate from the one
        /// used by the RID-only validation.
        /// </summary>
        private void OnSLIMS_ValidateRIDForProductOperationCompleted(object arg) {
            if ((this.SLIMS_ValidateRIDForProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_ValidateRIDForProductCompleted(this, new SLIMS_ValidateRIDForProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_IsFreshOrder", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_IsFreshOrder(string StrLicID) {
            // StrLicID is the only argument of this yes-or-no query.
            object[] results = this.Invoke("SLIMS_IsFreshOrder", new object[] {
                        StrLicID});
            // results[0] is unboxed to bool. A null there throws NullReferenceException and any
            // other type throws InvalidCastException, so this cast expects a boolean reply.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_IsFreshOrderAsync(string StrLicID) {
            this.SLIMS_IsFreshOrderAsync(StrLicID, null);
        }
        
        /// <remarks/>
        public void SLIMS_IsFreshOrderAsync(string StrLicID, object userState) {
            if ((this.SLIMS_IsFreshOrderOperationCompleted == null)) {
                this.SLIMS_IsFreshOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_IsFreshOrderOperationCompleted);
            }
            // The answer comes back through SLIMS_IsFreshOrderCompleted rather than as a return
            // value.
            this.InvokeAsync("SLIMS_IsFreshOrder", new object[] {
                        StrLicID}, this.SLIMS_IsFreshOrderOperationCompleted, userState);
        }
        
        private void OnSLIMS_IsFreshOrderOperationCompleted(object arg) {
            if ((this.SLIMS_IsFreshOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_IsFreshOrderCompleted(this, new SLIMS_IsFreshOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_IsRenewedOrder", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_IsRenewedOrder(string StrUserID) {
            // SLIMS_IsRenewedOrder takes StrUserID, while SLIMS_IsFreshOrder takes StrLicID, so
            // the two boolean queries are keyed differently.
            object[] results = this.Invoke("SLIMS_IsRenewedOrder", new object[] {
                        StrUserID});
            // Unboxed to bool, as the fresh-order reply is.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_IsRenewedOrderAsync(string StrUserID) {
            this.SLIMS_IsRenewedOrderAsync(StrUserID, null);
        }
        
        /// <remarks/>
        public void SLIMS_IsRenewedOrderAsync(string StrUserID, object userState) {
            // Callback delegate for the renewed-order query. Because the field is per instance,
            // each new proxy builds its own delegate once.
            if ((this.SLIMS_IsRenewedOrderOperationCompleted == null)) {
                this.SLIMS_IsRenewedOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_IsRenewedOrderOperationCompleted);
            }
            // Passes StrUserID and the caller's state to InvokeAsync.
            this.InvokeAsync("SLIMS_IsRenewedOrder", new object[] {
                        StrUserID}, this.SLIMS_IsRenewedOrderOperationCompleted, userState);
        }
        
        private void OnSLIMS_IsRenewedOrderOperationCompleted(object arg) {
            if ((this.SLIMS_IsRenewedOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_IsRenewedOrderCompleted(this, new SLIMS_IsRenewedOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_LicenseDetailsForProd", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_LicenseDetailsForProd(string Str_PCode, string Str_CPUID) {
            // The product code goes first and the CPUID second. Swapping the two strings still
            // compiles, but it sends each value under the other's element name.
            object[] results = this.Invoke("SLIMS_LicenseDetailsForProd", new object[] {
                        Str_PCode,
                        Str_CPUID});
            // The DataSet is returned without any check of its tables.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_LicenseDetailsForProdAsync(string Str_PCode, string Str_CPUID) {
            this.SLIMS_LicenseDetailsForProdAsync(Str_PCode, Str_CPUID, null);
        }
        
        /// <remarks/>
        public void SLIMS_LicenseDetailsForProdAsync(string Str_PCode, string Str_CPUID, object userState) {
            // Because the field belongs to the proxy instance, a fresh WKG_DBAccess builds this
            // delegate again on its first asynchronous call.
            if ((this.SLIMS_LicenseDetailsForProdOperationCompleted == null)) {
                this.SLIMS_LicenseDetailsForProdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_LicenseDetailsForProdOperationCompleted);
            }
            this.InvokeAsync("SLIMS_LicenseDetailsForProd", new object[] {
                        Str_PCode,
                        Str_CPUID}, this.SLIMS_LicenseDetailsForProdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome of the product and CPUID details request; nothing here inspects the
        /// DataSet or the error.
        /// </summary>
        private void OnSLIMS_LicenseDetailsForProdOperationCompleted(object arg) {
            if ((this.SLIMS_LicenseDetailsForProdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_LicenseDetailsForProdCompleted(this, new SLIMS_LicenseDetailsForProdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_LicenseDetailsForUserID", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_LicenseDetailsForUserID(string Str_UserID) {
            // Sends Str_UserID alone and returns the reply as a DataSet.
            object[] results = this.Invoke("SLIMS_LicenseDetailsForUserID", new object[] {
                        Str_UserID});
            // A null DataSet, if the reply carries none, reaches the caller as null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_LicenseDetailsForUserIDAsync(string Str_UserID) {
            // Forwards Str_UserID with a null userState.
            this.SLIMS_LicenseDetailsForUserIDAsync(Str_UserID, null);
        }
        
        /// <remarks/>
        public void SLIMS_LicenseDetailsForUserIDAsync(string Str_UserID, object userState) {
            if ((this.SLIMS_LicenseDetailsForUserIDOperationCompleted == null)) {
                this.SLIMS_LicenseDetailsForUserIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_LicenseDetailsForUserIDOperationCompleted);
            }
            // The single argument and the caller's state are passed in the same way as for the
            // blocking call.
            this.InvokeAsync("SLIMS_LicenseDetailsForUserID", new object[] {
                        Str_UserID}, this.SLIMS_LicenseDetailsForUserIDOperationCompleted, userState);
        }
        
        private void OnSLIMS_LicenseDetailsForUserIDOperationCompleted(object arg) {
            if ((this.SLIMS_LicenseDetailsForUserIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_LicenseDetailsForUserIDCompleted(this, new SLIMS_LicenseDetailsForUserIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_LicenseDetailsForCPUID", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_LicenseDetailsForCPUID(string Str_UserID, string Str_PCode, string Str_CPUID) {
            // Three strings go out in the order Str_UserID, Str_PCode, Str_CPUID. The wire element
            // names come from these parameter names.
            object[] results = this.Invoke("SLIMS_LicenseDetailsForCPUID", new object[] {
                        Str_UserID,
                        Str_PCode,
                        Str_CPUID});
            // Same DataSet cast as in the two-argument details call.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_LicenseDetailsForCPUIDAsync(string Str_UserID, string Str_PCode, string Str_CPUID) {
            // Forwards all three strings with a null userState.
            this.SLIMS_LicenseDetailsForCPUIDAsync(Str_UserID, Str_PCode, Str_CPUID, null);
        }
        
        /// <remarks/>
        public void SLIMS_LicenseDetailsForCPUIDAsync(string Str_UserID, string Str_PCode, string Str_CPUID, object userState) {
            if ((this.SLIMS_LicenseDetailsForCPUIDOperationCompleted == null)) {
                this.SLIMS_LicenseDetailsForCPUIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_LicenseDetailsForCPUIDOperationCompleted);
            }
            this.InvokeAsync("SLIMS_LicenseDetailsForCPUID", new object[] {
                        Str_UserID,
                        Str_PCode,
                        Str_CPUID}, this.SLIMS_LicenseDetailsForCPUIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// The event args carry no copy of the arguments, so a caller that needs them back should
        /// pass them in userState.
        /// </summary>
        private void OnSLIMS_LicenseDetailsForCPUIDOperationCompleted(object arg) {
            if ((this.SLIMS_LicenseDetailsForCPUIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_LicenseDetailsForCPUIDCompleted(this, new SLIMS_LicenseDetailsForCPUIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_MoveLicenseForRID", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_MoveLicenseForRID(string RID, string NewCPUID) {
            // Sends RID and NewCPUID and returns the service's boolean answer. As with the other
            // bool replies, a non-boolean results[0] throws at the cast.
            object[] results = this.Invoke("SLIMS_MoveLicenseForRID", new object[] {
                        RID,
                        NewCPUID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_MoveLicenseForRIDAsync(string RID, string NewCPUID) {
            // Forwards both strings with no caller state.
            this.SLIMS_MoveLicenseForRIDAsync(RID, NewCPUID, null);
        }
        
        /// <remarks/>
        public void SLIMS_MoveLicenseForRIDAsync(string RID, string NewCPUID, object userState) {
            if ((this.SLIMS_MoveLicenseForRIDOperationCompleted == null)) {
                this.SLIMS_MoveLicenseForRIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_MoveLicenseForRIDOperationCompleted);
            }
            // The outcome, including the boolean, arrives later through
            // SLIMS_MoveLicenseForRIDCompleted.
            this.InvokeAsync("SLIMS_MoveLicenseForRID", new object[] {
                        RID,
                        NewCPUID}, this.SLIMS_MoveLicenseForRIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for the move; the boolean answer stays in the results array.
        /// </summary>
        private void OnSLIMS_MoveLicenseForRIDOperationCompleted(object arg) {
            if ((this.SLIMS_MoveLicenseForRIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_MoveLicenseForRIDCompleted(this, new SLIMS_MoveLicenseForRIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_MoveLicenseForRID_Pcode", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_MoveLicenseForRID_Pcode(string RID, string Pcode, string NewCPUID) {
            // The product-specific move places Pcode between RID and NewCPUID, and each value's
            // position in this array must follow that order.
            object[] results = this.Invoke("SLIMS_MoveLicenseForRID_Pcode", new object[] {
                        RID,
                        Pcode,
                        NewCPUID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_MoveLicenseForRID_PcodeAsync(string RID, string Pcode, string NewCPUID) {
            // Forwards all three strings with a null userState.
            this.SLIMS_MoveLicenseForRID_PcodeAsync(RID, Pcode, NewCPUID, null);
        }
        
        /// <remarks/>
        public void SLIMS_MoveLicenseForRID_PcodeAsync(string RID, string Pcode, string NewCPUID, object userState) {
            if ((this.SLIMS_MoveLicenseForRID_PcodeOperationCompleted == null)) {
                this.SLIMS_MoveLicenseForRID_PcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_MoveLicenseForRID_PcodeOperationCompleted);
            }
            // Same three arguments in the same order, plus the caller's state.
            this.InvokeAsync("SLIMS_MoveLicenseForRID_Pcode", new object[] {
                        RID,
                        Pcode,
                        NewCPUID}, this.SLIMS_MoveLicenseForRID_PcodeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for the product-specific move. It is separate from the plain move's
        /// completion, so subscribing to one doesn't deliver the other.
        /// </summary>
        private void OnSLIMS_MoveLicenseForRID_PcodeOperationCompleted(object arg) {
            if ((this.SLIMS_MoveLicenseForRID_PcodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_MoveLicenseForRID_PcodeCompleted(this, new SLIMS_MoveLicenseForRID_PcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_ExtendExpiredSubscription", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_ExtendExpiredSubscription(string LicID) {
            // LicID is the only argument, and the reply is unboxed to bool.
            object[] results = this.Invoke("SLIMS_ExtendExpiredSubscription", new object[] {
                        LicID});
            // As with the other boolean replies, the unboxing cast expects a bool in results[0].
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_ExtendExpiredSubscriptionAsync(string LicID) {
            // No caller state is attached to this completion.
            this.SLIMS_ExtendExpiredSubscriptionAsync(LicID, null);
        }
        
        /// <remarks/>
        public void SLIMS_ExtendExpiredSubscriptionAsync(string LicID, object userState) {
            if ((this.SLIMS_ExtendExpiredSubscriptionOperationCompleted == null)) {
                this.SLIMS_ExtendExpiredSubscriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_ExtendExpiredSubscriptionOperationCompleted);
            }
            // A request stopped through CancelAsync reports Cancelled as true in the completion,
            // in place of a result.
            this.InvokeAsync("SLIMS_ExtendExpiredSubscription", new object[] {
                        LicID}, this.SLIMS_ExtendExpiredSubscriptionOperationCompleted, userState);
        }
        
        private void OnSLIMS_ExtendExpiredSubscriptionOperationCompleted(object arg) {
            if ((this.SLIMS_ExtendExpiredSubscriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_ExtendExpiredSubscriptionCompleted(this, new SLIMS_ExtendExpiredSubscriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.licensing-vendor.example/WebKeygen/SLIMS_SendMail", RequestNamespace="http://www.licensing-vendor.example/WebKeygen", ResponseNamespace="http://www.licensing-vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_SendMail(string FromAddr, string ToAddr, string Cc, string Subject, string Body) {
            // Five strings go out in the order FromAddr, ToAddr, Cc, Subject, Body. Invoke pairs
            // them with the parameters by position, so the array order must match the signature.
            object[] results = this.Invoke("SLIMS_SendMail", new object[] {
                        FromAddr,
                        ToAddr,
                        Cc,
                        Subject,
                        Body});
            // The boolean reply is returned as the service sent it.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_SendMailAsync(string FromAddr, string ToAddr, string Cc, string Subject, string Body) {
            // Forwards all five strings with a null userState.
            this.SLIMS_SendMailAsync(FromAddr, ToAddr, Cc, Subject, Body, null);
        }
        
        /// <remarks/>
        public void SLIMS_SendMailAsync(string FromAddr, string ToAddr, string Cc, string Subject, string Body, object userState) {
            if ((this.SLIMS_SendMailOperationCompleted == null)) {
                this.SLIMS_SendMailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_SendMailOperationCompleted);
            }
            // The asynchronous send takes the same five strings in the same order and returns
            // before the service answers.
            this.InvokeAsync("SLIMS_SendMail", new object[] {
                        FromAddr,
                        ToAddr,
                        Cc,
                        Subject,
                        Body}, this.SLIMS_SendMailOperationCompleted, userState);
        }
        
        private void OnSLIMS_SendMailOperationCompleted(object arg) {
            if ((this.SLIMS_SendMailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The last step of an asynchronous send: the outcome reaches
                // SLIMS_SendMailCompleted handlers on the captured context.
                this.SLIMS_SendMailCompleted(this, new SLIMS_SendMailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
