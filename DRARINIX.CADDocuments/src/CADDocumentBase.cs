/*
 * Hosts a CAD document window made of a left pane with a model tree, an OpenGL display control
 * inside a split container, and a panel or floating window for the active feature's UI.
 * AddDisplayControl registers a Picking object under OP_PICK, and SetFeature later takes it from
 * there to subscribe the chosen feature's pick, mouse-move and validate handlers, or to
 * unsubscribe them when passed null. Sub-toolbar clicks run through
 * displayToolbarsManager_ToolClick, SetSubFeatureOption and ProcessToolsCollection, then
 * ShowFeature redisplays the feature UI. ProcessFeatureSubToolbar seeds the tools' check states
 * from the feature's option table and replays a click on the first checked option. The
 * DocumentState setter also rewrites SourceFileName and the document subtype for top-level files
 * that are not ES3D.
 */
using DRARINIX.LorlaLio;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DraveTia;
using DRARINIX.MelveTor;
using System.Collections.Generic;
using Infragistics.Win.Misc;

namespace DRARINIX.CADDocuments
{
    public partial class CADDocumentBase : FormatDocumentBase, IPrintableDocument
    {
        #region Class Variables

        /// <summary>
        /// Hides the base property so that clearing the parent runs ShowAttachmentsOption before
        /// the base value is updated; a non-null value is passed through unchanged.
        /// </summary>
        public new IDocument ParentDocument
        {
            get
            {
                return base.ParentDocument;
            }
            set
            {
                if (value == null)
                    this.ShowAttachmentsOption();

                base.ParentDocument = value;
            }
        }

        /// <summary>
        /// Starts at -1 and changes only through the ModelNumber setter.
        /// </summary>
        int m_modelNumber = -1;
        string m_modelName = "";
        private ICADDisplayControlBase displayControl = null;

        private UltraToolbarsManager ApplicationSubToolbarsManager;

        private DRARINIXTree m_pTree;
        protected MelveTor.MelveTor m_MelveTorObj;
        protected DraveTia.CInteropMgr objInteropMgr;
        /// <summary>
        /// Static, so one value is shared by every document instance.
        /// </summary>
        private static APPLICATIONINVOCATION isAppFromCmdLine;
        private bool m_bShowExcludedNodes;
        private Dictionary<string, string> KeyWordList;
        private FloatingFeatureForm FloatingFeatureWindow;
        private CCEANGULARUNITS m_eAngularDisplayUnits;
        private ArrayList m_dSearchEntityCollection;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel m_displayPanel_Fill_Panel;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private System.Windows.Forms.Panel propertyPanel;
        private DRARINIXLabel drarinixAngularUnitLabel;
        private DRARINIXComboBox drarinixAngularUnitComboBox;
        private DRARINIXLabel drarinixLinearUnitLabel;
        private DRARINIXComboBox drarinixLinearUnitComboBox;
        private System.Windows.Forms.Panel modelTreePanelContainer;
        private DRARINIXPaneContainer m_LeftPaneContainer;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private DRARINIXLabel drarinixTreeHeaderLabel;
        private DRARINIXComboBox drarinixDecimalPlacesComboBox;
        private DRARINIXLabel drarinixDecimalPlacesLabel;
        private DRARINIXListView drarinixAttachmentstabListView;
        private UltraToolbarsDockArea _ultraTabSharedControlsPage1_Toolbars_Dock_Area_Left;
        protected UltraToolbarsManager EntityToolbarsManager;
        private UltraToolbarsDockArea _ultraTabSharedControlsPage1_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _ultraTabSharedControlsPage1_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _ultraTabSharedControlsPage1_Toolbars_Dock_Area_Bottom;
        private DRARINIXButton drarinixCloseTreeButton;
        private DRARINIXPanel dummyfeaturepanel;
        private DRARINIXPanel featureBasePanel;
        private DRARINIXLabel featureBaseHeader;
        private DRARINIXButton closeFeatureButton;
        private DRARINIXLabel subFeatureLabel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel m_displayPanel;
        private UltraToolbarsDockArea _DocumentBase_Toolbars_Dock_Area_Left;
        protected UltraToolbarsManager documentToolbarsManager;
        private UltraToolbarsDockArea _DocumentBase_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _DocumentBase_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _DocumentBase_Toolbars_Dock_Area_Bottom;
        public Infragistics.Win.Misc.UltraButton helpFeatureButton;
        private DRARINIXListView ReferencesListView;
        private System.Windows.Forms.Panel searchPanel;
        private DRARINIXLabel drarinixSearchLabel;
        private DRARINIXEditBox drarinixSearchEditBox;
        private DRARINIXListView drarinixEntityListView;
        private DRARINIXLabel featureBaseTitle;
        private DRARINIXGroupBox Help_CloseGrpBox;
        private DRARINIXLabel HelpLabel_button;
        private DRARINIXLabel CloseLabel_Button;
        private System.Windows.Forms.PictureBox FeatureImgPicBox;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private Infragistics.Win.Misc.UltraPopupControlContainer UnitsPopUp;
        private Infragistics.Win.Misc.UltraDropDownButton UnitsDropDownBtn;
        private System.Windows.Forms.SplitContainer ModelTree_PreViewPane_Splitcontainer;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ImagerPreviewPictureBox;
        protected DRARINIXTabControl tabctrl;

