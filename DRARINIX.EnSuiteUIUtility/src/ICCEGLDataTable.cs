using System.Collections.Generic;
using DRARINIX.MathUtil;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The GL buffers of a document in the core-profile (GL4) display, one GL object per body and one instance per node.</summary>
    public interface ICCEGLDataTable
    {
        void UpdateInstanceTransformation(uint nodeId, int glObjectId, EsTransfMatrix transformation, ref Dictionary<ShaderProgramCategory, ICCEShader> shaderList);
    }
}
