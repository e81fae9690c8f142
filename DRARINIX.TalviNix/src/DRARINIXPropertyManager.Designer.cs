namespace DRARINIX.TalviNix
{
	partial class DRARINIXPropertyManager
	{
		private System.ComponentModel.IContainer components;
		private DRARINIX.LorlaLio.DRARINIXLabel HeaderLabel;
		private DRARINIX.LorlaLio.DRARINIXGroupBox selectFaceGroupBox;
		private DRARINIX.LorlaLio.DRARINIXListView entityListView;
		private DRARINIX.LorlaLio.DRARINIXButton cancelBtn;
		private DRARINIX.LorlaLio.DRARINIXButton okBtn;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker colorPicker;
		public System.Windows.Forms.ImageList entityImageList;
		private System.Windows.Forms.ImageList faceImageList;
		public DRARINIX.LorlaLio.DRARINIXButton closeButton;
		private DRARINIX.LorlaLio.DRARINIXGroupBox EntityTypeGroupBox;
		private DRARINIX.LorlaLio.DRARINIXComboBox PickFilterComboBox;
		private DRARINIX.LorlaLio.DRARINIXGroupBox TransperancyGBox;
		private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel1;
		private DRARINIX.LorlaLio.DRARINIXSliderControl TransparencySliderCtrl;
		private DRARINIX.LorlaLio.DRARINIXCheckBox ActivateTransparencyChkBox;
		private DRARINIX.LorlaLio.DRARINIXCheckBox ActivateColorPickerChkBox;
		private System.Windows.Forms.Panel partAssemblyUIPanel;
		private System.Windows.Forms.Panel partUIPanel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXPropertyManager));
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			this.drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.TransparencySliderCtrl = new DRARINIX.LorlaLio.DRARINIXSliderControl();
			this.TransperancyGBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
			this.ActivateTransparencyChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
			this.ActivateColorPickerChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
			this.colorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.selectFaceGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
			this.entityListView = new DRARINIX.LorlaLio.DRARINIXListView();
			this.cancelBtn = new DRARINIX.LorlaLio.DRARINIXButton();
			this.okBtn = new DRARINIX.LorlaLio.DRARINIXButton();
			this.HeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.closeButton = new DRARINIX.LorlaLio.DRARINIXButton();
			this.PickFilterComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
			this.EntityTypeGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
			this.entityImageList = new System.Windows.Forms.ImageList(this.components);
			this.faceImageList = new System.Windows.Forms.ImageList(this.components);
			this.partUIPanel = new System.Windows.Forms.Panel();
			this.partAssemblyUIPanel = new System.Windows.Forms.Panel();
			this.myDialog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectFaceGroupBox)).BeginInit();
			this.selectFaceGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.entityListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EntityTypeGroupBox)).BeginInit();
			this.EntityTypeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PickFilterComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TransperancyGBox)).BeginInit();
			this.TransperancyGBox.SuspendLayout();
			this.partUIPanel.SuspendLayout();
			this.partAssemblyUIPanel.SuspendLayout();
			this.HeaderLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// myDialog
			// 
			this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.myDialog.ClientArea.Controls.Add(this.partAssemblyUIPanel);
			this.myDialog.ClientArea.Controls.Add(this.partUIPanel);
			this.myDialog.Size = new System.Drawing.Size(205, 179);
			this.myDialog.Text = "";
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(-2243, 1);
			this.Ok.Visible = false;
			// 
			// Cancel
			// 
			this.Cancel.Location = new System.Drawing.Point(-2228, 1);
			this.Cancel.Visible = false;
			this.Cancel.Click += new System.EventHandler(this.cancelBtn_Click);
			// 
			// helpButton
			// 
			this.helpButton.Visible = false;
			// 
			// ActivateColorPickerChkBox
			// 
			appearance4.FontData.BoldAsString = "False";
			appearance4.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
			this.ActivateColorPickerChkBox.Appearance = appearance4;
			this.ActivateColorPickerChkBox.Location = new System.Drawing.Point(4, 104);
			this.ActivateColorPickerChkBox.Name = "ActivateColorPickerChkBox";
			this.ActivateColorPickerChkBox.Size = new System.Drawing.Size(94, 20);
			this.ActivateColorPickerChkBox.TabIndex = 124;
			this.ActivateColorPickerChkBox.Text = "Apply Color";
			this.ActivateColorPickerChkBox.CheckedChanged += new System.EventHandler(this.ActivateColorPickerChkBox_CheckedChanged);
			// 
			// drarinixLabel1
			// 
			appearance1.BackColor = System.Drawing.Color.Transparent;
			appearance1.ForeColor = System.Drawing.Color.DimGray;
			appearance1.TextHAlignAsString = "Left";
			appearance1.TextVAlignAsString = "Middle";
			this.drarinixLabel1.Appearance = appearance1;
			this.drarinixLabel1.AutoSize = true;
			this.drarinixLabel1.Location = new System.Drawing.Point(169, 28);
			this.drarinixLabel1.Name = "drarinixLabel1";
			this.drarinixLabel1.Size = new System.Drawing.Size(22, 14);
			this.drarinixLabel1.TabIndex = 120;
			this.drarinixLabel1.Text = "Full";
			// 
			// TransperancyGBox
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.Color.FromArgb(180, 198, 214);
			appearance2.BorderColor2 = System.Drawing.Color.FromArgb(180, 198, 214);
			this.TransperancyGBox.ContentAreaAppearance = appearance2;
			this.TransperancyGBox.Controls.Add(this.drarinixLabel1);
			this.TransperancyGBox.Controls.Add(this.TransparencySliderCtrl);
			this.TransperancyGBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance3.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
			this.TransperancyGBox.HeaderAppearance = appearance3;
			this.TransperancyGBox.Visible = false;
			this.TransperancyGBox.Location = new System.Drawing.Point(3, 147);
			this.TransperancyGBox.Name = "TransperancyGBox";
			this.TransperancyGBox.Size = new System.Drawing.Size(195, 45);
			this.TransperancyGBox.TabIndex = 2;
			this.TransperancyGBox.Text = "Transparency";
			// 
			// TransparencySliderCtrl
			// 
			this.TransparencySliderCtrl.BackColor = System.Drawing.Color.Transparent;
			this.TransparencySliderCtrl.Location = new System.Drawing.Point(3, 18);
			this.TransparencySliderCtrl.Margin = new System.Windows.Forms.Padding(0);
			this.TransparencySliderCtrl.Maximum = 100D;
			this.TransparencySliderCtrl.Minimum = 0D;
			this.TransparencySliderCtrl.Name = "TransparencySliderCtrl";
			this.TransparencySliderCtrl.Size = new System.Drawing.Size(169, 25);
			this.TransparencySliderCtrl.TabIndex = 0;
			this.TransparencySliderCtrl.Value = 50D;
			this.TransparencySliderCtrl.Scroll += new System.EventHandler(this.TransparencySliderCtrl_ValueChanged);
			// 
			// ActivateTransparencyChkBox
			// 
			appearance22.FontData.BoldAsString = "False";
			appearance22.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
			this.ActivateTransparencyChkBox.Appearance = appearance22;
			this.ActivateTransparencyChkBox.Location = new System.Drawing.Point(4, 126);
			this.ActivateTransparencyChkBox.Name = "ActivateTransparencyChkBox";
			this.ActivateTransparencyChkBox.Size = new System.Drawing.Size(125, 20);
			this.ActivateTransparencyChkBox.TabIndex = 124;
			this.ActivateTransparencyChkBox.Text = "Apply Transparency";
			this.ActivateTransparencyChkBox.CheckedChanged += new System.EventHandler(this.ActivateTransparencyChkBox_CheckedChanged);
			// 
			// colorPicker
			// 
			this.colorPicker.Color = System.Drawing.Color.Blue;
			this.colorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.colorPicker.Location = new System.Drawing.Point(159, 107);
			this.colorPicker.Name = "colorPicker";
			this.colorPicker.Size = new System.Drawing.Size(38, 21);
			this.colorPicker.TabIndex = 114;
			this.colorPicker.Text = "Blue";
			this.colorPicker.ColorChanged += new System.EventHandler(this.colorPicker_ColorChanged);
			// 
			// selectFaceGroupBox
			// 
			appearance6.BackColor = System.Drawing.Color.Transparent;
			appearance6.BackColor2 = System.Drawing.Color.Transparent;
			this.selectFaceGroupBox.Appearance = appearance6;
			appearance7.BorderColor = System.Drawing.Color.FromArgb(180, 198, 214);
			appearance7.BorderColor2 = System.Drawing.Color.FromArgb(180, 198, 214);
			this.selectFaceGroupBox.ContentAreaAppearance = appearance7;
			this.selectFaceGroupBox.Controls.Add(this.entityListView);
			this.selectFaceGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance8.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
			this.selectFaceGroupBox.HeaderAppearance = appearance8;
			this.selectFaceGroupBox.Location = new System.Drawing.Point(3, 1);
			this.selectFaceGroupBox.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.selectFaceGroupBox.Name = "selectFaceGroupBox";
			this.selectFaceGroupBox.Size = new System.Drawing.Size(195, 100);
			this.selectFaceGroupBox.TabIndex = 1;
			this.selectFaceGroupBox.Text = "Selected Entity(s)";
			// 
			// entityListView
			// 
			this.entityListView.Location = new System.Drawing.Point(6, 17);
			this.entityListView.Name = "entityListView";
			this.entityListView.Size = new System.Drawing.Size(183, 77);
			this.entityListView.TabIndex = 0;
			this.entityListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
			this.entityListView.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
			this.entityListView.ViewSettingsList.MultiColumn = false;
			this.entityListView.MouseEnter += new System.EventHandler(this.faceListView_MouseEnter);
			this.entityListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.faceListView_MouseDown);
			this.entityListView.MouseLeave += new System.EventHandler(this.faceListView_MouseLeave);
			// 
			// cancelBtn
			// 
			appearance13.BackColor = System.Drawing.Color.Transparent;
			appearance13.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
			appearance13.Image = resources.GetObject("appearance13.Image");
			this.cancelBtn.Appearance = appearance13;
			this.cancelBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.cancelBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance14.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
			appearance14.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
			this.cancelBtn.HotTrackAppearance = appearance14;
			this.cancelBtn.Location = new System.Drawing.Point(114, 150);
			this.cancelBtn.Name = "cancelBtn";
			appearance15.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
			appearance15.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
			this.cancelBtn.PressedAppearance = appearance15;
			this.cancelBtn.ShowFocusRect = false;
			this.cancelBtn.ShowOutline = false;
			this.cancelBtn.Size = new System.Drawing.Size(83, 23);
			this.cancelBtn.TabIndex = 5;
			this.cancelBtn.Text = "&Cancel";
			this.cancelBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.cancelBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
			// 
			// okBtn
			// 
			appearance16.BackColor = System.Drawing.Color.Transparent;
			appearance16.BorderColor = System.Drawing.Color.FromArgb(185, 185, 159);
			appearance16.Image = resources.GetObject("appearance16.Image");
			this.okBtn.Appearance = appearance16;
			this.okBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.okBtn.Enabled = false;
			this.okBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance17.BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
			appearance17.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
			this.okBtn.HotTrackAppearance = appearance17;
			this.okBtn.Location = new System.Drawing.Point(4, 150);
			this.okBtn.Name = "okBtn";
			appearance18.BackColor = System.Drawing.Color.FromArgb(123, 159, 219);
			appearance18.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
			this.okBtn.PressedAppearance = appearance18;
			this.okBtn.ShowFocusRect = false;
			this.okBtn.ShowOutline = false;
			this.okBtn.Size = new System.Drawing.Size(83, 23);
			this.okBtn.TabIndex = 4;
			this.okBtn.Text = "&OK";
			this.okBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.okBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
			// 
			// HeaderLabel
			// 
			appearance24.BackColor = System.Drawing.Color.LightGray;
			appearance24.BackColor2 = System.Drawing.Color.Gainsboro;
			appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassBottom50;
			appearance24.TextHAlignAsString = "Left";
			appearance24.TextVAlignAsString = "Middle";
			this.HeaderLabel.Appearance = appearance24;
			this.HeaderLabel.Controls.Add(this.closeButton);
			this.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.HeaderLabel.Location = new System.Drawing.Point(0, 0);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(203, 19);
			this.HeaderLabel.TabIndex = 13;
			this.HeaderLabel.Text = "Change Appearances";
			this.HeaderLabel.Visible = false;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance5.BackColor = System.Drawing.Color.Transparent;
			appearance5.BorderColor = System.Drawing.Color.Transparent;
			appearance5.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
			appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.closeButton.Appearance = appearance5;
			this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			appearance25.BorderColor = System.Drawing.Color.Transparent;
			this.closeButton.HotTrackAppearance = appearance25;
			this.closeButton.Location = new System.Drawing.Point(184, 0);
			this.closeButton.Name = "closeButton";
			this.closeButton.ShowFocusRect = false;
			this.closeButton.ShowOutline = false;
			this.closeButton.Size = new System.Drawing.Size(19, 19);
			this.closeButton.TabIndex = 14;
			this.closeButton.TabStop = false;
			this.closeButton.UseAppStyling = false;
			this.closeButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.closeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.closeButton.Click += new System.EventHandler(this.cancelBtn_Click);
			// 
			// entityImageList
			// 
			this.entityImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("entityImageList.ImageStream")));
			this.entityImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.entityImageList.Images.SetKeyName(0, "Assembly.png");
			this.entityImageList.Images.SetKeyName(1, "Part.png");
			this.entityImageList.Images.SetKeyName(2, "SolidBody.gif");
			this.entityImageList.Images.SetKeyName(3, "SheetBody.gif");
			this.entityImageList.Images.SetKeyName(4, "WireBody.gif");
			this.entityImageList.Images.SetKeyName(5, "Point.png");
			this.entityImageList.Images.SetKeyName(6, "AnnotationNote.png");
			this.entityImageList.Images.SetKeyName(7, "Dimension.png");
			// 
			// faceImageList
			// 
			this.faceImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("faceImageList.ImageStream")));
			this.faceImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.faceImageList.Images.SetKeyName(0, "Remove");
			// 
			// partUIPanel
			// 
			this.partUIPanel.BackColor = System.Drawing.Color.Transparent;
			this.partUIPanel.AutoSize = true;
			this.partUIPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.partUIPanel.Controls.Add(this.EntityTypeGroupBox);
			this.partUIPanel.Controls.Add(this.PickFilterComboBox);
			this.partUIPanel.Location = new System.Drawing.Point(0, 0);
			this.partUIPanel.Margin = new System.Windows.Forms.Padding(0);
			this.partUIPanel.Name = "panel1";
			this.partUIPanel.Size = new System.Drawing.Size(201, 50);
			this.partUIPanel.TabIndex = 125;
			// 
			// partAssemblyUIPanel
			// 
			this.partAssemblyUIPanel.BackColor = System.Drawing.Color.Transparent;
			this.partAssemblyUIPanel.AutoSize = true;
			this.partAssemblyUIPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.partAssemblyUIPanel.Controls.Add(this.selectFaceGroupBox);
			this.partAssemblyUIPanel.Controls.Add(this.TransperancyGBox);
			this.partAssemblyUIPanel.Controls.Add(this.ActivateTransparencyChkBox);
			this.partAssemblyUIPanel.Controls.Add(this.okBtn);
			this.partAssemblyUIPanel.Controls.Add(this.colorPicker);
			this.partAssemblyUIPanel.Controls.Add(this.cancelBtn);
			this.partAssemblyUIPanel.Controls.Add(this.ActivateColorPickerChkBox);
			this.partAssemblyUIPanel.Location = new System.Drawing.Point(0, 44);
			this.partAssemblyUIPanel.Margin = new System.Windows.Forms.Padding(0);
			this.partAssemblyUIPanel.Name = "panel2";
			this.partAssemblyUIPanel.Size = new System.Drawing.Size(201, 228);
			this.partAssemblyUIPanel.TabIndex = 126;
			// 
			// EntityTypeGroupBox
			// 
			this.EntityTypeGroupBox.Controls.Add(this.PickFilterComboBox);
			this.EntityTypeGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance20.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
			this.selectFaceGroupBox.HeaderAppearance = appearance20;
			appearance21.BorderColor = System.Drawing.Color.FromArgb(180, 198, 214);
			appearance21.BorderColor2 = System.Drawing.Color.FromArgb(180, 198, 214);
			this.EntityTypeGroupBox.ContentAreaAppearance = appearance21;
			this.EntityTypeGroupBox.Location = new System.Drawing.Point(3, 1);
			this.EntityTypeGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.EntityTypeGroupBox.Name = "EntityTypeGroupBox";
			this.EntityTypeGroupBox.Size = new System.Drawing.Size(195, 44);
			this.EntityTypeGroupBox.TabIndex = 0;
			this.EntityTypeGroupBox.Text = "Entities to select";
			// 
			// PickFilterComboBox
			// 
			this.PickFilterComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.PickFilterComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			valueListItem1.DataValue = "ValueListItem0";
			valueListItem1.Tag = "Face";
			valueListItem1.DisplayText = "Face";
			valueListItem2.DataValue = "ValueListItem1";
			valueListItem2.Tag = "Body";
			valueListItem2.DisplayText = "Body";
			this.PickFilterComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
			valueListItem1,
			valueListItem2});
			this.PickFilterComboBox.Location = new System.Drawing.Point(6, 17);
			this.PickFilterComboBox.Name = "PickFilterComboBox";
			this.PickFilterComboBox.Size = new System.Drawing.Size(183, 21);
			this.PickFilterComboBox.TabIndex = 1;
			this.PickFilterComboBox.SelectedIndex = 0;
			this.PickFilterComboBox.ValueChanged += new System.EventHandler(this.PickFilterComboBox_ValueChanged);
			// 
			// DRARINIXPropertyManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "DRARINIXPropertyManager";
			this.Size = new System.Drawing.Size(205, 179);
			this.myDialog.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.colorPicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectFaceGroupBox)).EndInit();
			this.selectFaceGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.entityListView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EntityTypeGroupBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PickFilterComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TransperancyGBox)).EndInit();
			this.TransperancyGBox.ResumeLayout(false);
			this.EntityTypeGroupBox.ResumeLayout(false);
			this.PickFilterComboBox.ResumeLayout(false);
			this.HeaderLabel.ResumeLayout(false);
			this.partUIPanel.ResumeLayout(false);
			this.partUIPanel.PerformLayout();
			this.partAssemblyUIPanel.ResumeLayout(false);
			this.partAssemblyUIPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
