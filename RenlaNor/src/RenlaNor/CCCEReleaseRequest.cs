/*
 * The release-request page only passes its page id, "Next" and a fixed message to CCCEParentPage.
 */
namespace RenlaNor
{
    public class CCCEReleaseRequest : CCCEParentPage
    {
        public CCCEReleaseRequest(CCCEParentPage pPrevious, CCCEPageMgr pPageMgr)
            : base(ePAGENAME.ePAGE_UTSP_RELEASE_REQUEST, pPrevious, pPageMgr, "Next", "Release the license of this computer.")
        {
        }
    }
}
