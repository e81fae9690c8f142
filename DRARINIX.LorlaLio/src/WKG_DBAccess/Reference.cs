namespace DRARINIX.LorlaLio.WKG_DBAccess {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.CodeDom.Compiler;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_UpdateLoginDetailsCompletedEventHandler(object sender, SLIMS_UpdateLoginDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_UpdateLoginDetails2CompletedEventHandler(object sender, SLIMS_UpdateLoginDetails2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_IsRecordAvailableCompletedEventHandler(object sender, SLIMS_IsRecordAvailableCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetLoginDetailsCompletedEventHandler(object sender, SLIMS_GetLoginDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetLoginDetails_FromIDCompletedEventHandler(object sender, SLIMS_GetLoginDetails_FromIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetOrderDetailsListCompletedEventHandler(object sender, SLIMS_GetOrderDetailsListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetOrderDetailsCompletedEventHandler(object sender, SLIMS_GetOrderDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler(object sender, SLIMS_GetOrderDetailsFromOrderIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_SetOrderTypeCompletedEventHandler(object sender, SLIMS_SetOrderTypeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_IsRenewedOrderCompletedEventHandler(object sender, SLIMS_IsRenewedOrderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_SQLStorProc_CascadeDeleteCompletedEventHandler(object sender, SLIMS_SQLStorProc_CascadeDeleteCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_AddNewUserCompletedEventHandler(object sender, SLIMS_AddNewUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_ValidateSystemDateCompletedEventHandler(object sender, SLIMS_ValidateSystemDateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_CreateSessionOrderCompletedEventHandler(object sender, SLIMS_CreateSessionOrderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_CancelOrderCompletedEventHandler(object sender, SLIMS_CancelOrderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_DeleteEmptySessionOrderCompletedEventHandler(object sender, SLIMS_DeleteEmptySessionOrderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_IncreaseLicensesCompletedEventHandler(object sender, SLIMS_IncreaseLicensesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_DecreaseLicensesCompletedEventHandler(object sender, SLIMS_DecreaseLicensesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_DeleteLicenseCompletedEventHandler(object sender, SLIMS_DeleteLicenseCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_RegisterUserCompletedEventHandler(object sender, SLIMS_RegisterUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_SetMaxMovesCompletedEventHandler(object sender, SLIMS_SetMaxMovesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_MoveLicense_OptionsCompletedEventHandler(object sender, SLIMS_MoveLicense_OptionsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_MoveLicenseCompletedEventHandler(object sender, SLIMS_MoveLicenseCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetProductDetailsCompletedEventHandler(object sender, SLIMS_GetProductDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_IsFreshOrderCompletedEventHandler(object sender, SLIMS_IsFreshOrderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetCompanyListCompletedEventHandler(object sender, SLIMS_GetCompanyListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetLastErrorMessageCompletedEventHandler(object sender, SLIMS_GetLastErrorMessageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetLicenseStatusCompletedEventHandler(object sender, SLIMS_GetLicenseStatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetUserLicenseDetails2CompletedEventHandler(object sender, SLIMS_GetUserLicenseDetails2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetPluginInfoFromCpuidCompletedEventHandler(object sender, SLIMS_GetPluginInfoFromCpuidCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void UpdateSubscriptionDateCompletedEventHandler(object sender, UpdateSubscriptionDateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_ModifySubsEndDateCompletedEventHandler(object sender, SLIMS_ModifySubsEndDateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_ExtendSubsPeriodCompletedEventHandler(object sender, SLIMS_ExtendSubsPeriodCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_SetUsersCountForSessionCompletedEventHandler(object sender, SLIMS_SetUsersCountForSessionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_IncreaseUsersForSessionCompletedEventHandler(object sender, SLIMS_IncreaseUsersForSessionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_DecreaseUsersForSessionCompletedEventHandler(object sender, SLIMS_DecreaseUsersForSessionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetUsersListCompletedEventHandler(object sender, SLIMS_GetUsersListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_UpdateUserLicenseCompletedEventHandler(object sender, SLIMS_UpdateUserLicenseCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_UpdateFloatingLicCompletedEventHandler(object sender, SLIMS_UpdateFloatingLicCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_AddNewUserLicenseCompletedEventHandler(object sender, SLIMS_AddNewUserLicenseCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_DeleteUserCompletedEventHandler(object sender, SLIMS_DeleteUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_AddNewUserLicense2CompletedEventHandler(object sender, SLIMS_AddNewUserLicense2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_DeleteLicensesCompletedEventHandler(object sender, SLIMS_DeleteLicensesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetUserLicenseDetailsCompletedEventHandler(object sender, SLIMS_GetUserLicenseDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetUserLicenseDetails1CompletedEventHandler(object sender, SLIMS_GetUserLicenseDetails1CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetRegIDCompletedEventHandler(object sender, SLIMS_GetRegIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetRegID2CompletedEventHandler(object sender, SLIMS_GetRegID2CompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetRIDCompletedEventHandler(object sender, SLIMS_GetRIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetCurrentReleasedLicense_FromRIDCompletedEventHandler(object sender, SLIMS_GetCurrentReleasedLicense_FromRIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetCurrentReleasedLicense_FromRID_PcodeCompletedEventHandler(object sender, SLIMS_GetCurrentReleasedLicense_FromRID_PcodeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetProductCode_FromRIDCompletedEventHandler(object sender, SLIMS_GetProductCode_FromRIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetLicenseMoveHistoryCompletedEventHandler(object sender, SLIMS_GetLicenseMoveHistoryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_UpgradeVersionForLicIDCompletedEventHandler(object sender, SLIMS_UpgradeVersionForLicIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetMaintTimeCompletedEventHandler(object sender, SLIMS_GetMaintTimeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_UpdateMaintenanceCompletedEventHandler(object sender, SLIMS_UpdateMaintenanceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_CreateDemoLicenseCompletedEventHandler(object sender, SLIMS_CreateDemoLicenseCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_SendMailCompletedEventHandler(object sender, SLIMS_SendMailCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_InsertLicHistoryCompletedEventHandler(object sender, SLIMS_InsertLicHistoryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_UpdatePaymentDetailsCompletedEventHandler(object sender, SLIMS_UpdatePaymentDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_UpdateLicTimeCompletedEventHandler(object sender, SLIMS_UpdateLicTimeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_SetPaymentReceivedCompletedEventHandler(object sender, SLIMS_SetPaymentReceivedCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetLicenseHistoryCompletedEventHandler(object sender, SLIMS_GetLicenseHistoryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetStartEndDateTimeCompletedEventHandler(object sender, SLIMS_GetStartEndDateTimeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_ModifySubsPeriodCompletedEventHandler(object sender, SLIMS_ModifySubsPeriodCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_ValidateRIDCompletedEventHandler(object sender, SLIMS_ValidateRIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_ValidateRIDForProductCompletedEventHandler(object sender, SLIMS_ValidateRIDForProductCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_MoveLicenseForRIDCompletedEventHandler(object sender, SLIMS_MoveLicenseForRIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_MoveLicenseForRID_PcodeCompletedEventHandler(object sender, SLIMS_MoveLicenseForRID_PcodeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetActiveProdsForCPUIDCompletedEventHandler(object sender, SLIMS_GetActiveProdsForCPUIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetUnreleasedCPUIDCompletedEventHandler(object sender, SLIMS_GetUnreleasedCPUIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_LicenseDetailsForCPUIDCompletedEventHandler(object sender, SLIMS_LicenseDetailsForCPUIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetRegProdListForCPUIDCompletedEventHandler(object sender, SLIMS_GetRegProdListForCPUIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_ReleaseLicenseCompletedEventHandler(object sender, SLIMS_ReleaseLicenseCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_LicenseDetailsForUserIDCompletedEventHandler(object sender, SLIMS_LicenseDetailsForUserIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_LicenseDetailsForProdCompletedEventHandler(object sender, SLIMS_LicenseDetailsForProdCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetUserIDCompletedEventHandler(object sender, SLIMS_GetUserIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetProductsCompletedEventHandler(object sender, SLIMS_GetProductsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetProductVersionsCompletedEventHandler(object sender, SLIMS_GetProductVersionsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler(object sender, SLIMS_GetCurrentActiveLicenseForProductCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetLastErrorCodeCompletedEventHandler(object sender, SLIMS_GetLastErrorCodeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_GetLicenseStatus_FromLicenseIDCompletedEventHandler(object sender, SLIMS_GetLicenseStatus_FromLicenseIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17929")]
    public delegate void SLIMS_ExtendExpiredSubscriptionCompletedEventHandler(object sender, SLIMS_ExtendExpiredSubscriptionCompletedEventArgs e);
}
