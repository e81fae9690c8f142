/*
 * Exposes fixed-function OpenGL as static C-style methods (Begin, Vertex3d, NewList, PushName)
 * that forward to OpenTK's GL. Each int argument is cast to the OpenTK enum type the call expects.
 * The static constructor loads entry points before the first method runs. Managed float arrays
 * given to VertexPointer or NormalPointer stay pinned in two static handles until
 * DisableClientState, or the next pointer call of the same kind, frees them. CallLists turns a
 * string into byte list offsets.
 */
using System;
using System.Runtime.InteropServices;
using TK = global::OpenTK.Graphics.OpenGL;

namespace DRARINIX.OpenGL
{
    /// <summary>
    /// The product's fixed-function OpenGL binding: every call goes to the current context through
    /// OpenTK's GL (see Context). Enum parameters are plain GL ints; the constants are here
    /// without their GL_ prefix and, inherited from GL_Enum, with it.
    /// </summary>
    public class gl : GL_Enum
    {
        /// <summary>
        /// Private: the class only holds static calls and constants.
        /// </summary>
        private gl()
        {
        }

        /// <summary>
        /// A static constructor runs before the first static method call, so
        /// Context.LoadEntryPoints precedes every forwarded GL call. Reading a constant does not
        /// trigger it, because constants are compiled into the caller.
        /// </summary>
        static gl()
        {
            Context.LoadEntryPoints();
        }

        /// <summary>The GL_ constants under gl.GLenum, gl.GLbitfield and gl.GLuint.</summary>
        public class GLenum : GL_Enum
        {
        }

        /// <summary>
        /// Empty, like GLenum; both exist only so the inherited constants can be written under
        /// these names.
        /// </summary>
        public class GLbitfield : GL_Enum
        {
        }

        public class GLuint : GL_Enum
        {
        }

        #region Constants
        /// <summary>
        /// Same values as the GL_ constants without the prefix, so gl.LINES and gl.GL_LINES are
        /// interchangeable.
        /// </summary>
        public const int FALSE = GL_FALSE;
        public const int TRUE = GL_TRUE;
        public const int POINTS = GL_POINTS;
        public const int LINES = GL_LINES;
        public const int LINE_LOOP = GL_LINE_LOOP;
        public const int LINE_STRIP = GL_LINE_STRIP;
        public const int TRIANGLES = GL_TRIANGLES;
        public const int TRIANGLE_STRIP = GL_TRIANGLE_STRIP;
        public const int TRIANGLE_FAN = GL_TRIANGLE_FAN;
        public const int QUADS = GL_QUADS;
        public const int QUAD_STRIP = GL_QUAD_STRIP;
        public const int POLYGON = GL_POLYGON;
        public const int DEPTH_BUFFER_BIT = GL_DEPTH_BUFFER_BIT;
        public const int STENCIL_BUFFER_BIT = GL_STENCIL_BUFFER_BIT;
        public const int COLOR_BUFFER_BIT = GL_COLOR_BUFFER_BIT;
        public const int LIST_BIT = GL_LIST_BIT;
        public const int ALL_ATTRIB_BITS = GL_ALL_ATTRIB_BITS;
        public const int LESS = GL_LESS;
        public const int EQUAL = GL_EQUAL;
        public const int GREATER = GL_GREATER;
        public const int ALWAYS = GL_ALWAYS;
        public const int SRC_ALPHA = GL_SRC_ALPHA;
        public const int ONE_MINUS_SRC_ALPHA = GL_ONE_MINUS_SRC_ALPHA;
        public const int FRONT = GL_FRONT;
        public const int BACK = GL_BACK;
        public const int FRONT_AND_BACK = GL_FRONT_AND_BACK;
        public const int CCW = GL_CCW;
        public const int POINT_SMOOTH = GL_POINT_SMOOTH;
        public const int POINT_SIZE = GL_POINT_SIZE;
        public const int LINE_SMOOTH = GL_LINE_SMOOTH;
        public const int LINE_WIDTH = GL_LINE_WIDTH;
        public const int LINE_STIPPLE = GL_LINE_STIPPLE;
        public const int CULL_FACE = GL_CULL_FACE;
        public const int LIGHTING = GL_LIGHTING;
        public const int LIGHT_MODEL_TWO_SIDE = GL_LIGHT_MODEL_TWO_SIDE;
        public const int DEPTH_TEST = GL_DEPTH_TEST;
        public const int DEPTH_FUNC = GL_DEPTH_FUNC;
        public const int STENCIL_TEST = GL_STENCIL_TEST;
        public const int NORMALIZE = GL_NORMALIZE;
        public const int VIEWPORT = GL_VIEWPORT;
        public const int MODELVIEW_MATRIX = GL_MODELVIEW_MATRIX;
        public const int PROJECTION_MATRIX = GL_PROJECTION_MATRIX;
        public const int BLEND = GL_BLEND;
        public const int POINT_SMOOTH_HINT = GL_POINT_SMOOTH_HINT;
        public const int LINE_SMOOTH_HINT = GL_LINE_SMOOTH_HINT;
        public const int DONT_CARE = GL_DONT_CARE;
        public const int NICEST = GL_NICEST;
        public const int AMBIENT = GL_AMBIENT;
        public const int DIFFUSE = GL_DIFFUSE;
        public const int AMBIENT_AND_DIFFUSE = GL_AMBIENT_AND_DIFFUSE;
        public const int COMPILE = GL_COMPILE;
        public const int UNSIGNED_BYTE = GL_UNSIGNED_BYTE;
        public const int UNSIGNED_INT = GL_UNSIGNED_INT;
        public const int FLOAT = GL_FLOAT;
        public const int MODELVIEW = GL_MODELVIEW;
        public const int PROJECTION = GL_PROJECTION;
        public const int DEPTH_COMPONENT = GL_DEPTH_COMPONENT;
        public const int POINT = GL_POINT;
        public const int LINE = GL_LINE;
        public const int FILL = GL_FILL;
        public const int KEEP = GL_KEEP;
        public const int INCR = GL_INCR;
        public const int DECR = GL_DECR;
        public const int RENDER = GL_RENDER;
        public const int SELECT = GL_SELECT;
        public const int POLYGON_OFFSET_FILL = GL_POLYGON_OFFSET_FILL;
        public const int POLYGON_OFFSET_LINE = GL_POLYGON_OFFSET_LINE;
        public const int CLIP_PLANE0 = GL_CLIP_PLANE0;
        public const int LIGHT0 = GL_LIGHT0;
        public const int LIGHT1 = GL_LIGHT1;
        public const int LIGHT2 = GL_LIGHT2;
        public const int VERTEX_ARRAY = GL_VERTEX_ARRAY;
        public const int NORMAL_ARRAY = GL_NORMAL_ARRAY;
        public const int BGRA = GL_BGRA;
        #endregion

