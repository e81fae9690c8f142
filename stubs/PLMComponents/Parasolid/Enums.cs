// Stand-in for the geometry kernel wrapper's enumerations (PLMComponents.Parasolid.PK_.Unsafe):
// entity classes, logical values and transmit formats. The callers use several spellings for one
// value; they stand here as aliases of it. The numbers follow the callers (e.g. 5001 vertex,
// 5002 edge, 5006 body, 3001 line, 3002 circle, 3003 ellipse), not any vendor header.
using System;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public enum CLASS_t
    {
        CLASS_null = 0, NONE = 0,
        ENTITY = 1000,
        GEOM = 2000, POINT = 2001, TRANSPOINT = 2001, TRANSF = 2010,
        CURVE = 3000, LINE = 3001, line = 3001, LINE_c = 3001, LINESEG = 3001, CLASS_line = 3001, PK_CLASS_line = 3001,
        CIRCLE = 3002, circle = 3002, CIRCLE_CURVE = 3002, CLASS_circle = 3002,
        ELLIPSE = 3003, ellipse = 3003, CLASS_ellipse = 3003, SPCURVE = 3004,
        SURF = 4000, PLANE = 4001, plane = 4001, PLANE_SURF = 4001, CLASS_plane = 4001,
        CYL = 4002, cyl = 4002, CYLINDER_SURF = 4002, CONE = 4003, cone = 4003, CONE_SURF = 4003,
        SPHERE = 4004, sphere = 4004, TORUS = 4005, torus = 4005, TORUS_SURF = 4005, offset = 4006,
        TOPOL = 5000, VERTEX = 5001, vertex = 5001, Vertex = 5001, EDGE = 5002, edge = 5002, Edge = 5002,
        FIN = 5003, LOOP = 5004, FACE = 5005, face = 5005, Face = 5005,
        BODY = 5006, body = 5006, Body = 5006, BODY_c = 5006, PK_CLASS_body = 5006,
        SHELL = 5007, REGION = 5008, ASSEMBLY = 5009, Assembly = 5009, PK_CLASS_assembly = 5009,
        INSTANCE = 5010, PART = 5011, Part = 5011, PK_CLASS_part = 5011, BodySelection = 5012,
        ATTRIB = 6001, ATTDEF = 6002, PARTITION = 6003, MARK = 6004, PMARK = 6005, BB = 6006,
        LAST_CLASS = 9999
    }

    /// <summary>The kernel's logical value: a byte that is true or false.</summary>
    public struct LOGICAL_t
    {
        public byte Value;
        public static readonly LOGICAL_t @true = new LOGICAL_t { Value = 1 };
        public static readonly LOGICAL_t @false = new LOGICAL_t { Value = 0 };
        public static explicit operator LOGICAL_t(bool b) => b ? @true : @false;
        public static explicit operator bool(LOGICAL_t l) => l.Value != 0;
        public static explicit operator byte(LOGICAL_t l) => l.Value;
        public static bool operator true(LOGICAL_t l) => l.Value != 0;
        public static bool operator false(LOGICAL_t l) => l.Value == 0;
        public static LOGICAL_t operator &(LOGICAL_t a, LOGICAL_t b) => (LOGICAL_t)(a.Value != 0 && b.Value != 0);
        public static LOGICAL_t operator |(LOGICAL_t a, LOGICAL_t b) => (LOGICAL_t)(a.Value != 0 || b.Value != 0);
        public static bool operator ==(LOGICAL_t a, LOGICAL_t b) => (a.Value != 0) == (b.Value != 0);
        public static bool operator !=(LOGICAL_t a, LOGICAL_t b) => !(a == b);
        public override bool Equals(object obj) => obj is LOGICAL_t l && l == this;
        public override int GetHashCode() => Value != 0 ? 1 : 0;
    }

    /// <summary>A 16-bit character of a kernel unicode string.</summary>
    public struct UCHAR_t
    {
        public ushort Value;
        public UCHAR_t(ushort value) { Value = value; }
    }

    public enum transmit_format_t { text = 1, binary = 2, xml = 3 }
}

namespace PLMComponents.Parasolid
{
    // The frustrum's integer codes, under their C names.
    public enum PK_LOGICAL_t { PK_LOGICAL_false = 0, PK_LOGICAL_true = 1 }

    public enum PK_ERROR_ifail_t
    {
        PK_ERROR_no_errors = 0, PK_ERROR_other = 1, PK_ERROR_out_of_memory = 2, PK_ERROR_fopen_failed = 3,
        PK_ERROR_NOFILE = 4, PK_ERROR_NAMEBAD = 5, PK_ERROR_EXISTS = 6, PK_ERROR_extnl_read_err = 7,
        PK_ERROR_extnl_write_err = 8, PK_ERROR_end_of_frustrum_file = 9
    }

    /// <summary>Kinds of file the kernel reads and writes through the frustrum.</summary>
    public enum PK_PART_transmit_f_t
    {
        PK_PART_transmit_normal = 1, PK_PART_transmit_journal = 2, PK_PART_transmit_deltas = 3,
        PK_PART_transmit_product_data = 4, PK_PART_transmit_security = 5, PK_PART_transmit_subparts = 6,
        PK_PART_transmit_subpart_deltas = 7, PK_PART_transmit_bulletin = 8, PK_PART_transmit_two = 9,
        PK_PART_transmit_debug = 10
    }

    public enum PK_PART_transfer_mode_t { PK_PART_transfer_mode_text = 1, PK_PART_transfer_mode_binary = 2 }

    public enum PK_FILE_action_t { PK_FILE_close_c_n = 1, PK_FILE_close_c_d = 2 }

    /// <summary>Node layouts of a line segment passed to the graphical output callbacks.</summary>
    public enum PK_LAYER_nodes_t
    {
        PK_LAYER_nodes_line_c = 1, PK_LAYER_nodes_poly_c = 2, PK_LAYER_nodes_circle_c = 3,
        PK_LAYER_nodes_circle_arc_c = 4, PK_LAYER_nodes_ellipse_c = 5, PK_LAYER_nodes_ellipse_arc_c = 6
    }

    public enum PK_facet_type_t { PK_facet_type_strips_c = 1, PK_facet_type_indexed_disjoint_c = 2, PK_facet_type_expl_disjoint_c = 3 }

    public enum PK_facet_geom_t { PK_facet_geom_3d_c = 1 }

    public enum PK_VERSION_number_t { PK_VERSION_number_1 = 1 }
}

namespace PLMComponents.Parasolid
{
    // Codes in the line-type array the kernel hands to the GO segment callback: lntp[3] holds the
    // line's flag, lntp[4] its type.
    public enum GeometryLineFlags { VISIBLE = 0, HIDDEN = 1, INVISIBLE1 = 2 }

    public enum GeometryLineType { EDGE = 0, GLPS = 1 }

    /// <summary>Failure codes a GO callback returns through ifail.</summary>
    public enum LayerEntryCodes { OK = 0, NOT_ENOUGH_MEMORY = 1 }
}
