using System.Drawing;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using OpenTK;

namespace DRARINIX.CoreProfileDisplayUtility
{
    /// <summary>
    /// The reference-entity previews and the picking helpers of the core-profile path, as the
    /// coordinate-system, annotation and move tools call them; the draws hand on to GlUtility's
    /// immediate mode under the same view.
    /// </summary>
    public static partial class CoreProfileUtility
    {
        /// <summary>The window position of a model point under the model-view and projection matrices (row vectors: model-view first).</summary>
        public static Vector3 ConvertGlPntToScreenPnt(Matrix4 modelView, Matrix4 projection, Vector4 viewport, Vector3 point)
        {
            return ConvertGlPntToScreenPnt(modelView * projection, viewport, point);
        }

        /// <summary>
        /// The ray through a mouse point (control coordinates, y down), as GlUtility.GetPickingRay
        /// builds it: from the point at window depth 1 towards depth 0, its origin moved by
        /// viewPortCentre.
        /// </summary>
        public static void GetPickingRay(Matrix4 modelView, Matrix4 projection, Vector4 viewport, Point pick, out PickingRay ray, double[] viewPortCentre)
        {
            Matrix4 inverse = Matrix4.Invert(modelView * projection);
            double[] near = UnProject(inverse, viewport, pick, 1);
            double[] far = UnProject(inverse, viewport, pick, 0);
            double[] direction = MathUtil.Vector.Subtract(far, near);
            MathUtil.Vector.Normalize(ref direction);
            ray = new PickingRay();
            ray.ptX = near[0] + viewPortCentre[0];
            ray.ptY = near[1] + viewPortCentre[1];
            ray.ptZ = near[2] + viewPortCentre[2];
            ray.dirX = direction[0];
            ray.dirY = direction[1];
            ray.dirZ = direction[2];
        }

        private static double[] UnProject(Matrix4 inverseModelViewProjection, Vector4 viewport, Point pick, float depth)
        {
            Vector4 ndc = new Vector4((pick.X - viewport.X) / viewport.Z * 2 - 1, (viewport.W - pick.Y - viewport.Y) / viewport.W * 2 - 1, depth * 2 - 1, 1);
            Vector4 model = Vector4.Transform(ndc, inverseModelViewProjection);
            return new double[] { model.X / model.W, model.Y / model.W, model.Z / model.W };
        }

        /// <summary>The arrowhead points at arrowEnd, as GlUtility.GetArrowPoints gives them (its head size).</summary>
        public static void GetArrowPoints(ShaderInputs shaderInputs, double[] arrowEnd, double[] heightDirection, double[] lengthDirection,
            double[] arrowTop, double[] arrowBottom, double[] arrowSharp, double headLength)
        {
            GlUtility.GetArrowPoints(arrowEnd, heightDirection, lengthDirection, arrowTop, arrowBottom, arrowSharp);
        }

        public static bool DrawCoordinateCoreProfile(ICoreProfileDisplayControl control, ShaderInputs shaderInputs, double[] location, double[] normal, double[] refDirection,
            int length, float[] xAxisColor, float[] yAxisColor, float[] zAxisColor, float lineWidth, bool needHead)
        {
            return GlUtility.DrawCoordinate(location, normal, refDirection, length, xAxisColor, yAxisColor, zAxisColor, lineWidth, needHead);
        }

        public static bool DrawAxisCoreProfile(ICoreProfileDisplayControl control, ShaderInputs shaderInputs, double[] location, double[] direction, int length, float[] color, float lineWidth)
        {
            return GlUtility.DrawAxis(location, direction, length, color, lineWidth);
        }

        public static bool DrawPlaneCoreProfile(ICoreProfileDisplayControl control, ShaderInputs shaderInputs, double[] location, double[] normal, double[] refDirection,
            double width, float[] color, float lineWidth, bool drawFace)
        {
            return GlUtility.DrawPlane(location, normal, refDirection, width, color, lineWidth, drawFace);
        }

        /// <summary>The two picked end points of an axis (X marks) and the line between them.</summary>
        public static void ShowTwoPointAxisCoreProfile(ICoreProfileDisplayControl control, ShaderInputs shaderInputs, double[] startPoint, double[] endPoint)
        {
            if (startPoint != null && endPoint != null)
                GlUtility.DrawAxisLine(startPoint, endPoint, new float[] { 0.0f, 0.0f, 1.0f, 1.0f });
            if (startPoint != null)
                GlUtility.DrawXMark(startPoint, new float[] { 1.0f, 0.0f, 0.0f });
            if (endPoint != null)
                GlUtility.DrawXMark(endPoint, new float[] { 1.0f, 0.0f, 0.0f });
        }

        public static void DrawPointPreviewCoreProfile(ICoreProfileDisplayControl control, ShaderInputs shaderInputs, double[] location)
        {
            GlUtility.DrawPoint(location, new float[] { 0.625f, 0.25f, 0.25f, 1.0f }, 5f);
        }
    }
}
