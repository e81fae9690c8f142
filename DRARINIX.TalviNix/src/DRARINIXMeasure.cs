/*
 * Holds the designer-built controls and the working state of a measuring feature. The controls are
 * a tab control with several panel-and-label pages, two grids with a copy context menu and two
 * dimension-creation buttons. The state covers stored distances, an angle, conversion factors,
 * dimension text, transforms, dimension-line points, arrows and per-measure colours. Dispose
 * releases the designer component container and then hands off to the base class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;


namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents

    {
        #region Component Diagnostics

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The container stays null when the designer registered no components, and when
            // disposing is false (the finalizer path) other managed objects must not be touched,
            // so both conditions are checked.
            if( disposing && ( components != null ) )
            {
                // Disposing the container disposes each component registered with it, so those
                // components need no separate cleanup here.
                components.Dispose();
            }
            // This call runs on both paths and comes last, so the base class still releases its
            // own resources after this class's components are gone.
            base.Dispose( disposing );
        }

        #endregion
        
        #region Private Variables
        private global::System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private LorlaLio.DRARINIXPanel measureDistanceBGPanel;
        private LorlaLio.DRARINIXLabel drarinixLabel1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private LorlaLio.DRARINIXPanel EdgeInfoBGPanel;
        private LorlaLio.DRARINIXLabel MeasuredistanceHeaderLabel;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private LorlaLio.DRARINIXPanel massMeasureBGPanel;
        private LorlaLio.DRARINIXLabel massMeasureHeaderlbl;
        /// <summary>
        /// Internal access lets other types in the same assembly reach this grid directly, not just
        /// the form itself.
        /// </summary>
        internal Infragistics.Win.UltraWinGrid.UltraGrid measureInfoGrid;
        private System.Windows.Forms.ContextMenuStrip gridContextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem copyAllToolStripMenuItem;
        internal Infragistics.Win.UltraWinGrid.UltraGrid massGrid;
        private LorlaLio.DRARINIXLabel drarinixLabel2;
        private LorlaLio.DRARINIXLabel drarinixLabel3;
        private LorlaLio.DRARINIXLabel drarinixLabel4;
        /// <summary>
        /// Protected access lets derived classes reach this button.
        /// </summary>
        protected LorlaLio.DRARINIXButton distInfoCreatDimBtn;
        protected LorlaLio.DRARINIXButton edgeInfoCreatDimBtn;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private DRARINIX.LorlaLio.DRARINIXPanel UserActionLblBGPanel;
        private LorlaLio.DRARINIXLabel UserActionLabel;

        string m_myMaterialXmlPath;

        //Distances Information variables

        double m_dPtToPtDist = 0.0;
        double m_dShortDist = 0.0;
        double m_dCenterDist = 0.0;
        double m_dAngle = 0.0;
        double m_dDistance = 0.0;
        double m_dNormalDistance = 0.0;
        /// <summary>
        /// These two factors have no initializer, so they read 0.0 until assigned.
        /// </summary>
        double m_dConversionFactor;
        double m_dAngleConversionFactor;

        double m_dOriginalTextWidth = 0.0;
        double m_dDimTextSize = 0.0;

        string m_DimMsg;
        string m_ShtDistDimMsg;
        string m_AngleDimMsg;
        string mLinearDimString;
        string mAngleDimString;
        string mNormalDistDimString;
        
        /// <summary>
        /// Both transforms start null and stay null until assigned, so code reading them must allow
        /// for null.
        /// </summary>
        EsTransfMatrix m_FirstEntTransf = null;
        EsTransfMatrix m_SecondEntTransf = null;

        /// <summary>
        /// Each point or direction is a three-element array initialised to all zeros.
        /// </summary>
        double[] m_DimLineDirection = new double[3] { 0.0,0.0,0.0 };
        double[] m_ExtLine1_StartPnt = new double[3] { 0.0, 0.0, 0.0 };
        double[] m_ExtLine2_StartPnt = new double[3] { 0.0, 0.0, 0.0 };
        double[] m_DimAngLineStatPoint = new double[3] { 0.0, 0.0, 0.0 };
        double[] m_DimAngLineEndPoint = new double[3] {0.0,0.0,0.0};
        /// <summary>
        /// These arrays omit the size, so their length comes from the initializer, which still
        /// gives three elements.
        /// </summary>
        double[] m_AngExtLine1_StartPnt = new double[] { 0.0, 0.0, 0.0 };
        double[] m_AngExtLine1_EndPnt = new double[] { 0.0, 0.0, 0.0 };
        double[] m_AngExtLine2_StartPnt = new double[] { 0.0, 0.0, 0.0 };
        double[] m_AngExtLine2_EndPnt = new double[] { 0.0, 0.0, 0.0 };
        CenterDistParams mCtrDistParams;
        DRARINIXDimensionArrow m_dimArrow = null;
        DRARINIXDimensionArrow m_dimCntrArrow = null;
        DRARINIXDimensionArrow m_dimPt2PtArrow = null;
        DRARINIXDimensionArrow m_dimShrtDistArrow = null;
        /// <summary>
        /// Color.FromArgb(int) treats the integer as a packed 32-bit ARGB value, with alpha in the
        /// top byte. Each measure kind's colour is therefore fixed by its enum member's integer
        /// value.
        /// </summary>
        Color mColorPt2Pt = Color.FromArgb((int)Measures.eMeasurePointToPoint);
        Color mColorCntrDist = Color.FromArgb((int)Measures.eMeasureCenter);
        Color mColorShrtDist = Color.FromArgb((int)Measures.eMeasureShortest);
        Color mColorAngle = Color.FromArgb((int)Measures.eMeasureAngle);
        Color mColorNormalDist = Color.FromArgb((int)Measures.eMeasureNormalDistance);
        /// <summary>
        /// Like the other unassigned int fields, this starts at 0.
        /// </summary>
        int m_glCntrAxisList;
        int m_iDocumentPrecession;

        #endregion
        /// <summary>
        /// This starts false and the node below starts null until set.
        /// </summary>
        bool m_isGlEntityCreated;
        DRARINIXTreeNode m_MassSelectedNode = null;
        /// <summary>
        /// The count starts at zero.
        /// </summary>
        int m_EntityCnt = 0;
        MeasureAngleType eMeasureFeatureRedrawOption;
        bool isEntityPickMeasure;
        MeasureSubOption m_nSubOption;
        private LorlaLio.DRARINIXLabel MtlNotSetlabel;
    }

}
