using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.TalviNix.CCECADControls;

namespace DRARINIX.TalviNix
{
	/// <summary>
	/// CreateCSys is used to create a coordinate system either
	/// by positioning a coordinate system by location, and orientation
	/// or by offsetting from an existing as well as axis and plane creation
	/// </summary>
    public partial class CreateCSys : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
	{
	#region Designer Generated Code
        /// <summary>
        /// Builds the five-tab panel; the inherited Ok and Cancel stay hidden, so each tab's own
        /// buttons act, and every Cancel goes to closeButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateCSys));
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.AxisDirectionCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.drarinixAxisOkButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.AxisLocationCtrl2 = new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ccecomptransfdispZEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.ccecomptransfdispXEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.ccecomptransfdispYEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.ccecompTransfdispUnitLabel = new DRARINIX.LorlaLio.DRARINIXUnitLabel();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.rotateSpinCtrl = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.rotateLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixCsysBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.CsysDirectionCtrl2 = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.okButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.CsysLocationCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl();
            this.CsysDirectionCtrl1 = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.cancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.AxisTabCtrl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.drarinixAxisBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.AxisTypeGrpBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.AxitTypeComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.AxisLocationCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl();
            this.drarinixAxisCloseButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixPlaneBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.CreateplaneLocationCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl();
            this.CreateplaneDirectionCtrl1 = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.CreateplaneDirectionCtrl2 = new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl();
            this.PlaneOKButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.PlaneCancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixPointBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.drarinixGroupBox3 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixPointtypeComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.PointTypeLocationCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl();
            this.drarinixPointOkButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixPointCloseButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.drarinixMoveCysBGPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.moveButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.referenceCSysPickCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl();
            this.MoveCompMoveTypeGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.moveTypeTabCtrl = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.referenceComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.referencePickCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl();
            this.copyCancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.copyButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.CSysHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.headerCancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixTabControl1 = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.myDialog.SuspendLayout();
            this.ultraTabPageControl8.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ccecomptransfdispZEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccecomptransfdispXEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccecomptransfdispYEditBox)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.drarinixCsysBGPanel.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AxisTabCtrl)).BeginInit();
            this.AxisTabCtrl.SuspendLayout();
            this.ultraTabSharedControlsPage3.SuspendLayout();
            this.drarinixAxisBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AxisTypeGrpBox)).BeginInit();
            this.AxisTypeGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AxitTypeComboBox)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.drarinixPlaneBGPanel.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.drarinixPointBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox3)).BeginInit();
            this.drarinixGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixPointtypeComboBox)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            this.drarinixMoveCysBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MoveCompMoveTypeGroupBox)).BeginInit();
            this.MoveCompMoveTypeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moveTypeTabCtrl)).BeginInit();
            this.moveTypeTabCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.referenceComboBox)).BeginInit();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.CSysHeaderLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).BeginInit();
            this.drarinixTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.myDialog.Appearance = appearance1;
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // myDialog.ClientArea
            // 
            this.myDialog.ClientArea.Controls.Add(this.drarinixTabControl1);
            this.myDialog.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.myDialog.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myDialog.Size = new System.Drawing.Size(204, 205);
            this.myDialog.TabIndex = 0;
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.drarinixTabControl1, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-9394, -17);
            this.Ok.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Ok.Size = new System.Drawing.Size(19, 18);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-9376, -17);
            this.Cancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Cancel.Size = new System.Drawing.Size(19, 18);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Visible = false;
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.AxisDirectionCtrl);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(204, 186);
            // 
            // AxisDirectionCtrl
            // 
            this.AxisDirectionCtrl.AutoSize = true;
            this.AxisDirectionCtrl.BackColor = System.Drawing.Color.Transparent;
            this.AxisDirectionCtrl.EditBoxText = "";
            this.AxisDirectionCtrl.Location = new System.Drawing.Point(5, 77);
            this.AxisDirectionCtrl.Name = "AxisDirectionCtrl";
            this.AxisDirectionCtrl.NextFocusControl = this.drarinixAxisOkButton;
            this.AxisDirectionCtrl.Size = new System.Drawing.Size(195, 42);
            this.AxisDirectionCtrl.TabIndex = 1;
            this.AxisDirectionCtrl.Tag = "Z_Direction";
            this.AxisDirectionCtrl.X_Direction = "1";
            this.AxisDirectionCtrl.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.DirectionCtrl_DirectionCtrlOnDataClearEvent);
            this.AxisDirectionCtrl.InfoValueChangedEvent += new System.EventHandler(this.AxisDirInfoValueChangedEvent);
            this.AxisDirectionCtrl.FlipEvent += new System.EventHandler(this.FlipEvent);
            this.AxisDirectionCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // drarinixAxisOkButton
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance2.Image = ((object)(resources.GetObject("appearance20.Image")));
            this.drarinixAxisOkButton.Appearance = appearance2;
            this.drarinixAxisOkButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.drarinixAxisOkButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixAxisOkButton.HotTrackAppearance = appearance3;
            this.drarinixAxisOkButton.Location = new System.Drawing.Point(5, 125);
            this.drarinixAxisOkButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixAxisOkButton.Name = "drarinixAxisOkButton";
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixAxisOkButton.PressedAppearance = appearance4;
            this.drarinixAxisOkButton.ShowFocusRect = false;
            this.drarinixAxisOkButton.ShowOutline = false;
            this.drarinixAxisOkButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixAxisOkButton.TabIndex = 2;
            this.drarinixAxisOkButton.Text = "&OK";
            this.drarinixAxisOkButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixAxisOkButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixAxisOkButton.Click += new System.EventHandler(this.drarinixAxisOkButton_Click);
            this.drarinixAxisOkButton.EnabledChanged += new System.EventHandler(this.drarinixAxisOkButton_EnabledChanged);
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.AxisLocationCtrl2);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(204, 205);
            // 
            // AxisLocationCtrl2
            // 
            this.AxisLocationCtrl2.AutoSize = true;
            this.AxisLocationCtrl2.BackColor = System.Drawing.Color.Transparent;
            this.AxisLocationCtrl2.Location = new System.Drawing.Point(5, 77);
            this.AxisLocationCtrl2.Name = "AxisLocationCtrl2";
            this.AxisLocationCtrl2.NextFocusControl = this.okButton;
            this.AxisLocationCtrl2.Size = new System.Drawing.Size(195, 42);
            this.AxisLocationCtrl2.TabIndex = 5;
            this.AxisLocationCtrl2.Tag = "Location2";
            this.AxisLocationCtrl2.Null_text = "Select point2";
            this.AxisLocationCtrl2.InfoValueChangedEvent += new System.EventHandler(this.AxisLocationCtrl2_InfoValueChangedEvent);
            this.AxisLocationCtrl2.LocationCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.LocationCtrlDataCleared(this.AxisLocationCtrl2_LocationCtrlOnDataClearEvent);
            this.AxisLocationCtrl2.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.ccecomptransfdispZEditBox);
            this.ultraTabPageControl6.Controls.Add(this.ccecomptransfdispXEditBox);
            this.ultraTabPageControl6.Controls.Add(this.ccecomptransfdispYEditBox);
            this.ultraTabPageControl6.Controls.Add(this.ccecompTransfdispUnitLabel);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(185, 23);
            // 
            // ccecomptransfdispZEditBox
            // 
            appearance25.TextHAlignAsString = "Center";
            appearance25.TextVAlignAsString = "Middle";
            this.ccecomptransfdispZEditBox.Appearance = appearance25;
            this.ccecomptransfdispZEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.ccecomptransfdispZEditBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ccecomptransfdispZEditBox.IsNumeric = true;
            this.ccecomptransfdispZEditBox.Location = new System.Drawing.Point(104, 2);
            this.ccecomptransfdispZEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ccecomptransfdispZEditBox.Name = "ccecomptransfdispZEditBox";
            this.ccecomptransfdispZEditBox.Size = new System.Drawing.Size(50, 21);
            this.ccecomptransfdispZEditBox.TabIndex = 2;
            this.ccecomptransfdispZEditBox.Text = "0";
            this.ccecomptransfdispZEditBox.AfterExitEditMode += new System.EventHandler(EditBox_AfterExitEditMode);
            // 
            // ccecomptransfdispXEditBox
            // 
            appearance26.TextHAlignAsString = "Center";
            appearance26.TextVAlignAsString = "Middle";
            this.ccecomptransfdispXEditBox.Appearance = appearance26;
            this.ccecomptransfdispXEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.ccecomptransfdispXEditBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ccecomptransfdispXEditBox.IsNumeric = true;
            this.ccecomptransfdispXEditBox.Location = new System.Drawing.Point(0, 2);
            this.ccecomptransfdispXEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ccecomptransfdispXEditBox.Name = "ccecomptransfdispXEditBox";
            this.ccecomptransfdispXEditBox.Size = new System.Drawing.Size(50, 21);
            this.ccecomptransfdispXEditBox.TabIndex = 0;
            this.ccecomptransfdispXEditBox.Text = "0";
            this.ccecomptransfdispXEditBox.AfterExitEditMode += new System.EventHandler(this.EditBox_AfterExitEditMode);
            // 
            // ccecomptransfdispYEditBox
            // 
            appearance27.TextHAlignAsString = "Center";
            appearance27.TextVAlignAsString = "Middle";
            this.ccecomptransfdispYEditBox.Appearance = appearance27;
            this.ccecomptransfdispYEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.ccecomptransfdispYEditBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ccecomptransfdispYEditBox.IsNumeric = true;
            this.ccecomptransfdispYEditBox.Location = new System.Drawing.Point(52, 2);
            this.ccecomptransfdispYEditBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ccecomptransfdispYEditBox.Name = "ccecomptransfdispYEditBox";
            this.ccecomptransfdispYEditBox.Size = new System.Drawing.Size(50, 21);
            this.ccecomptransfdispYEditBox.TabIndex = 1;
            this.ccecomptransfdispYEditBox.Text = "0";
            this.ccecomptransfdispYEditBox.AfterExitEditMode += new System.EventHandler(this.EditBox_AfterExitEditMode);
            // 
            // ccecompTransfdispUnitLabel
            // 
            this.ccecompTransfdispUnitLabel.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degrees;
            appearance28.BackColor = System.Drawing.Color.Transparent;
            appearance28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ccecompTransfdispUnitLabel.Appearance = appearance28;
            this.ccecompTransfdispUnitLabel.AutoSize = true;
            this.ccecompTransfdispUnitLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ccecompTransfdispUnitLabel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ccecompTransfdispUnitLabel.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Millimeters;
            this.ccecompTransfdispUnitLabel.Location = new System.Drawing.Point(155, 5);
            this.ccecompTransfdispUnitLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ccecompTransfdispUnitLabel.Name = "ccecompTransfdispUnitLabel";
            this.ccecompTransfdispUnitLabel.Size = new System.Drawing.Size(31, 14);
            this.ccecompTransfdispUnitLabel.TabIndex = 16;
            this.ccecompTransfdispUnitLabel.Text = "[inch]";
            this.ccecompTransfdispUnitLabel.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.rotateSpinCtrl);
            this.ultraTabPageControl7.Controls.Add(this.rotateLabel);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(185, 23);
            // 
            // rotateSpinCtrl
            // 
            this.rotateSpinCtrl.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degrees;
            this.rotateSpinCtrl.AutoSize = true;
            this.rotateSpinCtrl.BackColor = System.Drawing.Color.Transparent;
            this.rotateSpinCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rotateSpinCtrl.Increment = 1;
            this.rotateSpinCtrl.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.rotateSpinCtrl.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Millimeters;
            this.rotateSpinCtrl.Location = new System.Drawing.Point(93, 1);
            this.rotateSpinCtrl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rotateSpinCtrl.MaxValue = ((object)(360));
            this.rotateSpinCtrl.MinValue = ((object)(-360));
            this.rotateSpinCtrl.Name = "rotateSpinCtrl";
            this.rotateSpinCtrl.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.rotateSpinCtrl.PrecessionValue = 3;
            this.rotateSpinCtrl.Size = new System.Drawing.Size(90, 24);
            this.rotateSpinCtrl.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.rotateSpinCtrl.TabIndex = 1;
            this.rotateSpinCtrl.UnitType = DRARINIX.LorlaLio.UnitType.Angular;
            this.rotateSpinCtrl.Value = ((object)(0));
            // 
            // rotateLabel
            // 
            appearance29.TextHAlignAsString = "Left";
            appearance29.TextVAlignAsString = "Middle";
            this.rotateLabel.Appearance = appearance29;
            this.rotateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rotateLabel.Location = new System.Drawing.Point(0, 0);
            this.rotateLabel.Name = "rotateLabel";
            this.rotateLabel.Size = new System.Drawing.Size(185, 23);
            this.rotateLabel.TabIndex = 0;
            this.rotateLabel.Text = "Rotate about X by";
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.drarinixCsysBGPanel);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(204, 205);
            // 
            // drarinixCsysBGPanel
            // 
            appearance30.BackColor = System.Drawing.Color.White;
            this.drarinixCsysBGPanel.Appearance = appearance30;
            this.drarinixCsysBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // drarinixCsysBGPanel.ClientArea
            // 
            this.drarinixCsysBGPanel.ClientArea.Controls.Add(this.CsysDirectionCtrl2);
            this.drarinixCsysBGPanel.ClientArea.Controls.Add(this.CsysLocationCtrl);
            this.drarinixCsysBGPanel.ClientArea.Controls.Add(this.CsysDirectionCtrl1);
            this.drarinixCsysBGPanel.ClientArea.Controls.Add(this.cancelButton);
            this.drarinixCsysBGPanel.ClientArea.Controls.Add(this.okButton);
            this.drarinixCsysBGPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixCsysBGPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.drarinixCsysBGPanel.Name = "drarinixCsysBGPanel";
            this.drarinixCsysBGPanel.Size = new System.Drawing.Size(204, 205);
            this.drarinixCsysBGPanel.TabIndex = 0;
            // 
            // CsysDirectionCtrl2
            // 
            this.CsysDirectionCtrl2.AutoSize = true;
            this.CsysDirectionCtrl2.BackColor = System.Drawing.Color.Transparent;
            this.CsysDirectionCtrl2.EditBoxText = "";
            this.CsysDirectionCtrl2.Label_Text = "Z Direction";
            this.CsysDirectionCtrl2.Location = new System.Drawing.Point(3, 85);
            this.CsysDirectionCtrl2.Name = "CsysDirectionCtrl2";
            this.CsysDirectionCtrl2.NextFocusControl = this.okButton;
            this.CsysDirectionCtrl2.Size = new System.Drawing.Size(195, 42);
            this.CsysDirectionCtrl2.TabIndex = 2;
            this.CsysDirectionCtrl2.Tag = "Z_Direction";
            this.CsysDirectionCtrl2.Z_Direction = "1";
            this.CsysDirectionCtrl2.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.DirectionCtrl_DirectionCtrlOnDataClearEvent);
            this.CsysDirectionCtrl2.InfoValueChangedEvent += new System.EventHandler(this.CsysNormalInfoValueChangedEvent);
            this.CsysDirectionCtrl2.FlipEvent += new System.EventHandler(this.FlipEvent);
            this.CsysDirectionCtrl2.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // okButton
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance5.Image = ((object)(resources.GetObject("appearance7.Image")));
            this.okButton.Appearance = appearance5;
            this.okButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.okButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okButton.HotTrackAppearance = appearance6;
            this.okButton.Location = new System.Drawing.Point(5, 132);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.okButton.Name = "okButton";
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okButton.PressedAppearance = appearance7;
            this.okButton.ShowFocusRect = false;
            this.okButton.ShowOutline = false;
            this.okButton.Size = new System.Drawing.Size(83, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "&OK";
            this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.okButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // CsysLocationCtrl
            // 
            this.CsysLocationCtrl.AutoSize = true;
            this.CsysLocationCtrl.BackColor = System.Drawing.Color.Transparent;
            this.CsysLocationCtrl.Location = new System.Drawing.Point(3, 1);
            this.CsysLocationCtrl.Name = "CsysLocationCtrl";
            this.CsysLocationCtrl.NextFocusControl = this.CsysDirectionCtrl1;
            this.CsysLocationCtrl.Size = new System.Drawing.Size(195, 42);
            this.CsysLocationCtrl.TabIndex = 0;
            this.CsysLocationCtrl.Tag = "Location1";
            this.CsysLocationCtrl.InfoValueChangedEvent += new System.EventHandler(this.CsysLocInfoValueChangedEvent);
            this.CsysLocationCtrl.LocationCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.LocationCtrlDataCleared(this.LocationCtrl_LocationCtrlOnDataClearEvent);
            this.CsysLocationCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // CsysDirectionCtrl1
            // 
            this.CsysDirectionCtrl1.AutoSize = true;
            this.CsysDirectionCtrl1.BackColor = System.Drawing.Color.Transparent;
            this.CsysDirectionCtrl1.EditBoxText = "";
            this.CsysDirectionCtrl1.Label_Text = "X Direction";
            this.CsysDirectionCtrl1.Location = new System.Drawing.Point(3, 43);
            this.CsysDirectionCtrl1.Name = "CsysDirectionCtrl1";
            this.CsysDirectionCtrl1.NextFocusControl = this.CsysDirectionCtrl2;
            this.CsysDirectionCtrl1.Size = new System.Drawing.Size(195, 42);
            this.CsysDirectionCtrl1.TabIndex = 1;
            this.CsysDirectionCtrl1.Tag = "X_Direction";
            this.CsysDirectionCtrl1.X_Direction = "1";
            this.CsysDirectionCtrl1.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.DirectionCtrl_DirectionCtrlOnDataClearEvent);
            this.CsysDirectionCtrl1.InfoValueChangedEvent += new System.EventHandler(this.CsysRefDirInfoValueChangedEvent);
            this.CsysDirectionCtrl1.FlipEvent += new System.EventHandler(this.FlipEvent);
            this.CsysDirectionCtrl1.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // cancelButton
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance8.Image = ((object)(resources.GetObject("appearance10.Image")));
            this.cancelButton.Appearance = appearance8;
            this.cancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance31.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelButton.HotTrackAppearance = appearance31;
            this.cancelButton.Location = new System.Drawing.Point(114, 132);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelButton.Name = "cancelButton";
            appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance35.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelButton.PressedAppearance = appearance35;
            this.cancelButton.ShowFocusRect = false;
            this.cancelButton.ShowOutline = false;
            this.cancelButton.Size = new System.Drawing.Size(83, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.AxisTabCtrl);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(204, 205);
            // 
            // AxisTabCtrl
            // 
            appearance36.BackColor = System.Drawing.Color.White;
            appearance36.BackColor2 = System.Drawing.Color.White;
            this.AxisTabCtrl.ClientAreaAppearance = appearance36;
            this.AxisTabCtrl.Controls.Add(this.ultraTabSharedControlsPage3);
            this.AxisTabCtrl.Controls.Add(this.ultraTabPageControl8);
            this.AxisTabCtrl.Controls.Add(this.ultraTabPageControl9);
            this.AxisTabCtrl.Location = new System.Drawing.Point(0, 0);
            this.AxisTabCtrl.Name = "AxisTabCtrl";
            this.AxisTabCtrl.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.AxisTabCtrl.Size = new System.Drawing.Size(204, 205);
            this.AxisTabCtrl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.AxisTabCtrl.TabIndex = 1;
            ultraTab5.Key = "ByPointDirection";
            ultraTab5.TabPage = this.ultraTabPageControl8;
            ultraTab5.Text = "ByPointDirection";
            ultraTab4.Key = "ByTwoPoints";
            ultraTab4.TabPage = this.ultraTabPageControl9;
            ultraTab4.Text = "ByTwoPoints";
            this.AxisTabCtrl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5,
            ultraTab4});
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Controls.Add(this.drarinixAxisBGPanel);
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(204, 205);
            // 
            // drarinixAxisBGPanel
            // 
            appearance37.BackColor = System.Drawing.Color.White;
            this.drarinixAxisBGPanel.Appearance = appearance37;
            this.drarinixAxisBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // drarinixAxisBGPanel.ClientArea
            // 
            this.drarinixAxisBGPanel.ClientArea.Controls.Add(this.AxisTypeGrpBox);
            this.drarinixAxisBGPanel.ClientArea.Controls.Add(this.AxisLocationCtrl);
            this.drarinixAxisBGPanel.ClientArea.Controls.Add(this.drarinixAxisCloseButton);
            this.drarinixAxisBGPanel.ClientArea.Controls.Add(this.drarinixAxisOkButton);
            this.drarinixAxisBGPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixAxisBGPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.drarinixAxisBGPanel.Name = "drarinixAxisBGPanel";
            this.drarinixAxisBGPanel.Size = new System.Drawing.Size(204, 205);
            this.drarinixAxisBGPanel.TabIndex = 0;
            // 
            // AxisTypeGrpBox
            // 
            appearance38.BackColor = System.Drawing.Color.Transparent;
            appearance38.BackColor2 = System.Drawing.Color.Transparent;
            this.AxisTypeGrpBox.Appearance = appearance38;
            appearance39.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance39.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.AxisTypeGrpBox.ContentAreaAppearance = appearance39;
            this.AxisTypeGrpBox.Controls.Add(this.AxitTypeComboBox);
            this.AxisTypeGrpBox.Font = new System.Drawing.Font("Arial", 8.25F);
            valueListItem1.DataValue = "ValueListItem0";
            valueListItem1.DisplayText = "Using two points";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "Using point and direction";
            this.AxitTypeComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            appearance46.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.AxisTypeGrpBox.HeaderAppearance = appearance46;
            this.AxisTypeGrpBox.Location = new System.Drawing.Point(3, -3);
            this.AxisTypeGrpBox.Name = "AxisTypeGrpBox";
            this.AxisTypeGrpBox.Size = new System.Drawing.Size(195, 42);
            this.AxisTypeGrpBox.TabIndex = 4;
            this.AxisTypeGrpBox.Text = "Create Axis";
            // 
            // AxitTypeComboBox
            // 
            this.AxitTypeComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.AxitTypeComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.AxitTypeComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AxitTypeComboBox.Location = new System.Drawing.Point(6, 15);
            this.AxitTypeComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.AxitTypeComboBox.Name = "AxitTypeComboBox";
            this.AxitTypeComboBox.Size = new System.Drawing.Size(183, 21);
            this.AxitTypeComboBox.TabIndex = 0;
            this.AxitTypeComboBox.Text = "Using two points";
            this.AxitTypeComboBox.ValueChanged += new System.EventHandler(this.AxitTypeComboBox_ValueChanged);
            // 
            // AxisLocationCtrl
            // 
            this.AxisLocationCtrl.AutoSize = true;
            this.AxisLocationCtrl.BackColor = System.Drawing.Color.Transparent;
            this.AxisLocationCtrl.Location = new System.Drawing.Point(3, 36);
            this.AxisLocationCtrl.Name = "AxisLocationCtrl";
            this.AxisLocationCtrl.NextFocusControl = this.AxisLocationCtrl2;
            this.AxisLocationCtrl.Size = new System.Drawing.Size(195, 42);
            this.AxisLocationCtrl.TabIndex = 0;
            this.AxisLocationCtrl.Tag = "Location1";
            this.AxisLocationCtrl.Null_text = "Select a point1";
            this.AxisLocationCtrl.InfoValueChangedEvent += new System.EventHandler(this.AxisLocInfoValueChangedEvent);
            this.AxisLocationCtrl.LocationCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.LocationCtrlDataCleared(this.LocationCtrl_LocationCtrlOnDataClearEvent);
            this.AxisLocationCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // drarinixAxisCloseButton
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance9.Image = ((object)(resources.GetObject("appearance23.Image")));
            this.drarinixAxisCloseButton.Appearance = appearance9;
            this.drarinixAxisCloseButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.drarinixAxisCloseButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixAxisCloseButton.HotTrackAppearance = appearance10;
            this.drarinixAxisCloseButton.Location = new System.Drawing.Point(114, 125);
            this.drarinixAxisCloseButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixAxisCloseButton.Name = "drarinixAxisCloseButton";
            appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixAxisCloseButton.PressedAppearance = appearance11;
            this.drarinixAxisCloseButton.ShowFocusRect = false;
            this.drarinixAxisCloseButton.ShowOutline = false;
            this.drarinixAxisCloseButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixAxisCloseButton.TabIndex = 3;
            this.drarinixAxisCloseButton.Text = "&Cancel";
            this.drarinixAxisCloseButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixAxisCloseButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixAxisCloseButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.drarinixPlaneBGPanel);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(204, 205);
            // 
            // drarinixPlaneBGPanel
            // 
            appearance66.BackColor = System.Drawing.Color.White;
            this.drarinixPlaneBGPanel.Appearance = appearance66;
            this.drarinixPlaneBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // drarinixPlaneBGPanel.ClientArea
            // 
            this.drarinixPlaneBGPanel.ClientArea.Controls.Add(this.CreateplaneLocationCtrl);
            this.drarinixPlaneBGPanel.ClientArea.Controls.Add(this.CreateplaneDirectionCtrl2);
            this.drarinixPlaneBGPanel.ClientArea.Controls.Add(this.CreateplaneDirectionCtrl1);
            this.drarinixPlaneBGPanel.ClientArea.Controls.Add(this.PlaneCancelButton);
            this.drarinixPlaneBGPanel.ClientArea.Controls.Add(this.PlaneOKButton);
            this.drarinixPlaneBGPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixPlaneBGPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixPlaneBGPanel.Name = "drarinixPlaneBGPanel";
            this.drarinixPlaneBGPanel.Size = new System.Drawing.Size(204, 205);
            this.drarinixPlaneBGPanel.TabIndex = 0;
            // 
            // CreateplaneLocationCtrl
            // 
            this.CreateplaneLocationCtrl.AutoSize = true;
            this.CreateplaneLocationCtrl.BackColor = System.Drawing.Color.Transparent;
            this.CreateplaneLocationCtrl.Location = new System.Drawing.Point(3, 1);
            this.CreateplaneLocationCtrl.Name = "CreateplaneLocationCtrl";
            this.CreateplaneLocationCtrl.NextFocusControl = this.CreateplaneDirectionCtrl1;
            this.CreateplaneLocationCtrl.Size = new System.Drawing.Size(195, 42);
            this.CreateplaneLocationCtrl.TabIndex = 0;
            this.CreateplaneLocationCtrl.Tag = "Location1";
            this.CreateplaneLocationCtrl.InfoValueChangedEvent += new System.EventHandler(this.PlaneLocInfoValueChangedEvent);
            this.CreateplaneLocationCtrl.LocationCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.LocationCtrlDataCleared(this.LocationCtrl_LocationCtrlOnDataClearEvent);
            this.CreateplaneLocationCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // CreateplaneDirectionCtrl1
            // 
            this.CreateplaneDirectionCtrl1.AutoSize = true;
            this.CreateplaneDirectionCtrl1.BackColor = System.Drawing.Color.Transparent;
            this.CreateplaneDirectionCtrl1.EditBoxText = "";
            this.CreateplaneDirectionCtrl1.Label_Text = "Normal Direction";
            this.CreateplaneDirectionCtrl1.Location = new System.Drawing.Point(3, 43);
            this.CreateplaneDirectionCtrl1.Name = "CreateplaneDirectionCtrl1";
            this.CreateplaneDirectionCtrl1.NextFocusControl = this.CreateplaneDirectionCtrl2;
            this.CreateplaneDirectionCtrl1.Size = new System.Drawing.Size(195, 42);
            this.CreateplaneDirectionCtrl1.TabIndex = 1;
            this.CreateplaneDirectionCtrl1.Tag = "Z_Direction";
            this.CreateplaneDirectionCtrl1.X_Direction = "1";
            this.CreateplaneDirectionCtrl1.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.DirectionCtrl_DirectionCtrlOnDataClearEvent);
            this.CreateplaneDirectionCtrl1.InfoValueChangedEvent += new System.EventHandler(this.PlaneNormalInfoValueChangedEvent);
            this.CreateplaneDirectionCtrl1.FlipEvent += new System.EventHandler(this.FlipEvent);
            this.CreateplaneDirectionCtrl1.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // CreateplaneDirectionCtrl2
            // 
            this.CreateplaneDirectionCtrl2.AutoSize = true;
            this.CreateplaneDirectionCtrl2.BackColor = System.Drawing.Color.Transparent;
            this.CreateplaneDirectionCtrl2.EditBoxText = "";
            this.CreateplaneDirectionCtrl2.Label_Text = "Reference Direction";
            this.CreateplaneDirectionCtrl2.Location = new System.Drawing.Point(3, 85);
            this.CreateplaneDirectionCtrl2.Name = "CreateplaneDirectionCtrl2";
            this.CreateplaneDirectionCtrl2.NextFocusControl = this.PlaneOKButton;
            this.CreateplaneDirectionCtrl2.Size = new System.Drawing.Size(195, 42);
            this.CreateplaneDirectionCtrl2.TabIndex = 2;
            this.CreateplaneDirectionCtrl2.Tag = "X_Direction";
            this.CreateplaneDirectionCtrl2.Z_Direction = "1";
            this.CreateplaneDirectionCtrl2.DirectionCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.DirectionCtrlDataCleared(this.DirectionCtrl_DirectionCtrlOnDataClearEvent);
            this.CreateplaneDirectionCtrl2.InfoValueChangedEvent += new System.EventHandler(this.PlaneRefDirInfoValueChangedEvent);
            this.CreateplaneDirectionCtrl2.FlipEvent += new System.EventHandler(this.FlipEvent);
            this.CreateplaneDirectionCtrl2.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // PlaneOKButton
            // 
            appearance45.BackColor = System.Drawing.Color.Transparent;
            appearance45.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance45.Image = ((object)(resources.GetObject("appearance29.Image")));
            this.PlaneOKButton.Appearance = appearance45;
            this.PlaneOKButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.PlaneOKButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance50.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance50.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.PlaneOKButton.HotTrackAppearance = appearance50;
            this.PlaneOKButton.Location = new System.Drawing.Point(5, 132);
            this.PlaneOKButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PlaneOKButton.Name = "PlaneOKButton";
            appearance43.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance43.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.PlaneOKButton.PressedAppearance = appearance43;
            this.PlaneOKButton.ShowFocusRect = false;
            this.PlaneOKButton.ShowOutline = false;
            this.PlaneOKButton.Size = new System.Drawing.Size(83, 23);
            this.PlaneOKButton.TabIndex = 3;
            this.PlaneOKButton.Text = "&OK";
            this.PlaneOKButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.PlaneOKButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.PlaneOKButton.Click += new System.EventHandler(this.PlaneOKButton_Click);
            // 
            // PlaneCancelButton
            // 
            appearance47.BackColor = System.Drawing.Color.Transparent;
            appearance47.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance47.Image = ((object)(resources.GetObject("appearance32.Image")));
            this.PlaneCancelButton.Appearance = appearance47;
            this.PlaneCancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.PlaneCancelButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance48.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance48.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.PlaneCancelButton.HotTrackAppearance = appearance48;
            this.PlaneCancelButton.Location = new System.Drawing.Point(114, 132);
            this.PlaneCancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PlaneCancelButton.Name = "PlaneCancelButton";
            appearance49.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance49.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.PlaneCancelButton.PressedAppearance = appearance49;
            this.PlaneCancelButton.ShowFocusRect = false;
            this.PlaneCancelButton.ShowOutline = false;
            this.PlaneCancelButton.Size = new System.Drawing.Size(83, 23);
            this.PlaneCancelButton.TabIndex = 4;
            this.PlaneCancelButton.Text = "&Cancel";
            this.PlaneCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.PlaneCancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.PlaneCancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.drarinixPointBGPanel);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(204, 205);
            // 
            // drarinixPointBGPanel
            // 
            appearance51.BackColor = System.Drawing.Color.White;
            this.drarinixPointBGPanel.Appearance = appearance51;
            this.drarinixPointBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // drarinixPointBGPanel.ClientArea
            // 
            this.drarinixPointBGPanel.ClientArea.Controls.Add(this.drarinixGroupBox3);
            this.drarinixPointBGPanel.ClientArea.Controls.Add(this.PointTypeLocationCtrl);
            this.drarinixPointBGPanel.ClientArea.Controls.Add(this.drarinixPointCloseButton);
            this.drarinixPointBGPanel.ClientArea.Controls.Add(this.drarinixPointOkButton);
            this.drarinixPointBGPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixPointBGPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.drarinixPointBGPanel.Name = "drarinixPointBGPanel";
            this.drarinixPointBGPanel.Size = new System.Drawing.Size(204, 205);
            this.drarinixPointBGPanel.TabIndex = 0;
            // 
            // drarinixGroupBox3
            // 
            appearance52.BackColor = System.Drawing.Color.Transparent;
            appearance52.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox3.Appearance = appearance52;
            appearance53.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance53.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox3.ContentAreaAppearance = appearance53;
            this.drarinixGroupBox3.Controls.Add(this.drarinixPointtypeComboBox);
            this.drarinixGroupBox3.Font = new System.Drawing.Font("Arial", 8.25F);
            valueListItem3.DataValue = "ValueListItem0";
            valueListItem3.DisplayText = "Edge Mid Point";
            valueListItem4.DataValue = "ValueListItem1";
            valueListItem4.DisplayText = "Circle/Ellipse Center";
            valueListItem5.DataValue = "ValueListItem2";
            valueListItem5.DisplayText = "Point On Face";
            valueListItem6.DataValue = "ValueListItem3";
            valueListItem6.DisplayText = "Point On Edge";
            valueListItem7.DataValue = "ValueListItem4";
            valueListItem7.DisplayText = "Co-Ordinates";
            this.drarinixPointtypeComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7});
            appearance54.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox3.HeaderAppearance = appearance54;
            this.drarinixGroupBox3.Location = new System.Drawing.Point(3, 1);
            this.drarinixGroupBox3.Name = "drarinixGroupBox3";
            this.drarinixGroupBox3.Size = new System.Drawing.Size(195, 42);
            this.drarinixGroupBox3.TabIndex = 1;
            this.drarinixGroupBox3.Text = "Point type";
            // 
            // drarinixPointtypeComboBox
            // 
            this.drarinixPointtypeComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixPointtypeComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.drarinixPointtypeComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixPointtypeComboBox.Location = new System.Drawing.Point(6, 15);
            this.drarinixPointtypeComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixPointtypeComboBox.Name = "drarinixPointtypeComboBox";
            this.drarinixPointtypeComboBox.Size = new System.Drawing.Size(183, 21);
            this.drarinixPointtypeComboBox.TabIndex = 0;
            this.drarinixPointtypeComboBox.Text = "Co-Ordinates";
            this.drarinixPointtypeComboBox.ValueChanged += new System.EventHandler(this.drarinixPointtypeComboBox_ValueChanged);
            // 
            // PointTypeLocationCtrl
            // 
            this.PointTypeLocationCtrl.AutoSize = true;
            this.PointTypeLocationCtrl.BackColor = System.Drawing.Color.Transparent;
            this.PointTypeLocationCtrl.Location = new System.Drawing.Point(3, 43);
            this.PointTypeLocationCtrl.Name = "PointTypeLocationCtrl";
            this.PointTypeLocationCtrl.NextFocusControl = this.drarinixPointOkButton;
            this.PointTypeLocationCtrl.Size = new System.Drawing.Size(195, 42);
            this.PointTypeLocationCtrl.TabIndex = 0;
            this.PointTypeLocationCtrl.Tag = "Location1";
            this.PointTypeLocationCtrl.InfoValueChangedEvent += new System.EventHandler(this.PointLocInfoValueChangedEvent);
            this.PointTypeLocationCtrl.LocationCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.LocationCtrlDataCleared(this.LocationCtrl_LocationCtrlOnDataClearEvent);
            this.PointTypeLocationCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // drarinixPointOkButton
            // 
            appearance41.BackColor = System.Drawing.Color.Transparent;
            appearance41.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance41.Image = ((object)(resources.GetObject("appearance41.Image")));
            this.drarinixPointOkButton.Appearance = appearance41;
            this.drarinixPointOkButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.drarinixPointOkButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance42.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance42.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixPointOkButton.HotTrackAppearance = appearance42;
            this.drarinixPointOkButton.Location = new System.Drawing.Point(5, 89);
            this.drarinixPointOkButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixPointOkButton.Name = "drarinixPointOkButton";
            appearance44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance44.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixPointOkButton.PressedAppearance = appearance44;
            this.drarinixPointOkButton.ShowFocusRect = false;
            this.drarinixPointOkButton.ShowOutline = false;
            this.drarinixPointOkButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixPointOkButton.TabIndex = 1;
            this.drarinixPointOkButton.Text = "&OK";
            this.drarinixPointOkButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixPointOkButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixPointOkButton.Click += new System.EventHandler(this.drarinixPointOkButton_Click);
            // 
            // drarinixPointCloseButton
            // 
            appearance63.BackColor = System.Drawing.Color.Transparent;
            appearance63.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance63.Image = ((object)(resources.GetObject("appearance44.Image")));
            this.drarinixPointCloseButton.Appearance = appearance63;
            this.drarinixPointCloseButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.drarinixPointCloseButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance64.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance64.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixPointCloseButton.HotTrackAppearance = appearance64;
            this.drarinixPointCloseButton.Location = new System.Drawing.Point(114, 89);
            this.drarinixPointCloseButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixPointCloseButton.Name = "drarinixPointCloseButton";
            appearance65.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance65.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.drarinixPointCloseButton.PressedAppearance = appearance65;
            this.drarinixPointCloseButton.ShowFocusRect = false;
            this.drarinixPointCloseButton.ShowOutline = false;
            this.drarinixPointCloseButton.Size = new System.Drawing.Size(83, 23);
            this.drarinixPointCloseButton.TabIndex = 2;
            this.drarinixPointCloseButton.Text = "&Cancel";
            this.drarinixPointCloseButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.drarinixPointCloseButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixPointCloseButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.drarinixMoveCysBGPanel);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(204, 205);
            // 
            // drarinixMoveCysBGPanel
            // 
            appearance12.BackColor = System.Drawing.Color.White;
            this.drarinixMoveCysBGPanel.Appearance = appearance12;
            this.drarinixMoveCysBGPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // drarinixMoveCysBGPanel.ClientArea
            // 
            this.drarinixMoveCysBGPanel.ClientArea.Controls.Add(this.moveButton);
            this.drarinixMoveCysBGPanel.ClientArea.Controls.Add(this.referenceCSysPickCtrl);
            this.drarinixMoveCysBGPanel.ClientArea.Controls.Add(this.MoveCompMoveTypeGroupBox);
            this.drarinixMoveCysBGPanel.ClientArea.Controls.Add(this.referencePickCtrl);
            this.drarinixMoveCysBGPanel.ClientArea.Controls.Add(this.copyCancelButton);
            this.drarinixMoveCysBGPanel.ClientArea.Controls.Add(this.copyButton);
            this.drarinixMoveCysBGPanel.Location = new System.Drawing.Point(0, 0);
            this.drarinixMoveCysBGPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.drarinixMoveCysBGPanel.Name = "drarinixMoveCysBGPanel";
            this.drarinixMoveCysBGPanel.Size = new System.Drawing.Size(204, 205);
            this.drarinixMoveCysBGPanel.TabIndex = 2;
            // 
            // moveButton
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            this.moveButton.Appearance = appearance13;
            this.moveButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.moveButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.moveButton.HotTrackAppearance = appearance14;
            this.moveButton.Location = new System.Drawing.Point(69, 159);
            this.moveButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.moveButton.Name = "moveButton";
            appearance55.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance55.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.moveButton.PressedAppearance = appearance55;
            this.moveButton.ShowFocusRect = false;
            this.moveButton.ShowOutline = false;
            this.moveButton.Size = new System.Drawing.Size(56, 23);
            this.moveButton.TabIndex = 4;
            this.moveButton.Text = "&Move";
            this.moveButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.moveButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.moveButton.Click += new System.EventHandler(this.moveButton_Click);
            // 
            // referenceCSysPickCtrl
            // 
            this.referenceCSysPickCtrl.AutoSize = true;
            this.referenceCSysPickCtrl.BackColor = System.Drawing.Color.Transparent;
            this.referenceCSysPickCtrl.ControlOption = DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.CONTROL_OPTION.C_SYS;
            this.referenceCSysPickCtrl.Label_Text = "Move about C-Sys";
            this.referenceCSysPickCtrl.Location = new System.Drawing.Point(4, 43);
            this.referenceCSysPickCtrl.Name = "referenceCSysPickCtrl";
            this.referenceCSysPickCtrl.Null_Text = "Select  C-Sys";
            this.referenceCSysPickCtrl.PickFilter = DRARINIX.EnSuiteUIUtility.PICKFILTER.C_SYS;
            this.referenceCSysPickCtrl.Size = new System.Drawing.Size(195, 42);
            this.referenceCSysPickCtrl.TabIndex = 1;
            this.referenceCSysPickCtrl.Tag = "About C-Sys";
            this.referenceCSysPickCtrl.PickCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.PickCtrlDataCleared(this.referenceCSysPickCtrl_PickCtrlOnDataClearEvent);
            this.referenceCSysPickCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.FocusInfoEventHandler(this.FocusInfoEvent);
            // 
            // MoveCompMoveTypeGroupBox
            // 
            appearance56.BackColor = System.Drawing.Color.Transparent;
            appearance56.BackColor2 = System.Drawing.Color.Transparent;
            this.MoveCompMoveTypeGroupBox.Appearance = appearance56;
            appearance57.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance57.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.MoveCompMoveTypeGroupBox.ContentAreaAppearance = appearance57;
            this.MoveCompMoveTypeGroupBox.Controls.Add(this.moveTypeTabCtrl);
            this.MoveCompMoveTypeGroupBox.Controls.Add(this.referenceComboBox);
            this.MoveCompMoveTypeGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance58.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.MoveCompMoveTypeGroupBox.HeaderAppearance = appearance58;
            this.MoveCompMoveTypeGroupBox.Location = new System.Drawing.Point(3, 85);
            this.MoveCompMoveTypeGroupBox.Name = "MoveCompMoveTypeGroupBox";
            this.MoveCompMoveTypeGroupBox.Size = new System.Drawing.Size(195, 68);
            this.MoveCompMoveTypeGroupBox.TabIndex = 2;
            this.MoveCompMoveTypeGroupBox.Text = "Move Type";
            // 
            // moveTypeTabCtrl
            // 
            this.moveTypeTabCtrl.Controls.Add(this.ultraTabSharedControlsPage2);
            this.moveTypeTabCtrl.Controls.Add(this.ultraTabPageControl6);
            this.moveTypeTabCtrl.Controls.Add(this.ultraTabPageControl7);
            this.moveTypeTabCtrl.Location = new System.Drawing.Point(6, 39);
            this.moveTypeTabCtrl.Name = "moveTypeTabCtrl";
            this.moveTypeTabCtrl.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.moveTypeTabCtrl.Size = new System.Drawing.Size(185, 23);
            this.moveTypeTabCtrl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.moveTypeTabCtrl.TabIndex = 1;
            ultraTab3.Key = "Transform";
            ultraTab3.TabPage = this.ultraTabPageControl6;
            ultraTab6.Key = "Rotate";
            ultraTab6.TabPage = this.ultraTabPageControl7;
            this.moveTypeTabCtrl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab6});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(185, 23);
            // 
            // referenceComboBox
            // 
            this.referenceComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.referenceComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.referenceComboBox.Font = new System.Drawing.Font("Arial", 8.25F);
            valueListItem8.DataValue = "Translation (x,y,z)";
            valueListItem9.DataValue = "Rotation about X-axis";
            valueListItem10.DataValue = "Rotation about Y-axis";
            valueListItem11.DataValue = "Rotation about Z-axis";
            this.referenceComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11});
            this.referenceComboBox.Location = new System.Drawing.Point(6, 16);
            this.referenceComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.referenceComboBox.Name = "referenceComboBox";
            this.referenceComboBox.Size = new System.Drawing.Size(183, 21);
            this.referenceComboBox.TabIndex = 0;
            this.referenceComboBox.ValueChanged += new System.EventHandler(this.ccecomptransfmovetypeComboBox_ValueChanged);
            // 
            // referencePickCtrl
            // 
            this.referencePickCtrl.AutoSize = true;
            this.referencePickCtrl.BackColor = System.Drawing.Color.Transparent;
            this.referencePickCtrl.ControlOption = DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.CONTROL_OPTION.ALL_REFERENCE_ENTITY;
            this.referencePickCtrl.Label_Text = "Reference Entity to Copy/Move";
            this.referencePickCtrl.Location = new System.Drawing.Point(3, 1);
            this.referencePickCtrl.Name = "referencePickCtrl";
            this.referencePickCtrl.Null_Text = "Select Reference Entity";
            this.referencePickCtrl.PickFilter = ((DRARINIX.EnSuiteUIUtility.PICKFILTER)((((DRARINIX.EnSuiteUIUtility.PICKFILTER.C_SYS | DRARINIX.EnSuiteUIUtility.PICKFILTER.POINT) 
            | DRARINIX.EnSuiteUIUtility.PICKFILTER.LINE) 
            | DRARINIX.EnSuiteUIUtility.PICKFILTER.FACE)));
            this.referencePickCtrl.Size = new System.Drawing.Size(195, 42);
            this.referencePickCtrl.TabIndex = 0;
            this.referencePickCtrl.Tag = "Source C_Sys";
            this.referencePickCtrl.PickCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.PickCtrlDataCleared(this.referencePickCtrl_PickCtrlOnDataClearEvent);
            this.referencePickCtrl.FocusInfoEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.FocusInfoEventHandler(this.referencePickCtrl_FocusInfoEvent);
            // 
            // copyCancelButton
            // 
            appearance59.BackColor = System.Drawing.Color.Transparent;
            appearance59.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance59.Image = ((object)(resources.GetObject("appearance61.Image")));
            this.copyCancelButton.Appearance = appearance59;
            this.copyCancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.copyCancelButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance60.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance60.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.copyCancelButton.HotTrackAppearance = appearance60;
            this.copyCancelButton.Location = new System.Drawing.Point(135, 159);
            this.copyCancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.copyCancelButton.Name = "copyCancelButton";
            appearance61.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance61.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.copyCancelButton.PressedAppearance = appearance61;
            this.copyCancelButton.ShowFocusRect = false;
            this.copyCancelButton.ShowOutline = false;
            this.copyCancelButton.Size = new System.Drawing.Size(59, 23);
            this.copyCancelButton.TabIndex = 5;
            this.copyCancelButton.Text = "&Cancel";
            this.copyCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.copyCancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.copyCancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // copyButton
            // 
            appearance62.BackColor = System.Drawing.Color.Transparent;
            appearance62.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance62.Image = ((object)(resources.GetObject("appearance64.Image")));
            this.copyButton.Appearance = appearance62;
            this.copyButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.copyButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.copyButton.HotTrackAppearance = appearance15;
            this.copyButton.Location = new System.Drawing.Point(3, 159);
            this.copyButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.copyButton.Name = "copyButton";
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.copyButton.PressedAppearance = appearance16;
            this.copyButton.ShowFocusRect = false;
            this.copyButton.ShowOutline = false;
            this.copyButton.Size = new System.Drawing.Size(57, 23);
            this.copyButton.TabIndex = 3;
            this.copyButton.Text = "C&opy";
            this.copyButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.copyButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.copyButton.Click += new System.EventHandler(this.copyOkButton_Click);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.CSysHeaderLabel);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(204, 205);
            // 
            // CSysHeaderLabel
            // 
            appearance17.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance17.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance17.TextHAlignAsString = "Left";
            appearance17.TextVAlignAsString = "Middle";
            this.CSysHeaderLabel.Appearance = appearance17;
            this.CSysHeaderLabel.Controls.Add(this.headerCancelButton);
            this.CSysHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CSysHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CSysHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.CSysHeaderLabel.Name = "CSysHeaderLabel";
            this.CSysHeaderLabel.Size = new System.Drawing.Size(204, 19);
            this.CSysHeaderLabel.TabIndex = 0;
            this.CSysHeaderLabel.Text = "Co-ordinate System";
            // 
            // headerCancelButton
            // 
            this.headerCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            appearance18.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
            this.headerCancelButton.Appearance = appearance18;
            this.headerCancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            appearance19.BorderColor = System.Drawing.Color.Transparent;
            this.headerCancelButton.HotTrackAppearance = appearance19;
            this.headerCancelButton.Location = new System.Drawing.Point(188, 1);
            this.headerCancelButton.Name = "headerCancelButton";
            this.headerCancelButton.ShowFocusRect = false;
            this.headerCancelButton.ShowOutline = false;
            this.headerCancelButton.Size = new System.Drawing.Size(16, 16);
            this.headerCancelButton.TabIndex = 64;
            this.headerCancelButton.TabStop = false;
            this.headerCancelButton.UseAppStyling = false;
            this.headerCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.headerCancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.headerCancelButton.Visible = false;
            this.headerCancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // drarinixTabControl1
            // 
            this.drarinixTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl5);
            this.drarinixTabControl1.Location = new System.Drawing.Point(0, 0);
            this.drarinixTabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixTabControl1.Name = "drarinixTabControl1";
            this.drarinixTabControl1.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.CSysHeaderLabel});
            this.drarinixTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.drarinixTabControl1.Size = new System.Drawing.Size(204, 205);
            this.drarinixTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.drarinixTabControl1.TabIndex = 13;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "C-Sys";
            ultraTab1.Key = "C-Sys";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Axis";
            ultraTab2.Key = "Axis";
            ultraTab7.TabPage = this.ultraTabPageControl3;
            ultraTab7.Text = "Plane";
            ultraTab7.Key = "Plane";
            ultraTab8.TabPage = this.ultraTabPageControl4;
            ultraTab8.Text = "Point";
            ultraTab8.Key = "Point";
            ultraTab9.TabPage = this.ultraTabPageControl5;
            ultraTab9.Text = "tab1";
            ultraTab9.Key = "tab1";
            this.drarinixTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab7,
            ultraTab8,
            ultraTab9});
            this.drarinixTabControl1.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.drarinixTabControl1_ActiveTabChanged);
            // 
            // CreateCSys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CreateCSys";
            this.Size = new System.Drawing.Size(204, 205);
            this.myDialog.ResumeLayout(false);
            this.ultraTabPageControl8.ResumeLayout(false);
            this.ultraTabPageControl8.PerformLayout();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.ultraTabPageControl9.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.ultraTabPageControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ccecomptransfdispZEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccecomptransfdispXEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccecomptransfdispYEditBox)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.ultraTabPageControl7.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.drarinixCsysBGPanel.ResumeLayout(false);
            this.drarinixCsysBGPanel.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AxisTabCtrl)).EndInit();
            this.AxisTabCtrl.ResumeLayout(false);
            this.ultraTabSharedControlsPage3.ResumeLayout(false);
            this.drarinixAxisBGPanel.ResumeLayout(false);
            this.drarinixAxisBGPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AxisTypeGrpBox)).EndInit();
            this.AxisTypeGrpBox.ResumeLayout(false);
            this.AxisTypeGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AxitTypeComboBox)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.drarinixPlaneBGPanel.ResumeLayout(false);
            this.drarinixPlaneBGPanel.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.drarinixPointBGPanel.ResumeLayout(false);
            this.drarinixPointBGPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox3)).EndInit();
            this.drarinixGroupBox3.ResumeLayout(false);
            this.drarinixGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixPointtypeComboBox)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.drarinixMoveCysBGPanel.ResumeLayout(false);
            this.drarinixMoveCysBGPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MoveCompMoveTypeGroupBox)).EndInit();
            this.MoveCompMoveTypeGroupBox.ResumeLayout(false);
            this.MoveCompMoveTypeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moveTypeTabCtrl)).EndInit();
            this.moveTypeTabCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.referenceComboBox)).EndInit();
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.CSysHeaderLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).EndInit();
            this.drarinixTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
	}
}