        #region Primitives and vertices
        /// <summary>
        /// The int mode is cast straight to OpenTK's enum. A C# enum cast never checks the value,
        /// so an unknown mode reaches GL, which records an error instead of C# throwing.
        /// </summary>
        public static void Begin(int mode) { TK.GL.Begin((TK.PrimitiveType)mode); }
        public static void End() { TK.GL.End(); }
        public static void Vertex2f(float x, float y) { TK.GL.Vertex2(x, y); }
        public static void Vertex3d(double x, double y, double z) { TK.GL.Vertex3(x, y, z); }
        public static void Vertex3dv(double[] v) { TK.GL.Vertex3(v); }
        public static void Vertex3f(float x, float y, float z) { TK.GL.Vertex3(x, y, z); }
        public static void Normal3d(double x, double y, double z) { TK.GL.Normal3(x, y, z); }
        public static void Normal3f(float x, float y, float z) { TK.GL.Normal3(x, y, z); }
        public static void Color3f(float r, float g, float b) { TK.GL.Color3(r, g, b); }
        public static void Color3ub(byte r, byte g, byte b) { TK.GL.Color3(r, g, b); }
        public static void Color4d(double r, double g, double b, double a) { TK.GL.Color4(r, g, b, a); }
        public static void Color4f(float r, float g, float b, float a) { TK.GL.Color4(r, g, b, a); }
        public static void RasterPos3d(double x, double y, double z) { TK.GL.RasterPos3(x, y, z); }
        public static void EnableClientState(int array) { TK.GL.EnableClientState((TK.ArrayCap)array); }
        /// <summary>
        /// Disabling an array also frees the pin taken by the matching float[] pointer call; after
        /// that, GL must no longer read that array.
        /// </summary>
        public static void DisableClientState(int array)
        {
            TK.GL.DisableClientState((TK.ArrayCap)array);
            // GL_VERTEX_ARRAY frees the vertex pin, and any other value, including
            // GL_NORMAL_ARRAY, frees the normal pin. A ref conditional selects which static handle
            // is passed.
            Unpin(ref array == VERTEX_ARRAY ? ref s_VertexArray : ref s_NormalArray);
        }
        /// <summary>
        /// The IntPtr overloads pin nothing: the caller keeps that memory valid and fixed for as
        /// long as GL may read it.
        /// </summary>
        public static void VertexPointer(int size, int type, int stride, IntPtr pointer) { TK.GL.VertexPointer(size, (TK.VertexPointerType)type, stride, pointer); }
        public static void NormalPointer(int type, int stride, IntPtr pointer) { TK.GL.NormalPointer((TK.NormalPointerType)type, stride, pointer); }