        /// <summary>
        /// Setter rules, checked in order: a document already OPEN ignores a request to become
        /// LIVE; a child document (non-null parent) takes the value as given; a top-level document
        /// whose file type is not ES3D is turned into a WRAP document with an ES3D name; a
        /// top-level ES3D document may have its path redirected before the state is stored.
        /// </summary>
        public DOCUMENTSTATE DocumentState
        {
            get
            {
                return base.DocumentState;
            }
            set
            {
                // Returning here leaves SourceFileName and the subtype untouched as well as the
                // state.
                if (base.DocumentState == DOCUMENTSTATE.OPEN && value == DOCUMENTSTATE.LIVE)
                { return; }

                if (base.ParentDocument == null)
                {

                    FILEINFO fileinfo = new FILEINFO();
                    FileDialogs.GetDoctypeFiletypeAndExtensions(base.SourceFileName, fileinfo);
                    // Example: "part.stp" becomes "part.stp.ES3D" with subtype WRAP, and a
                    // requested LIVE is stored as OPEN; any other requested state is stored as it
                    // is.
                    if (fileinfo.eFileType != "ES3D")
                    {

                        DOCUMENTSTATE stateNow = value;
                        // The suffix test stops a second ".ES3D" from being appended when the
                        // setter runs again on the same document.
                        if (!this.SourceFileName.EndsWith(".ES3D"))
                        {
                            base.SourceFileName += ".ES3D";
                        }
                        base.CADDOCUMENTSUBTYPE = CADDOCSUBTYPE.WRAP;

                        if (value == DOCUMENTSTATE.LIVE)
                        {
                            stateNow = DOCUMENTSTATE.OPEN;
                        }

                        this.ShowAttachmentsOption();
                        base.DocumentState = stateNow;
                    }
                    else
                    {
                        // A NEW ES3D document whose file is not on disk falls back to the same
                        // path minus its last extension, e.g. "C:\m\part.stp.ES3D" becomes
                        // "C:\m\part.stp", but only when that file exists.
                        if (!File.Exists(base.SourceFileName) && value == DOCUMENTSTATE.NEW)
                        {
                            string es3dFilePath = Path.GetDirectoryName(base.SourceFileName) + "\\" + Path.GetFileNameWithoutExtension(base.SourceFileName);
                            if (File.Exists(es3dFilePath))
                            {
                                base.SourceFileName = es3dFilePath;
                            }
                        }

                        base.DocumentState = value;
                    }
                }
                else
                    base.DocumentState = value;
            }
        }

        #region Button Event Handle

        /// <summary>
        /// The exact delegates subscribed in SetFeature are kept here so SetFeature(null) can
        /// unsubscribe the same instances from the Picking events and then clear them.
        /// </summary>
        OnPickSelected m_pickSelectedHandler = null;
        OnPickMouseMove m_pickMouseMoveHandler = null;
        OnPickValidate m_pickValidateHandler = null;
        FeatureClose m_featureCloseHandler = null;

        #endregion

        // Child node Variable
        protected FileItemNode m_ChildNode;
        public FileItemNode ChildNode
        {
            get { return this.m_ChildNode; }
            set { this.m_ChildNode = value; }
        }

