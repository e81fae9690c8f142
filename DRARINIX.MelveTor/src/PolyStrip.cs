using System.Collections.Generic;
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// A convex polygon of a tessellation. It is drawn and measured like a fan from its first
    /// vertex.
    /// </summary>
    public class PolyStrip : FanStrip, ITesselationShape
    {
        public new TESSELATIONSTRIPTYPE GetTesselationStripType()
        {
            return TESSELATIONSTRIPTYPE.POLYGON_STRIP;
        }

        public new PolyStrip Clone()
        {
            PolyStrip polyStrip = new PolyStrip();
            polyStrip.m_Color = this.m_Color;
            polyStrip.m_VertexindicesList = new List<int>(this.m_VertexindicesList);
            if (this.m_NormalindicesList != null)
                polyStrip.m_NormalindicesList = new List<int>(this.m_NormalindicesList);
            polyStrip.SetFileUnit(this.GetFileUnit());
            return polyStrip;
        }
    }
}
