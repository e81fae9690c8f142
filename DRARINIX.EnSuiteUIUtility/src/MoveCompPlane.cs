using DRARINIX.MathUtil;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// The manipulator plane of the move-component tools: where it sits, its axes, the cap quad,
    /// which arrows it shows and the arrow being dragged. The display's PMI arrow nodes carry an
    /// ArrowDir too. The tools name one arrow in several ways; each name below stands for the
    /// arrow along the plane's reference direction (X), across it (Y), along its normal (Z) or
    /// the rotation arrow about the normal.
    /// </summary>
    public class MoveCompPlane
    {
        public enum ArrowDir
        {
            None = 0,
            XAxis = 1, Xaxis = XAxis, X = XAxis, XUP = XAxis, xDir = XAxis, TranslateX = XAxis, AlongRef = XAxis, ArrowZ_Axis = XAxis,
            YAxis = 2, Y = YAxis, YUP = YAxis, yDir = YAxis, TranslateY = YAxis, AlongRefDir = YAxis, ArrowY_Axis = YAxis,
            ZAxis = 3, Zaxis = ZAxis, Z = ZAxis, NOR = ZAxis, zDir = ZAxis, TranslateZ = ZAxis, AlongNormal = ZAxis, ArrowX_Axis = ZAxis,
            CentreArrow = 4, AlonginxObj = CentreArrow, Z_AXIS_ABOUT_CSYS_ARROW = CentreArrow, Rotate = CentreArrow, AlongNormalXRef = CentreArrow, ArrowU_Axis = CentreArrow,
            ZDir = 5
        }

        /// <summary>Folder shows the three axis arrows; a translation or rotation plane shows its own arrow.</summary>
        public enum PlaneType
        {
            Default = 0,
            Folder = 1, TriAxis = Folder, CCECSYS_TRANS_PLANE = Folder, XYPlane = Folder,
            TranslationPlane = 2, AxisOnly = TranslationPlane, SpecifiedDirection = TranslationPlane, DRARINIX_USER_PICKING_PLANE = TranslationPlane, YZPlane = TranslationPlane, MOVECOMP_INSPECDIR = TranslationPlane,
            RotationPlane = 3, PlaneOnly = RotationPlane,
            MOVECOMP_TRANSFORMBETWEENTWOCSYS = 4
        }

        public PlaneType m_PlaneType = PlaneType.Default;
        public ArrowDir m_ArrowDir = ArrowDir.None;
        public double[] m_PointOnPlane = new double[3];
        public double[] m_PlaneNormal = new double[3];
        public double[] m_ClipFaceNormal = new double[3];
        public double[] m_ClipFaceRefDir = new double[3];

        /// <summary>Corners of the cap quad.</summary>
        public double[] m_TopLeft = new double[3];
        public double[] m_TopRight = new double[3];
        public double[] m_BottomLeft = new double[3];
        public double[] m_BottomRight = new double[3];
        public EsPoint m_ClipPlaneTopMiddle = new EsPoint();
        public EsPoint m_ClipPlaneBottomMiddle = new EsPoint();
        public EsPoint m_ClipPlaneLeftMiddle = new EsPoint();
        public EsPoint m_ClipPlaneRightMiddle = new EsPoint();

        /// <summary>The rotation circle: centre, radius, the point of the arc picked and where its text goes.</summary>
        public double[] m_CircleCenter = new double[3];
        public double m_CircleRadius;
        public double[] PointOnPMIArc;
        public double[] m_TextPoint = new double[3];

        public bool m_bIsRotation;
        /// <summary>False while the plane's display lists must be built again.</summary>
        public bool m_bISVAOCreated;
    }
}
