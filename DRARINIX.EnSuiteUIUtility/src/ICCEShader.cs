namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A shader program of the core-profile (GL4) display.</summary>
    public interface ICCEShader
    {
        void ActivateProgram();
    }
}
