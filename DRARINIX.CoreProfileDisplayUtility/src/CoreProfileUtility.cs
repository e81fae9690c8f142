using System;
using DRARINIX.DisplayUtility;
using OpenTK.Graphics.OpenGL;

namespace DRARINIX.CoreProfileDisplayUtility
{
    /// <summary>
    /// Drawing helpers of the core-profile display path. The GL context here is a compatibility
    /// profile, so the annotation draws hand on to GlUtility's immediate mode under the same
    /// view; the buffer helpers work on the display's vertex buffers.
    /// </summary>
    public static partial class CoreProfileUtility
    {
        /// <summary>Inputs of the shaders a core-profile draw uses.</summary>
        public class ShaderInputs
        {
            /// <summary>Model-view times projection (OpenTK row vectors).</summary>
            public OpenTK.Matrix4 mvpMat;
            /// <summary>x, y, width, height of the view.</summary>
            public OpenTK.Vector4 viewport;
            public System.Collections.Generic.Dictionary<DRARINIX.EnSuiteUIUtility.ShaderProgramCategory, DRARINIX.EnSuiteUIUtility.ICCEShader> shaderList;
        }

        /// <summary>The run of vertices an entity holds in its body's vertex buffers.</summary>
        public class BufferIndexDetail
        {
            public int m_iStartIndex;
            public int m_iIndexCount;
        }

        public static void GLSettingsOn()
        {
            GlUtility.GlSettingsON();
        }

        public static void GLSettingsOff()
        {
            GlUtility.GLSettingsOFF();
        }

        public static bool DrawArrowCoreProfile(ScreenTransforms screenTransforms, ShaderInputs shaderInputs, double[] startPoint, double[] direction, bool withLeader, int length)
        {
            return GlUtility.DrawArrow(startPoint, direction, withLeader, length);
        }

        /// <summary>Writes one RGBA colour to each vertex of the entity's run in the colour buffer.</summary>
        public static void ModifyVBO(BufferIndexDetail indexDetail, int colorBufferId, OpenTK.Vector4 color)
        {
            if (indexDetail == null || indexDetail.m_iIndexCount <= 0)
                return;
            float[] colors = new float[indexDetail.m_iIndexCount * 4];
            for (int i = 0; i < indexDetail.m_iIndexCount; i++)
            {
                colors[4 * i] = color.X;
                colors[4 * i + 1] = color.Y;
                colors[4 * i + 2] = color.Z;
                colors[4 * i + 3] = color.W;
            }
            GL.BindBuffer(BufferTarget.ArrayBuffer, colorBufferId);
            GL.BufferSubData(BufferTarget.ArrayBuffer, new IntPtr(indexDetail.m_iStartIndex * 4 * sizeof(float)), new IntPtr(colors.Length * sizeof(float)), colors);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }
    }
}
