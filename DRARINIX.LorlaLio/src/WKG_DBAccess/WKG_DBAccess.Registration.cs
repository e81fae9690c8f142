#pragma warning disable 1591

namespace DRARINIX.LorlaLio.WKG_DBAccess {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Data;
    
    
    /// <remarks/>
    public partial class WKG_DBAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void SLIMS_AddNewUserLicenseAsync(string Str_UserID, string Str_PCode, string Str_Version, string Str_CPUID, string Str_MDate, bool Bool_IsFloating, int Int_NumOfUsers, int Int_LicTime, string Str_PDate, bool Bool_IsRenewable, int Int_MaxMoves, object userState) {
            // The callback delegate is created on first use and stored in the field. Every later
            // call reuses that same instance instead of building a new delegate.
            if ((this.SLIMS_AddNewUserLicenseOperationCompleted == null)) {
                this.SLIMS_AddNewUserLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_AddNewUserLicenseOperationCompleted);
            }
            // InvokeAsync returns at once. The operation name must equal the synchronous method
            // SLIMS_AddNewUserLicense in this class, because the base class reads the SOAP
            // metadata from the method of that name. The eleven arguments must follow that
            // method's parameter order. userState reaches the completion event unchanged and is
            // the key CancelAsync uses to pick out this pending call.
            this.InvokeAsync("SLIMS_AddNewUserLicense", new object[] {
                        Str_UserID,
                        Str_PCode,
                        Str_Version,
                        Str_CPUID,
                        Str_MDate,
                        Bool_IsFloating,
                        Int_NumOfUsers,
                        Int_LicTime,
                        Str_PDate,
                        Bool_IsRenewable,
                        Int_MaxMoves}, this.SLIMS_AddNewUserLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once the asynchronous call has ended, whether it succeeded, failed or was
        /// cancelled. The base class posts it through the synchronization context captured when the
        /// call started, so in a UI application it runs on the thread that began the call.
        /// </summary>
        private void OnSLIMS_AddNewUserLicenseOperationCompleted(object arg) {
            // The event args are built and raised only when au is non-null. Otherwise the outcome,
            // including any error, goes nowhere.
            if ((this.au != null)) {
                // The base class passes an InvokeCompletedEventArgs as the callback argument,
                // which is why this cast is made without a type check.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is handed over together with Error, Cancelled and
                // UserState. A failed or cancelled call therefore still reaches the handler, with
                // Error or Cancelled set.
                this.au(this, new SLIMS_AddNewUserLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_AddNewUserLicense2", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_AddNewUserLicense2(string Str_OrderID, string Str_PCode, string Str_Version, string Str_CPUID, string Str_MDate, bool Bool_IsFloating, int Int_NumOfUsers, int Int_LicTime, string Str_PDate, bool Bool_IsRenewable, int Int_MaxMoves) {
            // Invoke blocks until the response arrives. A server fault surfaces as a SoapException
            // and a transport failure as a WebException, so no value is returned in those cases.
            // The first value here is Str_OrderID, where SLIMS_AddNewUserLicenseAsync sends
            // Str_UserID. The remaining ten values keep the same order in both.
            object[] results = this.Invoke("SLIMS_AddNewUserLicense2", new object[] {
                        Str_OrderID,
                        Str_PCode,
                        Str_Version,
                        Str_CPUID,
                        Str_MDate,
                        Bool_IsFloating,
                        Int_NumOfUsers,
                        Int_LicTime,
                        Str_PDate,
                        Bool_IsRenewable,
                        Int_MaxMoves});
            // In a wrapped response, results[0] holds the operation's single return value.
            // Unboxing it as bool throws if that entry is null or of another type.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_AddNewUserLicense2Async(string Str_OrderID, string Str_PCode, string Str_Version, string Str_CPUID, string Str_MDate, bool Bool_IsFloating, int Int_NumOfUsers, int Int_LicTime, string Str_PDate, bool Bool_IsRenewable, int Int_MaxMoves) {
            // Forwards with a null userState. With no state to tell calls apart, a handler cannot
            // match a completed result to the request that produced it.
            this.SLIMS_AddNewUserLicense2Async(Str_OrderID, Str_PCode, Str_Version, Str_CPUID, Str_MDate, Bool_IsFloating, Int_NumOfUsers, Int_LicTime, Str_PDate, Bool_IsRenewable, Int_MaxMoves, null);
        }
        
        /// <remarks/>
        public void SLIMS_AddNewUserLicense2Async(string Str_OrderID, string Str_PCode, string Str_Version, string Str_CPUID, string Str_MDate, bool Bool_IsFloating, int Int_NumOfUsers, int Int_LicTime, string Str_PDate, bool Bool_IsRenewable, int Int_MaxMoves, object userState) {
            // The delegate is built lazily once and reused by every later asynchronous call to
            // this operation.
            if ((this.SLIMS_AddNewUserLicense2OperationCompleted == null)) {
                this.SLIMS_AddNewUserLicense2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_AddNewUserLicense2OperationCompleted);
            }
            // The name passed here must match the synchronous SLIMS_AddNewUserLicense2 above,
            // whose attribute supplies the SOAP action, namespaces and wrapped literal style. The
            // array order must also match that method's parameters.
            this.InvokeAsync("SLIMS_AddNewUserLicense2", new object[] {
                        Str_OrderID,
                        Str_PCode,
                        Str_Version,
                        Str_CPUID,
                        Str_MDate,
                        Bool_IsFloating,
                        Int_NumOfUsers,
                        Int_LicTime,
                        Str_PDate,
                        Bool_IsRenewable,
                        Int_MaxMoves}, this.SLIMS_AddNewUserLicense2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for SLIMS_AddNewUserLicense2Async, run through the synchronization
        /// context captured at the start of the call.
        /// </summary>
        private void OnSLIMS_AddNewUserLicense2OperationCompleted(object arg) {
            // The outcome is only published when av is non-null.
            if ((this.av != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The full Results array, the error, the cancel flag and the caller's userState
                // are carried over, so a handler must check Error before trusting the result.
                this.av(this, new SLIMS_AddNewUserLicense2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_UpdateUserLicense", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_UpdateUserLicense(string Str_UserID, string licid, string Str_PCode, string Str_Version, string Str_CPUID, string Str_MDate, bool Bool_IsFloating, int Int_NumOfUsers, int Int_LicTime, string Str_PDate, bool Bool_IsRenewable, int Int_MaxMoves) {
            // Each array entry is serialized under the element named by the parameter in the same
            // position, so the array has to track the signature exactly. For example, swapping
            // licid and Str_PCode, both strings, would send each value under the other's name and
            // raise no error.
            object[] results = this.Invoke("SLIMS_UpdateUserLicense", new object[] {
                        Str_UserID,
                        licid,
                        Str_PCode,
                        Str_Version,
                        Str_CPUID,
                        Str_MDate,
                        Bool_IsFloating,
                        Int_NumOfUsers,
                        Int_LicTime,
                        Str_PDate,
                        Bool_IsRenewable,
                        Int_MaxMoves});
            // The bool unbox throws on a null or non-bool entry instead of returning false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_UpdateUserLicenseAsync(string Str_UserID, string licid, string Str_PCode, string Str_Version, string Str_CPUID, string Str_MDate, bool Bool_IsFloating, int Int_NumOfUsers, int Int_LicTime, string Str_PDate, bool Bool_IsRenewable, int Int_MaxMoves) {
            // Convenience overload: it passes a null userState, so simultaneous calls to this
            // operation cannot be told apart in the completion handler.
            this.SLIMS_UpdateUserLicenseAsync(Str_UserID, licid, Str_PCode, Str_Version, Str_CPUID, Str_MDate, Bool_IsFloating, Int_NumOfUsers, Int_LicTime, Str_PDate, Bool_IsRenewable, Int_MaxMoves, null);
        }
        
        /// <remarks/>
        public void SLIMS_UpdateUserLicenseAsync(string Str_UserID, string licid, string Str_PCode, string Str_Version, string Str_CPUID, string Str_MDate, bool Bool_IsFloating, int Int_NumOfUsers, int Int_LicTime, string Str_PDate, bool Bool_IsRenewable, int Int_MaxMoves, object userState) {
            // Lazily created callback, shared by all asynchronous SLIMS_UpdateUserLicense calls on
            // this instance.
            if ((this.SLIMS_UpdateUserLicenseOperationCompleted == null)) {
                this.SLIMS_UpdateUserLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_UpdateUserLicenseOperationCompleted);
            }
            // Twelve values, with licid second. This must stay in step with the synchronous
            // method's parameter list, just as the blocking call does.
            this.InvokeAsync("SLIMS_UpdateUserLicense", new object[] {
                        Str_UserID,
                        licid,
                        Str_PCode,
                        Str_Version,
                        Str_CPUID,
                        Str_MDate,
                        Bool_IsFloating,
                        Int_NumOfUsers,
                        Int_LicTime,
                        Str_PDate,
                        Bool_IsRenewable,
                        Int_MaxMoves}, this.SLIMS_UpdateUserLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the finished SLIMS_UpdateUserLicense call from the base class and turns it into
        /// a typed event.
        /// </summary>
        private void OnSLIMS_UpdateUserLicenseOperationCompleted(object arg) {
            // Nothing is raised unless aw is non-null.
            if ((this.aw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args object receives the raw Results array. Error, Cancelled and
                // UserState pass through unchanged.
                this.aw(this, new SLIMS_UpdateUserLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetRID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_GetRID(string companyname, string email, string licenses) {
            // Three strings go out and a DataSet comes back. XmlSerializer rebuilds that DataSet
            // from the schema and data carried in the response.
            object[] results = this.Invoke("SLIMS_GetRID", new object[] {
                        companyname,
                        email,
                        licenses});
            // This is a reference cast, so a null entry comes back as null instead of throwing.
            // Callers need to check it before reading any tables.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetRIDAsync(string companyname, string email, string licenses) {
            // Forwards with a null userState to the four-argument overload below.
            this.SLIMS_GetRIDAsync(companyname, email, licenses, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetRIDAsync(string companyname, string email, string licenses, object userState) {
            // The callback is created once and kept for reuse by later calls.
            if ((this.SLIMS_GetRIDOperationCompleted == null)) {
                this.SLIMS_GetRIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetRIDOperationCompleted);
            }
            // Argument order (companyname, email, licenses) must match SLIMS_GetRID's signature,
            // since the request elements are named from those parameters by position.
            this.InvokeAsync("SLIMS_GetRID", new object[] {
                        companyname,
                        email,
                        licenses}, this.SLIMS_GetRIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised on the captured synchronization context once the SLIMS_GetRID request ends.
        /// </summary>
        private void OnSLIMS_GetRIDOperationCompleted(object arg) {
            // The outcome reaches callers only when ax is non-null.
            if ((this.ax != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The DataSet is still boxed inside Results at this point. Error is set instead
                // when the call failed.
                this.ax(this, new SLIMS_GetRIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetRegID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_GetRegID(string companyname, string email, string licenses, int subsperiod, string pcode, int ispaymentreceived) {
            // Unlike SLIMS_GetRID, this adds subsperiod, pcode and ispaymentreceived. The integers
            // are sent as given, with no range check here, so zero or negative values reach the
            // service unchanged.
            object[] results = this.Invoke("SLIMS_GetRegID", new object[] {
                        companyname,
                        email,
                        licenses,
                        subsperiod,
                        pcode,
                        ispaymentreceived});
            // A null DataSet entry is returned as null. A value of another type makes the cast
            // throw InvalidCastException.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetRegIDAsync(string companyname, string email, string licenses, int subsperiod, string pcode, int ispaymentreceived) {
            // Passes null as userState, which leaves the completion event with no way to identify
            // which request it answers.
            this.SLIMS_GetRegIDAsync(companyname, email, licenses, subsperiod, pcode, ispaymentreceived, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetRegIDAsync(string companyname, string email, string licenses, int subsperiod, string pcode, int ispaymentreceived, object userState) {
            // One callback instance is built on demand and then reused.
            if ((this.SLIMS_GetRegIDOperationCompleted == null)) {
                this.SLIMS_GetRegIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetRegIDOperationCompleted);
            }
            // The six values must keep SLIMS_GetRegID's parameter order exactly, because the
            // wrapped request names each element after the parameter in that position.
            this.InvokeAsync("SLIMS_GetRegID", new object[] {
                        companyname,
                        email,
                        licenses,
                        subsperiod,
                        pcode,
                        ispaymentreceived}, this.SLIMS_GetRegIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for SLIMS_GetRegIDAsync, posted back through the context captured when the
        /// call was started.
        /// </summary>
        private void OnSLIMS_GetRegIDOperationCompleted(object arg) {
            // The event args are only created when ay is non-null.
            if ((this.ay != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, error, cancel flag and userState are passed through unchanged.
                this.ay(this, new SLIMS_GetRegIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetRegID2", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_GetRegID2(string companyname, string email, string licenses, int subsperiod, string pcode, int ispaymentreceived, int isDemo, int demoPeriod) {
            // Sends the same first six values as SLIMS_GetRegID, in the same order, with isDemo
            // and demoPeriod appended. Both are raw ints and are not checked here.
            object[] results = this.Invoke("SLIMS_GetRegID2", new object[] {
                        companyname,
                        email,
                        licenses,
                        subsperiod,
                        pcode,
                        ispaymentreceived,
                        isDemo,
                        demoPeriod});
            // As with SLIMS_GetRegID, a null entry passes through as a null DataSet.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetRegID2Async(string companyname, string email, string licenses, int subsperiod, string pcode, int ispaymentreceived, int isDemo, int demoPeriod) {
            // Forwards with a null userState to the nine-argument overload.
            this.SLIMS_GetRegID2Async(companyname, email, licenses, subsperiod, pcode, ispaymentreceived, isDemo, demoPeriod, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetRegID2Async(string companyname, string email, string licenses, int subsperiod, string pcode, int ispaymentreceived, int isDemo, int demoPeriod, object userState) {
            // The callback field is filled on first use and then shared.
            if ((this.SLIMS_GetRegID2OperationCompleted == null)) {
                this.SLIMS_GetRegID2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetRegID2OperationCompleted);
            }
            // Eight values in signature order. Adding or reordering parameters means changing this
            // array and the blocking method together.
            this.InvokeAsync("SLIMS_GetRegID2", new object[] {
                        companyname,
                        email,
                        licenses,
                        subsperiod,
                        pcode,
                        ispaymentreceived,
                        isDemo,
                        demoPeriod}, this.SLIMS_GetRegID2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for SLIMS_GetRegID2Async.
        /// </summary>
        private void OnSLIMS_GetRegID2OperationCompleted(object arg) {
            // Only raised when az is non-null.
            if ((this.az != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A failed call still reaches the handler, with Error set and the Results array
                // passed along as the base class provided it.
                this.az(this, new SLIMS_GetRegID2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_SetOrderType", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_SetOrderType(string orderID, int orderType) {
            // orderType is sent as a raw int, and no allowed range is enforced on this side.
            object[] results = this.Invoke("SLIMS_SetOrderType", new object[] {
                        orderID,
                        orderType});
            // The bool unbox throws if the response entry is null.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_SetOrderTypeAsync(string orderID, int orderType) {
            // Forwards with a null userState.
            this.SLIMS_SetOrderTypeAsync(orderID, orderType, null);
        }
        
        /// <remarks/>
        public void SLIMS_SetOrderTypeAsync(string orderID, int orderType, object userState) {
            // The delegate is created once per instance and reused.
            if ((this.SLIMS_SetOrderTypeOperationCompleted == null)) {
                this.SLIMS_SetOrderTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_SetOrderTypeOperationCompleted);
            }
            // orderID first, then orderType, matching the synchronous signature.
            this.InvokeAsync("SLIMS_SetOrderType", new object[] {
                        orderID,
                        orderType}, this.SLIMS_SetOrderTypeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the synchronization context captured when SLIMS_SetOrderTypeAsync was called.
        /// </summary>
        private void OnSLIMS_SetOrderTypeOperationCompleted(object arg) {
            // The handler checked and raised here is the SLIMS_SetOrderTypeCompleted event, named
            // after the operation itself.
            if ((this.SLIMS_SetOrderTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap the raw Results array along with Error, Cancelled and
                // UserState.
                this.SLIMS_SetOrderTypeCompleted(this, new SLIMS_SetOrderTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_RegisterUser", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_RegisterUser(string RID, string strCPUID, string strPcode, string strVersion) {
            // Four strings in the order RID, strCPUID, strPcode, strVersion. Because all four
            // share one type, a reordering would compile and run while sending values under the
            // wrong element names.
            object[] results = this.Invoke("SLIMS_RegisterUser", new object[] {
                        RID,
                        strCPUID,
                        strPcode,
                        strVersion});
            // Unboxes the returned flag, which throws on a null entry.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_RegisterUserAsync(string RID, string strCPUID, string strPcode, string strVersion) {
            // Passes a null userState, so results of simultaneous calls cannot be matched to
            // requests.
            this.SLIMS_RegisterUserAsync(RID, strCPUID, strPcode, strVersion, null);
        }
        
        /// <remarks/>
        public void SLIMS_RegisterUserAsync(string RID, string strCPUID, string strPcode, string strVersion, object userState) {
            // Lazily created callback, reused on every later call.
            if ((this.SLIMS_RegisterUserOperationCompleted == null)) {
                this.SLIMS_RegisterUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_RegisterUserOperationCompleted);
            }
            // The order must match SLIMS_RegisterUser's parameters. userState is carried through
            // to the completion event.
            this.InvokeAsync("SLIMS_RegisterUser", new object[] {
                        RID,
                        strCPUID,
                        strPcode,
                        strVersion}, this.SLIMS_RegisterUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the end of a SLIMS_RegisterUser call as a typed event.
        /// </summary>
        private void OnSLIMS_RegisterUserOperationCompleted(object arg) {
            // If SLIMS_RegisterUserCompleted has no subscribers, the outcome and any error are not
            // reported anywhere.
            if ((this.SLIMS_RegisterUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_RegisterUserCompleted(this, new SLIMS_RegisterUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_CreateDemoLicense", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SLIMS_CreateDemoLicense(string strCPUID, string strPcode, string strVersion, string strEmailID, string strCompanyName, string strNoOfDays) {
            // strNoOfDays is a string, not an int, so the day count is sent as whatever text the
            // caller supplies, with no parsing or check on this side.
            object[] results = this.Invoke("SLIMS_CreateDemoLicense", new object[] {
                        strCPUID,
                        strPcode,
                        strVersion,
                        strEmailID,
                        strCompanyName,
                        strNoOfDays});
            // The string cast lets a null entry through as null. Callers must handle a null return
            // as well as a returned value.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_CreateDemoLicenseAsync(string strCPUID, string strPcode, string strVersion, string strEmailID, string strCompanyName, string strNoOfDays) {
            // Forwards with a null userState.
            this.SLIMS_CreateDemoLicenseAsync(strCPUID, strPcode, strVersion, strEmailID, strCompanyName, strNoOfDays, null);
        }
        
        /// <remarks/>
        public void SLIMS_CreateDemoLicenseAsync(string strCPUID, string strPcode, string strVersion, string strEmailID, string strCompanyName, string strNoOfDays, object userState) {
            // One callback instance per client object, created on first need.
            if ((this.SLIMS_CreateDemoLicenseOperationCompleted == null)) {
                this.SLIMS_CreateDemoLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_CreateDemoLicenseOperationCompleted);
            }
            // Six strings in signature order. strEmailID and strCompanyName are easy to swap
            // without a compile error, so the order here must be kept exact.
            this.InvokeAsync("SLIMS_CreateDemoLicense", new object[] {
                        strCPUID,
                        strPcode,
                        strVersion,
                        strEmailID,
                        strCompanyName,
                        strNoOfDays}, this.SLIMS_CreateDemoLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured synchronization context when the demo license request ends.
        /// </summary>
        private void OnSLIMS_CreateDemoLicenseOperationCompleted(object arg) {
            // Only raised when SLIMS_CreateDemoLicenseCompleted has a subscriber.
            if ((this.SLIMS_CreateDemoLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The returned string stays boxed inside Results until the typed args object is
                // read.
                this.SLIMS_CreateDemoLicenseCompleted(this, new SLIMS_CreateDemoLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_IsRecordAvailable", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SLIMS_IsRecordAvailable(string strCPUID, string strPcode, string strVersion) {
            // Three identifying strings go out and an int comes back. Its meaning is set by the
            // service, and this method only unboxes it.
            object[] results = this.Invoke("SLIMS_IsRecordAvailable", new object[] {
                        strCPUID,
                        strPcode,
                        strVersion});
            // The int unbox throws NullReferenceException on a null entry and InvalidCastException
            // on any non-int value.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_IsRecordAvailableAsync(string strCPUID, string strPcode, string strVersion) {
            // Forwards with a null userState to the four-argument overload.
            this.SLIMS_IsRecordAvailableAsync(strCPUID, strPcode, strVersion, null);
        }
        
        /// <remarks/>
        public void SLIMS_IsRecordAvailableAsync(string strCPUID, string strPcode, string strVersion, object userState) {
            // The callback is created once and then reused.
            if ((this.SLIMS_IsRecordAvailableOperationCompleted == null)) {
                this.SLIMS_IsRecordAvailableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_IsRecordAvailableOperationCompleted);
            }
            // strCPUID, strPcode, strVersion in that order, matching the blocking method.
            this.InvokeAsync("SLIMS_IsRecordAvailable", new object[] {
                        strCPUID,
                        strPcode,
                        strVersion}, this.SLIMS_IsRecordAvailableOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for SLIMS_IsRecordAvailableAsync.
        /// </summary>
        private void OnSLIMS_IsRecordAvailableOperationCompleted(object arg) {
            // Raised only when SLIMS_IsRecordAvailableCompleted has subscribers.
            if ((this.SLIMS_IsRecordAvailableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is set instead of a usable result when the call failed.
                this.SLIMS_IsRecordAvailableCompleted(this, new SLIMS_IsRecordAvailableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_SetPaymentReceived", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_SetPaymentReceived(string RID, string UserID, string Subs_EndDate, string Lic_count) {
            // Subs_EndDate and Lic_count are strings, so their format is whatever the caller
            // builds. SLIMS_ModifySubsEndDate, by contrast, takes a typed DateTime.
            object[] results = this.Invoke("SLIMS_SetPaymentReceived", new object[] {
                        RID,
                        UserID,
                        Subs_EndDate,
                        Lic_count});
            // The bool unbox throws if the entry is null.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_SetPaymentReceivedAsync(string RID, string UserID, string Subs_EndDate, string Lic_count) {
            // Passes null as userState.
            this.SLIMS_SetPaymentReceivedAsync(RID, UserID, Subs_EndDate, Lic_count, null);
        }
        
        /// <remarks/>
        public void SLIMS_SetPaymentReceivedAsync(string RID, string UserID, string Subs_EndDate, string Lic_count, object userState) {
            // Lazily created, shared callback.
            if ((this.SLIMS_SetPaymentReceivedOperationCompleted == null)) {
                this.SLIMS_SetPaymentReceivedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_SetPaymentReceivedOperationCompleted);
            }
            // Four strings in the signature order RID, UserID, Subs_EndDate, Lic_count.
            this.InvokeAsync("SLIMS_SetPaymentReceived", new object[] {
                        RID,
                        UserID,
                        Subs_EndDate,
                        Lic_count}, this.SLIMS_SetPaymentReceivedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports the end of a SLIMS_SetPaymentReceived call.
        /// </summary>
        private void OnSLIMS_SetPaymentReceivedOperationCompleted(object arg) {
            // Nothing is raised without a subscriber to SLIMS_SetPaymentReceivedCompleted.
            if ((this.SLIMS_SetPaymentReceivedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SLIMS_SetPaymentReceivedCompleted(this, new SLIMS_SetPaymentReceivedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_ModifySubsEndDate", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_ModifySubsEndDate(string CPUID, string PCode, System.DateTime EndDate) {
            // EndDate is written by XmlSerializer as an xs:dateTime that reflects its Kind. A Utc
            // value is written with a trailing Z, a Local value with the machine's offset, and an
            // Unspecified value with no zone at all. The same instant can therefore arrive
            // differently depending on how the caller built it.
            object[] results = this.Invoke("SLIMS_ModifySubsEndDate", new object[] {
                        CPUID,
                        PCode,
                        EndDate});
            // The bool unbox throws on a null entry.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_ModifySubsEndDateAsync(string CPUID, string PCode, System.DateTime EndDate) {
            // Forwards with a null userState.
            this.SLIMS_ModifySubsEndDateAsync(CPUID, PCode, EndDate, null);
        }
        
        /// <remarks/>
        public void SLIMS_ModifySubsEndDateAsync(string CPUID, string PCode, System.DateTime EndDate, object userState) {
            // One callback instance, created on first call.
            if ((this.SLIMS_ModifySubsEndDateOperationCompleted == null)) {
                this.SLIMS_ModifySubsEndDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_ModifySubsEndDateOperationCompleted);
            }
            // CPUID, PCode, EndDate in signature order. The DateTime is boxed into the array and
            // serialized the same way as in the blocking call.
            this.InvokeAsync("SLIMS_ModifySubsEndDate", new object[] {
                        CPUID,
                        PCode,
                        EndDate}, this.SLIMS_ModifySubsEndDateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for SLIMS_ModifySubsEndDateAsync, posted through the captured synchronization
        /// context.
        /// </summary>
        private void OnSLIMS_ModifySubsEndDateOperationCompleted(object arg) {
            // Raised only if SLIMS_ModifySubsEndDateCompleted has a subscriber.
            if ((this.SLIMS_ModifySubsEndDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged.
                this.SLIMS_ModifySubsEndDateCompleted(this, new SLIMS_ModifySubsEndDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_CancelOrder", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_CancelOrder(string RID, string UserID, string Lic_count) {
            // Three strings in the order RID, UserID, Lic_count. This is the same leading pair as
            // SLIMS_SetPaymentReceived, but without an end date.
            object[] results = this.Invoke("SLIMS_CancelOrder", new object[] {
                        RID,
                        UserID,
                        Lic_count});
            // The bool unbox throws if the response entry is null.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_CancelOrderAsync(string RID, string UserID, string Lic_count) {
            // Passes a null userState.
            this.SLIMS_CancelOrderAsync(RID, UserID, Lic_count, null);
        }
        
        /// <remarks/>
        public void SLIMS_CancelOrderAsync(string RID, string UserID, string Lic_count, object userState) {
            // The callback is created lazily and reused.
            if ((this.SLIMS_CancelOrderOperationCompleted == null)) {
                this.SLIMS_CancelOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_CancelOrderOperationCompleted);
            }
            // The order must match SLIMS_CancelOrder's parameters, since the wrapped request names
            // elements by position.
            this.InvokeAsync("SLIMS_CancelOrder", new object[] {
                        RID,
                        UserID,
                        Lic_count}, this.SLIMS_CancelOrderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the finished SLIMS_CancelOrder call into a typed event.
        /// </summary>
        private void OnSLIMS_CancelOrderOperationCompleted(object arg) {
            // Without subscribers the result is not delivered anywhere.
            if ((this.SLIMS_CancelOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A failed call still arrives, with Error set.
                this.SLIMS_CancelOrderCompleted(this, new SLIMS_CancelOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetLicenseStatus", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SLIMS_GetLicenseStatus(string CPUID, string pcode) {
            // Two strings out, one string back. Invoke blocks until the response or an exception
            // arrives.
            object[] results = this.Invoke("SLIMS_GetLicenseStatus", new object[] {
                        CPUID,
                        pcode});
            // A null entry comes back as a null string rather than throwing.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetLicenseStatusAsync(string CPUID, string pcode) {
            // Forwards with a null userState, so this call cannot be told apart from other pending
            // calls to the same operation.
            this.SLIMS_GetLicenseStatusAsync(CPUID, pcode, null);
        }
    }
}

#pragma warning restore 1591
