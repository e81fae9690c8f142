using Infragistics.Win.Misc;

namespace DRARINIX.EnSuiteUIUtility
{
    public partial class FeatureBase
    {
        /// <summary>The feature's panel: the tools lay their controls out in it.</summary>
        protected UltraPanel myDialog = new UltraPanel();
    }
}
