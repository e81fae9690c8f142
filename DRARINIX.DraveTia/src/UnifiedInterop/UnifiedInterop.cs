/*
 * Declares the COM-visible contract that managed code and COM callers share for a tree of
 * CAD-style data: files, entities, PMI annotations, tessellation, point clouds, groups and
 * reference geometry. Nodes are created through IDataExchange or ITreeNode.GetNewNode, both of
 * which write a flag back through a ref bool. Each kind of node exposes its own typed setters and
 * getters. Many members pass raw pointers (sbyte* text, and double*, float* or int* arrays) whose
 * length the signature doesn't carry, so a caller needs an unsafe context and reads the matching
 * count member before using the pointer. The enum values are fixed integers that cross the COM
 * boundary, so renumbering a member breaks callers built against the old numbers.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop {
    /// <summary>
    /// Every enum here except PSTYPE gives each member an explicit int, so reordering members
    /// changes nothing, but editing a number does. Where zero is a NONE-style member, as it is
    /// here, a default-initialized field of the enum reads as that member.
    /// </summary>
    [ComVisible(true)]
    public enum DRARINIX_ARROW_DIRECTIONFLAG : int {
        DRARINIX_ARROW_DIRECTION_OUTSIDE = 3,
        DRARINIX_ARROW_DIRECTION_INSIDE = 2,
        DRARINIX_ARROW_DIRECTION_AUTO = 1,
        DRARINIX_ARROE_DIRECTION_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_ARROW_TYPE : int {
        DRARINIX_HOLLOW_TRIANGLE_ARROW = 6,
        DRARINIX_SOLID_TRIANGLE_ARROW = 5,
        DRARINIX_HOLLOW_ARROW = 4,
        DRARINIX_SOLID_ARROW = 3,
        DRARINIX_INVERTEDVEE_ARROW = 2,
        DRARINIX_VEE_ARROW = 1,
        DRARINIX_ARROW_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_CALLOUT_POSITION : int {
        DRARINIX_CALLOUTPOSITION_TEXT_BOTTOMLEFT = 11,
        /// <summary>
        /// Numeric order doesn't follow the layout groups: AUTOMATIC is 10 and a fixed position
        /// follows at 11, so a range test such as value &gt;= AUTOMATIC would also match
        /// TEXT_BOTTOMLEFT.
        /// </summary>
        DRARINIX_CALLOUTPOSITION_AUTOMATIC = 10,
        DRARINIX_CALLOUTPOSITION_MIDDLEMIDDLE = 9,
        DRARINIX_CALLOUTPOSITION_RIGHTMIDDLE = 8,
        DRARINIX_CALLOUTPOSITION_LEFTMIDDLE = 7,
        DRARINIX_CALLOUTPOSITION_BOTTOMMIDDLE = 6,
        DRARINIX_CALLOUTPOSITION_TOPMIDDLE = 5,
        DRARINIX_CALLOUTPOSITION_BOTTOMRIGHT = 4,
        DRARINIX_CALLOUTPOSITION_BOTTOMLEFT = 3,
        DRARINIX_CALLOUTPOSITION_TOPRIGHT = 2,
        DRARINIX_CALLOUTPOSITION_TOPLEFT = 1,
        DRARINIX_CALLOUTPOSITION_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_CALLOUT_TYPE : int {
        DRARINIX_CALLOUT_NOTA = 26,
        DRARINIX_CALLOUT_FIXED_SUPPORT = 25,
        DRARINIX_CALLOUT_STICKING = 24,
        DRARINIX_CALLOUT_PARALLELOGRAM = 23,
        DRARINIX_CALLOUT_SYMMETRICAL_SET = 22,
        DRARINIX_CALLOUT_SYMMETRICAL_PART = 21,
        DRARINIX_CALLOUT_SET = 20,
        DRARINIX_CALLOUT_ELLIPSE = 19,
        DRARINIX_CALLOUT_OBLONG_RIGHT = 18,
        DRARINIX_CALLOUT_OBLONG_LEFT = 17,
        DRARINIX_CALLOUT_OBLONG = 16,
        DRARINIX_CALLOUT_FLAG_BOTH = 15,
        DRARINIX_CALLOUT_FLAG_LEFT = 14,
        DRARINIX_CALLOUT_FLAG_RIGHT = 13,
        DRARINIX_CALLOUT_DIAMOND = 12,
        DRARINIX_CALLOUT_HEXAGON_DIVIDED = 11,
        DRARINIX_CALLOUT_HEXAGON = 10,
        DRARINIX_CALLOUT_TRIANGLE_DOWN = 9,
        DRARINIX_CALLOUT_TRIANGLE_UP = 8,
        DRARINIX_CALLOUT_CIRCLE_QUADRANT = 7,
        DRARINIX_CALLOUT_CIRCLE_DIVIDED = 6,
        DRARINIX_CALLOUT_CIRCLE = 5,
        DRARINIX_CALLOUT_SQUARE_DIVIDED = 4,
        DRARINIX_CALLOUT_SQUARE = 3,
        DRARINIX_CALLOUT_RECTANGLE_DIVIDED = 2,
        DRARINIX_CALLOUT_RECTANGLE = 1,
        DRARINIX_CALLOUT_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_DIMENSION_ANGLESECTOR : int {
        /// <summary>
        /// Only 0 and 1 are named, but any int still casts to this enum without error, and such a
        /// value has no name.
        /// </summary>
        DRARINIX_DIMENSION_FIRST = 1,
        DRARINIX_ANGLE_DIMENSION_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_DIMENSION_DUAL_TEXTPOSITION : int {
        DRARINIX_DIMENSION_DUAL_SIDE_BY_SIDE = 4,
        DRARINIX_DIMENSION_DUAL_FRACTIONAL = 3,
        DRARINIX_DIMENSION_DUAL_BELOW = 2,
        DRARINIX_DIMENSION_DUAL_UNSET = 1,
        DRARINIX_DIMENSION_DUAL_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_DIMENSION_FUNNEL_SIDE : int {
        DRARINIX_DIMENSION_FUNNEL_LEFTBOTTOM = 3,
        DRARINIX_DIMENSION_FUNNEL_RIGHTTOP = 2,
        DRARINIX_DIMENSION_FUNNEL_BOTHSIDE = 1,
        DRARINIX_DIMENSION_FUNNEL_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_DIMENSION_LINE_STYLE : int {
        DRARINIX_DIMENAION_LINE_LEADERTWOPARTS = 4,
        DRARINIX_DIMENAION_LINE_LEADERONEPART = 3,
        DRARINIX_DIMENAION_LINE_TWOPARTS = 2,
        DRARINIX_DIMENSION_LINE_REGULAR = 1,
        DRARINIX_DIMENSION_LINE_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_DIMENSION_TEXTFRAME_DET : int {
        DRARINIX_DIM_TEXTFRAME_VALUETOLERENCETEXT = 3,
        DRARINIX_DIM_TEXTFRAME_VALUETOLERENCE = 2,
        DRARINIX_DIM_TEXTFRAME_VALUE = 1,
        DRARINIX_DIM_TEXTFRAME_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_DIMENSION_TEXTGROUP_DET : int {
        DRARINIX_DIM_TEXTGROUP_GLOBAL = 4,
        DRARINIX_DIM_TEXTGROUP_MAIN_DUAL = 3,
        DRARINIX_DIM_TEXTGROUP_DUAL = 2,
        DRARINIX_DIM_TEXTGROUP_MAIN = 1,
        DRARINIX_DIM_TEXTGROUP_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_DIMENSION_TEXTPOSITION : int {
        DRARINIX_DIM_TEXT_LEFT = 4,
        DRARINIX_DIM_TEXT_RIGHT = 3,
        DRARINIX_DIM_TEXT_DOWN = 2,
        DRARINIX_DIM_TEXT_UP = 1,
        DRARINIX_DIM_TEXT_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_DIMENSION_TYPE : int {
        DRARINIX_DIMENSION_DRAW_FILLET = 24,
        DRARINIX_DIMENSION_DRAW_LENGTH_CIRCULAR = 23,
        DRARINIX_DIMENSION_DRAW_ANGLE_ARC = 22,
        DRARINIX_DIMENSION_DISTANCE_MIN = 21,
        DRARINIX_DIMENSION_RADIUS_TORUS = 20,
        DRARINIX_DIMENSION_DIAMETER_TORUS = 19,
        DRARINIX_DIMENSION_RADIUS_FILLET = 18,
        DRARINIX_DIMENSION_LENGTH_CIRCULAR = 17,
        DRARINIX_DIMENSION_SLOPE = 16,
        DRARINIX_DIMENSION_CHAMFER = 15,
        DRARINIX_DIMENSION_CONE = 14,
        DRARINIX_DIMENSION_EDGE = 13,
        DRARINIX_DIMENSION_DIAMETER_CYLINDER = 12,
        DRARINIX_DIMENSION_DIAMETER_TANGENT = 11,
        DRARINIX_DIMENSION_DIAMETER = 10,
        DRARINIX_DIMENSION_RADIUS_EDGE = 9,
        DRARINIX_DIMENSION_RADIUS_CYLINDER = 8,
        DRARINIX_DIMENSION_RADIUS_TANGENT = 7,
        DRARINIX_DIMENSION_RADIUS = 6,
        DRARINIX_DIMENSION_LINEAR_CURVILINEAR = 5,
        DRARINIX_DIMENSION_DISTANCE_OFFSET = 4,
        DRARINIX_DIMENSION_DISTANCE = 3,
        DRARINIX_DIMENSION_ARC = 2,
        DRARINIX_DIMENSION_LINEAR = 1,
        DRARINIX_DIMENSION_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_LEADERTAIL_POSIOTION : int {
        /// <summary>
        /// Members carry a different prefix from the enum name, so they are written as
        /// DRARINIX_LEADERTAIL_POSIOTION.CCELEADERTAIL_.... Values 2 to 10 follow a column-by-row
        /// grid, value = 2 + 3 × column + row, with left/middle/right as columns 0–2 and
        /// top/middle/bottom as rows 0–2; for example, MIDDLEBOTTOM is 2 + 3 + 2 = 7.
        /// </summary>
        CCELEADERTAIL_RIGHTBOTTOM = 10,
        CCELEADERTAIL_RIGHTMIDDLE = 9,
        CCELEADERTAIL_RIGHTTOP = 8,
        CCELEADERTAIL_MIDDLEBOTTOM = 7,
        CCELEADERTAIL_MIDDLEMIDDLE = 6,
        CCELEADERTAIL_MIDDLETOP = 5,
        CCELEADERTAIL_LEFTBOTTOM = 4,
        CCELEADERTAIL_LEFTMIDDLE = 3,
        CCELEADERTAIL_LEFTTOP = 2,
        CCELEADERTAIL_AUTOMATIC = 1,
        CCELEADERTAIL_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_PMI_STANDARD : int {
        /// <summary>
        /// NOTSET is 0, so a PMI item whose standard was never set reads as NOTSET rather than ISO.
        /// </summary>
        DRARINIX_PMI_STANDARD_JIS = 3,
        DRARINIX_PMI_STANDARD_ANSI = 2,
        DRARINIX_PMI_STANDARD_ISO = 1,
        DRARINIX_PMI_STANDARD_NOTSET = 0,
    }
    [ComVisible(true)]
    public struct DRARINIX_Point {
        /// <summary>
        /// Count that travels with DRARINIXPointData. default(DRARINIX_Point) gives a zero count
        /// and a null pointer, which is the shape an empty point list takes.
        /// </summary>
        public int DRARINIXNoPoints;
        /// <summary>
        /// Unmanaged pointer to a flat run of doubles, so reading it needs an unsafe context and a
        /// known stride; the struct gives no way to check the length against DRARINIXNoPoints.
        /// </summary>
        public unsafe double* DRARINIXPointData;
    }

    [ComVisible(true)]
    public enum DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL : int {
        DRARINIX_ROUGHNESS_SURFACELAY_USERDEFINED = 8,
        DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL_R = 7,
        DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL_P = 6,
        DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL_C = 5,
        DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL_M = 4,
        DRARINIX_ROUGHNESS_SURFACELAY_CROSS = 3,
        DRARINIX_ROUGHNESS_SURFACELAY_PERPENDICULAR = 2,
        DRARINIX_ROUGHNESS_SURFACELAY_PARALLEL = 1,
        DRARINIX_ROUGHNESS_SURFACELAY_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_ROUGHNESS_SYMBOL : int {
        /// <summary>
        /// Values run in blocks of four: block base 0 (plain), 4 (removal required) or 8 (removal
        /// not required), plus 1 for the bare symbol, 2 for MOD, 3 for MOD with ALLROUND and 4 for
        /// ALLROUND alone. For example, MOD_MAT_REMOVAL_NOTREQUIRED is 8 + 2 = 10.
        /// </summary>
        DRARINIX_ROUGHNESS_MAT_REMOVAL_NOTREQUIRED_ALLROUND = 12,
        DRARINIX_ROUGHNESS_MOD_MAT_REMOVAL_NOTREQUIRED_ALLROUND = 11,
        DRARINIX_ROUGHNESS_MOD_MAT_REMOVAL_NOTREQUIRED = 10,
        DRARINIX_ROUGHNESS_MAT_REMOVAL_NOTREQUIRED = 9,
        DRARINIX_ROUGHNESS_MAT_REMOVAL_REQUIRED_ALLROUND = 8,
        DRARINIX_ROUGHNESS_MOD_MAT_REMOVAL_REQUIRED_ALLROUND = 7,
        DRARINIX_ROUGHNESS_MOD_MAT_REMOVAL_REQUIRED = 6,
        DRARINIX_ROUGHNESS_MAT_REMOVAL_REQUIRED = 5,
        DRARINIX_ROUGHNESS_ALLROUND = 4,
        DRARINIX_ROUGHNESS_MOD_ALLROUND = 3,
        DRARINIX_ROUGHNESS_MOD = 2,
        DRARINIX_ROUGHNESS_BASIC = 1,
        DRARINIX_ROUGHNESS_NONE = 0,
    }

    [ComVisible(true)]
    public enum DRARINIX_TAIL_DIRECTION : int {
        DRARINIX_TAIL_OPPTEXT_DIRECTION = 2,
        DRARINIX_TAIL_TEXT_DIRECTION = 1,
        DRARINIX_TAIL_NONE = 0,
    }
    [ComVisible(true)]
    public enum DRARINIX_TAIL_TYPE : int {
        DRARINIX_TAIL_FIXEDLENGTH = 2,
        DRARINIX_TAIL_UNTILTEXT = 1,
        DRARINIX_TAIL_TYPE_NONE = 0,
    }

    [ComVisible(true)]
    public enum DRARINIX_TOLERENCE_TYPE : int {
        /// <summary>
        /// The four RES members take the top values, 22 to 25, so 25 is the largest defined
        /// tolerance type.
        /// </summary>
        DRARINIX_TOLERENCE_RES4 = 25,
        DRARINIX_TOLERENCE_RES3 = 24,
        DRARINIX_TOLERENCE_RES2 = 23,
        DRARINIX_TOLERENCE_RES1 = 22,
        DRARINIX_TOLERENCE_ISO_COMB = 21,
        DRARINIX_TOLERENCE_MTL_A1N2 = 20,
        DRARINIX_TOLERENCE_CPL_75A3 = 19,
        DRARINIX_TOLERENCE_CPL_75A1 = 18,
        DRARINIX_TOLERENCE_CPL_50A3 = 17,
        DRARINIX_TOLERENCE_CPL_50A1 = 16,
        DRARINIX_TOLERENCE_CPL_FLA3 = 15,
        DRARINIX_TOLERENCE_CPL_FLA1 = 14,
        DRARINIX_TOLERENCE_ISO_ALPH2 = 13,
        DRARINIX_TOLERENCE_ISO_ALPH1 = 12,
        DRARINIX_TOLERENCE_ISO_NUM = 11,
        DRARINIX_TOLERENCE_1_0 = 10,
        DRARINIX_TOLERENCE_0_7 = 9,
        DRARINIX_TOLERENCE_ALP3 = 8,
        DRARINIX_TOLERENCE_ALP2 = 7,
        DRARINIX_TOLERENCE_ALP1 = 6,
        DRARINIX_TOLERENCE_INC_NUM2 = 5,
        DRARINIX_TOLERENCE_SGL_NUM2 = 4,
        DRARINIX_TOLERENCE_DIN_NUM2 = 3,
        DRARINIX_TOLERENCE_ANS_NUM2 = 2,
        DRARINIX_TOLERENCE_NUM2 = 1,
        DRARINIX_TOLERENCE_NONE = 0,
    }

    [ComVisible(true)]
    public enum DIMTEXT_DISP_UNIT : int {
        /// <summary>
        /// NONE is the only named value, so any other number stored here has no member name.
        /// </summary>
        DIMTEXTUNIT_NONE = 0,
    }

    [ComVisible(true)]
    public enum DatumParameter : int {
        /// <summary>
        /// IDatumNode.SetDatumParameter takes a uint rather than this enum, so callers cast; for
        /// example, (uint)DatumParameter.Normal passes 2.
        /// </summary>
        Location = 1,
        RefDirection = 3,
        Normal = 2,
    }

    [ComVisible(true)]
    public enum ESDATASUBTYPE : int {
        /// <summary>
        /// Values 0 to 27 each appear exactly once, listed out of order. Not_Defined is 26, not 0,
        /// so default(ESDATASUBTYPE) is Points, and an unset subtype can't be told apart from a
        /// real Points subtype.
        /// </summary>
        Dimension = 18,
        Group = 11,
        SectionArrow = 27,
        Not_Defined = 26,
        User_Defined = 25,
        GdtPmi = 24,
        Roughness = 23,
        DatumTarget = 22,
        Datum = 21,
        DimensionPolyline = 20,
        AnnotationNotePolyline = 19,
        AnnotationNote = 17,
        Layer_Category = 16,
        Visibility = 15,
        Layer = 14,
        Datum_Entities = 13,
        Entities = 12,
        Chamfer = 10,
        Fillet = 9,
        Extrude = 8,
        CSys = 7,
        Axis = 5,
        Solids = 4,
        Sheets = 3,
        Faces = 2,
        Curves = 1,
        Points = 0,
        Planes = 6,
    }
    [ComVisible(true)]
    public enum ESDATATYPE : int {
        /// <summary>
        /// Geometry is 0, so default(ESDATATYPE) reads as Geometry. Values 0 to 7 are each used
        /// once.
        /// </summary>
        Geometry = 0,
        Folder = 7,
        Tesselation = 6,
        PointCloud = 5,
        Pmi = 4,
        ESGroup = 3,
        Feature = 2,
        ESDatum = 1,
    }
    /// <summary>
    /// The Guid fixes the COM interface ID, so changing it, or changing member order or signatures,
    /// makes existing COM clients bind to a different contract.
    /// </summary>
    [Guid("484220c6-387e-32fd-971c-20e5eb5b5ca0")]
    [ComVisible(true)]
    public interface IDataExchange {
        /// <summary>
        /// This takes the same node type, name and flag as ITreeNode.GetNewNode, but here the
        /// parent is an explicit argument and the name is a raw sbyte* rather than a managed
        /// string. Because IsProcessed is ref, C# requires the caller to initialize it before the
        /// call, and the implementation can overwrite it.
        /// </summary>
        unsafe ITreeNode CreateNewNode(ITreeNode ParentNode_in, NODETYPE NodeType, sbyte* NodeName, ref bool IsProcessed);
        unsafe ITreeNode CreateNewFileNode(ITreeNode ParentNode_in, sbyte* NodeName, sbyte* VariantName, ref bool IsProcessed);
    }

    [ComVisible(true)]
    [Guid("348290f4-f766-342a-90c4-ac3f9ddbc5f9")]
    public interface IDatumNode {
        /// <summary>
        /// The parameter is a plain uint rather than DatumParameter, so no enum type check applies
        /// and any number is accepted at compile time.
        /// </summary>
        void SetDatumParameter(uint DatumParameter_in);
        void SetEsDataSubtype(ESDATASUBTYPE ESDataType_in);
        void SetColor(DRARINIXColor DRARINIXColor_in);
    }
    [Guid("a73b12f1-8c19-333e-a296-2ca606c05e3f")]
    [ComVisible(true)]
    public interface IEntityItemNode {
        void AddEntity(uint EntityID_in);
        /// <summary>
        /// The tag comes back through a ref int rather than as a return value, so the caller must
        /// pass an assigned variable.
        /// </summary>
        void GetOriginalPSTag(ref int OriginalPSTag_out);
        string GetValue(PROPERTY PropertyName_in);
        string GetName();
        DRARINIXColor GetColor();
        void SetColor(DRARINIXColor Color_in);
        void SetEsDataSubtype(ESDATASUBTYPE EsSubDataType_in);
        ESDATASUBTYPE GetEsDataSubtype();
    }
    
    [Guid("dfa4ad6e-d339-3e6b-aaf9-5914e81b3ad7")]
    [ComVisible(true)]
    public interface IFileItemNode {
        /// <summary>
        /// Flags in these interfaces are short rather than bool. The shown contract doesn't fix
        /// which nonzero value means true, so comparing against zero avoids depending on one.
        /// </summary>
        void SetIsAssembly(short IsAssembly_in);
        short GetIsAssembly();
        string GetLocation();
        /// <summary>
        /// The setter takes a size and a pointer together, while reading is split in two:
        /// GetTransformationMatrixSize reports how many doubles there are, then
        /// GetTransformationMatrixValue hands back the pointer. Read the size first.
        /// </summary>
        unsafe void SetTransformationMatrix(int MatrixSize_in, ref double* TransMat_in);
        string GetValue(PROPERTY PropertyName_in);
        string GetName();
        string GetNodeName();
        short IsFileMissing();
        unsafe void SetUnit(sbyte* Unit_in);
        DRARINIXColor GetColor();
        void SetColor(DRARINIXColor DRARINIXColor_in);
        string GetUnit();
        string GetPreviewImage();
        unsafe void SetPreviewImage(sbyte* PreviewImagePath_in);
        string GetInstanceName();
        void GetTransformationMatrixSize(ref int MatrixSize_out);
        unsafe void GetTransformationMatrixValue(ref double* TransMat_out);
        /// <summary>
        /// The old exchange object goes in by value, while the new exchange and the tessellation
        /// tree come back through ref parameters.
        /// </summary>
        void GetAssociatedTessFileNode(short IsEdgeTesselationReq, IDataExchange OldDataExchange, ref IDataExchange NewDataExchange, ref IFileItemNode TesselationTree);
        void SetMfgInfo(string MfgInfoPath_in);
        /// <summary>
        /// Because the parameter is out, C# makes the implementation assign it before returning, so
        /// callers need not initialize it.
        /// </summary>
        void GetMfgInfo(out string MfgInfoPath_out);
        /// <summary>
        /// Property values go in as sbyte* with separate unit and type tags, and come back from
        /// GetInstanceProperty as a managed string through out parameters, so writing and reading
        /// use different text forms.
        /// </summary>
        unsafe void AddInstanceProperty(PROPERTY Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType);
        void GetInstanceProperty(PROPERTY PropertyName_in, out string PropertyValue_out, out UNITS ProperetyValuesUnit_out, out VALUE_TYPE ProperetyValuesType_out);
        string GetASCIIName();
        string GetVariantName();
        string GetUniqueName();
        unsafe void SetOverrides(ITreeNode OverridenTreeNode_in, PROPERTY Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType);
        int GetOverridesCount();
        /// <summary>
        /// Pair this with GetOverridesCount: read the count, then call GetOverrideAt once per index
        /// to get the node, property, value, unit and type of each override.
        /// </summary>
        void GetOverrideAt(int Index_in, ref ITreeNode OverridenTreeNode_out, out PROPERTY OverridePropertyType_out, out string OverridePropertyValue_out, out UNITS OverridePropertyValueUnit_out, out VALUE_TYPE OverridePropertyValuesType_out);
    }
    [ComVisible(true)]
    [Guid("413222b7-7d61-3185-9e5a-bf2f7d44311d")]
    public interface IGroupItem {
        /// <summary>
        /// The count comes back as uint while GetChildAt takes an int index, so a loop bound needs
        /// a cast, and a count above int.MaxValue can't be fully addressed.
        /// </summary>
        void GetChildCount(ref uint NoOfChild_out);
        ITreeNode GetChildAt(int Index_in);
        ESDATASUBTYPE GetGroupType();
        void SetGroupType(ESDATASUBTYPE GroupType_in);
        string GetName();
    }
    [Guid("5202ea51-e604-370c-9184-65143386c060")]
    [ComVisible(true)]
    public interface IPMIItem {
        /// <summary>
        /// Setters take each struct by ref, so the caller must pass a variable rather than an
        /// expression. Getters return the struct by value, so changing the returned value doesn't
        /// change the item until it is passed back to a setter.
        /// </summary>
        void SetPMICoordinateSystemData(ref DRARINIXCoOrdinateSystem DRARINIXCoordSysData_in);
        void SetPMIAttribReferenceData(ref DRARINIXAttribReference DRARINIXAttribReference_in);
        void SetPMIAnnotationData(ref DRARINIXGenericPMIAnnotation DRARINIXGenericPMI_in);
        void SetEsDataSubtype(ESDATASUBTYPE EsDataType_in);
        void SetColor(DRARINIXColor CCEcolor_in);
        DRARINIXCoOrdinateSystem GetPMICoordinateSystemData();
        DRARINIXAttribReference GetPMIAttribReferenceData();
        DRARINIXGenericPMIAnnotation GetPMIAnnotationData();
        ESDATASUBTYPE GetEsDataSubType();
        DRARINIXColor GetColor();
        DRARINIXGenericPMIDimension GetPMIDimensionData();
        void SetPMIDimensionData(ref DRARINIXGenericPMIDimension AttribDimension_in);
        void SetPMIPolyLineData(ref CCEPMIPolylineData DRARINIXPolyLineData_in);
        CCEPMIPolylineData GetPMIPolyLineData();
        void SetPMIDatumData(ref DRARINIXGenericPMIDatum DRARINIXGenericDatumData_in);
        DRARINIXGenericPMIDatum GetPMIDatumData();
        void SetPMIRoughnessData(ref DRARINIXGenericPMIRoughness DRARINIXGenericRoughnessData_in);
        DRARINIXGenericPMIRoughness GetPMIRoughnessData();
        /// <summary>
        /// Stores which drafting standard the annotation follows; NOTSET (0) is the unset value.
        /// </summary>
        void SetEsStandardtype(DRARINIX_PMI_STANDARD EsStandardType_in);
        DRARINIX_PMI_STANDARD GetEsStandardtype();
    }
    [ComVisible(true)]
    [Guid("48a61be9-0467-3a7c-98a9-8567e899e2a0")]
    public interface IPointCloudItemNode {
        void GetPointCloudCount(ref uint Count_out);
        /// <summary>
        /// Uses the same uint index space as GetPointCloudCount. Coordinates come back through
        /// three ref doubles, and the short return value is separate from the point data.
        /// </summary>
        short GetPointCloudData(uint Index_in, ref double PointX_out, ref double PointY_out, ref double PointZ_out);
        DRARINIXColor GetColor();
        void SetColor(DRARINIXColor DRARINIXColor_in);
        BoundingBox GetBoundingBox();
    }
    
    [ComVisible(true)]
    [Guid("A8F05BB4-6846-4576-B458-3559FCB85C4B")]
    public interface IReferenceEntity {
        string GetName();
        void SetColor(DRARINIXColor DRARINIXColor_in);
        DRARINIXColor GetColor();
    }
    
    [ComVisible(true)]
    [Guid("66A66EDB-9BE1-43e9-91E3-937009C4F593")]
    public interface IReferenceEntityAxis {
        /// <summary>
        /// Location and direction are bare double pointers with no length in the signature. The
        /// getters write a pointer back through ref rather than copying values into a caller
        /// buffer.
        /// </summary>
        unsafe void SetLocation(double* Location_in);
        unsafe void SetDirection(double* Direction_in);
        unsafe void GetLocation(ref double* Location_out);
        unsafe void GetDirection(ref double* Direction_out);
    }
    [Guid("598AE8BD-2E7E-4962-97D5-2846619768A4")]
    [ComVisible(true)]
    public interface IReferenceEntityCoordSys {
        /// <summary>
        /// This member list matches IReferenceEntityPlane exactly, but the two interfaces have
        /// distinct GUIDs. An object exposing one is therefore not reachable through the other
        /// without a separate query.
        /// </summary>
        unsafe void SetLocation(double* Location_in);
        unsafe void SetNormalDirection(double* NormalDirection_in);
        unsafe void SetReferenceDirection(double* ReferenceDirection_in);
        unsafe void GetLocation(ref double* Location_out);
        unsafe void GetNormalDirection(ref double* NormalDirection_out);
        unsafe void GetReferenceDirection(ref double* ReferenceDirection_out);
    }
    [ComVisible(true)]
    [Guid("7123276C-FF53-4842-8D08-ADC6B10AB040")]
    public interface IReferenceEntityPlane {
        unsafe void SetLocation(double* Location_in);
        unsafe void SetNormalDirection(double* NormalDirection_in);
        unsafe void SetReferenceDirection(double* ReferenceDirection_in);
        unsafe void GetLocation(ref double* Location_out);
        unsafe void GetNormalDirection(ref double* NormalDirection_out);
        unsafe void GetReferenceDirection(ref double* ReferenceDirection_out);
    }
    
    [ComVisible(true)]
    [Guid("886AA58E-D87B-48ba-9820-A461149AAB40")]
    public interface IReferenceEntityPoint {
        /// <summary>
        /// A point carries only a location, unlike the axis, plane and coordinate-system
        /// interfaces, which also carry directions.
        /// </summary>
        unsafe void SetLocation(double* Location_in);
        unsafe void GetLocation(ref double* Location_out);
    }
    [Guid("30d59fb4-709a-38e4-816a-9e4e9a76b1e9")]
    [ComVisible(true)]
    public interface ITesselationFaceSet {
        /// <summary>
        /// Takes a single int, while each TesselationFace returned by GetTesselatedFaceAt carries
        /// its own StripStartIndex and StripEndIndex into the strip data.
        /// </summary>
        void SetFaceCumulativeStripCount(int Index_in);
        TesselationFace GetTesselatedFaceAt(int Index_in);
        int GetFaceCount();
    }
    
    [ComVisible(true)]
    [Guid("ebf35384-68a3-3ba0-bf94-1fe348ac5a48")]
    public interface ITesselationItemNode {
        /// <summary>
        /// Shapes are created here with a strip type and are then read back with GetShapeCount and
        /// GetShapeAtIndex.
        /// </summary>
        ITesselationShape CreateNewShapeNode(TESSELATIONSTRIPTYPE StripType_in);
        void SetBoundingBox(BoundingBox StripBoxValue_in);
        int GetShapeCount();
        ITesselationShape GetShapeAtIndex(int ShapeAtIndex_in);
        BoundingBox GetBoundingBox();
        void SetEsDataSubtype(ESDATASUBTYPE EsDataType_in);
        /// <summary>
        /// Vertices and normals each come with their own count, so the two arrays can differ in
        /// length.
        /// </summary>
        unsafe void SetStripData(int NoVerteices_in, float* Vertices_in, int NoNormal_in, float* Normals_in);
        void GetVerticesCount(ref int NoVerteices_out);
        void GetNormalCount(ref int NoNormal_out);
        /// <summary>
        /// Only pointers come back here, so call GetVerticesCount and GetNormalCount first to know
        /// how far each array can be read.
        /// </summary>
        unsafe void GetStripData(ref float* Vertices_out, ref float* Normals_out);
    }
    [ComVisible(true)]
    [Guid("e4c98d97-11d1-344e-835a-e4e68e61ba70")]
    public interface ITesselationShape {
        void SetColor(DRARINIXColor Color_in);
        DRARINIXColor GetColor();
        TESSELATIONSTRIPTYPE GetTesselationStripType();
        /// <summary>
        /// Follows the same pattern as ITesselationItemNode.SetStripData: separate counts and
        /// pointers for vertex indices and normal indices, read back later through the two count
        /// getters and then GetStripIndices.
        /// </summary>
        unsafe void SetStripIndices(int NoVertexIndices_in, int* StripVertexIndices_in, int NoNormalIndices_in, int* StripNormalIndices_in);
        void GetVertexIndicesCount(ref int NoVertexIndices_out);
        void GetNormalIndicesCount(ref int NoNormalIndices_out);
        unsafe void GetStripIndices(ref int* StripVerticalIndices_out, ref int* StripNormalIndices_out);
    }
    [Guid("35c94192-a9d4-38a1-917c-912d1edafb9c")]
    [ComVisible(true)]
    public interface ITreeNode {
        int GetChildCount();
        /// <summary>
        /// The child is passed by ref, so the implementation receives the caller's variable rather
        /// than a copy of the reference.
        /// </summary>
        void put_ChildItem(ref ITreeNode ChildTreeNode_in);
        ITreeNode GetChild(int Index_in);
        /// <summary>
        /// Meta properties take a free-form sbyte* name, while AddInternalProperty takes a PROPERTY
        /// enum. The two therefore differ in how the property name is given, and they have separate
        /// read paths.
        /// </summary>
        unsafe void AddMetaProperty(sbyte* Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType);
        unsafe void AddInternalProperty(PROPERTY Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType);
        ITreeNode GetNewNode(NODETYPE NodeType_in, string NodeName_in, ref bool IsNodeAlreadyProcessed_out);
        NODETYPE GetNodeType();
        short IsVisible();
        void SetVisible(short IsNodeVisible_in);
        short IsBlank();
        void SetBlank(short IsNodeBlanked_in);
        unsafe void SetSourceID(sbyte* SourceID_in);
        void GetBoundingBox(ref BoundingBox BoundingBox_out);
        int GetPropertiesCount();
        /// <summary>
        /// The first parameter is passed by value, so it is an input: an index paired with
        /// GetPropertiesCount. The results come back through out parameters.
        /// </summary>
        void GetPropertyAt(int NoProperties_out, out string PropertyNames_out, out string PropertyValue_out, out UNITS ProperetyValuesUnit_out, out VALUE_TYPE ProperetyValuesType_out);
        int GetGeneralPropertiesCount();
        /// <summary>
        /// This is the general-property counterpart of GetPropertyAt, indexed against
        /// GetGeneralPropertiesCount rather than GetPropertiesCount.
        /// </summary>
        void GetGeneralPropertyAt(int NoProperties_out, out string PropertyNames_out, out string PropertyValue_out, out UNITS ProperetyValuesUnit_out, out VALUE_TYPE ProperetyValuesType_out);
        ITreeNode GetParent();
        short IsOverridePresent();
    }
    /// <summary>
    /// This is a separate interface with its own GUID, so reaching the unique reference or node ID
    /// means querying or casting the node for ITreeNode1 apart from ITreeNode.
    /// </summary>
    [ComVisible(true)]
    [Guid("2A4A442B-CF5F-423d-8D0B-02755D68E033")]
    public interface ITreeNode1 {
        string GetUniqueRef();
        string GetNodeId();
    }
    [ComVisible(true)]

    public struct MATERIAL {
        /// <summary>
        /// C# char is a 16-bit UTF-16 unit, so these pointers address 16-bit characters, unlike the
        /// sbyte* byte strings used by the interface methods.
        /// </summary>
        public unsafe char* m_bstrMaterialName;
        /// <summary>
        /// A single count sits beside the two pointer arrays that follow.
        /// </summary>
        public int m_iMaterialPropertiesCount;
        public unsafe MATERIAL_PROPERTY_INFO* m_arrayMaterialProperties;
        public unsafe MATERIAL_PROPERTY* m_arrayPropertyTypes;
    }

    [ComVisible(true)]
    public enum MATERIAL_PROPERTY : int {
        SPECIFIC_HEAT = 9,
        THERMAL_CONDUCTIVITY = 8,
        /// <summary>
        /// The damping ratio has the highest value, 10, even though it is listed above 9.
        /// Declaration order carries no meaning here.
        /// </summary>
        MATERIAL_DUMPING_RATIO = 10,
        THERMAL_EXPANSION_COEFFICIENT = 7,
        YIELD_STRENGTH = 6,
        COMPRESSIVE_STRENGTH = 5,
        TENSILE_STRENGTH = 4,
        SHEAR_MODULUS = 3,
        ELASTIC_MODULUS = 2,
        POISSONS_RATIO = 1,
        DENSITY = 0,
    }
    [ComVisible(true)]
    public struct MATERIAL_PROPERTY_INFO {
        public unsafe char* m_bstrPropertyName;
        public unsafe char* m_bstrPropertyValue;
        /// <summary>
        /// Tells how to interpret the text that m_bstrPropertyValue points to.
        /// </summary>
        public VALUE_TYPE m_enumValueType;
    }

    [ComVisible(true)]
    public enum NODETYPE : int {
        FOLDERNODE = 9,
        GROUP = 8,
        POINTCLOUD = 7,
        TESSELATION_POINTSET = 6,
        TESSELATION_LINESET = 5,
        TESSELATION_FACESET = 4,
        PMI = 3,
        DISPLAYNODE = 2,
        ENTITYNODE = 1,
        /// <summary>
        /// FILENODE is 0, so default(NODETYPE) reads as a file node.
        /// </summary>
        FILENODE = 0,
    }

    [ComVisible(true)]
    public enum PICKDATATYPE : int {
        /// <summary>
        /// Values group by source: 1 for cloud points, 2 to 5 for tessellated picks and 6 to 10 for
        /// PS picks, with UNKNOWN at 0.
        /// </summary>
        PS_ENITY = 10,
        PS_SLD = 9,
        PS_POINT = 8,
        PS_EDGE = 7,
        PS_FACE = 6,
        TESS_ENITY = 5,
        TESS_POINT = 4,
        TESS_EDGE = 3,
        TESS_FACE = 2,
        CLOUD_POINT = 1,
        UNKNOWN = 0,
    }
    [ComVisible(true)]
    public enum PROPERTY : int {
        NATIVECAD_NAME = 22,
        NOTES = 21,
        ISFLEXIBLE = 20,
        TRANSPARENCY = 19,
        PERSISTANTID_ADDITIONAL = 18,
        PERSISTANTID_PRIMARY = 17,
        IDENTIFIER = 16,
        MATERIALTYPE = 15,
        PARTNUMBER = 14,
        PSEUDO = 13,
        STATUS = 12,
        LAYER = 11,
        VISIBILITY = 10,
        COLOR = 9,
        DOCTYPE = 8,
        CREATEDBY = 7,
        PLATFORM = 6,
        UNITS = 5,
        SOURCE = 4,
        VERSION = 3,
        SIZE = 2,
        LOCATION = 1,
        /// <summary>
        /// NAME is 0, so an unset PROPERTY value reads as NAME rather than as a "none" value.
        /// </summary>
        NAME = 0,
    }
    [ComVisible(true)]
    public enum PSTYPE : int {
        /// <summary>
        /// Unlike the other enums, these members have implicit values set by declaration order
        /// (Text = 0, Binary = 1), so reordering them changes the numbers.
        /// </summary>
        Text,
        Binary,
    }
    /// <summary>
    /// Both fields are plain ints, so the struct is 8 bytes with no padding under default
    /// sequential layout.
    /// </summary>
    [ComVisible(true)]
    public struct SymbolString {
        public int CharType;
        public int Character;
    }
    [ComVisible(true)]
    public enum TESSELATIONSTRIPTYPE : int {
        FANSTRIP = 3,
        LINESTRIP = 2,
        POLYSTRIP = 1,
        /// <summary>
        /// TRISTRIP is 0, so a default strip type reads as a triangle strip.
        /// </summary>
        TRISTRIP = 0,
    }
    [ComVisible(true)]
    public struct TesselationFace {
        public uint FaceID;
        /// <summary>
        /// The embedded color struct's size sets the offsets of the two strip indices that follow
        /// it in sequential layout.
        /// </summary>
        public UnifiedInterop.DRARINIXColor FaceColor;
        /// <summary>
        /// Bounds this face's range in the strip data, paired with StripEndIndex.
        /// </summary>
        public int StripStartIndex;
        public int StripEndIndex;
    }
}
