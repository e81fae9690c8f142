using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.TalviNix
{
    /// <summary>The pick filters the WPF feature panels set: a face of a component instance.</summary>
    public static class FEATURES
    {
        public const int SET_FACE_IN_COMPONENT_INSTANCE = (int)PICKFILTER.FACE;
    }
}
