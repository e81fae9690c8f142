/*
 * Client for a SOAP web service with sixteen operations, each built from the same four parts. The
 * synchronous method blocks while SoapHttpClientProtocol.Invoke sends a wrapped, document-literal
 * request and returns the first value of the response, cast to the declared type. The two Async
 * overloads start the same call through InvokeAsync and return at once. On the first Async call
 * for an operation, a SendOrPostCallback is created and kept for reuse. When the call ends, that
 * callback runs a private On…Completed method, which wraps the results, error, cancellation flag
 * and user state in typed event args and passes them to a handler member if one is set.
 */
namespace DRARINIX.LorlaLio.WKG_DBAccess {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Data;
    
    
    public partial class WKG_DBAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Because of the Wrapped literal style, the request body is a single element named after
        /// the operation in RequestNamespace. Each parameter goes out as a child element named
        /// after the C# parameter, so renaming LoginID changes the element the service receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetUserID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SLIMS_GetUserID(string LoginID) {
            // Invoke finds this method by the name in the string, so the string must stay equal to
            // the C# method name. Entries of the array are matched to parameters by position. The
            // call blocks until a response arrives or Timeout elapses, and a SOAP fault is thrown
            // as a SoapException rather than returned.
            object[] results = this.Invoke("SLIMS_GetUserID", new object[] {
                        LoginID});
            // results[0] holds the return value. Casting it to int is an unboxing, so a null there
            // throws NullReferenceException instead of yielding zero.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetUserIDAsync(string LoginID) {
            // Passes null as userState, so the completion handler sees UserState null and cannot
            // tell this call apart from others started the same way.
            this.SLIMS_GetUserIDAsync(LoginID, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetUserIDAsync(string LoginID, object userState) {
            // The callback is built only on the first async call. Every later call, including ones
            // made while earlier calls are still pending, reuses the same delegate, which always
            // targets OnSLIMS_GetUserIDOperationCompleted.
            if ((this.SLIMS_GetUserIDOperationCompleted == null)) {
                this.SLIMS_GetUserIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetUserIDOperationCompleted);
            }
            // InvokeAsync returns immediately. When the response, an error or a cancellation
            // arrives, the callback is posted through the synchronization context captured at this
            // point, so in a UI application completion runs on the starting thread. userState
            // comes back unchanged in the event args.
            this.InvokeAsync("SLIMS_GetUserID", new object[] {
                        LoginID}, this.SLIMS_GetUserIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs only through the callback posted by InvokeAsync, which passes an
        /// InvokeCompletedEventArgs as arg.
        /// </summary>
        private void OnSLIMS_GetUserIDOperationCompleted(object arg) {
            // If bx is null, the finished call is discarded, including any Error it carries.
            // Nothing is raised.
            if ((this.bx != null)) {
                // The cast holds because InvokeAsync is the only source of arg on this path.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is the same array the synchronous path would index. On failure, Error is
                // set, so a handler should check Error and Cancelled before using the result.
                this.bx(this, new SLIMS_GetUserIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetOrderDetailsFromOrderID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_GetOrderDetailsFromOrderID(string OrderID) {
            // Sends OrderID as a string element. Nothing here checks its format or emptiness, so
            // any text, including an empty string, reaches the service as it is.
            object[] results = this.Invoke("SLIMS_GetOrderDetailsFromOrderID", new object[] {
                        OrderID});
            // The DataSet is rebuilt from the schema and data in the response. A reference cast
            // lets null through unchanged, so callers must handle a null DataSet as well as one
            // with no tables or rows.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetOrderDetailsFromOrderIDAsync(string OrderID) {
            // Shorthand overload that forwards with a null userState, so completions of
            // overlapping calls look alike.
            this.SLIMS_GetOrderDetailsFromOrderIDAsync(OrderID, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetOrderDetailsFromOrderIDAsync(string OrderID, object userState) {
            // Each operation keeps its own callback member, so completions of different operations
            // never reach each other's handlers.
            if ((this.SLIMS_GetOrderDetailsFromOrderIDOperationCompleted == null)) {
                this.SLIMS_GetOrderDetailsFromOrderIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetOrderDetailsFromOrderIDOperationCompleted);
            }
            // Passing the same userState object to CancelAsync cancels this pending call. The
            // handler then receives args with Cancelled set.
            this.InvokeAsync("SLIMS_GetOrderDetailsFromOrderID", new object[] {
                        OrderID}, this.SLIMS_GetOrderDetailsFromOrderIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Same unwrapping as the other completion methods, but the result is a DataSet rather than
        /// a scalar.
        /// </summary>
        private void OnSLIMS_GetOrderDetailsFromOrderIDOperationCompleted(object arg) {
            // A null bz drops the completed call silently.
            if ((this.bz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the raw Results array. Extracting the DataSet from it
                // happens inside that args type.
                this.bz(this, new SLIMS_GetOrderDetailsFromOrderIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetOrderDetails", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_GetOrderDetails(int UserID) {
            // UserID is an int, so an element is always sent. Zero or negative ids are passed on
            // without any check here.
            object[] results = this.Invoke("SLIMS_GetOrderDetails", new object[] {
                        UserID});
            // Uses the same null-passing reference cast as the OrderID variant. Only the key
            // differs: an int user id instead of an order string.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetOrderDetailsAsync(int UserID) {
            // Forwards with a null userState.
            this.SLIMS_GetOrderDetailsAsync(UserID, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetOrderDetailsAsync(int UserID, object userState) {
            // Created once, then shared by every later SLIMS_GetOrderDetailsAsync call on this
            // instance.
            if ((this.SLIMS_GetOrderDetailsOperationCompleted == null)) {
                this.SLIMS_GetOrderDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetOrderDetailsOperationCompleted);
            }
            // The int is boxed into the object array. Invoke serializes it back by position as the
            // UserID element.
            this.InvokeAsync("SLIMS_GetOrderDetails", new object[] {
                        UserID}, this.SLIMS_GetOrderDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked through the captured synchronization context after the asynchronous request
        /// completes.
        /// </summary>
        private void OnSLIMS_GetOrderDetailsOperationCompleted(object arg) {
            // No handler in ca means the outcome is discarded.
            if ((this.ca != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied unchanged into
                // SLIMS_GetOrderDetailsCompletedEventArgs.
                this.ca(this, new SLIMS_GetOrderDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_UpdatePaymentDetails", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_UpdatePaymentDetails(int invoice, string WKGLoginID) {
            // Two parameters are matched by position, so the array must list invoice before
            // WKGLoginID, as the signature does. They are serialized as sibling elements inside
            // the wrapper.
            object[] results = this.Invoke("SLIMS_UpdatePaymentDetails", new object[] {
                        invoice,
                        WKGLoginID});
            // Unboxes the reply to bool. A null throws instead of reading as false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_UpdatePaymentDetailsAsync(int invoice, string WKGLoginID) {
            // Forwards with a null userState.
            this.SLIMS_UpdatePaymentDetailsAsync(invoice, WKGLoginID, null);
        }
        
        /// <remarks/>
        public void SLIMS_UpdatePaymentDetailsAsync(int invoice, string WKGLoginID, object userState) {
            // Built lazily on first use and reused by later calls.
            if ((this.SLIMS_UpdatePaymentDetailsOperationCompleted == null)) {
                this.SLIMS_UpdatePaymentDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_UpdatePaymentDetailsOperationCompleted);
            }
            // userState is not sent to the service. It stays on the client and only comes back in
            // the completion args.
            this.InvokeAsync("SLIMS_UpdatePaymentDetails", new object[] {
                        invoice,
                        WKGLoginID}, this.SLIMS_UpdatePaymentDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for SLIMS_UpdatePaymentDetailsAsync.
        /// </summary>
        private void OnSLIMS_UpdatePaymentDetailsOperationCompleted(object arg) {
            // Skips raising when cb is null, losing any Error.
            if ((this.cb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The bool is not read here. Results travels as the raw array inside the typed
                // args.
                this.cb(this, new SLIMS_UpdatePaymentDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/UpdateSubscriptionDate", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateSubscriptionDate(string OrderID, System.DateTime SubsEndDate, int LicOrdered) {
            // SubsEndDate is serialized as an xs:dateTime whose form follows DateTime.Kind: Utc
            // adds Z, Local adds the machine's offset, and Unspecified adds none. The same instant
            // can therefore reach the service as different text. LicOrdered goes third.
            object[] results = this.Invoke("UpdateSubscriptionDate", new object[] {
                        OrderID,
                        SubsEndDate,
                        LicOrdered});
            // A null reply throws during the unboxing to bool.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateSubscriptionDateAsync(string OrderID, System.DateTime SubsEndDate, int LicOrdered) {
            // Forwards all three values with a null userState.
            this.UpdateSubscriptionDateAsync(OrderID, SubsEndDate, LicOrdered, null);
        }
        
        /// <remarks/>
        public void UpdateSubscriptionDateAsync(string OrderID, System.DateTime SubsEndDate, int LicOrdered, object userState) {
            // Reused delegate. The first call creates it.
            if ((this.UpdateSubscriptionDateOperationCompleted == null)) {
                this.UpdateSubscriptionDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSubscriptionDateOperationCompleted);
            }
            // The array order OrderID, SubsEndDate, LicOrdered must follow the signature, because
            // Invoke maps entries by position.
            this.InvokeAsync("UpdateSubscriptionDate", new object[] {
                        OrderID,
                        SubsEndDate,
                        LicOrdered}, this.UpdateSubscriptionDateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after the UpdateSubscriptionDate request completes.
        /// </summary>
        private void OnUpdateSubscriptionDateOperationCompleted(object arg) {
            // A null cc means the result is dropped.
            if ((this.cc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion data, including any Error, into
                // UpdateSubscriptionDateCompletedEventArgs.
                this.cc(this, new UpdateSubscriptionDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_DeleteEmptySessionOrder", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_DeleteEmptySessionOrder(string EnsuiteAdminPwd, string OrderID) {
            // Both strings go as sibling elements, EnsuiteAdminPwd first, in the order of the
            // signature.
            object[] results = this.Invoke("SLIMS_DeleteEmptySessionOrder", new object[] {
                        EnsuiteAdminPwd,
                        OrderID});
            // A null in results[0] throws when unboxed to bool.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_DeleteEmptySessionOrderAsync(string EnsuiteAdminPwd, string OrderID) {
            // Forwards with a null userState.
            this.SLIMS_DeleteEmptySessionOrderAsync(EnsuiteAdminPwd, OrderID, null);
        }
        
        /// <remarks/>
        public void SLIMS_DeleteEmptySessionOrderAsync(string EnsuiteAdminPwd, string OrderID, object userState) {
            // Created on first use, then reused for every later call.
            if ((this.SLIMS_DeleteEmptySessionOrderOperationCompleted == null)) {
                this.SLIMS_DeleteEmptySessionOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_DeleteEmptySessionOrderOperationCompleted);
            }
            // The argument order must match the synchronous signature, which Invoke looks up by
            // the operation name.
            this.InvokeAsync("SLIMS_DeleteEmptySessionOrder", new object[] {
                        EnsuiteAdminPwd,
                        OrderID}, this.SLIMS_DeleteEmptySessionOrderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unwraps the completion for SLIMS_DeleteEmptySessionOrderAsync.
        /// </summary>
        private void OnSLIMS_DeleteEmptySessionOrderOperationCompleted(object arg) {
            // Nothing is raised when cd is null.
            if ((this.cd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cd(this, new SLIMS_DeleteEmptySessionOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_ExtendSubsPeriod", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_ExtendSubsPeriod(string EnSuiteID, int days) {
            // days is a plain int with no range check here. For example, −5 or 0 is sent exactly
            // as given, and the service decides what it means.
            object[] results = this.Invoke("SLIMS_ExtendSubsPeriod", new object[] {
                        EnSuiteID,
                        days});
            // Unboxes the bool reply. A null reply throws.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_ExtendSubsPeriodAsync(string EnSuiteID, int days) {
            // Forwards with a null userState.
            this.SLIMS_ExtendSubsPeriodAsync(EnSuiteID, days, null);
        }
        
        /// <remarks/>
        public void SLIMS_ExtendSubsPeriodAsync(string EnSuiteID, int days, object userState) {
            // Lazily built and shared by later calls.
            if ((this.SLIMS_ExtendSubsPeriodOperationCompleted == null)) {
                this.SLIMS_ExtendSubsPeriodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_ExtendSubsPeriodOperationCompleted);
            }
            // EnSuiteID and days are boxed into the array in signature order.
            this.InvokeAsync("SLIMS_ExtendSubsPeriod", new object[] {
                        EnSuiteID,
                        days}, this.SLIMS_ExtendSubsPeriodOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for SLIMS_ExtendSubsPeriodAsync.
        /// </summary>
        private void OnSLIMS_ExtendSubsPeriodOperationCompleted(object arg) {
            // A null ce discards the result.
            if ((this.ce != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ce(this, new SLIMS_ExtendSubsPeriodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetStartEndDateTime", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_GetStartEndDateTime(string Hours) {
            // Hours is a string, not a number, so nothing is parsed or validated client-side. For
            // example, "24" and "abc" are both sent as text.
            object[] results = this.Invoke("SLIMS_GetStartEndDateTime", new object[] {
                        Hours});
            // Reference cast, so a null DataSet passes through unchanged.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetStartEndDateTimeAsync(string Hours) {
            // Forwards with a null userState.
            this.SLIMS_GetStartEndDateTimeAsync(Hours, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetStartEndDateTimeAsync(string Hours, object userState) {
            // Created once per instance and reused.
            if ((this.SLIMS_GetStartEndDateTimeOperationCompleted == null)) {
                this.SLIMS_GetStartEndDateTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetStartEndDateTimeOperationCompleted);
            }
            // The single Hours argument is wrapped in a one-element array.
            this.InvokeAsync("SLIMS_GetStartEndDateTime", new object[] {
                        Hours}, this.SLIMS_GetStartEndDateTimeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the GetStartEndDateTime request completes.
        /// </summary>
        private void OnSLIMS_GetStartEndDateTimeOperationCompleted(object arg) {
            // Dropped when cf is null.
            if ((this.cf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cf(this, new SLIMS_GetStartEndDateTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetMaintTime", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SLIMS_GetMaintTime(string EndDate) {
            // EndDate is sent as text, not as a DateTime, so no xs:dateTime conversion applies.
            // Its format is whatever the caller passes.
            object[] results = this.Invoke("SLIMS_GetMaintTime", new object[] {
                        EndDate});
            // The string reply is cast without conversion. A null reply stays null, and an empty
            // string stays empty.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetMaintTimeAsync(string EndDate) {
            // Forwards with a null userState.
            this.SLIMS_GetMaintTimeAsync(EndDate, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetMaintTimeAsync(string EndDate, object userState) {
            // Built on first use, then shared.
            if ((this.SLIMS_GetMaintTimeOperationCompleted == null)) {
                this.SLIMS_GetMaintTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetMaintTimeOperationCompleted);
            }
            // userState stays on the client and comes back only in the completion args.
            this.InvokeAsync("SLIMS_GetMaintTime", new object[] {
                        EndDate}, this.SLIMS_GetMaintTimeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for SLIMS_GetMaintTimeAsync.
        /// </summary>
        private void OnSLIMS_GetMaintTimeOperationCompleted(object arg) {
            // A null cg means the result is not delivered.
            if ((this.cg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cg(this, new SLIMS_GetMaintTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_DecreaseLicenses", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] SLIMS_DecreaseLicenses(int UserID, int NumDiff, int RID) {
            // Sends three ints in the order UserID, NumDiff, RID. NumDiff goes out as given, with
            // no sign or range check here.
            object[] results = this.Invoke("SLIMS_DecreaseLicenses", new object[] {
                        UserID,
                        NumDiff,
                        RID});
            // The reply is a string array. The cast lets null through, and an empty array is also
            // possible, so callers should handle both before indexing.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_DecreaseLicensesAsync(int UserID, int NumDiff, int RID) {
            // Forwards with a null userState.
            this.SLIMS_DecreaseLicensesAsync(UserID, NumDiff, RID, null);
        }
        
        /// <remarks/>
        public void SLIMS_DecreaseLicensesAsync(int UserID, int NumDiff, int RID, object userState) {
            // Created once and reused.
            if ((this.SLIMS_DecreaseLicensesOperationCompleted == null)) {
                this.SLIMS_DecreaseLicensesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_DecreaseLicensesOperationCompleted);
            }
            // The array order must follow the signature.
            this.InvokeAsync("SLIMS_DecreaseLicenses", new object[] {
                        UserID,
                        NumDiff,
                        RID}, this.SLIMS_DecreaseLicensesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the DecreaseLicenses request completes.
        /// </summary>
        private void OnSLIMS_DecreaseLicensesOperationCompleted(object arg) {
            // Discarded when ch is null.
            if ((this.ch != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ch(this, new SLIMS_DecreaseLicensesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_IncreaseLicenses", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SLIMS_IncreaseLicenses(int UserID, int NumDiff, int RID) {
            // Takes the same three ints as SLIMS_DecreaseLicenses but returns a single string, not
            // an array, so the two replies cannot be handled by the same code.
            object[] results = this.Invoke("SLIMS_IncreaseLicenses", new object[] {
                        UserID,
                        NumDiff,
                        RID});
            // A null reply passes through the string cast unchanged.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_IncreaseLicensesAsync(int UserID, int NumDiff, int RID) {
            // Forwards with a null userState.
            this.SLIMS_IncreaseLicensesAsync(UserID, NumDiff, RID, null);
        }
        
        /// <remarks/>
        public void SLIMS_IncreaseLicensesAsync(int UserID, int NumDiff, int RID, object userState) {
            // Lazily created, then shared by later calls.
            if ((this.SLIMS_IncreaseLicensesOperationCompleted == null)) {
                this.SLIMS_IncreaseLicensesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_IncreaseLicensesOperationCompleted);
            }
            // Three boxed ints, in signature order.
            this.InvokeAsync("SLIMS_IncreaseLicenses", new object[] {
                        UserID,
                        NumDiff,
                        RID}, this.SLIMS_IncreaseLicensesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for SLIMS_IncreaseLicensesAsync.
        /// </summary>
        private void OnSLIMS_IncreaseLicensesOperationCompleted(object arg) {
            // Dropped when ci is null.
            if ((this.ci != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ci(this, new SLIMS_IncreaseLicensesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_ModifySubsPeriod", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_ModifySubsPeriod(string OrderID, int Subsperiod) {
            // Subsperiod is an int sent as it stands. Zero and negative values are not filtered
            // here.
            object[] results = this.Invoke("SLIMS_ModifySubsPeriod", new object[] {
                        OrderID,
                        Subsperiod});
            // Unboxing a null reply to bool throws.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_ModifySubsPeriodAsync(string OrderID, int Subsperiod) {
            // Forwards with a null userState.
            this.SLIMS_ModifySubsPeriodAsync(OrderID, Subsperiod, null);
        }
        
        /// <remarks/>
        public void SLIMS_ModifySubsPeriodAsync(string OrderID, int Subsperiod, object userState) {
            // Built on first use and reused.
            if ((this.SLIMS_ModifySubsPeriodOperationCompleted == null)) {
                this.SLIMS_ModifySubsPeriodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_ModifySubsPeriodOperationCompleted);
            }
            // OrderID goes before Subsperiod, matching the signature.
            this.InvokeAsync("SLIMS_ModifySubsPeriod", new object[] {
                        OrderID,
                        Subsperiod}, this.SLIMS_ModifySubsPeriodOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after the ModifySubsPeriod request completes.
        /// </summary>
        private void OnSLIMS_ModifySubsPeriodOperationCompleted(object arg) {
            // With no handler in cj, the outcome is lost.
            if ((this.cj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cj(this, new SLIMS_ModifySubsPeriodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_DeleteLicenses", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_DeleteLicenses(int UserID, int NewLic, string CPUID) {
            // Mixes types: two ints and then a string CPUID. A misordered array would put values
            // into the wrong slots, so the order must follow the signature.
            object[] results = this.Invoke("SLIMS_DeleteLicenses", new object[] {
                        UserID,
                        NewLic,
                        CPUID});
            // The bool reply throws on null when unboxed.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_DeleteLicensesAsync(int UserID, int NewLic, string CPUID) {
            // Forwards with a null userState.
            this.SLIMS_DeleteLicensesAsync(UserID, NewLic, CPUID, null);
        }
        
        /// <remarks/>
        public void SLIMS_DeleteLicensesAsync(int UserID, int NewLic, string CPUID, object userState) {
            // Created once per instance.
            if ((this.SLIMS_DeleteLicensesOperationCompleted == null)) {
                this.SLIMS_DeleteLicensesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_DeleteLicensesOperationCompleted);
            }
            // The order UserID, NewLic, CPUID must match the signature.
            this.InvokeAsync("SLIMS_DeleteLicenses", new object[] {
                        UserID,
                        NewLic,
                        CPUID}, this.SLIMS_DeleteLicensesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for SLIMS_DeleteLicensesAsync.
        /// </summary>
        private void OnSLIMS_DeleteLicensesOperationCompleted(object arg) {
            // Discarded when ck is null.
            if ((this.ck != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ck(this, new SLIMS_DeleteLicensesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetUnreleasedCPUID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SLIMS_GetUnreleasedCPUID(int UserID) {
            // Takes an int UserID, and the reply is a bool rather than an id value.
            object[] results = this.Invoke("SLIMS_GetUnreleasedCPUID", new object[] {
                        UserID});
            // A null reply throws when unboxed.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetUnreleasedCPUIDAsync(int UserID) {
            // Forwards with a null userState.
            this.SLIMS_GetUnreleasedCPUIDAsync(UserID, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetUnreleasedCPUIDAsync(int UserID, object userState) {
            // Built lazily and shared.
            if ((this.SLIMS_GetUnreleasedCPUIDOperationCompleted == null)) {
                this.SLIMS_GetUnreleasedCPUIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetUnreleasedCPUIDOperationCompleted);
            }
            // The single UserID argument is wrapped in a one-element array.
            this.InvokeAsync("SLIMS_GetUnreleasedCPUID", new object[] {
                        UserID}, this.SLIMS_GetUnreleasedCPUIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the GetUnreleasedCPUID request completes.
        /// </summary>
        private void OnSLIMS_GetUnreleasedCPUIDOperationCompleted(object arg) {
            // Dropped when cl is null.
            if ((this.cl != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cl(this, new SLIMS_GetUnreleasedCPUIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetProductCode_FromRID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SLIMS_GetProductCode_FromRID(string RID) {
            // RID is a string here, while the license methods take RID as an int. A caller holding
            // an int must format it to text before calling.
            object[] results = this.Invoke("SLIMS_GetProductCode_FromRID", new object[] {
                        RID});
            // A null reply passes through as null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetProductCode_FromRIDAsync(string RID) {
            // Forwards with a null userState.
            this.SLIMS_GetProductCode_FromRIDAsync(RID, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetProductCode_FromRIDAsync(string RID, object userState) {
            // Created once and reused by later calls.
            if ((this.SLIMS_GetProductCode_FromRIDOperationCompleted == null)) {
                this.SLIMS_GetProductCode_FromRIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetProductCode_FromRIDOperationCompleted);
            }
            // userState does not travel to the service. It returns only in the completion args.
            this.InvokeAsync("SLIMS_GetProductCode_FromRID", new object[] {
                        RID}, this.SLIMS_GetProductCode_FromRIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for SLIMS_GetProductCode_FromRIDAsync.
        /// </summary>
        private void OnSLIMS_GetProductCode_FromRIDOperationCompleted(object arg) {
            // Nothing is raised when cn is null.
            if ((this.cn != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cn(this, new SLIMS_GetProductCode_FromRIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetRegProdListForCPUID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SLIMS_GetRegProdListForCPUID(string Cpuid) {
            // Cpuid is sent as a plain string element, with no format check on the client.
            object[] results = this.Invoke("SLIMS_GetRegProdListForCPUID", new object[] {
                        Cpuid});
            // A null DataSet passes through the reference cast, so callers must check for it
            // before reading tables.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void SLIMS_GetRegProdListForCPUIDAsync(string Cpuid) {
            // Forwards with a null userState.
            this.SLIMS_GetRegProdListForCPUIDAsync(Cpuid, null);
        }
        
        /// <remarks/>
        public void SLIMS_GetRegProdListForCPUIDAsync(string Cpuid, object userState) {
            // Built on first use and kept for later calls.
            if ((this.SLIMS_GetRegProdListForCPUIDOperationCompleted == null)) {
                this.SLIMS_GetRegProdListForCPUIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetRegProdListForCPUIDOperationCompleted);
            }
            // The single Cpuid argument is wrapped in a one-element array for Invoke.
            this.InvokeAsync("SLIMS_GetRegProdListForCPUID", new object[] {
                        Cpuid}, this.SLIMS_GetRegProdListForCPUIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs through the captured synchronization context when the GetRegProdListForCPUID
        /// request completes.
        /// </summary>
        private void OnSLIMS_GetRegProdListForCPUIDOperationCompleted(object arg) {
            // If co is null, the finished call and any Error are discarded.
            if ((this.co != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw Results, Error, Cancelled and UserState to
                // SLIMS_GetRegProdListForCPUIDCompletedEventArgs, which holds the DataSet for the
                // handler.
                this.co(this, new SLIMS_GetRegProdListForCPUIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
