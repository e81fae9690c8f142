/*
 * The renew-confirmation page always uses one page id; strContent reaches the base only when
 * bShowContent is true, otherwise an empty string is passed.
 */
namespace RenlaNor
{
    public class CCCELicenseRenew : CCCEParentPage
    {
        public CCCELicenseRenew(string strMessage, CCCEParentPage pPrevious, string strContent, bool bShowContent, CCCEPageMgr pPageMgr, bool bConfirm)
            : base(ePAGENAME.ePAGE_UTSP_CONFIRM_RENEW_LICENSE, pPrevious, pPageMgr, "Next", strMessage, bShowContent ? strContent : "")
        {
        }
    }
}
