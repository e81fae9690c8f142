/*
 * The interim-expired page only passes its page id, "Next" and a fixed message to CCCEParentPage.
 */
namespace RenlaNor
{
    public class CCCEInterimLicenseExpired : CCCEParentPage
    {
        public CCCEInterimLicenseExpired(CCCEParentPage pPrevious, CCCEPageMgr pPageMgr)
            : base(ePAGENAME.ePAGE_UTSP_INTERIM_LICENSE_EXPIRED, pPrevious, pPageMgr, "Next", "Your interim license has expired.")
        {
        }
    }
}
