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
        REFERENCEENTITY_COORDSYS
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
            NATIVECAD_NAME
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
        PS_ENITY
    } ;

}
