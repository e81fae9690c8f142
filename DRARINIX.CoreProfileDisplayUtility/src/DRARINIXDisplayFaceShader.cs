namespace DRARINIX.CoreProfileDisplayUtility
{
    /// <summary>The shader that draws a tool's own faces (a box's sides).</summary>
    public class DRARINIXDisplayFaceShader : DRARINIXShaderProgram
    {
    }
}
