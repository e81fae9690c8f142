/*
 * Declares OpenGL enumerant values once, as int constants. The wrapper classes add no members for
 * them and reach them through inheritance. Being const, the values are compiled into each caller,
 * so reading one loads no class.
 */
namespace DRARINIX.OpenGL
{
    /// <summary>
    /// The OpenGL constants the code names with their GL_ prefix (gl.GL_SELECT, GL_Enum.GL_BLEND,
    /// GLenum.GL_VIEWPORT, gl.GLenum.GL_FILL): gl, GLenum and the nested gl.GLenum, gl.GLbitfield
    /// and gl.GLuint all inherit them.
    /// </summary>
    public class GL_Enum
    {
        /// <summary>
        /// Protected, so only derived classes can construct it.
        /// </summary>
        protected GL_Enum()
        {
        }

        /// <summary>
        /// GLboolean values, for GL calls that take or return a flag.
        /// </summary>
        public const int GL_FALSE = 0;
        public const int GL_TRUE = 1;
        /// <summary>
        /// Primitive modes 0 through 9, passed as the mode of Begin and DrawElements.
        /// </summary>
        public const int GL_POINTS = 0x0000;
        public const int GL_LINES = 0x0001;
        public const int GL_LINE_LOOP = 0x0002;
        public const int GL_LINE_STRIP = 0x0003;
        public const int GL_TRIANGLES = 0x0004;
        public const int GL_TRIANGLE_STRIP = 0x0005;
        public const int GL_TRIANGLE_FAN = 0x0006;
        public const int GL_QUADS = 0x0007;
        public const int GL_QUAD_STRIP = 0x0008;
        public const int GL_POLYGON = 0x0009;
        /// <summary>
        /// Bit masks that combine with |. For example, GL_COLOR_BUFFER_BIT | GL_DEPTH_BUFFER_BIT =
        /// 0x4100 clears both buffers, and GL_ALL_ATTRIB_BITS sets every one of the low 20 bits for
        /// PushAttrib.
        /// </summary>
        public const int GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const int GL_STENCIL_BUFFER_BIT = 0x00000400;
        public const int GL_ENABLE_BIT = 0x00002000;
        public const int GL_COLOR_BUFFER_BIT = 0x00004000;
        public const int GL_LIST_BIT = 0x00020000;
        public const int GL_ALL_ATTRIB_BITS = 0x000FFFFF;
        public const int GL_LESS = 0x0201;
        public const int GL_EQUAL = 0x0202;
        public const int GL_GREATER = 0x0204;
        public const int GL_ALWAYS = 0x0207;
        public const int GL_SRC_ALPHA = 0x0302;
        public const int GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const int GL_FRONT = 0x0404;
        public const int GL_BACK = 0x0405;
        public const int GL_FRONT_AND_BACK = 0x0408;
        public const int GL_CCW = 0x0901;
        public const int GL_POINT_SMOOTH = 0x0B10;
        public const int GL_POINT_SIZE = 0x0B11;
        public const int GL_LINE_SMOOTH = 0x0B20;
        public const int GL_LINE_WIDTH = 0x0B21;
        public const int GL_LINE_STIPPLE = 0x0B24;
        public const int GL_CULL_FACE = 0x0B44;
        public const int GL_LIGHTING = 0x0B50;
        public const int GL_LIGHT_MODEL_TWO_SIDE = 0x0B52;
        public const int GL_LIGHT_MODEL_AMBIENT = 0x0B53;
        public const int GL_DEPTH_TEST = 0x0B71;
        public const int GL_DEPTH_FUNC = 0x0B74;
        public const int GL_STENCIL_TEST = 0x0B90;
        public const int GL_NORMALIZE = 0x0BA1;
        public const int GL_VIEWPORT = 0x0BA2;
        public const int GL_MODELVIEW_MATRIX = 0x0BA6;
        public const int GL_PROJECTION_MATRIX = 0x0BA7;
        public const int GL_BLEND = 0x0BE2;
        public const int GL_POINT_SMOOTH_HINT = 0x0C51;
        public const int GL_LINE_SMOOTH_HINT = 0x0C52;
        public const int GL_DONT_CARE = 0x1100;
        public const int GL_NICEST = 0x1102;
        public const int GL_AMBIENT = 0x1200;
        public const int GL_DIFFUSE = 0x1201;
        public const int GL_SPECULAR = 0x1202;
        public const int GL_POSITION = 0x1203;
        /// <summary>
        /// Display-list mode for NewList: the commands are recorded into the list, not executed,
        /// until EndList.
        /// </summary>
        public const int GL_COMPILE = 0x1300;
        public const int GL_UNSIGNED_BYTE = 0x1401;
        public const int GL_UNSIGNED_INT = 0x1405;
        public const int GL_FLOAT = 0x1406;
        public const int GL_SHININESS = 0x1601;
        public const int GL_AMBIENT_AND_DIFFUSE = 0x1602;
        public const int GL_MODELVIEW = 0x1700;
        public const int GL_PROJECTION = 0x1701;
        public const int GL_DEPTH_COMPONENT = 0x1902;
        public const int GL_POINT = 0x1B00;
        public const int GL_LINE = 0x1B01;
        public const int GL_FILL = 0x1B02;
        public const int GL_SMOOTH = 0x1D01;
        public const int GL_KEEP = 0x1E00;
        public const int GL_INCR = 0x1E02;
        public const int GL_DECR = 0x1E03;
        /// <summary>
        /// Render modes: in GL_SELECT, drawing fills the selection buffer with name-stack hits
        /// instead of pixels.
        /// </summary>
        public const int GL_RENDER = 0x1C00;
        public const int GL_SELECT = 0x1C02;
        public const int GL_POLYGON_OFFSET_LINE = 0x2A02;
        /// <summary>
        /// Clip planes and lights are numbered upward from these values, so the i-th light is
        /// GL_LIGHT0 + i.
        /// </summary>
        public const int GL_CLIP_PLANE0 = 0x3000;
        public const int GL_LIGHT0 = 0x4000;
        public const int GL_LIGHT1 = 0x4001;
        public const int GL_LIGHT2 = 0x4002;
        public const int GL_POLYGON_OFFSET_FILL = 0x8037;
        public const int GL_VERTEX_ARRAY = 0x8074;
        public const int GL_NORMAL_ARRAY = 0x8075;
        public const int GL_BGRA = 0x80E1;
        /// <summary>
        /// Listed after the others, though its value lies among the 0x0Bxx state flags; the order
        /// of constants has no effect.
        /// </summary>
        public const int GL_COLOR_MATERIAL = 0x0B57;
    }

    /// <summary>The GL_ constants under the name GLenum.</summary>
    public class GLenum : GL_Enum
    {
    }

    /// <summary>The glGet target names the code uses.</summary>
    public static class GetTarget
    {
        /// <summary>
        /// Same value as GL_LINE_WIDTH, for reading the current line width with a glGet call.
        /// </summary>
        public const int LineWidth = GL_Enum.GL_LINE_WIDTH;
    }
}
