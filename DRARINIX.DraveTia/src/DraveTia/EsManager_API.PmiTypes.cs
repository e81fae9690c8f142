// Repeats of the UnifiedInterop types that UnifiedInterop/src holds one file each (the copies built);
// kept here out of the build.
namespace UnifiedInterop
{
	using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXExtensionLine
	{
		/// <summary>
		/// With no StructLayout attribute the struct keeps C#'s default sequential layout, so the
		/// field order here is the memory order the pointers and the marshaller rely on; moving,
		/// adding or removing a field shifts every later offset.
		/// </summary>
		public int IsVisible;
		public int IsBlank;
		public int IsOverrun;
		/// <summary>
		/// NoExtLinePoint is paired by name with ExtLinePoints; the struct itself does not tie the
		/// count to the pointer.
		/// </summary>
		public int NoExtLinePoint;
		public unsafe DRARINIX_Point* ExtLinePoints;					
		public ESDATASUBTYPE AssocEntityType;
		public int AssocEntityID;
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXGenericPMIAnnotation
	{		
		/// <summary>
		/// ESDATASUBTYPE values are stored by their underlying integer, so renumbering that enum
		/// changes what these fields carry.
		/// </summary>
		public ESDATASUBTYPE CCEPMI_PMIType;
		public ESDATASUBTYPE CCEPMI_Associated_EntityType;
		public int CCEPMI_Associated_EntityID;
		public int CCEPMI_NoTextLineCollection;
		public unsafe CCEPMITextData* CCEPMI_TextLineCollection;
		public int CCEPMI_IsViewNormal;
		/// <summary>
		/// ByValArray with SizeConst 16 lays the sixteen doubles inline in the structure when it is
		/// marshalled, and a managed array of any other length makes marshalling fail.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
		public double[] CCEPMI_ViewPlane;
		public DRARINIX_LEADERTAIL_POSIOTION CCEPMI_LeaderPosition;
		public int CCEPMI_NoLeader;
		/// <summary>
		/// Each leader and tail pointer travels with its own count field just before it
		/// (CCEPMI_NoLeader, CCEPMI_NoTail).
		/// </summary>
		public unsafe DRARINIXLeader* CCEPMI_Leader;
		public int CCEPMI_NoTail;
		public unsafe DRARINIXTail* CCEPMI_Tail;			
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXGenericPMIDatum
	{
		/// <summary>
		/// Embedded by value as the first field, so a datum starts with exactly the fields of a
		/// generic annotation and its own fields follow them.
		/// </summary>
		public DRARINIXGenericPMIAnnotation DatumGeneric;
		public int CCEPMI_NoTextLineCollection_Lower;
		public unsafe CCEPMITextData* CCEPMI_TextLineCollection_Lower;
		/// <summary>
		/// A pointer to a DRARINIX_CALLOUT_POSITION, unlike the annotation's CCEPMI_LeaderPosition,
		/// which holds a DRARINIX_LEADERTAIL_POSIOTION by value.
		/// </summary>
		public unsafe DRARINIX_CALLOUT_POSITION* DRARINIX_LeaderPosition;
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXGenericPMIDimension
	{
		public int DimensionID;
		public ESDATASUBTYPE PMIType;
		public DRARINIX_DIMENSION_TYPE DimensionType;
		public int IsViewNormal;
		/// <summary>
		/// Same inline sixteen-double rule as the annotation's view plane.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
		public double[] DimensionPlane;
		public DRARINIXDimensionInfo DimensionInfo;
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXGenericPMIRoughness	
	{
		public ESDATASUBTYPE CCEPMI_PMIType;
		public ESDATASUBTYPE CCEPMI_Associated_EntityType;
		public int CCEPMI_Associated_EntityID;
		public int CCEPMI_IsRoughnessInverted;	// for inverted symbols
		public int CCEPMI_IsViewNormal;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
		public double[] CCEPMI_ViewPlane;
		public DRARINIX_CALLOUT_POSITION CCEPMI_Roughness_AnchorPosition;
		/// <summary>
		/// No count field goes with the anchor point or direction pointers, so their length is not
		/// carried in this struct.
		/// </summary>
		public unsafe double* CCEPMI_Roughness_AnchorPoint;
		public unsafe double* CCEPMI_Roughness_Direction;
		public DRARINIX_ROUGHNESS_SYMBOL CCEPMI_Roughness_Symbol;
		/// <summary>
		/// Each text slot is a CCEPMITextInLine held by value, which carries its own string count
		/// and pointer, so one slot can hold several CCEPMIText entries.
		/// </summary>
		public CCEPMITextInLine CCEPMI_Roughness_Text_MaxLimit;
		public CCEPMITextInLine CCEPMI_Roughness_Text_MinLimit;
		public CCEPMITextInLine CCEPMI_Roughness_Text_MachiningAllowance;
		public CCEPMITextInLine CCEPMI_Roughness_Text_Treatment;
		public DRARINIX_ROUGHNESS_SURFACELAY_SYMBOL CCEPMI_Roughness_SurfaceLaySymbol;
		public CCEPMITextInLine CCEPMI_Roughness_SurfaceLay_TextUserDefined;
		public CCEPMITextInLine CCEPMI_Roughness_Text_Other;
		public CCEPMITextInLine	CCEPMI_Roughness_Text_FirstCutoff;
		public CCEPMITextInLine	CCEPMI_Roughness_Text_SecondCutoff;
		public CCEPMITextInLine	CCEPMI_Roughness_Text_Roughness;
		public DRARINIX_LEADERTAIL_POSIOTION CCEPMI_LeaderPosition;
		public int CCEPMI_NoLeader;
		public unsafe DRARINIXLeader* CCEPMI_Leader;
		public int CCEPMI_NoTail;
		public unsafe DRARINIXTail* CCEPMI_Tail;			
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXLeader
	{
		/// <summary>
		/// DRARINIXLeader_NoPoints is the length of DRARINIXLeader_PointCollection.
		/// </summary>
		public int DRARINIXLeader_NoPoints;
		public unsafe DRARINIX_Point* DRARINIXLeader_PointCollection;
		public DRARINIX_ARROW_TYPE DRARINIXLeader_ArrowType;
	};

	[System.Runtime.InteropServices.ComVisible(true)]
	public enum CCEPARENTTYPEVALUE : int
	{
		/// <summary>
		/// Explicit values 0 to 3 on an int base, so the numbers stay fixed even if members are
		/// reordered.
		/// </summary>
		DRARINIX_TYPE=0,
		DRARINIX_GDT_TYPE=1,
		DRARINIX_WELD_TYPE=2,
		DRARINIX_ESNOTE_TYPE=3
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct CCEPMIPolyLine
	{
		public int PolylinePointsCount;
		/// <summary>
		/// Points at PolylinePointsCount ints; the pointer needs the unsafe context that these
		/// declarations already use.
		/// </summary>
		public unsafe int *PolyLinePointIndices;
		public CCEPOLYLINETYPES	PolylineType;
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct CCEPMIPolylineData
	{
		public int PolyDimension;
		public int NoOfPolyLinePoints;
		public unsafe double *PolyLinePoints;
		public int NoofPolylines;
		/// <summary>
		/// IndividualPolyLinedata is an array of CCEPMIPolyLine records, each with its own point
		/// count and index pointer.
		/// </summary>
		public unsafe CCEPMIPolyLine* IndividualPolyLinedata;
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct CCEPMIText	
	{
		public int DRARINIX_PMIText_Font;
		public double DRARINIX_PMIText_Size;
		public int DRARINIX_PMIText_IsUnderlined;
		public int DRARINIX_PMIText_IsBold;
		public int DRARINIX_PMIText_IsInclined;
		/// <summary>
		/// USERSTRING is embedded by value, so its size is part of this struct's layout.
		/// </summary>
		public USERSTRING DRARINIX_PMIText_UserDataCollection;
		public USERSTRING DRARINIX_PMIText_FontName;
	}

	[System.Runtime.InteropServices.ComVisible(true)]
	public struct CCEPMITextData
	{
		public double CCEPMIText_CharSize;
		public double CCEPMIText_CharHeight;
		public double CCEPMIText_LineSpacing;
		public DRARINIX_CALLOUT_TYPE DRARINIX_PMIText_CalloutType;
		public DRARINIX_CALLOUT_POSITION DRARINIX_PMIText_CalloutPosition;
		public int CCEPMIText_NoLInes;
		/// <summary>
		/// CCEPMIText_NoLInes is the count that belongs with this pointer, by name.
		/// </summary>
		public unsafe CCEPMITextInLine* CCEPMIText_DataInLineCollection;
		/// <summary>
		/// Location and direction come as bare double pointers with no length field.
		/// </summary>
		public unsafe double* DRARINIX_PMIText_Location;
		public unsafe double* DRARINIX_PMIText_Direction;
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct CCEPMITextInLine	
	{
		public int CCEPMIText_NoString;
		public unsafe CCEPMIText* CCEPMIText_StringCollection;
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum CCEPOLYLINETYPES : int
	{
		/// <summary>
		/// Explicit values 0 to 9; a value outside them can still be cast into the enum.
		/// </summary>
		GeneralLine=0,
		GeneralArrow=1,
		GeneralCircle=2, 			
		GeneralArc=3,
		ExtendedLine1=4, 
		ExtendedLine2=5,
		ExtendedArc=6,	
		ExtendedCircle=7,
		TextLine=8,
		TextString=9
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum CCEPROPERTYKEY : int
	{
		/// <summary>
		/// Explicit values 0 to 7, one per property key.
		/// </summary>
		PMI_PROP_ANCHOR_POINT=0,
		PMI_PROP_NOTE_HAS_URL=1,
		PMI_PROP_NORMAL_DIR=2,
		PMI_PROP_APPROACH_DIR=3,
		PMI_PROP_CLAMPING_DIR=4,
		PMI_PROP_MEAS_DIR=5,
		PMI_PROP_COORD_DIR=6,
		PMI_PROP_MEAS_LEVEL=7
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXPolylineData
	{
		public int PolyDimension;
		public int PrimIndexLength;
		public int PolyTypesLength;
		/// <summary>
		/// PolyTypesLength and PrimIndexLength give the lengths of PolyTypes and PrimeIndices,
		/// which hold 16-bit shorts; PolyLines has no count of its own here.
		/// </summary>
		public unsafe short* PolyTypes;
		public unsafe short* PrimeIndices;
		public unsafe double *PolyLines;
	}

	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXPrime2dTextData
	{
		public USERSTRING UserData;
		public int TextBoxSize;
		/// <summary>
		/// TextBoxSize is the count paired with this pointer by name.
		/// </summary>
		public unsafe double* TextBox;
		public int Font;
		public double Slant;
		public int Orient;
		/// <summary>
		/// The polyline data is held by value, so its three lengths and three pointers sit inline
		/// at the end of the text record.
		/// </summary>
		public DRARINIXPolylineData Prime2dPolylineData;
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum CCESYMBOL : int		
	{
		/// <summary>
		/// No explicit values, so members are numbered from 0 in order: Straightness is 0, Position
		/// 9, Diameter 14 and PlusOrMinus 27; inserting or reordering a member shifts every value
		/// after it.
		/// </summary>
		Straightness,
		Flatness,
		Circularity,
		Cylindricity,
		ProfileOfLine,
		ProfileOfSurface,
		Angularity,
		Perpendicularity,
		Parallelism,
		Position,
		Concentricity,
		Symmetry,
		CicularRunout,
		TotalRunout,
		Diameter,
		SphericalDiameter,
		MaximumMaterialCondition,
		LeastMaterialCondition,
		RegardLessOfFeatureSize,
		ProjectedTolerenceZone,
		VerticalSeperator,
		Degree,
		Squareness,
		LessthanOrEqual,
		GreaterthanOrEqual,
		Plus,
		Minus,
		PlusOrMinus
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum CCETYPEVALUE : int
	{
		/// <summary>
		/// Fifteen members with explicit values 0 to 14, so each number stays fixed whatever the
		/// member order.
		/// </summary>
		DRARINIX_NOTE_TYPE	= 0,
		DRARINIX_DIM_TYPE	= 1,
		DRARINIX_FCF_TYPE	= 2,
		DRARINIX_DFS_TYPE	= 3,
		DRARINIX_DTARGET_TYPE = 4,
		DRARINIX_DATUM_LOC_TYPE = 5,
		DRARINIX_LINE_WELD_TYPE = 6,
		DRARINIX_SPOT_WELD_TYPE = 7,
		DRARINIX_SURF_FINISH_TYPE = 8,
		DRARINIX_MEAS_PT_TYPE = 9,
		DRARINIX_CSYSTEM_TYPE = 10,
		DRARINIX_REF_AXIS_TYPE = 11,
		DRARINIX_REF_PLANE_TYPE = 12,
		DRARINIX_REF_PT_TYPE	= 13,
		DRARINIX_REF_GEOM_TYPE = 14
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXTail
	{
		/// <summary>
		/// The type and direction enums sit ahead of the point count and pointer in the layout.
		/// </summary>
		public DRARINIX_TAIL_TYPE DRARINIXTail_Type;
		public DRARINIX_TAIL_DIRECTION DRARINIXTail_Direction;
		/// <summary>
		/// DRARINIXTail_NoPoints counts the points at DRARINIXTail_PointCollection.
		/// </summary>
		public int DRARINIXTail_NoPoints;
		public unsafe DRARINIX_Point* DRARINIXTail_PointCollection;
	}

}