        /// <summary>
        /// Managed vertex and normal arrays stay pinned from the pointer call until their client
        /// state is disabled, since GL reads them when drawing.
        /// </summary>
        public static void VertexPointer(int size, int type, int stride, float[] pointer) { TK.GL.VertexPointer(size, (TK.VertexPointerType)type, stride, Pin(ref s_VertexArray, pointer)); }
        public static void NormalPointer(int type, int stride, float[] pointer) { TK.GL.NormalPointer((TK.NormalPointerType)type, stride, Pin(ref s_NormalArray, pointer)); }

        /// <summary>
        /// At most one pinned vertex array and one pinned normal array exist at a time; the default
        /// handles start unallocated.
        /// </summary>
        private static GCHandle s_VertexArray;
        private static GCHandle s_NormalArray;

        private static IntPtr Pin(ref GCHandle handle, float[] array)
        {
            // Frees any earlier pin first, so calling VertexPointer twice leaves only the second
            // array pinned.
            Unpin(ref handle);
            // Pinning stops the garbage collector from moving the array, so the address handed to
            // GL stays valid across later draw calls.
            handle = GCHandle.Alloc(array, GCHandleType.Pinned);
            return handle.AddrOfPinnedObject();
        }

        private static void Unpin(ref GCHandle handle)
        {
            // Free on an unallocated handle throws InvalidOperationException, so this check lets
            // Unpin run on a handle that was never pinned or was already freed. Taking the handle
            // by ref makes Free clear the static field itself rather than a copy.
            if (handle.IsAllocated)
            {
                handle.Free();
            }
        }

        /// <summary>
        /// The type argument must match the index element type; for example, GL_UNSIGNED_INT goes
        /// with the uint[] overload.
        /// </summary>
        public static void DrawElements(int mode, int count, int type, IntPtr indices) { TK.GL.DrawElements((TK.PrimitiveType)mode, count, (TK.DrawElementsType)type, indices); }
        public static void DrawElements(int mode, int count, int type, uint[] indices) { TK.GL.DrawElements((TK.PrimitiveType)mode, count, (TK.DrawElementsType)type, indices); }
        #endregion

