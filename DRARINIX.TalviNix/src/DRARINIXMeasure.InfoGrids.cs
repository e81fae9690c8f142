/*
 * Shows measurement results in two grids, one for distances and angles and one for mass and
 * volume, and reacts to how the user uses them. SetSubOption switches the measure mode, and
 * PickedEntityValidate uses that mode to decide which picks are kept. Distance results are
 * gathered as four-item lists by SetValueToRow and written to measureInfoGrid by Set_Info_to_Grid.
 * Colour buttons in that grid recolour the matching dimension arrows. Mass results go into
 * massGrid through SetInfoToMassGrid, which can add a material drop-down, and the material label
 * and button send the user to the Apply Material feature. Both grids can copy rows to the
 * clipboard as "label : value" text.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Web;
using System.Drawing.Drawing2D;
using System.Web.UI;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.DraveTia;
using DRARINIX.DisplayUtility;
using DRARINIX.LorlaLio;
using UnifiedInterop;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Filters the caller's pick list in place for the current sub option. In edge mode, file
        /// and entity (body) nodes go through PickValidateForEntityNode, and tessellation picks
        /// are kept only when they are line, arc or offset-arc edges. In mass mode, they go through
        /// PickValidateForEntityNodeMass, and tessellation picks are kept only when they are faces.
        /// Every other mode keeps all picks. In edge and mass mode, other node types are dropped.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // Kept picks are collected here first, and the caller's list is only replaced after
            // every entry has been checked, so the list is never changed while it is being looked
            // at.
            ArrayList filteredPickEnt = new ArrayList();
            for (int pickItExp = 0; pickItExp < pickedents.Count; pickItExp++)
            {
                Pair ppEnt = (Pair)pickedents[pickItExp];
                // Each pick is a Pair: First holds the numeric entity id and Second holds the tree
                // node that owns it.
                int id = Convert.ToInt32(ppEnt.First);

                if (m_nSubOption == MeasureSubOption.EdgeMeasure)
                {
                    DRARINIXTreeNode node = ppEnt.Second as DRARINIXTreeNode;
                    NODETYPE nodeType = node.GetNodeType();
                    if (nodeType == NODETYPE.FILE || nodeType == NODETYPE.ENTITY)
                    {
                        // File and body picks are not judged here; the helper decides whether to
                        // add them to filteredPickEnt.
                        PickValidateForEntityNode(id, (Pair)pickedents[pickItExp], ref filteredPickEnt);
                    }
                    else if (nodeType == NODETYPE.TESSELATIONITEM ||
                            nodeType == NODETYPE.TESSELATIONFILE ||
                            nodeType == NODETYPE.TESSELATION)
                    {
                        TesselationItemNode tessNode = (TesselationItemNode)node;
                        ENTITYTYPE entType = tessNode.GetEntityType(id);
                        // Tesselation Edge Curve
                        if (entType == ENTITYTYPE.EDGE)
                        {
                            ITessGeometry geom = tessNode.GetShapeData(id);
                            if (geom != null)
                            {
                                if (geom.GetTessGeometryType() == TESSGEOMETRYTYPE.TESSCURVE)
                                {
                                    // The curve type is read only after the geometry is known to
                                    // be a TESSCURVE, which is what lets the cast to LineStrip
                                    // work.
                                    TESSCURVETYPE curveType = (geom as LineStrip).GetCurveType(node as ITreeNode);
                                    if (curveType == TESSCURVETYPE.VERTEX_TYPE_LINE ||
                                        curveType == TESSCURVETYPE.VERTEX_TYPE_ARC ||
                                         curveType == TESSCURVETYPE.VERTEX_TYPE_OFFSET_ARC)
                                    {
                                        filteredPickEnt.Add(pickedents[pickItExp]);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (m_nSubOption == MeasureSubOption.Mass)
                {
                    DRARINIXTreeNode node = ppEnt.Second as DRARINIXTreeNode;
                    NODETYPE nodeType = node.GetNodeType();
                    if (nodeType == NODETYPE.FILE || nodeType == NODETYPE.ENTITY)
                    {
                        // Unlike the edge path, the mass helper is also given the node itself.
                        PickValidateForEntityNodeMass(id, node, (Pair)pickedents[pickItExp], ref filteredPickEnt);
                    }
                    else if (nodeType == NODETYPE.TESSELATIONITEM ||
                            nodeType == NODETYPE.TESSELATIONFILE ||
                            nodeType == NODETYPE.TESSELATION)
                    {
                        TesselationItemNode tess = node as TesselationItemNode;
                        ENTITYTYPE entType = tess.GetEntityType(id);
                        // Tesselation Body
                        if (entType == ENTITYTYPE.FACE)
                        {
                            filteredPickEnt.Add(pickedents[pickItExp]);
                        }
                    }
                }
                else
                {
                    filteredPickEnt.Add(pickedents[pickItExp]);
                }
            }

            // The caller's list object is cleared and refilled rather than replaced, so any other
            // reference to that same list also sees the filtered picks.
            pickedents.Clear();
            pickedents.AddRange(filteredPickEnt.Clone() as ArrayList);
        }

        public void SetSubOption(string key, bool checkedState)
        {
            // The sub option flag and the user action label are updated before the mode below
            // changes.
            FeatureSubOption[key] = checkedState;
            UpdateUserActionLabelText();
            string edgeMeasure = "Length/Radius";
            string volWeight = "Volume/Weight";
            string lengthRadius = "Distance/Angle";
            int eID = 0;
            // This switch only sets the pick highlight type or the mass target; the if blocks
            // after it set the mode, the pick filter id and which controls are visible.
            switch (key)
            {
                case "Distance/Angle":
                case "Distance":
                    CADDocument.DisplayControl.PICK_TYPE = DRARINIX.DisplayUtility.GlUtility.PICK_POSITION.HIGHLIGHTING_COMPONENT_POINT_ENABLE;
                    break;

                case "Length/Radius":
                    CADDocument.DisplayControl.PICK_TYPE = DRARINIX.DisplayUtility.GlUtility.PICK_POSITION.HIGHLIGHTING_COMPONENT_POINT_ENABLE;
                    break;

                case "Volume/Weight":
                    // Volume/Weight starts from the first root node of the document tree, so mass
                    // is first worked out for the whole model.
                    DRARINIXTreeNode volweight = CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
                    m_MassSelectedNode = volweight;
                    break;
            }

            if (key == edgeMeasure)
            {
                m_nSubOption = MeasureSubOption.EdgeMeasure;
                eID = 3;
                drarinixLabel2.Text = "Select an Edge";
            }

            // "Distance/Angle" and "Distance" both lead to TwoEntities mode and hide the distance
            // grid and its dimension button until new results arrive.
            if (key == lengthRadius || key == "Distance")
            {
                m_nSubOption = MeasureSubOption.TwoEntities;
                eID = 231;
                measureInfoGrid.Visible = false;
                distInfoCreatDimBtn.Visible = false;
            }

            if (key == volWeight)
            {
                m_nSubOption = MeasureSubOption.Mass;
                eID = 24;
                massGrid.Visible = false;
            }

            // If the key matches no known option, eID stays 0 and m_nSubOption keeps its old
            // value, but the pick filter and display are still reset.
            SetPickFilter(eID);
            // Any switch of option throws away picks already made: the entity count is reset, GL
            // entities are cleared and the feature display node is made again.
            m_EntityCnt = 0;
            ClearGLEntity();
            CreateFeatureDisplayNode();
            m_isGlEntityCreated = false;
            Document.RefreshDisplay();
        }

        private void measureInfoGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Column 0 is a 16-pixel checkbox with no header, and it stays editable
            // (CellClickAction.Edit) even though the rest of the grid selects whole rows when
            // clicked.
            e.Layout.Bands[0].Columns[0].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[0].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            e.Layout.Bands[0].Columns[0].CellClickAction = CellClickAction.Edit;
            e.Layout.Bands[0].Columns[0].Header.Caption = "";
            e.Layout.Bands[0].Columns[0].Width = 16;
            //// Value Column
            e.Layout.Bands[0].Override.CellAppearance.TextTrimming = TextTrimming.None;
            // Columns 1 and 2 hold the label and the value and are read-only; column 3 is a
            // 20-pixel colour button whose back colour shows the dimension colour.
            e.Layout.Bands[0].Columns[1].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[1].CellActivation = Activation.NoEdit;
            e.Layout.Bands[0].Columns[1].Width = 90;
            //// Value column
            e.Layout.Bands[0].Columns[2].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[2].CellActivation = Activation.NoEdit;
            e.Layout.Bands[0].Columns[2].Width = 70;
            e.Layout.Bands[0].Columns[3].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            e.Layout.Bands[0].Columns[3].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            e.Layout.Bands[0].Columns[3].CellButtonAppearance.ThemedElementAlpha = Alpha.Transparent;
            e.Layout.Bands[0].Columns[3].CellButtonAppearance.BorderColor3DBase = Color.Transparent;
            e.Layout.Bands[0].Columns[3].ButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            e.Layout.Bands[0].Columns[3].Header.Caption = "";
            e.Layout.Bands[0].Columns[3].Width = 20;

            // Other Settings of Grid
            e.Layout.Override.SelectTypeRow = SelectType.Single;
            e.Layout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
        }

        /// <summary>
        /// Turns 0–255 channels into the 0–1 doubles that the GL drawing code uses; for example
        /// Color.FromArgb(255, 255, 128, 0) gives {1.0, 0.502, 0.0, 1.0}. An empty Color gives
        /// null, and UpdateDimArrowColor then does nothing.
        /// </summary>
        private double[] GetRGBA(Color clr)
        {
            if (clr.IsEmpty)
                return null;
            else
                return new double[] { clr.R / 255.0, clr.G / 255.0, clr.B / 255.0, clr.A / 255.0 };
        }
        private void measureInfoGrid_ClickCellButton(object sender, CellEventArgs e)
        {
            if (e.Cell.StyleResolved == Infragistics.Win.UltraWinGrid.ColumnStyle.Button)
            {
                colorDlg.FullOpen = true;
                // The dialog opens on the cell's current colour, so if it is cancelled selCol and
                // dSelColor still hold that colour and the arrows below are redrawn unchanged.
                colorDlg.Color = e.Cell.ButtonAppearance.BackColor;
                Color selCol = colorDlg.Color;
                double[] dSelColor = GetRGBA(selCol);

                if (colorDlg.ShowDialog() == DialogResult.OK)
                {
                    selCol = colorDlg.Color;
                    e.Cell.ButtonAppearance.BackColor = selCol;
                    e.Cell.Appearance.BackColor = selCol;
                    dSelColor = GetRGBA(selCol);
                }

                // The row's label in column 1 decides which stored colour and which dimension
                // arrow change, so these strings must match the labels passed to SetValueToRow.
                switch (e.Cell.Row.Cells[1].Text)
                {
                    case "Point to Point":

                        mColorPt2Pt = selCol;
                        if (m_dimPt2PtArrow != null)
                            UpdateDimArrowColor(ref m_dimPt2PtArrow, dSelColor);
                        break;

                    case "Shortest Distance":
                        mColorShrtDist = selCol;
                        if (m_dimShrtDistArrow != null)
                            UpdateDimArrowColor(ref m_dimShrtDistArrow, dSelColor);
                        break;
                    case "Angle":
                        // An angle colour is only stored here, with no arrow to redraw.
                        mColorAngle = selCol;
                        break;

                    case "Center Distance":
                        mColorCntrDist = selCol;

                        if (m_dimCntrArrow != null)
                            UpdateDimArrowColor(ref m_dimCntrArrow, dSelColor);

                        // Center distance also redraws its own GL list, but only once its
                        // parameters exist.
                        if (mCtrDistParams != null)
                            DrawCenterDistanceGlList();
                        break;
                }

                dSelColor = null;
                CADDocument.RefreshDisplay();
            }
        }

        /// <summary>
        /// Redraws one dimension arrow in a new colour; text and end points are always set to
        /// opaque black.
        /// </summary>
        private void UpdateDimArrowColor(ref DRARINIXDimensionArrow dimArrow, double[] dSelColor)
        {
            if (dimArrow != null && dSelColor != null)
            {
                // The dimension text size is applied only for this redraw and the original text
                // width is set back afterwards, so other GL text keeps its size; a size of zero or
                // less skips each step.
                if (m_dDimTextSize > 0)
                    GlUtility.SetGlTextSize(m_dDimTextSize);

                // The old GL list is cleared before the colour changes so the redraw builds a new
                // list instead of adding to the old one.
                dimArrow.ClearGlList();
                dimArrow.DimensionColor = dSelColor;
                dimArrow.DimTextColor = new double[] { 0.0, 0.0, 0.0, 1.0 };
                dimArrow.DimEndPtColor = new double[] { 0.0, 0.0, 0.0, 1.0 };
                dimArrow.DrawDimensionDisplayItem();

                if (m_dOriginalTextWidth > 0.0)
                    GlUtility.SetGlTextSize(m_dOriginalTextWidth);
            }
        }

        /// <summary>
        /// Rebuilds measureInfoGrid from measureInfoList; an empty list hides the grid and the
        /// dimension button.
        /// </summary>
        void Set_Info_to_Grid()
        {
            ClearMeasureInfo(); //Clear data from grid
            if (measureInfoList.Count == 0)
            {
                measureInfoGrid.Visible = false;
                distInfoCreatDimBtn.Visible = false;
                return;
            }

            int pointEntId1 = (int)((Pair)m_Measure2PntEnty[0]).First;
            int pointEntId2 = (int)((Pair)m_Measure2PntEnty[1]).First;

            int rowCount = 0;
            // Each list has the form [checkbox state, label, value, Color] as built by
            // SetValueToRow; the first three go into the table, and the Color only sets the button
            // cell.
            foreach (List<object> lstObj in measureInfoList)
            {
                DataRow newMeasureInfoRow = measureInfoTable.NewRow();
                newMeasureInfoRow[measureInfoTable.Columns[0]] = lstObj[0];
                newMeasureInfoRow[measureInfoTable.Columns[1]] = lstObj[1];
                newMeasureInfoRow[measureInfoTable.Columns[2]] = lstObj[2];
                measureInfoTable.Rows.Add(newMeasureInfoRow);
                // Rows are styled by index right after each table row is added, which depends on
                // the grid rows following measureInfoTable in the same order.
                if (lstObj[1].ToString() == "Normal Distance")
                {
                    // A "Normal Distance" row gets no checkbox and no colour button.
                    measureInfoGrid.Rows[rowCount].Cells[0].Activation = Activation.Disabled;
                    measureInfoGrid.Rows[rowCount].Cells[3].Activation = Activation.Disabled;
                }
                measureInfoGrid.Rows[rowCount].Cells[3].ButtonAppearance.BackColor = (Color)lstObj[3];
                measureInfoGrid.Rows[rowCount].Cells[3].Appearance.BackColor = (Color)lstObj[3];
                rowCount++;
            }

            measureInfoGrid.Visible = true;
            distInfoCreatDimBtn.Visible = true;
        }
        /// <summary>
        /// Adds one result in the four-item order that Set_Info_to_Grid reads; nothing is shown
        /// until Set_Info_to_Grid runs.
        /// </summary>
        void SetValueToRow(bool bCheckBoxState, string label, string value, Color displayColor)
        {
            List<object> pointInfo = new List<object>();
            pointInfo.Add(bCheckBoxState);
            pointInfo.Add(label);
            pointInfo.Add(value);
            pointInfo.Add(displayColor);
            measureInfoList.Add(pointInfo);
        }

        void ClearMeasureInfo()
        {
            // Only the table is cleared; measureInfoList keeps its entries and must be emptied on
            // its own before results are collected again.
            measureInfoTable.Rows.Clear();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CellsCollection actRowCells = null;
            // Only the grid for the current mode is used, and only if it has an active row; in any
            // other mode nothing is copied.
            if (m_nSubOption == MeasureSubOption.TwoEntities && measureInfoGrid.DisplayLayout.Bands[0].Layout.ActiveRow != null)
                actRowCells = measureInfoGrid.DisplayLayout.Bands[0].Layout.ActiveRow.Cells;
            else if (m_nSubOption == MeasureSubOption.Mass && massGrid.DisplayLayout.Bands[0].Layout.ActiveRow != null)
                actRowCells = massGrid.DisplayLayout.Bands[0].Layout.ActiveRow.Cells;

            if (actRowCells != null)
            {
                string strCopy = "";
                // The cell count has to match the grid type: four cells for the distance grid
                // (label in 1, value in 2) and two for the mass grid (label in 0, value in 1). For
                // example a row "Point to Point" with "12.5" is copied as "Point to Point : 12.5".
                if (actRowCells.Count == 4 && m_nSubOption == MeasureSubOption.TwoEntities)
                    strCopy = String.Format("{0} : {1}", actRowCells[1].Text, actRowCells[2].Text);
                else if (actRowCells.Count == 2 && m_nSubOption == MeasureSubOption.Mass)
                    strCopy = String.Format("{0} : {1}", actRowCells[0].Text, actRowCells[1].Text);

                // If the cell count does not match, the empty strCopy is still written to the
                // clipboard.
                Clipboard.SetText(strCopy, TextDataFormat.Text);
            }
        }
        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RowsCollection dispRows = null;
            if (m_nSubOption == MeasureSubOption.TwoEntities)
                dispRows = measureInfoGrid.DisplayLayout.Bands[0].Layout.Rows;
            else if (m_nSubOption == MeasureSubOption.Mass)
                dispRows = massGrid.DisplayLayout.Bands[0].Layout.Rows;

            if (dispRows == null)
                return;

            StringBuilder strCopy = new StringBuilder();
            // Every displayed row becomes one line in the same "label : value" form; rows with an
            // unexpected cell count are skipped.
            foreach (UltraGridRow row in dispRows)
            {
                CellsCollection colCells = row.Cells;
                if (colCells != null)
                {
                    if (colCells.Count == 4 && m_nSubOption == MeasureSubOption.TwoEntities)
                        strCopy.AppendLine(String.Format("{0} : {1}", colCells[1].Text, colCells[2].Text));
                    else if (colCells.Count == 2 && m_nSubOption == MeasureSubOption.Mass)
                        strCopy.AppendLine(String.Format("{0} : {1}", colCells[0].Text, colCells[1].Text));
                }              
            }
            // The clipboard is written only when at least one line was built.
            if (!string.IsNullOrEmpty(strCopy.ToString()))
                Clipboard.SetText(strCopy.ToString(), TextDataFormat.Text);
        }

        private void massGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // The label column is 100 pixels wide and read-only; the active cell and active row
            // are drawn white or transparent with black text, so selecting a row does not
            // highlight it.
            e.Layout.Bands[0].Override.CellAppearance.TextTrimming = TextTrimming.None;
            e.Layout.Bands[0].Override.ActiveCellAppearance.BackColor = Color.White;
            e.Layout.Bands[0].Override.ActiveCellAppearance.ForeColor = Color.Black;

            e.Layout.Bands[0].Columns[0].CellActivation = Activation.NoEdit;
            e.Layout.Bands[0].Columns[0].Width = 100;
            e.Layout.Bands[0].Columns[0].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;

            // Value Column
            e.Layout.Bands[0].Columns[1].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            // Other Settings of Grid
            e.Layout.Override.SelectTypeRow = SelectType.Single;
            e.Layout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Override.CellClickAction = CellClickAction.Default;
            // Set Background color transparent
            e.Layout.Override.ActiveRowAppearance.BackColor = System.Drawing.Color.Transparent;
            e.Layout.Override.ActiveRowAppearance.BackColor2 = System.Drawing.Color.Transparent;
            e.Layout.Override.ActiveRowAppearance.ForeColor = System.Drawing.Color.Black;
            e.Layout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;

        }
        /// <summary>
        /// Fills massGrid from the given key/value pairs in order, hides the grid when the
        /// dictionary is null or empty, and then shows the mass tab with the last row's value cell
        /// in edit mode.
        /// </summary>
        public void SetInfoToMassGrid(Dictionary<string, string> massInfoList)
        {
            ClearMassInfo();
            if (massInfoList == null || massInfoList.Count < 1)
            {
                massGrid.Visible = false;
                return;
            }
            bool IsSubFileSelected = false;
            // When the selected node is an assembly file item, the material is treated as not
            // editable here, so no drop-down or extra row is added.
            FileItemNode selAsm = m_MassSelectedNode as FileItemNode;
            if (selAsm != null && selAsm.IsAssembly)  // select sub file material is not editable
            {
                IsSubFileSelected = true;
            }

            int rowCount = 0;
            foreach (KeyValuePair<string, string> kvp in massInfoList)
            {
                DataRow massRow = massInfoTable.NewRow();

                massRow[massInfoTable.Columns[0]] = kvp.Key;
                massRow[massInfoTable.Columns[1]] = kvp.Value;
                massInfoTable.Rows.Add(massRow);
                // Each value cell starts read-only; only the Material cell can be opened up below.
                massGrid.Rows[rowCount].Cells[1].Activation = Activation.NoEdit;

                // A real material value gets the drop-down editor only in a part that is open on
                // its own, meaning it is not an assembly and has no parent document.
                if (kvp.Key == "Material" && kvp.Value != "Material is not set" && !IsSubFileSelected && CADDocument.ParentDocument == null)
                {
                    massGrid.Rows[rowCount].Cells[1].Activation = Activation.AllowEdit;
                    InsertDropDownControlToGridCell(massGrid.Rows[rowCount].Cells[1]);
                }
                // A missing material is shown in bold and read-only; in a standalone document a
                // "Choose Material" row with the drop-down is added right after it.
                if ((kvp.Value == "Material is not set") && (!IsSubFileSelected))
                {
                    massGrid.Rows[rowCount].Cells[1].Activation = Activation.NoEdit;
                    massGrid.Rows[rowCount].Cells[1].Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

                    // in case of editable part and document open standalone, the Material field should have combobox
                    // The Material field should not have combobox for a document loaded as sub part
                    if (CADDocument.ParentDocument == null)
                    {
                        DataRow row2 = massInfoTable.NewRow();
                        row2[massInfoTable.Columns[0]] = "Material";
                        row2[massInfoTable.Columns[1]] = "Choose Material";
                        massInfoTable.Rows.Add(row2);
                        // rowCount is moved on for the extra row so that the grid index still
                        // matches the table index; with one missing material among three entries,
                        // the grid ends up with four rows.
                        rowCount++;
                        massGrid.Rows[rowCount].Cells[1].Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                        InsertDropDownControlToGridCell(massGrid.Rows[rowCount].Cells[1]);
                    }
                }

                rowCount++;
            }
            m_isGlEntityCreated = true;
            massGrid.Visible = true;
            ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[2];
            // rowCount now equals the number of rows added, so rowCount-1 is the last row, which
            // is the added "Choose Material" row when one was inserted.
            massGrid.Rows[rowCount-1].Cells[1].Activate();
            massGrid.PerformAction(UltraGridAction.EnterEditMode);
        }
        /// <summary>
        /// Puts a container editor in the cell, with separate text editors for drawing and editing,
        /// both showing the current material name.
        /// </summary>
        void InsertDropDownControlToGridCell(UltraGridCell Cell)
        {
            UltraControlContainerEditor uEditor = new UltraControlContainerEditor();

            string mtlName = "Not Set";
            // If the mass selection is not a file item, the material is read from its parent,
            // which is expected to be a FileItemNode.
            if (!(m_MassSelectedNode is FileItemNode))
            {
                mtlName = (m_MassSelectedNode.Parent as FileItemNode).GetMaterialProperty();
            }
            else
            {
                mtlName = (m_MassSelectedNode as FileItemNode).GetMaterialProperty();
            }
            UltraTextEditor uEditText1 = CreateTextEditorWithDropDownEdiotrButton(mtlName);
            UltraTextEditor uEditText2 = CreateTextEditorWithDropDownEdiotrButton(mtlName);
            uEditor.RenderingControl = uEditText2;
            uEditor.EditingControl = uEditText1;
            Cell.EditorComponent = uEditor;
        }

        /// <summary>
        /// Decides whether the material-missing notice is shown, using the selected file item or,
        /// if the selection is not a file item, its parent.
        /// </summary>
        void ShowHideMaterialLabel()
        {
            FileItemNode massSeltedMatNode = m_MassSelectedNode as FileItemNode;
            if (massSeltedMatNode == null)
                massSeltedMatNode = m_MassSelectedNode.Parent as FileItemNode;

            if (massSeltedMatNode.IsAssembly)
            {
                // For an assembly, any table row whose value reads "Material is not set" shows the
                // notice; CreateLabelUIDynamically builds it only the first time.
                for (int rowIdx = 0; rowIdx < massInfoTable.Rows.Count; rowIdx++)
                {
                    if (massInfoTable.Rows[rowIdx][massInfoTable.Columns[1]].ToString() == "Material is not set")
                    {
                        CreateLabelUIDynamically();
                        MtlNotSetlabel.Visible = true;
                    }
                }
            }
            else
            {
                // For a part, the notice is hidden if it has been created.
                if (MtlNotSetlabel != null)
                {
                    MtlNotSetlabel.Visible = false;
                }
            }
        }
        /// <summary>
        /// Builds the notice once and keeps it in MtlNotSetlabel; later calls do nothing, so its
        /// text and button are fixed by the state at first creation.
        /// </summary>
        void CreateLabelUIDynamically()
        {
            if (MtlNotSetlabel == null)
            {
                UltraFormattedLinkLabel lbl = new UltraFormattedLinkLabel();
                lbl.Appearance.BackColor = Color.White;
                lbl.Appearance.ForeColor = Color.DarkBlue;
                lbl.Appearance.FontData.Name = "Segoe UI";
                lbl.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                lbl.Appearance.TextVAlign = VAlign.Middle;
                lbl.Dock = DockStyle.Top;
                lbl.Height = 60;
                lbl.Value = "Material is not set to one or more parts. To compute <br/>weight, set material to all parts.<br/>";

                MtlNotSetlabel = new DRARINIXLabel();
                MtlNotSetlabel.Appearance.BackColor = Color.White;
                // The notice covers the grid below its first two rows; for example, with a row
                // height of 20 and a panel height of 200 it starts at y = 40 and is 160 high.
                MtlNotSetlabel.Size = new Size(massGrid.Width, massMeasureBGPanel.Height - (massGrid.Rows[0].Height * 2));
                MtlNotSetlabel.Location = new Point(0, massGrid.Rows[0].Height * 2);
                MtlNotSetlabel.Visible = true;

                // A document loaded under a parent gets a shorter message and no button, because
                // material cannot be set from there.
                if (CADDocument.ParentDocument != null)
                {
                    lbl.Value = "Material is not set to one or more parts.<br/>";
                    MtlNotSetlabel.Controls.Add(lbl);
                    massGrid.Controls.Add(MtlNotSetlabel);
                    MtlNotSetlabel.BringToFront();
                    return;
                }

                DRARINIXButton btnSetMaterial = new DRARINIXButton();
                btnSetMaterial.Appearance.BackColor = Color.White;
                btnSetMaterial.Appearance.BorderColor = Color.Silver;
                btnSetMaterial.HotTrackAppearance.BackColor = Color.FromArgb(193, 210, 238);
                btnSetMaterial.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                btnSetMaterial.Size = new Size(120, 22);
                btnSetMaterial.Text = "Set material(s)";
                btnSetMaterial.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
                btnSetMaterial.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
                btnSetMaterial.ShowFocusRect = false;
                btnSetMaterial.ShowOutline = false;
                btnSetMaterial.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
                // The button sits at the right edge of the grid, 5 pixels above the bottom of the
                // 60-pixel link label, so with its height of 22 its top is at y = 33.
                btnSetMaterial.Location = new Point((massGrid.Width) - btnSetMaterial.Width, lbl.Height - btnSetMaterial.Height - 5);
                btnSetMaterial.Click += new System.EventHandler(this.InvokeApplyMaterialBtn_Click);

                lbl.Controls.Add(btnSetMaterial);

                MtlNotSetlabel.Controls.Add(lbl);
                massGrid.Controls.Add(MtlNotSetlabel);
                MtlNotSetlabel.BringToFront();
            }
        }

        void InvokeApplyMaterialBtn_Click(System.Object sender, System.EventArgs e)
        {
            // The Apply Material feature is found by name in the application profile, which gives
            // its id, then the DLL and type name to load.
            int featureID = Convert.ToInt32(AppProfiles.GetAppProfileObj().GetFeatureID("Apply Material"));
            string dll = AppProfiles.GetAppProfileObj().GetAssemblyDll(featureID);
            string strName = AppProfiles.GetAppProfileObj().GetAssemblyName(featureID);
            object[] prems = null;
            ToolBase applyMaterialTool = CADDocument.MainApplication.ApplicationMenu.Tools["Apply Material"];

            // The current measure feature is reset before the Apply Material feature is started
            // with no parameters, so the two features are not active at the same time.
            CADDocument.ResetFeature();
            (CADDocument as FormatDocumentBase).ProcessFeature(dll, strName, applyMaterialTool, prems);
        }

    }
}
