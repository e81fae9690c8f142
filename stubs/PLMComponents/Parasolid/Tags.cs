// Stand-in for the geometry kernel wrapper's tag types (PLMComponents.Parasolid.PK_.Unsafe):
// each kernel entity is named by an int tag; a tag type converts to the kinds it belongs to and back, and to and from int.
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public partial struct ENTITY_t : System.IEquatable<ENTITY_t>
    {
        public int Value;
        public static readonly ENTITY_t @null = new ENTITY_t(0);
        public ENTITY_t(int value) { Value = value; }
        public static implicit operator ENTITY_t(int value) => new ENTITY_t(value);
        public static implicit operator int(ENTITY_t tag) => tag.Value;
        public static bool operator ==(ENTITY_t a, ENTITY_t b) => a.Value == b.Value;
        public static bool operator !=(ENTITY_t a, ENTITY_t b) => a.Value != b.Value;
        public bool Equals(ENTITY_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is ENTITY_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct TOPOL_t : System.IEquatable<TOPOL_t>
    {
        public int Value;
        public static readonly TOPOL_t @null = new TOPOL_t(0);
        public TOPOL_t(int value) { Value = value; }
        public static implicit operator TOPOL_t(int value) => new TOPOL_t(value);
        public static implicit operator int(TOPOL_t tag) => tag.Value;
        public static implicit operator ENTITY_t(TOPOL_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator TOPOL_t(ENTITY_t tag) => new TOPOL_t(tag.Value);
        public static bool operator ==(TOPOL_t a, TOPOL_t b) => a.Value == b.Value;
        public static bool operator !=(TOPOL_t a, TOPOL_t b) => a.Value != b.Value;
        public bool Equals(TOPOL_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is TOPOL_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct GEOM_t : System.IEquatable<GEOM_t>
    {
        public int Value;
        public static readonly GEOM_t @null = new GEOM_t(0);
        public GEOM_t(int value) { Value = value; }
        public static implicit operator GEOM_t(int value) => new GEOM_t(value);
        public static implicit operator int(GEOM_t tag) => tag.Value;
        public static implicit operator ENTITY_t(GEOM_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator GEOM_t(ENTITY_t tag) => new GEOM_t(tag.Value);
        public static bool operator ==(GEOM_t a, GEOM_t b) => a.Value == b.Value;
        public static bool operator !=(GEOM_t a, GEOM_t b) => a.Value != b.Value;
        public bool Equals(GEOM_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is GEOM_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct PART_t : System.IEquatable<PART_t>
    {
        public int Value;
        public static readonly PART_t @null = new PART_t(0);
        public PART_t(int value) { Value = value; }
        public static implicit operator PART_t(int value) => new PART_t(value);
        public static implicit operator int(PART_t tag) => tag.Value;
        public static implicit operator ENTITY_t(PART_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator PART_t(ENTITY_t tag) => new PART_t(tag.Value);
        public static bool operator ==(PART_t a, PART_t b) => a.Value == b.Value;
        public static bool operator !=(PART_t a, PART_t b) => a.Value != b.Value;
        public bool Equals(PART_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is PART_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct BODY_t : System.IEquatable<BODY_t>
    {
        public int Value;
        public static readonly BODY_t @null = new BODY_t(0);
        public BODY_t(int value) { Value = value; }
        public static implicit operator BODY_t(int value) => new BODY_t(value);
        public static implicit operator int(BODY_t tag) => tag.Value;
        public static implicit operator TOPOL_t(BODY_t tag) => new TOPOL_t(tag.Value);
        public static explicit operator BODY_t(TOPOL_t tag) => new BODY_t(tag.Value);
        public static implicit operator ENTITY_t(BODY_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator BODY_t(ENTITY_t tag) => new BODY_t(tag.Value);
        public static implicit operator PART_t(BODY_t tag) => new PART_t(tag.Value);
        public static explicit operator BODY_t(PART_t tag) => new BODY_t(tag.Value);
        public static bool operator ==(BODY_t a, BODY_t b) => a.Value == b.Value;
        public static bool operator !=(BODY_t a, BODY_t b) => a.Value != b.Value;
        public bool Equals(BODY_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is BODY_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct ASSEMBLY_t : System.IEquatable<ASSEMBLY_t>
    {
        public int Value;
        public static readonly ASSEMBLY_t @null = new ASSEMBLY_t(0);
        public ASSEMBLY_t(int value) { Value = value; }
        public static implicit operator ASSEMBLY_t(int value) => new ASSEMBLY_t(value);
        public static implicit operator int(ASSEMBLY_t tag) => tag.Value;
        public static implicit operator PART_t(ASSEMBLY_t tag) => new PART_t(tag.Value);
        public static explicit operator ASSEMBLY_t(PART_t tag) => new ASSEMBLY_t(tag.Value);
        public static implicit operator ENTITY_t(ASSEMBLY_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator ASSEMBLY_t(ENTITY_t tag) => new ASSEMBLY_t(tag.Value);
        public static bool operator ==(ASSEMBLY_t a, ASSEMBLY_t b) => a.Value == b.Value;
        public static bool operator !=(ASSEMBLY_t a, ASSEMBLY_t b) => a.Value != b.Value;
        public bool Equals(ASSEMBLY_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is ASSEMBLY_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct INSTANCE_t : System.IEquatable<INSTANCE_t>
    {
        public int Value;
        public static readonly INSTANCE_t @null = new INSTANCE_t(0);
        public INSTANCE_t(int value) { Value = value; }
        public static implicit operator INSTANCE_t(int value) => new INSTANCE_t(value);
        public static implicit operator int(INSTANCE_t tag) => tag.Value;
        public static implicit operator ENTITY_t(INSTANCE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator INSTANCE_t(ENTITY_t tag) => new INSTANCE_t(tag.Value);
        public static bool operator ==(INSTANCE_t a, INSTANCE_t b) => a.Value == b.Value;
        public static bool operator !=(INSTANCE_t a, INSTANCE_t b) => a.Value != b.Value;
        public bool Equals(INSTANCE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is INSTANCE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct REGION_t : System.IEquatable<REGION_t>
    {
        public int Value;
        public static readonly REGION_t @null = new REGION_t(0);
        public REGION_t(int value) { Value = value; }
        public static implicit operator REGION_t(int value) => new REGION_t(value);
        public static implicit operator int(REGION_t tag) => tag.Value;
        public static implicit operator TOPOL_t(REGION_t tag) => new TOPOL_t(tag.Value);
        public static explicit operator REGION_t(TOPOL_t tag) => new REGION_t(tag.Value);
        public static implicit operator ENTITY_t(REGION_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator REGION_t(ENTITY_t tag) => new REGION_t(tag.Value);
        public static bool operator ==(REGION_t a, REGION_t b) => a.Value == b.Value;
        public static bool operator !=(REGION_t a, REGION_t b) => a.Value != b.Value;
        public bool Equals(REGION_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is REGION_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct SHELL_t : System.IEquatable<SHELL_t>
    {
        public int Value;
        public static readonly SHELL_t @null = new SHELL_t(0);
        public SHELL_t(int value) { Value = value; }
        public static implicit operator SHELL_t(int value) => new SHELL_t(value);
        public static implicit operator int(SHELL_t tag) => tag.Value;
        public static implicit operator TOPOL_t(SHELL_t tag) => new TOPOL_t(tag.Value);
        public static explicit operator SHELL_t(TOPOL_t tag) => new SHELL_t(tag.Value);
        public static implicit operator ENTITY_t(SHELL_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator SHELL_t(ENTITY_t tag) => new SHELL_t(tag.Value);
        public static bool operator ==(SHELL_t a, SHELL_t b) => a.Value == b.Value;
        public static bool operator !=(SHELL_t a, SHELL_t b) => a.Value != b.Value;
        public bool Equals(SHELL_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is SHELL_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct FACE_t : System.IEquatable<FACE_t>
    {
        public int Value;
        public static readonly FACE_t @null = new FACE_t(0);
        public FACE_t(int value) { Value = value; }
        public static implicit operator FACE_t(int value) => new FACE_t(value);
        public static implicit operator int(FACE_t tag) => tag.Value;
        public static implicit operator TOPOL_t(FACE_t tag) => new TOPOL_t(tag.Value);
        public static explicit operator FACE_t(TOPOL_t tag) => new FACE_t(tag.Value);
        public static implicit operator ENTITY_t(FACE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator FACE_t(ENTITY_t tag) => new FACE_t(tag.Value);
        public static bool operator ==(FACE_t a, FACE_t b) => a.Value == b.Value;
        public static bool operator !=(FACE_t a, FACE_t b) => a.Value != b.Value;
        public bool Equals(FACE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is FACE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct LOOP_t : System.IEquatable<LOOP_t>
    {
        public int Value;
        public static readonly LOOP_t @null = new LOOP_t(0);
        public LOOP_t(int value) { Value = value; }
        public static implicit operator LOOP_t(int value) => new LOOP_t(value);
        public static implicit operator int(LOOP_t tag) => tag.Value;
        public static implicit operator TOPOL_t(LOOP_t tag) => new TOPOL_t(tag.Value);
        public static explicit operator LOOP_t(TOPOL_t tag) => new LOOP_t(tag.Value);
        public static implicit operator ENTITY_t(LOOP_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator LOOP_t(ENTITY_t tag) => new LOOP_t(tag.Value);
        public static bool operator ==(LOOP_t a, LOOP_t b) => a.Value == b.Value;
        public static bool operator !=(LOOP_t a, LOOP_t b) => a.Value != b.Value;
        public bool Equals(LOOP_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is LOOP_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct FIN_t : System.IEquatable<FIN_t>
    {
        public int Value;
        public static readonly FIN_t @null = new FIN_t(0);
        public FIN_t(int value) { Value = value; }
        public static implicit operator FIN_t(int value) => new FIN_t(value);
        public static implicit operator int(FIN_t tag) => tag.Value;
        public static implicit operator TOPOL_t(FIN_t tag) => new TOPOL_t(tag.Value);
        public static explicit operator FIN_t(TOPOL_t tag) => new FIN_t(tag.Value);
        public static implicit operator ENTITY_t(FIN_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator FIN_t(ENTITY_t tag) => new FIN_t(tag.Value);
        public static bool operator ==(FIN_t a, FIN_t b) => a.Value == b.Value;
        public static bool operator !=(FIN_t a, FIN_t b) => a.Value != b.Value;
        public bool Equals(FIN_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is FIN_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct EDGE_t : System.IEquatable<EDGE_t>
    {
        public int Value;
        public static readonly EDGE_t @null = new EDGE_t(0);
        public EDGE_t(int value) { Value = value; }
        public static implicit operator EDGE_t(int value) => new EDGE_t(value);
        public static implicit operator int(EDGE_t tag) => tag.Value;
        public static implicit operator TOPOL_t(EDGE_t tag) => new TOPOL_t(tag.Value);
        public static explicit operator EDGE_t(TOPOL_t tag) => new EDGE_t(tag.Value);
        public static implicit operator ENTITY_t(EDGE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator EDGE_t(ENTITY_t tag) => new EDGE_t(tag.Value);
        public static bool operator ==(EDGE_t a, EDGE_t b) => a.Value == b.Value;
        public static bool operator !=(EDGE_t a, EDGE_t b) => a.Value != b.Value;
        public bool Equals(EDGE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is EDGE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct VERTEX_t : System.IEquatable<VERTEX_t>
    {
        public int Value;
        public static readonly VERTEX_t @null = new VERTEX_t(0);
        public VERTEX_t(int value) { Value = value; }
        public static implicit operator VERTEX_t(int value) => new VERTEX_t(value);
        public static implicit operator int(VERTEX_t tag) => tag.Value;
        public static implicit operator TOPOL_t(VERTEX_t tag) => new TOPOL_t(tag.Value);
        public static explicit operator VERTEX_t(TOPOL_t tag) => new VERTEX_t(tag.Value);
        public static implicit operator ENTITY_t(VERTEX_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator VERTEX_t(ENTITY_t tag) => new VERTEX_t(tag.Value);
        public static bool operator ==(VERTEX_t a, VERTEX_t b) => a.Value == b.Value;
        public static bool operator !=(VERTEX_t a, VERTEX_t b) => a.Value != b.Value;
        public bool Equals(VERTEX_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is VERTEX_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct SURF_t : System.IEquatable<SURF_t>
    {
        public int Value;
        public static readonly SURF_t @null = new SURF_t(0);
        public SURF_t(int value) { Value = value; }
        public static implicit operator SURF_t(int value) => new SURF_t(value);
        public static implicit operator int(SURF_t tag) => tag.Value;
        public static implicit operator GEOM_t(SURF_t tag) => new GEOM_t(tag.Value);
        public static explicit operator SURF_t(GEOM_t tag) => new SURF_t(tag.Value);
        public static implicit operator ENTITY_t(SURF_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator SURF_t(ENTITY_t tag) => new SURF_t(tag.Value);
        public static bool operator ==(SURF_t a, SURF_t b) => a.Value == b.Value;
        public static bool operator !=(SURF_t a, SURF_t b) => a.Value != b.Value;
        public bool Equals(SURF_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is SURF_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct CURVE_t : System.IEquatable<CURVE_t>
    {
        public int Value;
        public static readonly CURVE_t @null = new CURVE_t(0);
        public CURVE_t(int value) { Value = value; }
        public static implicit operator CURVE_t(int value) => new CURVE_t(value);
        public static implicit operator int(CURVE_t tag) => tag.Value;
        public static implicit operator GEOM_t(CURVE_t tag) => new GEOM_t(tag.Value);
        public static explicit operator CURVE_t(GEOM_t tag) => new CURVE_t(tag.Value);
        public static implicit operator ENTITY_t(CURVE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator CURVE_t(ENTITY_t tag) => new CURVE_t(tag.Value);
        public static bool operator ==(CURVE_t a, CURVE_t b) => a.Value == b.Value;
        public static bool operator !=(CURVE_t a, CURVE_t b) => a.Value != b.Value;
        public bool Equals(CURVE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is CURVE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct POINT_t : System.IEquatable<POINT_t>
    {
        public int Value;
        public static readonly POINT_t @null = new POINT_t(0);
        public POINT_t(int value) { Value = value; }
        public static implicit operator POINT_t(int value) => new POINT_t(value);
        public static implicit operator int(POINT_t tag) => tag.Value;
        public static implicit operator GEOM_t(POINT_t tag) => new GEOM_t(tag.Value);
        public static explicit operator POINT_t(GEOM_t tag) => new POINT_t(tag.Value);
        public static implicit operator ENTITY_t(POINT_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator POINT_t(ENTITY_t tag) => new POINT_t(tag.Value);
        public static bool operator ==(POINT_t a, POINT_t b) => a.Value == b.Value;
        public static bool operator !=(POINT_t a, POINT_t b) => a.Value != b.Value;
        public bool Equals(POINT_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is POINT_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct TRANSF_t : System.IEquatable<TRANSF_t>
    {
        public int Value;
        public static readonly TRANSF_t @null = new TRANSF_t(0);
        public TRANSF_t(int value) { Value = value; }
        public static implicit operator TRANSF_t(int value) => new TRANSF_t(value);
        public static implicit operator int(TRANSF_t tag) => tag.Value;
        public static implicit operator GEOM_t(TRANSF_t tag) => new GEOM_t(tag.Value);
        public static explicit operator TRANSF_t(GEOM_t tag) => new TRANSF_t(tag.Value);
        public static implicit operator ENTITY_t(TRANSF_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator TRANSF_t(ENTITY_t tag) => new TRANSF_t(tag.Value);
        public static bool operator ==(TRANSF_t a, TRANSF_t b) => a.Value == b.Value;
        public static bool operator !=(TRANSF_t a, TRANSF_t b) => a.Value != b.Value;
        public bool Equals(TRANSF_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is TRANSF_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct PLANE_t : System.IEquatable<PLANE_t>
    {
        public int Value;
        public static readonly PLANE_t @null = new PLANE_t(0);
        public PLANE_t(int value) { Value = value; }
        public static implicit operator PLANE_t(int value) => new PLANE_t(value);
        public static implicit operator int(PLANE_t tag) => tag.Value;
        public static implicit operator SURF_t(PLANE_t tag) => new SURF_t(tag.Value);
        public static explicit operator PLANE_t(SURF_t tag) => new PLANE_t(tag.Value);
        public static implicit operator GEOM_t(PLANE_t tag) => new GEOM_t(tag.Value);
        public static explicit operator PLANE_t(GEOM_t tag) => new PLANE_t(tag.Value);
        public static implicit operator ENTITY_t(PLANE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator PLANE_t(ENTITY_t tag) => new PLANE_t(tag.Value);
        public static bool operator ==(PLANE_t a, PLANE_t b) => a.Value == b.Value;
        public static bool operator !=(PLANE_t a, PLANE_t b) => a.Value != b.Value;
        public bool Equals(PLANE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is PLANE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct CYL_t : System.IEquatable<CYL_t>
    {
        public int Value;
        public static readonly CYL_t @null = new CYL_t(0);
        public CYL_t(int value) { Value = value; }
        public static implicit operator CYL_t(int value) => new CYL_t(value);
        public static implicit operator int(CYL_t tag) => tag.Value;
        public static implicit operator SURF_t(CYL_t tag) => new SURF_t(tag.Value);
        public static explicit operator CYL_t(SURF_t tag) => new CYL_t(tag.Value);
        public static implicit operator GEOM_t(CYL_t tag) => new GEOM_t(tag.Value);
        public static explicit operator CYL_t(GEOM_t tag) => new CYL_t(tag.Value);
        public static implicit operator ENTITY_t(CYL_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator CYL_t(ENTITY_t tag) => new CYL_t(tag.Value);
        public static bool operator ==(CYL_t a, CYL_t b) => a.Value == b.Value;
        public static bool operator !=(CYL_t a, CYL_t b) => a.Value != b.Value;
        public bool Equals(CYL_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is CYL_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct CONE_t : System.IEquatable<CONE_t>
    {
        public int Value;
        public static readonly CONE_t @null = new CONE_t(0);
        public CONE_t(int value) { Value = value; }
        public static implicit operator CONE_t(int value) => new CONE_t(value);
        public static implicit operator int(CONE_t tag) => tag.Value;
        public static implicit operator SURF_t(CONE_t tag) => new SURF_t(tag.Value);
        public static explicit operator CONE_t(SURF_t tag) => new CONE_t(tag.Value);
        public static implicit operator GEOM_t(CONE_t tag) => new GEOM_t(tag.Value);
        public static explicit operator CONE_t(GEOM_t tag) => new CONE_t(tag.Value);
        public static implicit operator ENTITY_t(CONE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator CONE_t(ENTITY_t tag) => new CONE_t(tag.Value);
        public static bool operator ==(CONE_t a, CONE_t b) => a.Value == b.Value;
        public static bool operator !=(CONE_t a, CONE_t b) => a.Value != b.Value;
        public bool Equals(CONE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is CONE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct SPHERE_t : System.IEquatable<SPHERE_t>
    {
        public int Value;
        public static readonly SPHERE_t @null = new SPHERE_t(0);
        public SPHERE_t(int value) { Value = value; }
        public static implicit operator SPHERE_t(int value) => new SPHERE_t(value);
        public static implicit operator int(SPHERE_t tag) => tag.Value;
        public static implicit operator SURF_t(SPHERE_t tag) => new SURF_t(tag.Value);
        public static explicit operator SPHERE_t(SURF_t tag) => new SPHERE_t(tag.Value);
        public static implicit operator GEOM_t(SPHERE_t tag) => new GEOM_t(tag.Value);
        public static explicit operator SPHERE_t(GEOM_t tag) => new SPHERE_t(tag.Value);
        public static implicit operator ENTITY_t(SPHERE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator SPHERE_t(ENTITY_t tag) => new SPHERE_t(tag.Value);
        public static bool operator ==(SPHERE_t a, SPHERE_t b) => a.Value == b.Value;
        public static bool operator !=(SPHERE_t a, SPHERE_t b) => a.Value != b.Value;
        public bool Equals(SPHERE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is SPHERE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct TORUS_t : System.IEquatable<TORUS_t>
    {
        public int Value;
        public static readonly TORUS_t @null = new TORUS_t(0);
        public TORUS_t(int value) { Value = value; }
        public static implicit operator TORUS_t(int value) => new TORUS_t(value);
        public static implicit operator int(TORUS_t tag) => tag.Value;
        public static implicit operator SURF_t(TORUS_t tag) => new SURF_t(tag.Value);
        public static explicit operator TORUS_t(SURF_t tag) => new TORUS_t(tag.Value);
        public static implicit operator GEOM_t(TORUS_t tag) => new GEOM_t(tag.Value);
        public static explicit operator TORUS_t(GEOM_t tag) => new TORUS_t(tag.Value);
        public static implicit operator ENTITY_t(TORUS_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator TORUS_t(ENTITY_t tag) => new TORUS_t(tag.Value);
        public static bool operator ==(TORUS_t a, TORUS_t b) => a.Value == b.Value;
        public static bool operator !=(TORUS_t a, TORUS_t b) => a.Value != b.Value;
        public bool Equals(TORUS_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is TORUS_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct LINE_t : System.IEquatable<LINE_t>
    {
        public int Value;
        public static readonly LINE_t @null = new LINE_t(0);
        public LINE_t(int value) { Value = value; }
        public static implicit operator LINE_t(int value) => new LINE_t(value);
        public static implicit operator int(LINE_t tag) => tag.Value;
        public static implicit operator CURVE_t(LINE_t tag) => new CURVE_t(tag.Value);
        public static explicit operator LINE_t(CURVE_t tag) => new LINE_t(tag.Value);
        public static implicit operator GEOM_t(LINE_t tag) => new GEOM_t(tag.Value);
        public static explicit operator LINE_t(GEOM_t tag) => new LINE_t(tag.Value);
        public static implicit operator ENTITY_t(LINE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator LINE_t(ENTITY_t tag) => new LINE_t(tag.Value);
        public static bool operator ==(LINE_t a, LINE_t b) => a.Value == b.Value;
        public static bool operator !=(LINE_t a, LINE_t b) => a.Value != b.Value;
        public bool Equals(LINE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is LINE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct CIRCLE_t : System.IEquatable<CIRCLE_t>
    {
        public int Value;
        public static readonly CIRCLE_t @null = new CIRCLE_t(0);
        public CIRCLE_t(int value) { Value = value; }
        public static implicit operator CIRCLE_t(int value) => new CIRCLE_t(value);
        public static implicit operator int(CIRCLE_t tag) => tag.Value;
        public static implicit operator CURVE_t(CIRCLE_t tag) => new CURVE_t(tag.Value);
        public static explicit operator CIRCLE_t(CURVE_t tag) => new CIRCLE_t(tag.Value);
        public static implicit operator GEOM_t(CIRCLE_t tag) => new GEOM_t(tag.Value);
        public static explicit operator CIRCLE_t(GEOM_t tag) => new CIRCLE_t(tag.Value);
        public static implicit operator ENTITY_t(CIRCLE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator CIRCLE_t(ENTITY_t tag) => new CIRCLE_t(tag.Value);
        public static bool operator ==(CIRCLE_t a, CIRCLE_t b) => a.Value == b.Value;
        public static bool operator !=(CIRCLE_t a, CIRCLE_t b) => a.Value != b.Value;
        public bool Equals(CIRCLE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is CIRCLE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct ELLIPSE_t : System.IEquatable<ELLIPSE_t>
    {
        public int Value;
        public static readonly ELLIPSE_t @null = new ELLIPSE_t(0);
        public ELLIPSE_t(int value) { Value = value; }
        public static implicit operator ELLIPSE_t(int value) => new ELLIPSE_t(value);
        public static implicit operator int(ELLIPSE_t tag) => tag.Value;
        public static implicit operator CURVE_t(ELLIPSE_t tag) => new CURVE_t(tag.Value);
        public static explicit operator ELLIPSE_t(CURVE_t tag) => new ELLIPSE_t(tag.Value);
        public static implicit operator GEOM_t(ELLIPSE_t tag) => new GEOM_t(tag.Value);
        public static explicit operator ELLIPSE_t(GEOM_t tag) => new ELLIPSE_t(tag.Value);
        public static implicit operator ENTITY_t(ELLIPSE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator ELLIPSE_t(ENTITY_t tag) => new ELLIPSE_t(tag.Value);
        public static bool operator ==(ELLIPSE_t a, ELLIPSE_t b) => a.Value == b.Value;
        public static bool operator !=(ELLIPSE_t a, ELLIPSE_t b) => a.Value != b.Value;
        public bool Equals(ELLIPSE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is ELLIPSE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct SPCURVE_t : System.IEquatable<SPCURVE_t>
    {
        public int Value;
        public static readonly SPCURVE_t @null = new SPCURVE_t(0);
        public SPCURVE_t(int value) { Value = value; }
        public static implicit operator SPCURVE_t(int value) => new SPCURVE_t(value);
        public static implicit operator int(SPCURVE_t tag) => tag.Value;
        public static implicit operator CURVE_t(SPCURVE_t tag) => new CURVE_t(tag.Value);
        public static explicit operator SPCURVE_t(CURVE_t tag) => new SPCURVE_t(tag.Value);
        public static implicit operator GEOM_t(SPCURVE_t tag) => new GEOM_t(tag.Value);
        public static explicit operator SPCURVE_t(GEOM_t tag) => new SPCURVE_t(tag.Value);
        public static implicit operator ENTITY_t(SPCURVE_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator SPCURVE_t(ENTITY_t tag) => new SPCURVE_t(tag.Value);
        public static bool operator ==(SPCURVE_t a, SPCURVE_t b) => a.Value == b.Value;
        public static bool operator !=(SPCURVE_t a, SPCURVE_t b) => a.Value != b.Value;
        public bool Equals(SPCURVE_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is SPCURVE_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct ATTRIB_t : System.IEquatable<ATTRIB_t>
    {
        public int Value;
        public static readonly ATTRIB_t @null = new ATTRIB_t(0);
        public ATTRIB_t(int value) { Value = value; }
        public static implicit operator ATTRIB_t(int value) => new ATTRIB_t(value);
        public static implicit operator int(ATTRIB_t tag) => tag.Value;
        public static implicit operator ENTITY_t(ATTRIB_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator ATTRIB_t(ENTITY_t tag) => new ATTRIB_t(tag.Value);
        public static bool operator ==(ATTRIB_t a, ATTRIB_t b) => a.Value == b.Value;
        public static bool operator !=(ATTRIB_t a, ATTRIB_t b) => a.Value != b.Value;
        public bool Equals(ATTRIB_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is ATTRIB_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct ATTDEF_t : System.IEquatable<ATTDEF_t>
    {
        public int Value;
        public static readonly ATTDEF_t @null = new ATTDEF_t(0);
        public ATTDEF_t(int value) { Value = value; }
        public static implicit operator ATTDEF_t(int value) => new ATTDEF_t(value);
        public static implicit operator int(ATTDEF_t tag) => tag.Value;
        public static implicit operator ENTITY_t(ATTDEF_t tag) => new ENTITY_t(tag.Value);
        public static implicit operator ATTDEF_t(ENTITY_t tag) => new ATTDEF_t(tag.Value);
        // No own == here: definitions compare as entities, and ENTITY_t.@null converts to a definition.
        public bool Equals(ATTDEF_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is ATTDEF_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct PARTITION_t : System.IEquatable<PARTITION_t>
    {
        public int Value;
        public static readonly PARTITION_t @null = new PARTITION_t(0);
        public PARTITION_t(int value) { Value = value; }
        public static implicit operator PARTITION_t(int value) => new PARTITION_t(value);
        public static implicit operator int(PARTITION_t tag) => tag.Value;
        public static implicit operator ENTITY_t(PARTITION_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator PARTITION_t(ENTITY_t tag) => new PARTITION_t(tag.Value);
        public static bool operator ==(PARTITION_t a, PARTITION_t b) => a.Value == b.Value;
        public static bool operator !=(PARTITION_t a, PARTITION_t b) => a.Value != b.Value;
        public bool Equals(PARTITION_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is PARTITION_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct MARK_t : System.IEquatable<MARK_t>
    {
        public int Value;
        public static readonly MARK_t @null = new MARK_t(0);
        public MARK_t(int value) { Value = value; }
        public static implicit operator MARK_t(int value) => new MARK_t(value);
        public static implicit operator int(MARK_t tag) => tag.Value;
        public static implicit operator ENTITY_t(MARK_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator MARK_t(ENTITY_t tag) => new MARK_t(tag.Value);
        public static bool operator ==(MARK_t a, MARK_t b) => a.Value == b.Value;
        public static bool operator !=(MARK_t a, MARK_t b) => a.Value != b.Value;
        public bool Equals(MARK_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is MARK_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct PMARK_t : System.IEquatable<PMARK_t>
    {
        public int Value;
        public static readonly PMARK_t @null = new PMARK_t(0);
        public PMARK_t(int value) { Value = value; }
        public static implicit operator PMARK_t(int value) => new PMARK_t(value);
        public static implicit operator int(PMARK_t tag) => tag.Value;
        public static implicit operator ENTITY_t(PMARK_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator PMARK_t(ENTITY_t tag) => new PMARK_t(tag.Value);
        public static bool operator ==(PMARK_t a, PMARK_t b) => a.Value == b.Value;
        public static bool operator !=(PMARK_t a, PMARK_t b) => a.Value != b.Value;
        public bool Equals(PMARK_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is PMARK_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct DELTA_t : System.IEquatable<DELTA_t>
    {
        public int Value;
        public static readonly DELTA_t @null = new DELTA_t(0);
        public DELTA_t(int value) { Value = value; }
        public static implicit operator DELTA_t(int value) => new DELTA_t(value);
        public static implicit operator int(DELTA_t tag) => tag.Value;
        public static implicit operator ENTITY_t(DELTA_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator DELTA_t(ENTITY_t tag) => new DELTA_t(tag.Value);
        public static bool operator ==(DELTA_t a, DELTA_t b) => a.Value == b.Value;
        public static bool operator !=(DELTA_t a, DELTA_t b) => a.Value != b.Value;
        public bool Equals(DELTA_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is DELTA_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
    public partial struct BB_t : System.IEquatable<BB_t>
    {
        public int Value;
        public static readonly BB_t @null = new BB_t(0);
        public BB_t(int value) { Value = value; }
        public static implicit operator BB_t(int value) => new BB_t(value);
        public static implicit operator int(BB_t tag) => tag.Value;
        public static implicit operator ENTITY_t(BB_t tag) => new ENTITY_t(tag.Value);
        public static explicit operator BB_t(ENTITY_t tag) => new BB_t(tag.Value);
        public static bool operator ==(BB_t a, BB_t b) => a.Value == b.Value;
        public static bool operator !=(BB_t a, BB_t b) => a.Value != b.Value;
        public bool Equals(BB_t other) => Value == other.Value;
        public override bool Equals(object obj) => obj is BB_t o && o.Value == Value;
        public override int GetHashCode() => Value;
        public override string ToString() => Value.ToString();
    }
}
