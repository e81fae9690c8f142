using System;
using System.Collections.Generic;
using DRARINIX.EnSuiteUIUtility;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace DRARINIX.CoreProfileDisplayUtility
{
    /// <summary>
    /// The vertex buffer helpers of the core-profile display path: buffers of positions (attribute
    /// 0), normals (1) and colours (2), an index buffer whose strips are split by the restart index
    /// int.MaxValue, and the vertex array that draws them.
    /// </summary>
    public static partial class CoreProfileUtility
    {
        /// <summary>The index that ends one strip and starts the next.</summary>
        public const int RestartIndex = int.MaxValue;

        /// <summary>How the indices of a buffer are drawn. The callers name some kinds under more than one name.</summary>
        public enum BufferDataType
        {
            NORMAL,
            POINT_DATA,
            BDT_TriangleStrip,
            TriangleFanStrips,
            BDT_LineStrip,
            PolyLine = BDT_LineStrip
        }

        /// <summary>One vertex handed to CreateVBOs; a strip reset object only ends the current strip.</summary>
        public class VertexData
        {
            public Vector3 Position;
            public Vector3 Normal;
            public Vector4 Color;
            public BufferDataType bufferElementType;
            public bool bIsStripResetObj;
        }

        /// <summary>The GL buffers of one drawable and how its indices are drawn.</summary>
        public class VboDetails
        {
            public int m_iPositionVboHandle;
            public int m_iNormalVboHandle;
            public int m_iColorBufferID;
            public int m_iIndexHandle;
            public int m_iIndicesCount;
            public BufferDataType bufferElementType;
        }

        /// <summary>A vertex array built on a VboDetails.</summary>
        public class VaoDetails
        {
            public int vaoHandle;
            public VboDetails vboDetails;
        }

        public static int GenerateBuffer(List<Vector3> data)
        {
            int handle = GL.GenBuffer();
            UpdateBuffer(data, handle);
            return handle;
        }

        public static int GenerateColorBuffer(List<Vector4> colors)
        {
            int handle = GL.GenBuffer();
            UpdateBuffer(colors, handle);
            return handle;
        }

        public static int GenerateIndexBuffer(List<int> indices)
        {
            int handle = GL.GenBuffer();
            int[] data = indices.ToArray();
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, handle);
            GL.BufferData(BufferTarget.ElementArrayBuffer, new IntPtr(data.Length * sizeof(int)), data, BufferUsageHint.StaticDraw);
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
            return handle;
        }

        public static void UpdateBuffer(List<Vector3> data, int handle)
        {
            Vector3[] array = data.ToArray();
            GL.BindBuffer(BufferTarget.ArrayBuffer, handle);
            GL.BufferData(BufferTarget.ArrayBuffer, new IntPtr(array.Length * Vector3.SizeInBytes), array, BufferUsageHint.DynamicDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }

        public static void UpdateBuffer(List<Vector4> data, int handle)
        {
            Vector4[] array = data.ToArray();
            GL.BindBuffer(BufferTarget.ArrayBuffer, handle);
            GL.BufferData(BufferTarget.ArrayBuffer, new IntPtr(array.Length * Vector4.SizeInBytes), array, BufferUsageHint.DynamicDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }

        /// <summary>Builds one set of buffers from the vertices (their first one gives the draw kind) and adds it to vboList.</summary>
        public static void CreateVBOs(ref List<VertexData> vertexDataList, ref List<VboDetails> vboList)
        {
            if (vertexDataList == null || vertexDataList.Count == 0)
                return;
            List<Vector3> positions = new List<Vector3>();
            List<Vector3> normals = new List<Vector3>();
            List<Vector4> colors = new List<Vector4>();
            List<int> indices = new List<int>();
            foreach (VertexData vertex in vertexDataList)
            {
                if (vertex.bIsStripResetObj)
                {
                    indices.Add(RestartIndex);
                    continue;
                }
                indices.Add(positions.Count);
                positions.Add(vertex.Position);
                normals.Add(vertex.Normal);
                colors.Add(vertex.Color);
            }
            VboDetails vbo = new VboDetails();
            vbo.m_iPositionVboHandle = GenerateBuffer(positions);
            vbo.m_iNormalVboHandle = GenerateBuffer(normals);
            vbo.m_iColorBufferID = GenerateColorBuffer(colors);
            vbo.m_iIndexHandle = GenerateIndexBuffer(indices);
            vbo.m_iIndicesCount = indices.Count;
            vbo.bufferElementType = vertexDataList[0].bufferElementType;
            vboList.Add(vbo);
        }

        /// <summary>Binds the buffers that are set (a handle of 0 is not) to attributes 0, 1 and 2 of a new vertex array.</summary>
        public static VaoDetails CreateVAO(VboDetails vbo)
        {
            VaoDetails vao = new VaoDetails();
            vao.vboDetails = vbo;
            vao.vaoHandle = GL.GenVertexArray();
            GL.BindVertexArray(vao.vaoHandle);
            BindAttribute(0, vbo.m_iPositionVboHandle, 3);
            BindAttribute(1, vbo.m_iNormalVboHandle, 3);
            BindAttribute(2, vbo.m_iColorBufferID, 4);
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, vbo.m_iIndexHandle);
            GL.BindVertexArray(0);
            return vao;
        }

        private static void BindAttribute(int index, int handle, int size)
        {
            if (handle == 0)
                return;
            GL.BindBuffer(BufferTarget.ArrayBuffer, handle);
            GL.EnableVertexAttribArray(index);
            GL.VertexAttribPointer(index, size, VertexAttribPointerType.Float, false, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }

        /// <summary>Draws the vertex array's indices, strips split at the restart index.</summary>
        public static void DrawElements(VaoDetails vao)
        {
            if (vao == null || vao.vaoHandle == 0 || vao.vboDetails == null)
                return;
            GL.Enable(EnableCap.PrimitiveRestart);
            GL.PrimitiveRestartIndex(RestartIndex);
            GL.BindVertexArray(vao.vaoHandle);
            GL.DrawElements(GetPrimitiveType(vao.vboDetails.bufferElementType), vao.vboDetails.m_iIndicesCount, DrawElementsType.UnsignedInt, IntPtr.Zero);
            GL.BindVertexArray(0);
            GL.Disable(EnableCap.PrimitiveRestart);
        }

        private static PrimitiveType GetPrimitiveType(BufferDataType type)
        {
            switch (type)
            {
                case BufferDataType.BDT_TriangleStrip:
                    return PrimitiveType.TriangleStrip;
                case BufferDataType.TriangleFanStrips:
                    return PrimitiveType.TriangleFan;
                case BufferDataType.BDT_LineStrip:
                    return PrimitiveType.LineStrip;
                case BufferDataType.POINT_DATA:
                case BufferDataType.NORMAL:
                default:
                    return PrimitiveType.Points;
            }
        }

        public static void DeleteBuffer(VboDetails vbo)
        {
            if (vbo == null)
                return;
            foreach (int handle in new int[] { vbo.m_iPositionVboHandle, vbo.m_iNormalVboHandle, vbo.m_iColorBufferID, vbo.m_iIndexHandle })
                if (handle != 0)
                    GL.DeleteBuffer(handle);
            vbo.m_iPositionVboHandle = vbo.m_iNormalVboHandle = vbo.m_iColorBufferID = vbo.m_iIndexHandle = 0;
        }

        public static void BlendON()
        {
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
        }

        /// <summary>Turns blending off and sets the depth test that follows.</summary>
        public static void BlendOFF(DepthFunction depthFunction = DepthFunction.Less)
        {
            GL.Disable(EnableCap.Blend);
            GL.DepthFunc(depthFunction);
        }

        public static void LineSmooth_ON()
        {
            GL.Enable(EnableCap.LineSmooth);
        }

        public static void LineSmooth_OFF()
        {
            GL.Disable(EnableCap.LineSmooth);
        }

        /// <summary>The kinds of strips an entity's faces or edges are drawn with.</summary>
        public static SortedList<BufferDataType, bool> GetStripTypesForEntity(ENTITYTYPE entityType)
        {
            SortedList<BufferDataType, bool> stripTypes = new SortedList<BufferDataType, bool>();
            if (entityType == ENTITYTYPE.EDGE)
            {
                stripTypes.Add(BufferDataType.BDT_LineStrip, true);
            }
            else
            {
                stripTypes.Add(BufferDataType.BDT_TriangleStrip, true);
                stripTypes.Add(BufferDataType.TriangleFanStrips, true);
            }
            return stripTypes;
        }

        /// <summary>Writes the colours from startInColors on to the vertices of the entity's run in the colour buffer.</summary>
        public static void MeasureModifyVBO(BufferIndexDetail indexDetail, int colorBufferId, List<Vector4> colors, int startInColors)
        {
            if (indexDetail == null || indexDetail.m_iIndexCount <= 0)
                return;
            int count = Math.Min(indexDetail.m_iIndexCount, colors.Count - startInColors);
            if (count <= 0)
                return;
            Vector4[] run = colors.GetRange(startInColors, count).ToArray();
            GL.BindBuffer(BufferTarget.ArrayBuffer, colorBufferId);
            GL.BufferSubData(BufferTarget.ArrayBuffer, new IntPtr(indexDetail.m_iStartIndex * Vector4.SizeInBytes), new IntPtr(run.Length * Vector4.SizeInBytes), run);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }

        /// <summary>An arrow in the given colour and line widths, drawn as GlUtility draws arrows under the same view.</summary>
        public static bool DrawArrowCoreProfile(ScreenTransforms screenTransforms, ShaderInputs shaderInputs, double[] startPoint, double[] direction, bool withLeader, int length,
            float[] color, double lineWidth, double leaderWidth = 6)
        {
            return DRARINIX.DisplayUtility.GlUtility.DrawArrow(startPoint, direction, withLeader, length, color, lineWidth, leaderWidth);
        }

        /// <summary>A point of the given colour and size in pixels.</summary>
        public static void DrawPointCoreProfile(ICoreProfileDisplayControl control, ShaderInputs shaderInputs, double[] point, float[] color, int size)
        {
            GL.PointSize(size);
            GL.Color4(color[0], color[1], color[2], color[3]);
            GL.Begin(PrimitiveType.Points);
            GL.Vertex3(point[0], point[1], point[2]);
            GL.End();
            GL.PointSize(1);
        }

        /// <summary>The window position (x, y from the bottom left, depth z in 0..1) of a model point.</summary>
        public static Vector3 ConvertGlPntToScreenPnt(Matrix4 modelViewProjection, Vector4 viewport, Vector3 point)
        {
            Vector4 clip = Vector4.Transform(new Vector4(point, 1.0f), modelViewProjection);
            if (clip.W == 0)
                return new Vector3();
            Vector3 ndc = new Vector3(clip.X / clip.W, clip.Y / clip.W, clip.Z / clip.W);
            return new Vector3(viewport.X + (ndc.X + 1) * viewport.Z / 2, viewport.Y + (ndc.Y + 1) * viewport.W / 2, (ndc.Z + 1) / 2);
        }
    }
}
