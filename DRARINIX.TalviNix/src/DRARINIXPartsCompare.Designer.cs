namespace DRARINIX.TalviNix
{
    partial class DRARINIXPartsCompare
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXPartsCompare));
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixGeomwithGeomBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixPart2GroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixGroupBox5 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.trackBarPart2 = new DRARINIX.LorlaLio.DRARINIXSliderControl();
            this.drarinixLabel4 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraPart2ColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.drarinixPart1GroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixGroupBox6 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.trackBarPart1 = new DRARINIX.LorlaLio.DRARINIXSliderControl();
            this.drarinixLabel3 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraPar1ColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixPartsCompareBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.drarinixGroupBox7 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.CloudDensityRecomputeBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixCloudPointDisplayDensityRadioButton = new DRARINIX.LorlaLio.DRARINIXRadioButton();
            this.acceptableGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.excelExportBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ptCountLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel5 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixPartsCompareHeader = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixCloudGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.l_unitLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.g_unitLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.l_textBox = new DRARINIX.LorlaLio.DRARINIXTextBox();
            this.g_textBox = new DRARINIX.LorlaLio.DRARINIXTextBox();
            this.drarinixCloudDensityGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixLabel8 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ClouddensityColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.drarinixGroupBox8 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.trackBar1 = new DRARINIX.LorlaLio.DRARINIXSliderControl();
            this.drarinixToolTip1 = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.drarinixTabControl1 = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.myDialog.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.drarinixGeomwithGeomBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixPart2GroupBox)).BeginInit();
            this.drarinixPart2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox5)).BeginInit();
            this.drarinixGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraPart2ColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixPart1GroupBox)).BeginInit();
            this.drarinixPart1GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox6)).BeginInit();
            this.drarinixGroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraPar1ColorPicker)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.drarinixPartsCompareBGPanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox7)).BeginInit();
            this.drarinixGroupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixCloudPointDisplayDensityRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptableGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixCloudGroupBox)).BeginInit();
            this.drarinixCloudGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.l_textBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.g_textBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixCloudDensityGroupBox)).BeginInit();
            this.drarinixCloudDensityGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClouddensityColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox8)).BeginInit();
            this.drarinixGroupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).BeginInit();
            this.drarinixTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.ClientArea.Controls.Add(this.drarinixTabControl1);
            this.myDialog.ClientArea.Controls.Add(this.drarinixPartsCompareHeader);
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance1.FontData.BoldAsString = "True";
            this.myDialog.Appearance = appearance1;
            this.myDialog.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.myDialog.Text = "Parts Compare";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.drarinixTabControl1, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.drarinixPartsCompareHeader, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-619, 1);
            this.Ok.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Ok.Size = new System.Drawing.Size(19, 19);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(202, 1);
            this.Cancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Cancel.Size = new System.Drawing.Size(19, 19);
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(179, 0);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.drarinixGeomwithGeomBGPanel);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(264, 292);
            // 
            // drarinixGeomwithGeomBGPanel
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            this.drarinixGeomwithGeomBGPanel.Appearance = appearance2;
            this.drarinixGeomwithGeomBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.drarinixGeomwithGeomBGPanel.ClientArea.Controls.Add(this.drarinixPart2GroupBox);
            this.drarinixGeomwithGeomBGPanel.ClientArea.Controls.Add(this.drarinixPart1GroupBox);
            this.drarinixGeomwithGeomBGPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixGeomwithGeomBGPanel.Name = "drarinixGeomwithGeomBGPanel";
            this.drarinixGeomwithGeomBGPanel.Size = new System.Drawing.Size(264, 292);
            this.drarinixGeomwithGeomBGPanel.TabIndex = 3;
            // 
            // drarinixPart2GroupBox
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.drarinixPart2GroupBox.Appearance = appearance3;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance4.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixPart2GroupBox.ContentAreaAppearance = appearance4;
            this.drarinixPart2GroupBox.Controls.Add(this.drarinixGroupBox5);
            this.drarinixPart2GroupBox.Controls.Add(this.drarinixLabel4);
            this.drarinixPart2GroupBox.Controls.Add(this.ultraPart2ColorPicker);
            this.drarinixPart2GroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixPart2GroupBox.HeaderAppearance = appearance5;
            this.drarinixPart2GroupBox.Location = new System.Drawing.Point(5, 97);
            this.drarinixPart2GroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixPart2GroupBox.Name = "drarinixPart2GroupBox";
            this.drarinixPart2GroupBox.Size = new System.Drawing.Size(191, 97);
            this.drarinixPart2GroupBox.TabIndex = 25;
            this.drarinixPart2GroupBox.Text = "Part2";
            this.drarinixPart2GroupBox.WrapText = false;
            this.drarinixPart2GroupBox.MouseEnter += new System.EventHandler(this.drarinixPart2GroupBox_MouseEnter);
            // 
            // drarinixGroupBox5
            // 
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance6.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox5.ContentAreaAppearance = appearance6;
            this.drarinixGroupBox5.Controls.Add(this.trackBarPart2);
            appearance7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox5.HeaderAppearance = appearance7;
            this.drarinixGroupBox5.Location = new System.Drawing.Point(8, 40);
            this.drarinixGroupBox5.Name = "drarinixGroupBox5";
            this.drarinixGroupBox5.Size = new System.Drawing.Size(177, 50);
            this.drarinixGroupBox5.TabIndex = 27;
            this.drarinixGroupBox5.Text = "Transparency";
            // 
            // trackBarPart2
            // 
            this.trackBarPart2.Location = new System.Drawing.Point(4, 16);
            this.trackBarPart2.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarPart2.Maximum = 100D;
            this.trackBarPart2.Minimum = 0D;
            this.trackBarPart2.Name = "trackBarPart2";
            this.trackBarPart2.Size = new System.Drawing.Size(172, 25);
            this.trackBarPart2.TabIndex = 28;
            this.trackBarPart2.Value = 60D;
            this.trackBarPart2.MouseLeave += new System.EventHandler(this.trackBarPart2_MouseLeave);
            this.trackBarPart2.Scroll += new System.EventHandler(this.trackBarPart2_Scroll);
            // 
            // drarinixLabel4
            // 
            appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance8.TextVAlignAsString = "Middle";
            this.drarinixLabel4.Appearance = appearance8;
            this.drarinixLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel4.Location = new System.Drawing.Point(8, 16);
            this.drarinixLabel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixLabel4.Name = "drarinixLabel4";
            this.drarinixLabel4.Size = new System.Drawing.Size(39, 16);
            this.drarinixLabel4.TabIndex = 9;
            this.drarinixLabel4.Text = "&Color:";
            // 
            // ultraPart2ColorPicker
            // 
            this.ultraPart2ColorPicker.Color = System.Drawing.SystemColors.Control;
            this.ultraPart2ColorPicker.DefaultColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ultraPart2ColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.ultraPart2ColorPicker.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraPart2ColorPicker.Location = new System.Drawing.Point(142, 16);
            this.ultraPart2ColorPicker.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraPart2ColorPicker.Name = "ultraPart2ColorPicker";
            this.ultraPart2ColorPicker.Size = new System.Drawing.Size(39, 21);
            this.ultraPart2ColorPicker.TabIndex = 2;
            this.ultraPart2ColorPicker.Text = "Control";
            this.ultraPart2ColorPicker.ColorChanged += new System.EventHandler(this.SecondPartColorChanged);
            // 
            // drarinixPart1GroupBox
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixPart1GroupBox.Appearance = appearance9;
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance10.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixPart1GroupBox.ContentAreaAppearance = appearance10;
            this.drarinixPart1GroupBox.Controls.Add(this.drarinixGroupBox6);
            this.drarinixPart1GroupBox.Controls.Add(this.drarinixLabel3);
            this.drarinixPart1GroupBox.Controls.Add(this.ultraPar1ColorPicker);
            this.drarinixPart1GroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixPart1GroupBox.HeaderAppearance = appearance11;
            this.drarinixPart1GroupBox.Location = new System.Drawing.Point(3, 1);
            this.drarinixPart1GroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixPart1GroupBox.Name = "drarinixPart1GroupBox";
            this.drarinixPart1GroupBox.Size = new System.Drawing.Size(193, 95);
            this.drarinixPart1GroupBox.TabIndex = 24;
            this.drarinixPart1GroupBox.Text = "Part1";
            this.drarinixPart1GroupBox.WrapText = false;
            this.drarinixPart1GroupBox.MouseEnter += new System.EventHandler(this.drarinixPart1GroupBox_MouseEnter);
            // 
            // drarinixGroupBox6
            // 
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance12.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox6.ContentAreaAppearance = appearance12;
            this.drarinixGroupBox6.Controls.Add(this.trackBarPart1);
            appearance13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox6.HeaderAppearance = appearance13;
            this.drarinixGroupBox6.Location = new System.Drawing.Point(8, 38);
            this.drarinixGroupBox6.Name = "drarinixGroupBox6";
            this.drarinixGroupBox6.Size = new System.Drawing.Size(177, 50);
            this.drarinixGroupBox6.TabIndex = 26;
            this.drarinixGroupBox6.Text = "Transparency";
            // 
            // trackBarPart1
            // 
            this.trackBarPart1.Location = new System.Drawing.Point(3, 17);
            this.trackBarPart1.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarPart1.Maximum = 100D;
            this.trackBarPart1.Minimum = 0D;
            this.trackBarPart1.Name = "trackBarPart1";
            this.trackBarPart1.Size = new System.Drawing.Size(172, 25);
            this.trackBarPart1.TabIndex = 0;
            this.trackBarPart1.Value = 30D;
            this.trackBarPart1.MouseLeave += new System.EventHandler(this.trackBarPart1_MouseLeave);
            this.trackBarPart1.Scroll += new System.EventHandler(this.trackBarPart1_Scroll);
            // 
            // drarinixLabel3
            // 
            appearance14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance14.TextVAlignAsString = "Middle";
            this.drarinixLabel3.Appearance = appearance14;
            this.drarinixLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel3.Location = new System.Drawing.Point(8, 18);
            this.drarinixLabel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixLabel3.Name = "drarinixLabel3";
            this.drarinixLabel3.Size = new System.Drawing.Size(43, 16);
            this.drarinixLabel3.TabIndex = 9;
            this.drarinixLabel3.Text = "Color:";
            // 
            // ultraPar1ColorPicker
            // 
            this.ultraPar1ColorPicker.Color = System.Drawing.SystemColors.Control;
            this.ultraPar1ColorPicker.DefaultColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ultraPar1ColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.ultraPar1ColorPicker.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraPar1ColorPicker.Location = new System.Drawing.Point(143, 16);
            this.ultraPar1ColorPicker.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraPar1ColorPicker.Name = "ultraPar1ColorPicker";
            this.ultraPar1ColorPicker.Size = new System.Drawing.Size(39, 21);
            this.ultraPar1ColorPicker.TabIndex = 0;
            this.ultraPar1ColorPicker.Text = "Control";
            this.ultraPar1ColorPicker.ColorChanged += new System.EventHandler(this.FirstPartColorChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.drarinixPartsCompareBGPanel);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(264, 292);
            // 
            // drarinixPartsCompareBGPanel
            // 
            appearance15.BackColor = System.Drawing.Color.White;
            appearance15.BackColor2 = System.Drawing.Color.White;
            this.drarinixPartsCompareBGPanel.Appearance = appearance15;
            this.drarinixPartsCompareBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.drarinixPartsCompareBGPanel.ClientArea.Controls.Add(this.splitContainer1);
            this.drarinixPartsCompareBGPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixPartsCompareBGPanel.Name = "drarinixPartsCompareBGPanel";
            this.drarinixPartsCompareBGPanel.Size = new System.Drawing.Size(264, 292);
            this.drarinixPartsCompareBGPanel.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(1, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.drarinixGroupBox7);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.acceptableGrid);
            this.splitContainer1.Panel2.Controls.Add(this.excelExportBtn);
            this.splitContainer1.Panel2.Controls.Add(this.ptCountLabel);
            this.splitContainer1.Panel2.Controls.Add(this.drarinixLabel5);
            this.splitContainer1.Panel2.Controls.Add(this.drarinixCloudGroupBox);
            this.splitContainer1.Panel2.Controls.Add(this.drarinixCloudDensityGroupBox);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitContainer1.Size = new System.Drawing.Size(262, 291);
            this.splitContainer1.SplitterDistance = 65;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 26;
            // 
            // drarinixGroupBox7
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox7.Appearance = appearance16;
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance17.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox7.ContentAreaAppearance = appearance17;
            this.drarinixGroupBox7.Controls.Add(this.CloudDensityRecomputeBtn);
            this.drarinixGroupBox7.Controls.Add(this.drarinixCloudPointDisplayDensityRadioButton);
            this.drarinixGroupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox7.HeaderAppearance = appearance18;
            this.drarinixGroupBox7.Location = new System.Drawing.Point(0, 0);
            this.drarinixGroupBox7.Name = "drarinixGroupBox7";
            this.drarinixGroupBox7.Size = new System.Drawing.Size(262, 65);
            this.drarinixGroupBox7.TabIndex = 26;
            this.drarinixGroupBox7.Text = "Point Density";
            // 
            // CloudDensityRecomputeBtn
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            this.CloudDensityRecomputeBtn.Appearance = appearance19;
            this.CloudDensityRecomputeBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.CloudDensityRecomputeBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.CloudDensityRecomputeBtn.HotTrackAppearance = appearance20;
            this.CloudDensityRecomputeBtn.Location = new System.Drawing.Point(10, 35);
            this.CloudDensityRecomputeBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CloudDensityRecomputeBtn.Name = "CloudDensityRecomputeBtn";
            appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.CloudDensityRecomputeBtn.PressedAppearance = appearance21;
            this.CloudDensityRecomputeBtn.ShowFocusRect = false;
            this.CloudDensityRecomputeBtn.ShowOutline = false;
            this.CloudDensityRecomputeBtn.Size = new System.Drawing.Size(244, 23);
            this.CloudDensityRecomputeBtn.TabIndex = 17;
            this.CloudDensityRecomputeBtn.Text = "&Recompute";
            this.CloudDensityRecomputeBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.CloudDensityRecomputeBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.CloudDensityRecomputeBtn.Click += new System.EventHandler(this.CloudDensityRecomputeBtn_Click);
            // 
            // drarinixCloudPointDisplayDensityRadioButton
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BackColor2 = System.Drawing.Color.Transparent;
            appearance22.BackColorDisabled = System.Drawing.Color.White;
            appearance22.BackColorDisabled2 = System.Drawing.Color.White;
            appearance22.FontData.Name = "Arial";
            this.drarinixCloudPointDisplayDensityRadioButton.Appearance = appearance22;
            this.drarinixCloudPointDisplayDensityRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.drarinixCloudPointDisplayDensityRadioButton.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.drarinixCloudPointDisplayDensityRadioButton.CheckedIndex = 1;
            appearance23.BackColor = System.Drawing.Color.Transparent;
            appearance23.BackColor2 = System.Drawing.Color.Transparent;
            appearance23.FontData.Name = "Arial";
            appearance23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixCloudPointDisplayDensityRadioButton.ItemAppearance = appearance23;
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "Coarse";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "Medium";
            valueListItem3.DataValue = "ValueListItem2";
            valueListItem3.DisplayText = "Fine";
            this.drarinixCloudPointDisplayDensityRadioButton.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.drarinixCloudPointDisplayDensityRadioButton.ItemSpacingHorizontal = 30;
            this.drarinixCloudPointDisplayDensityRadioButton.Location = new System.Drawing.Point(10, 16);
            this.drarinixCloudPointDisplayDensityRadioButton.Name = "drarinixCloudPointDisplayDensityRadioButton";
            this.drarinixCloudPointDisplayDensityRadioButton.Size = new System.Drawing.Size(238, 15);
            this.drarinixCloudPointDisplayDensityRadioButton.TabIndex = 2;
            this.drarinixCloudPointDisplayDensityRadioButton.Text = "Medium";
            this.drarinixCloudPointDisplayDensityRadioButton.TextIndentation = 5;
            this.drarinixCloudPointDisplayDensityRadioButton.UseAppStyling = false;
            this.drarinixCloudPointDisplayDensityRadioButton.ValueChanged += new System.EventHandler(this.drarinixCloudPointDisplayDensityRadioButton_ValueChanged);
            // 
            // acceptableGrid
            // 
            appearance24.BackColor = System.Drawing.Color.White;
            this.acceptableGrid.DisplayLayout.Appearance = appearance24;
            this.acceptableGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            appearance25.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            ultraGridBand1.Override.CellAppearance = appearance25;
            appearance26.ForeColor = System.Drawing.Color.Azure;
            ultraGridBand1.Override.HeaderAppearance = appearance26;
            this.acceptableGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.acceptableGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.acceptableGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.acceptableGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance27.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.acceptableGrid.DisplayLayout.Override.ActiveCellAppearance = appearance27;
            appearance28.BackColor = System.Drawing.SystemColors.Highlight;
            appearance28.ForeColor = System.Drawing.Color.White;
            this.acceptableGrid.DisplayLayout.Override.ActiveRowAppearance = appearance28;
            this.acceptableGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.acceptableGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.acceptableGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.acceptableGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance29.BackColor = System.Drawing.Color.White;
            appearance29.BackColor2 = System.Drawing.Color.White;
            appearance29.FontData.BoldAsString = "False";
            appearance29.FontData.Name = "Tahoma";
            appearance29.FontData.SizeInPoints = 8F;
            this.acceptableGrid.DisplayLayout.Override.CellAppearance = appearance29;
            this.acceptableGrid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance30.BackColor = System.Drawing.Color.SlateGray;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance30.BorderColor = System.Drawing.Color.Snow;
            appearance30.FontData.BoldAsString = "True";
            appearance30.FontData.Name = "Tahoma";
            appearance30.FontData.SizeInPoints = 8F;
            appearance30.ForeColor = System.Drawing.Color.White;
            appearance30.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.acceptableGrid.DisplayLayout.Override.HeaderAppearance = appearance30;
            this.acceptableGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance31.BackColor = System.Drawing.Color.Transparent;
            appearance31.BackColor2 = System.Drawing.Color.Transparent;
            appearance31.FontData.BoldAsString = "True";
            appearance31.FontData.Name = "Tahoma";
            this.acceptableGrid.DisplayLayout.Override.RowAppearance = appearance31;
            this.acceptableGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.acceptableGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.acceptableGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.acceptableGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.acceptableGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.acceptableGrid.Location = new System.Drawing.Point(0, 106);
            this.acceptableGrid.Name = "acceptableGrid";
            this.acceptableGrid.Size = new System.Drawing.Size(262, 86);
            this.acceptableGrid.TabIndex = 105;
            this.acceptableGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.acceptableGrid_ClickCellButton);
            this.acceptableGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.acceptableGrid_InitializeLayout);
            this.acceptableGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.acceptableGrid_CellChange);
            // 
            // excelExportBtn
            // 
            appearance32.BackColor = System.Drawing.Color.Transparent;
            appearance32.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance32.Image = resources.GetObject("appearance33.Image");
            this.excelExportBtn.Appearance = appearance32;
            this.excelExportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.excelExportBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance33.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.excelExportBtn.HotTrackAppearance = appearance33;
            this.excelExportBtn.Location = new System.Drawing.Point(184, 196);
            this.excelExportBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.excelExportBtn.Name = "excelExportBtn";
            appearance34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance34.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.excelExportBtn.PressedAppearance = appearance34;
            this.excelExportBtn.ShowFocusRect = false;
            this.excelExportBtn.ShowOutline = false;
            this.excelExportBtn.Size = new System.Drawing.Size(73, 23);
            this.excelExportBtn.TabIndex = 104;
            this.excelExportBtn.Text = "Save";
            this.excelExportBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.excelExportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.excelExportBtn.Click += new System.EventHandler(this.excelExportBtn_Click);
            // 
            // ptCountLabel
            // 
            appearance35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance35.TextVAlignAsString = "Middle";
            this.ptCountLabel.Appearance = appearance35;
            this.ptCountLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ptCountLabel.Location = new System.Drawing.Point(113, 198);
            this.ptCountLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ptCountLabel.Name = "ptCountLabel";
            this.ptCountLabel.Size = new System.Drawing.Size(59, 19);
            this.ptCountLabel.TabIndex = 103;
            // 
            // drarinixLabel5
            // 
            appearance36.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance36.TextVAlignAsString = "Middle";
            this.drarinixLabel5.Appearance = appearance36;
            this.drarinixLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel5.Location = new System.Drawing.Point(5, 197);
            this.drarinixLabel5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixLabel5.Name = "drarinixLabel5";
            this.drarinixLabel5.Size = new System.Drawing.Size(102, 21);
            this.drarinixLabel5.TabIndex = 102;
            this.drarinixLabel5.Text = "Total Point Count:";
            // 
            // drarinixPartsCompareHeader
            // 
            appearance50.BackColor = System.Drawing.Color.LightSlateGray;
            appearance50.BackColor2 = System.Drawing.Color.White;
            appearance50.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance50.TextHAlignAsString = "Center";
            appearance50.TextVAlignAsString = "Middle";
            this.drarinixPartsCompareHeader.Appearance = appearance50;
            this.drarinixPartsCompareHeader.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixPartsCompareHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixPartsCompareHeader.Location = new System.Drawing.Point(5, 197);
            this.drarinixPartsCompareHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixPartsCompareHeader.Name = "drarinixLabel5";
            this.drarinixPartsCompareHeader.Size = new System.Drawing.Size(102, 20);
            this.drarinixPartsCompareHeader.TabIndex = 102;
            this.drarinixPartsCompareHeader.Text = "Parts Compare";
            this.drarinixPartsCompareHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drarinixPartsCompareHeader_MouseDown);
            this.drarinixPartsCompareHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.drarinixPartsCompareHeader_MouseMove);
            this.drarinixPartsCompareHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.drarinixPartsCompareHeader_MouseUp);
            // 
            // drarinixCloudGroupBox
            // 
            appearance37.BackColor = System.Drawing.Color.Transparent;
            this.drarinixCloudGroupBox.Appearance = appearance37;
            appearance38.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance38.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixCloudGroupBox.ContentAreaAppearance = appearance38;
            this.drarinixCloudGroupBox.Controls.Add(this.drarinixLabel2);
            this.drarinixCloudGroupBox.Controls.Add(this.drarinixLabel1);
            this.drarinixCloudGroupBox.Controls.Add(this.l_unitLabel);
            this.drarinixCloudGroupBox.Controls.Add(this.g_unitLabel);
            this.drarinixCloudGroupBox.Controls.Add(this.l_textBox);
            this.drarinixCloudGroupBox.Controls.Add(this.g_textBox);
            this.drarinixCloudGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixCloudGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance39.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixCloudGroupBox.HeaderAppearance = appearance39;
            this.drarinixCloudGroupBox.Location = new System.Drawing.Point(0, 61);
            this.drarinixCloudGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixCloudGroupBox.Name = "drarinixCloudGroupBox";
            this.drarinixCloudGroupBox.Size = new System.Drawing.Size(262, 45);
            this.drarinixCloudGroupBox.TabIndex = 25;
            this.drarinixCloudGroupBox.Text = "Deviation";
            this.drarinixCloudGroupBox.Visible = false;
            this.drarinixCloudGroupBox.WrapText = false;
            // 
            // drarinixLabel2
            // 
            appearance40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance40.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance40;
            this.drarinixLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel2.Location = new System.Drawing.Point(136, 17);
            this.drarinixLabel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(62, 21);
            this.drarinixLabel2.TabIndex = 27;
            this.drarinixLabel2.Text = "Higher limit";
            // 
            // drarinixLabel1
            // 
            appearance41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance41.TextVAlignAsString = "Middle";
            this.drarinixLabel1.Appearance = appearance41;
            this.drarinixLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel1.Location = new System.Drawing.Point(7, 17);
            this.drarinixLabel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixLabel1.Name = "drarinixLabel1";
            this.drarinixLabel1.Size = new System.Drawing.Size(58, 21);
            this.drarinixLabel1.TabIndex = 26;
            this.drarinixLabel1.Text = "Lower limit";
            // 
            // l_unitLabel
            // 
            appearance42.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.l_unitLabel.Appearance = appearance42;
            this.l_unitLabel.AutoSize = true;
            this.l_unitLabel.Location = new System.Drawing.Point(33, 37);
            this.l_unitLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.l_unitLabel.Name = "l_unitLabel";
            this.l_unitLabel.Size = new System.Drawing.Size(0, 0);
            this.l_unitLabel.TabIndex = 24;
            this.l_unitLabel.Visible = false;
            // 
            // g_unitLabel
            // 
            appearance43.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.g_unitLabel.Appearance = appearance43;
            this.g_unitLabel.AutoSize = true;
            this.g_unitLabel.Location = new System.Drawing.Point(145, 39);
            this.g_unitLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.g_unitLabel.Name = "g_unitLabel";
            this.g_unitLabel.Size = new System.Drawing.Size(0, 0);
            this.g_unitLabel.TabIndex = 25;
            this.g_unitLabel.Visible = false;
            // 
            // l_textBox
            // 
            this.l_textBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.l_textBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.l_textBox.IsNumeric = false;
            this.l_textBox.Location = new System.Drawing.Point(69, 17);
            this.l_textBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.l_textBox.Name = "l_textBox";
            this.l_textBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.l_textBox.Size = new System.Drawing.Size(55, 21);
            this.l_textBox.TabIndex = 21;
            this.l_textBox.Text = "0.000001";
            this.l_textBox.WordWrap = false;
            this.l_textBox.AfterExitEditMode += new System.EventHandler(this.l_textBox_AfterExitEditMode);
            this.l_textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.l_textBox_KeyPress);
            // 
            // g_textBox
            // 
            this.g_textBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.g_textBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.g_textBox.IsNumeric = false;
            this.g_textBox.Location = new System.Drawing.Point(200, 17);
            this.g_textBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.g_textBox.Name = "g_textBox";
            this.g_textBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.g_textBox.Size = new System.Drawing.Size(55, 21);
            this.g_textBox.TabIndex = 22;
            this.g_textBox.Text = "0.0001";
            this.g_textBox.WordWrap = false;
            this.g_textBox.AfterExitEditMode += new System.EventHandler(this.g_textBox_AfterExitEditMode);
            this.g_textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.g_textBox_KeyPress);
            // 
            // drarinixCloudDensityGroupBox
            // 
            appearance44.BackColor = System.Drawing.Color.Transparent;
            this.drarinixCloudDensityGroupBox.Appearance = appearance44;
            appearance45.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance45.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixCloudDensityGroupBox.ContentAreaAppearance = appearance45;
            this.drarinixCloudDensityGroupBox.Controls.Add(this.drarinixLabel8);
            this.drarinixCloudDensityGroupBox.Controls.Add(this.ClouddensityColorPicker);
            this.drarinixCloudDensityGroupBox.Controls.Add(this.drarinixGroupBox8);
            this.drarinixCloudDensityGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixCloudDensityGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance46.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixCloudDensityGroupBox.HeaderAppearance = appearance46;
            this.drarinixCloudDensityGroupBox.Location = new System.Drawing.Point(0, 0);
            this.drarinixCloudDensityGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixCloudDensityGroupBox.Name = "drarinixCloudDensityGroupBox";
            this.drarinixCloudDensityGroupBox.Size = new System.Drawing.Size(262, 61);
            this.drarinixCloudDensityGroupBox.TabIndex = 26;
            this.drarinixCloudDensityGroupBox.Text = "Part1";
            this.drarinixCloudDensityGroupBox.WrapText = false;
            this.drarinixCloudDensityGroupBox.MouseEnter += new System.EventHandler(this.drarinixPart1GroupBox_MouseEnter);
            // 
            // drarinixLabel8
            // 
            appearance47.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance47.TextVAlignAsString = "Middle";
            this.drarinixLabel8.Appearance = appearance47;
            this.drarinixLabel8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel8.Location = new System.Drawing.Point(7, 27);
            this.drarinixLabel8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixLabel8.Name = "drarinixLabel8";
            this.drarinixLabel8.Size = new System.Drawing.Size(34, 16);
            this.drarinixLabel8.TabIndex = 13;
            this.drarinixLabel8.Text = "&Color:";
            // 
            // ClouddensityColorPicker
            // 
            this.ClouddensityColorPicker.Color = System.Drawing.SystemColors.Control;
            this.ClouddensityColorPicker.DefaultColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ClouddensityColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.ClouddensityColorPicker.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClouddensityColorPicker.Location = new System.Drawing.Point(44, 25);
            this.ClouddensityColorPicker.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ClouddensityColorPicker.Name = "ClouddensityColorPicker";
            this.ClouddensityColorPicker.Size = new System.Drawing.Size(39, 21);
            this.ClouddensityColorPicker.TabIndex = 12;
            this.ClouddensityColorPicker.Text = "Control";
            this.ClouddensityColorPicker.ColorChanged += new System.EventHandler(this.FirstPartColorChanged);
            this.ClouddensityColorPicker.ValueChanged += new System.EventHandler(this.FirstPartColorChanged);
            // 
            // drarinixGroupBox8
            // 
            appearance48.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance48.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox8.ContentAreaAppearance = appearance48;
            this.drarinixGroupBox8.Controls.Add(this.trackBar1);
            appearance49.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox8.HeaderAppearance = appearance49;
            this.drarinixGroupBox8.Location = new System.Drawing.Point(90, 12);
            this.drarinixGroupBox8.Name = "drarinixGroupBox8";
            this.drarinixGroupBox8.Size = new System.Drawing.Size(165, 44);
            this.drarinixGroupBox8.TabIndex = 10;
            this.drarinixGroupBox8.Text = "Transparency";
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(5, 15);
            this.trackBar1.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar1.Maximum = 100D;
            this.trackBar1.Minimum = 0D;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(159, 25);
            this.trackBar1.TabIndex = 0;
            this.trackBar1.Value = 30D;
            this.trackBar1.MouseLeave += new System.EventHandler(this.trackBarPart1_MouseLeave);
            this.trackBar1.Scroll += new System.EventHandler(this.trackBarPart1_Scroll);
            // 
            // drarinixToolTip1
            // 
            this.drarinixToolTip1.ContainingControl = this;
            this.drarinixToolTip1.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
            // 
            // drarinixTabControl1
            // 
            this.drarinixTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.drarinixTabControl1.Location = new System.Drawing.Point(2, 18);
            this.drarinixTabControl1.Name = "drarinixTabControl1";
            this.drarinixTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.drarinixTabControl1.Size = new System.Drawing.Size(264, 292);
            this.drarinixTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.drarinixTabControl1.TabIndex = 2;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "tab1";
            ultraTab1.Key = "GeomwithGeom";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "tab2";
            ultraTab2.Key = "GeomwithPoints";
            this.drarinixTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.drarinixTabControl1.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.drarinixTabControl1_ActiveTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(264, 292);
            // 
            // DRARINIXPartsCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DRARINIXPartsCompare";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(268, 312);
            this.myDialog.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.drarinixGeomwithGeomBGPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixPart2GroupBox)).EndInit();
            this.drarinixPart2GroupBox.ResumeLayout(false);
            this.drarinixPart2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox5)).EndInit();
            this.drarinixGroupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraPart2ColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixPart1GroupBox)).EndInit();
            this.drarinixPart1GroupBox.ResumeLayout(false);
            this.drarinixPart1GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox6)).EndInit();
            this.drarinixGroupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraPar1ColorPicker)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.drarinixPartsCompareBGPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox7)).EndInit();
            this.drarinixGroupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixCloudPointDisplayDensityRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptableGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixCloudGroupBox)).EndInit();
            this.drarinixCloudGroupBox.ResumeLayout(false);
            this.drarinixCloudGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.l_textBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.g_textBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixCloudDensityGroupBox)).EndInit();
            this.drarinixCloudDensityGroupBox.ResumeLayout(false);
            this.drarinixCloudDensityGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClouddensityColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox8)).EndInit();
            this.drarinixGroupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).EndInit();
            this.drarinixTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DRARINIX.LorlaLio.DRARINIXToolTip drarinixToolTip1;
        private DRARINIX.LorlaLio.DRARINIXTabControl drarinixTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private DRARINIX.LorlaLio.DRARINIXPanel drarinixGeomwithGeomBGPanel;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixPart2GroupBox;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox5;
        private DRARINIX.LorlaLio.DRARINIXSliderControl trackBarPart2;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel4;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ultraPart2ColorPicker;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixPart1GroupBox;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox6;
        private DRARINIX.LorlaLio.DRARINIXSliderControl trackBarPart1;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel3;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ultraPar1ColorPicker;
        private DRARINIX.LorlaLio.DRARINIXPanel drarinixPartsCompareBGPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox7;
        private DRARINIX.LorlaLio.DRARINIXRadioButton drarinixCloudPointDisplayDensityRadioButton;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixCloudDensityGroupBox;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel8;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ClouddensityColorPicker;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox8;
        private DRARINIX.LorlaLio.DRARINIXSliderControl trackBar1;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixCloudGroupBox;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel2;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel1;
        private DRARINIX.LorlaLio.DRARINIXLabel l_unitLabel;
        private DRARINIX.LorlaLio.DRARINIXLabel g_unitLabel;
        private DRARINIX.LorlaLio.DRARINIXTextBox l_textBox;
        private DRARINIX.LorlaLio.DRARINIXTextBox g_textBox;
        protected DRARINIX.LorlaLio.DRARINIXButton CloudDensityRecomputeBtn;
        internal Infragistics.Win.UltraWinGrid.UltraGrid acceptableGrid;
        protected DRARINIX.LorlaLio.DRARINIXButton excelExportBtn;
        private DRARINIX.LorlaLio.DRARINIXLabel ptCountLabel;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel5;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixPartsCompareHeader;
    }
}
