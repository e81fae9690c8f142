using DRARINIX.Drivers;
using DRARINIX.MathUtil;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureFeature
    {
        /// <summary>
        /// Checks that the deleted face was the chamfer between the two faces now meeting at
        /// selectedEdge: both legs are positive and shorter than half the chamfer face's perimeter,
        /// and the chamfer face was not parallel to the face next to the new edge.
        /// </summary>
        private bool DoReverseCheck(EDGE_t selectedEdge, double distance1, double distance2, FACE_t face, double facePerimeter, double[] chamferNormal)
        {
            if (distance1 <= 0 || distance2 <= 0 || distance1 >= facePerimeter / 2 || distance2 >= facePerimeter / 2)
                return false;
            double[] midPoint = new double[3];
            double[] normal = new double[3];
            if (!PsUtility.EdgeGetMidPoint((ENTITY_t)selectedEdge, ref midPoint) || !PsUtility.FaceGetNormalAt((int)face, midPoint, normal))
                return false;
            return !Vector.IsParallel(normal, chamferNormal);
        }
    }
}
