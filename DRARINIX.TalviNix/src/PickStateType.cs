using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.TalviNix
{
    /// <summary>The pick filters the delete-features tool sets: nothing, or the faces of the features to delete.</summary>
    public enum PickStateType
    {
        PICK_STATE_NONE = 0,
        PICK_STATE_DELETE_FEATURES = PICKFILTER.FACE
    }
}