        #region State
        public static void Enable(int cap) { TK.GL.Enable((TK.EnableCap)cap); }
        public static void Disable(int cap) { TK.GL.Disable((TK.EnableCap)cap); }
        public static bool IsEnabled(int cap) { return TK.GL.IsEnabled((TK.EnableCap)cap); }
        public static void BlendFunc(int sfactor, int dfactor) { TK.GL.BlendFunc((TK.BlendingFactorSrc)sfactor, (TK.BlendingFactorDest)dfactor); }
        /// <summary>
        /// mask takes the *_BUFFER_BIT constants ORed together.
        /// </summary>
        public static void Clear(int mask) { TK.GL.Clear((TK.ClearBufferMask)mask); }
        public static void ClearColor(float r, float g, float b, float a) { TK.GL.ClearColor(r, g, b, a); }
        public static void ClearDepth(double depth) { TK.GL.ClearDepth(depth); }
        public static void ClipPlane(int plane, double[] equation) { TK.GL.ClipPlane((TK.ClipPlaneName)plane, equation); }
        public static void ColorMask(bool r, bool g, bool b, bool a) { TK.GL.ColorMask(r, g, b, a); }
        public static void ColorMaterial(int face, int mode) { TK.GL.ColorMaterial((TK.MaterialFace)face, (TK.ColorMaterialParameter)mode); }
        public static void CullFace(int mode) { TK.GL.CullFace((TK.CullFaceMode)mode); }
        public static void FrontFace(int mode) { TK.GL.FrontFace((TK.FrontFaceDirection)mode); }
        public static void DepthFunc(int func) { TK.GL.DepthFunc((TK.DepthFunction)func); }
        public static void DepthMask(bool flag) { TK.GL.DepthMask(flag); }
        public static void DepthRange(double near, double far) { TK.GL.DepthRange(near, far); }
        public static void Hint(int target, int mode) { TK.GL.Hint((TK.HintTarget)target, (TK.HintMode)mode); }
        /// <summary>
        /// The 16-bit pattern travels as a short, and unchecked keeps its bits. For example, 0xF0F0
        /// (61680) becomes -3856 without an overflow exception.
        /// </summary>
        public static void LineStipple(int factor, int pattern) { TK.GL.LineStipple(factor, unchecked((short)pattern)); }
        public static void LineWidth(float width) { TK.GL.LineWidth(width); }
        public static void PointSize(float size) { TK.GL.PointSize(size); }
        public static void PolygonMode(int face, int mode) { TK.GL.PolygonMode((TK.MaterialFace)face, (TK.PolygonMode)mode); }
        public static void PolygonOffset(float factor, float units) { TK.GL.PolygonOffset(factor, units); }
        /// <summary>
        /// Each PushAttrib needs a matching PopAttrib to restore the saved state groups.
        /// </summary>
        public static void PushAttrib(int mask) { TK.GL.PushAttrib((TK.AttribMask)mask); }
        public static void PopAttrib() { TK.GL.PopAttrib(); }
        public static void ShadeModel(int mode) { TK.GL.ShadeModel((TK.ShadingModel)mode); }
        public static void StencilFunc(int func, int reference, int mask) { TK.GL.StencilFunc((TK.StencilFunction)func, reference, mask); }
        public static void StencilOp(int fail, int zfail, int zpass) { TK.GL.StencilOp((TK.StencilOp)fail, (TK.StencilOp)zfail, (TK.StencilOp)zpass); }
        public static void Viewport(int x, int y, int width, int height) { TK.GL.Viewport(x, y, width, height); }
        public static void Flush() { TK.GL.Flush(); }
        public static void ReadBuffer(int mode) { TK.GL.ReadBuffer((TK.ReadBufferMode)mode); }
        /// <summary>
        /// The array overloads fill data, which must be long enough for pname; for example, four
        /// ints for GL_VIEWPORT and sixteen doubles for GL_MODELVIEW_MATRIX.
        /// </summary>
        public static void GetBooleanv(int pname, bool[] data) { TK.GL.GetBoolean((TK.GetPName)pname, data); }
        public static void GetDoublev(int pname, double[] data) { TK.GL.GetDouble((TK.GetPName)pname, data); }
        public static void GetFloatv(int pname, float[] data) { TK.GL.GetFloat((TK.GetPName)pname, data); }
        public static void GetIntegerv(int pname, int[] data) { TK.GL.GetInteger((TK.GetPName)pname, data); }
        /// <summary>
        /// Single-value form, for a pname that yields one integer.
        /// </summary>
        public static int GetIntegerv(int pname) { return TK.GL.GetInteger((TK.GetPName)pname); }
        #endregion

        #region Lights and materials
        public static void Lightfv(int light, int pname, float[] parameters) { TK.GL.Light((TK.LightName)light, (TK.LightParameter)pname, parameters); }
        public static void LightModelfv(int pname, float[] parameters) { TK.GL.LightModel((TK.LightModelParameter)pname, parameters); }
        /// <summary>
        /// For GL_LIGHT_MODEL_TWO_SIDE, param is GL_TRUE or GL_FALSE.
        /// </summary>
        public static void LightModeli(int pname, int param) { TK.GL.LightModel((TK.LightModelParameter)pname, param); }
        public static void Materialfv(int face, int pname, float[] parameters) { TK.GL.Material((TK.MaterialFace)face, (TK.MaterialParameter)pname, parameters); }
        public static void Materiali(int face, int pname, int param) { TK.GL.Material((TK.MaterialFace)face, (TK.MaterialParameter)pname, param); }
        public static void GetMaterialfv(int face, int pname, float[] parameters) { TK.GL.GetMaterial((TK.MaterialFace)face, (TK.MaterialParameter)pname, parameters); }
        #endregion

        #region Matrices
        public static void MatrixMode(int mode) { TK.GL.MatrixMode((TK.MatrixMode)mode); }
        public static void LoadIdentity() { TK.GL.LoadIdentity(); }
        /// <summary>
        /// m holds 16 values in column-major order, as GL expects.
        /// </summary>
        public static void MultMatrixd(double[] m) { TK.GL.MultMatrix(m); }
        /// <summary>
        /// Pushes and pops act on the stack of the current MatrixMode, so they must be balanced
        /// within each mode.
        /// </summary>
        public static void PushMatrix() { TK.GL.PushMatrix(); }
        public static void PopMatrix() { TK.GL.PopMatrix(); }
        public static void Ortho(double left, double right, double bottom, double top, double near, double far) { TK.GL.Ortho(left, right, bottom, top, near, far); }
        public static void Rotated(double angle, double x, double y, double z) { TK.GL.Rotate(angle, x, y, z); }
        public static void Rotatef(float angle, float x, float y, float z) { TK.GL.Rotate(angle, x, y, z); }
        public static void Scalef(float x, float y, float z) { TK.GL.Scale(x, y, z); }
        public static void Translated(double x, double y, double z) { TK.GL.Translate(x, y, z); }
        public static void Translatef(float x, float y, float z) { TK.GL.Translate(x, y, z); }
        #endregion

