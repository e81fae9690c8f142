/*
 * The subscription-expired page only passes its page id, "Next" and a fixed message to
 * CCCEParentPage.
 */
namespace RenlaNor
{
    public class CCCESubLicenseExpired : CCCEParentPage
    {
        public CCCESubLicenseExpired(CCCEParentPage pPrevious, CCCEPageMgr pPageMgr)
            : base(ePAGENAME.ePAGE_SLIMS_SUB_LICENSE_EXPIRED, pPrevious, pPageMgr, "Next", "Your subscription license has expired.")
        {
        }
    }
}
