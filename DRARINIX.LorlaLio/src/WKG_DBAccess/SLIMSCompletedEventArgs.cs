namespace DRARINIX.LorlaLio.WKG_DBAccess {
    using System.ComponentModel;
    using System.Data;

    /// <summary>Outcome of an asynchronous SLIMS_AddNewUser call.</summary>
    public partial class SLIMS_AddNewUserCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_AddNewUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_AddNewUserLicense call.</summary>
    public partial class SLIMS_AddNewUserLicenseCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_AddNewUserLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_AddNewUserLicense2 call.</summary>
    public partial class SLIMS_AddNewUserLicense2CompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_AddNewUserLicense2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_CancelOrder call.</summary>
    public partial class SLIMS_CancelOrderCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_CancelOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_CreateDemoLicense call.</summary>
    public partial class SLIMS_CreateDemoLicenseCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_CreateDemoLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_CreateSessionOrder call.</summary>
    public partial class SLIMS_CreateSessionOrderCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_CreateSessionOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_DecreaseLicenses call.</summary>
    public partial class SLIMS_DecreaseLicensesCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_DecreaseLicensesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_DecreaseUsersForSession call.</summary>
    public partial class SLIMS_DecreaseUsersForSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_DecreaseUsersForSessionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_DeleteEmptySessionOrder call.</summary>
    public partial class SLIMS_DeleteEmptySessionOrderCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_DeleteEmptySessionOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_DeleteLicense call.</summary>
    public partial class SLIMS_DeleteLicenseCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_DeleteLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_DeleteLicenses call.</summary>
    public partial class SLIMS_DeleteLicensesCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_DeleteLicensesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_DeleteUser call.</summary>
    public partial class SLIMS_DeleteUserCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_DeleteUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_ExtendExpiredSubscription call.</summary>
    public partial class SLIMS_ExtendExpiredSubscriptionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_ExtendExpiredSubscriptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_ExtendSubsPeriod call.</summary>
    public partial class SLIMS_ExtendSubsPeriodCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_ExtendSubsPeriodCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetActiveProdsForCPUID call.</summary>
    public partial class SLIMS_GetActiveProdsForCPUIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetActiveProdsForCPUIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetCompanyList call.</summary>
    public partial class SLIMS_GetCompanyListCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetCompanyListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetCurrentActiveLicenseForProduct call.</summary>
    public partial class SLIMS_GetCurrentActiveLicenseForProductCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetCurrentActiveLicenseForProductCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetCurrentReleasedLicense_FromRID call.</summary>
    public partial class SLIMS_GetCurrentReleasedLicense_FromRIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetCurrentReleasedLicense_FromRIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetCurrentReleasedLicense_FromRID_Pcode call.</summary>
    public partial class SLIMS_GetCurrentReleasedLicense_FromRID_PcodeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetCurrentReleasedLicense_FromRID_PcodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetLastErrorCode call.</summary>
    public partial class SLIMS_GetLastErrorCodeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetLastErrorCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetLastErrorMessage call.</summary>
    public partial class SLIMS_GetLastErrorMessageCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetLastErrorMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetLicenseHistory call.</summary>
    public partial class SLIMS_GetLicenseHistoryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetLicenseHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetLicenseMoveHistory call.</summary>
    public partial class SLIMS_GetLicenseMoveHistoryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetLicenseMoveHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetLicenseStatus call.</summary>
    public partial class SLIMS_GetLicenseStatusCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetLicenseStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetLicenseStatus_FromLicenseID call.</summary>
    public partial class SLIMS_GetLicenseStatus_FromLicenseIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetLicenseStatus_FromLicenseIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetLoginDetails call.</summary>
    public partial class SLIMS_GetLoginDetailsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetLoginDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetLoginDetails_FromID call.</summary>
    public partial class SLIMS_GetLoginDetails_FromIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetLoginDetails_FromIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetMaintTime call.</summary>
    public partial class SLIMS_GetMaintTimeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetMaintTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetOrderDetails call.</summary>
    public partial class SLIMS_GetOrderDetailsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetOrderDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetOrderDetailsFromOrderID call.</summary>
    public partial class SLIMS_GetOrderDetailsFromOrderIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetOrderDetailsFromOrderIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetOrderDetailsList call.</summary>
    public partial class SLIMS_GetOrderDetailsListCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetOrderDetailsListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetPluginInfoFromCpuid call.</summary>
    public partial class SLIMS_GetPluginInfoFromCpuidCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetPluginInfoFromCpuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetProductCode_FromRID call.</summary>
    public partial class SLIMS_GetProductCode_FromRIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetProductCode_FromRIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetProductDetails call.</summary>
    public partial class SLIMS_GetProductDetailsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetProductDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetProductVersions call.</summary>
    public partial class SLIMS_GetProductVersionsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetProductVersionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetProducts call.</summary>
    public partial class SLIMS_GetProductsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetProductsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetRID call.</summary>
    public partial class SLIMS_GetRIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetRIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetRegID call.</summary>
    public partial class SLIMS_GetRegIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetRegIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetRegID2 call.</summary>
    public partial class SLIMS_GetRegID2CompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetRegID2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetRegProdListForCPUID call.</summary>
    public partial class SLIMS_GetRegProdListForCPUIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetRegProdListForCPUIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetStartEndDateTime call.</summary>
    public partial class SLIMS_GetStartEndDateTimeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetStartEndDateTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetUnreleasedCPUID call.</summary>
    public partial class SLIMS_GetUnreleasedCPUIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetUnreleasedCPUIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetUserID call.</summary>
    public partial class SLIMS_GetUserIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetUserIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetUserLicenseDetails call.</summary>
    public partial class SLIMS_GetUserLicenseDetailsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetUserLicenseDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetUserLicenseDetails1 call.</summary>
    public partial class SLIMS_GetUserLicenseDetails1CompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetUserLicenseDetails1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetUserLicenseDetails2 call.</summary>
    public partial class SLIMS_GetUserLicenseDetails2CompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetUserLicenseDetails2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_GetUsersList call.</summary>
    public partial class SLIMS_GetUsersListCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_GetUsersListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_IncreaseLicenses call.</summary>
    public partial class SLIMS_IncreaseLicensesCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_IncreaseLicensesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_IncreaseUsersForSession call.</summary>
    public partial class SLIMS_IncreaseUsersForSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_IncreaseUsersForSessionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_InsertLicHistory call.</summary>
    public partial class SLIMS_InsertLicHistoryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_InsertLicHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_IsFreshOrder call.</summary>
    public partial class SLIMS_IsFreshOrderCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_IsFreshOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_IsRecordAvailable call.</summary>
    public partial class SLIMS_IsRecordAvailableCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_IsRecordAvailableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_IsRenewedOrder call.</summary>
    public partial class SLIMS_IsRenewedOrderCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_IsRenewedOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_LicenseDetailsForCPUID call.</summary>
    public partial class SLIMS_LicenseDetailsForCPUIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_LicenseDetailsForCPUIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_LicenseDetailsForProd call.</summary>
    public partial class SLIMS_LicenseDetailsForProdCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_LicenseDetailsForProdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_LicenseDetailsForUserID call.</summary>
    public partial class SLIMS_LicenseDetailsForUserIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_LicenseDetailsForUserIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_ModifySubsEndDate call.</summary>
    public partial class SLIMS_ModifySubsEndDateCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_ModifySubsEndDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_ModifySubsPeriod call.</summary>
    public partial class SLIMS_ModifySubsPeriodCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_ModifySubsPeriodCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_MoveLicense call.</summary>
    public partial class SLIMS_MoveLicenseCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_MoveLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_MoveLicenseForRID call.</summary>
    public partial class SLIMS_MoveLicenseForRIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_MoveLicenseForRIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_MoveLicenseForRID_Pcode call.</summary>
    public partial class SLIMS_MoveLicenseForRID_PcodeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_MoveLicenseForRID_PcodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_MoveLicense_Options call.</summary>
    public partial class SLIMS_MoveLicense_OptionsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_MoveLicense_OptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_RegisterUser call.</summary>
    public partial class SLIMS_RegisterUserCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_RegisterUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_ReleaseLicense call.</summary>
    public partial class SLIMS_ReleaseLicenseCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_ReleaseLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_SQLStorProc_CascadeDelete call.</summary>
    public partial class SLIMS_SQLStorProc_CascadeDeleteCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_SQLStorProc_CascadeDeleteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_SendMail call.</summary>
    public partial class SLIMS_SendMailCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_SendMailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_SetMaxMoves call.</summary>
    public partial class SLIMS_SetMaxMovesCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_SetMaxMovesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_SetOrderType call.</summary>
    public partial class SLIMS_SetOrderTypeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_SetOrderTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_SetPaymentReceived call.</summary>
    public partial class SLIMS_SetPaymentReceivedCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_SetPaymentReceivedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_SetUsersCountForSession call.</summary>
    public partial class SLIMS_SetUsersCountForSessionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_SetUsersCountForSessionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_UpdateFloatingLic call.</summary>
    public partial class SLIMS_UpdateFloatingLicCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_UpdateFloatingLicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_UpdateLicTime call.</summary>
    public partial class SLIMS_UpdateLicTimeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_UpdateLicTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_UpdateLoginDetails call.</summary>
    public partial class SLIMS_UpdateLoginDetailsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_UpdateLoginDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_UpdateLoginDetails2 call.</summary>
    public partial class SLIMS_UpdateLoginDetails2CompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_UpdateLoginDetails2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_UpdateMaintenance call.</summary>
    public partial class SLIMS_UpdateMaintenanceCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_UpdateMaintenanceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_UpdatePaymentDetails call.</summary>
    public partial class SLIMS_UpdatePaymentDetailsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_UpdatePaymentDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_UpdateUserLicense call.</summary>
    public partial class SLIMS_UpdateUserLicenseCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_UpdateUserLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_UpgradeVersionForLicID call.</summary>
    public partial class SLIMS_UpgradeVersionForLicIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_UpgradeVersionForLicIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_ValidateRID call.</summary>
    public partial class SLIMS_ValidateRIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_ValidateRIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_ValidateRIDForProduct call.</summary>
    public partial class SLIMS_ValidateRIDForProductCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_ValidateRIDForProductCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>Outcome of an asynchronous SLIMS_ValidateSystemDate call.</summary>
    public partial class SLIMS_ValidateSystemDateCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal SLIMS_ValidateSystemDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    /// <summary>Outcome of an asynchronous UpdateSubscriptionDate call.</summary>
    public partial class UpdateSubscriptionDateCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateSubscriptionDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>The call's return value; rethrows the call's error, if any.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

}