        /// <summary>
        /// Reads the display control's model-tree check state, so DisplayControl must already be
        /// set.
        /// </summary>
        public bool IsTreeOn
        {
            get
            {
                return this.DisplayControl.ModelTreeCheckState;
            }
        }

        private int m_DocumentPrecession;

        public int GetDocumentPrecession()
        {
            return m_DocumentPrecession;
        }

        private bool bIsQuickView;

        /// <summary>
        /// Setting true forces the subtype to LIST; setting false changes only the flag and leaves
        /// the subtype as it was.
        /// </summary>
        public bool QuickViewMode
        {
            get
            {
                return this.bIsQuickView;
            }
            set
            {
                this.bIsQuickView = value;
                if (this.bIsQuickView)
                    base.CADDOCUMENTSUBTYPE = CADDOCSUBTYPE.LIST;
            }
        }

        public int ModelNumber
        {
            get
            {
                return this.m_modelNumber;
            }
            set
            {
                this.m_modelNumber = value;
            }
        }

        public string ModelName
        {
            get
            {
                return this.m_modelName;
            }
            set
            {
                this.m_modelName = value;
            }
        }

        /// <summary>
        /// The root is taken as the first top-level tree node; the tree must hold at least one
        /// node, and the result is null if that node is not a FileItemNode.
        /// </summary>
        FileItemNode GetRootNode()
        {
            return this.GetTree().Nodes[0] as FileItemNode;
        }

        public bool ShowExcludedNodesInTree
        {
            get
            {
                return this.m_bShowExcludedNodes;
            }
            set
            {
                this.m_bShowExcludedNodes = value;
            }
        }

        #endregion

        #region DocumnetDisplayUnit

        protected CCEUNITS m_eDisplayUnits;
        /// <summary>
        /// The document unit comes from the root file node, which keeps it apart from
        /// m_eDisplayUnits, the unit the values are shown in.
        /// </summary>
        public CCEUNITS DOCUMENTUNIT
        {
            get
            {
                FileItemNode rootNode = GetRootNode();
                return rootNode.GetFileUnit();
            }
        }

        /// <summary>
        /// The stored control is cast with "as", so the getter returns null until a control is
        /// assigned or when the stored control is not an OpenGlDisplayControl.
        /// </summary>
        public OpenGlDisplayControl DisplayControl
        {
            get { return this.displayControl as OpenGlDisplayControl; }
            protected set { this.displayControl = value; }
        }

        public CCEUNITS GetDocumentDisplayUnit()
        {
            return m_eDisplayUnits;
        }

        public string GetDocumentDisplayUnitAsString()
        {
            return UnitConvert.GetUnitAsString(m_eDisplayUnits);
        }

        public CCEANGULARUNITS GetDocumentAngularDisplayUnit()
        {
            return m_eAngularDisplayUnits;
        }

        public string GetDocumentDisplayAngularUnitAsString()
        {
            return UnitConvert.GetUnitAsString(m_eAngularDisplayUnits);
        }

        #endregion

        #region Curve Precision Setting

        /// <summary>
        /// Factor for the current linear display unit, as given by UnitConvert; the angular version
        /// below does the same for the angular display unit.
        /// </summary>
        public double GetDisplayConverFactor()
        {
            return UnitConvert.GetUnitConversionFactor(m_eDisplayUnits);
        }

        public double GetAngularDisplayConverFactor()
        {
            return UnitConvert.GetUnitConversionFactor(m_eAngularDisplayUnits);
        }

        #endregion

        #region UI_Private Method

        public void HideTreePanel()
        {
        }
        #endregion

        protected IFileFormatProcessor formatProcessor = null;

        #region Constructors

        public CADDocumentBase()
            : base()
        {
            InitializeComponent(); // Required when using Infragistics windows docking control.
        }

        /// <summary>
        /// The base constructor gets its file name and file type by casting the processor to
        /// FileFormatBase and CadFileFormatBase, so the argument must derive from both; the
        /// document always starts in the NEW state.
        /// </summary>
        public CADDocumentBase(IFileFormatProcessor fileFormat)
            : base((fileFormat as FileFormatBase).InputFile, DOCUMENTSTATE.NEW, (fileFormat as CadFileFormatBase).GetFileType)
        {
            InitializeComponent();
            formatProcessor = fileFormat;
        }

