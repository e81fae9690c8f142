using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    /// <summary>
    /// Interface for common functionality of reference entity types point, axis, plane, and coordinate system
    /// </summary>
    [Guid("A8F05BB4-6846-4576-B458-3559FCB85C4B")]
    [ComVisible(true)]
    public interface IReferenceEntity
    {
        /// <summary>
        /// Name, color and their accessors are shared by all four reference entity kinds, so they
        /// are kept out of the per-kind interfaces below.
        /// </summary>
        string      GetName ();
        void        SetColor (DRARINIXColor DRARINIXColor_in);
        DRARINIXColor    GetColor ();
    }

    /// <summary>
    /// Interface for reference entity type axis.
    /// </summary>
    [Guid("66A66EDB-9BE1-43e9-91E3-937009C4F593")]
    [ComVisible(true)]
    public interface IReferenceEntityAxis
    {
        /// <summary>
        /// Every pointer on this interface points to exactly three doubles, x, y and z; a shorter
        /// buffer makes the callee read or write past its end.
        /// </summary>
        unsafe void SetLocation     (double* Location_in);            // 3 element array of double
        unsafe void SetDirection    (double* Direction_in);            // 3 element array of double
        /// <summary>
        /// The getters set the caller's pointer rather than filling a caller-supplied buffer, so
        /// the caller does not allocate the three doubles.
        /// </summary>
        unsafe void GetLocation     (ref double* Location_out);         // 3 element array of double
        unsafe void GetDirection    (ref double* Direction_out);        // 3 element array of double        
    }
    
    /// <summary>
    /// IReferenceEntityCoordinateSystem: Interface for reference entity type coordinate system.
    /// </summary>
    [Guid("598AE8BD-2E7E-4962-97D5-2846619768A4")]
    [ComVisible(true)]
    public interface IReferenceEntityCoordSys
    {
        /// <summary>
        /// A coordinate system is given by an origin, a normal direction and a reference direction,
        /// each three doubles.
        /// </summary>
        unsafe void SetLocation            (double* Location_in);     // 3 element array of double
        unsafe void SetNormalDirection     (double* NormalDirection_in);       // 3 element array of double
        unsafe void SetReferenceDirection  (double* ReferenceDirection_in);    // 3 element array of double
        /// <summary>
        /// As with the setters, each returned pointer refers to three doubles.
        /// </summary>
        unsafe void GetLocation            (ref double* Location_out);         // 3 element array of double
        unsafe void GetNormalDirection     (ref double* NormalDirection_out);  // 3 element array of double
        unsafe void GetReferenceDirection  (ref double* ReferenceDirection_out);         // 3 element array of double     
    }

    /// <summary>
    /// Interface for reference entity type plane.
    /// </summary>
    [Guid("7123276C-FF53-4842-8D08-ADC6B10AB040")]
    [ComVisible(true)]
    public interface IReferenceEntityPlane
    {
        /// <summary>
        /// The plane uses the same three vectors and the same method order as the coordinate
        /// system, but it is a separate COM interface with its own Guid.
        /// </summary>
        unsafe void SetLocation            (double* Location_in);     // 3 element array of double
        unsafe void SetNormalDirection     (double* NormalDirection_in);       // 3 element array of double
        unsafe void SetReferenceDirection  (double* ReferenceDirection_in);    // 3 element array of double

        unsafe void GetLocation            (ref double* Location_out);         // 3 element array of double
        unsafe void GetNormalDirection     (ref double* NormalDirection_out);  // 3 element array of double
        unsafe void GetReferenceDirection  (ref double* ReferenceDirection_out);    // 3 element array of double
    }
    
    /// <summary>
    /// Interface for reference entity type point.
    /// </summary>
    [Guid("886AA58E-D87B-48ba-9820-A461149AAB40")]
    [ComVisible(true)]
    public interface IReferenceEntityPoint
    {
        /// <summary>
        /// A reference point has only a location of three doubles, with no direction.
        /// </summary>
        unsafe void SetLocation (double* Location_in);    // 3 element array of double
        unsafe void GetLocation (ref double* Location_out);    // 3 element array of double
    }
}
