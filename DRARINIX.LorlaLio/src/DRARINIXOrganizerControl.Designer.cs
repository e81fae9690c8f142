namespace DRARINIX.LorlaLio
{
    partial class DRARINIXOrganizerControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool Expand_CollapseTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand/Collapse");
            Infragistics.Win.UltraWinToolbars.TextBoxTool FileOrganizerTool = new Infragistics.Win.UltraWinToolbars.TextBoxTool("File Organizer");
            Infragistics.Win.UltraWinToolbars.ButtonTool EditnametoolGridContextButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Group Name");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtontoolBuildingTemplatesButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete The Group");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Edit_Group = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Group Name");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Delete_Folder = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete The Group");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Expand_Collapse = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand/Collapse");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool TB_FileOrganizer = new Infragistics.Win.UltraWinToolbars.TextBoxTool("File Organizer");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIX.LorlaLio.DRARINIXOrganizerControl));
            this.m_fileOrganizerTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this._Panel1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.OrganizerImageList = new System.Windows.Forms.ImageList(this.components);
            this._Panel1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Panel1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Panel1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.m_contextmenu_imagelist = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_fileOrganizerTree)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_fileOrganizerTree
            // 
            this.m_fileOrganizerTree.AllowDrop = true;
            this.m_fileOrganizerTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_fileOrganizerTree.Location = new System.Drawing.Point(0, 0);
            this.m_fileOrganizerTree.Name = "m_fileOrganizerTree";
            this.m_fileOrganizerTree.Size = new System.Drawing.Size(210, 196);
            this.m_fileOrganizerTree.TabIndex = 0;
            this.m_fileOrganizerTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.m_fileOrganizerTree_AfterSelect);
            this.m_fileOrganizerTree.SelectionDragStart += new System.EventHandler(this.m_fileOrganizerTree_SelectionDragStart);
            this.m_fileOrganizerTree.DragLeave += new System.EventHandler(this.m_fileOrganizerTree_DragLeave);
            this.m_fileOrganizerTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_fileOrganizerTree_DragEnter);
            this.m_fileOrganizerTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_fileOrganizerTree_MouseDown);
            this.m_fileOrganizerTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_fileOrganizerTree_MouseUp);
            this.m_fileOrganizerTree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_fileOrganizerTree_MouseDoubleClick);
            this.m_fileOrganizerTree.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.m_fileOrganizerTree_BeforeExpand);
            this.m_fileOrganizerTree.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.m_fileOrganizerTree_AfterExpand);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Left);
            this.splitContainer.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Right);
            this.splitContainer.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Top);
            this.splitContainer.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Bottom);
            this.splitContainer.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.m_fileOrganizerTree);
            this.splitContainer.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer.Size = new System.Drawing.Size(210, 222);
            this.splitContainer.SplitterDistance = 25;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 6;
            // 
            // _Panel1_Toolbars_Dock_Area_Left
            // 
            this._Panel1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._Panel1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Panel1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 24);
            this._Panel1_Toolbars_Dock_Area_Left.Name = "_Panel1_Toolbars_Dock_Area_Left";
            this._Panel1_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 1);
            this._Panel1_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this.splitContainer.Panel1;
            this.ultraToolbarsManager1.ImageListSmall = this.OrganizerImageList;
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            FileOrganizerTool.InstancePropsInternal.Width = 100;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.FloatingLocation = new System.Drawing.Point(87, 210);
            ultraToolbar1.FloatingSize = new System.Drawing.Size(88, 68);
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.IsStockToolbar = false;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Text = "UltraToolbar1";
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Expand_CollapseTool,
            FileOrganizerTool,
            EditnametoolGridContextButtonTool,
            ButtontoolBuildingTemplatesButtonTool});
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance1.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
            this.ultraToolbarsManager1.ToolbarSettings.Appearance = appearance1;
            this.ultraToolbarsManager1.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.ultraToolbarsManager1.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            this.ultraToolbarsManager1.ToolbarSettings.PaddingRight = 3;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Edit_Group,
            Delete_Folder,
            Expand_Collapse,
            TB_FileOrganizer});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            Edit_Group.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            Edit_Group.SharedPropsInternal.Caption = "Change Map Location";
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            Delete_Folder.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            Delete_Folder.SharedPropsInternal.Caption = "Delete Mapped Folder";
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            Expand_Collapse.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            Expand_Collapse.SharedPropsInternal.Caption = "Expand/Collapse";
            appearance5.BackColor = System.Drawing.Color.White;
            TB_FileOrganizer.EditAppearance = appearance5;
            TB_FileOrganizer.MaxLength = 750;
            TB_FileOrganizer.SharedPropsInternal.Caption = "File Organizer ";
            TB_FileOrganizer.Text = "File Organizer";
            this.ultraToolbarsManager1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.AfterToolExitEditMode += new Infragistics.Win.UltraWinToolbars.AfterToolExitEditModeEventHandler(this.ultraToolbarsManager1_AfterToolExitEditMode);
            // 
            // OrganizerImageList
            // 
            this.OrganizerImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("OrganizerImageList.ImageStream")));
            this.OrganizerImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.OrganizerImageList.Images.SetKeyName(0, "add_down.GIF");
            this.OrganizerImageList.Images.SetKeyName(1, "del_down.GIF");
            // 
            // _Panel1_Toolbars_Dock_Area_Right
            // 
            this._Panel1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._Panel1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Panel1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(210, 24);
            this._Panel1_Toolbars_Dock_Area_Right.Name = "_Panel1_Toolbars_Dock_Area_Right";
            this._Panel1_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 1);
            this._Panel1_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _Panel1_Toolbars_Dock_Area_Top
            // 
            this._Panel1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._Panel1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Panel1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._Panel1_Toolbars_Dock_Area_Top.Name = "_Panel1_Toolbars_Dock_Area_Top";
            this._Panel1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(210, 24);
            this._Panel1_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _Panel1_Toolbars_Dock_Area_Bottom
            // 
            this._Panel1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._Panel1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Panel1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 25);
            this._Panel1_Toolbars_Dock_Area_Bottom.Name = "_Panel1_Toolbars_Dock_Area_Bottom";
            this._Panel1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(210, 0);
            this._Panel1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // m_contextmenu_imagelist
            // 
            this.m_contextmenu_imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_contextmenu_imagelist.ImageStream")));
            this.m_contextmenu_imagelist.TransparentColor = System.Drawing.Color.Transparent;
            this.m_contextmenu_imagelist.Images.SetKeyName(0, "View");
            this.m_contextmenu_imagelist.Images.SetKeyName(1, "Folder1");
            this.m_contextmenu_imagelist.Images.SetKeyName(2, "Folder2");
            this.m_contextmenu_imagelist.Images.SetKeyName(3, "Folder3");
            // 
            // DRARINIXOrganizerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer);
            this.Name = "DRARINIXOrganizerControl";
            this.Size = new System.Drawing.Size(210, 222);
            ((System.ComponentModel.ISupportInitialize)(this.m_fileOrganizerTree)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Infragistics.Win.IGControls.IGContextMenu contextMenu1;
        private Infragistics.Win.UltraWinTree.UltraTree m_fileOrganizerTree;
        private System.Windows.Forms.SplitContainer splitContainer;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ImageList OrganizerImageList;
        private System.Windows.Forms.ImageList m_contextmenu_imagelist;

    }
}
