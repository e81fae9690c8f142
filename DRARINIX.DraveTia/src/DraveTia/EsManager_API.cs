#pragma warning disable 1591

namespace DRARINIX.DraveTia
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	
	// Definition of CATIAV4OutputOptions structure
	public struct CATIAV4OutputOptions
	{
		public int OutFileType;		// ES_OUT_CATIAV4_IGES, ES_OUT_CATIAV4_SAT
		public double ModelDim;		// From 10000x10000x10000 to 100x100x100
		public int Units;				// INCH | MM
	};

	// Definition of CATIAV5OutputOptions structure
	public struct CATIAV5OutputOptions
	{
		public int Version;			// Version of CATIA V5 file
	};

	// Definition of CGROutputOptions structure
	public struct CGROutputOptions
	{
		public int Version;			// Always == 100
	};

	// Declaration of configuration model options
	public enum CONFIGURATION_DETAIL
	{
		CONFIGURATION_NONE,
		CONFIGURATION_MODEL,
		CONFIGURATION_FAMILYTABLE,
		CONFIGURATION_CONFIGURATION,
		CONFIGURATION_REFERENCESET,
		CONFIGURATION_REPRESENTATION
	}

	/// <summary>
	/// All option structs share offset 0, so only the member matching the chosen output format is
	/// meaningful. Writing one overwrites the others, and reading a different member returns the
	/// same bytes reinterpreted.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack=16)]
	public struct ES_OutputOptions
	{		
		[FieldOffset(0)]	public ParasolidOutputOptions	PSOptions; // Parasolid output options
		/// <summary>
		/// UGOptions is the largest member with four ints, so the union is at least that size.
		/// Adding a larger options struct grows ES_OutputOptions and shifts every later field of
		/// ES_ProcessOptions.
		/// </summary>
		[FieldOffset(0)]
		public UnigraphicsOutputOptions	UGOptions; // Unigraphics output options
		[FieldOffset(0)]	public CATIAV4OutputOptions	C4Options; // CATIA V4 output options
		[FieldOffset(0)]	public CATIAV5OutputOptions	C5Options; // CATIA V5 output options
		[FieldOffset(0)]	public IGESOutputOptions		IGSOptions; // IGES output options
		[FieldOffset(0)]	public SolidWorksOutputOptions	SWOptions;  // SolidWorks output options
		[FieldOffset(0)]	public STEPOutputOptions		STPOptions; // STEP output options
		[FieldOffset(0)]	public CGROutputOptions		CGROptions; // CGR output options
		[FieldOffset(0)]	public JTOutputOptions			JTOptions; // JT output options
	};
	
	// Declaration of ES_ProcessOptions structure
	public struct ES_ProcessOptions
	{
		public int   Solids;						// Process solids
		public int   Sheets;						// Process Surfaces
		public int   Wireframe;					// Process wireframe
		public int   DatumEntities;				// Process only Datums;
		public int   PMIEntities;					// Process only PMI;
		public int   HiddenEntities;				// Include hidden entities
		public int   ModelNumber;					// Input Model Number (Input)
		public int   Type;							// 0=part file AND assem file,1=part file only,2=assem file only (Input)
		/// <summary>
		/// The field order of this struct is its sequential layout for native code. Inserting,
		/// removing or reordering fields here moves every following offset.
		/// </summary>
		public ES_OutputOptions  OutputOpts;	// Output options
		public int   QuickView;						// Quick View (Output)
		public int   SewFaces;						// Sew Faces options for Parasolid output
		/// <summary>
		/// This is a raw pointer, so the caller keeps the pointed-to buffer alive and fixed for as
		/// long as native code may read it.
		/// </summary>
		public unsafe sbyte*  SearchFolderPaths;	// Search paths for use in finding referenced files (not used with CAD)
		public int EmptyProductStructure;					// Whether to populate metadata for an empty assembly.
		/// <summary>
		/// This field holds a bitwise OR of PRODUCT_DETAILS values stored as int. For example,
		/// BASIC | BBOX = 0x1 | 0x4 = 0x5.
		/// </summary>
		public int  ProductDetails;// Further details to populate in Product Structure, ES_PRODUCT_DETAILS
		public int ProcessFeatures;	// 1 if feature tree information is to be provided, 0 otherwise, to reduce time spent in processing.
		public int   SimplifyGeometry;				// Simplify geometry (Input)
		public int   RemoveRedundantTopology;		// Remove Faces which does not bound volume.
		public int   Facets;						// Boolean (Should facetted data be written (compare to BOUNDARIES) (Input)
		public int   LogProcess;					// Enable logging based on registry settings (Input)	
		public int   ProcessSuppressedInstance;		// Process entities that are suppressed.
		public int ProcessFreeSketch;				// Process free (unconnected to the rest of the design) sketch entities.
		public int ProcessLayers;					// Whether to separate by layers and provide layer info
		public int ProcessHiddenInstances;			// Whether to process hidden instances of the assembly or top level part.
		/// <summary>
		/// Option1 to Option4 are plain ints whose meaning depends on the input format. Keep their
		/// order, because native code reads them by position.
		/// </summary>
		public int Option1;							// First(1/2/3) option to be passed for DWG processing (Units [inches/mm])
		public int Option2;							// Second(4/5) option to be passed for STEP processing, otherwise available for expansion
		public int Option3;							// Third(6) option to be passed for STEP processing, otherwise available for expansion
		public int Option4;							// Fourth(7(8)) option to be passed for STEP processing(and other CAD Formats), otherwise available for expansion
	}
	
	// Declaration of file unit enumeration
	public enum Es_FileUnit
	{
		Es_FileUnit__MM,
		Es_FileUnit__CM,
		Es_FileUnit__INCH,
		Es_FileUnit__M
	}

	// Declaration of unit implementation state
	public enum Es_UnitImpl
	{
	Es_UnitImpl__NOTSET,
	Es_UnitImpl__SET,
	Es_UnitImpl__NOTIMPL
	}
	
	// Definition of IGESOutputOptions structure
	public struct IGESOutputOptions
	{
		public int SolidAs;			// ESAS_54 ESAS_144
		public int Units;					// INCH | MM
		public int TrimOption;		// ESTRIM_BOUNDARIES ESTRIM_PARAMETRIC
	}

	// Definition of JTOutputOptions structure
	public struct JTOutputOptions
	{
		public int processMultiBodyAsAssem;
		public int Version;
		public int OutputFileStructure;
	}

	// Declaration of product structure processing mode
	public enum PRODUCTSTRUCTURE_MODE
	{
		PRODSTRUCT_FULL,			// Process all levels of the hierarchy
		PRODSTRUCT_SINGLE_LEVEL,	// Process only one level of the product structure
		PRODSTRUCT_ROOT			// Process only the root part / assembly
	}

	// Declaration of product details flags
	public enum PRODUCT_DETAILS
	{
		/// <summary>
		/// These are single-bit flags so they can be combined. A new value must use an unused power
		/// of two, such as 0x40, or it will collide with an existing flag.
		/// </summary>
		PROD_DETAILS_BASIC			= 0x00000001,	// part #, name, description, revision, instanceID, state of minimal metadata set
		PROD_DETAILS_METADATA		= 0x00000002,	// Adds properties that attach to model to product structure
		PROD_DETAILS_BBOX			= 0x00000004,	// Parasolid calculated BBox (if present, else computed BBox)
		/// <summary>
		/// When both bounding-box flags are set, COMPUTED_BBOX asks for the slower computation. Set
		/// it only when the Parasolid box is not enough.
		/// </summary>
		PROD_DETAILS_COMPUTED_BBOX	= 0x00000008,	// Computed BBox, takes longer. Set only if needed.
		PROD_DETAILS_PREVIEWIMAGE	= 0x00000010,	// Computed preview image, takes longer. Provide in PNG format.
		PROD_DETAILS_GEOMETRY		= 0x00000020	// Set this to export geometry in parallel, independent of the metadata.
	}
	
	// Definition of ParsolidOutputOptions structure
	public struct ParasolidOutputOptions
	{
		public int Version;				// Version of Parasolid Transmit file
		public int Format;					// ES_BIN_FILE or ES_TXT_FILE
		public int ValidateSolid;			// 0 else 1
	}

	// Definition of STEPOutputOptions structure
	public struct STEPOutputOptions
	{
		public int Format;			// ESFORMAT_ASCII ESFORMAT_BINARY
	}

	// Summary structure
	public struct SUMMARY
	{
		/// <summary>
		/// This pointer is owned by whoever fills the summary, and this struct does not free it.
		/// </summary>
		public unsafe sbyte*	pcEntityType;
		public int				nTotal;
	}

	// Definition of SolidWorksOutputOptions structure
	public struct SolidWorksOutputOptions
	{
		public int Version;			// Version of SolidWorks file
		public int ValidateSolid;			// 0 else 1
	}
	public enum TEXT_ALIGNMENT 
	{
		ALIGN_LEFT,
		ALIGN_CENTER,
		ALIGN_RIGHT
		
	}
	public struct UnigraphicsOutputOptions
	{
		public int Version;
		public int Units;
		public int ValidateSolid;
		public int processMultiBodyAsAssem;	 // 1 else 0
	}
	
	public enum ADDITIONAL_OPTIONS
	{
	 PROCESS_FEATURES		= 0x0001,
	 PROCESS_USER_PARAMS	= 0x0002
	}
}

