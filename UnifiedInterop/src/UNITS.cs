using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    // UNITS
    // - the unit of a property value passed with it through the tree.
    // - the callers name the same two values in several ways: each other name is an alias of
    //   UNIT_UNDEFINED (no unit given) or UNIT_NONE (a value without unit).
    [ComVisible(true)]
    public enum UNITS
    {
        UNIT_UNDEFINED,
        UNIT_NONE,
        DISTANCE,
        METRIC,

        UNITS_UNDEFINED = UNIT_UNDEFINED,
        DRARINIX_UNDEFINED = UNIT_UNDEFINED,
        NOT_SET = UNIT_UNDEFINED,
        UNITNAME_UNSPECIFIED = UNIT_UNDEFINED,

        NONE = UNIT_NONE,
        UNITS_NONE = UNIT_NONE,
        ES_UNIT_NONE = UNIT_NONE,
        UNT_NONE = UNIT_NONE,
        TU_NONE = UNIT_NONE,
        NOUNIT = UNIT_NONE,
        UN_NO_UNITS = UNIT_NONE,
        NON_UNIT = UNIT_NONE,
        UNITLESS = UNIT_NONE,
        UNIT_DIMENSIONLESS = UNIT_NONE,
        UNITS_NOT_APPLICABLE = UNIT_NONE,
        ES_ATTRIBUTE_UNITS = UNIT_NONE,
        DRARINIX_IDENTITY = UNIT_NONE
    };
}
