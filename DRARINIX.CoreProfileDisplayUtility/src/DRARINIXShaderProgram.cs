// Stand-in for the shader programs of the product's core-profile (GL4) renderer, which is not rebuilt:
// the display of this build is the compatibility-profile one, whose shader lists are empty, so no
// program is compiled; a shader here keeps the colour and matrix the tools hand it.
using DRARINIX.EnSuiteUIUtility;
using OpenTK;

namespace DRARINIX.CoreProfileDisplayUtility
{
    public class DRARINIXShaderProgram : ICCEShader
    {
        /// <summary>The colour the program draws with (red, green, blue, alpha).</summary>
        public Vector4 Color { get; private set; }

        /// <summary>The model-view-projection matrix the program draws with.</summary>
        public Matrix4 Matrix { get; private set; }

        public void ActivateProgram()
        {
        }

        public void SetShaderColorUniform(double red, double green, double blue, double alpha)
        {
            Color = new Vector4((float)red, (float)green, (float)blue, (float)alpha);
        }

        public void UpdateMatrixBuffer(Matrix4 matrix)
        {
            Matrix = matrix;
        }
    }
}
