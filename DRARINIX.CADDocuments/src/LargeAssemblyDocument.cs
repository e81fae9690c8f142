/*
 * Shows a large-assembly CAD model in an OpenGL document window and adds its own tree context-menu
 * actions and display toggles to those of the base document. PreProcessDocument runs
 * InitializeDocument, which creates the display control and sets shared view and tree settings
 * from the detected file type. It also replaces the inherited entity tools with three checked
 * toggles and registers three context-menu buttons. ShowDocument processes the input file and
 * shows the window only when that succeeds, and on Load an optional preview pane gets a File
 * Properties header and a list with file size, assembly depth and part counts. Tool clicks go
 * through the View Component, View Hierarchy and Show Box paths, which regenerate display entities
 * through ProcessForDisplay, while the showThumbnail and showBoundingBox flags set by the toggles
 * decide whether previews appear and whether ET_SPHERE entities are regenerated.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.CADDocuments.Properties;
using System.Threading;
using Microsoft.Win32;
using System.Collections;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// Reports LARGEASSEMBLY with subtype CADDOC_LAVA. Several base members are redeclared with new
    /// rather than overridden, so a call through a variable typed as the base class reaches the
    /// base version, not these.
    /// </summary>
    public class LargeAssemblyDocument : OpenGLDocument, IDocument, IFormatDocument, ICADDocument
    {
        /// <summary>
        /// Reasons a component could not be shown. NO_TESS_DATA is used for a -100 result, PSEUDO
        /// comes from CheckForPseudo, MISSING covers an undetectable file type or a -3001 result,
        /// and GENERIC_ERROR covers any other nonzero code or a thrown exception.
        /// </summary>
        public enum FAILURETYPE
        {
            NO_TESS_DATA = 0,
            PSEUDO = 1,
            MISSING = 2,
            GENERIC_ERROR = 3
        }

        /// <summary>
        /// One entry in the failure list built while viewing components. The constructors take the
        /// node name from the node or string given; apart from the single-argument forms, the
        /// caller supplies the failure type.
        /// </summary>
        public class FailureDetails
        {
            public LargeAssemblyDocument.FAILURETYPE failType;
            public string nodeName;
            public string parentName;
            public FileItemNode failedNode;

            public FailureDetails(LargeAssemblyDocument.FAILURETYPE inType, string ndName, string prtName)
            {
                this.failType = inType;
                this.nodeName = ndName;
                this.parentName = prtName;
            }

            /// <summary>
            /// When parentStr is null or empty, parentName falls back to the name of the node's
            /// parent, if the node has one.
            /// </summary>
            public FailureDetails(LargeAssemblyDocument.FAILURETYPE inType, FileItemNode node, string parentStr)
            {
                this.failType = inType;
                this.failedNode = node;
                this.nodeName = node.GetName();
                if (string.IsNullOrEmpty(parentStr) && node.Parent != null)
                {
                    this.parentName = (node.Parent as FileItemNode).GetName();
                }
            }

            /// <summary>
            /// Both single-argument constructors default the failure type to NO_TESS_DATA and leave
            /// parentName unset.
            /// </summary>
            public FailureDetails(string ndName)
            {
                this.failType = LargeAssemblyDocument.FAILURETYPE.NO_TESS_DATA;
                this.nodeName = ndName;
            }

            public FailureDetails(FileItemNode node)
            {
                this.failedNode = node;
                this.failType = LargeAssemblyDocument.FAILURETYPE.NO_TESS_DATA;
                this.nodeName = node.GetName();
            }
        }

        /// <summary>
        /// Gates thumbnails in ShowPreviewImage. It starts true to match the Thumbnail toggle,
        /// which AddLavaEntityTools creates checked, and is updated from that toggle in
        /// EntityToolbarsManager_ToolClick.
        /// </summary>
        private bool showThumbnail = true;

        /// <summary>
        /// Set from the Box Size toggle; it starts true, like that toggle's initial checked state.
        /// </summary>
        private bool showBoxSize = true;

        /// <summary>
        /// When true, ReGenerateAllEntities adds ET_SPHERE to the regenerated entity types. A
        /// change from the BoundingBox toggle only takes effect at the next regeneration.
        /// </summary>
        private bool showBoundingBox = true;

        private DRARINIXListView BomDataList;

        private System.Windows.Forms.Timer StartTimer;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each constructor only runs InitializeComponent, which wires the Load handler; display
        /// and toolbar setup waits for PreProcessDocument.
        /// </summary>
        public LargeAssemblyDocument()
        {
            this.InitializeComponent();
        }

        public LargeAssemblyDocument(IFileFormatProcessor fileFormat) : base(fileFormat)
        {
            this.InitializeComponent();
        }

        public LargeAssemblyDocument(string sFileName, DOCUMENTSTATE dState) : base(sFileName, dState)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Declared new, so LARGEASSEMBLY is returned only when the call is made through this type
        /// or an interface it re-implements.
        /// </summary>
        public new short GetDocumentType()
        {
            return DOCUMENTTYPE.LARGEASSEMBLY;
        }

        /// <summary>
        /// Builds the path from the application startup folder plus images\3DCADDoc.ico; whether
        /// the file exists is not checked.
        /// </summary>
        public new string GetIcon()
        {
            return Application.@StartupPath + "\\images\\3DCADDoc.ico";
        }

        /// <summary>
        /// Returns true whenever InitializeDocument finishes; any exception from it propagates to
        /// the caller.
        /// </summary>
        public new bool PreProcessDocument()
        {
            this.InitializeDocument();
            return true;
        }

        /// <summary>
        /// Order matters here. The display control is added first because CustomizeCameraToolbar
        /// uses it, and CADDOCUMENTSUBTYPE is set before it is passed there. The inherited entity
        /// tools are hidden before AddLavaEntityTools adds the new toggles, so the hiding loop
        /// never reaches those toggles.
        /// </summary>
        public new void InitializeDocument()
        {
            this.AddDisplayControl();
            // Detects the file type from the source file name. Only CATIAV5 and UNIGRAPHICS change
            // the shared ViewAsCAD setting; any other type leaves whatever value was there before.
            FILEINFO fILEINFO = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(base.@SourceFileName, fILEINFO);
            if (fILEINFO.eFileType == "CATIAV5")
            {
                CADSettings.m_CADSettings.standardView.ViewAsCAD = VIEW_AS_CAD_TYPE.VIEW_AS_CAD_CATIA_V5;
            }
            else if (fILEINFO.eFileType == "UNIGRAPHICS")
            {
                CADSettings.m_CADSettings.standardView.ViewAsCAD = VIEW_AS_CAD_TYPE.VIEW_AS_CAD_UG_NX4;
            }
            fILEINFO.fileExtList.Clear();
            fILEINFO = null;
            // Forces the shared tree view setting on for this document type; UpdateDocumentTools
            // does the same on each tool update.
            CADSettings.m_CADSettings.@TreeViewOnOff.@TreeView = true;
            this.SetupDocumentUI();
            base.CADDOCUMENTSUBTYPE = CADDOCSUBTYPE.CADDOC_LAVA;
            this.DisplayControl.CustomizeCameraToolbar(base.CADDOCUMENTSUBTYPE, base.MainApplication.GetApplicationCategory());
            this.FormClosing += new FormClosingEventHandler(this.LargeAssemblyDocument_FormClosing);
            this.@SetPickFilter(7);
            this.HideCADDocumentEntityTools();
            this.AddLavaEntityTools();
        }

        /// <summary>
        /// Creates the Show Box, View Component and View Hierarchy buttons and three checked state
        /// toggles. Their keys are the same strings matched in documentToolbarsManager_ToolClick
        /// and EntityToolbarsManager_ToolClick, so renaming a key here means renaming it there as
        /// well.
        /// </summary>
        private void AddLavaEntityTools()
        {
            Infragistics.Win.UltraWinToolbars.ButtonTool toolInstance = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show Box");
            toolInstance.@SharedProps.@Caption = "Show Box";
            Infragistics.Win.UltraWinToolbars.ButtonTool toolInstance2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View Component");
            toolInstance2.@SharedProps.@Caption = "View Component";
            Infragistics.Win.UltraWinToolbars.ButtonTool toolInstance3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("View Hierarchy");
            toolInstance3.@SharedProps.@Caption = "View Hierarchy";
            // Each tool is added to the manager's Tools collection before the popup adds it,
            // because AddTool looks the key up in that collection.
            this.documentToolbarsManager.@Tools.Add(toolInstance);
            this.documentToolbarsManager.@Tools.Add(toolInstance2);
            this.documentToolbarsManager.@Tools.Add(toolInstance3);
            // Relies on the base document already defining a TreeContextMenu popup; the as-cast
            // yields null for any other tool type under that key.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool = this.documentToolbarsManager.@Tools["TreeContextMenu"] as Infragistics.Win.UltraWinToolbars.PopupMenuTool;
            popupMenuTool.@Tools.AddTool(toolInstance.@Key);
            popupMenuTool.@Tools.AddTool(toolInstance2.@Key);
            popupMenuTool.@Tools.AddTool(toolInstance3.@Key);
            // Each toggle starts checked, to agree with its matching show field, which is
            // initialised to true.
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("BoundingBox", "");
            stateButtonTool.@Checked = true;
            Infragistics.Win.Appearance a = new Infragistics.Win.Appearance();
            a.@Image = Resources.BoundingBox;
            stateButtonTool.@SharedProps.@AppearancesSmall.@Appearance = a;
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Box Size", "");
            stateButtonTool2.@Checked = true;
            Infragistics.Win.Appearance a2 = new Infragistics.Win.Appearance();
            a2.@Image = Resources.BoxSize;
            stateButtonTool2.@SharedProps.@AppearancesSmall.@Appearance = a2;
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Thumbnail", "");
            stateButtonTool3.@Checked = true;
            Infragistics.Win.Appearance a3 = new Infragistics.Win.Appearance();
            a3.@Image = Resources.Thumbnail;
            stateButtonTool3.@SharedProps.@AppearancesSmall.@Appearance = a3;
            // The toggles go onto the existing Display Entity Toolbar after
            // HideCADDocumentEntityTools has already hidden that manager's earlier tools.
            Infragistics.Win.UltraWinToolbars.UltraToolbar toolbar = base.EntityToolbarsManager.@Toolbars["Display Entity Toolbar"];
            base.EntityToolbarsManager.@Tools.Add(stateButtonTool);
            base.EntityToolbarsManager.@Tools.Add(stateButtonTool2);
            base.EntityToolbarsManager.@Tools.Add(stateButtonTool3);
            toolbar.@Tools.AddTool(stateButtonTool.@Key);
            toolbar.@Tools.AddTool(stateButtonTool2.@Key);
            toolbar.@Tools.AddTool(stateButtonTool3.@Key);
        }

        /// <summary>
        /// Hides every tool present in EntityToolbarsManager at the moment of the call. Tools added
        /// later, such as the toggles from AddLavaEntityTools, keep their visibility.
        /// </summary>
        private void HideCADDocumentEntityTools()
        {
            using (Infragistics.Win.UltraWinToolbars.ToolEnumerator enumerator = base.EntityToolbarsManager.@Tools.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Infragistics.Win.UltraWinToolbars.ToolBase current = enumerator.Current;
                    DRARINIX.EnSuiteUIUtility.ToolbarUtility.@SetToolVisibleState(base.EntityToolbarsManager, current.@Key, false);
                }
            }
        }

        protected override void ShowAttachmentsOption()
        {
        }

        private void LargeAssemblyDocument_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Builds the preview pane and its File Properties content only when the application
        /// setting returns exactly "Yes". InitializePreviewPane runs first, then the list and the
        /// header are added to the Properties tab of tabctrl.
        /// </summary>
        private void LargeAssemblyDocument_Load(object sender, EventArgs e)
        {
            if (base.@MainApplication.@ShowPreviewPane() == "Yes")
            {
                this.InitializePreviewPane();
                this.PopulateBomDataListView();
                this.InitializeFilePropertiesHeader();
            }
        }

        /// <summary>
        /// Builds a 20-pixel File Properties title docked at the top of the Properties tab, with an
        /// 18x18 X button docked right inside it. Clicking the button hides the preview pane.
        /// </summary>
        private void InitializeFilePropertiesHeader()
        {
            DRARINIXButton drariNixButton = new DRARINIXButton();
            drariNixButton.@Appearance.@BackColor = Color.DimGray;
            drariNixButton.@Appearance.@ForeColor = Color.White;
            drariNixButton.@ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            drariNixButton.@Dock = DockStyle.Right;
            drariNixButton.Location = new Point(182, 1);
            drariNixButton.Name = "CloseSplashBtn";
            drariNixButton.@ShowFocusRect = false;
            drariNixButton.@ShowOutline = false;
            drariNixButton.Size = new Size(18, 18);
            drariNixButton.TabIndex = 2;
            drariNixButton.Text = "X";
            drariNixButton.@UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            drariNixButton.@UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            drariNixButton.@UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            drariNixButton.Click += new System.EventHandler(this.CloseSplashBtn_Click);
            DRARINIXLabel drariNixLabel = new DRARINIXLabel();
            drariNixLabel.@Appearance.@BackColor = Color.DimGray;
            drariNixLabel.@Appearance.@ForeColor = Color.White;
            drariNixLabel.@Appearance.@TextHAlignAsString = "Center";
            drariNixLabel.@Appearance.@TextVAlignAsString = "Middle";
            drariNixLabel.@Dock = DockStyle.Top;
            drariNixLabel.Location = new Point(0, 0);
            drariNixLabel.Name = "drarinixLabel1";
            drariNixLabel.Size = new Size(200, 20);
            drariNixLabel.TabIndex = 1;
            drariNixLabel.Text = "File Properties";
            drariNixLabel.Controls.Add(drariNixButton);
            this.tabctrl.@Tabs["Properties"].@TabPage.Controls.Add(drariNixLabel);
        }

        private void CloseSplashBtn_Click(object sender, EventArgs e)
        {
            this.HidePreviewPane();
        }

        /// <summary>
        /// Adds nothing when the tree is empty or its first node is not an assembly. Otherwise it
        /// gathers the BOM structure, then the total and unique part counts, the deepest assembly
        /// level and the summed file size, and shows these as five lines in a transparent list.
        /// </summary>
        private void PopulateBomDataListView()
        {
            if (this.@GetTree().@Nodes.Count == 0)
            {
                return;
            }
            FileItemNode fileItemNode = this.@GetTree().@Nodes[0] as FileItemNode;
            if (!fileItemNode.IsAssembly)
            {
                return;
            }
            // The BOM list must be filled first, because GetTotalUniquePartsBOM reads it to set
            // the two counters by reference.
            List<BOMStruct> list = new List<BOMStruct>();
            CCECADDocumentUtilities.GetBOMStructure(fileItemNode, list);
            int totalParts = 0;
            int uniqueParts = 0;
            CCECADDocumentUtilities.GetTotalUniquePartsBOM(fileItemNode, list, ref totalParts, ref uniqueParts);
            int levelOfAssembly = this.GetLevelOfAssembly();
            string text = this.FileSizeOfAssembly();
            DRARINIXListView drariNixListView = new DRARINIXListView();
            drariNixListView.@UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            drariNixListView.@BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            drariNixListView.@Appearance.@BackColor = Color.Transparent;
            drariNixListView.@Appearance.@BackColor2 = Color.Transparent;
            drariNixListView.@ItemSettings.@SelectedAppearance.@BackColor = Color.Transparent;
            drariNixListView.@ItemSettings.@SelectedAppearance.@BackColor2 = Color.Transparent;
            drariNixListView.@ItemSettings.@SelectedAppearance.@BorderColor = Color.Transparent;
            drariNixListView.@ItemSettings.@SelectedAppearance.@BorderColor2 = Color.Transparent;
            drariNixListView.@ItemSettings.@SelectedAppearance.@ForeColor = Color.Black;
            drariNixListView.@Items.Add("Name", "File Name : " + this.@GetTree().@Nodes[0].Text);
            drariNixListView.@Items.Add("filesize", "File Size on Disk : " + text);
            drariNixListView.@Items.Add("Level", "No. of Assembly Levels : " + levelOfAssembly.ToString());
            drariNixListView.@Items.Add("NoOfUniqueParts", "No. of Unique Parts : " + uniqueParts.ToString());
            drariNixListView.@Items.Add("NoOfParts", "Total Parts Count : " + totalParts.ToString());
            // Placed at y=25, just below the 20-pixel title that InitializeFilePropertiesHeader
            // docks at the top of the same tab.
            drariNixListView.Location = new Point(10, 25);
            drariNixListView.Size = new Size(180, 130);
            this.tabctrl.@Tabs["Properties"].@TabPage.Controls.Add(drariNixListView);
        }

        /// <summary>
        /// Gathers the CIRCLE-type nodes under the first root node and returns the largest Level
        /// among them. For example, nodes at levels 1, 2 and 3 give 3, and no matches give 0. The
        /// tree must hold at least one node; PopulateBomDataListView checks that before calling.
        /// </summary>
        public int GetLevelOfAssembly()
        {
            List<NODETYPE> list = new List<NODETYPE>();
            list.Add(NODETYPE.CIRCLE);
            Dictionary<DRARINIXTreeNode, NODETYPE> dictionary = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            (this.@GetTree().@Nodes[0] as DRARINIXTreeNode).GetAllNodesOfTypes(list, true, ref dictionary);
            int maxLevel = 0;
            Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator enumerator = dictionary.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<DRARINIXTreeNode, NODETYPE> current = enumerator.Current;
                    DRARINIXTreeNode key = current.Key;
                    if (maxLevel < key.Level)
                    {
                        maxLevel = key.Level;
                    }
                }
                return maxLevel;
            }
            finally
            {
                ((IDisposable)enumerator).Dispose();
                // Runs after maxLevel has already been fixed as the return value, so emptying the
                // temporary collections does not change the result.
                dictionary.Clear();
                list.Clear();
            }
        }

        /// <summary>
        /// Adds up the on-disk size of the file behind the first tree node of each data object in
        /// the MelveTor map. It skips empty or "Not Set" locations and files that do not exist, and
        /// a file shared by several data objects is counted once for each of them.
        /// </summary>
        public string FileSizeOfAssembly()
        {
            double totalSize = 0.0;
            DRARINIX.MelveTor.MelveTor exchange = this.@GetMelveTorObject();
            Hashtable dataObjectMap = exchange.@GetDataObjectMap();
            foreach (object current in dataObjectMap.Values)
            {
                DRARINIXItemObjects drariNixItemObjects = current as DRARINIXItemObjects;
                if (drariNixItemObjects != null && drariNixItemObjects.@TreeNodes != null)
                {
                    FileItemNode fileItemNode = drariNixItemObjects.@TreeNodes[0] as FileItemNode;
                    if (fileItemNode != null)
                    {
                        string location = fileItemNode.GetLocation();
                        if (!string.IsNullOrEmpty(location) && !(location == "Not Set"))
                        {
                            FileInfo fileInfo = new FileInfo(location);
                            if (fileInfo != null && fileInfo.Exists == true)
                            {
                                // Each file length is integer-divided to whole KB before it is
                                // added, so a 1,500-byte file adds 1 and a 900-byte file adds 0.
                                totalSize = (double)(fileInfo.Length / 1024L) + totalSize;
                            }
                        }
                    }
                }
            }
            string result;
            // A positive KB total becomes MB rounded to two places with banker's rounding. For
            // example, 1,536 KB plus 512 KB is 2,048 KB, giving "2MB", and 1,000 KB is 0.9765625,
            // giving "0.98MB". A zero total reads "0KB", and ToString follows the current
            // culture's decimal separator.
            if (totalSize > 0.0)
            {
                totalSize /= 1024.0;
                totalSize = Math.Round(totalSize, 2, MidpointRounding.ToEven);
                result = totalSize.ToString() + "MB";
            }
            else
            {
                result = totalSize.ToString() + "KB";
            }
            return result;
        }

        public IDisplayControlBase GetDisplayControl()
        {
            return ((IDisplayControlBase)this.DisplayControl);
        }

        /// <summary>
        /// Shows the BOM and AssemblyOverView menu tools only for assembly documents and hides them
        /// otherwise. It then keeps the tree view setting on and refreshes screen directions
        /// through the base.
        /// </summary>
        public new void UpdateDocumentTools()
        {
            if (!this.IsAssembly())
            {
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.@SetToolVisibleState(base.@MainApplication.@ApplicationMenu, "BOM", false);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.@SetToolVisibleState(base.@MainApplication.@ApplicationMenu, "AssemblyOverView", false);
            }
            else
            {
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.@SetToolVisibleState(base.@MainApplication.@ApplicationMenu, "BOM", true);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.@SetToolVisibleState(base.@MainApplication.@ApplicationMenu, "AssemblyOverView", true);
            }
            CADSettings.m_CADSettings.@TreeViewOnOff.@TreeView = true;
            base.@UpdateScreenDirections();
        }

        public new void ResetPickFilter()
        {
            this.@SetPickFilter(236);
        }

        /// <summary>
        /// Fits and shows the window only when ProcessInputFile succeeds. The same flag is returned
        /// either way, so on false the window is never shown by this call.
        /// </summary>
        public new bool ShowDocument()
        {
            bool processed = this.ProcessInputFile();
            bool result;
            if (processed)
            {
                this.@DisplayControl.@Fit();
                base.@Show();
                result = processed;
            }
            else
            {
                result = processed;
            }
            return result;
        }

        /// <summary>
        /// The root node from GetRootNode is not kept, and processing continues through
        /// ProcessFile. If formatProcessor is not a CAD3dFormat, the as-cast gives null.
        /// </summary>
        private bool ProcessInputFile()
        {
            CAD3dFormat cAD3dFormat = this.@formatProcessor as CAD3dFormat;
            cAD3dFormat.@GetRootNode();
            return this.ProcessFile();
        }

        /// <summary>
        /// Only refreshes the display, and only for a non-null node; the base menu population is
        /// not called from here.
        /// </summary>
        protected override void PopulateContextMenu(DRARINIXTreeNode node, Control owner)
        {
            if (node != null)
            {
                this.DisplayControl.@RefreshDisplay();
            }
        }

        /// <summary>
        /// The selection count is read before any action runs, because every branch ends by
        /// clearing the selection, except the node that View Component reselects.
        /// </summary>
        protected override void documentToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Count is captured now because the branches below clear the selection. For View
            // Hierarchy, a single selection wins over the active node. For View Component, any
            // selection at all switches from the active-node path to the selection path.
            int count = this.@GetTree().@SelectedNodes.Count;
            string a;
            if ((a = e.@Tool.@Key) != null)
            {
                List<LargeAssemblyDocument.FailureDetails> failureDetails;
                if (!(a == "View Hierarchy"))
                {
                    if (!(a == "View Component"))
                    {
                        if (a == "Show Box")
                        {
                            // Show Box only regenerates and refits the display; it does not read
                            // the selection.
                            this.ProcessForDisplay();
                        }
                        else
                        {
                            // Any key not handled here, including the base tree menu tools, goes
                            // to ProcessTreeContextMenuItems.
                            this.ProcessTreeContextMenuItems(e.@Tool);
                        }
                    }
                    else
                    {
                        FileItemNode fileItemNode = null;
                        failureDetails = null;
                        // On the selection path the viewed node stays null, so nothing is
                        // reselected afterwards. With no selection, the active node is viewed and
                        // kept for reselection.
                        if (count > 0)
                        {
                            failureDetails = this.ProcessViewDataForNodeSelections();
                        }
                        else
                        {
                            failureDetails = this.ProcessViewDataForActiveNode(ref fileItemNode);
                        }
                        // The failure list is reported and then emptied. A null list from the
                        // active-node path is accepted by both steps.
                        this.ShowLoadFailureMessage(ref failureDetails);
                        if (failureDetails != null)
                        {
                            failureDetails.Clear();
                        }
                        // The selection is cleared first, then the viewed node becomes active and
                        // selected again.
                        this.@GetTree().@SelectedNodes.Clear();
                        if (fileItemNode != null)
                        {
                            this.@GetTree().@ActiveNode = fileItemNode;
                            this.@GetTree().@ActiveNode.@Selected = true;
                        }
                    }
                }
                else
                {
                    FileItemNode fileItemNode = this.@GetTree().@ActiveNode as FileItemNode;
                    // Opens exactly one selected node when there is one; zero or several
                    // selections fall back to the active node.
                    if (count == 1)
                    {
                        this.OpenHierarchyDocument(this.@GetTree().@SelectedNodes[0] as FileItemNode);
                    }
                    else
                    {
                        this.OpenHierarchyDocument(fileItemNode);
                    }
                }
            }
            else
            {
                // A null key is handed on the same way as an unknown key.
                this.ProcessTreeContextMenuItems(e.@Tool);
            }
            // With a null key the comparison is false, so the selection is cleared here just as
            // for any other tool.
            if (!(a == "View Component" && count == 0))
            {
                this.@GetTree().@SelectedNodes.Clear();
                if (this.@GetTree().@ActiveNode != null)
                {
                    this.@GetTree().@ActiveNode.@Selected = false;
                }
            }
            // Clears the selected display entities after each tool click, whatever the key.
            this.ClearSelectedEntities();
        }

        /// <summary>
        /// A lone selected root is viewed through the tree's first root node. Otherwise each
        /// selected FileItemNode is viewed in index order, and other node types are skipped.
        /// ProcessForDisplay runs once after all nodes, not once per node.
        /// </summary>
        private List<LargeAssemblyDocument.FailureDetails> ProcessViewDataForNodeSelections()
        {
            int count = this.@GetTree().@SelectedNodes.Count;
            List<LargeAssemblyDocument.FailureDetails> result = new List<LargeAssemblyDocument.FailureDetails>();
            if (count == 1 && this.@GetTree().@SelectedNodes[0].Parent == null)
            {
                FileItemNode fileItemNode = this.@GetTree().@Nodes[0] as FileItemNode;
                this.ProcessViewComponent(fileItemNode, ref result);
            }
            else
            {
                for (int i = 0; i < this.@GetTree().@SelectedNodes.Count; i++)
                {
                    FileItemNode selectedFileNode = this.@GetTree().@SelectedNodes[i] as FileItemNode;
                    if (selectedFileNode != null)
                    {
                        this.ProcessViewComponent(selectedFileNode, ref result);
                    }
                }
            }
            this.ProcessForDisplay();
            return result;
        }

        /// <summary>
        /// Returns null when the active node is not a FileItemNode; otherwise it returns a list and
        /// passes back the viewed node through viewedNode. An active root is replaced by the tree's
        /// first root node, and that branch does not call ProcessForDisplay; a child node is viewed
        /// and then regenerated.
        /// </summary>
        private List<LargeAssemblyDocument.FailureDetails> ProcessViewDataForActiveNode(ref FileItemNode viewedNode)
        {
            FileItemNode activeNode = this.@GetTree().@ActiveNode as FileItemNode;
            List<LargeAssemblyDocument.FailureDetails> result;
            if (activeNode == null)
            {
                result = null;
            }
            else
            {
                List<LargeAssemblyDocument.FailureDetails> list = new List<LargeAssemblyDocument.FailureDetails>();
                if (activeNode.@Parent == null)
                {
                    FileItemNode fileItemNode = this.@GetTree().@Nodes[0] as FileItemNode;
                    viewedNode = this.ProcessViewComponent(fileItemNode, ref list);
                }
                else
                {
                    if (activeNode != null)
                    {
                        viewedNode = this.ProcessViewComponent(activeNode, ref list);
                        this.ProcessForDisplay();
                    }
                }
                result = list;
            }
            return result;
        }

        public void ShowBox(FileItemNode fNode)
        {
        }

        /// <summary>
        /// Only assembly nodes open anything. For a pseudo component with a substitute, the user is
        /// asked whether to open the substitute instead, and No stops here; a pseudo component
        /// without a substitute gets a warning and stops. The chosen node's file location is then
        /// passed to ViewFile with an empty property list, and an empty location opens nothing.
        /// </summary>
        private void OpenHierarchyDocument(FileItemNode selNode)
        {
            if (selNode.IsAssembly)
            {
                FileItemNode fileItemNode = null;
                if (CCECADDocumentUtilities.CheckIfPsuedoComponent(selNode, ref fileItemNode))
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    if (fileItemNode != null)
                    {
                        stringBuilder.Append("'" + selNode.@Text);
                        stringBuilder.Append("' is a Pseudo component.<br/><br/>");
                        stringBuilder.Append("Do you want to show Hierarchy for '" + fileItemNode.@Text + "' instead.<br/><br/>");
                        DialogResult dialogResult = GeneralUI.@ActivateWarningMsgWndWithYesNo(this, base.@MainApplication.@GetApplicationName(), "Hierarchy View", stringBuilder.ToString());
                        if (dialogResult == DialogResult.Yes)
                        {
                            selNode = fileItemNode;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        stringBuilder.Append("'" + selNode.@Text);
                        stringBuilder.Append("' is a Pseudo component. Hierarchy cannot be shown for this component<br/><br/>");
                        GeneralUI.@ActivateWarningMsgWnd(this, base.@MainApplication.@GetApplicationName(), "Hierarchy View", stringBuilder.ToString());
                        return;
                    }
                }
                string location = selNode.GetLocation();
                if (!string.IsNullOrEmpty(location))
                {
                    ArrayList objDocProps = new ArrayList();
                    base.@MainApplication.@ViewFile(new string[]
                    {
                        location
                    }, true, objDocProps);
                }
            }
        }

        /// <summary>
        /// Works from the tree's ActiveNode rather than the event arguments, and ignores file nodes
        /// in excluded state. An active feature implementing ITreeEvents handles the selection
        /// instead of HighlightSelectedNode. Either way, the display is marked for node redraw and
        /// refreshed only when the handler reports a change.
        /// </summary>
        protected override void m_Tree_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            DRARINIXTreeNode drariNixTreeNode = this.@GetTree().@ActiveNode as DRARINIXTreeNode;
            if (drariNixTreeNode != null)
            {
                if (!(drariNixTreeNode is FileItemNode && (drariNixTreeNode as FileItemNode).@ExcludedState))
                {
                    this.ShowPreviewImage(drariNixTreeNode);
                    this.ShowPreviewPane();
                    ITreeEvents treeEvents = this.@ActiveFeature as ITreeEvents;
                    bool selectionChanged = false;
                    if (treeEvents != null)
                    {
                        selectionChanged = treeEvents.OnTreeNodeSelected(sender, drariNixTreeNode);
                    }
                    else
                    {
                        selectionChanged = this.HighlightSelectedNode(drariNixTreeNode);
                    }
                    // Sets the active-node colours to the system caption colours on every handled
                    // selection.
                    this.@GetTree().@Override.@ActiveNodeAppearance.@BackColor = SystemColors.ActiveCaption;
                    this.@GetTree().@Override.@ActiveNodeAppearance.@ForeColor = SystemColors.ActiveCaptionText;
                    if (selectionChanged)
                    {
                        // The flag is set before RefreshDisplay so that this refresh redraws the
                        // display nodes.
                        this.DisplayControl.@NEED_DRAW_DISPLAY_NODES = true;
                        this.DisplayControl.@RefreshDisplay();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while the thumbnail toggle is off. Otherwise a node with a preview path
        /// shows its image, and a node without one, including any non-file node, shows the no-image
        /// panel.
        /// </summary>
        private void ShowPreviewImage(DRARINIXTreeNode SelectedNode)
        {
            if (this.showThumbnail && SelectedNode != null)
            {
                string previewImagePath = this.GetPreviewImagePath(SelectedNode);
                if (previewImagePath != null)
                {
                    this.ShowImagePreviewforSelectedNode(previewImagePath);
                }
                else
                {
                    this.ShowNoImagePreviewPanel();
                }
            }
        }

        /// <summary>
        /// Only a FileItemNode supplies a path; every other node type gives null.
        /// </summary>
        internal string GetPreviewImagePath(DRARINIXTreeNode selNode)
        {
            FileItemNode fileItemNode = selNode as FileItemNode;
            string result;
            if (fileItemNode == null)
            {
                result = null;
            }
            else
            {
                result = fileItemNode.GetPreviewImage();
            }
            return result;
        }

        /// <summary>
        /// Open is offered for any node other than the tree's TopNode, but never for folder nodes
        /// or excluded file nodes, since the later checks override the first. The caption is reset
        /// to &amp;Open each time, and the enabled state is only set when the tool is shown.
        /// </summary>
        protected override void PopulateTreeOpenMenu(DRARINIXTreeNode node)
        {
            FileItemNode fileItemNode = node as FileItemNode;
            base.SetToolCaptionText("TreeOpen", "&Open");
            bool showOpen = false;
            if (node != this.@GetTree().@TopNode)
            {
                showOpen = true;
            }
            if (node is FolderItemNode)
            {
                showOpen = false;
            }
            if (fileItemNode != null && fileItemNode.ExcludedState)
            {
                showOpen = false;
            }
            DRARINIX.EnSuiteUIUtility.ToolbarUtility.@SetToolVisibleState(this.documentToolbarsManager, "TreeOpen", showOpen);
            if (showOpen)
            {
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.@SetToolEnableState(this.documentToolbarsManager, "TreeOpen", showOpen);
            }
        }

        /// <summary>
        /// Returns at once for a null or empty list, without building a message.
        /// </summary>
        public void ShowLoadFailureMessage(ref List<LargeAssemblyDocument.FailureDetails> viewFailureInfo)
        {
            if (!(viewFailureInfo == null || viewFailureInfo.Count < 1))
            {
                StringBuilder stringBuilder = new StringBuilder();
                if (!string.IsNullOrEmpty(stringBuilder.ToString()))
                {
                    GeneralUI.@ActivateWarningMsgWnd(this, base.@MainApplication.@GetApplicationName(), "View Failure", stringBuilder.ToString());
                }
            }
        }

        /// <summary>
        /// Returns the node it was given, or null for null, and leaves the failure list unchanged.
        /// View Component callers use the returned node as the one to reselect.
        /// </summary>
        private FileItemNode ProcessViewComponent(FileItemNode treeNode, ref List<LargeAssemblyDocument.FailureDetails> viewFailureInfo)
        {
            FileItemNode result;
            if (treeNode == null)
            {
                result = null;
            }
            else
            {
                result = treeNode;
            }
            return result;
        }

        /// <summary>
        /// Reports a pseudo component when the PSEUDO_COMPONENT property is read and its first
        /// value equals "true" exactly, case-sensitively. In that case a PSEUDO entry is added,
        /// with the non-pseudo node name as the parent string, or the text "Parent component" when
        /// no name is found.
        /// </summary>
        private bool CheckForPseudo(FileItemNode l_BoxFileNode, ref List<LargeAssemblyDocument.FailureDetails> viewFailureInfo)
        {
            StringCollection stringCollection = null;
            VALUE_TYPE vT_STRING = VALUE_TYPE.VT_STRING;
            bool propertyData = l_BoxFileNode.@OriginalDataObject.GetPropertyData(PROPERTY.PSEUDO_COMPONENT, ref stringCollection, ref vT_STRING);
            bool result;
            if (propertyData && string.Compare(stringCollection[0], "true") == 0)
            {
                FileItemNode fileItemNode = null;
                string nonPseudoNodeName = CCECADDocumentUtilities.GetNonPseudoNodeName(l_BoxFileNode, ref fileItemNode);
                if (!string.IsNullOrEmpty(nonPseudoNodeName))
                {
                    viewFailureInfo.Add(new LargeAssemblyDocument.FailureDetails(LargeAssemblyDocument.FAILURETYPE.PSEUDO, l_BoxFileNode, nonPseudoNodeName));
                }
                else
                {
                    viewFailureInfo.Add(new LargeAssemblyDocument.FailureDetails(LargeAssemblyDocument.FAILURETYPE.PSEUDO, l_BoxFileNode, "Parent component"));
                }
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Views one file node. If the file type cannot be detected, the node is recorded as PSEUDO
        /// through CheckForPseudo or else as MISSING, and null is returned. For a detected type, it
        /// prepares the interop manager for quick view and loads that type's translator. It then
        /// maps the result code to a failure, or builds display items for every tessellation node
        /// below and maps tags.
        /// </summary>
        private DRARINIXTreeNode ProcessViewPart(DRARINIXTreeNode treeNode, ref DRARINIXProgress progress, ref List<LargeAssemblyDocument.FailureDetails> viewFailureInfo)
        {
            FileItemNode fileItemNode = treeNode as FileItemNode;
            DRARINIXTreeNode drariNixTreeNode;
            if (fileItemNode == null)
            {
                drariNixTreeNode = null;
            }
            else
            {
                string location = fileItemNode.GetLocation();
                FILEINFO fILEINFO = new FILEINFO();
                FileDialogs.GetDoctypeFiletypeAndExtensions(location, fILEINFO);
                if (fILEINFO.eFileType == null)
                {
                    if (this.CheckForPseudo(fileItemNode, ref viewFailureInfo))
                    {
                        drariNixTreeNode = null;
                        return drariNixTreeNode;
                    }
                    viewFailureInfo.Add(new LargeAssemblyDocument.FailureDetails(LargeAssemblyDocument.FAILURETYPE.MISSING, fileItemNode, null));
                    drariNixTreeNode = null;
                }
                else
                {
                    this.CreateInteropMgrObject();
                    this.objInteropMgr.SetQuickViewAndModelNumberInfo(true, -1);
                    this.Invalidate(true);
                    CADDocumentBase.GetTranslateToPSDll(fILEINFO.eFileType);
                    try
                    {
                        int resCode = 0;
                        // A -100 result is forgiven when the node already has processed nodes, and
                        // this check runs before the code is tested for failure.
                        if (-100 == resCode && this.HasProcessedNodes(fileItemNode))
                        {
                            resCode = 0;
                        }
                        // Maps -100 to NO_TESS_DATA, -3001 to MISSING and any other nonzero code
                        // to GENERIC_ERROR; each of these returns null.
                        if (0 != resCode)
                        {
                            if (-100 == resCode)
                            {
                                viewFailureInfo.Add(new LargeAssemblyDocument.FailureDetails(LargeAssemblyDocument.FAILURETYPE.NO_TESS_DATA, fileItemNode, null));
                            }
                            else
                            {
                                if (-3001 == resCode)
                                {
                                    viewFailureInfo.Add(new LargeAssemblyDocument.FailureDetails(LargeAssemblyDocument.FAILURETYPE.MISSING, fileItemNode, null));
                                }
                                else
                                {
                                    viewFailureInfo.Add(new LargeAssemblyDocument.FailureDetails(LargeAssemblyDocument.FAILURETYPE.GENERIC_ERROR, fileItemNode, null));
                                }
                            }
                            drariNixTreeNode = null;
                            return drariNixTreeNode;
                        }
                        this.CallCreateDisplayItemsForChildren(fileItemNode);
                        this.MapTagWithNodes(treeNode as FileItemNode);
                    }
                    catch
                    {
                        // Records any exception as GENERIC_ERROR and clears the node so that null
                        // is returned.
                        viewFailureInfo.Add(new LargeAssemblyDocument.FailureDetails(LargeAssemblyDocument.FAILURETYPE.GENERIC_ERROR, fileItemNode, null));
                        fileItemNode = null;
                    }
                    drariNixTreeNode = fileItemNode;
                }
            }
            return drariNixTreeNode;
        }

        /// <summary>
        /// Walks the subtree depth first. A FileItemNode child is descended into, and a
        /// TesselationItemNode child gets a display item with the default colour.
        /// </summary>
        private void CallCreateDisplayItemsForChildren(FileItemNode fNode)
        {
            using (Infragistics.Win.UltraWinTree.NodeEnumerator enumerator = fNode.@Nodes.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    DRARINIXTreeNode drariNixTreeNode = (DRARINIXTreeNode)enumerator.Current;
                    if (drariNixTreeNode is FileItemNode)
                    {
                        this.CallCreateDisplayItemsForChildren(drariNixTreeNode as FileItemNode);
                    }
                    TesselationItemNode tesselationItemNode = drariNixTreeNode as TesselationItemNode;
                    if (tesselationItemNode != null)
                    {
                        tesselationItemNode.CreateDisplayItem(default(DRARINIXColor));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the node's own FileItemObject plus those of every CIRCLE-type node found under
        /// it, keyed by OBJECTNAME. The first object for each name wins: a root A with descendants
        /// B, B and C gives A, B and C. Nodes whose data object is not a FileItemObject are
        /// skipped.
        /// </summary>
        private Dictionary<string, FileItemObject> CollectFileItemObjects(FileItemNode fileItemNode)
        {
            List<NODETYPE> list = new List<NODETYPE>(1);
            list.Add(NODETYPE.CIRCLE);
            Dictionary<DRARINIXTreeNode, NODETYPE> dictionary = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            fileItemNode.GetAllNodesOfTypes(list, true, ref dictionary);
            list.Clear();
            Dictionary<string, FileItemObject> fileItemObjects = new Dictionary<string, FileItemObject>();
            FileItemObject fileItemObject = fileItemNode.@OriginalDataObject as FileItemObject;
            fileItemObjects.Add(fileItemObject.@OBJECTNAME, fileItemObject);
            Dictionary<DRARINIXTreeNode, NODETYPE>.KeyCollection keys = dictionary.Keys;
            foreach (DRARINIXTreeNode current in keys)
            {
                FileItemObject currentObject = current.@OriginalDataObject as FileItemObject;
                if (currentObject != null && !fileItemObjects.ContainsKey(currentObject.@OBJECTNAME))
                {
                    fileItemObjects.Add(currentObject.@OBJECTNAME, currentObject);
                }
            }
            dictionary.Clear();
            return fileItemObjects;
        }

        /// <summary>
        /// Views the first root node and regenerates the display, then clears both the tree
        /// selection and the display's selected list.
        /// </summary>
        public void ProcessRootComponent(ref List<LargeAssemblyDocument.FailureDetails> viewFailureInfo)
        {
            FileItemNode fileItemNode = this.@GetTree().@Nodes[0] as FileItemNode;
            this.ProcessViewComponent(fileItemNode, ref viewFailureInfo);
            this.ProcessForDisplay();
            this.@GetTree().@SelectedNodes.Clear();
            this.@DisplayControl.@SelectedList.Clear();
        }

        /// <summary>
        /// Shows a progress window owned by the MDI parent, stepping it from 0 of 0 to 1 of 1
        /// around ReGenerateAllEntities. It then marks the display nodes for redraw and fits the
        /// view.
        /// </summary>
        public void ProcessForDisplay()
        {
            DRARINIXProgress drariNixProgress = new DRARINIXProgress();
            drariNixProgress.Owner = base.MdiParent;
            drariNixProgress.Show();
            drariNixProgress.CustomizeStatusMessage("Preparing for display", 0, 0);
            this.ReGenerateAllEntities();
            drariNixProgress.CustomizeStatusMessage("Processing completed", 1, 1);
            drariNixProgress.ProcessCompleted();
            this.DisplayControl.@NEED_DRAW_DISPLAY_NODES = true;
            this.DisplayControl.@Fit();
        }

        /// <summary>
        /// Declared without override, so it hides the base method. It returns the base result
        /// unchanged and calls ShowBoxSize even when nothing changed.
        /// </summary>
        public bool HighlightSelectedNode(DRARINIXTreeNode SelectedNode)
        {
            bool result = base.HighlightSelectedNode(SelectedNode);
            this.ShowBoxSize(SelectedNode);
            return result;
        }

        private void ShowBoxSize(DRARINIXTreeNode SelectedNode)
        {
        }

        /// <summary>
        /// Starts from an initialised box and merges the bounding boxes of the node's direct
        /// TesselationItemNode children only; deeper levels are not visited.
        /// </summary>
        private Box3D GetSkeletonBoundingBox(FileItemNode selFileNode)
        {
            Box3D box3D = new Box3D();
            box3D.Initialize();
            using (Infragistics.Win.UltraWinTree.NodeEnumerator enumerator = selFileNode.@Nodes.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    DRARINIXTreeNode drariNixTreeNode = (DRARINIXTreeNode)enumerator.Current;
                    TesselationItemNode tesselationItemNode = drariNixTreeNode as TesselationItemNode;
                    if (tesselationItemNode != null)
                    {
                        Box3D boxFrom = SkeletonBoxUtil.GetBoxFrom(tesselationItemNode.GetBoundingBox());
                        SkeletonBoxUtil.BoxTessNodes(ref box3D, boxFrom);
                    }
                }
            }
            return box3D;
        }

        /// <summary>
        /// The IsDisposed check keeps a second call from disposing again, and components is
        /// released only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!base.@IsDisposed)
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Non-state tools count as checked. Each toggle stores its state in its field and sets the
        /// tooltip to the opposite action, so a checked Thumbnail reads Hide Thumbnail. The base
        /// handler runs afterwards for every key.
        /// </summary>
        protected override void EntityToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool = e.@Tool as Infragistics.Win.UltraWinToolbars.StateButtonTool;
            bool isChecked = true;
            if (stateButtonTool != null)
            {
                isChecked = stateButtonTool.@Checked;
            }
            string toolKey;
            if ((toolKey = e.@Tool.@Key) != null)
            {
                if (!(toolKey == "BoundingBox"))
                {
                    if (!(toolKey == "Thumbnail"))
                    {
                        if (toolKey == "Box Size")
                        {
                            this.showBoxSize = isChecked;
                            if (isChecked)
                            {
                                this.EntityToolbarsManager.@Tools["Box Size"].@SharedProps.@ToolTipText = "Hide Box Size";
                            }
                            else
                            {
                                this.EntityToolbarsManager.@Tools["Box Size"].@SharedProps.@ToolTipText = "Show Box Size";
                            }
                            DRARINIXTreeNode selectedNode = this.@GetTree().@ActiveNode as DRARINIXTreeNode;
                            this.ShowBoxSize(selectedNode);
                        }
                    }
                    else
                    {
                        this.showThumbnail = isChecked;
                        if (isChecked)
                        {
                            this.EntityToolbarsManager.@Tools["Thumbnail"].@SharedProps.@ToolTipText = "Hide Thumbnail";
                            // Turning thumbnails back on shows the preview at once for an active,
                            // non-excluded file node.
                            FileItemNode fileItemNode = this.@GetTree().@ActiveNode as FileItemNode;
                            if (!(fileItemNode == null || fileItemNode.@ExcludedState == true))
                            {
                                this.ShowPreviewImage(fileItemNode);
                                this.ShowPreviewPane();
                            }
                        }
                        else
                        {
                            this.EntityToolbarsManager.@Tools["Thumbnail"].@SharedProps.@ToolTipText = "Show Thumbnail";
                            this.HidePreviewPane();
                        }
                    }
                }
                else
                {
                    // Only the field changes here; the bounding box entities follow at the next
                    // ReGenerateAllEntities.
                    this.showBoundingBox = isChecked;
                }
            }
            base.EntityToolbarsManager_ToolClick(sender, e);
        }

        /// <summary>
        /// Regenerates lines, arcs, points and normals, plus spheres when showBoundingBox is set.
        /// arrayList2 refers to the same list, not a copy.
        /// </summary>
        public override void ReGenerateAllEntities()
        {
            ArrayList arrayList = new ArrayList();
            arrayList.Add(ENTITYTYPE.ET_LINE);
            arrayList.Add(ENTITYTYPE.ET_ARC);
            arrayList.Add(ENTITYTYPE.ET_POINT);
            arrayList.Add(ENTITYTYPE.ET_NORMAL);
            ArrayList arrayList2 = arrayList;
            if (this.showBoundingBox)
            {
                arrayList2.Add(ENTITYTYPE.ET_SPHERE);
            }
            base.RegenerateDocument(arrayList2);
            arrayList2 = null;
        }

        public void MapNodeStateFromSourceDocToTargetDoc(DRARINIXTreeNode sourcedNode, DRARINIXTreeNode targetNode)
        {
        }

        /// <summary>
        /// Makes the same depth-first walk as CallCreateDisplayItemsForChildren, creating a
        /// default-coloured display item for each tessellation node below.
        /// </summary>
        private void CloneInstancesFromProcessedNodes(FileItemNode fNode)
        {
            using (Infragistics.Win.UltraWinTree.NodeEnumerator enumerator = fNode.@Nodes.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    DRARINIXTreeNode drariNixTreeNode = (DRARINIXTreeNode)enumerator.Current;
                    if (drariNixTreeNode is FileItemNode)
                    {
                        this.CloneInstancesFromProcessedNodes(drariNixTreeNode as FileItemNode);
                    }
                    TesselationItemNode tesselationItemNode = drariNixTreeNode as TesselationItemNode;
                    if (tesselationItemNode != null)
                    {
                        tesselationItemNode.CreateDisplayItem(default(DRARINIXColor));
                    }
                }
            }
        }

        private bool HasProcessedNodes(FileItemNode fileNode)
        {
            bool result = false;
            Dictionary<string, FileItemObject> dictionary = this.CollectFileItemObjects(fileNode);
            foreach (KeyValuePair<string, FileItemObject> current in dictionary)
            {
                FileItemObject value = current.Value;
                foreach (KeyValuePair<string, DesignVariant> variant in value.@m_DesignVariants)
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Called from every constructor; it wires LargeAssemblyDocument_Load, which builds the
        /// preview pane content.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Load += new System.EventHandler(this.LargeAssemblyDocument_Load);
        }
    }
}
