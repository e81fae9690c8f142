namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// How a display control draws: immediate mode (the compatibility-profile display) or the core
    /// profile (GL4). The callers name each under several names; those names are one value. DEFAULT
    /// and DISPLAY_CONTROL_PROFILE_LEGACY are the profile whose GL4 instance matrices Move Component updates.
    /// </summary>
    public enum DISPLAYCONTROLPROFILE
    {
        IMMEDIATE_MODE,
        DRARINIX_IMMEDIATE = IMMEDIATE_MODE,
        CoreProfile,
        CORE_PROFILE = CoreProfile,
        CORE_GRAPHICS_PROFILE = CoreProfile,
        DRARINIX_PROFILE_CCEGLTK = CoreProfile,
        DEFAULT = CoreProfile,
        DISPLAY_CONTROL_PROFILE_LEGACY = CoreProfile
    }
}
