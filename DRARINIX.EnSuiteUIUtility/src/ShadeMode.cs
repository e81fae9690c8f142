namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The display modes of the camera toolbar's display menu; names on one line are the same mode.</summary>
    public enum ShadeMode
    {
        shading = 0,
        wireframeshading = 1,
        wireframe = 2,
        HiddenlineGray = 3,
        Hiddenlineremove = 4,
        Shading = shading, SHADED_WITHOUT_WIREFRAME = shading,
        ShadingWithEdges = wireframeshading, ShadedWithWireFrame = wireframeshading, SHADED_WITH_WIREFRAME = wireframeshading,
        WIREFRAME_ONLY = wireframe,
        WIREFRAME_WITH_HIDDEN_LINE_IN_GRAY = HiddenlineGray,
        WIREFRAME_WITHOUT_HIDDEN_LINES = Hiddenlineremove,
        // Names the geometry-kernel driver (011) uses for the shaded modes that draw edges with silhouettes.
        Gouraudshaded = shading,
        wireframeshadedWithEdges = wireframeshading,
        FlatshadedWithEdges = 5,
        // Names the CAD documents (001) use.
        Shaded = shading,
        SHADED_OPENGL = shading,
    }
}
