/*
 * Unlike the other pages, the caller picks this page's id, so one class can serve several page
 * names.
 */
namespace RenlaNor
{
    public class CCCESubscriptionActive : CCCEParentPage
    {
        public CCCESubscriptionActive(ePAGENAME pgName, CCCEParentPage pPrevious, CCCEPageMgr pPageMgr)
            : base(pgName, pPrevious, pPageMgr, "Next", "Your subscription is active.")
        {
        }
    }
}
