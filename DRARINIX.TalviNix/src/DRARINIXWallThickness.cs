/*
 * Runs the wall-thickness measuring tool for a CAD document, with three modes chosen through
 * SetSubOption: one thickness at a picked point, coloured analysis of chosen faces, or of whole
 * bodies. Picks from the viewport go first through PickedEntityValidate, which filters them, then
 * to PickedEntity, which either measures at once, gathers faces or bodies into the list view, or
 * adds a note on a face that has already been analysed. PickMouseMoveEntities shows a hover
 * tooltip with the thickness under the cursor once analysis results exist. MarkLastComputedValues
 * and WallThicknessMap hold those results and are shared by the pick, hover and redraw paths.
 * ReDraw rebuilds the GL display lists from that state, and End restores the viewer settings.
 */
using System;
using System.Windows.Forms;
using DRARINIX.MelveTor;
using DRARINIX.DisplayComponent;
using DRARINIX.CADDocuments;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using UnifiedInterop;

using DRARINIX.DraveTia;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CybeLor;


using Infragistics.Win.UltraWinListView;

using System.Collections.Generic;
using DRARINIX.MathUtil;
using System.CodeDom.Compiler;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win;
using DRARINIX.LorlaLio;
using Infragistics.Win.Misc;
using Pair = System.Web.UI.Pair;
namespace DRARINIX.TalviNix
{
    public partial class DRARINIXWallThickness : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region     class member's decleration



        private string m_FeatureInfo = "";
        /// <summary>
        /// Model-space point under the cursor at the latest pick or hover; PickedEntity copies into
        /// this array element by element rather than replacing it.
        /// </summary>
        private double[] m_MousePicked3DPoint = new double[3];
        /// <summary>
        /// GL text width in effect when the tool opened; End and WallThicknessRedraw put it back
        /// after scaling text for the dimension label.
        /// </summary>
        double m_dOriginalTextWidth;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Diagonal of the root node's bounding box, set in SetSubOption; WallThicknessRedraw
        /// divides it by 85 so the label size follows the model size.
        /// </summary>
        private double m_dDiagonalLength;
        /// <summary>
        /// First end of the point-mode dimension arrow; PickedEntity zeroes it, together with
        /// m_dAxialNextPoint, before each new measurement.
        /// </summary>
        private double[] m_dSelectedPoint = new double[3];
        private double[] m_dAxialNextPoint = new double[3];
        /// <summary>
        /// Display conversion factor and precision used for the current m_FeatureInfo text;
        /// ChangeMeasureFeatureUnitsDynamically compares them with the document's values to detect
        /// a unit change.
        /// </summary>
        private double m_dLinearConversion;
        private int m_iDocumentPrecession;
        /// <summary>
        /// Last measured thickness in model units; PickedEntity passes it by ref to
        /// GetWallThickness, and the label is only rebuilt when it is positive.
        /// </summary>
        private double m_Distance1 = 0;
        /// <summary>
        /// Analysed body mapped to the face tags coloured for it. A non-empty dictionary means
        /// analysis results exist, which changes how picks, hovers, tree selection and redraws
        /// behave.
        /// </summary>
        private Dictionary<EntityItemNode, List<int>> MarkLastComputedValues = new Dictionary<EntityItemNode, List<int>>();
        /// <summary>
        /// True once a point-mode measurement succeeded; ReDraw only builds the dimension display
        /// lists while it is set.
        /// </summary>
        bool m_isGlEntityCreated = false;
        /// <summary>
        /// Current pick mode; starts as None and is replaced by SetSubOption.
        /// </summary>
        private SelectedEntity m_nSelectedEntity = SelectedEntity.None;


