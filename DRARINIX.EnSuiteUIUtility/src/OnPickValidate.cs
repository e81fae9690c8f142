using System.Collections;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Lets the active feature remove picked ids it does not accept.</summary>
    public delegate void OnPickValidate(ref ArrayList pickedEntities);
}
