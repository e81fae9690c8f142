/*
 * Lists the CAD view conventions, each named for display through its StringValue attribute.
 */
namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The CAD convention the standard views follow (CAD settings page, "View as CAD").</summary>
    public enum VIEW_AS_CAD_TYPE
    {
        [StringValue("Default")] None = 0,
        [StringValue("Third Angle Projection")] ThirdAngleProjection = 1,
        [StringValue("First Angle Projection")] FirstAngleProjection = 2,
        [StringValue("ASME")] ASME = 3,
        [StringValue("ISME")] ISME = 4,
        [StringValue("JIS")] JIS = 5,
        [StringValue("Third Angle Projection (Vertical)")] ThirdAngleProjectionVertical = 6,
        [StringValue("First Angle Projection (Vertical)")] FirstAngleProjectionVertical = 7,
        /// <summary>
        /// These aliases share the values of ASME and ISME, 3 and 4, so they compare equal to them.
        /// They carry no StringValue of their own.
        /// </summary>
        VIEW_AS_CAD_UG_NX4 = ASME,
        VIEW_AS_CAD_CATIA_V5 = ISME,
    }
}
