namespace RenlaNor
{
    /// <summary>Shows a valid licence, validation period or demo licence, as the page number says.</summary>
    public class CCCEValidLicense : CCCEParentPage
    {
        public CCCEValidLicense(ePAGENAME pgName, CCCEParentPage pPrevious, CCCEPageMgr pPageMgr)
            : base(pgName, pPrevious, pPageMgr, "Next",
                  pgName == ePAGENAME.ePAGE_VALIDDEMOLICENSE ? "Your demo license is valid." :
                  pgName == ePAGENAME.ePAGE_VALIDLPERIOD ? "Your license is in its validation period." : "Your license is valid.")
        {
        }
    }
}
