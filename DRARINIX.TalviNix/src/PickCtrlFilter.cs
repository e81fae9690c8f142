using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.TalviNix
{
    /// <summary>The pick filters the search-features tool sets: nothing, or one face.</summary>
    public static class PickCtrlFilter
    {
        public const int PCT_NONE = 0;
        public const int PCT_SINGLE_FACE = (int)PICKFILTER.FACE;
    }
}
