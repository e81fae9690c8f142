/*
 * Keeps the state that the licence pages share, one manager per flow. The constructor stores the
 * licence entry and records whether the SLIMSClient has a web service. The setters store values
 * that pages read later. For example, CCCELicenseNotification folds the licence type and day count
 * into its text when it is built, so those values must be set before that page is constructed.
 */
using COMSupport;

namespace RenlaNor
{
    /// <summary>
    /// Holds the state of one licence flow: the current and first page, the button last pressed and
    /// the values the pages show. A new manager has no page and counts as closed.
    /// </summary>
    public class CCCEPageMgr
    {
        public CCCEParentPage m_pCurrentPage = null;
        public CCCEParentPage m_pFirstPage = null;
        public bool m_bIsClosePressed = false;
        public bool m_bIsTamperedKeys = false;
        public bool m_bIsSuccessSoapInitialize = false;
        public bool m_bIsSubscriptionActive = false;
        public string m_bstrWindowTitle = "";
        public string m_bstrPrdName = "";
        public string m_bstrNotifyErrorMsg = "";
        internal bool m_bIsSecondaryPrdtInfoInUse = false;
        internal bool m_bUpdateProductInfo = false;
        internal int m_iRemainingDays = 0;
        internal string m_strLicenseType = "";
        private string m_strButtonPressed = "Close";
        private string m_strCPUId = "";
        private LicenseEntryClass m_pLicenseEntry;

        public CCCEPageMgr(SLIMSClient pSLIMSClient, LicenseEntryClass pLicenseEntry)
        {
            m_pLicenseEntry = pLicenseEntry;
            // Throws NullReferenceException on a null pSLIMSClient; otherwise true only when the
            // client holds a web service object.
            m_bIsSuccessSoapInitialize = (pSLIMSClient.m_pWebService != null);
        }

        public void SetButtonPressed(string strButton) { m_strButtonPressed = strButton; }
        public string GetButtonPressed() { return m_strButtonPressed; }
        public void SetCPUId(string strCPUId) { m_strCPUId = strCPUId; }
        public string GetCPUId() { return m_strCPUId; }
        /// <summary>
        /// Reads the code from the entry passed to the constructor, through its active product info
        /// cast to ProductInfo.
        /// </summary>
        public string GetProductCode() { return ((ProductInfo)m_pLicenseEntry.m_psActivePrdtInfo).m_strPrdtCode; }
        public void SetSecondaryPrdtInfoInUseFlag(bool bInUse) { m_bIsSecondaryPrdtInfoInUse = bInUse; }
        public void SetUpdateProductInfoFlag(bool bUpdate) { m_bUpdateProductInfo = bUpdate; }
        public void SetRemainingDaysForNotification(int iDays) { m_iRemainingDays = iDays; }
        public void SetLicenseType(string strType) { m_strLicenseType = strType; }
    }
}
