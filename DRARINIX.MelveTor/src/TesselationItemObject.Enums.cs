using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;
namespace DRARINIX.MelveTor
{
    /// <summary>
    /// TesselationShapesType
    /// </summary>
    public enum TESSFACETYPE
    {
        /// <summary>
        /// Values run from 0 in declaration order; each face type sits next to the surface kind in
        /// its trailing comment, so inserting or reordering members shifts every later value.
        /// </summary>
        TESSFACE_NONE = 0,
        TESSFACE_PLANE,    //SURFACE_PLANE
        TESSFACE_CYLINDER, // SURFACE_CYLINDER
        TESSFACE_CONE,     // SURFACE_CONE
        TESSFACE_TORUS,     //SURFACE_TORUS
        TESSFACE_SPHERE,    // SURFACE_SPHERE
        TESSFACE_SWEPT,     // SURFACE_SWEPT
        TESSFACE_SPUN,      // SURFACE_SPUN
        TESSFACE_BLEND,     //SURFACE_BLEND
        TESSFACE_SPLINE,    //SURFACE_SPLINE
        TESSFACE_UNKNOWN,    //SURFACE_UNKNOWN
        TESSSHEETSURFACE,    // face of a sheet body (display component)
        PLANE = TESSFACE_PLANE,
        // Names the feature tools (002) use.
        TF_ELLIPTICAL = 200,
        PLANAR = TESSFACE_PLANE,
        TF_PLANAR = TESSFACE_PLANE,
        TESS_FACETYPE_PLANE = TESSFACE_PLANE,
        ANALYTICALCYLINDER = TESSFACE_CYLINDER,
        TF_CYLINDRICAL = TESSFACE_CYLINDER,
        TESS_FACETYPE_CYLINDER = TESSFACE_CYLINDER,
        ANALYTICALCONE = TESSFACE_CONE,
        TF_CONICAL = TESSFACE_CONE,
        TESS_FACETYPE_CONE = TESSFACE_CONE,
        SPHERICAL = TESSFACE_SPHERE,
        TESS_FACETYPE_SPHERE = TESSFACE_SPHERE,
        TESS_FACETYPE_TORUS = TESSFACE_TORUS,
        // Names the move-component tools (002) use.
        TESSFACETYPE_FACE = 210, TESSFACETYPE_PLANAR_CIRCLE, TESSFACETYPE_PLANAR_ARBITRARY,
        TESSFACETYPE_TRIANGLE = TESSFACE_PLANE, TESSFACETYPE_PLANAR_RECTANGLE = TESSFACE_PLANE,
        TESSFACETYPE_CYLINDRICAL = TESSFACE_CYLINDER, TESSFACETYPE_NONPLANAR = TESSFACE_CYLINDER, TESSFACETYPE_BLEND = TESSFACE_BLEND,
        // Names the analysis tools (002) use.
        TESSFACETYPE_PLANAR = TESSFACE_PLANE, TESS_FACETYPE_PLANAR = TESSFACE_PLANE,
    };
    
    /// <summary>
    /// This TesselationCurveType 
    /// </summary>
    public enum TESSCURVETYPE
    {
        /// <summary>
        /// TESSCURVE_NOTDEFINED
        /// </summary>
        TESSCURVE_NOTDEFINED = 0,		// For curve that will be converted into lines

        /// <summary>
        /// TESSCURVE_LINE
        /// </summary>
        TESSCURVE_LINE,					// Line
        /// <summary>
        /// TESSCURVE_CIRCLEARC
        /// </summary>
        TESSCURVE_CIRCLEARC,			// Arc of a circle
        /// <summary>
        /// TESSCURVE_CIRCLE
        /// </summary>
        TESSCURVE_CIRCLE,				// Circle
        /// <summary>
        /// TESSCURVE_ELLIPSEARC
        /// </summary>
        TESSCURVE_ELLIPSEARC,			// Elliptic Arc
        /// <summary>
        /// TESSCURVE_ELLIPAE
        /// </summary>
        TESSCURVE_ELLIPAE,				// Ellipse
        /// <summary>
        /// TESSCURVE_BCURVE
        /// </summary>
        TESSCURVE_BCURVE,				// BCurve
        TESSLINE = TESSCURVE_LINE,
        // Names the feature tools (002) use.
        CIRCULAR_ELLIPSE = 200,
        VERTEX_TYPE_OFFSET_ARC,
        WORD_LINE_ARC,
        WORD_LINE_CIRCLE,
        WORD_LINE_CURVE,
        LINE = TESSCURVE_LINE,
        LINEAR = TESSCURVE_LINE,
        LINESEGMENT = TESSCURVE_LINE,
        TC_LINE_SEGMENT = TESSCURVE_LINE,
        TESS_CURVE_LINEAR = TESSCURVE_LINE,
        VERTEX_TYPE_LINE = TESSCURVE_LINE,
        ARC = TESSCURVE_CIRCLEARC,
        CIRCULAR_ARC = TESSCURVE_CIRCLEARC,
        TESS_CURVE_ARC = TESSCURVE_CIRCLEARC,
        VERTEX_TYPE_ARC = TESSCURVE_CIRCLEARC,
        CIRCLE = TESSCURVE_CIRCLE,
        TESS_CURVE_CIRCLE = TESSCURVE_CIRCLE,
        // Names the move-component tools (002) use.
        TESSCURVETYPE_LINE = TESSCURVE_LINE, TESSCURVETYPE_3D = TESSCURVE_LINE,
    };

    /// <summary>
    /// TESSGEOMETRYTYPE
    /// </summary>
    public enum TESSGEOMETRYTYPE
    {
        /// <summary>
        /// TESS_CURVE is 0, the default value, so an uninitialised TESSGEOMETRYTYPE reads as a
        /// curve.
        /// </summary>
        TESS_CURVE = 0,		// Curve
        TESS_FACE,			// Face
        // Names the display component uses for the same values.
        FACE = TESS_FACE,
        TESSFACE = TESS_FACE,
        ESSPLINESURFACE = TESS_FACE,
        LINE = TESS_CURVE,
        ESLINESTRIP = TESS_CURVE,
        // Names the feature tools (002) use.
        TG_UNKNOWN = 200,
        TG_MAX,
        TG_FACET,
        EDGE = TESS_CURVE,
        TESSCURVE = TESS_CURVE,
        TESSEDGE = TESS_CURVE,
        TG_EDGE = TESS_CURVE,
        TG_LINE_STRIP = TESS_CURVE,
        LINESTRIP = TESS_CURVE,
        TG_FACE = TESS_FACE,
        // Names the move-component tools (002) use.
        TESSGEOMETRYTYPE_LINESTRING = TESS_CURVE, TESSGEOMETRYTYPE_LINE = TESS_CURVE,
        TESSGEOMETRYTYPE_SURFACE = TESS_FACE, TESSGEOMETRYTYPE_FACE = TESS_FACE,
        // Names the analysis tools (002) use.
        TESSGEOMTYPE_FACE = TESS_FACE, TESS_FACET = TESS_FACE,
    };
    
}
