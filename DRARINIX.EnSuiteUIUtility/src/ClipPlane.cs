using DRARINIX.MathUtil;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// A section plane as the section tools hand it to the display: plane, its corner points,
    /// the GL clip coefficients and what to show (plane, cap, outline, section info, arrow).
    /// </summary>
    public class ClipPlane
    {
        public enum PlaneType
        {
            None = 0,
            NONE = None,
            XY = 1,
            DRARINIX_XY = XY,
            YZ = 2,
            DRARINIX_YZ = YZ,
            ZX = 3,
            DRARINIX_ZX = ZX,
            SELECT = 4,
            Custom = SELECT,
            DRARINIX_CUSTOM = SELECT,
            PlainFace = SELECT,
            NORMAL = 5,
        }

        public PlaneType m_PlaneType = PlaneType.None;
        public double[] m_PointOnPlane = new double[3];
        public double[] m_PlaneNormal = new double[3];
        /// <summary>The plane equation a, b, c, d given to glClipPlane.</summary>
        public double[] m_Coefficent = new double[4];
        public double[] m_PlaneColorRGB = new double[3];

        /// <summary>Corners of the cap quad.</summary>
        public double[] m_TopLeft = new double[3];
        public double[] m_TopRight = new double[3];
        public double[] m_BottomLeft = new double[3];
        public double[] m_BottomRight = new double[3];

        /// <summary>Corners of the drawn plane.</summary>
        public double[] m_ClipPlanTopLeft = new double[3];
        public double[] m_ClipPlanTopRight = new double[3];
        public double[] m_ClipPlanBottomLeft = new double[3];
        public double[] m_ClipPlanBottomRight = new double[3];

        public EsPoint m_ClipPlaneTopMiddle = new EsPoint();
        public EsPoint m_ClipPlaneBottomMiddle = new EsPoint();
        public EsPoint m_ClipPlaneLeftMiddle = new EsPoint();
        public EsPoint m_ClipPlaneRightMiddle = new EsPoint();
        public EsVector m_ClipPlaneXDir = new EsVector();

        public double[] m_ClipFaceCenter = new double[3];
        public double[] m_ClipFaceNormal = new double[3];
        public double[] m_ClipFaceRefDir = new double[3];

        public uint m_GlSecOutLineList;
        public string m_SecInformation = "";
        public double m_TextSize;
        public double m_dOffsetDistance;
        public double m_dRotation1;
        public double m_dRotation2;

        public bool m_bNeedClipPlane;
        public bool m_bNeedSecCap;
        public bool m_bShowPlane = true;
        public bool m_isShowOutLine;
        public bool m_ShowSecInfor;
        public bool m_ShowSecArrow;
        public bool m_bIsFlipChecked;
        public bool m_bIsRotation;
        public bool m_recomputeOutline;
    }
}
