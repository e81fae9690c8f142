/*
 * The product-registration page passes the caller's registration ID to CCCEParentPage as the extra
 * content argument after its message.
 */
namespace RenlaNor
{
    public class CCCEProductRegistration : CCCEParentPage
    {
        public CCCEProductRegistration(CCCEParentPage pPrevious, string strRegID, CCCEPageMgr pPageMgr)
            : base(ePAGENAME.ePAGE_UTSP_MIGRATED_PRODUCT_REG, pPrevious, pPageMgr, "Next", "Register the product with your registration ID.", strRegID)
        {
        }
    }
}
