using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    // Generic Roughness Structure
    [ComVisible(true)]
    public struct DRARINIXGenericPMIRoughness
    {
        // PMI type
        public ESDATASUBTYPE CCEPMI_PMIType;
         
        // associated entity type
        public ESDATASUBTYPE CCEPMI_Associated_EntityType;
        // ID of the associated entity
        public Int32 CCEPMI_Associated_EntityID;

        // is roughness inverted
        public Int32 CCEPMI_IsRoughnessInverted;

        // int that represents boolean
        // 0 = false, 1 = true
        public Int32 CCEPMI_IsViewNormal;
        // plane of view of the note
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public Double[] CCEPMI_ViewPlane;

        // Anchor point
        public DRARINIX_CALLOUT_POSITION CCEPMI_Roughness_AnchorPosition;
        // (X,Y,Z)
        public unsafe Double* CCEPMI_Roughness_AnchorPoint;
        // (x,y,z)
        public unsafe Double* CCEPMI_Roughness_Direction;
        // roughness symbol type
        public DRARINIX_ROUGHNESS_SYMBOL CCEPMI_Roughness_Symbol;

        // struct that represents maximal roughness height
        public CCEPMITextInLine CCEPMI_Roughness_Text_MaxLimit;

        // struct that represents minimal roughness height
        public CCEPMITextInLine CCEPMI_Roughness_Text_MinLimit;

        // struct that represents machining allowance
        public CCEPMITextInLine CCEPMI_Roughness_Text_MachiningAllowance;

        // struct that represents machining operation
        public CCEPMITextInLine CCEPMI_Roughness_Text_Treatment;

        // surface lay symbol type
        public DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL CCEPMI_Roughness_SurfaceLaySymbol;

        // struct that represents user defined text
        public CCEPMITextInLine CCEPMI_Roughness_SurfaceLay_TextUserDefined;

        // struct that represents other information about roughness
        public CCEPMITextInLine CCEPMI_Roughness_Text_Other;

        // struct that represents first cutt-off
        public CCEPMITextInLine CCEPMI_Roughness_Text_FirstCutoff;

        // struct that represents second cut-off (applicable if specified)
        public CCEPMITextInLine CCEPMI_Roughness_Text_SecondCutoff;

        // struct that represents roughness value
        public CCEPMITextInLine CCEPMI_Roughness_Text_Roughness;

        // leader position
        public DRARINIX_LEADERTAIL_POSIOTION CCEPMI_LeaderPosition;

        // no. of leaders in the struct
        public Int32 CCEPMI_NoLeader;

        // an array of leaders in the struct
        public unsafe DRARINIXLeader* CCEPMI_Leader;

        // no. of tails in the struct
        public Int32 CCEPMI_NoTail;
        // an array of tails in the struct
        public unsafe DRARINIXTail* CCEPMI_Tail;
    };
}
