using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureFeature
    {
        /// <summary>
        /// The wall thickness at the picked point of the face: the distance through the body along
        /// the reversed face normal (m_Distance1, in model units) and its two end points in world
        /// space. False when no wall is found.
        /// </summary>
        private bool GetWallThickness(int face, EntityItemNode node)
        {
            EsTransfMatrix transf = new EsTransfMatrix(node.GetTransformation_Cum());
            double[] localPick = transf.GetInverseMatrix().TransformPoint(m_MousePicked3DPoint);
            Box3D box = node.GetNodeBoundingBox();
            double diagonal = box.IsEmpty ? 0.0 : 2.0 * Box3D.GetSphereRadius(box);
            double thickness = 0.0;
            double[] selectedPoint = new double[3];
            double[] nextPoint = new double[3];
            if (diagonal <= 0.0 || !PsUtility.GetWallThickness(face, localPick, diagonal, ref thickness, ref selectedPoint, ref nextPoint))
                return false;
            m_Distance1 = thickness;
            m_dSelectedPoint = transf.TransformPoint(selectedPoint);
            m_dAxialNextPoint = transf.TransformPoint(nextPoint);
            return true;
        }
    }
}
