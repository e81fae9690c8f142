using System;
using System.Runtime.InteropServices;

namespace DRARINIX.OpenGL
{
    /// <summary>
    /// The GLU calls the code makes, from the machine's GLU library (OpenTK has no GLU).
    /// </summary>
    public static class glu
    {
        private const string Library = "libGLU.so.1";

        [DllImport(Library, EntryPoint = "gluProject")]
        private static extern int gluProject(double objX, double objY, double objZ, double[] model, double[] proj, int[] view, out double winX, out double winY, out double winZ);

        [DllImport(Library, EntryPoint = "gluUnProject")]
        private static extern int gluUnProject(double winX, double winY, double winZ, double[] model, double[] proj, int[] view, out double objX, out double objY, out double objZ);

        [DllImport(Library, EntryPoint = "gluPickMatrix")]
        private static extern void gluPickMatrix(double x, double y, double delX, double delY, int[] viewport);

        [DllImport(Library, EntryPoint = "gluNewQuadric")]
        private static extern IntPtr gluNewQuadric();

        [DllImport(Library, EntryPoint = "gluCylinder")]
        private static extern void gluCylinder(IntPtr quad, double baseRadius, double topRadius, double height, int slices, int stacks);

        [DllImport(Library, EntryPoint = "gluDisk")]
        private static extern void gluDisk(IntPtr quad, double inner, double outer, int slices, int loops);

        [DllImport(Library, EntryPoint = "gluSphere")]
        private static extern void gluSphere(IntPtr quad, double radius, int slices, int stacks);

        public static int Project(double objX, double objY, double objZ, double[] model, double[] proj, int[] view, out double winX, out double winY, out double winZ)
        {
            return gluProject(objX, objY, objZ, model, proj, view, out winX, out winY, out winZ);
        }

        public static int UnProject(double winX, double winY, double winZ, double[] model, double[] proj, int[] view, out double objX, out double objY, out double objZ)
        {
            return gluUnProject(winX, winY, winZ, model, proj, view, out objX, out objY, out objZ);
        }

        public static void PickMatrix(double x, double y, double width, double height, int[] viewport)
        {
            gluPickMatrix(x, y, width, height, viewport);
        }

        public static IntPtr NewQuadric()
        {
            return gluNewQuadric();
        }

        public static void Cylinder(IntPtr quad, double baseRadius, double topRadius, double height, int slices, int stacks)
        {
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
