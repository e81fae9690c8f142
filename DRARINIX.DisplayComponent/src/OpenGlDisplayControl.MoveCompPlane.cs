using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.DisplayComponent
{
    public partial class OpenGlDisplayControl
    {
        /// <summary>
        /// The axes of a move-component manipulator plane, as the section view takes them from a
        /// picked face: forward (normal x reference direction, the first rotation axis) in
        /// forwardDir and rotForwardDir, the reference direction in refDir, the plane normal (the
        /// second rotation axis) in normal, the plane's centre moved by offset along the normal,
        /// and the plane equation a, b, c, d (GL clip-plane form) through it.
        /// </summary>
        public void ExtractInfoFromSelectedFace(MoveCompPlane planeInfo, double offset, ref double[] forwardDir, ref double[] refDir,
            ref double[] normal, ref double[] rotForwardDir, ref EsPoint planeCenter, ref double[] planeEquation)
        {
            double[] planeNormal = (double[])planeInfo.m_PlaneNormal.Clone();
            Vector.Normalize(ref planeNormal);
            double[] reference = (double[])planeInfo.m_ClipFaceRefDir.Clone();
            Vector.Normalize(ref reference);
            double[] forward = Vector.Cross(planeNormal, reference);
            Vector.Normalize(ref forward);

            forward.CopyTo(forwardDir, 0);
            reference.CopyTo(refDir, 0);
            planeNormal.CopyTo(normal, 0);
            forward.CopyTo(rotForwardDir, 0);

            double[] center = new double[3];
            Vector.FindEndPoint(planeInfo.m_PointOnPlane, offset, planeNormal, center);
            planeCenter = new EsPoint(center);
            planeEquation = new double[] { planeNormal[0], planeNormal[1], planeNormal[2],
                -(planeNormal[0] * center[0] + planeNormal[1] * center[1] + planeNormal[2] * center[2]) };
        }
    }
}