        #region Display lists
        /// <summary>
        /// Between NewList and EndList, calls are recorded into the list; with GL_COMPILE they are
        /// not executed as well.
        /// </summary>
        public static void NewList(int list, int mode) { TK.GL.NewList(list, (TK.ListMode)mode); }
        public static void NewList(uint list, int mode) { TK.GL.NewList(list, (TK.ListMode)mode); }
        public static void EndList() { TK.GL.EndList(); }
        public static void CallList(int list) { TK.GL.CallList(list); }
        public static void CallList(uint list) { TK.GL.CallList(list); }
        /// <summary>
        /// Deletes range consecutive lists starting at list; for example, DeleteLists(7, 1) removes
        /// only list 7.
        /// </summary>
        public static void DeleteLists(int list, int range) { TK.GL.DeleteLists(list, range); }
        public static void DeleteLists(uint list, int range) { TK.GL.DeleteLists(list, range); }
        /// <summary>
        /// True only for a name that currently holds a list; callers use this to decide whether to
        /// compile again.
        /// </summary>
        public static bool IsList(int list) { return TK.GL.IsList(list); }
        public static bool IsList(uint list) { return TK.GL.IsList(list); }
        public static void ListBase(int listBase) { TK.GL.ListBase(listBase); }
        public static void ListBase(uint listBase) { TK.GL.ListBase(listBase); }

        /// <summary>Calls the lists listBase + each character code of the string (as bytes).</summary>
        public static void CallLists(int n, int type, string lists)
        {
            // n chars are read from lists, so n must not exceed its length. Each char keeps only
            // its low byte: 'A' (65) calls list base + 65, and a char above 255 wraps.
            byte[] codes = new byte[n];
            for (int i = 0; i < n; i++)
            {
                codes[i] = unchecked((byte)lists[i]);
            }
            // Always sent as unsigned bytes, whatever the type argument says.
            TK.GL.CallLists(n, TK.ListNameType.UnsignedByte, codes);
        }
        #endregion

        #region Selection and pixels
        /// <summary>
        /// The buffer receives hit records while RenderMode is GL_SELECT.
        /// </summary>
        public static void SelectBuffer(int size, uint[] buffer) { TK.GL.SelectBuffer(size, buffer); }
        public static void SelectBuffer(int size, int[] buffer) { TK.GL.SelectBuffer(size, buffer); }
        /// <summary>
        /// Leaving GL_SELECT returns the hit count, which is negative if the buffer overflowed;
        /// entering a mode returns 0.
        /// </summary>
        public static int RenderMode(int mode) { return TK.GL.RenderMode((TK.RenderingMode)mode); }
        /// <summary>
        /// InitNames empties the name stack; PushName and PopName then build the names that each
        /// hit reports.
        /// </summary>
        public static void InitNames() { TK.GL.InitNames(); }
        public static void PushName(uint name) { TK.GL.PushName(name); }
        public static void PushName(int name) { TK.GL.PushName(name); }
        public static void PopName() { TK.GL.PopName(); }
        /// <summary>
        /// pixels must hold width × height values of the given format and type; for example, a 10
        /// by 10 GL_BGRA GL_UNSIGNED_BYTE read needs 400 bytes.
        /// </summary>
        public static void ReadPixels(int x, int y, int width, int height, int format, int type, IntPtr pixels) { TK.GL.ReadPixels(x, y, width, height, (TK.PixelFormat)format, (TK.PixelType)type, pixels); }
        public static void ReadPixels(int x, int y, int width, int height, int format, int type, byte[] pixels) { TK.GL.ReadPixels(x, y, width, height, (TK.PixelFormat)format, (TK.PixelType)type, pixels); }
        public static void ReadPixels_1(int x, int y, int width, int height, int format, int type, float[] pixels) { TK.GL.ReadPixels(x, y, width, height, (TK.PixelFormat)format, (TK.PixelType)type, pixels); }
        #endregion
    }
}
