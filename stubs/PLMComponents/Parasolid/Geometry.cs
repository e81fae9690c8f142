// Stand-in for the geometry kernel wrapper's geometry classes POINT, LINE, CIRCLE, ELLIPSE, PLANE,
// CYL, CONE, SPHERE and TORUS (PLMComponents.Parasolid.PK_.Unsafe): each is made from its standard
// form and answers it back; the kernel stand-in keeps the numbers (location, axis, ref direction,
// then radii).
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    internal static unsafe class Sf
    {
        internal static double[] Axis2(AXIS2_sf_t a, params double[] more) =>
            a.location.ToArray().Concat(a.axis.ToArray()).Concat(a.ref_direction.ToArray()).Concat(more).ToArray();

        internal static AXIS2_sf_t Axis2(double[] d) => new AXIS2_sf_t
        {
            location = new VECTOR_t(d[0], d[1], d[2]),
            axis = new VECTOR1_t(d[3], d[4], d[5]),
            ref_direction = new VECTOR1_t(d[6], d[7], d[8])
        };

        internal static ERROR.code_t Create(CLASS_t cls, double[] data, int* tag, string function)
        {
            if (!Kernel.Started) return Kernel.NotStarted(function);
            var e = Kernel.New(cls);
            // The standard form is stored exactly as given. Unlike the kernel, which rejects bad
            // input such as a non-unit axis or a radius that is not positive, this stub makes no
            // check on the numbers before it gives the entity a tag.
            e.Doubles = data;
            *tag = e.Tag;
            return ERROR.code_t.no_errors;
        }

        internal static double[] Ask(int tag, CLASS_t cls, string function, out ERROR.code_t code)
        {
            var e = Kernel.Get(tag, cls);
            code = e == null ? Kernel.BadTag(function) : ERROR.code_t.no_errors;
            return e?.Doubles;
        }
    }

    public static unsafe class POINT
    {
        public static ERROR.code_t create(POINT_sf_t* sf, POINT_t* point) => Sf.Create(CLASS_t.POINT, sf->position.ToArray(), (int*)point, "POINT.create");

        public static ERROR.code_t create(POINT_sf_t sf, out POINT_t point)
        {
            POINT_t p = 0;
            var code = create(&sf, &p);
            point = p;
            return code;
        }

        public static ERROR.code_t ask(POINT_t point, POINT_sf_t* sf)
        {
            var d = Sf.Ask(point.Value, CLASS_t.POINT, "POINT.ask", out var code);
            if (d != null) sf->position = new VECTOR_t(d);
            return code;
        }

        /// <summary>Makes a minimum body: one vertex at the point.</summary>
        public static ERROR.code_t make_minimum_body(POINT_t point, BODY_t* body)
        {
            var p = Kernel.Get(point.Value, CLASS_t.POINT);
            if (p == null) return Kernel.BadTag("POINT.make_minimum_body");
            var b = Kernel.New(CLASS_t.BODY);
            b.Type = (int)BODY.type_t.minimum;
            var v = Kernel.New(CLASS_t.VERTEX, b.Tag);
            v.Geom = p.Tag;
            p.Body = b.Tag;
            *body = b.Tag;
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe class LINE
    {
        public static ERROR.code_t create(LINE_sf_t* sf, LINE_t* line) =>
            Sf.Create(CLASS_t.LINE, sf->basis_set.location.ToArray().Concat(sf->basis_set.axis.ToArray()).ToArray(), (int*)line, "LINE.create");

        public static ERROR.code_t ask(LINE_t line, LINE_sf_t* sf)
        {
            var d = Sf.Ask(line.Value, CLASS_t.LINE, "LINE.ask", out var code);
            if (d != null) { sf->basis_set.location = new VECTOR_t(d[0], d[1], d[2]); sf->basis_set.axis = new VECTOR1_t(d[3], d[4], d[5]); }
            return code;
        }
    }

    public static unsafe class CIRCLE
    {
        public static ERROR.code_t create(CIRCLE_sf_t* sf, CIRCLE_t* circle) => Sf.Create(CLASS_t.CIRCLE, Sf.Axis2(sf->basis_set, sf->radius), (int*)circle, "CIRCLE.create");

        public static ERROR.code_t ask(CIRCLE_t circle, CIRCLE_sf_t* sf)
        {
            var d = Sf.Ask(circle.Value, CLASS_t.CIRCLE, "CIRCLE.ask", out var code);
            if (d != null) { sf->basis_set = Sf.Axis2(d); sf->radius = d[9]; }
            return code;
        }

        public static ERROR.code_t ask(CIRCLE_t circle, out CIRCLE_sf_t sf)
        {
            CIRCLE_sf_t s = default(CIRCLE_sf_t);
            var code = ask(circle, &s);
            sf = s;
            return code;
        }
    }

    public static unsafe class ELLIPSE
    {
        public static ERROR.code_t create(ELLIPSE_sf_t* sf, ELLIPSE_t* ellipse) => Sf.Create(CLASS_t.ELLIPSE, Sf.Axis2(sf->basis_set, sf->R1, sf->R2), (int*)ellipse, "ELLIPSE.create");

        public static ERROR.code_t ask(ELLIPSE_t ellipse, ELLIPSE_sf_t* sf)
        {
            var d = Sf.Ask(ellipse.Value, CLASS_t.ELLIPSE, "ELLIPSE.ask", out var code);
            if (d != null) { sf->basis_set = Sf.Axis2(d); sf->R1 = d[9]; sf->R2 = d[10]; }
            return code;
        }
    }

    public static unsafe class PLANE
    {
        public static ERROR.code_t create(PLANE_sf_t* sf, PLANE_t* plane) => Sf.Create(CLASS_t.PLANE, Sf.Axis2(sf->basis_set), (int*)plane, "PLANE.create");

        public static ERROR.code_t ask(PLANE_t plane, PLANE_sf_t* sf)
        {
            var d = Sf.Ask(plane.Value, CLASS_t.PLANE, "PLANE.ask", out var code);
            if (d != null) sf->basis_set = Sf.Axis2(d);
            return code;
        }
    }

    public static unsafe class CYL
    {
        public static ERROR.code_t ask(CYL_t cyl, CYL_sf_t* sf)
        {
            var d = Sf.Ask(cyl.Value, CLASS_t.CYL, "CYL.ask", out var code);
            if (d != null) { sf->basis_set = Sf.Axis2(d); sf->radius = d[9]; }
            return code;
        }
    }

    public static unsafe class CONE
    {
        public static ERROR.code_t ask(CONE_t cone, CONE_sf_t* sf)
        {
            var d = Sf.Ask(cone.Value, CLASS_t.CONE, "CONE.ask", out var code);
            if (d != null) { sf->basis_set = Sf.Axis2(d); sf->radius = d[9]; sf->semi_angle = d[10]; }
            return code;
        }
    }

    public static unsafe class SPHERE
    {
        public static ERROR.code_t ask(SPHERE_t sphere, SPHERE_sf_t* sf)
        {
            var d = Sf.Ask(sphere.Value, CLASS_t.SPHERE, "SPHERE.ask", out var code);
            if (d != null) { sf->basis_set = Sf.Axis2(d); sf->radius = d[9]; }
            return code;
        }
    }

    public static unsafe class TORUS
    {
        public static ERROR.code_t ask(TORUS_t torus, TORUS_sf_t* sf)
        {
            var d = Sf.Ask(torus.Value, CLASS_t.TORUS, "TORUS.ask", out var code);
            if (d != null) { sf->basis_set = Sf.Axis2(d); sf->major_radius = d[9]; sf->minor_radius = d[10]; }
            return code;
        }
    }
}
