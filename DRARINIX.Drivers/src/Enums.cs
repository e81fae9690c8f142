/*
 * Declares the numeric codes for body kinds, hole kinds and tessellation output. It also declares
 * interfaces that each carry the extra dimensions of one hole kind as read-write doubles.
 */
using System;

namespace DRARINIX.Drivers
{
	/// <summary>
	/// Enum of the Bodytypes.
	/// </summary>
	public enum BODYTYPE
	{
		/// <summary>
		/// These members carry fixed codes 5601 to 5607. The BODYTYPE_ members below take their
		/// numbers from the kernel's BODY.type_t, so a value cast from a kernel type lands on those
		/// names.
		/// </summary>
		solid_c = 5601,
		sheet_c = 5602,
		minimum_c = 5603,
		wire_c = 5604,
		general_c = 5605,
		acorn_c = 5606,
		unspecified_c = 5607,
		// The names the entity objects (012) switch on the kernel's body type with (PsUtility.GetBodyType).
		BODYTYPE_SOLID = (int)PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t.solid,
		BODYTYPE_SHEET = (int)PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t.sheet,
		BODYTYPE_CURVE = (int)PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t.wire,
		/// <summary>
		/// Point bodies map to the kernel's acorn_c member, while the other three map to solid,
		/// sheet and wire.
		/// </summary>
		BODYTYPE_POINT = (int)PLMComponents.Parasolid.PK_.Unsafe.BODY.type_t.acorn_c,
		/// <summary>
		/// Zero is the enum's default value, so an unset BODYTYPE field reads as NullBody.
		/// </summary>
		NullBody = 0
	};
	//holetype,followed by extra features
	public interface ISimpleDrilled
	{
		double SIMPLE_DRILLED_ANGLE
		{
			get;
			set;
		}
	}

	public interface ICounter_Drilled
	{
		double COUNTER_DRILLED_DIA
		{
			get;
			set;
		}
		double COUNTER_DRILLED_DEPTH
		{
			get;
			set;
		}
		double COUNTER_DRILLED_ANGLE
		{
			get;
			set;
		}
	}


	public interface IC_Drilled_Drilled
	{
		double C_DRILLED__DRILLED_DIA
		{
			get;
			set;
		}
		double C_DRILLED_DRILLED_DEPTH
		{
			get;
			set;
		}
		double C_DRILLED_DRILLED_ANGLE
		{
			get;
			set;
		}
		double C_DRILLED_ANGLE
		{
			get;
			set;
		}
		
	}
	public interface ITapered
	{
		double TAPERED_MINOR_DIA
		{
			get;
			set;
		}
		double TAPERED_MAJOR_DIA
		{
			get;
			set;
		}
	}
	public interface ITaperedDrilled
	{
		double TAPER_DRILLED_MINOR_DIA
		{
			get;
			set;
		}
		double TAPER_DRILLED_MAJOR_DIA
		{
			get;
			set;
		}
		double TAPER_DRILLED_DRILL_ANGLE
		{
			get;
			set;
		}
	}
	public interface ICounter_Bore
	{
		double COUNTER_BORE_DIA
		{
			get;
			set;
		}
		double COUNTER_BORE_DEPTH
		{
			get;
			set;
		}
	}
	public interface ICounter_Bored_Drilled
	{
		double C_BORE_DIA
		{
			get;
			set;
		}
		double C_BORE_DEPTH
		{
			get;
			set;
		}
		double C_DRILL_ANGLE
		{
			get;
			set;
		}
	}
	public interface ICounter_Sunk
	{
		double COUNTER_SINK_DIA
		{
			get;
			set;
		}
		double COUNTER_SINK_ANGLE
		{
			get;
			set;
		}
	}
	public interface ICounter_Sunk_Drilled
	{
		double C_SINK_DIA
		{
			get;
			set;
		}
		double C_SINK_ANGLE
		{
			get;
			set;
		}
		double C_SINK_DRILL_ANGLE
		{
			get;
			set;
		}
	}
	public enum HoleType
	{
		/// <summary>
		/// Each plain kind has an even value and its drilled variant the next odd one, for example
		/// TAPERED_HOLE 2 and TAPERED_DRILLED_HOLE 3; zero, the default, is SIMPLE_HOLE.
		/// </summary>
		SIMPLE_HOLE		=0,
		SIMPLE_DRILLED_HOLE =1,
		
		TAPERED_HOLE		=2,
		TAPERED_DRILLED_HOLE=3,
		
		COUNTER_BORED_HOLE			=4,
		COUNTER_BORED_DRILLED_HOLE	=5,

		COUNTER_SUNK_HOLE			=6,
		COUNTER_SUNK_DRILLED_HOLE	=7,

		COUNTER_DRILLED_HOLE			=8,
		COUNTER_DRILLED_DRILLED_HOLE	=9,

		UNKNOWN =10,

		// The names the feature tools use for the same kinds.
		Simple = SIMPLE_HOLE, SimpleDrilled = SIMPLE_DRILLED_HOLE, Tapered = TAPERED_HOLE, TaperedDrilled = TAPERED_DRILLED_HOLE,
		/// <summary>
		/// These aliases repeat the values above, so converting a HoleType value back to text with
		/// ToString or Enum.GetName may give either spelling.
		/// </summary>
		CounterBored = COUNTER_BORED_HOLE, CounterBoredDrilled = COUNTER_BORED_DRILLED_HOLE, Countersunk = COUNTER_SUNK_HOLE,
		CountersunkDrilled = COUNTER_SUNK_DRILLED_HOLE, C_Drilled = COUNTER_DRILLED_HOLE, C_Drilled_Drilled = COUNTER_DRILLED_DRILLED_HOLE,
		Unknown = UNKNOWN

	};
	/// <summary>
	/// What the frustrum's graphical output is drawing (Frustrum.tess_type): faces, edges with
	/// hidden-line styles, or edges with silhouettes.
	/// </summary>
	public enum TessellationType
	{
		Faces = 0,
		Edges = 1,
		/// <summary>
		/// The values skip 2 and 3, so casting either of those integers to TessellationType yields
		/// an unnamed value.
		/// </summary>
		Wireframe = 4
	};
}
