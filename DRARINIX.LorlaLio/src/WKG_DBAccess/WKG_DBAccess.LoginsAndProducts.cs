/*
 * Gives client code typed calls to a remote SOAP service for logins, companies, products and
 * license records, on top of SoapHttpClientProtocol, which turns each request and response into
 * XML. Each remote operation has a blocking method that calls Invoke and casts the first element
 * of the returned array. Most operations also have a pair of Async methods that call InvokeAsync
 * and return at once. When an async call finishes, a lazily created SendOrPostCallback field
 * routes it to a private On...Completed handler, which repackages the outcome as typed event args
 * for any attached listener. The name string given to Invoke and InvokeAsync must match the
 * method's name or its WebMethod MessageName, because the base class finds the SOAP binding by
 * that name.
 */
namespace DRARINIX.LorlaLio.WKG_DBAccess
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class WKG_DBAccess : SoapHttpClientProtocol
    {
        /// <summary>
        /// Starts the remote call in the background and returns at once; the outcome arrives later
        /// through OnSLIMS_GetLastErrorCodeOperationCompleted. userState travels unchanged to the
        /// completed event so a caller can tell concurrent calls apart, and it is also the key
        /// CancelAsync uses to cancel this call.
        /// </summary>
        public void SLIMS_GetLastErrorCodeAsync(object userState)
        {
            // The delegate is built only on the first async call and stored in the field, so later
            // calls reuse the same callback instead of allocating a new one each time.
            if (this.SLIMS_GetLastErrorCodeOperationCompleted == null)
            {
                this.SLIMS_GetLastErrorCodeOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetLastErrorCodeOperationCompleted);
            }
            // The empty array is the parameter list, because the remote operation takes no
            // arguments; it must still be an array, not null, since the base class serializes it
            // positionally.
            this.InvokeAsync("SLIMS_GetLastErrorCode", new object[0], this.SLIMS_GetLastErrorCodeOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when InvokeAsync finishes, whether the call succeeded, failed or was cancelled. The
        /// framework posts it back to the synchronization context that was current when the call
        /// started, so UI callers get it on their own thread.
        /// </summary>
        private void OnSLIMS_GetLastErrorCodeOperationCompleted(object arg)
        {
            // With no subscriber the outcome, including any error, is silently dropped; the remote
            // call has still run.
            if (this.SLIMS_GetLastErrorCodeCompleted != null)
            {
                // InvokeAsync always hands its completion callback an InvokeCompletedEventArgs, so
                // this cast matches what the base class passes in.
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Results holds the decoded return values, and Error holds the exception if the
                // call failed. Both are forwarded unchanged together with the cancel flag and the
                // caller's userState.
                this.SLIMS_GetLastErrorCodeCompleted(this, new SLIMS_GetLastErrorCodeCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Document/literal with wrapped parameters: the request body is one element named after
        /// the operation, and it holds one child element per argument. The first string becomes the
        /// SOAPAction header the server uses to route the call.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetLastErrorMessage", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string SLIMS_GetLastErrorMessage()
        {
            // Blocks until the HTTP response arrives. A SOAP fault returned by the server is
            // raised here as an exception rather than coming back as a value.
            object[] results = this.Invoke("SLIMS_GetLastErrorMessage", new object[0]);
            // Index 0 is the operation's return value. A null string from the service passes
            // through the cast as null.
            return (string) results[0];
        }

        public void SLIMS_GetLastErrorMessageAsync()
        {
            // Convenience overload with no caller state; it is the same as passing null as
            // userState.
            this.SLIMS_GetLastErrorMessageAsync(null);
        }

        public void SLIMS_GetLastErrorMessageAsync(object userState)
        {
            if (this.SLIMS_GetLastErrorMessageOperationCompleted == null)
            {
                this.SLIMS_GetLastErrorMessageOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetLastErrorMessageOperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetLastErrorMessage", new object[0], this.SLIMS_GetLastErrorMessageOperationCompleted, userState);
        }

        private void OnSLIMS_GetLastErrorMessageOperationCompleted(object arg)
        {
            if (this.SLIMS_GetLastErrorMessageCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SLIMS_GetLastErrorMessageCompleted(this, new SLIMS_GetLastErrorMessageCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Sends a table name and a constraint string to the service and returns its boolean
        /// verdict. The strings are passed through as given, with no checking on this side.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_SQLStorProc_CascadeDelete", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool SLIMS_SQLStorProc_CascadeDelete(string Str_TableName, string Str_Constraint)
        {
            // The array order must match the parameter order of the method above, because the
            // serializer maps values to XML elements by position: element 0 is Str_TableName and
            // element 1 is Str_Constraint.
            object[] results = this.Invoke("SLIMS_SQLStorProc_CascadeDelete", new object[] { Str_TableName, Str_Constraint });
            // Unboxing to bool means a missing or null result throws instead of reading as false,
            // so callers never see a false that only stands for "no answer".
            return (bool) results[0];
        }

        public void SLIMS_SQLStorProc_CascadeDeleteAsync(string Str_TableName, string Str_Constraint)
        {
            this.SLIMS_SQLStorProc_CascadeDeleteAsync(Str_TableName, Str_Constraint, null);
        }

        /// <summary>
        /// Builds the same argument array as the blocking version, so both paths send an identical
        /// request; a change to one array must be made in the other.
        /// </summary>
        public void SLIMS_SQLStorProc_CascadeDeleteAsync(string Str_TableName, string Str_Constraint, object userState)
        {
            if (this.SLIMS_SQLStorProc_CascadeDeleteOperationCompleted == null)
            {
                this.SLIMS_SQLStorProc_CascadeDeleteOperationCompleted = new SendOrPostCallback(this.OnSLIMS_SQLStorProc_CascadeDeleteOperationCompleted);
            }
            this.InvokeAsync("SLIMS_SQLStorProc_CascadeDelete", new object[] { Str_TableName, Str_Constraint }, this.SLIMS_SQLStorProc_CascadeDeleteOperationCompleted, userState);
        }

        private void OnSLIMS_SQLStorProc_CascadeDeleteOperationCompleted(object arg)
        {
            if (this.SLIMS_SQLStorProc_CascadeDeleteCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                // Completed listeners receive the boolean through the typed event args rather than
                // a return value, because the async methods themselves return void.
                this.SLIMS_SQLStorProc_CascadeDeleteCompleted(this, new SLIMS_SQLStorProc_CascadeDeleteCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Sends a login string and gets back a DataSet that the framework rebuilds from the XML in
        /// the response, including its tables and rows.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetLoginDetails", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SLIMS_GetLoginDetails(string Str_Login)
        {
            object[] results = this.Invoke("SLIMS_GetLoginDetails", new object[] { Str_Login });
            // If the service returns no DataSet element, the cast yields null rather than an empty
            // DataSet, so callers should check for null before reading Tables.
            return (DataSet) results[0];
        }

        public void SLIMS_GetLoginDetailsAsync(string Str_Login)
        {
            this.SLIMS_GetLoginDetailsAsync(Str_Login, null);
        }

        /// <summary>
        /// The single login string is wrapped in a one-element array; the same wrapping appears in
        /// the blocking call above.
        /// </summary>
        public void SLIMS_GetLoginDetailsAsync(string Str_Login, object userState)
        {
            if (this.SLIMS_GetLoginDetailsOperationCompleted == null)
            {
                this.SLIMS_GetLoginDetailsOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetLoginDetailsOperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetLoginDetails", new object[] { Str_Login }, this.SLIMS_GetLoginDetailsOperationCompleted, userState);
        }

        private void OnSLIMS_GetLoginDetailsOperationCompleted(object arg)
        {
            if (this.SLIMS_GetLoginDetailsCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SLIMS_GetLoginDetailsCompleted(this, new SLIMS_GetLoginDetailsCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Same shape as SLIMS_GetLoginDetails but takes a user ID string, so it maps to a separate
        /// remote operation with its own SOAPAction.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetLoginDetails_FromID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SLIMS_GetLoginDetails_FromID(string Str_UserID)
        {
            object[] results = this.Invoke("SLIMS_GetLoginDetails_FromID", new object[] { Str_UserID });
            return (DataSet) results[0];
        }

        public void SLIMS_GetLoginDetails_FromIDAsync(string Str_UserID)
        {
            this.SLIMS_GetLoginDetails_FromIDAsync(Str_UserID, null);
        }

        /// <summary>
        /// Shares no state with the other async methods except the base class's table of pending
        /// calls. Each operation has its own callback field and completed event, so listeners for
        /// one operation never see results of another.
        /// </summary>
        public void SLIMS_GetLoginDetails_FromIDAsync(string Str_UserID, object userState)
        {
            if (this.SLIMS_GetLoginDetails_FromIDOperationCompleted == null)
            {
                this.SLIMS_GetLoginDetails_FromIDOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetLoginDetails_FromIDOperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetLoginDetails_FromID", new object[] { Str_UserID }, this.SLIMS_GetLoginDetails_FromIDOperationCompleted, userState);
        }

        private void OnSLIMS_GetLoginDetails_FromIDOperationCompleted(object arg)
        {
            if (this.SLIMS_GetLoginDetails_FromIDCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SLIMS_GetLoginDetails_FromIDCompleted(this, new SLIMS_GetLoginDetails_FromIDCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Sends eight strings in one request, including Str_Active, which is passed as text rather
        /// than a bool. The service's boolean reply is returned as is.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_UpdateLoginDetails", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool SLIMS_UpdateLoginDetails(string userid, string Str_Login, string Str_Email, string Str_Company, string Str_Alt1, string Str_Alt2, string Str_Alt3, string Str_Active)
        {
            // The eight values are serialized strictly in this order: userid, login, email,
            // company, the three Alt fields, then the active flag. Swapping two same-typed
            // arguments compiles cleanly but sends the values to the wrong elements.
            object[] results = this.Invoke("SLIMS_UpdateLoginDetails", new object[] { userid, Str_Login, Str_Email, Str_Company, Str_Alt1, Str_Alt2, Str_Alt3, Str_Active });
            return (bool) results[0];
        }

        public void SLIMS_UpdateLoginDetailsAsync(string userid, string Str_Login, string Str_Email, string Str_Company, string Str_Alt1, string Str_Alt2, string Str_Alt3, string Str_Active)
        {
            this.SLIMS_UpdateLoginDetailsAsync(userid, Str_Login, Str_Email, Str_Company, Str_Alt1, Str_Alt2, Str_Alt3, Str_Active, null);
        }

        public void SLIMS_UpdateLoginDetailsAsync(string userid, string Str_Login, string Str_Email, string Str_Company, string Str_Alt1, string Str_Alt2, string Str_Alt3, string Str_Active, object userState)
        {
            if (this.SLIMS_UpdateLoginDetailsOperationCompleted == null)
            {
                this.SLIMS_UpdateLoginDetailsOperationCompleted = new SendOrPostCallback(this.OnSLIMS_UpdateLoginDetailsOperationCompleted);
            }
            // This array must list the same eight values in the same order as the blocking call,
            // or async and sync callers would update different fields.
            this.InvokeAsync("SLIMS_UpdateLoginDetails", new object[] { userid, Str_Login, Str_Email, Str_Company, Str_Alt1, Str_Alt2, Str_Alt3, Str_Active }, this.SLIMS_UpdateLoginDetailsOperationCompleted, userState);
        }

        private void OnSLIMS_UpdateLoginDetailsOperationCompleted(object arg)
        {
            if (this.SLIMS_UpdateLoginDetailsCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SLIMS_UpdateLoginDetailsCompleted(this, new SLIMS_UpdateLoginDetailsCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Takes only login, email and company, with no user ID, so it reaches a different remote
        /// operation from the eight-argument update.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_UpdateLoginDetails2", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool SLIMS_UpdateLoginDetails2(string Str_Login, string Str_Email, string Str_Company)
        {
            object[] results = this.Invoke("SLIMS_UpdateLoginDetails2", new object[] { Str_Login, Str_Email, Str_Company });
            return (bool) results[0];
        }

        public void SLIMS_UpdateLoginDetails2Async(string Str_Login, string Str_Email, string Str_Company)
        {
            this.SLIMS_UpdateLoginDetails2Async(Str_Login, Str_Email, Str_Company, null);
        }

        /// <summary>
        /// Stores its callback in its own field, separate from the eight-argument update, so both
        /// kinds of update can run at the same time without mixing results.
        /// </summary>
        public void SLIMS_UpdateLoginDetails2Async(string Str_Login, string Str_Email, string Str_Company, object userState)
        {
            if (this.SLIMS_UpdateLoginDetails2OperationCompleted == null)
            {
                this.SLIMS_UpdateLoginDetails2OperationCompleted = new SendOrPostCallback(this.OnSLIMS_UpdateLoginDetails2OperationCompleted);
            }
            this.InvokeAsync("SLIMS_UpdateLoginDetails2", new object[] { Str_Login, Str_Email, Str_Company }, this.SLIMS_UpdateLoginDetails2OperationCompleted, userState);
        }

        private void OnSLIMS_UpdateLoginDetails2OperationCompleted(object arg)
        {
            if (this.SLIMS_UpdateLoginDetails2Completed != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SLIMS_UpdateLoginDetails2Completed(this, new SLIMS_UpdateLoginDetails2CompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// RequestElementName and ResponseElementName override the wrapper element names. On the
        /// wire this overload becomes SLIMS_GetUserLicenseDetails_FromUserID, and the return value
        /// is read from the SLIMS_GetUserLicenseDetails_FromUserIDResult element.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetUserLicenseDetails_FromUserID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped, RequestElementName="SLIMS_GetUserLicenseDetails_FromUserID", ResponseElementName="SLIMS_GetUserLicenseDetails_FromUserIDResponse")]
        [return: XmlElement("SLIMS_GetUserLicenseDetails_FromUserIDResult")]
        public DataSet SLIMS_GetUserLicenseDetails(string Str_UserID)
        {
            // This overload has no MessageName, so the base class knows it by its C# name, and
            // that name is the string passed here.
            object[] results = this.Invoke("SLIMS_GetUserLicenseDetails", new object[] { Str_UserID });
            return (DataSet) results[0];
        }

        public void SLIMS_GetUserLicenseDetailsAsync(string Str_UserID)
        {
            this.SLIMS_GetUserLicenseDetailsAsync(Str_UserID, null);
        }

        /// <summary>
        /// These async names have no numeric suffix; the suffixed names below belong to the other
        /// two overloads of the same C# method.
        /// </summary>
        public void SLIMS_GetUserLicenseDetailsAsync(string Str_UserID, object userState)
        {
            if (this.SLIMS_GetUserLicenseDetailsOperationCompleted == null)
            {
                this.SLIMS_GetUserLicenseDetailsOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetUserLicenseDetailsOperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetUserLicenseDetails", new object[] { Str_UserID }, this.SLIMS_GetUserLicenseDetailsOperationCompleted, userState);
        }

        private void OnSLIMS_GetUserLicenseDetailsOperationCompleted(object arg)
        {
            if (this.SLIMS_GetUserLicenseDetailsCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SLIMS_GetUserLicenseDetailsCompleted(this, new SLIMS_GetUserLicenseDetailsCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// This overload and the next both share the C# name SLIMS_GetUserLicenseDetails.
        /// MessageName gives each a distinct identity, here SLIMS_GetUserLicenseDetails1, while the
        /// XML wrapper is still named SLIMS_GetUserLicenseDetails_FromCPUID.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetUserLicenseDetails_FromCPUID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped, RequestElementName="SLIMS_GetUserLicenseDetails_FromCPUID", ResponseElementName="SLIMS_GetUserLicenseDetails_FromCPUIDResponse")]
        [return: XmlElement("SLIMS_GetUserLicenseDetails_FromCPUIDResult")]
        [WebMethod(MessageName="SLIMS_GetUserLicenseDetails1")]
        public DataSet SLIMS_GetUserLicenseDetails(string Str_UserID, string Str_PCode, string Str_CPUID)
        {
            // Passing the MessageName instead of the C# name makes the base class choose this
            // three-argument overload's binding; passing the plain name would pick the user-ID
            // overload's metadata.
            object[] results = this.Invoke("SLIMS_GetUserLicenseDetails1", new object[] { Str_UserID, Str_PCode, Str_CPUID });
            return (DataSet) results[0];
        }

        public void SLIMS_GetUserLicenseDetails1Async(string Str_UserID, string Str_PCode, string Str_CPUID)
        {
            this.SLIMS_GetUserLicenseDetails1Async(Str_UserID, Str_PCode, Str_CPUID, null);
        }

        /// <summary>
        /// The Async methods take the numeric suffix because each overload needs its own callback
        /// field and completed event, and C# overloads cannot share one event per signature.
        /// </summary>
        public void SLIMS_GetUserLicenseDetails1Async(string Str_UserID, string Str_PCode, string Str_CPUID, object userState)
        {
            if (this.SLIMS_GetUserLicenseDetails1OperationCompleted == null)
            {
                this.SLIMS_GetUserLicenseDetails1OperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetUserLicenseDetails1OperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetUserLicenseDetails1", new object[] { Str_UserID, Str_PCode, Str_CPUID }, this.SLIMS_GetUserLicenseDetails1OperationCompleted, userState);
        }

        private void OnSLIMS_GetUserLicenseDetails1OperationCompleted(object arg)
        {
            if (this.SLIMS_GetUserLicenseDetails1Completed != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SLIMS_GetUserLicenseDetails1Completed(this, new SLIMS_GetUserLicenseDetails1CompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Two-string overload keyed by MessageName SLIMS_GetUserLicenseDetails2. Its wrapper
        /// element is SLIMS_GetUserLicenseDetails_FromProd, so it sends only a product code and a
        /// CPU ID.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetUserLicenseDetails_FromProd", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped, RequestElementName="SLIMS_GetUserLicenseDetails_FromProd", ResponseElementName="SLIMS_GetUserLicenseDetails_FromProdResponse")]
        [return: XmlElement("SLIMS_GetUserLicenseDetails_FromProdResult")]
        [WebMethod(MessageName="SLIMS_GetUserLicenseDetails2")]
        public DataSet SLIMS_GetUserLicenseDetails(string Str_PCode, string Str_CPUID)
        {
            // Uses the suffix 2 name for the same reason as the three-argument overload; the value
            // order is Str_PCode, then Str_CPUID.
            object[] results = this.Invoke("SLIMS_GetUserLicenseDetails2", new object[] { Str_PCode, Str_CPUID });
            return (DataSet) results[0];
        }

        public void SLIMS_GetUserLicenseDetails2Async(string Str_PCode, string Str_CPUID)
        {
            this.SLIMS_GetUserLicenseDetails2Async(Str_PCode, Str_CPUID, null);
        }

        /// <summary>
        /// Pairs with OnSLIMS_GetUserLicenseDetails2OperationCompleted, which builds
        /// SLIMS_GetUserLicenseDetails2CompletedEventArgs, so listeners must subscribe to the
        /// suffix 2 event to see these results.
        /// </summary>
        public void SLIMS_GetUserLicenseDetails2Async(string Str_PCode, string Str_CPUID, object userState)
        {
            if (this.SLIMS_GetUserLicenseDetails2OperationCompleted == null)
            {
                this.SLIMS_GetUserLicenseDetails2OperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetUserLicenseDetails2OperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetUserLicenseDetails2", new object[] { Str_PCode, Str_CPUID }, this.SLIMS_GetUserLicenseDetails2OperationCompleted, userState);
        }

        private void OnSLIMS_GetUserLicenseDetails2OperationCompleted(object arg)
        {
            if (this.SLIMS_GetUserLicenseDetails2Completed != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SLIMS_GetUserLicenseDetails2Completed(this, new SLIMS_GetUserLicenseDetails2CompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Takes no arguments and returns the whole company list as a DataSet; the size of the
        /// response depends only on the server's data.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetCompanyList", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SLIMS_GetCompanyList()
        {
            object[] results = this.Invoke("SLIMS_GetCompanyList", new object[0]);
            return (DataSet) results[0];
        }

        public void SLIMS_GetCompanyListAsync()
        {
            this.SLIMS_GetCompanyListAsync(null);
        }

        /// <summary>
        /// A null userState here is passed to InvokeAsync as is, and listeners receive null in the
        /// event args' UserState.
        /// </summary>
        public void SLIMS_GetCompanyListAsync(object userState)
        {
            if (this.SLIMS_GetCompanyListOperationCompleted == null)
            {
                this.SLIMS_GetCompanyListOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetCompanyListOperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetCompanyList", new object[0], this.SLIMS_GetCompanyListOperationCompleted, userState);
        }

        private void OnSLIMS_GetCompanyListOperationCompleted(object arg)
        {
            if (this.SLIMS_GetCompanyListCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SLIMS_GetCompanyListCompleted(this, new SLIMS_GetCompanyListCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Argument-free fetch of the product list, shaped like SLIMS_GetCompanyList but routed by
        /// its own SOAPAction.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetProducts", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SLIMS_GetProducts()
        {
            object[] results = this.Invoke("SLIMS_GetProducts", new object[0]);
            return (DataSet) results[0];
        }

        public void SLIMS_GetProductsAsync()
        {
            this.SLIMS_GetProductsAsync(null);
        }

        public void SLIMS_GetProductsAsync(object userState)
        {
            if (this.SLIMS_GetProductsOperationCompleted == null)
            {
                this.SLIMS_GetProductsOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetProductsOperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetProducts", new object[0], this.SLIMS_GetProductsOperationCompleted, userState);
        }

        private void OnSLIMS_GetProductsOperationCompleted(object arg)
        {
            if (this.SLIMS_GetProductsCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SLIMS_GetProductsCompleted(this, new SLIMS_GetProductsCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Sends a product code and a version string and returns the matching details as a DataSet.
        /// Both values are positional, so code comes before version.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetProductDetails", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SLIMS_GetProductDetails(string Str_PCode, string Str_PVer)
        {
            object[] results = this.Invoke("SLIMS_GetProductDetails", new object[] { Str_PCode, Str_PVer });
            return (DataSet) results[0];
        }

        public void SLIMS_GetProductDetailsAsync(string Str_PCode, string Str_PVer)
        {
            this.SLIMS_GetProductDetailsAsync(Str_PCode, Str_PVer, null);
        }

        public void SLIMS_GetProductDetailsAsync(string Str_PCode, string Str_PVer, object userState)
        {
            if (this.SLIMS_GetProductDetailsOperationCompleted == null)
            {
                this.SLIMS_GetProductDetailsOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetProductDetailsOperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetProductDetails", new object[] { Str_PCode, Str_PVer }, this.SLIMS_GetProductDetailsOperationCompleted, userState);
        }

        /// <summary>
        /// Same steps as the other completion handlers: it checks a member for null and, if set,
        /// passes it this instance and a SLIMS_GetProductDetailsCompletedEventArgs built from the
        /// finished call.
        /// </summary>
        private void OnSLIMS_GetProductDetailsOperationCompleted(object arg)
        {
            if (this.ab != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.ab(this, new SLIMS_GetProductDetailsCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Sends only a product code and returns a DataSet of that product's versions. A version
        /// string from it can then be passed to SLIMS_GetProductDetails.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetProductVersions", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SLIMS_GetProductVersions(string Str_PCode)
        {
            object[] results = this.Invoke("SLIMS_GetProductVersions", new object[] { Str_PCode });
            return (DataSet) results[0];
        }

        public void SLIMS_GetProductVersionsAsync(string Str_PCode)
        {
            this.SLIMS_GetProductVersionsAsync(Str_PCode, null);
        }

        public void SLIMS_GetProductVersionsAsync(string Str_PCode, object userState)
        {
            if (this.SLIMS_GetProductVersionsOperationCompleted == null)
            {
                this.SLIMS_GetProductVersionsOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetProductVersionsOperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetProductVersions", new object[] { Str_PCode }, this.SLIMS_GetProductVersionsOperationCompleted, userState);
        }

        /// <summary>
        /// Completion for the versions call, repackaged as
        /// SLIMS_GetProductVersionsCompletedEventArgs; a cancelled or failed call still arrives
        /// here, carrying its Cancelled flag or Error.
        /// </summary>
        private void OnSLIMS_GetProductVersionsOperationCompleted(object arg)
        {
            if (this.ac != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.ac(this, new SLIMS_GetProductVersionsCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Sends a license ID string and returns its history as a DataSet; the ID is passed as
        /// text, with no checks on this side.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetLicenseHistory", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SLIMS_GetLicenseHistory(string Str_LicID)
        {
            object[] results = this.Invoke("SLIMS_GetLicenseHistory", new object[] { Str_LicID });
            return (DataSet) results[0];
        }

        public void SLIMS_GetLicenseHistoryAsync(string Str_LicID)
        {
            this.SLIMS_GetLicenseHistoryAsync(Str_LicID, null);
        }

        public void SLIMS_GetLicenseHistoryAsync(string Str_LicID, object userState)
        {
            if (this.SLIMS_GetLicenseHistoryOperationCompleted == null)
            {
                this.SLIMS_GetLicenseHistoryOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetLicenseHistoryOperationCompleted);
            }
            this.InvokeAsync("SLIMS_GetLicenseHistory", new object[] { Str_LicID }, this.SLIMS_GetLicenseHistoryOperationCompleted, userState);
        }

        /// <summary>
        /// Completion for the license-history call, repackaged as
        /// SLIMS_GetLicenseHistoryCompletedEventArgs with the same four values forwarded.
        /// </summary>
        private void OnSLIMS_GetLicenseHistoryOperationCompleted(object arg)
        {
            if (this.ad != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.ad(this, new SLIMS_GetLicenseHistoryCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        /// <summary>
        /// Same single license ID argument as SLIMS_GetLicenseHistory, but it is routed by its own
        /// SOAPAction to a different remote operation.
        /// </summary>
        [SoapDocumentMethod("http://www.vendor.example/WebKeygen/SLIMS_GetLicenseMoveHistory", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet SLIMS_GetLicenseMoveHistory(string Str_LicID)
        {
            object[] results = this.Invoke("SLIMS_GetLicenseMoveHistory", new object[] { Str_LicID });
            return (DataSet) results[0];
        }

        public void SLIMS_GetLicenseMoveHistoryAsync(string Str_LicID)
        {
            this.SLIMS_GetLicenseMoveHistoryAsync(Str_LicID, null);
        }

        /// <summary>
        /// As with the other operations, the callback field is set once and then reused for every
        /// later move-history request.
        /// </summary>
        public void SLIMS_GetLicenseMoveHistoryAsync(string Str_LicID, object userState)
        {
            if (this.SLIMS_GetLicenseMoveHistoryOperationCompleted == null)
            {
                this.SLIMS_GetLicenseMoveHistoryOperationCompleted = new SendOrPostCallback(this.OnSLIMS_GetLicenseMoveHistoryOperationCompleted);
            }
            // Hands the license ID and the stored callback to the base class. The method returns
            // before any network work finishes, so any failure reaches the caller later, through
            // the callback.
            this.InvokeAsync("SLIMS_GetLicenseMoveHistory", new object[] { Str_LicID }, this.SLIMS_GetLicenseMoveHistoryOperationCompleted, userState);
        }
    }
}
