// Stand-in for the geometry kernel wrapper's value types (PLMComponents.Parasolid.PK_.Unsafe):
// vectors, parameters, boxes and the standard forms (_sf_t) of points, curves, surfaces and
// transforms, laid out as their callers read them.
using System;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public unsafe struct VECTOR_t
    {
        public fixed double coord[3];
        public VECTOR_t(double x, double y, double z) { coord[0] = x; coord[1] = y; coord[2] = z; }
        public VECTOR_t(double[] v) : this(v[0], v[1], v[2]) { }
        internal double[] ToArray() => new[] { coord[0], coord[1], coord[2] };
    }

    /// <summary>A unit vector.</summary>
    public unsafe struct VECTOR1_t
    {
        public fixed double coord[3];
        public VECTOR1_t(double x, double y, double z) { coord[0] = x; coord[1] = y; coord[2] = z; }
        public VECTOR1_t(double[] v) : this(v[0], v[1], v[2]) { }
        public static implicit operator VECTOR_t(VECTOR1_t v) => new VECTOR_t(v.coord[0], v.coord[1], v.coord[2]);
        public static implicit operator VECTOR1_t(VECTOR_t v) => new VECTOR1_t(v.coord[0], v.coord[1], v.coord[2]);
        internal double[] ToArray() => new[] { coord[0], coord[1], coord[2] };
    }

    public unsafe struct UV_t { public fixed double param[2]; }

    /// <summary>u low, v low, u high, v high.</summary>
    public unsafe struct UVBOX_t { public fixed double param[4]; }

    public unsafe struct INTERVAL_t
    {
        public fixed double value[2];
        public INTERVAL_t(double low, double high) { value[0] = low; value[1] = high; }
    }

    /// <summary>x, y, z low then x, y, z high.</summary>
    public unsafe struct BOX_t { public fixed double coord[6]; }

    public struct AXIS1_sf_t { public VECTOR_t location; public VECTOR1_t axis; }

    public struct AXIS2_sf_t { public VECTOR_t location; public VECTOR1_t axis; public VECTOR1_t ref_direction; }

    /// <summary>A box aligned with the axes of basis_set.</summary>
    public struct NABOX_sf_t { public AXIS2_sf_t basis_set; public BOX_t box; }

    public struct POINT_sf_t { public VECTOR_t position; }

    public struct LINE_sf_t { public AXIS1_sf_t basis_set; }

    public struct CIRCLE_sf_t { public AXIS2_sf_t basis_set; public double radius; }

    public struct ELLIPSE_sf_t { public AXIS2_sf_t basis_set; public double R1; public double R2; }

    public struct PLANE_sf_t { public AXIS2_sf_t basis_set; }

    public struct CYL_sf_t { public AXIS2_sf_t basis_set; public double radius; }

    public struct CONE_sf_t { public AXIS2_sf_t basis_set; public double radius; public double semi_angle; }

    public struct SPHERE_sf_t { public AXIS2_sf_t basis_set; public double radius; }

    public struct TORUS_sf_t { public AXIS2_sf_t basis_set; public double major_radius; public double minor_radius; }

    /// <summary>A 4x4 transform, row I column J; the translation stands in column 3.</summary>
    public struct TRANSF_sf_t
    {
        public double matrixI0J0, matrixI0J1, matrixI0J2, matrixI0J3;
        public double matrixI1J0, matrixI1J1, matrixI1J2, matrixI1J3;
        public double matrixI2J0, matrixI2J1, matrixI2J2, matrixI2J3;
        public double matrixI3J0, matrixI3J1, matrixI3J2, matrixI3J3;

        internal double[] ToArray() => new[] { matrixI0J0, matrixI0J1, matrixI0J2, matrixI0J3, matrixI1J0, matrixI1J1, matrixI1J2, matrixI1J3,
            matrixI2J0, matrixI2J1, matrixI2J2, matrixI2J3, matrixI3J0, matrixI3J1, matrixI3J2, matrixI3J3 };

        internal static TRANSF_sf_t FromArray(double[] m) => new TRANSF_sf_t
        {
            matrixI0J0 = m[0], matrixI0J1 = m[1], matrixI0J2 = m[2], matrixI0J3 = m[3],
            matrixI1J0 = m[4], matrixI1J1 = m[5], matrixI1J2 = m[6], matrixI1J3 = m[7],
            matrixI2J0 = m[8], matrixI2J1 = m[9], matrixI2J2 = m[10], matrixI2J3 = m[11],
            matrixI3J0 = m[12], matrixI3J1 = m[13], matrixI3J2 = m[14], matrixI3J3 = m[15]
        };
    }
}

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    // Counted arrays of tags.
    public unsafe struct TOPOL_array_t { public int length; public TOPOL_t* array; }
    public unsafe struct FACE_array_t { public int length; public FACE_t* array; }
    public unsafe struct SHELL_array_t { public int length; public SHELL_t* array; }
    public unsafe struct BODY_array_t { public int length; public BODY_t* array; }
}