        public CADDocumentBase(string sFileName, DOCUMENTSTATE dState)
            : base(sFileName, dState)
        {
            InitializeComponent(); // Required when using Infragistics windows docking control.
        }

        /// <summary>
        /// Return the associated MelveTor object
        /// </summary>
        /// <returns>MelveTor object</returns>
        public MelveTor.MelveTor GetMelveTorObject()
        {
            return m_MelveTorObj;
        }

        #endregion

        #region Close
        /// <summary>
        /// Empties the display's selection and highlight sets before the window closes.
        /// </summary>
        private void CADDocumentBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DisplayControl.ClearSelectedEntities();
            DisplayControl.ClearHighLightedEntities();
        }
        #endregion

        #region Private method


        /// <summary>
        /// Sets the left pane's owning document, builds the model tree and wires its mouse and
        /// selection events, adds the tree as a pane, then resets the MelveTor state and applies
        /// default tree settings. The Closing and Closed handlers are attached here as well.
        /// </summary>
        protected void SetupDocumentUI()
        {
            m_LeftPaneContainer.SetDocument((IDocument)this);

            DRARINIXTreeBase drarinixTree = new DRARINIXTreeBase();
            m_pTree = drarinixTree.TreeControl as DRARINIXTree;
            m_pTree.MouseDown += m_Tree_MouseDown;
            m_pTree.AfterSelect += m_Tree_AfterSelect;

            m_pTree.MouseHover += m_pTree_MouseHover;

            this.Closing += CADDocumentBase_Closing;
            this.Closed += Document_Closed;
            m_LeftPaneContainer.AddPane(drarinixTree);
            ResetMelveTor();
            DefaultTreeSettings();

            drarinixAttachmentstabListView.ViewSettingsList.ImageSize = new System.Drawing.Size(-1, -1);
        }

        /// <summary>
        /// Does nothing when no OpenGL display control is set. Otherwise the control goes into the
        /// right panel of splitContainer2, and one Picking instance is both registered under
        /// OP_PICK and made the mouse event interface. SetFeature depends on that registration.
        /// </summary>
        protected void AddDisplayControl()
        {
            if (DisplayControl == null)
                return;

            this.splitContainer2.Panel2.Controls.Add(DisplayControl);
            DisplayControl.CameraToolBarClickEvent += DisplayControl_CameraToolBarClickEvent;
            Picking picking = new Picking(DisplayControl);
            DisplayControl.m_OperationObjList.Add(DRARINIXOperations.OP_PICK, picking);
            DisplayControl.MouseEventInterface = picking;
        }

