namespace DRARINIX.CoreProfileDisplayUtility
{
    /// <summary>The shader that draws picked or highlighted faces in one colour.</summary>
    public class DRARINIXModelSelectionShader : DRARINIXShaderProgram
    {
        /// <summary>1 when isolated entities are drawn apart from the rest, 0 when not.</summary>
        public float ConsiderIsolate { get; set; }
    }
}
