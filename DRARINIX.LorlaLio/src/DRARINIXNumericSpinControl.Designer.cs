namespace DRARINIX.LorlaLio
{
    partial class DRARINIXNumericSpinControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.SpinEditorButton spinEditorButton1 = new Infragistics.Win.UltraWinEditors.SpinEditorButton();
            this.borderLabel = new DRARINIXLabel();
            this.borderGroupBox = new DRARINIXGroupBox();
            this.drarinixUnitLabel1 = new DRARINIXUnitLabel();
            this.ultraNumericEditor1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.borderLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // borderLabel
            // 
            appearance1.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            appearance1.BorderColor = System.Drawing.Color.Gainsboro;
            this.borderLabel.Appearance = appearance1;
            this.borderLabel.BackColorInternal = System.Drawing.SystemColors.Window;
            this.borderLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.borderLabel.Controls.Add(this.borderGroupBox);
            this.borderLabel.Controls.Add(this.drarinixUnitLabel1);
            this.borderLabel.Controls.Add(this.ultraNumericEditor1);
            this.borderLabel.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.borderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.borderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.borderLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.borderLabel.Location = new System.Drawing.Point(0, 0);
            this.borderLabel.Name = "borderLabel";
            this.borderLabel.Size = new System.Drawing.Size(136, 21);
            this.borderLabel.TabIndex = 2;
            // 
            // borderGroupBox
            // 
            this.borderGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.borderGroupBox.Appearance = appearance2;
            this.borderGroupBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            appearance3.BackColor = System.Drawing.Color.Gainsboro;
            this.borderGroupBox.HeaderAppearance = appearance3;
            this.borderGroupBox.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.RightOnBorder;
            this.borderGroupBox.Location = new System.Drawing.Point(101, -18);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(1, 79);
            this.borderGroupBox.TabIndex = 6;
            // 
            // drarinixUnitLabel1
            // 
            this.drarinixUnitLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drarinixUnitLabel1.AngularUnits = AngularUnits.deg;
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BackColor2 = System.Drawing.Color.Transparent;
            appearance4.Cursor = System.Windows.Forms.Cursors.Arrow;
            appearance4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance4.TextHAlignAsString = "Center";
            appearance4.TextVAlignAsString = "Middle";
            this.drarinixUnitLabel1.Appearance = appearance4;
            this.drarinixUnitLabel1.AutoSize = true;
            this.drarinixUnitLabel1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.drarinixUnitLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.drarinixUnitLabel1.LinearUnits = LinearUnits.inch;
            this.drarinixUnitLabel1.Location = new System.Drawing.Point(104, 3);
            this.drarinixUnitLabel1.Name = "drarinixUnitLabel1";
            this.drarinixUnitLabel1.Size = new System.Drawing.Size(31, 14);
            this.drarinixUnitLabel1.TabIndex = 3;
            this.drarinixUnitLabel1.Text = "[inch]";
            this.drarinixUnitLabel1.UnitType = UnitType.LinearUnits;
            this.drarinixUnitLabel1.TextChanged += new System.EventHandler(this.drarinixUnitLabel1_TextChanged);
            // 
            // ultraNumericEditor1
            // 
            this.ultraNumericEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ultraNumericEditor1.Appearance = appearance5;
            appearance6.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ultraNumericEditor1.ButtonAppearance = appearance6;
            this.ultraNumericEditor1.ButtonsRight.Add(spinEditorButton1);
            this.ultraNumericEditor1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.ultraNumericEditor1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ultraNumericEditor1.Location = new System.Drawing.Point(0, 0);
            this.ultraNumericEditor1.Name = "ultraNumericEditor1";
            this.ultraNumericEditor1.PromptChar = ' ';
            this.ultraNumericEditor1.Size = new System.Drawing.Size(100, 21);
            this.ultraNumericEditor1.TabIndex = 3;
            this.ultraNumericEditor1.EditorSpinButtonClick += new Infragistics.Win.UltraWinEditors.SpinButtonClickEventHandler(this.ultraNumericEditor1_EditorSpinButtonClick);
            // 
            // DRARINIXNumericSpinControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.borderLabel);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DRARINIXNumericSpinControl";
            this.Size = new System.Drawing.Size(136, 21);
            this.borderLabel.ResumeLayout(false);
            this.borderLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderGroupBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DRARINIXLabel borderLabel;
        private DRARINIXGroupBox borderGroupBox;
        public Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor1;
        private DRARINIXUnitLabel drarinixUnitLabel1;
    }
}
