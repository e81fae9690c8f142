namespace DRARINIX.TalviNix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DRARINIX.CADDocuments;
    using DRARINIX.EnSuiteUIUtility;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinListView;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win;
    using DRARINIX.LorlaLio;
    public partial class DRARINIXDeleteFeatures : CADFeatureBase, IFeatureUI, ICADFeature
    {
        ///<summary>
        ///Creates and lays out the controls of the dialog.
        ///</summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXDeleteFeatures));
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
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixSearchFilletBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixFilletDeleteBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixFilletUndoButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixFilletHighlightButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.FilletRadiusGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixFilletselectionListView = new DRARINIX.LorlaLio.DRARINIXListView();
            this.ChainselectCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.FillettypeComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixSearchFilletOptionComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixFilletNumericSpinControl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixDeleteHoleBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixHoleDeleteBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixHoleUndoBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixHoleHighlightButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixSearchHoleTypeComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixGroupBox3 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixSelectedHolesListView = new DRARINIX.LorlaLio.DRARINIXListView();
            this.drarinixSearchHoleOptionComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixHoleNumericSpinControl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixDeleteFacesBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.delfeaturetypeGBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.delfeaturetypeComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.FaceDelete_DeleteBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.FaceDelete_UndoButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixGroupBox4 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixSearchFeatFaceDeleteListViw = new DRARINIX.LorlaLio.DRARINIXListView();
            this.drarinixTabControl1 = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.DeleteFeaturesHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.myDialog.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.drarinixSearchFilletBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilletRadiusGroupBox)).BeginInit();
            this.FilletRadiusGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixFilletselectionListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FillettypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchFilletOptionComboBox)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.drarinixDeleteHoleBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchHoleTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox3)).BeginInit();
            this.drarinixGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSelectedHolesListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchHoleOptionComboBox)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.drarinixDeleteFacesBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delfeaturetypeGBox)).BeginInit();
            this.delfeaturetypeGBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delfeaturetypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox4)).BeginInit();
            this.drarinixGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchFeatFaceDeleteListViw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).BeginInit();
            this.drarinixTabControl1.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.myDialog.ClientArea.Controls.Add(this.drarinixTabControl1);
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Size = new System.Drawing.Size(204, 222);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.drarinixTabControl1, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-5659, -17);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-5644, -17);
            // 
            // helpButton
            // 
            this.helpButton.Visible = false;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.drarinixSearchFilletBGPanel);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(202, 221);
            // 
            // drarinixSearchFilletBGPanel
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.drarinixSearchFilletBGPanel.Appearance = appearance1;
            this.drarinixSearchFilletBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.drarinixSearchFilletBGPanel.ClientArea.Controls.Add(this.drarinixFilletDeleteBtn);
            this.drarinixSearchFilletBGPanel.ClientArea.Controls.Add(this.drarinixFilletUndoButton);
            this.drarinixSearchFilletBGPanel.ClientArea.Controls.Add(this.drarinixFilletHighlightButton);
            this.drarinixSearchFilletBGPanel.ClientArea.Controls.Add(this.FilletRadiusGroupBox);
            this.drarinixSearchFilletBGPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixSearchFilletBGPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.drarinixSearchFilletBGPanel.Name = "drarinixSearchFilletBGPanel";
            this.drarinixSearchFilletBGPanel.Size = new System.Drawing.Size(202, 221);
            this.drarinixSearchFilletBGPanel.TabIndex = 12;
            // 
            // drarinixFilletDeleteBtn
            // 
            this.drarinixFilletDeleteBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            appearance2.Image = resources.GetObject("appearance6.Image");
            this.drarinixFilletDeleteBtn.Appearance = appearance2;
            this.drarinixFilletDeleteBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.drarinixFilletDeleteBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance3.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance3.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixFilletDeleteBtn.HotTrackAppearance = appearance3;
            this.drarinixFilletDeleteBtn.Location = new System.Drawing.Point(115, 136);
            this.drarinixFilletDeleteBtn.Name = "drarinixFilletDeleteBtn";
            appearance4.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance4.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixFilletDeleteBtn.PressedAppearance = appearance4;
            this.drarinixFilletDeleteBtn.ShowFocusRect = false;
            this.drarinixFilletDeleteBtn.ShowOutline = false;
            this.drarinixFilletDeleteBtn.Size = new System.Drawing.Size(83, 23);
            this.drarinixFilletDeleteBtn.TabIndex = 3;
            this.drarinixFilletDeleteBtn.Text = "&Delete";
            this.drarinixFilletDeleteBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixFilletDeleteBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixFilletDeleteBtn.Click += new System.EventHandler(this.UndoORDeleteButnClick);
            // 
            // drarinixFilletUndoButton
            // 
            this.drarinixFilletUndoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            appearance5.Image = resources.GetObject("appearance9.Image");
            this.drarinixFilletUndoButton.Appearance = appearance5;
            this.drarinixFilletUndoButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.drarinixFilletUndoButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance6.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance6.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixFilletUndoButton.HotTrackAppearance = appearance6;
            this.drarinixFilletUndoButton.Location = new System.Drawing.Point(115, 165);
            this.drarinixFilletUndoButton.Name = "drarinixFilletUndoButton";
            appearance7.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance7.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixFilletUndoButton.PressedAppearance = appearance7;
            this.drarinixFilletUndoButton.ShowFocusRect = false;
            this.drarinixFilletUndoButton.ShowOutline = false;
            this.drarinixFilletUndoButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixFilletUndoButton.TabIndex = 4;
            this.drarinixFilletUndoButton.Text = "&Undo";
            this.drarinixFilletUndoButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixFilletUndoButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixFilletUndoButton.Click += new System.EventHandler(this.UndoORDeleteButnClick);
            // 
            // drarinixFilletHighlightButton
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            this.drarinixFilletHighlightButton.Appearance = appearance8;
            this.drarinixFilletHighlightButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.drarinixFilletHighlightButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance9.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance9.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixFilletHighlightButton.HotTrackAppearance = appearance9;
            this.drarinixFilletHighlightButton.Location = new System.Drawing.Point(4, 136);
            this.drarinixFilletHighlightButton.Name = "drarinixFilletHighlightButton";
            appearance10.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance10.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixFilletHighlightButton.PressedAppearance = appearance10;
            this.drarinixFilletHighlightButton.ShowFocusRect = false;
            this.drarinixFilletHighlightButton.ShowOutline = false;
            this.drarinixFilletHighlightButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixFilletHighlightButton.TabIndex = 2;
            this.drarinixFilletHighlightButton.Text = "&Highlight";
            this.drarinixFilletHighlightButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixFilletHighlightButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixFilletHighlightButton.Click += new System.EventHandler(this.HighlightButtonClick);
            // 
            // FilletRadiusGroupBox
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.BackColor2 = System.Drawing.Color.Transparent;
            this.FilletRadiusGroupBox.Appearance = appearance11;
            appearance12.BorderColor = System.Drawing.Color.FromArgb(180, 198, 214);
            appearance12.BorderColor2 = System.Drawing.Color.FromArgb(180, 198, 214);
            this.FilletRadiusGroupBox.ContentAreaAppearance = appearance12;
            this.FilletRadiusGroupBox.Controls.Add(this.drarinixFilletselectionListView);
            this.FilletRadiusGroupBox.Controls.Add(this.ChainselectCheckBox);
            this.FilletRadiusGroupBox.Controls.Add(this.FillettypeComboBox);
            this.FilletRadiusGroupBox.Controls.Add(this.drarinixSearchFilletOptionComboBox);
            this.FilletRadiusGroupBox.Controls.Add(this.drarinixFilletNumericSpinControl);
            this.FilletRadiusGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance13.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.FilletRadiusGroupBox.HeaderAppearance = appearance13;
            this.FilletRadiusGroupBox.Location = new System.Drawing.Point(3, 1);
            this.FilletRadiusGroupBox.Name = "FilletRadiusGroupBox";
            this.FilletRadiusGroupBox.Size = new System.Drawing.Size(195, 130);
            this.FilletRadiusGroupBox.TabIndex = 1;
            this.FilletRadiusGroupBox.Text = "Fillets";
            // 
            // drarinixFilletselectionListView
            // 
            this.drarinixFilletselectionListView.Location = new System.Drawing.Point(6, 48);
            this.drarinixFilletselectionListView.Name = "drarinixFilletselectionListView";
            this.drarinixFilletselectionListView.Size = new System.Drawing.Size(183, 54);
            this.drarinixFilletselectionListView.TabIndex = 6;
            this.drarinixFilletselectionListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.drarinixFilletselectionListView.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.drarinixFilletselectionListView.ViewSettingsList.MultiColumn = false;
            this.drarinixFilletselectionListView.MouseEnter += new System.EventHandler(this.ListViw_MouseEnter);
            this.drarinixFilletselectionListView.Leave += new System.EventHandler(this.ListViw_Leave);
            this.drarinixFilletselectionListView.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(this.ListViw_ItemSelectionChanged);
            this.drarinixFilletselectionListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drarinixFilletselectionListView_MouseDown);
            // 
            // ChainselectCheckBox
            // 
            appearance14.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.ChainselectCheckBox.Appearance = appearance14;
            this.ChainselectCheckBox.Checked = true;
            this.ChainselectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChainselectCheckBox.Location = new System.Drawing.Point(6, 109);
            this.ChainselectCheckBox.Name = "ChainselectCheckBox";
            this.ChainselectCheckBox.Size = new System.Drawing.Size(120, 14);
            this.ChainselectCheckBox.TabIndex = 3;
            this.ChainselectCheckBox.Text = "Chain Select";
            this.ChainselectCheckBox.CheckedChanged += new System.EventHandler(this.ChainselectCheckBox_CheckedChanged);
            // 
            // FillettypeComboBox
            // 
            this.FillettypeComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.FillettypeComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.FillettypeComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem1.DataValue = "All fillets";
            valueListItem2.DataValue = "All fillets with radius";
            valueListItem3.DataValue = "Selected";
            this.FillettypeComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.FillettypeComboBox.Location = new System.Drawing.Point(6, 17);
            this.FillettypeComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FillettypeComboBox.Name = "FillettypeComboBox";
            this.FillettypeComboBox.Size = new System.Drawing.Size(183, 21);
            this.FillettypeComboBox.TabIndex = 0;
            this.FillettypeComboBox.ValueChanged += new System.EventHandler(this.FillettypeComboBox_ValueChanged);
            // 
            // drarinixSearchFilletOptionComboBox
            // 
            this.drarinixSearchFilletOptionComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixSearchFilletOptionComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.drarinixSearchFilletOptionComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem4.DataValue = "equal to";
            valueListItem5.DataValue = "less than or equal to";
            valueListItem6.DataValue = "greater than or equal to";
            valueListItem7.DataValue = "equal to selected";
            this.drarinixSearchFilletOptionComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7});
            this.drarinixSearchFilletOptionComboBox.Location = new System.Drawing.Point(6, 49);
            this.drarinixSearchFilletOptionComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixSearchFilletOptionComboBox.Name = "drarinixSearchFilletOptionComboBox";
            this.drarinixSearchFilletOptionComboBox.Size = new System.Drawing.Size(183, 21);
            this.drarinixSearchFilletOptionComboBox.TabIndex = 1;
            this.drarinixSearchFilletOptionComboBox.ValueChanged += new System.EventHandler(this.drarinixSearchFilletOptionComboBox_ValueChanged);
            // 
            // drarinixFilletNumericSpinControl
            // 
            this.drarinixFilletNumericSpinControl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degrees;
            this.drarinixFilletNumericSpinControl.AutoSize = true;
            this.drarinixFilletNumericSpinControl.BackColor = System.Drawing.Color.Transparent;
            this.drarinixFilletNumericSpinControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixFilletNumericSpinControl.Increment = 0.1;
            this.drarinixFilletNumericSpinControl.LabelForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.drarinixFilletNumericSpinControl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Millimeter;
            this.drarinixFilletNumericSpinControl.Location = new System.Drawing.Point(6, 78);
            this.drarinixFilletNumericSpinControl.Margin = new System.Windows.Forms.Padding(4);
            this.drarinixFilletNumericSpinControl.MaxValue = int.MaxValue;
            this.drarinixFilletNumericSpinControl.MinValue = int.MinValue;
            this.drarinixFilletNumericSpinControl.Name = "drarinixFilletNumericSpinControl";
            this.drarinixFilletNumericSpinControl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixFilletNumericSpinControl.PrecessionValue = 3;
            this.drarinixFilletNumericSpinControl.Size = new System.Drawing.Size(183, 21);
            this.drarinixFilletNumericSpinControl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.drarinixFilletNumericSpinControl.TabIndex = 2;
            this.drarinixFilletNumericSpinControl.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
            this.drarinixFilletNumericSpinControl.Value = 0;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.drarinixDeleteHoleBGPanel);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(202, 221);
            // 
            // drarinixDeleteHoleBGPanel
            // 
            appearance15.BackColor = System.Drawing.Color.White;
            this.drarinixDeleteHoleBGPanel.Appearance = appearance15;
            this.drarinixDeleteHoleBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.drarinixDeleteHoleBGPanel.ClientArea.Controls.Add(this.drarinixHoleDeleteBtn);
            this.drarinixDeleteHoleBGPanel.ClientArea.Controls.Add(this.drarinixHoleUndoBtn);
            this.drarinixDeleteHoleBGPanel.ClientArea.Controls.Add(this.drarinixHoleHighlightButton);
            this.drarinixDeleteHoleBGPanel.ClientArea.Controls.Add(this.drarinixSearchHoleTypeComboBox);
            this.drarinixDeleteHoleBGPanel.ClientArea.Controls.Add(this.drarinixGroupBox3);
            this.drarinixDeleteHoleBGPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixDeleteHoleBGPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.drarinixDeleteHoleBGPanel.Name = "drarinixDeleteHoleBGPanel";
            this.drarinixDeleteHoleBGPanel.Size = new System.Drawing.Size(202, 221);
            this.drarinixDeleteHoleBGPanel.TabIndex = 0;
            // 
            // drarinixHoleDeleteBtn
            // 
            this.drarinixHoleDeleteBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            appearance16.Image = resources.GetObject("appearance22.Image");
            this.drarinixHoleDeleteBtn.Appearance = appearance16;
            this.drarinixHoleDeleteBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.drarinixHoleDeleteBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance17.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance17.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixHoleDeleteBtn.HotTrackAppearance = appearance17;
            this.drarinixHoleDeleteBtn.Location = new System.Drawing.Point(115, 105);
            this.drarinixHoleDeleteBtn.Name = "drarinixHoleDeleteBtn";
            appearance18.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance18.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixHoleDeleteBtn.PressedAppearance = appearance18;
            this.drarinixHoleDeleteBtn.ShowFocusRect = false;
            this.drarinixHoleDeleteBtn.ShowOutline = false;
            this.drarinixHoleDeleteBtn.Size = new System.Drawing.Size(83, 23);
            this.drarinixHoleDeleteBtn.TabIndex = 3;
            this.drarinixHoleDeleteBtn.Text = "&Delete";
            this.drarinixHoleDeleteBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixHoleDeleteBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixHoleDeleteBtn.Click += new System.EventHandler(this.UndoORDeleteButnClick);
            // 
            // drarinixHoleUndoBtn
            // 
            this.drarinixHoleUndoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            appearance19.Image = resources.GetObject("appearance25.Image");
            this.drarinixHoleUndoBtn.Appearance = appearance19;
            this.drarinixHoleUndoBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.drarinixHoleUndoBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance20.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance20.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixHoleUndoBtn.HotTrackAppearance = appearance20;
            this.drarinixHoleUndoBtn.Location = new System.Drawing.Point(115, 133);
            this.drarinixHoleUndoBtn.Name = "drarinixHoleUndoBtn";
            appearance21.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance21.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixHoleUndoBtn.PressedAppearance = appearance21;
            this.drarinixHoleUndoBtn.ShowFocusRect = false;
            this.drarinixHoleUndoBtn.ShowOutline = false;
            this.drarinixHoleUndoBtn.Size = new System.Drawing.Size(83, 23);
            this.drarinixHoleUndoBtn.TabIndex = 4;
            this.drarinixHoleUndoBtn.Text = "&Undo";
            this.drarinixHoleUndoBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixHoleUndoBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixHoleUndoBtn.Click += new System.EventHandler(this.UndoORDeleteButnClick);
            // 
            // drarinixHoleHighlightButton
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            this.drarinixHoleHighlightButton.Appearance = appearance22;
            this.drarinixHoleHighlightButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.drarinixHoleHighlightButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance23.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance23.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixHoleHighlightButton.HotTrackAppearance = appearance23;
            this.drarinixHoleHighlightButton.Location = new System.Drawing.Point(4, 105);
            this.drarinixHoleHighlightButton.Name = "drarinixHoleHighlightButton";
            appearance24.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance24.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.drarinixHoleHighlightButton.PressedAppearance = appearance24;
            this.drarinixHoleHighlightButton.ShowFocusRect = false;
            this.drarinixHoleHighlightButton.ShowOutline = false;
            this.drarinixHoleHighlightButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixHoleHighlightButton.TabIndex = 2;
            this.drarinixHoleHighlightButton.Text = "&Highlight";
            this.drarinixHoleHighlightButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixHoleHighlightButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixHoleHighlightButton.Click += new System.EventHandler(this.HighlightButtonClick);
            // 
            // drarinixSearchHoleTypeComboBox
            // 
            this.drarinixSearchHoleTypeComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixSearchHoleTypeComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.drarinixSearchHoleTypeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem8.DataValue = "ValueListItem4";
            valueListItem8.DisplayText = "All holes";
            valueListItem9.DataValue = "ValueListItem0";
            valueListItem9.DisplayText = "All holes on selected face";
            valueListItem10.DataValue = "ValueListItem1";
            valueListItem10.DisplayText = "Selected Hole";
            valueListItem11.DataValue = "ValueListItem5";
            valueListItem11.DisplayText = "With diameter";
            valueListItem12.DataValue = "ValueListItem2";
            valueListItem12.DisplayText = "With depth";
            valueListItem13.DataValue = "ValueListItem3";
            valueListItem13.DisplayText = "With taper angle";
            valueListItem14.DataValue = "ValueListItem6";
            valueListItem14.DisplayText = "All holes with taper angle";
            this.drarinixSearchHoleTypeComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13,
            valueListItem14});
            this.drarinixSearchHoleTypeComboBox.Location = new System.Drawing.Point(9, 16);
            this.drarinixSearchHoleTypeComboBox.Name = "drarinixSearchHoleTypeComboBox";
            this.drarinixSearchHoleTypeComboBox.Size = new System.Drawing.Size(183, 21);
            this.drarinixSearchHoleTypeComboBox.TabIndex = 0;
            this.drarinixSearchHoleTypeComboBox.ValueChanged += new System.EventHandler(this.drarinixSearchHoleTypeComboBox_ValueChanged);
            // 
            // drarinixGroupBox3
            // 
            appearance25.BackColor = System.Drawing.Color.Transparent;
            appearance25.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox3.Appearance = appearance25;
            appearance26.BorderColor = System.Drawing.Color.FromArgb(180, 198, 214);
            appearance26.BorderColor2 = System.Drawing.Color.FromArgb(180, 198, 214);
            this.drarinixGroupBox3.ContentAreaAppearance = appearance26;
            this.drarinixGroupBox3.Controls.Add(this.drarinixSelectedHolesListView);
            this.drarinixGroupBox3.Controls.Add(this.drarinixSearchHoleOptionComboBox);
            this.drarinixGroupBox3.Controls.Add(this.drarinixHoleNumericSpinControl);
            this.drarinixGroupBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance27.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.drarinixGroupBox3.HeaderAppearance = appearance27;
            this.drarinixGroupBox3.Location = new System.Drawing.Point(3, 1);
            this.drarinixGroupBox3.Name = "drarinixGroupBox3";
            this.drarinixGroupBox3.Size = new System.Drawing.Size(195, 99);
            this.drarinixGroupBox3.TabIndex = 1;
            this.drarinixGroupBox3.Text = "Holes";
            // 
            // drarinixSelectedHolesListView
            // 
            this.drarinixSelectedHolesListView.Location = new System.Drawing.Point(6, 40);
            this.drarinixSelectedHolesListView.Name = "drarinixSelectedHolesListView";
            this.drarinixSelectedHolesListView.Size = new System.Drawing.Size(183, 54);
            this.drarinixSelectedHolesListView.TabIndex = 7;
            this.drarinixSelectedHolesListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.drarinixSelectedHolesListView.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.drarinixSelectedHolesListView.ViewSettingsList.MultiColumn = false;
            this.drarinixSelectedHolesListView.MouseEnter += new System.EventHandler(this.ListViw_MouseEnter);
            this.drarinixSelectedHolesListView.Leave += new System.EventHandler(this.ListViw_Leave);
            this.drarinixSelectedHolesListView.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(this.ListViw_ItemSelectionChanged);
            this.drarinixSelectedHolesListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drarinixSelectedHolesListView_MouseDown);
            // 
            // drarinixSearchHoleOptionComboBox
            // 
            this.drarinixSearchHoleOptionComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixSearchHoleOptionComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.drarinixSearchHoleOptionComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem15.DataValue = "equal to";
            valueListItem16.DataValue = "less than or equal to";
            valueListItem17.DataValue = "greater than or equal to";
            valueListItem18.DataValue = "equal to selected";
            this.drarinixSearchHoleOptionComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem15,
            valueListItem16,
            valueListItem17,
            valueListItem18});
            this.drarinixSearchHoleOptionComboBox.Location = new System.Drawing.Point(6, 43);
            this.drarinixSearchHoleOptionComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixSearchHoleOptionComboBox.Name = "drarinixSearchHoleOptionComboBox";
            this.drarinixSearchHoleOptionComboBox.Size = new System.Drawing.Size(183, 21);
            this.drarinixSearchHoleOptionComboBox.TabIndex = 1;
            this.drarinixSearchHoleOptionComboBox.ValueChanged += new System.EventHandler(this.drarinixSearchHoleOptionComboBox_ValueChanged);
            // 
            // drarinixHoleNumericSpinControl
            // 
            this.drarinixHoleNumericSpinControl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degrees;
            this.drarinixHoleNumericSpinControl.AutoSize = true;
            this.drarinixHoleNumericSpinControl.BackColor = System.Drawing.Color.Transparent;
            this.drarinixHoleNumericSpinControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixHoleNumericSpinControl.Increment = 0.1;
            this.drarinixHoleNumericSpinControl.LabelForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.drarinixHoleNumericSpinControl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Millimeter;
            this.drarinixHoleNumericSpinControl.Location = new System.Drawing.Point(6, 70);
            this.drarinixHoleNumericSpinControl.Margin = new System.Windows.Forms.Padding(4);
            this.drarinixHoleNumericSpinControl.MaxValue = int.MaxValue;
            this.drarinixHoleNumericSpinControl.MinValue = int.MinValue;
            this.drarinixHoleNumericSpinControl.Name = "drarinixHoleNumericSpinControl";
            this.drarinixHoleNumericSpinControl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixHoleNumericSpinControl.PrecessionValue = 3;
            this.drarinixHoleNumericSpinControl.Size = new System.Drawing.Size(183, 24);
            this.drarinixHoleNumericSpinControl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.drarinixHoleNumericSpinControl.TabIndex = 2;
            this.drarinixHoleNumericSpinControl.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
            this.drarinixHoleNumericSpinControl.Value = 0;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.drarinixDeleteFacesBGPanel);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(202, 221);
            // 
            // drarinixDeleteFacesBGPanel
            // 
            appearance28.BackColor = System.Drawing.Color.White;
            this.drarinixDeleteFacesBGPanel.Appearance = appearance28;
            this.drarinixDeleteFacesBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.drarinixDeleteFacesBGPanel.ClientArea.Controls.Add(this.delfeaturetypeGBox);
            this.drarinixDeleteFacesBGPanel.ClientArea.Controls.Add(this.FaceDelete_DeleteBtn);
            this.drarinixDeleteFacesBGPanel.ClientArea.Controls.Add(this.FaceDelete_UndoButton);
            this.drarinixDeleteFacesBGPanel.ClientArea.Controls.Add(this.drarinixGroupBox4);
            this.drarinixDeleteFacesBGPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixDeleteFacesBGPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.drarinixDeleteFacesBGPanel.Name = "drarinixDeleteFacesBGPanel";
            this.drarinixDeleteFacesBGPanel.Size = new System.Drawing.Size(202, 221);
            this.drarinixDeleteFacesBGPanel.TabIndex = 18;
            // 
            // delfeaturetypeGBox
            // 
            appearance29.BackColor = System.Drawing.Color.Transparent;
            appearance29.BackColor2 = System.Drawing.Color.Transparent;
            this.delfeaturetypeGBox.Appearance = appearance29;
            appearance30.BorderColor = System.Drawing.Color.FromArgb(180, 198, 214);
            appearance30.BorderColor2 = System.Drawing.Color.FromArgb(180, 198, 214);
            this.delfeaturetypeGBox.ContentAreaAppearance = appearance30;
            this.delfeaturetypeGBox.Controls.Add(this.delfeaturetypeComboBox);
            this.delfeaturetypeGBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance31.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.delfeaturetypeGBox.HeaderAppearance = appearance31;
            this.delfeaturetypeGBox.Location = new System.Drawing.Point(3, 1);
            this.delfeaturetypeGBox.Name = "delfeaturetypeGBox";
            this.delfeaturetypeGBox.Size = new System.Drawing.Size(195, 49);
            this.delfeaturetypeGBox.TabIndex = 4;
            this.delfeaturetypeGBox.Text = "Faces to Delete";
            // 
            // delfeaturetypeComboBox
            // 
            this.delfeaturetypeComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.delfeaturetypeComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.delfeaturetypeComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem19.DataValue = "Auto select feature";
            valueListItem20.DataValue = "All features on selected face";
            valueListItem21.DataValue = "Selected faces only";
            this.delfeaturetypeComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem19,
            valueListItem20,
            valueListItem21});
            this.delfeaturetypeComboBox.Location = new System.Drawing.Point(6, 18);
            this.delfeaturetypeComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.delfeaturetypeComboBox.Name = "delfeaturetypeComboBox";
            this.delfeaturetypeComboBox.Size = new System.Drawing.Size(183, 21);
            this.delfeaturetypeComboBox.TabIndex = 1;
            this.delfeaturetypeComboBox.Text = "Auto select feature";
            this.delfeaturetypeComboBox.ValueChanged += new System.EventHandler(this.delfeaturetypeComboBox_ValueChanged);
            // 
            // FaceDelete_DeleteBtn
            // 
            this.FaceDelete_DeleteBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance32.BackColor = System.Drawing.Color.Transparent;
            appearance32.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            appearance32.Image = resources.GetObject("appearance40.Image");
            this.FaceDelete_DeleteBtn.Appearance = appearance32;
            this.FaceDelete_DeleteBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.FaceDelete_DeleteBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance33.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance33.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.FaceDelete_DeleteBtn.HotTrackAppearance = appearance33;
            this.FaceDelete_DeleteBtn.Location = new System.Drawing.Point(116, 175);
            this.FaceDelete_DeleteBtn.Name = "FaceDelete_DeleteBtn";
            appearance34.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance34.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.FaceDelete_DeleteBtn.PressedAppearance = appearance34;
            this.FaceDelete_DeleteBtn.ShowFocusRect = false;
            this.FaceDelete_DeleteBtn.ShowOutline = false;
            this.FaceDelete_DeleteBtn.Size = new System.Drawing.Size(83, 23);
            this.FaceDelete_DeleteBtn.TabIndex = 3;
            this.FaceDelete_DeleteBtn.Text = "&Delete";
            this.FaceDelete_DeleteBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.FaceDelete_DeleteBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.FaceDelete_DeleteBtn.Click += new System.EventHandler(this.UndoORDeleteButnClick);
            // 
            // FaceDelete_UndoButton
            // 
            appearance35.BackColor = System.Drawing.Color.Transparent;
            appearance35.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
            appearance35.Image = resources.GetObject("appearance43.Image");
            this.FaceDelete_UndoButton.Appearance = appearance35;
            this.FaceDelete_UndoButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.FaceDelete_UndoButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance36.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
            appearance36.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.FaceDelete_UndoButton.HotTrackAppearance = appearance36;
            this.FaceDelete_UndoButton.Location = new System.Drawing.Point(4, 175);
            this.FaceDelete_UndoButton.Name = "FaceDelete_UndoButton";
            appearance37.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
            appearance37.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            this.FaceDelete_UndoButton.PressedAppearance = appearance37;
            this.FaceDelete_UndoButton.ShowFocusRect = false;
            this.FaceDelete_UndoButton.ShowOutline = false;
            this.FaceDelete_UndoButton.Size = new System.Drawing.Size(83, 23);
            this.FaceDelete_UndoButton.TabIndex = 2;
            this.FaceDelete_UndoButton.Text = "&Undo";
            this.FaceDelete_UndoButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.FaceDelete_UndoButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.FaceDelete_UndoButton.Click += new System.EventHandler(this.UndoORDeleteButnClick);
            // 
            // drarinixGroupBox4
            // 
            appearance38.BackColor = System.Drawing.Color.Transparent;
            appearance38.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox4.Appearance = appearance38;
            appearance39.BorderColor = System.Drawing.Color.FromArgb(180, 198, 214);
            appearance39.BorderColor2 = System.Drawing.Color.FromArgb(180, 198, 214);
            this.drarinixGroupBox4.ContentAreaAppearance = appearance39;
            this.drarinixGroupBox4.Controls.Add(this.drarinixSearchFeatFaceDeleteListViw);
            this.drarinixGroupBox4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance40.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.drarinixGroupBox4.HeaderAppearance = appearance40;
            this.drarinixGroupBox4.Location = new System.Drawing.Point(3, 50);
            this.drarinixGroupBox4.Name = "drarinixGroupBox4";
            this.drarinixGroupBox4.Size = new System.Drawing.Size(195, 121);
            this.drarinixGroupBox4.TabIndex = 1;
            this.drarinixGroupBox4.Text = "Select a feature face";
            // 
            // drarinixSearchFeatFaceDeleteListViw
            // 
            this.drarinixSearchFeatFaceDeleteListViw.Location = new System.Drawing.Point(6, 17);
            this.drarinixSearchFeatFaceDeleteListViw.Name = "drarinixSearchFeatFaceDeleteListViw";
            this.drarinixSearchFeatFaceDeleteListViw.Size = new System.Drawing.Size(183, 96);
            this.drarinixSearchFeatFaceDeleteListViw.TabIndex = 0;
            this.drarinixSearchFeatFaceDeleteListViw.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.drarinixSearchFeatFaceDeleteListViw.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.drarinixSearchFeatFaceDeleteListViw.ViewSettingsList.MultiColumn = false;
            this.drarinixSearchFeatFaceDeleteListViw.MouseEnter += new System.EventHandler(this.ListViw_MouseEnter);
            this.drarinixSearchFeatFaceDeleteListViw.Leave += new System.EventHandler(this.ListViw_Leave);
            this.drarinixSearchFeatFaceDeleteListViw.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(this.ListViw_ItemSelectionChanged);
            this.drarinixSearchFeatFaceDeleteListViw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.drarinixSearchFeatFaceDeleteListViw_MouseDown);
            // 
            // drarinixTabControl1
            // 
            appearance41.BackColor = System.Drawing.Color.Transparent;
            appearance41.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixTabControl1.Appearance = appearance41;
            this.drarinixTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.drarinixTabControl1.Location = new System.Drawing.Point(1, 0);
            this.drarinixTabControl1.Name = "drarinixTabControl1";
            this.drarinixTabControl1.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.DeleteFeaturesHeaderLabel});
            this.drarinixTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.drarinixTabControl1.Size = new System.Drawing.Size(202, 221);
            this.drarinixTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.drarinixTabControl1.TabIndex = 3;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Delete Fillet";
            ultraTab1.Key = "Delete Fillet";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Delete Holes";
            ultraTab2.Key = "Delete Holes";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Delete Faces";
            ultraTab3.Key = "Delete Faces";
            this.drarinixTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.drarinixTabControl1.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.drarinixTabControl1_ActiveTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.DeleteFeaturesHeaderLabel);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(202, 221);
            // 
            // DeleteFeaturesHeaderLabel
            // 
            appearance42.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance42.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.GlassBottom50;
            appearance42.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            appearance42.TextHAlignAsString = "Left";
            appearance42.TextVAlignAsString = "Middle";
            this.DeleteFeaturesHeaderLabel.Appearance = appearance42;
            this.DeleteFeaturesHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DeleteFeaturesHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeleteFeaturesHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.DeleteFeaturesHeaderLabel.Name = "DeleteFeaturesHeaderLabel";
            this.DeleteFeaturesHeaderLabel.Size = new System.Drawing.Size(202, 19);
            this.DeleteFeaturesHeaderLabel.TabIndex = 3;
            this.DeleteFeaturesHeaderLabel.Text = "Delete Faces";
            this.DeleteFeaturesHeaderLabel.Visible = false;
            // 
            // DRARINIXDeleteFeatures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DRARINIXDeleteFeatures";
            this.Size = new System.Drawing.Size(204, 222);
            this.myDialog.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.drarinixSearchFilletBGPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FilletRadiusGroupBox)).EndInit();
            this.FilletRadiusGroupBox.ResumeLayout(false);
            this.FilletRadiusGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixFilletselectionListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FillettypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchFilletOptionComboBox)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.drarinixDeleteHoleBGPanel.ResumeLayout(false);
            this.drarinixDeleteHoleBGPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchHoleTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox3)).EndInit();
            this.drarinixGroupBox3.ResumeLayout(false);
            this.drarinixGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSelectedHolesListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchHoleOptionComboBox)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.drarinixDeleteFacesBGPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.delfeaturetypeGBox)).EndInit();
            this.delfeaturetypeGBox.ResumeLayout(false);
            this.delfeaturetypeGBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delfeaturetypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox4)).EndInit();
            this.drarinixGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSearchFeatFaceDeleteListViw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).EndInit();
            this.drarinixTabControl1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
