namespace RenlaNor
{
    /// <summary>
    /// An error page: iMode 0 shows the message, 2 that the licensing client could not start. A page
    /// given no button caption offers Close only.
    /// </summary>
    public class CCCENotifyError : CCCEParentPage
    {
        public CCCENotifyError(int iMode, string strMessage, CCCEParentPage pPrevious, string strContent, string strButton, CCCEPageMgr pPageMgr)
            : base(ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE, pPrevious, pPageMgr, (strButton == "") ? "Close" : strButton, iMode.ToString(), strMessage, strContent)
        {
        }
    }
}
