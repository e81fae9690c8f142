using Infragistics.Win.UltraWinTabs;
using DRARINIX.EnSuiteUIUtility;
using System;
using Infragistics.Win.UltraWinToolbars;
using DRARINIX.LorlaLio;
namespace DRARINIX.CADDocuments
{
    public partial class CADDocumentBase : FormatDocumentBase, IPrintableDocument
    {
        #region GetCADFileFormat
        /// <summary>
        /// This method is to Get file format of the loaded CAD file
        /// </summary>
        public String GetCADFileFormat()
        {
            string fileFormat = "";

            fileFormat = (formatProcessor as CadFileFormatBase).GetFileType;

            return fileFormat;
        }
        #endregion GetCADFileFormat

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the document window: the tree side (entity toolbar, model tree pane, search,
        /// attachments, references, units) and the display side of splitContainer2 inside the
        /// left panel of splitContainer1, whose right panel takes a docked feature; the feature
        /// panel (header with icon, title, help and close, and the feature's client area); and the
        /// tree's context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.documentToolbarsManager = new UltraToolbarsManager(this.components);
            this.EntityToolbarsManager = new UltraToolbarsManager(this.components);
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.modelTreePanelContainer = new System.Windows.Forms.Panel();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this._DocumentBase_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this._DocumentBase_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._DocumentBase_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._DocumentBase_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this.drarinixTreeHeaderLabel = new DRARINIXLabel();
            this.drarinixCloseTreeButton = new DRARINIXButton();
            this.m_LeftPaneContainer = new DRARINIXPaneContainer();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.drarinixSearchLabel = new DRARINIXLabel();
            this.drarinixSearchEditBox = new DRARINIXEditBox();
            this.drarinixEntityListView = new DRARINIXListView();
            this.drarinixAttachmentstabListView = new DRARINIXListView();
            this.ReferencesListView = new DRARINIXListView();
            this.UnitsDropDownBtn = new Infragistics.Win.Misc.UltraDropDownButton();
            this.UnitsPopUp = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.propertyPanel = new System.Windows.Forms.Panel();
            this.drarinixLinearUnitLabel = new DRARINIXLabel();
            this.drarinixLinearUnitComboBox = new DRARINIXComboBox();
            this.drarinixAngularUnitLabel = new DRARINIXLabel();
            this.drarinixAngularUnitComboBox = new DRARINIXComboBox();
            this.drarinixDecimalPlacesLabel = new DRARINIXLabel();
            this.drarinixDecimalPlacesComboBox = new DRARINIXComboBox();
            this.m_displayPanel = new System.Windows.Forms.Panel();
            this.m_displayPanel_Fill_Panel = new System.Windows.Forms.Panel();
            this.dummyfeaturepanel = new DRARINIXPanel();
            this.featureBaseHeader = new DRARINIXLabel();
            this.FeatureImgPicBox = new System.Windows.Forms.PictureBox();
            this.featureBaseTitle = new DRARINIXLabel();
            this.subFeatureLabel = new DRARINIXLabel();
            this.Help_CloseGrpBox = new DRARINIXGroupBox();
            this.HelpLabel_button = new DRARINIXLabel();
            this.CloseLabel_Button = new DRARINIXLabel();
            this.helpFeatureButton = new Infragistics.Win.Misc.UltraButton();
            this.closeFeatureButton = new DRARINIXButton();
            this.featureBasePanel = new DRARINIXPanel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            //
            // imageList1: the search box's button images (blank placeholders)
            //
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.Images.Add("Go.png", new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add("Close.gif", new System.Drawing.Bitmap(16, 16));
            //
            // documentToolbarsManager: the model tree's context menu
            //
            this.documentToolbarsManager.DockWithinContainer = this;
            PopupMenuTool treeContextMenu = new PopupMenuTool("TreeContextMenu");
            this.documentToolbarsManager.Tools.Add(treeContextMenu);
            foreach (string[] menuItem in new string[][] {
                new string[] { "TreeOpen", "&Open" }, new string[] { "Expand", "Expand" }, new string[] { "ExpandAll", "Expand All" },
                new string[] { "Collapse", "Collapse" }, new string[] { "CollapseAll", "Collapse All" }, new string[] { "Show", "Show" },
                new string[] { "Hide", "Hide" }, new string[] { "Include", "Include" }, new string[] { "Exclude", "Exclude" },
                new string[] { "UnBlank", "UnBlank" }, new string[] { "Browse", "Browse..." }, new string[] { "Properties", "Properties" } })
            {
                ButtonTool buttonTool = new ButtonTool(menuItem[0]);
                buttonTool.SharedProps.Caption = menuItem[1];
                this.documentToolbarsManager.Tools.Add(buttonTool);
                treeContextMenu.Tools.AddTool(menuItem[0]);
            }
            this.documentToolbarsManager.ToolClick += new ToolClickEventHandler(this.documentToolbarsManager_ToolClick);
            //
            // EntityToolbarsManager: show/hide of the entity types above the model tree
            //
            this.EntityToolbarsManager.DockWithinContainer = this.ultraTabSharedControlsPage1;
            UltraToolbar entityToolbar = new UltraToolbar("Display Entity Toolbar");
            entityToolbar.DockedPosition = DockedPosition.Top;
            this.EntityToolbarsManager.Toolbars.Add(entityToolbar);
            foreach (string[] entityTool in new string[][] {
                new string[] { "Point", "Hide Point" }, new string[] { "Axis", "Hide Axis" }, new string[] { "Plane", "Hide Plane" },
                new string[] { "C-Sys", "Hide C-Sys" }, new string[] { "Annotation Note", "Hide Annotation Note" },
                new string[] { "Curve", "Hide Curve" }, new string[] { "Sheet", "Hide Sheet" },
                new string[] { "ExcludedItem", "Show Excluded Items" }, new string[] { "Attachments", "Attachments" } })
            {
                StateButtonTool stateTool = new StateButtonTool(entityTool[0], "");
                stateTool.Checked = entityTool[0] != "ExcludedItem" && entityTool[0] != "Attachments";
                stateTool.SharedProps.Caption = entityTool[0];
                stateTool.SharedProps.ToolTipText = entityTool[1];
                this.EntityToolbarsManager.Tools.Add(stateTool);
                entityToolbar.Tools.AddTool(entityTool[0]);
            }
            this.EntityToolbarsManager.ToolClick += new ToolClickEventHandler(this.EntityToolbarsManager_ToolClick);
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Left.ToolbarsManager = this.EntityToolbarsManager;
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Right.ToolbarsManager = this.EntityToolbarsManager;
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Top.ToolbarsManager = this.EntityToolbarsManager;
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.EntityToolbarsManager;
            this._DocumentBase_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._DocumentBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.documentToolbarsManager;
            this._DocumentBase_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._DocumentBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.documentToolbarsManager;
            this._DocumentBase_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._DocumentBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.documentToolbarsManager;
            this._DocumentBase_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._DocumentBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.documentToolbarsManager;
            //
            // ultraTabSharedControlsPage1: the entity toolbar's container
            //
            this.ultraTabSharedControlsPage1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(202, 27);
            this.ultraTabSharedControlsPage1.Controls.Add(this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Left);
            this.ultraTabSharedControlsPage1.Controls.Add(this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Right);
            this.ultraTabSharedControlsPage1.Controls.Add(this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Top);
            this.ultraTabSharedControlsPage1.Controls.Add(this._ultraTabSharedControlsPage1_Toolbars_Dock_Area_Bottom);
            //
            // tree header, search and lists of the tree side
            //
            this.drarinixTreeHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixTreeHeaderLabel.Size = new System.Drawing.Size(202, 20);
            this.drarinixTreeHeaderLabel.Text = "Model Tree";
            this.drarinixCloseTreeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.drarinixCloseTreeButton.Size = new System.Drawing.Size(20, 20);
            this.drarinixCloseTreeButton.Text = "x";
            this.drarinixCloseTreeButton.Click += new System.EventHandler(this.drarinixCloseTreeButton_Click);
            this.drarinixTreeHeaderLabel.Controls.Add(this.drarinixCloseTreeButton);
            this.m_LeftPaneContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drarinixSearchLabel.Text = "Search";
            this.drarinixSearchLabel.Location = new System.Drawing.Point(4, 5);
            this.drarinixSearchLabel.Visible = false;
            this.drarinixSearchEditBox.Location = new System.Drawing.Point(4, 5);
            this.drarinixSearchEditBox.Size = new System.Drawing.Size(194, 21);
            Infragistics.Win.UltraWinEditors.EditorButton searchButton = new Infragistics.Win.UltraWinEditors.EditorButton();
            searchButton.Appearance.Image = this.imageList1.Images["Go.png"];
            searchButton.Enabled = false;
            this.drarinixSearchEditBox.ButtonsRight.Add(searchButton);
            this.drarinixSearchEditBox.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.drarinixSearchEditBox_EditorButtonClick);
            this.drarinixSearchEditBox.TextChanged += new System.EventHandler(this.drarinixSearchEditBox_TextChanged);
            this.drarinixSearchEditBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drarinixSearchEditBox_MouseDown);
            this.drarinixSearchEditBox.AfterExitEditMode += new System.EventHandler(this.drarinixSearchEditBox_AfterExitEditMode);
            this.drarinixEntityListView.Location = new System.Drawing.Point(4, 30);
            this.drarinixEntityListView.Size = new System.Drawing.Size(194, 64);
            this.drarinixEntityListView.Visible = false;
            this.drarinixEntityListView.ItemActivated += new Infragistics.Win.UltraWinListView.ItemActivatedEventHandler(this.drarinixEntityListView_ItemActivated);
            this.drarinixEntityListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drarinixEntityListView_MouseDown);
            this.searchPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.searchPanel.Size = new System.Drawing.Size(202, 29);
            this.searchPanel.Controls.Add(this.drarinixSearchLabel);
            this.searchPanel.Controls.Add(this.drarinixSearchEditBox);
            this.searchPanel.Controls.Add(this.drarinixEntityListView);
            this.drarinixAttachmentstabListView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.drarinixAttachmentstabListView.Size = new System.Drawing.Size(202, 60);
            this.drarinixAttachmentstabListView.Visible = false;
            this.drarinixAttachmentstabListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drarinixAttachmentstabListView_MouseDown);
            this.ReferencesListView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ReferencesListView.Size = new System.Drawing.Size(202, 80);
            this.ReferencesListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.ReferencesListView.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            foreach (string reference in new string[] { "Point", "Axis", "Plane", "C-Sys", "Annotation", "Curves", "Sheets", "Empty groups" })
            {
                Infragistics.Win.UltraWinListView.UltraListViewItem referenceItem = this.ReferencesListView.Items.Add(reference, reference);
                referenceItem.CheckState = System.Windows.Forms.CheckState.Checked;
            }
            this.ReferencesListView.ItemCheckStateChanged += new Infragistics.Win.UltraWinListView.ItemCheckStateChangedEventHandler(this.ReferencesListView_ItemCheckStateChanged);
            this.ReferencesListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ReferencesListView_MouseDown);
            //
            // units and decimals: a pop-up panel under the units drop-down button; the linear
            // combo follows CCEUNITS' order, the angular one CCEANGULARUNITS', and the decimal
            // combo's index is the number of decimals
            //
            this.drarinixLinearUnitLabel.Text = "Display Units";
            this.drarinixLinearUnitLabel.SetBounds(4, 6, 80, 20);
            this.drarinixLinearUnitComboBox.SetBounds(88, 4, 100, 21);
            this.drarinixLinearUnitComboBox.Items.Add("mm", "mm");
            this.drarinixLinearUnitComboBox.Items.Add("inch", "inch");
            this.drarinixLinearUnitComboBox.Items.Add("cm", "cm");
            this.drarinixLinearUnitComboBox.Items.Add("m", "m");
            this.drarinixLinearUnitComboBox.ValueChanged += new System.EventHandler(this.drarinixLinearUnitComboBox_ValueChanged);
            this.drarinixAngularUnitLabel.Text = "Angular Units";
            this.drarinixAngularUnitLabel.SetBounds(4, 31, 80, 20);
            this.drarinixAngularUnitComboBox.SetBounds(88, 29, 100, 21);
            this.drarinixAngularUnitComboBox.Items.Add("degree", "degree");
            this.drarinixAngularUnitComboBox.Items.Add("radian", "radian");
            this.drarinixAngularUnitComboBox.ValueChanged += new System.EventHandler(this.drarinixAngularUnitComboBox_ValueChanged);
            this.drarinixDecimalPlacesLabel.Text = "Decimal Places";
            this.drarinixDecimalPlacesLabel.SetBounds(4, 56, 80, 20);
            this.drarinixDecimalPlacesComboBox.SetBounds(88, 54, 100, 21);
            for (int decimals = 0; decimals <= 8; decimals++)
                this.drarinixDecimalPlacesComboBox.Items.Add(decimals, decimals.ToString());
            this.drarinixDecimalPlacesComboBox.ValueChanged += new System.EventHandler(this.drarinixDecimalPlacesComboBox_ValueChanged);
            this.propertyPanel.Size = new System.Drawing.Size(194, 80);
            this.propertyPanel.Controls.Add(this.drarinixLinearUnitLabel);
            this.propertyPanel.Controls.Add(this.drarinixLinearUnitComboBox);
            this.propertyPanel.Controls.Add(this.drarinixAngularUnitLabel);
            this.propertyPanel.Controls.Add(this.drarinixAngularUnitComboBox);
            this.propertyPanel.Controls.Add(this.drarinixDecimalPlacesLabel);
            this.propertyPanel.Controls.Add(this.drarinixDecimalPlacesComboBox);
            this.UnitsPopUp.PopupControl = this.propertyPanel;
            this.UnitsDropDownBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.UnitsDropDownBtn.Size = new System.Drawing.Size(202, 22);
            this.UnitsDropDownBtn.PopupItem = this.UnitsPopUp;
            this.UnitsDropDownBtn.Text = "mm";
            //
            // modelTreePanelContainer: the tree side
            //
            this.modelTreePanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modelTreePanelContainer.Controls.Add(this.m_LeftPaneContainer);
            this.modelTreePanelContainer.Controls.Add(this.ReferencesListView);
            this.modelTreePanelContainer.Controls.Add(this.searchPanel);
            this.modelTreePanelContainer.Controls.Add(this.UnitsDropDownBtn);
            this.modelTreePanelContainer.Controls.Add(this.ultraTabSharedControlsPage1);
            this.modelTreePanelContainer.Controls.Add(this.drarinixTreeHeaderLabel);
            //
            // display side
            //
            this.m_displayPanel_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_displayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_displayPanel.Controls.Add(this.m_displayPanel_Fill_Panel);
            //
            // splitContainer2: tree | display
            //
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Size = new System.Drawing.Size(900, 600);
            this.splitContainer2.SplitterDistance = 202;
            this.splitContainer2.SplitterWidth = 3;
            this.splitContainer2.Panel1.Controls.Add(this.modelTreePanelContainer);
            //
            // splitContainer1: document | docked feature
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2Collapsed = true;
            //
            // the feature panel: header (icon, title, sub feature, help and close) over the
            // feature's client area
            //
            this.FeatureImgPicBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.FeatureImgPicBox.Size = new System.Drawing.Size(26, 26);
            this.featureBaseTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subFeatureLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.subFeatureLabel.Size = new System.Drawing.Size(10, 26);
            this.HelpLabel_button.Text = "?";
            this.HelpLabel_button.SetBounds(2, 2, 20, 20);
            this.HelpLabel_button.Click += new System.EventHandler(this.helpFeatureButton_Click);
            this.CloseLabel_Button.Text = "x";
            this.CloseLabel_Button.SetBounds(24, 2, 20, 20);
            this.CloseLabel_Button.Click += new System.EventHandler(this.closeFeatureButton_Click);
            this.Help_CloseGrpBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.Help_CloseGrpBox.Size = new System.Drawing.Size(48, 26);
            this.Help_CloseGrpBox.Controls.Add(this.HelpLabel_button);
            this.Help_CloseGrpBox.Controls.Add(this.CloseLabel_Button);
            this.helpFeatureButton.Visible = false;
            this.helpFeatureButton.Click += new System.EventHandler(this.helpFeatureButton_Click);
            this.closeFeatureButton.Visible = false;
            this.closeFeatureButton.Click += new System.EventHandler(this.closeFeatureButton_Click);
            this.featureBaseHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.featureBaseHeader.Size = new System.Drawing.Size(403, 26);
            this.featureBaseHeader.Visible = false;
            this.featureBaseHeader.Controls.Add(this.featureBaseTitle);
            this.featureBaseHeader.Controls.Add(this.FeatureImgPicBox);
            this.featureBaseHeader.Controls.Add(this.subFeatureLabel);
            this.featureBaseHeader.Controls.Add(this.Help_CloseGrpBox);
            this.featureBaseHeader.Controls.Add(this.helpFeatureButton);
            this.featureBaseHeader.Controls.Add(this.closeFeatureButton);
            this.featureBasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dummyfeaturepanel.Size = new System.Drawing.Size(403, 400);
            this.dummyfeaturepanel.ClientArea.Controls.Add(this.featureBasePanel);
            this.dummyfeaturepanel.ClientArea.Controls.Add(this.featureBaseHeader);
            //
            // the attachments' context menu
            //
            this.openToolStripMenuItem.Text = "Open";
            this.removeToolStripMenuItem.Text = "Remove";
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.openToolStripMenuItem, this.removeToolStripMenuItem });
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            //
            // CADDocumentBase
            //
            this.ultraToolTipManager1.ContainingControl = this;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.dummyfeaturepanel);
            this.Controls.Add(this.drarinixAttachmentstabListView);
            this.Controls.Add(this._DocumentBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._DocumentBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._DocumentBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._DocumentBase_Toolbars_Dock_Area_Bottom);
            this.Name = "CADDocumentBase";
            this.Load += new System.EventHandler(this.CADDocumentBase_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // A document that was never prepared (PreProcessDocument docks the display) still owns
            // its display control; it is disposed here, not left to the finalizer.
            if (disposing && DisplayControl != null && DisplayControl.Parent == null && !DisplayControl.IsDisposed)
            {
                DisplayControl.Dispose();
            }
            if (ApplicationSubToolbarsManager != null)
            {
                ApplicationSubToolbarsManager.ToolClick -= new ToolClickEventHandler(displayToolbarsManager_ToolClick);
            }
            this.Load -= new EventHandler(CADDocumentBase_Load);
            
            base.Dispose(disposing);
        }
        #endregion

    }
}
