/*
 * The connection-failure page only hands its page id, the previous page, the manager, "Next" and a
 * fixed message to CCCEParentPage.
 */
namespace RenlaNor
{
    public class CCCEConnectionFailure : CCCEParentPage
    {
        public CCCEConnectionFailure(CCCEParentPage pPrevious, CCCEPageMgr pPageMgr)
            : base(ePAGENAME.ePAGE_UTSP_CONNECTION_FAILURE, pPrevious, pPageMgr, "Next", "Unable to connect to the activation server. Check the internet connection and the settings at Configure->Settings->Internet.")
        {
        }
    }
}
