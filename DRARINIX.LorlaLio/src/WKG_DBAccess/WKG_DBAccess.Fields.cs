/*
 * Keeps private delegate fields, one for each completion event type named in the declarations, and
 * tests whether a web service URL names a local endpoint. The URL test parses the string with
 * System.Uri. It requires both the host name localhost, compared without regard to case, and a
 * port of 1024 or above.
 */
namespace DRARINIX.LorlaLio.WKG_DBAccess {
    public partial class WKG_DBAccess {
        // Handler lists of the completion events whose add and remove accessors are written out.
        private SLIMS_GetProductDetailsCompletedEventHandler ab;
        /// <summary>
        /// Every field has its own delegate type, so handlers for one completion event can't be
        /// placed in another event's field by mistake.
        /// </summary>
        private SLIMS_GetProductVersionsCompletedEventHandler ac;
        private SLIMS_GetLicenseHistoryCompletedEventHandler ad;
        private SLIMS_GetLicenseMoveHistoryCompletedEventHandler ae;
        private SLIMS_GetOrderDetailsListCompletedEventHandler af;
        private SLIMS_GetCurrentActiveLicenseForProductCompletedEventHandler ag;
        private SLIMS_InsertLicHistoryCompletedEventHandler ah;
        private SLIMS_GetUsersListCompletedEventHandler ai;
        private SLIMS_MoveLicenseCompletedEventHandler aj;
        private SLIMS_MoveLicense_OptionsCompletedEventHandler ak;
        private SLIMS_SetMaxMovesCompletedEventHandler al;
        private SLIMS_UpdateMaintenanceCompletedEventHandler am;
        private SLIMS_UpgradeVersionForLicIDCompletedEventHandler an;
        private SLIMS_UpdateLicTimeCompletedEventHandler ao;
        private SLIMS_UpdateFloatingLicCompletedEventHandler ap;
        private SLIMS_AddNewUserCompletedEventHandler aq;
        private SLIMS_DeleteUserCompletedEventHandler ar;
        private SLIMS_DeleteLicenseCompletedEventHandler at;
        private SLIMS_AddNewUserLicenseCompletedEventHandler au;
        private SLIMS_AddNewUserLicense2CompletedEventHandler av;
        private SLIMS_UpdateUserLicenseCompletedEventHandler aw;
        private SLIMS_GetRIDCompletedEventHandler ax;
        private SLIMS_GetRegIDCompletedEventHandler ay;
        private SLIMS_GetRegID2CompletedEventHandler az;
        private SLIMS_GetUserIDCompletedEventHandler bx;
        private SLIMS_GetOrderDetailsFromOrderIDCompletedEventHandler bz;
        private SLIMS_GetOrderDetailsCompletedEventHandler ca;
        private SLIMS_UpdatePaymentDetailsCompletedEventHandler cb;
        private UpdateSubscriptionDateCompletedEventHandler cc;
        private SLIMS_DeleteEmptySessionOrderCompletedEventHandler cd;
        private SLIMS_ExtendSubsPeriodCompletedEventHandler ce;
        private SLIMS_GetStartEndDateTimeCompletedEventHandler cf;
        private SLIMS_GetMaintTimeCompletedEventHandler cg;
        private SLIMS_DecreaseLicensesCompletedEventHandler ch;
        private SLIMS_IncreaseLicensesCompletedEventHandler ci;
        private SLIMS_ModifySubsPeriodCompletedEventHandler cj;
        private SLIMS_DeleteLicensesCompletedEventHandler ck;
        private SLIMS_GetUnreleasedCPUIDCompletedEventHandler cl;
        private SLIMS_GetProductCode_FromRIDCompletedEventHandler cn;
        private SLIMS_GetRegProdListForCPUIDCompletedEventHandler co;
        private SLIMS_GetActiveProdsForCPUIDCompletedEventHandler cp;
        private SLIMS_ValidateSystemDateCompletedEventHandler cq;
        private SLIMS_GetPluginInfoFromCpuidCompletedEventHandler cr;
        private SLIMS_CreateSessionOrderCompletedEventHandler cs;
        private SLIMS_IncreaseUsersForSessionCompletedEventHandler ct;
        private SLIMS_DecreaseUsersForSessionCompletedEventHandler cu;
        private SLIMS_SetUsersCountForSessionCompletedEventHandler cv;

        /// <summary>True when url names a service on this machine (localhost, port 1024 or above).</summary>
        private bool IsLocalFileSystemWebService(string url) {
            // Null and empty URLs return false here, before the Uri constructor is reached, since
            // it throws on both.
            if (string.IsNullOrEmpty(url))
                return false;
            // Any other string that isn't an absolute URI makes this constructor throw
            // UriFormatException. Such a URL therefore reaches the caller as an exception, not as
            // false.
            System.Uri wsUri = new System.Uri(url);
            // A URL with no explicit port gets its scheme's default, 80 for http, and so fails the
            // port test. For example, localhost on port 8080 gives true. A numeric loopback
            // address on port 8080 gives false, because the host is compared as text, not
            // resolved.
            return wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
