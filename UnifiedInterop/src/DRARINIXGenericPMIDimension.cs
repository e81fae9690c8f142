using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// Field order must match native memory; DimensionPlane marshals as exactly 16 doubles.
    /// </summary>
    [ComVisible(true)]
    public struct DRARINIXGenericPMIDimension

    {

        //Unique ID for Each Dimensionm to avoid duplication of dimensions during Translation
        public Int32 DimensionID;

        // PMI type
        public ESDATASUBTYPE PMIType;

        // Dimension Type
        public DRARINIX_DIMENSION_TYPE DimensionType;

        // int that represents boolean
        // 0 = false, 1 = true
        public Int32 IsViewNormal;

        // plane of view of the note
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public Double[] DimensionPlane;

        //Contains the Information about the dimension
        public DRARINIXDimensionInfo DimensionInfo;
    }
}