        /// <summary>
        /// Dispatches the display control's camera toolbar clicks by tool key; keys other than the
        /// two handled here are ignored.
        /// </summary>
        void DisplayControl_CameraToolBarClickEvent(ToolBase tool)
        {
            switch (tool.Key)
            {
                case "Model Tree":
            
                    StateButtonTool stateButtonTool = tool as StateButtonTool;
                    if (stateButtonTool != null)
                    {
                        // The tooltip always names the opposite action: checked shows the tree and
                        // offers "Hide", unchecked hides it and offers "Show".
                        if (stateButtonTool.Checked)
                        {
                            TreeOn();
                            DisplayControl.ModelTreeToolTip = "Hide Model Tree";
                        }
                        else
                        {
                            TreeOff();
                            DisplayControl.ModelTreeToolTip = "Show Model Tree";
                        }
                    }
                    break;

                case "Section View":
                    InvokeSectionViewTool(tool.Key);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the named-view names from the root node's data object and loads them into the
        /// display control; a null list leaves the control unchanged.
        /// </summary>
        private void SetNamedViews()
        {
            FileItemNode rootnode = GetRootNode();

            EsDataObject esDataObject = rootnode.GetEsDataObject();

            List<string> viewnames = esDataObject.GetAllNamesFromNamedViews();

            if (viewnames != null)
                DisplayControl.LoadNamedViews(viewnames);
        }

        /// <summary>
        /// Keeps the manager for later sub-toolbar lookups, hides every toolbar from the toolbar
        /// list, undocks the manager and routes its ToolClick events to
        /// displayToolbarsManager_ToolClick. A null manager is still stored, but nothing is
        /// subscribed.
        /// </summary>
        protected void AddDisplayControlMananger(UltraToolbarsManager toolbarsManager)
        {
            this.ApplicationSubToolbarsManager = toolbarsManager;

            if (toolbarsManager != null)
            {
                foreach (UltraToolbar toolbar in toolbarsManager.Toolbars)
                {
                    // Starting at index 1 marks every tool except the first as the start of a
                    // group, so each tool after the first gets a separator before it.
                    for (int i = 1; i < toolbar.Tools.Count; i++)
                    {
                        ToolBase tool = toolbar.Tools[i];
                        tool.InstanceProps.IsFirstInGroup = true;
                    }
                    toolbar.ShowInToolbarList = false;
                }

                toolbarsManager.DockWithinContainer = null;

                ApplicationSubToolbarsManager.ToolClick += new ToolClickEventHandler(displayToolbarsManager_ToolClick);
            }
        }

        /// <summary>
        /// Saves the current screen transform (origin, X axis and Y axis), recomputes it, and
        /// compares the two sets one component at a time. It returns true and rebuilds the display
        /// when any component differs.
        /// </summary>
        protected bool UpdateScreenDirections()
        {
            bool bNeedRedraw = false;

            // The GL utility calls below read and write the current rendering context, so this
            // display's context has to be made current first.
            DisplayControl.MakeRenderingContextCurrent();
            // Get current transformation and save them.
            double[] xyzDisplayOrigin1 = new double[3], xyzXAxis1 = new double[3], XYZYAxis1 = new double[3];
            
            GlUtility.GetCurrentTransformation(ref xyzDisplayOrigin1, ref xyzXAxis1, ref XYZYAxis1);

            // Get new transformation.
            GlUtility.ComputeScreenXYZAxesTransform();
            double[] xyzDisplayOrigin2 = new double[3], xyzXAxis2 = new double[3], XYZYAxis2 = new double[3];
            GlUtility.GetCurrentTransformation(ref xyzDisplayOrigin2, ref xyzXAxis2, ref XYZYAxis2);

            // Check to see whether there are differences in the directions.
            for (int i = 0; i < 3; i++)
            {
                // Exact comparison, so any change in any of the nine components, however small,
                // causes a redraw.
                if ((xyzDisplayOrigin1[i] != xyzDisplayOrigin2[i]) || (xyzXAxis1[i] != xyzXAxis2[i]) || (XYZYAxis1[i] != XYZYAxis2[i]))
                {
                    bNeedRedraw = true;
                    break;
                }
            }

            xyzDisplayOrigin1 = null;
            xyzXAxis1 = null;
            XYZYAxis1 = null;

            xyzDisplayOrigin2 = null;
            xyzXAxis2 = null;
            XYZYAxis2 = null;

            // Regenerate display list if the directions have changed.
            if (bNeedRedraw)
            {
                // The flag is set before RefreshDisplay so the refresh regenerates the display
                // nodes instead of reusing the old ones.
                DisplayControl.NEED_DRAW_DISPLAY_NODES = true;
                DisplayControl.RefreshDisplay();
            }
            return bNeedRedraw;
        }

        #endregion

        #region Feature

        /// <summary>
        /// Activates or clears the current feature. A non-null feature is wired to the shared
        /// Picking events and shown in the feature panel; null removes those subscriptions, resets
        /// the pick filter, unchecks the menu tool and disposes the old feature. ActiveFeature is
        /// assigned last, so teardown still sees the outgoing feature.
        /// </summary>
        public override void SetFeature(IFeatureUI selectedFeature)
        {
            // Relies on AddDisplayControl having registered a Picking object under OP_PICK.
            Picking tempMouseEvents = DisplayControl.m_OperationObjList[DRARINIXOperations.OP_PICK] as Picking;
            DisplayControl.ClearSelectedEntities();

            if (selectedFeature == null)
            {
                ClearFeatureOptionHashTable();
                if (this.FeatureTool != null)
                {
                    ToolbarUtility.SetToolCheckState(MainApplication.ApplicationMenu, FeatureTool.Key, false);
                    this.FeatureTool = null;
                }

                if (m_pickSelectedHandler != null)
                {
                    tempMouseEvents.eventpicked -= m_pickSelectedHandler;
                    m_pickSelectedHandler = null;
                }

                if (m_pickMouseMoveHandler != null)
                {
                    tempMouseEvents.eventpickmousemove -= m_pickMouseMoveHandler;
                    m_pickMouseMoveHandler = null;
                }
                if (m_pickValidateHandler != null)
                {
                    tempMouseEvents.eventPickedValidate -= m_pickValidateHandler;
                    m_pickValidateHandler = null;
                }

                (this as ICADDocument).ResetPickFilter();

                // The outgoing feature is disposed here and replaced by null at the end of the
                // method.
                IDisposable disp = this.ActiveFeature as IDisposable;
                if (disp != null)
                    disp.Dispose();
                DisplayControl.EnableDisableSpinCenterTool(true);
            }
            else
            {
                // Features that do not implement ICADFeature are still added to the panel but get
                // no pick events, and the spin-center tool stays enabled.
                ICADFeature feature = selectedFeature as ICADFeature;
                if (feature != null)
                {
                    tempMouseEvents.eventpicked += feature.pickProperty;
                    tempMouseEvents.eventpickmousemove += feature.pickMouseMoveProperty;
                    tempMouseEvents.eventPickedValidate += feature.PickValidate;
                    m_pickSelectedHandler = feature.pickProperty;
                    m_pickMouseMoveHandler = feature.pickMouseMoveProperty;
                    m_pickValidateHandler = feature.PickValidate;

                    // Disable EndSpinCenter
                    this.DisplayControl.EndSpinCenterOperation();
                    DisplayControl.EnableDisableSpinCenterTool(false);
                }

                // A feature that is not a FeatureBase arrives as null and is not added.
                AddFeatureToPanel(selectedFeature as FeatureBase);

                if ((selectedFeature != null) && (selectedFeature is FeatureBase))
                {
                    SetToolTip(HelpLabel_button, "Help");
                    SetToolTip(CloseLabel_Button, "Close");
                }
            }

            this.ActiveFeature = selectedFeature;
        }

        #region Tool Tip
        /// <summary>
        /// Sets the shared tooltip manager to balloon style on every call and attaches the given
        /// text to the control.
        /// </summary>
        private void SetToolTip(Control Ctrl, string ToolTipText)
        {
            ultraToolTipManager1.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;

            var tooltip = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            tooltip.ToolTipText = ToolTipText;
            System.Drawing.Point MyLocation = new System.Drawing.Point(0, 0);
            Ctrl.PointToScreen(MyLocation);
            ultraToolTipManager1.SetUltraToolTip(Ctrl, tooltip);
        }
        #endregion

        /// <summary>
        /// Expects ActiveFeature to be set. A feature with UI that docks is placed in the feature
        /// pane and brought to front; a feature without UI is hidden if it is a control. Either way
        /// a positive UI height also opens the UI outside the tree.
        /// </summary>
        public override void ShowFeature()
        {

            if (ActiveFeature.HasUI())
            {
                if (ActiveFeature.IsFeatureUIDocked())
                {
                    Control c = ActiveFeature as Control;
                    if (c != null)
                    {
                        DockFeaturePane(c);
                        c.Show();
                        c.BringToFront();
                    }
                }
            }
            else
            {
                if (ActiveFeature is Control)
                {
                    (ActiveFeature as Control).Visible = false;
                }
            }
            //show editor as non docked, popup content

            int height = ActiveFeature.GetFeatureUIHeight();

            if (height > 0)
            {
                ShowFeatureOutsideTree(height);
            }

        }

        /// <summary>
        /// Height 0 hides an existing floating window. A positive height shows the UI outside the
        /// tree, making an existing window visible first. Height 0 without a window, or a negative
        /// height, does nothing.
        /// </summary>
        public void ShowFeatureUI(int height)
        {
            if (FloatingFeatureWindow != null && height == 0)
            {
                FloatingFeatureWindow.Visible = false;
                return;
            }

            if (FloatingFeatureWindow != null && height > 0)
            {
                FloatingFeatureWindow.Visible = true;
                ShowFeatureOutsideTree(height);
                return;
            }

            if (FloatingFeatureWindow == null && height > 0)
                ShowFeatureOutsideTree(height);

        }

        /// <summary>
        /// Teardown order: end the feature, collapse the feature panel, hide its UI and undock the
        /// sub-toolbars, detach it through SetFeature(null), turn picking off, then refresh. Does
        /// nothing when no feature is active.
        /// </summary>
        public void ResetFeature()
        {
            if (this.ActiveFeature != null)
            {
                this.ActiveFeature.End();
                if (!splitContainer1.Panel2Collapsed)
                {
                    splitContainer1.Panel2Collapsed = true;
                }
                ResetFeatureRelatedThing();

                this.SetFeature(null);
                DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.NONE;

                base.RefreshDisplay();

                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();

            }
        }


        private void ResetFeatureRelatedThing()
        {
            HideFeatureUI();
            if (ApplicationSubToolbarsManager != null)
                ApplicationSubToolbarsManager.DockWithinContainer = null;
        }

        /// <summary>
        /// Adds the dummy feature panel back to this form's controls, with visibility switched off
        /// during the move, then detaches the title-drag handler and closes and drops any floating
        /// feature window.
        /// </summary>
        private void HideFeatureUI()
        {
            this.dummyfeaturepanel.Visible = false;
            this.Controls.Add(dummyfeaturepanel);
            this.dummyfeaturepanel.Visible = true;

            if (FloatingFeatureWindow != null)
            {
                featureBaseTitle.MouseDown -= FloatingFeatureWindow.featform_MouseDown;
                FloatingFeatureWindow.Close();
                FloatingFeatureWindow = null;
            }
        }

        private void AddFeatureToPanel(FeatureBase feature)
        {
            if (feature != null)
            {
                featureBasePanel.ClientArea.Controls.Add(feature);
            }
        }

        /// <summary>
        /// Builds the list of option keys whose value is true, e.g. {A:true, B:false, C:true} gives
        /// [A, C] in the hashtable's enumeration order. It then shows the sub-toolbar with the
        /// feature's title and applies those check states. Requires a FeatureBase active feature
        /// whose option values are all bool.
        /// </summary>
        public override void ProcessFeatureSubToolbar(ToolBase tool)
        {
            string subToolbarKey = ActiveFeature.GetSubToolbar();

            string caption = ActiveFeature.GetDisplayTitle();

            string popupToolKey = "";

            Hashtable defaultCheckedHashtable = (ActiveFeature as FeatureBase).FeatureSubOption;
            ArrayList allSubOptionKeys = new ArrayList(defaultCheckedHashtable.Keys);
            ArrayList defaultCheckedKeys = new ArrayList();
            for (int i = 0; i < allSubOptionKeys.Count; i++)
            {
                if ((bool)defaultCheckedHashtable[allSubOptionKeys[i]])
                {
                    defaultCheckedKeys.Add(allSubOptionKeys[i]);
                }
            }
            allSubOptionKeys.Clear();

            this.SetDisplayToolbar(subToolbarKey, caption);

            this.SetDefaultCheckedState(defaultCheckedKeys, subToolbarKey, popupToolKey);

            defaultCheckedKeys.Clear();
            defaultCheckedKeys = null;
        }

        /// <summary>
        /// The clicked tool's key serves as the feature title and image key and as the sub-option
        /// that is switched on; the UI is shown only for a positive height.
        /// </summary>
        public override void ProcessFeatureWithoutSubToolbar(ToolBase tool)
        {
            SetFeatureTitleAndImage(tool.Key);
            this.ActiveFeature.SetSubOption(tool.Key, true);

            int height = ActiveFeature.GetFeatureUIHeight();
            if (height > 0)
            {
                ShowFeatureUI(height);
            }
        }

        /// <summary>
        /// Sets the option table to null as well as emptying it, so any later read of
        /// FeatureSubOption on this feature sees null.
        /// </summary>
        private void ClearFeatureOptionHashTable()
        {
            FeatureBase fb = this.ActiveFeature as FeatureBase;

            if (fb != null)
            {
                fb.FeatureSubOption.Clear();
                fb.FeatureSubOption = null;
            }
        }

        #endregion

        #region Tool Operation Methods

        /// <summary>
        /// Handles sub-toolbar clicks for the active feature and also receives the replayed click
        /// from SetDefaultCheckedState. The option update is skipped when the feature has no
        /// sub-toolbar key, but ShowFeature always runs.
        /// </summary>
        private void displayToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            string toolKey = e.Tool.Key;
            string popupToolKey = "";
            string subToolbarKey = ActiveFeature.GetSubToolbar();
            bool allowMultiSelect = ActiveFeature.IsSubToolbarMultiSelect();

            if (!string.IsNullOrEmpty(subToolbarKey))
            {
                SetSubFeatureOption(toolKey, subToolbarKey, popupToolKey, allowMultiSelect);
            }

            ShowFeature();
        }

        /// <summary>
        /// Picks the tools collection from the named toolbar, then replaces it with the named popup
        /// menu's tools if that popup exists; when neither is found, nothing happens.
        /// </summary>
        private void SetSubFeatureOption(string toolKey, string toolbarKey, string popupToolKey, bool allowMultiSelect)
        {
            if (string.IsNullOrEmpty(toolKey))
                return;

            UltraToolbar selectedToolbar = null;
            if (ApplicationSubToolbarsManager.Toolbars.Exists(toolbarKey))
            {
                selectedToolbar = ApplicationSubToolbarsManager.Toolbars[toolbarKey];
            }

            ToolsCollection tools = null;

            if (selectedToolbar != null && selectedToolbar.Tools != null)
            {
                tools = selectedToolbar.Tools;
            }

            PopupMenuTool selectedPopup = null;
            if (ApplicationSubToolbarsManager.Tools.Exists(popupToolKey))
            {
                selectedPopup = ApplicationSubToolbarsManager.Tools[popupToolKey] as PopupMenuTool;
            }

            if (selectedPopup != null && selectedPopup.Tools != null)
            {
                tools = selectedPopup.Tools;
            }

            if (tools != null)
            {
                ProcessToolsCollection(toolKey, tools, allowMultiSelect);
            }
        }

        /// <summary>
        /// Syncs the state-button check marks with the default list: listed keys are checked,
        /// unlisted keys that are checked get unchecked. It then replays a click on the first
        /// listed key. Returns early on an empty list, when no tools are found, or when the active
        /// feature is not a FeatureBase.
        /// </summary>
        private void SetDefaultCheckedState(ArrayList defaultCheckedList, string toolbarKey, string popupToolKey)
        {
            if (defaultCheckedList == null || defaultCheckedList.Count == 0)
                return;

            UltraToolbar selectedToolbar = null;
            if (ApplicationSubToolbarsManager.Toolbars.Exists(toolbarKey))
            {
                selectedToolbar = ApplicationSubToolbarsManager.Toolbars[toolbarKey];
            }

            ToolsCollection tools = null;

            if (selectedToolbar != null && selectedToolbar.Tools != null)
            {
                tools = selectedToolbar.Tools;
            }

            PopupMenuTool selectedPopup = null;
            if (ApplicationSubToolbarsManager.Tools.Exists(popupToolKey))
            {
                selectedPopup = ApplicationSubToolbarsManager.Tools[popupToolKey] as PopupMenuTool;
            }

            if (selectedPopup != null && selectedPopup.Tools != null)
            {
                tools = selectedPopup.Tools;
            }

            if (tools == null)
                return;

            FeatureBase sfb = this.ActiveFeature as FeatureBase;

            if (sfb == null)
                return;

            foreach (ToolBase eachTool in tools)
            {
                StateButtonTool sbTool = eachTool as StateButtonTool;

                if (sbTool != null)
                {
                    if (defaultCheckedList.Contains(sbTool.Key))
                    {
                        ToolbarUtility.SetToolCheckState(ApplicationSubToolbarsManager, sbTool.Key, true);
                    }
                    else
                    {
                        if (sbTool.Checked)
                        {
                            ToolbarUtility.SetToolCheckState(ApplicationSubToolbarsManager, sbTool.Key, false);
                        }
                    }
                }
            }

            // Example: with defaults [A, C], tool A is looked up by key and a click on it is sent
            // through displayToolbarsManager_ToolClick, so the feature takes the same path as a
            // user click.
            ToolClickEventArgs e = new ToolClickEventArgs(tools[defaultCheckedList[0] as string], null);

            this.displayToolbarsManager_ToolClick(this, e);
        }
        #endregion
    }
}
