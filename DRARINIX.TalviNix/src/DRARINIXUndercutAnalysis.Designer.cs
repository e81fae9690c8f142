namespace DRARINIX.TalviNix
{
    partial class DRARINIXUndercutAnalysis
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DRARINIX.LorlaLio.DRARINIXLabel UndercutHeaderLabel;
        public DRARINIX.LorlaLio.DRARINIXButton undercutheaderCancelButton;
        protected DRARINIX.LorlaLio.DRARINIXButton undercutcancelButton;
        protected DRARINIX.LorlaLio.DRARINIXButton undercutokButton;
        private CCECADControls.DRARINIXDirectionCtrl undercutAnalysisDirectionCtrl;
        private CCECADControls.DRARINIXPickCtrl undercutAnalysisbodyPickCtrl;
        internal Infragistics.Win.UltraWinGrid.UltraGrid colorSchemeInfoGrid;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXUndercutAnalysis));
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            this.UndercutHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.undercutheaderCancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.colorSchemeInfoGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.undercutcancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.undercutokButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.undercutAnalysisDirectionCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.undercutAnalysisbodyPickCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl();
            this.myDialog.SuspendLayout();
            this.UndercutHeaderLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorSchemeInfoGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myDialog.ClientArea.Controls.Add(this.colorSchemeInfoGrid);
            this.myDialog.ClientArea.Controls.Add(this.undercutcancelButton);
            this.myDialog.ClientArea.Controls.Add(this.undercutokButton);
            this.myDialog.ClientArea.Controls.Add(this.undercutAnalysisDirectionCtrl);
            this.myDialog.ClientArea.Controls.Add(this.undercutAnalysisbodyPickCtrl);
            this.myDialog.Size = new System.Drawing.Size(204, 248);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.colorSchemeInfoGrid, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.undercutcancelButton, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.undercutokButton, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.undercutAnalysisDirectionCtrl, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.undercutAnalysisbodyPickCtrl, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-1525, -17);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-1510, -17);
            // 
            // helpButton
            // 
            this.helpButton.Visible = false;
            // 
            // UndercutHeaderLabel
            // 
            appearance17.BackColor = System.Drawing.Color.LightGray;
            appearance17.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.GlassBottom50Bright;
            appearance17.TextHAlignAsString = "Left";
            appearance17.TextVAlignAsString = "Middle";
            this.UndercutHeaderLabel.Appearance = appearance17;
            this.UndercutHeaderLabel.Controls.Add(this.undercutheaderCancelButton);
            this.UndercutHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.UndercutHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UndercutHeaderLabel.Location = new System.Drawing.Point(1, 0);
            this.UndercutHeaderLabel.Name = "UndercutHeaderLabel";
            this.UndercutHeaderLabel.Size = new System.Drawing.Size(202, 19);
            this.UndercutHeaderLabel.TabIndex = 3;
            this.UndercutHeaderLabel.Text = "UnderCut Analysis";
            // 
            // undercutheaderCancelButton
            // 
            this.undercutheaderCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BorderColor = System.Drawing.Color.Transparent;
            appearance19.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance19.ImageBackground")));
            appearance19.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.undercutheaderCancelButton.Appearance = appearance19;
            this.undercutheaderCancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.PopupBorderless;
            appearance20.BorderColor = System.Drawing.Color.Transparent;
            this.undercutheaderCancelButton.HotTrackAppearance = appearance20;
            this.undercutheaderCancelButton.Location = new System.Drawing.Point(183, 0);
            this.undercutheaderCancelButton.Name = "undercutheaderCancelButton";
            this.undercutheaderCancelButton.ShowFocusRect = false;
            this.undercutheaderCancelButton.ShowOutline = false;
            this.undercutheaderCancelButton.Size = new System.Drawing.Size(19, 19);
            this.undercutheaderCancelButton.TabIndex = 0;
            this.undercutheaderCancelButton.TabStop = false;
            this.undercutheaderCancelButton.UseAppStyling = false;
            this.undercutheaderCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.undercutheaderCancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.undercutheaderCancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // colorSchemeInfoGrid
            // 
            this.colorSchemeInfoGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.White;
            this.colorSchemeInfoGrid.DisplayLayout.Appearance = appearance1;
            this.colorSchemeInfoGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            appearance2.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit;
            ultraGridBand1.Override.CellAppearance = appearance2;
            appearance3.ForeColor = System.Drawing.Color.Azure;
            ultraGridBand1.Override.HeaderAppearance = appearance3;
            this.colorSchemeInfoGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.colorSchemeInfoGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.colorSchemeInfoGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.colorSchemeInfoGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance4.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.colorSchemeInfoGrid.DisplayLayout.Override.ActiveCellAppearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Highlight;
            appearance5.ForeColor = System.Drawing.Color.White;
            this.colorSchemeInfoGrid.DisplayLayout.Override.ActiveRowAppearance = appearance5;
            this.colorSchemeInfoGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.colorSchemeInfoGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.colorSchemeInfoGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.colorSchemeInfoGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance6.BackColor = System.Drawing.Color.White;
            appearance6.BackColor2 = System.Drawing.Color.White;
            appearance6.FontData.BoldAsString = "False";
            appearance6.FontData.Name = "Tahoma";
            appearance6.FontData.SizeInPoints = 8F;
            this.colorSchemeInfoGrid.DisplayLayout.Override.CellAppearance = appearance6;
            this.colorSchemeInfoGrid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance7.BackColor = System.Drawing.Color.SlateGray;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance7.BorderColor = System.Drawing.Color.Snow;
            appearance7.FontData.BoldAsString = "True";
            appearance7.FontData.Name = "Tahoma";
            appearance7.FontData.SizeInPoints = 8F;
            appearance7.ForeColor = System.Drawing.Color.White;
            appearance7.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.colorSchemeInfoGrid.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.colorSchemeInfoGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BackColor2 = System.Drawing.Color.Transparent;
            appearance8.FontData.BoldAsString = "True";
            appearance8.FontData.Name = "Tahoma";
            this.colorSchemeInfoGrid.DisplayLayout.Override.RowAppearance = appearance8;
            this.colorSchemeInfoGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.colorSchemeInfoGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.colorSchemeInfoGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.colorSchemeInfoGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.colorSchemeInfoGrid.Location = new System.Drawing.Point(3, 91);
            this.colorSchemeInfoGrid.Name = "colorSchemeInfoGrid";
            this.colorSchemeInfoGrid.Size = new System.Drawing.Size(196, 105);
            this.colorSchemeInfoGrid.TabIndex = 99;
            this.colorSchemeInfoGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.colorSchemeInfoGrid_ClickCellButton);
            this.colorSchemeInfoGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.colorSchemeInfoGrid_InitializeLayout);
            this.colorSchemeInfoGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.colorSchemeInfoGrid_CellChange);
            // 
            // undercutcancelButton
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance11.Image = resources.GetObject("appearance11.Image");
            this.undercutcancelButton.Appearance = appearance11;
            this.undercutcancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.undercutcancelButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.undercutcancelButton.HotTrackAppearance = appearance12;
            this.undercutcancelButton.Location = new System.Drawing.Point(114, 201);
            this.undercutcancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.undercutcancelButton.Name = "undercutcancelButton";
            appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.undercutcancelButton.PressedAppearance = appearance13;
            this.undercutcancelButton.ShowFocusRect = false;
            this.undercutcancelButton.ShowOutline = false;
            this.undercutcancelButton.Size = new System.Drawing.Size(83, 23);
            this.undercutcancelButton.TabIndex = 5;
            this.undercutcancelButton.Text = "&Cancel";
            this.undercutcancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.undercutcancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.undercutcancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // undercutokButton
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance14.Image = resources.GetObject("appearance14.Image");
            this.undercutokButton.Appearance = appearance14;
            this.undercutokButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.undercutokButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.undercutokButton.HotTrackAppearance = appearance15;
            this.undercutokButton.Location = new System.Drawing.Point(4, 201);
            this.undercutokButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.undercutokButton.Name = "undercutokButton";
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.undercutokButton.PressedAppearance = appearance16;
            this.undercutokButton.ShowFocusRect = false;
            this.undercutokButton.ShowOutline = false;
            this.undercutokButton.Size = new System.Drawing.Size(83, 23);
            this.undercutokButton.TabIndex = 4;
            this.undercutokButton.Text = "&OK";
            this.undercutokButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.undercutokButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.undercutokButton.Click += new System.EventHandler(this.undercutokButton_Click);
            // 
            // undercutAnalysisDirectionCtrl
            // 
            this.undercutAnalysisDirectionCtrl.AutoSize = true;
            this.undercutAnalysisDirectionCtrl.BackColor = System.Drawing.Color.Transparent;
            this.undercutAnalysisDirectionCtrl.EditBoxText = "";
            this.undercutAnalysisDirectionCtrl.Label_Text = "Pull Direction";
            this.undercutAnalysisDirectionCtrl.Location = new System.Drawing.Point(3, 43);
            this.undercutAnalysisDirectionCtrl.Name = "undercutAnalysisDirectionCtrl";
            this.undercutAnalysisDirectionCtrl.NextFocusControl = this.colorSchemeInfoGrid;
            this.undercutAnalysisDirectionCtrl.Size = new System.Drawing.Size(195, 42);
            this.undercutAnalysisDirectionCtrl.TabIndex = 1;
            this.undercutAnalysisDirectionCtrl.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.CADCtrls_OnDataClearEvent);
            this.undercutAnalysisDirectionCtrl.InfoValueChangedEvent += new System.EventHandler(this.InfoValueChangedEvent);
            this.undercutAnalysisDirectionCtrl.FlipEvent += new System.EventHandler(this.FlipEvent);
            this.undercutAnalysisDirectionCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // undercutAnalysisbodyPickCtrl
            // 
            this.undercutAnalysisbodyPickCtrl.AutoSize = true;
            this.undercutAnalysisbodyPickCtrl.BackColor = System.Drawing.Color.Transparent;
            this.undercutAnalysisbodyPickCtrl.Label_Text = "Body";
            this.undercutAnalysisbodyPickCtrl.Location = new System.Drawing.Point(3, 1);
            this.undercutAnalysisbodyPickCtrl.Name = "undercutAnalysisbodyPickCtrl";
            this.undercutAnalysisbodyPickCtrl.NextFocusControl = this.undercutAnalysisDirectionCtrl;
            this.undercutAnalysisbodyPickCtrl.Null_Text = "Select the Model / Part";
            this.undercutAnalysisbodyPickCtrl.PickFilter = DRARINIX.EnSuiteUIUtility.PICKFILTER.ePickBody;
            this.undercutAnalysisbodyPickCtrl.Size = new System.Drawing.Size(195, 42);
            this.undercutAnalysisbodyPickCtrl.TabIndex = 0;
            this.undercutAnalysisbodyPickCtrl.PickCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.PickCtrlDataCleared(this.CADCtrls_OnDataClearEvent);
            this.undercutAnalysisbodyPickCtrl.InfoValueChangedEvent += new System.EventHandler(this.InfoValueChangedEvent);
            this.undercutAnalysisbodyPickCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // DRARINIXUndercutAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DRARINIXUndercutAnalysis";
            this.Size = new System.Drawing.Size(204, 248);
            this.myDialog.ResumeLayout(false);
            this.UndercutHeaderLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colorSchemeInfoGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
