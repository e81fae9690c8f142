/*
 * Builds a three-tab panel pairing part pickers, coordinate-system or direction inputs and
 * transparency sliders with read-only box and part volume fields, and wires their events to
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using Infragistics.Win;
using DRARINIX.CADDocuments;
using System.Configuration.Assemblies;
using DRARINIX.CCEGLTK;
using DRARINIX.CybeLor;

namespace DRARINIX.TalviNix {
    public sealed partial class DRARINIXBoundingBox
        : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents {
        /// <summary>
        /// Layout is suspended before properties are set and resumed afterward, so children are
        /// arranged once; Ok and Cancel stay hidden off-screen.
        /// </summary>
        private void InitializeComponent() {
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXBoundingBox));
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance0 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tabAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14_PtCloudUIbbox = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixBoundingBoxAboutCsysPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixGroupBox2 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.partVolabtCsysEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.BBoxVolabtCsysEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.BBoxabtCSysHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.bboxcloseButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.BBoxSelComponentGBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.BBoxSelComponentCBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.CSysGBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.CSysComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.BBoxSelTransperancyGBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.BBoxSelSliderCtrl = new DRARINIX.LorlaLio.DRARINIXSliderControl();
            this.drarinixBoundingBoxSelCSysEntityPickCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl();
            this.drarinixBBoxSelCSysGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixBoundingBoxSpecDirPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixGroupBox3 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.partVolabtDirEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.BBoxVolabtDirEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.BBoxSpecComponentGBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.BBoxSpecComponentCBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.BBoxabtSpecDirHeaderLbl = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.BBoxSpecTransGBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.BBoxSpecSliderCtrl = new DRARINIX.LorlaLio.DRARINIXSliderControl();
            this.drarinixBBoxSpecifiedDirEntityPickCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl();
            this.BBoxSpecDirDirectionCtrl1 = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.BBoxSpecDirDirectionCtrl2 = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixGroupBox5 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.partVolabtGlobalCSysEdtBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.BBoxVolabtGlobalCSysEdtBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixGroupBox4 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixLabel4 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixPtCloudDocBBoxSliderCtrl = new DRARINIX.LorlaLio.DRARINIXSliderControl();
            this.ptCloudBBoxHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ptCloudBBoxCloseBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixBBoxTabControl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.closeButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.bBoxTooltip = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.boxVolToolTipInfo = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            this.partVolToolTipInfo = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            this.globalCsysboxVolToolTipInfo = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            this.myDialog.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.drarinixBoundingBoxAboutCsysPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.drarinixGroupBox2).BeginInit();
            this.drarinixGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.partVolabtCsysEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxVolabtCsysEditBox)).BeginInit();
            this.BBoxabtCSysHeaderLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSelComponentGBox)).BeginInit();
            this.BBoxSelComponentGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSelComponentCBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CSysGBox)).BeginInit();
            this.CSysGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CSysComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSelTransperancyGBox)).BeginInit();
            this.BBoxSelTransperancyGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixBBoxSelCSysGroupBox)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.drarinixBoundingBoxSpecDirPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.drarinixGroupBox3).BeginInit();
            this.drarinixGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.partVolabtDirEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxVolabtDirEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSpecComponentGBox)).BeginInit();
            this.BBoxSpecComponentGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSpecComponentCBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSpecTransGBox)).BeginInit();
            this.BBoxSpecTransGBox.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            this.drarinixGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.drarinixGroupBox5).BeginInit();
            this.drarinixGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.partVolabtGlobalCSysEdtBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxVolabtGlobalCSysEdtBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.drarinixGroupBox4).BeginInit();
            this.drarinixGroupBox4.SuspendLayout();
            this.ptCloudBBoxHeaderLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixBBoxTabControl)).BeginInit();
            this.drarinixBBoxTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.ClientArea.Controls.Add(this.drarinixBBoxTabControl);
            this.myDialog.Size = new System.Drawing.Size(204, 269);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.drarinixBBoxTabControl, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-5977, -17);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-5962, -17);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(165, 0);
            this.helpButton.Visible = false;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.drarinixBoundingBoxAboutCsysPanel);
            this.ultraTabPageControl1.Controls.Add(this.drarinixBBoxSelCSysGroupBox);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(202, 268);
            // 
            // drarinixBoundingBoxAboutCsysPanel
            // 
            appearance9.BackColor = System.Drawing.Color.White;
            this.drarinixBoundingBoxAboutCsysPanel.Appearance = appearance9;
            this.drarinixBoundingBoxAboutCsysPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // drarinixBoundingBoxAboutCsysPanel.ClientArea
            // 
            this.drarinixBoundingBoxAboutCsysPanel.ClientArea.Controls.Add(this.drarinixGroupBox2);
            this.drarinixBoundingBoxAboutCsysPanel.ClientArea.Controls.Add(this.BBoxabtCSysHeaderLabel);
            this.drarinixBoundingBoxAboutCsysPanel.ClientArea.Controls.Add(this.BBoxSelComponentGBox);
            this.drarinixBoundingBoxAboutCsysPanel.ClientArea.Controls.Add(this.CSysGBox);
            this.drarinixBoundingBoxAboutCsysPanel.ClientArea.Controls.Add(this.BBoxSelTransperancyGBox);
            this.drarinixBoundingBoxAboutCsysPanel.ClientArea.Controls.Add(this.drarinixBoundingBoxSelCSysEntityPickCtrl);
            this.drarinixBoundingBoxAboutCsysPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixBoundingBoxAboutCsysPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixBoundingBoxAboutCsysPanel.Name = "drarinixCopeNDragGroupBox";
            this.drarinixBoundingBoxAboutCsysPanel.Size = new System.Drawing.Size(202, 268);
            this.drarinixBoundingBoxAboutCsysPanel.TabIndex = 147;
            // 
            // drarinixGroupBox2
            // 
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance10.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox2.ContentAreaAppearance = appearance10;
            this.drarinixGroupBox2.Controls.Add(this.ultraLabel2);
            this.drarinixGroupBox2.Controls.Add(this.partVolabtCsysEditBox);
            this.drarinixGroupBox2.Controls.Add(this.ultraLabel1);
            this.drarinixGroupBox2.Controls.Add(this.BBoxVolabtCsysEditBox);
            this.drarinixGroupBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance43.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox2.HeaderAppearance = appearance43;
            this.drarinixGroupBox2.Location = new System.Drawing.Point(4, 147);
            this.drarinixGroupBox2.Name = "drarinixGroupBox2";
            this.drarinixGroupBox2.Size = new System.Drawing.Size(195, 74);
            this.drarinixGroupBox2.TabIndex = 16;
            this.drarinixGroupBox2.Text = "Bounding Box Data";
            // 
            // ultraLabel2
            // 
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.ultraLabel2.Appearance = appearance1;
            this.ultraLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel2.Location = new System.Drawing.Point(5, 45);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(50, 23);
            this.ultraLabel2.TabIndex = 45;
            this.ultraLabel2.Text = "Part Vol:";
            // 
            // partVolabtCsysEditBox
            // 
            appearance14.FontData.BoldAsString = "True";
            appearance14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.partVolabtCsysEditBox.Appearance = appearance14;
            this.partVolabtCsysEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.partVolabtCsysEditBox.IsNumeric = false;
            this.partVolabtCsysEditBox.Location = new System.Drawing.Point(m_iArrowPixels, 46);
            this.partVolabtCsysEditBox.Name = "partVolabtCsysEditBox";
            this.partVolabtCsysEditBox.ReadOnly = true;
            this.partVolabtCsysEditBox.Size = new System.Drawing.Size(124, 21);
            this.partVolabtCsysEditBox.TabIndex = 44;
            // 
            // ultraLabel1
            // 
            appearance75.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance75.TextHAlignAsString = "Left";
            appearance75.TextVAlignAsString = "Middle";
            this.ultraLabel1.Appearance = appearance75;
            this.ultraLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel1.Location = new System.Drawing.Point(5, 16);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(50, 23);
            this.ultraLabel1.TabIndex = 43;
            this.ultraLabel1.Text = "Box Vol:";
            // 
            // BBoxVolabtCsysEditBox
            // 
            appearance76.FontData.BoldAsString = "True";
            appearance76.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.BBoxVolabtCsysEditBox.Appearance = appearance76;
            this.BBoxVolabtCsysEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.BBoxVolabtCsysEditBox.IsNumeric = false;
            this.BBoxVolabtCsysEditBox.Location = new System.Drawing.Point(66, 17);
            this.BBoxVolabtCsysEditBox.Name = "BBoxVolabtCsysEditBox";
            this.BBoxVolabtCsysEditBox.ReadOnly = true;
            this.BBoxVolabtCsysEditBox.Size = new System.Drawing.Size(123, 21);
            this.BBoxVolabtCsysEditBox.TabIndex = 42;
            // 
            // BBoxabtCSysHeaderLabel
            // 
            appearance30.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance30.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance30.TextHAlignAsString = "Left";
            appearance30.TextVAlignAsString = "Middle";
            this.BBoxabtCSysHeaderLabel.Appearance = appearance30;
            this.BBoxabtCSysHeaderLabel.Controls.Add(this.bboxcloseButton);
            this.BBoxabtCSysHeaderLabel.Controls.Add(this.helpButton);
            this.BBoxabtCSysHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.BBoxabtCSysHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BBoxabtCSysHeaderLabel.Location = new System.Drawing.Point(1, 0);
            this.BBoxabtCSysHeaderLabel.Name = "BBoxabtCSysHeaderLabel";
            this.BBoxabtCSysHeaderLabel.Size = new System.Drawing.Size(200, 19);
            this.BBoxabtCSysHeaderLabel.TabIndex = 15;
            this.BBoxabtCSysHeaderLabel.Text = "Bounding Box";
            this.BBoxabtCSysHeaderLabel.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.BBoxabtCSysHeaderLabel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BBoxabtCSysHeaderLabel.Visible = false;
            this.BBoxabtCSysHeaderLabel.Controls.SetChildIndex(this.bboxcloseButton, 0);
            // 
            // bboxcloseButton
            // 
            this.bboxcloseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance31.BackColor = System.Drawing.Color.Transparent;
            appearance31.BorderColor = System.Drawing.Color.Transparent;
            appearance31.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance11.ImageBackground")));
            this.bboxcloseButton.Appearance = appearance31;
            this.bboxcloseButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance32.BorderColor = System.Drawing.Color.Transparent;
            this.bboxcloseButton.HotTrackAppearance = appearance32;
            this.bboxcloseButton.Location = new System.Drawing.Point(186, 1);
            this.bboxcloseButton.Name = "bboxcloseButton";
            this.bboxcloseButton.ShowFocusRect = false;
            this.bboxcloseButton.ShowOutline = false;
            this.bboxcloseButton.Size = new System.Drawing.Size(16, 16);
            this.bboxcloseButton.TabIndex = m_iArrowPixels;
            this.bboxcloseButton.TabStop = false;
            this.bboxcloseButton.UseAppStyling = false;
            this.bboxcloseButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.bboxcloseButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bboxcloseButton.Visible = false;
            this.bboxcloseButton.Click += new System.EventHandler(this.ptCloudBBoxCloseBtn_Click);
            // 
            // BBoxSelComponentGBox
            // 
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance11.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.BBoxSelComponentGBox.ContentAreaAppearance = appearance11;
            this.BBoxSelComponentGBox.Controls.Add(this.BBoxSelComponentCBox);
            this.BBoxSelComponentGBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.BBoxSelComponentGBox.HeaderAppearance = appearance15;
            this.BBoxSelComponentGBox.Location = new System.Drawing.Point(3, 20);
            this.BBoxSelComponentGBox.Name = "BBoxSelComponentGBox";
            this.BBoxSelComponentGBox.Size = new System.Drawing.Size(195, 42);
            this.BBoxSelComponentGBox.TabIndex = 0;
            this.BBoxSelComponentGBox.Text = "Component";
            this.BBoxSelComponentGBox.Visible = false;
            // 
            // BBoxSelComponentCBox
            // 
            this.BBoxSelComponentCBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.BBoxSelComponentCBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.BBoxSelComponentCBox.Location = new System.Drawing.Point(5, 16);
            this.BBoxSelComponentCBox.Name = "BBoxSelComponentCBox";
            this.BBoxSelComponentCBox.Size = new System.Drawing.Size(185, 21);
            this.BBoxSelComponentCBox.TabIndex = 0;
            this.BBoxSelComponentCBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BBoxSelComponentCBox.ValueChanged += new System.EventHandler(this.BBoxSelComponentCBox_ValueChanged);
            // 
            // CSysGBox
            // 
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance12.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.CSysGBox.ContentAreaAppearance = appearance12;
            this.CSysGBox.Controls.Add(this.CSysComboBox);
            this.CSysGBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.CSysGBox.HeaderAppearance = appearance16;
            this.CSysGBox.Location = new System.Drawing.Point(3, 62);
            this.CSysGBox.Name = "CSysGBox";
            this.CSysGBox.Size = new System.Drawing.Size(195, 42);
            this.CSysGBox.TabIndex = 1;
            this.CSysGBox.Text = "Co-ordinate System";
            // 
            // CSysComboBox
            // 
            this.CSysComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.CSysComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.CSysComboBox.Location = new System.Drawing.Point(5, 16);
            this.CSysComboBox.Name = "CSysComboBox";
            this.CSysComboBox.Size = new System.Drawing.Size(184, 21);
            this.CSysComboBox.TabIndex = 0;
            this.CSysComboBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.CSysComboBox.ValueChanged += new System.EventHandler(this.CSysComboBox_ValueChanged);
            // 
            // BBoxSelTransperancyGBox
            // 
            appearance39.BackColor = System.Drawing.Color.Transparent;
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance39.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance39.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.BBoxSelTransperancyGBox.ContentAreaAppearance = appearance39;
            this.BBoxSelTransperancyGBox.Controls.Add(this.drarinixLabel1);
            this.BBoxSelTransperancyGBox.Controls.Add(this.BBoxSelSliderCtrl);
            this.BBoxSelTransperancyGBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.BBoxSelTransperancyGBox.HeaderAppearance = appearance41;
            this.BBoxSelTransperancyGBox.Location = new System.Drawing.Point(2, 104);
            this.BBoxSelTransperancyGBox.Name = "BBoxSelTransperancyGBox";
            this.BBoxSelTransperancyGBox.Size = new System.Drawing.Size(195, 42);
            this.BBoxSelTransperancyGBox.TabIndex = 2;
            this.BBoxSelTransperancyGBox.Text = "Transparency";
            // 
            // drarinixLabel1
            // 
            appearance42.BackColor = System.Drawing.Color.Transparent;
            appearance42.ForeColor = System.Drawing.Color.DimGray;
            appearance42.TextHAlignAsString = "Left";
            appearance42.TextVAlignAsString = "Middle";
            this.drarinixLabel1.Appearance = appearance42;
            this.drarinixLabel1.AutoSize = true;
            this.drarinixLabel1.Location = new System.Drawing.Point(169, 25);
            this.drarinixLabel1.Name = "drarinixLabel1";
            this.drarinixLabel1.Size = new System.Drawing.Size(22, 14);
            this.drarinixLabel1.TabIndex = 120;
            this.drarinixLabel1.Text = "Full";
            // 
            // BBoxSelSliderCtrl
            // 
            this.BBoxSelSliderCtrl.BackColor = System.Drawing.Color.Transparent;
            this.BBoxSelSliderCtrl.Location = new System.Drawing.Point(3, 14);
            this.BBoxSelSliderCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.BBoxSelSliderCtrl.Maximum = 100D;
            this.BBoxSelSliderCtrl.Minimum = 0D;
            this.BBoxSelSliderCtrl.Name = "BBoxSelSliderCtrl";
            this.BBoxSelSliderCtrl.Size = new System.Drawing.Size(169, 25);
            this.BBoxSelSliderCtrl.TabIndex = 0;
            this.BBoxSelSliderCtrl.Value = 76D;
            this.BBoxSelSliderCtrl.Scroll += new System.EventHandler(this.BBoxSelSliderCtrl_Scroll);
            // 
            // drarinixBoundingBoxSelCSysEntityPickCtrl
            // 
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.AutoSize = true;
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.BackColor = System.Drawing.Color.Transparent;
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.Location = new System.Drawing.Point(3, 20);
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.Name = "drarinixBoundingBoxSelCSysEntityPickCtrl";
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.Null_Text = "Select the Model / Part";
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.PickFilter = DRARINIX.EnSuiteUIUtility.PICKFILTER.ENT_PART;
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.Size = new System.Drawing.Size(195, 42);
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.TabIndex = 3;
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.Tag = "SelCSys_Entity";
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.PickCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.PickCtrlDataCleared(this.PickCtrl_PickCtrlOnDataClearEvent);
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.InfoValueChangedEvent += new System.EventHandler(this.InfoValueChangedEvent);
            this.drarinixBoundingBoxSelCSysEntityPickCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // drarinixBBoxSelCSysGroupBox
            // 
            this.drarinixBBoxSelCSysGroupBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.drarinixBBoxSelCSysGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixBBoxSelCSysGroupBox.HeaderAppearance = appearance40;
            this.drarinixBBoxSelCSysGroupBox.Location = new System.Drawing.Point(0, 0);
            this.drarinixBBoxSelCSysGroupBox.Name = "drarinixBBoxSelCSysGroupBox";
            this.drarinixBBoxSelCSysGroupBox.Size = new System.Drawing.Size(202, 268);
            this.drarinixBBoxSelCSysGroupBox.TabIndex = 0;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.drarinixBoundingBoxSpecDirPanel);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(202, 268);
            // 
            // drarinixBoundingBoxSpecDirPanel
            // 
            this.drarinixBoundingBoxSpecDirPanel.AutoSize = true;
            this.drarinixBoundingBoxSpecDirPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            appearance8.BackColor = System.Drawing.Color.White;
            this.drarinixBoundingBoxSpecDirPanel.Appearance = appearance8;
            this.drarinixBoundingBoxSpecDirPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // drarinixBoundingBoxSpecDirPanel.ClientArea
            // 
            this.drarinixBoundingBoxSpecDirPanel.ClientArea.Controls.Add(this.drarinixGroupBox3);
            this.drarinixBoundingBoxSpecDirPanel.ClientArea.Controls.Add(this.BBoxSpecComponentGBox);
            this.drarinixBoundingBoxSpecDirPanel.ClientArea.Controls.Add(this.BBoxabtSpecDirHeaderLbl);
            this.drarinixBoundingBoxSpecDirPanel.ClientArea.Controls.Add(this.BBoxSpecTransGBox);
            this.drarinixBoundingBoxSpecDirPanel.ClientArea.Controls.Add(this.drarinixBBoxSpecifiedDirEntityPickCtrl);
            this.drarinixBoundingBoxSpecDirPanel.ClientArea.Controls.Add(this.BBoxSpecDirDirectionCtrl2);
            this.drarinixBoundingBoxSpecDirPanel.ClientArea.Controls.Add(this.BBoxSpecDirDirectionCtrl1);
            this.drarinixBoundingBoxSpecDirPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixBoundingBoxSpecDirPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixBoundingBoxSpecDirPanel.Name = "drarinixBoundingBoxSpecDirPanel";
            this.drarinixBoundingBoxSpecDirPanel.Size = new System.Drawing.Size(202, 268);
            this.drarinixBoundingBoxSpecDirPanel.TabIndex = 144;
            // 
            // drarinixGroupBox3
            // 
            appearance0.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance0.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox3.ContentAreaAppearance = appearance0;
            this.drarinixGroupBox3.Controls.Add(this.ultraLabel3);
            this.drarinixGroupBox3.Controls.Add(this.partVolabtDirEditBox);
            this.drarinixGroupBox3.Controls.Add(this.ultraLabel4);
            this.drarinixGroupBox3.Controls.Add(this.BBoxVolabtDirEditBox);
            this.drarinixGroupBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance67.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox3.HeaderAppearance = appearance67;
            this.drarinixGroupBox3.Location = new System.Drawing.Point(4, 189);
            this.drarinixGroupBox3.Name = "drarinixGroupBox3";
            this.drarinixGroupBox3.Size = new System.Drawing.Size(195, 74);
            this.drarinixGroupBox3.TabIndex = 17;
            this.drarinixGroupBox3.Text = "Bounding Box Data";
            // 
            // ultraLabel3
            // 
            appearance68.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance68.TextHAlignAsString = "Left";
            appearance68.TextVAlignAsString = "Middle";
            this.ultraLabel3.Appearance = appearance68;
            this.ultraLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel3.Location = new System.Drawing.Point(5, 45);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(50, 23);
            this.ultraLabel3.TabIndex = 45;
            this.ultraLabel3.Text = "Part Vol:";
            // 
            // partVolabtDirEditBox
            // 
            appearance69.FontData.BoldAsString = "True";
            appearance69.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.partVolabtDirEditBox.Appearance = appearance69;
            this.partVolabtDirEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.partVolabtDirEditBox.IsNumeric = false;
            this.partVolabtDirEditBox.Location = new System.Drawing.Point(m_iArrowPixels, 46);
            this.partVolabtDirEditBox.Name = "partVolabtDirEditBox";
            this.partVolabtDirEditBox.ReadOnly = true;
            this.partVolabtDirEditBox.Size = new System.Drawing.Size(126, 21);
            this.partVolabtDirEditBox.TabIndex = 44;
            // 
            // ultraLabel4
            // 
            appearance72.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance72.TextHAlignAsString = "Left";
            appearance72.TextVAlignAsString = "Middle";
            this.ultraLabel4.Appearance = appearance72;
            this.ultraLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel4.Location = new System.Drawing.Point(5, 16);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(50, 23);
            this.ultraLabel4.TabIndex = 43;
            this.ultraLabel4.Text = "Box Vol:";
            // 
            // BBoxVolabtDirEditBox
            // 
            appearance73.FontData.BoldAsString = "True";
            appearance73.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.BBoxVolabtDirEditBox.Appearance = appearance73;
            this.BBoxVolabtDirEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.BBoxVolabtDirEditBox.IsNumeric = false;
            this.BBoxVolabtDirEditBox.Location = new System.Drawing.Point(64, 17);
            this.BBoxVolabtDirEditBox.Name = "BBoxVolabtDirEditBox";
            this.BBoxVolabtDirEditBox.ReadOnly = true;
            this.BBoxVolabtDirEditBox.Size = new System.Drawing.Size(126, 21);
            this.BBoxVolabtDirEditBox.TabIndex = 42;
            // 
            // BBoxSpecComponentGBox
            // 
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance18.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.BBoxSpecComponentGBox.ContentAreaAppearance = appearance18;
            this.BBoxSpecComponentGBox.Controls.Add(this.BBoxSpecComponentCBox);
            this.BBoxSpecComponentGBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.BBoxSpecComponentGBox.HeaderAppearance = appearance19;
            this.BBoxSpecComponentGBox.Location = new System.Drawing.Point(3, 20);
            this.BBoxSpecComponentGBox.Name = "BBoxSpecComponentGBox";
            this.BBoxSpecComponentGBox.Size = new System.Drawing.Size(195, 42);
            this.BBoxSpecComponentGBox.TabIndex = 0;
            this.BBoxSpecComponentGBox.Text = "Component";
            this.BBoxSpecComponentGBox.Visible = false;
            // 
            // BBoxSpecComponentCBox
            // 
            this.BBoxSpecComponentCBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.BBoxSpecComponentCBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.BBoxSpecComponentCBox.Location = new System.Drawing.Point(5, 16);
            this.BBoxSpecComponentCBox.Name = "BBoxSpecComponentCBox";
            this.BBoxSpecComponentCBox.Size = new System.Drawing.Size(185, 21);
            this.BBoxSpecComponentCBox.TabIndex = 0;
            this.BBoxSpecComponentCBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.BBoxSpecComponentCBox.ValueChanged += new System.EventHandler(this.BBoxSpecComponentCBox_ValueChanged);
            // 
            // BBoxabtSpecDirHeaderLbl
            // 
            appearance20.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance20.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance20.TextHAlignAsString = "Left";
            appearance20.TextVAlignAsString = "Middle";
            this.BBoxabtSpecDirHeaderLbl.Appearance = appearance20;
            this.BBoxabtSpecDirHeaderLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.BBoxabtSpecDirHeaderLbl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BBoxabtSpecDirHeaderLbl.Location = new System.Drawing.Point(1, 0);
            this.BBoxabtSpecDirHeaderLbl.Name = "BBoxabtSpecDirHeaderLbl";
            this.BBoxabtSpecDirHeaderLbl.Size = new System.Drawing.Size(200, 19);
            this.BBoxabtSpecDirHeaderLbl.TabIndex = 16;
            this.BBoxabtSpecDirHeaderLbl.Text = "Bounding Box";
            this.BBoxabtSpecDirHeaderLbl.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.BBoxabtSpecDirHeaderLbl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // BBoxSpecTransGBox
            // 
            appearance21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance21.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.BBoxSpecTransGBox.ContentAreaAppearance = appearance21;
            this.BBoxSpecTransGBox.Controls.Add(this.drarinixLabel2);
            this.BBoxSpecTransGBox.Controls.Add(this.BBoxSpecSliderCtrl);
            this.BBoxSpecTransGBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.BBoxSpecTransGBox.HeaderAppearance = appearance23;
            this.BBoxSpecTransGBox.Location = new System.Drawing.Point(3, 147);
            this.BBoxSpecTransGBox.Name = "BBoxSpecTransGBox";
            this.BBoxSpecTransGBox.Size = new System.Drawing.Size(195, 42);
            this.BBoxSpecTransGBox.TabIndex = 3;
            this.BBoxSpecTransGBox.Text = "Transparency";
            // 
            // drarinixLabel2
            // 
            appearance24.ForeColor = System.Drawing.Color.DimGray;
            appearance24.TextHAlignAsString = "Left";
            appearance24.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance24;
            this.drarinixLabel2.AutoSize = true;
            this.drarinixLabel2.Location = new System.Drawing.Point(169, 25);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(22, 14);
            this.drarinixLabel2.TabIndex = 121;
            this.drarinixLabel2.Text = "Full";
            // 
            // BBoxSpecSliderCtrl
            // 
            this.BBoxSpecSliderCtrl.BackColor = System.Drawing.Color.Transparent;
            this.BBoxSpecSliderCtrl.Location = new System.Drawing.Point(3, 14);
            this.BBoxSpecSliderCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.BBoxSpecSliderCtrl.Maximum = 100D;
            this.BBoxSpecSliderCtrl.Minimum = 0D;
            this.BBoxSpecSliderCtrl.Name = "BBoxSpecSliderCtrl";
            this.BBoxSpecSliderCtrl.Size = new System.Drawing.Size(169, 25);
            this.BBoxSpecSliderCtrl.TabIndex = 5;
            this.BBoxSpecSliderCtrl.Value = 76D;
            this.BBoxSpecSliderCtrl.Scroll += new System.EventHandler(this.BBoxSpecSliderCtrl_Scroll);
            // 
            // drarinixBBoxSpecifiedDirEntityPickCtrl
            // 
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.AutoSize = true;
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.BackColor = System.Drawing.Color.Transparent;
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.Location = new System.Drawing.Point(3, 20);
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.Name = "drarinixBBoxSpecifiedDirEntityPickCtrl";
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.NextFocusControl = this.BBoxSpecDirDirectionCtrl1;
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.Null_Text = "Select the Model / Part";
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.PickFilter = DRARINIX.EnSuiteUIUtility.PICKFILTER.ENT_PART;
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.Size = new System.Drawing.Size(195, 42);
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.TabIndex = 5;
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.Tag = "SPecifiedDir_Entity";
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.PickCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.PickCtrlDataCleared(this.PickCtrl_PickCtrlOnDataClearEvent);
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.InfoValueChangedEvent += new System.EventHandler(this.InfoValueChangedEvent);
            this.drarinixBBoxSpecifiedDirEntityPickCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // BBoxSpecDirDirectionCtrl1
            // 
            this.BBoxSpecDirDirectionCtrl1.AutoSize = true;
            this.BBoxSpecDirDirectionCtrl1.BackColor = System.Drawing.Color.Transparent;
            this.BBoxSpecDirDirectionCtrl1.EditBoxText = "";
            this.BBoxSpecDirDirectionCtrl1.Label_Text = "X Direction";
            this.BBoxSpecDirDirectionCtrl1.Location = new System.Drawing.Point(3, 62);
            this.BBoxSpecDirDirectionCtrl1.Name = "BBoxSpecDirDirectionCtrl1";
            this.BBoxSpecDirDirectionCtrl1.NextFocusControl = this.BBoxSpecDirDirectionCtrl2;
            this.BBoxSpecDirDirectionCtrl1.Size = new System.Drawing.Size(195, 42);
            this.BBoxSpecDirDirectionCtrl1.TabIndex = 1;
            this.BBoxSpecDirDirectionCtrl1.Tag = "X Direction";
            this.BBoxSpecDirDirectionCtrl1.X_Direction = "1";
            this.BBoxSpecDirDirectionCtrl1.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.DirectionCtrl_DirectionCtrlOnDataClearEvent);
            this.BBoxSpecDirDirectionCtrl1.InfoValueChangedEvent += new System.EventHandler(this.InfoValueChangedEvent);
            this.BBoxSpecDirDirectionCtrl1.FlipEvent += new System.EventHandler(this.FlipEvent);
            this.BBoxSpecDirDirectionCtrl1.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // BBoxSpecDirDirectionCtrl2
            // 
            this.BBoxSpecDirDirectionCtrl2.AutoSize = true;
            this.BBoxSpecDirDirectionCtrl2.BackColor = System.Drawing.Color.Transparent;
            this.BBoxSpecDirDirectionCtrl2.EditBoxText = "";
            this.BBoxSpecDirDirectionCtrl2.Label_Text = "Z Direction";
            this.BBoxSpecDirDirectionCtrl2.Location = new System.Drawing.Point(3, 104);
            this.BBoxSpecDirDirectionCtrl2.Name = "BBoxSpecDirDirectionCtrl2";
            this.BBoxSpecDirDirectionCtrl2.NextFocusControl = this.partVolabtDirEditBox;
            this.BBoxSpecDirDirectionCtrl2.Size = new System.Drawing.Size(195, 42);
            this.BBoxSpecDirDirectionCtrl2.TabIndex = 2;
            this.BBoxSpecDirDirectionCtrl2.Tag = "Z Direction";
            this.BBoxSpecDirDirectionCtrl2.Z_Direction = "1";
            this.BBoxSpecDirDirectionCtrl2.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.DirectionCtrl_DirectionCtrlOnDataClearEvent);
            this.BBoxSpecDirDirectionCtrl2.InfoValueChangedEvent += new System.EventHandler(this.InfoValueChangedEvent);
            this.BBoxSpecDirDirectionCtrl2.FlipEvent += new System.EventHandler(this.FlipEvent);
            this.BBoxSpecDirDirectionCtrl2.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.drarinixGroupBox1);
            this.ultraTabPageControl3.Controls.Add(this.ptCloudBBoxHeaderLabel);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(202, 268);
            // 
            // drarinixGroupBox1
            // 
            appearance13.BackColor = System.Drawing.Color.White;
            this.drarinixGroupBox1.Appearance = appearance13;
            this.drarinixGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            appearance17.BackColor = System.Drawing.Color.White;
            this.drarinixGroupBox1.ContentAreaAppearance = appearance17;
            this.drarinixGroupBox1.Controls.Add(this.drarinixGroupBox5);
            this.drarinixGroupBox1.Controls.Add(this.drarinixGroupBox4);
            this.drarinixGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance2;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(0, 19);
            this.drarinixGroupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(202, 249);
            this.drarinixGroupBox1.TabIndex = 150;
            // 
            // drarinixGroupBox5
            // 
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance6.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox5.ContentAreaAppearance = appearance6;
            this.drarinixGroupBox5.Controls.Add(this.ultraLabel5);
            this.drarinixGroupBox5.Controls.Add(this.partVolabtGlobalCSysEdtBox);
            this.drarinixGroupBox5.Controls.Add(this.ultraLabel6);
            this.drarinixGroupBox5.Controls.Add(this.BBoxVolabtGlobalCSysEdtBox);
            this.drarinixGroupBox5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox5.HeaderAppearance = appearance3;
            this.drarinixGroupBox5.Location = new System.Drawing.Point(4, 45);
            this.drarinixGroupBox5.Name = "drarinixGroupBox5";
            this.drarinixGroupBox5.Size = new System.Drawing.Size(195, 74);
            this.drarinixGroupBox5.TabIndex = 18;
            this.drarinixGroupBox5.Text = "Bounding Box Data";
            // 
            // ultraLabel5
            // 
            appearance7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance7.TextHAlignAsString = "Left";
            appearance7.TextVAlignAsString = "Middle";
            this.ultraLabel5.Appearance = appearance7;
            this.ultraLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel5.Location = new System.Drawing.Point(5, 45);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(50, 23);
            this.ultraLabel5.TabIndex = 45;
            this.ultraLabel5.Text = "Part Vol:";
            // 
            // partVolabtGlobalCSysEdtBox
            // 
            appearance25.FontData.BoldAsString = "True";
            appearance25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.partVolabtGlobalCSysEdtBox.Appearance = appearance25;
            this.partVolabtGlobalCSysEdtBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.partVolabtGlobalCSysEdtBox.IsNumeric = false;
            this.partVolabtGlobalCSysEdtBox.Location = new System.Drawing.Point(63, 46);
            this.partVolabtGlobalCSysEdtBox.Name = "partVolabtGlobalCSysEdtBox";
            this.partVolabtGlobalCSysEdtBox.ReadOnly = true;
            this.partVolabtGlobalCSysEdtBox.Size = new System.Drawing.Size(125, 21);
            this.partVolabtGlobalCSysEdtBox.TabIndex = 44;
            // 
            // ultraLabel6
            // 
            appearance27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance27.TextHAlignAsString = "Left";
            appearance27.TextVAlignAsString = "Middle";
            this.ultraLabel6.Appearance = appearance27;
            this.ultraLabel6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel6.Location = new System.Drawing.Point(5, 16);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(50, 23);
            this.ultraLabel6.TabIndex = 43;
            this.ultraLabel6.Text = "Box Vol:";
            // 
            // BBoxVolabtGlobalCSysEdtBox
            // 
            appearance28.FontData.BoldAsString = "True";
            appearance28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.BBoxVolabtGlobalCSysEdtBox.Appearance = appearance28;
            this.BBoxVolabtGlobalCSysEdtBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.BBoxVolabtGlobalCSysEdtBox.IsNumeric = false;
            this.BBoxVolabtGlobalCSysEdtBox.Location = new System.Drawing.Point(63, 17);
            this.BBoxVolabtGlobalCSysEdtBox.Name = "BBoxVolabtGlobalCSysEdtBox";
            this.BBoxVolabtGlobalCSysEdtBox.ReadOnly = true;
            this.BBoxVolabtGlobalCSysEdtBox.Size = new System.Drawing.Size(125, 21);
            this.BBoxVolabtGlobalCSysEdtBox.TabIndex = 42;
            // 
            // drarinixGroupBox4
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance4.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox4.ContentAreaAppearance = appearance4;
            this.drarinixGroupBox4.Controls.Add(this.drarinixLabel4);
            this.drarinixGroupBox4.Controls.Add(this.drarinixPtCloudDocBBoxSliderCtrl);
            this.drarinixGroupBox4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox4.HeaderAppearance = appearance44;
            this.drarinixGroupBox4.Location = new System.Drawing.Point(3, 2);
            this.drarinixGroupBox4.Name = "drarinixGroupBox4";
            this.drarinixGroupBox4.Size = new System.Drawing.Size(195, 42);
            this.drarinixGroupBox4.TabIndex = 2;
            this.drarinixGroupBox4.Text = "Transparency";
            // 
            // drarinixLabel4
            // 
            this.drarinixLabel4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance45.BackColor = System.Drawing.Color.Transparent;
            appearance45.ForeColor = System.Drawing.Color.DimGray;
            appearance45.TextHAlignAsString = "Left";
            appearance45.TextVAlignAsString = "Middle";
            this.drarinixLabel4.Appearance = appearance45;
            this.drarinixLabel4.AutoSize = true;
            this.drarinixLabel4.Location = new System.Drawing.Point(169, 25);
            this.drarinixLabel4.Name = "drarinixLabel4";
            this.drarinixLabel4.Size = new System.Drawing.Size(22, 14);
            this.drarinixLabel4.TabIndex = 120;
            this.drarinixLabel4.Text = "Full";
            // 
            // drarinixPtCloudDocBBoxSliderCtrl
            // 
            this.drarinixPtCloudDocBBoxSliderCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.drarinixPtCloudDocBBoxSliderCtrl.BackColor = System.Drawing.Color.Transparent;
            this.drarinixPtCloudDocBBoxSliderCtrl.Location = new System.Drawing.Point(3, 14);
            this.drarinixPtCloudDocBBoxSliderCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.drarinixPtCloudDocBBoxSliderCtrl.Maximum = 100D;
            this.drarinixPtCloudDocBBoxSliderCtrl.Minimum = 0D;
            this.drarinixPtCloudDocBBoxSliderCtrl.Name = "drarinixPtCloudDocBBoxSliderCtrl";
            this.drarinixPtCloudDocBBoxSliderCtrl.Size = new System.Drawing.Size(169, 25);
            this.drarinixPtCloudDocBBoxSliderCtrl.TabIndex = 0;
            this.drarinixPtCloudDocBBoxSliderCtrl.Value = 76D;
            this.drarinixPtCloudDocBBoxSliderCtrl.Scroll += new System.EventHandler(this.drarinixPtCloudDoxBBoxSliderControl_Scroll);
            // 
            // ptCloudBBoxHeaderLabel
            // 
            appearance29.BackColor = System.Drawing.Color.LightGray;
            appearance29.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance29.TextHAlignAsString = "Left";
            appearance29.TextVAlignAsString = "Middle";
            this.ptCloudBBoxHeaderLabel.Appearance = appearance29;
            this.ptCloudBBoxHeaderLabel.Controls.Add(this.ptCloudBBoxCloseBtn);
            this.ptCloudBBoxHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ptCloudBBoxHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ptCloudBBoxHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.ptCloudBBoxHeaderLabel.Name = "ptCloudBBoxHeaderLabel";
            this.ptCloudBBoxHeaderLabel.Size = new System.Drawing.Size(202, 19);
            this.ptCloudBBoxHeaderLabel.TabIndex = 149;
            this.ptCloudBBoxHeaderLabel.Text = "Bounding Box";
            // 
            // ptCloudBBoxCloseBtn
            // 
            this.ptCloudBBoxCloseBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance33.BackColor = System.Drawing.Color.Transparent;
            appearance33.BorderColor = System.Drawing.Color.Transparent;
            appearance33.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance50.ImageBackground")));
            this.ptCloudBBoxCloseBtn.Appearance = appearance33;
            this.ptCloudBBoxCloseBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance37.BorderColor = System.Drawing.Color.Transparent;
            this.ptCloudBBoxCloseBtn.HotTrackAppearance = appearance37;
            this.ptCloudBBoxCloseBtn.Location = new System.Drawing.Point(186, 1);
            this.ptCloudBBoxCloseBtn.Name = "ptCloudBBoxCloseBtn";
            this.ptCloudBBoxCloseBtn.ShowFocusRect = false;
            this.ptCloudBBoxCloseBtn.ShowOutline = false;
            this.ptCloudBBoxCloseBtn.Size = new System.Drawing.Size(16, 16);
            this.ptCloudBBoxCloseBtn.TabIndex = 64;
            this.ptCloudBBoxCloseBtn.TabStop = false;
            this.ptCloudBBoxCloseBtn.UseAppStyling = false;
            this.ptCloudBBoxCloseBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ptCloudBBoxCloseBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ptCloudBBoxCloseBtn.Click += new System.EventHandler(this.ptCloudBBoxCloseBtn_Click);
            // 
            // drarinixBBoxTabControl
            // 
            tabAppearance.BackColor = System.Drawing.Color.Transparent;
            tabAppearance.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixBBoxTabControl.Appearance = tabAppearance;
            this.drarinixBBoxTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.drarinixBBoxTabControl.Controls.Add(this.ultraTabPageControl1);
            this.drarinixBBoxTabControl.Controls.Add(this.ultraTabPageControl2);
            this.drarinixBBoxTabControl.Controls.Add(this.ultraTabPageControl3);
            this.drarinixBBoxTabControl.Location = new System.Drawing.Point(1, 0);
            this.drarinixBBoxTabControl.Name = "drarinixBBoxTabControl";
            this.drarinixBBoxTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.drarinixBBoxTabControl.Size = new System.Drawing.Size(202, 280);
            this.drarinixBBoxTabControl.Style = UltraTabControlStyle.VisualStudio;
            this.drarinixBBoxTabControl.TabIndex = 2;
            ultraTab1.Key = "Bounding Box about selected C-Sys";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Bounding Box about selected C-Sys";
            ultraTab2.Key = "Bounding Box about Specified Dir";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Bounding Box about Specified Dir";
            ultraTab3.Key = "Bounding Box For PtCloud";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Bounding Box For PtCloud";
            this.drarinixBBoxTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.drarinixBBoxTabControl.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.drarinixBBoxTabControl_ActiveTabChanging);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(202, 268);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance66.BackColor = System.Drawing.Color.Transparent;
            appearance66.BorderColor = System.Drawing.Color.Transparent;
            appearance66.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance52.ImageBackground")));
            this.closeButton.Appearance = appearance66;
            this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            appearance14_PtCloudUIbbox.BorderColor = System.Drawing.Color.Transparent;
            this.closeButton.HotTrackAppearance = appearance14_PtCloudUIbbox;
            this.closeButton.Location = new System.Drawing.Point(186, 1);
            this.closeButton.Name = "closeButton";
            this.closeButton.ShowFocusRect = false;
            this.closeButton.ShowOutline = false;
            this.closeButton.Size = new System.Drawing.Size(16, 16);
            this.closeButton.TabIndex = 64;
            this.closeButton.TabStop = false;
            this.closeButton.UseAppStyling = false;
            this.closeButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.closeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // bBoxTooltip
            // 
            this.bBoxTooltip.ContainingControl = this;
            this.bBoxTooltip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;
            // 
            // DRARINIXBoundingBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DRARINIXBoundingBox";
            this.Size = new System.Drawing.Size(204, 269);
            this.myDialog.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.drarinixBoundingBoxAboutCsysPanel.ResumeLayout(false);
            this.drarinixBoundingBoxAboutCsysPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).EndInit();
            this.drarinixGroupBox2.ResumeLayout(false);
            this.drarinixGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.partVolabtCsysEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxVolabtCsysEditBox)).EndInit();
            this.BBoxabtCSysHeaderLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSelComponentGBox)).EndInit();
            this.BBoxSelComponentGBox.ResumeLayout(false);
            this.BBoxSelComponentGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSelComponentCBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CSysGBox)).EndInit();
            this.CSysGBox.ResumeLayout(false);
            this.CSysGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CSysComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSelTransperancyGBox)).EndInit();
            this.BBoxSelTransperancyGBox.ResumeLayout(false);
            this.BBoxSelTransperancyGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixBBoxSelCSysGroupBox)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.drarinixBoundingBoxSpecDirPanel.ResumeLayout(false);
            this.drarinixBoundingBoxSpecDirPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.drarinixGroupBox3).EndInit();
            this.drarinixGroupBox3.ResumeLayout(false);
            this.drarinixGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.partVolabtDirEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxVolabtDirEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSpecComponentGBox)).EndInit();
            this.BBoxSpecComponentGBox.ResumeLayout(false);
            this.BBoxSpecComponentGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSpecComponentCBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxSpecTransGBox)).EndInit();
            this.BBoxSpecTransGBox.ResumeLayout(false);
            this.BBoxSpecTransGBox.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            this.drarinixGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox5)).EndInit();
            this.drarinixGroupBox5.ResumeLayout(false);
            this.drarinixGroupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.partVolabtGlobalCSysEdtBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BBoxVolabtGlobalCSysEdtBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox4)).EndInit();
            this.drarinixGroupBox4.ResumeLayout(false);
            this.drarinixGroupBox4.PerformLayout();
            this.ptCloudBBoxHeaderLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixBBoxTabControl)).EndInit();
            this.drarinixBBoxTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
