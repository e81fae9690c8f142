using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL
    {
        /// <summary>
        /// Explicit codes; USERDEFINED pairs with the user defined text field in the roughness
        /// struct.
        /// </summary>
        DRARINIX_ROUGHNESS_SURFACELAY_NONE = 0,
        DRARINIX_ROUGHNESS_SURFACELAY_PARALLEL = 1,
        DRARINIX_ROUGHNESS_SURFACELAY_PERPENDICULAR = 2,
        DRARINIX_ROUGHNESS_SURFACELAY_CROSS = 3,
        DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL_M = 4,
        DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL_C = 5,
        DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL_P = 6,
        DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL_R = 7,
        DRARINIX_ROUGHNESS_SURFACELAY_USERDEFINED = 8
    };
}
