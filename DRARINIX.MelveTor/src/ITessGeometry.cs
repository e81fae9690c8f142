/*
 * Lets tessellated geometry report its TESSGEOMETRYTYPE and expose a read-only GETPARENT
 * TesselationItemObject.
 */
namespace DRARINIX.MelveTor
{
    public interface ITessGeometry
    {
        TESSGEOMETRYTYPE GetTessGeometryType();
        TesselationItemObject GETPARENT
        {
            get;
        }
        
    }
}
