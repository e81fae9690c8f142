using System.Collections.Generic;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A display control that draws through the core-profile path.</summary>
    public interface ICoreProfileDisplayControl
    {
        void GetCurrentTransformation(ref double[] x, ref double[] y, ref double[] z);
        Dictionary<ShaderProgramCategory, ICCEShader> ShaderList { get; }
        /// <summary>The uniform buffers the display shares with its render data.</summary>
        object UBOCollection { get; }
    }
}
