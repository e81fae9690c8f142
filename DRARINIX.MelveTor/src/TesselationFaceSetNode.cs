/*
 * Wraps a tessellated face set in a tree node and forwards face queries to the node's
 * TesselationItemObject. A separate empty type reports its pick-data kind as tessellation data.
 * The face methods cast OriginalDataObject, so they need a node whose object has been set.
 */
namespace DRARINIX.MelveTor
{
    using UnifiedInterop;

    public class TesselationFaceSetNode : TesselationItemNode, ITesselationFaceSet
    {
        public TesselationFaceSetNode()
            : base()
        {
            // Only the default constructor sets this type; the copy constructor inherits the
            // source node's type through the base copy.
            TessNodeType = NODETYPE.SURFACETESselECTION;
        }

        public TesselationFaceSetNode(TesselationFaceSetNode tesselationFaceNode)
            : base(tesselationFaceNode)
        {
        }

        public void SetFaceCumulativeStripCount(int Index)
        {
            (this.OriginalDataObject as TesselationItemObject).SetFaceCumulativeStripCount(Index);
        }

        public TesselationFace GetTesselatedFaceAt(int Index)
        {
            return (this.OriginalDataObject as TesselationItemObject).GetTesselatedFaceAt(Index);
        }

        public int GetFaceCount()
        {
            return (this.OriginalDataObject as TesselationItemObject).GetFaceCount();
        }
    }

    public class DRARINIX_TessData : IPickDataObject
    {
        public DRARINIX_TessData()
        {
        }

        #region IPickDataObject Members

        public PICKDATATYPE DATAOBJTYPE
        {
            get { return PICKDATATYPE.DRARINIX_TESSELATIONDATA; }
        }

        #endregion
    }
}
