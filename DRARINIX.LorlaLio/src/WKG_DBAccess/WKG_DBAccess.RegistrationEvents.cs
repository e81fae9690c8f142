/*
 * Exposes public completion events on the SOAP client class, one per service operation, each with
 * its own handler delegate type so that subscribers receive arguments typed for that operation.
 * Disabling warning 1591 stops the compiler from flagging these public members for lacking XML
 * documentation, and the restore at the end of the file limits that to this file.
 */
#pragma warning disable 1591

namespace DRARINIX.LorlaLio.WKG_DBAccess {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WKG_DBAccess : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each of these is a field-like event, so it stays null until a handler is added with +=,
        /// and code raising it must check for null first; several handlers may be attached and run
        /// in the order added.
        /// </summary>
        public event SLIMS_SetOrderTypeCompletedEventHandler SLIMS_SetOrderTypeCompleted;
        
        public event SLIMS_RegisterUserCompletedEventHandler SLIMS_RegisterUserCompleted;
        
        public event SLIMS_CreateDemoLicenseCompletedEventHandler SLIMS_CreateDemoLicenseCompleted;
        
        public event SLIMS_IsRecordAvailableCompletedEventHandler SLIMS_IsRecordAvailableCompleted;
        
        public event SLIMS_SetPaymentReceivedCompletedEventHandler SLIMS_SetPaymentReceivedCompleted;
        
        public event SLIMS_ModifySubsEndDateCompletedEventHandler SLIMS_ModifySubsEndDateCompleted;
        
        public event SLIMS_CancelOrderCompletedEventHandler SLIMS_CancelOrderCompleted;
        
        public event SLIMS_GetLicenseStatusCompletedEventHandler SLIMS_GetLicenseStatusCompleted;
        
        /// <summary>
        /// Variants ending in _FromLicenseID, _FromRID or _Pcode are separate events from their
        /// base names, so a handler on one is not called for another.
        /// </summary>
        public event SLIMS_GetLicenseStatus_FromLicenseIDCompletedEventHandler SLIMS_GetLicenseStatus_FromLicenseIDCompleted;
        
        public event SLIMS_GetCurrentReleasedLicense_FromRIDCompletedEventHandler SLIMS_GetCurrentReleasedLicense_FromRIDCompleted;
        
        public event SLIMS_GetCurrentReleasedLicense_FromRID_PcodeCompletedEventHandler SLIMS_GetCurrentReleasedLicense_FromRID_PcodeCompleted;
        
        public event SLIMS_ReleaseLicenseCompletedEventHandler SLIMS_ReleaseLicenseCompleted;
        
        public event SLIMS_ValidateRIDCompletedEventHandler SLIMS_ValidateRIDCompleted;
        
        public event SLIMS_ValidateRIDForProductCompletedEventHandler SLIMS_ValidateRIDForProductCompleted;
        
        public event SLIMS_IsFreshOrderCompletedEventHandler SLIMS_IsFreshOrderCompleted;
        
        public event SLIMS_IsRenewedOrderCompletedEventHandler SLIMS_IsRenewedOrderCompleted;
        
        public event SLIMS_LicenseDetailsForProdCompletedEventHandler SLIMS_LicenseDetailsForProdCompleted;
        
        public event SLIMS_LicenseDetailsForUserIDCompletedEventHandler SLIMS_LicenseDetailsForUserIDCompleted;
        
        public event SLIMS_LicenseDetailsForCPUIDCompletedEventHandler SLIMS_LicenseDetailsForCPUIDCompleted;
        
        public event SLIMS_MoveLicenseForRIDCompletedEventHandler SLIMS_MoveLicenseForRIDCompleted;
        
        public event SLIMS_MoveLicenseForRID_PcodeCompletedEventHandler SLIMS_MoveLicenseForRID_PcodeCompleted;
        
        public event SLIMS_ExtendExpiredSubscriptionCompletedEventHandler SLIMS_ExtendExpiredSubscriptionCompleted;
        
        /// <summary>
        /// The handler types are all distinct, so a delegate instance of another event's handler
        /// type cannot be added here even when the signatures match.
        /// </summary>
        public event SLIMS_SendMailCompletedEventHandler SLIMS_SendMailCompleted;
    }
}

#pragma warning restore 1591
