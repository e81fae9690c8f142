namespace RenlaNor
{
    /// <summary>
    /// One licence page, handed to the host as pSA: page number, window title, product name, the
    /// page's text, and last the button, which the host overwrites with the one pressed.
    /// </summary>
    public class CCCEParentPage
    {
        public string[] m_pSA;
        public CCCEParentPage m_pNext = null;
        public CCCEParentPage m_pPrevious = null;
        protected CCCEPageMgr m_pPageMgr;

        public CCCEParentPage(ePAGENAME pgName, CCCEParentPage pPrevious, CCCEPageMgr pPageMgr, string strButton, params string[] pText)
        {
            m_pPageMgr = pPageMgr;
            m_pPrevious = pPrevious;
            if (pPrevious != null)
                pPrevious.m_pNext = this;
            m_pSA = new string[pText.Length + 4];
            m_pSA[0] = ((int)pgName).ToString();
            m_pSA[1] = pPageMgr.m_bstrWindowTitle;
            m_pSA[2] = pPageMgr.m_bstrPrdName;
            pText.CopyTo(m_pSA, 3);
            m_pSA[m_pSA.Length - 1] = strButton;
        }

        /// <summary>The page after this one. These pages end the flow, so Next closes it.</summary>
        public virtual CCCEParentPage CreateNextPage(CCCEParentPage pCurrent)
        {
            m_pPageMgr.m_bIsClosePressed = true;
            return null;
        }

        /// <summary>Drops the pages after this one.</summary>
        public void DeleteTail()
        {
            m_pNext = null;
        }
    }
}
