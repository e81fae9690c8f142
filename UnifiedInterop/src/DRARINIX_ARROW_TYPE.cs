using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// Explicit arrow codes; zero means no arrow.
    /// </summary>
    [ComVisible(true)]
    public enum DRARINIX_ARROW_TYPE
    {
        DRARINIX_ARROW_NONE = 0,
        DRARINIX_VEE_ARROW = 1,
        DRARINIX_INVERTEDVEE_ARROW = 2,
        DRARINIX_SOLID_ARROW = 3,
        DRARINIX_HOLLOW_ARROW = 4,
        DRARINIX_SOLID_TRIANGLE_ARROW = 5,
        DRARINIX_HOLLOW_TRIANGLE_ARROW = 6,

        // Further names the model tree (MelveTor) uses, values of their own.
        DRARINIX_MODELVIEWARROW_NONE = 1000,
        // Names the feature tools (002) use: values of their own, and the same values under other names.
        DRARINIX_CLOSED_FILLED_ARROW = DRARINIX_SOLID_TRIANGLE_ARROW,
    };
}
