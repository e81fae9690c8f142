using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    // NODETYPE
    // - indicates the type of the node.
    //
    [ComVisible(true)]
    public enum NODETYPE
    {
        /// <summary>
        /// Values are ordinal and shared with native code, so new members belong at the end.
        /// </summary>
        FILENODE,
        ENTITYNODE,
        DISPLAYNODE,

        // Tesselation nodes depend upon the availability of data.
        PMI,
        TESSELATION_FACESET,    //  Data is available, Tri-strips, Poly-strips, Fan-strips and Dirty-line strips ... 
        TESSELATION_LINESET,    //  Data is not available, but linear-paths are provided for each and every
        // graphical entity separately.
        TESSELATION_POINTSET,

        POINTCLOUD,
        GROUP,
        FOLDERNODE,

        // Reference Entity Node Types
        REFERENCEENTITY_POINT,
        REFERENCEENTITY_AXIS,
        REFERENCEENTITY_PLANE,
        REFERENCEENTITY_COORDSYS,

        // Further names the model tree (MelveTor) uses, values of their own.
        DT_POINTS = 1000,
        DT_LINES,
        DT_RENDERED,
        DT_TRIANGLES,
        DT_BODY,
        DT_FACE,
        DT_EDGE,
        RULE_TEXT,
        NODETYPE_DESIGNNODE,
        NODETYPE_PLACEHOLDER,
        NODETYPE_NUMERIC_ITEM,
        NODETYPE_STRING_ITEM,
        NODETYPE_DATETIME_ITEM,
        NODETYPE_LINK_ITEM,
        NODETYPE_UNINITIALIZED,
        NODETYPE_LOCATION_ITEM,
        NODETYPE_ORIENTATION_ITEM,
        ESDATUM,
        WIRESET,
        EXPLICITTESselECTION,
        // Names the display component (013) uses, values of their own.
        D_SEISMIC_REC_NODE,
        D_SEISMIC_SHOT_NODE,
        D_SEISMIC_TRACE_NODE,
        D_SHAPE_NODE,
        EDGESEG,
        ESDATANODETYPE_CURVE_DRIVEN_PARAMETRIC,
        ESDATANODETYPE_DIMENSION,
        ESDATANODETYPE_FCF,
        ESDATANODETYPE_SURFACE_DRIVEN_PARAMETRIC,
        FEATURE,
        NODETYPE_BODYPART,
        NODETYPE_BODYPART_CONFIGURATION,
        NODETYPE_DOCUMENT,
        NODETYPE_DOCUMENT_CONFIGURATION,
        NODETYPE_SOLID_BUILDER,
        NODE_BEND,
        NODE_ELBOW,
        NODE_FLANGE,
        NODE_PIPINGCOMP,
        NODE_REDUCER_CONCENTRIC,
        NODE_REDUCER_ECCENTRIC,
        NODE_TUBE,
        NODE_VALVE,
        NT_BLOCK,
        NT_CURVILINEAR_FEATURE_OBJECT_NODE,
        NT_DIRECTIONAL_SURFACE_TYPE,
        NT_DIRECTION_GROUP_TYPE,
        NT_SHAPE_MODEL_NODE,
        NT_SURFACE_GROUP_TYPE,
        NT_SURFACE_TYPE,
        SHEETBODY,
        // Other names the model tree (MelveTor) uses for the same values.
        TYPE_FILE = FILENODE,
        TYPE_PMI = PMI,
        TYPE_FOLDER = FOLDERNODE,
        FOLDER_ITEM = FOLDERNODE,
        PMI_ITEM = PMI,
        GEOMETRY_ITEM = ENTITYNODE,
        TESSELATION_ITEM = TESSELATION_FACESET,
        WIRE_FRAME_ITEM = TESSELATION_LINESET,
        VIEW_ITEM = DISPLAYNODE,
        NONGEOMENTITY_ITEM = TESSELATION_POINTSET,
        GROUPED_ITEM = GROUP,
        REF_POINT_ITEM = REFERENCEENTITY_POINT,
        REF_AXIS_ITEM = REFERENCEENTITY_AXIS,
        REF_PLANE_ITEM = REFERENCEENTITY_PLANE,
        REF_COORD_SYS_ITEM = REFERENCEENTITY_COORDSYS,
        NODETYPE_TREE = FILENODE,
        NODETYPE_FOLDER_ITEM = FOLDERNODE,
        NODETYPE_ENTITY = ENTITYNODE,
        NODETYPE_FILE_ITEM = FILENODE,
        NODETYPE_GROUP_ITEM = GROUP,
        ESGROUPDATA = GROUP,
        ESDATA = ENTITYNODE,
        POINT = REFERENCEENTITY_POINT,
        AXIS = REFERENCEENTITY_AXIS,
        PLANE = REFERENCEENTITY_PLANE,
        CSYS = REFERENCEENTITY_COORDSYS,
        POINTCLOUDDATA = POINTCLOUD,
        TESSELLATEDDATA = TESSELATION_FACESET,
        CABCURVEDATA = TESSELATION_LINESET,
        FILEITEM = FILENODE,
        REFPTDATA = TESSELATION_POINTSET,
        FOLDERITEM = FOLDERNODE,
        NODEPMI = PMI,
        DRARINIX_DATA_NODE = PMI,
        ESC_REFERENCE_AXIS = REFERENCEENTITY_AXIS,
        ESC_REF_COORD_SYS = REFERENCEENTITY_COORDSYS,
        DISPLAY_NODETYPE_REFPLANE = REFERENCEENTITY_PLANE,
        UNIT_REF_PLANE_NODE = REFERENCEENTITY_PLANE,
        DISPLAY_NODETYPE_REFPOINT = REFERENCEENTITY_POINT,
        DISPLAY_ITEM = DISPLAYNODE,
        SURFACETESselECTION = TESSELATION_FACESET,
        TESSELATION_OBJ = TESSELATION_FACESET,
        TESSELATION_LINESET_OBJ = TESSELATION_LINESET,
        TESSELATION_POINTSET_OBJ = TESSELATION_POINTSET,
        // Names the display component (013) uses for the same values.
        COORDSYS = REFERENCEENTITY_COORDSYS,
        DATUM = ESDATUM,
        EDGE = TESSELATION_LINESET,
        ESDATANODETYPE_FILEITEM = FILENODE,
        ESDATANODETYPE_GRIDITEM = GROUP,
        ESDATANODETYPE_PMIITEM = PMI,
        ESDATANODETYPE_POINT = POINTCLOUD,
        ESDATANODETYPE_TESSELATION = TESSELATION_FACESET,
        NODE_COMPONENT = TESSELATION_FACESET,
        PCF_COMPONENT = TESSELATION_LINESET,
        PMIITEM = PMI,
        REFERENCEAXIS = REFERENCEENTITY_AXIS,
        REFERENCEPLANE = REFERENCEENTITY_PLANE,
        REF_COOR_SYS = REFERENCEENTITY_COORDSYS,
        REF_POINT = REFERENCEENTITY_POINT,
        TESSELATION = TESSELATION_FACESET,
        TESSELLATION = TESSELATION_FACESET,
        WIREBODY = TESSELATION_LINESET,
        TYPE_FACE = TESSELATION_FACESET,
        TYPE_LINE = TESSELATION_LINESET,
        TYPE_POINT = TESSELATION_POINTSET,
        TYPE_SURFACE = ENTITYNODE,
        TYPE_CURVE = POINTCLOUD,
        TYPE_MODEL = GROUP,
        TYPE_VIEW = DISPLAYNODE,
        TYPE_DRAWING = REFERENCEENTITY_POINT,
        TYPE_MATERIALS = REFERENCEENTITY_AXIS,
        TYPE_METADATA = REFERENCEENTITY_PLANE,
        TYPE_SHEET = REFERENCEENTITY_COORDSYS,
        // Names the CAD documents (001) use: values of their own, and the same values under other names.
        AN_COMPOSITE = 3000, AN_DIMENSION, AN_LABEL, AN_REFERENCEDIMENSION, ASMBLY_NODE, ASSEMBLY,
        ASSEMBLYNODE, ATTACHED_DOC_DEF, AXIS_CHILD_NODE, BIW_COND_CHILD_NODE, BLANKEDITEM, CIRCLE,
        COMBINEDMODELNODE, COMPONENT, COORDSYS_CHILD_NODE, CSVFILEDEF, DERIVED_CRV_DEF,
        DERIVED_SHEET_DEF, ENTITYMASTERNODE, ENTITYTESSELATIONEDGEITEM, ENTITYTESSELATIONFACEITEM,
        COMPONENTFILE, ES_NODETYPE_GLOBALORIGIN, ES_NODETYPE_MESHCONNECTORNODE,
        ES_NODETYPE_SHEETBODY, ES_NODETYPE_TRIANGLE_FAN_NODE, ES_NODETYPE_TRIANGLE_STRIP_NODE, FACENODE,
        FILEITEMASSEMBLY, GEOMETRICSETNODE, INSTANCENODE, LINEITEMNODE, MODEL_VIEW_CHILD_NODE,
        NODETYPE_COMPOSITE, NODE_PSSHEET, NONREPINST_NODE, PARASOLID_REP, PARTNODE, PIDPATH_NODE,
        PLANE_CHILD_NODE, PMI_CHILD_NODE, POINTITEMNODE, POINT_CHILD_NODE, PS_ACTION_CHILD_NODE,
        PS_OBJECT_CHILD_NODE, REFERENCENODE, REFERENCEPOINTNODE, REPIDPATH_NODE, REPINST_NODE,
        REPPID_NODE, RESOURCE_CHILD_NODE, RESULT_CHILD_NODE, SECTIONVIEWNODE, UNDEFINEDNODE,
        VALIDATION_CHILD_NODE, WIRENODE, folder3D, folderAnnotation, folderViewOrAssembly, foldervec,
        nodeannotation, nodeassembly, nodepart, nodesubassembly, nodeview,
        BODYNODE = ENTITYNODE,
        ENTITYTESSELATIONITEM = TESSELATION_FACESET,
        ENTITYITEM = ENTITYNODE,
        ENTITYITEMNODE = ENTITYNODE,
        ES_NODETYPE_FILE = FILENODE,
        ES_NODETYPE_POINTCLOUD = POINTCLOUD,
        FILE = FILENODE,
        FILE_NODE = FILENODE,
        FOLDER = FOLDERNODE,
        FOLDER_NODE = FOLDERNODE,
        GEOMETRYNODE = ENTITYNODE,
        PART = ENTITYNODE,
        PMIITEMNODE = PMI,
        PMINODE = PMI,
        POINTCLOUDITEMNODE = POINTCLOUD,
        nodeentity = ENTITYNODE,
        nodefile = FILENODE,
        nodefolder = FOLDERNODE,
    } ;

    // PROPERTY
    // - Common properties for the entire tree.
    // - All DRARINIXMetaProperties must be 'EXACTLY' matched with the appropriate InternalProperties
    [ComVisible(true)]
    public enum PROPERTY
        {
            /// <summary>
            /// Meta properties must match these internal properties exactly, so the order and names
            /// must stay in step with the native side.
            /// </summary>
            NAME,
            LOCATION,
            SIZE,
            VERSION,
            SOURCE,
            UNITS,
            PLATFORM,
            CREATEDBY,
            DOCTYPE,
            COLOR,
            VISIBILITY,
            LAYER,
            STATUS,
            PSEUDO,
            PARTNUMBER,
            MATERIALTYPE,
            IDENTIFIER,
            PERSISTANTID_PRIMARY,
            DOC_UUID,
            TRANSPARENCY,
            ISFLEXIBLE,
            NOTES,
            NATIVECAD_NAME,

        // Further names the model tree (MelveTor) uses, values of their own.
        PROPERTY_DV_MISSING = 1000,
        PROP_NONE,
        DRARINIX_UNKNOWN,
        PROP_APP_MATERIAL_TEMPLATE,
        PROP_BUILD_TIMESTAMP,
        PROP_OBJ_RENDERING_LAYER,
        PROP_FILE_APP_DEF_VISIBILITY,
        // Other names the model tree (MelveTor) uses for the same values.
        PROP_NODE_NAME = NAME,
        PROP_COLOR = COLOR,
        PROPERTY_VISIBILITY = VISIBILITY,
        PROPERTY_NAME = NAME,
        PROPERTY_VERSION = VERSION,
        PROPERTY_UNITS = UNITS,
        PROPERTY_CREATEDBY = CREATEDBY,
        PROPERTY_DOCTYPE = DOCTYPE,
        PROPERTY_LOCATION = LOCATION,
        PROPERTY_PLATFORM = PLATFORM,
        PROPERTY_SIZE = SIZE,
        PROPERTY_CAD_FORMAT = SOURCE,
        PROPERTY_COLOR = COLOR,
        PROPERTY_LAYER = LAYER,
        PROPERTY_STATUS = STATUS,
        PROPERTY_PSEUDO = PSEUDO,
        PROPERTY_PART_NUMBER = PARTNUMBER,
        PROPERTY_MATERIAL_TYPE = MATERIALTYPE,
        PROPERTY_UUID = IDENTIFIER,
        PROPERTY_PERSISTANT_ID_PRIMARY = PERSISTANTID_PRIMARY,
        PROPERTY_DOCUMENT_UUID = DOC_UUID,
        PROPERTY_TRANSPARENCY = TRANSPARENCY,
        PROPERTY_IS_FLEXIBLE = ISFLEXIBLE,
        PROPERTY_NOTES = NOTES,
        PROPERTY_NATIVE_CAD_NAME = NATIVECAD_NAME,
        PROP_FILE_NAME = NAME,
        PROP_FILE_UNIT = UNITS,
        PROP_FILE_COLOR = COLOR,
        PROP_FILE_SIZE = SIZE,
        PROP_ATTRIB_COLOUR = COLOR,
        FILE_UNITS = UNITS,
        // Names the CAD documents (001) use: values of their own, and the same values under other names.
        ES_PROPERTY_OEM_NAME = 3000, ES_PROPERTY_TYPE_NAME, PROP_MATERIAL_MODEL_NUMBER,
        ES_PROPERTY_COLOR = COLOR,
        ES_PROPERTY_FILESIZE = SIZE,
        ES_PROPERTY_NAME = NAME,
        ES_PROPERTY_PATH = LOCATION,
        ES_PROPERTY_UNITS = UNITS,
        EXCHANGE_SYSTEM_TYPE = SOURCE,
        PSEUDO_COMPONENT = PSEUDO,
        PSUEDO_COMPONENT = PSEUDO,
        // The override names the feature tools (002) use for the same values.
        OVERRIDE_COLOR = COLOR,
        COLOUR = COLOR,
        SUBSTITUTED_MATERIAL = TRANSPARENCY,
    } ;

    // PSTYPE
    // - Playback streamer
    // - Indicates the type of the serilization specified for recording
    [ComVisible(true)]
    public enum PSTYPE
    {
        /// <summary>
        /// The serialization format chosen for recording.
        /// </summary>
        Text,
        Binary
    };

    // Enum for indicating the type of picked data.
    [ComVisible(true)]
    public enum PICKDATATYPE
    {
        /// <summary>
        /// UNKNOWN is zero, so a default-initialized value means no pick type.
        /// </summary>
        UNKNOWN,
        CLOUD_POINT,
        TESS_FACE,
        TESS_EDGE,
        TESS_POINT,
        TESS_ENITY,
        PS_FACE,
        PS_EDGE,
        PS_POINT,
        PS_SLD,
        PS_ENITY,

        // Other names the model tree (MelveTor) uses for the same values.
        UGPDT_GPNT = CLOUD_POINT,
        DRARINIX_TESSELATIONDATA = TESS_ENITY,
    } ;

}