namespace UnifiedInterop
{
	using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.ComVisible(true)]
	public struct BoundingBox
	{
		public double XMax;
		public double YMax;
		public double ZMax;
		public double XMin;
		public double YMin;
		public double ZMin;
	}

	// Unified Interop structures
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXArrowDetails
	{
		public DRARINIX_ARROW_TYPE ArrowType;
		public DRARINIX_ARROW_DIRECTIONFLAG DirectionFlag;
		public DRARINIX_Point location;
		public double Angle;
		public double IncludedAngle;
		public double Height;
		public double Width;
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXAttribNote
	{
		public DRARINIXBasicAttrib BasicAttrib;
		public DRARINIXDisplayAttrib DisplayAttrib;
		public int Standard;
		public int TextBox;
		public int Url;
		public int Balloon;
		public double BalloonRadius;
		public int TextAngled;
		public double TextAngle;
		public USERSTRING	NoteText;
	};
	
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXAttribReference
	{
		public USERSTRING UserLabel;
		public int CADType;
		public DRARINIXPolylineData PolyData;
	};

	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXBasicAttrib
	{
		public USERSTRING UserLabel;
		public int Validity;
		/// <summary>
		/// A ByValArray with SizeConst is marshalled inline as exactly that many elements. The
		/// managed array must have 3 elements here, or marshalling fails or truncates.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
		public int[] zCheckStatus;
		public int FrameValidity;
		/// <summary>
		/// This marshals nine doubles inline, and the array must be allocated with length 9 before
		/// marshalling.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=9)]
		public double[] FrameSize;
		/// <summary>
		/// NoTextData is the element count for Prime2dText. The pointer must address at least that
		/// many items, and it may be null when the count is 0.
		/// </summary>
		public int NoTextData;
		public unsafe DRARINIXPrime2dTextData* Prime2dText;	// used only for style TBA
		public DRARINIXPolylineData PolylineData;
	};

	[System.Runtime.InteropServices.ComVisible(true)]
	public enum CCECADTYPE : int
	{
		COORDINATE_SYSTEM,
		DIMENSIONS,
		REFERENCE_AXIS,
		REFERENCE_CURVE,
		REFERENCE_PLANE,
		REFERENCE_POINT,
		REFERENCE_POINT_SERIES,
		DATUM_FEATURE_SYMBOLS,
		DATUM_TARGETS,
		FEATURE_CONTROL_FRAMES,
		LOCATORS,
		LINE_WELDS,
		MEASUREMENT_POINTS,
		NOTES,
		ATTRIBUTE_NOTE,
		BUNDLE_NOTE,
		COORDINATE_NOTE,
		SURFACE_FINISHES,
		SPOT_WELDS,
		MULTI_CAD
	}

	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXCoOrdinateSystem
	{
		public USERSTRING UserLabel;
		/// <summary>
		/// Nine doubles are stored inline, so allocate the array with exactly nine elements.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=9)] 
		public double[] CoordSys;
	};

	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXColor
	{
		public double Red;
		public double Green;
		public double Blue;
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXDimensionExtensionLineInfo
	{
		public double drarinixDimExtLineThickness;
		public double drarinixDimExtLineSlant;
		public DRARINIXExtensionLine drarinixDimFirstExtLine;
		public DRARINIXExtensionLine drarinixDimSecondExtLine;
		public DRARINIXExtensionFunnel drarinixDimeExtFunnel;
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXDimensionFrame
	{
		public int HasDimFrame;
		public DRARINIX_CALLOUT_TYPE DimFrameType;
		public DRARINIX_DIMENSION_TEXTFRAME_DET DimTextFrameDet;
		public DRARINIX_DIMENSION_TEXTGROUP_DET DimTextGroupDet;
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXDimensionInfo
	{
		public DRARINIXDimensionTextInfo drarinixDimMainText;
		public DRARINIX_DIMENSION_DUAL_TEXTPOSITION drarinixDimensionTextDualPos;
		public DRARINIXDimensionTextInfo drarinixDimDualText;
		public DRARINIXDimensionTolerenceInfo drarinixDimMainTol;
		public DRARINIXDimensionTolerenceInfo drarinixDimDualTol;
		public DRARINIXDimensionLineInfo drarinixDimLineDetail;
		public DRARINIXDimensionExtensionLineInfo drarinixDimExtensionLineDetail;
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXDimensionLineInfo
	{
		/// <summary>
		/// NoDimensionPoint is the number of DRARINIX_Point elements at DimEndPoints. Keep the two
		/// in step.
		/// </summary>
		public int NoDimensionPoint;
		public unsafe DRARINIX_Point* DimEndPoints;
		public DRARINIX_Point DimCenterPoint;
		public DRARINIX_DIMENSION_ANGLESECTOR DimSectorType;
		public DRARINIXDimensionLineRepresentation DimLineRepresentation;
		public int IsPrefixSufixKnown;
		public DRARINIXArrowDetails DimLinePreFixSideArrow;
		public DRARINIXArrowDetails DimLineSufFixSideArrow;
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXDimensionLineRepresentation
	{
		public int HasDimensionLineRepresentation;
		public double DimLineLeaderAngle;
		public DRARINIX_DIMENSION_LINE_STYLE DRARINIXDimLineStyle;
		public DRARINIX_ARROW_TYPE DRARINIXDimLineArrowType;
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXDimensionTextFormat
	{
		public int IsDecimal;
		public double PrecisionValue;
		public int AngleDisplayFactor;
		public DIMTEXT_DISP_UNIT DimDisplayUnit;
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXDimensionTextInfo
	{
		/// <summary>
		/// NoText counts the entries at DimTextCollection.
		/// </summary>
		public int NoText;
		public unsafe CCEPMITextData* DimTextCollection;
		public DRARINIXDimensionFrame DimFrameDet;
		public int DimTextPositionFlag;
		public DRARINIXDimensionTextFormat	drarinixDimTextFormat;
	}
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXDimensionTolerenceInfo
	{
		public int HasTolerence;
		/// <summary>
		/// Two doubles are stored inline, so the managed array must be length 2.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=2)] 
		public double[] TolerenceValue;
		/// <summary>
		/// NoTolTextLine counts the entries at TolTextLineCollection.
		/// </summary>
		public int NoTolTextLine;
		public unsafe CCEPMITextData* TolTextLineCollection;
		public DRARINIX_TOLERENCE_TYPE DimTolType;
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXDisplayAttrib
	{
		public int DisplayColor;
		public int AttachType;
		public int ArrowInOut;
		public int ArrowHeadType;
		public int Elbow;
		public int ElbowPlacement;
		public double ArrowOutsideLen;
		public double ArrowHeadLen;
		public double ArrowheadL2WRatio;
		public double TextHeight;
		public double TextH2WRatio;
		public double Line2TextGap;
		public double ExtensionLineGap;
		public double ExtensionLineLen;
		public double ElbowLength;
	};
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct DRARINIXExtensionFunnel
	{
		public int HasFunnel;		
		public double drarinixExtFunnelHeight;	
		public double drarinixExtFunnelAngle;	
		public double drarinixExtFunnelWidth;	
		public int  drarinixExtFunnelMode;	
		public DRARINIX_DIMENSION_FUNNEL_SIDE drarinixDimExtFunnelSide;
	};
}
