/*
 * Computes an oriented bounding box around a chosen model, component, part or body and draws it as
 * translucent faces, edges, axis arrows and dimension labels, either through the fixed-function
 * OpenGL path (ReDraw) or the core-profile path (Redraw_CoreProfile). Picks, tree selections, the
 * combo boxes, the sliders and the two tabs all lead into ShowBBox, which gets two orthogonal
 * directions from the chosen C-Sys or from the two direction controls and passes them to
 * ComputeBBoxFor2Dirs. That method fills m_BBoxPoints with eight corners, sets m_DirX, m_DirY and
 * m_DirZ, picks a bottom corner and turns the axes to point into the box. The redraw methods then
 * turn the corners into dimension and volume text through GetBoundBoxInfo and render everything.
 * The m_bIsValuesModified flag marks that text as stale until the next redraw rebuilds it, and
 * Initialize must run first because it loads unit settings, fills the combo boxes and selects the
 * starting tab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using DRARINIX.DisplayUtility;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using DRARINIX.OpenGL;
using DRARINIX.DisplayComponent;
using DRARINIX.CoreProfileDisplayUtility;
using Infragistics.Win.UltraWinTree;
using Vector = DRARINIX.MathUtil.Vector;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// The Bounding Box feature computes the smallest box that contains the selected 
    /// assembly/model/component/part. Bounding Box is computed with respect to the 
    /// Global Coordinate System, to a user-defined system or to two specified directions.
    /// The computed box dimensions and volume are displayed.
    /// 
    /// Bounding Box will be computed based on the bounding box property of PS bodies 
    /// or tessellated body based on the selected option.
    /// When part is selected bounding box will be computed based on only that part.
    /// When component is selected bounding box for all parts along with
    /// Global Axis (component as root) will be computed.
    /// </summary>
    /// 
    public partial class WPFBoundingBox : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {

        #region enum

        private enum VectorDir
        {
            X_HORIZONTAL,
            Y_HORIZONTAL,
            Z_HORIZONTAL,
        }

        private enum CoordPtSide
        {
            LEFT,
            RIGHT,
        }

        /// <summary>
        /// Tells PickedEntities and FillSpecifiDirUI where a pick goes: Entity makes the pick the
        /// box target, while XDirection and ZDirection send it to the matching direction control.
        /// FocusInfoEvent sets this from the control that gained focus, and a successful ShowBBox
        /// puts it back to Entity.
        /// </summary>
        private enum MouseFocus
        {
            Entity,
            XDirection,
            ZDirection,
            CSys,
        }

        /// <summary>
        /// enum SELCSYS, SELDIR
        /// default is SELCSYS
        /// </summary>
        public enum BoxComputationType
        {
            /// <summary>
            /// enum variable SELCSYS
            /// </summary>
            SELCSYS = 1,
            /// <summary>
            /// enum variable SELDIR
            /// </summary>
            SELDIR = 2
        };

        #endregion

        #region Fields

        /// <summary>
        /// X-Direction unit vector [1, 0, 0].
        /// </summary>
        private double[] m_DirX = { 1.0, 0.0, 0.0 };
        /// <summary>
        /// Y-Direction unit vector [0, 1, 0].
        /// </summary>
        private double[] m_DirY = { 0.0, 1.0, 0.0 };
        /// <summary>
        /// Z-Direction unit vector [0, 0, 1].
        /// </summary>
        private double[] m_DirZ = { 0.0, 0.0, 1.0 };

        /// <summary>
        /// This is a flag variable that tracks Box information.
        /// </summary>
        private bool m_bIsValuesModified = true;

        /// <summary>
        /// This is a flag variable that tracks whether to draw Box on UI.
        /// </summary>
        private bool m_bNeedBoxDisplay = true;

        /// <summary>
        /// stores vector sequence starting from Box center.
        /// </summary>
        private ArrayList m_BBoxVectors = new ArrayList();
        /// <summary>
        /// stores Box points
        /// </summary>
        private ArrayList m_BBoxPoints = new ArrayList();

        /// <summary>
        /// Dimension labels built by GetBoundBoxInfo in the form "X: &lt;rounded value&gt;
        /// &lt;units&gt;". Each one stays null when its dimension is within BBoxTolValue of zero.
        /// Draw3DTextinHorizontalDirection draws them, and BoundingBoxXYZValues returns them.
        /// </summary>
        private string m_StrDirX;
        private string m_StrDirY;
        private string m_StrDirZ;
        /// <summary>
        /// Box volume text, ending in " square " units for a flat box or " cubic " units otherwise.
        /// It is null until GetBoundBoxInfo runs and is set back to null by ClearVolumeEditBBox,
        /// which checks it to decide whether the edit boxes need clearing.
        /// </summary>
        private string m_strVolume;
        /// <summary>
        /// Part volume text, or an empty string when the part volume is not positive;
        /// ClearVolumeEditBBox sets it back to null.
        /// </summary>
        private string m_sPartVolume;
        /// <summary>
        /// Scratch array that the BoundingBoxXYZValues getter replaces on every call, so a caller
        /// that holds an earlier array does not see later values.
        /// </summary>
        private string[] BBoxXYZValues;

        /// <summary>
        /// Part volume in document units as returned by the volume routines; GetBoundBoxInfo
        /// applies the cube of m_dLinearConversionFact only when it builds the text. The box volume
        /// below is the product of dimensions that are already converted, so it is in display
        /// units.
        /// </summary>
        private double m_dPartVolume;
        private double m_dBoxVolume;

        /// <summary>
        /// Selects the computation path in ShowBBox, OnTreeNodeSelected and PickedEntities;
        /// SetSubOption switches it when the tab changes.
        /// </summary>
        private BoxComputationType m_CaseSelected = BoxComputationType.SELCSYS;
        /// <summary>
        /// Linear conversion factor
        /// </summary>
        private double m_dLinearConversionFact;
        /// <summary>
        /// Tolerance and precision settings of Linear conversion factor.
        /// </summary>
        private int m_iDocumentPrecession;
        /// <summary>
        /// Shared tolerance: the dimension-is-zero test, the orthogonality tests on the two
        /// directions and, divided by 100, the anti-parallel test in
        /// AlignCoOrdinateDirectionsToBBox all use it.
        /// </summary>
        private double m_dBBoxTolValue = 1E-08;

        /// <summary>
        /// CSys node list
        /// calculation differs with csys.
        /// </summary>
        private ArrayList m_CSysNodeList;
        /// <summary>
        /// FileItem node list
        /// </summary>
        private ArrayList m_FileItemNodeList;

        /// <summary>
        /// Document tree
        /// </summary>
        DRARINIXTree m_DocumentTree;

        /// <summary>
        /// Boolean variable to check whether the feature is called for Assembly
        /// </summary>
        private bool m_bIsAssembly;

        /// <summary>
        /// Global coordinate system node that FillComboBoxes builds once (origin, reference
        /// direction along X, normal along Z) and places at index 0 of m_CSysNodeList, so combo
        /// index 0 always means global alignment.
        /// </summary>
        private RefCoordSysNode globalCSys;
        /// <summary>
        /// Index into m_BBoxPoints (0 to 7) of the corner that sits lowest on screen. Axis arrows
        /// and dimension text are anchored there, and GetBoundBoxInfo measures the three edges that
        /// leave it.
        /// </summary>
        private int m_iBottomPtIndex = 0;
        /// <summary>
        /// Text width in effect when the feature started. DrawDimensionText scales the text for the
        /// box and then restores this value, and End restores it as well.
        /// </summary>
        private double m_dOriginalTextWidth;
        /// <summary>
        /// Pixel length passed to GlUtility.ComputeLineEnd to find where each dimension label is
        /// placed along its axis from the bottom corner.
        /// </summary>
        private const int m_iArrowPixels = 65;
        /// <summary>
        /// Diagonal of the target's axis-aligned node box, set on initialisation and on reset.
        /// DrawDimensionText divides it by 70 to size the labels.
        /// </summary>
        private double m_dDiagonalLength = 0;

        private MouseFocus focus;
        /// <summary>
        /// C-Sys used for SELCSYS alignment. It is null in SELDIR mode and before a selection, and
        /// a null value in SELCSYS mode ends in ShowBBox's catch with an invalid box.
        /// </summary>
        private RefCoordSysNode m_SelectedCsys;
        /// <summary>
        /// Tree node whose box is computed: the root node, a file item, a kernel body, or a
        /// tessellation, point-set or point-cloud entity. The pick-control clear handler sets it to
        /// null, and ShowBBox then treats the box as invalid.
        /// </summary>
        private DRARINIXTreeNode m_SelectedEntity;
        /// <summary>
        /// Arrows for the two specified directions after a dialog correction; ReDraw draws them
        /// when they are set, and most selection and clear paths set them back to null.
        /// </summary>
        private EsAxis1 m_pickDirArrowX;
        private EsAxis1 m_pickDirArrowZ;
        /// <summary>
        /// Alpha value for the box faces, from 0 to 1. The slider handlers set it to 1 minus the
        /// slider fraction, and the face drawing code resets any value outside [0, 1] to 0.24.
        /// </summary>
        private double m_dTransparency;
        /// <summary>
        /// When true, ShowBBox and ComputeBBoxFor2Dirs keep the current bottom corner instead of
        /// searching again, so arrows and labels stay on the same corner. It is set when the same
        /// entity or C-Sys is selected again.
        /// </summary>
        private bool m_bRetainBtmPoint;
        /// <summary>
        /// Dotted-line style for edges. When it is null, the solid-edge paths DrawBBoxEdges and
        /// DisplayBoxEdges are used.
        /// </summary>
        private DottedLineParams m_DottedLnParam;
        /// <summary>
        /// Core-profile GPU buffers, created on first draw and released in End. The edge buffer
        /// reuses the face buffer's position handle, so the corner positions are uploaded only once
        /// per update.
        /// </summary>
        private CoreProfileUtility.VboDetails m_BoxFaceVbo;
        private CoreProfileUtility.VboDetails m_BoxEdgeVbo;
        private CoreProfileUtility.VaoDetails m_BoxFaceVao;
        private CoreProfileUtility.VaoDetails m_BoxEdgeVao;

        #endregion

        #region Public Members

        /// <summary>
        /// Gets sets Rendering the Box faces with some
        /// amount of Transparency. Default is 1.
        /// </summary>
        public double BoxTransparency
        {
            get { return m_dTransparency; }
            set { m_dTransparency = value; }
        }
        /// <summary>
        /// Gets sets Box size computing tolerance.
        /// use BBOXTOLVALUE printf preference ("BBOXTOLVALUE", dSize) to set.
        /// </summary>
        public double BBoxTolValue
        {
            get { return m_dBBoxTolValue; }
            set { m_dBBoxTolValue = value; }
        }
        /// <summary>
        /// Gets sets BOXDIAGONAL printf preference ("BOXDIAGONAL",dSize) to set.
        /// </summary>
        public double BOXDIAGONAL
        {
            get { return m_dDiagonalLength; }
            set { m_dDiagonalLength = value; }
        }
        /// <summary>
        /// Gets sets Box dimensions XYZ values as string collection.
        /// </summary>
        public string[] BoundingBoxXYZValues
        {
            get
            {
                // Builds a new three-element array on each read, with entries in X, Y, Z order; an
                // entry is null when that dimension has not been computed or is within
                // BBoxTolValue of zero.
                BBoxXYZValues = new string[3];

                BBoxXYZValues[0] = m_StrDirX;
                BBoxXYZValues[1] = m_StrDirY;
                BBoxXYZValues[2] = m_StrDirZ;

                return BBoxXYZValues;
            }
        }
        /// <summary>
        /// Gets sets NeedBoxDisplay flag variable.
        /// if false the Box will NOT be displayed on the UI,
        /// if true the box will be display on the UI.
        /// Default is true;
        /// </summary>
        public bool NeedBoxDisplay
        {
            get { return m_bNeedBoxDisplay; }
            set { m_bNeedBoxDisplay = value; }
        }
        /// <summary>
        /// Gets the computed Bounding Box Volume.
        /// </summary>
        public double BoundingBoxVolume
        {
            get { return m_dBoxVolume; }
        }
        /// <summary>
        /// Gets and Sets DottedLineParams for drawing the edges.
        /// If NULL, edges are drawn using default line type.
        /// </summary>
        public DottedLineParams EdgeLineType
        {
            // Only this class reads the style; ReDraw and Redraw_CoreProfile check it for null to
            // choose solid or dotted edges.
            private get { return m_DottedLnParam; }
            set { m_DottedLnParam = value; }
        }

        #endregion

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public WPFBoundingBox()
        {
            // Marks the WinForms control as opaque, which tells WinForms not to paint its
            // background; the hosted WPF content covers the client area.
            this.SetStyle(ControlStyles.Opaque, true);
            // InitializeComponent creates boundingboxCtrl and the tab control, and
            // InitializeControls then reads that control's children, so the two calls must keep
            // this order.
            InitializeComponent();
            InitializeControls();
            // The feature starts hidden with its Help, OK and Cancel buttons hidden too;
            // Initialize shows it once the document-specific setup is done.
            this.Visible = false;
            helpButton.Visible = false;
            Ok.Visible = false;
            Cancel.Visible = false;
        }

        /// <summary>
        /// Binds the fields to the named children of the hosted WPF user control and attaches every
        /// handler this class uses, so no field set here can be used before the constructor has
        /// run.
        /// </summary>
        private void InitializeControls()
        {
            drarinixGroupBox2 = boundingboxCtrl.wpfBboxDataGbox;
            ultraLabel2 = boundingboxCtrl.wpfPartVolTextBlock;
            partVolabtCsysEditBox = boundingboxCtrl.partvol_csys;
            ultraLabel1 = boundingboxCtrl.wpfBoxVolTextBlock;
            BBoxVolabtCsysEditBox = boundingboxCtrl.boxvol_csys;

            BBoxSelComponentGBox = boundingboxCtrl.wpfSelCompGbox;
            BBoxSelComponentCBox = boundingboxCtrl.wpfSelCmboBox;
            // A change in the component combo in the align tab sets m_SelectedEntity and
            // recomputes the box.
            BBoxSelComponentCBox.SelectionChanged += new SelectionChangedEventHandler(BBoxSelComponentCBox_SelectionChanged);

            CSysGBox = boundingboxCtrl.wpfCsysGbox;
            CSysComboBox = boundingboxCtrl.wpfCSysComboBox;
            // Sets index 0, the global C-Sys slot, before the handler is attached, so this first
            // assignment does not trigger a computation.
            CSysComboBox.SelectedIndex = 0;
            CSysComboBox.SelectionChanged += new SelectionChangedEventHandler(CSysComboBox_SelectionChanged);

            BBoxSelTransperancyGBox = boundingboxCtrl.wpfTransGBox;
            BBoxSelSliderCtrl = boundingboxCtrl.wpfBBoxSelSliderCtrl;
            // A slider value of 76 gives 1 - 76/100 = 0.24 alpha once Initialize sets the range to
            // 0 to 100, which matches the default transparency used elsewhere.
            BBoxSelSliderCtrl.Value = 76.0;
            BBoxSelSliderCtrl.ValueChanged += new RoutedPropertyChangedEventHandler<double>(BBoxSelSliderCtrl_ValueChanged);

            drarinixGroupBox3 = boundingboxCtrl.wpfSelBboxDataGbox;
            partVolabtDirEditBox = boundingboxCtrl.wpfSelPartvol;
            BBoxVolabtDirEditBox = boundingboxCtrl.wpfSelBoxvol;

            BBoxSpecComponentGBox = boundingboxCtrl.wpfSpecGBox;
            BBoxSpecComponentCBox = boundingboxCtrl.wpfSpecCmboBox;
            BBoxSpecComponentCBox.SelectionChanged += new SelectionChangedEventHandler(BBoxSpecComponentCBox_SelectionChanged);

            BBoxSpecTransGBox = boundingboxCtrl.wpfSelTransGbox;
            BBoxSpecSliderCtrl = boundingboxCtrl.wpfSelSliderControl;
            BBoxSpecSliderCtrl.Value = 76.0;
            BBoxSpecSliderCtrl.ValueChanged += new RoutedPropertyChangedEventHandler<double>(BBoxSpecSliderCtrl_ValueChanged);

            // Entity pick control of the align tab. Its Tag "SelCSys_Entity" is what
            // FocusInfoEvent compares to set Entity focus, and clearing it runs
            // PickCtrl_PickCtrlOnDataClearEvent.
            drarinixBoundingBoxSelCSysEntityPickCtrl = boundingboxCtrl.drarinixBoundingBoxSelCSysEntityPickCtrl;
            drarinixBoundingBoxSelCSysEntityPickCtrl.Null_Text = "Select the Model / Part";
            drarinixBoundingBoxSelCSysEntityPickCtrl.PickFilter = (PICKFILTER)24;
            drarinixBoundingBoxSelCSysEntityPickCtrl.TabIndex = 3;
            drarinixBoundingBoxSelCSysEntityPickCtrl.Tag = "SelCSys_Entity";
            drarinixBoundingBoxSelCSysEntityPickCtrl.PickCtrlOnDataClearEvent += new DRARINIXPickControl.PickCtrlDataCleared(PickCtrl_PickCtrlOnDataClearEvent);
            drarinixBoundingBoxSelCSysEntityPickCtrl.InfoValueChangedEvent += new EventHandler(this.InfoValueChangedEvent);
            drarinixBoundingBoxSelCSysEntityPickCtrl.FocusInfoEvent += new DRARINIXPickControl.FocusInfoEventHandler(this.FocusInfoEvent);

            // Entity pick control of the direction tab, set up the same way but with the Tag
            // "SPecifiedDir_Entity", which FocusInfoEvent also accepts.
            drarinixBBoxSpecifiedDirEntityPickCtrl = boundingboxCtrl.drarinixBBoxSpecifiedDirEntityPickCtrl;
            drarinixBBoxSpecifiedDirEntityPickCtrl.Null_Text = "Select the Model / Part";
            drarinixBBoxSpecifiedDirEntityPickCtrl.PickFilter = (PICKFILTER)24;
            drarinixBBoxSpecifiedDirEntityPickCtrl.TabIndex = 5;
            drarinixBBoxSpecifiedDirEntityPickCtrl.Tag = "SPecifiedDir_Entity";
            drarinixBBoxSpecifiedDirEntityPickCtrl.PickCtrlOnDataClearEvent += new DRARINIXPickControl.PickCtrlDataCleared(PickCtrl_PickCtrlOnDataClearEvent);
            drarinixBBoxSpecifiedDirEntityPickCtrl.InfoValueChangedEvent += new EventHandler(this.InfoValueChangedEvent);
            drarinixBBoxSpecifiedDirEntityPickCtrl.FocusInfoEvent += new DRARINIXPickControl.FocusInfoEventHandler(this.FocusInfoEvent);

            // First direction control, used for the box X axis. Its Tag "X Direction" drives focus
            // in FocusInfoEvent, and its Name is what the clear handler switches on.
            BBoxSpecDirDirectionCtrl1 = boundingboxCtrl.wpfBBoxSpecDirDirectionCtrl1;
            BBoxSpecDirDirectionCtrl1.Label_Text = "X Direction";
            BBoxSpecDirDirectionCtrl1.Name = "BBoxSpecDirDirectionCtrl1";
            // Tab order runs from the entity pick to the X direction, then to the Z direction,
            // then to the transparency slider.
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.NextFocusControl = this.BBoxSpecDirDirectionCtrl1;
            BBoxSpecDirDirectionCtrl1.TabIndex = 1;
            BBoxSpecDirDirectionCtrl1.Tag = "X Direction";
            // Sets the default X direction component to 1; GetXDirection reads all three
            // components back and normalises them.
            BBoxSpecDirDirectionCtrl1.X_Direction = "1";
            BBoxSpecDirDirectionCtrl1.DirectionCtrlOnDataClearEvent += new DRARINIXDirectionControl.DirectionCtrlDataCleared(DirectionCtrl_DirectionCtrlOnDataClearEvent);
            BBoxSpecDirDirectionCtrl1.InfoValueChangedEvent += new EventHandler(this.InfoValueChangedEvent);
            BBoxSpecDirDirectionCtrl1.FlipEvent += new EventHandler(this.FlipEvent);
            BBoxSpecDirDirectionCtrl1.FocusInfoEvent += new DRARINIXDirectionControl.FocusInfoEventHandler(this.FocusInfoEvent);

            // Second direction control, used for the box Z axis, set up like the first one with
            // the Tag and Name that FocusInfoEvent and the clear handler expect.
            BBoxSpecDirDirectionCtrl2 = boundingboxCtrl.wpfBBoxSpecDirDirectionCtrl2;
            BBoxSpecDirDirectionCtrl2.Label_Text = "Z Direction";
            BBoxSpecDirDirectionCtrl2.Name = "BBoxSpecDirDirectionCtrl2";
            this.BBoxSpecDirDirectionCtrl1.NextFocusControl = this.BBoxSpecDirDirectionCtrl2;
            this.BBoxSpecDirDirectionCtrl2.NextFocusControl = this.BBoxSpecSliderCtrl;
            BBoxSpecDirDirectionCtrl2.TabIndex = 2;
            BBoxSpecDirDirectionCtrl2.Tag = "Z Direction";
            // Sets the default Z component to 1.
            BBoxSpecDirDirectionCtrl2.Z_Direction = "1";
            BBoxSpecDirDirectionCtrl2.DirectionCtrlOnDataClearEvent += new DRARINIXDirectionControl.DirectionCtrlDataCleared(DirectionCtrl_DirectionCtrlOnDataClearEvent);
            BBoxSpecDirDirectionCtrl2.InfoValueChangedEvent += new EventHandler(this.InfoValueChangedEvent);
            BBoxSpecDirDirectionCtrl2.FlipEvent += new EventHandler(this.FlipEvent);
            BBoxSpecDirDirectionCtrl2.FocusInfoEvent += new DRARINIXDirectionControl.FocusInfoEventHandler(this.FocusInfoEvent);
        }

        /// <summary>
        /// Constructor with Document parameter.
        /// </summary>
        /// <param name="CADDoc"></param>
        public WPFBoundingBox(IDocument CADDoc)
            : this()
        {
            // The chained this() call has already built the UI; this only attaches the document
            // that later calls to CADDocument and Document use.
            Document = CADDoc;
        }

        #region IFeatureUI Members

        /// <summary>
        /// Initializes the Bounding Box Feature.
        /// Starts the feature.
        /// </summary>
        public void Initialize()
        {
            // Creates the display node first, because m_featureDisplayNode.m_NodeID is the GL list
            // ID that ReDraw and the handlers delete and rebuild.
            CreateFeatureDisplayNode();

            if (CADDocument != null)
            {
                IsAssembly = CADDocument.IsAssembly();
            }
            // The display conversion factor and precision are cached here;
            // ChangeBoundingBoxUnitDynamically compares them on each redraw and marks the text
            // stale when the document units change.
            m_dLinearConversionFact = CADDocument.GetDisplayConverFactor();
            m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
            
            // Saves the current GL text width so it can be restored after the dimension labels are
            // drawn at their own size.
            m_dOriginalTextWidth = GlUtility.GL3DTextWidth;
            BoxTransparency = 0.24;
            
            // Fixes both slider ranges to 0 to 100, which the transparency formula 1 - value /
            // (max - min) relies on to produce alpha in [0, 1].
            BBoxSelSliderCtrl.Maximum = 100.0;
            BBoxSelSliderCtrl.Minimum = 0.00;

            BBoxSpecSliderCtrl.Maximum = 100.0;
            BBoxSpecSliderCtrl.Minimum = 0.00;

            // A point cloud has no tabs, no C-Sys choice and no entity picking; the box is
            // computed once from the root node's axis-aligned box.
            if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
            {
                // If this changes the selected tab, Tabctrl_SelectionChanged runs SetSubOption,
                // which returns at once because m_DocumentTree is not yet set in this branch.
                this.tabControl.SelectedIndex = 0;
                boundingboxCtrl.tab1.Visibility = System.Windows.Visibility.Collapsed;
                boundingboxCtrl.tab2.Visibility = System.Windows.Visibility.Collapsed;
                boundingboxCtrl.align_Csys.Visibility = System.Windows.Visibility.Collapsed;
                boundingboxCtrl.drarinixBoundingBoxSelCSysEntityPickCtrl.Visibility = System.Windows.Visibility.Collapsed;
                boundingboxCtrl.wpfSelCompGbox.Visibility = System.Windows.Visibility.Collapsed;
                boundingboxCtrl.wpfCsysGbox.Visibility = System.Windows.Visibility.Collapsed;
                // Filter value as the pick API takes it; the non-point-cloud branch and
                // SetSubOption pass other values.
                SetPickFilter(0);
                m_SelectedEntity = CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
                
                List<DRARINIXTreeNode> tessNodeList = new List<DRARINIXTreeNode>(1);
                tessNodeList.Add(m_SelectedEntity);
                Box3D bbox = new Box3D();
                bbox = m_SelectedEntity.GetNodeBoundingBox();
                // The diagonal between the node box corners sizes the text; for example, corners
                // (0,0,0) and (3,4,12) give a diagonal of 13 and a text size of 13 / 70.
                BOXDIAGONAL = Vector.Distance(new double[] { bbox.xmax, bbox.ymax, bbox.zmax },
                  new double[] { bbox.xmin, bbox.ymin, bbox.zmin });
                // The list holds only the root node, so the result is that node's own axis-aligned
                // box with no body projection.
                ShowDefaultBoxForTessellationNode(tessNodeList);
                tessNodeList.Clear();
                tessNodeList = null;
                
            }
            else
            {
                // m_DocumentTree must be set before FillComboBoxes and before the tab change
                // below, because both it and SetSubOption read the tree's root node.
                SetPickFilter(56);
                m_DocumentTree = CADDocument.GetTree();
                FillComboBoxes();
                // FillComboBoxes inserts the root node at index 0, so the root is the initial
                // target.
                m_SelectedEntity = (DRARINIXTreeNode)m_FileItemNodeList[0];
                // Selecting the first tab raises Tabctrl_SelectionChanged, which calls
                // SetSubOption("Align to C-Sys", true) and computes the first box; the direction
                // controls' edit-mode buttons are then hidden.
                this.tabControl.SelectedIndex = 0;
                this.BBoxSpecDirDirectionCtrl1.EditModeSwapButtonVisible = false;
                this.BBoxSpecDirDirectionCtrl2.EditModeSwapButtonVisible = false;
            }
            // Tessellation documents hide the tabs and the alignment choice, then force Align to
            // C-Sys mode directly, because with the tabs collapsed the tab handler would not
            // switch modes.
            if (Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
            {
                boundingboxCtrl.tab1.Visibility = System.Windows.Visibility.Collapsed;
                boundingboxCtrl.tab2.Visibility = System.Windows.Visibility.Collapsed;
                boundingboxCtrl.align_Csys.Visibility = System.Windows.Visibility.Collapsed;
                SetSubOption("Align to C-Sys", true);
            }
            // The feature is shown only after the box and combo boxes are ready, and the refresh
            // draws the first result.
            Visible = true;
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Initialize the necessary variables.
        /// </summary>
        public void InitializeBBoxMembers()
        {
            // Sets up the same members as Initialize but without touching combo boxes, tabs or
            // sliders. The target is the root node, the axes are global and no C-Sys is chosen, so
            // the computation path is left to the caller.
            CreateFeatureDisplayNode();

            if (CADDocument != null)
            {
                IsAssembly = CADDocument.IsAssembly();
            }
            m_dLinearConversionFact = CADDocument.GetDisplayConverFactor();
            m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
            m_dOriginalTextWidth = GlUtility.GL3DTextWidth;

            // A different pick filter value from the one Initialize uses.
            SetPickFilter(6);

           m_DocumentTree = CADDocument.GetTree();
            DRARINIXTreeNode setectEnitry = m_DocumentTree.Nodes[0] as DRARINIXTreeNode;
            m_SelectedEntity = setectEnitry;
            m_bRetainBtmPoint = false;

            // Clears tree selection, highlights and display selection so that no earlier pick
            // affects the new session.
            CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();
            // Puts m_DirX, m_DirY and m_DirZ back to the global axes.
            ResetCoOrdinateArrowDirs();
            Box3D CompBox = new Box3D();
            CompBox = setectEnitry.GetNodeBoundingBox();
            BOXDIAGONAL = Vector.Distance(new double[] { CompBox.xmax, CompBox.ymax, CompBox.zmax },
                new double[] { CompBox.xmin, CompBox.ymin, CompBox.zmin });
            // With no C-Sys, a SELCSYS computation through ShowBBox fails in its catch until a
            // C-Sys is chosen.
            m_SelectedCsys = null;
        }

        /// <summary>
        /// Rebuilds the lists that back the combo boxes. m_FileItemNodeList holds the root node at
        /// index 0 followed, for assemblies, by the collected file items, and the component combos
        /// show these in the same order. m_CSysNodeList holds the global C-Sys at index 0 followed
        /// by the C-Sys nodes in the tree, so a combo index matches a list index.
        /// </summary>
        private void FillComboBoxes()
        {
            if (m_FileItemNodeList == null)
            {
                m_FileItemNodeList = new ArrayList();
            }
            if (m_CSysNodeList == null)
            {
                m_CSysNodeList = new ArrayList();
            }
            ClearComboBoxes();

            DRARINIXTreeNode docRootNode = m_DocumentTree.Nodes[0] as DRARINIXTreeNode;
            string sDisplayName = docRootNode.OriginalDataObject.NODENAME;
            // The root node goes in first so that index 0 of both component combos selects the
            // whole model.
            m_FileItemNodeList.Insert(0, docRootNode);
            
            if (IsAssembly)
            {
                CCECADFeatureUtility.CollectFileItemNodesFromTree(docRootNode, m_FileItemNodeList);
                // The selection handler is detached while items are added so that no box
                // computation runs during the fill, and it is attached again afterwards.
                BBoxSelComponentCBox.SelectionChanged -= new SelectionChangedEventHandler(BBoxSelComponentCBox_SelectionChanged);
                for (int i = 0; i < m_FileItemNodeList.Count; i++)
                {
                    sDisplayName = (m_FileItemNodeList[i] as FileItemNode).OriginalDataObject.NODENAME;
                    WPFComboBoxItem comboBoxItem = new WPFComboBoxItem();
                    comboBoxItem.Content = sDisplayName;
                    comboBoxItem.Tag = m_FileItemNodeList[i] as FileItemNode;
                    // Each combo gets its own item object holding the same node in Tag, because a
                    // WPF item element can belong to only one parent control.
                    WPFComboBoxItem comboBoxItem2 = new WPFComboBoxItem();
                    comboBoxItem2.Content = sDisplayName;
                    comboBoxItem2.Tag = m_FileItemNodeList[i] as FileItemNode;
                    BBoxSelComponentCBox.Items.Add(comboBoxItem);
                    if (IsAssembly)
                        BBoxSpecComponentCBox.Items.Add(comboBoxItem2);
                }
                BBoxSelComponentCBox.SelectionChanged += new SelectionChangedEventHandler(BBoxSelComponentCBox_SelectionChanged);
            }
            sDisplayName = "Global Co-ordinate System";
            double[] globalLocation = new double[3];
            double[] globalRefDir = new double[3] { 1, 0, 0 };
            double[] globalNormalDir = new double[3] { 0, 0, 1 };
            // The global C-Sys is built only on the first fill; later fills reuse the same node.
            if (globalCSys == null)
            {
                bool bNeedParam = false;
                globalCSys = CADDocument.GetMelveTorObject().CreateNewNode(null,
                    UnifiedInterop.NODETYPE.NODE_REFCOORDSYS,
                    sDisplayName, ref bNeedParam) as RefCoordSysNode;
                // The new C-Sys gets its data node in the root file item's XML detail document,
                // under the next free ID of that document.
                EsDataObject docDataObject = ((CADDocument.GetTree().Nodes[0] as FileItemNode)).GetEsDataObject();
                XmlDocument xmldoc = docDataObject.GetDetailInfoXMLDocument();
                int csysid = Convert.ToInt32(docDataObject.GetNextID());

                (globalCSys.OriginalDataObject as RefCoordSysObject).CreateESDataNode(xmldoc, csysid);
                RefCoordSysObject theCsysObject = (globalCSys.OriginalDataObject as RefCoordSysObject);
                theCsysObject.SetLocation(globalLocation);
                theCsysObject.SetReferenceDirection(globalRefDir);
                theCsysObject.SetNormalDirection(globalNormalDir);
                globalCSys.CreateDisplayItem();

                // Index 0 is the global C-Sys, which both the combo labels below and the reset to
                // SelectedIndex = 0 in SetSubOption depend on.
                m_CSysNodeList.Insert(0, globalCSys);
            }

            // Appends every C-Sys node found under the root after the global entry.
            CCECADFeatureUtility.CollectCsysNodesFromTree(docRootNode, m_CSysNodeList);

            CSysComboBox.SelectionChanged -= new SelectionChangedEventHandler(CSysComboBox_SelectionChanged);
            for (int i = 0; i < m_CSysNodeList.Count; i++)
            {
                // The first entry gets a fixed label instead of the node name.
                if (i == 0)
                {
                    sDisplayName = "Global Co-ordinate System";
                }
                else
                {
                    sDisplayName = (m_CSysNodeList[i] as RefCoordSysNode).OriginalDataObject.NODENAME;
                }

                WPFComboBoxItem ccecomboBoxItem = new WPFComboBoxItem();
                ccecomboBoxItem.Tag = m_CSysNodeList[i];
                ccecomboBoxItem.Content = sDisplayName;
                CSysComboBox.Items.Add(ccecomboBoxItem);
            }
            CSysComboBox.SelectionChanged += new SelectionChangedEventHandler(CSysComboBox_SelectionChanged);
        }

        /// <summary>
        /// Empties the node lists and both component combos. The C-Sys combo's items are not
        /// removed here.
        /// </summary>
        private void ClearComboBoxes()
        {
            if (m_FileItemNodeList != null)
            {
                m_FileItemNodeList.Clear();
            }
            if (m_CSysNodeList != null)
            {
                m_CSysNodeList.Clear();
            }
            BBoxSelComponentCBox.Items.Clear();
            BBoxSpecComponentCBox.Items.Clear();
        }

        /// <summary>
        /// Event handler for tree node selection in the Document Tree.
        /// Invokes Compute Box information method for the 
        /// selected node in the the Document Tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // Point cloud documents ignore tree selection; returning false reports the event as
            // not handled.
            if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
            {
                return false;
            }
            // An event that arrives with nothing selected in the tree is also reported as not
            // handled.
            if (CADDocument.GetTree().SelectedNodes.Count == 0)
            {
                return false;
            }

            DRARINIXTreeNode selectedTreeNode = node as DRARINIXTreeNode;

            if (node != null)
            {
                bool bBoxvalid = false;
                // In align mode a tree node can be a target entity or a C-Sys (FillAlignUI accepts
                // both); in direction mode the node is wrapped in a Pair with ID 0, the same shape
                // that picks from the display use.
                if (m_CaseSelected == BoxComputationType.SELCSYS)
                {
                    bBoxvalid = FillAlignUI(selectedTreeNode);
                }
                else
                {
                    System.Web.UI.Pair selPair = new System.Web.UI.Pair(0, selectedTreeNode);
                    bBoxvalid = FillSpecifiDirUI(selPair);
                }

                // A valid selection recomputes and refreshes; otherwise the volume text, the
                // corners, the direction arrows and the cached GL list are all discarded so the
                // stale box disappears.
                if (bBoxvalid)
                {
                    ShowBBox(true);
                }
                else
                {
                    ClearVolumeEditBBox();
                    m_BBoxPoints.Clear();
                    m_pickDirArrowX = null;
                    m_pickDirArrowZ = null;

                    if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                    {
                        GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                    }
                }
            }
            // Returns true for any non-null or null node once the early checks pass, so the tree
            // treats the event as handled.
            return true;
        }

        /// <summary>
        /// For internal user.
        /// </summary>
        public void OnTreeLostFocus()
        {
        }

        /// <summary>
        /// Straight-line distance between two corners in model units; GetBoundBoxInfo multiplies it
        /// by the display conversion factor.
        /// </summary>
        private double getBoxDimension(double[] StartPoint, double[] EndPoint)
        {
            return Vector.Distance(StartPoint, EndPoint);
        }

        /// <summary>
        /// Fills m_dPartVolume for the current target. File items use the mass and volume utility
        /// with area and point properties as outputs that are not used here; kernel bodies use
        /// GetPartVolumeOfEntity; any other node type leaves 0, which GetBoundBoxInfo shows as
        /// empty part volume text.
        /// </summary>
        private void GetPartVolume()
        {
            if (m_SelectedEntity == null)
            {
                return;
            }

            // Reset first, so a failed or unsupported volume query leaves 0 instead of the
            // previous target's value.
            m_dPartVolume = 0;
            if (m_SelectedEntity.GetNodeType() == UnifiedInterop.NODETYPE.NODE_FILEITEM)
            {
                FileItemNode fileItemnode = m_SelectedEntity as FileItemNode;
                if (fileItemnode != null)
                {
                    double lfArea = 0.0, lfPointProps = 0.0;
                    string sDerDocMaterialName = null;
                    bool bUseSRLRoomTemperatureDensityByDefault = true;
                    string appName = CADDocument.MainApplication.GetApplicationName();
                    CCECADFeatureUtility.ComputeMassAndVolumeofFileItem(fileItemnode, ref m_dPartVolume, ref lfArea,
                        ref lfPointProps, ref sDerDocMaterialName, ref bUseSRLRoomTemperatureDensityByDefault, appName, false);
                }
            }
            else if (m_SelectedEntity.GetNodeType() == UnifiedInterop.NODETYPE.NODE_KERNELENTITY)
            {
                GetPartVolumeOfEntity();
            }
        }

        /// <summary>
        /// Turns the eight corners into three labelled dimensions and a volume, and writes the
        /// volume text to both tabs' edit boxes. It returns false without work when there are no
        /// corners, when the bottom index is out of range, or when nothing has changed since the
        /// last run (m_bIsValuesModified is false), so repeated redraws reuse the cached text.
        /// </summary>
        private bool GetBoundBoxInfo()
        {
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1 || !m_bIsValuesModified)
            {
                return false;
            }

            double StrDirX = 0;
            double StrDirY = 0;
            double StrDirZ = 0;

            double[] VecBotalongX = new double[3];
            double[] VecBotalongY = new double[3];
            double[] VecBotalongZ = new double[3];

            // Unit vectors along the three edges that leave the bottom corner, in the neighbour
            // order of GetConnectedPointsIndex. A zero-length edge of a flat box leaves its vector
            // zero, and VerifyVectors then replaces it with the cross product of the other two so
            // each axis can still be matched.
            GetBottomEdgeVectors(ref VecBotalongX, ref VecBotalongY, ref VecBotalongZ);
            VerifyVectors(ref VecBotalongX, ref VecBotalongY, ref VecBotalongZ);
            int[] aryConnectedPointsIndex = new int[3];
            // Neighbour indices of the bottom corner, in the same order as the edge vectors above.
            GetConnectedPointsIndex(m_iBottomPtIndex, ref aryConnectedPointsIndex);

            // The neighbour slots do not follow a fixed axis order (corner 0 lists its Y, Z and X
            // neighbours; corner 1 lists X, Z and Y), so each axis is matched by testing which
            // edge vector is parallel to it. An axis that matches no edge keeps neighbour index 0.
            int iPostIndexAlongDirX = 0;
            if (Vector.IsParallel(m_DirX, VecBotalongX))
            {
                iPostIndexAlongDirX = aryConnectedPointsIndex[0];
            }
            else if (Vector.IsParallel(m_DirX, VecBotalongY))
            {
                iPostIndexAlongDirX = aryConnectedPointsIndex[1];
            }
            else if (Vector.IsParallel(m_DirX, VecBotalongZ))
            {
                iPostIndexAlongDirX = aryConnectedPointsIndex[2];
            }

            int iPointIndexAlongDirY = 0;
            if (Vector.IsParallel(m_DirY, VecBotalongX))
            {
                iPointIndexAlongDirY = aryConnectedPointsIndex[0];
            }
            else if (Vector.IsParallel(m_DirY, VecBotalongY))
            {
                iPointIndexAlongDirY = aryConnectedPointsIndex[1];
            }
            else if (Vector.IsParallel(m_DirY, VecBotalongZ))
            {
                iPointIndexAlongDirY = aryConnectedPointsIndex[2];
            }

            int iPointIndexAlongDirZ = 0;
            if (Vector.IsParallel(m_DirZ, VecBotalongX))
            {
                iPointIndexAlongDirZ = aryConnectedPointsIndex[0];
            }
            else if (Vector.IsParallel(m_DirZ, VecBotalongY))
            {
                iPointIndexAlongDirZ = aryConnectedPointsIndex[1];
            }
            else if (Vector.IsParallel(m_DirZ, VecBotalongZ))
            {
                iPointIndexAlongDirZ = aryConnectedPointsIndex[2];
            }
            // Each dimension is the corner-to-neighbour distance in display units; for example, an
            // edge of length 2.5 with a factor of 10 gives 25.
            StrDirX = getBoxDimension((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[iPostIndexAlongDirX]) * m_dLinearConversionFact;
            StrDirY = getBoxDimension((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[iPointIndexAlongDirY]) * m_dLinearConversionFact;
            StrDirZ = getBoxDimension((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[iPointIndexAlongDirZ]) * m_dLinearConversionFact;

            String strUnits = CADDocument.GetDocumentDisplayUnitAsString();

            m_StrDirX = null;
            m_StrDirZ = null;
            m_StrDirY = null;
            m_strVolume = null;

            // A dimension within BBoxTolValue of zero gets no label and is set to exactly 0, which
            // the area-or-volume choice below tests for.
            if (Math.Abs(StrDirY - 0) > BBoxTolValue)
            {    //	if Y Dimension is not zero.
                m_StrDirY = "Y: " + UnitConvert.GetRoundedValueAsString(StrDirY, m_iDocumentPrecession) + " " + strUnits;
            }
            else
            {
                StrDirY = 0;
            }
            if (Math.Abs(StrDirX - 0) > BBoxTolValue)
            {    //	if X Dimension is not zero.
                m_StrDirX = "X: " + UnitConvert.GetRoundedValueAsString(StrDirX, m_iDocumentPrecession) + " " + strUnits;
            }
            else
            {
                StrDirX = 0;
            }
            if (Math.Abs(StrDirZ - 0) > BBoxTolValue)
            {    //	if Z Dimension is not zero.
                m_StrDirZ = "Z: " + UnitConvert.GetRoundedValueAsString(StrDirZ, m_iDocumentPrecession) + " " + strUnits;
            }
            else
            {
                StrDirZ = 0;
            }

            // The part volume is in document units, so the cube of the linear factor converts it;
            // for example, a volume of 2 with a factor of 10 is shown as 2000 cubic units.
            if (m_dPartVolume > 0)
            {
                m_sPartVolume = UnitConvert.GetRoundedValueAsString(m_dPartVolume * Math.Pow(m_dLinearConversionFact, 3),
                    m_iDocumentPrecession) + " cubic " + CADDocument.GetDocumentDisplayUnitAsString();
            }
            else
            {
                m_sPartVolume = string.Empty;
            }

            // A flat box reports an area instead: X=10, Y=0, Z=5 gives 50 square units, while 10 x
            // 20 x 5 gives 1000 cubic units. The zero checks are tested in Y, X, Z order, so with
            // two zero dimensions the product is 0 square units.
            double BoundingBoxVolume = 0;
            if (StrDirY == 0) // missing Y direction
            {
                BoundingBoxVolume = StrDirX * StrDirZ;
                m_strVolume = UnitConvert.GetRoundedValueAsString(BoundingBoxVolume, m_iDocumentPrecession) + " square " + strUnits;
            }
            else if (StrDirX == 0) // missing X direction
            {
                BoundingBoxVolume = StrDirY * StrDirZ;
                m_strVolume = UnitConvert.GetRoundedValueAsString(BoundingBoxVolume, m_iDocumentPrecession) + " square " + strUnits;
            }
            else if (StrDirZ == 0) //missing z direction
            {
                BoundingBoxVolume = StrDirY * StrDirX;
                m_strVolume = UnitConvert.GetRoundedValueAsString(BoundingBoxVolume, m_iDocumentPrecession) + " square " + strUnits;
            }
            else
            {
                BoundingBoxVolume = StrDirY * StrDirX * StrDirZ;
                m_strVolume = UnitConvert.GetRoundedValueAsString(BoundingBoxVolume, m_iDocumentPrecession) + " cubic " + strUnits;
            }

            // BoundingBoxVolume exposes this value in display units.
            m_dBoxVolume = BoundingBoxVolume;

            // Both tabs' edit boxes get the same text, so switching tabs shows the current result.
            if (m_strVolume != null)
            {
                this.BBoxVolabtDirEditBox.Text = m_strVolume;
                this.BBoxVolabtCsysEditBox.Text = m_strVolume;
            }
            if (m_sPartVolume != null)
            {
                this.partVolabtDirEditBox.Text = m_sPartVolume;
                this.partVolabtCsysEditBox.Text = m_sPartVolume;
            }
            // Clears the stale flag; ShowBBox or a unit change sets it again.
            m_bIsValuesModified = false;
            return true;
        }

        /// <summary>
        /// Gets the pick validation delegate.
        /// </summary>
        public OnPickValidate PickValidate
        {
            // Returns a new delegate on each read, bound to PickedEntityValidate.
            get { return new OnPickValidate(PickedEntityValidate); }
        }

        /// <summary>
        /// Validates picked entities for the direction controls.
        /// </summary>
        public void PickedEntityValidate(ref System.Collections.ArrayList pickedents)
        {
            // Validation applies only in direction mode while a direction control has focus. Both
            // focus cases use the first direction control's validator; entity picks are left
            // unchanged.
            if (m_CaseSelected == BoxComputationType.SELDIR)
            {
                if (focus == MouseFocus.XDirection || focus == MouseFocus.ZDirection)
                {
                    BBoxSpecDirDirectionCtrl1.PickValidate(ref pickedents);
                }
            }
        }

        /// <summary>
        /// For internal user.
        /// </summary>
        public OnPickSelected pickProperty
        {
            get { return new OnPickSelected(PickedEntities); }
        }

        /// <summary>
        /// Handles entities picked in the display.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool PickedEntities(PickEventArgs e)
        {
            // Each pick entry is a Pair whose Second is the picked tree node; only the first entry
            // is used.
            if (e.PsIDs.Count > 0)
            {
                System.Web.UI.Pair selPair = new System.Web.UI.Pair();
                selPair = e.PsIDs[0] as System.Web.UI.Pair;
                DRARINIXTreeNode SelectedNode = selPair.Second as DRARINIXTreeNode;
                if (SelectedNode != null)
                {
                    // The pick is routed the same way as a tree selection, but the box is
                    // recomputed whether or not the Fill method accepted the node, and ShowBBox is
                    // asked not to refresh the display.
                    if (m_CaseSelected == BoxComputationType.SELCSYS)
                    {
                        FillAlignUI(SelectedNode);
                    }
                    else
                    {
                        FillSpecifiDirUI(selPair);
                    }
                    ShowBBox(false);
                }
            }
            else
            {
                // An empty pick clears the result the same way as an invalid tree selection, then
                // refreshes the display itself.
                ClearVolumeEditBBox();
                m_BBoxPoints.Clear();

                m_pickDirArrowZ = null;
                m_pickDirArrowX = null;

                if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                {
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                }
                Document.RefreshDisplay();
            }
            // Always returns false.
            return false;
        }

        /// <summary>
        /// Clears the edit boxes only for texts that are set, then sets those texts to null, which
        /// DrawBoundingBoxCoOrdinateAxis and later calls check.
        /// </summary>
        private void ClearVolumeEditBBox()
        {
            if (m_strVolume != null)
            {
                this.BBoxVolabtDirEditBox.Text = string.Empty;
                this.BBoxVolabtCsysEditBox.Text = string.Empty;
                m_strVolume = null;
            }
            if (m_sPartVolume != null)
            {
                this.partVolabtDirEditBox.Text = string.Empty;
                this.partVolabtCsysEditBox.Text = string.Empty;
                m_sPartVolume = null;
            }
        }

        /// <summary>
        /// Shows the node in the align tab's pick control and makes it the target.
        /// </summary>
        private void SetSelectedEntityBox(DRARINIXTreeNode node)
        {
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.SetPickedEntity(node);
            m_SelectedEntity = node;

        }

        /// <summary>
        /// Same as SetSelectedEntityBox, but for the direction tab's pick control.
        /// </summary>
        private void SetSpecifiedEntityBox(DRARINIXTreeNode node)
        {
            m_SelectedEntity = node;
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.SetPickedEntity(node);
        }

        /// <summary>
        /// Gets feature's name to insert into Document Feature Tree.
        /// </summary>
        /// <returns>Display title of the feature</returns>
        public string GetDisplayTitle()
        {
            return "Bounding Box";
        }

        /// <summary>
        /// Gets the Feature UI height.
        /// </summary>
        /// <returns></returns>
        public int GetFeatureUIHeight()
        {
            // The panel is shortest for point clouds (no tabs or pick controls), taller for
            // tessellations (no tabs) and tallest for the full two-tab UI.
            if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
            {
                return 165;
            }
            if (Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
            {
                return 250;
            }
            return 340;
        }

        /// <summary>
        /// Ends the BBox and clear the necessary members.
        /// </summary>
        public void End()
        {
            // Releases the core-profile buffers and vertex arrays; a zero VAO handle means the
            // array was never created.
            if (m_BoxFaceVbo != null)
            {
                CoreProfileUtility.DeleteBuffer(m_BoxFaceVbo);
            }
            if (m_BoxFaceVao.vaoHandle != 0)
            {
                OpenTK.Graphics.OpenGL.GL.DeleteVertexArray(m_BoxFaceVao.vaoHandle);
            }
            if (m_BoxEdgeVbo != null)
            {
                CoreProfileUtility.DeleteBuffer(m_BoxEdgeVbo);
            }
            if (m_BoxEdgeVao.vaoHandle != 0)
            {
                OpenTK.Graphics.OpenGL.GL.DeleteVertexArray(m_BoxEdgeVao.vaoHandle);
            }
            // Removes the feature's display node and then restores the GL text width saved at
            // initialisation.
            ClearFeatureDisplayNode();
            GlUtility.SetGlTextSize(m_dOriginalTextWidth);
        }

        /// <summary>
        /// Redraw the BBox feature.
        /// </summary>
        public void ReDraw()
        {
            // Rebuilds the fixed-function GL list for the feature. The direction controls' flip
            // arrows and any corrected direction arrows are always recorded; the box itself is
            // recorded only when corners exist and NeedBoxDisplay is true.
            if (m_featureDisplayNode == null)
            {
                return;
            }
            // Any existing list under this ID is deleted before a new one is opened, so each
            // redraw records the current state only.
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);

            // The flip arrows are drawn inside the open list so they are part of the same cached
            // drawing.
            BBoxSpecDirDirectionCtrl1.ShowFlipArrow();
            BBoxSpecDirDirectionCtrl2.ShowFlipArrow();

            // These arrows exist only after FillValidatedDirs has corrected a direction.
            if (m_pickDirArrowX != null)
            {
                GlUtility.GlSettingsON();
                GlUtility.DrawArrow(m_pickDirArrowX.location.coord, m_pickDirArrowX.axis.coord, true, 50);
                GlUtility.GLSettingsOFF();
            }
            if (m_pickDirArrowZ != null)
            {
                GlUtility.GlSettingsON();
                GlUtility.DrawArrow(m_pickDirArrowZ.location.coord, m_pickDirArrowZ.axis.coord, true, 50);
                GlUtility.GLSettingsOFF();
            }
            if (m_BBoxPoints.Count > 0)
            {
                // Unit or precision changes in the document mark the text stale, so the next
                // GetBoundBoxInfo call rebuilds the labels in the new units.
                ChangeBoundingBoxUnitDynamically();
                if (m_bIsValuesModified)
                {
                    GetBoundBoxInfo();
                }
                // With NeedBoxDisplay false the dimensions are still computed above, but nothing
                // of the box is drawn.
                if (NeedBoxDisplay)
                {
                    if (EdgeLineType == null)
                    {
                        DrawBBoxEdges();
                    }
                    else
                    {
                        DrawBBoxDottedEdges();
                    }
                    // Faces are drawn after edges and before the axis arrows and text, in that
                    // order.
                    DrawBoundingFaces();
                    DrawBoundingBoxCoOrdinateAxis();
                    DrawDimensionText();
                }
            }
            // Closes the list opened by CreateNewList.
            GlUtility.EndList();
        }

        /// <summary>
        /// Draws the 12 edges in opaque yellow. Corners 0 to 3 and 4 to 7 form two rings of four,
        /// and each corner i is joined to corner i+4, which matches the layout that
        /// ObtainBBoxPoints produces. Exactly eight corners are required.
        /// </summary>
        private void DrawBBoxEdges()
        {
            double[] point1 = (double[])m_BBoxPoints[0];
            double[] point2 = (double[])m_BBoxPoints[1];
            double[] point3 = (double[])m_BBoxPoints[2];
            double[] point4 = (double[])m_BBoxPoints[3];
            double[] point5 = (double[])m_BBoxPoints[4];
            double[] point6 = (double[])m_BBoxPoints[5];
            double[] point7 = (double[])m_BBoxPoints[6];
            double[] point8 = (double[])m_BBoxPoints[7];
            float[] lineColour = { 1.0f, 1.0f, 0.0f, 1.0f };
            GlUtility.GlSettingsON();
            GlUtility.DrawLine(point1, point2, lineColour);
            GlUtility.DrawLine(point2, point3, lineColour);
            GlUtility.DrawLine(point3, point4, lineColour);
            GlUtility.DrawLine(point4, point1, lineColour);
            GlUtility.DrawLine(point5, point6, lineColour);
            GlUtility.DrawLine(point6, point7, lineColour);
            GlUtility.DrawLine(point7, point8, lineColour);
            GlUtility.DrawLine(point8, point5, lineColour);
            // These four edges join the two rings.
            GlUtility.DrawLine(point1, point5, lineColour);
            GlUtility.DrawLine(point4, point8, lineColour);
            GlUtility.DrawLine(point3, point7, lineColour);
            GlUtility.DrawLine(point2, point6, lineColour);
            GlUtility.GLSettingsOFF();
            lineColour = null;
        }

        /// <summary>
        /// Same edge order as DrawBBoxEdges but in the dotted style; with no style set it falls
        /// back to solid edges.
        /// </summary>
        private void DrawBBoxDottedEdges()
        {
            if (EdgeLineType == null)
            {
                DrawBBoxEdges();
                return;
            }
            double[] point1 = (double[])m_BBoxPoints[0];
            double[] point2 = (double[])m_BBoxPoints[1];
            double[] point3 = (double[])m_BBoxPoints[2];
            double[] point4 = (double[])m_BBoxPoints[3];
            double[] point5 = (double[])m_BBoxPoints[4];
            double[] point6 = (double[])m_BBoxPoints[5];
            double[] point7 = (double[])m_BBoxPoints[6];
            double[] point8 = (double[])m_BBoxPoints[7];
            GlUtility.GlSettingsON();
            GlUtility.DrawDottedLine(point1, point2, EdgeLineType);
            GlUtility.DrawDottedLine(point2, point3, EdgeLineType);
            GlUtility.DrawDottedLine(point3, point4, EdgeLineType);
            GlUtility.DrawDottedLine(point4, point1, EdgeLineType);
            GlUtility.DrawDottedLine(point5, point6, EdgeLineType);
            GlUtility.DrawDottedLine(point6, point7, EdgeLineType);
            GlUtility.DrawDottedLine(point7, point8, EdgeLineType);
            GlUtility.DrawDottedLine(point8, point5, EdgeLineType);
            GlUtility.DrawDottedLine(point1, point5, EdgeLineType);
            GlUtility.DrawDottedLine(point4, point8, EdgeLineType);
            GlUtility.DrawDottedLine(point3, point7, EdgeLineType);
            GlUtility.DrawDottedLine(point2, point6, EdgeLineType);
            GlUtility.GLSettingsOFF();
        }

        /// <summary>
        /// Finds the corner that is lowest on screen and stores its index in m_iBottomPtIndex.
        /// Core-profile displays are routed to their own projection code.
        /// </summary>
        private void GetBtmCoOrdinateLocation()
        {
            if (m_BBoxPoints.Count < 1)
            {
                return;
            }
            if (IsDocumentInCoreProfileMode())
            {
                GetBtmCoOrdinateLocation_CoreProfile();
                return;
            }
            int btmIndex = 0;
            double[] TransferBBoxPoint = new double[3];
            // Each corner is projected to screen space and only the screen Y values are compared.
            GlUtility.ConvertGlPntToScreenPnt((double[])m_BBoxPoints[0], TransferBBoxPoint);
            for (int i = 1; i < m_BBoxPoints.Count; i++)
            {
                double[] TransferBBoxPoint1 = new double[3];
                GlUtility.ConvertGlPntToScreenPnt((double[])m_BBoxPoints[i], TransferBBoxPoint1);
                // Strict less-than keeps the earlier index on ties; with every corner at the same
                // screen Y, index 0 wins.
                if (TransferBBoxPoint1[1] < TransferBBoxPoint[1])
                {
                    TransferBBoxPoint[0] = TransferBBoxPoint1[0];
                    TransferBBoxPoint[1] = TransferBBoxPoint1[1];
                    TransferBBoxPoint[2] = TransferBBoxPoint1[2];
                    btmIndex = i;
                }
            }

            m_iBottomPtIndex = btmIndex;
            TransferBBoxPoint = null;
        }

        private void GetBtmCoOrdinateLocation_CoreProfile()
        {
            CoreProfileGLControl coreProfileDisplayControl = CADDocument.DisplayControl as CoreProfileGLControl;
            // OpenTK uses row vectors, so ModelView times Projection is the combined transform. It
            // is applied to each corner with the control's full-size viewport.
            Matrix4 modelViewProjectionMatrix = coreProfileDisplayControl.ModelViewMatrix * coreProfileDisplayControl.ProjectionMatrix;
            Vector4 Viewport = new Vector4(0, 0, coreProfileDisplayControl.Width, coreProfileDisplayControl.Height);
            int btmIndex = 0;
            double[] dBBoxPoint = (double[])m_BBoxPoints[0];
            OpenTK.Vector3 m_BBoxPoint = new OpenTK.Vector3((float)dBBoxPoint[0], (float)dBBoxPoint[1], (float)dBBoxPoint[2]);
            OpenTK.Vector3 TransferBBoxPoint = CoreProfileUtility.ConvertGlPntToScreenPnt(modelViewProjectionMatrix, Viewport, m_BBoxPoint);

            for (int i = 1; i < m_BBoxPoints.Count; i++)
            {
                double[] dBBoxPoint1 = (double[])m_BBoxPoints[i];
                OpenTK.Vector3 m_BBoxPoint1 = new OpenTK.Vector3((float)dBBoxPoint1[0], (float)dBBoxPoint1[1], (float)dBBoxPoint1[2]);
                OpenTK.Vector3 TransferBBoxPoint1 = CoreProfileUtility.ConvertGlPntToScreenPnt(modelViewProjectionMatrix, Viewport, m_BBoxPoint1);

                // Same lowest-screen-Y rule and tie behaviour as the fixed-function version.
                if (TransferBBoxPoint1.Y < TransferBBoxPoint.Y)
                {
                    TransferBBoxPoint = TransferBBoxPoint1;
                    btmIndex = i;
                }
            }

            m_iBottomPtIndex = btmIndex;
        }

        /// <summary>
        /// Flips any axis direction that points out of the box from the bottom corner, so all three
        /// arrows drawn there point along the box edges. Example: bottom corner (0,0,0) with
        /// neighbour (-10,0,0) and m_DirX = (1,0,0) gives a unit vector (-1,0,0), which is
        /// anti-parallel, so m_DirX becomes (-1,0,0).
        /// </summary>
        private void AlignCoOrdinateDirectionsToBBox()
        {
            double[] BtmPointXYZDir = new double[3];
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1)
            {
                return;
            }
            BtmPointXYZDir[0] = ((double[])m_BBoxPoints[m_iBottomPtIndex])[0];
            BtmPointXYZDir[1] = ((double[])m_BBoxPoints[m_iBottomPtIndex])[1];
            BtmPointXYZDir[2] = ((double[])m_BBoxPoints[m_iBottomPtIndex])[2];

            // Every corner is tested. Only the three corners that share an edge with the bottom
            // corner lie along an axis; face and body diagonals match none.
            foreach (double[] dEndCoPt in m_BBoxPoints)
            {
                double[] dTargetDir = new double[3];

                Vector.FindUnitVector(BtmPointXYZDir, dEndCoPt, dTargetDir);

                // The else-if chain flips at most one axis per corner. After a flip the axis is
                // parallel, so later corners on the same line do not flip it back.
                if (Vector.AreVectorsAntiParallel(m_DirX, dTargetDir, m_dBBoxTolValue/100))
                {
                    m_DirX[0] *= -1;
                    m_DirX[1] *= -1;
                    m_DirX[2] *= -1;
                }
                else if (Vector.AreVectorsAntiParallel(m_DirY, dTargetDir, m_dBBoxTolValue / 100))
                {
                    m_DirY[0] *= -1;
                    m_DirY[1] *= -1;
                    m_DirY[2] *= -1;
                }
                else if (Vector.AreVectorsAntiParallel(m_DirZ, dTargetDir, m_dBBoxTolValue / 100))
                {
                    m_DirZ[0] *= -1;
                    m_DirZ[1] *= -1;
                    m_DirZ[2] *= -1;
                }
            }
        }

        /// <summary>
        /// Draws red, green and blue arrows for X, Y and Z from the bottom corner, with a length of
        /// 50, and marks the corner with a black point of size 8. It returns early when there are
        /// no corners or the bottom index is out of range.
        /// </summary>
        private void DrawBoundingBoxCoOrdinateAxis()
        {
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1)
            {
                return;
            }
            double[] point2 = (double[])m_BBoxPoints[1];
            double[] point3 = (double[])m_BBoxPoints[2];
            double[] point4 = (double[])m_BBoxPoints[3];
            double[] point7 = (double[])m_BBoxPoints[6];
            double[] refDir = { 1, 0, 0 };
            float ArrowLineWidth = 1.5f;
            double[] arrowstartpoint = new double[3];
            arrowstartpoint[0] = ((double[])m_BBoxPoints[m_iBottomPtIndex])[0];
            arrowstartpoint[1] = ((double[])m_BBoxPoints[m_iBottomPtIndex])[1];
            arrowstartpoint[2] = ((double[])m_BBoxPoints[m_iBottomPtIndex])[2];

            GlUtility.GlSettingsON();
            // Sets the arrow line width in the GL state bracketed by GlSettingsON and
            // GLSettingsOFF.
            OpenGL.gl.LineWidth(ArrowLineWidth);
            float[] arrowColor = { 0.0f, 0.0f, 1.0f, 1.0f };
            int arrowLength = 50;
            arrowColor[0] = 1.0f;
            arrowColor[1] = 0.0f;
            arrowColor[2] = 0.0f;
            GlUtility.DrawArrow(arrowstartpoint, m_DirX, true, arrowLength, arrowColor);
            arrowColor[0] = 0.0f;
            arrowColor[1] = 1.0f;
            arrowColor[2] = 0.0f;
            GlUtility.DrawArrow(arrowstartpoint, m_DirY, true, arrowLength, arrowColor);
            arrowColor[0] = 0.0f;
            arrowColor[1] = 0.0f;
            arrowColor[2] = 1.0f;
            GlUtility.DrawArrow(arrowstartpoint, m_DirZ, true, arrowLength, arrowColor);
            GlUtility.PointSmooth_ON();
            GlUtility.DrawPoint(arrowstartpoint, new float[] { 0.0f, 0.0f, 0.0f, 1.0f }, 8);
            GlUtility.PointSmooth_OFF();

            double[] startpoint = new double[3];
            // Builds a screen anchor 50 units below the corner, holding the box volume text
            // followed, when positive, by the part volume on a second line. Without a part volume
            // the anchor moves back up by 25, and the point is converted back to GL space.
            GlUtility.ConvertGlPntToScreenPnt(arrowstartpoint, startpoint);
            startpoint[1] -= 50;
            string strTxt = "";
            if (m_strVolume != null && m_strVolume != "")
            {
                strTxt = m_strVolume;
            }
            if (m_sPartVolume != null && m_sPartVolume != "" && m_dPartVolume > 0)
            {
                strTxt = strTxt + "\n" + m_sPartVolume;
            }
            else
            {
                startpoint[1] += 25;
            }
            GlUtility.ConvertScreenPntToGlPnt(startpoint, startpoint);
            GlUtility.GLSettingsOFF();
            startpoint = null;
        }

        /// <summary>
        /// Fills the six faces as quads in yellow with alpha BoxTransparency. It reads all eight
        /// corners, so the box must be complete.
        /// </summary>
        private void DrawBoundingFaces()
        {
            double[] point1 = (double[])m_BBoxPoints[0];
            double[] point2 = (double[])m_BBoxPoints[1];
            double[] point3 = (double[])m_BBoxPoints[2];
            double[] point4 = (double[])m_BBoxPoints[3];
            double[] point5 = (double[])m_BBoxPoints[4];
            double[] point6 = (double[])m_BBoxPoints[5];
            double[] point7 = (double[])m_BBoxPoints[6];
            double[] point8 = (double[])m_BBoxPoints[7];

            // Out-of-range alpha is replaced by the 0.24 default before drawing.
            if (BoxTransparency < 0 || BoxTransparency > 1)
            {
                BoxTransparency = 0.24;
            }

            GlUtility.GlSettingsON();
            OpenGL.gl.Color4d(1.0, 1.0, 0.0, BoxTransparency);
            // Culling is turned off so each quad is filled whatever its vertex winding, and it is
            // turned back on afterwards for the rest of the scene.
            OpenGL.gl.Disable(OpenGL.gl.GL_CULL_FACE);

            // The faces are, in order: the ring of corners 0 to 3, the ring 4 to 7, and the four
            // side faces between the rings.
            DrawFaceQUADS(point1, point2, point3, point4);
            DrawFaceQUADS(point5, point6, point7, point8);
            DrawFaceQUADS(point1, point5, point6, point2);
            DrawFaceQUADS(point4, point8, point7, point3);
            DrawFaceQUADS(point1, point5, point8, point4);
            DrawFaceQUADS(point2, point6, point7, point3);

            OpenGL.gl.Enable(OpenGL.gl.GL_CULL_FACE);
            GlUtility.GLSettingsOFF();
        }

        /// <summary>
        /// Sends one quad in immediate mode; the vertex order sets the winding.
        /// </summary>
        private void DrawFaceQUADS(double[] p1, double[] p2, double[] p3, double[] p4)
        {
            OpenGL.gl.Begin(OpenGL.gl.GL_QUADS);
            OpenGL.gl.Vertex3d(p1[0], p1[1], p1[2]);
            OpenGL.gl.Vertex3d(p2[0], p2[1], p2[2]);
            OpenGL.gl.Vertex3d(p3[0], p3[1], p3[2]);
            OpenGL.gl.Vertex3d(p4[0], p4[1], p4[2]);
            OpenGL.gl.End();
        }

        /// <summary>
        /// Compares the cached conversion factor and precision with the document's current values;
        /// any difference updates the cache and marks the dimension text for rebuilding.
        /// </summary>
        private void ChangeBoundingBoxUnitDynamically()
        {
            if (m_dLinearConversionFact != CADDocument.GetDisplayConverFactor() ||
                m_iDocumentPrecession != CADDocument.GetDocumentPrecession())
            {
                m_dLinearConversionFact = CADDocument.GetDisplayConverFactor();
                m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
                m_bIsValuesModified = true;
            }
        }

        /// <summary>
        /// Get the feature name.
        /// </summary>
        /// <returns></returns>
        public string GetFeatureName()
        {
            return "DRARINIXBoundingBox";
        }

        /// <summary>
        /// Check if the feature has UI.
        /// </summary>
        /// <returns></returns>
        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// Switches between the box computation options.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="reset"></param>
        public void SetSubOption(string key, bool reset)
        {
            // Switches between "Align to C-Sys" and "In Specified Direction" and recomputes the
            // box. With reset true it first clears selections, directions, corners and arrows and
            // restores the global axes. It does nothing before m_DocumentTree is set.
            if (m_DocumentTree == null)
            {
                return;
            }
            // Every mode switch starts from the root node as target and searches for the bottom
            // corner again.
            DRARINIXTreeNode modelRootNode = m_DocumentTree.Nodes[0] as DRARINIXTreeNode;
            m_SelectedEntity = modelRootNode;
            m_bRetainBtmPoint = false;

            if (reset)
            {
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
                CADDocument.ClearHighLightedEntities();
                CADDocument.ClearSelectedEntities();
                BBoxSpecDirDirectionCtrl1.ClearData();
                BBoxSpecDirDirectionCtrl2.ClearData();
                m_BBoxPoints.Clear();
                // Assemblies and single parts use different filter values.
                if (IsAssembly)
                {
                    SetPickFilter(48);
                }
                else
                {
                    SetPickFilter(56);
                }
                ResetCoOrdinateArrowDirs();

                // Resetting to the global C-Sys raises CSysComboBox_SelectionChanged when the
                // index actually changes, which runs its own ShowBBox before the one at the end of
                // this method.
                CSysComboBox.SelectedIndex = 0;
                Box3D CompBox = new Box3D();
                CompBox = modelRootNode.GetNodeBoundingBox();
                // The text size is taken again from the root's axis-aligned box; see the worked
                // example in Initialize.
                BOXDIAGONAL = Vector.Distance(new double[] { CompBox.xmax, CompBox.ymax, CompBox.zmax },
                    new double[] { CompBox.xmin, CompBox.ymin, CompBox.zmin });
                m_pickDirArrowZ = null;
                m_pickDirArrowX = null;
            }

            switch (key)
            {
                case "Align to C-Sys":
                    m_CaseSelected = BoxComputationType.SELCSYS;
                    focus = MouseFocus.Entity;
                    // Assemblies choose the target from the component combo, and setting index 0
                    // raises that combo's handler with the root node. Single parts put the root
                    // into the pick control instead.
                    if (IsAssembly)
                    {
                        BBoxSelComponentCBox.SelectedIndex = 0;
                    }
                    else
                    {
                        SetSelectedEntityBox(modelRootNode);
                    }

                    // The cast expects the selected item's value to be the C-Sys node placed in
                    // the item's Tag by FillComboBoxes.
                    if (CSysComboBox.Items.Count > 0)
                    {
                        m_SelectedCsys = (RefCoordSysNode)(CSysComboBox.SelectedValue);
                    }
                    else
                    {
                        m_SelectedCsys = null;
                    }
                    // Takes the alpha from this tab's slider: a value of 76 on a 0 to 100 range
                    // gives 0.24.
                    BoxTransparency = 1.0 - this.BBoxSelSliderCtrl.Value / (this.BBoxSelSliderCtrl.Maximum - this.BBoxSelSliderCtrl.Minimum);
                    
                    break;

                // Direction mode has no C-Sys, so m_SelectedCsys is cleared. RemovePickFilter
                // drops one filter value from the filter set during reset.
                case "In Specified Direction":
                    focus = MouseFocus.Entity;
                    m_CaseSelected = BoxComputationType.SELDIR;
                    m_SelectedCsys = null;
                    RemovePickFilter(32);

                    if (IsAssembly)
                    {
                        BBoxSpecComponentCBox.SelectedIndex = 0;
                    }
                    else
                    {
                        SetSpecifiedEntityBox(modelRootNode);
                    }

                    // Same formula, using the direction tab's own slider.
                    BoxTransparency = 1.0 - this.BBoxSpecSliderCtrl.Value / (this.BBoxSpecSliderCtrl.Maximum - this.BBoxSpecSliderCtrl.Minimum);
                    break;
            }

            // Requests that the display control draw display nodes, then recomputes and refreshes.
            CADDocument.DisplayControl.NEED_DRAW_DISPLAY_NODES = true;
            ShowBBox(true);
        }

        /// <summary>
        /// Compute the default Box points from the input Tessellated box list (Selected Node List) 
        /// and displays it.
        /// </summary>
        /// <param name="tessNodeList"></param>
        /// <returns></returns>
        private bool ShowDefaultBoxForTessellationNode(List<DRARINIXTreeNode> tessNodeList)
        {
            // Builds the union of the nodes' axis-aligned boxes, with no projection onto custom
            // axes. An empty list or an empty union clears the corners and returns false; the
            // empty-union case also clears any display selection. On success the method fills the
            // corners, finds the bottom corner and orients the axes.
            if (tessNodeList.Count < 1)
            {
                m_BBoxPoints.Clear();
                return false;
            }
            Box3D fileItemBoundingBox = new Box3D();
            Box3D ComputedBBox = new Box3D();

            // Both boxes start from Initialize so the first UpdateComputedBoundingBox call can
            // take the node's extents.
            fileItemBoundingBox.Initialize();
            ComputedBBox.Initialize();
            // Each node's box is merged into ComputedBBox one axis at a time.
            for (int fileItemNodeIndex = 0; fileItemNodeIndex < tessNodeList.Count; fileItemNodeIndex++)
            {
                fileItemBoundingBox = tessNodeList[fileItemNodeIndex].GetNodeBoundingBox();
                UpdateComputedBoundingBox(fileItemBoundingBox, ref ComputedBBox);
            }
            if (ComputedBBox.IsEmpty)
            {
                m_BBoxPoints.Clear();
                if (CADDocument.GetSelectedEntities() != null && CADDocument.GetSelectedEntities().Count > 0)
                {
                    CADDocument.ClearSelectedEntities();
                    Document.RefreshDisplay();
                }
                return false;
            }
            // The axis-aligned corners use the fixed layout from ObtainBBoxPoints.
            ObtainBBoxPoints(ComputedBBox);
            // This path finds the bottom corner even when m_bRetainBtmPoint is set, unlike
            // ComputeBBoxFor2Dirs.
            if (m_BBoxPoints.Count > 1)
            {
                GetBtmCoOrdinateLocation();
                AlignCoOrdinateDirectionsToBBox();
            }
            if (m_featureDisplayNode == null)
            {
                this.CreateFeatureDisplayNode();
            }
            return true;
        }

        /// <summary>
        /// Obtains all Point Co-Ordinates from the two corners of Box passed.
        /// </summary>
        public void ObtainBBoxPoints(Box3D l_BoundingBox)
        {
            // Writes the eight corners of an axis-aligned box. Indices 0 to 3 have x = xmax and 4
            // to 7 have x = xmin, and corner i+4 differs from corner i only in x.
            // GetConnectedPointsIndex and the edge and face drawing code all depend on this
            // layout.
            m_BBoxPoints.Clear();
            m_BBoxPoints.Add(new double[] { l_BoundingBox.xmax, l_BoundingBox.ymax, l_BoundingBox.zmin });
            m_BBoxPoints.Add(new double[] { l_BoundingBox.xmax, l_BoundingBox.ymin, l_BoundingBox.zmin });
            m_BBoxPoints.Add(new double[] { l_BoundingBox.xmax, l_BoundingBox.ymin, l_BoundingBox.zmax });
            m_BBoxPoints.Add(new double[] { l_BoundingBox.xmax, l_BoundingBox.ymax, l_BoundingBox.zmax });
            m_BBoxPoints.Add(new double[] { l_BoundingBox.xmin, l_BoundingBox.ymax, l_BoundingBox.zmin });
            m_BBoxPoints.Add(new double[] { l_BoundingBox.xmin, l_BoundingBox.ymin, l_BoundingBox.zmin });
            m_BBoxPoints.Add(new double[] { l_BoundingBox.xmin, l_BoundingBox.ymin, l_BoundingBox.zmax });
            m_BBoxPoints.Add(new double[] { l_BoundingBox.xmin, l_BoundingBox.ymax, l_BoundingBox.zmax });
        }

        /// <summary>
        /// To calculate final Bounding Box Dimension out of each file items.
        /// </summary>
        private void UpdateComputedBoundingBox(Box3D FileItemBoundingBox, ref Box3D ComputedBoundingBox)
        {
            // Gets Bounding Box in minimum-to-maximum part.
            if (FileItemBoundingBox.xmin < ComputedBoundingBox.xmin)
            {
                // Widens the running box in place. For example, a running X range of 0 to 5 merged
                // with -2 to 3 becomes -2 to 5.
                ComputedBoundingBox.xmin = FileItemBoundingBox.xmin;
            }
            if (FileItemBoundingBox.ymin < ComputedBoundingBox.ymin)
            {
                ComputedBoundingBox.ymin = FileItemBoundingBox.ymin;
            }
            if (FileItemBoundingBox.zmin < ComputedBoundingBox.zmin)
            {
                ComputedBoundingBox.zmin = FileItemBoundingBox.zmin;
            }
            if (FileItemBoundingBox.xmax > ComputedBoundingBox.xmax)
            {
                ComputedBoundingBox.xmax = FileItemBoundingBox.xmax;
            }
            if (FileItemBoundingBox.ymax > ComputedBoundingBox.ymax)
            {
                ComputedBoundingBox.ymax = FileItemBoundingBox.ymax;
            }
            if (FileItemBoundingBox.zmax > ComputedBoundingBox.zmax)
            {
                ComputedBoundingBox.zmax = FileItemBoundingBox.zmax;
            }
        }

        /// <summary>
        /// This function resets the cordinate arrow directions to default value
        /// to global cordinate system.	
        /// </summary>
        private void ResetCoOrdinateArrowDirs()
        {
            // The arrays are overwritten element by element instead of being replaced.
            m_DirX[1] = m_DirX[2] = 0;
            m_DirX[0] = 1;
            m_DirY[0] = m_DirY[2] = 0;
            m_DirY[1] = 1;
            m_DirZ[0] = m_DirZ[1] = 0;
            m_DirZ[2] = 1;
        }

        private bool IsCoOrdinateArrowDirsAlignedToGlobal()
        {
            // Requires exact equality, so directions that were only normalised close to the global
            // axes do not count as global.
            if (m_DirX[1] == 0 && m_DirX[2] == 0 && m_DirX[0] == 1 && m_DirY[0] == 0 && m_DirY[2] == 0 && m_DirY[1] == 1 && m_DirZ[0] == 0 && m_DirZ[1] == 0 && m_DirZ[2] == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This function computes the Bounding Box when the user selects 
        /// the Direction option. 
        /// </summary>
        /// <param name="zdirection"> Z-direction.</param>
        /// <param name="xdirection"> X-direction. </param>
        /// <returns> True if successful, False otherwise.</returns>
        public bool ComputeBBoxFor2Dirs(double[] zdirection, double[] xdirection, DRARINIXTreeNode node)
        {
            // Builds an oriented box around the node, with its Z and X axes along the given
            // directions. It returns false for a zero direction or when the two directions are not
            // orthogonal within BBoxTolValue. On success it fills m_BBoxVectors and m_BBoxPoints,
            // sets the three axis fields, updates the part volume and orients the axes from the
            // bottom corner.
            m_BBoxPoints.Clear();
            m_BBoxVectors.Clear();

            // The corners and offsets are cleared first, so a false return leaves no box.
            if (DRARINIX.MathUtil.Vector.IsZeroVector(zdirection) ||
                DRARINIX.MathUtil.Vector.IsZeroVector(xdirection))
            {
                return false;
            }
            double[] ydirection = new double[3];
            // Both directions are normalised before the dot product, so the orthogonality test
            // compares a cosine against the tolerance.
            DRARINIX.MathUtil.Vector.Normalize(ref zdirection);
            DRARINIX.MathUtil.Vector.Normalize(ref xdirection);
            if (!MathUtility.EQ_0(VectorMath.VectorDot(zdirection, xdirection), BBoxTolValue))
            {
                return false;
            }
            // Y is Z cross X, and Z is then rebuilt as X cross Y, which gives an exactly
            // orthogonal right-handed frame. Example: X = (1,0,0) and Z = (0,0,1) give Y =
            // (0,1,0), and Z comes back as (0,0,1).
            ydirection = Vector.Cross(zdirection, xdirection);
            Vector.Normalize(ref ydirection);
            zdirection = Vector.Cross(xdirection, ydirection);

            // The axis fields now use the arrays passed in; AlignCoOrdinateDirectionsToBBox later
            // negates their elements in place.
            m_DirX = xdirection;
            m_DirZ = zdirection;
            m_DirY = ydirection;

            // Compute Box in refernce co-ordinate system.
            // Based on x-direction and z-direction.

            Box3D BBoxInternal = new Box3D();
            // The axis-aligned box of the node gives the midpoint and the diagonal that the face
            // searches use.
            BBoxInternal = node.GetNodeBoundingBox();
            List<DRARINIXTreeNode> tessNodeList = new List<DRARINIXTreeNode>();
            List<int> selBodyList = new List<int>();
            DRARINIXTransBodyList transBodyList = new DRARINIXTransBodyList();
            UnifiedInterop.NODETYPE nodeType = node.GetNodeType();
            // Sorts the geometry into two sets: tessellation, point-set and point-cloud nodes
            // whose vertices are read directly, and kernel bodies that are passed as body tags to
            // the face search.
            switch (nodeType)
            {
                case UnifiedInterop.NODETYPE.NODE_FILEITEM:
                case UnifiedInterop.NODETYPE.NODE_MODEL:
                    List<UnifiedInterop.NODETYPE> typeList = new List<UnifiedInterop.NODETYPE>(4);
                    typeList.Add(UnifiedInterop.NODETYPE.NODE_KERNELENTITY);
                    typeList.Add(UnifiedInterop.NODETYPE.NODE_TESSELATIONENTITY);
                    typeList.Add(UnifiedInterop.NODETYPE.NODE_PTCLOUDENTITY);
                    typeList.Add(UnifiedInterop.NODETYPE.NODE_POINTSETENTITY);
                    Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> entTypePair = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
                    // Collects, recursively, every body-type node under a file item or model.
                    node.GetNodesOfTypes(typeList, true, ref entTypePair);
                    typeList.Clear();
                    foreach (KeyValuePair<DRARINIXTreeNode, UnifiedInterop.NODETYPE> keyValuepair in entTypePair)
                    {
                        DRARINIXTreeNode ent1 = keyValuepair.Key;
                        if (ent1.GetNodeType() == UnifiedInterop.NODETYPE.NODE_TESSELATIONENTITY ||
                            ent1.GetNodeType() == UnifiedInterop.NODETYPE.NODE_PTCLOUDENTITY ||
                            ent1.GetNodeType() == UnifiedInterop.NODETYPE.NODE_POINTSETENTITY)
                        {
                            tessNodeList.Add(ent1);
                        }
                        else
                        {
                            // Bodies that GetTransformedBodyTag had to copy are also recorded in
                            // transBodyList, so they can be deleted after the search.
                            GetTransformedBody(ent1, ref selBodyList, ref transBodyList);
                        }
                    }
                    entTypePair.Clear();
                    break;
                case UnifiedInterop.NODETYPE.NODE_KERNELENTITY:
                    GetTransformedBody(node, ref selBodyList, ref transBodyList);
                    break;
                case UnifiedInterop.NODETYPE.NODE_TESSELATIONENTITY:
                case UnifiedInterop.NODETYPE.NODE_PTCLOUDENTITY:
                case UnifiedInterop.NODETYPE.NODE_POINTSETENTITY:
                    tessNodeList.Add(node);
                    break;
            }

            // A box of tessellated geometry only, on the global axes, is just the union of the
            // node boxes, so the face search is skipped. If that union is empty, the general
            // search below runs instead.
            if (selBodyList.Count == 0 && IsCoOrdinateArrowDirsAlignedToGlobal() && ShowDefaultBoxForTessellationNode(tessNodeList))
            {
                tessNodeList.Clear();
                return true;
            }

            // The diagonal of the node box bounds the face searches.
            double diagonalLength = Vector.Distance(new double[] { BBoxInternal.xmax, BBoxInternal.ymax, BBoxInternal.zmax },
                new double[] { BBoxInternal.xmin, BBoxInternal.ymin, BBoxInternal.zmin });

            // Direction table in the order Z, X, Y: slots 0 to 2 hold Z, 3 to 5 hold X and 6 to 8
            // hold Y.
            double[] coeffArr = new double[9];
            for (int loopCounterj = 0; loopCounterj < 3; loopCounterj++)
            {
                coeffArr[loopCounterj] = zdirection[loopCounterj];
                coeffArr[loopCounterj + 3] = xdirection[loopCounterj];
                coeffArr[loopCounterj + 6] = ydirection[loopCounterj];
            }

            // The sign turns negative from i = 3 on, so the six passes search along +Z, +X, +Y,
            // -Z, -X, -Y.
            int coeffDirection = 1;
            ArrayList bodyTesselatedVertices = new ArrayList();
            if (tessNodeList.Count > 0)
            {
                // All tessellated vertices are gathered once, in assembly coordinates, and reused
                // for the six directions.
                GetTesselationPoints(tessNodeList, ref bodyTesselatedVertices);
            }

            double[] midPoint = new double[3];
            MathUtility.ComputeBBoxMidPoint(BBoxInternal, ref midPoint);
            for (int i = 0; i < 6; i++)
            {
                // Trace of the indices: with i = 4, dir starts at (4*3) % 9 = 3, giving -X, and
                // refDir starts at (5*3) % 9 = 6, giving Y. With i = 2, dir is Y and refDir wraps
                // to slot 0, which is Z.
                if (i > 2)
                {
                    coeffDirection = -1;
                }
                double[] dir = new double[3];
                double[] refDir = new double[3];
                for (int loopCounter = 0; loopCounter < 3; loopCounter++)
                {
                    dir[loopCounter] = coeffArr[(i * 3) % 9 + loopCounter] * coeffDirection;
                    refDir[loopCounter] = coeffArr[((i + 1) * 3) % 9 + loopCounter];
                }

                double[] point = new double[3];
                double tesselatedBoxPt = 0;
                if (bodyTesselatedVertices.Count > 0)
                {
                    // Finds the extreme point of the vertex cloud along dir and reports its
                    // distance in tesselatedBoxPt.
                    point = TesselationUtility.ObtainPointOnTesselationBBoxFace(midPoint, diagonalLength, dir, ref bodyTesselatedVertices, ref tesselatedBoxPt);
                }
                if (selBodyList.Count > 0)
                {
                    double maximumDistance = 0;
                    double[] BBoxPoint = new double[3];
                    BoxPSEntitiesFor2Dirs(midPoint, diagonalLength, dir, refDir, selBodyList, ref maximumDistance, ref BBoxPoint);
                    // The body point replaces the vertex point when there are no tessellated
                    // vertices, or when the body search's maximumDistance is not greater than
                    // tesselatedBoxPt.
                    if ((bodyTesselatedVertices.Count < 1) || (maximumDistance <= tesselatedBoxPt))
                    {
                        point[0] = BBoxPoint[0];
                        point[1] = BBoxPoint[1];
                        point[2] = BBoxPoint[2];
                    }
                }

                // Each extreme point is stored as an offset from the midpoint, in +Z, +X, +Y, -Z,
                // -X, -Y order, and ComputeBBoxPoints turns the six offsets into eight corners.
                double[] arrVectorPoint = new double[3];
                arrVectorPoint[0] = point[0] - midPoint[0];
                arrVectorPoint[1] = point[1] - midPoint[1];
                arrVectorPoint[2] = point[2] - midPoint[2];
                point = null;
                m_BBoxVectors.Add(arrVectorPoint);
            }

            // Based on offset vector arrays, obtain each Box points.
            MathUtility.ComputeBBoxPoints(m_BBoxVectors, midPoint, ref m_BBoxPoints);

            // The display node may not exist yet when this is called outside Initialize.
            if (m_featureDisplayNode == null)
            {
                this.CreateFeatureDisplayNode();
            }
            selBodyList.Clear();
            tessNodeList.Clear();
            // Temporary copied bodies are deleted once the search is done.
            if (transBodyList.Count > 0)
            {
                transBodyList.DeleteAllBodies();
                transBodyList = null;
            }
            // The part volume is computed for the whole target, not only for the parts whose
            // points define the box.
            GetPartVolume();
            // Reselecting the same entity or C-Sys keeps the earlier bottom corner; the axes are
            // reoriented in every case.
            if (!m_bRetainBtmPoint)
            {
                GetBtmCoOrdinateLocation();
            }
            AlignCoOrdinateDirectionsToBBox();
            return true;
        }

        private void GetPartVolumeOfEntity()
        {
            // Only solid bodies get a volume; other subtypes leave m_dPartVolume at the 0 set by
            // GetPartVolume.
            EntityItemNode partItem = m_SelectedEntity as EntityItemNode;
            if (partItem.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)
            {
                PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t[] entTags = new PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t[1] { (PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t)(partItem.GetOriginalBody()) };
                PLMComponents.Parasolid.PK_.Unsafe.CLASS_t bodyClass = 0;
                double[] logicalBodyVolume = { 0 };
                double[] logicalBodyArea = { 0 };
                double[] logicalBodyCentroid = { 0, 0, 0 };
                double[] logicalBodyInertiaMatrix = { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
                double[] logicalBodyRadiusGyration = { 0 };
                // Queries the topological properties of the single body tag; only the volume is
                // kept, and a failed query leaves 0.
                if (PsUtility.GetTopologicalBodyProperties(1, entTags,
                    ref logicalBodyVolume, ref logicalBodyArea, ref logicalBodyCentroid, ref logicalBodyInertiaMatrix,
                    ref logicalBodyRadiusGyration, ref bodyClass))
                {
                    m_dPartVolume = logicalBodyVolume[0];
                }
            }
        }

        private void BoxPSEntitiesFor2Dirs(double[] midPoint, double diagonalLength, double[] dir, double[] refDir,
            List<int> PSBodyList, ref double maximumDistance, ref double[] BBoxPoint)
        {
            double[] point = new double[3];
            // Returns the point on the face of the given bodies that is furthest along dir, with
            // refDir as the secondary direction; the distance goes back through maximumDistance.
            point = PsUtility.ObtainPointOnBBoxFace(midPoint, diagonalLength, dir, refDir, PSBodyList, ref maximumDistance);
            BBoxPoint = point;
        }

        private void GetTransformedBody(DRARINIXTreeNode entNode, ref List<int> PSBodyList,
            ref DRARINIXTransBodyList TransBodyList)
        {
            // Nodes that are not entity items are ignored.
            if (!(entNode is EntityItemNode))
            {
                return;
            }
            bool bCopied = false;
            // The tag refers either to the original body or to a transformed copy; bCopied tells
            // which.
            int iBodyID = (entNode as EntityItemNode).GetTransformedBodyTag(ref bCopied);
            PSBodyList.Add(iBodyID);
            // Only copies are recorded, so the later DeleteAllBodies call removes bodies this
            // class created and not the model's own.
            if (bCopied)
            {
                TransBodyList.AddBody(iBodyID);
            }
        }

        private void GetTesselationPoints(List<DRARINIXTreeNode> tessNodeList, ref ArrayList bodyTesselatedVertices)
        {
            // Adds every vertex of the listed tessellation, point-set and point-cloud nodes to the
            // output list, mapped by the parent file item's cumulative transformation when there
            // is one.
            for (int nodeIndex = 0; nodeIndex < tessNodeList.Count; nodeIndex++)
            {
                DRARINIXTreeNode node = tessNodeList[nodeIndex];

                if (node.GetNodeType() == UnifiedInterop.NODETYPE.NODE_TESSELATIONENTITY ||
                    node.GetNodeType() == UnifiedInterop.NODETYPE.NODE_PTCLOUDENTITY ||
                    node.GetNodeType() == UnifiedInterop.NODETYPE.NODE_POINTSETENTITY)
                {
                    TesselationItemNode tessEnt = tessNodeList[nodeIndex] as TesselationItemNode;
                    System.Collections.ArrayList Vertices = new System.Collections.ArrayList();
                    tessEnt.GetTesselatedVertices(ref Vertices);

                    double[,] transformation = new double[4, 4];
                    // The transform comes from the direct parent, and only when that parent is a
                    // file item.
                    FileItemNode fileItemNode = node.Parent as FileItemNode;
                    if (fileItemNode != null)
                        transformation = fileItemNode.GetTransformation_Cum();

                    // Without a transformation the raw vertices are added as they are.
                    if (transformation != null)
                    {
                        for (int tesselatedVertexIndex = 0; tesselatedVertexIndex < Vertices.Count; tesselatedVertexIndex++)
                        {
                            double[] point = (double[])Vertices[tesselatedVertexIndex];
                            double[] newpoint = new double[3];
                            newpoint = Matrix4X4.TransformPoint(transformation, point);
                            bodyTesselatedVertices.Add(newpoint);
                        }
                    }
                    else
                    {
                        bodyTesselatedVertices.AddRange(Vertices);
                    }
                }
            }
        }

        /// <summary>
        /// Calculates Bounding Box values and displays the output(XYZ in string format)
        /// on UI of bounding box feature
        /// </summary>
        /// <param name="bNeedRefresh">Specifies whether a refresh is needed</param>
        /// 
        private void ShowBBox(bool bNeedRefresh)
        {
            // Recomputes the box for the current target and mode. An invalid result clears the
            // corners and text; a valid one returns focus to entity picking. The cached GL list is
            // discarded in both cases, so the next draw shows the new state.
            bool bInvalidBBox = false;

            // The bottom index goes back to 0 unless the same selection is being repeated.
            if (!m_bRetainBtmPoint)
            {
                ResetBtmPoint();
            }
            // Marks the text stale so the next redraw runs GetBoundBoxInfo.
            m_bIsValuesModified = true;

            // Drops any corrected-direction arrows from an earlier validation.
            m_pickDirArrowZ = null;
            m_pickDirArrowX = null;

            if (m_SelectedEntity != null)
            {
                UnifiedInterop.NODETYPE nodeType = m_SelectedEntity.GetNodeType();

                // Only body-bearing node types can be boxed; any other type counts as invalid.
                if (nodeType == UnifiedInterop.NODETYPE.NODE_FILEITEM ||
                    nodeType == UnifiedInterop.NODETYPE.NODE_KERNELENTITY ||
                    nodeType == UnifiedInterop.NODETYPE.NODE_TESSELATIONENTITY ||
                    nodeType == UnifiedInterop.NODETYPE.NODE_PTCLOUDENTITY ||
                    nodeType == UnifiedInterop.NODETYPE.NODE_POINTSETENTITY)
                {
                    try
                    {
                        switch (m_CaseSelected)
                        {
                            // Align mode uses the C-Sys normal as Z and its reference direction as
                            // X, both taken in transformed (placed) form.
                            case BoxComputationType.SELCSYS:
                                double[] zdirection = m_SelectedCsys.GetTransformedNormalDirection().coord;
                                double[] xdirection = m_SelectedCsys.GetTransformedRefDirection().coord;
                                bInvalidBBox = !ComputeBBoxFor2Dirs(zdirection, xdirection, m_SelectedEntity);
                                break;
                            case BoxComputationType.SELDIR:
                                // This call returns true when it could not compute, for example
                                // when a direction is zero or the two directions are not
                                // orthogonal.
                                bInvalidBBox = ComputeBBForSpecifiedDirection();
                                // When both direction controls have an entity set, the user is
                                // offered a correction dialog before the box is given up.
                                if (bInvalidBBox && this.BBoxSpecDirDirectionCtrl1.IsEntitySet && this.BBoxSpecDirDirectionCtrl2.IsEntitySet)
                                {
                                    EsVector dirX = GetXDirection();
                                    EsVector dirZ = GetZDirection();
                                    FeatureUtilityUI.UserSelectedOption BBoxFixDir = FeatureUtilityUI.UserSelectedOption.None;
                                    // A dialog that is not accepted leaves the directions
                                    // unchanged but still returns true, so the retry below runs
                                    // with the original directions.
                                    if (ValidateDirections(ref dirX, ref dirZ, ref BBoxFixDir))
                                    {
                                        FillValidatedDirs(dirX, dirZ, BBoxFixDir);
                                        // The retry clears the invalid flag only when both
                                        // directions are still non-zero and the computation
                                        // succeeds.
                                        if (!dirX.IsZeroVector() && !dirZ.IsZeroVector() && ComputeBBoxFor2Dirs(dirZ.coord, dirX.coord, m_SelectedEntity))
                                        {
                                            bInvalidBBox = false;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception during computation, including a missing C-Sys in align
                        // mode, is turned into an invalid box.
                        bInvalidBBox = true;
                    }
                }
                else
                {
                    bInvalidBBox = true;
                }
            }
            else
            {
                bInvalidBBox = true;
            }
            // The corners are cleared so the redraw code draws no box.
            if (bInvalidBBox)
            {
                m_BBoxPoints.Clear();
                ClearVolumeEditBBox();
            }
            else
            {
                focus = MouseFocus.Entity;
            }
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            // Display selection is cleared after every computation, and the display is refreshed
            // only when asked.
            CADDocument.ClearSelectedEntities();
            if (bNeedRefresh)
            {
                Document.RefreshDisplay();
            }
        }

        /// <summary>
        /// To ensure valid directions are given by corrective actions for BBox computation (SELDIRS option).
        /// </summary>
        public bool ValidateDirections(ref EsVector dirX, ref EsVector dirZ, ref FeatureUtilityUI.UserSelectedOption BBoxFixDir)
        {
            // Shows a correction dialog and applies the user's choice to the two directions. FixX
            // keeps X and makes Z perpendicular to it; FixZ does the reverse; the clear options
            // zero a direction. It returns false only when fixing is impossible because a
            // direction is zero or the two are parallel.
            bool bOk = true;

            FeatureUtilityUI FeatureUI = new FeatureUtilityUI("Bounding Box", "Direction validation");
            // The dialog's choice is copied out even when it is not accepted, and
            // FillValidatedDirs then acts on it.
            DialogResult ReturnResult = FeatureUI.ShowDialog(CADDocument as IWin32Window);
            BBoxFixDir = FeatureUI.BBoxFixDir;

            if (ReturnResult == DialogResult.OK)
            {
                switch (FeatureUI.BBoxFixDir)
                {
                    case FeatureUtilityUI.UserSelectedOption.None:
                        break;

                    // % is used here as the dot product and * as the cross product of the
                    // direction vectors.
                    case FeatureUtilityUI.UserSelectedOption.FixX:
                        if ((dirX.IsZeroVector()) || (dirZ.IsZeroVector()))
                        {
                            bOk = false;
                            break;
                        }
                        double dDot = dirX % dirZ;
                        // |dot| close to 1 means parallel, so no perpendicular can be built from
                        // the pair.
                        if (MathUtility.EQ_M(Math.Abs(dDot), 1.0, m_dBBoxTolValue))//Vectors are parallel
                        {
                            bOk = false;
                            break;
                        }
                        else if (MathUtility.EQ_0(Math.Abs(dDot), m_dBBoxTolValue))//Vectors are orthogonal
                        {
                            // Directions that are already orthogonal need no change.
                            break;
                        }
                        else//Vecotrs are neither orthogonal nor parallel
                        {
                            // Z is replaced by X cross (X cross Z), which is perpendicular to X.
                            // Example: X = (1,0,0) and Z = (0.707,0,0.707) give X cross Z =
                            // (0,-0.707,0), normalised to (0,-1,0), and the new Z is (0,0,-1).
                            EsVector perpendicularVector = new EsVector();
                            perpendicularVector = dirX * dirZ;
                            perpendicularVector.Normalize();
                            dirZ = dirX * perpendicularVector;
                            perpendicularVector = null;
                        }
                        break;

                    case FeatureUtilityUI.UserSelectedOption.FixZ:
                        if ((dirX.IsZeroVector()) || (dirZ.IsZeroVector()))
                        {
                            bOk = false;
                            break;
                        }
                        double dDotprod = dirX % dirZ;
                        if (MathUtility.EQ_M(Math.Abs(dDotprod), 1.0, m_dBBoxTolValue))//Vectors are parallel
                        {
                            bOk = false;
                            break;
                        }
                        else if (MathUtility.EQ_0(Math.Abs(dDotprod), m_dBBoxTolValue))//Vectors are orthogonal
                        {
                            break;
                        }
                        else//Vecotrs are neither orthogonal nor parallel
                        {
                            EsVector perpendicularVector = new EsVector();
                            perpendicularVector = dirX * dirZ;
                            perpendicularVector.Normalize();
                            // Same construction with Z fixed: for Z = (0.707,0,0.707) and
                            // perpendicular (0,-1,0), the new X is (0.707,0,-0.707), whose dot
                            // product with Z is 0.
                            dirX = dirZ * perpendicularVector;
                            perpendicularVector = null;
                        }
                        break;

                    // The clear options return true with zero vectors, and the caller then skips
                    // the retry because of its zero-vector check.
                    case FeatureUtilityUI.UserSelectedOption.ClearX:
                        dirX.i = 0.0;
                        dirX.j = 0.0;
                        dirX.k = 0.0;
                        break;

                    case FeatureUtilityUI.UserSelectedOption.ClearZ:
                        dirZ.i = 0.0;
                        dirZ.j = 0.0;
                        dirZ.k = 0.0;
                        break;

                    case FeatureUtilityUI.UserSelectedOption.ClearAll:
                        dirX.i = 0.0;
                        dirX.j = 0.0;
                        dirX.k = 0.0;
                        dirZ.i = 0.0;
                        dirZ.j = 0.0;
                        dirZ.k = 0.0;
                        break;
                }
            }
            // True except for the zero and parallel cases of the two fix options.
            return bOk;
        }

        /// <summary>
        /// Resets the bottom point index to 0.
        /// </summary>
        private void ResetBtmPoint()
        {
            // Corner 0 is only a default; the next bottom-corner search replaces it.
            m_iBottomPtIndex = 0;
        }

        /// <summary>
        /// Update UI with valid and corrected directions used for BBox computation
        /// </summary>
        private void FillValidatedDirs(EsVector dirX, EsVector dirZ, FeatureUtilityUI.UserSelectedOption BBoxFixDir)
        {
            // Writes the corrected direction back into its control, sets the arrow drawn by ReDraw
            // and shows the rounded components as "( i, j, k )". For clear options it empties the
            // controls and moves focus so the next pick fills the cleared direction.
            switch (BBoxFixDir)
            {
                case FeatureUtilityUI.UserSelectedOption.FixX:
                    // The change handler is detached while the control is updated, so the update
                    // does not start another ShowBBox while this one is running; it is attached
                    // again at the end.
                    this.BBoxSpecDirDirectionCtrl2.InfoValueChangedEvent -= new EventHandler(this.InfoValueChangedEvent);

                    BBoxSpecDirDirectionCtrl2.X_Direction = dirZ.i.ToString();
                    BBoxSpecDirDirectionCtrl2.Y_Direction = dirZ.j.ToString();
                    BBoxSpecDirDirectionCtrl2.Z_Direction = dirZ.k.ToString();

                    // The arrow starts at the control's arrow base point and points along the
                    // corrected unit vector.
                    if (m_pickDirArrowZ == null)
                        m_pickDirArrowZ = new EsAxis1();
                    m_pickDirArrowZ.axis = dirZ.GetUnitVector();
                    m_pickDirArrowZ.location = new EsPoint(BBoxSpecDirDirectionCtrl2.ArrowBasePoint);
                    // The components are rounded to the document precision for display, while the
                    // control's direction fields get the full ToString values.
                    string strZDisplay = "( " + UnitConvert.GetRoundedValueAsString(dirZ.i, m_iDocumentPrecession);
                    strZDisplay = strZDisplay + ", " + UnitConvert.GetRoundedValueAsString(dirZ.j, m_iDocumentPrecession);
                    strZDisplay = strZDisplay + ", " + UnitConvert.GetRoundedValueAsString(dirZ.k, m_iDocumentPrecession) + " )";
                    BBoxSpecDirDirectionCtrl2.EditBoxText = strZDisplay;
                    this.BBoxSpecDirDirectionCtrl2.InfoValueChangedEvent += new EventHandler(this.InfoValueChangedEvent);

                    break;

                // The mirror case: X was corrected, so the first control and the X arrow are
                // updated.
                case FeatureUtilityUI.UserSelectedOption.FixZ:
                    this.BBoxSpecDirDirectionCtrl1.InfoValueChangedEvent -= new EventHandler(this.InfoValueChangedEvent);

                    BBoxSpecDirDirectionCtrl1.X_Direction = dirX.i.ToString();
                    BBoxSpecDirDirectionCtrl1.Y_Direction = dirX.j.ToString();
                    BBoxSpecDirDirectionCtrl1.Z_Direction = dirX.k.ToString();

                    if (m_pickDirArrowX == null)
                        m_pickDirArrowX = new EsAxis1();
                    m_pickDirArrowX.axis = dirX.GetUnitVector();
                    m_pickDirArrowX.location = new EsPoint(BBoxSpecDirDirectionCtrl1.ArrowBasePoint);
                    string strXDisplay = "( " + UnitConvert.GetRoundedValueAsString(dirX.i, m_iDocumentPrecession);
                    strXDisplay = strXDisplay + ", " + UnitConvert.GetRoundedValueAsString(dirX.j, m_iDocumentPrecession);
                    strXDisplay = strXDisplay + ", " + UnitConvert.GetRoundedValueAsString(dirX.k, m_iDocumentPrecession) + " )";
                    BBoxSpecDirDirectionCtrl1.EditBoxText = strXDisplay;
                    this.BBoxSpecDirDirectionCtrl1.InfoValueChangedEvent += new EventHandler(this.InfoValueChangedEvent);

                    break;

                // After clearing X, the next direction pick goes to the X control.
                case FeatureUtilityUI.UserSelectedOption.ClearX:
                    this.BBoxSpecDirDirectionCtrl1.ClearData();
                    focus = MouseFocus.XDirection;
                    break;

                case FeatureUtilityUI.UserSelectedOption.ClearZ:
                    this.BBoxSpecDirDirectionCtrl2.ClearData();
                    focus = MouseFocus.ZDirection;
                    break;

                // Clearing both sends focus to X first; FillSpecifiDirUI moves it to Entity after
                // the Z pick.
                case FeatureUtilityUI.UserSelectedOption.ClearAll:
                    this.BBoxSpecDirDirectionCtrl1.ClearData();
                    this.BBoxSpecDirDirectionCtrl2.ClearData();
                    focus = MouseFocus.XDirection;
                    break;
            }
        }

        /// <summary>
        /// Returns true when the box could not be attempted: either direction is zero, or they are
        /// not orthogonal within m_dBBoxTolValue. Otherwise it computes the box along the control
        /// directions and returns false.
        /// </summary>
        private bool ComputeBBForSpecifiedDirection()
        {
            bool bReturn = false;
            EsVector Xdirection = new EsVector();
            EsVector Zdirection = new EsVector();


            Xdirection = GetXDirection();
            Zdirection = GetZDirection();

            // Zero vectors come from blank or unreadable control text, see GetXDirection.
            if (Xdirection.IsZeroVector() || Zdirection.IsZeroVector())
                bReturn = true;
            else if (MathUtility.EQ_0(Xdirection % Zdirection, m_dBBoxTolValue))//Vectors are orthogonal
                ComputeBBoxFor2Dirs(Zdirection.coord, Xdirection.coord, m_SelectedEntity);
            else
                bReturn = true;

            return bReturn;
        }

        /// <summary>
        /// Reads the X direction from the first control's three text fields and normalises it. A
        /// parse exception is swallowed, which leaves the components set so far and skips
        /// normalisation; if the first component fails, the vector stays at its default.
        /// </summary>
        private EsVector GetXDirection()
        {
            EsVector dir = new EsVector();
            try
            {
                dir.i = Convert.ToDouble(BBoxSpecDirDirectionCtrl1.X_Direction);
                dir.j = Convert.ToDouble(BBoxSpecDirDirectionCtrl1.Y_Direction);
                dir.k = Convert.ToDouble(BBoxSpecDirDirectionCtrl1.Z_Direction);
                dir.Normalize();
            }
            catch (Exception)
            {
            }
            // The caller tests the result with IsZeroVector.
            return dir;
        }

        /// <summary>
        /// Same parsing and failure behaviour for the Z direction in the second control.
        /// </summary>
        private EsVector GetZDirection()
        {
            EsVector dir = new EsVector();
            try
            {
                dir.i = Convert.ToDouble(BBoxSpecDirDirectionCtrl2.X_Direction);
                dir.j = Convert.ToDouble(BBoxSpecDirDirectionCtrl2.Y_Direction);
                dir.k = Convert.ToDouble(BBoxSpecDirDirectionCtrl2.Z_Direction);
                dir.Normalize();
            }
            catch (Exception)
            {
            }
            return dir;
        }

        #endregion

        #region Event_Handlers

		/// <summary>
		/// Focus Event Information from sender. 
		/// </summary>
		private void FocusInfoEvent(object sender, object info)
		{
			// The info string says which kind of control gained focus, and the sender's Tag says
			// which one; only the tags set in InitializeControls and "SelCSys_CSYS" change focus.
			String strInfo = info.ToString();
			if (strInfo == "Direction")
			{
				DRARINIXDirectionControl sendingCtrl = sender as DRARINIXDirectionControl;
				if (sendingCtrl == null)
				{
					return;
				}
				// Direction controls are told apart by their Tag, "X Direction" or "Z Direction".
				String strTag = sendingCtrl.Tag.ToString();
				if (strTag == "X Direction")
				{
					focus = MouseFocus.XDirection;
					return;
				}
				else if (strTag == "Z Direction")
				{
					focus = MouseFocus.ZDirection;
					return;
				}
				else
				{
					return;
				}
			}
			else if (strInfo == "Entity")
			{
				// Either tab's entity pick control sets Entity focus.
				DRARINIXPickControl sendingCtrl = sender as DRARINIXPickControl;
				if (sendingCtrl == null)
				{
					return;
				}
				String strTag = sendingCtrl.Tag.ToString();
				if (strTag == "SelCSys_Entity" || strTag == "SPecifiedDir_Entity")
				{
					focus = MouseFocus.Entity;
					return;
				}
				else
				{
					return;
				}
			}
			else if (strInfo == "C-Sys")
			{
				// Sets CSys focus only for a pick control tagged "SelCSys_CSYS".
				DRARINIXPickControl sendingCtrl = sender as DRARINIXPickControl;
				if (sendingCtrl == null)
				{
					return;
				}
				String strTag = sendingCtrl.Tag.ToString();
				if (strTag == "SelCSys_CSYS")
				{
					focus = MouseFocus.CSys;
					return;
				}
				else
				{
					return;
				}
			}
		}

        /// <summary>
        /// Flipping a direction recomputes the box with the new sign and refreshes.
        /// </summary>
        private void FlipEvent(object sender, EventArgs e)
        {
            ShowBBox(true);
        }

		/// <summary>
		/// Raised when info in sender is changed.
		/// </summary>
		private void InfoValueChangedEvent(object sender, EventArgs e)
		{
			// Recomputes only when the sender is a WPFEditBox and its Focus() call returns true;
			// change events from other senders do nothing.
			WPFEditBox editBox = sender as WPFEditBox;
			if (editBox != null && editBox.Focus())
			{
				ShowBBox(true);
			}
		}

		private void PickCtrl_PickCtrlOnDataClearEvent(object sender)
		{
			// Point clouds keep their fixed box, so clearing the pick control has no effect.
			if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
			{
				return;
			}
			if (sender is DRARINIXPickControl)
			{
				ClearVolumeEditBBox();
                m_BBoxPoints.Clear();
				// With no target, any later ShowBBox marks the box invalid until a new entity is
				// picked.
				m_SelectedEntity = null;
				// Rebuilds the GL list right away, now without the box because the corners were
				// cleared.
				this.ReDraw();
				CADDocument.ClearSelectedEntities();
				CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
				Document.RefreshDisplay();
			}
		}

		private void DirectionCtrl_DirectionCtrlOnDataClearEvent(object sender)
		{
			// Clearing a direction removes its corrected arrow, the cached drawing and the
			// corners, so no box built from the old direction stays on screen.
			DRARINIXDirectionControl DirectionCtrl = sender as DRARINIXDirectionControl;
			if (DirectionCtrl != null)
			{
				// The control is identified by the Name set in InitializeControls.
				switch (DirectionCtrl.Name)
				{
					case "BBoxSpecDirDirectionCtrl1":
						m_pickDirArrowX = null;
						break;
					case "BBoxSpecDirDirectionCtrl2":
						m_pickDirArrowZ = null;
						break;
				}
				if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
				{
					GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
				}
				m_BBoxPoints.Clear();
				CADDocument.ClearSelectedEntities();
				Document.RefreshDisplay();
			}
		}

		/// <summary>
		/// Gets and Sets IsAssembly.
		/// </summary>
		private bool IsAssembly
		{
			get { return m_bIsAssembly; }
			// Besides storing the flag, switches the target selector: assemblies show the
			// component combo boxes and hide the entity pick controls, and single parts do the
			// reverse. Point clouds skip this because Initialize collapses those controls itself.
			set
			{
				m_bIsAssembly = value;
				if (Document.GetDocumentType() != DOCUMENTTYPE.POINTCLOUD)
				{
					if (m_bIsAssembly)
					{
                        this.BBoxSelComponentGBox.Visibility = System.Windows.Visibility.Visible;
                        this.BBoxSpecComponentGBox.Visibility = System.Windows.Visibility.Visible;

						this.drarinixBoundingBoxSelCSysEntityPickCtrl.Visibility = System.Windows.Visibility.Hidden;
						this.drarinixBBoxSpecifiedDirEntityPickCtrl.Visibility = System.Windows.Visibility.Hidden;
					}
					else
					{
                        this.BBoxSpecComponentGBox.Visibility = System.Windows.Visibility.Hidden;
                        this.BBoxSelComponentGBox.Visibility = System.Windows.Visibility.Hidden;

						this.drarinixBoundingBoxSelCSysEntityPickCtrl.Visibility = System.Windows.Visibility.Visible;
						this.drarinixBBoxSpecifiedDirEntityPickCtrl.Visibility = System.Windows.Visibility.Visible;
					}
				}
			}
		}

        private void BBoxSelComponentCBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast expects SelectedValue to be the file item node stored in the item's Tag.
            m_SelectedEntity = (DRARINIXTreeNode)(BBoxSelComponentCBox.SelectedValue);
            ShowBBox(true);
            // Marking the event handled stops it from bubbling to the tab control, whose
            // SelectionChanged handler would otherwise receive it; that handler also checks
            // e.Source.
            e.Handled = true;
        }

        private void BBoxSpecComponentCBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_SelectedEntity = (DRARINIXTreeNode)(BBoxSpecComponentCBox.SelectedValue);
            ShowBBox(true);
            e.Handled = true;
        }

        private void CSysComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reselecting the C-Sys already in use keeps the bottom corner in place.
            RefCoordSysNode currentCsys = (RefCoordSysNode)(CSysComboBox.SelectedValue);
            m_bRetainBtmPoint = (m_SelectedCsys != null && m_SelectedCsys == currentCsys);
            m_SelectedCsys = currentCsys;

            (Document as CADDocumentBase).DisplayControl.ClearSelectedEntities();
            // Highlights the chosen C-Sys in the display by adding it, with its node ID, as the
            // only selected entity.
            System.Web.UI.Pair selPair = new System.Web.UI.Pair(m_SelectedCsys.m_NodeID, m_SelectedCsys);
            (Document as CADDocumentBase).DisplayControl.AddSelectedEntity(selPair);
            ShowBBox(true);
            // Handled for the same bubbling reason as the component combo.
            e.Handled = true;
        }

        void BBoxSelSliderCtrl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Converts the slider position to alpha (76 of 100 gives 0.24) and drops the cached
            // list so the faces are redrawn with it; the box itself is not recomputed.
            BoxTransparency = 1.0 - this.BBoxSelSliderCtrl.Value / (this.BBoxSelSliderCtrl.Maximum - this.BBoxSelSliderCtrl.Minimum);
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            Document.RefreshDisplay();
        }

        void BBoxSpecSliderCtrl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Same as the align tab's slider handler, for the direction tab's slider.
            BoxTransparency = 1.0 - this.BBoxSpecSliderCtrl.Value / (this.BBoxSpecSliderCtrl.Maximum - this.BBoxSpecSliderCtrl.Minimum);
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Handles a direction-mode selection. With Entity focus, a body-bearing node becomes the
        /// target and the component combo follows it. With a direction focus, an axis, plane or
        /// entity is sent to the focused direction control. It returns false for unsupported node
        /// types and for tessellated nodes picked in an assembly.
        /// </summary>
        private bool FillSpecifiDirUI(System.Web.UI.Pair selPair)
        {
            bool bBoxvalid = true;
            DRARINIXTreeNode SelectedNode = selPair.Second as DRARINIXTreeNode;
            UnifiedInterop.NODETYPE nodeType = SelectedNode.GetNodeType();
            // Any focus other than the two direction focuses treats the pick as a target choice.
            if (focus != MouseFocus.XDirection && focus != MouseFocus.ZDirection)
            {
                switch (nodeType)
                {
                    case UnifiedInterop.NODETYPE.NODE_FILEITEM:
                    case UnifiedInterop.NODETYPE.NODE_KERNELENTITY:
                    case UnifiedInterop.NODETYPE.NODE_TESSELATIONENTITY:
                    case UnifiedInterop.NODETYPE.NODE_POINTSETENTITY:
                    case UnifiedInterop.NODETYPE.NODE_PTCLOUDENTITY:
                        // Picking the target already in use keeps the current bottom corner.
                        m_bRetainBtmPoint = (m_SelectedEntity != null && m_SelectedEntity == SelectedNode);
                        if (IsAssembly)
                        {
                            if (nodeType == UnifiedInterop.NODETYPE.NODE_FILEITEM)
                            {
                                // A file item is matched against the combo list and selected
                                // there; a file item that is not in the list leaves both the combo
                                // and the target unchanged.
                                for (int i = 0; i < m_FileItemNodeList.Count; i++)
                                {
                                    if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[i])
                                    {
                                        BBoxSpecComponentCBox.SelectedIndex = i;
                                        m_SelectedEntity = SelectedNode;
                                        break;
                                    }
                                }
                            }
                            else if (nodeType == UnifiedInterop.NODETYPE.NODE_KERNELENTITY)
                            {
                                // A kernel body becomes the target itself, and the combo shows its
                                // parent component when that parent is in the list. Setting
                                // SelectedIndex can raise the combo handler, which sets the target
                                // to that component and recomputes.
                                m_SelectedEntity = SelectedNode;
                                for (int i = 0; i < m_FileItemNodeList.Count; i++)
                                {
                                    if ((DRARINIXTreeNode)SelectedNode.Parent == (DRARINIXTreeNode)m_FileItemNodeList[i])
                                    {
                                        BBoxSpecComponentCBox.SelectedIndex = i;
                                        break;
                                    }
                                }
                            }
                            else if (nodeType == UnifiedInterop.NODETYPE.NODE_TESSELATIONENTITY ||
                                nodeType == UnifiedInterop.NODETYPE.NODE_POINTSETENTITY ||
                                nodeType == UnifiedInterop.NODETYPE.NODE_PTCLOUDENTITY)
                            {
                                // In an assembly, a tessellation, point-set or point-cloud pick is
                                // rejected in this mode.
                                bBoxvalid = false;
                            }
                        }
                        else
                        {
                            // Single parts show the pick in the entity control and take it as the
                            // target.
                            SetSpecifiedEntityBox(SelectedNode);
                            m_SelectedEntity = SelectedNode;
                        }
                        break;
                    default:
                        bBoxvalid = false;
                        break;
                }
            }
            else
            {
                // A direction pick always searches for the bottom corner again.
                bool bIsArrowAxis = false;
                m_bRetainBtmPoint = false;
                // Reference axes, reference planes and entity items can define a direction; other
                // node types are ignored without rejecting the pick.
                if (SelectedNode is RefAxisNode || SelectedNode is RefPlaneNode)
                {
                    bIsArrowAxis = true;
                }
                if (SelectedNode is IEntityItem)
                {
                    bIsArrowAxis = true;
                }
                if (bIsArrowAxis)
                {
                    if (focus == MouseFocus.XDirection)
                    {
                        this.BBoxSpecDirDirectionCtrl1.SetPickedEntity(selPair);
                    }
                    else if (focus == MouseFocus.ZDirection)
                    {
                        this.BBoxSpecDirDirectionCtrl2.SetPickedEntity(selPair);
                        // After Z is picked, focus goes back to entity picking; after X it stays,
                        // so Z can be picked next.
                        focus = MouseFocus.Entity;
                    }
                }
            }

            return bBoxvalid;
        }

        /// <summary>
        /// Handles an align-mode selection. Body-bearing nodes are treated as in FillSpecifiDirUI.
        /// A C-Sys node clears the corners, selects its combo entry and becomes the alignment
        /// frame. Other types return false.
        /// </summary>
        private bool FillAlignUI(DRARINIXTreeNode SelectedNode)
        {
            bool bBoxvalid = true;
            UnifiedInterop.NODETYPE nodeType = SelectedNode.GetNodeType();
            switch (nodeType)
            {
                case UnifiedInterop.NODETYPE.NODE_FILEITEM:
                case UnifiedInterop.NODETYPE.NODE_KERNELENTITY:
                case UnifiedInterop.NODETYPE.NODE_TESSELATIONENTITY:
                case UnifiedInterop.NODETYPE.NODE_POINTSETENTITY:
                case UnifiedInterop.NODETYPE.NODE_PTCLOUDENTITY:
                    // Picking the same target again keeps the bottom corner.
                    m_bRetainBtmPoint = (m_SelectedEntity != null && m_SelectedEntity == SelectedNode);
                    if (IsAssembly)
                    {
                        if (nodeType == UnifiedInterop.NODETYPE.NODE_FILEITEM)
                        {
                            for (int i = 0; i < m_FileItemNodeList.Count; i++)
                            {
                                if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[i])
                                {
                                    BBoxSelComponentCBox.SelectedIndex = i;
                                    m_SelectedEntity = SelectedNode;
                                    break;
                                }
                            }
                        }
                        else if (nodeType == UnifiedInterop.NODETYPE.NODE_KERNELENTITY)
                        {
                            m_SelectedEntity = SelectedNode;
                            for (int i = 0; i < m_FileItemNodeList.Count; i++)
                            {
                                if ((DRARINIXTreeNode)SelectedNode.Parent == (DRARINIXTreeNode)m_FileItemNodeList[i])
                                {
                                    BBoxSelComponentCBox.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                        else if (nodeType == UnifiedInterop.NODETYPE.NODE_TESSELATIONENTITY ||
                            nodeType == UnifiedInterop.NODETYPE.NODE_POINTSETENTITY ||
                            nodeType == UnifiedInterop.NODETYPE.NODE_PTCLOUDENTITY)
                        {
                            bBoxvalid = false;
                        }
                    }
                    else
                    {
                        SetSelectedEntityBox(SelectedNode);
                        m_SelectedEntity = SelectedNode;
                    }
                    break;
                // A C-Sys from the tree is matched by reference against the combo list; a C-Sys
                // not in the list leaves m_SelectedCsys unchanged.
                case UnifiedInterop.NODETYPE.NODE_REFCOORDSYS:
                    {
                        RefCoordSysNode currentCsys = (SelectedNode as RefCoordSysNode);
                        // The corners are dropped at once; the caller's ShowBBox rebuilds them in
                        // the new frame.
                        m_BBoxPoints.Clear();

                        // Reselecting the active C-Sys keeps the bottom corner.
                        m_bRetainBtmPoint = (m_SelectedCsys != null && m_SelectedCsys == currentCsys);
                        for (int i = 0; i < m_CSysNodeList.Count; i++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_CSysNodeList[i])
                            {
                                CSysComboBox.SelectedIndex = i;
                                m_SelectedCsys = SelectedNode as RefCoordSysNode;
                                break;
                            }
                        }
                    }
                    break;
                default:
                    bBoxvalid = false;
                    break;
            }
            return bBoxvalid;
        }
        #endregion

        #region IFeatureUI overrides

        /// <summary>
        /// The explicit IFeatureUI members below forward each call to CADFeatureBase without
        /// changes.
        /// </summary>
        string IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }

        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        bool IFeatureUI.IsFeatureUIDocked()
        {
            return base.IsFeatureUIDocked();
        }

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// The interface property reads and writes the same Document as the base class.
        /// </summary>
        IDocument IFeatureUI.Document
        {
            get
            {
                return base.Document;
            }
            set
            {
                base.Document = value;
            }
        }

        string IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        #endregion

        #region error

        /// <summary>
		/// ptCloudBBoxCloseBtn Click event
		/// </summary>
		private void ptCloudBBoxCloseBtn_Click(object sender, EventArgs e)
		{
			// Ends the active feature on the document; without a document nothing happens.
			if (CADDocument != null)
			{
				CADDocument.ResetFeature();
			}
		}

        #endregion

        #region Methods

        /// <summary>
        /// Gets the connected points index for a given point index of the bounding box.
        /// </summary>
        /// <param name="ptIndex">Point index</param>
        /// <param name="cntdPtsIndex">Connected points indices</param>
        private void GetConnectedPointsIndex(int ptIndex, ref int[] cntdPtsIndex)
        {
            // Lists the three corners that share an edge with a corner, for the layout from
            // ObtainBBoxPoints. An index outside 0 to 7 leaves the caller's array untouched.
            if (ptIndex > 7 || ptIndex < 0)
            {
                return;
            }
            cntdPtsIndex = new int[3];
            // Example: corner 0 is (xmax,ymax,zmin), and its neighbours 1, 3 and 4 differ from it
            // only in y, z and x respectively. The slot order changes from corner to corner, which
            // is why GetBoundBoxInfo matches axes by parallelism instead of by slot.
            switch (ptIndex)
            {
                case 0:
                    {
                        cntdPtsIndex[0] = 1;
                        cntdPtsIndex[1] = 3;
                        cntdPtsIndex[2] = 4;
                        break;
                    }
                case 1:
                    {
                        cntdPtsIndex[0] = 5;
                        cntdPtsIndex[1] = 2;
                        cntdPtsIndex[2] = 0;
                        break;
                    }
                case 2:
                    {
                        cntdPtsIndex[0] = 3;
                        cntdPtsIndex[1] = 1;
                        cntdPtsIndex[2] = 6;
                        break;
                    }
                case 3:
                    {
                        cntdPtsIndex[0] = 7;
                        cntdPtsIndex[1] = 0;
                        cntdPtsIndex[2] = 2;
                        break;
                    }
                case 4:
                    {
                        cntdPtsIndex[0] = 0;
                        cntdPtsIndex[1] = 7;
                        cntdPtsIndex[2] = 5;
                        break;
                    }
                case 5:
                    {
                        cntdPtsIndex[0] = 4;
                        cntdPtsIndex[1] = 6;
                        cntdPtsIndex[2] = 1;
                        break;
                    }
                case 6:
                    {
                        cntdPtsIndex[0] = 2;
                        cntdPtsIndex[1] = 5;
                        cntdPtsIndex[2] = 7;
                        break;
                    }
                case 7:
                    {
                        cntdPtsIndex[0] = 6;
                        cntdPtsIndex[1] = 4;
                        cntdPtsIndex[2] = 3;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// drawTextInHorizontalDirection
        /// </summary>
        private void DrawDimensionText()
        {
            // Draws the three dimension labels at the bottom corner. The text size is set from the
            // box diagonal and the original width is restored afterwards, so other text is not
            // affected.
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1)
            {
                return;
            }
            GlUtility.GlSettingsON();
            // Example: a diagonal of 140 gives a text size of 2. A zero diagonal keeps the current
            // size.
            if (BOXDIAGONAL > 0)
            {
                GlUtility.SetGlTextSize(BOXDIAGONAL / 70);
            }
            Draw3DTextinHorizontalDirection();
            GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            GlUtility.GLSettingsOFF();
        }

        private void Draw3DTextinHorizontalDirection()
        {
            // Each label is placed along its own axis direction from the bottom corner; a null
            // label text is passed through unchanged.
            double[] btmPoint = (double[])m_BBoxPoints[m_iBottomPtIndex];
            DrawDimTextinHorizontalDir(m_DirX, btmPoint, m_StrDirX);
            DrawDimTextinHorizontalDir(m_DirY, btmPoint, m_StrDirY);
            DrawDimTextinHorizontalDir(m_DirZ, btmPoint, m_StrDirZ);
        }

        private void DrawDimTextinHorizontalDir(double[] dir, double[] btmPoint, string dirTxt)
        {
            double[] viewZ = new double[3];
            double[] viewX = new double[3];
            double[] center = new double[3];
            double[] delArrow = new double[3];
            double[] screenBTMPoint = new double[3];
            double[] directionBtmPoint = new double[3];
            double[] arrowEndPoint = new double[3];

            // Projects the bottom corner and a point 0.1 units along dir to screen space, and with
            // depth zeroed gets the axis's 2D direction on screen.
            GlUtility.ConvertGlPntToScreenPnt(btmPoint, screenBTMPoint);
            Vector.FindEndPoint(btmPoint, 0.1, dir, arrowEndPoint);
            GlUtility.ConvertGlPntToScreenPnt(arrowEndPoint, directionBtmPoint);
            double[] arrDir = new double[3];
            screenBTMPoint[2] = directionBtmPoint[2] = 0.0;
            Vector.FindUnitVector(screenBTMPoint, directionBtmPoint, arrDir);
            GlUtility.GetCurrentTransformation(ref viewZ, ref viewX, ref center);
            // Angles from the screen direction to screen +X, -X and +Y; the smallest one picks the
            // placement. Example: a screen direction of (0.9,0.44) gives about 26, 154 and 64
            // degrees, so the +X case wins.
            double angle_ToXDir = Vector.FindAngleBtwn2Vect(arrDir, new double[] { 1, 0, 0 });
            double angle_ToX_D_Dir = Vector.FindAngleBtwn2Vect(arrDir, new double[] { -1, 0, 0 });
            double angle_ToYDir = Vector.FindAngleBtwn2Vect(arrDir, new double[] { 0, 1, 0 });
            screenBTMPoint = null;
            directionBtmPoint = null;
            arrowEndPoint = null;

            List<double> arrAngles = new List<double>(3);
            arrAngles.Add(angle_ToXDir);
            arrAngles.Add(angle_ToX_D_Dir);
            arrAngles.Add(angle_ToYDir);
            // After sorting, arrAngles[0] is the smallest angle, and it is compared with the three
            // originals in +X, -X order; ties go to +X. A straight-down direction (0,-1) gives 90,
            // 90 and 180 degrees and so takes the +X case.
            arrAngles.Sort();

            // The label anchor starts m_iArrowPixels (65) pixels along dir from the bottom corner.
            GlUtility.ComputeLineEnd(btmPoint, dir, m_iArrowPixels, delArrow);
            double[] heightVector = new double[3];
            // For an axis pointing right on screen, the text is shifted half a text height along
            // -viewX and starts one space width further along viewZ.
            if (arrAngles[0] == angle_ToXDir)
            {
                Vector.FindEndPoint(delArrow, GlUtility.GL3DTextHeight / -2, viewX, heightVector);
                Vector.FindEndPoint(heightVector, GlUtility.GlStringLength(" "), viewZ, delArrow);
            }
            else if (arrAngles[0] == angle_ToX_D_Dir)
            {
                // For an axis pointing left, the text is moved back by its own width plus a space,
                // so it ends before the anchor.
                Vector.FindEndPoint(delArrow, GlUtility.GL3DTextHeight / -2, viewX, heightVector);
                Vector.FindEndPoint(heightVector, -1 * GlUtility.GlStringLength(dirTxt + " "), viewZ, delArrow);
            }
            else
            {
                // For an axis that points mostly up or down, the text is centred on the anchor
                // (moved back by half its width) and shifted half a text height along +viewX.
                Vector.FindEndPoint(delArrow, GlUtility.GL3DTextHeight / 2, viewX, heightVector);
                Vector.FindEndPoint(heightVector, -1 * GlUtility.GlStringLength(dirTxt) / 2, viewZ, delArrow);
            }
            arrAngles.Clear();
            arrAngles = null;
            heightVector = null;

            double[] m_glTransformation = new double[16];
            // Builds the text transformation at the final anchor from the current view vectors and
            // draws the label there.
            GlUtility.Set3DTextTransfMatrix(delArrow, viewZ, viewX, center, ref m_glTransformation);
            SetDimensionTextToEdge(delArrow, viewZ, dirTxt, m_glTransformation);
            m_glTransformation = null;
            delArrow = null;
            viewZ = null;
            viewX = null;
            center = null;
        }

        /// <summary>
        /// To ensure non-zero vectors are used for computing BBox. 
        /// </summary>
        private bool VerifyVectors(ref double[] vec1, ref double[] vec2, ref double[] vec3)
        {
            //To ensure all the three vectors have non-zero magnitudes.
            if (Vector.IsZeroVector(vec1))
            {
                // Each zero vector is replaced by the cross product of the other two. Example:
                // vec1 zero, vec2 = (0,1,0) and vec3 = (0,0,1) give vec1 = (1,0,0). The first two
                // cases fail when either other vector is zero; the third fails only when both are.
                if (Vector.IsZeroVector(vec2) || Vector.IsZeroVector(vec3))
                {
                    return false;
                }
                vec1 = Vector.Cross(vec2, vec3);
            }
            if (Vector.IsZeroVector(vec2))
            {
                if (Vector.IsZeroVector(vec1) || Vector.IsZeroVector(vec3))
                {
                    return false;
                }
                vec2 = Vector.Cross(vec1, vec3);
            }
            if (Vector.IsZeroVector(vec3))
            {
                // This check uses && while the two above use ||, so vec3 is rebuilt even when only
                // one of vec1 and vec2 is non-zero.
                if (Vector.IsZeroVector(vec2) && Vector.IsZeroVector(vec1))
                {
                    return false;
                }
                vec3 = Vector.Cross(vec2, vec1);
            }
            return true;
        }

        private void SetDimensionTextToEdge(double[] txtStartPt, double[] dirVec, string dimStr, double[] glTransformation)
        {
            double[] startPoint = new double[3];
            startPoint[0] = txtStartPt[0];
            startPoint[1] = txtStartPt[1];
            startPoint[2] = txtStartPt[2];

            float[] color = { 0, 0, 0, 1 };

            // Draws the label in opaque black with the given transformation, running along dirVec.
            GlUtility.Draw3DAnnotationNotes(startPoint, color, dimStr, glTransformation, dirVec);
            startPoint = null;
            color = null;
        }

        /// <summary>
        /// To obtain the three edges at the bottom point of Bounding Box.
        /// Note: m_iBottomIndex decides the bottom point of Bounding Box.
        /// </summary>
        private void GetBottomEdgeVectors(ref double[] dirVec1, ref double[] dirVec2, ref double[] dirVec3)
        {
            // Fills each vector with the unit direction from the bottom corner to one of its
            // neighbours. A zero-length edge, as in a flat box, leaves that vector as the caller
            // passed it in (zeros from GetBoundBoxInfo).
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1)
            {
                return;
            }
            int[] cntdPtsIndex = new int[3];
            GetConnectedPointsIndex(m_iBottomPtIndex, ref cntdPtsIndex);

            // The distance check avoids asking for the unit vector of a zero-length edge.
            if (Vector.Distance((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[cntdPtsIndex[0]]) > 0)
            {
                Vector.FindUnitVector((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[cntdPtsIndex[0]], dirVec1);
                // The result is normalised again if FindUnitVector did not return a vector of unit
                // length.
                if (!VectorMath.IsUnitVector(dirVec1))
                {
                    Vector.Normalize(ref dirVec1);
                }
            }
            if (Vector.Distance((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[cntdPtsIndex[1]]) > 0)
            {
                Vector.FindUnitVector((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[cntdPtsIndex[1]], dirVec2);
                if (!VectorMath.IsUnitVector(dirVec2))
                {
                    Vector.Normalize(ref dirVec2);
                }
            }
            if (Vector.Distance((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[cntdPtsIndex[2]]) > 0)
            {
                Vector.FindUnitVector((double[])m_BBoxPoints[m_iBottomPtIndex], (double[])m_BBoxPoints[cntdPtsIndex[2]], dirVec3);
                if (!VectorMath.IsUnitVector(dirVec3))
                {
                    Vector.Normalize(ref dirVec3);
                }
            }
            cntdPtsIndex = null;
        }

        #endregion

        #region CoreProfile draw_functions

        /// <summary>
        /// To check whether this feature UI can be worked on when, current rendering mode is CoreProfile mode (IsDocumentInCoreProfileMode() == True). 
        /// </summary>
        /// <returns>True if Supported (Default).</returns>
        public bool IsSupportedInCoreProfileMode()
        {
            // Declares that the feature works in core-profile rendering, where Redraw_CoreProfile
            // replaces ReDraw.
            return true;
        }

        /// <summary>
        /// Redraw the BBox feature.
        /// </summary>
        public void Redraw_CoreProfile()
        {
            // Core-profile counterpart of ReDraw: it draws directly each frame instead of
            // recording a list, and does nothing when the display control is not a core-profile
            // control.
            ICoreProfileDisplayControl CPDisplay = (CADDocument as CADDocumentBase).DisplayControl as ICoreProfileDisplayControl;
            if (CPDisplay == null)
            {
                return;
            }
            CoreProfileUtility.ShaderInputs shaderData = new CoreProfileUtility.ShaderInputs();
            // The model-view-projection matrix and the viewport are passed to the flip-arrow
            // shaders.
            shaderData.mvpMat = (CPDisplay as CoreProfileGLControl).ModelViewMatrix
                                * (CPDisplay as CoreProfileGLControl).ProjectionMatrix;
            shaderData.viewport = new OpenTK.Vector4(0.0f, 0.0f, (CPDisplay as CoreProfileGLControl).Width,
            (CPDisplay as CoreProfileGLControl).Height);
            shaderData.shaderList = (CPDisplay as CoreProfileGLControl).ShaderList;
            // The flip arrows are drawn between the utility's GL settings on and off calls, before
            // the box.
            CoreProfileUtility.GLSettingsOn();
            BBoxSpecDirDirectionCtrl1.ShowFlipArrowCoreProfile(CPDisplay, shaderData);
            BBoxSpecDirDirectionCtrl2.ShowFlipArrowCoreProfile(CPDisplay, shaderData);
            CoreProfileUtility.GLSettingsOff();

            // The same stale-text logic as ReDraw runs before drawing.
            if (m_BBoxPoints.Count > 0)
            {
                ChangeBoundingBoxUnitDynamically();
                if (m_bIsValuesModified)
                {
                    GetBoundBoxInfo();
                }
                if (NeedBoxDisplay)
                {
                    // The faces go first because they create or update the position buffer that
                    // the edge buffer shares.
                    DisplayBoxFaces();
                    if (EdgeLineType == null)
                    {
                        DisplayBoxEdges();
                    }
                    else
                    {
                        DrawBoundingDottedEdges_CoreProfile();
                    }

                    // Axis arrows are drawn with shaders; the text below needs the immediate-mode
                    // setup.
                    DrawCoordinateAxis_CoreProfile();
                    CoreProfileGLControl coreProfileDisplayControl = (CADDocument as CADDocumentBase).DisplayControl as CoreProfileGLControl;
                    if (coreProfileDisplayControl != null)
                    {
                        // The display-node drawing flag is turned off, and the immediate-mode
                        // setup brackets DrawDimensionText because that method uses the
                        // fixed-function text calls.
                        coreProfileDisplayControl.NEED_DRAW_DISPLAY_NODES = false;
                        coreProfileDisplayControl.BeginDrawSetUpImmediateMode();
                    }
                    DrawDimensionText();
                    if (coreProfileDisplayControl != null)
                    {
                        coreProfileDisplayControl.EndDrawSetUpImmediateMode();
                    }
                }
            }
        }

        private void DrawCoordinateAxis_CoreProfile()
        {
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1)
            {
                return;
            }

            // Shader version of DrawBoundingBoxCoOrdinateAxis: the same colours, arrow length 50
            // and point size 8 at the bottom corner, with arrows built from the current view
            // vectors.
            ICoreProfileDisplayControl CPDisplay = (CADDocument as CADDocumentBase).DisplayControl as CoreProfileGLControl;
            // Rendering of elemnts
            CoreProfileUtility.ShaderInputs shaderData = new CoreProfileUtility.ShaderInputs();
            shaderData.mvpMat = (CPDisplay as CoreProfileGLControl).ModelViewMatrix
                                * (CPDisplay as CoreProfileGLControl).ProjectionMatrix;
            shaderData.viewport = new OpenTK.Vector4(0.0f, 0.0f, (CPDisplay as CoreProfileGLControl).Width,
            (CPDisplay as CoreProfileGLControl).Height);
            shaderData.shaderList = (CPDisplay as CoreProfileGLControl).ShaderList;

            float ArrowLineWidth = 1.5f;
            double[] arrowstartpoint = new double[3];
            arrowstartpoint[0] = ((double[])m_BBoxPoints[m_iBottomPtIndex])[0];
            arrowstartpoint[1] = ((double[])m_BBoxPoints[m_iBottomPtIndex])[1];
            arrowstartpoint[2] = ((double[])m_BBoxPoints[m_iBottomPtIndex])[2];

            double[] viewZ = new double[3];
            double[] viewX = new double[3];
            double[] viewCenter = new double[3];
            CPDisplay.GetCurrentTransformation(ref viewZ, ref viewX, ref viewCenter);
            // Arrow geometry is built in screen terms from the current view vectors and centre.
            ScreenTransforms screenTransforms = new ScreenTransforms(viewZ, viewX, viewCenter);
            // Blend ON
            CoreProfileUtility.BlendON();
            CoreProfileUtility.LineSmooth_ON();
            float[] arrowColor = new float[]{ 1.0f, 0.0f, 0.0f, 1.0f};
            int arrowLength = 50;
            CoreProfileUtility.DrawArrowCoreProfile(screenTransforms, shaderData, arrowstartpoint, m_DirX, true, arrowLength, arrowColor, ArrowLineWidth);
            arrowColor = new float[] { 0.0f, 1.0f, 0.0f, 1.0f };
            CoreProfileUtility.DrawArrowCoreProfile(screenTransforms, shaderData, arrowstartpoint, m_DirY, true, arrowLength, arrowColor, ArrowLineWidth);
            arrowColor = new float[] { 0.0f, 0.0f, 1.0f, 1.0f };
            CoreProfileUtility.DrawArrowCoreProfile(screenTransforms, shaderData, arrowstartpoint, m_DirZ, true, arrowLength, arrowColor, ArrowLineWidth);
            arrowColor = new float[] { 0.0f, 0.0f, 0.0f, 1.0f };
            CoreProfileUtility.DrawPointCoreProfile(CPDisplay, shaderData, arrowstartpoint, arrowColor, 8);

            // Blend OFF
            CoreProfileUtility.BlendOFF();
            CoreProfileUtility.LineSmooth_OFF();
            // Unbinds the shader program so later fixed-function or other shader drawing starts
            // clean.
            GL.UseProgram(0);
        }

        private void DrawBoundingDottedEdges_CoreProfile()
        {
            CoreProfileGLControl CoreGLControl = (CADDocument as CADDocumentBase).DisplayControl as CoreProfileGLControl;
            // Enters immediate mode for the fixed-function dotted lines, and leaves it again only
            // if it was not already active on entry, so a caller that had already set it up keeps
            // it.
            bool endImmediateMode = !(CoreGLControl.IsImmediateModelSetUp);
            CoreGLControl.BeginDrawSetUpImmediateMode();
            DrawBBoxDottedEdges();
            if (endImmediateMode)
            {
                CoreGLControl.EndDrawSetUpImmediateMode();
            }
        }

        #region DrawBoxFace

        /// <summary>
        /// Uploads the eight corners, zero normals and a yellow colour with alpha BoxTransparency,
        /// plus an index list that draws each face as a four-vertex triangle strip. It creates the
        /// VAO the first time.
        /// </summary>
        private void GenerateFaceVBO()
        {
            List<OpenTK.Vector3> positionList = new List<OpenTK.Vector3>();
            List<OpenTK.Vector3> normalList = new List<OpenTK.Vector3>();
            List<OpenTK.Vector4> colorList = new List<OpenTK.Vector4>();
            // Exactly eight corners are read; DisplayBoxFaces checks that count before calling.
            for (int i = 0; i < 8; i++)
            {
                double[] dPoint = (double[])m_BBoxPoints[i];
                positionList.Add(new OpenTK.Vector3((float)dPoint[0], (float)dPoint[1], (float)dPoint[2]));
                normalList.Add(new OpenTK.Vector3());
                colorList.Add(new OpenTK.Vector4(1.0f, 1.0f, 0.0f, (float)BoxTransparency));
            }

            List<int> indicesForFaces = new List<int>(30);
            // Each face is four indices followed by int.MaxValue, which separates one strip from
            // the next. Strip 3,2,0,1 gives triangles (3,2,0) and (2,0,1), which cover the face
            // with corners 0 to 3. Six faces times five entries make the 30 indices.
            indicesForFaces.Add(3); indicesForFaces.Add(2); indicesForFaces.Add(0); indicesForFaces.Add(1); indicesForFaces.Add(int.MaxValue);
            indicesForFaces.Add(4); indicesForFaces.Add(5); indicesForFaces.Add(7); indicesForFaces.Add(6); indicesForFaces.Add(int.MaxValue);
            indicesForFaces.Add(1); indicesForFaces.Add(5); indicesForFaces.Add(0); indicesForFaces.Add(4); indicesForFaces.Add(int.MaxValue);
            indicesForFaces.Add(3); indicesForFaces.Add(7); indicesForFaces.Add(2); indicesForFaces.Add(6); indicesForFaces.Add(int.MaxValue);
            indicesForFaces.Add(0); indicesForFaces.Add(4); indicesForFaces.Add(3); indicesForFaces.Add(7); indicesForFaces.Add(int.MaxValue);
            indicesForFaces.Add(2); indicesForFaces.Add(6); indicesForFaces.Add(1); indicesForFaces.Add(5); indicesForFaces.Add(int.MaxValue);


            // The details object is created once and keeps its handles between updates.
            if (m_BoxFaceVbo == null)
            {
                m_BoxFaceVbo = new CoreProfileUtility.VboDetails();
            }

            // Create final VBOs to draw
            m_BoxFaceVbo.m_iPositionVboHandle = CoreProfileUtility.GenerateBuffer(positionList);
            m_BoxFaceVbo.m_iNormalVboHandle = CoreProfileUtility.GenerateBuffer(normalList);
            m_BoxFaceVbo.m_iIndexHandle = CoreProfileUtility.GenerateIndexBuffer(indicesForFaces);
            m_BoxFaceVbo.m_iColorBufferID = CoreProfileUtility.GenerateColorBuffer(colorList);
            m_BoxFaceVbo.bufferElementType = CoreProfileUtility.BufferDataType.BDT_TriangleStrip;
            m_BoxFaceVbo.m_iIndicesCount = 30;
            // The VAO is created only once; later updates change buffer contents in place.
            if (m_BoxFaceVao.vaoHandle == 0)
            {
                m_BoxFaceVao = CoreProfileUtility.CreateVAO(m_BoxFaceVbo);
            }

            positionList.Clear();
            normalList.Clear();
            colorList.Clear();
            indicesForFaces.Clear();
        }

        private void GenerateEdgeVBO()
        {
            //Compute Indices
            List<int> indicesForEdges = new List<int>(24);
            // Line strips 0-1-2-3-0 and 4-5-6-7-4 form the two rings, and four two-vertex strips
            // join corner i to corner i+4. That is 6 + 6 + 4 x 3 = 24 indices, counting the
            // int.MaxValue separators.
            indicesForEdges.Add(0); indicesForEdges.Add(1); indicesForEdges.Add(2); indicesForEdges.Add(3);
            indicesForEdges.Add(0); indicesForEdges.Add(int.MaxValue);
            indicesForEdges.Add(4); indicesForEdges.Add(5); indicesForEdges.Add(6); indicesForEdges.Add(7);
            indicesForEdges.Add(4); indicesForEdges.Add(int.MaxValue);
            indicesForEdges.Add(0); indicesForEdges.Add(4); indicesForEdges.Add(int.MaxValue);
            indicesForEdges.Add(1); indicesForEdges.Add(5); indicesForEdges.Add(int.MaxValue);
            indicesForEdges.Add(2); indicesForEdges.Add(6);  indicesForEdges.Add(int.MaxValue);
            indicesForEdges.Add(3); indicesForEdges.Add(7); indicesForEdges.Add(int.MaxValue);

            if (m_BoxEdgeVbo == null)
            {
                m_BoxEdgeVbo = new CoreProfileUtility.VboDetails();
            }
            // The edges reuse the face position buffer, so GenerateFaceVBO must have run first,
            // and UpdateFaceVBO also moves the edges.
            m_BoxEdgeVbo.m_iPositionVboHandle = m_BoxFaceVbo.m_iPositionVboHandle;
            m_BoxEdgeVbo.m_iIndexHandle = CoreProfileUtility.GenerateIndexBuffer(indicesForEdges);
            m_BoxEdgeVbo.bufferElementType = CoreProfileUtility.BufferDataType.BDT_LineStrip;
            // The count includes the separator entries.
            m_BoxEdgeVbo.m_iIndicesCount = 24;

            if (m_BoxEdgeVao.vaoHandle == 0)
            {
                m_BoxEdgeVao = CoreProfileUtility.CreateVAO(m_BoxEdgeVbo);
            }
            indicesForEdges.Clear();
        }

        private void UpdateFaceVBO()
        {
            // With no position buffer yet, it falls back to a full generation.
            if (m_BoxFaceVbo.m_iPositionVboHandle == 0)
            {
                GenerateFaceVBO();
                return;
            }
            List<OpenTK.Vector3> positionList = new List<OpenTK.Vector3>();
            List<OpenTK.Vector4> colorList = new List<OpenTK.Vector4>();
            for (int i = 0; i < 8; i++)
            {
                double[] dPoint = (double[])m_BBoxPoints[i];
                positionList.Add(new OpenTK.Vector3((float)dPoint[0], (float)dPoint[1], (float)dPoint[2]));
                colorList.Add(new OpenTK.Vector4(1.0f, 1.0f, 0.0f, (float)BoxTransparency));
            }
            // Only positions and colours change between frames; the normals and indices stay as
            // generated.
            CoreProfileUtility.UpdateBuffer(positionList, m_BoxFaceVbo.m_iPositionVboHandle);
            CoreProfileUtility.UpdateBuffer(colorList, m_BoxFaceVbo.m_iColorBufferID);
            positionList.Clear();
            colorList.Clear();
        }

        private void DisplayBoxFaces()
        {
            // Fewer than eight corners means there is no complete box to draw.
            if (m_BBoxPoints == null || m_BBoxPoints.Count < 8)
            {
                return;
            }
            // The same out-of-range alpha reset as the fixed-function path.
            if (BoxTransparency < 0 || BoxTransparency > 1)
            {
                BoxTransparency = 0.24;
            }

            // The first call generates the buffers; later calls update them with the current
            // corners and alpha.
            if (m_BoxFaceVbo == null)
            {
                GenerateFaceVBO();
            }
            else
            {
                UpdateFaceVBO();
            }
            GL.BindVertexArray(m_BoxFaceVao.vaoHandle);
            CoreProfileGLControl gLControl = (CADDocument as CADDocumentBase).DisplayControl as CoreProfileGLControl;
            DRARINIXDisplayFaceShader faceShader = (DRARINIXDisplayFaceShader)gLControl.ShaderList[ShaderProgramCategory.ProgramFaceDisplay];
            faceShader.ActivateProgram();
            // Translates by the negative viewport centre before applying the model-view and
            // projection matrices; this face shader gets that combined matrix instead of the bare
            // model-view-projection.
            Matrix4 viewProjection = Matrix4.CreateTranslation((float)-gLControl.m_ViewportData.centX,
                (float)-gLControl.m_ViewportData.centY, (float)-gLControl.m_ViewportData.centZ) * gLControl.ModelViewMatrix * gLControl.ProjectionMatrix;

            faceShader.UpdateMatrixBuffer(viewProjection);

            GL.Enable(EnableCap.CullFace);
            // The faces do not write depth, so edges, arrows and model geometry drawn after them
            // are not hidden by the translucent faces. Depth writing is turned back on after the
            // draw.
            GL.DepthMask(false);
            CoreProfileUtility.BlendON();
            CoreProfileUtility.DrawElements(m_BoxFaceVao);
            CoreProfileUtility.BlendOFF(DepthFunction.Greater);
            GL.Enable(EnableCap.CullFace);
            GL.DepthMask(true);
            // Unbinds the face shader.
            GL.UseProgram(0);
        }

        #endregion

        private void DisplayBoxEdges()
        {
            // Unbinds any program left active, then creates the edge buffers on first use.
            GL.UseProgram(0);
            if (m_BoxEdgeVbo == null)
            {
                GenerateEdgeVBO();
            }
            GL.BindVertexArray(m_BoxEdgeVao.vaoHandle);
            // The edges are drawn only when the display control is a core-profile control; they
            // use the edge shader in yellow with smoothing and blending.
            if ((CADDocument as CADDocumentBase).DisplayControl is CoreProfileGLControl)
            {
                DRARINIXDisplayEdgeShader edgeShader = (DRARINIXDisplayEdgeShader)((CADDocument as CADDocumentBase).DisplayControl
                    as CoreProfileGLControl).ShaderList[ShaderProgramCategory.ProgramEdgeDisplay];
                edgeShader.ActivateProgram();
                edgeShader.SetShaderColorUniform(1.0, 1.0, 0.0, 1.0);
                CoreProfileUtility.LineSmooth_ON();
                CoreProfileUtility.BlendON();
                CoreProfileUtility.DrawElements(m_BoxEdgeVao);
                CoreProfileUtility.LineSmooth_OFF();
                CoreProfileUtility.BlendOFF();
                // The shader colour is set back to black after drawing, so later users of the
                // shared edge shader do not inherit yellow.
                edgeShader.SetShaderColorUniform(0.0, 0.0, 0.0, 1.0);

            }
        }

        #endregion CoreProfile draw_functions

        private void Tabctrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Routed SelectionChanged events from combo boxes inside the tabs also reach this
            // handler, so only events raised by the tab control itself switch the mode. Each
            // switch resets the selection and recomputes the box.
            if (e.Source is System.Windows.Controls.TabControl)
            {
                if (boundingboxCtrl.tab1.IsSelected == true)
                    SetSubOption("Align to C-Sys", true);
                else
                    SetSubOption("In Specified Direction", true);
            }
            // Marks the event handled so it does not bubble further up the WPF tree.
            e.Handled = true;
        }
    }

}
