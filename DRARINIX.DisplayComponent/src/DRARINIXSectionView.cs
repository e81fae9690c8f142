/*
 * Provides a panel that floats over the 3D display and places a section (clip) plane. The plane
 * sits on one of the three principal planes through the model's bounding box, or on a picked
 * planar face or PMI symbol, and the user can shift it by an offset, tilt it with two sliders,
 * flip it or drag its arrow. Every change ends in TransformPlane, which rebuilds the plane
 * rectangle, the cap corners and the plane equation in the shared ClipPlane m_ClipInfo and then
 * raises m_EvntSecVwUpdateSectVwData so subscribers redraw. The constructor must measure the
 * bounding box before the combo box's first selection fires. Pick handlers stay attached to the
 * display's Picking operation until End or the retain button removes them, and the spin control's
 * offsets are in display units, divided by ConvFactor to get model units.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using UnifiedInterop;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;

using DRARINIX.LorlaLio;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.OpenGL;
using DRARINIX.MelveTor;
using Pair = System.Web.UI.Pair;


namespace DRARINIX.DisplayComponent
{
	public class DRARINIXSectionView:System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		public Infragistics.Win.Misc.UltraGroupBox backgroundGroupbox;
		public UltraButton Ok;
		public UltraButton Cancel;
		private DRARINIX.LorlaLio.DRARINIXGroupBox insertToGroupBox;
		private DRARINIX.LorlaLio.DRARINIXComboBox drarinixSectionPlaneComboBox;
		private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox1;
		private DRARINIX.LorlaLio.DRARINIXNumericSpinControl drarinixNumericSpinControl1;
		private DRARINIX.LorlaLio.DRARINIXButton drarinixFlipCheckButton;
		private DRARINIX.LorlaLio.DRARINIXSliderWithEdit drarinixSectionviewRotaxis2trackBar;
		private DRARINIX.LorlaLio.DRARINIXSliderWithEdit drarinixSectionviewRotaxis1trackBar;
		private DRARINIX.LorlaLio.DRARINIXToolTip toolTip;
		private DRARINIX.LorlaLio.DRARINIXLabel SectionViewHeaderLabel;
		public DRARINIX.LorlaLio.DRARINIXButton cancelButton;
		public DRARINIX.LorlaLio.DRARINIXButton okButton;
		private Panel panelContainer;
		private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _panelContainer_Toolbars_Dock_Area_Bottom;
        protected UltraToolbarsManager SectionViewToolBarManager;
        private ToolBase sectionViewTool;
		/// <summary>
		/// Panel position inside the display control, worked out by RePositionSectionView from the
		/// tool that opened the panel.
		/// </summary>
		private Point m_SectionLoc ;
		protected double m_NonManiFoldEdgePerimeter;
		/// <summary>
		/// Plane equation a, b, c, d, written by FindClipPlaneDef and copied into
		/// m_ClipInfo.m_Coefficent by UpDateSeconPlaneInfo. End sets it to null, so no plane can be
		/// transformed after End.
		/// </summary>
		private double[] m_ClipPlaneDef = new double[4];
		/// <summary>
		/// These four corners are the drawn section rectangle. ComputeSectionPlaneBoundaryParams
		/// writes them, and ComputeGLCapPlaneParams then copies them into the m_ClipPlan* corners
		/// of m_ClipInfo.
		/// </summary>
		protected double[] m_SecPlanTopleft = new double[3];
		private double[] m_SecPlanDownleft = new double[3];
		protected double[] m_SecPlanTopRight = new double[3];
		private double[] m_SecplanDownRight = new double[3];
		private double[] m_dPlaneCenter =new double[3];
		/// <summary>
		/// The picked face's centre, normal and reference direction, already in model space. Only
		/// SELECT mode reads them, in ResetPalne, ExtractInfoFromSelectedFace and
		/// ComputePlaneWidth.
		/// </summary>
		protected double[] m_dFaceCenter = new double[3];
		protected double[] m_dFaceNormal = new double[3];
		protected double[] m_dFaceRefDir = new double[3];
		/// <summary>
		/// This one instance is handed to every update subscriber, so they see each later change
		/// without being sent a new object.
		/// </summary>
		public ClipPlane m_ClipInfo = new ClipPlane();
		/// <summary>
		/// Model-to-display factor. The starting 1000 is replaced from the document in the
		/// constructor, before any offset is converted.
		/// </summary>
		private double ConvFactor =1000;
		/// <summary>
		/// Box side lengths and diagonal from GetboundingBoxLength. A zero side has already been
		/// replaced by a quarter of the longest side.
		/// </summary>
		private double m_BoxXLen, m_BoxyLen, m_BoxzLen, m_BoxDiagnol;

		protected string m_SecInfo;
		protected OpenGlDisplayControl m_dispCtrl;
		/// <summary>
		/// Box centre, built from the corrected side lengths, so a flat side is centred on a
		/// quarter of the longest side.
		/// </summary>
		private double[] m_BBCenter =new double[3];
		/// <summary>
		/// True only while a slider scroll drives TransformPlane. It keeps the point on a principal
		/// plane where it is while the plane turns.
		/// </summary>
		private bool m_bIsRotation ;
		/// <summary>
		/// Mouse point at the moment the arrow was picked. Every drag movement is measured from it.
		/// </summary>
		private double[] startPoint_2D = new double[3];
		/// <summary>
		/// Plane normal projected onto the screen X/Y axes and normalised, so a drag can be read as
		/// a length along it.
		/// </summary>
		private double[] projNormal = new double[3];
		/// <summary>
		/// Screen axes in model space, filled by GlUtility.GetCurrentTransformation when the arrow
		/// is picked.
		/// </summary>
		private double[] screenX = new double[3];
		private double[] screenY = new double[3];
		private double[] screenZ = new double[3];
		/// <summary>
		/// Set by an arrow pick and cleared by every other pick. Mouse moves change the offset only
		/// while it is true.
		/// </summary>
		protected bool isArrowPicked = false;
		/// <summary>
		/// Clip-space units per pixel horizontally and vertically, signed by the flip state,
		/// computed once per arrow pick.
		/// </summary>
		private double xRatio;
		private double yRatio;
		/// <summary>
		/// Offset field value at arrow-pick time, in display units, that each drag adds to.
		/// </summary>
		private double existingOffset;

		/// <summary>
		/// Designer constructor. It sets no display control, so m_dispCtrl stays null and the plane
		/// methods cannot run on this instance.
		/// </summary>
		public DRARINIXSectionView()
		{
			InitializeComponent();
		}

		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Detaching from the display control and dropping references happen before the
			// components are disposed.
			if (this.Parent != null)
			{
				this.Parent = null;
				m_dispCtrl = null;
                this.sectionViewTool = null;
			}

			// components owns the toolbar manager, which InitializeComponent creates with this
			// container, so disposing it also releases the toolbar.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXSectionView));
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Flip", Infragistics.Win.ToolTipImage.Default, null, DefaultableBoolean.Default);
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("SectionView");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Plane", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Body", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Outline", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Cap", "");
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("SectionViewCapColor");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Section Info", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Create Section");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Cap", "");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Outline", "");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool2 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("SectionViewCapColor");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Plane", "");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Create Section");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Section Info", "");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Body", "");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo4 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Clear Section", Infragistics.Win.ToolTipImage.Default, null, DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo5 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Retain Section", Infragistics.Win.ToolTipImage.Default, null, DefaultableBoolean.Default);
            this.Ok = new Infragistics.Win.Misc.UltraButton();
            this.Cancel = new Infragistics.Win.Misc.UltraButton();
            this.backgroundGroupbox = new Infragistics.Win.Misc.UltraGroupBox();
            this.drarinixSectionviewRotaxis2trackBar = new DRARINIX.LorlaLio.DRARINIXSliderWithEdit();
            this.drarinixSectionviewRotaxis1trackBar = new DRARINIX.LorlaLio.DRARINIXSliderWithEdit();
            this.drarinixGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixNumericSpinControl1 = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.insertToGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixFlipCheckButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixSectionPlaneComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.SectionViewToolBarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.panelContainer = new System.Windows.Forms.Panel();
            this._panelContainer_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panelContainer_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.SectionViewHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.cancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.okButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.toolTip = new DRARINIX.LorlaLio.DRARINIXToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundGroupbox)).BeginInit();
            this.backgroundGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            this.drarinixGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insertToGroupBox)).BeginInit();
            this.insertToGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSectionPlaneComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SectionViewToolBarManager)).BeginInit();
            this.panelContainer.SuspendLayout();
            this.SectionViewHeaderLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-9896, 1);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(14, 17);
            this.Ok.TabIndex = 0;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-7666, 2);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(14, 17);
            this.Cancel.TabIndex = 1;
            this.Cancel.Visible = false;
            // 
            // backgroundGroupbox
            // 
            this.backgroundGroupbox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSoft;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            this.backgroundGroupbox.ContentAreaAppearance = appearance1;
            this.backgroundGroupbox.Controls.Add(this.drarinixSectionviewRotaxis2trackBar);
            this.backgroundGroupbox.Controls.Add(this.drarinixSectionviewRotaxis1trackBar);
            this.backgroundGroupbox.Controls.Add(this.drarinixGroupBox1);
            this.backgroundGroupbox.Controls.Add(this.insertToGroupBox);
            this.backgroundGroupbox.Controls.Add(this.Ok);
            this.backgroundGroupbox.Controls.Add(this.Cancel);
            this.backgroundGroupbox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.backgroundGroupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundGroupbox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance2.FontData.BoldAsString = "True";
            this.backgroundGroupbox.HeaderAppearance = appearance2;
            this.backgroundGroupbox.Location = new System.Drawing.Point(0, 30);
            this.backgroundGroupbox.Name = "backgroundGroupbox";
            this.backgroundGroupbox.Size = new System.Drawing.Size(221, 129);
            this.backgroundGroupbox.TabIndex = 0;
            this.backgroundGroupbox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // drarinixSectionviewRotaxis2trackBar
            // 
            this.drarinixSectionviewRotaxis2trackBar.AutoSize = true;
            this.drarinixSectionviewRotaxis2trackBar.BackColor = System.Drawing.Color.Transparent;
            this.drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Y]";
            this.drarinixSectionviewRotaxis2trackBar.Location = new System.Drawing.Point(2, 81);
            this.drarinixSectionviewRotaxis2trackBar.Maximum = 90D;
            this.drarinixSectionviewRotaxis2trackBar.Minimum = -90D;
            this.drarinixSectionviewRotaxis2trackBar.Name = "drarinixSectionviewRotaxis2trackBar";
            this.drarinixSectionviewRotaxis2trackBar.Size = new System.Drawing.Size(217, 42);
            this.drarinixSectionviewRotaxis2trackBar.TabIndex = 102;
            this.drarinixSectionviewRotaxis2trackBar.Value = 0D;
            this.drarinixSectionviewRotaxis2trackBar.MouseLeave += new System.EventHandler(this.SectionviewRotaxis2trackBar_MouseLeave);
            this.drarinixSectionviewRotaxis2trackBar.SliderScroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // drarinixSectionviewRotaxis1trackBar
            // 
            this.drarinixSectionviewRotaxis1trackBar.AutoSize = true;
            this.drarinixSectionviewRotaxis1trackBar.BackColor = System.Drawing.Color.Transparent;
            this.drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [X]";
            this.drarinixSectionviewRotaxis1trackBar.Location = new System.Drawing.Point(2, 40);
            this.drarinixSectionviewRotaxis1trackBar.Maximum = 90D;
            this.drarinixSectionviewRotaxis1trackBar.Minimum = -90D;
            this.drarinixSectionviewRotaxis1trackBar.Name = "drarinixSectionviewRotaxis1trackBar";
            this.drarinixSectionviewRotaxis1trackBar.Size = new System.Drawing.Size(217, 42);
            this.drarinixSectionviewRotaxis1trackBar.TabIndex = 101;
            this.drarinixSectionviewRotaxis1trackBar.Value = 0D;
            this.drarinixSectionviewRotaxis1trackBar.MouseLeave += new System.EventHandler(this.SectionviewRotaxis1trackBar_MouseLeave);
            this.drarinixSectionviewRotaxis1trackBar.SliderScroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // drarinixGroupBox1
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox1.Appearance = appearance3;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance4.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox1.ContentAreaAppearance = appearance4;
            this.drarinixGroupBox1.Controls.Add(this.drarinixNumericSpinControl1);
            this.drarinixGroupBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance5;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(115, 0);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(104, 41);
            this.drarinixGroupBox1.TabIndex = 100;
            this.drarinixGroupBox1.Text = "Offset Distance";
            // 
            // drarinixNumericSpinControl1
            // 
            this.drarinixNumericSpinControl1.AngularUnits = DRARINIX.LorlaLio.AngularUnits.DecimalDegrees;
            this.drarinixNumericSpinControl1.AutoSize = true;
            this.drarinixNumericSpinControl1.BackColor = System.Drawing.Color.Transparent;
            this.drarinixNumericSpinControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixNumericSpinControl1.Increment = 0.1D;
            this.drarinixNumericSpinControl1.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixNumericSpinControl1.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Millimeters;
            this.drarinixNumericSpinControl1.Location = new System.Drawing.Point(5, 15);
            this.drarinixNumericSpinControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.drarinixNumericSpinControl1.MaxValue = int.MaxValue;
            this.drarinixNumericSpinControl1.MinValue = int.MinValue;
            this.drarinixNumericSpinControl1.Name = "drarinixNumericSpinControl1";
            this.drarinixNumericSpinControl1.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.OfficeXPLunaNoBorders;
            this.drarinixNumericSpinControl1.PrecessionValue = 3;
            this.drarinixNumericSpinControl1.Size = new System.Drawing.Size(94, 23);
            this.drarinixNumericSpinControl1.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Never;
            this.drarinixNumericSpinControl1.TabIndex = 3;
            this.drarinixNumericSpinControl1.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
            this.drarinixNumericSpinControl1.Value = 0;
            // 
            // insertToGroupBox
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BackColor2 = System.Drawing.Color.Transparent;
            this.insertToGroupBox.Appearance = appearance6;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance7.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.insertToGroupBox.ContentAreaAppearance = appearance7;
            this.insertToGroupBox.Controls.Add(this.drarinixFlipCheckButton);
            this.insertToGroupBox.Controls.Add(this.drarinixSectionPlaneComboBox);
            this.insertToGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.insertToGroupBox.HeaderAppearance = appearance8;
            this.insertToGroupBox.Location = new System.Drawing.Point(2, 0);
            this.insertToGroupBox.Name = "insertToGroupBox";
            this.insertToGroupBox.Size = new System.Drawing.Size(111, 41);
            this.insertToGroupBox.TabIndex = 99;
            this.insertToGroupBox.Text = "Section Plane";
            // 
            // drarinixFlipCheckButton
            // 
            appearance9.BackColor = System.Drawing.Color.LightGray;
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.GlassRight50;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.Image = ((object)(resources.GetObject("appearance7.Image")));
            appearance9.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance9.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance9.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance9.TextVAlignAsString = "Middle";
            this.drarinixFlipCheckButton.Appearance = appearance9;
            this.drarinixFlipCheckButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.drarinixFlipCheckButton.Location = new System.Drawing.Point(83, 15);
            this.drarinixFlipCheckButton.Name = "drarinixFlipCheckButton";
            this.drarinixFlipCheckButton.ShowFocusRect = false;
            this.drarinixFlipCheckButton.ShowOutline = false;
            this.drarinixFlipCheckButton.Size = new System.Drawing.Size(23, 21);
            this.drarinixFlipCheckButton.TabIndex = 4;
            ultraToolTipInfo3.ToolTipText = "Flip";
            this.toolTip.SetUltraToolTip(this.drarinixFlipCheckButton, ultraToolTipInfo3);
            this.drarinixFlipCheckButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixFlipCheckButton.Click += new System.EventHandler(this.drarinixFlipCheckButton_Click);
            // 
            // drarinixSectionPlaneComboBox
            // 
            this.drarinixSectionPlaneComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.OfficeXPLunaNoBorders;
            this.drarinixSectionPlaneComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.drarinixSectionPlaneComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem1.DataValue = "ValueListItem0";
            valueListItem1.DisplayText = "XY - Plane";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "YZ - Plane";
            valueListItem3.DataValue = "ValueListItem2";
            valueListItem3.DisplayText = "ZX - Plane";
            valueListItem4.DataValue = "ValueListItem3";
            valueListItem4.DisplayText = "Select";
            this.drarinixSectionPlaneComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4});
            this.drarinixSectionPlaneComboBox.Location = new System.Drawing.Point(5, 15);
            this.drarinixSectionPlaneComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixSectionPlaneComboBox.Name = "drarinixSectionPlaneComboBox";
            this.drarinixSectionPlaneComboBox.NullText = "XY-Plane";
            this.drarinixSectionPlaneComboBox.Size = new System.Drawing.Size(75, 21);
            this.drarinixSectionPlaneComboBox.TabIndex = 0;
            this.drarinixSectionPlaneComboBox.ValueChanged += new System.EventHandler(this.drarinixSectionPlaneComboBox_ValueChanged);
            // 
            // SectionViewToolBarManager
            // 
            appearance10.BackColor = System.Drawing.Color.White;
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.GlassRight37;
            this.SectionViewToolBarManager.Appearance = appearance10;
            this.SectionViewToolBarManager.DesignerFlags = 0;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.SectionViewToolBarManager.DockAreaAppearance = appearance11;
            this.SectionViewToolBarManager.DockWithinContainer = this.panelContainer;
            this.SectionViewToolBarManager.ImageSizeSmall = new System.Drawing.Size(20, 20);
            this.SectionViewToolBarManager.LockToolbars = true;
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.SectionViewToolBarManager.MenuSettings.IconAreaAppearance = appearance12;
            this.SectionViewToolBarManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.SectionViewToolBarManager.ShowFullMenusDelay = 500;
            this.SectionViewToolBarManager.ShowQuickCustomizeButton = false;
            this.SectionViewToolBarManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Plain;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.IsStockToolbar = false;
            ultraToolbar1.Text = "SectionView";
            stateButtonTool1.Checked = true;
            stateButtonTool3.InstanceProps.IsFirstInGroup = true;
            stateButtonTool5.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            popupColorPickerTool1,
            stateButtonTool5,
            buttonTool1});
            this.SectionViewToolBarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.SectionViewToolBarManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            appearance13.BorderColor = System.Drawing.Color.Transparent;
            this.SectionViewToolBarManager.ToolbarSettings.Appearance = appearance13;
            this.SectionViewToolBarManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.RoundedSoft;
            this.SectionViewToolBarManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            appearance14.BackColor = System.Drawing.Color.Silver;
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
            this.SectionViewToolBarManager.ToolbarSettings.HotTrackAppearance = appearance14;
            this.SectionViewToolBarManager.ToolbarSettings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            appearance15.Image = ((object)(resources.GetObject("appearance13.Image")));
            stateButtonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            stateButtonTool6.SharedPropsInternal.Caption = "Show &Cap";
            appearance16.Image = ((object)(resources.GetObject("appearance14.Image")));
            stateButtonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            stateButtonTool7.SharedPropsInternal.Caption = "Show &Outline";
            popupColorPickerTool2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            popupColorPickerTool2.SharedPropsInternal.Caption = "Cap Color";
            popupColorPickerTool2.SharedPropsInternal.Enabled = false;
            popupColorPickerTool2.ShowAutomaticColor = false;
            stateButtonTool8.Checked = true;
            appearance17.Image = ((object)(resources.GetObject("appearance15.Image")));
            stateButtonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            stateButtonTool8.SharedPropsInternal.Caption = "Hide Section &Plane";
            appearance18.Image = ((object)(resources.GetObject("appearance16.Image")));
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            buttonTool2.SharedPropsInternal.Caption = "Create Section";
            appearance19.Image = ((object)(resources.GetObject("appearance17.Image")));
            stateButtonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            stateButtonTool9.SharedPropsInternal.Caption = "Section Info";
            appearance20.Image = ((object)(resources.GetObject("appearance18.Image")));
            stateButtonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            stateButtonTool10.SharedPropsInternal.Caption = "Hide Body";
            stateButtonTool10.SharedPropsInternal.Enabled = false;
            this.SectionViewToolBarManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool6,
            stateButtonTool7,
            popupColorPickerTool2,
            stateButtonTool8,
            buttonTool2,
            stateButtonTool9,
            stateButtonTool10});
            this.SectionViewToolBarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.sectionViewTBManager_ToolClick);
            this.SectionViewToolBarManager.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.sectionViewTBManager_ToolValueChanged);
            // 
            // panelContainer
            // 
            this.panelContainer.BackColor = System.Drawing.Color.Transparent;
            this.panelContainer.Controls.Add(this.backgroundGroupbox);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Left);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Right);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Top);
            this.panelContainer.Controls.Add(this._panelContainer_Toolbars_Dock_Area_Bottom);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 19);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(221, 159);
            this.panelContainer.TabIndex = 112;
            // 
            // _panelContainer_Toolbars_Dock_Area_Left
            // 
            this._panelContainer_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.White;
            this._panelContainer_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._panelContainer_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 30);
            this._panelContainer_Toolbars_Dock_Area_Left.Name = "_panelContainer_Toolbars_Dock_Area_Left";
            this._panelContainer_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 129);
            this._panelContainer_Toolbars_Dock_Area_Left.ToolbarsManager = this.SectionViewToolBarManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Right
            // 
            this._panelContainer_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.White;
            this._panelContainer_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._panelContainer_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(221, 30);
            this._panelContainer_Toolbars_Dock_Area_Right.Name = "_panelContainer_Toolbars_Dock_Area_Right";
            this._panelContainer_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 129);
            this._panelContainer_Toolbars_Dock_Area_Right.ToolbarsManager = this.SectionViewToolBarManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Top
            // 
            this._panelContainer_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.White;
            this._panelContainer_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._panelContainer_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._panelContainer_Toolbars_Dock_Area_Top.Name = "_panelContainer_Toolbars_Dock_Area_Top";
            this._panelContainer_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(221, 30);
            this._panelContainer_Toolbars_Dock_Area_Top.ToolbarsManager = this.SectionViewToolBarManager;
            // 
            // _panelContainer_Toolbars_Dock_Area_Bottom
            // 
            this._panelContainer_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panelContainer_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.White;
            this._panelContainer_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._panelContainer_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panelContainer_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 159);
            this._panelContainer_Toolbars_Dock_Area_Bottom.Name = "_panelContainer_Toolbars_Dock_Area_Bottom";
            this._panelContainer_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(221, 0);
            this._panelContainer_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.SectionViewToolBarManager;
            // 
            // SectionViewHeaderLabel
            // 
            appearance21.BackColor = System.Drawing.Color.LightGray;
            appearance21.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance21.TextHAlignAsString = "Left";
            appearance21.TextVAlignAsString = "Middle";
            this.SectionViewHeaderLabel.Appearance = appearance21;
            this.SectionViewHeaderLabel.Controls.Add(this.cancelButton);
            this.SectionViewHeaderLabel.Controls.Add(this.okButton);
            this.SectionViewHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SectionViewHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SectionViewHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.SectionViewHeaderLabel.Name = "SectionViewHeaderLabel";
            this.SectionViewHeaderLabel.Size = new System.Drawing.Size(221, 19);
            this.SectionViewHeaderLabel.TabIndex = 113;
            this.SectionViewHeaderLabel.Text = "Section View";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BorderColor = System.Drawing.Color.Transparent;
            appearance22.Image = ((object)(resources.GetObject("appearance20.Image")));
            this.cancelButton.Appearance = appearance22;
            this.cancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            appearance23.BorderColor = System.Drawing.Color.Transparent;
            this.cancelButton.HotTrackAppearance = appearance23;
            this.cancelButton.Location = new System.Drawing.Point(205, 1);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.ShowFocusRect = false;
            this.cancelButton.ShowOutline = false;
            this.cancelButton.Size = new System.Drawing.Size(16, 16);
            this.cancelButton.TabIndex = 64;
            this.cancelButton.TabStop = false;
            ultraToolTipInfo4.ToolTipText = "Clear Section";
            this.toolTip.SetUltraToolTip(this.cancelButton, ultraToolTipInfo4);
            this.cancelButton.UseAppStyling = false;
            this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            appearance24.BackColor = System.Drawing.Color.Transparent;
            appearance24.BorderColor = System.Drawing.Color.Transparent;
            appearance24.Image = ((object)(resources.GetObject("appearance22.Image")));
            appearance24.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance24.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.okButton.Appearance = appearance24;
            this.okButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            appearance25.BorderColor = System.Drawing.Color.Transparent;
            this.okButton.HotTrackAppearance = appearance25;
            this.okButton.ImageSize = new System.Drawing.Size(12, 12);
            this.okButton.Location = new System.Drawing.Point(185, 1);
            this.okButton.Name = "okButton";
            this.okButton.ShowFocusRect = false;
            this.okButton.ShowOutline = false;
            this.okButton.Size = new System.Drawing.Size(16, 16);
            this.okButton.TabIndex = 113;
            this.okButton.TabStop = false;
            ultraToolTipInfo5.ToolTipText = "Retain Section";
            this.toolTip.SetUltraToolTip(this.okButton, ultraToolTipInfo5);
            this.okButton.UseAppStyling = false;
            this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.okButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // toolTip
            //
            this.toolTip.ContainingControl = this;
            this.toolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;
            this.toolTip.InitialDelay = 100;
            // 
            // SectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.SectionViewHeaderLabel);
            this.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DRARINIXSectionView";
            this.Size = new System.Drawing.Size(221, 178);
            ((System.ComponentModel.ISupportInitialize)(this.backgroundGroupbox)).EndInit();
            this.backgroundGroupbox.ResumeLayout(false);
            this.backgroundGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            this.drarinixGroupBox1.ResumeLayout(false);
            this.drarinixGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insertToGroupBox)).EndInit();
            this.insertToGroupBox.ResumeLayout(false);
            this.insertToGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSectionPlaneComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SectionViewToolBarManager)).EndInit();
            this.panelContainer.ResumeLayout(false);
            this.SectionViewHeaderLabel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region " Constructor and Destructor "
		
		//Used to open the sectionview 
		public DRARINIXSectionView(OpenGlDisplayControl disp, bool IsAssemblyDoc, bool isTesselationDoc, ToolBase tool)
		{
			InitializeComponent();

			// The display control must not be null. The constructor reads its document, bounding
			// box and picking list straight away.
			m_dispCtrl = disp;
			m_SectionLoc = new Point();
			// Tessellated documents pick faces, and outline and section creation are not offered
			// for them.
			if (isTesselationDoc)
			{
				// Face picking makes pick events carry face indexes, which the validate and pick
				// handlers need to find planar faces.
				m_dispCtrl.PICK_TYPE = GlUtility.PICK_POSITION.FACE;

				this.SectionViewToolBarManager.Tools["Show Outline"].SharedProps.Enabled = false;
				this.SectionViewToolBarManager.Tools["Create Section"].SharedProps.Visible = false;
				this.SectionViewToolBarManager.Tools["Section Info"].SharedProps.Visible = false;
			}

            // The tool's bounds place the panel in RePositionSectionView. With a null tool the
            // panel keeps its default location.
            this.sectionViewTool = tool;

			//Scale the font for the current DPI setting
			double scale = (this.CreateGraphics().DpiX/96);
			// The point size is multiplied by DpiX/96. Example: a 120 DPI screen gives scale 1.25
			// and a 9.75-point font.
			this.Font = new Font("Arial", (float)(7.8 * scale), FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));

			this.Ok.Visible = false;
			
			this.drarinixNumericSpinControl1.UnitType = UnitType.Linear;
			// This unit only lasts until the switch below, which sets the unit from the document.
			this.drarinixNumericSpinControl1.LinearUnits = LinearUnits.DecimalInches;

			// A double numeric type is needed because the code casts the editor's Value to double
			// everywhere.
			this.drarinixNumericSpinControl1.ultraNumericEditor1.NumericType = NumericType.Double;
			this.drarinixNumericSpinControl1.ultraNumericEditor1.PromptChar = ' ';
			// This subscription is what links the offset field to DoOffset. It is made before the
			// combo selection below, so the first plane setup goes through it.
			this.drarinixNumericSpinControl1.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.drarinixPlaneOffset_ValueChanged);

			// Unit, spin step and input mask follow the document's display unit. A unit not listed
			// gets DecimalInches with a step of 1.
			switch(m_dispCtrl.CADDOCUMENT.GetDocumentDisplayUnit())
			{
				case CCEUNITS.INCHES:
					this.drarinixNumericSpinControl1.LinearUnits = LinearUnits.Inches;
					this.drarinixNumericSpinControl1.Increment = 0.1;
					this.drarinixNumericSpinControl1.ultraNumericEditor1.MaskInput = "nnnnn.nn";
					break;
				case CCEUNITS.MILLIMETERS:
					this.drarinixNumericSpinControl1.LinearUnits = LinearUnits.Millimeters;
					this.drarinixNumericSpinControl1.Increment = 0.05;
					this.drarinixNumericSpinControl1.ultraNumericEditor1.MaskInput = "nnnnn.nn";
					break;
				case CCEUNITS.METERS:
					this.drarinixNumericSpinControl1.LinearUnits = LinearUnits.Meters;
					this.drarinixNumericSpinControl1.Increment = 0.001;
					// Metres get three decimals in the mask to match the finer 0.001 step.
					this.drarinixNumericSpinControl1.ultraNumericEditor1.MaskInput = "nnnnn.nnn";
					break;
				default:
					this.drarinixNumericSpinControl1.LinearUnits = LinearUnits.DecimalInches;
					this.drarinixNumericSpinControl1.Increment = 1;
					this.drarinixNumericSpinControl1.ultraNumericEditor1.MaskInput = "nnnnn.nn";
					break;

			}
			// Model-to-display factor, used by every offset conversion in this class.
			ConvFactor = m_dispCtrl.CADDOCUMENT.GetDisplayConverFactor();

			// The box lengths are needed before any plane is placed.
			GetboundingBoxLength(ref m_BoxXLen,ref m_BoxyLen,ref m_BoxzLen);
			// Plane drawing starts on, matching the Show Plane tool that the designer creates
			// checked.
			m_ClipInfo.m_bNeedClipPlane = true;

			// Selecting index 0 raises ValueChanged and sets up the XY plane. The box lengths must
			// already be computed by the line above.
			this.drarinixSectionPlaneComboBox.SelectedIndex = 0;			

			// Pick handlers are attached only after the first plane exists, so an early pick has a
			// plane and a normal to work with.
			SetUpForPicking();

			// RePositionSectionView reads the panel's Size, which InitializeComponent has already
			// set.
			RePositionSectionView();

            // Parenting to the display control makes the panel float over the 3D view, at the
            // location set by RePositionSectionView.
            this.Parent = m_dispCtrl;
		}		


		#endregion

		#region "Event raise declarations"

		/// <summary>
		/// Add and remove are synchronized so that handler lists are not changed concurrently.
		/// </summary>
		public delegate void DelgatCloseSectionView();
		/// <summary>
		/// Subscribers to the close event. cancelButton_Click is the only place that invokes them.
		/// </summary>
		private DelgatCloseSectionView d;
		public event DelgatCloseSectionView m_EvntSecVwCloseSectView 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				d += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				d -= value;
			}
		}


		public delegate void DelgatUpdateSectionViewData(ClipPlane planeInfo );
		/// <summary>
		/// Subscribers to the update event. UpdateSectionView invokes them with m_ClipInfo after
		/// every plane or toolbar change.
		/// </summary>
		private DelgatUpdateSectionViewData f;
		public event DelgatUpdateSectionViewData m_EvntSecVwUpdateSectVwData 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				f += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				f -= value;
			}
		}

		#endregion

		#region "Public properties"
		/// <summary>
		/// The display this panel draws into. It is null after Dispose runs while the panel is
		/// still parented.
		/// </summary>
		public OpenGlDisplayControl DISPCONTROL
		{
			get
			{
				return m_dispCtrl;
			}
		}

		#endregion

		#region " Protected Methods "

		/// <summary>
		/// Each call adds one more set of handlers. End and okButton_Click remove exactly one set.
		/// </summary>
		protected void SetUpForPicking()
		{
			//Set up for picking
			Picking pickObj = null;
			if (m_dispCtrl != null)
				pickObj = m_dispCtrl.m_OperationObjList[ DRARINIXOperations.Picking ] as Picking;
			if (pickObj != null)
			{
				pickObj.eventpicked += new OnPickSelected(this.pickObj_eventpicked);
				pickObj.eventPickedValidate += new OnPickValidate(this.pickObj_eventPickedValidate);
				pickObj.eventpickmousemove += new OnPickMouseMove(this.pickObj_eventpickMouseMove);
			}
		}

		/// <summary>
		/// In SELECT mode this runs before a pick is accepted and narrows the candidates to what
		/// can define a plane.
		/// </summary>
		protected virtual void pickObj_eventPickedValidate(ref ArrayList pickedents)
		{
			//for Tesselation Pick
			//	Make sure they are planar faces
			//	Trim the face list
			//High Lighting will be done by the pickObj Class
			if (m_ClipInfo.m_PlaneType != ClipPlane.PlaneType.SELECT )
				return;

			ArrayList trueFaces = new ArrayList();

			if (pickedents != null)
			{
				for (int pickCount = 0; pickCount < pickedents.Count; pickCount++)
				{
					// Each entry pairs a face index (First) with the tree node (Second) it belongs
					// to.
					Pair pickedEntity = (Pair)pickedents[pickCount];
					// Nodes of any other type match no case below and are dropped when the list is
					// rebuilt.
					NODETYPE nodeType = ((pickedEntity.Second)as DRARINIXTreeNode).GetNodeType();
					int faceIndex = (int)pickedEntity.First;

					//if it's the PMI, just let it thru
					switch (nodeType)
					{
						case NODETYPE.PMI:
							ESDATASUBTYPE pmiSubType = ((pickedEntity.Second)as PMIItemNode).GetEsDataSubType();
							// Only these two PMI subtypes are kept; every other PMI is dropped
							// from the pick.
							if (pmiSubType != ESDATASUBTYPE.Pt13dirGdtSym && pmiSubType != ESDATASUBTYPE.SectionArrow)
								continue;
							trueFaces.Add(pickedents[pickCount]);
							break;

						case NODETYPE.TESSELATION:
							TesselationItemNode node = ((pickedEntity.Second) as DRARINIXTreeNode) as TesselationItemNode;
							// A tessellation entry survives only if its index is a face, the
							// geometry is a face and that face is a plane.
							if (node.isFace(faceIndex))
							{
								ITessGeometry geom = node.GetShapeData(faceIndex);
								if (geom != null && geom.GetTessGeometryType() == TESSGEOMETRYTYPE.FACE)
								{
									ESTesselationFace face = (ESTesselationFace)geom;
									if (face.GetFaceType(node) == TESSFACETYPE.PLANE)
									{
										trueFaces.Add(pickedents[pickCount]);
									}
								}
							}
							break;

					}
				}
				// The caller's list is filtered in place. Only planar faces and the allowed PMI
				// survive, and outside SELECT mode the list is left untouched.
				pickedents.Clear();
				pickedents.AddRange((ArrayList)trueFaces.Clone());
			}
		}

		/// <summary>
		/// Only the first picked item is used, and the method returns false on every path.
		/// </summary>
		protected virtual bool pickObj_eventpicked(PickEventArgs e)
		{
			// Cleared on every pick so that a mouse move only drags after an arrow pick.
			isArrowPicked = false;
			ArrayList pckList = e.PsIDs;
			if (pckList == null)
				return false;

			int arrCount = pckList.Count;

			if (arrCount <= 0)
				return false;
			// The entry is assumed to be a Pair of face index and tree node, the same shape that
			// pickObj_eventPickedValidate filters.
			Pair pickItem = pckList[0] as Pair;
			int selFaceIndex = (int)pickItem.First;
			DRARINIXTreeNode sel_node = pickItem.Second as DRARINIXTreeNode;
			NODETYPE ntype = sel_node.GetNodeType();

			if (ntype == NODETYPE.PMI)
			{
				PMIItemNode node = sel_node as PMIItemNode;
				ESDATASUBTYPE data_subtype = node.GetEsDataSubType();

				//check if the selected PMI is arrow
				isArrowPicked = data_subtype == ESDATASUBTYPE.SectionArrow ? true : false;
				if (isArrowPicked)
				{
					// The 2D mouse point becomes the drag origin for pickObj_eventpickMouseMove.
					this.SectionArrowPickData(e.Mouse2DPoint);
					// An arrow pick only starts a drag and never redefines the plane.
					return false;
				}
			}

			// For the principal planes, picking anything other than the arrow is ignored.
			if (m_ClipInfo.m_PlaneType != ClipPlane.PlaneType.SELECT )
				return false;

			// Any other node type, or a tessellation face that is not planar, leaves the previous
			// face data in place, and the plane is rebuilt from that.
			switch (ntype)
			{
				case NODETYPE.PMI:
					PMIItemNode pmiNode = sel_node as PMIItemNode;
					// A PMI supplies its own location, normal and reference direction. Unlike a
					// face axis, its normal is used without reversal.
					m_dFaceCenter = pmiNode.GetLocation();
					m_dFaceNormal = pmiNode.GetNormal();
					m_dFaceRefDir = pmiNode.GetRefDirection();
					break;
				case NODETYPE.TESSELATION:
					TesselationItemNode tessNode = sel_node as TesselationItemNode;
					// An index that is not a face returns before the plane or the sliders are
					// touched.
					if (!tessNode.isFace(selFaceIndex))
						return false;
					ITessGeometry geom = tessNode.GetShapeData(selFaceIndex);
					if (geom != null && geom.GetTessGeometryType() == TESSGEOMETRYTYPE.FACE)
					{
						ESTesselationFace face = (ESTesselationFace)geom;
						if (face.IsPlanar(tessNode))
						{
							//We got a face :)
							m_dFaceNormal = face.GetFaceData(tessNode).axis;
							// The plane normal is the reverse of the face axis.
							m_dFaceNormal[0]*=-1;
							m_dFaceNormal[1]*=-1;
							m_dFaceNormal[2]*=-1;
							// The plane passes through the clicked 3D point rather than a computed
							// face centre.
							m_dFaceCenter = (double[])e.Mouse3DPoint.Clone();
							// The reference direction is chosen by the face itself and gives the
							// plane's first in-plane axis.
							face.ArbitraryRefDir(ref m_dFaceRefDir);
						}
					}
					break;
			}
			
			//Do some transformation stuff
			DRARINIX.MathUtil.Vector.Normalize(ref m_dFaceNormal);
			DRARINIX.MathUtil.Vector.Normalize(ref m_dFaceRefDir);
			// Face data is local to its file node. The cumulative transform moves the normal,
			// reference direction and centre into model space before any use.
			if (sel_node.Parent is FileItemNode)
			{
				double[,] transformMat = (sel_node.Parent as FileItemNode).GetTransformation_Cum(); 
                DRARINIX.MathUtil.EsTransfMatrix transform = new DRARINIX.MathUtil.EsTransfMatrix( transformMat );
				// An identity transform is skipped, since it would leave the three vectors as they
				// are.
				if (!transform.ISIDENTITY)
				{
                    DRARINIX.MathUtil.EsVector dRef = new DRARINIX.MathUtil.EsVector(m_dFaceRefDir);
                    DRARINIX.MathUtil.EsVector dNorm = new DRARINIX.MathUtil.EsVector(m_dFaceNormal);
                    DRARINIX.MathUtil.EsPoint dCent = new DRARINIX.MathUtil.EsPoint(m_dFaceCenter);
					
					dRef = transform.Transform(dRef);
					dNorm = transform.Transform(dNorm);
					dCent = transform.Transform(dCent);

					m_dFaceRefDir = dRef.coord;
					m_dFaceNormal = dNorm.coord;
					m_dFaceCenter = dCent.coord;

                    dRef = null; dNorm = null; dCent = null;
				}
                transform = null; transformMat = null;
			}


			// A face pick resets the sliders and starts the plane on the face itself, at offset 0.
			double offset = 0;
			// ResetPalne zeroes both sliders and the offset field and copies the face normal into
			// m_ClipInfo. Setting the offset field to 0 may already run DoOffset through
			// ValueChanged.
			this.ResetPalne(offset) ;

			// The sliders are zero at this point, so both angles are 90 and TransformPlane applies
			// no rotation.
			m_bIsRotation = false;
			double FirstAngle = 0, SecondAngle = 0;
			// The sliders run from -90 to 90 and are stored as 90 + value. TransformPlane rotates
			// by 90 - angle, which is the negated slider value. Example: slider 30 gives angle 120
			// and a rotation of -30.
			FirstAngle = (90 + this.drarinixSectionviewRotaxis1trackBar.Value);
			SecondAngle = (90 + this.drarinixSectionviewRotaxis2trackBar.Value);
			TransformPlane(offset,FirstAngle,SecondAngle);

			// The picked item is removed from the selection once it has defined the plane.
			if (this.m_dispCtrl != null)
				m_dispCtrl.RemoveSelectedEntity(pickItem);

			return false;
		}

		/// <summary>
		/// Sets up a drag of the section arrow: screen axes, the normal's on-screen direction,
		/// pixel scale and the starting offset.
		/// </summary>
		private void SectionArrowPickData(double[] MousePicked3dPoint)
		{
			startPoint_2D = MousePicked3dPoint;

			//Calculate the projected normal on the screen
			int factor = -1;
			// For principal planes the sign is -1 unless flipped, and for a picked face it is +1
			// unless flipped. The sign carries into xRatio and yRatio, so the same drag moves the
			// plane the way the arrow points.
			if (m_ClipInfo.m_PlaneType != ClipPlane.PlaneType.SELECT)
				factor = (this.IsFlipChecked) ? 1: -1;
			else
				factor = (this.IsFlipChecked) ? -1 : 1;

			int[] viewport = new int[4];
			// The viewport's entries 2 and 3 are its width and height in pixels.
			gl.GetIntegerv(gl.VIEWPORT,viewport);
			// Converts a pixel movement into clip-space units, with the sign taken from the flip
			// state. Example: a viewport 800 wide and clipX 2 give 2/800*2 = 0.005 per pixel.
			xRatio = 1 / ((double)viewport[2]) * 2 * DISPCONTROL.CurrentViewPortData.clipX * factor;
			yRatio = 1 / ((double)viewport[3]) * 2 * DISPCONTROL.CurrentViewPortData.clipY * factor;

			// The screen X, Y and Z axes come back expressed in model space, which the projection
			// below needs.
			GlUtility.GetCurrentTransformation(ref screenX,ref screenY,ref screenZ);

			// The plane normal is projected into screen X/Y, so only mouse movement along the
			// arrow's on-screen direction counts toward the offset.
			projNormal[0] = DRARINIX.MathUtil.VectorMath.VectorDot(screenX, m_ClipInfo.m_PlaneNormal);
			projNormal[1] = DRARINIX.MathUtil.VectorMath.VectorDot(screenY, m_ClipInfo.m_PlaneNormal);
			projNormal[2] = 0;
			DRARINIX.MathUtil.Vector.Normalize(ref projNormal);

			// The drag is measured from the offset at pick time, not added to on each move.
			existingOffset =((double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value);

		}

		/// <summary>
		/// Changes the offset only while the left button is held after an arrow pick. It returns
		/// true only when it has set a new offset.
		/// </summary>
		private bool pickObj_eventpickMouseMove(PickEventArgs e)
		{
			if (e.Button == MouseButtons.Left && isArrowPicked)
			{
				//Find out the mouse movement vector
				double[] mouseMovement = new double[3];
				mouseMovement[0] = e.Mouse2DPoint[0] - startPoint_2D[0];
				mouseMovement[1] = e.Mouse2DPoint[1] - startPoint_2D[1];
				mouseMovement[2] = e.Mouse2DPoint[2] - startPoint_2D[2];

				//Project the vector onto the xaxis and yaxis out of the topview to find the x,y movement
				double len_flipFactor = DRARINIX.MathUtil.VectorMath.VectorDot(mouseMovement, projNormal);
				// Converts the on-screen drag back to model directions. ConvFactor puts the result
				// in display units, to match the spin control.
				double xComponent = projNormal[0] * len_flipFactor * xRatio * ConvFactor;
				double yComponent = projNormal[1] * len_flipFactor * yRatio * ConvFactor;

				double[] coordXComponent = new double[3] {xComponent*screenX[0],xComponent*screenX[1],xComponent*screenX[2]};
				double[] coordYComponent = new double[3] {yComponent*screenY[0],yComponent*screenY[1],yComponent*screenY[2]};
				
				//Compare the movement vector with the plane normal to get the signed offset change
				double[] movementVector = DRARINIX.MathUtil.VectorMath.VectorAdd(coordXComponent, coordYComponent);
				double magVector = DRARINIX.MathUtil.VectorMath.VectorMagnitude(movementVector);
				DRARINIX.MathUtil.Vector.Normalize(ref movementVector);
				// Cosine between the plane normal and the model-space movement. Its sign decides
				// whether the offset grows or shrinks.
				double ratio = DRARINIX.MathUtil.VectorMath.VectorDot(m_ClipInfo.m_PlaneNormal, movementVector);
			
				//Set it to the ControlPoint and raise the eventHandler 
				if (ratio <= -0.0000001 || ratio >= 0.0000001)
				{
					// The magnitude along the movement direction is divided by its cosine with the
					// normal to get the offset change. Example: a movement of 2 at ratio 0.5
					// changes the offset by 4.
					drarinixNumericSpinControl1.ultraNumericEditor1.Value = (existingOffset + magVector / ratio);
					return true;
				}
				else 
				{
					
					return false;
				}
			}
			else 
			{
				return false;
			}
		}

		/// <summary>
		/// Builds the clip-plane equation from the current normal and the given point on the plane.
		/// </summary>
		private void FindClipPlaneDef(double[] PlaneLoc)
		{
			m_ClipPlaneDef[0] = m_ClipInfo.m_PlaneNormal[0];
			m_ClipPlaneDef[1] = m_ClipInfo.m_PlaneNormal[1];
			m_ClipPlaneDef[2] = m_ClipInfo.m_PlaneNormal[2];
			//the -0.0001 is to shift the palne 1e-4mm behind the object
			//So we do not see the gaps between the planar faces
			double[] point = new double[3];
			// The offset is divided by ConvFactor, so the small shift is in model units however
			// the document is displayed.
			DRARINIX.MathUtil.Vector.FindEndPoint(PlaneLoc, -0.0001/ConvFactor, m_ClipInfo.m_PlaneNormal, point);
			// Plane equation term d = -(n·p), so that n·x + d = 0 on the plane. Example: n =
			// (0,0,1) and a shifted point with z = 5 give d = -5.
			m_ClipPlaneDef[3] = -1.0*(m_ClipPlaneDef[0] * point[0] + m_ClipPlaneDef[1] * point[1] + m_ClipPlaneDef[2] * point[2]);
			point = null;

		}

		/// <summary>
		/// The offset is in model units and measured from the box minimum along the normal.
		/// Example: for XY with zmin -2 and a box 6 deep, the constructor passes 3, so z = 1.
		/// </summary>
		private void ResetPalne(double offset)
		{
			this.drarinixSectionviewRotaxis1trackBar.Value =0.0;
			this.drarinixSectionviewRotaxis2trackBar.Value =0.0;

			Box3D box = new Box3D();
			box = m_dispCtrl.BoundingBox;
			if (box.IsEmpty)
			{
				// An empty bounding box is treated as a unit cube so lengths and centres stay
				// finite.
				box.xmin = box.ymin = box.zmin = 0;
				box.xmax = box.ymax = box.zmax = 1;
			}

			double[] point = new double[3];
			double op = 0.0;
			switch(m_ClipInfo.m_PlaneType)
			{
				case ClipPlane.PlaneType.XY:
					//Z is the normal
					m_ClipInfo.m_PointOnPlane[0] = box.xmin + m_BoxXLen / 2.0;
					m_ClipInfo.m_PointOnPlane[1] = box.ymin + m_BoxyLen / 2.0;

					m_ClipInfo.m_PlaneNormal[0] = 0;
					m_ClipInfo.m_PlaneNormal[1] = 0;
					m_ClipInfo.m_PlaneNormal[2] = 1;
					double[] tempPoint = new double[3] {box.xmin, box.ymin, box.zmin};
					DRARINIX.MathUtil.Vector.FindEndPoint(tempPoint, offset, m_ClipInfo.m_PlaneNormal, point);
					op = point[2];
					m_ClipInfo.m_PointOnPlane[2] = op;
					break;
				case ClipPlane.PlaneType.ZX: 
					m_ClipInfo.m_PointOnPlane[0] = box.xmin + m_BoxXLen / 2.0;
					m_ClipInfo.m_PointOnPlane[2] = box.zmin + m_BoxzLen / 2.0;

					m_ClipInfo.m_PlaneNormal[0] = 0;
					m_ClipInfo.m_PlaneNormal[1] = 1;
					m_ClipInfo.m_PlaneNormal[2] = 0;
					tempPoint = new double[3] {box.xmin, box.ymin, box.zmin};
					DRARINIX.MathUtil.Vector.FindEndPoint(tempPoint, offset, m_ClipInfo.m_PlaneNormal, point);
					op=point[1];
					m_ClipInfo.m_PointOnPlane[1] = op;
					break;
				case ClipPlane.PlaneType.YZ:
					m_ClipInfo.m_PointOnPlane[1] = box.ymin + m_BoxyLen / 2.0;
					m_ClipInfo.m_PointOnPlane[2] = box.zmin + m_BoxzLen / 2.0;

					m_ClipInfo.m_PlaneNormal[0] = 1;
					m_ClipInfo.m_PlaneNormal[1] = 0;
					m_ClipInfo.m_PlaneNormal[2] = 0;
					tempPoint = new double[3] {box.xmin, box.ymin, box.zmin};
					DRARINIX.MathUtil.Vector.FindEndPoint(tempPoint, offset, m_ClipInfo.m_PlaneNormal, point);
					op=point[0];
					m_ClipInfo.m_PointOnPlane[0] = op;
					break;

				// The face normal is copied, not shared, so later flips of the clip normal leave
				// m_dFaceNormal unchanged. The offset field returns to 0 on the face.
				case ClipPlane.PlaneType.SELECT:
					m_ClipInfo.m_PlaneNormal = (double[] )m_dFaceNormal.Clone();
					op = 0;
					break;
			}

			// op is in model units and the spin control shows display units. Example: op = 0.05
			// with ConvFactor 1000 gives 50.
			op = op * ConvFactor;
			

			// Setting Value raises ValueChanged, and that handler runs DoOffset. Returning here
			// stops the plane being transformed twice. When the value is already equal no event
			// fires, so DoOffset is called directly below.
			if((double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value != op)
			{
				this.drarinixNumericSpinControl1.ultraNumericEditor1.Value = op;
				return;
			}

			DoOffset();

		}
		

		/// <summary>
		/// The offset is in model units, and the angles are 90 plus the slider values. Every
		/// control change ends up here, and it rebuilds the whole plane state before notifying
		/// subscribers.
		/// </summary>
		private void TransformPlane(double offset,double FirstAngle,double SecondAngle)
		{
			// The outline list belongs to the old plane and is deleted before the new plane is
			// built.
			ClearOutlineGlList();
			// Section info is hidden on every change because it describes the old plane. Callers
			// also uncheck the Section Info tool.
			m_ClipInfo.m_ShowSecInfor = false;

			double[] RotateaboutAxis1 = new double[3]{0,0,0};
			double[] RotateaboutAxis2 = new double[3]{0,0,0};
			double[] RefDir1 = new double[3]{0,0,0};
			double[] RefDir2 = new double[3]{0,0,0};

			double[] dist = new double[4];

			DRARINIX.MathUtil.EsPoint transformedPointonPlane = new DRARINIX.MathUtil.EsPoint();
			switch(m_ClipInfo.m_PlaneType)
			{
				// XY tilts about X and then Y, and its in-plane directions start along X and Y.
				case ClipPlane.PlaneType.XY:
					RotateaboutAxis1[0] = 1.0; 
					RotateaboutAxis1[1] = 0.0;
					RotateaboutAxis1[2] = 0.0;

					RotateaboutAxis2[0] = 0.0;
					RotateaboutAxis2[1] = 1.0;
					RotateaboutAxis2[2] = 0.0;

					RefDir1[0] = 1.0; 
					RefDir1[1] = 0.0;
					RefDir1[2] = 0.0;

					RefDir2[0] = 0.0;
					RefDir2[1] = 1.0;
					RefDir2[2] = 0.0;

					// While a slider is dragged the point on the plane is kept, so the plane turns
					// about its current position and does not jump back to the offset.
					if(!m_bIsRotation)
						m_ClipInfo.m_PointOnPlane[2] =offset ;
					// Each side reaches 0.6 of the box length, so the drawn plane is 1.2 times the
					// model extent.
					dist[0]=dist[1] = m_BoxXLen * 0.6 ;
					dist[2]=dist[3] = m_BoxyLen * 0.6 ;
					break;
				// ZX tilts about Z and then X, and its in-plane directions start along Z and X.
				case ClipPlane.PlaneType.ZX: 
					RotateaboutAxis1[0] =0.0; 
					RotateaboutAxis1[1] = 0.0;
					RotateaboutAxis1[2] = 1.0;

					RotateaboutAxis2[0] = 1.0 ;
					RotateaboutAxis2[1] = 0.0;
					RotateaboutAxis2[2] = 0.0;

					RefDir1[0] = 0.0; 
					RefDir1[1] = 0.0;
					RefDir1[2] = 1.0;

					RefDir2[0] = 1.0;
					RefDir2[1] = 0.0;
					RefDir2[2] =0.0;

					if(!m_bIsRotation)
						m_ClipInfo.m_PointOnPlane[1] =offset; 
					// The ZX rectangle spans the box's Z and X lengths, in the order of RefDir1
					// and RefDir2.
					dist[0]=dist[1] = m_BoxzLen * 0.6 ;
					dist[2]=dist[3] = m_BoxXLen * 0.6 ;
					break;
				// YZ tilts about Y and then Z, and its in-plane directions start along Y and Z.
				case ClipPlane.PlaneType.YZ:
					RotateaboutAxis1[0] =0.0; 
					RotateaboutAxis1[1] = 1.0;
					RotateaboutAxis1[2] = 0.0;

					RotateaboutAxis2[0] = 0.0 ;
					RotateaboutAxis2[1] = 0.0;
					RotateaboutAxis2[2] = 1.0;

					RefDir1[0] = 0.0; 
					RefDir1[1] = 1.0;
					RefDir1[2] = 0.0;

					RefDir2[0] = 0.0;
					RefDir2[1] = 0.0;
					RefDir2[2] =1.0; 

					if(!m_bIsRotation)
						m_ClipInfo.m_PointOnPlane[0] = offset; 
					dist[0]=dist[1] = m_BoxyLen * 0.6 ;
					dist[2]=dist[3] = m_BoxzLen * 0.6 ;
					break;

				case ClipPlane.PlaneType.SELECT:
					// For a face, the axes, the rectangle distances and the re-centred plane point
					// all come from the stored face data and the body extents.
					this.ExtractInfoFromSelectedFace(offset,ref RotateaboutAxis1,ref RefDir1, ref RotateaboutAxis2, ref  RefDir2, ref transformedPointonPlane, ref dist);
					m_ClipInfo.m_PointOnPlane = transformedPointonPlane.coord;
					break;
			}
			// Both in-plane directions get the same two rotations in the same order, axis 1 then
			// axis 2, so they stay perpendicular.
			DRARINIX.MathUtil.MathUtility.RotatePointAboutAxis(90.0 - FirstAngle,RotateaboutAxis1,ref RefDir1);
			DRARINIX.MathUtil.MathUtility.RotatePointAboutAxis(90.0 - SecondAngle,RotateaboutAxis2,ref RefDir1);
			DRARINIX.MathUtil.MathUtility.RotatePointAboutAxis(90.0 - FirstAngle,RotateaboutAxis1,ref RefDir2);
			DRARINIX.MathUtil.MathUtility.RotatePointAboutAxis(90.0 - SecondAngle,RotateaboutAxis2,ref RefDir2);

			//set the new plane normal
			if (this.IsFlipChecked)
			{
				// The cross order sets which side the normal faces. Flip swaps the operands
				// instead of negating the result afterwards.
				m_ClipInfo.m_PlaneNormal = DRARINIX.MathUtil.VectorMath.VectorCross(RefDir1,RefDir2);
			}
			else
			{
				m_ClipInfo.m_PlaneNormal = DRARINIX.MathUtil.VectorMath.VectorCross(RefDir2,RefDir1);
			}
			
			//Normalize the vectors if they are not normalized before
			DRARINIX.MathUtil.Vector.Normalize(ref m_ClipInfo.m_PlaneNormal);

			// The boundary corners must be computed first, because ComputeGLCapPlaneParams copies
			// m_SecPlan* into m_ClipInfo.
			ComputeSectionPlaneBoundaryParams(m_ClipInfo.m_PointOnPlane,RefDir1,RefDir2,dist);
			ComputeGLCapPlaneParams(m_ClipInfo.m_PointOnPlane,RefDir1, RefDir2);


			//Store the reference X direction of the plane as well
			m_ClipInfo.m_ClipPlaneXDir.coord = (double[])RefDir1.Clone();

			// The equation is built from the final normal, so it must come after the normal is set
			// and normalised.
			this.FindClipPlaneDef(m_ClipInfo.m_PointOnPlane);

			// The outline is rebuilt only when Show Outline is on. Otherwise its list stays
			// deleted from the start of this method.
			if(m_ClipInfo.m_isShowOutLine)
				CreateOutLine();

			// Subscribers are notified last, once the corners, normal and coefficients all
			// describe the same plane.
			UpDateSeconPlaneInfo();

			RotateaboutAxis1 = null; RotateaboutAxis2 = null; RefDir1 = null; RefDir2 = null;
		}

		/// <summary>
		/// Builds a square cap with sides equal to the box diagonal. Example: a diagonal of 10 puts
		/// each corner 5 along each reference direction from the plane point.
		/// </summary>
		private void ComputeGLCapPlaneParams(double[] dPointOnPlane, double[] VectRef1,double[] VectRef2)
		{
			// The cap quad extends half the diagonal each way from the plane point. That is large
			// enough to cover the whole box at any rotation.
			double dia = m_BoxDiagnol * 0.5;
			
			m_ClipInfo.m_TopLeft[0] = dPointOnPlane[0] - VectRef1[0] * dia + VectRef2[0] * dia;
			m_ClipInfo.m_TopLeft[1] = dPointOnPlane[1] - VectRef1[1] * dia + VectRef2[1] * dia ;
			m_ClipInfo.m_TopLeft[2] = dPointOnPlane[2] - VectRef1[2] * dia + VectRef2[2] * dia ;

			m_ClipInfo.m_TopRight[0] = dPointOnPlane[0] + VectRef1[0] * dia + VectRef2[0] * dia ;
			m_ClipInfo.m_TopRight[1] = dPointOnPlane[1] + VectRef1[1] * dia + VectRef2[1] * dia ;
			m_ClipInfo.m_TopRight[2] = dPointOnPlane[2] + VectRef1[2] * dia + VectRef2[2] * dia ;
			
			m_ClipInfo.m_BottomRight[0] = dPointOnPlane[0] + VectRef1[0] * dia - VectRef2[0] * dia ;
			m_ClipInfo.m_BottomRight[1] = dPointOnPlane[1] + VectRef1[1] * dia - VectRef2[1] * dia ;
			m_ClipInfo.m_BottomRight[2] = dPointOnPlane[2] + VectRef1[2] * dia - VectRef2[2] * dia ;

			m_ClipInfo.m_BottomLeft[0] = dPointOnPlane[0] - VectRef1[0] * dia - VectRef2[0] * dia ;
			m_ClipInfo.m_BottomLeft[1] = dPointOnPlane[1] - VectRef1[1] * dia - VectRef2[1] * dia ;
			m_ClipInfo.m_BottomLeft[2] = dPointOnPlane[2] - VectRef1[2] * dia - VectRef2[2] * dia ;

			// The section rectangle, unlike the cap, follows the box extents, and its corners are
			// handed over unchanged.
			for (int i=0;i<3;i++)
			{
				m_ClipInfo.m_ClipPlanBottomLeft[i] = m_SecPlanDownleft[i];
				m_ClipInfo.m_ClipPlanBottomRight[i] = m_SecplanDownRight[i];
				m_ClipInfo.m_ClipPlanTopLeft[i] = m_SecPlanTopleft[i];
				m_ClipInfo.m_ClipPlanTopRight[i] = m_SecPlanTopRight[i];
			}		
		}


		/// <summary>
		/// dist[0] and dist[1] run along +RefDir1 and -RefDir1, and dist[2] and dist[3] along
		/// +RefDir2 and -RefDir2. Example: point at origin, RefDir1 = X, RefDir2 = Y and every dist
		/// 3 give top-left (-3,3,0).
		/// </summary>
		private void ComputeSectionPlaneBoundaryParams(double[] dPointOnPlane, double[] VectRef1, double[] VectRef2,double[] dist)
		{
			//basically we are computing the dRefDir
			double[] temp1 = new double[3] { -VectRef1[0], -VectRef1[1], -VectRef1[2] };
			double[] temp2 = new double[3] { -VectRef2[0], -VectRef2[1], -VectRef2[2] };
			double[] TempObj = new double[3];

			DRARINIX.MathUtil.Vector.FindEndPoint(dPointOnPlane,dist[1],temp1,TempObj);
			DRARINIX.MathUtil.Vector.FindEndPoint(TempObj,dist[2],VectRef2,this.m_SecPlanTopleft);

			DRARINIX.MathUtil.Vector.FindEndPoint(dPointOnPlane,dist[0],VectRef1,TempObj);
			DRARINIX.MathUtil.Vector.FindEndPoint(TempObj,dist[2],VectRef2,this.m_SecPlanTopRight);

			DRARINIX.MathUtil.Vector.FindEndPoint(dPointOnPlane,dist[0],VectRef1,TempObj);
			DRARINIX.MathUtil.Vector.FindEndPoint(TempObj,dist[3],temp2,this.m_SecplanDownRight);

			DRARINIX.MathUtil.Vector.FindEndPoint(dPointOnPlane,dist[1],temp1,TempObj);
			DRARINIX.MathUtil.Vector.FindEndPoint(TempObj,dist[3],temp2,this.m_SecPlanDownleft);

			temp1 = null; temp2 = null; TempObj = null;

			//Find the Mid Points for all the sides
			m_ClipInfo.m_ClipPlaneTopMiddle = DRARINIX.MathUtil.MathUtility.ComputeMidPoint(new DRARINIX.MathUtil.EsPoint(this.m_SecPlanTopleft), new DRARINIX.MathUtil.EsPoint(this.m_SecPlanTopRight));
			m_ClipInfo.m_ClipPlaneBottomMiddle = DRARINIX.MathUtil.MathUtility.ComputeMidPoint(new DRARINIX.MathUtil.EsPoint(this.m_SecPlanDownleft), new DRARINIX.MathUtil.EsPoint(this.m_SecplanDownRight));
			m_ClipInfo.m_ClipPlaneLeftMiddle = DRARINIX.MathUtil.MathUtility.ComputeMidPoint(new DRARINIX.MathUtil.EsPoint(this.m_SecPlanTopleft), new DRARINIX.MathUtil.EsPoint(this.m_SecPlanDownleft));
			m_ClipInfo.m_ClipPlaneRightMiddle = DRARINIX.MathUtil.MathUtility.ComputeMidPoint(new DRARINIX.MathUtil.EsPoint(this.m_SecPlanTopRight), new DRARINIX.MathUtil.EsPoint(this.m_SecplanDownRight));
		}

		/// <summary>
		/// The first axis is the face reference direction, and the second is reference × normal, so
		/// both lie in the face plane and are perpendicular.
		/// </summary>
		private void ExtractInfoFromSelectedFace(double offset, ref double[] RotateAxis1, ref double[] VectRef1, ref double[] RotateAxis2, ref double[] VectRef2, ref DRARINIX.MathUtil.EsPoint planeMidPoint, ref double[] dist)
		{
			DRARINIX.MathUtil.EsPoint ObjCenter= new DRARINIX.MathUtil.EsPoint();

			//Compute the Direction Values fromt the stored Face Normal and The RefDir Coords

			//For the First Plane
			m_dFaceRefDir.CopyTo(RotateAxis1,0);
			m_dFaceRefDir.CopyTo(VectRef1,0);
			
			//required to have a plane that is normal to the first plane and the face normal
			double[] newRefDir = DRARINIX.MathUtil.Vector.Cross(m_dFaceRefDir, m_dFaceNormal);
			DRARINIX.MathUtil.Vector.Normalize(ref newRefDir);
			// If Cross does not return a 3-vector, the second axis and VectRef2 keep the zeros
			// TransformPlane passed in.
			if (newRefDir!= null && newRefDir.Length == 3)
			{
				newRefDir.CopyTo(RotateAxis2, 0);
				newRefDir.CopyTo(VectRef2, 0);
			}

			//Compute the Plane Center at the offset requested
			double[] PointAtOffset = new double[3];
			// The plane centre lies on the face normal at the offset distance from the face
			// centre.
			DRARINIX.MathUtil.Vector.FindEndPoint(m_dFaceCenter, offset, m_dFaceNormal, PointAtOffset);
			ObjCenter.coord = PointAtOffset;
			PointAtOffset = null;

			//Compute the dist from the plane to the boundaries
			dist = null;
			// ComputePlaneWidth returns the four distances from this plane to the body's box
			// sides, or null when there is no usable box.
			dist = ComputePlaneWidth();
			// With no usable body box, each side falls back to 0.75 of the model diagonal.
			if (dist == null)
			{
				//Fall back to a size based on the box diagonal
				dist = new double[4];
				for (int count = 0; count < 4; count++)
				{
					dist[count] = this.m_BoxDiagnol*0.75;
				}
			}
			else 
			{
				//we want a uniform increase around for a good view
				double originalWidth = dist[0] + dist[1];
				double originalHeight = dist[2] + dist[3];
                double scaledWidth = originalWidth * 1.4;
                double scaledHeight = originalHeight  * 1.4;

				// Grows width and height by 1.4 about the same centre, so each side gains 0.2 of
				// the full extent. Example: dist 3 and 1 give width 4 and scaled 5.6, so dist[0] =
				// 2.8 - (2 - 3) = 3.8 and dist[1] = 1.8.
				dist[0] = scaledWidth / 2.0- (originalWidth / 2.0 -  dist[0]);
				dist[1] = scaledWidth / 2.0- (originalWidth / 2.0 -  dist[1]);
				dist[2] = scaledHeight / 2.0 - (originalHeight / 2.0 - dist[2]);
				dist[3] = scaledHeight / 2.0 - (originalHeight / 2.0 - dist[3]);
			}
			
			planeMidPoint = ComputeSecPlaneMidPointDist(ObjCenter, RotateAxis1,RotateAxis2, ref dist);

		}

		/// <summary>
		/// Builds the four rectangle corners from unequal side distances, re-centres the rectangle
		/// and returns its new centre, making the distances symmetric.
		/// </summary>
		private DRARINIX.MathUtil.EsPoint ComputeSecPlaneMidPointDist(DRARINIX.MathUtil.EsPoint planeCenter, double[] VectRef1,double[] VectRef2, ref double[] dist)
		{
			DRARINIX.MathUtil.EsPoint PlaneMidPoint = new DRARINIX.MathUtil.EsPoint();

			DRARINIX.MathUtil.EsVector dir1 = new DRARINIX.MathUtil.EsVector(VectRef1);
			DRARINIX.MathUtil.EsVector dir2 = new DRARINIX.MathUtil.EsVector(VectRef2);


			DRARINIX.MathUtil.EsVector dir3 = dir1.GetReversedVector();
			DRARINIX.MathUtil.EsVector dir4 = dir2.GetReversedVector();

			DRARINIX.MathUtil.EsPoint pt1 = new DRARINIX.MathUtil.EsPoint(), pt2 = new DRARINIX.MathUtil.EsPoint();
			DRARINIX.MathUtil.EsPoint pt3 = new DRARINIX.MathUtil.EsPoint(), pt4 = new DRARINIX.MathUtil.EsPoint();
			
			// The four corners are built around the offset centre, and the plane point becomes the
			// midpoint of the diagonal pt1–pt2. The rectangle is therefore centred there even when
			// the sides were unequal.
			PlaneMidPoint = DRARINIX.MathUtil.MathUtility.FindEndPoint(planeCenter, dist[1], dir3);
			// The corners are pt1 top-left, pt3 top-right, pt2 bottom-right and pt4 bottom-left.
			// Example: dist 3.8, 1.8 along dir1 puts the midpoint of pt1–pt2 1 along dir1 and
			// gives half-width 2.8.
			pt1 = DRARINIX.MathUtil.MathUtility.FindEndPoint(PlaneMidPoint, dist[2], dir2);

			PlaneMidPoint = DRARINIX.MathUtil.MathUtility.FindEndPoint(planeCenter, dist[0], dir1);
			pt3 = DRARINIX.MathUtil.MathUtility.FindEndPoint(PlaneMidPoint, dist[2], dir2);

			PlaneMidPoint = DRARINIX.MathUtil.MathUtility.FindEndPoint(planeCenter, dist[0], dir1);
			pt2 = DRARINIX.MathUtil.MathUtility.FindEndPoint(PlaneMidPoint, dist[3], dir4);

			PlaneMidPoint = DRARINIX.MathUtil.MathUtility.FindEndPoint(planeCenter, dist[1], dir3);
			pt4 = DRARINIX.MathUtil.MathUtility.FindEndPoint(PlaneMidPoint, dist[3], dir4);

			PlaneMidPoint = DRARINIX.MathUtil.MathUtility.ComputeMidPoint(pt1,pt2);

			// After re-centring, both sides in each direction are half the full edge length.
			dist[0]=dist[1] = Math.Sqrt(( (pt1.x - pt3.x)*(pt1.x - pt3.x)) + 
								 ( (pt1.y - pt3.y)*(pt1.y - pt3.y))+
								 ( (pt1.z - pt3.z)*(pt1.z - pt3.z))) / 2.0;	

			dist[2]=dist[3] = Math.Sqrt(( (pt1.x - pt4.x)*(pt1.x - pt4.x)) + 
								 ( (pt1.y - pt4.y)*(pt1.y - pt4.y))+
								 ( (pt1.z - pt4.z)*(pt1.z - pt4.z))) / 2.0;	
			dir1 = null; dir2 = null; dir3 = null; dir4 = null;
			pt1 = null; pt2 = null; pt3 = null; pt4 = null;

			return PlaneMidPoint;
		}

		

		/// <summary>
		/// Finds the root node's tessellation, wire-body and sheet-body nodes. It returns false
		/// only when the document has no tree.
		/// </summary>
		private bool CollectBodies(ref List<TesselationItemNode> tessNodeList)
		{
			//-> Get the Tree
			//-> Get root node
			//-> Loop the tree in search of the 
			//			TESSELATION nodes visible and enabled
			//Fill and return
			List<NODETYPE> sub_node_types = new List<NODETYPE>(3);
			sub_node_types.Add(NODETYPE.TESSELATION);  sub_node_types.Add(NODETYPE.WIREBODY); sub_node_types.Add(NODETYPE.SHEETBODY);

			DRARINIXTree docTree = (DRARINIXTree)m_dispCtrl.CADDOCUMENT.GetDocumentTree();
			if (docTree == null)
				return false;

			// The first tree node is taken as the model root.
			FileItemNode rootNode = docTree.Nodes[0] as FileItemNode;
			Dictionary<DRARINIXTreeNode, NODETYPE> sub_nodes = new Dictionary<DRARINIXTreeNode,NODETYPE>();
			rootNode.GetNodesOfTypes(sub_node_types, true, ref sub_nodes);
			sub_node_types.Clear();

			foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> nodePair in sub_nodes)
			{
				DRARINIXTreeNode drarinixNode = nodePair.Key;
				switch (drarinixNode.GetNodeType())
				{
					case NODETYPE.TESSELATION:
					case NODETYPE.WIREBODY:
					case NODETYPE.SHEETBODY:
						tessNodeList.Add(drarinixNode as TesselationItemNode);
						break;
				}
			}

			return true;
		}

		/// <summary>
		/// Derived views may override this. A null return makes ExtractInfoFromSelectedFace size
		/// the plane from the box diagonal.
		/// </summary>
		protected virtual double[] ComputePlaneWidth()
		{
			List<TesselationItemNode> bodyNodes = new List<TesselationItemNode>();
			// The return value is not checked, because an empty list already leads to the null
			// return below.
			CollectBodies(ref bodyNodes);
			if (bodyNodes.Count == 0)
				return null;

			ArrayList bodyTesselatedVertices = new ArrayList();

			//Get the Tesselation vertices for the Bodies
			if (bodyNodes.Count > 0)
				GetTesselationPoints(bodyNodes, ref bodyTesselatedVertices);


			//Get the Document Bounding box and see if the translation reflects the same
			DRARINIXTree docTree = (DRARINIXTree)m_dispCtrl.CADDOCUMENT.GetDocumentTree();
			if (docTree == null)
				return null;

			ITreeNodeInterface rootNode = docTree.Nodes[0] as ITreeNodeInterface;
			// The document box is passed along with the vertices so the oriented box is placed at
			// the right translation.
			Box3D docBounds = rootNode.GetNodeBoundingBox();

			//Make sure it is the right box -- for the translation
			ArrayList boxPoints = new ArrayList();
			// Builds a box aligned to the face normal and reference direction around all the body
			// vertices.
			DRARINIX.DisplayUtility.TesselationUtility.ComputeBBoxFor2Dirs(m_dFaceNormal, m_dFaceRefDir, bodyTesselatedVertices, docBounds, ref boxPoints);
			bodyTesselatedVertices.Clear(); bodyTesselatedVertices=null;
			bodyNodes.Clear(); bodyNodes = null;
			// Eight corners of an oriented box are required, and anything else falls back to the
			// diagonal size. Corners 0, 1, 2 and 6 give the three edge directions.
			if (boxPoints.Count != 8)
				return null;

			double[] dist = null;
			dist = ComputeBoundingBoundaryDistance(boxPoints);
			boxPoints.Clear(); boxPoints = null;
			return dist;
		}

		/// <summary>
		/// Reads the oriented box as three edge directions (0→1, 1→2, 2→6) with their lengths and a
		/// centre. It returns the four distances from the offset plane point to the box faces.
		/// </summary>
		protected double[] ComputeBoundingBoundaryDistance(ArrayList boxPoints)
		{
			DRARINIX.MathUtil.EsPoint pt0 = new DRARINIX.MathUtil.EsPoint((double[])boxPoints[0]);
			DRARINIX.MathUtil.EsPoint pt1 = new DRARINIX.MathUtil.EsPoint((double[])boxPoints[1]);
			DRARINIX.MathUtil.EsPoint pt2 = new DRARINIX.MathUtil.EsPoint((double[])boxPoints[2]);
			DRARINIX.MathUtil.EsPoint pt6 = new DRARINIX.MathUtil.EsPoint((double[])boxPoints[6]);
			DRARINIX.MathUtil.EsPoint pt7 = new DRARINIX.MathUtil.EsPoint((double[])boxPoints[7]);
			DRARINIX.MathUtil.EsVector[] dir = new DRARINIX.MathUtil.EsVector[3] {pt1-pt0,pt2-pt1,pt6-pt2};
			// A flat box has a zero edge, which cannot be normalised. Returning null makes the
			// caller use the fallback size.
			if (dir[0].IsZeroVector() || dir[1].IsZeroVector() || dir[2].IsZeroVector())
				return null;
			dir[0].Normalize();
			dir[1].Normalize();
			dir[2].Normalize();

			//Now get the distances of the sides
			double[] len = new double[3];
			len[0] = DRARINIX.MathUtil.Vector.Distance(pt0.coord, pt1.coord);
			len[1] = DRARINIX.MathUtil.Vector.Distance(pt1.coord, pt2.coord);
			len[2] = DRARINIX.MathUtil.Vector.Distance(pt2.coord, pt6.coord);
			DRARINIX.MathUtil.EsVector startPt = pt0 - pt6;
			startPt.Normalize();
			// The box centre lies halfway along the 0–6 diagonal, found by walking half its length
			// from corner 6 toward corner 0.
			double diag = DRARINIX.MathUtil.Vector.Distance(pt0.coord, pt6.coord);
			DRARINIX.MathUtil.EsPoint boxMidPoint = DRARINIX.MathUtil.MathUtility.FindEndPoint(pt6,diag/2.0,startPt);

			double[] distances = new double[4];

			//Get the second in-plane direction
			double[] vY = DRARINIX.MathUtil.VectorMath.VectorCross(m_dFaceNormal, m_dFaceRefDir);
			DRARINIX.MathUtil.Vector.Normalize(ref vY);

			// The spin value is in display units and is divided back to model units to place the
			// plane centre.
			double distFromFace = (double)drarinixNumericSpinControl1.ultraNumericEditor1.Value / ConvFactor; 
			double[] planeCenter = new double[3];
			DRARINIX.MathUtil.Vector.FindEndPoint(m_dFaceCenter, distFromFace, m_dFaceNormal, planeCenter);
			DRARINIX.MathUtil.EsPoint dPointOnPlane = new DRARINIX.MathUtil.EsPoint(planeCenter);
			//Compute the Distance from the point on the plane to the bounding planes in each direction
			//X-direction
			GetDistanceToBoundingPlane(m_dFaceRefDir,  dPointOnPlane, dir, boxMidPoint, len, ref distances[1], ref distances[0]);

			//Y-direction
			GetDistanceToBoundingPlane(vY,  dPointOnPlane, dir, boxMidPoint, len, ref distances[2], ref distances[3]);
			pt0 = null; pt1 = null; pt2 = null; pt6 = null; pt7 = null; dir = null;
			startPt = null; boxMidPoint = null; vY = null; planeCenter = null; dPointOnPlane = null;
			return distances;
		}

		/// <summary>
		/// Finds the two box faces perpendicular to dDirection and measures the distance from the
		/// plane point to each. distA is the face on the side opposite dDirection.
		/// </summary>
		private void GetDistanceToBoundingPlane(double[] dDirection, DRARINIX.MathUtil.EsPoint dRefPointOnFace, DRARINIX.MathUtil.EsVector[] dir, DRARINIX.MathUtil.EsPoint boxMidPoint, double[] len, ref double distA, ref double distB)
		{
			DRARINIX.MathUtil.EsVector planeVectorA = new DRARINIX.MathUtil.EsVector(), planeVectorB = new DRARINIX.MathUtil.EsVector();
			DRARINIX.MathUtil.EsPoint planePointA = new DRARINIX.MathUtil.EsPoint(), planePointB = new DRARINIX.MathUtil.EsPoint();
			double disp = 0;
			// The in-plane direction is matched to whichever box edge it parallels. If none
			// matches, disp stays 0 and both bounding planes pass through the box centre.
			if (DRARINIX.MathUtil.Vector.IsParallel(dDirection , dir[0].coord))
			{
				// With a tolerance of 1e-6, an anti-parallel match swaps A and B, so A still
				// points along dDirection.
				if (!DRARINIX.MathUtil.Vector.AreVectorsAntiParallel(dDirection , dir[0].coord, 0.000001))
				{
					planeVectorA = dir[0].Clone();
					planeVectorB = dir[0].GetReversedVector();
				}
				else 
				{
					planeVectorB = dir[0].Clone();
					planeVectorA = dir[0].GetReversedVector();
				}
				disp = len[0] / 2.0;
			}
			else if (DRARINIX.MathUtil.Vector.IsParallel(dDirection , dir[1].coord))
			{
				if (!DRARINIX.MathUtil.Vector.AreVectorsAntiParallel(dDirection , dir[1].coord, 0.000001))
				{
					planeVectorA = dir[1].Clone();
					planeVectorB = dir[1].GetReversedVector();
				}
				else 
				{
					planeVectorB = dir[1].Clone();
					planeVectorA = dir[1].GetReversedVector();
				}
				disp = len[1] / 2.0;
			}
			else if (DRARINIX.MathUtil.Vector.IsParallel(dDirection , dir[2].coord))
			{
				if (!DRARINIX.MathUtil.Vector.AreVectorsAntiParallel(dDirection , dir[2].coord, 0.000001))
				{
					planeVectorA = dir[2].Clone();
					planeVectorB = dir[2].GetReversedVector();
				}
				else 
				{
					planeVectorB = dir[2].Clone();
					planeVectorA = dir[2].GetReversedVector();
				}
				disp = len[2] / 2.0;
			}

			// Each face lies half its edge length from the centre. Example: an edge of 4 puts the
			// two faces 2 on either side.
			planePointA = DRARINIX.MathUtil.MathUtility.FindEndPoint(boxMidPoint,disp,planeVectorB);
			planePointB = DRARINIX.MathUtil.MathUtility.FindEndPoint(boxMidPoint,disp,planeVectorA);
			
			// distA and distB are the distances from the plane point to the two opposite box faces
			// along this direction.
			distA = DRARINIX.MathUtil.MathUtility.GetMinDistBetweenPointAndPlane(dRefPointOnFace.coord, planePointA.coord, planeVectorA.coord);
			distB = DRARINIX.MathUtil.MathUtility.GetMinDistBetweenPointAndPlane(dRefPointOnFace.coord, planePointB.coord, planeVectorB.coord);

			planeVectorA = null; planeVectorB = null;
			planePointA = null; planePointB = null;
		}

		/// <summary>
		/// Empty here. TransformPlane calls it only while m_isShowOutLine is set, and derived views
		/// supply the drawing.
		/// </summary>
		protected virtual void CreateOutLine()
		{
			//Main method where there are differences
			//This part was intentionally kept virtual
			//to incorporate the changes with OpenGLComponent Derivation
			//for TesselationView
		}

		/// <summary>
		/// Only sets the flag. Subscribers draw the cap when the toolbar handler calls
		/// UpdateSectionView afterwards.
		/// </summary>
		private void ShowCap(bool needCap)
		{
			m_ClipInfo.m_bNeedSecCap = needCap;
		}

		/// <summary>
		/// The outline list is only deleted if OpenGL reports it exists, so this can be called
		/// before any outline is made.
		/// </summary>
		protected virtual void ClearOutlineGlList()
		{
			//If already created, clear the lists
			if (gl.IsList(m_ClipInfo.m_GlSecOutLineList))
				gl.DeleteLists(m_ClipInfo.m_GlSecOutLineList,1);


		}

		/// <summary>
		/// With no subscribers nothing is raised, and the plane data simply stays in m_ClipInfo.
		/// </summary>
		protected void UpdateSectionView()
		{
			if (f != null)
				f(m_ClipInfo);
		}
		#endregion
		
		#region "Public Methods"
		/// <summary>
		/// Turns off clip plane 0, drops the pick handlers and restores body picking. Subscribers
		/// receive the now-null m_ClipInfo.
		/// </summary>
		public virtual void End()
		{
			// The list is deleted first and then its id is released.
			this.ClearOutlineGlList();
			DRARINIX.DisplayUtility.GlUtility.DelGLListAndId(m_ClipInfo.m_GlSecOutLineList, 1);
			// A zero plane is loaded into clip plane 0 before it is disabled, so the old equation
			// is not left in the GL state.
			double[] plane = new double[4]{0,0,0,0};
			gl.ClipPlane(gl.CLIP_PLANE0, plane);
			gl.Disable(gl.CLIP_PLANE0);

			//Clear the Clip-planes and also the data associated with them
			m_ClipPlaneDef = null;
			m_SecPlanTopleft = null;
			m_SecPlanDownleft = null;
			m_SecPlanTopRight = null;
			m_SecplanDownRight = null;
			m_SecInfo = "";
			m_ClipInfo = null;
			UpdateSectionView();
			
			//Set the Pick Object to Normal
			if (m_dispCtrl != null)
			{
				Picking pickObj = m_dispCtrl.m_OperationObjList[ DRARINIXOperations.Picking ] as Picking;
				if (pickObj != null)
				{
					pickObj.eventpicked -= new OnPickSelected(this.pickObj_eventpicked);
					pickObj.eventPickedValidate -= new OnPickValidate(this.pickObj_eventPickedValidate);
					pickObj.eventpickmousemove -= new OnPickMouseMove(this.pickObj_eventpickMouseMove);
				}
			}

            if (m_dispCtrl != null)
            {
                // Restores body picking, which the constructor changed to face picking for
                // tessellated documents.
                if (m_dispCtrl.PICK_TYPE != GlUtility.PICK_POSITION.BODY)
                {
                    m_dispCtrl.PICK_TYPE = GlUtility.PICK_POSITION.BODY;
                }
            }

			
			//Clear the temp variables for the freeform face/plane selection
			m_dFaceCenter = null;
			// m_dFaceCenter and the two vectors below are set to null, which is why
			// drarinixSelectCheckBox_CheckedChanged checks for null before zeroing them.
			m_dFaceNormal = null;
			m_dFaceRefDir = null;

		}

		/// <summary>
		/// Example: a display 800 wide at screen x 100 with the tool at 600 leaves 300 pixels. That
		/// is more than the 221-pixel panel, so X = 500.
		/// </summary>
		public void RePositionSectionView()
		{
			if (sectionViewTool != null)
			{
				//Place the panel below the tool, keeping it inside the display control
				Point toolLocation = sectionViewTool.Bounds.Location;
				Point dispLocation = m_dispCtrl.PointToScreen(m_dispCtrl.Location);
				// When the panel would overflow the right edge of the display, it is right-aligned
				// to the tool instead of left-aligned.
				int availableWidth = m_dispCtrl.Width - (toolLocation.X - dispLocation.X);
				if (availableWidth > this.Size.Width)
					m_SectionLoc.X = toolLocation.X - dispLocation.X;
				else
					m_SectionLoc.X = toolLocation.X - dispLocation.X - this.Size.Width + sectionViewTool.Bounds.Width + 2;
				// The panel sits 8 pixels below the tool's height, measured from the top of the
				// display.
				m_SectionLoc.Y = sectionViewTool.Height + 8;
				this.Location = m_SectionLoc;
			}
		}

		/// <summary>
		/// Copies the plane equation into the shared clip data before subscribers are notified.
		/// </summary>
		private void UpDateSeconPlaneInfo()
		{
			// All four coefficients are copied, so the update event always carries the equation of
			// the current plane.
			for(int count =0; count<4; count++)
				m_ClipInfo.m_Coefficent[count] = m_ClipPlaneDef[count];
			UpdateSectionView();
			
		}
		
		#endregion

		#region "Private Functions" 

		/// <summary>
		/// Each side is the distance between two corners that differ in one axis only. An empty
		/// display box is measured as a unit cube.
		/// </summary>
		private void GetboundingBoxLength(ref double m_Length,ref double m_Width,ref double  m_Height)
		{
			//to get the care of the negative coordinates
			double[] ppt = new double[3];
			double[] qpt = new double[3];
			// maxval tracks the longest side, which sets the replacement for any zero side.
			double maxval = 0.0;

			Box3D box = m_dispCtrl.BoundingBox;

			if (box.IsEmpty)
			{
				box.xmin = box.ymin = box.zmin = 0;
				box.xmax = box.ymax = box.zmax = 1;
			}

			ppt[0] = box.xmin; ppt[1] = box.ymax; ppt[2] = box.zmax;
			qpt[0] = box.xmax; qpt[1] = box.ymax; qpt[2] = box.zmax;
			m_Length = DRARINIX.MathUtil.Vector.Distance(ppt,qpt);
			if(maxval < m_Length)
				maxval = m_Length;
			ppt[0] = box.xmax; ppt[1] = box.ymin; ppt[2] = box.zmax;
			qpt[0] = box.xmax; qpt[1] = box.ymax; qpt[2] = box.zmax;
			m_Width = DRARINIX.MathUtil.Vector.Distance(ppt,qpt);
			if(maxval < m_Width)
				maxval = m_Width;
			ppt[0] = box.xmax; ppt[1] = box.ymax; ppt[2] = box.zmin;
			qpt[0] = box.xmax; qpt[1] = box.ymax; qpt[2] = box.zmax;
			m_Height = DRARINIX.MathUtil.Vector.Distance(ppt,qpt);
			if(maxval < m_Height)
				maxval = m_Height;
			// A zero box side, as on a flat model, is replaced by a quarter of the longest side so
			// the plane rectangle is never degenerate. Example: sides 10, 4, 0 make the height
			// 2.5.
			if(m_Height == 0)
				m_Height = maxval/4;
			if(m_Length == 0)
				m_Length = maxval/4;
			if(m_Width == 0)
				m_Width = maxval/4;

			ppt[0] = box.xmax; ppt[1] = box.ymax; ppt[2] = box.zmax;
			qpt[0] = box.xmin; qpt[1] = box.ymin; qpt[2] = box.zmin;
			// The diagonal uses the real box, not the replaced sides. Example: sides 10, 4, 0 give
			// a diagonal of about 10.77.
			m_BoxDiagnol = DRARINIX.MathUtil.Vector.Distance(ppt,qpt);
			// Section text is scaled to the model, at 1/80 of the box diagonal.
			m_ClipInfo.m_TextSize = m_BoxDiagnol/80.0;

			// The centre uses the corrected sides. With a zero height it is placed a quarter of
			// the longest side above zmin.
			m_BBCenter[0] = box.xmin + m_Length / 2.0;
			m_BBCenter[1] = box.ymin + m_Width / 2.0;
			m_BBCenter[2] = box.zmin + m_Height / 2.0;

			ppt = null;
			qpt = null;
			
		}
		

		private void drarinixXYCheckBox_CheckedChanged()
		{
			
			m_ClipInfo.m_PlaneType = ClipPlane.PlaneType.XY;
			// Half the Z length puts the plane through the middle of the box. Example: a box 6
			// deep starts the plane 3 above zmin.
			this.ResetPalne(m_BoxzLen/2.0);
			
		}

		private void drarinixYZCheckBox_CheckedChanged()
		{
			m_ClipInfo.m_PlaneType = ClipPlane.PlaneType.YZ;
			ResetPalne(m_BoxXLen/2.0);
			
		}
		
		private void drarinixZXCheckBox_CheckedChanged()
		{
			m_ClipInfo.m_PlaneType = ClipPlane.PlaneType.ZX;
			ResetPalne(m_BoxyLen/2.0);
			
		}
		
		/// <summary>
		/// The face data is zeroed in place, and the plane has no real face to sit on until a
		/// planar face or PMI is picked.
		/// </summary>
		private void drarinixSelectCheckBox_CheckedChanged()
		{
			m_ClipInfo.m_PlaneType = ClipPlane.PlaneType.SELECT;
			
			if (m_dFaceCenter != null)
			{
				m_dFaceCenter[0] = 0;
				m_dFaceCenter[1] = 0;
				m_dFaceCenter[2] = 0;
			}
			if (m_dFaceNormal != null)
			{
				m_dFaceNormal[0] = 0;
				m_dFaceNormal[1] = 0;
				m_dFaceNormal[2] = 0;
			}
			if (m_dFaceRefDir != null)
			{
				m_dFaceRefDir[0] = 0;
				m_dFaceRefDir[1] = 0;
				m_dFaceRefDir[2] = 0;
			}

			double op = 0.0;

			// Same pattern as ResetPalne: a changed Value triggers DoOffset through ValueChanged,
			// and an unchanged one needs the direct call below.
			if((double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value != op)
			{
				this.drarinixNumericSpinControl1.ultraNumericEditor1.Value = op;
				return;
			}

			this.DoOffset();
			
		}

		/// <summary>
		/// The Section Info tool is unchecked because the displayed info belongs to the old plane.
		/// </summary>
		private void drarinixPlaneOffset_ValueChanged(object sender,EventArgs e)
		{
			(this.SectionViewToolBarManager.Tools["Section Info"] as StateButtonTool).Checked= false;
			DoOffset();
		}

		/// <summary>
		/// Reads the offset in display units and divides it by ConvFactor for TransformPlane.
		/// Example: 50 with ConvFactor 1000 is 0.05.
		/// </summary>
		private void DoOffset()
		{
			m_bIsRotation = false;

			// Refreshed on each offset change, so a change of document units is picked up.
			ConvFactor = m_dispCtrl.CADDOCUMENT.GetDisplayConverFactor();
			//# Plane offset
			double offset = (double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value;

			//# plane rotation
			double FirstAngle = 0, SecondAngle = 0;
			FirstAngle = (90 + this.drarinixSectionviewRotaxis1trackBar.Value);
			SecondAngle = (90 + this.drarinixSectionviewRotaxis2trackBar.Value);
			this.TransformPlane( offset / ConvFactor, FirstAngle,SecondAngle);
		}

		private bool IsFlipChecked
		{
			get {return isFlip;}
			set {isFlip = value;}
		}

		private bool isFlip = false;
		/// <summary>
		/// The flip state toggles on every click, and the plane is then rebuilt with the current
		/// offset and slider angles.
		/// </summary>
		private void drarinixFlipCheckButton_Click(object sender, EventArgs e)
		{
			m_bIsRotation = false;
			ConvFactor = m_dispCtrl.CADDOCUMENT.GetDisplayConverFactor();
			IsFlipChecked = !(IsFlipChecked);
			// The stored normal is negated at once. TransformPlane below then rebuilds it from the
			// reference directions and the flip state.
			m_ClipInfo.m_PlaneNormal[0] *= (IsFlipChecked) ? -1: 1;
			m_ClipInfo.m_PlaneNormal[1] *= (IsFlipChecked) ? -1: 1;
			m_ClipInfo.m_PlaneNormal[2] *= (IsFlipChecked) ? -1: 1;

			double offset = (double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value;
			double FirstAngle = 90 + this.drarinixSectionviewRotaxis1trackBar.Value, SecondAngle = 90 + this.drarinixSectionviewRotaxis2trackBar.Value;
			this.TransformPlane(offset / ConvFactor, FirstAngle,SecondAngle);
		}

		/// <summary>
		/// Every change of plane type clears the flip and the rotation state before the new plane
		/// is reset.
		/// </summary>
		private void drarinixSectionPlaneComboBox_ValueChanged(object sender,EventArgs e)
		{
			(this.SectionViewToolBarManager.Tools["Section Info"] as StateButtonTool).Checked= false;
			m_bIsRotation = false;
			IsFlipChecked = false;

			// The plane type is chosen by the item's display text, so these strings must match the
			// combo items exactly.
			switch (this.drarinixSectionPlaneComboBox.Text)
			{
				case "XY - Plane":
					drarinixXYCheckBox_CheckedChanged();
					this.drarinixGroupBox1.Text = "[Z] Co-ordinate";
					this.drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [X]";
					this.drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Y]";
					break;
				
				case "YZ - Plane":
					drarinixYZCheckBox_CheckedChanged();
					this.drarinixGroupBox1.Text = "[X] Co-ordinate";
					this.drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [Y]";
					this.drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Z]";
					break;

				case "ZX - Plane":
					drarinixZXCheckBox_CheckedChanged();
					this.drarinixGroupBox1.Text = "[Y] Co-ordinate";
					this.drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [Z]";
					this.drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [X]";
					break;
					
				case "Select":
					drarinixSelectCheckBox_CheckedChanged();
					this.drarinixGroupBox1.Text = "Distance";
					this.drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [I]";
					this.drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [J]";
					break;

			}
			// Focus returns to the offset field so the user can type the new position straight
			// away.
			this.drarinixNumericSpinControl1.Focus();
		}

		/// <summary>
		/// Both sliders share this handler, and each scroll rebuilds the plane from both slider
		/// values together.
		/// </summary>
		private void trackBar_Scroll(object sender, EventArgs e)
		{
			(this.SectionViewToolBarManager.Tools["Section Info"] as StateButtonTool).Checked= false;
			m_bIsRotation = true;
				
			//# plane rotation
			double FirstAngle = (90 + this.drarinixSectionviewRotaxis1trackBar.Value), SecondAngle = (90 + this.drarinixSectionviewRotaxis2trackBar.Value);

			double offset = 0;
			// Rotation keeps the current offset, converted from display to model units.
			offset = (double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value / ConvFactor;
			TransformPlane(offset,FirstAngle,SecondAngle);

		}

		private void SectionviewRotaxis1trackBar_MouseLeave(object sender, EventArgs e)
		{
			// Focus moves to the group box when the mouse leaves the slider.
			this.backgroundGroupbox.Focus();
		}

		private void SectionviewRotaxis2trackBar_MouseLeave(object sender, EventArgs e)
		{
			this.backgroundGroupbox.Focus();
		}
		#endregion


		
		

		#region "Event listeners"

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The plane, arrow and info drawing are turned off before notifying, and the pick
			// handlers are removed so hidden-panel picks do nothing.
			m_ClipInfo.m_bNeedClipPlane = false;
			m_ClipInfo.m_ShowSecInfor = false;
			m_ClipInfo.m_ShowSecArrow = false;

			//Just reset to no clip plane
			UpdateSectionView();

			// The same handler removal as End, but m_ClipInfo and the GL lists are kept, so the
			// panel can only be hidden and not reused for picking.
			if (m_dispCtrl != null)
			{
				Picking pickObj = m_dispCtrl.m_OperationObjList[ DRARINIXOperations.Picking ] as Picking;
				if (pickObj != null)
				{
					pickObj.eventpicked -= new OnPickSelected(this.pickObj_eventpicked);
					pickObj.eventPickedValidate -= new OnPickValidate(this.pickObj_eventPickedValidate);
					pickObj.eventpickmousemove -= new OnPickMouseMove(this.pickObj_eventpickMouseMove);
				}
			}

			this.Hide();
		}

		#endregion

		#region events handler

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// Closing is left to the subscriber of the close event.
			if (d != null)
				d();
		}

		#endregion

		#region "Tool bar Implementation"

		/// <summary>
		/// Only tools that ProcessSectionViewOptions handles notify subscribers. Create Section and
		/// Section Info fall to its default branch and return false.
		/// </summary>
		private void sectionViewTBManager_ToolClick(object sender, ToolClickEventArgs e)
		{
            if (ProcessSectionViewOptions(e.Tool))
			{
                UpdateSectionView();
			}
		}

		/// <summary>
		/// Only the cap colour picker is handled here, and its change is sent to subscribers
		/// straight away.
		/// </summary>
		private void sectionViewTBManager_ToolValueChanged(object sender, ToolEventArgs e)
		{
			switch(e.Tool.Key)
			{
				case "SectionViewCapColor":
					PopupColorPickerTool t1 = this.SectionViewToolBarManager.Tools[e.Tool.Key] as PopupColorPickerTool; 
					if (t1!= null)
					{
						System.Drawing.Color cr = t1.SelectedColor;
						// Colour bytes are mapped to the 0..1 range OpenGL uses. Example: 128
						// becomes about 0.502.
						m_ClipInfo.m_PlaneColorRGB[0] = (double)cr.R/(double)255;			
						m_ClipInfo.m_PlaneColorRGB[1] = (double)cr.G/(double)255;
						m_ClipInfo.m_PlaneColorRGB[2] = (double)cr.B/(double)255;
						UpdateSectionView();
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Shows the body again, unchecks Show Body and resets its caption. It is called when
		/// neither cap nor outline is on.
		/// </summary>
		protected void ResetShowBody()
		{
			DISPCONTROL.HIDEGEOMENTITY = false;
			ToolbarUtility.SetToolCheckState(this.SectionViewToolBarManager, "Show Body", false);
			// Index 1 is the Show Body tool in the toolbar's designer order.
			this.SectionViewToolBarManager.Toolbars[0].Tools[1].InstanceProps.Caption = "Hide Body";
		}

		/// <summary>
		/// Returns true for the three handled tools, and only then are subscribers notified.
		/// </summary>
		private bool ProcessSectionViewOptions (ToolBase tool)
		{
			bool bSuccess = false;
			switch (tool.Key)
			{
				case "Show Cap":
					StateButtonTool btnCap = tool as StateButtonTool;
					ToolbarUtility.SetToolEnableState(this.SectionViewToolBarManager, "SectionViewCapColor", btnCap.Checked);
					// The outline state is read here because Show Body depends on either cap or
					// outline being on. With both off, the body is forced visible again.
					m_ClipInfo.m_isShowOutLine = ToolbarUtility.GetToolCheckedState(this.SectionViewToolBarManager, "Show Outline");
					if (btnCap.Checked || m_ClipInfo.m_isShowOutLine )
					{
						ToolbarUtility.SetToolEnableState(this.SectionViewToolBarManager,"Show Body", true);
					}
					else 
					{
						ToolbarUtility.SetToolEnableState(this.SectionViewToolBarManager,"Show Body", false);
						ResetShowBody();
					}
					
					ShowCap(btnCap.Checked);
					if (btnCap.Checked==true)
						btnCap.InstanceProps.Caption = "Hide Cap";
					else
						btnCap.InstanceProps.Caption = "Show Cap";
                    bSuccess = true;
					break;
				// The checked state is the plane's visibility, and the caption offers the opposite
				// action.
				case "Show Plane":
					StateButtonTool btnPlane = tool as StateButtonTool;
					if(btnPlane != null)
					{
						if(btnPlane.Checked==true)
						{
							btnPlane.InstanceProps.Caption = "Hide Section &Plane";
							m_ClipInfo.m_bNeedClipPlane = true;
						}
						else
						{
							btnPlane.InstanceProps.Caption = "Show Section &Plane";
							m_ClipInfo.m_bNeedClipPlane = false;
						}
					}
					bSuccess = true;
					break;
				// Show Body checked means the geometry is hidden, so its caption offers to show it
				// again.
				case "Show Body":
					StateButtonTool btnBody = tool as StateButtonTool;
					if(btnBody.Checked==true)
					{
						btnBody.InstanceProps.Caption= "Show Body";
						DISPCONTROL.HIDEGEOMENTITY = true;
					}
					else
					{
						btnBody.InstanceProps.Caption = "Hide Body";
						DISPCONTROL.HIDEGEOMENTITY = false;
					}
					bSuccess = true;
					break;
				default:
					break;
			}
            return bSuccess;
		}
		
		#endregion

		#region Tessellation Points calculation

		/// <summary>
		/// Gathers every body vertex in model space for ComputeBBoxFor2Dirs, applying each node's
		/// cumulative file transform.
		/// </summary>
		private void GetTesselationPoints(List<TesselationItemNode> tessNodeList ,ref ArrayList bodyTesselatedVertices )
		{
			
			//for each tesselation node, find the vertices, and add into the point list
			for (int bodyCount = 0; bodyCount < tessNodeList.Count; bodyCount++)
			{
				TesselationItemNode node = tessNodeList[bodyCount];
				ArrayList tesselatedVertices = new ArrayList();
				// Vertices come back in the node's own coordinates, as 3-element double arrays.
				node.GetTesselatedVertices(ref tesselatedVertices);
				double[,] transformMat = new double[4,4];
				FileItemNode fileNode = node.Parent as FileItemNode;
				if (fileNode != null)
				{
					transformMat = fileNode.GetTransformation_Cum();
				}
				// A node with no cumulative transform contributes its vertices untransformed.
				if (transformMat != null)
				{
					for (int ptCount = 0; ptCount < tesselatedVertices.Count; ptCount++)
					{
						double[] transPoint = (double[])tesselatedVertices[ptCount];
                        double[] tempPoint = new double[3];
                        // Each point is mapped through the 4×4 cumulative transform, so vertices
                        // of bodies placed in different files share one space.
                        tempPoint = DRARINIX.MathUtil.Matrix4X4.TransformPoint(transformMat, transPoint);
						bodyTesselatedVertices.Add(tempPoint);
					}
				}
				else 
					bodyTesselatedVertices.AddRange(tesselatedVertices);
			}
		}
		#endregion
	}//Section View Class Ends
}
