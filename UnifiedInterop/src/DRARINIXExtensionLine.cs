using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// Layout passed to native code; field order and types must match the native side, since
    /// nothing here sets an explicit packing.
    /// </summary>
    [ComVisible(true)]
    public struct DRARINIXExtensionLine

    {

        // int that represents boolean
        // 0 = false, 1 = true
        public Int32 IsVisible;
        // int that represents boolean
        // 0 = false, 1 = true
        public Int32 IsBlank;
        // int that represents boolean
        // 0 = false, 1 = true
        public Int32 IsOverrun;
        // No. of extension line points in the struct
        public Int32 NoExtLinePoint;
        //An array of points in the struct
        public unsafe DRARINIX_Point* ExtLinePoints;
        /// <summary>
        /// The entity type and ID together identify the geometry this extension line attaches to.
        /// </summary>
        public ESDATASUBTYPE AssocEntityType;
        public Int32 AssocEntityID;

    }
}
