namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>How a CAD file is opened: full model or quick (tessellated) view.</summary>
    public enum DOCUMENTMODE
    {
        MODELMODE,
        QUICKVIEWMODE,
        DRAW
    }
}