        /// <summary>
        /// Keyed by face tag; PickMouseMoveEntities shows no tooltip for a face whose tag is absent
        /// here.
        /// </summary>
        private Dictionary<int, List<double>> WallThicknessMap = new Dictionary<int, List<double>>();
        private List<EntityItemNode> ProcessedBodies = new List<EntityItemNode>();
        private Dictionary<int, List<int>> BodyFaceTagsMap = new Dictionary<int, List<int>>();
        /// <summary>
        /// Notes placed on analysed faces; ReDraw repaints them only in Face or Body mode.
        /// </summary>
        List<DisplayNote> thicknessNotes = new List<DisplayNote>();
        DRARINIXFontHandler m_FontHandler = null;
        double dFontSize;
        double dunitConv = 0;
        /// <summary>
        /// Created lazily on the first successful hover measurement and hidden whenever the cursor
        /// leaves an analysed face.
        /// </summary>
        System.Windows.Forms.ToolTip thicknessTooltip = null;
        /// <summary>
        /// When set, End deletes and rebuilds the GL data for the whole model before the tool
        /// closes.
        /// </summary>
        private bool IsModelMeshed = false;
       private DiscreteColorValues discretecolor;
        private ContinousColorValues continouscolor;
        private bool IsDiscreteDistribution = false;
        /// <summary>
        /// Tag of a cached GL list holding the dimension drawing; it is taken from
        /// UniqueIDGenerator when the feature display node is first created.
        /// </summary>
        private int m_3dListBaseData = 0;

        private DRARINIXTabControl drarinixMeasureTabctrl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private DRARINIXLabel drarinixLabel2;
       private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private DRARINIXPanel colordistributionPnl;
        private DRARINIXGroupBox drarinixGroupBox2;
        private DRARINIXRadioButton colorDistributionRadioBtn;
        private DRARINIXPanel EntityGroupboxPnl;
        private DRARINIXGroupBox selectFaceGroupBox;
        private DRARINIXListView entityListView;
        private Panel EntitySelPnl;
        private DRARINIXComboBox EntityComboBox;
        private DRARINIXGroupBox EntityGroupBox;
        private Panel inputsPnl;
        private DRARINIXButton okBtn;
        private DRARINIXButton cancelBtn;
        private DRARINIXPanel ThicknesAnalysisPnl;
        private DRARINIXLabel maxInputLbl;
        private DRARINIXLabel minInputLbl;
        private DRARINIXPanel colorPanel;
        private DRARINIXPanel drarinixPanel1;
        private DRARINIXLabel MaxDepthLbl;
        private DRARINIXLabel minDepthLbl;
        private DRARINIXLabel cyanDepthLbl;
        private DRARINIXLabel YDepthLbl;
        private DRARINIXLabel GDepthLbl;
        private DRARINIXPanel ContinousColorPnl;
        private DRARINIXPanel Cyan2BluePnl;
        private DRARINIXPanel Red2YellowPnl;
        private DRARINIXPanel Greent2CyanPnl;
        private DRARINIXPanel Yellow2GreenPnl;
        private DRARINIXPanel DiscreteColorPnl;
        private DRARINIXPanel YellowPnl;
        private DRARINIXPanel BluePnl;
        private DRARINIXPanel GreenPnl;
        private DRARINIXPanel RedPnl;
        private DRARINIXPanel CyanPnl;
        private DRARINIXLabel redStartLbl;
        private DRARINIXLabel yellowStartLbl;
        private DRARINIXLabel greenStartLbl;
        private DRARINIXLabel cyanStartLbl;
        private DRARINIXPanel minmaxInputsPnl;
        private DRARINIXCheckBox specificminmaxChckBox;
        private DRARINIXButton resetBtn;
        private DRARINIXGroupBox drarinixGroupBox1;
        private DRARINIXNumericSpinControl minNumericSpinCtrl;
        private DRARINIXNumericSpinControl maxNumericSpinCtrl;
        private DRARINIXButton statisticsBtn;

        #endregion
        #region CTORS
        public DRARINIXWallThickness()
        {
            InitializeComponent();
            // Registers the three sub-options under the exact keys SetSubOption switches on; only
            // the point option starts checked.
            FeatureSubOption.Add("At selected point", true);
            FeatureSubOption.Add("Selected face", false);
            FeatureSubOption.Add("Selected body", false);


        }



        #endregion CTORS

