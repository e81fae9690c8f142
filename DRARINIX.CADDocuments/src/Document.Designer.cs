using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DRARINIX.DisplayComponent;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using UnifiedInterop;


namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// This C# form is derived from the <b>CADDocumentBase</b> class.
    /// It also implements <i>IDocument</i> and <i>ICADDocument</i> interfaces. 
    /// As the name suggests, <i>IDocument</i> and <i>ICADDocument</i> interfaces are the base and derived interfaces for
    /// all the document objects in the EnSuite platform.
    /// <b>Document</b> is primary document type for handling CAD architecture documents
    /// for the EnSuite platform and writes it out in a DRARINIX-D format.
    /// </summary>
    public sealed class Document : CADDocumentBase, IDocument, ICADDocument, IFormatDocument
    {
        #region Variables
        /// <summary>
        /// Container of the designer components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Additional ImageList which can be used in designer.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Display Toolbars Manager.
        /// </summary>
        private UltraToolbarsManager displayToolbarsManager;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private Infragistics.Win.Misc.UltraDropDownButton featureInfoDropDownButton;
        private Infragistics.Win.Misc.UltraDropDownButton measureDropDownButton;
        private Infragistics.Win.Misc.UltraDropDownButton searchFeatureDropDownButton;
        private Infragistics.Win.Misc.UltraDropDownButton CreateDatumEntityDropDownButton;
        private Infragistics.Win.Misc.UltraDropDownButton DeleteFeaturesDropDownButton;
        private double m_dTolerance;
        private int m_pPartition;
        private int pickFilter;

        #endregion
        #region Constructor
        /// <summary>
        /// Constructor of this class.
        /// </summary>
        public Document()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Initialize the document state
        /// </summary>
        /// <param name="sFileName">SourceFileName</param>
        /// <param name="dState">Document state</param>
        public Document(string sFileName, DOCUMENTSTATE dState)
            : base(sFileName, dState)
        {
            SetStyle(ControlStyles.ResizeRedraw, true);

            InitializeComponent();
        }

        /// <summary>
        /// Constructor of this class.
        /// </summary>
        public Document(IFileFormatProcessor fileFormat): base(fileFormat)
        {
            InitializeComponent();
        }
        #endregion

        #region InitializeDocument
        /// <summary>
        /// Initialize the document.
        /// </summary>
        /// <param name="sFileName">Name of the file to be initialised</param>
        private void InitializeDocument(string sFileName)
        {
            AddDisplayControl();

            DRARINIX.Drivers.ParasolidKernel.CreateKernelObject();

            // Initialization Document Properties
            InitializeDocumentProperties();
            // Setup elements that do not change
            SetupDocumentUI();
            AddDisplayControlMananger(displayToolbarsManager);
            this.Load += new EventHandler(this.Document_Load);
            this.Closed += new EventHandler(this.Document_Closed);
            this.Disposed += new EventHandler(this.Document_Disposed);
            CADDOCUMENTSUBTYPE = CADDOCSUBTYPE.ASSEMBLY;
        }

        /// <summary>
        /// Document closing handler
        /// </summary>
        /// <param name="sender">Source object of the event</param>
        /// <param name="e">this event args</param>
        private void Document_Closed(object sender, EventArgs e)
        {
            CCECADDocumentUtilities.StopDocPSSesion(MainApplication.GetDocumentsList(), this);
        }

        /// <summary>
        /// Instantiates the document
        /// </summary>
        /// <returns>Always true</returns>
        public bool PreProcessDocument()
        {
            InitializeDocument(SourceFileName);
            return true;
        }

        /// <summary>
        /// Processes the input file and shows the document
        /// </summary>
        /// <returns>true if the input file was processed</returns>
        public bool ShowDocument()
        {
            bool isViewed = ProcessInputFile();
            if (isViewed == true)
            {
                DisplayControl.Fit();
                this.Show();
            }
            return isViewed;
        }

        /// <summary>
        /// Document UI Type
        /// </summary>
        /// <returns>Unique ID of Cad UI Document Type</returns>
        public short GetDocumentType()
        {
            return DOCUMENTTYPE.CAD3D;
        }

        /// <summary>
        /// Returns the CAD image path
        /// </summary>
        /// <returns>Image path</returns>
        public string GetIcon()
        {
            return Application.StartupPath + "\\images\\3DCADDoc.ico";
        }

        /// <summary>
        /// Refreshes the display
        /// </summary>
        public override void RefreshDisplay()
        {
            DisplayControl.RefreshDisplay();
        }

        /// <summary>
        /// Enables or disables the document tools
        /// </summary>
        public void UpdateDocumentTools()
        {
            bool enableTools = false;

            if (GetTree().Nodes.Count == 0 || this.IsAssembly())
            {
                enableTools = false;
            }
            if (!this.IsAssembly())
            {
                enableTools = true;
            }
            ToolbarUtility.SetToolVisibleState(MainApplication.ApplicationMenu, "Change Appearances", enableTools);

            ToolbarUtility.SetToolVisibleState(MainApplication.ApplicationMenu, "Search Fillet", enableTools);
            ToolbarUtility.SetToolVisibleState(MainApplication.ApplicationMenu, "Search Holes", enableTools);
            ToolbarUtility.SetToolVisibleState(MainApplication.ApplicationMenu, "Fillet/Chamfer", enableTools);
            ToolbarUtility.SetToolVisibleState(MainApplication.ApplicationMenu, "Hole Parameters", enableTools);
            ToolbarUtility.SetToolVisibleState(MainApplication.ApplicationMenu, "Draft Angle", enableTools);
            ToolbarUtility.SetToolVisibleState(MainApplication.ApplicationMenu, "Wall Thickness", enableTools);

            ToolbarUtility.ShowHideRibbonGroup("Mold", "Add-Ins", MainApplication.ApplicationMenu, enableTools);
            ToolbarUtility.ShowHideRibbonGroup("Model Simplification", "Add-Ins", MainApplication.ApplicationMenu, enableTools);
            if (MainApplication.ApplicationMenu.Ribbon.Tabs.Exists("Add-Ins") == true)
            {
                MainApplication.ApplicationMenu.Ribbon.Tabs["Add-Ins"].Visible = enableTools;
            }
            if (MainApplication.ApplicationMenu.Ribbon.Tabs.Exists("Tools") == true)
            {
                ToolbarUtility.ShowHideRibbonGroup("Model Inspect", "Tools", MainApplication.ApplicationMenu, enableTools);
            }

            if (GetTree().Nodes.Count > 0 && this.IsAssembly() == false)
            {
                if (MainApplication.ApplicationMenu.Ribbon.Tabs.Exists("Tools") == true)
                {
                    ToolbarUtility.ShowHideRibbonGroup("Assembly", "Tools", MainApplication.ApplicationMenu, false);
                }
                else
                {
                    ToolbarUtility.SetToolVisibleState(MainApplication.ApplicationMenu, "Assembly Relations", false);
                }
                int solicCount = 0, sheetcount = 0;
                GetSolidandSheetCount(ref solicCount, ref sheetcount);
                if (solicCount == 0)
                {
                    ToolbarUtility.SetToolEnableState(MainApplication.ApplicationMenu, "Search Fillet", false);
                    ToolbarUtility.SetToolEnableState(MainApplication.ApplicationMenu, "Search Holes", false);
                    ToolbarUtility.SetToolEnableState(MainApplication.ApplicationMenu, "Delete Faces", false);
                }
                if (solicCount > 1)
                {
                    ToolbarUtility.SetToolEnableState(MainApplication.ApplicationMenu, "Cope And Drag", false);
                }
                if ((solicCount + sheetcount) == 0)
                {
                    ToolbarUtility.SetToolEnableState(MainApplication.ApplicationMenu, "Thicken Face", false);
                }
            }

            UpdateScreenDirections();
        }

        /// <summary>
        /// To Get the total number of Solids and Sheet Bodies in the document
        /// </summary>
        /// <param name="solidCount">Count of the Solids</param>
        /// <param name="sheetCount">Count of the Sheets</param>
        public void GetSolidandSheetCount(ref int solidCount, ref int sheetCount)
        {
            solidCount = 0; sheetCount = 0;
            List<NODETYPE> nodeTypeList = new List<NODETYPE>(1);
            nodeTypeList.Add(NODETYPE.GEOMETRYNODE);
            Dictionary<DRARINIXTreeNode, NODETYPE> geometryNodeDictionary = GetNodesOfTypes(nodeTypeList);
            nodeTypeList.Clear();

            foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> node in geometryNodeDictionary)
            {
                EntityItemNode entityItemNode = node.Key as EntityItemNode;
                switch (entityItemNode.GetEsDataSubtype())
                {
                    case ESDATASUBTYPE.Solids:
                        solidCount++;
                        break;
                    case ESDATASUBTYPE.Sheets:
                        sheetCount++;
                        break;
                }
            }
        }

        /// <summary>
        /// Resets the pick filter
        /// </summary>
        public void ResetPickFilter()
        {
            SetPickFilter(236);
        }
        #endregion
        #region Event Methods
        /// <summary>
        /// Process about to happen after the document intialization
        /// This is required to improve UI Performance.
        /// </summary>
        /// <param name="sender">Source Object of the Event</param>
        /// <param name="e">Event Handle Parameter</param>
        private void Document_Load(object sender, EventArgs e)
        {
            SetApplicationToolbars();
        }
        /// <summary>
        /// This method disposes the objects.
        /// This method will be called when the Document is about to close.
        /// </summary>
        /// <param name="sender">Source Object of the Event</param>
        /// <param name="e">Event Handle Parameter</param>
        private void Document_Disposed(object sender, EventArgs e)
        {
            this.Disposed -= new System.EventHandler(this.Document_Disposed);
        }
        #endregion
        #region Process Input File
        /// <summary>
        /// Method to process a Part or assembly document
        /// </summary>
        /// <returns>if successfully processed the file</returns>
        public bool ProcessInputFile()
        {
            bool isViewed = true;

            if (m_ChildNode != null)
            {
                isViewed = ProcessFile(m_ChildNode);
                m_ChildNode = null;

            }
            else
            {
                isViewed = ProcessFile();
            }
            
            return isViewed;
        }
        #endregion

        #region Get Display Control
        /// <summary>
        /// Return Display Control
        /// </summary>
        /// <returns>Returns the Display Control object</returns>
        public IDisplayControlBase GetDisplayControl()
        {
            return DisplayControl;
        }
        #endregion

        #region Set Application Toolbar based on Category
        /// <summary>
        /// Set the dynamic toolbars for the corresponding application category
        /// </summary>
        private void SetApplicationToolbars()
        { 
            if (MainApplication == null)
                return;

            ApplicationCategory category = MainApplication.GetApplicationCategory();
        }
        #endregion

        #region dispose method
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                components = null;
            }

            for (int i = displayToolbarsManager.Toolbars.Count - 1; i >= 0; --i)
                displayToolbarsManager.Toolbars[i].Tools.Clear();
            displayToolbarsManager.ResetAppearance();
            displayToolbarsManager.ToolbarSettings.Reset();
            displayToolbarsManager.ResetDockAreaAppearance();
            displayToolbarsManager.ResetDockWithinContainer();
            displayToolbarsManager.Tools.Clear();
            displayToolbarsManager.Toolbars.Clear();
            displayToolbarsManager.Dispose();

            this.Load -= new System.EventHandler(this.Document_Load);
            base.Dispose(disposing);
        }
        #endregion
        #region InitializeComponent
        /// <summary>
        /// Initialize all the controls and toolbars
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.displayToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar displayMeasureUltraToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Measure SubToolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureDistanceTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Distance", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureEdgeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Edge/Curve", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCenterOfGravityTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Measure Mass", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar displaySearchFeaturesToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Search Features SubToolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_SearchFillet = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Search Fillet", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_SearchHoles = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Search Holes", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar displayBomSubToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("BOM Sub Toolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_BOM = new Infragistics.Win.UltraWinToolbars.StateButtonTool("BOM", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_IndentedBOM = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Indented BOM", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar displayGeomSubToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Geom Sub Toolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_AllEntities = new Infragistics.Win.UltraWinToolbars.StateButtonTool("All Entities", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool displayPrintTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displaySolidsOnlyTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Solids Only", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar hiddenSectionViewsToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SectionPlane DropDown Menu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool22 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Cap DropDown Menu");
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupMenuTool23 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("SectionViewCapColor");
            Infragistics.Win.UltraWinToolbars.UltraToolbar displayMeasureFeaturesUltraToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Measure Features SubToolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureFilletTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Fillet", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureChamferTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Chamfer", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureDraftTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Draft", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureHoleTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Hole", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_WallThickness = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Wall Thickness", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar displayTransformationsUltraToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Transformations SubToolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayTransformationsMoveComponentsTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Component move about C-Sys", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayTransformationsCopyMoveComponentTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Move/Rotate component", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar displayCreateDatumEntity = new Infragistics.Win.UltraWinToolbars.UltraToolbar("CreateDatumEntity Sub Toolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCreateDatumEntitiesCoOrdinateSystemTool = new StateButtonTool("Co-ordinate System", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCreateDatumEntitiesAxisTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Axis", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCreateDatumEntitiesPlaneTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Plane", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCreateDatumEntitiesPointTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Point", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCreateDatumEntitiesCopyTool = new StateButtonTool("Copy","");
            Infragistics.Win.UltraWinToolbars.UltraToolbar displayBoundingBoxUltraToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Bounding Box Sub Toolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayBoundingBoxCoordinateSystemTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Align to C-Sys", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayBoundingBoxDirectionTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("In Specified Direction", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar UltraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Delete Features SubToolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_DeleteFaces = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Delete Faces", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Tool_DeleteFillets = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Delete Fillets", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool Tool_DeleteHoles = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Delete Holes", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar displayThicknessAnalysisToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Thickness Analysis SubToolbar");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_AtSelectedPoint = new Infragistics.Win.UltraWinToolbars.StateButtonTool("At selected point", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_SelectedFace = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Selected face", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_SelectedBody = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Selected body", "");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureMassTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Measure Mass", "");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Document));
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureEdgeCurveTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Edge/Curve", "");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureFilletTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Fillet", "");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_SearchFillet1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Search Fillet", "");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_SearchHoles1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Search Holes", "");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureHoleTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Hole", "");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_BOM1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("BOM", "");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_IndentedBOM1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Indented BOM", "");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("SectionPlanesContainer");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool25 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SectionPlane DropDown Menu");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("XY Plane", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("YZ Plane", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ZX Plane", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayShowSectionPlaneNegativeZTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("XY Plane", "");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayShowSectionPlaneNegativeXTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("YZ Plane", "");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayShowSectionPlaneNegativeYTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ZX Plane", "");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool28 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Cap DropDown Menu");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Cap", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Outline", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayShowSectionViewShowCapOutlineTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Cap and Outline", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayShowSectionViewHideCapOutlineTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Hide Cap and Outline", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayShowSectionViewShowCaptool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Cap", "");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayShowSectionViewShowOutlinetool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Outline", "");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("CapContainer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayShowSectionViewShowCapOutlinetool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Cap and Outline", "");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayShowSectionViewHideCapOutlinetool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Hide Cap and Outline", "");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolSectionPlaneNormaltool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Section Plane", "");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool toolWallThickness = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Wall Thickness", "");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolPrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureChampherTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Chamfer", "");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupMenuTool27 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("SectionViewCapColor");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool cppacContainerTool = new ControlContainerTool("Cap Color Container");
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureDraftTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Draft", "");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayMeasureDistanceTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Distance", "");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool TF_MoveComponentsTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Component move about C-Sys", "");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayTransformationsCopyMoveComponentTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Move/Rotate component", "");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCreateDatumEntitiesPlaneTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Plane", "");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCreateDatumEntitiesAxisTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Axis", "");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCreateDatumEntitiesCopyTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Copy","");
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCreateDatumEntitiesCoOrdinateSystemTool1 = new StateButtonTool("Co-ordinate System", "");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayCreateDatumEntitiesPointTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Point", "");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayBoundingBoxCoordinateSystemTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Align to C-Sys", "");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayBoundingBoxDirectionTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("In Specified Direction", "");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool du_FacesTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Delete Faces", "");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool du_FilletsTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Delete Fillets", "");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool du_HolesTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Delete Holes", "");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayPrintEntitiesAllTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("All Entities", "");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool displayPrintEntitiesSolidsOnlyTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Solids Only", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_AtSelectedPoint1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("At selected point", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_SelectedFace1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Selected face", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tool_SelectedBody1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Selected body", "");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Fillet", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Edge/Curve", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Edge/Curve", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo4 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Create Datum Entity", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();

            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo5 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Delete Faces", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            this.featureInfoDropDownButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.measureDropDownButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.searchFeatureDropDownButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.CreateDatumEntityDropDownButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.DeleteFeaturesDropDownButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.DisplayControl = new DRARINIX.DisplayComponent.OpenGlDisplayControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.displayToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // displayToolbarsManager
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.Color.White;
            this.displayToolbarsManager.Appearance = appearance1;
            this.displayToolbarsManager.DockAreaAppearance = appearance1;
            this.displayToolbarsManager.DesignerFlags = 1;
            this.displayToolbarsManager.ImageSizeSmall = new System.Drawing.Size(16, 16);
            this.displayToolbarsManager.LockToolbars = true;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.displayToolbarsManager.MenuSettings.IconAreaAppearance = appearance2;
            this.displayToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.displayToolbarsManager.ShowFullMenusDelay = 500;
            this.displayToolbarsManager.ShowQuickCustomizeButton = false;
            this.displayToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            displayMeasureUltraToolbar.DockedColumn = 0;
            displayMeasureUltraToolbar.DockedRow = 7;
            displayMeasureUltraToolbar.Text = "Measure SubToolbar";
            displayMeasureUltraToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            displayMeasureDistanceTool,
            displayMeasureEdgeTool,
            displayCenterOfGravityTool});
            displaySearchFeaturesToolbar.DockedColumn = 0;
            displaySearchFeaturesToolbar.DockedRow = 6;
            displaySearchFeaturesToolbar.Text = "Search Features SubToolbar";
            displaySearchFeaturesToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tool_SearchFillet,
            tool_SearchHoles});
            displayBomSubToolbar.DockedColumn = 0;
            displayBomSubToolbar.DockedRow = 4;
            displayBomSubToolbar.Text = "BOM Sub Toolbar";
            displayBomSubToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tool_BOM,
            tool_IndentedBOM});
            displayGeomSubToolbar.DockedColumn = 0;
            displayGeomSubToolbar.DockedRow = 5;
            displayGeomSubToolbar.Text = "Geom Sub Toolbar";
            displayGeomSubToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tool_AllEntities,
            displayPrintTool,
            displaySolidsOnlyTool});
            hiddenSectionViewsToolbar.DockedColumn = 0;
            hiddenSectionViewsToolbar.DockedRow = 2;
            hiddenSectionViewsToolbar.Text = "Hidden Toolbar";
            hiddenSectionViewsToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool17,
            popupMenuTool22,
            popupMenuTool23});
            hiddenSectionViewsToolbar.Visible = false;
            displayMeasureFeaturesUltraToolbar.DockedColumn = 0;
            displayMeasureFeaturesUltraToolbar.DockedRow = 0;
            displayMeasureFeaturesUltraToolbar.Text = "Measure Features SubToolbar";
            displayMeasureFeaturesUltraToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            displayMeasureFilletTool,
            displayMeasureChamferTool,
            displayMeasureDraftTool,
            displayMeasureHoleTool,
            tool_WallThickness});
            displayTransformationsUltraToolbar.DockedColumn = 0;
            displayTransformationsUltraToolbar.DockedRow = 3;
            displayTransformationsUltraToolbar.Text = "Transformations SubToolbar";
            displayTransformationsUltraToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            displayTransformationsMoveComponentsTool,
            displayTransformationsCopyMoveComponentTool});
            displayCreateDatumEntity.DockedColumn = 0;
            displayCreateDatumEntity.DockedRow = 2;
            displayCreateDatumEntity.Text = "CreateDatumEntity Sub Toolbar";
            displayCreateDatumEntity.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            displayCreateDatumEntitiesCoOrdinateSystemTool,
            displayCreateDatumEntitiesAxisTool,
            displayCreateDatumEntitiesPlaneTool,
            displayCreateDatumEntitiesPointTool,
            displayCreateDatumEntitiesCopyTool});
            displayBoundingBoxUltraToolbar.DockedColumn = 0;
            displayBoundingBoxUltraToolbar.DockedRow = 1;
            displayBoundingBoxUltraToolbar.Text = "Bounding Box Sub Toolbar";
            displayBoundingBoxUltraToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            displayBoundingBoxCoordinateSystemTool,
            displayBoundingBoxDirectionTool});
            UltraToolbar2.DockedColumn = 0;
            UltraToolbar2.DockedRow = 8;
            UltraToolbar2.Text = "Delete Features SubToolbar";
            UltraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tool_DeleteFaces,
            Tool_DeleteFillets,
            Tool_DeleteHoles});
            displayThicknessAnalysisToolbar.DockedColumn = 0;
            displayThicknessAnalysisToolbar.DockedRow = 9;
            displayThicknessAnalysisToolbar.Text = "Thickness Analysis SubToolbar";
            displayThicknessAnalysisToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tool_AtSelectedPoint,
            tool_SelectedFace,
            tool_SelectedBody});
            this.displayToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            displayMeasureUltraToolbar,
            displaySearchFeaturesToolbar,
            displayBomSubToolbar,
            displayGeomSubToolbar,
            hiddenSectionViewsToolbar,
            displayMeasureFeaturesUltraToolbar,
            displayTransformationsUltraToolbar,
            displayCreateDatumEntity,
            displayBoundingBoxUltraToolbar,
            UltraToolbar2,
            displayThicknessAnalysisToolbar});

            this.displayToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.displayToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.displayToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.displayToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.displayToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BorderColor = System.Drawing.Color.White;
            this.displayToolbarsManager.ToolbarSettings.Appearance = appearance3;
            this.displayToolbarsManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.Raised;
            this.displayToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(227)))), ((int)(((byte)(125)))));
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(227)))), ((int)(((byte)(125)))));
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(227)))), ((int)(((byte)(125)))));
            appearance4.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(227)))), ((int)(((byte)(125)))));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(227)))), ((int)(((byte)(125)))));
            this.displayToolbarsManager.ToolbarSettings.HotTrackAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(236)))), ((int)(((byte)(171)))));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(236)))), ((int)(((byte)(171)))));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(236)))), ((int)(((byte)(171)))));
            appearance5.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(236)))), ((int)(((byte)(171)))));
            appearance5.BorderColor3DBase = System.Drawing.Color.Silver;
            this.displayToolbarsManager.ToolbarSettings.PressedAppearance = appearance5;
            this.displayToolbarsManager.ToolbarSettings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            appearance6.Image = ((object)(resources.GetObject("Balance.Image")));
            displayMeasureMassTool.SharedProps.AppearancesSmall.Appearance = appearance6;
            displayMeasureMassTool.SharedProps.Caption = "Measure Mass";
            appearance7.Image = ((object)(resources.GetObject("appearance6.Image")));
            displayMeasureEdgeCurveTool.SharedProps.AppearancesSmall.Appearance = appearance7;
            displayMeasureEdgeCurveTool.SharedProps.Caption = "Edge/Curve";
            appearance8.Image = ((object)(resources.GetObject("appearance7.Image")));
            displayMeasureFilletTool1.SharedProps.AppearancesSmall.Appearance = appearance8;
            displayMeasureFilletTool1.SharedProps.Caption = "Fillet";
            appearance9.Image = ((object)(resources.GetObject("appearance8.Image")));
            tool_SearchFillet1.SharedProps.AppearancesSmall.Appearance = appearance9;
            tool_SearchFillet1.SharedProps.Caption = "Search Fillets";
            appearance10.Image = ((object)(resources.GetObject("appearance9.Image")));
            tool_SearchHoles1.SharedProps.AppearancesSmall.Appearance = appearance10;
            tool_SearchHoles1.SharedProps.Caption = "Search Holes";
            appearance11.Image = ((object)(resources.GetObject("appearance10.Image")));
            displayMeasureHoleTool1.SharedProps.AppearancesSmall.Appearance = appearance11;
            displayMeasureHoleTool1.SharedProps.Caption = "Hole";
            appearance12.Image = ((object)(resources.GetObject("appearance11.Image")));
            tool_BOM1.SharedProps.AppearancesSmall.Appearance = appearance12;
            tool_BOM1.SharedProps.Caption = "BOM";
            appearance40.Image = ((object)(resources.GetObject("appearance12.Image")));
            tool_IndentedBOM1.SharedProps.AppearancesSmall.Appearance = appearance40;
            tool_IndentedBOM1.SharedProps.Caption = "Indented BOM";
            controlContainerTool1.SharedProps.Caption = "SectionPlanesContainer";
            controlContainerTool1.SharedProps.Width = 52;
            popupMenuTool25.SharedProps.Caption = "SectionPlane DropDown Menu";
            popupMenuTool25.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool3});

            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            displayShowSectionPlaneNegativeZTool.SharedProps.AppearancesSmall.Appearance = appearance13;
            displayShowSectionPlaneNegativeZTool.SharedProps.Caption = "XY Plane";
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            displayShowSectionPlaneNegativeXTool.SharedProps.AppearancesSmall.Appearance = appearance14;
            displayShowSectionPlaneNegativeXTool.SharedProps.Caption = "YZ Plane";
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            displayShowSectionPlaneNegativeYTool.SharedProps.AppearancesSmall.Appearance = appearance15;
            displayShowSectionPlaneNegativeYTool.SharedProps.Caption = "ZX Plane";
            popupMenuTool28.SharedProps.Caption = "Cap DropDown Menu";
            popupMenuTool28.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool6,
            stateButtonTool7,
            displayShowSectionViewShowCapOutlineTool,
            displayShowSectionViewHideCapOutlineTool});

            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            displayShowSectionViewShowCaptool.SharedProps.AppearancesSmall.Appearance = appearance16;
            displayShowSectionViewShowCaptool.SharedProps.Caption = "Show Cap";
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            displayShowSectionViewShowOutlinetool.SharedProps.AppearancesSmall.Appearance = appearance17;
            displayShowSectionViewShowOutlinetool.SharedProps.Caption = "Show Outline";
            controlContainerTool2.SharedProps.Caption = "CapContainer";
            controlContainerTool2.SharedProps.Width = 52;
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            displayShowSectionViewShowCapOutlinetool.SharedProps.AppearancesSmall.Appearance = appearance18;
            displayShowSectionViewShowCapOutlinetool.SharedProps.Caption = "Show Cap and Outline";
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            displayShowSectionViewHideCapOutlinetool.SharedProps.AppearancesSmall.Appearance = appearance19;
            displayShowSectionViewHideCapOutlinetool.SharedProps.Caption = "Hide Cap and Outline";
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            toolSectionPlaneNormaltool.SharedProps.AppearancesSmall.Appearance = appearance20;
            toolSectionPlaneNormaltool.SharedProps.Caption = "Show Section Plane";
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            toolWallThickness.SharedProps.AppearancesSmall.Appearance = appearance21;
            toolWallThickness.SharedProps.Caption = "Wall Thickness";
            appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
            toolPrint.SharedProps.AppearancesSmall.Appearance = appearance22;
            toolPrint.SharedProps.Caption = "Print";
            toolPrint.SharedProps.Enabled = false;
            toolPrint.SharedProps.Visible = false;
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            displayMeasureChampherTool3.SharedProps.AppearancesSmall.Appearance = appearance23;
            displayMeasureChampherTool3.SharedProps.Caption = "Chamfer";
            popupMenuTool27.SharedProps.Caption = "SectionViewCapColor";

            cppacContainerTool.SharedProps.Caption = "Cap Color Container";

            appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
            displayMeasureDraftTool3.SharedProps.AppearancesSmall.Appearance = appearance25;
            displayMeasureDraftTool3.SharedProps.Caption = "Draft";
            appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
            displayMeasureDistanceTool3.SharedProps.AppearancesSmall.Appearance = appearance26;
            displayMeasureDistanceTool3.SharedProps.Caption = "Measure Distance / Angle";
            appearance27.Image = ((object)(resources.GetObject("appearance27.Image")));
            TF_MoveComponentsTool1.SharedProps.AppearancesSmall.Appearance = appearance27;
            TF_MoveComponentsTool1.SharedProps.Caption = "Between co-ordinate systems";
            appearance28.Image = ((object)(resources.GetObject("appearance28.Image")));
            displayTransformationsCopyMoveComponentTool1.SharedProps.AppearancesSmall.Appearance = appearance28;
            displayTransformationsCopyMoveComponentTool1.SharedProps.Caption = "About co-ordinate system";
            appearance29.Image = ((object)(resources.GetObject("appearance29.Image")));
            displayCreateDatumEntitiesPlaneTool1.SharedProps.AppearancesSmall.Appearance = appearance29;
            displayCreateDatumEntitiesPlaneTool1.SharedProps.Caption = "Plane";
            appearance30.Image = ((object)(resources.GetObject("appearance30.Image")));
            displayCreateDatumEntitiesAxisTool1.SharedProps.AppearancesSmall.Appearance = appearance30;
            displayCreateDatumEntitiesAxisTool1.SharedProps.Caption = "Axis";
            appearance45.Image = ((object)(resources.GetObject("appearance45.Image")));
            displayCreateDatumEntitiesCopyTool1.SharedProps.AppearancesSmall.Appearance = appearance45;
            displayCreateDatumEntitiesCopyTool1.SharedProps.Caption = "Copy/Move";
            appearance31.Image = ((object)(resources.GetObject("appearance31.Image")));
            displayCreateDatumEntitiesCoOrdinateSystemTool1.SharedProps.AppearancesSmall.Appearance = appearance31;
            displayCreateDatumEntitiesCoOrdinateSystemTool1.SharedProps.Caption = "Co-ordinate System";
            appearance32.Image = ((object)(resources.GetObject("appearance32.Image")));
            displayCreateDatumEntitiesPointTool1.SharedProps.AppearancesSmall.Appearance = appearance32;
            displayCreateDatumEntitiesPointTool1.SharedProps.Caption = "Point";
            appearance33.Image = ((object)(resources.GetObject("appearance33.Image")));
            displayBoundingBoxCoordinateSystemTool1.SharedProps.AppearancesSmall.Appearance = appearance33;
            displayBoundingBoxCoordinateSystemTool1.SharedProps.Caption = "Align to Coordinate System";
            appearance34.Image = ((object)(resources.GetObject("appearance34.Image")));
            displayBoundingBoxDirectionTool1.SharedProps.AppearancesSmall.Appearance = appearance34;
            displayBoundingBoxDirectionTool1.SharedProps.Caption = "In Specified Direction";
            appearance35.Image = ((object)(resources.GetObject("appearance35.Image")));
            du_FacesTool.SharedProps.AppearancesSmall.Appearance = appearance35;
            du_FacesTool.SharedProps.Caption = "Delete Faces";
            appearance36.Image = ((object)(resources.GetObject("appearance36.Image")));
            du_FilletsTool.SharedProps.AppearancesSmall.Appearance = appearance36;
            du_FilletsTool.SharedProps.Caption = "Delete Fillets";
            appearance37.Image = ((object)(resources.GetObject("appearance37.Image")));
            du_HolesTool.SharedProps.AppearancesSmall.Appearance = appearance37;
            du_HolesTool.SharedProps.Caption = "Delete Holes";
            appearance38.Image = ((object)(resources.GetObject("appearance38.Image")));
            displayPrintEntitiesAllTool.SharedProps.AppearancesSmall.Appearance = appearance38;
            displayPrintEntitiesAllTool.SharedProps.Caption = "All Entities";
            appearance39.Image = ((object)(resources.GetObject("appearance39.Image")));
            displayPrintEntitiesSolidsOnlyTool.SharedProps.AppearancesSmall.Appearance = appearance39;
            displayPrintEntitiesSolidsOnlyTool.SharedProps.Caption = "Solids Only";
            this.displayToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            displayMeasureMassTool,
            displayMeasureEdgeCurveTool,
            displayMeasureFilletTool1,
            tool_SearchFillet1,
            tool_SearchHoles1,
            displayMeasureHoleTool1,
            tool_BOM1,
            tool_IndentedBOM1,
            controlContainerTool1,
            popupMenuTool25,
            displayShowSectionPlaneNegativeZTool,
            displayShowSectionPlaneNegativeXTool,
            displayShowSectionPlaneNegativeYTool,
            popupMenuTool28,
            displayShowSectionViewShowCaptool,
            displayShowSectionViewShowOutlinetool,
            controlContainerTool2,
            displayShowSectionViewShowCapOutlinetool,
            displayShowSectionViewHideCapOutlinetool,
            toolSectionPlaneNormaltool,
            toolWallThickness,
            toolPrint,
            displayMeasureChampherTool3,
            popupMenuTool27,
            cppacContainerTool,
            displayMeasureDraftTool3,
            displayMeasureDistanceTool3,
            TF_MoveComponentsTool1,
            displayTransformationsCopyMoveComponentTool1,
            displayCreateDatumEntitiesPlaneTool1,
            displayCreateDatumEntitiesAxisTool1,
            displayCreateDatumEntitiesCopyTool1,
            displayCreateDatumEntitiesCoOrdinateSystemTool1,
            displayCreateDatumEntitiesPointTool1,
            displayBoundingBoxCoordinateSystemTool1,
            displayBoundingBoxDirectionTool1,
            du_FacesTool,
            du_FilletsTool,
            du_HolesTool,
            displayPrintEntitiesAllTool,
            displayPrintEntitiesSolidsOnlyTool,
            tool_AtSelectedPoint1,
            tool_SelectedFace1,
            tool_SelectedBody1});
            appearance41.BackColor = System.Drawing.Color.White;
            appearance41.BackColor2 = System.Drawing.Color.White;
            appearance41.Image = ((object)(resources.GetObject("appearance40.Image")));
            appearance41.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance41.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.featureInfoDropDownButton.Appearance = appearance41;
            this.featureInfoDropDownButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ListItem;
            this.featureInfoDropDownButton.ImageSize = new System.Drawing.Size(24, 24);
            this.featureInfoDropDownButton.Location = new System.Drawing.Point(395, 270);
            this.featureInfoDropDownButton.Name = "featureInfoDropDownButton";
            this.featureInfoDropDownButton.ShowFocusRect = false;
            this.featureInfoDropDownButton.ShowOutline = false;
            this.featureInfoDropDownButton.Size = new System.Drawing.Size(50, 37);
            this.featureInfoDropDownButton.TabIndex = 23;
            ultraToolTipInfo1.ToolTipText = "Fillet";
            this.ultraToolTipManager1.SetUltraToolTip(this.featureInfoDropDownButton, ultraToolTipInfo1);
            this.featureInfoDropDownButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.featureInfoDropDownButton.Visible = false;
            appearance42.BackColor = System.Drawing.Color.White;
            appearance42.BackColor2 = System.Drawing.Color.White;
            appearance42.Image = ((object)(resources.GetObject("appearance41.Image")));
            appearance42.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance42.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.measureDropDownButton.Appearance = appearance42;
            this.measureDropDownButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ListItem;
            this.measureDropDownButton.ImageSize = new System.Drawing.Size(24, 24);
            this.measureDropDownButton.Location = new System.Drawing.Point(339, 260);
            this.measureDropDownButton.Name = "measureDropDownButton";
            this.measureDropDownButton.ShowFocusRect = false;
            this.measureDropDownButton.ShowOutline = false;
            this.measureDropDownButton.Size = new System.Drawing.Size(50, 37);
            this.measureDropDownButton.TabIndex = 28;
            ultraToolTipInfo2.ToolTipText = "Edge/Curve";
            this.ultraToolTipManager1.SetUltraToolTip(this.measureDropDownButton, ultraToolTipInfo2);
            this.measureDropDownButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.measureDropDownButton.Visible = false;
            appearance43.BackColor = System.Drawing.Color.White;
            appearance43.BackColor2 = System.Drawing.Color.White;
            appearance43.Image = ((object)(resources.GetObject("appearance42.Image")));
            appearance43.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance43.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.searchFeatureDropDownButton.Appearance = appearance43;
            this.searchFeatureDropDownButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ListItem;
            this.searchFeatureDropDownButton.ImageSize = new System.Drawing.Size(24, 24);
            this.searchFeatureDropDownButton.Location = new System.Drawing.Point(385, 260);
            this.searchFeatureDropDownButton.Name = "searchFeatureDropDownButton";
            this.searchFeatureDropDownButton.ShowFocusRect = false;
            this.searchFeatureDropDownButton.ShowOutline = false;
            this.searchFeatureDropDownButton.Size = new System.Drawing.Size(50, 37);
            this.searchFeatureDropDownButton.TabIndex = 33;
            ultraToolTipInfo3.ToolTipText = "Edge/Curve";
            this.ultraToolTipManager1.SetUltraToolTip(this.searchFeatureDropDownButton, ultraToolTipInfo3);
            this.searchFeatureDropDownButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.searchFeatureDropDownButton.Visible = false;
            appearance44.BackColor = System.Drawing.Color.White;
            appearance44.BackColor2 = System.Drawing.Color.White;
            appearance44.Image = ((object)(resources.GetObject("appearance43.Image")));
            appearance44.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance44.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.CreateDatumEntityDropDownButton.Appearance = appearance44;
            this.CreateDatumEntityDropDownButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ListItem;
            this.CreateDatumEntityDropDownButton.ImageSize = new System.Drawing.Size(24, 24);
            this.CreateDatumEntityDropDownButton.Location = new System.Drawing.Point(393, 268);
            this.CreateDatumEntityDropDownButton.Name = "CreateDatumEntityDropDownButton";
            this.CreateDatumEntityDropDownButton.ShowFocusRect = false;
            this.CreateDatumEntityDropDownButton.ShowOutline = false;
            this.CreateDatumEntityDropDownButton.Size = new System.Drawing.Size(50, 37);
            this.CreateDatumEntityDropDownButton.TabIndex = 38;
            ultraToolTipInfo4.ToolTipText = "Create Datum Entity";
            this.ultraToolTipManager1.SetUltraToolTip(this.CreateDatumEntityDropDownButton, ultraToolTipInfo4);
            this.CreateDatumEntityDropDownButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.CreateDatumEntityDropDownButton.Visible = false;
            appearance24.BackColor = System.Drawing.Color.White;
            appearance24.BackColor2 = System.Drawing.Color.White;
            appearance24.Image = ((object)(resources.GetObject("appearance44.Image")));
            appearance24.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance24.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.DeleteFeaturesDropDownButton.Appearance = appearance24;
            this.DeleteFeaturesDropDownButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ListItem;
            this.DeleteFeaturesDropDownButton.ImageSize = new System.Drawing.Size(24, 24);
            this.DeleteFeaturesDropDownButton.Location = new System.Drawing.Point(487, 318);
            this.DeleteFeaturesDropDownButton.Name = "DeleteFeaturesDropDownButton";
            this.DeleteFeaturesDropDownButton.ShowFocusRect = false;
            this.DeleteFeaturesDropDownButton.ShowOutline = false;
            this.DeleteFeaturesDropDownButton.Size = new System.Drawing.Size(50, 37);
            this.DeleteFeaturesDropDownButton.TabIndex = 34;
            ultraToolTipInfo5.ToolTipText = "Delete Faces";
            this.ultraToolTipManager1.SetUltraToolTip(this.DeleteFeaturesDropDownButton, ultraToolTipInfo5);
            this.DeleteFeaturesDropDownButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.DeleteFeaturesDropDownButton.Visible = false;
            // 
            // DisplayControl
            // 
            this.DisplayControl.AllowMultiSelect = false;
            this.DisplayControl.BACKGROUND_COLOR_BOTTOM = System.Drawing.Color.FromArgb(255, 255, 255);
            this.DisplayControl.BACKGROUND_COLOR_TOP = System.Drawing.Color.FromArgb(160, 160, 180);
            this.DisplayControl.DisplayType = DRARINIX.EnSuiteUIUtility.ShadeMode.Shaded;
            this.DisplayControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DisplayControl.Location = new System.Drawing.Point(0, 0);
            this.DisplayControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DisplayControl.Name = "m_displayCtrl";
            this.DisplayControl.ShowCameraToolbar = true;
            this.DisplayControl.Size = new System.Drawing.Size(814, 600);
            this.DisplayControl.TabIndex = 0;
            this.DisplayControl.TRANSPERENCY = 1F;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Assembly.png");
            this.imageList1.Images.SetKeyName(1, "Part.png");
            this.imageList1.Images.SetKeyName(2, "solidbody.gif");
            this.imageList1.Images.SetKeyName(3, "sheetbody.gif");
            this.imageList1.Images.SetKeyName(4, "wirebody.gif");
            this.imageList1.Images.SetKeyName(5, "TreePoint.png");
            this.imageList1.Images.SetKeyName(6, "MissingPart.gif");
            this.imageList1.Images.SetKeyName(7, "CSys.png");
            this.imageList1.Images.SetKeyName(8, "Axis.png");
            this.imageList1.Images.SetKeyName(9, "Plane.png");
            this.imageList1.Images.SetKeyName(10, "AnnotationNote.png");
            this.imageList1.Images.SetKeyName(11, "Datum.png");
            this.imageList1.Images.SetKeyName(12, "DatumTarget.png");
            this.imageList1.Images.SetKeyName(13, "Dimension.png");
            this.imageList1.Images.SetKeyName(14, "Roughness.png");
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            this.ultraToolTipManager1.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
            this.ultraToolTipManager1.InitialDelay = 100;
            // 
            // Document
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1024, 672);
            this.Name = "Document";
            this.Load += new System.EventHandler(this.Document_Load);
            ((System.ComponentModel.ISupportInitialize)(this.displayToolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Reads the replaced data object within the partition of the parent document
        /// and restores the partition of this document afterwards.
        /// </summary>
        /// <param name="newObject">New Object </param>
        public override void ProcessReplacedData(EsDataObject newObject)
        {
            Document doc = (ParentDocument as Document);
            int partition = doc.GetDocumentPartition();
            Drivers.PsUtility.SetPartition(partition);
            newObject.ReadObject();
            Drivers.PsUtility.SetPartition(m_pPartition);
        }

        #region Document Properties

        /// <summary>
        /// Initializes Document Properties
        /// </summary>
        public void InitializeDocumentProperties()
        {
            if (formatProcessor != null )
            {
                m_pPartition = (formatProcessor as CadFileFormatBase).GetPartitionID();
            }
            else
            {
                int partitionIndex = 0;
                DRARINIX.Drivers.PsUtility.GetPartition(ref partitionIndex);
                DRARINIX.Drivers.PsUtility.SetPartition(partitionIndex);
                m_pPartition = partitionIndex;

            }

            m_dTolerance = 1E-8;
        }

        /// <summary>
        /// Returns the current partition of the document.
        /// </summary>
        /// <returns>Current partition of the document.</returns>
        public int GetDocumentPartition()
        {
            if (formatProcessor != null)
            {
                m_pPartition = (formatProcessor as CadFileFormatBase).GetPartitionID();
            }
            return m_pPartition;
        }

        /// <summary>
        /// Sets the Document Properties
        /// </summary>
        private void SetDocumentProperties()
        {
            if (DRARINIX.Drivers.PsUtility.IsValidPartition(m_pPartition))
            {
                DRARINIX.Drivers.PsUtility.SetPartition(m_pPartition);
            }
            DRARINIX.Drivers.PsUtility.SetTolerance(m_dTolerance);
            SetDocumentUnit();
        }

        /// <summary>
        /// Sets the document unit from the display units
        /// </summary>
        private void SetDocumentUnit()
        {
            DRARINIX.LorlaLio.DRARINIXUnitLabel ccelable = new DRARINIX.LorlaLio.DRARINIXUnitLabel();
            ccelable.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
            if (GetDocumentType() == DRARINIX.EnSuiteUIUtility.DOCUMENTTYPE.CAD3D || GetDocumentType() == DRARINIX.EnSuiteUIUtility.DOCUMENTTYPE.CAD2D)
            {
                switch (m_eDisplayUnits)
                {
                    case DRARINIX.EnSuiteUIUtility.CCEUNITS.MILLIMETER:
                        ccelable.LinearUnits = DRARINIX.LorlaLio.LinearUnits.MM;
                        break;
                    case DRARINIX.EnSuiteUIUtility.CCEUNITS.INCH:
                        ccelable.LinearUnits = DRARINIX.LorlaLio.LinearUnits.IN;
                        break;
                    case DRARINIX.EnSuiteUIUtility.CCEUNITS.METER:
                        ccelable.LinearUnits = DRARINIX.LorlaLio.LinearUnits.M;
                        break;
                    case DRARINIX.EnSuiteUIUtility.CCEUNITS.CENTIMETER:
                        ccelable.LinearUnits = DRARINIX.LorlaLio.LinearUnits.CM;
                        break;
                    default:
                        break;

                }
            }
        }



        /// <summary>
        /// Deletes the Partition for the Document
        /// </summary>
        public void ClearDocumentProperties()
        {
            if (!DRARINIX.Drivers.PsUtility.IsValidPartition(m_pPartition))
            {
                return;
            }
            int pCurPart = -1;
            DRARINIX.Drivers.PsUtility.GetSesCurntPartition(ref pCurPart);
            if (m_pPartition == pCurPart)
            {
                DRARINIX.Drivers.ParasolidKernel.ResetSessionPartition();
            }
            DRARINIX.Drivers.PsUtility.DeletePartition(m_pPartition);

        }
        /// <summary>
        /// Stores current in-memory document properties to the current document 
        /// properties member variables.
        /// </summary>
        private void RememberDocumentProperties()
        {
            pickFilter =  (DisplayControl.m_OperationObjList[DRARINIXOperations.Picking] as Picking).GetPickFilter();            
        }
        #endregion

        #region IDocument Interface Implementaion

        #region public members
        /// <summary>
        /// SetProperty delegate
        /// </summary>
        public DRARINIX.EnSuiteUIUtility.SetDocumentProperties SetProperty
        {
            get
            {
                return new DRARINIX.EnSuiteUIUtility.SetDocumentProperties(this.SetDocumentProperties);
            }
        }

        /// <summary>
        /// StoreProperty Delegate
        /// </summary>
        public DRARINIX.EnSuiteUIUtility.StoreDocumentProperties StoreProperty
        {
            get
            {
                return new DRARINIX.EnSuiteUIUtility.StoreDocumentProperties(this.RememberDocumentProperties);
            }
        }

        #endregion public members

        void IDocument.AttachCallBackFunction()
        {
            base.AttachCallBackFunction();
        }

        void IDocument.DetactCallBackFunction()
        {
            base.DetactCallBackFunction();
        }

        bool IDocument.ShowInNewTab
        {
            get
            {
                return base.ShowInNewTab;
            }
            set
            {
                base.ShowInNewTab = value;
            }
        }

        string IDocument.DocumentName
        {
            get  
            {  
                return base.DocumentName;
            }  
            set
            {
                base.DocumentName = value;
            }
        }


        bool IDocument.IsActiveTab
        {
            get
            { 
                return base.IsActiveTab;
            }
            set
            {
                base.IsActiveTab = value;
            }
        }

        #endregion IDocument

        #region ICADDocument Implementation

        #region IFormatDocument implementation
        /// <summary>
        /// Saves CAD File in CCED Format
        /// </summary>
        /// <param name="geomFileName">Input as External CAD file name</param>
        /// <param name="catFileName">Input as Exteranl CAD CatFileName</param>
        void IFormatDocument.SaveFiles(ArrayList geomFileName, ArrayList catFileName)
        {
            base.SaveFiles(geomFileName, catFileName);
        }

        /// <summary>
        /// Process the tools selected in the application
        /// </summary>
        /// <param name="categoryFormName">Feature category name</param>
        /// <param name="displayName">Tool display name</param>
        /// <param name="tooltip">Name of the selected tool</param>
        /// <param name="featurePara">Feature parameters</param>
        void IFormatDocument.ProcessFeature(string categoryFormName, string displayName, ToolBase tooltip, object[] featurePara)
        {
            base.ProcessFeature(categoryFormName, displayName, tooltip, featurePara);
        }

        #endregion IFormatDocument implementation

        #region ICADDocument members

        /// <summary>
        /// SourceFileName Property
        /// </summary>
        string IFormatDocument.SourceFileName
        {
            get
            {
                return base.SourceFileName;
            }
            set
            {
                base.SourceFileName = value;
            }
        }

        /// <summary>
        /// Active Feature
        /// </summary>
        IFeatureUI IFormatDocument.ActiveFeature
        {
            get
            {
                return base.ActiveFeature;
            }
            set { base.ActiveFeature = value; }
        }

        #endregion ICADDocument members

        #endregion ICADDocument Implementation

    }
}
