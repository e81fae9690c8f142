using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    /// <summary>
    /// A tessellation node whose data are line strips; it adds no members to ITesselationItemNode.
    /// </summary>
    [ComVisible(true)]
    [Guid("DE72ABE3-E0E4-4D98-86D4-DEC255E31F63")]
    public interface ITesselationLineSet
    {
    }
}
