// Stand-in for the geometry kernel wrapper's result types of checks and feature recognition
// (PLMComponents.Parasolid.PK_.Unsafe): body faults (a good state is 16401), hole details.
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    /// <summary>A check's state; ok keeps the number the footprint compares a trimmed sheet's state with (16401).</summary>
    public enum check_state_t { ok = 16401, fault = 1 }

    public struct check_fault_t
    {
        public check_state_t state;
        public ENTITY_t entity_1;
        public ENTITY_t entity_2;
        public VECTOR_t point;
    }

    /// <summary>Detail kinds; hole_c keeps the number PsUtility compares with (22691).</summary>
    public enum detail_t { hole_c = 22691, HOLE = 22691, HOLE_DEF = 22691, hole_top_loop = 22692 }

    public enum hole_comp_t { open_end_c, cyl_c, closed_end_c, cone_in_c, cone_out_c, zero_depth_in_c, zero_depth_out_c }

    public struct hole_component_t
    {
        public hole_comp_t hole_comp;
        public double depth;
        public double data;
        public ENTITY_t entity;
    }

    public unsafe struct detail_def_hole_t
    {
        public double smallest_radius;
        public double total_depth;
        public VECTOR_t origin;
        public int n_components;
        public hole_component_t* components;
    }

    public unsafe struct detail_def_u_t { public detail_def_hole_t* hole; }

    public struct detail_def_t
    {
        public detail_t detail_type;
        public detail_def_u_t detail;
    }
}