        /// <summary>
        /// Makes the panel fill its host and records the text width. Thickness analysis is set up
        /// only when the renderer supports ICADGL4Operations.
        /// </summary>
        public void Initialize()
        {
            Dock = DockStyle.Fill;
            m_dOriginalTextWidth = GlUtility.GL3DTextWidth;

            if (CADDocument.CADRenderer is ICADGL4Operations)
            {
                 InitializeThicknessAnalysis();
            }

        }
        /// <summary>
        /// Tears the tool down. For a meshed model on a Cad3DCoreProfileGLControl, viewport scaling
        /// is frozen while the root file node's GL data is deleted and recreated, the edge-only
        /// highlight and selection flags are switched off, and the tooltip is hidden. In every case
        /// the fields are then cleared, the text size is restored and the point-mode GL entity is
        /// removed.
        /// </summary>
        public void End()
        {
            if (IsModelMeshed && (CADDocument.DisplayControl as Cad3DCoreProfileGLControl) != null)
            {
                (CADDocument.DisplayControl as CoreProfileGLControl).BStopViewPortScale = true;
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForHighLight = false;
                (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForSelection = false;
                FileItemNode node = CADDocument.GetTree().Nodes[0] as FileItemNode;
                CADDocument.ClearSelectedEntities();
                node.DeleteGLData();
                CADDocument.RecreateGLData();
                (CADDocument.DisplayControl as CoreProfileGLControl).BStopViewPortScale = false;
                if (thicknessTooltip != null)
                {
                    thicknessTooltip.Hide(CADDocument);
                    thicknessTooltip = null;
                }
            }
            ClearFields();
            m_MousePicked3DPoint = null;
            GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            ClearGLEntity();
        }
        /// <summary>
        /// Lets a tree click choose a body for analysis, but only in Body mode before any results
        /// exist. It returns true when it handled the click, so the caller knows the tree selection
        /// was consumed.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            if (m_nSelectedEntity == SelectedEntity.Body && MarkLastComputedValues.Count == 0)
            {
                DRARINIXTreeNode tempnode = node as DRARINIXTreeNode;
                // Only linear-body nodes of the pipe subtype are matched against the combo box;
                // other subtypes fall through to the list-view reselection without changing the
                // combo.
                if (tempnode.GetNodeType() == NODETYPE.NODE_DRARINIX_LINEARBODY)
                {
                    EntityItemNode bodynode = tempnode as EntityItemNode;
                    if (bodynode == null)
                        return false;
                    int origtag = bodynode.GetOriginalBody();
                    ESDATASUBTYPE subtype = bodynode.GetEsDataSubtype();
                    Pair entpair = new Pair(origtag, bodynode);
                    switch (subtype)
                    {
                        case ESDATASUBTYPE.NODE_PSPIPE:
                            {
                                if (EntityComboBox.Items.Count > 0)
                                {
                                    for (int i = 0; i < EntityComboBox.Items.Count; i++)
                                    {
                                        ValueListItem item = EntityComboBox.Items[i];
                                        if (item == null)
                                            continue;
                                        EntityItemNode comboitem = item.DataValue as EntityItemNode;
                                        if (node != null && comboitem == bodynode)
                                        {
                                            // Resetting to -1 first makes reselecting the same
                                            // index still count as a selection change, so the
                                            // combo's handler runs again for the same body.
                                            if (EntityComboBox.SelectedIndex == i)
                                            {
                                                EntityComboBox.SelectedIndex = -1;
                                            }
                                            EntityComboBox.SelectedIndex = i;
                                            break;
                                        }
                                    }
                                }

                            }
                            break;

                        default:

                            break;
                    }


                }
                // Reselects every list entry so the gathered bodies stay highlighted after the
                // tree click.
                SelectAllListViewItems(entityListView);
                return true;

            }
            return false;
        }
        public void OnTreeLostFocus()
        {
        }

        public string GetSubToolbar()
        {
            return "Thickness Analysis SubToolbar";
        }

        public bool ShowSubToolbar()
        {
            return true;
        }
        public string GetDisplayTitle()
        {
            return "Wall Thickness";
        }
        /// <summary>
        /// Fixed height the host reserves for this panel.
        /// </summary>
        public int GetFeatureUIHeight()
        {
            return 253;
        }


