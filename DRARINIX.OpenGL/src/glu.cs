/*
 * Wraps native GLU functions from the system's GLU shared library for the OpenTK-based renderer.
 * Projection, picking and quadric drawing pass straight through to GLU, while TessellateContours
 * drives GLU's polygon tessellator. That tessellator is created once and keeps four managed
 * callbacks that forward its primitives to immediate-mode GL. Contour vertices are copied to
 * unmanaged memory, handed to GLU by pointer, and all freed together once the polygon ends. The
 * callbacks, vertex buffer and allocation list are static and shared, so tessellation calls must
 * not overlap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using TK = global::OpenTK.Graphics.OpenGL;

namespace DRARINIX.OpenGL
{
    /// <summary>
    /// The GLU calls the code makes, from the machine's GLU library (OpenTK has no GLU).
    /// </summary>
    public static class glu
    {
        /// <summary>
        /// Resolved by name on the first call to any import; if the library cannot be found, that
        /// call throws DllNotFoundException.
        /// </summary>
        private const string Library = "libGLU.so.1";

        [DllImport(Library, EntryPoint = "gluProject")]
        private static extern int gluProject(double objX, double objY, double objZ, double[] model, double[] proj, int[] view, out double winX, out double winY, out double winZ);

        [DllImport(Library, EntryPoint = "gluUnProject")]
        private static extern int gluUnProject(double winX, double winY, double winZ, double[] model, double[] proj, int[] view, out double objX, out double objY, out double objZ);

        [DllImport(Library, EntryPoint = "gluPickMatrix")]
        private static extern void gluPickMatrix(double x, double y, double delX, double delY, int[] viewport);

        [DllImport(Library, EntryPoint = "gluNewQuadric")]
        private static extern IntPtr gluNewQuadric();

        [DllImport(Library, EntryPoint = "gluDeleteQuadric")]
        private static extern void gluDeleteQuadric(IntPtr quad);

        [DllImport(Library, EntryPoint = "gluCylinder")]
        private static extern void gluCylinder(IntPtr quad, double baseRadius, double topRadius, double height, int slices, int stacks);

        [DllImport(Library, EntryPoint = "gluDisk")]
        private static extern void gluDisk(IntPtr quad, double inner, double outer, int slices, int loops);

        [DllImport(Library, EntryPoint = "gluSphere")]
        private static extern void gluSphere(IntPtr quad, double radius, int slices, int stacks);

        [DllImport(Library)]
        private static extern IntPtr gluNewTess();

        [DllImport(Library)]
        private static extern void gluTessCallback(IntPtr tess, int which, IntPtr callback);

        [DllImport(Library)]
        private static extern void gluTessProperty(IntPtr tess, int which, double value);

        [DllImport(Library)]
        private static extern void gluTessNormal(IntPtr tess, double x, double y, double z);

        [DllImport(Library)]
        private static extern void gluTessBeginPolygon(IntPtr tess, IntPtr data);

        [DllImport(Library)]
        private static extern void gluTessBeginContour(IntPtr tess);

        [DllImport(Library)]
        private static extern void gluTessVertex(IntPtr tess, IntPtr location, IntPtr data);

        [DllImport(Library)]
        private static extern void gluTessEndContour(IntPtr tess);

        [DllImport(Library)]
        private static extern void gluTessEndPolygon(IntPtr tess);

        /// <summary>
        /// Enum values from GLU's header, passed unchanged to gluTessCallback and gluTessProperty.
        /// </summary>
        private const int GLU_TESS_BEGIN = 100100;
        private const int GLU_TESS_VERTEX = 100101;
        private const int GLU_TESS_END = 100102;
        private const int GLU_TESS_COMBINE = 100105;
        private const int GLU_TESS_WINDING_RULE = 100140;
        private const int GLU_TESS_WINDING_NONZERO = 100131;

        /// <summary>
        /// These signatures mirror GLU's C callbacks, so each one receives raw pointers rather than
        /// managed data.
        /// </summary>
        private delegate void TessBegin(int type);
        private delegate void TessVertex(IntPtr vertex);
        private delegate void TessEnd();
        private delegate void TessCombine(IntPtr coords, IntPtr vertices, IntPtr weights, IntPtr outVertex);

        // The tessellator's callbacks hand its triangles to the current GL (and so into the list
        // being compiled); vertices are three doubles in unmanaged memory, as the tessellator keeps them.
        private static readonly TessBegin s_TessBegin = type => TK.GL.Begin((TK.PrimitiveType)type);
        /// <summary>
        /// Held in static fields because a pointer from GetFunctionPointerForDelegate does not keep
        /// its delegate alive; if a delegate were collected, the tessellator would call into freed
        /// code.
        /// </summary>
        private static readonly TessVertex s_TessVertex = TessVertexToGL;
        private static readonly TessEnd s_TessEnd = () => TK.GL.End();
        private static readonly TessCombine s_TessCombine = TessCombineVertex;
        /// <summary>
        /// Records every vertex block allocated during one polygon, combine vertices included, and
        /// is emptied after each polygon.
        /// </summary>
        private static readonly List<IntPtr> s_TessMemory = new List<IntPtr>();
        /// <summary>
        /// Reused for each emitted vertex, which is safe because GL.Vertex3 reads it at once.
        /// </summary>
        private static readonly double[] s_TessVertexBuffer = new double[3];
        private static IntPtr s_Tess = IntPtr.Zero;

        /// <summary>
        /// Fills the region the closed contours enclose (non-zero winding, as glyph outlines are
        /// wound) with triangles in the plane z = 0 facing +z, each point scaled by scale.
        /// </summary>
        internal static void TessellateContours(List<PointF[]> contours, double scale)
        {
            // One tessellator, set up once, serves every glyph of every font.
            if (s_Tess == IntPtr.Zero)
            {
                // Created on first use and kept for the life of the process.
                s_Tess = gluNewTess();
                // All four callbacks are registered before any polygon is begun, so every later
                // polygon uses them.
                gluTessCallback(s_Tess, GLU_TESS_BEGIN, Marshal.GetFunctionPointerForDelegate(s_TessBegin));
                gluTessCallback(s_Tess, GLU_TESS_VERTEX, Marshal.GetFunctionPointerForDelegate(s_TessVertex));
                gluTessCallback(s_Tess, GLU_TESS_END, Marshal.GetFunctionPointerForDelegate(s_TessEnd));
                gluTessCallback(s_Tess, GLU_TESS_COMBINE, Marshal.GetFunctionPointerForDelegate(s_TessCombine));
                // Non-zero winding fills any area that contours circle in the same direction,
                // while a hole wound the other way cancels to zero and stays empty.
                gluTessProperty(s_Tess, GLU_TESS_WINDING_RULE, GLU_TESS_WINDING_NONZERO);
                // A fixed normal stops GLU from estimating the plane from the points.
                gluTessNormal(s_Tess, 0, 0, 1);
            }
            IntPtr tess = s_Tess;
            gluTessBeginPolygon(tess, IntPtr.Zero);
            foreach (PointF[] contour in contours)
            {
                gluTessBeginContour(tess);
                foreach (PointF point in contour)
                {
                    // For example, point (2, 3) with scale 0.5 becomes vertex (1, 1.5, 0). The
                    // same pointer serves as both location and vertex data, so the vertex callback
                    // reads the coordinates back from it.
                    IntPtr vertex = TessAllocate(point.X * scale, point.Y * scale, 0);
                    gluTessVertex(tess, vertex, vertex);
                }
                gluTessEndContour(tess);
            }
            // Triangles are emitted through the callbacks during this call, so the vertex memory
            // must stay allocated until the call returns.
            gluTessEndPolygon(tess);
            // Frees every block, combine vertices included; with no contours the list is empty and
            // nothing is freed.
            foreach (IntPtr vertex in s_TessMemory)
            {
                Marshal.FreeHGlobal(vertex);
            }
            s_TessMemory.Clear();
        }

        private static IntPtr TessAllocate(double x, double y, double z)
        {
            // Holds 24 bytes as x, y, z doubles, the layout that TessVertexToGL reads back.
            IntPtr vertex = Marshal.AllocHGlobal(3 * sizeof(double));
            Marshal.Copy(new[] { x, y, z }, 0, vertex, 3);
            s_TessMemory.Add(vertex);
            return vertex;
        }

        private static void TessVertexToGL(IntPtr vertex)
        {
            Marshal.Copy(vertex, s_TessVertexBuffer, 0, 3);
            TK.GL.Vertex3(s_TessVertexBuffer);
        }

        /// <summary>Where contours cross, the tessellator asks for a vertex at the crossing point.</summary>
        private static void TessCombineVertex(IntPtr coords, IntPtr vertices, IntPtr weights, IntPtr outVertex)
        {
            // Only the crossing point's coordinates are used; the neighbouring vertices and their
            // weights are ignored, because a vertex carries no other data.
            double[] point = new double[3];
            Marshal.Copy(coords, point, 0, 3);
            // GLU reads the new vertex pointer from outVertex, and allocating it through
            // TessAllocate means it is freed with the rest of the polygon.
            Marshal.WriteIntPtr(outVertex, TessAllocate(point[0], point[1], point[2]));
        }

        public static int Project(double objX, double objY, double objZ, double[] model, double[] proj, int[] view, out double winX, out double winY, out double winZ)
        {
            // Returns GLU's int status unchanged; the out values are meaningful only when that
            // status is nonzero.
            return gluProject(objX, objY, objZ, model, proj, view, out winX, out winY, out winZ);
        }

        public static int UnProject(double winX, double winY, double winZ, double[] model, double[] proj, int[] view, out double objX, out double objY, out double objZ)
        {
            return gluUnProject(winX, winY, winZ, model, proj, view, out objX, out objY, out objZ);
        }

        public static void PickMatrix(double x, double y, double width, double height, int[] viewport)
        {
            // Multiplies a pick region onto the current GL matrix, so it has to be applied before
            // the projection matrix is set up.
            gluPickMatrix(x, y, width, height, viewport);
        }

        public static IntPtr NewQuadric()
        {
            // The returned handle must be released with DeleteQuadric, and a zero handle means GLU
            // could not create one.
            return gluNewQuadric();
        }

        public static void DeleteQuadric(IntPtr quad)
        {
            gluDeleteQuadric(quad);
        }

        public static void Cylinder(IntPtr quad, double baseRadius, double topRadius, double height, int slices, int stacks)
        {
            // Draws with the current GL state, running from z = 0 to z = height.
            gluCylinder(quad, baseRadius, topRadius, height, slices, stacks);
        }

        public static void Disk(IntPtr quad, double inner, double outer, int slices, int loops)
        {
            gluDisk(quad, inner, outer, slices, loops);
        }

        public static void Sphere(IntPtr quad, double radius, int slices, int stacks)
        {
            gluSphere(quad, radius, slices, stacks);
        }
    }
}
