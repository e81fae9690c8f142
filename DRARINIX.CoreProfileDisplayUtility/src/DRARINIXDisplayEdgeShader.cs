namespace DRARINIX.CoreProfileDisplayUtility
{
    /// <summary>The shader that draws a tool's own edges.</summary>
    public class DRARINIXDisplayEdgeShader : DRARINIXShaderProgram
    {
    }
}
