/*
 * The demo-expired page only passes its page id, "Next" and a fixed message to CCCEParentPage.
 */
namespace RenlaNor
{
    public class CCCEDemoLicenseExpired : CCCEParentPage
    {
        public CCCEDemoLicenseExpired(CCCEParentPage pPrevious, CCCEPageMgr pPageMgr)
            : base(ePAGENAME.ePAGE_UTSP_DEMO_LICENSE_EXPIRED, pPrevious, pPageMgr, "Next", "Your demo license has expired.")
        {
        }
    }
}
