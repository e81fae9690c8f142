using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.DisplayComponent
{
    public partial class OpenGlDisplayControl
    {
        /// <summary>
        /// The feature tools' section plane (their transform-plane event), placed as the display's own
        /// section view places it (DRARINIXSectionView.TransformPlane): an axis plane through offset on
        /// its axis (kept in place while rotating), or the picked face's plane moved offset along the
        /// stored face normal; both in-plane directions turned by 90 - FirstAngle and 90 - SecondAngle;
        /// the normal, drawn plane, cap and clip coefficients set in ClipInfo, and the display sectioned.
        /// The picked plane's drawn size is 0.75 of the model's diagonal each way.
        /// </summary>
        public void TransformPlane(ClipPlane ClipInfo, double offset, double FirstAngle, double SecondAngle)
        {
            ClipInfo.m_ShowSecInfor = false;
            double[] axis1 = new double[3], axis2 = new double[3], dist = new double[4];
            if (ClipInfo.m_PlaneType == ClipPlane.PlaneType.SELECT)
            {
                axis1 = (double[])ClipInfo.m_ClipFaceRefDir.Clone();
                axis2 = Vector.Cross(ClipInfo.m_ClipFaceRefDir, ClipInfo.m_ClipFaceNormal);
                Vector.Normalize(ref axis2);
                Vector.FindEndPoint(ClipInfo.m_ClipFaceCenter, offset, ClipInfo.m_ClipFaceNormal, ClipInfo.m_PointOnPlane);
                dist[0] = dist[1] = dist[2] = dist[3] = m_BoxDiagnol * 0.75;
            }
            else
            {
                // The axis along the normal (Z for XY, Y for ZX, X for YZ); the first in-plane axis
                // follows it and the second follows that: XY gives X, Y; ZX gives Z, X; YZ gives Y, Z.
                int n = ClipInfo.m_PlaneType == ClipPlane.PlaneType.XY ? 2 : ClipInfo.m_PlaneType == ClipPlane.PlaneType.ZX ? 1 : 0;
                double[] len = { m_BoxXLen, m_BoxyLen, m_BoxzLen };
                axis1[(n + 1) % 3] = axis2[(n + 2) % 3] = 1.0;
                if (!ClipInfo.m_bIsRotation)
                    ClipInfo.m_PointOnPlane[n] = offset;
                dist[0] = dist[1] = len[(n + 1) % 3] * 0.6;
                dist[2] = dist[3] = len[(n + 2) % 3] * 0.6;
            }
            double[] ref1 = (double[])axis1.Clone(), ref2 = (double[])axis2.Clone();
            MathUtility.RotatePointAboutAxis(90.0 - FirstAngle, axis1, ref ref1);
            MathUtility.RotatePointAboutAxis(90.0 - SecondAngle, axis2, ref ref1);
            MathUtility.RotatePointAboutAxis(90.0 - FirstAngle, axis1, ref ref2);
            MathUtility.RotatePointAboutAxis(90.0 - SecondAngle, axis2, ref ref2);
            ClipInfo.m_PlaneNormal = ClipInfo.m_bIsFlipChecked ? Vector.Cross(ref1, ref2) : Vector.Cross(ref2, ref1);
            Vector.Normalize(ref ClipInfo.m_PlaneNormal);

            double[] p = ClipInfo.m_PointOnPlane, n1 = { -ref1[0], -ref1[1], -ref1[2] }, n2 = { -ref2[0], -ref2[1], -ref2[2] };
            ClipInfo.m_ClipPlanTopLeft = Corner(p, dist[1], n1, dist[2], ref2);
            ClipInfo.m_ClipPlanTopRight = Corner(p, dist[0], ref1, dist[2], ref2);
            ClipInfo.m_ClipPlanBottomRight = Corner(p, dist[0], ref1, dist[3], n2);
            ClipInfo.m_ClipPlanBottomLeft = Corner(p, dist[1], n1, dist[3], n2);
            ClipInfo.m_ClipPlaneTopMiddle = MathUtility.ComputeMidPoint(new EsPoint(ClipInfo.m_ClipPlanTopLeft), new EsPoint(ClipInfo.m_ClipPlanTopRight));
            ClipInfo.m_ClipPlaneBottomMiddle = MathUtility.ComputeMidPoint(new EsPoint(ClipInfo.m_ClipPlanBottomLeft), new EsPoint(ClipInfo.m_ClipPlanBottomRight));
            ClipInfo.m_ClipPlaneLeftMiddle = MathUtility.ComputeMidPoint(new EsPoint(ClipInfo.m_ClipPlanTopLeft), new EsPoint(ClipInfo.m_ClipPlanBottomLeft));
            ClipInfo.m_ClipPlaneRightMiddle = MathUtility.ComputeMidPoint(new EsPoint(ClipInfo.m_ClipPlanTopRight), new EsPoint(ClipInfo.m_ClipPlanBottomRight));
            // The cap reaches half the model's diagonal each way, enough to cover it at any turn.
            double half = m_BoxDiagnol * 0.5;
            ClipInfo.m_TopLeft = Corner(p, half, n1, half, ref2);
            ClipInfo.m_TopRight = Corner(p, half, ref1, half, ref2);
            ClipInfo.m_BottomRight = Corner(p, half, ref1, half, n2);
            ClipInfo.m_BottomLeft = Corner(p, half, n1, half, n2);
            ClipInfo.m_ClipPlaneXDir.coord = (double[])ref1.Clone();

            // The plane equation, moved 1e-4 mm behind the plane so that faces lying in it stay shown.
            double[] shifted = new double[3];
            Vector.FindEndPoint(p, -0.0001 / CADDOCUMENT.GetDisplayConverFactor(), ClipInfo.m_PlaneNormal, shifted);
            ClipInfo.m_Coefficent = new double[] { ClipInfo.m_PlaneNormal[0], ClipInfo.m_PlaneNormal[1], ClipInfo.m_PlaneNormal[2], -Vector.Dot(ClipInfo.m_PlaneNormal, shifted) };
            UpdateSectionviewData(ClipInfo);
        }

        private static double[] Corner(double[] p, double d1, double[] dir1, double d2, double[] dir2)
        {
            double[] corner = new double[3];
            Vector.FindEndPoint(p, d1, dir1, corner);
            Vector.FindEndPoint(corner, d2, dir2, corner);
            return corner;
        }
    }
}
