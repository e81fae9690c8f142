using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;
using DRARINIX.TalviNix.CCECADControls;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.Misc;
using DRARINIX.LorlaLio;

namespace DRARINIX.TalviNix
{
    public partial class CopeAndDrag
	{

        #region " Component Designer generated code "

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The DRARINIX dialog node label
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXLabel CSysHeaderLabel;

        /// <summary>
        /// The close button
        /// </summary>
        public DRARINIX.LorlaLio.DRARINIXButton closeButton;

        /// <summary>
        /// The DRARINIX copen n drag group box
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixCopeNDragGroupBox;

        /// <summary>
        /// The DRARINIX copen n drag pick control
        /// </summary>
        private DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl drarinixCopeNDragPlanePickCtrl;

        /// <summary>
        /// The cancel button
        /// </summary>
        protected DRARINIX.LorlaLio.DRARINIXButton cancelButton;

        /// <summary>
        /// The ok button
        /// </summary>
        protected DRARINIX.LorlaLio.DRARINIXButton okButton;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox2;
        private DRARINIX.LorlaLio.DRARINIXEditBox copeNameTextBox;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox1;
        private DRARINIX.LorlaLio.DRARINIXEditBox dragNameEditBox;

		#endregion

        #region Designer Source
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopeAndDrag));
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
            this.CSysHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.closeButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.cancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.okButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixCopeNDragGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.dragNameEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixGroupBox2 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.copeNameTextBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixCopeNDragPlanePickCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.myDialog)).BeginInit();
            this.myDialog.SuspendLayout();
            this.CSysHeaderLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixCopeNDragGroupBox)).BeginInit();
            this.drarinixCopeNDragGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            this.drarinixGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dragNameEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).BeginInit();
            this.drarinixGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.copeNameTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.ClientArea.Controls.Add(this.drarinixCopeNDragGroupBox);
            this.myDialog.ClientArea.Controls.Add(this.CSysHeaderLabel);
            this.myDialog.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.myDialog.Size = new System.Drawing.Size(204, 183);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.CSysHeaderLabel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.drarinixCopeNDragGroupBox, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-2078, -17);
            this.Ok.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Ok.Size = new System.Drawing.Size(10, 16);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-2063, -17);
            this.Cancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Cancel.Size = new System.Drawing.Size(10, 16);
            this.Cancel.Visible = false;
            // 
            // CSysHeaderLabel
            // 
            appearance1.BackColor = System.Drawing.Color.LightGray;
            appearance1.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.CSysHeaderLabel.Appearance = appearance1;
            this.CSysHeaderLabel.Controls.Add(this.closeButton);
            this.CSysHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CSysHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CSysHeaderLabel.Location = new System.Drawing.Point(1, 0);
            this.CSysHeaderLabel.Name = "CSysHeaderLabel";
            this.CSysHeaderLabel.Size = new System.Drawing.Size(202, 19);
            this.CSysHeaderLabel.TabIndex = 12;
            this.CSysHeaderLabel.Text = "Cope and Drag";
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance21.ImageBackground")));
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.closeButton.Appearance = appearance2;
            this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            this.closeButton.HotTrackAppearance = appearance3;
            this.closeButton.Location = new System.Drawing.Point(183, 0);
            this.closeButton.Name = "closeButton";
            this.closeButton.ShowFocusRect = false;
            this.closeButton.ShowOutline = false;
            this.closeButton.Size = new System.Drawing.Size(19, 19);
            this.closeButton.TabIndex = 64;
            this.closeButton.TabStop = false;
            this.closeButton.UseAppStyling = false;
            this.closeButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.closeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.closeButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // cancelButton
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance4.Image = resources.GetObject("appearance16.Image");
            this.cancelButton.Appearance = appearance4;
            this.cancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelButton.HotTrackAppearance = appearance5;
            this.cancelButton.Location = new System.Drawing.Point(114, 137);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelButton.Name = "cancelButton";
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelButton.PressedAppearance = appearance6;
            this.cancelButton.ShowFocusRect = false;
            this.cancelButton.ShowOutline = false;
            this.cancelButton.Size = new System.Drawing.Size(83, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance7.Image = resources.GetObject("appearance13.Image");
            this.okButton.Appearance = appearance7;
            this.okButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.okButton.Enabled = false;
            this.okButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okButton.HotTrackAppearance = appearance8;
            this.okButton.Location = new System.Drawing.Point(5, 137);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.okButton.Name = "okButton";
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okButton.PressedAppearance = appearance9;
            this.okButton.ShowFocusRect = false;
            this.okButton.ShowOutline = false;
            this.okButton.Size = new System.Drawing.Size(83, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "&OK";
            this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.okButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // drarinixCopeNDragGroupBox
            // 
            appearance10.BackColor = System.Drawing.Color.White;
            this.drarinixCopeNDragGroupBox.Appearance = appearance10;
            this.drarinixCopeNDragGroupBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSoft;
            appearance11.BackColor = System.Drawing.Color.White;
            this.drarinixCopeNDragGroupBox.ContentAreaAppearance = appearance11;
            this.drarinixCopeNDragGroupBox.Controls.Add(this.drarinixGroupBox1);
            this.drarinixCopeNDragGroupBox.Controls.Add(this.drarinixGroupBox2);
            this.drarinixCopeNDragGroupBox.Controls.Add(this.drarinixCopeNDragPlanePickCtrl);
            this.drarinixCopeNDragGroupBox.Controls.Add(this.cancelButton);
            this.drarinixCopeNDragGroupBox.Controls.Add(this.okButton);
            this.drarinixCopeNDragGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixCopeNDragGroupBox.HeaderAppearance = appearance12;
            this.drarinixCopeNDragGroupBox.Location = new System.Drawing.Point(1, 19);
            this.drarinixCopeNDragGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixCopeNDragGroupBox.Name = "drarinixCopeNDragGroupBox";
            this.drarinixCopeNDragGroupBox.Size = new System.Drawing.Size(202, 163);
            this.drarinixCopeNDragGroupBox.TabIndex = 14;
            // 
            // drarinixGroupBox1
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox1.Appearance = appearance13;
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance14.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox1.ContentAreaAppearance = appearance14;
            this.drarinixGroupBox1.Controls.Add(this.dragNameEditBox);
            this.drarinixGroupBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance15;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(2, 88);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(195, 45);
            this.drarinixGroupBox1.TabIndex = 19;
            this.drarinixGroupBox1.Text = "Part Name - Drag";
            // 
            // dragNameEditBox
            // 
            appearance16.TextHAlignAsString = "Left";
            appearance16.TextVAlignAsString = "Middle";
            this.dragNameEditBox.Appearance = appearance16;
            this.dragNameEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.dragNameEditBox.IsNumeric = false;
            this.dragNameEditBox.Location = new System.Drawing.Point(6, 16);
            this.dragNameEditBox.Name = "dragNameEditBox";
            this.dragNameEditBox.NullText = "Enter Drag Name Here";
            appearance17.ForeColor = System.Drawing.Color.Silver;
            this.dragNameEditBox.NullTextAppearance = appearance17;
            this.dragNameEditBox.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.dragNameEditBox.Size = new System.Drawing.Size(183, 21);
            this.dragNameEditBox.TabIndex = 2;
            this.dragNameEditBox.Leave += new System.EventHandler(this.TextBox_Leave);
            this.dragNameEditBox.Enter += new System.EventHandler(this.TextBox_Enter);
            this.dragNameEditBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // drarinixGroupBox2
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox2.Appearance = appearance18;
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance19.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox2.ContentAreaAppearance = appearance19;
            this.drarinixGroupBox2.Controls.Add(this.copeNameTextBox);
            this.drarinixGroupBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox2.HeaderAppearance = appearance20;
            this.drarinixGroupBox2.Location = new System.Drawing.Point(4, 44);
            this.drarinixGroupBox2.Name = "drarinixGroupBox2";
            this.drarinixGroupBox2.Size = new System.Drawing.Size(195, 45);
            this.drarinixGroupBox2.TabIndex = 18;
            this.drarinixGroupBox2.Text = "Part Name - Cope";
            // 
            // copeNameTextBox
            // 
            appearance21.TextHAlignAsString = "Left";
            appearance21.TextVAlignAsString = "Middle";
            this.copeNameTextBox.Appearance = appearance21;
            this.copeNameTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.copeNameTextBox.IsNumeric = false;
            this.copeNameTextBox.Location = new System.Drawing.Point(6, 17);
            this.copeNameTextBox.Name = "copeNameTextBox";
            this.copeNameTextBox.NullText = "Enter Cope Name Here";
            appearance22.ForeColor = System.Drawing.Color.Silver;
            this.copeNameTextBox.NullTextAppearance = appearance22;
            this.copeNameTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            this.copeNameTextBox.Size = new System.Drawing.Size(183, 21);
            this.copeNameTextBox.TabIndex = 0;
            this.copeNameTextBox.Leave += new System.EventHandler(this.TextBox_Leave);
            this.copeNameTextBox.Enter += new System.EventHandler(this.TextBox_Enter);
            this.copeNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // drarinixCopeNDragPlanePickCtrl
            // 
            this.drarinixCopeNDragPlanePickCtrl.AutoSize = true;
            this.drarinixCopeNDragPlanePickCtrl.BackColor = System.Drawing.Color.Transparent;
            this.drarinixCopeNDragPlanePickCtrl.ControlOption = DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.CONTROL_OPTION.PLANE_FLIP;
            this.drarinixCopeNDragPlanePickCtrl.Label_Text = "Parting Plane";
            this.drarinixCopeNDragPlanePickCtrl.Location = new System.Drawing.Point(3, 1);
            this.drarinixCopeNDragPlanePickCtrl.Name = "drarinixCopeNDragPlanePickCtrl";
            this.drarinixCopeNDragPlanePickCtrl.NextFocusControl = this.okButton;
            this.drarinixCopeNDragPlanePickCtrl.Null_Text = "Select the Plane";
            this.drarinixCopeNDragPlanePickCtrl.PickFilter = DRARINIX.EnSuiteUIUtility.PICKFILTER.PF_FACE_EDGE_VERTEX | DRARINIX.EnSuiteUIUtility.PICKFILTER.PF_REFERENCE_PLANE_LIB;
            this.drarinixCopeNDragPlanePickCtrl.Size = new System.Drawing.Size(195, 42);
            this.drarinixCopeNDragPlanePickCtrl.TabIndex = 0;
            this.drarinixCopeNDragPlanePickCtrl.Tag = "Parting Plane";
            this.drarinixCopeNDragPlanePickCtrl.FlipEvent += new System.EventHandler(this.drarinixCopeNDragPlanePickCtrl_FlipEvent);
            this.drarinixCopeNDragPlanePickCtrl.PlaneCommitEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.PlaneCommitEventHandler(this.drarinixCopeNDragPlanePickCtrl_PlaneCommitEventEvent);
            this.drarinixCopeNDragPlanePickCtrl.PickCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.PickCtrlDataCleared(this.PickCtrl_PickCtrlOnDataClearEvent);
            this.drarinixCopeNDragPlanePickCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // CopeAndDrag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Arial", 7.8F);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "CopeAndDrag";
            this.Size = new System.Drawing.Size(204, 183);
            ((System.ComponentModel.ISupportInitialize)(this.myDialog)).EndInit();
            this.myDialog.ResumeLayout(false);
            this.CSysHeaderLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixCopeNDragGroupBox)).EndInit();
            this.drarinixCopeNDragGroupBox.ResumeLayout(false);
            this.drarinixCopeNDragGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            this.drarinixGroupBox1.ResumeLayout(false);
            this.drarinixGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dragNameEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).EndInit();
            this.drarinixGroupBox2.ResumeLayout(false);
            this.drarinixGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.copeNameTextBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
