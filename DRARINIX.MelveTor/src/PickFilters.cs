using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.MelveTor
{
    // The bits of the document's pick filter (EnSuiteUIUtility's PICKFILTER) under the names the
    // tree nodes test them with.

    /// <summary>Bits for tessellated entities.</summary>
    public enum SETPICKFILTER
    {
        BODY = (int)PICKFILTER.BODY,
        PART = (int)PICKFILTER.PART,
        FACE = (int)PICKFILTER.FACE,
        EDGE = (int)PICKFILTER.EDGE
    }

    /// <summary>Bits for reference planes and points.</summary>
    public enum Pick_Filter
    {
        PICK_PLANE = (int)PICKFILTER.PICKFILTER_REF_PLANE,
        PICK_ENTITY = (int)PICKFILTER.PICKFILTER_REF_POINT
    }

    /// <summary>Bit for reference coordinate systems.</summary>
    public enum TREEENTITYTYPE
    {
        TREEENTITYTYPE_COORDSYS = (int)PICKFILTER.PICKFILTER_REF_CORD
    }
}
