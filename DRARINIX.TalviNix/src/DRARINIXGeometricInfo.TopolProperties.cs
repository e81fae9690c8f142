/*
 * Forwards face, edge and vertex property requests to DRARINIXMeasureUtility, adding this object's
 * CADDocument so the utility can apply that document's display unit and precision. Each call adds
 * entries to the caller's matData dictionary.
 */
using System.Collections.Generic;
using DRARINIX.MathUtil;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXGeometricInfo
    {
        private void GetMaterialProperties_Face(TOPOL_t face, EsTransfMatrix nodeTransf, double area, double perimeter, ref Dictionary<string, string> matData)
        {
            // Area and perimeter are passed on unchanged; the utility scales them by the display
            // factor.
            DRARINIXMeasureUtility.GetMaterialProperties_Face(face, area, perimeter, ref matData, CADDocument);
        }

        private void GetMaterialProperties_Edge(TOPOL_t edge, EsTransfMatrix nodeTransf, double length, ref Dictionary<string, string> matData)
        {
            DRARINIXMeasureUtility.GetMaterialProperties_Edge(edge, length, ref matData, CADDocument);
        }

        private void GetMaterialProperties_Vertex(TOPOL_t vertex, ref Dictionary<string, string> matData)
        {
            DRARINIXMeasureUtility.GetMaterialProperties_Vertex(vertex, ref matData, CADDocument);
        }
    }
}
