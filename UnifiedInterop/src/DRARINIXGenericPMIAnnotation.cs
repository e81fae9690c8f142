using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// Field order is the native layout; each pointer array is sized by the count field just before
    /// it.
    /// </summary>
    [ComVisible(true)]
    public struct DRARINIXGenericPMIAnnotation
    {
        // PMI type
        public ESDATASUBTYPE CCEPMI_PMIType;
        // associated entity type
        public ESDATASUBTYPE CCEPMI_Associated_EntityType;
        // ID of the associated entity
        public Int32 CCEPMI_Associated_EntityID;
        // no. of text lines
        public Int32 CCEPMI_NoTextLineCollection;
        //an array of text lines
        public unsafe CCEPMITextData* CCEPMI_TextLineCollection;
        // int that represents boolean
        // 0 = false, 1 = true
        public Int32 CCEPMI_IsViewNormal;
        // plane of view of the note
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public Double[] CCEPMI_ViewPlane;
        // leader position
        public DRARINIX_LEADERTAIL_POSIOTION CCEPMI_LeaderPosition;
        // no. of leaders in the struct
        public Int32 CCEPMI_NoLeader;
        // an array of leaders in the struct
        public unsafe DRARINIXLeader* CCEPMI_Leader;
        // no. of tails in the struct
        public Int32 CCEPMI_NoTail;
        //an array of tails in the struct
        public unsafe DRARINIXTail* CCEPMI_Tail;
    }
}
