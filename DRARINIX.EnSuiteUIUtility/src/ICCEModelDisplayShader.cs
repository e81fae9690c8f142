namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The core-profile shader that draws models; a top-level colour of (-1, -1, -1, -1) restores each entity's own colour.</summary>
    public interface ICCEModelDisplayShader : ICCEShader
    {
        void SetShaderTopLevelColor(float red, float green, float blue, float alpha);
        /// <summary>1 when the lights shade the model, 0 when colours are drawn flat.</summary>
        float ConsiderLights { get; set; }
    }
}
