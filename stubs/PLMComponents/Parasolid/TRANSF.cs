// Stand-in for the geometry kernel wrapper's TRANSF and VECTOR classes (PLMComponents.Parasolid.PK_.Unsafe):
// 4x4 transforms held by tag, and vector arithmetic, done for real.
using System;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class TRANSF
    {
        public static ERROR.code_t create(TRANSF_sf_t* sf, TRANSF_t* transf) => Sf.Create(CLASS_t.TRANSF, sf->ToArray(), (int*)transf, "TRANSF.create");

        public static ERROR.code_t ask(TRANSF_t transf, TRANSF_sf_t* sf)
        {
            var d = Sf.Ask(transf.Value, CLASS_t.TRANSF, "TRANSF.ask", out var code);
            if (d != null) *sf = TRANSF_sf_t.FromArray(d);
            return code;
        }

        /// <summary>The transform that applies first and then second.</summary>
        public static ERROR.code_t transform(TRANSF_t first, TRANSF_t second, TRANSF_t* product)
        {
            var a = Sf.Ask(first.Value, CLASS_t.TRANSF, "TRANSF.transform", out var code);
            var b = Sf.Ask(second.Value, CLASS_t.TRANSF, "TRANSF.transform", out var code2);
            if (a == null || b == null) return code != 0 ? code : code2;
            var m = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++) m[i * 4 + j] += b[i * 4 + k] * a[k * 4 + j];
            return Sf.Create(CLASS_t.TRANSF, m, (int*)product, "TRANSF.transform");
        }
    }

    public static unsafe class VECTOR
    {
        static double[] A(VECTOR_t v) => v.ToArray();

        public static ERROR.code_t is_zero(VECTOR_t vector, LOGICAL_t* is_zero)
        {
            *is_zero = (LOGICAL_t)(Kernel.Length(A(vector)) <= Kernel.Precision);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t is_parallel(VECTOR_t a, VECTOR_t b, LOGICAL_t* is_parallel)
        {
            var x = A(a); var y = A(b);
            double la = Kernel.Length(x), lb = Kernel.Length(y);
            if (la == 0 || lb == 0) return ERROR.code_t.PK_ERROR_vector_zero_length;
            *is_parallel = (LOGICAL_t)(Kernel.Length(Kernel.Cross(x, y)) / (la * lb) <= 1e-11);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t is_parallel(VECTOR_t a, VECTOR_t b, out LOGICAL_t is_parallel)
        {
            LOGICAL_t l = LOGICAL_t.@false;
            var code = VECTOR.is_parallel(a, b, &l);
            is_parallel = l;
            return code;
        }

        public static ERROR.code_t normalise(VECTOR_t vector, VECTOR1_t* unit)
        {
            var x = A(vector);
            if (Kernel.Length(x) == 0) return ERROR.code_t.PK_ERROR_vector_zero_length;
            *unit = new VECTOR1_t(Kernel.Unit(x));
            return ERROR.code_t.no_errors;
        }

        /// <summary>A unit vector perpendicular to a and b; with b zero or parallel to a, any perpendicular to a.</summary>
        public static ERROR.code_t perpendicular(VECTOR_t a, VECTOR_t b, VECTOR1_t* perpendicular)
        {
            var x = A(a);
            if (Kernel.Length(x) == 0) return ERROR.code_t.PK_ERROR_vector_zero_length;
            var c = Kernel.Cross(x, A(b));
            if (Kernel.Length(c) <= Kernel.Precision * Kernel.Length(x))
            {
                var other = Math.Abs(x[0]) < 0.9 * Kernel.Length(x) ? new double[] { 1, 0, 0 } : new double[] { 0, 1, 0 };
                c = Kernel.Cross(x, other);
            }
            *perpendicular = new VECTOR1_t(Kernel.Unit(c));
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t perpendicular(VECTOR_t a, VECTOR_t b, out VECTOR1_t perpendicular)
        {
            VECTOR1_t p = default(VECTOR1_t);
            var code = VECTOR.perpendicular(a, b, &p);
            perpendicular = p;
            return code;
        }

        public static ERROR.code_t transform(VECTOR_t vector, TRANSF_t transf, VECTOR_t* result)
        {
            var m = Sf.Ask(transf.Value, CLASS_t.TRANSF, "VECTOR.transform", out var code);
            if (m == null) return code;
            *result = new VECTOR_t(Kernel.Apply(m, A(vector), 1));
            return ERROR.code_t.no_errors;
        }

        /// <summary>A transform that turns the view direction onto the z axis.</summary>
        public static ERROR.code_t make_view_transf(VECTOR_t view, TRANSF_t* transf)
        {
            var z = A(view);
            if (Kernel.Length(z) == 0) return ERROR.code_t.PK_ERROR_vector_zero_length;
            z = Kernel.Unit(z);
            VECTOR1_t xv;
            perpendicular(view, new VECTOR_t(0, 0, 0), &xv);
            var x = xv.ToArray();
            var y = Kernel.Cross(z, x);
            var m = new double[] { x[0], x[1], x[2], 0, y[0], y[1], y[2], 0, z[0], z[1], z[2], 0, 0, 0, 0, 1 };
            return Sf.Create(CLASS_t.TRANSF, m, (int*)transf, "VECTOR.make_view_transf");
        }
    }
}
