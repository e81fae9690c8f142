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
    };
    
}
