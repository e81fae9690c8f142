/*
 * The expiry-notice text is built once, at construction, from pPageMgr's licence type and
 * remaining days, so SetLicenseType and SetRemainingDaysForNotification must run first.
 */
namespace RenlaNor
{
    public class CCCELicenseNotification : CCCEParentPage
    {
        public CCCELicenseNotification(CCCEParentPage pPrevious, CCCEPageMgr pPageMgr)
            : base(ePAGENAME.ePAGE_UTSP_LICENSE_EXPIRY_NOTIFICATION, pPrevious, pPageMgr, "Next", "Your " + pPageMgr.m_strLicenseType + " license expires in " + pPageMgr.m_iRemainingDays + " days.")
        {
        }
    }
}
