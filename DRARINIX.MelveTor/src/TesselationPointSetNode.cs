/*
 * Marks a tessellation tree node as a point set: the default constructor sets the point-set node
 * type, and the copy constructor leaves the copying to the base node.
 */
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    public class TesselationPointSetNode : TesselationItemNode, ITesselationPointSet
    {
        #region cTOR
        public TesselationPointSetNode()
        {
            TessNodeType = NODETYPE.TESSELATION_POINTSET_OBJ;
        }
        public TesselationPointSetNode(TesselationPointSetNode tesselationPointNode)
            :base(tesselationPointNode)
        {
            //Do nothing
        }
        #endregion
    }
}
