namespace DRARINIX.TalviNix.CCECADControls
{
    partial class DRARINIXPickCtrl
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
            if (popupForm != null)
            {
                popupForm.Dispose();
                popupForm = null;
            }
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Define Plane", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXPickCtrl));
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Flip Direction", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.EntityEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.CSysEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.PlaneEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.unitLabel = new DRARINIX.LorlaLio.DRARINIXUnitLabel();
            this.popUpButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.flipPlaneEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.flipPlanepopUpButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.flipPlaneCheckButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pickCtrlGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.tabControl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.pickToolTip = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EntityEditBox)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CSysEditBox)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PlaneEditBox)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flipPlaneEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickCtrlGroupBox)).BeginInit();
            this.pickCtrlGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.EntityEditBox);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(189, 23);
            // 
            // EntityEditBox
            // 
            this.EntityEditBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.EntityEditBox.Appearance = appearance1;
            this.EntityEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.EntityEditBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EntityEditBox.IsNumeric = true;
            this.EntityEditBox.Location = new System.Drawing.Point(2, 0);
            this.EntityEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EntityEditBox.Name = "EntityEditBox";
            this.EntityEditBox.NullText = "Select the Model / Part";
            appearance2.ForeColor = System.Drawing.Color.Silver;
            this.EntityEditBox.NullTextAppearance = appearance2;
            this.EntityEditBox.ReadOnly = true;
            this.EntityEditBox.Size = new System.Drawing.Size(185, 21);
            this.EntityEditBox.TabIndex = 3;
            this.EntityEditBox.AfterEnterEditMode += new System.EventHandler(this.EditBox_AfterEnterEditMode);
            this.EntityEditBox.Leave += new System.EventHandler(this.Control_Leave);
            this.EntityEditBox.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.CSysEditBox);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(189, 23);
            // 
            // CSysEditBox
            // 
            this.CSysEditBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.TextHAlignAsString = "Left";
            appearance3.TextVAlignAsString = "Middle";
            this.CSysEditBox.Appearance = appearance3;
            this.CSysEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.CSysEditBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CSysEditBox.IsNumeric = true;
            this.CSysEditBox.Location = new System.Drawing.Point(2, 0);
            this.CSysEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CSysEditBox.Name = "CSysEditBox";
            this.CSysEditBox.NullText = "Select Co-Ordinate System";
            appearance4.ForeColor = System.Drawing.Color.Silver;
            this.CSysEditBox.NullTextAppearance = appearance4;
            this.CSysEditBox.ReadOnly = true;
            this.CSysEditBox.Size = new System.Drawing.Size(185, 21);
            this.CSysEditBox.TabIndex = 3;
            this.CSysEditBox.AfterEnterEditMode += new System.EventHandler(this.EditBox_AfterEnterEditMode);
            this.CSysEditBox.Leave += new System.EventHandler(this.Control_Leave);
            this.CSysEditBox.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.PlaneEditBox);
            this.ultraTabPageControl3.Controls.Add(this.unitLabel);
            this.ultraTabPageControl3.Controls.Add(this.popUpButton);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(189, 23);
            // 
            // PlaneEditBox
            // 
            this.PlaneEditBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.TextHAlignAsString = "Left";
            appearance5.TextVAlignAsString = "Middle";
            this.PlaneEditBox.Appearance = appearance5;
            this.PlaneEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.PlaneEditBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PlaneEditBox.IsNumeric = true;
            this.PlaneEditBox.Location = new System.Drawing.Point(23, 0);
            this.PlaneEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PlaneEditBox.Name = "PlaneEditBox";
            this.PlaneEditBox.NullText = "Select the Plane";
            appearance6.ForeColor = System.Drawing.Color.Silver;
            this.PlaneEditBox.NullTextAppearance = appearance6;
            this.PlaneEditBox.ReadOnly = true;
            this.PlaneEditBox.Size = new System.Drawing.Size(164, 21);
            this.PlaneEditBox.TabIndex = 3;
            this.PlaneEditBox.AfterEnterEditMode += new System.EventHandler(this.EditBox_AfterEnterEditMode);
            this.PlaneEditBox.Leave += new System.EventHandler(this.Control_Leave);
            this.PlaneEditBox.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // unitLabel
            // 
            this.unitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.unitLabel.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degrees;
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.unitLabel.Appearance = appearance7;
            this.unitLabel.AutoSize = true;
            this.unitLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.unitLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Inch;
            this.unitLabel.Location = new System.Drawing.Point(35, 4);
            this.unitLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(31, 14);
            this.unitLabel.TabIndex = 8;
            this.unitLabel.Text = "[inch]";
            this.unitLabel.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
            this.unitLabel.TextChanged += new System.EventHandler(this.unitLabel_TextChanged);
            // 
            // popUpButton
            // 
            appearance8.BackColor = System.Drawing.Color.LightGray;
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.Image = "Edit";
            this.popUpButton.Appearance = appearance8;
            this.popUpButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.popUpButton.ImageList = this.imageList;
            this.popUpButton.Location = new System.Drawing.Point(2, 0);
            this.popUpButton.Name = "popUpButton";
            this.popUpButton.ShowFocusRect = false;
            this.popUpButton.ShowOutline = false;
            this.popUpButton.Size = new System.Drawing.Size(19, 21);
            this.popUpButton.TabIndex = 1;
            ultraToolTipInfo1.ToolTipText = "Define Plane";
            this.pickToolTip.SetUltraToolTip(this.popUpButton, ultraToolTipInfo1);
            this.popUpButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.popUpButton.Click += new System.EventHandler(this.popUpButton_Click);
            this.popUpButton.Leave += new System.EventHandler(this.Control_Leave);
            this.popUpButton.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Edit");
            this.imageList.Images.SetKeyName(1, "Pick");
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.flipPlaneEditBox);
            this.ultraTabPageControl4.Controls.Add(this.flipPlanepopUpButton);
            this.ultraTabPageControl4.Controls.Add(this.flipPlaneCheckButton);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(189, 23);
            // 
            // flipPlaneEditBox
            // 
            this.flipPlaneEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.flipPlaneEditBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flipPlaneEditBox.IsNumeric = true;
            this.flipPlaneEditBox.Location = new System.Drawing.Point(23, 0);
            this.flipPlaneEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flipPlaneEditBox.Name = "flipPlaneEditBox";
            this.flipPlaneEditBox.NullText = "Select the Plane";
            appearance10.ForeColor = System.Drawing.Color.Silver;
            this.flipPlaneEditBox.NullTextAppearance = appearance10;
            this.flipPlaneEditBox.ReadOnly = true;
            this.flipPlaneEditBox.Size = new System.Drawing.Size(138, 21);
            this.flipPlaneEditBox.TabIndex = 4;
            this.flipPlaneEditBox.AfterEnterEditMode += new System.EventHandler(this.EditBox_AfterEnterEditMode);
            this.flipPlaneEditBox.Leave += new System.EventHandler(this.Control_Leave);
            this.flipPlaneEditBox.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // flipPlanepopUpButton
            // 
            appearance11.BackColor = System.Drawing.Color.LightGray;
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            appearance11.Image = "Edit";
            this.flipPlanepopUpButton.Appearance = appearance11;
            this.flipPlanepopUpButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.flipPlanepopUpButton.ImageList = this.imageList;
            this.flipPlanepopUpButton.Location = new System.Drawing.Point(2, 0);
            this.flipPlanepopUpButton.Name = "flipPlanepopUpButton";
            this.flipPlanepopUpButton.ShowFocusRect = false;
            this.flipPlanepopUpButton.ShowOutline = false;
            this.flipPlanepopUpButton.Size = new System.Drawing.Size(19, 21);
            this.flipPlanepopUpButton.TabIndex = 3;
            this.flipPlanepopUpButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.flipPlanepopUpButton.Click += new System.EventHandler(this.popUpButton_Click);
            this.flipPlanepopUpButton.Leave += new System.EventHandler(this.Control_Leave);
            this.flipPlanepopUpButton.Enter += new System.EventHandler(this.Control_Enter);
            // 
            // flipPlaneCheckButton
            // 
            appearance12.BackColor = System.Drawing.Color.LightGray;
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            appearance12.Image = resources.GetObject("appearance12.Image");
            appearance12.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance12.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance12.TextVAlignAsString = "Middle";
            this.flipPlaneCheckButton.Appearance = appearance12;
            this.flipPlaneCheckButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.flipPlaneCheckButton.Location = new System.Drawing.Point(163, -1);
            this.flipPlaneCheckButton.Name = "flipPlaneCheckButton";
            this.flipPlaneCheckButton.ShowFocusRect = false;
            this.flipPlaneCheckButton.ShowOutline = false;
            this.flipPlaneCheckButton.Size = new System.Drawing.Size(23, 21);
            this.flipPlaneCheckButton.TabIndex = 5;
            ultraToolTipInfo2.ToolTipText = "Flip Direction";
            this.pickToolTip.SetUltraToolTip(this.flipPlaneCheckButton, ultraToolTipInfo2);
            this.flipPlaneCheckButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.flipPlaneCheckButton.Click += new System.EventHandler(this.flipPlaneCheckButton_Click);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(189, 23);
            // 
            // pickCtrlGroupBox
            // 
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance13.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.pickCtrlGroupBox.ContentAreaAppearance = appearance13;
            this.pickCtrlGroupBox.Controls.Add(this.tabControl);
            this.pickCtrlGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pickCtrlGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.pickCtrlGroupBox.HeaderAppearance = appearance14;
            this.pickCtrlGroupBox.Location = new System.Drawing.Point(0, 0);
            this.pickCtrlGroupBox.Name = "pickCtrlGroupBox";
            this.pickCtrlGroupBox.Size = new System.Drawing.Size(195, 42);
            this.pickCtrlGroupBox.TabIndex = 7;
            this.pickCtrlGroupBox.Text = "Entity";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.ultraTabPageControl1);
            this.tabControl.Controls.Add(this.ultraTabPageControl2);
            this.tabControl.Controls.Add(this.ultraTabPageControl3);
            this.tabControl.Controls.Add(this.ultraTabPageControl4);
            this.tabControl.Controls.Add(this.ultraTabPageControl5);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 16);
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabControl.Size = new System.Drawing.Size(189, 23);
            this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabControl.TabIndex = 6;
            ultraTab1.Key = "ENTITY";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "ENTITY";
            ultraTab2.Key = "C_SYS";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "C_SYS";
            ultraTab3.Key = "PLANE";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "PLANE";
            ultraTab4.Key = "PLANE_FLIP";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "PLANE_FLIP";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "tab1";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(189, 23);
            // 
            // pickToolTip
            // 
            this.pickToolTip.ContainingControl = this;
            this.pickToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.pickToolTip.InitialDelay = 100;
            // 
            // DRARINIXPickCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pickCtrlGroupBox);
            this.Name = "DRARINIXPickCtrl";
            this.Size = new System.Drawing.Size(195, 42);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EntityEditBox)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CSysEditBox)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PlaneEditBox)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flipPlaneEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickCtrlGroupBox)).EndInit();
            this.pickCtrlGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DRARINIX.LorlaLio.DRARINIXGroupBox pickCtrlGroupBox;
        private DRARINIX.LorlaLio.DRARINIXTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private DRARINIX.LorlaLio.DRARINIXEditBox EntityEditBox;
        private DRARINIX.LorlaLio.DRARINIXEditBox CSysEditBox;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private DRARINIX.LorlaLio.DRARINIXEditBox PlaneEditBox;
        private DRARINIX.LorlaLio.DRARINIXButton popUpButton;
        private DRARINIX.LorlaLio.DRARINIXUnitLabel unitLabel;
        private System.Windows.Forms.ImageList imageList;
        private DRARINIX.LorlaLio.DRARINIXToolTip pickToolTip;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private DRARINIX.LorlaLio.DRARINIXEditBox flipPlaneEditBox;
        private DRARINIX.LorlaLio.DRARINIXButton flipPlanepopUpButton;
        private DRARINIX.LorlaLio.DRARINIXButton flipPlaneCheckButton;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
    }
}
