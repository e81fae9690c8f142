namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// The shader programs of the core-profile (GL4) display, keys of its shader list. The callers
    /// name some programs under more than one name; those names are one value.
    /// </summary>
    public enum ShaderProgramCategory
    {
        Model,
        NORMAL = Model,
        ModelAlpha,
        ALPHA = ModelAlpha,
        ModelSelection,
        ModelSelectionShader = ModelSelection,
        SHADER_MODELSELECTION = ModelSelection,
        ProgramFaceDisplay,
        CCEDISPLAY_FACE = ProgramFaceDisplay,
        ProgramEdgeDisplay,
        CCEDISPLAY_EDGE = ProgramEdgeDisplay,
        Smooth,
        cPointArrow,
        PMI,
        PartHighlight,
        CORE_DRAW_SIMPLE_STATIC_DATUM_SHADER
    }
}
