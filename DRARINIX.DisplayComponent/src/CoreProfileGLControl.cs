// Stand-in for the product's core-profile (GL4) display control, a renderer that is not rebuilt:
// nothing here creates it (documents draw through the immediate-mode OpenGlDisplayControl), so
// the tools' core-profile branches, which test for this type, are not taken. It reads the view
// matrices from the current GL state and holds no shaders.
using System.Collections.Generic;
using DRARINIX.EnSuiteUIUtility;
using OpenTK;

namespace DRARINIX.DisplayComponent
{
    public class CoreProfileGLControl : OpenGlDisplayControl, ICoreProfileDisplayControl
    {
        private readonly Dictionary<ShaderProgramCategory, ICCEShader> m_shaderList = new Dictionary<ShaderProgramCategory, ICCEShader>();

        public override DISPLAYCONTROLPROFILE DisplayControlProfileType
        {
            get { return DISPLAYCONTROLPROFILE.CoreProfile; }
        }

        public Matrix4 ModelViewMatrix
        {
            get { return ReadMatrix(OpenGL.gl.MODELVIEW_MATRIX); }
        }

        public Matrix4 ProjectionMatrix
        {
            get { return ReadMatrix(OpenGL.gl.PROJECTION_MATRIX); }
        }

        public Dictionary<ShaderProgramCategory, ICCEShader> ShaderList
        {
            get { return m_shaderList; }
        }

        /// <summary>The uniform buffers shared with the render data: none here.</summary>
        public object UBOCollection
        {
            get { return null; }
        }

        /// <summary>Set while a tool draws with the view's scale kept as it is.</summary>
        public bool BStopViewPortScale { get; set; }

        /// <summary>The view's centre and scale, as the display holds them.</summary>
        public DRARINIX.DisplayUtility.ViewPortData m_ViewportData
        {
            get { return CurrentViewPortData; }
        }

        /// <summary>True between BeginDrawSetUpImmediateMode and EndDrawSetUpImmediateMode.</summary>
        public bool IsImmediateModelSetUp { get; private set; }

        /// <summary>Prepares immediate-mode drawing inside a core-profile frame.</summary>
        public void BeginDrawSetUpImmediateMode()
        {
            OpenGL.gl.PushMatrix();
            IsImmediateModelSetUp = true;
        }

        public void EndDrawSetUpImmediateMode()
        {
            OpenGL.gl.PopMatrix();
            IsImmediateModelSetUp = false;
        }

        private static Matrix4 ReadMatrix(int which)
        {
            double[] m = new double[16];
            OpenGL.gl.GetDoublev(which, m);
            return new Matrix4((float)m[0], (float)m[1], (float)m[2], (float)m[3], (float)m[4], (float)m[5], (float)m[6], (float)m[7],
                (float)m[8], (float)m[9], (float)m[10], (float)m[11], (float)m[12], (float)m[13], (float)m[14], (float)m[15]);
        }
    }
}
