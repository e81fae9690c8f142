using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    /// <summary>
    /// A tessellation node whose data are points; it adds no members to ITesselationItemNode.
    /// </summary>
    [ComVisible(true)]
    [Guid("B764D9DB-DD40-4A0B-A47B-089A0B8C5E23")]
    public interface ITesselationPointSet
    {
    }
}
