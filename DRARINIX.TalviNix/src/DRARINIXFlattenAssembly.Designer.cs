using Infragistics.Win.UltraWinEditors;
using System.ComponentModel;

namespace DRARINIX.TalviNix
{

    public partial class DRARINIXFlattenAssembly
    {
        private IContainer components = null;
        private DRARINIX.LorlaLio.DRARINIXLabel FlattenAssHeader;
        public DRARINIX.LorlaLio.DRARINIXButton closeButton;
        private DRARINIX.LorlaLio.DRARINIXPanel TabCtrlBGPanel;
        private DRARINIX.LorlaLio.DRARINIXTabControl FlattenAssTabCtrl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private DRARINIX.LorlaLio.DRARINIXGroupBox insertToGroupBox;
        private DRARINIX.LorlaLio.DRARINIXComboBox SubAssCombobox;
        private DRARINIX.LorlaLio.DRARINIXGroupBox FlattenGroupBox;
        private DRARINIX.LorlaLio.DRARINIXRadioButton FlattenOptionRadioBtn;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private DRARINIX.LorlaLio.DRARINIXLabel SingleLevelAssLabel;
        private DRARINIX.LorlaLio.DRARINIXCheckBox CreateNewDocCheckBox;
        protected DRARINIX.LorlaLio.DRARINIXButton okButton;
        protected DRARINIX.LorlaLio.DRARINIXButton cancelButton;
        private DRARINIX.LorlaLio.DRARINIXCheckBox SinglelevelCreateNewDocCheckBox;
        protected DRARINIX.LorlaLio.DRARINIXButton SingleLevelokButton;
        protected DRARINIX.LorlaLio.DRARINIXButton SingleLevelClosebutton;
        private DRARINIX.LorlaLio.DRARINIXCheckBox SingleBodyCheckBox;
        private DRARINIX.LorlaLio.DRARINIXCheckBox SolidBodyCheckBox_dup;
        private DRARINIX.LorlaLio.DRARINIXCheckBox CarryNamesCheckBox;
        private DRARINIX.LorlaLio.DRARINIXCheckBox CarryNamesCheckBox_dup;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXFlattenAssembly));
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
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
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
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.CreateNewDocCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.okButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.cancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.insertToGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.SubAssCombobox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.FlattenGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.FlattenOptionRadioBtn = new DRARINIX.LorlaLio.DRARINIXRadioButton();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.TabCtrlBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.SingleLevelAssLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.SinglelevelCreateNewDocCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.SingleLevelokButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.SingleLevelClosebutton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.FlattenAssHeader = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.closeButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.FlattenAssTabCtrl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.SingleBodyCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.SolidBodyCheckBox_dup = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.CarryNamesCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.CarryNamesCheckBox_dup = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CreateNewDocCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertToGroupBox)).BeginInit();
            this.insertToGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SubAssCombobox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlattenGroupBox)).BeginInit();
            this.FlattenGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlattenOptionRadioBtn)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.TabCtrlBGPanel.ClientArea.SuspendLayout();
            this.TabCtrlBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SinglelevelCreateNewDocCheckBox)).BeginInit();
            this.FlattenAssHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlattenAssTabCtrl)).BeginInit();
            this.FlattenAssTabCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SingleBodyCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SolidBodyCheckBox_dup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarryNamesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarryNamesCheckBox_dup)).BeginInit();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // myDialog.ClientArea
            // 
            this.myDialog.ClientArea.Controls.Add(this.FlattenAssTabCtrl);
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myDialog.Size = new System.Drawing.Size(218, 188);
            this.Ok.Location = new System.Drawing.Point(-212, -15);
            this.Cancel.Location = new System.Drawing.Point(-197, -15);
            this.helpButton.Location = new System.Drawing.Point(176, 0);
            this.helpButton.Visible = false;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.CarryNamesCheckBox);
            this.ultraTabPageControl1.Controls.Add(this.SingleBodyCheckBox);
            this.ultraTabPageControl1.Controls.Add(this.CreateNewDocCheckBox);
            this.ultraTabPageControl1.Controls.Add(this.okButton);
            this.ultraTabPageControl1.Controls.Add(this.cancelButton);
            this.ultraTabPageControl1.Controls.Add(this.insertToGroupBox);
            this.ultraTabPageControl1.Controls.Add(this.FlattenGroupBox);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(214, 205);
            // 
            // CreateNewDocCheckBox
            // 
            appearance1.FontData.BoldAsString = "False";
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.CreateNewDocCheckBox.Appearance = appearance1;
            this.CreateNewDocCheckBox.Checked = true;
            this.CreateNewDocCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CreateNewDocCheckBox.Location = new System.Drawing.Point(7, 152);
            this.CreateNewDocCheckBox.Name = "CreateNewDocCheckBox";
            this.CreateNewDocCheckBox.Size = new System.Drawing.Size(188, 21);
            this.CreateNewDocCheckBox.TabIndex = 128;
            this.CreateNewDocCheckBox.Text = "Create a new copy";
            // 
            // okButton
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance2.Image = ((object)(resources.GetObject("appearance3.Image")));
            this.okButton.Appearance = appearance2;
            this.okButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.okButton.Enabled = false;
            this.okButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okButton.HotTrackAppearance = appearance3;
            this.okButton.Location = new System.Drawing.Point(5, 176);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.okButton.Name = "okButton";
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okButton.PressedAppearance = appearance4;
            this.okButton.ShowFocusRect = false;
            this.okButton.ShowOutline = false;
            this.okButton.Size = new System.Drawing.Size(83, 23);
            this.okButton.TabIndex = 126;
            this.okButton.Text = "&OK";
            this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.okButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance5.Image = ((object)(resources.GetObject("appearance6.Image")));
            this.cancelButton.Appearance = appearance5;
            this.cancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelButton.HotTrackAppearance = appearance6;
            this.cancelButton.Location = new System.Drawing.Point(126, 176);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelButton.Name = "cancelButton";
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelButton.PressedAppearance = appearance7;
            this.cancelButton.ShowFocusRect = false;
            this.cancelButton.ShowOutline = false;
            this.cancelButton.Size = new System.Drawing.Size(83, 23);
            this.cancelButton.TabIndex = 127;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // insertToGroupBox
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BackColor2 = System.Drawing.Color.Transparent;
            this.insertToGroupBox.Appearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance9.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.insertToGroupBox.ContentAreaAppearance = appearance9;
            this.insertToGroupBox.Controls.Add(this.SubAssCombobox);
            this.insertToGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.insertToGroupBox.HeaderAppearance = appearance10;
            this.insertToGroupBox.Location = new System.Drawing.Point(7, 60);
            this.insertToGroupBox.Name = "insertToGroupBox";
            this.insertToGroupBox.Size = new System.Drawing.Size(205, 42);
            this.insertToGroupBox.TabIndex = 125;
            this.insertToGroupBox.Text = "Select assembly to be flattened";
            // 
            // SubAssCombobox
            // 
            this.SubAssCombobox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
            this.SubAssCombobox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.SubAssCombobox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SubAssCombobox.Location = new System.Drawing.Point(6, 15);
            this.SubAssCombobox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SubAssCombobox.Name = "SubAssCombobox";
            this.SubAssCombobox.Size = new System.Drawing.Size(191, 21);
            this.SubAssCombobox.TabIndex = 0;
            this.SubAssCombobox.ValueChanged += new System.EventHandler(this.SubAssCombobox_ValueChanged);
            // 
            // FlattenGroupBox
            // 
            this.FlattenGroupBox.Controls.Add(this.FlattenOptionRadioBtn);
            appearance11.FontData.BoldAsString = "False";
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.FlattenGroupBox.HeaderAppearance = appearance11;
            this.FlattenGroupBox.Location = new System.Drawing.Point(4, -1);
            this.FlattenGroupBox.Name = "FlattenGroupBox";
            this.FlattenGroupBox.Size = new System.Drawing.Size(205, 55);
            this.FlattenGroupBox.TabIndex = 124;
            this.FlattenGroupBox.Text = "Flatten";
            // 
            // FlattenOptionRadioBtn
            // 
            this.FlattenOptionRadioBtn.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.FlattenOptionRadioBtn.CheckedIndex = 0;
            appearance12.FontData.BoldAsString = "False";
            appearance12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.FlattenOptionRadioBtn.ItemAppearance = appearance12;
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "as single level assembly";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "as a part";
            this.FlattenOptionRadioBtn.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.FlattenOptionRadioBtn.ItemSpacingVertical = 4;
            this.FlattenOptionRadioBtn.Location = new System.Drawing.Point(6, 16);
            this.FlattenOptionRadioBtn.Name = "FlattenOptionRadioBtn";
            this.FlattenOptionRadioBtn.Size = new System.Drawing.Size(174, 37);
            this.FlattenOptionRadioBtn.TabIndex = 2;
            this.FlattenOptionRadioBtn.Text = "as single level assembly";
            this.FlattenOptionRadioBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.TabCtrlBGPanel);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(214, 205);
            // 
            // TabCtrlBGPanel
            // 
            this.TabCtrlBGPanel.AutoSize = true;
            this.TabCtrlBGPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // TabCtrlBGPanel.ClientArea
            // 
            this.TabCtrlBGPanel.ClientArea.Controls.Add(this.CarryNamesCheckBox_dup);
            this.TabCtrlBGPanel.ClientArea.Controls.Add(this.SolidBodyCheckBox_dup);
            this.TabCtrlBGPanel.ClientArea.Controls.Add(this.SingleLevelAssLabel);
            this.TabCtrlBGPanel.ClientArea.Controls.Add(this.SinglelevelCreateNewDocCheckBox);
            this.TabCtrlBGPanel.ClientArea.Controls.Add(this.SingleLevelokButton);
            this.TabCtrlBGPanel.ClientArea.Controls.Add(this.SingleLevelClosebutton);
            this.TabCtrlBGPanel.Location = new System.Drawing.Point(1, 0);
            this.TabCtrlBGPanel.Margin = new System.Windows.Forms.Padding(0);
            this.TabCtrlBGPanel.Name = "TabCtrlBGPanel";
            this.TabCtrlBGPanel.Size = new System.Drawing.Size(218, 94);
            this.TabCtrlBGPanel.TabIndex = 125;
            // 
            // SingleLevelAssLabel
            // 
            appearance13.FontData.BoldAsString = "False";
            appearance13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.SingleLevelAssLabel.Appearance = appearance13;
            this.SingleLevelAssLabel.Location = new System.Drawing.Point(3, 3);
            this.SingleLevelAssLabel.Name = "SingleLevelAssLabel";
            this.SingleLevelAssLabel.Size = new System.Drawing.Size(212, 24);
            this.SingleLevelAssLabel.TabIndex = 0;
            this.SingleLevelAssLabel.Text = "This assembly will be converted as a part";
            // 
            // SinglelevelCreateNewDocCheckBox
            // 
            appearance14.FontData.BoldAsString = "False";
            appearance14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.SinglelevelCreateNewDocCheckBox.Appearance = appearance14;
            this.SinglelevelCreateNewDocCheckBox.Checked = true;
            this.SinglelevelCreateNewDocCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SinglelevelCreateNewDocCheckBox.Location = new System.Drawing.Point(7, 63);
            this.SinglelevelCreateNewDocCheckBox.Name = "SinglelevelCreateNewDocCheckBox";
            this.SinglelevelCreateNewDocCheckBox.Size = new System.Drawing.Size(188, 21);
            this.SinglelevelCreateNewDocCheckBox.TabIndex = 131;
            this.SinglelevelCreateNewDocCheckBox.Text = "Create a new copy";
            // 
            // SingleLevelokButton
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance15.Image = ((object)(resources.GetObject("appearance17.Image")));
            this.SingleLevelokButton.Appearance = appearance15;
            this.SingleLevelokButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.SingleLevelokButton.Enabled = false;
            this.SingleLevelokButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.SingleLevelokButton.HotTrackAppearance = appearance16;
            this.SingleLevelokButton.Location = new System.Drawing.Point(5, 88);
            this.SingleLevelokButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SingleLevelokButton.Name = "SingleLevelokButton";
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.SingleLevelokButton.PressedAppearance = appearance17;
            this.SingleLevelokButton.ShowFocusRect = false;
            this.SingleLevelokButton.ShowOutline = false;
            this.SingleLevelokButton.Size = new System.Drawing.Size(83, 23);
            this.SingleLevelokButton.TabIndex = 129;
            this.SingleLevelokButton.Text = "&OK";
            this.SingleLevelokButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.SingleLevelokButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.SingleLevelokButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // SingleLevelClosebutton
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance18.Image = ((object)(resources.GetObject("appearance20.Image")));
            this.SingleLevelClosebutton.Appearance = appearance18;
            this.SingleLevelClosebutton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.SingleLevelClosebutton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.SingleLevelClosebutton.HotTrackAppearance = appearance19;
            this.SingleLevelClosebutton.Location = new System.Drawing.Point(125, 88);
            this.SingleLevelClosebutton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SingleLevelClosebutton.Name = "SingleLevelClosebutton";
            appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.SingleLevelClosebutton.PressedAppearance = appearance20;
            this.SingleLevelClosebutton.ShowFocusRect = false;
            this.SingleLevelClosebutton.ShowOutline = false;
            this.SingleLevelClosebutton.Size = new System.Drawing.Size(83, 23);
            this.SingleLevelClosebutton.TabIndex = 130;
            this.SingleLevelClosebutton.Text = "&Cancel";
            this.SingleLevelClosebutton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.SingleLevelClosebutton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.SingleLevelClosebutton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // FlattenAssHeader
            // 
            appearance21.BackColor = System.Drawing.Color.LightGray;
            appearance21.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithMirroring;
            appearance21.TextHAlignAsString = "Left";
            appearance21.TextVAlignAsString = "Middle";
            this.FlattenAssHeader.Appearance = appearance21;
            this.FlattenAssHeader.Controls.Add(this.closeButton);
            this.FlattenAssHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.FlattenAssHeader.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FlattenAssHeader.Location = new System.Drawing.Point(0, 0);
            this.FlattenAssHeader.Name = "FlattenAssHeader";
            this.FlattenAssHeader.Size = new System.Drawing.Size(202, 19);
            this.FlattenAssHeader.TabIndex = 7;
            this.FlattenAssHeader.Text = "Flatten Assembly";
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BorderColor = System.Drawing.Color.Transparent;
            appearance22.Image = ((object)(resources.GetObject("appearance24.Image")));
            this.closeButton.Appearance = appearance22;
            this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance23.BorderColor = System.Drawing.Color.Transparent;
            this.closeButton.HotTrackAppearance = appearance23;
            this.closeButton.Location = new System.Drawing.Point(181, 0);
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
            // FlattenAssTabCtrl
            // 
            this.FlattenAssTabCtrl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.FlattenAssTabCtrl.Controls.Add(this.ultraTabPageControl1);
            this.FlattenAssTabCtrl.Controls.Add(this.ultraTabPageControl2);
            this.FlattenAssTabCtrl.Location = new System.Drawing.Point(1, 2);
            this.FlattenAssTabCtrl.Name = "FlattenAssTabCtrl";
            this.FlattenAssTabCtrl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.FlattenAssTabCtrl.Size = new System.Drawing.Size(214, 205);
            this.FlattenAssTabCtrl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            this.FlattenAssTabCtrl.TabIndex = 126;
            ultraTab1.Key = "MultiLevelAssembly";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "tab1";
            ultraTab2.Key = "SingleLevelAssembly";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "tab2";
            this.FlattenAssTabCtrl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.FlattenAssTabCtrl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.FlattenAssTabCtrl_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(214, 183);
            // 
            // SingleBodyCheckBox
            // 
            appearance24.FontData.BoldAsString = "False";
            appearance24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.SingleBodyCheckBox.Appearance = appearance24;
            this.SingleBodyCheckBox.Checked = true;
            this.SingleBodyCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.SingleBodyCheckBox.Location = new System.Drawing.Point(7, 107);
            this.SingleBodyCheckBox.Name = "SingleBodyCheckBox";
            this.SingleBodyCheckBox.Size = new System.Drawing.Size(188, 21);
            this.SingleBodyCheckBox.TabIndex = 129;
            this.SingleBodyCheckBox.Text = "Create a Single Body";
            this.SingleBodyCheckBox.Enabled = false;
            // 
            // SolidBodyCheckBox_dup
            // 
            appearance25.FontData.BoldAsString = "False";
            appearance25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.SolidBodyCheckBox_dup.Appearance = appearance25;
            this.SolidBodyCheckBox_dup.Checked = true;
            this.SolidBodyCheckBox_dup.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.SolidBodyCheckBox_dup.Location = new System.Drawing.Point(7, 23);
            this.SolidBodyCheckBox_dup.Name = "SolidBodyCheckBox_dup";
            this.SolidBodyCheckBox_dup.Size = new System.Drawing.Size(188, 21);
            this.SolidBodyCheckBox_dup.TabIndex = 132;
            this.SolidBodyCheckBox_dup.Text = "Create a Single Body";
            this.SolidBodyCheckBox_dup.Enabled = false;
            // 
            // CarryNamesCheckBox
            // 
            appearance24.FontData.BoldAsString = "False";
            appearance24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.CarryNamesCheckBox.Appearance = appearance24;
            this.CarryNamesCheckBox.Checked = true;
            this.CarryNamesCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.CarryNamesCheckBox.Location = new System.Drawing.Point(7, 130);
            this.CarryNamesCheckBox.Name = "CarryNamesCheckBox";
            this.CarryNamesCheckBox.Size = new System.Drawing.Size(188, 21);
            this.CarryNamesCheckBox.TabIndex = 129;
            this.CarryNamesCheckBox.Text = "Retain part and body names";
            this.CarryNamesCheckBox.Enabled = false;
            // 
            // CarryNamesCheckBox_dup
            // 
            appearance25.FontData.BoldAsString = "False";
            appearance25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.CarryNamesCheckBox_dup.Appearance = appearance25;
            this.CarryNamesCheckBox_dup.Checked = true;
            this.CarryNamesCheckBox_dup.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.CarryNamesCheckBox_dup.Location = new System.Drawing.Point(7, 43);
            this.CarryNamesCheckBox_dup.Name = "CarryNamesCheckBox_dup";
            this.CarryNamesCheckBox_dup.Size = new System.Drawing.Size(188, 21);
            this.CarryNamesCheckBox_dup.TabIndex = 132;
            this.CarryNamesCheckBox_dup.Text = "Retain part and body names";
            this.CarryNamesCheckBox_dup.Enabled = false;
            // 
            // DRARINIXFlattenAssembly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DRARINIXFlattenAssembly";
            this.Size = new System.Drawing.Size(221, 192);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ResumeLayout(false);
            this.myDialog.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CreateNewDocCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertToGroupBox)).EndInit();
            this.insertToGroupBox.ResumeLayout(false);
            this.insertToGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SubAssCombobox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlattenGroupBox)).EndInit();
            this.FlattenGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FlattenOptionRadioBtn)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            this.TabCtrlBGPanel.ClientArea.ResumeLayout(false);
            this.TabCtrlBGPanel.ResumeLayout(false);
            this.TabCtrlBGPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SinglelevelCreateNewDocCheckBox)).EndInit();
            this.FlattenAssHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FlattenAssTabCtrl)).EndInit();
            this.FlattenAssTabCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SingleBodyCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SolidBodyCheckBox_dup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarryNamesCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CarryNamesCheckBox_dup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
