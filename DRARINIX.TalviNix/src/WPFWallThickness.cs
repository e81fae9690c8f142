/*
 * Runs wall-thickness analysis on the model through a WPF panel hosted in the feature dialog, in
 * one of three modes chosen by the toggle buttons and SetSubOption. In point mode a pick measures
 * the thickness under the cursor and ReDraw compiles a dimension arrow between the picked point
 * and the opposite point into a GL list. In face and body modes, picks fill a shared list until
 * OK. OK meshes the model once and computes per-vertex thickness for each face on a worker thread
 * that is joined at once. The values are kept in WallThicknessMap by face tag and written into the
 * colour buffers as five discrete bands or a continuous ramp, with legend labels.
 * MarkLastComputedValues records the faces of the last run; while it is non-empty, hovering shows
 * a tooltip, picks add thickness notes, and the statistics button saves a snapshot with a legend
 * as an image document.
 */
using PLMComponents.Parasolid.PK_;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.CoreProfileDisplayUtility;
using static DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using OpenTK;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Color = System.Drawing.Color;
using ListViewItem = System.Windows.Controls.ListViewItem;
using ToolTip = System.Windows.Forms.ToolTip;
using Vector = DRARINIX.MathUtil.Vector;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// The Wall Thickness Analysis feature.
    /// </summary>
    public partial class WPFWallThickness : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Text width read from GlUtility in Initialize; WallThicknessRedraw and End set it back
        /// after changing the text size, so the feature's own size does not leak into the rest of
        /// the display.
        /// </summary>
        private double m_dOriginalTextWidth;
        /// <summary>
        /// Bounding-box diagonal of the tree root, set by SetSubOption and zeroed by ClearFields.
        /// WallThicknessRedraw uses diagonal / 85 as the text size only while it is positive.
        /// </summary>
        private double m_dDiagonalLength;
        /// <summary>
        /// Display factor and precision that m_FeatureInfo was last formatted with. PickedEntity
        /// and ClearFields zero both, so the next ChangeMeasureFeatureUnitsDynamically always sees
        /// a difference and rebuilds the text.
        /// </summary>
        private double m_dLinearConversion;
        private int m_iDocumentPrecession;
        /// <summary>
        /// Dimension text of the point measurement, "Thickness: " plus the value and unit, built in
        /// ChangeMeasureFeatureUnitsDynamically and drawn by WallThicknessRedraw.
        /// </summary>
        private string m_FeatureInfo = "";
        /// <summary>
        /// Last 3D cursor point. PickedEntity copies into this array element by element,
        /// PickMouseMoveEntities replaces the reference with e.Mouse3DPoint, and
        /// CreateDisplayNoteAtSelPt stores this same array object as a note's Location.
        /// </summary>
        private double[] m_MousePicked3DPoint = new double[3];
        /// <summary>
        /// Thickness in model units from the last point measurement or note pick;
        /// ChangeMeasureFeatureUnitsDynamically does nothing while it is not positive.
        /// </summary>
        private double m_Distance1;
        /// <summary>
        /// Both arrays are filled through ref by MeasureWallThickness on every measurement,
        /// including hover and the per-vertex loop; they are the ends of the point-mode dimension
        /// arrow.
        /// </summary>
        private double[] m_dSelectedPoint = new double[3];
        private double[] m_dAxialNextPoint = new double[3];
        /// <summary>
        /// Set by a successful point measurement; while true, ReDraw rebuilds the dimension display
        /// lists. SetSubOption and ClearGLEntity reset it.
        /// </summary>
        private bool m_isGlEntityCreated;
        /// <summary>
        /// Solid bodies of the model, keyed by tree node with the node text as value.
        /// FillEntityComboBox fills it only when it is empty; it drives the single-body auto-add,
        /// the colour reset and the greying of bodies left out of an analysis.
        /// </summary>
        System.Collections.Generic.Dictionary<DRARINIXTreeNode, String> _entityCollectionDictionary = new System.Collections.Generic.Dictionary<DRARINIXTreeNode, String>();
        /// <summary>
        /// Legend label strings, written by SetColorLbltexts and emptied by ClearColorLbltexts; the
        /// first two are the max/min ends and the others the band or ramp boundaries.
        /// </summary>
        private string minDepthLbl = string.Empty;
        private string MaxDepthLbl = string.Empty;
        private string cyanStartLbl = string.Empty;
        private string greenStartLbl = string.Empty;
        private string yellowStartLbl = string.Empty;
        private string redStartLbl = string.Empty;
        private string cyanDepthLbl = string.Empty;
        private string GDepthLbl = string.Empty;
        private string YDepthLbl = string.Empty;
        /// <summary>
        /// Current mode; the default value 0 is Point, which matches the "At selected point"
        /// sub-option set to true in the constructor.
        /// </summary>
        private SelectedEntity m_nSelectedEntity;
        /// <summary>
        /// Created lazily by CreateFontHandler before the first note is drawn; ReDrawOnNoLeader
        /// calls into it for every note, and ClearThicknessDisplayNotes ends it and sets it to
        /// null.
        /// </summary>
        private DRARINIXFontHandler m_FontHandler;
        /// <summary>
        /// Note text size and file unit factor computed once in InitializeThicknessAnalysis;
        /// CreateFontHandler and ReDrawNoteThicknessFace read them.
        /// </summary>
        private double dFontSize;
        private double dunitConv;
        /// <summary>
        /// Tooltip created on the first hover over an analysed face; ResetThicknessAnalysis and End
        /// hide it and drop it so a new one is made next time.
        /// </summary>
        private ToolTip thicknessTooltip;
        /// <summary>
        /// Set by MeshTheModel so OK meshes only once per session; End rebuilds the GL data of the
        /// tree only when it is true.
        /// </summary>
        private bool IsModelMeshed;
        /// <summary>
        /// Body node to face tags of the last analysis. While non-empty, results are on screen:
        /// OnTreeNodeSelected and PickedEntity stop adding to the list, picks create notes, and
        /// hover shows the tooltip.
        /// </summary>
        Dictionary<EntityItemNode, List<int>> MarkLastComputedValues = new Dictionary<EntityItemNode, List<int>>();
        /// <summary>
        /// Face tag to the thickness per vertex occurrence, in tessellation order. SetSubOption and
        /// ResetThicknessAnalysis leave it in place, so faces measured once are skipped by later
        /// analyses.
        /// </summary>
        Dictionary<int, List<double>> WallThicknessMap = new Dictionary<int, List<double>>();
        /// <summary>
        /// Bodies whose whole face set has been computed; both analysis drivers skip recomputation
        /// for them.
        /// </summary>
        List<EntityItemNode> ProcessedBodies = new List<EntityItemNode>();
        /// <summary>
        /// Body tag to the face tags found by the first tessellation of that body; the body-mode
        /// driver copies this list into MarkLastComputedValues.
        /// </summary>
        Dictionary<int, List<int>> BodyFaceTagsMap = new Dictionary<int, List<int>>();
        /// <summary>
        /// Notes placed by picks after an analysis; ReDrawNoteThicknessFace compiles them all into
        /// the feature display list.
        /// </summary>
        List<DisplayNote> thicknessNotes = new List<DisplayNote>();
        /// <summary>
        /// A note keeps the raw thickness in model units, so ReDrawOnNoLeader formats the text with
        /// the display factor and precision in force at each redraw.
        /// </summary>
        private struct DisplayNote
        {
            public double thicknessVal;
            public double[] Location;
        }
        /// <summary>
        /// Result of the last CheckIsSubOptionSupported call in SetSubOption; ToggleButton_Click
        /// shows the face or body panel only when it is true.
        /// </summary>
        private bool bSupport;
        /// <summary>
        /// Discrete legend boundaries in model units, set by ApplyColorDistribition from the range
        /// start plus multiples of one fifth of the range; read by SetColorLbltexts and the
        /// snapshot legend.
        /// </summary>
        private struct DiscreteColorValues
        {
            public double MAXVal;
            public double CYANColorStart;
            public double GREENColorStart;
            public double YELLOWColorStart;
            public double REDColorStart;
            public double MINVal;
        }

        /// <summary>
        /// Continuous legend values in model units: the range ends and the points at 75%, 50% and
        /// 25% of the range, where the ramp passes cyan, green and yellow.
        /// </summary>
        private struct ContinousColorValues
        {
            public double MAXVal;
            public double CYAN;
            public double GREEN;
            public double YELLOW;
            public double MINVal;
        }

        private enum SelectedEntity
        {
            Point = 0,
            Face = 1,
            Body = 2,
        }
        DiscreteColorValues discretecolor;
        ContinousColorValues continouscolor;
        /// <summary>
        /// Set by the radio buttons; false selects the continuous ramp colours, true the five
        /// discrete bands.
        /// </summary>
        bool IsDiscreteDistribution = false;
        /// <summary>
        /// Legend rows bound to both the continuous and discrete list views, rebuilt by
        /// SetColorLbltexts.
        /// </summary>
        ObservableCollection<ContinuousDiscreteCollection> continuousDiscreteCollection = new ObservableCollection<ContinuousDiscreteCollection>();
        
        /// <summary>
        /// GL list id for the point dimension, taken from UniqueIDGenerator when the feature
        /// display node is first created; ReDraw compiles the dimension into it and calls it from
        /// the feature node list.
        /// </summary>
        private int m_3dListBaseData;
        /// <summary>
        /// Picked faces or bodies, bound to both entity list views; each entry's ListViewItm.Tag
        /// holds the PickedEntRestoreData used to rebuild selection and the analysis input.
        /// </summary>
        ObservableCollection<SelectedEntityData> _selectedEntityCollection = new ObservableCollection<SelectedEntityData>();

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Initializes a new instance of the <see cref="WPFWallThickness"/> class.
        /// </summary>
        public WPFWallThickness()
            : base()
        {
            // The dialog's Help, OK and Cancel are hidden; the WPF template supplies okBtn and
            // cancelBtn, which InitializeControlMembers wires.
            this.InitializeComponent();
            helpButton.Visible = false;
            Ok.Visible = false;
            Cancel.Visible = false;
            // These three keys must match the case labels in SetSubOption exactly; point mode
            // starts checked.
            this.FeatureSubOption.Add("At selected point", true);
            this.FeatureSubOption.Add("Selected face", false);
            this.FeatureSubOption.Add("Selected body", false);
        }

        /// <summary>
        /// Initializes the feature.
        /// </summary>
        /// <remarks>This function is called when this feature is invoked.</remarks>
        public void Initialize()
        {
            // Saved here so End and WallThicknessRedraw can put the GL text width back.
            m_dOriginalTextWidth = GlUtility.GL3DTextWidth;
        }

        #region For Thickness Analysis

        ElementHost elementHost1;
        WPFUserControls.WPFWallThickness.WPFWallThicknessUC WallThicknessUI;
        WPFUserControls.WPFWallThickness.WPFWallThicknessTemplate WallThicknessTemplate1, WallThicknessTemplate2;
	    DRARINIX.LorlaLio.WPFRadioButton colorDistributionRadioBtn;
        DRARINIX.LorlaLio.WPFRadioButton DiscreteRadioBtn;
        WPFListView sheetEntityListView;
        WPFListView solidEntityListView;
        WPFButton okBtn, cancelBtn, resetBtn, statisticsBtn;
        WPFCheckBox specificminmaxChckBox;
        DRARINIXNumericSpinCntrlWpf minNumericSpinCtrl, maxNumericSpinCtrl;
        StackPanel minmaxInputsPnl;
        /// <summary>
        /// Init the controls based on Active Tab
        /// </summary>
        /// <param name="pFWallThicknessTemplate"></param>
        public void InitializeControlMembers(WPFUserControls.WPFWallThickness.WPFWallThicknessTemplate pFWallThicknessTemplate)
        {
            // Nothing is wired until both the tab template and the hosted user control exist.
            if (pFWallThicknessTemplate == null || WallThicknessUI == null)
                return;

            // One collection backs both legend views, and another backs both entity views, so
            // whichever tab is visible shows the same data.
            pFWallThicknessTemplate.ContinuousListView.ItemsSource = continuousDiscreteCollection;
            pFWallThicknessTemplate.DiscreteListView.ItemsSource = continuousDiscreteCollection;
            sheetEntityListView = WallThicknessUI.sheetEntityListView;
            solidEntityListView = WallThicknessUI.solidEntityListView;
            sheetEntityListView.ItemsSource = _selectedEntityCollection;
            solidEntityListView.ItemsSource = _selectedEntityCollection;
            DiscreteRadioBtn = pFWallThicknessTemplate.DiscreteRadioBtn;
            colorDistributionRadioBtn = pFWallThicknessTemplate.colorDistributionRadioBtn;

            okBtn = pFWallThicknessTemplate.okBtn;
            // OK starts disabled; AddToListView and the input handlers enable it once the list has
            // entries.
            okBtn.IsEnabled = false;
            resetBtn = pFWallThicknessTemplate.resetBtn;
            cancelBtn = pFWallThicknessTemplate.cancelBtn;
            statisticsBtn = pFWallThicknessTemplate.statisticsBtn;

            // ToggleButton_Click calls this method on every face or body tab switch, so the four
            // button handlers are removed before being added again to keep one subscription each.
            UnSubscribeEvents();
            okBtn.Click += OkBtn_Click;
            resetBtn.Click += ResetBtn_Click;
            cancelBtn.Click += CancelBtn_Click;
            statisticsBtn.Click += StatisticsBtn_Click;
            minNumericSpinCtrl = pFWallThicknessTemplate.minNumericSpinCtrl;
            maxNumericSpinCtrl = pFWallThicknessTemplate.maxNumericSpinCtrl;
            maxNumericSpinCtrl.UnitType = LorlaLio.UnitType.Linear;
            minNumericSpinCtrl.UnitType = LorlaLio.UnitType.Linear;
            // Both spins accept 0 to Int32.MaxValue in steps of 1; InitializeThicknessAnalysis
            // later sets units and, for the max spin, a step per display unit.
            minNumericSpinCtrl.MaxValue = Int32.MaxValue;
            minNumericSpinCtrl.MinValue = 0;
            maxNumericSpinCtrl.MaxValue = Int32.MaxValue;
            maxNumericSpinCtrl.MinValue = 0;
            maxNumericSpinCtrl.Increment = 1;
            minNumericSpinCtrl.Increment = 1;
            // Zero in both spins means no custom range has been typed; the values are only read
            // when specificminmaxChckBox is checked.
            minNumericSpinCtrl.Value = maxNumericSpinCtrl.Value = 0;
            specificminmaxChckBox = pFWallThicknessTemplate.specificminmaxChckBox;
            specificminmaxChckBox.Checked += SpecificminmaxChckBox_Checked;
            minmaxInputsPnl = pFWallThicknessTemplate.minmaxInputsPnl;
            colorDistributionRadioBtn.Checked += RadioBtn_Checked;
            DiscreteRadioBtn.Checked += RadioBtn_Checked;
            continuousDiscreteCollection.Clear();
            // Thickness setup runs only with a GL4 renderer, the same test
            // CheckIsSubOptionSupported uses for the face and body modes.
            if (this.CADDocument.CADRenderer is ICADGL4Operations)
            {
                InitializeThicknessAnalysis();
            }
        }
        /// <summary>
        /// Reset the Events
        /// </summary>
        private void UnSubscribeEvents()
        {
            // Only the four button click handlers are removed here.
            okBtn.Click -= OkBtn_Click;
            resetBtn.Click -= ResetBtn_Click;
            cancelBtn.Click -= CancelBtn_Click;
            statisticsBtn.Click -= StatisticsBtn_Click;
        }
        /// <summary>
        /// Reset the thickness information
        /// </summary>
        private void ResetBtn_Click(object sender, RoutedEventArgs e)
        {

            ResetThicknessAnalysis();
        }
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Cancel ends the feature through the document; cleanup then runs through End.
            CADDocument.ResetFeature();


        }
        private void StatisticsBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CreateAnalysisBitmapDoc();
        }

        /// <summary>
        /// The continuous or discrete colour distribution; results already shown are coloured again.
        /// </summary>
        private void RadioBtn_Checked(object sender, RoutedEventArgs e)
        {
            // The distribution comes from comparing the sender with DiscreteRadioBtn, so any other
            // sender selects continuous colours.
            IsDiscreteDistribution = sender == DiscreteRadioBtn;
            // Colours are redone only when an analysis is on screen; otherwise the choice waits
            // for the next OK.
            if (MarkLastComputedValues.Count > 0 && WallThicknessMap.Count > 0)
            {
                ApplyColorDistribition(MarkLastComputedValues, IsDiscreteDistribution);
                CADDocument.RefreshDisplay();
            }
        }

        private void SpecificminmaxChckBox_Checked(object sender, RoutedEventArgs e)
        {

            // Checking the box only re-evaluates OK; the typed range is validated when OK runs
            // ApplyColorDistribition.
            okBtn.IsEnabled = _selectedEntityCollection.Count > 0;
        }

        #endregion

        /// <summary>
        /// De initializes the feature.
        /// </summary>
        /// <remarks>This function is called when this feature is closed.</remarks>
        public void End()
        {
            // The GL rebuild only happens after MeshTheModel ran and with a
            // Cad3DCoreProfileGLControl. Viewport scaling stays stopped while the root's GL data
            // is deleted and recreated, which drops the analysis colours, and the edges-only flags
            // are turned off.
            if (IsModelMeshed && CADDocument.DisplayControl is Cad3DCoreProfileGLControl)
            {
                (CADDocument.DisplayControl as CoreProfileGLControl).BStopViewPortScale = true;
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForHighLight = false;
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForSelection = false;
                var root = CADDocument.GetTree().Nodes[0] as FileItemNode;
                CADDocument.ClearSelectedEntities();
                root.DeleteGLData();
                CADDocument.RecreateGLData();
                (CADDocument.DisplayControl as CoreProfileGLControl).BStopViewPortScale = false;
                // The tooltip is hidden only inside this branch, that is only when the model was
                // meshed.
                if (this.thicknessTooltip != null)
                {
                    thicknessTooltip.Hide(this.CADDocument);
                    thicknessTooltip = null;
                }
            }
            // Dimension fields are reset, the pick point array is dropped, text size restored and
            // the dimension list, highlight and selection cleared.
            this.ClearFields();
            m_MousePicked3DPoint = null;
            // The GL text size is restored to the value saved in Initialize.
            DRARINIX.DisplayUtility.GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            ClearGLEntity();
        }

        /// <summary>
        ///  If a body is selected.
        /// </summary>
        /// <remarks>This function is called when a entity is selected.</remarks>
        /// <param name="sender">reference to the source tree.</param>
        /// <param name="node">selected node.</param>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // Tree picks are taken only in body mode before an analysis; returning false leaves
            // the pick unhandled.
            if (m_nSelectedEntity != SelectedEntity.Body || (MarkLastComputedValues.Count != 0))
                return false;

            DRARINIXTreeNode selectedNode = node as DRARINIXTreeNode;
            if (selectedNode.GetNodeType() == UnifiedInterop.NODETYPE.ENTITYITM_NODE)
            {
                EntityItemNode entityNode = selectedNode as EntityItemNode;
                if (entityNode == null) return false;
                // The original body tag becomes the list entry id, matching what a body pick in
                // the viewport supplies.
                int body = entityNode.GetOriginalBody();
                // Only solid bodies are added; sheet bodies fall through and return false.
                if ((UnifiedInterop.ESDATASUBTYPE)entityNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)
                {
                    Pair pair = new Pair(body, entityNode);
                    AddToListView(pair);
                    // The document selection is rebuilt from the whole list so the viewport
                    // highlight matches the list.
                    SelectAllListViewItems(_selectedEntityCollection);
                    okBtn.IsEnabled = true;
                    this.Document.RefreshDisplay();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Performs action when tree lost focus.
        /// </summary>
        public void OnTreeLostFocus()
        {
        }
        public string GetSubToolbar()
        {

            return "Thickness Analysis SubToolbar";
        }

        /// <summary>
        /// Shows the sub toolbar
        /// </summary>
        /// <returns>true/false</returns>
        public bool ShowSubToolbar()
        {
            return true;
        }

        /// <summary>
        /// This function returns the text to be displayed on Ok button for the feature's UI.
        /// </summary>
        public string GetDisplayTitle()
        {
            return "Wall Thickness";
        }

        /// <summary>
        /// Get Height of feature tool.
        /// </summary>
        /// <returns> Height of feature tool in Int.</returns>
        public int GetFeatureUIHeight()
        {
            // Fixed height in pixels of the feature panel.
            return 253;
        }

        /// <summary>
        /// Redraw the feature.
        /// </summary>
        private void WallThicknessRedraw()
        {
            
            // Draws inside the GL list that ReDraw opens. The text size is diagonal / 85, e.g. a
            // 425 diagonal gives 5; a zero diagonal keeps the current size.
            if (m_FeatureInfo != null)
            {
                if (m_dDiagonalLength > 0)
                {
                    DRARINIX.DisplayUtility.GlUtility.SetGlTextSize(m_dDiagonalLength / 85);
                }
                // Draw the dimension between the pick point and the next point.

                DRARINIXDimensionArrow thicknessArrow = new DRARINIXDimensionArrow(this.CADDocument, m_dSelectedPoint, 
                    m_dAxialNextPoint, CCECADFeatureUtility.GetExtensionLineDirection(m_dSelectedPoint, m_dAxialNextPoint));
                // Red arrow with black text, drawn outside the arrow as a DIAMETER-type dimension;
                // the two endpoints are also drawn as points.
                thicknessArrow.DimensionText = this.m_FeatureInfo;
                thicknessArrow.DimensionColor = new double[4] { 1, 0, 0, 1 };
                thicknessArrow.DimTextColor = new double[] { 0, 0, 0, 1 };
                thicknessArrow.DimensionType = DRARINIXDimensionArrow.DimensionLineType.DIAMETER;
                thicknessArrow.DimTextPreferredPosition = DRARINIXDimensionArrow.DimensionLinePosition.OUTSIDE;
                thicknessArrow.ComputeDimensionParams();
                thicknessArrow.DrawDimensionDisplayItem();
                DRARINIX.DisplayUtility.GlUtility.DrawPoint(m_dSelectedPoint);
                DRARINIX.DisplayUtility.GlUtility.DrawPoint(m_dAxialNextPoint);

                // Text width goes back to the value saved in Initialize so later drawing is
                // unaffected.
                DRARINIX.DisplayUtility.GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            }
        }

        /// <summary>
        /// Called on each redraw. Notes are compiled in face and body modes, the legend is
        /// refreshed while results exist, and in point mode the dimension is rebuilt after a
        /// successful pick.
        /// </summary>
        public void ReDraw()
        {
            if (thicknessNotes.Count > 0)
            {
                if (m_nSelectedEntity == SelectedEntity.Face
                || m_nSelectedEntity == SelectedEntity.Body)
                {
                    ReDrawNoteThicknessFace(thicknessNotes);
                }
            }
            if (this.MarkLastComputedValues.Count > 0)
            {
                // Rebuilding the legend on each redraw makes display unit or precision changes
                // show at once.
                this.ChangeThicknessAnalysisValuesDynamically();
            }
            if (m_isGlEntityCreated)
            {
                // Reformats the text when units changed, deleting the dimension list so it is
                // compiled again below.
                this.ChangeMeasureFeatureUnitsDynamically();
                // The dimension is compiled into m_3dListBaseData only when that list is missing,
                // so it is reused until the units change or a new pick happens.
                if (!GlUtility.IsGLList((uint)m_3dListBaseData))
                {
                    GlUtility.CreateNewList((uint)m_3dListBaseData);
                    GlUtility.GlSettingsON();
                    this.WallThicknessRedraw();
                    GlUtility.GLSettingsOFF();
                    GlUtility.EndList();
                }
                // The feature node list is always recreated and just calls the dimension list,
                // keeping the node id stable for the renderer.
                if (DRARINIX.DisplayUtility.GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                {
                    DRARINIX.DisplayUtility.GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                }
                DRARINIX.DisplayUtility.GlUtility.CreateNewList(this.m_featureDisplayNode.m_NodeID);
                DRARINIX.DisplayUtility.GlUtility.GlSettingsON();
                if (DRARINIX.DisplayUtility.GlUtility.IsGLList((uint)m_3dListBaseData))
                {
                    DRARINIX.DisplayUtility.GlUtility.CallList((uint)m_3dListBaseData);
                }
                DRARINIX.DisplayUtility.GlUtility.GLSettingsOFF();
                DRARINIX.DisplayUtility.GlUtility.EndList();
            }
        }

        /// <summary>
        /// Change the Feature Units dynamically
        /// </summary>
        private void ChangeMeasureFeatureUnitsDynamically()
        {
            // Runs only after a positive distance exists. When precision or display factor differs
            // from the cached pair, the text is rebuilt, e.g. 2.5 model units with factor 25.4
            // gives "Thickness: " plus 63.5 rounded to the document precision, a space and the
            // unit string.
            if (m_Distance1 > 0)
            {
                if (m_iDocumentPrecession != CADDocument.GetDocumentPrecession() || m_dLinearConversion != CADDocument.GetDisplayConverFactor())
                {
                    m_dLinearConversion = CADDocument.GetDisplayConverFactor();
                    m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
                    m_FeatureInfo = "";
                    GetDimInStringFormat(m_Distance1 * m_dLinearConversion, ref m_FeatureInfo);
                    m_FeatureInfo = "Thickness: " + m_FeatureInfo;
                    // Deleting the list makes ReDraw compile the dimension again with the new
                    // text.
                    DRARINIX.DisplayUtility.GlUtility.DeleteGLList((uint)m_3dListBaseData);
                }
            }
        }

        /// <summary>
        /// Gets the delegate called when an entity is picked.
        /// </summary>
        public OnPickSelected pickProperty
        {
            get
            {
                // A new delegate is made on every get; each wraps PickedEntity on this instance.
                return new OnPickSelected(PickedEntity);
            }
        }
        /// <summary>
        /// Gets the delegate called when the mouse hovers over an entity.
        /// </summary>
        public OnPickMouseMove pickMouseMoveProperty
        {
            get
            {
                return new OnPickMouseMove(PickMouseMoveEntities);
            }
        }
        /// <summary>
        /// Method to take action when entity is hovered while picking entity.
        /// </summary>
        /// <param name="e">PickEventArgs</param>
        /// <returns>bool</returns>
        private bool PickMouseMoveEntities(PickEventArgs e)
        {
            // With nothing under the cursor, or in point mode, any tooltip is hidden and the move
            // is not handled.
            if (e.PsIDs.Count <= 0 || m_nSelectedEntity == SelectedEntity.Point)
            {
                if (thicknessTooltip != null)
                    thicknessTooltip.Hide(CADDocument);
                return false;
            }
            // Before an analysis there is nothing to show, so the call returns without touching
            // the tooltip.
            if (WallThicknessMap.Count == 0 || MarkLastComputedValues.Count == 0)
                return false;
            // Only the first hit counts: First is the face tag, Second the body node.
            Pair pair = (Pair)e.PsIDs[0];
            int myFace = (int)pair.First;
            // A face must have stored values and also belong to the last run, since
            // WallThicknessMap keeps faces from earlier analyses.
            if (!WallThicknessMap.ContainsKey(myFace))
            {
                if (thicknessTooltip != null)
                {
                    thicknessTooltip.Hide(CADDocument);
                }
                return false;
            }
            bool notFound = true;
            foreach (var item in MarkLastComputedValues)
            {
                if (item.Value.Contains(myFace))
                {
                    notFound = false;
                    break;
                }
            }
            if (notFound)
            {
                if (thicknessTooltip != null)
                    thicknessTooltip.Hide(CADDocument);
                return false;
            }
            EntityItemNode selectedEntityData = pair.Second as EntityItemNode;
            m_MousePicked3DPoint = e.Mouse3DPoint;
            double[] faceNormal = new double[3];
            // The face normal at the cursor is needed for the measurement; if it cannot be found
            // the tooltip is left as it is.
            if (!PsUtility.FaceGetNormalAt(myFace, m_MousePicked3DPoint, faceNormal))
            {
                return false;
            }
            bool bIsFaceCyclider = false;
            double dist = 0;
            // The thickness is measured again at the exact cursor point rather than taken from the
            // stored vertex values; this also overwrites m_dSelectedPoint and m_dAxialNextPoint.
            if (GetWallThickness(myFace, selectedEntityData, faceNormal, m_MousePicked3DPoint, ref dist, false, false, ref bIsFaceCyclider))
            {
                if (thicknessTooltip == null)
                {
                    thicknessTooltip = new ToolTip();
                }
                // Model units times the display factor, rounded to the document precision, with
                // the lower-case unit name in parentheses, e.g. 0.125 with factor 25.4 and
                // precision 2 shows "3.18 (millimeters)".
                double linearConversion = CADDocument.GetDisplayConverFactor();
                dist = linearConversion * dist;
                thicknessTooltip.ShowAlways = false;
                // The screen cursor position, shifted down by the document's Y location, is turned
                // into client coordinates for the tooltip.
                System.Drawing.Point pt = new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y + CADDocument.Location.Y);
                thicknessTooltip.Show((Math.Round(dist, CADDocument.GetDocumentPrecession()).ToString() + " (" + CADDocument.GetDocumentDisplayUnit().ToString().ToLower() + ")"), CADDocument, CADDocument.PointToClient(pt));
            }
            else
            {
                if (thicknessTooltip != null)
                    thicknessTooltip.Hide(CADDocument);

            }
            // True even when the measurement failed and the tooltip was hidden.
            return true;
        }
        /// <summary>
        /// Sets to selected picked entity.
        /// </summary>
        /// <param name="e">PickEventArgs</param>
        /// <returns>bool</returns>
        public bool PickedEntity(PickEventArgs e)
        {
            // if no entities are picked, return false.
            if (e.PsIDs.Count == 0)
            {
                // An empty pick in face or body mode re-highlights the list entries before an
                // analysis and always counts as handled; in point mode it clears the dimension and
                // returns false.
                if (m_nSelectedEntity == SelectedEntity.Body || m_nSelectedEntity == SelectedEntity.Face)
                {
                    if (MarkLastComputedValues.Count == 0)
                    {
                        SelectAllListViewItems(_selectedEntityCollection);
                    }
                    return true;
                }
                else {

                    ClearGLEntity();
                    return false;
                }
            }

            // The feature display node and the dimension list id are made together on the first
            // pick.
            if (m_featureDisplayNode == null)
            {
                this.CreateFeatureDisplayNode();
                m_3dListBaseData = UniqueIDGenerator.GetUniqueTag();
            }
            Pair pair = (Pair)e.PsIDs[0];
            int psId = (int)pair.First;
            EntityItemNode selectedEntityData = pair.Second as EntityItemNode;
            // Zeroing the cached factor and precision forces ChangeMeasureFeatureUnitsDynamically
            // to rebuild the text for this pick.
            this.m_dLinearConversion = 0.0;
            this.m_iDocumentPrecession = 0;
            // Copied element by element into the existing array rather than keeping the event's
            // array.
            m_MousePicked3DPoint[0] = e.Mouse3DPoint[0];
            m_MousePicked3DPoint[1] = e.Mouse3DPoint[1];
            m_MousePicked3DPoint[2] = e.Mouse3DPoint[2];
            bool isFeatureCompleted = false;

            // Only a single hit is handled; with several hits only the feature list is deleted and
            // false is returned.
            if (e.PsIDs.Count == 1)
            {
                if (m_nSelectedEntity == SelectedEntity.Point)
                {

                    // Both points are zeroed first so a failed measurement leaves no old endpoints
                    // behind.
                    for (int t = 0; t < 3; t++)
                    {
                        this.m_dAxialNextPoint[t] = 0.0;
                        this.m_dSelectedPoint[t] = 0.0;
                    }

                    // On success the face stays selected and ReDraw draws the dimension;
                    // isFeatureCompleted is the only path that returns true at the end.
                    if (GetWallThickness(psId, selectedEntityData))
                    {
                        CADDocument.AddSelectedEntity(e.PsIDs[0] as Pair);
                        m_isGlEntityCreated = true;
                        isFeatureCompleted = true;
                    }
                    else
                    {
                        m_isGlEntityCreated = false;
                    }
                }

                else if (m_nSelectedEntity == SelectedEntity.Face)
                {
                    // After an analysis a face pick places a note. Each analysed body is checked
                    // in turn; the selection is cleared for each body that does not hold the face,
                    // and the first body that does gets the note.
                    if (MarkLastComputedValues.Count > 0)
                    {
                        foreach (var selectedEntity in MarkLastComputedValues)
                        {
                            int myFace = (int)(e.PsIDs[0] as Pair).First;

                            if (selectedEntity.Value.Contains(myFace))
                            {
                                double[] faceNormal = new double[3];
                                // psId equals myFace here, both taken from the first hit.
                                if (!PsUtility.FaceGetNormalAt(psId, m_MousePicked3DPoint, faceNormal))
                                {
                                    return false;
                                }
                                bool bIsFaceCyclider = false;
                                // The result goes into m_Distance1, which CreateDisplayNoteAtSelPt
                                // stores in the note; a failed measurement still returns true
                                // without a note.
                                if (GetWallThickness(psId, selectedEntityData, faceNormal, m_MousePicked3DPoint, ref m_Distance1, false, false, ref bIsFaceCyclider))
                                {
                                    CreateDisplayNoteAtSelPt();
                                    return true;
                                }
                                return true;
                            }
                            else {
                                CADDocument.ClearSelectedEntities();
                            }

                        }
                        return true;
                    }
                    // Before an analysis the face is added to the list (AddToListView refuses
                    // repeats) and the selection is rebuilt from the list.
                    AddToListView((Pair)e.PsIDs[0]);
                    CADDocument.ClearSelectedEntities();
                    SelectAllListViewItems(_selectedEntityCollection);
                }
                else if (m_nSelectedEntity == SelectedEntity.Body)
                {
                    // After an analysis a pick on an analysed body measures at the picked face; OK
                    // sets the pick filter to 4, so psId is then that face.
                    if (MarkLastComputedValues.Count > 0)
                    {
                        if (MarkLastComputedValues.ContainsKey(((Pair)e.PsIDs[0]).Second as EntityItemNode))
                        {
                            double[] faceNormal = new double[3];
                            if (!PsUtility.FaceGetNormalAt(psId, m_MousePicked3DPoint, faceNormal))
                            {
                                return false;
                            }
                            bool bIsFaceCyclider = false;
                            if (GetWallThickness(psId, selectedEntityData, faceNormal, m_MousePicked3DPoint, ref m_Distance1, false, false, ref bIsFaceCyclider))
                            {
                                CreateDisplayNoteAtSelPt();
                                return true;
                            }
                            return true;
                        }
                        else {
                            CADDocument.ClearSelectedEntities();
                        }
                        return true;
                    }
                    // Before an analysis the pick adds a body entry, using the id returned under
                    // pick filter 8.
                    AddToListView((Pair)e.PsIDs[0]);
                    CADDocument.ClearSelectedEntities();
                    SelectAllListViewItems(_selectedEntityCollection);
                }
            }
            // The feature list is deleted so the next ReDraw compiles it again.
            if (DRARINIX.DisplayUtility.GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
            {
                DRARINIX.DisplayUtility.GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
            }
            return isFeatureCompleted;
        }
        /// <summary>
        /// Gets <see cref="OnPickValidate"/> delegate.
        /// </summary>
        public OnPickValidate PickValidate
        {
            get
            {
                return new OnPickValidate(PickedEntityValidate);
            }
        }
        /// <summary>
        /// Validates position where user has clicked.
        /// </summary>
        /// <param name="pickedents">ArrayList</param>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // Filters the picked list in place: in body mode every pair with an EntityItemNode is
            // kept; in other modes only pairs whose id is a face.
            ArrayList validArray = new ArrayList();
            for (int index = 0; index < pickedents.Count; index++)
            {
                Pair pair = pickedents[index] as Pair;
                EntityItemNode selectedEntityData = pair.Second as EntityItemNode;
                if (selectedEntityData != null)
                {

                    int faceTag = Convert.ToInt32(pair.First);

                    ENTITYTYPE entityType = ENTITYTYPE.ENTITY_TYPE_UNKNOWN;
                    if (m_nSelectedEntity == SelectedEntity.Body || (selectedEntityData.IsFaceEdgeVertex(faceTag, ref entityType) && entityType == ENTITYTYPE.ENTITY_TYPE_FACE))
                        validArray.Add(pickedents[index]);
                }

            }
            pickedents.Clear();
            // The list passed by ref is emptied and refilled, so the caller sees only valid picks.
            pickedents.AddRange(validArray.Clone() as ArrayList);
            validArray.Clear();
        }

        /// <summary>
        /// Set sub option for the feature.
        /// </summary>
        /// <param name="key">The key of sub option.</param>
        /// <param name="checkedState">A value indicating whether the sub option is checked.</param>
        public void SetSubOption(string key, bool checkedState)
        {
            // Switching mode first clears the dimension and fields; if results are on screen, the
            // body colours are reset and the last analysis forgotten, while WallThicknessMap
            // stays.
            FeatureSubOption[key] = checkedState;
            int itype = 0;
            this.ClearGLEntity();
            this.ClearFields();
            if (this.MarkLastComputedValues.Count > 0)
            {
                ReCreateBodyColorBuffer();
                MarkLastComputedValues.Clear();

            }
            // Makes sure the display node and dimension list id exist before any mode draws.
            if (this.m_featureDisplayNode == null)
            {
                this.CreateFeatureDisplayNode();
                this.m_3dListBaseData = UniqueIDGenerator.GetUniqueTag();
            }
            // Cases must match the keys set in the constructor; an unknown key skips every case
            // but still sets the pick filter to 0.
            switch (key)
            {
                case "At selected point":
                    ClearThicknessDisplayNotes();
                    
                    // Point mode picks positions on geometry with filter 4 and clears any notes.
                    CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.DRARINIX_POINT_ON_CURVE;
                    // itype is the value given to SetPickFilter: 4 for point and face modes, 8 for
                    // body mode.
                    itype = 4;
                    m_nSelectedEntity = SelectedEntity.Point;
                    CADDocument.ClearSelectedEntities();
                    break;
                case "Selected face":
                    // The range inputs and statistics button are reset before the support check,
                    // so they reset even when the mode is refused; a refusal then returns before
                    // the pick filter, bounding box and refresh.
                    specificminmaxChckBox.IsChecked = false;
                    minNumericSpinCtrl.Value = 0;
                    maxNumericSpinCtrl.Value = 0;
                    this.statisticsBtn.IsEnabled = false;
                    bSupport = CheckIsSubOptionSupported(key);
                    if (!bSupport)
                        return;
                    if (CADDocument.DisplayControl is Cad3DCoreProfileGLControl)
                    {
                        (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForHighLight = false;
                        (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForSelection = false;
                    }
                    this.ClearColorLbltexts();
                    ClearThicknessDisplayNotes();
                    // The solid list is built once and reused by later switches.
                    if (_entityCollectionDictionary.Count == 0)
                    {
                        FillEntityComboBox();
                    }
                    itype = 4;
                    this.m_nSelectedEntity = SelectedEntity.Face;
                    this._selectedEntityCollection.Clear();
                    this.CADDocument.ClearSelectedEntities();
                    break;
                case "Selected body":
                    // Body mode mirrors face mode, with its support message titled for bodies.
                    this.CADDocument.ClearSelectedEntities();
                    this.specificminmaxChckBox.IsChecked = false;
                    statisticsBtn.IsEnabled = false;
                    bSupport = CheckIsSubOptionSupported(key);
                    if (!bSupport)
                        return;
                    if (CADDocument.DisplayControl is Cad3DCoreProfileGLControl)
                    {
                        (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForHighLight = false;
                        (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForSelection = false;
                    }
                    this.ClearColorLbltexts();
                    ClearThicknessDisplayNotes();
                    if (_entityCollectionDictionary.Count == 0)
                    {
                        FillEntityComboBox();
                    }
    
                    itype = 8;
                    this.m_nSelectedEntity = SelectedEntity.Body;
                    this.CADDocument.ClearSelectedEntities();
                    this._selectedEntityCollection.Clear();
                    // With exactly one solid it is added and highlighted at once; AddToListView
                    // then enables OK.
                    if (_entityCollectionDictionary.Count == 1)
                    {
                        EntityItemNode entity;
                        foreach (DRARINIXTreeNode node in _entityCollectionDictionary.Keys)
                        {
                            entity = node as EntityItemNode;
                            Pair pair = new Pair(entity.GetOriginalBody(), entity);
                            AddToListView(pair);
                            SelectAllListViewItems(_selectedEntityCollection);

                        }

                    }
                    else
                    {
                        // With several solids, or none, OK waits for a pick.
                        okBtn.IsEnabled = false;
                    }
                    break;
            }
            this.SetPickFilter(itype);
            var root = this.CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
            Box3D bBody = new Box3D();
            bBody = root.GetNodeBoundingBox();
            // Diagonal of the root box, e.g. corners (0,0,0) and (3,4,0) give 5, later used as
            // text size 5 / 85.
            m_dDiagonalLength = Vector.Distance(new double[3]
            {
                bBody.xmax,
                bBody.ymax,
                bBody.zmax
            }, new double[3]
            {
                bBody.xmin,
                bBody.ymin,
                bBody.zmin
            });
            this.Document.RefreshDisplay();
            // The dimension is not drawn again until the next successful point pick.
            this.m_isGlEntityCreated = false;
        }

        /// <summary>
        /// This function is used to get the actual Feature name
        /// </summary>
        /// <returns>string that represents the name of the feature</returns>
        public string GetFeatureName()
        {
            return "DRARINIXMeasureFeature";
        }

        /// <summary>
        /// This function is used to check whether this feature has UI
        /// </summary>
        /// <returns>bool - true if it has UI or false if this feature does not have UI</returns>
        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// This function clears the drawn Gl entities and frees the pointers
        /// </summary>
        /// <summary>
        /// The wall thickness at the picked point of the face: the selected and opposite points
        /// and their distance.
        /// </summary>
        private bool GetWallThickness(int faceTag, EntityItemNode bodyNode)
        {
            // The normal is taken at the stored pick point; if it cannot be found no measurement
            // is made. The result lands in m_Distance1.
            double[] normal = new double[3];
            if (!PsUtility.FaceGetNormalAt(faceTag, m_MousePicked3DPoint, normal))
                return false;
            bool bIsFaceCylinder = false;
            return GetWallThickness(faceTag, bodyNode, normal, m_MousePicked3DPoint, ref m_Distance1, false, false, ref bIsFaceCylinder);
        }

        /// <summary>
        /// The wall thickness at a point of a face, as DRARINIXWallThickness measures it; the
        /// selected and opposite points are kept for the dimension.
        /// </summary>
        private bool GetWallThickness(int faceTag, EntityItemNode bodyNode, double[] normal, double[] point, ref double distance,
            bool isEdgePoint, bool isThreeBoundaryPts, ref bool bIsFaceCylinder)
        {
            // Passes the face tag, point and distance to MeasureWallThickness, which also fills
            // m_dSelectedPoint, m_dAxialNextPoint and the cylinder flag; its result is returned as
            // is.
            return DRARINIXWallThickness.MeasureWallThickness(faceTag, point, ref distance, ref m_dSelectedPoint, ref m_dAxialNextPoint, ref bIsFaceCylinder);
        }

        private void ClearGLEntity()
        {
            // Deletes the dimension list if present, clears the feature node, highlights and
            // selection, and stops ReDraw from drawing the dimension.
            if (DRARINIX.DisplayUtility.GlUtility.IsGLList((uint)m_3dListBaseData))
            {
                DRARINIX.DisplayUtility.GlUtility.DeleteGLList((uint)m_3dListBaseData);
            }
            this.ClearFeatureDisplayNode();
            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();
            m_isGlEntityCreated = false;
            return;
        }

        /// <summary>
        /// This function computes the dimension as string value with proper units
        /// </summary>
        /// <param name="MeasureValue">double value in original file units</param>
        /// <param name="MeasureString">Measure value as string</param>
        private void GetDimInStringFormat(double MeasureValue, ref string MeasureString)
        {
            // ChangeMeasureFeatureUnitsDynamically passes a value already multiplied by the
            // display factor; the result is the value rounded to the document precision, a space
            // and the unit string.
            MeasureString = UnitConvert.GetRoundedValueAsString(MeasureValue, this.CADDocument.GetDocumentPrecession()) + " " + this.CADDocument.GetDocumentDisplayUnitAsString();
        }

        /// <summary>
        /// Clears all the fields.
        /// </summary>
        private void ClearFields()
        {
            // A zero diagonal makes WallThicknessRedraw keep the current text size; zero factor
            // and precision force the next reformat.
            m_dLinearConversion = 0.0;
            m_iDocumentPrecession = 0;
            m_Distance1 = 0.0;
            m_FeatureInfo = "";
            m_dDiagonalLength = 0.0;
        }
        private void InitializeThicknessAnalysis()
        {

            // Both spins start in inches and report changes to maxValTxtBox_TextChanged.
            minNumericSpinCtrl.UnitType = LorlaLio.UnitType.Linear;
            minNumericSpinCtrl.LinearUnits = LinearUnits.inch;
            minNumericSpinCtrl.ValueChanged += maxValTxtBox_TextChanged;

            maxNumericSpinCtrl.UnitType = LorlaLio.UnitType.Linear;
            maxNumericSpinCtrl.LinearUnits = LinearUnits.inch;
            maxNumericSpinCtrl.ValueChanged += maxValTxtBox_TextChanged;
            // Only the max spin follows the display unit, with a step per unit: 0.1 for mm, 0.05
            // for cm, 0.001 for m, 1 for inches. Other units keep inches.
            switch (this.CADDocument.GetDocumentDisplayUnit())
            {

                case CCEUNITS.Millimeters:
                    maxNumericSpinCtrl.LinearUnits = LinearUnits.mm;
                    maxNumericSpinCtrl.Increment = 0.10;
                    break;
                case CCEUNITS.Centimeters:
                    maxNumericSpinCtrl.LinearUnits = LinearUnits.cm;
                    maxNumericSpinCtrl.Increment = 0.05;
                    break;
                case CCEUNITS.Meters:
                    maxNumericSpinCtrl.LinearUnits = LinearUnits.m;
                    maxNumericSpinCtrl.Increment = 0.001;
                    break;
                case CCEUNITS.Inches:
                    maxNumericSpinCtrl.LinearUnits = LinearUnits.inch;
                    maxNumericSpinCtrl.Increment = 1;
                    break;

            }
            // fontFactor is the root diagonal times the display factor / 100; an empty box keeps 1
            // before that scaling.
            Box3D bBody = new Box3D();
            ITreeNodeInterface root = this.CADDocument.GetTree().Nodes[0] as ITreeNodeInterface;
            double fontFactor = 1;
            if (root != null)
            {
                bBody = root.GetNodeBoundingBox();
                if (!bBody.IsEmpty)
                {
                    fontFactor = Vector.Distance(new double[3] { bBody.xmax, bBody.ymax, bBody.zmax },
                                 new double[3] { bBody.xmin, bBody.ymin, bBody.zmin });
                }
                fontFactor = fontFactor * CADDocument.GetDisplayConverFactor() / 100;
            }
            FileItemNode fileItemNode = this.CADDocument.GetTree().Nodes[0] as FileItemNode;
            CADDocument.GetDisplayConverFactor();
            // The display factor cancels out, leaving diagonal × file unit factor / 100, e.g.
            // diagonal 200 and file factor 1 give a note text size of 2.
            dFontSize = Convert.ToDouble(fontFactor) * UnitConvert.GetUnitConversionFactor(fileItemNode.GetFileUnit()) / CADDocument.GetDisplayConverFactor();
            dunitConv = UnitConvert.GetUnitConversionFactor(fileItemNode.GetFileUnit());
        }
        /// <summary>
        /// Fills the Entity ComboBox with body entities present in the model.
        /// </summary>
        private void FillEntityComboBox()
        {
            // Collects the entity item nodes under the root and keeps only solids, with the node
            // text as value.
            List<UnifiedInterop.NODETYPE> m_ListNodeTypes1 = new List<UnifiedInterop.NODETYPE>(1);
            m_ListNodeTypes1.Add(UnifiedInterop.NODETYPE.ENTITYITM_NODE);
            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> m_ListSelectedNodes = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
            (this.CADDocument.GetTree().Nodes[0] as FileItemNode).GetNodesOfTypes(m_ListNodeTypes1, true, ref m_ListSelectedNodes);
            m_ListNodeTypes1.Clear();
            foreach (var entry in m_ListSelectedNodes)
            {
                String bodyName = entry.Key.ToString();
                EntityItemNode entity = entry.Key as EntityItemNode;
                if (entity.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)
                {
                    _entityCollectionDictionary.Add(entry.Key, bodyName);
                }
            }
        }
        /// <summary>
        /// Meshes the model.
        /// </summary>
        private void MeshTheModel()
        {
            (CADDocument.DisplayControl as CoreProfileGLControl).BStopViewPortScale = true;
            DRARINIXTreeNode root = this.CADDocument.GetTree().Nodes[0] as FileItemNode;
            root.DeleteGLData();
            List<UnifiedInterop.NODETYPE> m_ListNodeTypes1 = new List<UnifiedInterop.NODETYPE>(1);
            m_ListNodeTypes1.Add(UnifiedInterop.NODETYPE.ENTITYITM_NODE);
            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> m_ListSelectedNodes = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
            root.GetNodesOfTypes(m_ListNodeTypes1, true, ref m_ListSelectedNodes);
            m_ListNodeTypes1.Clear();
            // Each entity is flagged NeedMeshForAnalysis only for the one RecreateGLData call and
            // unflagged right after, so the flag affects just this rebuild.
            foreach (var entry in m_ListSelectedNodes)
            {
                (((DRARINIXTreeNode)entry.Key as EntityItemNode).OriginalDataObject as EntityItemObject).NeedMeshForAnalysis = true;
            }
            this.CADDocument.RecreateGLData();
            foreach (var entry in m_ListSelectedNodes)
            {
                (((DRARINIXTreeNode)entry.Key as EntityItemNode).OriginalDataObject as EntityItemObject).NeedMeshForAnalysis = false;
            }
            // Marks the model as meshed so OK does not repeat this and End knows to rebuild.
            IsModelMeshed = true;
            (CADDocument.DisplayControl as CoreProfileGLControl).BStopViewPortScale = false;
        }
        /// <summary>
        /// Computes the Thickness Analysis based on the input parameters
        /// </summary>
        /// <param name="entNode">Selected Entity</param>
        /// <param name="mapwallThickness">Dictionary Object which stores the thickness values per face, face tag as Key</param>
        /// <param name="progress">observes the progress of thickness computing proceess</param>
        /// <param name="currIDX">current index</param>
        /// <param name="TotCnt">total entitties</param>
        private void DoThicknessAnalysis(EntityItemNode entNode, ref Dictionary<int, List<double>> mapwallThickness, ref DRARINIXProgress progress, int currIDX, int TotCnt)
        {
            // Tessellates the body and measures thickness at each vertex occurrence of each face
            // still missing from mapwallThickness, storing one list per face.
            List<float> outNormal = new List<float>();
            List<float> vertices = new List<float>();
            Dictionary<int, List<int>> vertSameAsPositions = new Dictionary<int, List<int>>();
            Dictionary<int, List<int>> verticesIndices = new Dictionary<int, List<int>>();
            Dictionary<int, List<int>> normalIndices = new Dictionary<int, List<int>>();
            List<int> borderVertices = new List<int>();
            // SPHERERADIUS of the body object sets the tessellation length and the minimum
            // push-back distance below.
            double simpleAndFinedSurfaceLength = ((entNode.OriginalDataObject as EntityItemObject).SPHERERADIUS);
            // Outputs flat vertex and normal float arrays, three values per vertex; per face tag,
            // group keys into verticesIndices and normalIndices; and the vertex indices that lie
            // on borders.
            PsUtility.TesselateTopologyCoreProfile_MeasureAnalysis(simpleAndFinedSurfaceLength, LoadSettings.m_LoadSettings.displayQuality, entNode.GetOriginalBody(), ref vertices, ref outNormal, ref verticesIndices, ref normalIndices, ref vertSameAsPositions, ref borderVertices, 1);
            ArrayList FaceKeys = new ArrayList(vertSameAsPositions.Keys);
            int faceskeyscount = FaceKeys.Count;            
            List<int> keysAlreadyComputed;
            // Null means the body has no entry and all its faces are computed. The face driver
            // adds its entry before calling, so only selected faces are measured; the body driver
            // adds it after, so the whole body is measured.
            MarkLastComputedValues.TryGetValue(entNode, out keysAlreadyComputed);
            List<int> facesTagsOfBody = new List<int>();
            facesTagsOfBody.AddRange(vertSameAsPositions.Keys);
            // The face list from the first tessellation of a body is the one kept.
            if (!BodyFaceTagsMap.ContainsKey(entNode.GetOriginalBody()))
            {
                BodyFaceTagsMap.Add(entNode.GetOriginalBody(), facesTagsOfBody);
            }
            for (int i = 0; i < faceskeyscount; i++)
            {
                int myFace = (int)FaceKeys[i];
                // Faces already in the map are skipped, so repeated OKs reuse earlier values.
                if (!mapwallThickness.ContainsKey(myFace))
                {
                    if (keysAlreadyComputed == null || keysAlreadyComputed.Contains(myFace))
                    {
                        // Percent done is (currIDX - 1) × 100 / TotCnt plus (i + 1) × 100 / (faces
                        // × TotCnt) in integer division, e.g. body 2 of 2, face 5 of 10 gives 50 +
                        // 25 = 75.
                        progress.CustomizeStatusMessage("Computing thickness...", (((currIDX - 1) * 100) / TotCnt + ((i + 1) * 100) / (faceskeyscount * TotCnt)), 100);
                        progress.Refresh();
                        List<int> faceVertSameAsPos = new List<int>();
                        List<double> vertexThickness = new List<double>();
                        List<int> vertRefList = new List<int>();
                        // Per-face caches keyed by vertex index: sharedThickness holds values used
                        // in the output, preComputedThickness marks vertices that are measured
                        // once and reused, notPreComputedThickness holds failed and edge values.
                        SortedList<int, double> sharedThickness = new SortedList<int, double>();
                        SortedList<int, double> preComputedThickness = new SortedList<int, double>();
                        SortedList<int, double> notPreComputedThickness = new SortedList<int, double>();
                        faceVertSameAsPos = vertSameAsPositions[myFace];
                        for (int vIdx = 0; vIdx < faceVertSameAsPos.Count; vIdx++)
                        {
                            int idx = faceVertSameAsPos[vIdx];
                            // verticesIndices and normalIndices for a group are parallel lists, so
                            // entry i1 of each refers to the same vertex occurrence.
                            List<int> vertpos = verticesIndices[idx];
                            List<int> normalpos = normalIndices[idx];
                            List<int> refpos = new List<int>(vertpos.Count);
                            for (int i1 = 0; i1 < vertpos.Count; i1++)
                            {
                                int vertposAs = vertpos[i1];
                                int normposAs = normalpos[i1];
                                // Every occurrence is recorded, so the output has one value per
                                // occurrence in the order the index lists give.
                                vertRefList.Add(vertposAs);

                                // A vertex already measured in this face is not measured again;
                                // its cached value is reused.
                                if (!preComputedThickness.ContainsKey(vertposAs))
                                {
                                    CoreProfileUtility.VertexData newvertex = new CoreProfileUtility.VertexData();
                                    newvertex.Position = new Vector3(vertices[vertposAs * 3], vertices[vertposAs * 3 + 1], vertices[vertposAs * 3 + 2]);
                                    // Groups without normals measure with a zero normal.
                                    if (normalpos != null && normalpos.Count > 0)
                                    {
                                        newvertex.Normal = new Vector3(outNormal[normposAs * 3], outNormal[normposAs * 3 + 1], outNormal[normposAs * 3 + 2]);
                                    }
                                    else
                                    {
                                        newvertex.Normal = new Vector3();
                                    }
                                    double[] faceNormal = new double[3];
                                    double[] myVertex = new double[3];
                                    myVertex[0] = newvertex.Position.X;
                                    myVertex[1] = newvertex.Position.Y;
                                    myVertex[2] = newvertex.Position.Z;
                                    faceNormal[0] = newvertex.Normal.X;
                                    faceNormal[1] = newvertex.Normal.Y;
                                    faceNormal[2] = newvertex.Normal.Z;
                                    Vector.Normalize(ref faceNormal);
                                    bool isBorderVertex = borderVertices.Contains(vertposAs);
                                    // The reference triangle is the three entries ending at
                                    // position max(i1, 2), e.g. i1 = 0 uses entries 0, 1, 2 and i1
                                    // = 4 uses 2, 3, 4.
                                    int useidx = 2;
                                    if (i1 > 2)
                                        useidx = i1;
                                    int refVert1 = vertpos[useidx];
                                    int refVert2 = vertpos[useidx - 1];
                                    int refVert3 = vertpos[useidx - 2];
                                    double[] refVertex1 = new double[3];
                                    double[] refVertex2 = new double[3];
                                    double[] refVertex3 = new double[3];
                                    refVertex1 = new double[] { vertices[refVert1 * 3], vertices[refVert1 * 3 + 1], vertices[refVert1 * 3 + 2] };
                                    refVertex2 = new double[] { vertices[refVert2 * 3], vertices[refVert2 * 3 + 1], vertices[refVert2 * 3 + 2] };
                                    refVertex3 = new double[] { vertices[refVert3 * 3], vertices[refVert3 * 3 + 1], vertices[refVert3 * 3 + 2] };

                                    bool bPishedBack = false;
                                    double[] pushedBackPt = new double[3];
                                    bool bEdgeVertex = false;
                                    // If all three reference vertices are on the border the vertex
                                    // counts as an edge vertex; if exactly two are, the third
                                    // becomes the push-back target.
                                    if (borderVertices.Contains(refVert1) && borderVertices.Contains(refVert2)
                                        && borderVertices.Contains(refVert3))
                                    {
                                        bEdgeVertex = true;
                                    }
                                    else if (borderVertices.Contains(refVert1) && borderVertices.Contains(refVert2))
                                    {
                                        pushedBackPt = refVertex3;
                                        bPishedBack = true;
                                    }
                                    else if (borderVertices.Contains(refVert2) && borderVertices.Contains(refVert3))
                                    {
                                        pushedBackPt = refVertex1;
                                        bPishedBack = true;
                                    }
                                    else if (borderVertices.Contains(refVert1) && borderVertices.Contains(refVert3))
                                    {
                                        pushedBackPt = refVertex2;
                                        bPishedBack = true;
                                    }

                                    // Node Vertex
                                    if (isBorderVertex && bPishedBack != false)
                                    {
                                        double dist = Vector.Distance(pushedBackPt, myVertex);
                                        double offset = dist * 0.1;
                                        double minoff = simpleAndFinedSurfaceLength * 0.001;
                                        if (offset < minoff)
                                        {
                                            offset = minoff;
                                        }
                                        else if (minoff > dist)
                                        {
                                            offset = dist;
                                        }
                                        // The direction is normalised as a float vector, so the
                                        // measured point moves off the boundary toward the
                                        // interior vertex.
                                        Vector3 direction = new Vector3((float)(pushedBackPt[0] - myVertex[0]), (float)(pushedBackPt[1] - myVertex[1]), (float)(pushedBackPt[2] - myVertex[2]));
                                        direction.Normalize();
                                        myVertex[0] += offset * direction[0];
                                        myVertex[1] += offset * direction[1];
                                        myVertex[2] += offset * direction[2];
                                    }
                                    // Edges Vertex
                                    else if (isBorderVertex)
                                    {
                                        double[] centroid = GetTriagleCentroid(refVertex1, refVertex2, refVertex3);
                                        double offset = 1E-04;
                                        Vector3 direction = new Vector3((float)(centroid[0] - myVertex[0]), (float)(centroid[1] - myVertex[1]), (float)(centroid[2] - myVertex[2]));
                                        direction.Normalize();
                                        myVertex[0] += offset * direction[0];
                                        myVertex[1] += offset * direction[1];
                                        myVertex[2] += offset * direction[2];
                                    }
                                    double thickness = 0;
                                    bool bIsFaceCyclider = false;
                                    // The moved point and the vertex normal go to the measurement;
                                    // this also overwrites the point-mode endpoints.
                                    if (GetWallThickness(myFace, entNode, faceNormal, myVertex, ref thickness, isBorderVertex, bEdgeVertex, ref bIsFaceCyclider))
                                    {
                                        vertexThickness.Add(thickness);
                                        // Edge vertices on cylindrical faces and all non-edge
                                        // vertices are cached for reuse. Other edge vertices are
                                        // measured again at each occurrence, but only their first
                                        // value is kept.
                                        if (bEdgeVertex && bIsFaceCyclider != false)
                                        {
                                            if (!sharedThickness.ContainsKey(vertposAs))
                                            {
                                                sharedThickness.Add(vertposAs, thickness);
                                            }
                                            // Add cannot meet an existing key here because the
                                            // outer check found the vertex absent.
                                            preComputedThickness.Add(vertposAs, thickness);
                                        }
                                        else if (!bEdgeVertex)
                                        {
                                            if (!sharedThickness.ContainsKey(vertposAs))
                                                sharedThickness.Add(vertposAs, thickness);
                                            preComputedThickness.Add(vertposAs, thickness);
                                        }
                                        else
                                        {
                                            if (!notPreComputedThickness.ContainsKey(vertposAs))
                                                notPreComputedThickness.Add(vertposAs, thickness);
                                        }
                                    }
                                    else
                                    {
                                        // A failed measurement records the vertex with the value
                                        // left in thickness, which starts at 0; zero values colour
                                        // red.
                                        vertexThickness.Add(0);
                                        if (!notPreComputedThickness.ContainsKey(vertposAs))
                                            notPreComputedThickness.Add(vertposAs, thickness);
                                    }
                                }
                                else
                                {
                                    // A reused vertex takes the cached value into the output map.
                                    sharedThickness[vertposAs] = preComputedThickness[vertposAs];
                                }
                            }
                        }
                        // Every vertex lands in one of the two maps, so the list has one value per
                        // entry of vertRefList.
                        List<double> thicknessData = new List<double>();
                        for (int a = 0; a < vertRefList.Count; a++)
                        {
                            if (sharedThickness.ContainsKey(vertRefList[a]))
                            {
                                thicknessData.Add(sharedThickness[vertRefList[a]]);
                            }
                            else if (notPreComputedThickness.ContainsKey(vertRefList[a]))
                            {
                                thicknessData.Add(notPreComputedThickness[vertRefList[a]]);
                            }
                        }
                        // Each face is stored once; a face computed while the thread ran is not
                        // overwritten.
                        if (!mapwallThickness.ContainsKey(myFace))
                        {
                            mapwallThickness.Add(myFace, thicknessData);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Method to validate min max parameters.
        /// </summary>
        bool ValidateInputMinMaxVal()
        {
            Double? minVal = null;
            Double? maxVal = null;
            try
            {
                // A spin value that cannot be read as a double shows a message and rejects the
                // range.
                minVal = (double)minNumericSpinCtrl.Value;
            }
            catch
            {
                String colorMsg = "Check Min value and try again";
                GeneralUI.ActivateInfoMsgWnd(this.ParentForm, "Wall Thickness", "Wall Thickness", colorMsg);
                return false;
            }
            try
            {
                maxVal = (double)maxNumericSpinCtrl.Value;
            }
            catch
            {
                String colorMsg = "Check Max value and try again";
                GeneralUI.ActivateInfoMsgWnd(this.ParentForm, "Wall Thickness", "Wall Thickness", colorMsg);
                return false;
            }
            // The range is in display units: min must be at least 0.00001, max at most 100000 and
            // min strictly below max, e.g. min 0 with max 5 is rejected by the first test.
            if (minVal < 0.00001)
            {
                String colorMsg = "Min value should be greater than 0.0001";
                GeneralUI.ActivateInfoMsgWnd(this.ParentForm, "Wall Thickness", "Wall Thickness", colorMsg);
                return false;
            }
            if (maxVal > 100000)
            {
                String colorMsg = "Max value should be lesser than 100000";
                GeneralUI.ActivateInfoMsgWnd(this.ParentForm, "Wall Thickness", "Wall Thickness", colorMsg);
                return false;
            }
            if (minVal != null && maxVal != null)
            {
                if (minVal > maxVal || minVal == maxVal)
                {
                    String colorMsg = "Min value should be lesser than Max value";
                    GeneralUI.ActivateInfoMsgWnd(this.ParentForm, "Wall Thickness", "Wall Thickness", colorMsg);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Method to colorize the body based on "Selected Body" and "Selected Face" option
        /// </summary>
        /// <param name="entityNodeList"></param>
        /// <param name="IsDiscrete"></param>
        /// Here IsDiscrete is to differentiate Continous and Discrete color values
        private void ApplyColorDistribition(Dictionary<EntityItemNode, List<int>> entityNodeList, bool IsDiscrete)
        {
            // With a custom range, bad input stops colouring before any buffer changes.
            if (specificminmaxChckBox.IsChecked == true && !ValidateInputMinMaxVal())
            {
                return;
            }
            List<double> mapAllThicknessAsList = new List<double>();
            SortedList<int, int> facesIndices = new SortedList<int, int>();
            SortedList<int, List<double>> orderedFacesList = new SortedList<int, List<double>>();
            // Take out the values of each selected face from the dictionary into a list
            foreach (var eachEntityVal in WallThicknessMap)
            {
                int faceKey = eachEntityVal.Key;
                foreach (var eachSelectedFace in entityNodeList)
                {
                    List<int> faces = eachSelectedFace.Value;
                    if (faces != null)
                        for (int i = 0; i < faces.Count; i++)
                        {
                            if (faceKey == faces[i])
                            {
                                facesIndices.Add(faceKey, mapAllThicknessAsList.Count);
                                mapAllThicknessAsList.AddRange(WallThicknessMap[faceKey]);
                                orderedFacesList.Add(faceKey, WallThicknessMap[faceKey]);
                                break;
                            }
                        }
                }
            }
            // Max is taken over all values, min only over non-zero ones. If all are zero, min
            // stays at MaxValue, the difference is negative and min becomes 0.
            double maxVal = 0;
            double minVal = double.MaxValue;
            List<Vector4> myColorCollection = new List<Vector4>();
            List<Vector4> myColorCollection2 = new List<Vector4>();
            for (int i = 0; i < mapAllThicknessAsList.Count; i++)
            {
                if (maxVal < mapAllThicknessAsList[i])
                {
                    maxVal = mapAllThicknessAsList[i];
                }
                if (mapAllThicknessAsList[i] != 0 && minVal > mapAllThicknessAsList[i])
                {
                    minVal = mapAllThicknessAsList[i];
                }
            }
            double diff = maxVal - minVal;
            // A spread below one display step, 10^-precision, makes min 0, e.g. precision 3 with
            // values 2.0004 and 2.0008 gives the range 0 to 2.0008.
            double aimCompareVal = Math.Pow(10, -CADDocument.GetDocumentPrecession());
            if (minVal == maxVal || diff < aimCompareVal)
                minVal = 0;
            double range = 0;
            double range1 = 0;

            double linearConversion = CADDocument.GetDisplayConverFactor();
            // Custom limits are typed in display units and divided by the display factor into
            // model units, e.g. 2 with factor 25.4 gives about 0.0787.
            if (specificminmaxChckBox.IsChecked == true)
            {
                range = ((double)minNumericSpinCtrl.Value) / CADDocument.GetDisplayConverFactor();
                range1 = ((double)maxNumericSpinCtrl.Value) / CADDocument.GetDisplayConverFactor();
            }
            else
            {
                range = minVal;
                range1 = maxVal;
            }

            // Five equal bands, e.g. range 0 to 10 gives a step of 2: red below 2, yellow to 4,
            // green to 6, cyan to 8, blue from 8 to the max; zero values are red and anything else
            // falling outside is black.
            double distFromMinMax = (range1 - range) / 5;
            for (int i = 0; i < mapAllThicknessAsList.Count; i++)
            {
                Vector4 color = new Vector4();
                if (mapAllThicknessAsList[i] == 0)
                {
                    color = new Vector4(1.00f, 0.00f, 0.00f, 1);
                }
                else if (mapAllThicknessAsList[i] >= minVal && mapAllThicknessAsList[i] < (range + distFromMinMax))
                {
                    color = new Vector4(1.00f, 0.00f, 0.00f, 1);
                }
                else if (mapAllThicknessAsList[i] >= (range + distFromMinMax) && mapAllThicknessAsList[i] < (range + 2 * distFromMinMax))
                {
                    color = new Vector4(1.00f, 1.00f, 0.00f, 1);
                }
                else if (mapAllThicknessAsList[i] >= (range + 2 * distFromMinMax) && mapAllThicknessAsList[i] < (range + 3 * distFromMinMax))
                {
                    color = new Vector4(0.00f, 1.00f, 0.00f, 1);
                }
                else if (mapAllThicknessAsList[i] >= (range + 3 * distFromMinMax) && mapAllThicknessAsList[i] < (range + 4 * distFromMinMax))
                {
                    color = new Vector4(0.00f, 1.00f, 1.00f, 1);
                }
                else if (mapAllThicknessAsList[i] >= (range + 4 * distFromMinMax) && mapAllThicknessAsList[i] <= maxVal)
                {
                    color = new Vector4(0.00f, 0.00f, 1.00f, 1);
                }
                else
                {
                    color = new Vector4(0.00f, 0.00f, 0.00f, 1);
                }
                myColorCollection.Add(color);
            }
            // Continuous ramp across the range: with min 0 and max 8, values 8, 6, 4, 2 and 0 give
            // blue, cyan, green, yellow and red, and 5 gives (0, 1, 0.5). Values above the max are
            // blue; zero and values below the min are red.
            double thickness;
            double max = range1;
            double min = range;
            for (int i = 0; i < mapAllThicknessAsList.Count; i++)
            {
                thickness = mapAllThicknessAsList[i];
                Vector4 color = new Vector4();
                if (thickness > range1)
                {
                    color = new Vector4(0.00f, 0.00f, 1.00f, 1);
                }
                if (thickness <= range1 && thickness >= (min + 0.75 * (max - min)))
                {
                    float value = (float)((4.00 / (max - min)) * (max - thickness));
                    color = new Vector4(0, value, 1, 1);
                }
                else if (thickness < (min + 0.75 * (max - min)) && thickness >= (min + 0.50 * (max - min)))
                {
                    float value = (float)((4 / (max - min)) * (thickness - (max + min) / 2));
                    color = new Vector4(0, 1, value, 1);
                }
                else if (thickness < (min + 0.50 * (max - min)) && thickness >= (min + 0.25 * (max - min)))
                {
                    float value = (float)((4 / (max - min)) * ((max + min) / 2 - thickness));
                    color = new Vector4(value, 1, 0, 1);
                }
                else if (thickness < (min + 0.25 * (max - min)) && thickness >= range)
                {
                    float value = (float)((4 / (max - min)) * (thickness - min));
                    color = new Vector4(1, value, 0, 1);
                }
                else if (thickness == 0)
                {
                    color = new Vector4(1.00f, 0.00f, 0.00f, 1);
                }
                else if (thickness < range)
                {
                    color = new Vector4(1.00f, 0.00f, 0.00f, 1);
                }
                    myColorCollection2.Add(color);
            }
          
            // Legend values are derived from range and range1, so a custom range shows the typed
            // limits.
            discretecolor = new DiscreteColorValues();
            discretecolor.MAXVal = max;
            discretecolor.CYANColorStart = min + 4 * distFromMinMax;
            discretecolor.GREENColorStart = min + 3 * distFromMinMax;
            discretecolor.YELLOWColorStart = min + 2 * distFromMinMax;
            discretecolor.REDColorStart = min + 1 * distFromMinMax;
            discretecolor.MINVal = min;
            continouscolor = new ContinousColorValues();
            continouscolor.MAXVal = max;
            continouscolor.CYAN = min + 0.75 * (max - min);
            continouscolor.GREEN = min + 0.50 * (max - min);
            continouscolor.YELLOW = min + 0.25 * (max - min);
            continouscolor.MINVal = min;
            SetColorLbltexts(IsDiscrete);
            // For each analysed body, each face with thickness data writes its colours into the
            // body's colour buffer, starting at that face's offset in the colour list chosen by
            // the distribution.
            var itr = entityNodeList.GetEnumerator();
            while (itr.MoveNext())
            {
                EntityItemNode entNode = itr.Current.Key;
                var itrEntityBufferIdxFaces = entNode.OriginalDataObject.GLDataObject.EntityGLIndices.GetEnumerator();
                while (itrEntityBufferIdxFaces.MoveNext())
                {
                    if (WallThicknessMap.ContainsKey(itrEntityBufferIdxFaces.Current.Key))
                    {
                        BufferIndexDetail entCoordinates = entNode.OriginalDataObject.GLDataObject.EntityGLIndices[itrEntityBufferIdxFaces.Current.Key];
                        int colorID = entNode.OriginalDataObject.GLDataObject.GLDataVbo.m_iColorBufferID;
                        if (facesIndices.ContainsKey(itrEntityBufferIdxFaces.Current.Key))
                        {
                            if (IsDiscrete)
                            {
                                CoreProfileDisplayUtility.CoreProfileUtility.MeasureModifyVBO(entCoordinates, colorID, myColorCollection, facesIndices[itrEntityBufferIdxFaces.Current.Key]);
                            }
                            else
                            {
                        CoreProfileDisplayUtility.CoreProfileUtility.MeasureModifyVBO(entCoordinates, colorID, myColorCollection2, facesIndices[itrEntityBufferIdxFaces.Current.Key]);
                    }
                        
                }
            }
                }
            }
            this.CADDocument.RefreshDisplay();
        }
        private void SetColorLbltexts(bool isDiscrete)
        {
            // Each label is the value times the display factor, rounded to the precision, plus the
            // unit string; a custom range adds "<=" and ">=" to the ends since values beyond them
            // take the end colours.
            double conVersionFactor = CADDocument.GetDisplayConverFactor();
            String unit = CADDocument.GetDocumentDisplayUnitAsString();
            int precession = CADDocument.GetDocumentPrecession();
            bool isChecked = specificminmaxChckBox.IsChecked == true;
            continuousDiscreteCollection.Clear();
            if (isDiscrete)
            {
                minDepthLbl = String.Empty;
                MaxDepthLbl = String.Empty;
                if (isChecked)
                {
                    minDepthLbl = "<= " + Math.Round((discretecolor.MINVal * conVersionFactor), precession).ToString() + " " + unit;
                    MaxDepthLbl = ">= " + Math.Round((discretecolor.MAXVal * conVersionFactor), precession).ToString() + " " + unit;
                }
                else
                {
                    minDepthLbl = Math.Round((discretecolor.MINVal * conVersionFactor), precession).ToString() + " " + unit;
                    MaxDepthLbl = Math.Round((discretecolor.MAXVal * conVersionFactor), precession).ToString() + " " + unit;
                }
                cyanStartLbl = Math.Round((discretecolor.CYANColorStart * conVersionFactor), precession).ToString() + " " + unit;
                greenStartLbl = Math.Round((discretecolor.GREENColorStart * conVersionFactor), precession).ToString() + " " + unit;
                yellowStartLbl = Math.Round((discretecolor.YELLOWColorStart * conVersionFactor), precession).ToString() + " " + unit;
                redStartLbl = Math.Round((discretecolor.REDColorStart * conVersionFactor), precession).ToString() + " " + unit;
                // Six rows from max down to min, with item heights given as strings for the
                // template.
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (MaxDepthLbl),
                    ItemHeight = "30"
                });
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (cyanStartLbl),
                    ItemHeight = "34"
                });
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (greenStartLbl),
                    ItemHeight = "35"
                });
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (yellowStartLbl),
                    ItemHeight = "39"
                });
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (redStartLbl),
                    ItemHeight = "24"
                });
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (minDepthLbl),
                    ItemHeight = "10"
                });
            }
            else
            {
                minDepthLbl = String.Empty;
                MaxDepthLbl = String.Empty;
                if (isChecked)
                {
                    minDepthLbl = "<= " + Math.Round((continouscolor.MINVal * conVersionFactor), precession).ToString() + " " + unit;
                    MaxDepthLbl = ">= " + Math.Round((continouscolor.MAXVal * conVersionFactor), precession).ToString() + " " + unit;
                }
                else
                {
                    minDepthLbl = Math.Round((continouscolor.MINVal * conVersionFactor), precession).ToString() + " " + unit;
                    MaxDepthLbl = Math.Round((continouscolor.MAXVal * conVersionFactor), precession).ToString() + " " + unit;
                }
                cyanDepthLbl = Math.Round((continouscolor.CYAN * conVersionFactor), precession).ToString() + " " + unit;
                GDepthLbl = Math.Round((continouscolor.GREEN * conVersionFactor), precession).ToString() + " " + unit;
                YDepthLbl = Math.Round((continouscolor.YELLOW * conVersionFactor), precession).ToString() + " " + unit;
                // Five rows for the ramp: max, the 75%, 50% and 25% points, then min.
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (MaxDepthLbl),
                    ItemHeight = "41"
                });
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (cyanDepthLbl),
                    ItemHeight = "41"
                });
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (GDepthLbl),
                    ItemHeight = "41"
                });
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (YDepthLbl),
                    ItemHeight = "42"
                });
                continuousDiscreteCollection.Add(new ContinuousDiscreteCollection()
                {
                    DisplayLabelValue = (minDepthLbl),
                    ItemHeight = "10"
                });
            }
        }
        private void ClearColorLbltexts()
        {
            // Only the label strings are emptied; the bound legend collection is left as it is.
            MaxDepthLbl
            = cyanStartLbl
            = greenStartLbl
            = yellowStartLbl
            = redStartLbl
            = minDepthLbl
            = cyanDepthLbl
            = GDepthLbl
            = YDepthLbl
            = string.Empty;
        }
        /// <summary>
        /// Computes the centroid of a triangle
        /// </summary>
        /// <param name="vertexA"></param>
        /// <param name="vertexB"></param>
        /// <param name="vertexC"></param>
        /// <returns></returns>
        private double[] GetTriagleCentroid(double[] vertexA, double[] vertexB, double[] vertexC)
        {
            // Average of the three corners, e.g. (0,0,0), (3,0,0) and (0,3,0) give (1,1,0).
            double[] centroid = new double[3];
            for (int i = 0; i < 3; i++)
            {
                centroid[i] = (vertexA[i] + vertexB[i] + vertexC[i]) / 3;
            }
            return centroid;
        }

        /// <summary>
        /// This Function make the body semi transparent, which is not included in thickness analysis
        /// </summary>
        private void ApplyColorToUnselectedBodies()
        {
            // Bodies left out of the last analysis have all faces greyed; analysed bodies have
            // only faces outside their analysed list greyed.
            var selectedBodyEntities = _entityCollectionDictionary.GetEnumerator();
            while (selectedBodyEntities.MoveNext())
            {
                EntityItemNode psTree = selectedBodyEntities.Current.Key as EntityItemNode;
                if (psTree != null)
                {
                    int body = psTree.GetOriginalBody();
                    List<int> faceTagsOfBody = new List<int>();
                    PsUtility.GetFaceList(body, ref faceTagsOfBody);
                    if (!MarkLastComputedValues.ContainsKey(psTree))
                    {
                        foreach (int faceTag in faceTagsOfBody)
                        {
                            SetEntityDataToVBO(faceTag, psTree, true);
                        }
                    }
                    else
                    {
                        foreach (int faceTag in faceTagsOfBody)
                        {
                            List<int> selectedFacesList = null;
                            // The entry exists here because the ContainsKey test chose this
                            // branch.
                            MarkLastComputedValues.TryGetValue(psTree, out selectedFacesList);
                            if (!selectedFacesList.Contains(faceTag))
                            {
                                SetEntityDataToVBO(faceTag, psTree, true);
                            }
                        }
                    }
                    CADDocument.RefreshDisplay();
                }
            }
        }
        /// <summary>
        /// This Function Reset the Entity color
        /// </summary>
        private void ReCreateBodyColorBuffer()
        {
            // Restores every solid from FillEntityComboBox to its own colours.
            var selectedBodyEntities = _entityCollectionDictionary.GetEnumerator();
            while (selectedBodyEntities.MoveNext())
            {
                EntityItemNode psTree = selectedBodyEntities.Current.Key as EntityItemNode;
                if (psTree != null)
                {
                    ReCreateBodyColorBuffer(psTree);

                }
            }
        }
        /// <summary>
        /// This Function takes Entitiy Node and Reset Colors
        /// </summary>
        /// <param name="entNode"></param>
        private void ReCreateBodyColorBuffer(EntityItemNode entNode, List<int> faceTagsList = null)
        {
            // With no face list all faces of the body are restored; otherwise only the listed
            // ones.
            int body = entNode.GetOriginalBody();
            List<int> faceTagsOfBody = new List<int>();
            PsUtility.GetFaceList(body, ref faceTagsOfBody);
            foreach (int faceTag in faceTagsOfBody)
            {
                if (faceTagsList == null || faceTagsList.Contains(faceTag))
                {
                    SetEntityDataToVBO(faceTag, entNode);
                }
            }
        }
        /// <summary>
        /// This function sets entity data into vbo.
        /// </summary>
        /// <param name="EntityID">Id of the entity, entity id may be face or body.</param>
        private bool SetEntityDataToVBO(int EntityID, EntityItemNode entNode, bool bFixedColor = false)
        {
            // Colours are written only in core profile mode and for a non-null node.
            if (entNode == null || !CADDocument.IsDocumentInCoreProfileMode())
                return false;
            UnifiedInterop.DRARINIXColor entityColor = new UnifiedInterop.DRARINIXColor();
            // Colour choice for non-sheet bodies: the face's own colour, then the node colour if
            // all channels exceed -1, then the document or variant colour, then the unset Color
            // converted. Sheets keep a default DRARINIXColor.
            if (!bFixedColor)
            {
                UnifiedInterop.DRARINIXColor nodeColor = entNode.GetColor();
                if ((UnifiedInterop.ESDATASUBTYPE)entNode.GetEsDataSubtype() != UnifiedInterop.ESDATASUBTYPE.Sheets)
                {
                    System.Drawing.Color color1 = new System.Drawing.Color();
                    if (PsUtility.GetEntityColor(EntityID, ref color1))
                        entityColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(color1);
                    else if (nodeColor.Red > -1.0 && nodeColor.Green > -1.0 && nodeColor.Blue > -1.0)
                        entityColor = nodeColor;
                    else {
                        bool isOverriden = false;
                        UnifiedInterop.DRARINIXColor documentColor = (entNode.Parent as FileItemNode).GetDocumentOrVariantColor(ref isOverriden);
                        if (documentColor.Red > -1.0 && documentColor.Green > -1.0 && documentColor.Blue > -1.0)
                            entityColor = documentColor;
                        else
                            entityColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(color1);
                    }
                }
            }
            double transparency = 0;
            // Alpha is 1 - transparency, e.g. 0.3 gives 0.7; the return value is
            // GetTransparencyValue's result.
            bool bIsTransparencyNotZero = PsUtility.GetTransparencyValue(EntityID, ref transparency);
            Vector4 customColor = new Vector4((float)entityColor.Red, (float)entityColor.Green, (float)entityColor.Blue, (float)(1 - transparency));
            if (bFixedColor)
            {
                // Fixed grey 0.85 is used for faces outside an analysis, keeping the face's
                // transparency.
                customColor = new Vector4(0.85f, 0.85f, 0.85f, (float)(1 - transparency));
            }
            // EntityGLIndices is indexed by the face tag, so the face must have GL data.
            BufferIndexDetail entCoordinates = entNode.OriginalDataObject.GLDataObject.EntityGLIndices[EntityID];
            int colorID = entNode.OriginalDataObject.GLDataObject.GLDataVbo.m_iColorBufferID;
            CoreProfileUtility.ModifyVBO(entCoordinates, colorID, customColor);
            return bIsTransparencyNotZero;
        }
        /// <summary>
        /// Add to the list view control.
        /// </summary>
        /// <param name="pair">Contains Selected Entity information</param>
        /// <returns>bool</returns>

        private bool AddToListView(Pair pair)
        {
            DRARINIX.MelveTor.DRARINIXTreeNode entityNode = pair.Second as DRARINIX.MelveTor.DRARINIXTreeNode;
            int SelctedEntyid = Convert.ToInt32(pair.First);
            string iUniqueId = entityNode.GetUniqueRef();
            bool isNew = false;
            // An entry counts as a repeat when one already has this node's unique ref or the
            // picked id, and the entry stored under the picked id belongs to the same node.
            if (_selectedEntityCollection.Any(x => (x.UniqueId == iUniqueId || x.UniqueId == SelctedEntyid.ToString()))
                && ((_selectedEntityCollection.Single(x => x.UniqueId == SelctedEntyid.ToString()).ListViewItm.Tag as PickedEntRestoreData).Node == pair.Second as DRARINIX.MelveTor.DRARINIXTreeNode))
            {
            
                return false;
            }
            ListViewItem item = new ListViewItem();
            SelectedEntityData selectedEntityData = new SelectedEntityData();
            // Only entity item nodes are added; other nodes return false.
            if (entityNode.GetNodeType() == UnifiedInterop.NODETYPE.ENTITYITM_NODE)
            {
                EntityItemNode entityItemNode = (entityNode as EntityItemNode);
                item = SetToFilterList(SelctedEntyid, entityItemNode, ref selectedEntityData);
                isNew = true;
            }

            if (isNew)
            {
                selectedEntityData.ListViewItm = item;
                _selectedEntityCollection.Add(selectedEntityData);
                // A new entry enables OK.
                EnableDisableOkButton();
            }
            return isNew;
        }

        private ListViewItem SetToFilterList(int SelctedEntyid, EntityItemNode entityItemNode, ref SelectedEntityData selectedEntityData)
        {
            ListViewItem item = new ListViewItem();
            // The display name depends on the mode: faces become "FACE<id>"; in body mode a body
            // becomes "BODY<id>" and an edge "LINE<id>" or "ARC<id>" by curve type; other types
            // get no name.
            ENTITYTYPE entityType = PsUtility.GetEntityType(SelctedEntyid);
            switch (m_nSelectedEntity)
            {
                case SelectedEntity.Face:
                    if (entityItemNode.IsFaceEdgeVertex(SelctedEntyid, ref entityType) && entityType == ENTITYTYPE.ENTITY_TYPE_FACE)
                    {
                        selectedEntityData.DisplayName =("FACE<" + SelctedEntyid.ToString() + ">");
                    }
                    break;
                case SelectedEntity.Body:

                    if (entityType == ENTITYTYPE.ENTITY_TYPE_BODY)
                    {
                        selectedEntityData.DisplayName = ("BODY<" + SelctedEntyid.ToString() + ">");
                    }
                    else if (entityType == ENTITYTYPE.ENTITY_TYPE_EDGE)
                    {
                        if (PsUtility.EdgeGetCurveType((EDGE_t)SelctedEntyid) == CLASS_t.LINE)
                        {
                            selectedEntityData.DisplayName = "LINE<" + SelctedEntyid.ToString() + ">";
                        }
                        else
                        {
                            selectedEntityData.DisplayName = "ARC<" + SelctedEntyid.ToString() + ">";

                        }
                    }
                    break;
            }
            // The Tag keeps the id and node, which SelectAllListViewItems and OK read back.
            PickedEntRestoreData pickedEntRestoredata = new PickedEntRestoreData(SelctedEntyid, entityItemNode);
            item.Tag = pickedEntRestoredata;
            selectedEntityData.UniqueId = SelctedEntyid.ToString();
            return item;
        }
        private void EnableDisableOkButton()
        {
            okBtn.IsEnabled = _selectedEntityCollection.Count > 0;
        }
        private DRARINIXFontHandler CreateFontHandler()
        {
            // Made once per note session with Arial at dFontSize, the file unit factor, the
            // current device context and white text.
            if (m_FontHandler == null)
            {
               
                m_FontHandler = new DRARINIX.MelveTor.DRARINIXFontHandler("Arial", dFontSize, System.Drawing.FontStyle.Regular, false, false);
                m_FontHandler.SetUnitConversionFactor(dunitConv);
                m_FontHandler.SetCurrentDC(this.CADDocument.DisplayControl.DOCUMENTCURRENTDC, false);
                m_FontHandler.SetDisplayColor(new float[] { 1.0f, 1.0f, 1.0f, 1.0f });
            }
            return m_FontHandler;
        }
        private void CreateDisplayNoteAtSelPt()
        {
            // The note stores the current pick array and m_Distance1; the font handler must exist
            // before ReDrawNoteThicknessFace draws.
            DisplayNote newDisplayNote = new DisplayNote();
            newDisplayNote.Location = m_MousePicked3DPoint;
            newDisplayNote.thicknessVal = m_Distance1;
            thicknessNotes.Add(newDisplayNote);
            string displayText = Convert.ToString(Math.Round(m_Distance1 * CADDocument.GetDisplayConverFactor(), CADDocument.GetDocumentPrecession())) + " (" + CADDocument.GetDocumentDisplayUnit().ToString().ToLower() + ")";
            this.CreateFontHandler();
            this.ReDrawNoteThicknessFace(thicknessNotes);
            
            
        }
        private void ClearThicknessDisplayNotes()
        {
            // Redrawing with the emptied list leaves the feature list with no notes before the
            // font handler is ended and dropped.
            if (thicknessNotes.Count > 0)
            {
                thicknessNotes.Clear();
                ReDrawNoteThicknessFace(thicknessNotes);
                if (m_FontHandler != null)
                    m_FontHandler.EndFontDisplay();
                m_FontHandler = null;
            }
        }
        private void DoThicknessAnalysisForSelectedBodies(List<EntityItemNode> selectedBodyNodes)
        {
            // A progress window stays open while each unprocessed body is computed on its own
            // thread; Join waits for it, so the loop index captured by the delegate does not
            // change during the run.
            if (selectedBodyNodes.Count > 0)
            {
                DRARINIXProgress progress = new DRARINIXProgress();
                progress.Owner = CADDocument;
                progress.Show();
                for (int BodyIdx = 0; BodyIdx < selectedBodyNodes.Count; BodyIdx++)
                {
                    if (!ProcessedBodies.Contains(selectedBodyNodes[BodyIdx]))
                    {
                        System.Threading.Thread t = new System.Threading.Thread(
                                delegate ()
                                {
                                    this.DoThicknessAnalysis(selectedBodyNodes[BodyIdx], ref this.WallThicknessMap, ref progress, BodyIdx + 1, selectedBodyNodes.Count);
                                });
                        t.Start();
                        t.Join();
                        if (!ProcessedBodies.Contains(selectedBodyNodes[BodyIdx]))
                        {
                            ProcessedBodies.Add(selectedBodyNodes[BodyIdx]);
                        }
                    }
                    // The body's entry is added after the computation, so all its faces were
                    // measured; the face list comes from BodyFaceTagsMap.
                    MarkLastComputedValues.Add(selectedBodyNodes[BodyIdx], this.BodyFaceTagsMap[selectedBodyNodes[BodyIdx].GetOriginalBody()]);
                }
                progress.ProcessCompleted();
                // Colours are applied only when some thickness exists.
                if (WallThicknessMap.Count > 0)
                {
                    ApplyColorDistribition(MarkLastComputedValues, IsDiscreteDistribution);
                }
            }
        }

        private void DoThicknessAnalysisForSelectedFaces(Dictionary<EntityItemNode, List<int>> entityNodeList)
        {
            // Each body's face list is added to MarkLastComputedValues before computing, so
            // DoThicknessAnalysis measures only those faces.
            if (entityNodeList.Count > 0)
            {
                DRARINIXProgress progress = new DRARINIXProgress();
                progress.Owner = CADDocument;
                progress.Show();
                var itr = entityNodeList.GetEnumerator();
                int currIdx = 0;
                while (itr.MoveNext())
                {
                    currIdx++;
                    MarkLastComputedValues.Add(itr.Current.Key, itr.Current.Value);
                    if (!ProcessedBodies.Contains(itr.Current.Key))
                    {
                        // A body is skipped when it was fully processed or when all its selected
                        // faces already have values.
                        bool bAlreadyComputed = true;
                        if (itr.Current.Value != null)
                        {
                            if (itr.Current.Value.Count > 0)
                            {
                                for (int i = 0; i < itr.Current.Value.Count; ++i)
                                {
                                    if (!WallThicknessMap.ContainsKey(itr.Current.Value[i]))
                                    {
                                        bAlreadyComputed = false;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!bAlreadyComputed)
                        {
                            System.Threading.Thread t = new System.Threading.Thread(
                            delegate ()
                            {
                                // The enumerator is read inside the thread, and Join keeps it from
                                // moving on until the thread ends.
                                this.DoThicknessAnalysis(itr.Current.Key, ref this.WallThicknessMap, ref progress, currIdx, entityNodeList.Count);
                            });
                            t.Start();
                            t.Join();
                        }
                    }
                }
                progress.ProcessCompleted();
                if (WallThicknessMap.Count > 0)
                {
                    ApplyColorDistribition(MarkLastComputedValues, IsDiscreteDistribution);
                }
            }
        }
        /// <summary>
        /// Reset Wall Thickness Analysis.
        /// </summary>
        private void ResetThicknessAnalysis()
        {
            // Undoes the last analysis: tooltip, colours, notes, edge-only drawing, legend,
            // analysed map, list and range inputs. WallThicknessMap and ProcessedBodies stay for
            // reuse.
            if (thicknessTooltip != null)
            {
                thicknessTooltip.Hide(CADDocument);
                thicknessTooltip = null;
            }
            statisticsBtn.IsEnabled = false;
            // OK sets the pick filter to 4, so body mode gets its filter 8 back.
            if (m_nSelectedEntity == SelectedEntity.Body)
            {
                this.SetPickFilter(8);
            }
            ReCreateBodyColorBuffer();
            ClearThicknessDisplayNotes();
            if (CADDocument.DisplayControl is Cad3DCoreProfileGLControl)
            {
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForHighLight = false;
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForSelection = false;
            }
            this.ClearColorLbltexts();
            // Emptying this map returns picks to list building instead of notes.
            this.MarkLastComputedValues.Clear();
            this.CADDocument.ClearSelectedEntities();
            this._selectedEntityCollection.Clear();
            this.continuousDiscreteCollection.Clear();
            this.specificminmaxChckBox.IsChecked = false;
            this.minNumericSpinCtrl.Value = this.maxNumericSpinCtrl.Value = 0;
            EnableDisableOkButton();
            this.CADDocument.Refresh();
        }
        /// <summary>
        /// Select all items in the list view control.
        /// </summary>
        private void SelectAllListViewItems(ObservableCollection<SelectedEntityData> listViewCollection)
        {
            // Rebuilds the document selection from each entry's Tag id and node.
            foreach (var item in listViewCollection)
            {
               
                ListViewItem tempItem = item.ListViewItm;
                if (item != null)
                {
                    PickedEntRestoreData tempdata = tempItem.Tag as PickedEntRestoreData;
                    Pair tempSelPair = new Pair(tempdata.EntityId, tempdata.Node);
                    CADDocument.AddSelectedEntity(tempSelPair);
                }
            }
        }

        private bool CheckIsSubOptionSupported(string key)
        {
            // Face and body modes need a GL4 renderer; otherwise a message titled for the mode is
            // shown and false returned.
            if (this.CADDocument.CADRenderer is ICADGL4Operations)
            {
                return true;
            }
            else
            {
                String msg = "This functionality is available only in “Advanced” OpenGL Rendering mode." +
                    "To switch to this mode, click on Configure->Settings->Graphics and choose “Advanced” option for OpenGL Rendering.";
                String mergeErro = "Selected Face(s) Option";
                if (key == "Selected body")
                {
                    mergeErro = "Selected Body(s) Option";

                }
                GeneralUI.ActivateInfoMsgWnd(this.ParentForm, "Wall Thickness", mergeErro, msg);
                return false;
            }
        }

        private void ChangeThicknessAnalysisValuesDynamically()
        {
            // Only rebuilds the legend labels in face and body modes.
            double linearConversion = CADDocument.GetDisplayConverFactor();
            if (m_nSelectedEntity == SelectedEntity.Face
                || m_nSelectedEntity == SelectedEntity.Body)
            {
                SetColorLbltexts(IsDiscreteDistribution);
            }
        }

        private void CreateAnalysisBitmapDoc()
        {

            // Takes a bitmap of the view and saves it with a legend in the temp folder.
            Bitmap watermark = CADDocument.DisplayControl.GetDocumentBitMap();
            if (watermark != null)
            {
                DocumentBase newDocument = this.CADDocument;
                string tempPath = System.IO.Path.GetTempPath() + @"\";
                string filePath = null;
                string name = null;
                // The extension is cut at the last dot only when the dot is not first, and invalid
                // file name characters are then removed.
                int index = newDocument.DocumentName.LastIndexOf(".");
                if (index > 0)
                {
                    name = newDocument.DocumentName.Remove(index);
                }
                else
                {
                    name = newDocument.DocumentName;
                }
                name = FileDialogs.RemoveInvalidCharacters(name);
                filePath = tempPath + name + "_Snap.bmp";

                int incRef = 0;
                // An existing file gets a counter, e.g. name_Snap.bmp, then name_Snap1.bmp,
                // name_Snap2.bmp.
                while (System.IO.File.Exists(filePath))
                {
                    ++incRef;
                    filePath = tempPath + name + "_Snap";
                    filePath += incRef.ToString();
                    filePath += ".bmp";
                }
                // The legend sits 45 pixels in; each of five boxes is (height - 90) / 5 tall, e.g.
                // a 590-pixel image gives 100.
                float nOffset = 45;
                float nBoxSize = (watermark.Height - (2 * nOffset))/5;
                using (Graphics grp = Graphics.FromImage(watermark))
                {
                    double displayConvFactor = CADDocument.GetDisplayConverFactor();
                    int precessionVal = CADDocument.GetDocumentPrecession();
                    string unitsVal = CADDocument.GetDocumentDisplayUnitAsString();
                    bool bminMax = specificminmaxChckBox.IsChecked == true;
                    if (IsDiscreteDistribution)
                    {
                        SolidBrush blueBrush = new SolidBrush(System.Drawing.Color.Blue);
                        SolidBrush cyanBrush = new SolidBrush(System.Drawing.Color.Cyan);
                        SolidBrush greenBrush = new SolidBrush(System.Drawing.Color.Green);
                        SolidBrush yellowBrush = new SolidBrush(System.Drawing.Color.Yellow);
                        SolidBrush redBrush = new SolidBrush(System.Drawing.Color.Red);
                        // Blue at the top down to red at the bottom, matching high to low
                        // thickness.
                        grp.FillRectangle(blueBrush, new RectangleF(nOffset, nOffset, nOffset, nBoxSize));
                        grp.FillRectangle(cyanBrush, new RectangleF(nOffset , nOffset  + nBoxSize, nOffset, nBoxSize));
                        grp.FillRectangle(greenBrush, new RectangleF(nOffset , nOffset  + 2  * nBoxSize, nOffset, nBoxSize));
                        grp.FillRectangle(yellowBrush, new RectangleF(nOffset , nOffset  + 3  * nBoxSize, nOffset, nBoxSize));
                        grp.FillRectangle(redBrush, new RectangleF(nOffset , nOffset  + 4  * nBoxSize, nOffset, nBoxSize));
                        grp.DrawString("Thickness Analysis" + " " + "[" + unitsVal + "]", new System.Drawing.Font("Segoe UI", 13), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset / 4, nOffset / 4));
                        // Max is written at the top, min at the bottom, with ">=" and "<=" when a
                        // custom range was used.
                        if (bminMax)
                        {
                            grp.DrawString(">= " + Math.Round(discretecolor.MAXVal * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset - 5));
                            grp.DrawString("<= " + Math.Round(discretecolor.MINVal * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + 5 * nBoxSize - 20));
                        }
                        else {
                            grp.DrawString(Math.Round(discretecolor.MAXVal * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset - 5));
                            grp.DrawString(Math.Round(discretecolor.MINVal * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + 5 * nBoxSize - 20));
                        }
                        // Each band boundary label sits 10 pixels above the start of a box.
                        grp.DrawString(Math.Round(discretecolor.CYANColorStart * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + nBoxSize - 10));
                        grp.DrawString(Math.Round(discretecolor.GREENColorStart * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + 2 * nBoxSize - 10));
                        grp.DrawString(Math.Round(discretecolor.YELLOWColorStart * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + 3 * nBoxSize - 10));
                        grp.DrawString(Math.Round(discretecolor.REDColorStart * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + 4 * nBoxSize - 10));
                        grp.Dispose();
                        blueBrush.Dispose();
                        cyanBrush.Dispose();
                        greenBrush.Dispose();
                        yellowBrush.Dispose();
                        redBrush.Dispose();
                    }
                    else {
                        // The gradient runs blue to red across the full bar, with stops at each
                        // quarter.
                        System.Drawing.Drawing2D.LinearGradientBrush linearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                            new RectangleF(nOffset, nOffset , nOffset, nBoxSize*5),
                           Color.Blue, Color.Cyan, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                        System.Drawing.Drawing2D.ColorBlend linearGradientBlend = new System.Drawing.Drawing2D.ColorBlend(5);
                        linearGradientBlend.Colors = new Color[]{System.Drawing.Color.Blue,System.Drawing.Color.Cyan,System.Drawing.Color.Green,System.Drawing.Color.Yellow,System.Drawing.Color.Red
                            };
                        linearGradientBlend.Positions = new float[] { 0.0f, 0.25f, 0.5f, 0.75f, 1f };
                        linearGradientBrush.InterpolationColors = linearGradientBlend;
                        grp.FillRectangle(linearGradientBrush, new RectangleF(nOffset , 
                            nOffset +1,nOffset, nBoxSize * 5-1));
                        grp.DrawString("Thickness Analysis" + " " + "[" + unitsVal + "]", new System.Drawing.Font("Segoe UI", 13), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset / 4, nOffset / 4));
                       
                        if (bminMax)
                        {
                            grp.DrawString(">= " + Math.Round(continouscolor.MAXVal * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset - 5));
                            grp.DrawString("<= " + Math.Round(continouscolor.MINVal * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + 5 * nBoxSize - 20));
                        }
                        else {
                            grp.DrawString(Math.Round(continouscolor.MAXVal * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset - 5));
                            grp.DrawString(Math.Round(continouscolor.MINVal * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + 5*nBoxSize -20));
                        }
                        // Labels sit at 1.25, 2.5 and 3.75 boxes, the 25%, 50% and 75% points of
                        // the bar, e.g. 125, 250 and 375 pixels for 100-pixel boxes.
                        grp.DrawString(Math.Round(continouscolor.CYAN * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + nBoxSize*1.25f -10));
                        grp.DrawString(Math.Round(continouscolor.GREEN * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + 2.5f*nBoxSize -10));
                        grp.DrawString(Math.Round(continouscolor.YELLOW * displayConvFactor, precessionVal).ToString(), new System.Drawing.Font("Segoe UI", 12), System.Drawing.Brushes.Black, new System.Drawing.PointF(nOffset * 2, nOffset + 3.75f*nBoxSize -10));
                        grp.Flush();
                        linearGradientBrush.Dispose();
                    }
                }
                // A failed save is ignored; the image document is still requested with the path.
                try
                {
                    watermark.Save(filePath, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                catch { }
                watermark.Dispose();
                object[] parameter = new object[2];
                parameter[0] = filePath;
                // The snapshot opens as a locked image document added to the current one.
                parameter[1] = DOCUMENTSTATE.CAD_DOCUMENT_LOCKED;
                IDocument newChartDoc = newDocument.MainApplication.CreateDocument(DOCUMENTTYPE.IMAGE, parameter);
                if (newChartDoc != null)
                {
                    newDocument.AddDocument(newChartDoc);
                }
                parameter = null;
            }
        }
        #region Handlers
        /// <summary>
        /// Ok button handler.
        /// </summary>
        private void OkBtn_Click(object sender, System.Windows.RoutedEventArgs ee)
        {
            // Shows a wait cursor, validates a custom range (restoring the cursor on failure),
            // restores body colours and starts the analysed map afresh before computing.
            if (thicknessTooltip != null)
            {
                thicknessTooltip.Hide(CADDocument);
            }
            Cursor cus = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            ClearThicknessDisplayNotes();
            if (specificminmaxChckBox.IsChecked == true && !ValidateInputMinMaxVal())
            {
                this.Cursor = cus;
                return;
            }
            ReCreateBodyColorBuffer();

            MarkLastComputedValues.Clear();
            this.CADDocument.ClearSelectedEntities();
            // The analysis mesh is built once per session.
            if (!IsModelMeshed)
            {
                MeshTheModel();
            }
            if (CADDocument.DisplayControl is Cad3DCoreProfileGLControl)
            {
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForHighLight = true;
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForSelection = true;
            }
            #region  For Selected Face(s)
            if (_selectedEntityCollection.Count > 0 && m_nSelectedEntity == SelectedEntity.Face)
            {
                // Faces are grouped by body, e.g. faces 11 and 12 of body A and face 20 of body B
                // give A: 11, 12 and B: 20.
                Dictionary<EntityItemNode, List<int>> entityNodeList = new Dictionary<EntityItemNode, List<int>>();
                for (int i = 0; i < _selectedEntityCollection.Count; i++)
                {
                    PickedEntRestoreData pickedEntData = _selectedEntityCollection[i].ListViewItm.Tag as PickedEntRestoreData;
                    EntityItemNode entityNode = pickedEntData.Node as EntityItemNode;
                    int entityId = pickedEntData.EntityId;
                    if (!entityNodeList.ContainsKey(entityNode))
                    {
                        List<int> faceTagsList = new List<int>();
                        faceTagsList.Add(entityId);
                        entityNodeList.Add(entityNode, faceTagsList);
                    }
                    else
                    {
                        entityNodeList[entityNode].Add(entityId);
                    }
                }
                DoThicknessAnalysisForSelectedFaces(entityNodeList);
            }
            #endregion
            #region  For Selected body(s)
            else if (_selectedEntityCollection.Count > 0 && m_nSelectedEntity == SelectedEntity.Body)
            {
                List<EntityItemNode> selectedBodyNodes = new List<EntityItemNode>();
                for (int i = 0; i < _selectedEntityCollection.Count; i++)
                {
                    EntityItemNode pickedentNode = (_selectedEntityCollection[i].ListViewItm.Tag as PickedEntRestoreData).Node as EntityItemNode;
                    selectedBodyNodes.Add(pickedentNode);
                }
                DoThicknessAnalysisForSelectedBodies(selectedBodyNodes);
            }
            // Runs after either branch so everything outside the analysis is greyed.
            this.ApplyColorToUnselectedBodies();
            #endregion
            this.Cursor = cus;
            // OK waits for a new list; statistics become available and pick filter 4 sends later
            // picks to faces for notes.
            okBtn.IsEnabled = false;
            statisticsBtn.IsEnabled = true;
            this.SetPickFilter(4);
        }

        /// <summary>
        /// Limits the valid characters when user enters data in a textbox.
        /// </summary>
        private void maxValTxtBox_TextChanged(object sender, System.EventArgs e)
        {
            // Detaches from TextChanged while it may reset Text, so that assignment does not
            // re-enter; text that does not parse as a double is emptied.
            WPFTextBox numSpinBox = sender as WPFTextBox;
            numSpinBox.TextChanged -= maxValTxtBox_TextChanged;
            try
            {
                double value = Double.Parse(numSpinBox.Text);
            }
            catch
            {
                numSpinBox.Text = string.Empty;
            }
            numSpinBox.TextChanged += maxValTxtBox_TextChanged;
            // Any edit re-enables OK when the list has entries.
            okBtn.IsEnabled = _selectedEntityCollection.Count > 0;
        }

        #endregion
        #region  Redraw Methods


        /// <summary>
        /// Redraw the thickness notes.
        /// </summary>
        private void ReDrawNoteThicknessFace(List<DisplayNote> thicknessNotes)
        {
            // Note text uses dFontSize for the duration and is restored after; the current view
            // axes orient the notes.
            double currentTextWidth = GlUtility.GL3DTextWidth;
            double conversionFactor = CADDocument.GetDisplayConverFactor();
            DRARINIX.DisplayUtility.GlUtility.SetGlTextSize(Convert.ToDouble(dFontSize));
            double[] ScreenX = new double[3];
            double[] ScreenY = new double[3];
            double[] ScreenZ = new double[3];
            double[] tempdReverseZ = new double[3];
            GlUtility.GetCurrentTransformation(ref ScreenX, ref ScreenY, ref ScreenZ);
            tempdReverseZ[0] = (0.0 - ScreenX[0]);
            tempdReverseZ[1] = (0.0 - ScreenX[1]);
            tempdReverseZ[2] = (0.0 - ScreenX[2]);
            double[] dReverseY = new double[3];
            dReverseY[0] = (0.0 - ScreenY[0]);
            dReverseY[1] = (0.0 - ScreenY[1]);
            dReverseY[2] = (0.0 - ScreenY[2]);
            // The feature list is deleted so ReDrawOnNoLeader can create it again under the same
            // id.
            if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            double[] glTransformation = new double[16];
            ReDrawOnNoLeader(ScreenX, ScreenY, ScreenZ, glTransformation, dReverseY, thicknessNotes);
            GlUtility.SetGlTextSize(currentTextWidth);
            ScreenX = null;
            ScreenY = null;
            ScreenZ = null;
            tempdReverseZ = null;
            glTransformation = null;
            dReverseY = null;
            dReverseY = null;
        }

        private void ReDrawOnNoLeader(double[] ScreenX, double[] ScreenY, double[] ScreenZ, double[] glTransformation, double[] dReverseY, List<DisplayNote> noteColl)
        {
            // Each note's text is formatted at draw time, e.g. 0.1 model units with factor 25.4
            // and precision 2 gives "2.54 (millimeters)"; the text follows the screen axes and a
            // point marks the location.
            GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);
            GlUtility.GlSettingsON();
            for (int i = 0; i < noteColl.Count; i++)
            {
                string displayText = Convert.ToString(Math.Round(noteColl[i].thicknessVal * CADDocument.GetDisplayConverFactor(), CADDocument.GetDocumentPrecession())) + " (" + CADDocument.GetDocumentDisplayUnit().ToString().ToLower() + ")";
                SetTransformation(noteColl[i].Location, ScreenX, ScreenY, ScreenZ, ref glTransformation);
                m_FontHandler.SetDisplayText(displayText);
                DRARINIX.DisplayUtility.GlUtility.Draw3DAnnotationNotes(noteColl[i].Location, glTransformation, ScreenX, m_FontHandler);
                GlUtility.DrawPoint(noteColl[i].Location);

            }
            GlUtility.GLSettingsOFF();
            GlUtility.EndList();
        }
        private void SetTransformation(double[] txtPos, double[] refDir1, double[] refDir2, double[] normalDir, ref double[] glTransformation)
        {
            // A null array is replaced. Read row by row, the first three columns hold the two
            // reference directions and the normal, the fourth holds the position, and the last row
            // is 0 0 0 1.
            if (glTransformation == null)
            {
                glTransformation = new double[16];
            }
            glTransformation[0] = refDir1[0];
            glTransformation[4] = refDir1[1];
            glTransformation[8] = refDir1[2];
            glTransformation[1] = refDir2[0];
            glTransformation[5] = refDir2[1];
            glTransformation[9] = refDir2[2];
            glTransformation[2] = normalDir[0];
            glTransformation[6] = normalDir[1];
            glTransformation[10] = normalDir[2];
            glTransformation[3] = txtPos[0];
            glTransformation[7] = txtPos[1];
            glTransformation[11] = txtPos[2];
            glTransformation[12] = glTransformation[13] = glTransformation[14] = 0;
            glTransformation[15] = 1;
        }
        #endregion
        #region Control Events
        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // The button Tag picks the mode. Face and body rewire their template before
            // SetSubOption, which reads its controls; their panel shows only when the mode is
            // supported.
            if (sender is System.Windows.Controls.Primitives.ToggleButton)
            {
                System.Windows.Controls.Primitives.ToggleButton button = sender as System.Windows.Controls.Primitives.ToggleButton;
                if (button != null)
                {
                    string elementName = (String)button.Tag;
                    CheckOrUncheckToggleButtons(elementName);
                
                    switch (elementName)
                    {
                        case "Face":
                            InitializeControlMembers(WallThicknessTemplate1);
                            SetSubOption("Selected face", true);
                            if (bSupport)
                                SetPanelsVisibility("SelectedFace");
                            break;
                        case "Body":
                            InitializeControlMembers(WallThicknessTemplate2);
                            SetSubOption("Selected body", true);
                            if (bSupport)
                                SetPanelsVisibility("SelectedBody");
                            break;
                        case "Point":
                            SetSubOption("At selected point", true);
                            SetPanelsVisibility("SelectedPoint");
                            break;
                    }
                }
            }
        }
        private void CheckOrUncheckToggleButtons(string elementKey)
        {
            // Exactly the toggle whose Tag equals the key ends up checked; children that are not
            // toggles are ignored.
            UIElementCollection toggleButtonsCollection = WallThicknessUI.ToggleButtonsPanel.Children;
            for (int i = 0; i < toggleButtonsCollection.Count; i++)
            {
                System.Windows.Controls.Primitives.ToggleButton element = toggleButtonsCollection[i] as System.Windows.Controls.Primitives.ToggleButton;
                if (element != null)
                {
                    if (String.Compare((String)element.Tag, elementKey) != 0)
                    {
                        element.IsChecked = false;
                    }
                    else
                    {
                        element.IsChecked = true;
                    }
                }
            }
        }
        private void SetPanelsVisibility(string elementKey)
        {
            // Only the StackPanel whose Tag equals the key stays visible; the others collapse.
            UIElementCollection panelsGridCollection = WallThicknessUI.panelsGrid.Children;
            for (int i = 0; i < panelsGridCollection.Count; i++)
            {
                StackPanel element = panelsGridCollection[i] as StackPanel;
                if (element != null)
                {
                    if (String.Compare((String)element.Tag, elementKey) != 0)
                    {
                        element.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        element.Visibility = Visibility.Visible;
                    }
                }
            }
        }
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clicking the list clears the document selection and the list's own selection, so
            // list selection never persists.
            WPFListView tempList = sender as WPFListView;
            CADDocument.ClearSelectedEntities();
            CADDocument.Refresh();
            tempList.SelectedItems.Clear();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components, then the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPFWallThickness));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.WallThicknessUI = new WPFUserControls.WPFWallThickness.WPFWallThicknessUC();
            this.WallThicknessTemplate1 = new WPFUserControls.WPFWallThickness.WPFWallThicknessTemplate();
            this.WallThicknessTemplate2 = new WPFUserControls.WPFWallThickness.WPFWallThicknessTemplate();
            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.AutoSize = true;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Name = "myDialog";
            this.myDialog.TabIndex = 2;
            // 
            // elementHost1
            // 
            this.elementHost1.AutoSize = true;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.WallThicknessUI;
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            this.WallThicknessTemplate1 = this.WallThicknessUI.TabTemplate1;
            this.WallThicknessTemplate2 = this.WallThicknessUI.TabTemplate2;
            this.WallThicknessUI.selectedPointBtn.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Click);
            this.WallThicknessUI.selectedFaceBtn.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Click);
            this.WallThicknessUI.selectedBodyBtn.Click += new System.Windows.RoutedEventHandler(this.ToggleButton_Click);
            this.WallThicknessUI.sheetEntityListView.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListView_SelectionChanged);
            this.WallThicknessUI.solidEntityListView.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListView_SelectionChanged);
            // 
            // WPFWallThickness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WPFWallThickness";
            this.myDialog.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
