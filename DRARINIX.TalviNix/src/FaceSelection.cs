using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.TalviNix
{
    /// <summary>The pick filter of the delete-features face list: faces only.</summary>
    public enum FaceSelection
    {
        OnlyFaces = PICKFILTER.FACE
    }
}
