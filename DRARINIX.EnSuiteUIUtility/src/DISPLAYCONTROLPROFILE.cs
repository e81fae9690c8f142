namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// How a display control draws: immediate mode (the legacy, compatibility-profile display) or
    /// the core profile (GL4). The callers name each under several names; those names are one value.
    /// </summary>
    public enum DISPLAYCONTROLPROFILE
    {
        DEFAULT,
        DISPLAY_CONTROL_PROFILE_LEGACY = DEFAULT,
        DRARINIX_IMMEDIATE = DEFAULT,
        IMMEDIATE_MODE = DEFAULT,
        CoreProfile,
        CORE_PROFILE = CoreProfile,
        CORE_GRAPHICS_PROFILE = CoreProfile,
        DRARINIX_PROFILE_CCEGLTK = CoreProfile
    }
}
