/*
 * Exposes remote SOAP operations over users, licenses, orders and license history as typed calls
 * on the partial proxy class. Each operation follows one pattern: a blocking method passes its
 * arguments, in declared order, to Invoke under the operation's name and casts the first result
 * element to DataSet or bool. A pair of Async overloads lazily creates a per-operation
 * SendOrPostCallback field and hands the same argument array to InvokeAsync. A private
 * On...OperationCompleted handler then unpacks the InvokeCompletedEventArgs and, if its matching
 * field (ae through at) is set, calls it with a typed completed-args object. The blocking path
 * reports faults as exceptions thrown from Invoke, while the asynchronous path carries them in
 * Error.
 */
namespace DRARINIX.LorlaLio.WKG_DBAccess {
        public partial class WKG_DBAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {
            
            /// <summary>
            /// Runs once an asynchronous license-move-history call finishes; arg is the
            /// InvokeCompletedEventArgs that InvokeAsync built, which is why the unchecked cast
            /// below holds for callbacks registered through this proxy.
            /// </summary>
            private void OnSLIMS_GetLicenseMoveHistoryOperationCompleted(object arg) {
                // When ae is null the outcome is dropped silently, including any Error it carries,
                // so ae must be set before the call is started if the result matters.
                if ((this.ae != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Results, Error, Cancelled and UserState are passed through unchanged, so the
                    // receiver must check Error and Cancelled before reading a result, and can use
                    // UserState to tell overlapping calls apart.
                    this.ae(this, new SLIMS_GetLicenseMoveHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// The action URI and both namespaces must match the service's contract exactly;
            /// Literal use with Wrapped parameters means the arguments travel as child elements of
            /// one element named for the operation, and the reply is unwrapped the same way.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetOrderDetailsList", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public System.Data.DataSet SLIMS_GetOrderDetailsList() {
                // Invoke finds this method's SOAP metadata through the name string, so the string
                // must equal the C# method name; the empty array matches the operation's empty
                // parameter list. A SOAP fault or transport failure is thrown from here.
                object[] results = this.Invoke("SLIMS_GetOrderDetailsList", new object[0]);
                // results[0] is the single unwrapped return value; if it deserializes as null, the
                // cast to DataSet yields null rather than throwing, so callers should test for
                // null before reading tables.
                return ((System.Data.DataSet)(results[0]));
            }
            
            /// <summary>
            /// Forwards with a null userState, so its completion cannot be told apart by UserState
            /// from another pending call of this operation.
            /// </summary>
            public void SLIMS_GetOrderDetailsListAsync() {
                this.SLIMS_GetOrderDetailsListAsync(null);
            }
            
            public void SLIMS_GetOrderDetailsListAsync(object userState) {
                // The callback is built on first use and kept in the field, so later calls of this
                // operation reuse one delegate instead of allocating a new one each time.
                if ((this.SLIMS_GetOrderDetailsListOperationCompleted == null)) {
                    this.SLIMS_GetOrderDetailsListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetOrderDetailsListOperationCompleted);
                }
                // Returns at once; the response later reaches
                // OnSLIMS_GetOrderDetailsListOperationCompleted through the callback, posted via
                // the synchronization context captured when the call started, with userState
                // echoed back.
                this.InvokeAsync("SLIMS_GetOrderDetailsList", new object[0], this.SLIMS_GetOrderDetailsListOperationCompleted, userState);
            }
            
            /// <summary>
            /// Mirrors the other completion handlers, but raises af; the cast relies on arg coming
            /// from InvokeAsync.
            /// </summary>
            private void OnSLIMS_GetOrderDetailsListOperationCompleted(object arg) {
                // Skipping the call when af is null means nothing observes a failure of this
                // request.
                if ((this.af != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // The typed args object receives the raw Results array, and Error is non-null
                    // in place of a thrown exception when the call failed.
                    this.af(this, new SLIMS_GetOrderDetailsListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// Request and response share one namespace, and the wrapped request element carries
            /// one child per parameter, named after the C# parameters.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetCurrentActiveLicenseForProduct", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public System.Data.DataSet SLIMS_GetCurrentActiveLicenseForProduct(string Str_PCode, string Str_CPUID) {
                // Serialization is positional against the method's parameters: Str_PCode goes
                // first and Str_CPUID second, so reordering the array would send each value under
                // the other's element name.
                object[] results = this.Invoke("SLIMS_GetCurrentActiveLicenseForProduct", new object[] {
                            Str_PCode,
                            Str_CPUID});
                // A DataSet is returned whole; if the service sends back no value, this yields
                // null, not an empty DataSet.
                return ((System.Data.DataSet)(results[0]));
            }
            
            public void SLIMS_GetCurrentActiveLicenseForProductAsync(string Str_PCode, string Str_CPUID) {
                // Forwards the product code and CPU identifier unchanged, adding a null userState.
                this.SLIMS_GetCurrentActiveLicenseForProductAsync(Str_PCode, Str_CPUID, null);
            }
            
            public void SLIMS_GetCurrentActiveLicenseForProductAsync(string Str_PCode, string Str_CPUID, object userState) {
                // Lazy creation keeps one SendOrPostCallback per proxy instance for this
                // operation, shared by every asynchronous call of it.
                if ((this.SLIMS_GetCurrentActiveLicenseForProductOperationCompleted == null)) {
                    this.SLIMS_GetCurrentActiveLicenseForProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetCurrentActiveLicenseForProductOperationCompleted);
                }
                // The argument array must keep the same order as the blocking call, because
                // InvokeAsync maps it against the same method metadata looked up by name.
                this.InvokeAsync("SLIMS_GetCurrentActiveLicenseForProduct", new object[] {
                            Str_PCode,
                            Str_CPUID}, this.SLIMS_GetCurrentActiveLicenseForProductOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for the active-license query; ag receives the outcome, if set.
            /// </summary>
            private void OnSLIMS_GetCurrentActiveLicenseForProductOperationCompleted(object arg) {
                // With ag unset the callback still runs, but its result is discarded.
                if ((this.ag != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Cancelled is true when the call was aborted, and the caller should then not
                    // read a result.
                    this.ag(this, new SLIMS_GetCurrentActiveLicenseForProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// The wrapped request for this operation carries seven string elements named licid
            /// through edate.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_InsertLicHistory", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_InsertLicHistory(string licid, string pcode, string ver, string keycode, string CPUID, string sdate, string edate) {
                // Every value, dates included, is sent as a string, so sdate and edate reach the
                // service in whatever text form the caller formatted; this proxy does no parsing
                // or validation.
                object[] results = this.Invoke("SLIMS_InsertLicHistory", new object[] {
                            licid,
                            pcode,
                            ver,
                            keycode,
                            CPUID,
                            sdate,
                            edate});
                // Unboxing to bool throws NullReferenceException if results[0] is null; a false
                // value is the service's own answer and raises no exception.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_InsertLicHistoryAsync(string licid, string pcode, string ver, string keycode, string CPUID, string sdate, string edate) {
                // Same seven arguments in the same order, with a null userState appended.
                this.SLIMS_InsertLicHistoryAsync(licid, pcode, ver, keycode, CPUID, sdate, edate, null);
            }
            
            public void SLIMS_InsertLicHistoryAsync(string licid, string pcode, string ver, string keycode, string CPUID, string sdate, string edate, object userState) {
                // Initialised once and then reused, exactly as for the other operations.
                if ((this.SLIMS_InsertLicHistoryOperationCompleted == null)) {
                    this.SLIMS_InsertLicHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_InsertLicHistoryOperationCompleted);
                }
                // Order here must match the blocking overload, since both are serialized against
                // the same parameter list.
                this.InvokeAsync("SLIMS_InsertLicHistory", new object[] {
                            licid,
                            pcode,
                            ver,
                            keycode,
                            CPUID,
                            sdate,
                            edate}, this.SLIMS_InsertLicHistoryOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for the history insert; ah is called with the typed args when set.
            /// </summary>
            private void OnSLIMS_InsertLicHistoryOperationCompleted(object arg) {
                // A null ah leaves a failed insert unreported on the asynchronous path.
                if ((this.ah != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Error carries what Invoke would have thrown on the blocking path.
                    this.ah(this, new SLIMS_InsertLicHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// Takes no parameters, so the wrapped request is an empty element named for the
            /// operation.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_GetUsersList", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public System.Data.DataSet SLIMS_GetUsersList() {
                // The name string must match this method's name, or Invoke cannot find the SOAP
                // metadata for it.
                object[] results = this.Invoke("SLIMS_GetUsersList", new object[0]);
                // Null from the service becomes a null DataSet here.
                return ((System.Data.DataSet)(results[0]));
            }
            
            public void SLIMS_GetUsersListAsync() {
                // Forwards with a null userState.
                this.SLIMS_GetUsersListAsync(null);
            }
            
            public void SLIMS_GetUsersListAsync(object userState) {
                // The callback field is filled on first use only.
                if ((this.SLIMS_GetUsersListOperationCompleted == null)) {
                    this.SLIMS_GetUsersListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_GetUsersListOperationCompleted);
                }
                // The empty object array matches the parameterless operation.
                this.InvokeAsync("SLIMS_GetUsersList", new object[0], this.SLIMS_GetUsersListOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for the user list; ai receives the typed args.
            /// </summary>
            private void OnSLIMS_GetUsersListOperationCompleted(object arg) {
                // Does nothing visible when ai is null.
                if ((this.ai != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // UserState comes back as the caller passed it, which lets one handler serve
                    // several pending calls.
                    this.ai(this, new SLIMS_GetUsersListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// Parameter names become the XML element names in the wrapped request, so renaming a
            /// C# parameter changes what the service receives even when the value and order stay
            /// the same.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_MoveLicense", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_MoveLicense(string userid, string licid, string oldpcuid, string newcpuid) {
                // Four strings sent in order: userid, licid, then the old and new CPU identifiers.
                object[] results = this.Invoke("SLIMS_MoveLicense", new object[] {
                            userid,
                            licid,
                            oldpcuid,
                            newcpuid});
                // A true or false result is the service's verdict; a null result makes this
                // unboxing throw.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_MoveLicenseAsync(string userid, string licid, string oldpcuid, string newcpuid) {
                // Forwards all four identifiers with a null userState.
                this.SLIMS_MoveLicenseAsync(userid, licid, oldpcuid, newcpuid, null);
            }
            
            public void SLIMS_MoveLicenseAsync(string userid, string licid, string oldpcuid, string newcpuid, object userState) {
                // One callback per proxy instance for this operation.
                if ((this.SLIMS_MoveLicenseOperationCompleted == null)) {
                    this.SLIMS_MoveLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_MoveLicenseOperationCompleted);
                }
                // Same positional order as the blocking call.
                this.InvokeAsync("SLIMS_MoveLicense", new object[] {
                            userid,
                            licid,
                            oldpcuid,
                            newcpuid}, this.SLIMS_MoveLicenseOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for the license move; aj is called when set.
            /// </summary>
            private void OnSLIMS_MoveLicenseOperationCompleted(object arg) {
                // With aj unset, the outcome of the move is not observed.
                if ((this.aj != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Receivers should check Error before reading the bool result.
                    this.aj(this, new SLIMS_MoveLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// Takes two typed bools alongside the four strings, sent as boolean elements rather
            /// than as text the caller formats.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_MoveLicense_Options", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_MoveLicense_Options(string userid, string licid, string oldcpuid, string newcpuid, bool SaveHistory, bool DecMaxMoves) {
                // For example, SaveHistory=true and DecMaxMoves=false are sent as SaveHistory true
                // and DecMaxMoves false in the fifth and sixth elements; what the service does
                // with them is decided on its side.
                object[] results = this.Invoke("SLIMS_MoveLicense_Options", new object[] {
                            userid,
                            licid,
                            oldcpuid,
                            newcpuid,
                            SaveHistory,
                            DecMaxMoves});
                // The bool result unboxes like the other mutating calls and throws if it is null.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_MoveLicense_OptionsAsync(string userid, string licid, string oldcpuid, string newcpuid, bool SaveHistory, bool DecMaxMoves) {
                // Passes both flags through unchanged, with a null userState.
                this.SLIMS_MoveLicense_OptionsAsync(userid, licid, oldcpuid, newcpuid, SaveHistory, DecMaxMoves, null);
            }
            
            public void SLIMS_MoveLicense_OptionsAsync(string userid, string licid, string oldcpuid, string newcpuid, bool SaveHistory, bool DecMaxMoves, object userState) {
                // Lazily created and reused.
                if ((this.SLIMS_MoveLicense_OptionsOperationCompleted == null)) {
                    this.SLIMS_MoveLicense_OptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_MoveLicense_OptionsOperationCompleted);
                }
                // The flags stay in fifth and sixth position to match the parameter list.
                this.InvokeAsync("SLIMS_MoveLicense_Options", new object[] {
                            userid,
                            licid,
                            oldcpuid,
                            newcpuid,
                            SaveHistory,
                            DecMaxMoves}, this.SLIMS_MoveLicense_OptionsOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for the optioned move; ak receives the typed args.
            /// </summary>
            private void OnSLIMS_MoveLicense_OptionsOperationCompleted(object arg) {
                // No effect when ak is null.
                if ((this.ak != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Cancelled and Error come straight from InvokeAsync.
                    this.ak(this, new SLIMS_MoveLicense_OptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// newval is declared as a string, so the request carries whatever text the caller
            /// gives.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_SetMaxMoves", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_SetMaxMoves(string userid, string licid, string newval) {
                // For example, newval "5" goes out as the text 5; a non-numeric string also goes
                // out unchecked, and any rejection can come only from the service.
                object[] results = this.Invoke("SLIMS_SetMaxMoves", new object[] {
                            userid,
                            licid,
                            newval});
                // Unboxes the service's bool; null would throw here.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_SetMaxMovesAsync(string userid, string licid, string newval) {
                // Forwards with a null userState.
                this.SLIMS_SetMaxMovesAsync(userid, licid, newval, null);
            }
            
            public void SLIMS_SetMaxMovesAsync(string userid, string licid, string newval, object userState) {
                // Callback created on first use.
                if ((this.SLIMS_SetMaxMovesOperationCompleted == null)) {
                    this.SLIMS_SetMaxMovesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_SetMaxMovesOperationCompleted);
                }
                // Argument order matches the blocking overload.
                this.InvokeAsync("SLIMS_SetMaxMoves", new object[] {
                            userid,
                            licid,
                            newval}, this.SLIMS_SetMaxMovesOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for the max-moves update; al is called when set.
            /// </summary>
            private void OnSLIMS_SetMaxMovesOperationCompleted(object arg) {
                // With al null, the outcome is dropped.
                if ((this.al != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Results pass through untouched to the typed args.
                    this.al(this, new SLIMS_SetMaxMovesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// Same wrapped literal shape, with three string parameters.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_UpdateMaintenance", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_UpdateMaintenance(string userid, string licid, string mdate) {
                // mdate is sent as the caller's string, so its format is the caller's
                // responsibility.
                object[] results = this.Invoke("SLIMS_UpdateMaintenance", new object[] {
                            userid,
                            licid,
                            mdate});
                // Bool result unboxed; a null reply throws.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_UpdateMaintenanceAsync(string userid, string licid, string mdate) {
                // Forwards with a null userState.
                this.SLIMS_UpdateMaintenanceAsync(userid, licid, mdate, null);
            }
            
            public void SLIMS_UpdateMaintenanceAsync(string userid, string licid, string mdate, object userState) {
                // Reuses one callback per proxy instance.
                if ((this.SLIMS_UpdateMaintenanceOperationCompleted == null)) {
                    this.SLIMS_UpdateMaintenanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_UpdateMaintenanceOperationCompleted);
                }
                // Positional order must stay userid, licid, mdate.
                this.InvokeAsync("SLIMS_UpdateMaintenance", new object[] {
                            userid,
                            licid,
                            mdate}, this.SLIMS_UpdateMaintenanceOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for the maintenance update; am is called when set.
            /// </summary>
            private void OnSLIMS_UpdateMaintenanceOperationCompleted(object arg) {
                // Nothing happens when am is null.
                if ((this.am != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Error is set on failure instead of an exception being thrown.
                    this.am(this, new SLIMS_UpdateMaintenanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// Takes only the license identifier.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_UpgradeVersionForLicID", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_UpgradeVersionForLicID(string licid) {
                // A one-element array matches the single parameter.
                object[] results = this.Invoke("SLIMS_UpgradeVersionForLicID", new object[] {
                            licid});
                // Unboxes the bool reply; a null reply throws.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_UpgradeVersionForLicIDAsync(string licid) {
                // Forwards with a null userState.
                this.SLIMS_UpgradeVersionForLicIDAsync(licid, null);
            }
            
            public void SLIMS_UpgradeVersionForLicIDAsync(string licid, object userState) {
                // Created once and reused.
                if ((this.SLIMS_UpgradeVersionForLicIDOperationCompleted == null)) {
                    this.SLIMS_UpgradeVersionForLicIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_UpgradeVersionForLicIDOperationCompleted);
                }
                // Single-argument array, as in the blocking call.
                this.InvokeAsync("SLIMS_UpgradeVersionForLicID", new object[] {
                            licid}, this.SLIMS_UpgradeVersionForLicIDOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for the version upgrade; an is called when set.
            /// </summary>
            private void OnSLIMS_UpgradeVersionForLicIDOperationCompleted(object arg) {
                // With an unset, the outcome is discarded.
                if ((this.an != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // UserState is echoed so callers can match replies to requests.
                    this.an(this, new SLIMS_UpgradeVersionForLicIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// lictime travels as a string, like the other date and time values in this class.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_UpdateLicTime", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_UpdateLicTime(string userid, string licid, string lictime) {
                // Order is userid, licid, lictime; the service receives lictime exactly as passed.
                object[] results = this.Invoke("SLIMS_UpdateLicTime", new object[] {
                            userid,
                            licid,
                            lictime});
                // Bool result unboxed; a null reply throws.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_UpdateLicTimeAsync(string userid, string licid, string lictime) {
                // Forwards with a null userState.
                this.SLIMS_UpdateLicTimeAsync(userid, licid, lictime, null);
            }
            
            public void SLIMS_UpdateLicTimeAsync(string userid, string licid, string lictime, object userState) {
                // Lazy, one-time callback creation.
                if ((this.SLIMS_UpdateLicTimeOperationCompleted == null)) {
                    this.SLIMS_UpdateLicTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_UpdateLicTimeOperationCompleted);
                }
                // Same order as the blocking overload.
                this.InvokeAsync("SLIMS_UpdateLicTime", new object[] {
                            userid,
                            licid,
                            lictime}, this.SLIMS_UpdateLicTimeOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for the license-time update; ao is called when set.
            /// </summary>
            private void OnSLIMS_UpdateLicTimeOperationCompleted(object arg) {
                // No effect without ao.
                if ((this.ao != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Receivers should read Error and Cancelled first.
                    this.ao(this, new SLIMS_UpdateLicTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// Both lictime and maxusers are strings here, so numeric values must be formatted by
            /// the caller.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_UpdateFloatingLic", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_UpdateFloatingLic(string userid, string licid, string lictime, string maxusers) {
                // For example, maxusers "10" is sent as the text 10 in the fourth element, after
                // lictime.
                object[] results = this.Invoke("SLIMS_UpdateFloatingLic", new object[] {
                            userid,
                            licid,
                            lictime,
                            maxusers});
                // Unboxes the bool reply; a null reply throws.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_UpdateFloatingLicAsync(string userid, string licid, string lictime, string maxusers) {
                // Forwards with a null userState.
                this.SLIMS_UpdateFloatingLicAsync(userid, licid, lictime, maxusers, null);
            }
            
            public void SLIMS_UpdateFloatingLicAsync(string userid, string licid, string lictime, string maxusers, object userState) {
                // Created on first use.
                if ((this.SLIMS_UpdateFloatingLicOperationCompleted == null)) {
                    this.SLIMS_UpdateFloatingLicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_UpdateFloatingLicOperationCompleted);
                }
                // Positional order is kept identical to the blocking call.
                this.InvokeAsync("SLIMS_UpdateFloatingLic", new object[] {
                            userid,
                            licid,
                            lictime,
                            maxusers}, this.SLIMS_UpdateFloatingLicOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for the floating-license update; ap is called when set.
            /// </summary>
            private void OnSLIMS_UpdateFloatingLicOperationCompleted(object arg) {
                // Silent when ap is null.
                if ((this.ap != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Passes Results, Error, Cancelled and UserState on unchanged.
                    this.ap(this, new SLIMS_UpdateFloatingLicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// Unlike most mutating calls here, this one returns a DataSet instead of a bool.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_AddNewUser", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public System.Data.DataSet SLIMS_AddNewUser(string Str_Login, string Str_Email, string Str_Company, string Str_Alt1, string Str_Alt2, string Str_Alt3, string Str_Active) {
                // Seven strings in fixed order, login first and the active flag last; Str_Active
                // is text, not a bool, so its form is up to the caller.
                object[] results = this.Invoke("SLIMS_AddNewUser", new object[] {
                            Str_Login,
                            Str_Email,
                            Str_Company,
                            Str_Alt1,
                            Str_Alt2,
                            Str_Alt3,
                            Str_Active});
                // Null from the service becomes a null DataSet, so callers must check before
                // reading rows.
                return ((System.Data.DataSet)(results[0]));
            }
            
            public void SLIMS_AddNewUserAsync(string Str_Login, string Str_Email, string Str_Company, string Str_Alt1, string Str_Alt2, string Str_Alt3, string Str_Active) {
                // Forwards all seven values with a null userState.
                this.SLIMS_AddNewUserAsync(Str_Login, Str_Email, Str_Company, Str_Alt1, Str_Alt2, Str_Alt3, Str_Active, null);
            }
            
            public void SLIMS_AddNewUserAsync(string Str_Login, string Str_Email, string Str_Company, string Str_Alt1, string Str_Alt2, string Str_Alt3, string Str_Active, object userState) {
                // One callback per proxy instance.
                if ((this.SLIMS_AddNewUserOperationCompleted == null)) {
                    this.SLIMS_AddNewUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_AddNewUserOperationCompleted);
                }
                // Order must match the blocking call's parameter list.
                this.InvokeAsync("SLIMS_AddNewUser", new object[] {
                            Str_Login,
                            Str_Email,
                            Str_Company,
                            Str_Alt1,
                            Str_Alt2,
                            Str_Alt3,
                            Str_Active}, this.SLIMS_AddNewUserOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for adding a user; aq is called when set.
            /// </summary>
            private void OnSLIMS_AddNewUserOperationCompleted(object arg) {
                // Nothing observes the result when aq is null.
                if ((this.aq != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // The DataSet, if any, sits in Results for the typed args.
                    this.aq(this, new SLIMS_AddNewUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// Takes only the user identifier.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_DeleteUser", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_DeleteUser(string userid) {
                // One-element argument array.
                object[] results = this.Invoke("SLIMS_DeleteUser", new object[] {
                            userid});
                // Bool reply unboxed; a null reply throws NullReferenceException.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_DeleteUserAsync(string userid) {
                // Forwards with a null userState.
                this.SLIMS_DeleteUserAsync(userid, null);
            }
            
            public void SLIMS_DeleteUserAsync(string userid, object userState) {
                // Lazily created callback.
                if ((this.SLIMS_DeleteUserOperationCompleted == null)) {
                    this.SLIMS_DeleteUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_DeleteUserOperationCompleted);
                }
                // Same single argument as the blocking call.
                this.InvokeAsync("SLIMS_DeleteUser", new object[] {
                            userid}, this.SLIMS_DeleteUserOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for user deletion; ar is called when set.
            /// </summary>
            private void OnSLIMS_DeleteUserOperationCompleted(object arg) {
                // With ar null, the outcome is dropped.
                if ((this.ar != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Error is non-null when the remote call failed.
                    this.ar(this, new SLIMS_DeleteUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// The license is identified by both userid and licid, in that order.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_DeleteLicense", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_DeleteLicense(string userid, string licid) {
                // Swapping the two values would send each under the other's element name.
                object[] results = this.Invoke("SLIMS_DeleteLicense", new object[] {
                            userid,
                            licid});
                // Bool reply unboxed; a null reply throws.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_DeleteLicenseAsync(string userid, string licid) {
                // Forwards with a null userState.
                this.SLIMS_DeleteLicenseAsync(userid, licid, null);
            }
            
            public void SLIMS_DeleteLicenseAsync(string userid, string licid, object userState) {
                // Created once and reused.
                if ((this.SLIMS_DeleteLicenseOperationCompleted == null)) {
                    this.SLIMS_DeleteLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSLIMS_DeleteLicenseOperationCompleted);
                }
                // Keeps userid before licid.
                this.InvokeAsync("SLIMS_DeleteLicense", new object[] {
                            userid,
                            licid}, this.SLIMS_DeleteLicenseOperationCompleted, userState);
            }
            
            /// <summary>
            /// Completion for license deletion; at receives the typed args when set.
            /// </summary>
            private void OnSLIMS_DeleteLicenseOperationCompleted(object arg) {
                // No effect when at is null.
                if ((this.at != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // UserState comes back unchanged for matching.
                    this.at(this, new SLIMS_DeleteLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <summary>
            /// The only operation here that mixes strings, bools and ints, so those values are
            /// serialized as typed XML elements rather than as caller-formatted text.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/WebKeygen/SLIMS_AddNewUserLicense", RequestNamespace="http://www.vendor.example/WebKeygen", ResponseNamespace="http://www.vendor.example/WebKeygen", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool SLIMS_AddNewUserLicense(string Str_UserID, string Str_PCode, string Str_Version, string Str_CPUID, string Str_MDate, bool Bool_IsFloating, int Int_NumOfUsers, int Int_LicTime, string Str_PDate, bool Bool_IsRenewable, int Int_MaxMoves) {
                // Eleven values in fixed order; for example, Int_NumOfUsers=5 and Int_LicTime=30
                // travel as integers in the seventh and eighth elements, while Str_MDate and
                // Str_PDate are sent as the caller's strings.
                object[] results = this.Invoke("SLIMS_AddNewUserLicense", new object[] {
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
                            Int_MaxMoves});
                // Bool reply unboxed; a null reply throws.
                return ((bool)(results[0]));
            }
            
            public void SLIMS_AddNewUserLicenseAsync(string Str_UserID, string Str_PCode, string Str_Version, string Str_CPUID, string Str_MDate, bool Bool_IsFloating, int Int_NumOfUsers, int Int_LicTime, string Str_PDate, bool Bool_IsRenewable, int Int_MaxMoves) {
                // Forwards all eleven values unchanged and appends a null userState, so this
                // call's completion cannot be singled out by UserState.
                this.SLIMS_AddNewUserLicenseAsync(Str_UserID, Str_PCode, Str_Version, Str_CPUID, Str_MDate, Bool_IsFloating, Int_NumOfUsers, Int_LicTime, Str_PDate, Bool_IsRenewable, Int_MaxMoves, null);
            }
        }
    }
