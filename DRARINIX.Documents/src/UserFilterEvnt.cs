using System.Collections;

namespace DRARINIX.Documents
{
    /// <summary>Hands a batch of found files (full paths) to the search's user filter.</summary>
    public delegate void UserFilterEvnt(ArrayList files);
}
