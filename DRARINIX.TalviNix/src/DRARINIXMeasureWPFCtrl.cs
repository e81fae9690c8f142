/*
 * Runs a measuring panel for CAD, tessellation and point-cloud documents inside a feature frame,
 * using controls taken from a hosted WPF user control. Initialize wires those controls, sets pick
 * filters, colours and text size, and shows prompts for the active sub-option. Measured values are
 * stored in model units and only turned into display strings by multiplying with the document's
 * conversion factors. ReDraw rebuilds one GL display list from the dimension arrows or the
 * picked-point line, and it calls ChangeUnitsDynamically first so text and grid rows follow any
 * change of units or precision. End clears the selection, GL lists and geometry, and restores the
 * GL text size.
 */
using System;
using System.Linq;
using DRARINIX.MelveTor;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;
using DRARINIX.LorlaLio;
using System.Drawing;
using System.Collections;
using Infragistics.Win.UltraWinToolbars;
using DRARINIX.Drivers;
using System.Windows.Forms;
using System.Web.UI;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Controls;
using System.Windows;
using DRARINIX.TalviNix.WPFUserControls;
using System.Windows.Media;
using WindowsFormsIntegration = System.Windows.Forms.Integration;
using System.Windows.Input;
using DRARINIX.CybeLor;
namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureWPFCtrl : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {

        # region Member Variables

        private WindowsFormsIntegration.ElementHost elementHost1;
        /// <summary>
        /// Source of every WPF control reference copied in InitializeControlMembers; it must be
        /// built before Initialize runs.
        /// </summary>
        private WPFMeasureUC wpfmeasureUC;
        private WPFLabel MeasureLabel;
        private System.Windows.Controls.Primitives.Popup matpopup;

        private WPFButton CreateDimensionBtn;
        private WPFDataGrid MeasureDataGrid;
        private System.Windows.Controls.Grid applymatGrid;
        private WPFLabel applyMaterialLabel;        
        private WPFButton applyMaterialBtn;

        private string currSelMaterial = string.Empty;
        private string rootCatName = string.Empty;
        private string CatName = string.Empty;
        private string selMaterialName = string.Empty;
        /// <summary>
        /// Built in Initialize from the application data path plus "MyMaterialTypes.xml" and handed
        /// to both material helpers, so they share one file.
        /// </summary>
        private string m_myMaterialXmlPath = string.Empty;

        private string m_featSubOption = string.Empty;

        /// <summary>
        /// Cleared in ChangeUnitsDynamically whenever precision or a conversion factor changes,
        /// before the measure rows are written again.
        /// </summary>
        System.Collections.ArrayList measureInfoList = new System.Collections.ArrayList();
        /// <summary>
        /// The distances below are kept in model units; each formatting call multiplies by the
        /// length factor at that moment, so a unit change never changes the stored numbers.
        /// </summary>
        double m_dPtToPtDist = 0.0;
        double m_dShortDist = 0.0;
        double m_dCenterDist = 0.0;
        double m_dAngle = 0.0; // Angle in Radians not working Units
        double m_dDistance = 0.0;
        double m_dNormalDistance = 0.0;
        /// <summary>
        /// Cached length factor, angle factor and precision from the last rebuild; starting at zero
        /// makes the first ChangeUnitsDynamically call rebuild whenever the document factor is
        /// non-zero.
        /// </summary>
        private double m_dConversionFactor = 0.0;
        private double m_dAngleConversionFactor = 0.0;
        /// <summary>
        /// Two slots for the picked entities; ClearGLEntity removes each non-null slot from the
        /// document selection and nulls it, and the CAD3D redraw reads slot entries as Pair.
        /// </summary>
        object[] m_Measure2PntEnty = new object[2];
        double[] m_MousePicked3DPoint = new double[3];
        /// <summary>
        /// Saved in Initialize and put back after every text draw that sets m_dDimTextSize, so this
        /// feature's text size does not stay in GL.
        /// </summary>
        double m_dOriginalTextWidth = 0.0; //The text width at which drawing of gl text to take care of WCS scaling.
        /// <summary>
        /// One hundredth of the first tree node's bounding-box diagonal; a box from (0,0,0) to
        /// (30,40,0) has diagonal 50, giving 0.5. It stays 0 when that node is not a
        /// DRARINIXTreeNode, and then the text size is not changed.
        /// </summary>
        double m_dDimTextSize = 0.0;

        /// <summary>
        /// Formatted text for the picked-point measure, drawn next to the second point by
        /// EntityPickMeasureRedraw.
        /// </summary>
        private string m_DimMsg;
        private string m_ShtDistDimMsg;
        private string m_AngleDimMsg;

        /// <summary>
        /// Unit names cached from the document; ChangeUnitsDynamically compares zero-value messages
        /// against them before it refreshes them, so they hold the previous unit during that
        /// comparison.
        /// </summary>
        string mLinearDimString = "";
        string mAngleDimString = "";
        string mNormalDistDimString = "";

        EsTransfMatrix m_FirstEntTransf = null;
        EsTransfMatrix m_SecondEntTransf = null;
        /// <summary>
        /// Filled by DoMeasureGlStuff: the two extension-line starts are copies of the picked
        /// points, and the direction is the unit vector computed from them.
        /// </summary>
        double[] m_DimLineDirection = null;
        double[] m_ExtLine1_StartPnt = null;
        double[] m_ExtLine2_StartPnt = null;

        double[] m_DimAngLineStatPoint = null;
        double[] m_DimAngLineEndPoint = null;

        double[] m_AngExtLine1_StartPnt = null;
        double[] m_AngExtLine1_EndPnt = null;
        double[] m_AngExtLine2_StartPnt = null;
        double[] m_AngExtLine2_EndPnt = null;

        /// <summary>
        /// Centre-distance state; with type AXIS_ONLY the axis list is drawn and a row is shown
        /// even without a centre arrow. End releases it.
        /// </summary>
        CenterDistParams mCtrDistParams = null;

        /// <summary>
        /// m_dimArrow serves the edge measure and the other three serve the two-entity measures;
        /// each is shown in ReDraw and gets new text in ChangeUnitsDynamically.
        /// </summary>
        private DRARINIXDimensionArrow m_dimArrow = null;
        private DRARINIXDimensionArrow m_dimCntrArrow = null;
        private DRARINIXDimensionArrow m_dimPt2PtArrow = null;
        private DRARINIXDimensionArrow m_dimShrtDistArrow = null;

        /// <summary>
        /// Row and drawing colours per measure type, set in Initialize and passed with each grid
        /// row.
        /// </summary>
        System.Drawing.Color mColorPt2Pt;
        System.Drawing.Color mColorCntrDist;
        System.Drawing.Color mColorShrtDist;
        System.Drawing.Color mColorAngle;
        System.Drawing.Color mColorNormalDist;

        /// <summary>
        /// GL list for the centre axes; the -1 start value is cast to uint, so IsGLList guards both
        /// calling and deleting it.
        /// </summary>
        private int m_glCntrAxisList = -1;

        /// <summary>
        /// Bit flags tested with &amp; against Angle, CenterToCenter, PointToPoint and
        /// ShortestDistance; several can be set at once and each decides whether its drawing
        /// appears and whether its row is checked.
        /// </summary>
        private MeasureType m_nMeasureSelection = MeasureType.m_nMaskFlag;
        private int m_iDocumentPrecession = 0;

        /// <summary>
        /// ReDraw builds nothing while this is false, and ClearGLEntity clears the feature display
        /// node only when it is true.
        /// </summary>
        private bool m_isGlEntityCreated = false;
        /// <summary>
        /// Set to the first tree node for point-cloud documents.
        /// </summary>
        private DRARINIXTreeNode m_MassSelectedNode = null;
        System.Windows.Forms.ColorDialog colorDlg = new System.Windows.Forms.ColorDialog();
        /// <summary>
        /// Count of entities picked so far: 1 switches the prompt to the second entity, and grid
        /// rows are only rewritten when it is 0.
        /// </summary>
        private int m_EntityCnt = default(int);

        /// <summary>
        /// Chooses between angular and face-angle drawing when the Angle flag is set.
        /// </summary>
        private MeasureAngleType eMeasureFeatureRedrawOption = MeasureAngleType.None;

        /// <summary>
        /// When true, ReDraw draws the picked-point line, markers and text instead of the dimension
        /// arrows.
        /// </summary>
        private bool isEntityPickMeasure = false;

        /// <summary>
        /// Selects the branch taken in both ReDraw and ChangeUnitsDynamically.
        /// </summary>
        MeasureSubOption m_nSubOption = MeasureSubOption.None;
        private System.ComponentModel.IContainer components;
        private ArrayList m_aPointList = new ArrayList();

        String materialName = "";

        #endregion Member Variables

        #region Constructor

        public DRARINIXMeasureWPFCtrl()
        {
            InitializeComponent();
            // The panel has no OK, Cancel or help buttons of its own.
            Ok.Visible = false;
            Cancel.Visible = false;
            helpButton.Visible = false;
            // Later code unboxes these three keys with direct casts, so they must stay present;
            // the optional "Distance" key is always checked with ContainsKey first.
            FeatureSubOption.Add("Length/Radius", false);
            FeatureSubOption.Add("Volume/Weight", false);
            FeatureSubOption.Add("Distance/Angle", false);
            eMeasureFeatureRedrawOption = MeasureAngleType.None;
        }

        /// <summary>
        /// Sets up the panel for the current document. Control references must be wired before
        /// ValidateFeatureControls touches them, and the text width is saved before any drawing
        /// changes it.
        /// </summary>
        public void Initialize()
        {
            InitializeControlMembers();
            if ( Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
            {
                // Point-cloud and tessellation documents get different pick filters; other
                // document types keep the existing filter.
                SetPickFilter(225);
                m_MassSelectedNode = CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
            }
            if (Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
            {
                SetPickFilter(14);
            }
            m_dOriginalTextWidth = DRARINIX.DisplayUtility.GlUtility.GL3DTextWidth;
         
            // A default Box3D is used when the first tree node is not a DRARINIXTreeNode, and then
            // m_dDimTextSize is left unchanged.
            Box3D Box = new Box3D();
            if (CADDocument.GetTree().Nodes[0] is DRARINIXTreeNode)
            {
                Box = (CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode).GetNodeBoundingBox();
                m_dDimTextSize = MathUtil.Vector.Distance(new double[] { Box.xmax, Box.ymax, Box.zmax }, new double[] { Box.xmin, Box.ymin, Box.zmin }) / 100.0;
            }
            mColorPt2Pt = System.Drawing.Color.Red;
            mColorCntrDist = System.Drawing.Color.Yellow;
            mColorShrtDist = System.Drawing.Color.Lime;
            mColorAngle = System.Drawing.Color.Blue;
            mColorNormalDist = System.Drawing.Color.WhiteSmoke;
            if (CADDocument != null)
            {
                mLinearDimString = CADDocument.GetDocumentDisplayUnitAsString();
                mAngleDimString = CADDocument.GetDocumentDisplayAngularUnitAsString();
            }
            // The same XML path goes to the materials utility and the material explorer tree, so
            // both read and write one file.
            m_myMaterialXmlPath = DRARINIX.EnSuiteUIUtility.GeneralUtility.GetApplicationDataPath(CADDocument.MainApplication.GetApplicationName(), "MyMaterialTypes.xml");
            DRARINIX.EnSuiteUIUtility.MaterialsUtility.SetMyMaterialTypesXmlPath(m_myMaterialXmlPath);
            DRARINIXApplyMaterial.MaterialExplorerTree.SetMyMaterialsXmlPath(m_myMaterialXmlPath);
            ValidateFeatureControls();
            
        }

        /// <summary>
        /// Copies the WPF control references and attaches their handlers. Calling it more than once
        /// would attach each handler again.
        /// </summary>
        private void InitializeControlMembers()
        {
            MeasureLabel = wpfmeasureUC.MeasureLabel;
            matpopup = wpfmeasureUC.MaterialPopup;
            matpopup.MouseLeave += Matpopup_MouseLeave;
            CreateDimensionBtn = wpfmeasureUC.CreateDimensionBtn;
            CreateDimensionBtn.Click += CreateDimensionBtn_Click;

            MeasureDataGrid = wpfmeasureUC.MeasureGrid;
            MeasureDataGrid.PreviewMouseRightButtonDown += MeasureDataGrid_PreviewMouseRightButtonDown;
            applymatGrid = wpfmeasureUC.ApplyMaterialGrid;
            applyMaterialLabel = wpfmeasureUC.ApplyMaterialLabel;
            applyMaterialBtn = wpfmeasureUC.ApplyMaterialBtn;
            applyMaterialBtn.Click += ApplyMaterialBtn_Click;
        }

        private void Matpopup_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Controls.Primitives.Popup popup = sender as System.Windows.Controls.Primitives.Popup;
            if (popup != null)
            {
                // StaysOpen is cleared before closing, so the popup shuts when the pointer leaves
                // and is not held open by it.
                popup.StaysOpen = false;
                popup.IsOpen = false;
            }
        }

        /// <summary>
        /// Sets prompts and hides panels for the first sub-option that is true, checked in this
        /// order: Distance/Angle, Length/Radius, Volume/Weight, then the optional Distance key.
        /// Nothing changes when the document has no parent document.
        /// </summary>
        private void ValidateFeatureControls()
        {
            if (CADDocument.ParentDocument != null)
            {
                if ((bool)FeatureSubOption["Distance/Angle"])
                {
                    CreateDimensionBtn.Visibility = Visibility.Collapsed;
                    applymatGrid.Visibility = Visibility.Collapsed;
                    MeasureLabel.Content = "Select first Entity";
                    // After one pick the prompt moves on to the second entity.
                    if (m_EntityCnt == 1)
                        MeasureLabel.Content = "Select second entity";


                }
                else if ((bool)FeatureSubOption["Length/Radius"])
                {
                    CreateDimensionBtn.Visibility = Visibility.Collapsed;
                    MeasureLabel.Content = "Select an Edge";
                    MeasureLabel.Visibility = Visibility.Visible;
                    MeasureDataGrid.Visibility = Visibility.Collapsed;
                    applymatGrid.Visibility = Visibility.Collapsed;

                }
                else if ((bool)FeatureSubOption["Volume/Weight"])
                {
                    CreateDimensionBtn.Visibility = Visibility.Collapsed;
                    MeasureLabel.Content = "Select a body";                   
                    applymatGrid.Visibility = Visibility.Collapsed;
                }
                else if (FeatureSubOption.ContainsKey("Distance"))
                {
                    if ((bool)FeatureSubOption["Distance"])
                    {
                        CreateDimensionBtn.Visibility = Visibility.Collapsed;
                        applymatGrid.Visibility = Visibility.Collapsed;
                        MeasureLabel.Content = "Select first Entity";
                        if (m_EntityCnt == 1)
                            MeasureLabel.Content = "Select second entity";

                    }

                }
            }

        }
        #endregion Constructor

        #region Select UI Element Events

        #endregion Select UI Element Events

        #region Private Member Functions
        /// <summary>
        /// Order matters: arrows are cleared first, then each picked entity is removed from the
        /// selection and its slot nulled, then the display node is cleared only if one was built,
        /// and last all highlights and selections are dropped.
        /// </summary>
        private void ClearGLEntity()
        {
            ClearDimArrow(this.m_dimArrow);
            ClearDimArrow(this.m_dimPt2PtArrow);
            ClearDimArrow(this.m_dimShrtDistArrow);
            ClearDimArrow(this.m_dimCntrArrow);
            for (int index = 0; index < m_Measure2PntEnty.GetLength(0); index++)
            {
                if (m_Measure2PntEnty[index] != null)
                {
                    CADDocument.RemoveSelectedEntity(m_Measure2PntEnty[index]);
                    m_Measure2PntEnty[index] = null;
                }
            }
            if (m_isGlEntityCreated)
            {
                ClearFeatureDisplayNode();
            }
            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();

        }

        /// <summary>
        /// Copies the first three coordinates of each point into reused arrays, allocating them
        /// only on first use, and then derives the dimension-line direction from the two copies.
        /// </summary>
        private void DoMeasureGlStuff(double[] FirstEntity, double[] SecondEntity, double dRefDistance)
        {
            if (m_ExtLine1_StartPnt == null)
            {
                m_ExtLine1_StartPnt = new double[3];
            }
            if (m_ExtLine2_StartPnt == null)
            {
                m_ExtLine2_StartPnt = new double[3];
            }

            for (int index = 0; index < 3; index++)
            {
                m_ExtLine1_StartPnt[index] = FirstEntity[index];
                m_ExtLine2_StartPnt[index] = SecondEntity[index];
            }
            if (m_DimLineDirection == null)
            {
                m_DimLineDirection = new double[3];
            }

            MathUtil.Vector.FindUnitVector(m_ExtLine1_StartPnt, m_ExtLine2_StartPnt, m_DimLineDirection);
        }

        /// <summary>
        /// The caller passes a value that is already converted, such as m_dPtToPtDist *
        /// LengthConversionFactor; 2.0 model units with factor 25.4 gives 50.8 before rounding to
        /// document precision, and the unit name follows after a space.
        /// </summary>
        private void GetDimInStringFormat(double MeasureValue, ref string MeasureString)
        {
            MeasureString = EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(MeasureValue, CADDocument.GetDocumentPrecession()) + " " + CADDocument.GetDocumentDisplayUnitAsString();
        }

        private void GetAngDimInStringFormat(double MeasureValue, ref string MeasureString)
        {
            MeasureString = EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(MeasureValue, CADDocument.GetDocumentPrecession()) + " " + CADDocument.GetDocumentDisplayAngularUnitAsString();
        }

        /// <summary>
        /// Builds "label : x , y , z" with each coordinate converted and rounded, and no unit name.
        /// An empty label gives an empty string, and a null array leaves only "label : ".
        /// </summary>
        private void GetDimInStringFormat(double[] MeasureValue, string l_sDisplayMsg, ref string MeasureString)
        {
            MeasureString = "";
            if (l_sDisplayMsg.Length == 0)
                return;
            MeasureString = l_sDisplayMsg;
            MeasureString += " : ";
            if (MeasureValue != null)
            {
                double LengthConversionFactor = CADDocument.GetDisplayConverFactor();
                MeasureString += EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(MeasureValue[0] * LengthConversionFactor, CADDocument.GetDocumentPrecession());
                MeasureString += " , ";
                MeasureString += EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(MeasureValue[1] * LengthConversionFactor, CADDocument.GetDocumentPrecession());
                MeasureString += " , ";
                MeasureString += EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(MeasureValue[2] * LengthConversionFactor, CADDocument.GetDocumentPrecession());
            }
        }

        #endregion Private Member Functions

        #region Callback Functions

        public string GetSubToolbar()
        {
            // A sub-toolbar name is returned only for CAD3D, tessellation and point-cloud
            // documents, and null otherwise.
            if (Document.GetDocumentType() == DOCUMENTTYPE.CAD3D || Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION || Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
            {
                return "Measure SubToolbar";
            }
            return null;
        }

        public bool ShowSubToolbar()
        {
            return false;
        }

        /// <summary>
        /// GetDisplayTitle: This function will returns the title of the CAD feature user-interface.
        /// </summary>
        /// <returns></returns>
        public string GetDisplayTitle()
        {
            return "DRARINIXMeasure";
        }
        /// <summary>
        /// Panel height for the active option: 170 for the distance options, 100 for Length/Radius,
        /// 195 for Volume/Weight, and 170 when none of these apply, point clouds included.
        /// </summary>
        public int GetFeatureUIHeight()
        {

            short DocType;
            DocType = Document.GetDocumentType();

            if (DocType == DOCUMENTTYPE.CAD3D || DocType == DOCUMENTTYPE.TESSELATION)
            {
                if (DocType == DOCUMENTTYPE.CAD3D && (bool)FeatureSubOption["Distance/Angle"])
                    return 170;
                else if (DocType == DOCUMENTTYPE.TESSELATION && FeatureSubOption.ContainsKey("Distance") && (bool)FeatureSubOption["Distance"])
                    return 170;
                else if ((bool)FeatureSubOption["Length/Radius"])
                    return 100;
                else if ((bool)FeatureSubOption["Volume/Weight"])
                    return 195;
            }
            else if (DocType == DOCUMENTTYPE.POINTCLOUD)
            {
                if (FeatureSubOption.ContainsKey("Distance"))
                {
                    return 170;
                }             
            }
            return 170;
        }
        public string GetFeatureName()
        {
            return "DRARINIXMeasure";
        }
        public string GetFeatureType()
        {
            return "DRARINIXMeasure";
        }

        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// Resets the feature when it closes. The GL text size is restored before the saved width
        /// is zeroed, and the centre-axis list is deleted only if GL still reports it as a list.
        /// </summary>
        public void End()
        {
            ClearGLEntity();
            m_isGlEntityCreated = false;
            m_EntityCnt = 0;
            m_Measure2PntEnty = null;
            m_DimLineDirection = null;
            m_ExtLine1_StartPnt = null;
            m_ExtLine2_StartPnt = null;

            DisplayUtility.GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            m_dOriginalTextWidth = 0.0;
            m_DimAngLineStatPoint = null;
            m_DimAngLineEndPoint = null;
            m_AngExtLine1_StartPnt = null;
            m_AngExtLine1_EndPnt = null;
            m_AngExtLine2_StartPnt = null;
            m_AngExtLine2_EndPnt = null;
            m_FirstEntTransf = null;
            m_SecondEntTransf = null;
            if (mCtrDistParams != null)
            {
                mCtrDistParams.ReleaseMemory();
                mCtrDistParams = null;
            }
            colorDlg = null;


            m_DimMsg = "";
            m_ShtDistDimMsg = "";
            m_AngleDimMsg = "";
            mLinearDimString = "";
            mAngleDimString = "";

            if (GlUtility.IsGLList((uint)m_glCntrAxisList))
            {
                GlUtility.DeleteGLList((uint)m_glCntrAxisList);
            }
            m_MousePicked3DPoint = null;
            m_aPointList.Clear();
        }

        /// <summary>
        /// Draws the line between the two picked points with X markers and the measure text. The
        /// current GL line width is read first so it can be restored after the thin line.
        /// </summary>
        private void EntityPickMeasureRedraw()
        {
            gl.Color4d(0.0, 0.0, 1.0, 1.0);
            double[] lineWidth = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, lineWidth);
            gl.LineWidth(0.5f);
            float[] fColor = new float[3] { 1.0f, 0, 0 };
            if (m_ExtLine1_StartPnt != null || m_ExtLine2_StartPnt != null)
            {
                DisplayUtility.GlUtility.DrawLine(m_ExtLine1_StartPnt, m_ExtLine2_StartPnt);
                // For CAD3D documents, DrawXMarkForPS draws its own marks, and a point marker is
                // added only where the picked Pair's first value is not a vertex.
                if (this.Document.GetDocumentType() == DOCUMENTTYPE.CAD3D)
                {
                    DrawXMarkForPS(fColor);

                    if (m_Measure2PntEnty[0] != null &&
                        PsUtility.IsVertex((int)((Pair)m_Measure2PntEnty[0]).First) == false)
                        DisplayUtility.GlUtility.DrawXMark(m_ExtLine1_StartPnt, fColor);
                    if (m_Measure2PntEnty[1] != null &&
                        PsUtility.IsVertex((int)((Pair)m_Measure2PntEnty[1]).First) == false)
                        DisplayUtility.GlUtility.DrawXMark(m_ExtLine2_StartPnt, fColor);
                }
                else
                {
                    if (m_Measure2PntEnty[0] != null)
                        DisplayUtility.GlUtility.DrawXMark(m_ExtLine1_StartPnt, fColor);
                    if (m_Measure2PntEnty[1] != null)
                        DisplayUtility.GlUtility.DrawXMark(m_ExtLine2_StartPnt, fColor);
                }
                double[] GlTextPoint;
                GlTextPoint = new double[3];
                // The text anchor is the second point moved 6 units right and 6 up in screen
                // space, then converted back to world coordinates, so the offset looks the same at
                // any zoom.
                DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(m_ExtLine2_StartPnt, GlTextPoint);
                GlTextPoint[0] = GlTextPoint[0] + 6;
                GlTextPoint[1] = GlTextPoint[1] + 6;
                double[] worldPoint = new double[3];
                DisplayUtility.GlUtility.ConvertScreenPntToGlPnt(GlTextPoint, worldPoint);
                float[] fTextColor = new float[] { 0, 0, 0, 1 };
                Draw3DText(worldPoint, m_DimMsg, fTextColor);
                fTextColor = null;
                gl.LineWidth((float)lineWidth[0]);
                lineWidth = null;
                GlTextPoint = null;
                worldPoint = null;
                fColor = null;
                return;
            }
        }
        /// <summary>
        /// Draws text facing the viewer, using a transform built from the current view, up and
        /// right vectors. It is sized by m_dDimTextSize when positive, and the saved width is
        /// restored afterwards. An empty message draws nothing.
        /// </summary>
        private void Draw3DText(double[] GlTextPoint, string sDimMsg, float[] fColor)
        {
            if (sDimMsg == "")
                return;
            double[] d3ViewDirection = new double[3];
            double[] dUpVector = new double[3];
            double[] dRightVector = new double[3];
            double[] TransfMatrix = null;
            DisplayUtility.GlUtility.GetCurrentTransformation(ref d3ViewDirection, ref dUpVector, ref dRightVector);
            DisplayUtility.GlUtility.Set3DTextTransfMatrix(GlTextPoint, d3ViewDirection, dUpVector, dRightVector, ref TransfMatrix);
            if (m_dDimTextSize > 0)
                DisplayUtility.GlUtility.SetGlTextSize(m_dDimTextSize);
            DisplayUtility.GlUtility.Draw3DAnnotationNotes(GlTextPoint, fColor, sDimMsg, TransfMatrix, d3ViewDirection);
            DisplayUtility.GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            d3ViewDirection = null;
            dUpVector = null;
            dRightVector = null;
            TransfMatrix = null;
        }
        /// <summary>
        /// The old list is deleted before the early return, so stale graphics vanish even when
        /// nothing is measured. Units are refreshed before the new list opens, and GlSettingsON/OFF
        /// and CreateNewList/EndList stay paired.
        /// </summary>
        public void ReDraw()
        {
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);

            if (!m_isGlEntityCreated)
                return;
            ChangeUnitsDynamically(eMeasureFeatureRedrawOption);
            GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);
            GlUtility.GlSettingsON();
            bool bIsEdgeMeasure = false;
            switch (m_nSubOption)
            {
                case MeasureSubOption.None:
                    {
                        // Without a sub-option, only point-cloud and tessellation documents draw
                        // anything: either the picked-point view or the point-to-point arrow.
                        if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD || Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
                        {
                            if (isEntityPickMeasure)
                                EntityPickMeasureRedraw();
                            else
                            {
                                if (m_dimPt2PtArrow != null)
                                    m_dimPt2PtArrow.ShowDimensionArrow();
                            }
                        }
                        break;
                    }
                case MeasureSubOption.TwoEntities:
                    {
                        if (isEntityPickMeasure)
                            EntityPickMeasureRedraw();
                        else
                        {
                            // Each enabled measure type draws its own item, so several dimensions
                            // can share one list.
                            if ((m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle)
                            {
                                switch (eMeasureFeatureRedrawOption)
                                {
                                    case MeasureAngleType.None:
                                        break;
                                    case MeasureAngleType.Anglular:
                                        AngularRedraw();
                                        break;
                                    case MeasureAngleType.FaceAngle:
                                        FaceAngularRedraw();
                                        break;
                                }

                            }
                            if ((m_nMeasureSelection & MeasureType.CenterToCenter) == MeasureType.CenterToCenter)
                            {
                                // Axes are drawn either with a centre arrow or for an AXIS_ONLY
                                // result that has no arrow; the arrow is then added only if it
                                // exists.
                                if (m_dimCntrArrow != null ||
                                    (mCtrDistParams != null && mCtrDistParams.mCntDistType == CenterDistParams.CenterDistType.AXIS_ONLY))
                                {
                                    if (GlUtility.IsGLList((uint)m_glCntrAxisList))
                                    {
                                        GlUtility.CallList((uint)m_glCntrAxisList);
                                    }
                                    if (m_dimCntrArrow != null)
                                    {
                                        m_dimCntrArrow.ShowDimensionArrow();
                                    }
                                }
                            }
                            if ((m_nMeasureSelection & MeasureType.PointToPoint) == MeasureType.PointToPoint)
                            {
                                if (m_dimPt2PtArrow != null)
                                {
                                    m_dimPt2PtArrow.ShowDimensionArrow();
                                }
                            }
                            if ((m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance)
                            {
                                if (m_dimShrtDistArrow != null)
                                {
                                    m_dimShrtDistArrow.ShowDimensionArrow();
                                }
                            }
                        }
                        break;
                    }
                case MeasureSubOption.EdgeMeasure:
                    {
                        if (m_dimArrow != null)
                        {
                            m_dimArrow.ShowDimensionArrow();
                        }
                        break;
                    }
                // The mass option draws nothing; its results are handled through
                // ComputeMassProperties.
                case MeasureSubOption.Mass:
                    {
                        break;
                    }
            }
            if (bIsEdgeMeasure)
                gl.LineWidth((float)1);
            GlUtility.GLSettingsOFF();
            GlUtility.EndList();
        }

        /// <summary>
        /// Rebuilds dimension strings and grid rows only when precision or either conversion factor
        /// differs from the cached values; otherwise only the temporary text size is set and then
        /// restored. The cached factors are updated after the switch.
        /// </summary>
        private void ChangeUnitsDynamically(MeasureAngleType MeasuretypeOption)
        {
            double LengthConversionFactor = 0.0;
            double AngleConversionFactor = 0.0;
            int iUnitPrecession = 3;

            AngleConversionFactor = CADDocument.GetAngularDisplayConverFactor();
            LengthConversionFactor = CADDocument.GetDisplayConverFactor();
            iUnitPrecession = CADDocument.GetDocumentPrecession();
            double dDimension = m_dPtToPtDist;
            // Dimension strings created while updating arrows use the dimension text size; the
            // saved width is restored at the end of the method.
            if (m_dDimTextSize > 0)
                DisplayUtility.GlUtility.SetGlTextSize(m_dDimTextSize);
            if (m_iDocumentPrecession != iUnitPrecession ||
                m_dConversionFactor != LengthConversionFactor ||
                m_dAngleConversionFactor != AngleConversionFactor)
            {
                measureInfoList.Clear();
                switch (m_nSubOption)
                {
                    case MeasureSubOption.None:
                        {
                            if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD || Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
                            {
                                if (m_dPtToPtDist > 0.0 && m_dimPt2PtArrow != null)
                                {
                                    string str = "";
                                    GetDimInStringFormat((m_dPtToPtDist * LengthConversionFactor), ref str);
                                    m_dimPt2PtArrow.UpdateDimensionString(str);
                                }
                                // The picked-point path formats m_DimMsg from the point-to-point
                                // distance and returns, so the precision and angle caches and the
                                // text-size restore below are not reached on this path.
                                if (isEntityPickMeasure)
                                {
                                    m_dConversionFactor = LengthConversionFactor;
                                    GetDimInStringFormat((dDimension * m_dConversionFactor), ref m_DimMsg);
                                    CreateMeasureDisplayItemNode(dDimension);
                                    return;
                                }
                            }
                            break;
                        }
                    case MeasureSubOption.TwoEntities:
                        {
                            if (m_dPtToPtDist > 0.0 && m_dimPt2PtArrow != null)
                            {
                                string sPointDim = "";
                                GetDimInStringFormat((m_dPtToPtDist * LengthConversionFactor), ref sPointDim);
                                m_dimPt2PtArrow.UpdateDimensionString(sPointDim);
                                // Rows are written only once no entity is pending, that is, after
                                // both picks.
                                if (m_EntityCnt == 0)
                                {
                                    bool isChecked = ((m_nMeasureSelection & MeasureType.PointToPoint) == MeasureType.PointToPoint);
                                    SetValueToRow(isChecked, "Point to Point", sPointDim, mColorPt2Pt);
                                }

                            }
                            if (m_dCenterDist > 0.0 && m_dimCntrArrow != null)
                            {
                                string Dim2 = "";
                                GetDimInStringFormat(m_dCenterDist * LengthConversionFactor, ref Dim2);
                                m_dimCntrArrow.UpdateDimensionString(Dim2);
                                if (m_EntityCnt == 0)
                                {
                                    bool isChecked = ((m_nMeasureSelection & MeasureType.CenterToCenter) == MeasureType.CenterToCenter);
                                    SetValueToRow(isChecked, "Center Distance", Dim2, mColorCntrDist);
                                }
                            }
                            else if (m_dCenterDist == 0.0 &&
                                mCtrDistParams != null &&
                                mCtrDistParams.mCntDistType == CenterDistParams.CenterDistType.AXIS_ONLY)
                            {
                                string DimM = "";
                                GetDimInStringFormat(m_dCenterDist * LengthConversionFactor, ref DimM);
                                if (m_EntityCnt == 0)
                                {
                                    bool isChecked = ((m_nMeasureSelection & MeasureType.CenterToCenter) == MeasureType.CenterToCenter);
                                    SetValueToRow(isChecked, "Center Distance", DimM, mColorCntrDist);
                                }
                            }
                            if (m_dNormalDistance > 0.0)
                            {
                                string DimNormalDist = "";
                                GetDimInStringFormat(m_dNormalDistance * LengthConversionFactor, ref DimNormalDist);
                            }

                            if (m_dShortDist > 0.0 && m_dimShrtDistArrow != null)
                            {
                                string Dim3 = "";
                                GetDimInStringFormat((m_dShortDist * LengthConversionFactor), ref Dim3);
                                m_dimShrtDistArrow.UpdateDimensionString(Dim3);
                                if (m_EntityCnt == 0)
                                {
                                    bool isChecked = ((m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance);
                                    SetValueToRow(isChecked, "Shortest Distance", Dim3, mColorShrtDist);
                                }
                            }
                            else if (m_ShtDistDimMsg != "")
                            {
                                if (m_ShtDistDimMsg == ("0 " + mLinearDimString))
                                {
                                    GetDimInStringFormat((m_dShortDist * LengthConversionFactor), ref m_ShtDistDimMsg);
                                }
                                if (m_EntityCnt == 0)
                                {
                                    bool isChecked = ((m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance);
                                    SetValueToRow(isChecked, "Shortest Distance", m_ShtDistDimMsg, mColorShrtDist);
                                }
                            }
                            // Any non-zero angle, negative included, is converted from radians
                            // with the angle factor; a zero angle follows the same message rule as
                            // the shortest distance.
                            if (m_dAngle != 0.0)
                            {
                                GetAngDimInStringFormat(m_dAngle * AngleConversionFactor, ref m_AngleDimMsg);
                                if (m_EntityCnt == 0)
                                {
                                    bool isChecked = ((m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle);
                                    SetValueToRow(isChecked, "Angle", m_AngleDimMsg, mColorAngle);
                                }
                            }
                            else if (m_AngleDimMsg != "")
                            {
                                if (m_AngleDimMsg == ("0 " + mAngleDimString))
                                {
                                    GetAngDimInStringFormat(m_dAngle * AngleConversionFactor, ref m_AngleDimMsg);
                                }
                                if (m_EntityCnt == 0)
                                {
                                    bool isChecked = ((m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle);
                                    SetValueToRow(isChecked, "Angle", m_AngleDimMsg, mColorAngle);
                                }
                            }
                            // Pushes the rebuilt rows to the grid after all measure types are
                            // processed.
                            Set_Info_to_Grid();
                            if (isEntityPickMeasure)
                            {
                                m_dConversionFactor = LengthConversionFactor;
                                GetDimInStringFormat((dDimension * m_dConversionFactor), ref m_DimMsg);
                                CreateMeasureDisplayItemNode(dDimension);
                                return;
                            }
                            break;
                        }
                    case MeasureSubOption.EdgeMeasure:
                        {
                            if (m_dDistance > 0.0 && m_dimArrow != null)
                            {
                                string measureMsg = "";
                                GetDimInStringFormat((m_dDistance * LengthConversionFactor), ref measureMsg);
                                m_dimArrow.UpdateDimensionString(measureMsg);
                                // Marks the edge measure as drawable so ReDraw builds its list.
                                dDimension = m_dDistance;
                                m_isGlEntityCreated = true;
                            }
                            break;
                        }
                    case MeasureSubOption.Mass:
                        {
                            // Mass results are recomputed so they appear in the new units.
                            ComputeMassProperties();
                            break;
                        }
                }
                // Caching these stops later redraws from rebuilding until the document units or
                // precision change again.
                m_dConversionFactor = LengthConversionFactor;
                m_iDocumentPrecession = iUnitPrecession;
                m_dAngleConversionFactor = AngleConversionFactor;
                if (CADDocument != null)
                {
                    mLinearDimString = CADDocument.GetDocumentDisplayUnitAsString();
                    mAngleDimString = CADDocument.GetDocumentDisplayAngularUnitAsString();
                }
            }
            if (m_dOriginalTextWidth > 0)
                DisplayUtility.GlUtility.SetGlTextSize(m_dOriginalTextWidth);
        }
        #endregion Callback Functions
        #region Properties

        /// <summary>
        /// Each read returns a new delegate bound to PickedEntity, which the host calls when an
        /// entity is picked.
        /// </summary>
        public OnPickSelected pickProperty
        {
            get
            {
                return new OnPickSelected(PickedEntity);

            }
        }
        #endregion Properties
    }
}
