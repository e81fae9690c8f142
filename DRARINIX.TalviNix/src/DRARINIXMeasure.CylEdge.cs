using DRARINIX.MathUtil;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure
    {
        private void GetMaterialProperties_Vertex(TOPOL_t vertex, ref System.Collections.Generic.Dictionary<string, string> matData)
        {
            DRARINIXMeasureUtility.GetMaterialProperties_Vertex(vertex, ref matData, CADDocument);
        }

        private bool GetFaceParameters(int face, double[] pickPoint, ref double[] axis, ref double[] refDir, ref double[] location, ref double radius)
        {
            return DRARINIXMeasureUtility.GetFaceParameters(face, pickPoint, ref axis, ref refDir, ref location, ref radius);
        }

        /// <summary>
        /// Measures between the axis of a cylindrical, conical or toroidal face and a straight edge
        /// parallel to it, in either pick order: the distance from the edge to the axis.
        /// </summary>
        private bool ComputeCylEdgeDistance(int firstEntity, double[] MousePicked3DPoint, int secondEntity)
        {
            double[] edgePick, facePick;
            EsAxis1 faceAxis;
            double radius;
            return DRARINIXMeasureUtility.GetCylFaceAndParallelEdge(firstEntity, secondEntity, m_FirstEntTransf, m_SecondEntTransf,
                    m_MousePicked3DPoint, MousePicked3DPoint, out edgePick, out facePick, out faceAxis, out radius)
                && ComputeParallelCylEdgeDistance(edgePick, facePick, faceAxis, radius);
        }

        private bool GetPoints(int entity, ref double x, ref double y, ref double z)
        {
            return DRARINIXMeasureUtility.GetPointPosition(entity, ref x, ref y, ref z);
        }
    }
}
