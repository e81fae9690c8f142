namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXMeasure));
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab t_Distance = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab t_Edge = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab t_Mass = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab t_UserActionLabelTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance128 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.measureDistanceBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.distInfoCreatDimBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.measureInfoGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel3 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.EdgeInfoBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.edgeInfoCreatDimBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.MeasuredistanceHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.massMeasureBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.massGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.massMeasureHeaderlbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel4 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.UserActionLblBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.UserActionLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.measureDistanceBGPanel.ClientArea.SuspendLayout();
            this.measureDistanceBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measureInfoGrid)).BeginInit();
            this.gridContextMenu.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.EdgeInfoBGPanel.ClientArea.SuspendLayout();
            this.EdgeInfoBGPanel.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.massMeasureBGPanel.ClientArea.SuspendLayout();
            this.massMeasureBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.massGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.UserActionLblBGPanel.ClientArea.SuspendLayout();
            this.UserActionLblBGPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.ClientArea.Controls.Add(this.ultraTabControl1);
            this.myDialog.Size = new System.Drawing.Size(204, 140);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-6434, -17);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-6419, -17);
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(-6529, 3);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.measureDistanceBGPanel);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(202, 139);
            // 
            // measureDistanceBGPanel
            // 
            appearance23.BackColor = System.Drawing.Color.White;
            this.measureDistanceBGPanel.Appearance = appearance23;
            this.measureDistanceBGPanel.AutoSize = true;
            this.measureDistanceBGPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.measureDistanceBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // measureDistanceBGPanel.ClientArea
            // 
            this.measureDistanceBGPanel.ClientArea.Controls.Add(this.distInfoCreatDimBtn);
            this.measureDistanceBGPanel.ClientArea.Controls.Add(this.measureInfoGrid);
            this.measureDistanceBGPanel.ClientArea.Controls.Add(this.drarinixLabel1);
            this.measureDistanceBGPanel.ClientArea.Controls.Add(this.drarinixLabel3);
            this.measureDistanceBGPanel.Location = new System.Drawing.Point(0, 0);
            this.measureDistanceBGPanel.Margin = new System.Windows.Forms.Padding(0);
            this.measureDistanceBGPanel.Name = "measureDistanceBGPanel";
            this.measureDistanceBGPanel.Size = new System.Drawing.Size(202, 139);
            this.measureDistanceBGPanel.TabIndex = 149;
            // 
            // distInfoCreatDimBtn
            // 
            appearance24.BackColor = System.Drawing.Color.Transparent;
            appearance24.BorderColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 185 ) ) ) ), ( (int) ( ( (byte) ( 185 ) ) ) ), ( (int) ( ( (byte) ( 159 ) ) ) ));
            this.distInfoCreatDimBtn.Appearance = appearance24;
            this.distInfoCreatDimBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.distInfoCreatDimBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ));
            appearance44.BackColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 193 ) ) ) ), ( (int) ( ( (byte) ( 210 ) ) ) ), ( (int) ( ( (byte) ( 238 ) ) ) ));
            appearance44.BorderColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 127 ) ) ) ), ( (int) ( ( (byte) ( 157 ) ) ) ), ( (int) ( ( (byte) ( 185 ) ) ) ));
            this.distInfoCreatDimBtn.HotTrackAppearance = appearance44;
            this.distInfoCreatDimBtn.Location = new System.Drawing.Point(25, 112);
            this.distInfoCreatDimBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.distInfoCreatDimBtn.Name = "distInfoCreatDimBtn";
            appearance69.BackColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 123 ) ) ) ), ( (int) ( ( (byte) ( 159 ) ) ) ), ( (int) ( ( (byte) ( 219 ) ) ) ));
            appearance69.BorderColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 127 ) ) ) ), ( (int) ( ( (byte) ( 157 ) ) ) ), ( (int) ( ( (byte) ( 185 ) ) ) ));
            this.distInfoCreatDimBtn.PressedAppearance = appearance69;
            this.distInfoCreatDimBtn.ShowFocusRect = false;
            this.distInfoCreatDimBtn.ShowOutline = false;
            this.distInfoCreatDimBtn.Size = new System.Drawing.Size(153, 23);
            this.distInfoCreatDimBtn.TabIndex = 154;
            this.distInfoCreatDimBtn.Text = "Create &Dimension";
            this.distInfoCreatDimBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.distInfoCreatDimBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.distInfoCreatDimBtn.Click += new System.EventHandler(this.distInfoCreatDimBtn_Click);
            // 
            // measureInfoGrid
            // 
            this.measureInfoGrid.ContextMenuStrip = this.gridContextMenu;
            appearance70.BackColor = System.Drawing.Color.White;
            this.measureInfoGrid.DisplayLayout.Appearance = appearance70;
            this.measureInfoGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            appearance74.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            ultraGridBand2.Override.CellAppearance = appearance74;
            appearance71.ForeColor = System.Drawing.Color.Azure;
            ultraGridBand2.Override.HeaderAppearance = appearance71;
            this.measureInfoGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.measureInfoGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.measureInfoGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.measureInfoGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance72.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.measureInfoGrid.DisplayLayout.Override.ActiveCellAppearance = appearance72;
            appearance79.BackColor = System.Drawing.SystemColors.Highlight;
            appearance79.ForeColor = System.Drawing.Color.White;
            this.measureInfoGrid.DisplayLayout.Override.ActiveRowAppearance = appearance79;
            this.measureInfoGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.measureInfoGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.measureInfoGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.measureInfoGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance73.BackColor = System.Drawing.Color.White;
            appearance73.BackColor2 = System.Drawing.Color.White;
            appearance73.FontData.BoldAsString = "False";
            appearance73.FontData.Name = "Tahoma";
            appearance73.FontData.SizeInPoints = 8F;
            this.measureInfoGrid.DisplayLayout.Override.CellAppearance = appearance73;
            this.measureInfoGrid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance75.BackColor = System.Drawing.Color.SlateGray;
            appearance75.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance75.BorderColor = System.Drawing.Color.Snow;
            appearance75.FontData.BoldAsString = "True";
            appearance75.FontData.Name = "Tahoma";
            appearance75.FontData.SizeInPoints = 8F;
            appearance75.ForeColor = System.Drawing.Color.White;
            appearance75.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.measureInfoGrid.DisplayLayout.Override.HeaderAppearance = appearance75;
            this.measureInfoGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance26.BackColor = System.Drawing.Color.Transparent;
            appearance26.BackColor2 = System.Drawing.Color.Transparent;
            appearance26.FontData.BoldAsString = "True";
            appearance26.FontData.Name = "Tahoma";
            this.measureInfoGrid.DisplayLayout.Override.RowAppearance = appearance26;
            this.measureInfoGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.measureInfoGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.measureInfoGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.measureInfoGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.measureInfoGrid.Location = new System.Drawing.Point(-1, 1);
            this.measureInfoGrid.Name = "measureInfoGrid";
            this.measureInfoGrid.Size = new System.Drawing.Size(208, 110);
            this.measureInfoGrid.TabIndex = 97;
            this.measureInfoGrid.Visible = false;
            this.measureInfoGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.measureInfoGrid_ClickCellButton);
            this.measureInfoGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.measureInfoGrid_InitializeLayout);
            this.measureInfoGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.measureInfoGrid_CellChange);
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.copyAllToolStripMenuItem});
            this.gridContextMenu.Name = "contextMenuStrip1";
            this.gridContextMenu.Size = new System.Drawing.Size(127, 60);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = ( (System.Drawing.Image) ( resources.GetObject("copyToolStripMenuItem.Image") ) );
            this.copyToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(126, 28);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // copyAllToolStripMenuItem
            // 
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(126, 28);
            this.copyAllToolStripMenuItem.Text = "Copy &All";
            this.copyAllToolStripMenuItem.Click += new System.EventHandler(this.copyAllToolStripMenuItem_Click);
            // 
            // drarinixLabel1
            // 
            appearance52.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance52.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance52.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassBottom50;
            appearance52.ForeColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 0 ) ) ) ), ( (int) ( ( (byte) ( 70 ) ) ) ), ( (int) ( ( (byte) ( 213 ) ) ) ));
            appearance52.TextHAlignAsString = "Left";
            appearance52.TextVAlignAsString = "Middle";
            this.drarinixLabel1.Appearance = appearance52;
            this.drarinixLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ));
            this.drarinixLabel1.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel1.Name = "drarinixLabel1";
            this.drarinixLabel1.Size = new System.Drawing.Size(210, 19);
            this.drarinixLabel1.TabIndex = 33;
            this.drarinixLabel1.Text = "Distance / Angle";
            this.drarinixLabel1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixLabel1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixLabel1.Visible = false;
            // 
            // drarinixLabel3
            // 
            appearance53.BackColor = System.Drawing.Color.Transparent;
            appearance53.BackColor2 = System.Drawing.Color.Transparent;
            appearance53.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop20Bright;
            appearance53.ForeColor = System.Drawing.Color.Gray;
            appearance53.TextHAlignAsString = "Center";
            appearance53.TextVAlignAsString = "Middle";
            this.drarinixLabel3.Appearance = appearance53;
            this.drarinixLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drarinixLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ));
            this.drarinixLabel3.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel3.Name = "drarinixLabel3";
            this.drarinixLabel3.Size = new System.Drawing.Size(210, 139);
            this.drarinixLabel3.TabIndex = 153;
            this.drarinixLabel3.Text = "Select Entities to measure";
            this.drarinixLabel3.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixLabel3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.EdgeInfoBGPanel);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(202, 139);
            // 
            // EdgeInfoBGPanel
            // 
            appearance63.BackColor = System.Drawing.Color.White;
            this.EdgeInfoBGPanel.Appearance = appearance63;
            this.EdgeInfoBGPanel.AutoSize = true;
            this.EdgeInfoBGPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.EdgeInfoBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // EdgeInfoBGPanel.ClientArea
            // 
            this.EdgeInfoBGPanel.ClientArea.Controls.Add(this.edgeInfoCreatDimBtn);
            this.EdgeInfoBGPanel.ClientArea.Controls.Add(this.MeasuredistanceHeaderLabel);
            this.EdgeInfoBGPanel.ClientArea.Controls.Add(this.drarinixLabel2);
            this.EdgeInfoBGPanel.Location = new System.Drawing.Point(0, 0);
            this.EdgeInfoBGPanel.Margin = new System.Windows.Forms.Padding(0);
            this.EdgeInfoBGPanel.Name = "EdgeInfoBGPanel";
            this.EdgeInfoBGPanel.Size = new System.Drawing.Size(202, 138);
            this.EdgeInfoBGPanel.TabIndex = 148;
            // 
            // edgeInfoCreatDimBtn
            // 
            appearance65.BackColor = System.Drawing.Color.Transparent;
            appearance65.BorderColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 185 ) ) ) ), ( (int) ( ( (byte) ( 185 ) ) ) ), ( (int) ( ( (byte) ( 159 ) ) ) ));
            this.edgeInfoCreatDimBtn.Appearance = appearance65;
            this.edgeInfoCreatDimBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.edgeInfoCreatDimBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ));
            appearance66.BackColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 193 ) ) ) ), ( (int) ( ( (byte) ( 210 ) ) ) ), ( (int) ( ( (byte) ( 238 ) ) ) ));
            appearance66.BorderColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 127 ) ) ) ), ( (int) ( ( (byte) ( 157 ) ) ) ), ( (int) ( ( (byte) ( 185 ) ) ) ));
            this.edgeInfoCreatDimBtn.HotTrackAppearance = appearance66;
            this.edgeInfoCreatDimBtn.Location = new System.Drawing.Point(25, 18);
            this.edgeInfoCreatDimBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edgeInfoCreatDimBtn.Name = "edgeInfoCreatDimBtn";
            appearance68.BackColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 123 ) ) ) ), ( (int) ( ( (byte) ( 159 ) ) ) ), ( (int) ( ( (byte) ( 219 ) ) ) ));
            appearance68.BorderColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 127 ) ) ) ), ( (int) ( ( (byte) ( 157 ) ) ) ), ( (int) ( ( (byte) ( 185 ) ) ) ));
            this.edgeInfoCreatDimBtn.PressedAppearance = appearance68;
            this.edgeInfoCreatDimBtn.ShowFocusRect = false;
            this.edgeInfoCreatDimBtn.ShowOutline = false;
            this.edgeInfoCreatDimBtn.Size = new System.Drawing.Size(153, 23);
            this.edgeInfoCreatDimBtn.TabIndex = 155;
            this.edgeInfoCreatDimBtn.Text = "Create &Dimension";
            this.edgeInfoCreatDimBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.edgeInfoCreatDimBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.edgeInfoCreatDimBtn.Visible = false;
            this.edgeInfoCreatDimBtn.Click += new System.EventHandler(this.edgeInfoCreatDimBtn_Click);
            // 
            // MeasuredistanceHeaderLabel
            // 
            appearance67.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance67.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance67.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassBottom50;
            appearance67.ForeColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 0 ) ) ) ), ( (int) ( ( (byte) ( 70 ) ) ) ), ( (int) ( ( (byte) ( 213 ) ) ) ));
            appearance67.TextHAlignAsString = "Left";
            appearance67.TextVAlignAsString = "Middle";
            this.MeasuredistanceHeaderLabel.Appearance = appearance67;
            this.MeasuredistanceHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MeasuredistanceHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ));
            this.MeasuredistanceHeaderLabel.Location = new System.Drawing.Point(0, 60);
            this.MeasuredistanceHeaderLabel.Name = "MeasuredistanceHeaderLabel";
            this.MeasuredistanceHeaderLabel.Size = new System.Drawing.Size(181, 19);
            this.MeasuredistanceHeaderLabel.TabIndex = 33;
            this.MeasuredistanceHeaderLabel.Text = "Edge";
            this.MeasuredistanceHeaderLabel.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.MeasuredistanceHeaderLabel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.MeasuredistanceHeaderLabel.Visible = false;
            // 
            // drarinixLabel2
            // 
            appearance76.BackColor = System.Drawing.Color.Transparent;
            appearance76.BackColor2 = System.Drawing.Color.Transparent;
            appearance76.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop20Bright;
            appearance76.ForeColor = System.Drawing.Color.Gray;
            appearance76.TextHAlignAsString = "Center";
            appearance76.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance76;
            this.drarinixLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ));
            this.drarinixLabel2.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(181, 60);
            this.drarinixLabel2.TabIndex = 152;
            this.drarinixLabel2.Text = "Select an Edge";
            this.drarinixLabel2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixLabel2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.massMeasureBGPanel);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(202, 139);
            // 
            // massMeasureBGPanel
            // 
            appearance28.BackColor = System.Drawing.Color.White;
            this.massMeasureBGPanel.Appearance = appearance28;
            this.massMeasureBGPanel.AutoSize = true;
            this.massMeasureBGPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.massMeasureBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // massMeasureBGPanel.ClientArea
            // 
            this.massMeasureBGPanel.ClientArea.Controls.Add(this.massGrid);
            this.massMeasureBGPanel.ClientArea.Controls.Add(this.massMeasureHeaderlbl);
            this.massMeasureBGPanel.ClientArea.Controls.Add(this.drarinixLabel4);
            this.massMeasureBGPanel.Location = new System.Drawing.Point(0, 0);
            this.massMeasureBGPanel.Margin = new System.Windows.Forms.Padding(0);
            this.massMeasureBGPanel.Name = "massMeasureBGPanel";
            this.massMeasureBGPanel.Size = new System.Drawing.Size(202, 139);
            this.massMeasureBGPanel.TabIndex = 149;
            // 
            // massGrid
            // 
            this.massGrid.ContextMenuStrip = this.gridContextMenu;
            appearance86.BackColor = System.Drawing.Color.White;
            this.massGrid.DisplayLayout.Appearance = appearance86;
            this.massGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridBand3.ColHeadersVisible = false;
            ultraGridBand3.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Free;
            appearance77.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            ultraGridBand3.Override.CellAppearance = appearance77;
            appearance78.ForeColor = System.Drawing.Color.Azure;
            ultraGridBand3.Override.HeaderAppearance = appearance78;
            this.massGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.massGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.massGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.massGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance80.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.massGrid.DisplayLayout.Override.ActiveCellAppearance = appearance80;
            appearance82.BackColor = System.Drawing.SystemColors.Highlight;
            appearance82.ForeColor = System.Drawing.Color.White;
            this.massGrid.DisplayLayout.Override.ActiveRowAppearance = appearance82;
            this.massGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.massGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.massGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.massGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance83.BackColor = System.Drawing.Color.White;
            appearance83.BackColor2 = System.Drawing.Color.White;
            appearance83.FontData.BoldAsString = "False";
            appearance83.FontData.Name = "Calibri";
            appearance83.FontData.SizeInPoints = 8.75F;
            this.massGrid.DisplayLayout.Override.CellAppearance = appearance83;
            this.massGrid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            this.massGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
            appearance84.BackColor = System.Drawing.Color.SlateGray;
            appearance84.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance84.BorderColor = System.Drawing.Color.Snow;
            appearance84.FontData.BoldAsString = "True";
            appearance84.FontData.Name = "Tahoma";
            appearance84.FontData.SizeInPoints = 8F;
            appearance84.ForeColor = System.Drawing.Color.White;
            appearance84.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.massGrid.DisplayLayout.Override.HeaderAppearance = appearance84;
            this.massGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance81.BackColor = System.Drawing.Color.Transparent;
            appearance81.BackColor2 = System.Drawing.Color.Transparent;
            appearance81.FontData.BoldAsString = "True";
            appearance81.FontData.Name = "Tahoma";
            this.massGrid.DisplayLayout.Override.RowAppearance = appearance81;
            this.massGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.massGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.massGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.massGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.massGrid.Location = new System.Drawing.Point(-1, 0);
            this.massGrid.Name = "massGrid";
            this.massGrid.Size = new System.Drawing.Size(295, 138);
            this.massGrid.TabIndex = 97;
            this.massGrid.Click += new System.EventHandler(this.massGrid_Click);
            this.massGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.massGrid_ClickCell);
            this.massGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.massGrid_InitializeLayout);
            // 
            // massMeasureHeaderlbl
            // 
            this.massMeasureHeaderlbl.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            appearance85.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance85.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance85.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassBottom50;
            appearance85.ForeColor = System.Drawing.Color.FromArgb(( (int) ( ( (byte) ( 0 ) ) ) ), ( (int) ( ( (byte) ( 70 ) ) ) ), ( (int) ( ( (byte) ( 213 ) ) ) ));
            appearance85.TextHAlignAsString = "Left";
            appearance85.TextVAlignAsString = "Middle";
            this.massMeasureHeaderlbl.Appearance = appearance85;
            this.massMeasureHeaderlbl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ));
            this.massMeasureHeaderlbl.Location = new System.Drawing.Point(1, 0);
            this.massMeasureHeaderlbl.Name = "massMeasureHeaderlbl";
            this.massMeasureHeaderlbl.Size = new System.Drawing.Size(200, 19);
            this.massMeasureHeaderlbl.TabIndex = 33;
            this.massMeasureHeaderlbl.Text = "Mass";
            this.massMeasureHeaderlbl.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.massMeasureHeaderlbl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.massMeasureHeaderlbl.Visible = false;
            // 
            // drarinixLabel4
            // 
            appearance128.BackColor = System.Drawing.Color.Transparent;
            appearance128.BackColor2 = System.Drawing.Color.Transparent;
            appearance128.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop20Bright;
            appearance128.ForeColor = System.Drawing.Color.Gray;
            appearance128.TextHAlignAsString = "Center";
            appearance128.TextVAlignAsString = "Middle";
            this.drarinixLabel4.Appearance = appearance128;
            this.drarinixLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drarinixLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ));
            this.drarinixLabel4.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel4.Name = "drarinixLabel4";
            this.drarinixLabel4.Size = new System.Drawing.Size(202, 139);
            this.drarinixLabel4.TabIndex = 153;
            this.drarinixLabel4.Text = "Select a Body";
            this.drarinixLabel4.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixLabel4.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Location = new System.Drawing.Point(1, 0);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(202, 139);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.WindowsXPCommandArea;
            this.ultraTabControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ultraTabControl1.TabIndex = 4;
            t_Distance.Key = "Distance";
            t_Distance.TabPage = this.ultraTabPageControl1;
            t_Distance.Text = "Distance";
            t_Edge.TabPage = this.ultraTabPageControl2;
            t_Edge.Text = "Edge";
            t_Edge.Key = "Edge";
            t_Mass.Key = "Mass";
            t_Mass.TabPage = this.ultraTabPageControl3;
            t_Mass.Text = "Mass";
            t_UserActionLabelTab.TabPage = this.ultraTabPageControl4;
            t_UserActionLabelTab.Text = "UserActionLabelTab";
            t_UserActionLabelTab.Key = "UserActionLabelTab";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            t_Distance,
            t_Edge,
            t_Mass,
            t_UserActionLabelTab});
            this.ultraTabControl1.SelectedTabChanged 
            += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(202, 139);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.UserActionLblBGPanel);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(202, 139);
            // 
            // UserActionLblBGPanel
            // 
            this.UserActionLblBGPanel.AutoSize = true;
            this.UserActionLblBGPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // UserActionLblBGPanel.ClientArea
            // 
            this.UserActionLblBGPanel.ClientArea.Controls.Add(this.UserActionLabel);
            this.UserActionLblBGPanel.Location = new System.Drawing.Point(0, 0);
            this.UserActionLblBGPanel.Name = "UserActionLblBGPanel";
            this.UserActionLblBGPanel.Size = new System.Drawing.Size(202, 138);
            this.UserActionLblBGPanel.TabIndex = 1;
            // 
            // UserActionLabel
            // 
            appearance33.TextHAlignAsString = "Center";
            appearance33.TextVAlignAsString = "Middle";
            appearance33.ForeColor = System.Drawing.Color.Gray;
            this.UserActionLabel.Appearance = appearance33;
            this.UserActionLabel.Location = new System.Drawing.Point(0, 0);
            this.UserActionLabel.Name = "UserActionLabel";
            this.UserActionLabel.Size = new System.Drawing.Size(202, 57);
            this.UserActionLabel.TabIndex = 0;
            this.UserActionLabel.Text = "Test";
            // 
            // DRARINIXMeasure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DRARINIXMeasure";
            this.Size = new System.Drawing.Size(204, 140);
            this.Controls.SetChildIndex(this.myDialog, 0);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ResumeLayout(false);
            this.myDialog.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            this.measureDistanceBGPanel.ClientArea.ResumeLayout(false);
            this.measureDistanceBGPanel.ResumeLayout(false);
            this.measureDistanceBGPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measureInfoGrid)).EndInit();
            this.gridContextMenu.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            this.EdgeInfoBGPanel.ClientArea.ResumeLayout(false);
            this.EdgeInfoBGPanel.ResumeLayout(false);
            this.EdgeInfoBGPanel.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            this.massMeasureBGPanel.ClientArea.ResumeLayout(false);
            this.massMeasureBGPanel.ResumeLayout(false);
            this.massMeasureBGPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.massGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            this.UserActionLblBGPanel.ClientArea.ResumeLayout(false);
            this.UserActionLblBGPanel.ResumeLayout(false);
            this.UserActionLblBGPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
