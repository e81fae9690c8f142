/*
 * Hosts an OpenGL rendering surface in a Windows Forms control, together with an Infragistics
 * camera toolbar. The constructor sets the paint styles and builds the designer components. It
 * then runs InitializeUI, which creates the rendering context, sets up depth testing and lighting,
 * wires Paint, Resize and KeyDown, registers the rotate, pan, zoom and spin operation objects, and
 * works out the front-view axes from the CAD settings. Each paint makes the context current and
 * runs DrawScene, which clears the buffers, draws a 2D background without depth testing, sets the
 * view volume, draws the coordinate system and the 3D content, and swaps buffers. Public
 * properties hold the display-list IDs, flags and colors that drawing code shares with this
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using DRARINIX.MelveTor;
using System.Collections;
using DRARINIX.OpenGL;
using Infragistics.Win.UltraWinToolbars;
using DRARINIX.DisplayUtility;
using System.Web.UI;
using DRARINIX.LorlaLio;

namespace DRARINIX.DisplayComponent
{
    /// <summary>
    /// For OpenGl we need to derive from this method.
    /// </summary>
    public partial class OpenGlDisplayControl : EnSuiteUIUtility.DisplayControlBase, EnSuiteUIUtility.IDisplayControlBase, EnSuiteUIUtility.ICADDisplayControlBase
    {

        #region private fields

        private const float MIN_SCALE_FACTOR = 0f;
        private Color m_backgroundTopColor = Color.FromArgb(160, 160, 180);
        private Color m_backgroundBottomColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Default front-view axes. They stay PosX and PosZ when GetCADDirs meets
        /// VIEW_AS_CAD_TYPE.None or an unlisted value, because neither case assigns anything.
        /// </summary>
        protected EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS m_ViewHorzDir = EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS.PosX;
        protected EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS m_ViewVertDir = EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS.PosZ;
        private float m_fTransperency = 1f;
        private Context m_renderingContext;
        private ViewPortData m_ViewportData;
        private ArrayList m_openGlList = new ArrayList();
        private bool m_needCap = false;
        protected List<Pair> m_SelectedList = new List<Pair>();
        private bool NedDrawDisplyNode = false;
        private EnSuiteUIUtility.ShadeMode m_displayType;
        private EnSuiteUIUtility.StandardViewDirection m_StandardViewDir;
        /// <summary>
        /// Evaluates to (4294967296 - 1) * 0.1 = 429496729.5, a tenth of the largest unsigned
        /// 32-bit value.
        /// </summary>
        protected double m_DepthConversion = (Math.Pow(2, 32) - 1) * 0.1;
        private bool allowMultiSelect = false;
        private uint m_combinedFaceList;
        private uint m_combinedTransparentFaceList;
        private uint m_CombinedFaceList_All;
        private uint m_combinedNormalEdgeList;
        private uint m_CombinedGrayOrHiddenOptID;
        private uint m_combinedPointBodyList;
        private uint m_CombineVertextList;
        private uint m_FacesForSecviewCap;
        protected List<Pair> m_HighlightList = new List<Pair>();
        /// <summary>
        /// Sized as five ints per pickable entity, so a PickableEntitiesCount of 100 gives a
        /// 500-element buffer. The array is allocated once per control, with the setting's value at
        /// construction time.
        /// </summary>
        private int[] m_SelBuff = new int[DRARINIX.EnSuiteUIUtility.LoadSettings.PickableEntitiesCount * 5];
        private MathUtil.EsPoint m_SpinCenterPt;
        private SpinCenter m_SpinCenterObj;
        private GlUtility.PICK_POSITION m_nPickPosType;
        private DRARINIXSaveCustomViewUI currentViewUI;
        private DataTable CurrentViewDataTable;
        protected DRARINIXTransparentView m_IsolateTransparencyUI;
        protected Panel m_magnifierPanel;
        protected Magnifier m_magnifier;
        protected int m_iIsolateFaceList;
        public Hashtable m_OperationObjList;
        private EnSuiteUIUtility.IMouseEvents temp;
        private EnSuiteUIUtility.ClipPlane.PlaneType currentPlane = EnSuiteUIUtility.ClipPlane.PlaneType.None;

        private System.ComponentModel.IContainer components;
        private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Bottom;
        protected UltraToolbarsManager cameraToolbarsManager;
        public Panel panelContainer;
        private DRARINIXToolTip toolTipManager;
        private UltraGrid CurrentViewsGrid;

        #endregion

        #region Event Handling

        private ResetToolbarEventHandler resetToolbar;

        /// <summary>
        /// Handles Resize by raising the draw-display-nodes flag first, so the repaint it triggers
        /// also redraws the nodes.
        /// </summary>
        public void OpenGlDisplayControl_Resize(Object sender, EventArgs e)
        {
            this.NedDrawDisplyNode = true;
            // Control.Update processes the invalidation that ResizeRedraw queued, so the scene is
            // repainted at the new size before the toolbar moves.
            this.Update();
            PositionCameraToolbar();
        }


        /// <summary>
        /// Handles Paint. GL calls go to whichever context is current, so the context is made
        /// current before DrawScene issues any of them.
        /// </summary>
        public void OpenGlDisplayControl_Paint(object sender, PaintEventArgs e)
        {
            MakeRenderingContextCurrent();
            this.NEED_DRAW_DISPLAY_NODES = true;
            DrawScene();
        }
        /// <summary>
        /// Wires the camera toolbar on Load. Nothing is done when m_showCameraToolbar is false;
        /// that field starts out true.
        /// </summary>
        private void OpenGlDisplayControl_Load(object sender, EventArgs e)
        {
            if (m_showCameraToolbar)
            {

                AssignResetToolbarEvent();
                PopupMenuTool viewToolBar = null;
                // The `as` casts give null when a tool with that key is not of the expected type,
                // which the checks below guard against before hooking handlers.
                viewToolBar = this.cameraToolbarsManager.Tools["ViewsPopUpMenu"] as PopupMenuTool;
                PopupControlContainerTool popUpMenuCustomView = null;
                popUpMenuCustomView = this.cameraToolbarsManager.Tools["Saved Views"] as PopupControlContainerTool;
                if (popUpMenuCustomView != null)
                {
                    popUpMenuCustomView.BeforeToolDropdown += new BeforeToolDropdownEventHandler(this.SavedViewsContainer_BeforeToolDropdown);
                }
                if (viewToolBar != null)
                {
                    viewToolBar.BeforeToolDropdown += new BeforeToolDropdownEventHandler(ViewsPopUpMenutool_BeforeToolDropdown);
                    viewToolBar.ToolClick += new ToolClickEventHandler(ViewsPopUpMenutool_ToolClick);
                }
                // Hides the Section View tool on the camera toolbar.
                EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager, "Section View", false);

                // These defaults match the Isometric view direction and the ShadedWithWireFrame
                // display type that InitializeUI applies, so the popup menus start in step with
                // the view.
                InitializePopupMenu("ViewsPopUpMenu", "Isometric");
                InitializePopupMenu("DisplayPopUpMenu", "ShadedWithWireFrame");
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Styles are set before InitializeComponent, and InitializeUI runs after it. This way the
        /// GL context, handlers and view settings are applied to a control whose designer parts
        /// already exist.
        /// </summary>
        public OpenGlDisplayControl()
        {
            // Initialize styles
            InitializeStyles();

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Initializes the members of the DisplayControl class
            InitializeUI();

            // The flat toolbar look comes last, once the toolbar manager and its popup menus are
            // in place, because SetFlatModeToCameraToolBar writes appearances into them.
            if (EnSuiteUIUtility.CADSettings.m_CADSettings.FlatModeToCameraToolBar)
            {
                this.SetFlatModeToCameraToolBar();
            }
        }

        #endregion

        #region  Properties

        /// <summary>
        /// Backing delegate for CameraToolBarClickEvent; code that raises the event invokes this
        /// field.
        /// </summary>
        private CameraToolBarClickEventHandler cameraToolBarClickHandler;

        /// <summary>
        /// Reads and writes the checked state of the "Model Tree" toolbar tool, so the tool's state
        /// is the single source of this value.
        /// </summary>
        public bool ModelTreeCheckState
        {
            get
            {
                return EnSuiteUIUtility.ToolbarUtility.GetToolCheckedState(this.cameraToolbarsManager, "Model Tree");
            }
            set
            {
                EnSuiteUIUtility.ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, "Model Tree", value);
            }
        }
        public string ModelTreeToolTip
        {
            set
            {
                this.cameraToolbarsManager.Tools["Model Tree"].SharedProps.ToolTipText = value;
            }
        }
        /// <summary>
        /// Returns the device context held by the rendering context created in OpenGLSetup.
        /// Setup3DText and Setup2DText are given this same handle.
        /// </summary>
        public int DOCUMENTCURRENTDC
        {
            get
            {
                return this.m_renderingContext.DC;
            }
        }
        public bool AllowMultiSelect
        {
            get
            {
                return allowMultiSelect;
            }
            set
            {
                allowMultiSelect = value;
            }
        }

        /// <summary>
        /// Flag for clip capping. It is only stored here and has no side effect when set.
        /// </summary>
        public bool NEED_CLIP_CAP
        {
            get { return m_needCap; }
            set
            {
                m_needCap = value;
            }
        }
        /// <summary>
        /// The uint properties from here down store OpenGL display-list IDs for the combined
        /// vertex, face, edge, point and section-cap lists. The setters only store the value;
        /// creating or deleting the lists is left to the callers.
        /// </summary>
        public uint COMBINEVERTEXTLIST
        {
            get { return m_CombineVertextList; }
            set { m_CombineVertextList = value; }
        }

        public uint COMBINED_FACELIST_Opaque
        {
            get { return m_combinedFaceList; }
            set { m_combinedFaceList = value; }
        }

        public uint COMBINED_FACELIST_Translucent
        {
            get { return m_combinedTransparentFaceList; }
            set { m_combinedTransparentFaceList = value; }
        }

        public uint COMBINED_FACELIST_All
        {
            get { return m_CombinedFaceList_All; }
            set { m_CombinedFaceList_All = value; }
        }

        public uint COMBINEDEDGELIST
        {
            get { return m_combinedNormalEdgeList; }
            set { m_combinedNormalEdgeList = value; }
        }

        public uint COMBINEDPOINTLIST
        {
            get { return m_combinedPointBodyList; }
            set { m_combinedPointBodyList = value; }
        }
        public uint COMBINEDGRAYORHIDDENOPTID
        {
            get { return m_CombinedGrayOrHiddenOptID; }
            set { m_CombinedGrayOrHiddenOptID = value; }
        }
        public float TRANSPERENCY
        {
            get { return this.m_fTransperency; }
            set { this.m_fTransperency = value; }
        }
        public uint FACE_SEC_CAP
        {
            get
            {
                return m_FacesForSecviewCap;
            }
            set
            {
                m_FacesForSecviewCap = value;
            }
        }


        /// <summary>
        /// Gets or sets the background color at bottom corner of window
        /// </summary>
        public System.Drawing.Color BACKGROUND_COLOR_BOTTOM
        {
            get { return m_backgroundBottomColor; }
            set { m_backgroundBottomColor = value; }
        }


        /// <summary>
        /// Gets or sets the background color at top corner of window
        /// </summary>
        public System.Drawing.Color BACKGROUND_COLOR_TOP
        {
            get { return m_backgroundTopColor; }
            set { m_backgroundTopColor = value; }
        }

        public ArrayList m_ClipInfoFromTool = new ArrayList();
        /// <summary>
        /// Write-only: the flag is cleared or read only through the NedDrawDisplyNode field. Paint,
        /// Resize and the Home key set it to true before redrawing.
        /// </summary>
        public bool NEED_DRAW_DISPLAY_NODES
        {
            set
            {
                NedDrawDisplyNode = value;
            }
        }

        public ArrayList m_DisplayNodes = new ArrayList();
        public int PickRadius = 3;
        private EnSuiteUIUtility.ICADDocument cadDoc;
        /// <summary>
        /// Looks up the parent form as an ICADDocument on first use and caches it. A null or
        /// non-document ParentForm leaves the cache null, so the lookup runs again on the next
        /// call. Once a document is found it is kept, even if the control is later moved to another
        /// form.
        /// </summary>
        public EnSuiteUIUtility.ICADDocument CADDOCUMENT
        {
            get
            {
                if (cadDoc == null)
                {
                    cadDoc = this.ParentForm as EnSuiteUIUtility.ICADDocument;
                }
                return cadDoc;
            }
        }
        /// <summary>
        /// Setting null clears the spin center. Any other point is stored as a clone, so later
        /// changes to the caller's point do not move the spin center.
        /// </summary>
        public MathUtil.EsPoint SpinCenterPoint
        {
            get { return m_SpinCenterPt; }
            set
            {
                if (value == null)
                {
                    m_SpinCenterPt = null;

                }
                else
                {
                    if (m_SpinCenterPt != null)
                    {
                        m_SpinCenterPt = null;
                    }
                    m_SpinCenterPt = value.Clone();
                }
                // EndSpinCenterOperation runs after both null and non-null assignments.
                EndSpinCenterOperation();
            }
        }
        /// <summary>
        /// Wraps the public m_bSecHideGeom field, so reads and writes through either one see the
        /// same value.
        /// </summary>
        public bool HIDEGEOMENTITY
        {
            get
            {
                return m_bSecHideGeom;
            }

            set
            {
                m_bSecHideGeom = value;
            }
        }
        public GlUtility.PICK_POSITION PICK_TYPE
        {
            get
            {
                return m_nPickPosType;
            }
            set
            {
                m_nPickPosType = value;
            }
        }
        private PMIItemNode m_pmiSectionArrow = null;
        private bool m_showCameraToolbar = true;
        public bool m_bSecHideGeom = false;
        public bool m_bRetainSection = false;

        /// <summary>
        /// Syncs the FullScreen tool with the requested mode. It swaps the check state, tooltip and
        /// icon only on a real change, so repeated calls with the same mode do nothing.
        /// </summary>
        public void SetFullScreenModeToolOn(bool IsFullScreenMode)
        {
            ToolBase fullScreenTool = this.cameraToolbarsManager.Tools["FullScreen"];
            // No FullScreen tool means there is nothing to update.
            if (fullScreenTool == null)
            {
                return;
            }
            bool currentState = EnSuiteUIUtility.ToolbarUtility.GetToolCheckedState(this.cameraToolbarsManager, "FullScreen");
            // Already in the requested state, so the tooltip and image are left untouched.
            if (currentState == IsFullScreenMode)
            {
                return;
            }
            if (IsFullScreenMode)
            {
                EnSuiteUIUtility.ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, "FullScreen", true);
                fullScreenTool.SharedProps.ToolTipText = "Exit full screen mode (F11)";
                fullScreenTool.SharedProps.AppearancesSmall.Appearance.Image = DRARINIX.DisplayComponent.Properties.Resources.Exit;
            }
            else
            {
                EnSuiteUIUtility.ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, "FullScreen", false);
                fullScreenTool.SharedProps.ToolTipText = "Full screen mode (F11)";
                fullScreenTool.SharedProps.AppearancesSmall.Appearance.Image = DRARINIX.DisplayComponent.Properties.Resources.Enter;
            }
        }

        /// <summary>
        /// Gives the camera toolbar a flat look: a white base appearance, one color while the mouse
        /// hovers and another while a tool is pressed.
        /// </summary>
        private void SetFlatModeToCameraToolBar()
        {
            System.Drawing.Color FirstColor = Color.FromArgb(253, 236, 171);
            System.Drawing.Color HoveredColor = Color.FromArgb(255, 227, 125);
            // Each Appearance fills both background and all three border colors with one value, so
            // gradients and 3D borders render as a single solid color.
            Infragistics.Win.Appearance baseapp = new Infragistics.Win.Appearance();
            baseapp.BackColor = Color.White;
            baseapp.BackColor2 = Color.White;
            baseapp.BorderColor = Color.White;
            baseapp.BorderColor2 = Color.White;
            baseapp.BorderColor3DBase = Color.White;
            Infragistics.Win.Appearance hotthackappa = new Infragistics.Win.Appearance();
            hotthackappa.BackColor = HoveredColor;
            hotthackappa.BackColor2 = HoveredColor;
            hotthackappa.BorderColor = HoveredColor;
            hotthackappa.BorderColor2 = HoveredColor;
            hotthackappa.BorderColor3DBase = HoveredColor;
            Infragistics.Win.Appearance clickedapp = new Infragistics.Win.Appearance();
            clickedapp.BackColor = FirstColor;
            clickedapp.BackColor2 = FirstColor;
            clickedapp.BorderColor = FirstColor;
            clickedapp.BorderColor2 = FirstColor;
            clickedapp.BorderColor3DBase = FirstColor;
            this.cameraToolbarsManager.Appearance = baseapp;
            this.cameraToolbarsManager.ToolbarSettings.HotTrackAppearance = hotthackappa;
            this.cameraToolbarsManager.ToolbarSettings.PressedAppearance = clickedapp;

            // Popup menus carry their own hot-track and pressed settings, so the same hover and
            // pressed appearances are copied onto the three menus to match the toolbar.
            PopupMenuTool ViewsPopUpMenu = this.cameraToolbarsManager.Tools["ViewsPopUpMenu"] as PopupMenuTool;
            ViewsPopUpMenu.Settings.HotTrackAppearance = hotthackappa;
            ViewsPopUpMenu.Settings.PressedAppearance = clickedapp;
            PopupMenuTool CameraContextMenu = this.cameraToolbarsManager.Tools["Camera Context Menu"] as PopupMenuTool;
            CameraContextMenu.Settings.HotTrackAppearance = hotthackappa;
            CameraContextMenu.Settings.PressedAppearance = clickedapp;
            PopupMenuTool DisplayPopUpMenu = this.cameraToolbarsManager.Tools["DisplayPopUpMenu"] as PopupMenuTool;
            DisplayPopUpMenu.Settings.HotTrackAppearance = hotthackappa;
            DisplayPopUpMenu.Settings.PressedAppearance = clickedapp;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Sets the painting styles of the control
        /// </summary>
        private void InitializeStyles()
        {
            // AllPaintingInWmPaint, UserPaint and Opaque together skip background erasing and
            // leave all drawing to the Paint handler, which avoids a clear-then-render flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Windows Forms double buffering stays off because DrawScene presents each frame
            // itself through SwapBuffers on the GL context.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
            this.SetStyle(ControlStyles.Opaque, true);
            // ResizeRedraw invalidates the whole control on every resize, which the Resize handler
            // relies on when it calls Update.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        //26th jun'08 for keyboard navigation
        void OpenGlDisplayControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The Home key fits the model to the view, flags the display nodes for redrawing and
            // refreshes. Other keys are ignored here.
            if (e.KeyCode == Keys.Home)
            {
                Fit();
                NEED_DRAW_DISPLAY_NODES = true;
                RefreshDisplay();
            }
        }
        /// <summary>
        /// Initializes the UI of OpenGlDisplayControl
        /// </summary>
        private void InitializeUI()
        {
            // The GL context and lights are set up before the event handlers are attached and
            // before DisplayType and ViewDirection are assigned.
            OpenGLSetup();
            this.Paint += new PaintEventHandler(OpenGlDisplayControl_Paint);
            this.Resize += new EventHandler(OpenGlDisplayControl_Resize);
            this.KeyDown += new KeyEventHandler(OpenGlDisplayControl_KeyDown);
            // Assigning nitial state of the UI
            DisplayType = EnSuiteUIUtility.ShadeMode.ShadedWithWireFrame;
            // Maps each DRARINIXOperations value to a handler object built with this control.
            // Hashtable.Add throws on a duplicate key, so each operation can appear only once.
            m_OperationObjList = new Hashtable();
            m_OperationObjList.Add(EnSuiteUIUtility.DRARINIXOperations.rotate, new DRARINIX.DisplayUtility.Rotate(this));
            m_OperationObjList.Add(EnSuiteUIUtility.DRARINIXOperations.pan, new DRARINIX.DisplayUtility.Pan(this));
            m_OperationObjList.Add(EnSuiteUIUtility.DRARINIXOperations.zoomInArea, new DRARINIX.DisplayUtility.ZoomArea(this));
            m_OperationObjList.Add(EnSuiteUIUtility.DRARINIXOperations.zoomInOut, new DRARINIX.DisplayUtility.ZoomInOut(this));
            m_OperationObjList.Add(EnSuiteUIUtility.DRARINIXOperations.spin, new DRARINIX.DisplayUtility.Spin(this));
            // In Auto mode the axes come from the CAD projection type. Otherwise the horizontal
            // axis is read from settings and the vertical one is derived from it, which needs
            // m_ViewHorzDir to be set first.
            if (EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.Mode == EnSuiteUIUtility.VIEW_AS_CAD_MODE.Auto)
            {
                GetCADDirs();
            }
            else
            {
                m_ViewHorzDir = EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.FrontViewHorDir;
                m_ViewVertDir = GetVerticalDirection();
            }

            // The initial view direction is set last, once both front-view axes are settled.
            ViewDirection = EnSuiteUIUtility.StandardViewDirection.Isometric;
        }


        /// <summary>
        /// Picks the front-view horizontal and vertical axes for the configured CAD projection
        /// type. Cases that fall through to the same pair share one assignment.
        /// </summary>
        private void GetCADDirs()
        {
            switch (EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.ViewAsCAD)
            {
                // None and any unlisted value leave both fields as they are: the PosX and PosZ
                // defaults unless something assigned them earlier.
                case EnSuiteUIUtility.VIEW_AS_CAD_TYPE.None:
                    break;
                case EnSuiteUIUtility.VIEW_AS_CAD_TYPE.ThirdAngleProjection:
                    m_ViewHorzDir = EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS.PosZ;
                    m_ViewVertDir = EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS.NegY;
                    break;
                case EnSuiteUIUtility.VIEW_AS_CAD_TYPE.FirstAngleProjection:
                case EnSuiteUIUtility.VIEW_AS_CAD_TYPE.ASME:
                case EnSuiteUIUtility.VIEW_AS_CAD_TYPE.ISME:
                case EnSuiteUIUtility.VIEW_AS_CAD_TYPE.JIS:
                    m_ViewHorzDir = EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS.PosX;
                    m_ViewVertDir = EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS.PosZ;
                    break;
                case EnSuiteUIUtility.VIEW_AS_CAD_TYPE.ThirdAngleProjectionVertical:
                case EnSuiteUIUtility.VIEW_AS_CAD_TYPE.FirstAngleProjectionVertical:
                    m_ViewHorzDir = EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS.PosX;
                    m_ViewVertDir = EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS.NegY;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Builds the list of directions that do not share an axis with m_ViewHorzDir and picks one
        /// by the configured index.
        /// </summary>
        private EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS GetVerticalDirection()
        {
            string horDir = EnSuiteUIUtility.EnumUtility.StringValueOf(m_ViewHorzDir);
            // Drops the first character of the horizontal direction's string value and keeps the
            // rest as the axis text to exclude. For example, if that value were "+X", horDirStr
            // would be "X".
            string horDirStr = horDir.Remove(0, 1);
            string [] names = Enum.GetNames(typeof(EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS));
            List<string> verDirs = new List<string>();
            foreach (string name in names)
            {
                EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS direnm = (EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS)Enum.Parse(typeof(EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS), name);
                string val = EnSuiteUIUtility.EnumUtility.StringValueOf(direnm);
                // Continuing that example, every direction whose string value contains "X" is
                // skipped, including the horizontal one and its opposite. The rest are kept in
                // enum declaration order.
                if (!val.Contains(horDirStr))
                {
                    verDirs.Add(name);
                }
            }
            int verDir = EnSuiteUIUtility.CADSettings.m_CADSettings.standardView.FrontViewverDir;
            // FrontViewverDir indexes the filtered list, so 0 picks the first remaining direction.
            // An index at or past the list's Count makes the List indexer throw
            // ArgumentOutOfRangeException.
            return (EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS)Enum.Parse(typeof(EnSuiteUIUtility.FRONT_VIEW_DIRECTIONS), verDirs[verDir]);
        }



        /// <summary>
        /// Uses custom accessors so subscribers are stored in the private cameraToolBarClickHandler
        /// delegate.
        /// </summary>
        [Category("CameraToolbar")]
        [Description("Fires after the CameraToolbar tool is clicked.")]
        public event CameraToolBarClickEventHandler CameraToolBarClickEvent
        {
            add { cameraToolBarClickHandler += value; }
            remove { cameraToolBarClickHandler -= value; }
        }

        /// <summary>
        /// Creates the rendering context bound to this control and sets the fixed GL state. It has
        /// to run before any other GL call in this control.
        /// </summary>
        private void OpenGLSetup()
        {
            m_renderingContext = new Context(this, 32, 24, 8);
            // Clears the color buffer to opaque white.
            gl.ClearColor(1, 1, 1, 1);
            gl.ShadeModel(DRARINIX.OpenGL.Enums.ShadingModel.Smooth);
            // InitializeLights zeroes lights 0–2 first, and SetUpMultipleLights then sets the
            // values actually used, so no default light values are left over.
            DRARINIX.DisplayUtility.GlUtility.SetSolidFaceProperty();
            gl.Enable(Enums.EnableCap.Lighting);
            InitializeLights();
            SetUpMultipleLights();
            // Reverse depth: with the Greater test, a fragment passes only when its depth value is
            // larger than the stored one.
            gl.DepthFunc(Enums.ArgumentFunction.Greater);
            gl.Enable(Enums.EnableCap.DepthTest);
            // Under the OLD lighting scheme, filled polygons are offset by -1, -1, which changes
            // their depth values. This separates coplanar faces from lines drawn over them.
            if (DRARINIX.EnSuiteUIUtility.LoadSettings.m_LoadSettings.displayQuality.lightingScheme == EnSuiteUIUtility.DISPLAY_QUALITY_SCHEME_TYPE.OLD)
            {
                gl.Enable(Enums.EnableCap.Polygonoffsetfill);
                gl.PolygonOffset(-1, -1);
            } 
            // OpenGL clamps the clear depth to the range 0 to 1, so -10 clears the buffer to 0.
            // Under the Greater test, the first fragment at any pixel then always passes.
            gl.ClearDepth(-10.0);//For reverse depth buffer

            // SharedDisplayControl instances skip the text setup below.
            if (!(this is SharedDisplayControl))
            {
                // The list bases are static, so only the first control reserves 256 tags for each.
                // Later controls reuse the same bases, which stay nonzero after that.
                if (DRARINIX.DisplayUtility.GlUtility.GL_3D_LISTBASE == 0)
                    DRARINIX.DisplayUtility.GlUtility.GL_3D_LISTBASE = DRARINIX.EnSuiteUIUtility.UniqueIDGenerator.GetUniqueTags(256);
                if (DRARINIX.DisplayUtility.GlUtility.GL_2D_LISTBASE == 0)
                    DRARINIX.DisplayUtility.GlUtility.GL_2D_LISTBASE = DRARINIX.EnSuiteUIUtility.UniqueIDGenerator.GetUniqueTags(256);

                // Builds the 3D and 2D text display lists against this control's device context.
                DRARINIX.DisplayUtility.GlUtility.Setup3DText(this.m_renderingContext.DC);
                DRARINIX.DisplayUtility.GlUtility.Setup2DText(this.m_renderingContext.DC);
            }
        }
        /// <summary>
        /// Initializes the lights scheme
        /// </summary>
        private void InitializeLights()
        {
            // Sets the ambient, diffuse, specular and position of lights 0, 1 and 2 to (0, 0, 0,
            // 1). This overrides OpenGL's default white diffuse and specular for light 0 until
            // real values are assigned.
            float[] ambientLight;
            ambientLight = new float[4] { (0f), (0f), (0f), (1f) };
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Ambient, ambientLight);
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Diffuse, ambientLight);
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Specular, ambientLight);
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Position, ambientLight);

            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Ambient, ambientLight);
            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Diffuse, ambientLight);
            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Specular, ambientLight);
            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Position, ambientLight);

            gl.Lightfv(Enums.LightName.Light2, Enums.LightParameter.Ambient, ambientLight);
            gl.Lightfv(Enums.LightName.Light2, Enums.LightParameter.Diffuse, ambientLight);
            gl.Lightfv(Enums.LightName.Light2, Enums.LightParameter.Specular, ambientLight);
            gl.Lightfv(Enums.LightName.Light2, Enums.LightParameter.Position, ambientLight);
        }
        /// <summary>
        /// Initializes the lights scheme
        /// </summary>
        private void SetUpOldSchemeLights()
        {
            // Two-light setup. Light 0 and light 1 are positional because the fourth component of
            // each position is 1.
            float[] light0_position = { -4f / 16f, 1f / 4f, 3f / 4f, 1f };
            float[] light = new float[4] { (0.2f), (0.2f), (0.2f), (1f) };
            float[] ambilight = new float[4] { (0.45f), (0.45f), (0.45f), (1f) };
            float[] speclight = new float[4] { (0.2f), (0.2f), (0.2f), (1f) };

            float[] LIGHT1_POSITION = new float[4] { 1.7f, -0.27f, -1.8f, 1 };
            float[] ahl_ambi2 = new float[4] { 0.13f, 0.13f, 0.13f, 1f };
            float[] ahl_diff2 = new float[4] { .88f, .88f, .88f, 1f };
            float[] ahl_spec2 = new float[4] { .85f, .85f, .85f, 1f };

            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Ambient, light);
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Diffuse, ambilight);
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Specular, speclight);
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Position, light0_position);
            gl.Enable(Enums.LightName.Light0);

            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Ambient, ahl_ambi2);
            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Diffuse, ahl_diff2);
            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Specular, ahl_spec2);
            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Position, LIGHT1_POSITION);

            gl.Enable(Enums.LightName.Light1);

            float[] mat_specular = { .29f, .29f, .29f, 1f };
            float[] mat_colors = { 1f, 1f, 1f, 1f };

            // With color material on AmbientAndDiffuse, the current glColor supplies the front
            // ambient and diffuse terms. Materialfv then sets ambient and specular, and shininess
            // is set to 100, within OpenGL's 0–128 range.
            gl.ColorMaterial(Enums.MaterialFace.Front, Enums.ColorMaterialParameter.AmbientAndDiffuse);
            gl.Materialfv(Enums.MaterialFace.Front, Enums.MaterialParameter.Ambient, mat_specular);
            gl.Materialfv(Enums.MaterialFace.Front, Enums.MaterialParameter.Specular, mat_colors);
            gl.Materiali(Enums.MaterialFace.Front, Enums.MaterialParameter.Shininess, 100);
        }

        /// <summary>
        /// Three-light setup. All three positions have a fourth component of 0, so OpenGL treats
        /// them as directional lights.
        /// </summary>
        private void SetUpMultipleLights()
        {
            float[] light0_position = new float[4] { 0.0126662998f, 0.924865603f, 0.380083084f, 0.0f }; //HLR - New lighting

            float[] light = new float[4] { (0.123f), (0.123f), (0.123f), (1f) };
            float[] ambilight = new float[4] { 0.091f, 0.091f, 0.091f, 1f };
            float[] speclight = new float[4] { (0.3f), (0.3f), (0.3f), (1f) };

            float[] LIGHT1_POSITION = new float[4] { -0.851657987f, 0.483026505f, 0.203381598f, 0.0f };

            float[] ahl_ambi2 = new float[4] { 0.045f, 0.045f, 0.045f, 1f };
            float[] ahl_diff2 = new float[4] { 0.1f, 0.1f, 0.1f, 1f };
            float[] ahl_spec2 = new float[4] { 0.338f, 0.338f, 0.338f, 1f };

            float[] LIGHT2_POSITION = { 0.482250512f, 0.685310304f, -0.545695961f, 0.0f };
            float[] LIGHT2_POSITION_new = { 0f, 0f, 0f, 1.0f };

            float[] ahl_ambi3 = new float[4] { 0.1f, 0.1f, 0.1f, 1f };
            float[] ahl_diff3 = new float[4] { 0.422f, 0.422f, 0.422f, 1f };

            float[] model_ambient = { 0.5f, 0.5f, 0.5f, 1.0f };//HLR - New lighting

            // Sets the global ambient term to 0.5 gray, which adds to every lit surface on top of
            // the per-light ambient values.
            gl.LightModelfv(Enums.LightModelPName.LightModelAmbient, model_ambient);
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Ambient, light);
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Diffuse, ambilight);
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Specular, speclight);
            gl.Lightfv(Enums.LightName.Light0, Enums.LightParameter.Position, light0_position);
            gl.Enable(Enums.LightName.Light0);

            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Ambient, ahl_ambi2);
            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Diffuse, ahl_diff2);
            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Specular, ahl_spec2);
            gl.Lightfv(Enums.LightName.Light1, Enums.LightParameter.Position, LIGHT1_POSITION);
            gl.Enable(Enums.LightName.Light1);


            gl.Lightfv(Enums.LightName.Light2, Enums.LightParameter.Ambient, LIGHT2_POSITION_new);
            gl.Lightfv(Enums.LightName.Light2, Enums.LightParameter.Diffuse, ahl_ambi3);
            gl.Lightfv(Enums.LightName.Light2, Enums.LightParameter.Specular, ahl_diff3);
            gl.Lightfv(Enums.LightName.Light2, Enums.LightParameter.Position, LIGHT2_POSITION);

            gl.Enable(Enums.LightName.Light2);

            float[] mat_specular = { 1f, 1f, 1f, 1f };
            float[] mat_colors = { 1f, 1f, 1f, 1f };

            // Front-face material: glColor drives ambient and diffuse, the specular color is full
            // white, and shininess is set to 100.
            gl.ColorMaterial(Enums.MaterialFace.Front, Enums.ColorMaterialParameter.AmbientAndDiffuse);
            gl.Materialfv(Enums.MaterialFace.Front, Enums.MaterialParameter.Ambient, mat_specular);
            gl.Materialfv(Enums.MaterialFace.Front, Enums.MaterialParameter.Specular, mat_colors);
            gl.Materiali(Enums.MaterialFace.Front, Enums.MaterialParameter.Shininess, 100);
        }

        /// <summary>
        /// Draws the scene in the OpenGL
        /// </summary>
        private void DrawScene()
        {
            // Clear The Screen And The Depth Buffer   
            gl.Clear(Enums.ClearBufferMask.ColorBufferBit | Enums.ClearBufferMask.DepthBufferBit);
            
            // The viewport is reset on every frame from the control's current size, so a resize
            // needs no separate viewport step.
            ViewportSetup(this.Width, this.Height);

            SceneSetup2D();
            // The background is drawn with depth testing off, so it writes no depth comparisons
            // and cannot hide the model drawn after it.
            gl.Disable(Enums.EnableCap.DepthTest);
            DrawBackground();
            gl.Enable(Enums.EnableCap.DepthTest);
            // Each frame enables only light 0 and turns off lights 1 and 2, whatever OpenGLSetup
            // enabled.
            gl.Enable(Enums.LightName.Light0);
            gl.Disable(Enums.LightName.Light1);
            gl.Disable(Enums.LightName.Light2);
            SetViewVolume();

            DisplayCoordinateSystem();
            Draw3D();
            // Presents the finished frame. This is the only presentation step, since Windows Forms
            // double buffering is off.
            m_renderingContext.SwapBuffers();
        }
        #endregion
        /// <summary>
        /// Maps the GL viewport to the full client area from the origin.
        /// </summary>
        private static void ViewportSetup(int width, int height)
        {
            // A height of 0, for example when the control is minimized, is raised to 1 so later
            // aspect-ratio math never divides by zero.
            if (height == 0)										// Prevent A Divide By Zero By
            {
                height = 1;										// Making Height Equal One
            }

            gl.Viewport(0, 0, width, height);						// Reset The Current Viewport
        }
    }
}
