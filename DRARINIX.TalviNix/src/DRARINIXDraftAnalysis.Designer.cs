namespace DRARINIX.TalviNix
{
    partial class DRARINIXDraftAnalysis
    {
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
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXDraftAnalysis));
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            this.HeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.headerCancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.colorSchemeInfoGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.drarinixGroupBox2 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.draftAngleNumericSpinControl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.cancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.okButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.pullDirectionCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.bodyPickCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl();
            this.myDialog.SuspendLayout();
            this.HeaderLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorSchemeInfoGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).BeginInit();
            this.drarinixGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // myDialog.ClientArea
            // 
            this.myDialog.ClientArea.Controls.Add(this.colorSchemeInfoGrid);
            this.myDialog.ClientArea.Controls.Add(this.drarinixGroupBox2);
            this.myDialog.ClientArea.Controls.Add(this.cancelButton);
            this.myDialog.ClientArea.Controls.Add(this.okButton);
            this.myDialog.ClientArea.Controls.Add(this.pullDirectionCtrl);
            this.myDialog.ClientArea.Controls.Add(this.bodyPickCtrl);
            this.myDialog.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.myDialog.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Size = new System.Drawing.Size(203, 291);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.colorSchemeInfoGrid, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.drarinixGroupBox2, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.cancelButton, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.okButton, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.pullDirectionCtrl, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.bodyPickCtrl, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-3736, -99);
            this.Ok.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-3736, -99);
            this.Cancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Visible = false;
            appearance8.BackColor = System.Drawing.Color.LightGray;
            appearance8.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            appearance8.TextHAlignAsString = "Left";
            appearance8.TextVAlignAsString = "Middle";
            this.HeaderLabel.Appearance = appearance8;
            this.HeaderLabel.Controls.Add(this.headerCancelButton);
            this.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(1, 0);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(201, 19);
            this.HeaderLabel.TabIndex = 2;
            this.HeaderLabel.Text = "Draft Analysis";
            // 
            // headerCancelButton
            // 
            this.headerCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance42.BackColor = System.Drawing.Color.Transparent;
            appearance42.BorderColor = System.Drawing.Color.Transparent;
            appearance42.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance27.ImageBackground")));
            appearance42.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.headerCancelButton.Appearance = appearance42;
            this.headerCancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsSeven;
            appearance12.BorderColor = System.Drawing.Color.Transparent;
            this.headerCancelButton.HotTrackAppearance = appearance12;
            this.headerCancelButton.Location = new System.Drawing.Point(182, 0);
            this.headerCancelButton.Name = "headerCancelButton";
            this.headerCancelButton.ShowFocusRect = false;
            this.headerCancelButton.ShowOutline = false;
            this.headerCancelButton.Size = new System.Drawing.Size(19, 19);
            this.headerCancelButton.TabIndex = 0;
            this.headerCancelButton.TabStop = false;
            this.headerCancelButton.UseAppStyling = false;
            this.headerCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.headerCancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.headerCancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // colorSchemeInfoGrid
            // 
            this.colorSchemeInfoGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance31.BackColor = System.Drawing.Color.White;
            this.colorSchemeInfoGrid.DisplayLayout.Appearance = appearance31;
            this.colorSchemeInfoGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
            ultraGridBand1.Override.CellAppearance = appearance32;
            appearance40.ForeColor = System.Drawing.Color.Azure;
            ultraGridBand1.Override.HeaderAppearance = appearance40;
            this.colorSchemeInfoGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.colorSchemeInfoGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.colorSchemeInfoGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.colorSchemeInfoGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance34.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.colorSchemeInfoGrid.DisplayLayout.Override.ActiveCellAppearance = appearance34;
            appearance35.BackColor = System.Drawing.SystemColors.Highlight;
            appearance35.ForeColor = System.Drawing.Color.White;
            this.colorSchemeInfoGrid.DisplayLayout.Override.ActiveRowAppearance = appearance35;
            this.colorSchemeInfoGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.colorSchemeInfoGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.colorSchemeInfoGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.colorSchemeInfoGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            appearance38.BackColor = System.Drawing.Color.White;
            appearance38.BackColor2 = System.Drawing.Color.White;
            appearance38.FontData.BoldAsString = "False";
            appearance38.FontData.Name = "Tahoma";
            appearance38.FontData.SizeInPoints = 8F;
            this.colorSchemeInfoGrid.DisplayLayout.Override.CellAppearance = appearance38;
            this.colorSchemeInfoGrid.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance41.BackColor = System.Drawing.Color.SlateGray;
            appearance41.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance41.BorderColor = System.Drawing.Color.Snow;
            appearance41.FontData.BoldAsString = "True";
            appearance41.FontData.Name = "Tahoma";
            appearance41.FontData.SizeInPoints = 8F;
            appearance41.ForeColor = System.Drawing.Color.White;
            appearance41.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.colorSchemeInfoGrid.DisplayLayout.Override.HeaderAppearance = appearance41;
            this.colorSchemeInfoGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance58.BackColor = System.Drawing.Color.Transparent;
            appearance58.BackColor2 = System.Drawing.Color.Transparent;
            appearance58.FontData.BoldAsString = "True";
            appearance58.FontData.Name = "Tahoma";
            this.colorSchemeInfoGrid.DisplayLayout.Override.RowAppearance = appearance58;
            this.colorSchemeInfoGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.colorSchemeInfoGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.colorSchemeInfoGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.colorSchemeInfoGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.colorSchemeInfoGrid.Location = new System.Drawing.Point(2, 132);
            this.colorSchemeInfoGrid.Name = "colorSchemeInfoGrid";
            this.colorSchemeInfoGrid.Size = new System.Drawing.Size(196, 109);
            this.colorSchemeInfoGrid.TabIndex = 100;
            this.colorSchemeInfoGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.colorSchemeInfoGrid_ClickCellButton);
            this.colorSchemeInfoGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.colorSchemeInfoGrid_InitializeLayout);
            this.colorSchemeInfoGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.colorSchemeInfoGrid_CellChange);
            // 
            // drarinixGroupBox2
            // 
            appearance47.BackColor = System.Drawing.Color.Transparent;
            appearance47.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox2.Appearance = appearance47;
            appearance43.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance43.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox2.ContentAreaAppearance = appearance43;
            this.drarinixGroupBox2.Controls.Add(this.draftAngleNumericSpinControl);
            this.drarinixGroupBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox2.HeaderAppearance = appearance45;
            this.drarinixGroupBox2.Location = new System.Drawing.Point(3, 84);
            this.drarinixGroupBox2.Name = "drarinixGroupBox2";
            this.drarinixGroupBox2.Size = new System.Drawing.Size(195, 44);
            this.drarinixGroupBox2.TabIndex = 2;
            this.drarinixGroupBox2.Text = "Draft Angle";
            // 
            // draftAngleNumericSpinControl
            // 
            this.draftAngleNumericSpinControl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degree;
            this.draftAngleNumericSpinControl.AutoSize = true;
            this.draftAngleNumericSpinControl.BackColor = System.Drawing.Color.Transparent;
            this.draftAngleNumericSpinControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.draftAngleNumericSpinControl.Increment = 0.1D;
            this.draftAngleNumericSpinControl.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.draftAngleNumericSpinControl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Centimeters;
            this.draftAngleNumericSpinControl.Location = new System.Drawing.Point(7, 17);
            this.draftAngleNumericSpinControl.Margin = new System.Windows.Forms.Padding(4);
            this.draftAngleNumericSpinControl.MaxValue = 360;
            this.draftAngleNumericSpinControl.MinValue = -360;
            this.draftAngleNumericSpinControl.Name = "draftAngleNumericSpinControl";
            this.draftAngleNumericSpinControl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.draftAngleNumericSpinControl.PrecessionValue = 3;
            this.draftAngleNumericSpinControl.Size = new System.Drawing.Size(182, 21);
            this.draftAngleNumericSpinControl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Never;
            this.draftAngleNumericSpinControl.TabIndex = 0;
            this.draftAngleNumericSpinControl.UnitType = DRARINIX.LorlaLio.UnitType.Angular;
            this.draftAngleNumericSpinControl.Value = 0;
            // 
            // cancelButton
            // 
            appearance44.BackColor = System.Drawing.Color.Transparent;
            appearance44.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance44.Image = ((object)(resources.GetObject("appearance42.Image")));
            this.cancelButton.Appearance = appearance44;
            this.cancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance55.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance55.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelButton.HotTrackAppearance = appearance55;
            this.cancelButton.Location = new System.Drawing.Point(115, 245);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelButton.Name = "cancelButton";
            appearance56.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance56.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelButton.PressedAppearance = appearance56;
            this.cancelButton.ShowFocusRect = false;
            this.cancelButton.ShowOutline = false;
            this.cancelButton.Size = new System.Drawing.Size(83, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // okButton
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance14.Image = ((object)(resources.GetObject("appearance45.Image")));
            this.okButton.Appearance = appearance14;
            this.okButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.okButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance59.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance59.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okButton.HotTrackAppearance = appearance59;
            this.okButton.Location = new System.Drawing.Point(3, 245);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.okButton.Name = "okButton";
            appearance46.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance46.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okButton.PressedAppearance = appearance46;
            this.okButton.ShowFocusRect = false;
            this.okButton.ShowOutline = false;
            this.okButton.Size = new System.Drawing.Size(83, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "&OK";
            this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.okButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // pullDirectionCtrl
            // 
            this.pullDirectionCtrl.AutoSize = true;
            this.pullDirectionCtrl.BackColor = System.Drawing.Color.Transparent;
            this.pullDirectionCtrl.EditBoxText = "";
            this.pullDirectionCtrl.Label_Text = "Pull Direction";
            this.pullDirectionCtrl.Location = new System.Drawing.Point(3, 42);
            this.pullDirectionCtrl.Name = "pullDirectionCtrl";
            this.pullDirectionCtrl.NextFocusControl = this.draftAngleNumericSpinControl;
            this.pullDirectionCtrl.Size = new System.Drawing.Size(195, 42);
            this.pullDirectionCtrl.TabIndex = 1;
            this.pullDirectionCtrl.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.CADCtrl_OnDataClearEvent);
            this.pullDirectionCtrl.InfoValueChangedEvent += new System.EventHandler(this.InfoValueChangedEvent);
            this.pullDirectionCtrl.FlipEvent += new System.EventHandler(this.FlipEvent);
            this.pullDirectionCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // bodyPickCtrl
            // 
            this.bodyPickCtrl.AutoSize = true;
            this.bodyPickCtrl.BackColor = System.Drawing.Color.Transparent;
            this.bodyPickCtrl.Label_Text = "Body";
            this.bodyPickCtrl.Location = new System.Drawing.Point(3, 0);
            this.bodyPickCtrl.Name = "bodyPickCtrl";
            this.bodyPickCtrl.NextFocusControl = this.pullDirectionCtrl;
            this.bodyPickCtrl.Null_Text = "Select the Model / Part";
            this.bodyPickCtrl.PickFilter = DRARINIX.EnSuiteUIUtility.PICKFILTER.Body;
            this.bodyPickCtrl.Size = new System.Drawing.Size(195, 42);
            this.bodyPickCtrl.TabIndex = 0;
            this.bodyPickCtrl.PickCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.PickCtrlDataCleared(this.CADCtrl_OnDataClearEvent);
            this.bodyPickCtrl.InfoValueChangedEvent += new System.EventHandler(this.InfoValueChangedEvent);
            this.bodyPickCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // DRARINIXDraftAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Arial", 7.8F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DRARINIXDraftAnalysis";
            this.Size = new System.Drawing.Size(203, 291);
            this.myDialog.ResumeLayout(false);
            this.HeaderLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colorSchemeInfoGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).EndInit();
            this.drarinixGroupBox2.ResumeLayout(false);
            this.drarinixGroupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private DRARINIX.LorlaLio.DRARINIXLabel HeaderLabel;
        public DRARINIX.LorlaLio.DRARINIXButton headerCancelButton;
        private DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl pullDirectionCtrl;
        private DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl bodyPickCtrl;
        protected DRARINIX.LorlaLio.DRARINIXButton cancelButton;
        protected DRARINIX.LorlaLio.DRARINIXButton okButton;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox2;
        private DRARINIX.LorlaLio.DRARINIXNumericSpinControl draftAngleNumericSpinControl;
        internal Infragistics.Win.UltraWinGrid.UltraGrid colorSchemeInfoGrid;
    }
}
