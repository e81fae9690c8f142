/*
 * Marks a tessellation tree node as a line set: the default constructor sets the line-set node
 * type, and the copy constructor leaves the copying to the base node.
 */
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    public class TesselationLineSetNode : TesselationItemNode, ITesselationLineSet
    {
        #region cTOR
        public TesselationLineSetNode()
        {
            TessNodeType = NODETYPE.TESSELATION_LINESET_OBJ;
        }

        public TesselationLineSetNode(TesselationLineSetNode tesselationLineNode)
            : base(tesselationLineNode)
        {
            //do nothing
        }
        #endregion
    }
}