        /// <summary>
        /// Draws the point-mode result as a red diameter-style dimension between m_dSelectedPoint
        /// and m_dAxialNextPoint, labelled with m_FeatureInfo in black outside the line, and marks
        /// both ends. Example: a 850-unit diagonal gives text size 10 while drawing; the original
        /// width is restored afterwards so other text is not affected.
        /// </summary>
        private void WallThicknessRedraw()
        {
            if (m_FeatureInfo != null)
            {
               
                if (m_dDiagonalLength > 0)
                {
                    GlUtility.SetGlTextSize(m_dDiagonalLength / 85);
                }

                DRARINIXDimensionArrow _dimensionArrow = new DRARINIXDimensionArrow(CADDocument, m_dSelectedPoint, m_dAxialNextPoint, CCECADFeatureUtility.GetExtensionLineDirection(m_dSelectedPoint, m_dAxialNextPoint));
                _dimensionArrow.DimensionText = m_FeatureInfo;
                _dimensionArrow.DimensionColor = new double[] { 1.0, 0d, 0d, 1.0 };
                _dimensionArrow.DimTextColor = new double[] { 0, 0, 0, 1.0 };
                _dimensionArrow.DimensionType = DRARINIXDimensionArrow.DimensionLineType.DIAMETER;
                _dimensionArrow.DimTextPreferredPosition = DRARINIXDimensionArrow.DimensionLinePosition.OUTSIDE;
                _dimensionArrow.ComputeDimensionParams();
                _dimensionArrow.DrawDimensionDisplayItem();
                GlUtility.DrawPoint(m_dSelectedPoint);
                GlUtility.DrawPoint(m_dAxialNextPoint);
                GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            }

        }
        /// <summary>
        /// Rebuilds what the tool shows on each redraw: face notes, analysis colours when results
        /// exist, and the point-mode dimension.
        /// </summary>
        public void ReDraw()
        {
            

            if (thicknessNotes.Count > 0)
            {
                if ((this.m_nSelectedEntity == SelectedEntity.Face) || (this.m_nSelectedEntity == SelectedEntity.Body))
                {
                    ReDrawNoteThicknessFace(thicknessNotes);
                }
                
            }
            if (MarkLastComputedValues.Count > 0)
            {
                ChangeThicknessAnalysisValuesDynamically();
            }
            if (m_isGlEntityCreated)
            {
                // May delete the cached list when the units or precision changed, so the check
                // below rebuilds it with the new label.
                ChangeMeasureFeatureUnitsDynamically();


                // The cached dimension list is rebuilt only when it is missing, so repeated
                // redraws reuse it until a unit change or a new pick removes it.
                if (!GlUtility.IsGLList((uint)m_3dListBaseData))
                {

                    GlUtility.CreateNewList((uint)m_3dListBaseData);
                    GlUtility.GlSettingsON();
                    WallThicknessRedraw();
                    GlUtility.GLSettingsOFF();
                    GlUtility.EndList();
                }

                // The feature display node's list is always recreated as a thin wrapper that calls
                // the cached list, so the viewer draws the current dimension.
                if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                {
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
                }
                GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);
                GlUtility.GlSettingsON();
                if (GlUtility.IsGLList((uint)m_3dListBaseData))
                {
                    GlUtility.CallList((uint)m_3dListBaseData);
                }
                GlUtility.GLSettingsOFF();
                GlUtility.EndList();


            }
        }

        /// <summary>
        /// Regenerates the label when the document's display factor or precision differs from the
        /// cached values. Example: m_Distance1 = 2 with factor 25.4 formats 50.8 and prefixes
        /// "Thickness: ". It then drops the cached GL list so ReDraw draws the new text.
        /// </summary>
        private void ChangeMeasureFeatureUnitsDynamically()
        {
            if (m_Distance1 > 0)
            {
                if (m_iDocumentPrecession != CADDocument.GetDocumentPrecession() || m_dLinearConversion != CADDocument.GetDisplayConverFactor())
                {
                    m_dLinearConversion = CADDocument.GetDisplayConverFactor();
                    m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
                    m_FeatureInfo = "";
                    GetDimInStringFormat((m_Distance1 * m_dLinearConversion), ref m_FeatureInfo);
                    m_FeatureInfo = "Thickness: " + m_FeatureInfo;
                    GlUtility.DeleteGLList((uint)m_3dListBaseData);
                }
            }

        }

        /// <summary>
        /// Returns a delegate bound to PickedEntity; a new delegate is made on every read.
        /// </summary>
        public OnPickSelected pickProperty
        {
            get { return new OnPickSelected(PickedEntity); }
        }
        public OnPickMouseMove pickMouseMoveProperty
        {
            get
            {
                return new OnPickMouseMove(PickMouseMoveEntities);
            }
        }

        /// <summary>
        /// Hover handler that shows the thickness under the cursor as a tooltip. It requires both
        /// maps to hold results and a mode to be set; otherwise it hides any tooltip. Only the
        /// first picked pair is used.
        /// </summary>
        private bool PickMouseMoveEntities(PickEventArgs e)
        {
            if (e.PsIDs.Count > 0 && m_nSelectedEntity != SelectedEntity.None)
            {
                if (WallThicknessMap.Count == 0 || MarkLastComputedValues.Count == 0)
                    return false;

                Pair mouseselpair = (Pair)e.PsIDs[0];
                int mousetag = (int)mouseselpair.First;
                if (!WallThicknessMap.ContainsKey(mousetag))
                {
                    if (thicknessTooltip != null)
                    {
                        thicknessTooltip.Hide(CADDocument);
                    }
                    return false;
                }
                // Ends up false when the hovered face belongs to an analysed body's face list;
                // when it stays true and a tooltip exists, the tooltip is hidden and nothing is
                // measured.
                bool bfacecolored = true;
                foreach (var item in MarkLastComputedValues)
                {
                    if (item.Value.Contains(mousetag))
                    {
                        bfacecolored = false;
                        break;
                    }
                }
                if (thicknessTooltip != null && bfacecolored)
                {

                    thicknessTooltip.Hide(CADDocument);
                    return false;
                }

                EntityItemNode bodynode = mouseselpair.Second as EntityItemNode;
                m_MousePicked3DPoint = e.Mouse3DPoint;
                double[] pickpointspec = new double[3];
                // The surface normal at the cursor point gives the direction for measuring; if it
                // cannot be evaluated, the handler returns without changing the tooltip.
                if (!PsUtility.FaceGetNormalAt(mousetag, m_MousePicked3DPoint, pickpointspec))
                    return false;
                bool bflip = false;
                double calvalue = 0;
                if (GetWallThickness(mousetag, bodynode, pickpointspec, m_MousePicked3DPoint, ref calvalue, false, false, ref bflip))
                {
                    if (thicknessTooltip == null)
                    {
                        thicknessTooltip = new System.Windows.Forms.ToolTip();
                    }
                    // Converts model units to display units and rounds to the document precision.
                    // Example: 0.1234 × 25.4 = 3.13436, shown as "3.13" at precision 2, followed
                    // by the lower-cased unit name in brackets.
                    double docunit = CADDocument.GetDisplayConverFactor();
                    calvalue = calvalue * docunit;                    
                    thicknessTooltip.ShowAlways = false;
                  // The screen cursor position is shifted by the document's Y location and then
                  // converted to client coordinates for the tooltip.
                  System.Drawing.Point point = new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y + CADDocument.Location.Y);                  
                    thicknessTooltip.Show((Math.Round(calvalue,CADDocument.GetDocumentPrecession()).ToString() +" ("+ CADDocument.GetDocumentDisplayUnit().ToString().ToLower() + ")"), CADDocument, CADDocument.PointToClient(point));
                }
                else
                {
                    if (thicknessTooltip != null)
                    {
                        thicknessTooltip.Hide(CADDocument);
                    }
                }
                return true;
            }
            else
            {
                if (thicknessTooltip != null)
                {
                    thicknessTooltip.Hide(CADDocument);
                }
                return false;
            }

        }
        /// <summary>
        /// Handles a confirmed pick and returns true when the pick was consumed. An empty pick in
        /// Face or Body mode only reselects the gathered list entries, while in other modes it
        /// clears the point-mode graphic.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {

            if (e.PsIDs.Count == 0)
            {
                if (m_nSelectedEntity == SelectedEntity.Body || m_nSelectedEntity == SelectedEntity.Face)
                {
                    if (MarkLastComputedValues.Count == 0)
                    {
                        SelectAllListViewItems(entityListView);
                    }

                    return true;
                }
                else
                {
                    ClearGLEntity();
                    return false;
                }
            }
            // The display node and the cached list tag are created once, on the first non-empty
            // pick, and reused after that.
            if (m_featureDisplayNode == null)
            {
                CreateFeatureDisplayNode();
                m_3dListBaseData = UniqueIDGenerator.GetUniqueTag();
            }
            Pair pspair = (Pair)e.PsIDs[0];
            int tag = (int)pspair.First;
            EntityItemNode bodynode = pspair.Second as EntityItemNode;
            // Zeroing the cached factor and precision makes the next unit check differ from the
            // document's values (unless those are zero too), so the label text is regenerated.
            m_dLinearConversion = 0;
            m_iDocumentPrecession = 0;
            m_MousePicked3DPoint[0] = e.Mouse3DPoint[0];
            m_MousePicked3DPoint[1] = e.Mouse3DPoint[1];
            m_MousePicked3DPoint[2] = e.Mouse3DPoint[2];
            bool rtVal = false;
            // Only single-entity picks are processed; several picked entities skip straight to the
            // list deletion and return false.
            if (e.PsIDs.Count == 1)
            {
                // With no mode set (the initial value), the point-mode measurement runs at once;
                // success keeps the entity selected and enables the dimension drawing.
                if (m_nSelectedEntity == SelectedEntity.None)
                {

                    for (int i = 0; i < 3; i++)
                    {
                        m_dAxialNextPoint[i] = 0;
                        m_dSelectedPoint[i] = 0;
                    }

                    if (GetWallThickness(tag, bodynode))
                    {
                        CADDocument.AddSelectedEntity(e.PsIDs[0] as Pair);
                        m_isGlEntityCreated = true;
                        rtVal = true;
                    }
                    else
                    {
                        m_isGlEntityCreated = false;

                    }

                }
                else if (m_nSelectedEntity == SelectedEntity.Face)
                {

                    // After analysis, a click on a coloured face measures at the clicked point and
                    // places a note. A click elsewhere clears the selection but still returns
                    // true.
                    if (MarkLastComputedValues.Count > 0)
                    {
                        foreach (var item in MarkLastComputedValues)
                        {
                            if (item.Value.Contains((int)(e.PsIDs[0] as Pair).First))
                            {
                                double[] pickpointspec = new double[3];
                                           if (!PsUtility.FaceGetNormalAt(tag, m_MousePicked3DPoint, pickpointspec))
                                               return false;
                                bool bflip = false;
                                bool ret = GetWallThickness(tag, bodynode, pickpointspec,m_MousePicked3DPoint, ref m_Distance1, false, false, ref bflip);
                                      if (ret)
                                      {
                                      
                                        {
                                            CreateDisplayNoteAtSelPt();

                                        }
                                      
                                    }
                                return true;
                            }
                            CADDocument.ClearSelectedEntities();

                        }
                        return true;
                    }
                    // Before analysis, the picked face is gathered into the list view and the
                    // viewer selection is cleared, so only the list shows what will be analysed.
                    AddToListView(e.PsIDs[0] as Pair);
                    CADDocument.ClearSelectedEntities();
                    SelectAllListViewItems(entityListView);

                }
                else if (m_nSelectedEntity == SelectedEntity.Body)
                {
                    // After analysis, clicking any face of an analysed body measures there and
                    // adds a note; a click on another body only clears the selection.
                    if (MarkLastComputedValues.Count > 0)
                    {
                        if (MarkLastComputedValues.ContainsKey((e.PsIDs[0] as Pair).Second as EntityItemNode))
                        {
                            double[] pickpointspec = new double[3];
                            if (!PsUtility.FaceGetNormalAt(tag, m_MousePicked3DPoint, pickpointspec))
                                return false;
                            bool bflip = false;
                            bool ret = GetWallThickness(tag, bodynode, pickpointspec, m_MousePicked3DPoint, ref m_Distance1, false, false, ref bflip);
                            if (ret)
                            {
                                
                                {
                                    CreateDisplayNoteAtSelPt();

                                }
                               
                            }
                            return true;
                        }
                        CADDocument.ClearSelectedEntities();
                        return true;


                    }
                    // Before analysis, the combo box is synced to the picked body and the body is
                    // added to the list view.
                    if (EntityComboBox.Items.Count > 0)
                    {
                        for (int i = 0; i < EntityComboBox.Items.Count; i++)
                        {
                            ValueListItem item = EntityComboBox.Items[i];
                            if (item == null)
                                continue;
                            EntityItemNode comboitem = item.DataValue as EntityItemNode;
                            if (comboitem != null && comboitem == bodynode)
                            {
                                EntityComboBox.SelectedIndex = i;
                                break;
                            }
                        }
                    }

                    AddToListView(e.PsIDs[0] as Pair);
                    CADDocument.ClearSelectedEntities();
                    SelectAllListViewItems(entityListView);
                }


            }

            // Drops the feature display list so the next ReDraw rebuilds it from the updated
            // state.
            if (GlUtility.IsGLList((uint)m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            return rtVal;
        }
        /// <summary>
        /// Returns a delegate bound to PickedEntityValidate; a new delegate is made on every read.
        /// </summary>
        public OnPickValidate PickValidate
        {
            get
            {
                return new OnPickValidate(PickedEntityValidate);
            }
        }
        /// <summary>
        /// Filters picks in place through the ref list. It keeps pairs whose second item is an
        /// EntityItemNode, and then either any entity in Body mode or only faces in other modes;
        /// the &amp;&amp; binds tighter than ||, so the face check applies only outside Body mode.
        /// </summary>
        public void PickedEntityValidate(ref System.Collections.ArrayList pickedents)
        {

            System.Collections.ArrayList validentites = new System.Collections.ArrayList();
            for (int i = 0; i < pickedents.Count; i++)
            {
                Pair selectedpair = pickedents[i] as Pair;
                EntityItemNode selectedbodynode = selectedpair.Second as EntityItemNode;
                if (selectedbodynode != null)
                {
                    int newtag = Convert.ToInt32(selectedpair.First);
                    EnSuiteUIUtility.ENTITYTYPE enttype = EnSuiteUIUtility.ENTITYTYPE.ET_UNKNOWN;
                    if (m_nSelectedEntity == SelectedEntity.Body || (selectedbodynode.IsFaceEdgeVertex(newtag, ref enttype)) && (enttype == EnSuiteUIUtility.ENTITYTYPE.ET_FACE))
                    {
                        validentites.Add(pickedents[i]);
                    }
                }


            }
            pickedents.Clear();
            // The filtered items are copied back into the caller's list, so the caller's reference
            // sees the new contents.
            pickedents.AddRange(validentites.Clone() as System.Collections.ArrayList);
            validentites.Clear();

        }

        /// <summary>
        /// Switches mode. The option state is recorded first, then the point-mode graphic and
        /// fields are cleared. Existing analysis colours are restored and the results dropped, so
        /// each mode starts clean.
        /// </summary>
        public void SetSubOption(string key, bool checkedState)
        {
            FeatureSubOption[key] = checkedState;
            int flag = 0;
            ClearGLEntity();
            ClearFields();
            if (MarkLastComputedValues.Count > 0)
            {
                ReCreateBodyColorBuffer();
                MarkLastComputedValues.Clear();
            }
            if (m_featureDisplayNode == null)
            {
                CreateFeatureDisplayNode();
                m_3dListBaseData = UniqueIDGenerator.GetUniqueTag();
            }
            switch (key)
            {
                case "At selected point":
                    ClearThicknessDisplayNotes();
                    // Point mode picks both kinds of position, shows the first tab and uses
                    // pick-filter flag 4.
                    CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.PICK_BOTH;
                    drarinixMeasureTabctrl.SelectedTab = drarinixMeasureTabctrl.Tabs[0];
                    drarinixLabel2.Text = "Select a face";
                    flag = 4;
                    m_nSelectedEntity = SelectedEntity.Point;
                    CADDocument.ClearSelectedEntities();
                    break;

                #region faceselectorbody
                // The min/max inputs and the statistics button are reset before the support check,
                // so they are reset even when the mode is rejected.
                case "Selected face":
                    specificminmaxChckBox.Checked = false;
                    minNumericSpinCtrl.ultraNumericEditor1.Value = 0.0000;
                    maxNumericSpinCtrl.ultraNumericEditor1.Value = 0.0000;
                    statisticsBtn.Enabled = false;
                    if (CheckIsSubOptionSupported(key))
                    {
                        if ((CADDocument.DisplayControl as Cad3DCoreProfileGLControl) != null)
                        {
                            (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForHighLight = false;
                            (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForSelection = false;
                        }
                        selectFaceGroupBox.Text = "Selected Face(s)";
                        ClearColorLbltexts();
                        ClearThicknessDisplayNotes();
                        drarinixMeasureTabctrl.SelectedTab = drarinixMeasureTabctrl.Tabs[1];
                        selectFaceGroupBox.Visible = true;
                        EntitySelPnl.Visible = false;
                        // The combo box is filled only once and reused on later switches.
                        if (EntityComboBox.Items.Count == 0)
                        {
                            FillEntityComboBox();
                        }
                        flag = 4;
                        m_nSelectedEntity = SelectedEntity.Face;                       
                        entityListView.Items.Clear();
                        // Radio index 0 selects the continuous colour legend; any other index
                        // shows the discrete one.
                        if (colorDistributionRadioBtn.CheckedIndex == 0)
                        {
                            ContinousColorPnl.Visible = true;
                            DiscreteColorPnl.Visible = false;
                        }
                        else
                        {
                            DiscreteColorPnl.Visible = true;
                            ContinousColorPnl.Visible = false;
                        }

                        CADDocument.ClearSelectedEntities();
                        drarinixMeasureTabctrl.Size = new System.Drawing.Size(ThicknesAnalysisPnl.Width, ThicknesAnalysisPnl.Height);

                        // OK stays disabled until faces are gathered.
                        okBtn.Enabled = false;
                    }
                    else
                    {
                        // An unsupported mode returns early, so the pick filter, bounding-box
                        // diagonal and display refresh below are skipped, while the option state
                        // and cleared results stay as set above.
                        return;
                    }
                    break;
                case "Selected body":
                    specificminmaxChckBox.Checked = false;
                    minNumericSpinCtrl.ultraNumericEditor1.Value = 0.0000;
                    maxNumericSpinCtrl.ultraNumericEditor1.Value = 0.0000;
                    statisticsBtn.Enabled = false;
                    if (CheckIsSubOptionSupported(key))
                    {
                        if ((CADDocument.DisplayControl as Cad3DCoreProfileGLControl) != null)
                        {
                            (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForHighLight = false;
                            (CADDocument.DisplayControl as Cad3DCoreProfileGLControl).DrawEdgesOnlyForSelection = false;
                        }
                        ClearColorLbltexts();
                        selectFaceGroupBox.Text = "Selected Body(s)";
                        m_nSelectedEntity = SelectedEntity.Body;
                        CADDocument.ClearSelectedEntities();
                        entityListView.Items.Clear();
                        ClearThicknessDisplayNotes();
                        drarinixMeasureTabctrl.SelectedTab = drarinixMeasureTabctrl.Tabs[1];


                        if (EntityComboBox.Items.Count == 0)
                        {
                            FillEntityComboBox();
                        }

                        // get single body
                        if (EntityComboBox.Items.Count == 1)
                        {
                            EntityComboBox.SelectedIndex = -1;
                            EntityComboBox.SelectedIndex = 0;
                            okBtn.Enabled = true;
                        }
                        else
                        {
                            okBtn.Enabled = false;
                        }

                        // Body mode uses pick-filter flag 8, whereas both point and face modes use
                        // 4.
                        flag = 8;
                        if (colorDistributionRadioBtn.CheckedIndex == 0)
                        {
                            ContinousColorPnl.Visible = true;
                            DiscreteColorPnl.Visible = false;
                        }
                        else
                        {
                            DiscreteColorPnl.Visible = true;
                            ContinousColorPnl.Visible = false;
                        }
                        drarinixMeasureTabctrl.Size = new System.Drawing.Size(ThicknesAnalysisPnl.Width, ThicknesAnalysisPnl.Height);

                    }
                    else
                    {
                        return;
                    }
                    break;
                    #endregion faceselectorbody

            }
            // An unrecognised key leaves flag at 0.
            SetPickFilter(flag);
            DRARINIXTreeNode treeNode = CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
            Box3D box3d = new Box3D();
            box3d = treeNode.GetNodeBoundingBox();
            // The diagonal runs from the box's min corner to its max corner. Example: a box from
            // (0,0,0) to (30,40,0) gives 50, so the dimension text is drawn at 50/85 ≈ 0.59.
            m_dDiagonalLength = MathUtil.Vector.Distance(new double[] { box3d.xmax, box3d.ymax, box3d.zmax }, new double[] { box3d.xmin, box3d.ymin, box3d.zmin });
           
            base.Document.RefreshDisplay();
            // Reset so that the point-mode dimension is not drawn again until a new successful
            // pick.
            m_isGlEntityCreated = false;

        }
        public string GetFeatureName()
        {
            return "DRARINIXMeasureFeature";
        }
        public bool HasUI()
        {
            return true;
        }
    }
}
