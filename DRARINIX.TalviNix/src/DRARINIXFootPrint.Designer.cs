namespace DRARINIX.TalviNix
{
    partial class DRARINIXFootPrint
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXFootPrint));
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.boundsDirCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.footPrintDirCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.drarinixGroupBox2 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixLabel4 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.footPrintBreadthTextBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixLabel3 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.footPrintLengthTextBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.footPrintAreaTextBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.DRARINIXAnnotHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.closeButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.AddFootPrintBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ConsiderVoidsChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.myDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).BeginInit();
            this.drarinixGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintBreadthTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintLengthTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintAreaTextBox)).BeginInit();
            this.DRARINIXAnnotHeaderLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4); 
            this.myDialog.ClientArea.Controls.Add(this.boundsDirCtrl);
            this.myDialog.ClientArea.Controls.Add(this.footPrintDirCtrl);
            this.myDialog.ClientArea.Controls.Add(this.ConsiderVoidsChkBox);
            this.myDialog.ClientArea.Controls.Add(this.drarinixGroupBox2);
            this.myDialog.ClientArea.Controls.Add(this.AddFootPrintBtn);
            this.myDialog.Size = new System.Drawing.Size(204, 266);
            this.myDialog.Text = "";
            //Hide the dialog box buttons
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.boundsDirCtrl, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.footPrintDirCtrl, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.drarinixGroupBox2, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            this.Ok.Location = new System.Drawing.Point(-2378, -1000);
            this.Cancel.Location = new System.Drawing.Point(-2378, -1000);
            //Adjust help button's position
            this.helpButton.Location = new System.Drawing.Point(165, 0);
            this.helpButton.Visible = false;
            // 
            // boundsDirCtrl
            // 
            this.boundsDirCtrl.AutoSize = true;
            this.boundsDirCtrl.BackColor = System.Drawing.Color.Transparent;
            this.boundsDirCtrl.EditBoxText = "";
            this.boundsDirCtrl.Label_Text = "Bounds reference direction";
            this.boundsDirCtrl.Location = new System.Drawing.Point(4, 43);
            this.boundsDirCtrl.Name = "boundsDirCtrl";
            this.boundsDirCtrl.NextFocusControl = this.footPrintAreaTextBox;
            this.boundsDirCtrl.Size = new System.Drawing.Size(195, 42);
            this.boundsDirCtrl.TabIndex = 14;
            this.boundsDirCtrl.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.DirectionCtrl_DirectionCtrlOnDataClearEvent);
            this.boundsDirCtrl.InfoValueChangedEvent += new System.EventHandler(this.boundsDirCtrl_InfoValueChangedEvent);
            this.boundsDirCtrl.FlipEvent += new System.EventHandler(this.DirectionCtrl_FlipEvent);
            this.boundsDirCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.DirectionCtrl_FocusInfoEvent);
            // 
            // footPrintDirCtrl
            // 
            this.footPrintDirCtrl.AutoSize = true;
            this.footPrintDirCtrl.BackColor = System.Drawing.Color.Transparent;
            this.footPrintDirCtrl.EditBoxText = "";
            this.footPrintDirCtrl.Location = new System.Drawing.Point(4, 0);
            this.footPrintDirCtrl.Name = "footPrintDirCtrl";
            this.footPrintDirCtrl.Size = new System.Drawing.Size(195, 42);
            this.footPrintDirCtrl.TabIndex = 0;
            this.footPrintDirCtrl.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.DirectionCtrl_DirectionCtrlOnDataClearEvent);
            this.footPrintDirCtrl.InfoValueChangedEvent += new System.EventHandler(this.footPrintDirCtrl_InfoValueChangedEvent);
            this.footPrintDirCtrl.FlipEvent += new System.EventHandler(this.DirectionCtrl_FlipEvent);
            this.footPrintDirCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.DirectionCtrl_FocusInfoEvent);
            // 
            // drarinixGroupBox2
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox2.Appearance = appearance4;
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance5.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox2.ContentAreaAppearance = appearance5;
            this.drarinixGroupBox2.Controls.Add(this.drarinixLabel4);
            this.drarinixGroupBox2.Controls.Add(this.footPrintBreadthTextBox);
            this.drarinixGroupBox2.Controls.Add(this.drarinixLabel3);
            this.drarinixGroupBox2.Controls.Add(this.footPrintLengthTextBox);
            this.drarinixGroupBox2.Controls.Add(this.drarinixLabel1);
            this.drarinixGroupBox2.Controls.Add(this.drarinixLabel2);
            this.drarinixGroupBox2.Controls.Add(this.footPrintAreaTextBox);
            this.drarinixGroupBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox2.HeaderAppearance = appearance6;
            this.drarinixGroupBox2.Location = new System.Drawing.Point(4, 108);
            this.drarinixGroupBox2.Name = "drarinixGroupBox2";
            this.drarinixGroupBox2.Size = new System.Drawing.Size(195, 119);
            this.drarinixGroupBox2.TabIndex = 1;
            this.drarinixGroupBox2.Text = "Results";
            // 
            // drarinixLabel4
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance7.TextHAlignAsString = "Left";
            appearance7.TextVAlignAsString = "Middle";
            this.drarinixLabel4.Appearance = appearance7;
            this.drarinixLabel4.Location = new System.Drawing.Point(8, 94);
            this.drarinixLabel4.Name = "drarinixLabel4";
            this.drarinixLabel4.Size = new System.Drawing.Size(44, 15);
            this.drarinixLabel4.TabIndex = 122;
            this.drarinixLabel4.Text = "Breadth";
            // 
            // footPrintBreadthTextBox
            // 
            appearance8.TextHAlignAsString = "Left";
            appearance8.TextVAlignAsString = "Middle";
            this.footPrintBreadthTextBox.Appearance = appearance8;
            this.footPrintBreadthTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.footPrintBreadthTextBox.IsNumeric = false;
            this.footPrintBreadthTextBox.Location = new System.Drawing.Point(56, 91);
            this.footPrintBreadthTextBox.Name = "footPrintBreadthTextBox";
            appearance9.ForeColor = System.Drawing.Color.Silver;
            this.footPrintBreadthTextBox.NullTextAppearance = appearance9;
            this.footPrintBreadthTextBox.ReadOnly = true;
            this.footPrintBreadthTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.footPrintBreadthTextBox.Size = new System.Drawing.Size(132, 21);
            this.footPrintBreadthTextBox.TabIndex = 2;
            this.footPrintBreadthTextBox.Leave += new System.EventHandler(this.footPrintTextBox_Leave);
            this.footPrintBreadthTextBox.Enter += new System.EventHandler(this.footPrintTextBox_Enter);
            // 
            // drarinixLabel3
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance10.TextHAlignAsString = "Left";
            appearance10.TextVAlignAsString = "Middle";
            this.drarinixLabel3.Appearance = appearance10;
            this.drarinixLabel3.Location = new System.Drawing.Point(8, 64);
            this.drarinixLabel3.Name = "drarinixLabel3";
            this.drarinixLabel3.Size = new System.Drawing.Size(43, 15);
            this.drarinixLabel3.TabIndex = 120;
            this.drarinixLabel3.Text = "Length";
            // 
            // footPrintLengthTextBox
            // 
            appearance11.TextHAlignAsString = "Left";
            appearance11.TextVAlignAsString = "Middle";
            this.footPrintLengthTextBox.Appearance = appearance11;
            this.footPrintLengthTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.footPrintLengthTextBox.IsNumeric = false;
            this.footPrintLengthTextBox.Location = new System.Drawing.Point(56, 61);
            this.footPrintLengthTextBox.Name = "footPrintLengthTextBox";
            appearance12.ForeColor = System.Drawing.Color.Silver;
            this.footPrintLengthTextBox.NullTextAppearance = appearance12;
            this.footPrintLengthTextBox.ReadOnly = true;
            this.footPrintLengthTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.footPrintLengthTextBox.Size = new System.Drawing.Size(132, 21);
            this.footPrintLengthTextBox.TabIndex = 1;
            this.footPrintLengthTextBox.Leave += new System.EventHandler(this.footPrintTextBox_Leave);
            this.footPrintLengthTextBox.Enter += new System.EventHandler(this.footPrintTextBox_Enter);
            // 
            // drarinixLabel1
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance13.TextHAlignAsString = "Left";
            appearance13.TextVAlignAsString = "Middle";
            this.drarinixLabel1.Appearance = appearance13;
            this.drarinixLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel1.Location = new System.Drawing.Point(8, 41);
            this.drarinixLabel1.Name = "drarinixLabel1";
            this.drarinixLabel1.Size = new System.Drawing.Size(107, 15);
            this.drarinixLabel1.TabIndex = 118;
            this.drarinixLabel1.Text = "Foot Print Bounds";
            // 
            // drarinixLabel2
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance14.TextHAlignAsString = "Left";
            appearance14.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance14;
            this.drarinixLabel2.Location = new System.Drawing.Point(8, 20);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(84, 15);
            this.drarinixLabel2.TabIndex = 117;
            this.drarinixLabel2.Text = "Foot Print Area";
            // 
            // footPrintAreaTextBox
            // 
            appearance15.TextHAlignAsString = "Left";
            appearance15.TextVAlignAsString = "Middle";
            this.footPrintAreaTextBox.Appearance = appearance15;
            this.footPrintAreaTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.footPrintAreaTextBox.IsNumeric = false;
            this.footPrintAreaTextBox.Location = new System.Drawing.Point(92, 17);
            this.footPrintAreaTextBox.Name = "footPrintAreaTextBox";
            appearance16.ForeColor = System.Drawing.Color.Silver;
            this.footPrintAreaTextBox.NullTextAppearance = appearance16;
            this.footPrintAreaTextBox.ReadOnly = true;
            this.footPrintAreaTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.footPrintAreaTextBox.Size = new System.Drawing.Size(96, 21);
            this.footPrintAreaTextBox.TabIndex = 0;
            // 
            // DRARINIXAnnotHeaderLabel
            // 
            appearance17.BackColor = System.Drawing.Color.LightGray;
            appearance17.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.ReversePercentOnBack;
            appearance17.TextHAlignAsString = "Left";
            appearance17.TextVAlignAsString = "Middle";
            this.DRARINIXAnnotHeaderLabel.Appearance = appearance17;
            this.DRARINIXAnnotHeaderLabel.Controls.Add(this.closeButton);
            this.DRARINIXAnnotHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DRARINIXAnnotHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DRARINIXAnnotHeaderLabel.Location = new System.Drawing.Point(1, 0);
            this.DRARINIXAnnotHeaderLabel.Name = "DRARINIXAnnotHeaderLabel";
            this.DRARINIXAnnotHeaderLabel.Size = new System.Drawing.Size(200, 19);
            this.DRARINIXAnnotHeaderLabel.TabIndex = 13;
            this.DRARINIXAnnotHeaderLabel.Text = "Foot Print";
            this.DRARINIXAnnotHeaderLabel.Visible = false;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            appearance18.Image = resources.GetObject("appearance17.Image");
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.closeButton.Appearance = appearance18;
            this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance20.BorderColor = System.Drawing.Color.Transparent;
            this.closeButton.HotTrackAppearance = appearance20;
            this.closeButton.Location = new System.Drawing.Point(184, 1);
            this.closeButton.Name = "closeButton";
            this.closeButton.ShowFocusRect = false;
            this.closeButton.ShowOutline = false;
            this.closeButton.Size = new System.Drawing.Size(19, 19);
            this.closeButton.TabIndex = 64;
            this.closeButton.TabStop = false;
            this.closeButton.UseAppStyling = false;
            this.closeButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.closeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ConsiderVoidsChkBox
            // 
            this.ConsiderVoidsChkBox.Appearance = appearance7;
            this.ConsiderVoidsChkBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConsiderVoidsChkBox.Location = new System.Drawing.Point(4, 87);
            this.ConsiderVoidsChkBox.Size = new System.Drawing.Size(194, 22);
            this.ConsiderVoidsChkBox.Name = "ConsiderVoidsChkBox";
            this.ConsiderVoidsChkBox.Text = "Consider Void(s)";
            this.ConsiderVoidsChkBox.CheckedChanged += new System.EventHandler(this.ConsiderVoidsChkBox_CheckedChanged);
            // 
            // AddFootPrintBtn
            // 
            appearance19.BackColor = System.Drawing.Color.White;
            appearance19.ForeColor = System.Drawing.Color.Black;
            appearance19.TextHAlignAsString = "Middle";
            appearance19.TextVAlignAsString = "Middle";
            this.AddFootPrintBtn.Appearance = appearance19;
            this.AddFootPrintBtn.Location = new System.Drawing.Point(102, 230);
            this.AddFootPrintBtn.Name = "AddFootPrintBtn";
            this.AddFootPrintBtn.Size = new System.Drawing.Size(98, 22);
            this.AddFootPrintBtn.Enabled = false;
            this.AddFootPrintBtn.Text = "Add Foot Print";
            this.AddFootPrintBtn.Click += new System.EventHandler(this.AddFootPrintBtn_Click);
            // 
            // DRARINIXFootPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DRARINIXFootPrint";
            this.Size = new System.Drawing.Size(204, 266);
            this.myDialog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).EndInit();
            this.drarinixGroupBox2.ResumeLayout(false);
            this.drarinixGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintBreadthTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintLengthTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footPrintAreaTextBox)).EndInit();
            this.DRARINIXAnnotHeaderLabel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl footPrintDirCtrl;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox2;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel2;
        private DRARINIX.LorlaLio.DRARINIXEditBox footPrintAreaTextBox;
        private DRARINIX.LorlaLio.DRARINIXLabel DRARINIXAnnotHeaderLabel;
        public DRARINIX.LorlaLio.DRARINIXButton closeButton;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel1;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel4;
        private DRARINIX.LorlaLio.DRARINIXEditBox footPrintBreadthTextBox;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel3;
        private DRARINIX.LorlaLio.DRARINIXEditBox footPrintLengthTextBox;
        private DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl boundsDirCtrl;
        private DRARINIX.LorlaLio.DRARINIXButton AddFootPrintBtn;
        private DRARINIX.LorlaLio.DRARINIXCheckBox ConsiderVoidsChkBox;
    }
}
