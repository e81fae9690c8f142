namespace DRARINIX.LorlaLio
{
    partial class CommonPreferences
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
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
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonPreferences));
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixTabControl2 = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblNetworkStatusMsg = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.btnCheckConnection1 = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixProxySettingRadioButton = new DRARINIX.LorlaLio.DRARINIXRadioButton();
            this.drarinixProxySettingsGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixAuthenticationCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixLabel10 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel7 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixDomainEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixLabel9 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel8 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixPasswordEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixUserNameEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixProxyPortEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixProxyAddressEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixLabel3 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel4 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel5 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel6 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixLabel13 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel12 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel15 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel21 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixUpdateRadioButton = new DRARINIX.LorlaLio.DRARINIXRadioButton();
            this.drarinixTabHeaderLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.drarinixTitleLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixTabContentLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).BeginInit();
            this.drarinixTabControl1.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl2)).BeginInit();
            this.drarinixTabControl2.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixProxySettingRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixProxySettingsGroupBox)).BeginInit();
            this.drarinixProxySettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixDomainEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixPasswordEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixUserNameEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixProxyPortEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixProxyAddressEditBox)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixUpdateRadioButton)).BeginInit();
            this.drarinixTabHeaderLabel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // drarinixButtonFinish
            // 
            this.drarinixButtonFinish.Click += new System.EventHandler(this.drarinixButtonFinish_Click);
            // 
            // drarinixButtonPrev
            // 
            this.drarinixButtonPrev.Click += new System.EventHandler(this.drarinixButtonPrev_Click);
            // 
            // drarinixButtonNext
            // 
            this.drarinixButtonNext.Click += new System.EventHandler(this.drarinixButtonNext_Click);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(4);
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(458, 320);
            // 
            // drarinixTabControl1
            // 
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.drarinixTabControl1.Location = new System.Drawing.Point(75, 0);
            this.drarinixTabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.drarinixTabControl1.Size = new System.Drawing.Size(458, 320);
            this.drarinixTabControl1.TabPageMargins.ForceSerialization = true;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "tab1";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "tab2";
            this.drarinixTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabPageControl2, 0);
            this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabPageControl1, 0);
            this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
            // 
            // drarinixLabel1
            // 
            this.drarinixLabel1.Margin = new System.Windows.Forms.Padding(2);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.drarinixTabControl2);
            this.ultraTabPageControl1.Controls.Add(this.drarinixTabHeaderLabel1);
            this.ultraTabPageControl1.Controls.Add(this.drarinixTabContentLabel1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(458, 320);
            // 
            // drarinixTabControl2
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.drarinixTabControl2.Appearance = appearance1;
            this.drarinixTabControl2.Controls.Add(this.ultraTabSharedControlsPage2);
            this.drarinixTabControl2.Controls.Add(this.ultraTabPageControl5);
            this.drarinixTabControl2.Controls.Add(this.ultraTabPageControl3);
            this.drarinixTabControl2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixTabControl2.Location = new System.Drawing.Point(15, 79);
            this.drarinixTabControl2.Name = "drarinixTabControl2";
            this.drarinixTabControl2.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.drarinixTabControl2.Size = new System.Drawing.Size(428, 238);
            this.drarinixTabControl2.TabIndex = 12;
            this.drarinixTabControl2.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowSizeToFit;
            ultraTab3.Key = "Update";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Update";
            ultraTab4.Key = "Internet";
            ultraTab4.TabPage = this.ultraTabPageControl5;
            ultraTab4.Text = "Internet";
            this.drarinixTabControl2.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab4});
            this.drarinixTabControl2.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.drarinixTabControl2_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(424, 212);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.lblNetworkStatusMsg);
            this.ultraTabPageControl5.Controls.Add(this.btnCheckConnection1);
            this.ultraTabPageControl5.Controls.Add(this.drarinixProxySettingRadioButton);
            this.ultraTabPageControl5.Controls.Add(this.drarinixProxySettingsGroupBox);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(424, 212);
            // 
            // lblNetworkStatusMsg
            // 
            appearance2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            appearance2.TextVAlignAsString = "Middle";
            this.lblNetworkStatusMsg.Appearance = appearance2;
            this.lblNetworkStatusMsg.Location = new System.Drawing.Point(124, 185);
            this.lblNetworkStatusMsg.Name = "lblNetworkStatusMsg";
            this.lblNetworkStatusMsg.Size = new System.Drawing.Size(220, 22);
            this.lblNetworkStatusMsg.TabIndex = 48;
            // 
            // btnCheckConnection1
            // 
            this.btnCheckConnection1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckConnection1.Location = new System.Drawing.Point(4, 185);
            this.btnCheckConnection1.Name = "btnCheckConnection1";
            this.btnCheckConnection1.Size = new System.Drawing.Size(114, 25);
            this.btnCheckConnection1.TabIndex = 47;
            this.btnCheckConnection1.Text = "Check Connection";
            this.btnCheckConnection1.Click += new System.EventHandler(this.btnCheckConnection_Click);
            // 
            // drarinixProxySettingRadioButton
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.FontData.Name = "Arial";
            this.drarinixProxySettingRadioButton.Appearance = appearance3;
            this.drarinixProxySettingRadioButton.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.drarinixProxySettingRadioButton.CheckedIndex = 1;
            appearance4.FontData.Name = "Arial";
            this.drarinixProxySettingRadioButton.ItemAppearance = appearance4;
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "This computer connects to the Internet directly without a proxy server";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "This computer uses a proxy server to connect to the Internet";
            this.drarinixProxySettingRadioButton.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.drarinixProxySettingRadioButton.ItemSpacingVertical = 5;
            this.drarinixProxySettingRadioButton.Location = new System.Drawing.Point(4, 2);
            this.drarinixProxySettingRadioButton.Name = "drarinixProxySettingRadioButton";
            this.drarinixProxySettingRadioButton.Size = new System.Drawing.Size(374, 37);
            this.drarinixProxySettingRadioButton.TabIndex = 0;
            this.drarinixProxySettingRadioButton.Text = "This computer uses a proxy server to connect to the Internet";
            this.drarinixProxySettingRadioButton.TextIndentation = 5;
            this.drarinixProxySettingRadioButton.UseAppStyling = false;
            this.drarinixProxySettingRadioButton.ValueChanged += new System.EventHandler(this.drarinixProxySettingRadioButton_ValueChanged);
            // 
            // drarinixProxySettingsGroupBox
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.drarinixProxySettingsGroupBox.Appearance = appearance5;
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixAuthenticationCheckBox);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixLabel10);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixLabel7);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixDomainEditBox);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixLabel9);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixLabel8);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixPasswordEditBox);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixUserNameEditBox);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixProxyPortEditBox);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixProxyAddressEditBox);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixLabel3);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixLabel4);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixLabel5);
            this.drarinixProxySettingsGroupBox.Controls.Add(this.drarinixLabel6);
            appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixProxySettingsGroupBox.HeaderAppearance = appearance6;
            this.drarinixProxySettingsGroupBox.Location = new System.Drawing.Point(18, 39);
            this.drarinixProxySettingsGroupBox.Name = "drarinixProxySettingsGroupBox";
            this.drarinixProxySettingsGroupBox.Size = new System.Drawing.Size(400, 145);
            this.drarinixProxySettingsGroupBox.TabIndex = 12;
            this.drarinixProxySettingsGroupBox.Text = "Proxy Settings";
            // 
            // drarinixAuthenticationCheckBox
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.drarinixAuthenticationCheckBox.Appearance = appearance7;
            this.drarinixAuthenticationCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.drarinixAuthenticationCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.drarinixAuthenticationCheckBox.Location = new System.Drawing.Point(8, 128);
            this.drarinixAuthenticationCheckBox.Name = "drarinixAuthenticationCheckBox";
            this.drarinixAuthenticationCheckBox.Size = new System.Drawing.Size(170, 13);
            this.drarinixAuthenticationCheckBox.TabIndex = 5;
            this.drarinixAuthenticationCheckBox.Text = "Use Windows authentication";
            this.drarinixAuthenticationCheckBox.UseAppStyling = false;
            this.drarinixAuthenticationCheckBox.CheckedChanged += new System.EventHandler(this.drarinixAuthenticationCheckBox_CheckedChanged);
            // 
            // drarinixLabel10
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.TextVAlignAsString = "Middle";
            this.drarinixLabel10.Appearance = appearance8;
            this.drarinixLabel10.Location = new System.Drawing.Point(344, 59);
            this.drarinixLabel10.Name = "drarinixLabel10";
            this.drarinixLabel10.Size = new System.Drawing.Size(54, 20);
            this.drarinixLabel10.TabIndex = 42;
            this.drarinixLabel10.Text = "(Optional)";
            this.drarinixLabel10.UseAppStyling = false;
            // 
            // drarinixLabel7
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.TextVAlignAsString = "Middle";
            this.drarinixLabel7.Appearance = appearance9;
            this.drarinixLabel7.Location = new System.Drawing.Point(8, 59);
            this.drarinixLabel7.Name = "drarinixLabel7";
            this.drarinixLabel7.Size = new System.Drawing.Size(84, 20);
            this.drarinixLabel7.TabIndex = 41;
            this.drarinixLabel7.Text = "Domain :";
            this.drarinixLabel7.UseAppStyling = false;
            // 
            // drarinixDomainEditBox
            // 
            this.drarinixDomainEditBox.IsNumeric = false;
            this.drarinixDomainEditBox.Location = new System.Drawing.Point(95, 59);
            this.drarinixDomainEditBox.Name = "drarinixDomainEditBox";
            this.drarinixDomainEditBox.Size = new System.Drawing.Size(246, 21);
            this.drarinixDomainEditBox.TabIndex = 2;
            this.drarinixDomainEditBox.TextChanged += new System.EventHandler(this.drarinixEditBox_TextChanged);
            // 
            // drarinixLabel9
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.TextVAlignAsString = "Middle";
            this.drarinixLabel9.Appearance = appearance10;
            this.drarinixLabel9.Location = new System.Drawing.Point(344, 105);
            this.drarinixLabel9.Name = "drarinixLabel9";
            this.drarinixLabel9.Size = new System.Drawing.Size(54, 20);
            this.drarinixLabel9.TabIndex = 38;
            this.drarinixLabel9.Text = "(Optional)";
            this.drarinixLabel9.UseAppStyling = false;
            // 
            // drarinixLabel8
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.TextVAlignAsString = "Middle";
            this.drarinixLabel8.Appearance = appearance11;
            this.drarinixLabel8.Location = new System.Drawing.Point(344, 82);
            this.drarinixLabel8.Name = "drarinixLabel8";
            this.drarinixLabel8.Size = new System.Drawing.Size(54, 20);
            this.drarinixLabel8.TabIndex = 36;
            this.drarinixLabel8.Text = "(Optional)";
            this.drarinixLabel8.UseAppStyling = false;
            // 
            // drarinixPasswordEditBox
            // 
            this.drarinixPasswordEditBox.IsNumeric = false;
            this.drarinixPasswordEditBox.Location = new System.Drawing.Point(95, 105);
            this.drarinixPasswordEditBox.Name = "drarinixPasswordEditBox";
            this.drarinixPasswordEditBox.PasswordChar = '*';
            this.drarinixPasswordEditBox.Size = new System.Drawing.Size(246, 21);
            this.drarinixPasswordEditBox.TabIndex = 4;
            this.drarinixPasswordEditBox.TextChanged += new System.EventHandler(this.drarinixEditBox_TextChanged);
            // 
            // drarinixUserNameEditBox
            // 
            this.drarinixUserNameEditBox.IsNumeric = false;
            this.drarinixUserNameEditBox.Location = new System.Drawing.Point(95, 82);
            this.drarinixUserNameEditBox.Name = "drarinixUserNameEditBox";
            this.drarinixUserNameEditBox.Size = new System.Drawing.Size(246, 21);
            this.drarinixUserNameEditBox.TabIndex = 3;
            this.drarinixUserNameEditBox.TextChanged += new System.EventHandler(this.drarinixEditBox_TextChanged);
            // 
            // drarinixProxyPortEditBox
            // 
            this.drarinixProxyPortEditBox.IsNumeric = false;
            this.drarinixProxyPortEditBox.Location = new System.Drawing.Point(95, 36);
            this.drarinixProxyPortEditBox.Name = "drarinixProxyPortEditBox";
            this.drarinixProxyPortEditBox.Size = new System.Drawing.Size(246, 21);
            this.drarinixProxyPortEditBox.TabIndex = 1;
            this.drarinixProxyPortEditBox.TextChanged += new System.EventHandler(this.drarinixEditBox_TextChanged);
            // 
            // drarinixProxyAddressEditBox
            // 
            this.drarinixProxyAddressEditBox.IsNumeric = false;
            this.drarinixProxyAddressEditBox.Location = new System.Drawing.Point(95, 13);
            this.drarinixProxyAddressEditBox.Name = "drarinixProxyAddressEditBox";
            this.drarinixProxyAddressEditBox.Size = new System.Drawing.Size(246, 21);
            this.drarinixProxyAddressEditBox.TabIndex = 0;
            this.drarinixProxyAddressEditBox.TextChanged += new System.EventHandler(this.drarinixEditBox_TextChanged);
            // 
            // drarinixLabel3
            // 
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.TextVAlignAsString = "Middle";
            this.drarinixLabel3.Appearance = appearance12;
            this.drarinixLabel3.Location = new System.Drawing.Point(8, 105);
            this.drarinixLabel3.Name = "drarinixLabel3";
            this.drarinixLabel3.Size = new System.Drawing.Size(84, 20);
            this.drarinixLabel3.TabIndex = 34;
            this.drarinixLabel3.Text = "Password :";
            this.drarinixLabel3.UseAppStyling = false;
            // 
            // drarinixLabel4
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.TextVAlignAsString = "Middle";
            this.drarinixLabel4.Appearance = appearance13;
            this.drarinixLabel4.Location = new System.Drawing.Point(8, 82);
            this.drarinixLabel4.Name = "drarinixLabel4";
            this.drarinixLabel4.Size = new System.Drawing.Size(84, 20);
            this.drarinixLabel4.TabIndex = 33;
            this.drarinixLabel4.Text = "User name :";
            this.drarinixLabel4.UseAppStyling = false;
            // 
            // drarinixLabel5
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.TextVAlignAsString = "Middle";
            this.drarinixLabel5.Appearance = appearance14;
            this.drarinixLabel5.Location = new System.Drawing.Point(8, 36);
            this.drarinixLabel5.Name = "drarinixLabel5";
            this.drarinixLabel5.Size = new System.Drawing.Size(84, 20);
            this.drarinixLabel5.TabIndex = 30;
            this.drarinixLabel5.Text = "Proxy port :";
            this.drarinixLabel5.UseAppStyling = false;
            // 
            // drarinixLabel6
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.TextVAlignAsString = "Middle";
            this.drarinixLabel6.Appearance = appearance15;
            this.drarinixLabel6.Location = new System.Drawing.Point(8, 13);
            this.drarinixLabel6.Name = "drarinixLabel6";
            this.drarinixLabel6.Size = new System.Drawing.Size(84, 20);
            this.drarinixLabel6.TabIndex = 28;
            this.drarinixLabel6.Text = "Proxy address :";
            this.drarinixLabel6.UseAppStyling = false;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel13);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel12);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel15);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel21);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel2);
            this.ultraTabPageControl3.Controls.Add(this.drarinixUpdateRadioButton);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(424, 212);
            // 
            // drarinixLabel13
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.TextVAlignAsString = "Middle";
            this.drarinixLabel13.Appearance = appearance16;
            this.drarinixLabel13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel13.Location = new System.Drawing.Point(35, 107);
            this.drarinixLabel13.Name = "drarinixLabel13";
            this.drarinixLabel13.Size = new System.Drawing.Size(366, 24);
            this.drarinixLabel13.TabIndex = 21;
            this.drarinixLabel13.Text = "If updates are available, you will see an on-screen notification. You can choose to download the updates at that time or keep it for later.";
            // 
            // drarinixLabel12
            // 
            appearance17.TextVAlignAsString = "Middle";
            this.drarinixLabel12.Appearance = appearance17;
            this.drarinixLabel12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel12.Location = new System.Drawing.Point(35, 57);
            this.drarinixLabel12.Name = "drarinixLabel12";
            this.drarinixLabel12.Size = new System.Drawing.Size(366, 15);
            this.drarinixLabel12.TabIndex = 20;
            this.drarinixLabel12.Text = "If updates are available, they are downloaded automatically.";
            // 
            // drarinixLabel15
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.TextVAlignAsString = "Middle";
            this.drarinixLabel15.Appearance = appearance18;
            this.drarinixLabel15.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel15.Location = new System.Drawing.Point(24, 106);
            this.drarinixLabel15.Name = "drarinixLabel15";
            this.drarinixLabel15.Size = new System.Drawing.Size(10, 17);
            this.drarinixLabel15.TabIndex = 23;
            this.drarinixLabel15.Text = "-";
            this.drarinixLabel15.UseAppStyling = false;
            // 
            // drarinixLabel21
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.TextVAlignAsString = "Middle";
            this.drarinixLabel21.Appearance = appearance19;
            this.drarinixLabel21.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel21.Location = new System.Drawing.Point(24, 60);
            this.drarinixLabel21.Name = "drarinixLabel21";
            this.drarinixLabel21.Size = new System.Drawing.Size(10, 14);
            this.drarinixLabel21.TabIndex = 22;
            this.drarinixLabel21.Text = "-";
            this.drarinixLabel21.UseAppStyling = false;
            // 
            // drarinixLabel2
            // 
            appearance20.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance20;
            this.drarinixLabel2.Location = new System.Drawing.Point(8, 10);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(408, 26);
            this.drarinixLabel2.TabIndex = 4;
            this.drarinixLabel2.Text = "EnSuite can check for available updates when it is invoked. This process is silent. Choose the option you would like to use:";
            // 
            // drarinixUpdateRadioButton
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.FontData.Name = "Microsoft Sans Serif";
            this.drarinixUpdateRadioButton.Appearance = appearance21;
            this.drarinixUpdateRadioButton.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance22.FontData.Name = "Arial";
            this.drarinixUpdateRadioButton.ItemAppearance = appearance22;
            valueListItem3.DataValue = "Default Item";
            valueListItem3.DisplayText = "Download updates automatically";
            valueListItem4.DataValue = "ValueListItem1";
            valueListItem4.DisplayText = "Notify me, but don't download updates automatically";
            this.drarinixUpdateRadioButton.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4});
            this.drarinixUpdateRadioButton.ItemSpacingVertical = 35;
            this.drarinixUpdateRadioButton.Location = new System.Drawing.Point(8, 27);
            this.drarinixUpdateRadioButton.Name = "drarinixUpdateRadioButton";
            this.drarinixUpdateRadioButton.Size = new System.Drawing.Size(408, 183);
            this.drarinixUpdateRadioButton.TabIndex = 3;
            this.drarinixUpdateRadioButton.TextIndentation = 5;
            this.drarinixUpdateRadioButton.UseAppStyling = false;
            // 
            // drarinixTabHeaderLabel1
            // 
            this.drarinixTabHeaderLabel1.Controls.Add(this.pictureBox1);
            this.drarinixTabHeaderLabel1.Controls.Add(this.drarinixTitleLabel1);
            this.drarinixTabHeaderLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixTabHeaderLabel1.Location = new System.Drawing.Point(0, 0);
            this.drarinixTabHeaderLabel1.Name = "drarinixTabHeaderLabel1";
            this.drarinixTabHeaderLabel1.Size = new System.Drawing.Size(458, 75);
            this.drarinixTabHeaderLabel1.TabIndex = 9;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(1, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // drarinixTitleLabel1
            // 
            appearance23.BackColor = System.Drawing.Color.Transparent;
            appearance23.ForeColor = System.Drawing.Color.DimGray;
            appearance23.TextVAlignAsString = "Middle";
            this.drarinixTitleLabel1.Appearance = appearance23;
            this.drarinixTitleLabel1.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixTitleLabel1.Location = new System.Drawing.Point(66, 15);
            this.drarinixTitleLabel1.Name = "drarinixTitleLabel1";
            this.drarinixTitleLabel1.Size = new System.Drawing.Size(375, 45);
            this.drarinixTitleLabel1.TabIndex = 12;
            this.drarinixTitleLabel1.Text = "EnSuite Options";
            this.drarinixTitleLabel1.UseAppStyling = false;
            // 
            // drarinixTabContentLabel1
            // 
            this.drarinixTabContentLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.drarinixTabContentLabel1.Location = new System.Drawing.Point(0, 78);
            this.drarinixTabContentLabel1.Name = "drarinixTabContentLabel1";
            this.drarinixTabContentLabel1.Size = new System.Drawing.Size(458, 242);
            this.drarinixTabContentLabel1.TabIndex = 8;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(458, 320);
            // 
            // CommonPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(534, 373);
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CommonPreferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).EndInit();
            this.drarinixTabControl1.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl2)).EndInit();
            this.drarinixTabControl2.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixProxySettingRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixProxySettingsGroupBox)).EndInit();
            this.drarinixProxySettingsGroupBox.ResumeLayout(false);
            this.drarinixProxySettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixDomainEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixPasswordEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixUserNameEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixProxyPortEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixProxyAddressEditBox)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixUpdateRadioButton)).EndInit();
            this.drarinixTabHeaderLabel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixTabHeaderLabel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixTitleLabel1;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixTabContentLabel1;
        private DRARINIX.LorlaLio.DRARINIXTabControl drarinixTabControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private DRARINIX.LorlaLio.DRARINIXRadioButton drarinixProxySettingRadioButton;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel9;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel8;
        private DRARINIX.LorlaLio.DRARINIXEditBox drarinixPasswordEditBox;
        private DRARINIX.LorlaLio.DRARINIXEditBox drarinixUserNameEditBox;
        private DRARINIX.LorlaLio.DRARINIXEditBox drarinixProxyPortEditBox;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel3;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel4;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel5;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private DRARINIX.LorlaLio.DRARINIXCheckBox drarinixAuthenticationCheckBox;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel10;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel7;
        private DRARINIX.LorlaLio.DRARINIXEditBox drarinixDomainEditBox;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private DRARINIX.LorlaLio.DRARINIXRadioButton drarinixUpdateRadioButton;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel2;
        public DRARINIX.LorlaLio.DRARINIXGroupBox drarinixProxySettingsGroupBox;
        public DRARINIX.LorlaLio.DRARINIXEditBox drarinixProxyAddressEditBox;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel13;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel12;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel15;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel21;
        private DRARINIX.LorlaLio.DRARINIXLabel lblNetworkStatusMsg;
        private DRARINIX.LorlaLio.DRARINIXButton btnCheckConnection1;
    }
}
