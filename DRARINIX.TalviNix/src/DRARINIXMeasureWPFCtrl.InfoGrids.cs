/*
 * Formats and shows measurement results for a WPF measure control and handles the user's actions
 * on them. SetSubOption switches the active mode (m_nSubOption), the pick filter and which panels
 * are visible. PickedEntityValidate then uses that mode to filter picked entities. Distance
 * results are stored as rows in measureInfoList by SetValueToRow and turned into a four-column
 * grid by Set_Info_to_Grid. Mass results arrive as a key/value dictionary, like the one
 * GetTessMaterialProperties builds, and SetInfoToMassGrid shows them in two columns. The grid's
 * colour button, checkbox and copy menu handlers act on the row label strings, so those labels
 * must match exactly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Media;

using UnifiedInterop;
using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;

using Color = System.Drawing.Color;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using Binding = System.Windows.Data.Binding;
using Clipboard = System.Windows.Forms.Clipboard;
using TextDataFormat = System.Windows.Forms.TextDataFormat;
using Pair = System.Web.UI.Pair;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureWPFCtrl : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region Methods

        /// <summary>
        /// Converts raw volume, surface area and centre of gravity into display units and adds them
        /// to matData under "Volume", "Surface area", "Center of Gravity" and "Weight". "Material"
        /// and "Density" are added only when a material is set. Dictionary.Add throws if any of
        /// these keys is already present, so matData must not contain them yet. c_of_g must hold at
        /// least three values.
        /// </summary>
        private void GetTessMaterialProperties(double amount, double periphery, double[] c_of_g, string partName, FileItemNode fNode, ref Dictionary<string, string> matData)
        {
            Double tempConver = CADDocument.GetDisplayConverFactor();
            String massUnits = CADDocument.GetDocumentDisplayUnitAsString();
            CCEUNITS unit = CADDocument.GetDocumentDisplayUnit();

            // Volume scales with the cube of the linear factor. For example, amount 1 with factor
            // 25.4 gives 16387.064.
            Double covertedAmount = amount * (Math.Pow(tempConver, 3));
            String roundedVolume = DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(covertedAmount,
                CADDocument.GetDocumentPrecession());

            // The unit word is the document's linear display unit, so the text reads like "cubic"
            // followed by that unit.
            matData.Add("Volume", roundedVolume + " cubic " + massUnits);

            // Area scales with the square of the factor. For example, periphery 2 with factor 10
            // gives 200.
            Double areaArray = periphery * (Math.Pow(tempConver, 2));
            String roundedPeriphery = DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(areaArray,
                CADDocument.GetDocumentPrecession());

            matData.Add("Surface area", roundedPeriphery + " square " + massUnits);
            // Round the COG values.

            double X = c_of_g[0] * tempConver;
            // Each coordinate is scaled linearly and rounded to the document precision, giving
            // text like "( 1.5, 0, 2.25 ) unit".
            String COGStr = "( " + DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(X, CADDocument.GetDocumentPrecession()) + ", ";

            double Y = c_of_g[1] * tempConver;
            COGStr += DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(Y, CADDocument.GetDocumentPrecession()) + ", ";

            double Z = c_of_g[2] * tempConver;
            COGStr += DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(Z, CADDocument.GetDocumentPrecession()) + " ) " + massUnits;

            matData.Add("Center of Gravity", COGStr);

            // Get the material info.
            String materialProperty = fNode.GetMaterialProperty();

            // A null, empty or exactly "Not Set" property (case-sensitive comparison) counts as no
            // material. In that case only a placeholder Weight entry is added, and
            // SetInfoToMassGrid checks for that exact text.
            if (null == materialProperty || materialProperty.Length ==0 || string.Compare(materialProperty, "Not Set") == 0)
            {
                matData.Add("Weight", "Material is not set");
            }
            else
            {
                // Density is converted for the display unit so that it can be multiplied by the
                // already converted volume. For example, density 2 times volume 3 gives weight 6
                // in the unit's mass unit.
                Double density = Convert.ToDouble(fNode.GetMaterialDensity()) * UnitConvert.GetDensityConversionFactor(CADDocument.GetDocumentDisplayUnit());
                Double weight = density * covertedAmount;
                matData.Add("Weight", DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(weight, CADDocument.GetDocumentPrecession()) + " " + CCECADFeatureUtility.GetMassUnitasString(unit));
                // The material name is taken from the material property path by the same helper
                // that ApplyMaterialBtn_Click uses on currSelMaterial.
                String materialName = DRARINIX.EnSuiteUIUtility.MaterialsUtility.GetMaterialNodeName(materialProperty);
                matData.Add("Material", materialName);

                matData.Add("Density", DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(density, CADDocument.GetDocumentPrecession()) + " "  + CCECADFeatureUtility.GetMassUnitasString(unit) + "/cubic " + massUnits);
            }
        }
        #endregion

        #region IFeatureUI Members

        /// <summary>
        /// Each get returns a new delegate bound to PickedEntityValidate.
        /// </summary>
        public OnPickValidate PickValidate
        {
            get
            {
                return new OnPickValidate(PickedEntityValidate);
            }
        }

        /// <summary>
        /// Filters the caller's pick list in place, keeping the original order. Each element is a
        /// Pair whose First holds the entity id and whose Second holds the tree node. In
        /// EdgeMeasure mode it keeps edge-like picks, in Mass mode it keeps body picks, and in any
        /// other mode it keeps every pick.
        /// </summary>
        public void PickedEntityValidate( ref ArrayList pickedents)
        {
            ArrayList finalents = new ArrayList();
            for (int i = 0; i < pickedents.Count; ++i)
            {
                // The direct cast throws InvalidCastException for any element that is not a Pair.
                Pair pickedent = (Pair)pickedents[i];
                int nEntityID = Convert.ToInt32(pickedent.First);
                if (m_nSubOption == MeasureSubOption.EdgeMeasure)
                {
                    // Second is expected to be a DRARINIXTreeNode, because the result is used
                    // without a null check.
                    DRARINIXTreeNode node = pickedent.Second as DRARINIXTreeNode;

                    NODETYPE nodeType = node.GetNodeType();
                    // Node types not listed in the switch match no case, so those picks are
                    // dropped.
                    switch (nodeType)
                    {
                        case NODETYPE.ENTITY_NODE:
                            // For entity nodes the helper decides whether to add the pick to
                            // finalents.
                            PickValidateForEntityNode(nEntityID, pickedent, ref finalents);
                            break;
                        case NODETYPE.TESSELATIONITEM_NODE:
                        case NODETYPE.COMPONENT_TESSELATIONITEM_NODE:
                        case NODETYPE.TESS_MODEL_NODE:
                            {
                                TesselationItemNode tempNode = node as TesselationItemNode;
                                // Only tessellated curve entities whose shape is a line strip of
                                // arc, circle or curve type are kept. Any other curve type is
                                // dropped.
                                if (tempNode.GetEntityType(nEntityID) == ENTITYTYPE.TESSELATION_ENTITY_CURVE)
                                {
                                    ITessGeometry tessGeo = tempNode.GetShapeData(nEntityID);
                                    if (tessGeo != null && tessGeo.GetTessGeometryType() == TESSGEOMETRYTYPE.LINESTRIP)
                                    {
                                        LineStrip linestrip = tessGeo as LineStrip;
                                        TESSCURVETYPE type = linestrip.GetCurveType(tempNode);
                                        if (type == TESSCURVETYPE.WORD_LINE_ARC ||
                                            type == TESSCURVETYPE.WORD_LINE_CIRCLE ||
                                            type == TESSCURVETYPE.WORD_LINE_CURVE)
                                        {
                                            finalents.Add(pickedents[i]);
                                        }
                                    }

                                }
                            }
                            break;
                    }
                }
                else if (m_nSubOption == MeasureSubOption.Mass)
                {
                    DRARINIXTreeNode node = pickedent.Second as DRARINIXTreeNode;

                    NODETYPE nodeType = node.GetNodeType();
                    switch (nodeType)
                    {
                        case NODETYPE.ENTITY_NODE:
                            // As in edge mode, entity nodes are judged by a helper, here the
                            // mass-specific one.
                            PickValidateForEntityNodeMass(nEntityID, node, pickedent, ref finalents);
                            break;
                        case NODETYPE.TESSELATIONITEM_NODE:
                        case NODETYPE.COMPONENT_TESSELATIONITEM_NODE:
                        case NODETYPE.TESS_MODEL_NODE:
                            {
                                TesselationItemNode tempNode = node as TesselationItemNode;
                                // In Mass mode only body entities of tessellated nodes pass.
                                if (tempNode.GetEntityType(nEntityID) == ENTITYTYPE.TESSELATION_ENTITY_BODY)
                                {
                                    finalents.Add(pickedents[i]);
                                }
                            }
                            break;
                    }
                }
                else
                {

                    // Modes other than edge and mass apply no filtering.
                    finalents.Add(pickedents[i]);
                }
            }

            // The list is passed by ref and owned by the caller, so it is emptied and refilled
            // rather than replaced. The clone is shallow, so the same Pair objects are kept.
            pickedents.Clear();
            pickedents.AddRange(finalents.Clone() as ArrayList);
        }

        #endregion
        #region ICADFeature Members


        /// <summary>
        /// Records the checked state under key, stores key as the current sub-option, and maps it
        /// to a measure mode, a pick filter and panel visibility. Recognised keys are
        /// "Length/Radius", "Volume/Weight", "Distance/Angle" and "Distance". Any other key leaves
        /// m_nSubOption unchanged and sets the pick filter to 0. Every call ends by resetting the
        /// entity count, clearing GL entities, recreating the display node and refreshing.
        /// </summary>
        public void SetSubOption(string key, bool checkedState)
        {

            base.FeatureSubOption[key] = checkedState;
            UpdateUserActionLabelText();
            m_featSubOption = key;

            var length_suboption = "Length/Radius";
            var mass_suboption = "Volume/Weight";
            var distance_suboption = "Distance/Angle";
            int nPickFilter = 0;
            // "Distance" is accepted as an alias of "Distance/Angle" here and in the mode switch
            // below.
            if (key == "Distance/Angle" || key == "Distance")
            {
                CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.PICK_MIDDLE;
            }
            else if (key == "Length/Radius")
            {
                CADDocument.DisplayControl.PICK_TYPE = GlUtility.PICK_POSITION.PICK_MIDDLE;
            }
            else if (key == "Volume/Weight")
            {
                // Volume/Weight mode starts with the first root node of the document tree as the
                // mass selection.
                DRARINIXTreeNode root = CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
                m_MassSelectedNode = root;
            }
            if (key == length_suboption)
            {
                // Length mode changes only the prompt text. It leaves the visibility of the grid,
                // dimension button and material panel as they were.
                m_nSubOption = MeasureSubOption.EdgeMeasure;
                nPickFilter = 3;
                MeasureLabel.Content = "Select an Edge";
            }
            if (key == distance_suboption || key == "Distance")
            {
                // Distance and mass modes hide the result grid, the dimension button and the
                // material panel until new results are shown.
                m_nSubOption = MeasureSubOption.TwoEntities;
                nPickFilter = 231;
                MeasureDataGrid.Visibility = System.Windows.Visibility.Collapsed;
                CreateDimensionBtn.Visibility = System.Windows.Visibility.Collapsed;
                applymatGrid.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (key == mass_suboption)
            {
                m_nSubOption = MeasureSubOption.Mass;
                nPickFilter = 24;
                MeasureDataGrid.Visibility = System.Windows.Visibility.Collapsed;
                CreateDimensionBtn.Visibility = System.Windows.Visibility.Collapsed;
                applymatGrid.Visibility = System.Windows.Visibility.Collapsed;
            }
            // The filter value comes from the last matching branch, or stays 0 when the key
            // matched none.
            SetPickFilter(nPickFilter);
            m_EntityCnt = 0;
            ClearGLEntity();
            CreateFeatureDisplayNode();
            // The flag is cleared after the display node is recreated; SetInfoToMassGrid sets it
            // again once mass results are shown.
            m_isGlEntityCreated = false;
            Document.RefreshDisplay();
        }
        /// <summary>
        /// Converts 0-255 channels to 0-1 doubles in R, G, B, A order. For example, (255, 128, 0,
        /// 255) gives {1.0, 0.502, 0.0, 1.0}. Color.Empty gives null, which makes
        /// UpdateDimArrowColor do nothing.
        /// </summary>
        double[] GetRGBA(Color clr)
        {
            if (clr.IsEmpty)
                return null;
            double[] dClr = new double[] { (double)clr.R/(double)255, (double)clr.G/(double)255, (double)clr.B/(double)255, (double)clr.A/(double)255 };
            return dClr;
        }
        /// <summary>
        /// Rebuilds the GL display list that draws the centre-distance axes. Any old list is
        /// deleted and its id reset to 0. A new list with a fresh tag is built only when the
        /// parameters validate; otherwise m_glCntrAxisList stays 0 and nothing is drawn.
        /// </summary>
        void DrawCenterDistanceGlList()
        {
            if (GlUtility.IsGLList((uint)m_glCntrAxisList))
            {
                GlUtility.DelGLListAndId((uint)m_glCntrAxisList, 1);
                m_glCntrAxisList = 0;
            }
            // When validation fails the method returns here, after the old list is gone, so stale
            // axes are not kept.
            if (!mCtrDistParams.ValidateParams())
                return;

            m_glCntrAxisList = UniqueIDGenerator.GetUniqueTag();

            GlUtility.CreateNewList((uint)m_glCntrAxisList);
            // GlSettingsON/GLSettingsOFF and CreateNewList/EndList must stay paired around the
            // drawing calls.
            GlUtility.GlSettingsON();
            float[] drawtype = new float[4];
            // Axis lines are always drawn opaque black, whatever colour the user chose for the
            // centre distance.
            drawtype[0] = 0.0f; drawtype[1] = 0.0f; drawtype[2] = 0.0f; drawtype[3] = 1.0f;
            // The extra point is drawn only when a start point exists, the type is not AXIS_ONLY
            // and the separate-point flag is set.
            if (mCtrDistParams.lineStPt != null && mCtrDistParams.mCntDistType != CenterDistParams.CenterDistType.AXIS_ONLY && mCtrDistParams.m_bNeedDrawSprtLnPt == true)
                GlUtility.DrawPoint(mCtrDistParams.lineStPt);

            GlUtility.DrawAxisLine(mCtrDistParams.axis1StPt, mCtrDistParams.axis1EndPt, drawtype);
            // Only CURVE_CURVE has a second axis to draw.
            if (mCtrDistParams.mCntDistType == CenterDistParams.CenterDistType.CURVE_CURVE)
                GlUtility.DrawAxisLine(mCtrDistParams.axis2StPt, mCtrDistParams.axis2EndPt, drawtype);

            drawtype = null;

            GlUtility.GLSettingsOFF();
            GlUtility.EndList();
        }
        /// <summary>
        /// Redraws a dimension arrow in a new line colour while its text and end points stay black.
        /// When m_dDimTextSize is positive, the GL text size is set to it while drawing and then
        /// set back to m_dOriginalTextWidth, if that is positive. A null arrow or colour skips
        /// everything.
        /// </summary>
        void UpdateDimArrowColor(ref DRARINIXDimensionArrow dimArrow, double[] dSelColor)
        {
            if (dimArrow != null && dSelColor != null)
            {
                if (m_dDimTextSize > 0.0)
                    GlUtility.SetGlTextSize(m_dDimTextSize);
                dimArrow.ClearGlList();
                dimArrow.DimensionColor = dSelColor;
                // One array instance is shared by both the text colour and the end-point colour.
                double[] dClr = { 0.0, 0.0, 0.0, 1.0 };
                dimArrow.DimTextColor = dClr;
                dimArrow.DimEndPtColor = dClr;
                dimArrow.DrawDimensionDisplayItem();
                if (m_dOriginalTextWidth > 0.0)
                    GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            }
        }
        #endregion
        /// <summary>
        /// Rebuilds the distance grid from measureInfoList with four columns: a visibility
        /// checkbox, the label, the value and a colour button. Existing columns are cleared first,
        /// so repeated calls do not stack columns.
        /// </summary>
        void Set_Info_to_Grid()
        {
            ClearMeasureInfo();
            // With no rows the grid stays cleared and the visibility of the label and buttons is
            // left unchanged.
            if (measureInfoList.Count == 0)
                return;
            // m_Measure2PntEnty must hold at least two Pairs whose First is a boxed Int32;
            // unboxing any other type throws.
            UInt32 nEnt1 = (UInt32)(Int32)((Pair)m_Measure2PntEnty[0]).First;
            UInt32 nEnt2 = (UInt32)(Int32)((Pair)m_Measure2PntEnty[1]).First;

            ObservableCollection<MeasureDistanceInfo> MeasureDistanceInfo = new ObservableCollection<MeasureDistanceInfo>();

            int listScnt = measureInfoList.Count;
            foreach (List<object> measureInfoL in measureInfoList)
            {
                // Rows use the layout from SetValueToRow: [0] bool checked, [1] label, [2] value,
                // [3] System.Drawing.Color. The casts depend on that order.
                Color drawClr = (Color)measureInfoL[3];
                // WPF and System.Drawing colours are separate types, so the ARGB channels are
                // copied one by one.
                System.Windows.Media.Color mediaClr = new System.Windows.Media.Color();
                mediaClr.R = drawClr.R;
                mediaClr.G = drawClr.G;
                mediaClr.B = drawClr.B;
                mediaClr.A = drawClr.A;
                System.Windows.Media.SolidColorBrush solidclrBrush = new System.Windows.Media.SolidColorBrush(mediaClr);

                MeasureDistanceInfo.Add(new MeasureDistanceInfo
                {
                    Measurement = (String)measureInfoL[1],
                    Value = (String)measureInfoL[2],
                    check = (bool)measureInfoL[0],
                    solidclrBrush = solidclrBrush
                });
            }
            
            MeasureLabel.Visibility = Visibility.Collapsed;
            MeasureDataGrid.Visibility = Visibility.Visible;

            // Cells are built in code through FrameworkElementFactory. The bindings name the
            // properties solidclrBrush, check, Measurement and Value, so renaming them breaks the
            // bindings without any compile error.
            var buttonFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.Button));
            buttonFactory.SetBinding(Button.BackgroundProperty, new Binding("solidclrBrush"));
            buttonFactory.AddHandler(Button.ClickEvent, new RoutedEventHandler(GridButton_click));

            var checkBoxFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.CheckBox));
            checkBoxFactory.SetBinding(CheckBox.IsCheckedProperty, new Binding("check"));
            // Checked and Unchecked share one handler, which reads IsChecked to tell which state
            // it is.
            checkBoxFactory.AddHandler(CheckBox.CheckedEvent, new RoutedEventHandler(CheckBox_Checked));
            checkBoxFactory.AddHandler(CheckBox.UncheckedEvent, new RoutedEventHandler(CheckBox_Checked));

            DataGridTemplateColumn templateColumn = new DataGridTemplateColumn();
            templateColumn.CellTemplate = new DataTemplate()
            {
                VisualTree = buttonFactory
            };

            DataGridTemplateColumn checkboxtemplateColumn = new DataGridTemplateColumn();
            checkboxtemplateColumn.CellTemplate = new DataTemplate()
            {
                VisualTree = checkBoxFactory
            };

            var textBlockFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
            textBlockFactory.SetBinding(TextBlock.TextProperty, new Binding("Measurement"));

            DataGridTemplateColumn nametemplateColumn = new DataGridTemplateColumn();
            nametemplateColumn.CellTemplate = new DataTemplate()
            {
                VisualTree = textBlockFactory
            };

            var valueFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
            valueFactory.SetBinding(TextBlock.TextProperty, new Binding("Value"));
           
            DataGridTemplateColumn valuetemplateColumn = new DataGridTemplateColumn();
            valuetemplateColumn.CellTemplate = new DataTemplate()
            {
                VisualTree = valueFactory
            };

            // The column order is fixed as 0 checkbox, 1 label, 2 value, 3 colour. The header and
            // width indices below rely on it.
            MeasureDataGrid.Columns.Add(checkboxtemplateColumn);
            MeasureDataGrid.Columns.Add(nametemplateColumn);
            MeasureDataGrid.Columns.Add(valuetemplateColumn);
            MeasureDataGrid.Columns.Add(templateColumn);

            MeasureDataGrid.ItemsSource = MeasureDistanceInfo;
            MeasureDataGrid.ColumnHeaderHeight = 25;
            // The checkbox and colour columns are left without headers.
            MeasureDataGrid.Columns[1].Header = "Measurement";
            MeasureDataGrid.Columns[2].Header = "Value";
            MeasureDataGrid.Columns[0].Width = new DataGridLength(24);
            MeasureDataGrid.Columns[1].Width = new DataGridLength(100);
            MeasureDataGrid.Columns[2].Width = new DataGridLength(80);
            MeasureDataGrid.Columns[3].Width = new DataGridLength(32);

            CreateDimensionBtn.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Lets the user pick a new colour for one result row. The current button brush seeds the
        /// WinForms colour dialog. On OK the button and the row brush are repainted, and the row
        /// label selects which colour field to store and which dimension arrow to redraw. The
        /// display is refreshed whether or not the dialog is confirmed.
        /// </summary>
        private void GridButton_click(object sender, System.Windows.RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                var originalSrc = button.Background;

                // The cast works because Set_Info_to_Grid binds each button's Background to a
                // SolidColorBrush.
                System.Windows.Media.Color clr = ((System.Windows.Media.SolidColorBrush)(sender as System.Windows.Controls.Control).Background).Color;

                // The clicked element's DataContext is the MeasureDistanceInfo of its row.
                MeasureDistanceInfo datasource = (MeasureDistanceInfo)((FrameworkElement)e.Source).DataContext;

                colorDlg.FullOpen = true;
                Color displayColor = Color.FromArgb(clr.A, clr.R, clr.G, clr.B);
                colorDlg.Color = displayColor;
                double[] dSelColor = GetRGBA(displayColor);

                if (colorDlg.ShowDialog() == DialogResult.OK)
                {
                    displayColor = colorDlg.Color;
                    dSelColor = GetRGBA(displayColor);

                    System.Windows.Media.Color mediaClr = new System.Windows.Media.Color();
                    mediaClr.R = displayColor.R;
                    mediaClr.G = displayColor.G;
                    mediaClr.B = displayColor.B;
                    mediaClr.A = displayColor.A;
                    System.Windows.Media.SolidColorBrush solidclrBrush = new System.Windows.Media.SolidColorBrush(mediaClr);

                    button.Background = solidclrBrush;

                    string measureLabel = datasource.Measurement;
                    datasource.solidclrBrush = solidclrBrush;
                    // These labels must match the ones passed to SetValueToRow, or the chosen
                    // colour is not stored.
                    switch (measureLabel)
                    {
                        case "Point to Point":
                            {
                                mColorPt2Pt = displayColor;
                                if (m_dimPt2PtArrow != null)
                                    UpdateDimArrowColor(ref m_dimPt2PtArrow, dSelColor);
                            }
                            break;
                        case "Shortest Distance":
                            {
                                mColorShrtDist = displayColor;
                                if (m_dimShrtDistArrow != null)
                                    UpdateDimArrowColor(ref m_dimShrtDistArrow, dSelColor);
                            }
                            break;
                        case "Angle":
                            // Angle only stores the colour; no arrow is redrawn here.
                            mColorAngle = displayColor;
                            break;
                        case "Center Distance":
                            {
                                mColorCntrDist = displayColor;
                                if (m_dimCntrArrow != null)
                                    UpdateDimArrowColor(ref m_dimCntrArrow, dSelColor);

                                // Centre distance also rebuilds the axis list, though the axes
                                // themselves stay black.
                                if (mCtrDistParams != null)
                                    DrawCenterDistanceGlList();
                            }
                            break;
                    }
                }
                dSelColor = null;
                CADDocument.RefreshDisplay();
            }
        }

        /// <summary>
        /// Sets or clears the MeasureType flag for the row's label in m_nMeasureSelection. For
        /// example, PointToPoint|Angle with Angle unchecked becomes PointToPoint. An indeterminate
        /// (null) state is stored as false and clears the flag, because only true sets it.
        /// </summary>
        private void CheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            var checkbox = sender as CheckBox;
            if (checkbox != null)
            {
                bool? IsChecked = checkbox.IsChecked;

                MeasureDistanceInfo datasource = (MeasureDistanceInfo)((FrameworkElement)e.Source).DataContext;
                string label = datasource.Measurement;
                datasource.check = IsChecked == null? false:(bool)IsChecked;

                switch (label)
                {
                    case "Point to Point":
                        if (IsChecked == true)
                            m_nMeasureSelection = m_nMeasureSelection | MeasureType.PointToPoint;
                        else
                            m_nMeasureSelection = m_nMeasureSelection & ~MeasureType.PointToPoint;
                        break;
                    case "Shortest Distance":
                        if (IsChecked == true)
                            m_nMeasureSelection = m_nMeasureSelection | MeasureType.ShortestDistance;
                        else
                            m_nMeasureSelection = m_nMeasureSelection & ~MeasureType.ShortestDistance;
                        break;
                    case "Angle":
                        if (IsChecked == true)
                            m_nMeasureSelection = m_nMeasureSelection | MeasureType.Angle;
                        else
                            m_nMeasureSelection = m_nMeasureSelection & ~MeasureType.Angle;
                        break;
                    case "Center Distance":
                        if (IsChecked == true)
                            m_nMeasureSelection = m_nMeasureSelection | MeasureType.CenterToCenter;
                        else
                            m_nMeasureSelection = m_nMeasureSelection & ~MeasureType.CenterToCenter;
                        break;
                }

                for (int i = 1; i <= 2; ++i)
                {
                    CADDocument.RefreshDisplay();
                }
            }
        }

        private void MeasureDataGrid_PreviewMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A new menu replaces the old one on each press, so the Click handlers do not pile up
            // on reused items.
            MeasureDataGrid.ContextMenu = new System.Windows.Controls.ContextMenu();
            System.Windows.Controls.MenuItem menuOption1 = new System.Windows.Controls.MenuItem();
            menuOption1.Header = "Copy";
            menuOption1.Click += new System.Windows.RoutedEventHandler(copyToolStripMenuItem_Click);
            System.Windows.Controls.MenuItem menuOption2 = new System.Windows.Controls.MenuItem();
            menuOption2.Header = "Copy All";
            menuOption2.Click += new System.Windows.RoutedEventHandler(copyAllToolStripMenuItem_Click);
            MeasureDataGrid.ContextMenu.Items.Add(menuOption1);
            MeasureDataGrid.ContextMenu.Items.Add(menuOption2);
        }

        /// <summary>
        /// Copies the selected row as "Measurement : Value". With no selected row it does nothing.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MeasureDistanceInfo valuedata = MeasureDataGrid.SelectedItem as MeasureDistanceInfo;
            if (valuedata != null)
            {
                Clipboard.SetText(string.Format("{0} : {1}", valuedata.Measurement, valuedata.Value), TextDataFormat.Text);
            }
        }
        /// <summary>
        /// Copies every row as "Measurement : Value", one per line. Items that are not
        /// MeasureDistanceInfo are skipped, and the clipboard is set only when some text was built.
        /// </summary>
        private void copyAllToolStripMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ItemCollection itmcCollection = MeasureDataGrid.Items as ItemCollection;
            if (itmcCollection != null && itmcCollection.Count > 0)
            {
                System.Text.StringBuilder sbStringBuilder = new System.Text.StringBuilder();
                for (int Row = 0; Row < itmcCollection.Count; Row++)
                {
                    MeasureDistanceInfo clipData = itmcCollection[Row] as MeasureDistanceInfo;
                    if (clipData != null)
                    {
                        string strClipdata = string.Format("{0} : {1}", clipData.Measurement, clipData.Value);
                        sbStringBuilder.AppendLine(strClipdata);
                    }
                }
                if (!string.IsNullOrEmpty(sbStringBuilder.ToString()))
                {
                    Clipboard.SetText(sbStringBuilder.ToString(), TextDataFormat.Text);
                }
            }
        }

        /// <summary>
        /// Appends one result row in the layout Set_Info_to_Grid casts back: check, label, value,
        /// colour. The grid is not updated until Set_Info_to_Grid runs.
        /// </summary>
        void SetValueToRow(bool bCheckBoxState, string label, string value, Color displayColor)
        {
            List<object> featureRow = new List<object>();
            featureRow.Add(bCheckBoxState);
            featureRow.Add(label);
            featureRow.Add(value);
            featureRow.Add(displayColor);

            measureInfoList.Add(featureRow);
        }

        void ClearMeasureInfo()
        {
            // The items source is detached before the columns are removed, leaving an empty grid
            // for the next builder to add its own columns.
            MeasureDataGrid.ItemsSource = null;
            MeasureDataGrid.Columns.Clear();
        }

        /// <summary>
        /// Shows mass properties as Property/Value rows. A null or empty dictionary collapses the
        /// grid and material panel and shows the prompt label. Otherwise the grid and material
        /// panel are shown and m_isGlEntityCreated is set.
        /// </summary>
        public void SetInfoToMassGrid(Dictionary<string, string> massInfoList)
        {
            ClearMassInfo();
            if (massInfoList == null || massInfoList.Count <1)
            {
                MeasureDataGrid.Visibility = System.Windows.Visibility.Collapsed;
                MeasureLabel.Visibility = System.Windows.Visibility.Visible;
                CreateDimensionBtn.Visibility = System.Windows.Visibility.Collapsed;
                applymatGrid.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }
            bool isassemselected = false;
            // Only a FileItemNode can count as an assembly; any other selected node is treated as
            // a non-assembly.
            FileItemNode selectednode = m_MassSelectedNode as FileItemNode;
            if (selectednode != null)
            {
                if (selectednode.IsAssembly)
                    isassemselected = true;
            }
            
            m_isGlEntityCreated = true;

            int listScnt = massInfoList.Count;

            ObservableCollection<MeasureDistanceInfo> massDatalist = new ObservableCollection<MeasureDistanceInfo>();
            // Rows follow the dictionary's enumeration order.
            foreach (KeyValuePair<string, string> pair in massInfoList)
            {
                // Mass rows leave check and brush at their defaults, since only the two text
                // columns are built.
                massDatalist.Add(new MeasureDistanceInfo
                {
                    Measurement = pair.Key,
                    Value = pair.Value
                });
            }

            MeasureDataGrid.Visibility = System.Windows.Visibility.Visible;
            MeasureLabel.Visibility = System.Windows.Visibility.Collapsed;
            CreateDimensionBtn.Visibility = System.Windows.Visibility.Collapsed;
            applymatGrid.Visibility = System.Windows.Visibility.Visible;

            var textBlockFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
            textBlockFactory.SetBinding(TextBlock.TextProperty, new Binding("Measurement"));

            DataGridTemplateColumn nametemplateColumn = new DataGridTemplateColumn();
            nametemplateColumn.CellTemplate = new DataTemplate()
            {
                VisualTree = textBlockFactory
            };

            var valueFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
            valueFactory.SetBinding(TextBlock.TextProperty, new Binding("Value"));

            DataGridTemplateColumn valuetemplateColumn = new DataGridTemplateColumn();
            valuetemplateColumn.CellTemplate = new DataTemplate()
            {
                VisualTree = valueFactory
            };

            MeasureDataGrid.Columns.Add(nametemplateColumn);
            MeasureDataGrid.Columns.Add(valuetemplateColumn);

            MeasureDataGrid.Columns[0].Header = "Property";
            MeasureDataGrid.Columns[1].Header = "Value";
            MeasureDataGrid.ItemsSource = massDatalist;
            MeasureDataGrid.Columns[0].Width = new DataGridLength(100);
            MeasureDataGrid.Columns[1].MinWidth = 150;

            // The material button text is set only for a non-assembly selection in a document
            // without a parent. With GetTessMaterialProperties output, a present "Material" key
            // gives "Change Material", and a Weight value of "Material is not set" gives "Choose
            // Material". If neither applies, the text from the previous call stays.
            foreach (KeyValuePair<string, string> pair in massInfoList)
            {
                if (pair.Key == "Material" && pair.Value != "Material is not set" && !isassemselected && (CADDocument.ParentDocument == null))
                {
                    applyMaterialLabel.Content = "To change material click";
                    applyMaterialBtn.Content = "Change Material";
                }
                if (pair.Value == "Material is not set" && !isassemselected && (CADDocument.ParentDocument == null))
                {
                    applyMaterialLabel.Content = "To choose material click";
                    applyMaterialBtn.Content = "Choose Material";
                }
            }
        }

        /// <summary>
        /// Parses the selected material path, then toggles the material popup below the button.
        /// Paths are split on "//": a leading "RECENT MATERIALS" segment is dropped, the first
        /// segment becomes rootCatName, and the text between the first and last "//" becomes
        /// CatName. For example, "RECENT MATERIALS//Metals//Steel//Carbon" gives root "Metals" and
        /// category "Steel".
        /// </summary>
        private void ApplyMaterialBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GetSelectedMaterialInfo();
            if (currSelMaterial.Contains("//"))
            {
                int indx = currSelMaterial.IndexOf("//");
                if (currSelMaterial.Substring(0, indx) == "RECENT MATERIALS")
                {
                    currSelMaterial = currSelMaterial.Substring(indx + 2);
                }
                // After the optional prefix is removed, the path must still hold at least two "//"
                // separators. Otherwise a Substring length or index goes negative and throws
                // ArgumentOutOfRangeException.
                int nstInd = currSelMaterial.IndexOf("//");
                rootCatName = currSelMaterial.Substring(0, nstInd);
                CatName = currSelMaterial.Substring(nstInd + 2, currSelMaterial.LastIndexOf("//") - nstInd - 2);
                selMaterialName = DRARINIX.EnSuiteUIUtility.MaterialsUtility.GetMaterialNodeName(currSelMaterial);
            }

            // The sender must be a LorlaLio.WPFButton, since its Height is used for the popup
            // offset.
            var button = sender as LorlaLio.WPFButton;
            var offset = (button as Visual).PointToScreen(new System.Windows.Point(0, 0));
            if (matpopup != null)
            {
                matpopup.Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint;
                // A closed popup gets a new tree, filled in order with recent, user template,
                // template and in-file material nodes. An open popup is closed instead.
                if (!matpopup.IsOpen)
                {
                    var tree = new System.Windows.Controls.TreeView();
                    tree.FontWeight = System.Windows.FontWeights.Normal;
                    CreateRecentMaterialNodes(ref tree);
                    CreateUserMaterialTemplateNodes(ref tree);
                    CreateMaterialTemplateNodes(ref tree);
                    CreateMaterialsInFile(ref tree);

                    // Removing the handler before adding it keeps one MouseLeave subscription
                    // however often the popup is reopened. Removing a handler that was never added
                    // has no effect.
                    matpopup.MouseLeave -= new System.Windows.Input.MouseEventHandler(Matpopup_MouseLeave);

                    matpopup.Width = 200.0;
                    matpopup.Height = 200.0;
                    matpopup.Child = tree;
                    // The popup sits one button height below and 140 units to the right of the
                    // button's origin.
                    matpopup.VerticalOffset = button.Height;
                    matpopup.HorizontalOffset = 140;
                    matpopup.IsOpen = true;
                    // StaysOpen keeps an outside click from closing the popup, so it closes
                    // through this toggle or the MouseLeave handler.
                    matpopup.StaysOpen = true;

                    matpopup.MouseLeave += new System.Windows.Input.MouseEventHandler(Matpopup_MouseLeave);
                }
                else if (matpopup.IsOpen)
                {
                    matpopup.IsOpen = false;
                    matpopup.StaysOpen = false;
                }
            }
        }
    }
}
