namespace DRARINIX.LorlaLio.WKG_DBAccess {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WKG_DBAccessSoap", Namespace="http://licensing.example/WebKeygen")]
    public partial class WKG_DBAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SLIMS_GetLastErrorCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetLastErrorMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_SQLStorProc_CascadeDeleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetLoginDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetLoginDetails_FromIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_UpdateLoginDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_UpdateLoginDetails2OperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetUserLicenseDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetUserLicenseDetails1OperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetUserLicenseDetails2OperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetCompanyListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetProductsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetProductDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetProductVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetLicenseHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetLicenseMoveHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetOrderDetailsListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetCurrentActiveLicenseForProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_InsertLicHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetUsersListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_MoveLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_MoveLicense_OptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_SetMaxMovesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_UpdateMaintenanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_UpgradeVersionForLicIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_UpdateLicTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_UpdateFloatingLicOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_AddNewUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_DeleteUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_DeleteLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_AddNewUserLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_AddNewUserLicense2OperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_UpdateUserLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetRIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetRegIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetRegID2OperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_SetOrderTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_RegisterUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_CreateDemoLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_IsRecordAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_SetPaymentReceivedOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_ModifySubsEndDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_CancelOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetLicenseStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetLicenseStatus_FromLicenseIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetCurrentReleasedLicense_FromRIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetCurrentReleasedLicense_FromRID_PcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_ReleaseLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_ValidateRIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_ValidateRIDForProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_IsFreshOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_IsRenewedOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_LicenseDetailsForProdOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_LicenseDetailsForUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_LicenseDetailsForCPUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_MoveLicenseForRIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_MoveLicenseForRID_PcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_ExtendExpiredSubscriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_SendMailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetOrderDetailsFromOrderIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetOrderDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_UpdatePaymentDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSubscriptionDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_DeleteEmptySessionOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_ExtendSubsPeriodOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetStartEndDateTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetMaintTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_DecreaseLicensesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_IncreaseLicensesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_ModifySubsPeriodOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_DeleteLicensesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetUnreleasedCPUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetProductCode_FromRIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetRegProdListForCPUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetActiveProdsForCPUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_ValidateSystemDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_GetPluginInfoFromCpuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_CreateSessionOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_IncreaseUsersForSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_DecreaseUsersForSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SLIMS_SetUsersCountForSessionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
                
        public WKG_DBAccess() {
            this.Url = global::DRARINIX.LorlaLio.Properties.Settings.Default.LorlaLio_WKG_DBAccess_WKG_DBAccess;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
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
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event SLIMS_GetLastErrorCodeCompletedEventHandler SLIMS_GetLastErrorCodeCompleted;
        
        public event SLIMS_GetLastErrorMessageCompletedEventHandler SLIMS_GetLastErrorMessageCompleted;
        
        public event SLIMS_SQLStorProc_CascadeDeleteCompletedEventHandler SLIMS_SQLStorProc_CascadeDeleteCompleted;
        
        public event SLIMS_GetLoginDetailsCompletedEventHandler SLIMS_GetLoginDetailsCompleted;
        
        public event SLIMS_GetLoginDetails_FromIDCompletedEventHandler SLIMS_GetLoginDetails_FromIDCompleted;
        
        public event SLIMS_UpdateLoginDetailsCompletedEventHandler SLIMS_UpdateLoginDetailsCompleted;
        
        public event SLIMS_UpdateLoginDetails2CompletedEventHandler SLIMS_UpdateLoginDetails2Completed;
        
        public event SLIMS_GetUserLicenseDetailsCompletedEventHandler SLIMS_GetUserLicenseDetailsCompleted;
        
        public event SLIMS_GetUserLicenseDetails1CompletedEventHandler SLIMS_GetUserLicenseDetails1Completed;
        
        public event SLIMS_GetUserLicenseDetails2CompletedEventHandler SLIMS_GetUserLicenseDetails2Completed;
        
        public event SLIMS_GetCompanyListCompletedEventHandler SLIMS_GetCompanyListCompleted;
        
        public event SLIMS_GetProductsCompletedEventHandler SLIMS_GetProductsCompleted;
    }
}
