namespace DRARINIX.TalviNix
{
    partial class DRARINIXWallThickness
    {
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ThicknesAnalysisPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.colordistributionPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixGroupBox2 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.colorDistributionRadioBtn = new DRARINIX.LorlaLio.DRARINIXRadioButton();
            this.colorPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixPanel1 = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.ContinousColorPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.Cyan2BluePnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.Red2YellowPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.Greent2CyanPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.Yellow2GreenPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.DiscreteColorPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.YellowPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.BluePnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.GreenPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.RedPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.CyanPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.redStartLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.yellowStartLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.greenStartLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.cyanStartLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.MaxDepthLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.minDepthLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.cyanDepthLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.YDepthLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.GDepthLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.EntityGroupboxPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.selectFaceGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.entityListView = new DRARINIX.LorlaLio.DRARINIXListView();
            this.EntitySelPnl = new System.Windows.Forms.Panel();
            this.EntityComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.EntityGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.inputsPnl = new System.Windows.Forms.Panel();
            this.statisticsBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.specificminmaxChckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.minmaxInputsPnl = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.maxNumericSpinCtrl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.minNumericSpinCtrl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.minInputLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.maxInputLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.resetBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.okBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.cancelBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixMeasureTabctrl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ((System.Windows.Forms.Control)(this.myDialog.ClientArea)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.myDialog)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.ultraTabPageControl5)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.ultraTabPageControl6)).SuspendLayout();
            ((System.Windows.Forms.Control)(((Infragistics.Win.Misc.UltraPanel)(this.ThicknesAnalysisPnl)).ClientArea)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.ThicknesAnalysisPnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(((Infragistics.Win.Misc.UltraPanel)(this.colordistributionPnl)).ClientArea)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.colordistributionPnl)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).BeginInit();
            ((System.Windows.Forms.Control)(this.drarinixGroupBox2)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorDistributionRadioBtn)).BeginInit();
            ((System.Windows.Forms.Control)(((Infragistics.Win.Misc.UltraPanel)(this.colorPanel)).ClientArea)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.colorPanel)).SuspendLayout();
            ((System.Windows.Forms.Control)(((Infragistics.Win.Misc.UltraPanel)(this.drarinixPanel1)).ClientArea)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.drarinixPanel1)).SuspendLayout();
            ((System.Windows.Forms.Control)(((Infragistics.Win.Misc.UltraPanel)(this.ContinousColorPnl)).ClientArea)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.ContinousColorPnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.Cyan2BluePnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.Red2YellowPnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.Greent2CyanPnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.Yellow2GreenPnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(((Infragistics.Win.Misc.UltraPanel)(this.DiscreteColorPnl)).ClientArea)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.YellowPnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.BluePnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.GreenPnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.RedPnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.CyanPnl)).SuspendLayout();
            ((System.Windows.Forms.Control)(((Infragistics.Win.Misc.UltraPanel)(this.EntityGroupboxPnl)).ClientArea)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.EntityGroupboxPnl)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectFaceGroupBox)).BeginInit();
            ((System.Windows.Forms.Control)(this.selectFaceGroupBox)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.entityListView)).BeginInit();
            this.EntitySelPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EntityComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntityGroupBox)).BeginInit();
            this.inputsPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            ((System.Windows.Forms.Control)(this.drarinixGroupBox1)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.specificminmaxChckBox)).BeginInit();
            ((System.Windows.Forms.Control)(((Infragistics.Win.Misc.UltraPanel)(this.minmaxInputsPnl)).ClientArea)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.minmaxInputsPnl)).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixMeasureTabctrl)).BeginInit();
            ((System.Windows.Forms.Control)(this.drarinixMeasureTabctrl)).SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog.Appearance
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BackColor2 = System.Drawing.Color.White;
            this.myDialog.Appearance = appearance4;
            // 
            // myDialog.ClientArea
            // 
            ((System.Windows.Forms.Control)(this.myDialog.ClientArea)).Controls.Add(this.drarinixMeasureTabctrl);
            this.myDialog.Size = new System.Drawing.Size(206, 521);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-17003, -136);
            this.Ok.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.Ok.Size = new System.Drawing.Size(256, 120);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-16763, -136);
            this.Cancel.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.Cancel.Size = new System.Drawing.Size(256, 120);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(-3698, 0);
            this.helpButton.Visible = false;
            // 
            // ultraTabPageControl5
            // 
            ((System.Windows.Forms.Control)(this.ultraTabPageControl5)).Controls.Add(this.drarinixLabel2);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(200, 515);
            // 
            // drarinixLabel2
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.ForeColor = System.Drawing.Color.Gray;
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance1;
            this.drarinixLabel2.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(205, 51);
            this.drarinixLabel2.TabIndex = 166;
            this.drarinixLabel2.Text = "Select a face";
            // 
            // ultraTabPageControl6
            // 
            ((System.Windows.Forms.Control)(this.ultraTabPageControl6)).Controls.Add(this.ThicknesAnalysisPnl);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(200, 515);
            // 
            // ThicknesAnalysisPnl
            // 
            ((System.Windows.Forms.Control)(this.ThicknesAnalysisPnl)).AutoSize = true;
            this.ThicknesAnalysisPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // ThicknesAnalysisPnl.ClientArea
            // 
            ((System.Windows.Forms.Control)(this.ThicknesAnalysisPnl.ClientArea)).Controls.Add(this.colordistributionPnl);
            ((System.Windows.Forms.Control)(this.ThicknesAnalysisPnl.ClientArea)).Controls.Add(this.EntityGroupboxPnl);
            ((System.Windows.Forms.Control)(this.ThicknesAnalysisPnl.ClientArea)).Controls.Add(this.inputsPnl);
            this.ThicknesAnalysisPnl.Location = new System.Drawing.Point(0, 0);
            this.ThicknesAnalysisPnl.Name = "ThicknesAnalysisPnl";
            this.ThicknesAnalysisPnl.Size = new System.Drawing.Size(205, 510);
            this.ThicknesAnalysisPnl.TabIndex = 172;
            // 
            // colordistributionPnl
            // 
            ((System.Windows.Forms.Control)(this.colordistributionPnl)).AutoSize = true;
            this.colordistributionPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // colordistributionPnl.ClientArea
            // 
            ((System.Windows.Forms.Control)(this.colordistributionPnl.ClientArea)).Controls.Add(this.drarinixGroupBox2);
            ((System.Windows.Forms.Control)(this.colordistributionPnl.ClientArea)).Controls.Add(this.colorPanel);
            this.colordistributionPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colordistributionPnl.Location = new System.Drawing.Point(0, 103);
            this.colordistributionPnl.Name = "colordistributionPnl";
            this.colordistributionPnl.Size = new System.Drawing.Size(205, 255);
            this.colordistributionPnl.TabIndex = 171;
            // 
            // drarinixGroupBox2
            // 
            ((System.Windows.Forms.Control)(this.drarinixGroupBox2)).Controls.Add(this.colorDistributionRadioBtn);
            this.drarinixGroupBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox2.HeaderAppearance = appearance5;
            this.drarinixGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.drarinixGroupBox2.Name = "drarinixGroupBox2";
            this.drarinixGroupBox2.Size = new System.Drawing.Size(202, 44);
            this.drarinixGroupBox2.TabIndex = 168;
            this.drarinixGroupBox2.Text = "Color Distribution";
            // 
            // colorDistributionRadioBtn
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.FontData.Name = "Segoe UI";
            this.colorDistributionRadioBtn.Appearance = appearance2;
            this.colorDistributionRadioBtn.BackColor = System.Drawing.Color.Transparent;
            this.colorDistributionRadioBtn.BackColorInternal = System.Drawing.Color.Transparent;
            this.colorDistributionRadioBtn.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.colorDistributionRadioBtn.CheckedIndex = 0;
            appearance3.FontData.Name = "Arial";
            this.colorDistributionRadioBtn.ItemAppearance = appearance3;
            valueListItem3.DataValue = "ValueListItem1";
            valueListItem3.DisplayText = "Continous";
            valueListItem4.DataValue = "Default Item";
            valueListItem4.DisplayText = "Discrete";
            this.colorDistributionRadioBtn.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4});
            this.colorDistributionRadioBtn.ItemSpacingHorizontal = 8;
            this.colorDistributionRadioBtn.ItemSpacingVertical = 8;
            this.colorDistributionRadioBtn.Location = new System.Drawing.Point(11, 18);
            this.colorDistributionRadioBtn.Name = "colorDistributionRadioBtn";
            this.colorDistributionRadioBtn.Size = new System.Drawing.Size(175, 23);
            this.colorDistributionRadioBtn.TabIndex = 0;
            this.colorDistributionRadioBtn.Text = "Continous";
            this.colorDistributionRadioBtn.TextIndentation = 5;
            this.colorDistributionRadioBtn.UseAppStyling = false;
            this.colorDistributionRadioBtn.ValueChanged += new System.EventHandler(this.colorDistributionRadioBtn_ValueChanged);
            // 
            // colorPanel
            // 
            ((System.Windows.Forms.Control)(this.colorPanel)).AutoSize = true;
            this.colorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // colorPanel.ClientArea
            // 
            ((System.Windows.Forms.Control)(this.colorPanel.ClientArea)).Controls.Add(this.drarinixPanel1);
            this.colorPanel.Location = new System.Drawing.Point(4, 52);
            this.colorPanel.Margin = new System.Windows.Forms.Padding(0);
            this.colorPanel.MinimumSize = new System.Drawing.Size(180, 200);
            this.colorPanel.Name = "colorPanel";
            this.colorPanel.Size = new System.Drawing.Size(180, 203);
            this.colorPanel.TabIndex = 166;
            // 
            // drarinixPanel1
            // 
            ((System.Windows.Forms.Control)(this.drarinixPanel1)).AutoSize = true;
            this.drarinixPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // drarinixPanel1.ClientArea
            // 
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.ContinousColorPnl);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.DiscreteColorPnl);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.redStartLbl);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.yellowStartLbl);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.greenStartLbl);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.cyanStartLbl);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.MaxDepthLbl);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.minDepthLbl);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.cyanDepthLbl);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.YDepthLbl);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).Controls.Add(this.GDepthLbl);
            this.drarinixPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drarinixPanel1.Location = new System.Drawing.Point(0, 0);
            this.drarinixPanel1.MinimumSize = new System.Drawing.Size(180, 201);
            this.drarinixPanel1.Name = "drarinixPanel1";
            this.drarinixPanel1.Size = new System.Drawing.Size(180, 203);
            this.drarinixPanel1.TabIndex = 15;
            // 
            // ContinousColorPnl
            // 
            ((System.Windows.Forms.Control)(this.ContinousColorPnl)).AutoSize = true;
            this.ContinousColorPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // ContinousColorPnl.ClientArea
            // 
            ((System.Windows.Forms.Control)(this.ContinousColorPnl.ClientArea)).Controls.Add(this.Cyan2BluePnl);
            ((System.Windows.Forms.Control)(this.ContinousColorPnl.ClientArea)).Controls.Add(this.Red2YellowPnl);
            ((System.Windows.Forms.Control)(this.ContinousColorPnl.ClientArea)).Controls.Add(this.Greent2CyanPnl);
            ((System.Windows.Forms.Control)(this.ContinousColorPnl.ClientArea)).Controls.Add(this.Yellow2GreenPnl);
            this.ContinousColorPnl.Location = new System.Drawing.Point(3, 0);
            this.ContinousColorPnl.Margin = new System.Windows.Forms.Padding(0);
            this.ContinousColorPnl.MaximumSize = new System.Drawing.Size(30, 200);
            this.ContinousColorPnl.MinimumSize = new System.Drawing.Size(30, 200);
            this.ContinousColorPnl.Name = "ContinousColorPnl";
            this.ContinousColorPnl.Size = new System.Drawing.Size(30, 200);
            this.ContinousColorPnl.TabIndex = 14;
            // 
            // Cyan2BluePnl
            // 
            appearance17.BackColor = System.Drawing.Color.Blue;
            appearance17.BackColor2 = System.Drawing.Color.Cyan;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.Cyan2BluePnl.Appearance = appearance17;
            ((System.Windows.Forms.Control)(this.Cyan2BluePnl)).AutoSize = true;
            this.Cyan2BluePnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Cyan2BluePnl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.Cyan2BluePnl.Location = new System.Drawing.Point(0, 0);
            this.Cyan2BluePnl.Margin = new System.Windows.Forms.Padding(0);
            this.Cyan2BluePnl.MinimumSize = new System.Drawing.Size(30, 50);
            this.Cyan2BluePnl.Name = "Cyan2BluePnl";
            this.Cyan2BluePnl.Size = new System.Drawing.Size(30, 50);
            this.Cyan2BluePnl.TabIndex = 3;
            // 
            // Red2YellowPnl
            // 
            appearance18.BackColor = System.Drawing.Color.Yellow;
            appearance18.BackColor2 = System.Drawing.Color.Red;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.Red2YellowPnl.Appearance = appearance18;
            ((System.Windows.Forms.Control)(this.Red2YellowPnl)).AutoSize = true;
            this.Red2YellowPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Red2YellowPnl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.Red2YellowPnl.Location = new System.Drawing.Point(0, 150);
            this.Red2YellowPnl.Margin = new System.Windows.Forms.Padding(0);
            this.Red2YellowPnl.MinimumSize = new System.Drawing.Size(30, 50);
            this.Red2YellowPnl.Name = "Red2YellowPnl";
            this.Red2YellowPnl.Size = new System.Drawing.Size(30, 50);
            this.Red2YellowPnl.TabIndex = 2;
            // 
            // Greent2CyanPnl
            // 
            appearance12.BackColor = System.Drawing.Color.Cyan;
            appearance12.BackColor2 = System.Drawing.Color.Green;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.Greent2CyanPnl.Appearance = appearance12;
            ((System.Windows.Forms.Control)(this.Greent2CyanPnl)).AutoSize = true;
            this.Greent2CyanPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Greent2CyanPnl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.Greent2CyanPnl.Location = new System.Drawing.Point(0, 50);
            this.Greent2CyanPnl.Margin = new System.Windows.Forms.Padding(0);
            this.Greent2CyanPnl.MinimumSize = new System.Drawing.Size(30, 50);
            this.Greent2CyanPnl.Name = "Greent2CyanPnl";
            this.Greent2CyanPnl.Size = new System.Drawing.Size(30, 50);
            this.Greent2CyanPnl.TabIndex = 1;
            // 
            // Yellow2GreenPnl
            // 
            appearance13.BackColor = System.Drawing.Color.Green;
            appearance13.BackColor2 = System.Drawing.Color.Yellow;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.Yellow2GreenPnl.Appearance = appearance13;
            ((System.Windows.Forms.Control)(this.Yellow2GreenPnl)).AutoSize = true;
            this.Yellow2GreenPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Yellow2GreenPnl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.Yellow2GreenPnl.Location = new System.Drawing.Point(0, 100);
            this.Yellow2GreenPnl.Margin = new System.Windows.Forms.Padding(0);
            this.Yellow2GreenPnl.MinimumSize = new System.Drawing.Size(30, 50);
            this.Yellow2GreenPnl.Name = "Yellow2GreenPnl";
            this.Yellow2GreenPnl.Size = new System.Drawing.Size(30, 50);
            this.Yellow2GreenPnl.TabIndex = 1;
            // 
            // DiscreteColorPnl
            // 
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl)).AutoSize = true;
            this.DiscreteColorPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // DiscreteColorPnl.ClientArea
            // 
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl.ClientArea)).Controls.Add(this.YellowPnl);
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl.ClientArea)).Controls.Add(this.BluePnl);
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl.ClientArea)).Controls.Add(this.GreenPnl);
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl.ClientArea)).Controls.Add(this.RedPnl);
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl.ClientArea)).Controls.Add(this.CyanPnl);
            this.DiscreteColorPnl.Location = new System.Drawing.Point(3, 0);
            this.DiscreteColorPnl.Margin = new System.Windows.Forms.Padding(0);
            this.DiscreteColorPnl.MaximumSize = new System.Drawing.Size(30, 200);
            this.DiscreteColorPnl.MinimumSize = new System.Drawing.Size(30, 200);
            this.DiscreteColorPnl.Name = "DiscreteColorPnl";
            this.DiscreteColorPnl.Size = new System.Drawing.Size(30, 200);
            this.DiscreteColorPnl.TabIndex = 13;
            // 
            // YellowPnl
            // 
            appearance21.BackColor = System.Drawing.Color.Yellow;
            this.YellowPnl.Appearance = appearance21;
            ((System.Windows.Forms.Control)(this.YellowPnl)).AutoSize = true;
            this.YellowPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.YellowPnl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.YellowPnl.Location = new System.Drawing.Point(0, 120);
            this.YellowPnl.Margin = new System.Windows.Forms.Padding(0);
            this.YellowPnl.MinimumSize = new System.Drawing.Size(30, 40);
            this.YellowPnl.Name = "YellowPnl";
            this.YellowPnl.Size = new System.Drawing.Size(30, 40);
            this.YellowPnl.TabIndex = 10;
            // 
            // BluePnl
            // 
            appearance27.BackColor = System.Drawing.Color.Blue;
            this.BluePnl.Appearance = appearance27;
            ((System.Windows.Forms.Control)(this.BluePnl)).AutoSize = true;
            this.BluePnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BluePnl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.BluePnl.Location = new System.Drawing.Point(0, 0);
            this.BluePnl.Margin = new System.Windows.Forms.Padding(0);
            this.BluePnl.MinimumSize = new System.Drawing.Size(30, 40);
            this.BluePnl.Name = "BluePnl";
            this.BluePnl.Size = new System.Drawing.Size(30, 40);
            this.BluePnl.TabIndex = 12;
            // 
            // GreenPnl
            // 
            appearance28.BackColor = System.Drawing.Color.Green;
            this.GreenPnl.Appearance = appearance28;
            ((System.Windows.Forms.Control)(this.GreenPnl)).AutoSize = true;
            this.GreenPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GreenPnl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GreenPnl.Location = new System.Drawing.Point(0, 80);
            this.GreenPnl.Margin = new System.Windows.Forms.Padding(0);
            this.GreenPnl.MinimumSize = new System.Drawing.Size(30, 40);
            this.GreenPnl.Name = "GreenPnl";
            this.GreenPnl.Size = new System.Drawing.Size(30, 40);
            this.GreenPnl.TabIndex = 9;
            // 
            // RedPnl
            // 
            appearance22.BackColor = System.Drawing.Color.Red;
            this.RedPnl.Appearance = appearance22;
            ((System.Windows.Forms.Control)(this.RedPnl)).AutoSize = true;
            this.RedPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.RedPnl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.RedPnl.Location = new System.Drawing.Point(0, 160);
            this.RedPnl.Margin = new System.Windows.Forms.Padding(0);
            this.RedPnl.MinimumSize = new System.Drawing.Size(30, 40);
            this.RedPnl.Name = "RedPnl";
            this.RedPnl.Size = new System.Drawing.Size(30, 40);
            this.RedPnl.TabIndex = 11;
            // 
            // CyanPnl
            // 
            appearance23.BackColor = System.Drawing.Color.Cyan;
            this.CyanPnl.Appearance = appearance23;
            ((System.Windows.Forms.Control)(this.CyanPnl)).AutoSize = true;
            this.CyanPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CyanPnl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.CyanPnl.Location = new System.Drawing.Point(0, 40);
            this.CyanPnl.Margin = new System.Windows.Forms.Padding(0);
            this.CyanPnl.MinimumSize = new System.Drawing.Size(30, 40);
            this.CyanPnl.Name = "CyanPnl";
            this.CyanPnl.Size = new System.Drawing.Size(30, 40);
            this.CyanPnl.TabIndex = 10;
            // 
            // redStartLbl
            // 
            appearance24.FontData.BoldAsString = "False";
            appearance24.FontData.Name = "Arial";
            this.redStartLbl.Appearance = appearance24;
            this.redStartLbl.AutoSize = true;
            this.redStartLbl.Location = new System.Drawing.Point(45, 154);
            this.redStartLbl.Name = "redStartLbl";
            this.redStartLbl.Size = new System.Drawing.Size(56, 14);
            this.redStartLbl.TabIndex = 12;
            this.redStartLbl.Text = "drarinixLabel5";
            this.redStartLbl.Visible = false;
            // 
            // yellowStartLbl
            // 
            appearance25.FontData.BoldAsString = "False";
            appearance25.FontData.Name = "Arial";
            this.yellowStartLbl.Appearance = appearance25;
            this.yellowStartLbl.AutoSize = true;
            this.yellowStartLbl.Location = new System.Drawing.Point(45, 114);
            this.yellowStartLbl.Name = "yellowStartLbl";
            this.yellowStartLbl.Size = new System.Drawing.Size(56, 14);
            this.yellowStartLbl.TabIndex = 11;
            this.yellowStartLbl.Text = "drarinixLabel5";
            this.yellowStartLbl.Visible = false;
            // 
            // greenStartLbl
            // 
            appearance26.FontData.BoldAsString = "False";
            appearance26.FontData.Name = "Arial";
            this.greenStartLbl.Appearance = appearance26;
            this.greenStartLbl.AutoSize = true;
            this.greenStartLbl.Location = new System.Drawing.Point(45, 73);
            this.greenStartLbl.Name = "greenStartLbl";
            this.greenStartLbl.Size = new System.Drawing.Size(56, 14);
            this.greenStartLbl.TabIndex = 10;
            this.greenStartLbl.Text = "drarinixLabel4";
            this.greenStartLbl.Visible = false;
            // 
            // cyanStartLbl
            // 
            appearance32.FontData.BoldAsString = "False";
            appearance32.FontData.Name = "Arial";
            this.cyanStartLbl.Appearance = appearance32;
            this.cyanStartLbl.AutoSize = true;
            this.cyanStartLbl.Location = new System.Drawing.Point(45, 33);
            this.cyanStartLbl.Name = "cyanStartLbl";
            this.cyanStartLbl.Size = new System.Drawing.Size(56, 14);
            this.cyanStartLbl.TabIndex = 9;
            this.cyanStartLbl.Text = "drarinixLabel3";
            this.cyanStartLbl.Visible = false;
            // 
            // MaxDepthLbl
            // 
            appearance33.FontData.BoldAsString = "False";
            appearance33.FontData.Name = "Arial";
            this.MaxDepthLbl.Appearance = appearance33;
            this.MaxDepthLbl.AutoSize = true;
            this.MaxDepthLbl.Location = new System.Drawing.Point(45, 0);
            this.MaxDepthLbl.Name = "MaxDepthLbl";
            this.MaxDepthLbl.Size = new System.Drawing.Size(71, 14);
            this.MaxDepthLbl.TabIndex = 4;
            this.MaxDepthLbl.Text = "MaxDepthLbl";
            this.MaxDepthLbl.Visible = false;
            // 
            // minDepthLbl
            // 
            appearance29.FontData.BoldAsString = "False";
            appearance29.FontData.Name = "Arial";
            this.minDepthLbl.Appearance = appearance29;
            this.minDepthLbl.Location = new System.Drawing.Point(45, 186);
            this.minDepthLbl.Name = "minDepthLbl";
            this.minDepthLbl.Size = new System.Drawing.Size(128, 14);
            this.minDepthLbl.TabIndex = 8;
            // 
            // cyanDepthLbl
            // 
            appearance30.FontData.BoldAsString = "False";
            appearance30.FontData.Name = "Arial";
            this.cyanDepthLbl.Appearance = appearance30;
            this.cyanDepthLbl.AutoSize = true;
            this.cyanDepthLbl.Location = new System.Drawing.Point(45, 45);
            this.cyanDepthLbl.Name = "cyanDepthLbl";
            this.cyanDepthLbl.Size = new System.Drawing.Size(56, 14);
            this.cyanDepthLbl.TabIndex = 5;
            this.cyanDepthLbl.Text = "drarinixLabel3";
            this.cyanDepthLbl.Visible = false;
            // 
            // YDepthLbl
            // 
            appearance31.FontData.BoldAsString = "False";
            appearance31.FontData.Name = "Arial";
            this.YDepthLbl.Appearance = appearance31;
            this.YDepthLbl.AutoSize = true;
            this.YDepthLbl.Location = new System.Drawing.Point(45, 143);
            this.YDepthLbl.Name = "YDepthLbl";
            this.YDepthLbl.Size = new System.Drawing.Size(56, 14);
            this.YDepthLbl.TabIndex = 7;
            this.YDepthLbl.Text = "drarinixLabel5";
            this.YDepthLbl.Visible = false;
            // 
            // GDepthLbl
            // 
            appearance20.FontData.BoldAsString = "False";
            appearance20.FontData.Name = "Arial";
            this.GDepthLbl.Appearance = appearance20;
            this.GDepthLbl.AutoSize = true;
            this.GDepthLbl.Location = new System.Drawing.Point(45, 95);
            this.GDepthLbl.Name = "GDepthLbl";
            this.GDepthLbl.Size = new System.Drawing.Size(56, 14);
            this.GDepthLbl.TabIndex = 6;
            this.GDepthLbl.Text = "drarinixLabel4";
            this.GDepthLbl.Visible = false;
            // 
            // EntityGroupboxPnl
            // 
            ((System.Windows.Forms.Control)(this.EntityGroupboxPnl)).AutoSize = true;
            this.EntityGroupboxPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // EntityGroupboxPnl.ClientArea
            // 
            ((System.Windows.Forms.Control)(this.EntityGroupboxPnl.ClientArea)).Controls.Add(this.selectFaceGroupBox);
            ((System.Windows.Forms.Control)(this.EntityGroupboxPnl.ClientArea)).Controls.Add(this.EntitySelPnl);
            this.EntityGroupboxPnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.EntityGroupboxPnl.Location = new System.Drawing.Point(0, 0);
            this.EntityGroupboxPnl.Name = "EntityGroupboxPnl";
            this.EntityGroupboxPnl.Size = new System.Drawing.Size(205, 103);
            this.EntityGroupboxPnl.TabIndex = 170;
            // 
            // selectFaceGroupBox
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BackColor2 = System.Drawing.Color.Transparent;
            this.selectFaceGroupBox.Appearance = appearance16;
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance19.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.selectFaceGroupBox.ContentAreaAppearance = appearance19;
            ((System.Windows.Forms.Control)(this.selectFaceGroupBox)).Controls.Add(this.entityListView);
            this.selectFaceGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.selectFaceGroupBox.HeaderAppearance = appearance6;
            this.selectFaceGroupBox.Location = new System.Drawing.Point(0, 0);
            this.selectFaceGroupBox.Name = "selectFaceGroupBox";
            this.selectFaceGroupBox.Size = new System.Drawing.Size(202, 100);
            this.selectFaceGroupBox.TabIndex = 1;
            this.selectFaceGroupBox.Text = "Selected Face(s)";
            // 
            // entityListView
            // 
            this.entityListView.Location = new System.Drawing.Point(6, 17);
            this.entityListView.Name = "entityListView";
            this.entityListView.Size = new System.Drawing.Size(191, 77);
            this.entityListView.TabIndex = 0;
            this.entityListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.entityListView.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.entityListView.ViewSettingsList.MultiColumn = false;
            this.entityListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.entityListView_MouseDown);
            this.entityListView.MouseEnter += new System.EventHandler(this.entityListView_MouseEnter);
            this.entityListView.MouseLeave += new System.EventHandler(this.entityListView_MouseLeave);
            // 
            // EntitySelPnl
            // 
            this.EntitySelPnl.AutoSize = true;
            this.EntitySelPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.EntitySelPnl.BackColor = System.Drawing.Color.Transparent;
            this.EntitySelPnl.Controls.Add(this.EntityComboBox);
            this.EntitySelPnl.Controls.Add(this.EntityGroupBox);
            this.EntitySelPnl.Location = new System.Drawing.Point(4, 4);
            this.EntitySelPnl.Margin = new System.Windows.Forms.Padding(0);
            this.EntitySelPnl.Name = "EntitySelPnl";
            this.EntitySelPnl.Size = new System.Drawing.Size(202, 45);
            this.EntitySelPnl.TabIndex = 169;
            // 
            // EntityComboBox
            // 
            this.EntityComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.EntityComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.EntityComboBox.Location = new System.Drawing.Point(9, 17);
            this.EntityComboBox.Name = "EntityComboBox";
            this.EntityComboBox.Size = new System.Drawing.Size(180, 21);
            this.EntityComboBox.TabIndex = 1;
            this.EntityComboBox.ValueChanged += new System.EventHandler(this.EntityComboBox_ValueChanged);
            // 
            // EntityGroupBox
            // 
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance7.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.EntityGroupBox.ContentAreaAppearance = appearance7;
            this.EntityGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.EntityGroupBox.HeaderAppearance = appearance8;
            this.EntityGroupBox.Location = new System.Drawing.Point(4, 1);
            this.EntityGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.EntityGroupBox.Name = "EntityGroupBox";
            this.EntityGroupBox.Size = new System.Drawing.Size(195, 44);
            this.EntityGroupBox.TabIndex = 0;
            this.EntityGroupBox.Text = "Select Entity";
            this.EntityGroupBox.Visible = false;
            // 
            // inputsPnl
            // 
            this.inputsPnl.AutoSize = true;
            this.inputsPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.inputsPnl.BackColor = System.Drawing.Color.Transparent;
            this.inputsPnl.Controls.Add(this.statisticsBtn);
            this.inputsPnl.Controls.Add(this.drarinixGroupBox1);
            this.inputsPnl.Controls.Add(this.resetBtn);
            this.inputsPnl.Controls.Add(this.okBtn);
            this.inputsPnl.Controls.Add(this.cancelBtn);
            this.inputsPnl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.inputsPnl.Location = new System.Drawing.Point(0, 358);
            this.inputsPnl.Margin = new System.Windows.Forms.Padding(0);
            this.inputsPnl.Name = "inputsPnl";
            this.inputsPnl.Size = new System.Drawing.Size(205, 152);
            this.inputsPnl.TabIndex = 127;
            // 
            // statisticsBtn
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            this.statisticsBtn.Appearance = appearance14;
            this.statisticsBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.statisticsBtn.Enabled = false;
            this.statisticsBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.statisticsBtn.HotTrackAppearance = appearance15;
            this.statisticsBtn.Location = new System.Drawing.Point(4, 124);
            this.statisticsBtn.Name = "statisticsBtn";
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.statisticsBtn.PressedAppearance = appearance9;
            this.statisticsBtn.ShowFocusRect = false;
            this.statisticsBtn.ShowOutline = false;
            this.statisticsBtn.Size = new System.Drawing.Size(93, 23);
            this.statisticsBtn.TabIndex = 14;
            this.statisticsBtn.Text = "Save As Image";
            this.statisticsBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.statisticsBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.statisticsBtn.Click += new System.EventHandler(this.statisticsBtn_Click);
            // 
            // drarinixGroupBox1
            // 
            ((System.Windows.Forms.Control)(this.drarinixGroupBox1)).Controls.Add(this.specificminmaxChckBox);
            ((System.Windows.Forms.Control)(this.drarinixGroupBox1)).Controls.Add(this.minmaxInputsPnl);
            appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance10;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(0, 4);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(202, 86);
            this.drarinixGroupBox1.TabIndex = 13;
            this.drarinixGroupBox1.Text = "                     ";
            // 
            // specificminmaxChckBox
            // 
            appearance11.FontData.BoldAsString = "False";
            appearance11.FontData.Name = "Arial";
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.specificminmaxChckBox.Appearance = appearance11;
            this.specificminmaxChckBox.AutoSize = true;
            this.specificminmaxChckBox.BackColor = System.Drawing.Color.White;
            this.specificminmaxChckBox.BackColorInternal = System.Drawing.Color.White;
            this.specificminmaxChckBox.Location = new System.Drawing.Point(8, 0);
            this.specificminmaxChckBox.Name = "specificminmaxChckBox";
            this.specificminmaxChckBox.Size = new System.Drawing.Size(128, 17);
            this.specificminmaxChckBox.TabIndex = 11;
            this.specificminmaxChckBox.Text = "Use Specified Range";
            this.specificminmaxChckBox.CheckedChanged += new System.EventHandler(this.specificminmaxChckBox_CheckedChanged);
            // 
            // minmaxInputsPnl
            // 
            ((System.Windows.Forms.Control)(this.minmaxInputsPnl)).AutoSize = true;
            this.minmaxInputsPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // minmaxInputsPnl.ClientArea
            // 
            ((System.Windows.Forms.Control)(this.minmaxInputsPnl.ClientArea)).Controls.Add(this.maxNumericSpinCtrl);
            ((System.Windows.Forms.Control)(this.minmaxInputsPnl.ClientArea)).Controls.Add(this.minNumericSpinCtrl);
            ((System.Windows.Forms.Control)(this.minmaxInputsPnl.ClientArea)).Controls.Add(this.minInputLbl);
            ((System.Windows.Forms.Control)(this.minmaxInputsPnl.ClientArea)).Controls.Add(this.maxInputLbl);
            this.minmaxInputsPnl.Enabled = false;
            this.minmaxInputsPnl.Location = new System.Drawing.Point(0, 23);
            this.minmaxInputsPnl.Name = "minmaxInputsPnl";
            this.minmaxInputsPnl.Size = new System.Drawing.Size(198, 55);
            this.minmaxInputsPnl.TabIndex = 10;
            // 
            // maxNumericSpinCtrl
            // 
            this.maxNumericSpinCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degree;
            ((System.Windows.Forms.Control)(this.maxNumericSpinCtrl)).AutoSize = true;
            this.maxNumericSpinCtrl.BackColor = System.Drawing.Color.Transparent;
            this.maxNumericSpinCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxNumericSpinCtrl.Increment = 0.1;
            this.maxNumericSpinCtrl.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.maxNumericSpinCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Millimeter;
            this.maxNumericSpinCtrl.Location = new System.Drawing.Point(79, 28);
            this.maxNumericSpinCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.maxNumericSpinCtrl.MaxValue = int.MaxValue;
            this.maxNumericSpinCtrl.MinValue = 0;
            this.maxNumericSpinCtrl.Name = "maxNumericSpinCtrl";
            this.maxNumericSpinCtrl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.maxNumericSpinCtrl.PrecessionValue = 3;
            this.maxNumericSpinCtrl.Size = new System.Drawing.Size(115, 23);
            this.maxNumericSpinCtrl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.maxNumericSpinCtrl.TabIndex = 13;
            this.maxNumericSpinCtrl.UnitType = DRARINIX.LorlaLio.UnitType.Length;
            this.maxNumericSpinCtrl.Value = 0;
            // 
            // minNumericSpinCtrl
            // 
            this.minNumericSpinCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degree;
            ((System.Windows.Forms.Control)(this.minNumericSpinCtrl)).AutoSize = true;
            this.minNumericSpinCtrl.BackColor = System.Drawing.Color.Transparent;
            this.minNumericSpinCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minNumericSpinCtrl.Increment = 0.1;
            this.minNumericSpinCtrl.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.minNumericSpinCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Millimeter;
            this.minNumericSpinCtrl.Location = new System.Drawing.Point(79, 3);
            this.minNumericSpinCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.minNumericSpinCtrl.MaxValue = int.MaxValue;
            this.minNumericSpinCtrl.MinValue = 0;
            this.minNumericSpinCtrl.Name = "minNumericSpinCtrl";
            this.minNumericSpinCtrl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.minNumericSpinCtrl.PrecessionValue = 3;
            this.minNumericSpinCtrl.Size = new System.Drawing.Size(115, 23);
            this.minNumericSpinCtrl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.minNumericSpinCtrl.TabIndex = 12;
            this.minNumericSpinCtrl.UnitType = DRARINIX.LorlaLio.UnitType.Length;
            this.minNumericSpinCtrl.Value = 0;
            // 
            // minInputLbl
            // 
            ((System.Windows.Forms.Control)(this.minInputLbl)).AutoSize = true;
            this.minInputLbl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minInputLbl.Location = new System.Drawing.Point(3, 9);
            this.minInputLbl.Name = "minInputLbl";
            this.minInputLbl.Size = new System.Drawing.Size(53, 14);
            this.minInputLbl.TabIndex = 8;
            this.minInputLbl.Text = "Min value";
            // 
            // maxInputLbl
            // 
            ((System.Windows.Forms.Control)(this.maxInputLbl)).AutoSize = true;
            this.maxInputLbl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxInputLbl.Location = new System.Drawing.Point(3, 34);
            this.maxInputLbl.Name = "maxInputLbl";
            this.maxInputLbl.Size = new System.Drawing.Size(56, 14);
            this.maxInputLbl.TabIndex = 9;
            this.maxInputLbl.Text = "Max value";
            // 
            // resetBtn
            // 
            appearance34.BackColor = System.Drawing.Color.Transparent;
            appearance34.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            this.resetBtn.Appearance = appearance34;
            this.resetBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.resetBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance35.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.resetBtn.HotTrackAppearance = appearance35;
            this.resetBtn.Location = new System.Drawing.Point(104, 124);
            this.resetBtn.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.resetBtn.Name = "resetBtn";
            appearance36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance36.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.resetBtn.PressedAppearance = appearance36;
            this.resetBtn.ShowFocusRect = false;
            this.resetBtn.ShowOutline = false;
            this.resetBtn.Size = new System.Drawing.Size(93, 23);
            this.resetBtn.TabIndex = 12;
            this.resetBtn.Text = "&Reset";
            this.resetBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.resetBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // okBtn
            // 
            appearance37.BackColor = System.Drawing.Color.Transparent;
            appearance37.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            this.okBtn.Appearance = appearance37;
            this.okBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.okBtn.Enabled = false;
            this.okBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance38.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okBtn.HotTrackAppearance = appearance38;
            this.okBtn.Location = new System.Drawing.Point(4, 95);
            this.okBtn.Name = "okBtn";
            appearance39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance39.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okBtn.PressedAppearance = appearance39;
            this.okBtn.ShowFocusRect = false;
            this.okBtn.ShowOutline = false;
            this.okBtn.Size = new System.Drawing.Size(93, 23);
            this.okBtn.TabIndex = 4;
            this.okBtn.Text = "&Compute";
            this.okBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.okBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.okBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // cancelBtn
            // 
            appearance40.BackColor = System.Drawing.Color.Transparent;
            appearance40.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            this.cancelBtn.Appearance = appearance40;
            this.cancelBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.cancelBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance31.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelBtn.HotTrackAppearance = appearance31;
            this.cancelBtn.Location = new System.Drawing.Point(104, 95);
            this.cancelBtn.Name = "cancelBtn";
            appearance32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance32.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelBtn.PressedAppearance = appearance32;
            this.cancelBtn.ShowFocusRect = false;
            this.cancelBtn.ShowOutline = false;
            this.cancelBtn.Size = new System.Drawing.Size(93, 23);
            this.cancelBtn.TabIndex = 5;
            this.cancelBtn.Text = "&Cancel";
            this.cancelBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cancelBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // drarinixMeasureTabctrl
            // 
            ((System.Windows.Forms.Control)(this.drarinixMeasureTabctrl)).Controls.Add(this.ultraTabSharedControlsPage2);
            ((System.Windows.Forms.Control)(this.drarinixMeasureTabctrl)).Controls.Add(this.ultraTabPageControl5);
            ((System.Windows.Forms.Control)(this.drarinixMeasureTabctrl)).Controls.Add(this.ultraTabPageControl6);
            this.drarinixMeasureTabctrl.Location = new System.Drawing.Point(3, 3);
            this.drarinixMeasureTabctrl.Name = "drarinixMeasureTabctrl";
            this.drarinixMeasureTabctrl.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.drarinixMeasureTabctrl.Size = new System.Drawing.Size(200, 515);
            this.drarinixMeasureTabctrl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.drarinixMeasureTabctrl.TabIndex = 166;
            ultraTab1.TabPage = this.ultraTabPageControl5;
            ultraTab1.Text = "WallThickness";
            ultraTab2.TabPage = this.ultraTabPageControl6;
            ultraTab2.Text = "ThicknessAnalysis(Face Body)";
            this.drarinixMeasureTabctrl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.drarinixMeasureTabctrl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.drarinixMeasureTabctrl_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(200, 515);
            // 
            // DRARINIXWallThickness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(48, 24, 48, 24);
            this.Name = "DRARINIXWallThickness";
            this.Size = new System.Drawing.Size(206, 521);
            ((System.Windows.Forms.Control)(this.myDialog.ClientArea)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.myDialog)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.myDialog)).PerformLayout();
            ((System.Windows.Forms.Control)(this.ultraTabPageControl5)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.ultraTabPageControl6)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.ultraTabPageControl6)).PerformLayout();
            ((System.Windows.Forms.Control)(this.ThicknesAnalysisPnl.ClientArea)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.ThicknesAnalysisPnl.ClientArea)).PerformLayout();
            ((System.Windows.Forms.Control)(this.ThicknesAnalysisPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.ThicknesAnalysisPnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.colordistributionPnl.ClientArea)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.colordistributionPnl.ClientArea)).PerformLayout();
            ((System.Windows.Forms.Control)(this.colordistributionPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.colordistributionPnl)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).EndInit();
            ((System.Windows.Forms.Control)(this.drarinixGroupBox2)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colorDistributionRadioBtn)).EndInit();
            ((System.Windows.Forms.Control)(this.colorPanel.ClientArea)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.colorPanel.ClientArea)).PerformLayout();
            ((System.Windows.Forms.Control)(this.colorPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.colorPanel)).PerformLayout();
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.drarinixPanel1.ClientArea)).PerformLayout();
            ((System.Windows.Forms.Control)(this.drarinixPanel1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.drarinixPanel1)).PerformLayout();
            ((System.Windows.Forms.Control)(this.ContinousColorPnl.ClientArea)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.ContinousColorPnl.ClientArea)).PerformLayout();
            ((System.Windows.Forms.Control)(this.ContinousColorPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.ContinousColorPnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.Cyan2BluePnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.Cyan2BluePnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.Red2YellowPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.Red2YellowPnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.Greent2CyanPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.Greent2CyanPnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.Yellow2GreenPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.Yellow2GreenPnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl.ClientArea)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl.ClientArea)).PerformLayout();
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.DiscreteColorPnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.YellowPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.YellowPnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.BluePnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.BluePnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.GreenPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.GreenPnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.RedPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.RedPnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.CyanPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.CyanPnl)).PerformLayout();
            ((System.Windows.Forms.Control)(this.EntityGroupboxPnl.ClientArea)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.EntityGroupboxPnl.ClientArea)).PerformLayout();
            ((System.Windows.Forms.Control)(this.EntityGroupboxPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.EntityGroupboxPnl)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectFaceGroupBox)).EndInit();
            ((System.Windows.Forms.Control)(this.selectFaceGroupBox)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.entityListView)).EndInit();
            this.EntitySelPnl.ResumeLayout(false);
            this.EntitySelPnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EntityComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntityGroupBox)).EndInit();
            this.inputsPnl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            ((System.Windows.Forms.Control)(this.drarinixGroupBox1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.drarinixGroupBox1)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.specificminmaxChckBox)).EndInit();
            ((System.Windows.Forms.Control)(this.minmaxInputsPnl.ClientArea)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.minmaxInputsPnl.ClientArea)).PerformLayout();
            ((System.Windows.Forms.Control)(this.minmaxInputsPnl)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.minmaxInputsPnl)).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixMeasureTabctrl)).EndInit();
            ((System.Windows.Forms.Control)(this.drarinixMeasureTabctrl)).ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
