// Stand-in for the geometry kernel wrapper's TOPOL class (PLMComponents.Parasolid.PK_.Unsafe):
// boxes of what the kernel stand-in holds, graphical output of edges through the frustrum's GO
// callbacks (mass properties: TOPOL.MassProps.cs). Distances between entities, clashes and
// faceting of surfaces answer not_implemented.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public enum range_result_t { DISTANCE_RESULT = 18270, non_positive = 18271, not_found = 18272 }

    public enum range_type_t { bounds = 1, tolerance = 2 }

    public struct range_end_t
    {
        public TOPOL_t entity;
        public TOPOL_t sub_entity;
        public VECTOR_t vector;
    }

    public struct range_1_r_t { public double distance; public range_end_t end; }

    public struct range_2_r_t { public double distance; public range_end_t endsI0; public range_end_t endsI1; }

    public enum mass_t { mass_unit_density = 1, displacement = 2, mass_unit_density_no_properties = 3, volume_c1 = 4 }

    public enum mass_periphery_t { periphery = 1, no_periphery = 2 }

    public static unsafe partial class TOPOL
    {
        public struct range_o_t { public double tolerance; public range_o_t(bool defaults) { tolerance = 0; } }
        public struct range_vector_o_t { public double tolerance; public range_vector_o_t(bool defaults) { tolerance = 0; } }
        public struct range_array_vector_o_t { public double tolerance; public range_array_vector_o_t(bool defaults) { tolerance = 0; } }
        public struct range_geom_o_t { public double tolerance; public range_geom_o_t(bool defaults) { tolerance = 0; } }
        public struct range_geom_array_o_t { public range_type_t range_type; public range_geom_array_o_t(bool defaults) { range_type = range_type_t.tolerance; } }

        public struct find_nabox_o_t
        {
            public LOGICAL_t have_axis2;
            public AXIS2_sf_t axis2;
            public find_nabox_o_t(bool defaults) { have_axis2 = LOGICAL_t.@false; axis2 = default(AXIS2_sf_t); }
        }

        public struct eval_mass_props_o_t
        {
            public mass_t mass;
            public mass_periphery_t periphery;
            public eval_mass_props_o_t(bool defaults) { mass = mass_t.mass_unit_density; periphery = mass_periphery_t.periphery; }
        }

        static List<double[]> AllPoints(int n, TOPOL_t* topols)
        {
            var pts = new List<double[]>();
            for (int i = 0; i < n; i++) pts.AddRange(Kernel.Points(topols[i].Value));
            return pts;
        }

        /// <summary>The axis-aligned box round the vertices (and circle extents) under the topology.</summary>
        public static ERROR.code_t find_box(TOPOL_t topol, BOX_t* box)
        {
            if (Kernel.Get(topol.Value) == null) return Kernel.BadTag("TOPOL.find_box");
            var pts = Kernel.Points(topol.Value);
            if (pts.Count == 0) return Kernel.NotDone("TOPOL.find_box");
            for (int i = 0; i < 3; i++) { box->coord[i] = pts.Min(p => p[i]); box->coord[i + 3] = pts.Max(p => p[i]); }
            return ERROR.code_t.no_errors;
        }

        /// <summary>The box aligned with the given axes (or the world axes) round the topologies' points.</summary>
        public static ERROR.code_t find_nabox(int n_topols, TOPOL_t[] topols, TRANSF_t[] transfs, find_nabox_o_t* options, NABOX_sf_t* nabox)
        {
            fixed (TOPOL_t* t = topols)
            {
                for (int i = 0; i < n_topols; i++) if (Kernel.Get(t[i].Value) == null) return Kernel.BadTag("TOPOL.find_nabox");
                // The transfs argument is never read in this stub, so each topology's points are
                // boxed where they stand. The kernel instead applies transfs[i] to topols[i]
                // before boxing whenever transforms are given.
                var pts = AllPoints(n_topols, t);
                if (pts.Count == 0) return Kernel.NotDone("TOPOL.find_nabox");
                var basis = options != null && options->have_axis2 == LOGICAL_t.@true ? options->axis2 : new AXIS2_sf_t { axis = new VECTOR1_t(0, 0, 1), ref_direction = new VECTOR1_t(1, 0, 0) };
                var z = Kernel.Unit(basis.axis.ToArray());
                var x = Kernel.Unit(basis.ref_direction.ToArray());
                var y = Kernel.Cross(z, x);
                var o = basis.location.ToArray();
                var axes = new[] { x, y, z };
                for (int i = 0; i < 3; i++)
                {
                    var along = pts.Select(p => Kernel.Dot(Kernel.Sub(p, o), axes[i])).ToList();
                    nabox->box.coord[i] = along.Min();
                    nabox->box.coord[i + 3] = along.Max();
                }
                nabox->basis_set = basis;
                return ERROR.code_t.no_errors;
            }
        }

        /// <summary>
        /// Nothing here or in the pointer overload it calls reads accuracy or the options, so
        /// periphery is filled in every time, even when no_periphery is asked for. The kernel
        /// honours these options.
        /// </summary>
        public static ERROR.code_t eval_mass_props(int n_topols, TOPOL_t[] topols, double accuracy, eval_mass_props_o_t options,
            double[] amount, double[] mass, double[] c_of_g, double[] m_of_i, double[] periphery) =>
            eval_mass_props(n_topols, topols, accuracy, &options, amount, mass, c_of_g, m_of_i, periphery);
    }
}
