/*
 * Drives the camera toolbar of the OpenGL display control. It keeps a grid of saved named views:
 * names are added from the name dialog, shown by clicking a row and removed with the row's delete
 * button, and the grid stays in step with the names stored in the model. It also toggles the
 * standard view buttons, turns the view normal to a picked reference or face, zooms to the
 * bounding box of a selection, closes section views and switches the shading mode. Isolate mode
 * compiles the chosen entities into one OpenGL display list, whose id sits in m_iIsolateFaceList
 * and is replayed while drawing. Most handlers share cameraToolbarsManager for tool check, enable
 * and visible states, and end with RefreshDisplay so the change is drawn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;

using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;


using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using UnifiedInterop;


namespace DRARINIX.DisplayComponent
{
    public partial class OpenGlDisplayControl : DisplayControlBase
    {
        #region public Methods

        /// <summary>
        /// Sets the InitializeLayout of of currentViewsGrid control
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">The event emitted</param>
        private void CurrentViewsGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            //Initialize the layout of the grid

            e.Layout.Bands[0].Columns[0].CellAppearance.BackColor = Color.White;
            // Column 0 is the "Current View" name column created in IntializeCurrentViewGrid; its
            // cells are white, vertically centred, disabled for activation and never show a sort
            // indicator.
            e.Layout.Bands[0].Columns[0].CellAppearance.TextVAlign = VAlign.Middle;
            // The hot-track colour (255, 227, 125) is the same yellow as the delete button's
            // background, so a hovered row and its button match.
            e.Layout.Override.HotTrackRowCellAppearance.BackColor = Color.FromArgb(255, 227, 125);
            e.Layout.Bands[0].Columns[0].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            e.Layout.Bands[0].Columns[0].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;


            // Column 1 is the "Delete" column; as a button column its clicks raise
            // ClickCellButton, whose switch matches the key "Delete".
            e.Layout.Bands[0].Columns[1].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;

            e.Layout.Bands[0].Columns[1].CellButtonAppearance.Image = global::DRARINIX.DisplayComponent.Properties.Resources.Delete;
            e.Layout.Bands[0].Columns[1].CellButtonAppearance.BackColor = Color.FromArgb(255, 227, 125);
            e.Layout.Bands[0].Columns[1].CellButtonAppearance.ImageHAlign = HAlign.Center;
            e.Layout.Bands[0].Columns[1].CellButtonAppearance.ImageVAlign = VAlign.Middle;

            // The delete image is set on both the button and the plain cell appearance; the cell
            // background is grey (240, 240, 240) while the button is yellow (255, 227, 125).
            e.Layout.Bands[0].Columns[1].CellAppearance.Image = global::DRARINIX.DisplayComponent.Properties.Resources.Delete;
            e.Layout.Bands[0].Columns[1].CellAppearance.BackColor = Color.FromArgb(240, 240, 240);
            e.Layout.Bands[0].Columns[1].CellAppearance.ImageHAlign = HAlign.Center;
            e.Layout.Bands[0].Columns[1].CellAppearance.ImageVAlign = VAlign.Middle;
            e.Layout.Bands[0].Columns[1].CellAppearance.TextHAlign = HAlign.Center;
            // LockedWidth stops the user from resizing the delete column.
            e.Layout.Bands[0].Columns[1].LockedWidth = true;

            e.Layout.Bands[0].Columns[1].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;

            e.Layout.Bands[0].Override.CellAppearance.TextTrimming = TextTrimming.None;
            // With headers hidden and row selection on click, the grid reads as a plain list of
            // view names.
            e.Layout.Bands[0].ColHeadersVisible = false;
            e.Layout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            e.Layout.Override.CellMultiLine = DefaultableBoolean.False;


            // Any cell click selects the whole row, and SelectTypeRow Single keeps only one row
            // selected at a time.
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;

            e.Layout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;

            NoFocusRect noFocus = new NoFocusRect();
            this.CurrentViewsGrid.DrawFilter = noFocus;
        }


        /// <summary>
        ///  This function executes when clicked on the cell button of the currentViewsGrid
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The event emitted</param>
        private void CurrentViewsGrid_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // The key tells which column was clicked, and only the "Delete" column has a case
            // below.
            string key = e.Cell.Column.Key;     //Column key of the cell
            string text = e.Cell.Text;          //Grid cell name
            
            
            switch(key)
            {
                    //If the cell type is of Delete
                case "Delete":
                    {
                        // The name comes from column 0 of the same row, because the clicked cell
                        // is the button cell and holds no view name.
                        string NameOfViewToDelete = e.Cell.Row.Cells[0].Text;
                        string message = "The selected view (" + NameOfViewToDelete  + ") will be removed permanently. Do you want to proceed?";
                        // Cancel leaves both the grid row and the model's named view unchanged.
                        DialogResult r = MessageBox.Show(message, "Saved Views", MessageBoxButtons.OKCancel);
                        //If OK is clicked
                        if(r == DialogResult.OK)
                        {
                            // The row is dropped from the bound table first and the view then from
                            // the model, using the name read before the delete.
                            e.Cell.Row.Delete(false);
                            //Deleting the view from cusotom view history
                            DeleteNamedView(NameOfViewToDelete);
                            // The views popup is closed after a deletion so it does not stay open
                            // over the changed list.
                            PopupMenuTool tool = cameraToolbarsManager.Tools["ViewsPopUpMenu"] as PopupMenuTool;
                            tool.ClosePopup();
                            // Once the last saved view has been deleted, the "Saved Views"
                            // container tool is made visible.
                            if (CurrentViewsGrid.Rows.Count == 0)
                            {
                                PopupControlContainerTool controlPopup = cameraToolbarsManager.Tools["Saved Views"] as PopupControlContainerTool;
                                if (controlPopup != null && tool != null)
                                {
                                    controlPopup.SharedProps.Visible = true;
                                }
                            }
                        }
                    } break ;
                
            }
        }


        /// <summary>
        /// This function executes when clicked on the grid cell
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The event emitted</param>
        private void CurrentViewsGrid_ClickCell(object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            // Only clicks on the "Current View" name column act; clicks on the delete column match
            // no case here.
            string key = e.Cell.Column.Key;
            string text = e.Cell.Text;
            
         
            switch(key)
            {
                //If the cell clicked is is the Current View
                case "Current View":
                    {
                        
                        //Show the view currently clicked
                        SetNamedView(text);
                        // The view is applied first, then AssignResetToolbarEvent runs and the
                        // display is redrawn; the standard view buttons are unchecked last so none
                        // stays checked while a named view is shown.
                        this.AssignResetToolbarEvent();

                        this.RefreshDisplay();
                        this.TurnOffStandardViewItemsSelectionStates();
                    } break ;
                
            }
        }

        /// <summary>
        /// Executes when clicked on ok button in the name view dialog box
        /// </summary>
        /// <param name="sender">sender object that sent the event</param>
        /// <param name="e">the event emmited</param>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Existing names are read from the first root node of the document tree, a
            // FileItemNode, so the duplicate check covers names stored in the model and not just
            // rows in the grid.
            LorlaLio.DRARINIXTree tree = (CADDOCUMENT.GetDocumentTree() as LorlaLio.DRARINIXTree);
            FileItemNode node = tree.Nodes[0] as FileItemNode;
            EsDataObject esTemp = node.GetEsDataObject();
            List<string> m_pastViewList = esTemp.GetAllNamesFromNamedViews();
            //Popup menu
            PopupMenuTool ViewsPopMenu = cameraToolbarsManager.Tools["ViewsPopUpMenu"] as PopupMenuTool;
            // The data table must exist before a row is added to it below.
            this.IntializeCurrentViewGrid();


            string strViewName = currentViewUI.CurrentViewTextBox.Text;
            // A name is accepted only if the model holds no case-insensitive match and the views
            // popup has no tool with that key; for example, with "Detail A" saved, typing "detail
            // a" is rejected. A null list from the model counts as no saved names.
            if (m_pastViewList == null || !IsSameViewName(strViewName, m_pastViewList))
            {
                if (!ViewsPopMenu.Tools.Exists(strViewName))
                {
                    // The new name goes into the grid's "Current View" column and is then stored
                    // in the model with AddNamedView.
                    DataRow dr = CurrentViewDataTable.NewRow();
                    dr[CurrentViewDataTable.Columns["Current View"]] = strViewName;
                    CurrentViewDataTable.Rows.Add(dr);
                    //Add this custom view to the model
                    AddNamedView(strViewName);

                    // Setting DialogResult to OK ends the name dialog when it is shown modally; on
                    // rejection, None keeps it open so the user can type another name.
                    currentViewUI.DialogResult = DialogResult.OK;
                    this.TurnOffStandardViewItemsSelectionStates();
                    return;
                }
            }
            MessageBox.Show("A view with this name already exists. Please enter a new name.", "View Exists");
            currentViewUI.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Intialize current view grid for saved views
        /// </summary>
        private void IntializeCurrentViewGrid()
        {
            // The table is built only once. Its column names "Current View" and "Delete" are the
            // keys the click handlers switch on. Wrapping it in a DataSet makes it band 0 of the
            // grid, which InitializeLayout indexes as Bands[0].
            if (this.CurrentViewDataTable == null)
            {
                CurrentViewDataTable = new DataTable();
                CurrentViewDataTable.Columns.Add("Current View");
                CurrentViewDataTable.Columns.Add("Delete");
                DataSet ds = new DataSet();
                ds.Tables.Add(CurrentViewDataTable);
                this.CurrentViewsGrid.DataSource = ds;
            }
        }

        /// <summary>
        /// Turn off standard view Items selection states except for the current named view
        /// </summary>
        private void TurnOffStandardViewItemsSelectionStates()
        {
            // Spin is switched off before the standard view buttons are cleared.
            this.TurnOffSpinTool();
            // Only these seven standard view keys are unchecked; tools for saved views are not in
            // the list and keep their state.
            string[] standardViewItems = new string[] { "Front", "Back", "Left", "Right", "Top", "Bottom", "Isometric" };
            foreach (string viewItem in standardViewItems)
            {
                ToolBase tool = this.cameraToolbarsManager.Tools[viewItem];
                ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, tool, false);
            }
        }

        /// <summary>
        /// Check if name is n saved view name
        /// </summary>
        /// <param name="name">view name string</param>
        /// <param name="namedViews">List of current view names</param>
        /// <returns>return if view name is already present</returns>
        private bool IsSameViewName(string name, List<string> namedViews)
        {
            // String.Compare with ignoreCase true returns 0 for "Top" and "top", so matching
            // ignores case; an empty list returns false.
            foreach (string viewName in namedViews)
            {
                if (String.Compare(name, viewName, true) == 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Disables the Spin tool whatever its state. If Spin was checked it is also unchecked, and
        /// the mouse handler is set back to the ROTATE entry of m_OperationObjList, so mouse input
        /// is no longer routed to spin.
        /// </summary>
        private void TurnOffSpinTool()
        {
            ToolbarUtility.SetToolEnableState(this.cameraToolbarsManager, "Spin", false);
            if (ToolbarUtility.GetToolCheckedState(this.cameraToolbarsManager, "Spin"))
            {
                ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, "Spin", false);
                DRARINIXOperations operation = DRARINIXOperations.ROTATE;
                MouseEventInterface = m_OperationObjList[operation] as IMouseEvents;
            }
        }
        #region UtilityFunctions

        /// <summary>
        /// Processes normal to view operation
        /// </summary>
        protected virtual void ProcessNormalToViews()
        {
            // With no selection list nothing happens; the view only changes when exactly one
            // entity is selected.
            if (SelectedList == null)
                return;

            bool processing_done = false;
            double[] vecNormal = new double[3];
            if (SelectedList.Count == 1)
            {
                // In a selection Pair, First holds an id (the boundary id for tessellations) and
                // Second the tree node.
                Pair SelEntPair = SelectedList[0];
                switch ((SelEntPair.Second as DRARINIXTreeNode).GetNodeType())
                {
                    // Reference axes and planes give a normal that is already transformed, so it
                    // is used directly.
                    case UnifiedInterop.NODETYPE.REFERENCEAXIS:
                        {
                            RefAxisNode NODE = (RefAxisNode)SelEntPair.Second;
                            vecNormal = NODE.GetTransformedNormalDirection().coord;
                            processing_done = true;
                        }
                        break;
                    case UnifiedInterop.NODETYPE.REFERENCEPLANE:
                        {
                            RefPlaneNode NODE = (RefPlaneNode)SelEntPair.Second;
                            vecNormal = NODE.GetTransformedNormalDirection().coord;
                            processing_done = true;
                        }
                        break;
                    case NODETYPE.TESSELLATION:
                        {
                            TesselationItemNode tessItemNode = SelEntPair.Second as TesselationItemNode;
                            // First selects which boundary of the tessellation node to fetch; its
                            // geometry type then chooses between the face and the edge case.
                            int boundaryID = (int)SelEntPair.First;
                            ITessGeometry tessItemGeom = tessItemNode.GetShapeData(boundaryID);
                            if (tessItemGeom != null && tessItemGeom != null)
                            {
                                switch (tessItemGeom.GetTessGeometryType())
                                {
                                    case TESSGEOMETRYTYPE.TESSFACE:
                                        ESTesselationFace tessFaceGeom = (ESTesselationFace)tessItemGeom;
                                        ESTesselationFace.FaceData faceData = tessFaceGeom.GetFaceData(tessItemNode);
                                        // A face with no axis leaves processing_done false, so the
                                        // view is left as it was.
                                        if (faceData.axis != null)
                                        {
                                            double[,] transformArray = null;
                                            // The face axis is mapped through the cumulative
                                            // transform of the parent file item; with no transform
                                            // it is used unchanged.
                                            transformArray = ((tessItemNode.Parent as MelveTor.FileItemNode).GetTransformation_Cum());
                                            if (transformArray!=null)vecNormal = (VectorMath.Vector3DTran(transformArray, faceData.axis));
                                            else vecNormal = faceData.axis;
                                            processing_done = true;
                                        }
                                        break;
                                    case TESSGEOMETRYTYPE.LINE:
                                        LineStrip lineStrip = tessItemGeom as LineStrip;
                                        LineStrip.EdgeData edgeData = lineStrip.GetCurveDetails(tessItemNode);
                                        if (edgeData.axis != null)
                                        {
                                            // The edge's axis is in the part's local frame too,
                                            // brought into model space as the face axis is.
                                            double[,] edgeTransform = tessItemNode.GetTransformation_Cum();
                                            if (edgeTransform != null) vecNormal = VectorMath.Vector3DTran(edgeTransform, edgeData.axis);
                                            else vecNormal = edgeData.axis;
                                            processing_done = true;
                                        }
                                        break;
                                    default: break;
                                }
                            }
                        } break;
                    default:
                        {
                        }
                        break;
                }
                // Only a normal found above changes the view: SetView orients the camera along
                // vecNormal, the screen XYZ axes transform is recomputed for the new orientation,
                // then the display is redrawn and the toolbar reset.
                if (processing_done)
                {
                    this.SetView(vecNormal);
                    GlUtility.ComputeScreenXYZAxesTransform();
                    this.RefreshDisplay();
                    this.ResetToolbarEvent();
                    vecNormal = null;
                }
            }
        }

        /// <summary>
        /// For the listed node types it writes the node's bounding box into TempBox and returns
        /// true; any other type returns false and leaves TempBox as it was passed in.
        /// </summary>
        protected virtual bool GetEnityBoxforZoom(Pair SelEntPair, ref Box3D TempBox)
        {
            NODETYPE type = (SelEntPair.Second as ITreeNodeInterface).GetNodeType();
            switch (type)
            {
                
                case NODETYPE.FILEITEM:
                case NODETYPE.COORDSYS:
                case NODETYPE.TESSELLATION:
                case NODETYPE.EDGE:
                case NODETYPE.EDGESEG:
                case NODETYPE.DATUM:
                case NODETYPE.REFERENCEAXIS:
                case NODETYPE.REFERENCEPLANE:
                //engineering object types
                case NODETYPE.PMIITEM:
                    {
                        ITreeNodeInterface node = SelEntPair.Second as ITreeNodeInterface;
                        TempBox = node.GetNodeBoundingBox();
                        return true;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Zoom to selected objects.
        /// </summary>
        /// <param name="selObject">List with selected objects</param>
        private void ZoomToSelection(List<Pair> selObject)
        {
            if (selObject != null)
            {
                // The first entity's box seeds the running box and each later one is merged with
                // Box3D.Add, so the result encloses the whole selection.
                Box3D Tempbox = new Box3D();                
                for (int l = 0; l < selObject.Count; ++l)
                {
                    Pair SelEntPair = selObject[l];
                    int selEntID = (int)SelEntPair.First;
                    Box3D boundBox = new Box3D();                    
                    GetEnityBoxforZoom(SelEntPair, ref boundBox);                    
                    if (l == 0)
                    {                        
                        Tempbox = boundBox;
                    }
                    else
                    {                        
                        Tempbox = Box3D.Add(Tempbox, boundBox);
                    }
                }
                // ScaleFact is the length of the box diagonal; for a box spanning 0..3, 0..4 and
                // 0..0 it is sqrt(9 + 16 + 0) = 5.
                double ScaleFact = Math.Sqrt(Math.Pow(Tempbox.xmax - Tempbox.xmin, 2) + Math.Pow(Tempbox.ymax - Tempbox.ymin, 2) + Math.Pow(Tempbox.zmax - Tempbox.zmin, 2));
                // Zooming goes ahead when the merged box is not empty or when its diagonal is
                // exactly zero.
                if (!Tempbox.IsEmpty || ScaleFact == 0)
                {
                    // A single entity whose diagonal is at most 1e-6, such as a point, is padded
                    // by GetApproxBoundingBox so the viewport does not shrink to a zero radius.
                    if (ScaleFact - 0 <= 0.000001 && selObject.Count == 1)
                    {
                        Tempbox = GetApproxBoundingBox(Tempbox);
                    }
                    
                    // The new viewport replaces CurrentViewPortData, and NEED_DRAW_DISPLAY_NODES
                    // is set before the redraw.
                    CurrentViewPortData = GetViewPortFromBBox(Tempbox);
                       
                    NEED_DRAW_DISPLAY_NODES = true;
                    RefreshDisplay();
                }
            }
        }

        /// <summary>
        /// Grows each side of the box by one twentieth of the whole model's BoundingBox extent on
        /// that axis. For a model spanning x 0..200 and a point at x = 50, the x range becomes
        /// 40..60.
        /// </summary>
        protected Box3D GetApproxBoundingBox(Box3D l_bTopolBox)
        {
            l_bTopolBox.xmin = l_bTopolBox.xmin - (this.BoundingBox.xmax - this.BoundingBox.xmin) / 20;
            l_bTopolBox.ymin = l_bTopolBox.ymin - (this.BoundingBox.ymax - this.BoundingBox.ymin) / 20;
            l_bTopolBox.zmin = l_bTopolBox.zmin - (this.BoundingBox.zmax - this.BoundingBox.zmin) / 20;
            l_bTopolBox.xmax = l_bTopolBox.xmax + (this.BoundingBox.xmax - this.BoundingBox.xmin) / 20;
            l_bTopolBox.ymax = l_bTopolBox.ymax + (this.BoundingBox.ymax - this.BoundingBox.ymin) / 20;
            l_bTopolBox.zmax = l_bTopolBox.zmax + (this.BoundingBox.zmax - this.BoundingBox.zmin) / 20;
            return l_bTopolBox;
        }

        /// <summary>
        /// Centres the viewport on the box midpoint, with sphereRadius as half the diagonal and
        /// scale fixed at 1.0. The clip extents are the aspect ratio, normalised so the shorter
        /// side is 1, times radius times 50. For an 800 x 400 control and a diagonal of 10, the
        /// radius is 5, clipX = 2 * 5 * 50 = 500 and clipY = 1 * 5 * 50 = 250.
        /// </summary>
        protected ViewPortData GetViewPortFromBBox(Box3D l_bBoundingBox)
        {
            ViewPortData l_sData = new ViewPortData();
            l_sData.centX = (float)((l_bBoundingBox.xmin + l_bBoundingBox.xmax) * 0.5);
            l_sData.centY = (float)((l_bBoundingBox.ymin + l_bBoundingBox.ymax) * 0.5);
            l_sData.centZ = (float)((l_bBoundingBox.zmin + l_bBoundingBox.zmax) * 0.5);
            l_sData.scale = 1.0;
            double dimX = (double)((l_bBoundingBox.xmax - l_bBoundingBox.xmin));
            double dimY = (double)((l_bBoundingBox.ymax - l_bBoundingBox.ymin));
            double dimZ = (double)((l_bBoundingBox.zmax - l_bBoundingBox.zmin));
            l_sData.sphereRadius = Math.Sqrt(dimX * dimX + dimY * dimY + dimZ * dimZ) / 2;
            double minClip = (double)(Math.Min(this.Width, this.Height));
            double clipX = (double)this.Width / minClip;
            double clipY = (double)this.Height / minClip;
            l_sData.clipX = (float)clipX * l_sData.sphereRadius * 50.0;
            l_sData.clipY = (float)clipY * l_sData.sphereRadius * 50.0;
            return l_sData;
        }
        #endregion
        #region Section


        /// <summary>
        /// Closes a section view. If clip info exists, the outline list of the first clip plane is
        /// deleted, a zero plane equation is loaded into GL_CLIP_PLANE0 and that plane is disabled.
        /// The clip list is then emptied, hidden geometry is shown again through HIDEGEOMENTITY and
        /// the display is redrawn.
        /// </summary>
        public virtual void CloseSectionView()
        {
            if (m_ClipInfoFromTool.Count > 0)
            {
                ClipPlane p = (ClipPlane)m_ClipInfoFromTool[0];
                GlUtility.DelGLListAndId(p.m_GlSecOutLineList, 1);

                double[] dClipPLane = new double[4];
                gl.ClipPlane(gl.GL_CLIP_PLANE0, dClipPLane);
                gl.Disable(gl.GL_CLIP_PLANE0);
            }
            if (m_ClipInfoFromTool != null)
                m_ClipInfoFromTool.Clear();
            
            HIDEGEOMENTITY = false;
            
            RefreshDisplay();
        }


        /// <summary>
        /// Shows or hides the "Section View" tool. When shown, the tool is also checked and
        /// captioned "Clear Section View"; when hidden, its check state and caption are left as
        /// they are. The toolbar is then repositioned because the set of visible tools changed.
        /// </summary>
        public virtual void SetSectionViewCheckState(bool CheckState)
        {
            ToolBase SectionViewTool = this.cameraToolbarsManager.Tools["Section View"];
            ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager, "Section View", CheckState);
            if (CheckState)
            {
                ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, SectionViewTool, CheckState);
                SectionViewTool.SharedProps.Caption = "Clear Section View";                
            }
            this.PositionCameraToolbar();
        }


        #endregion

        #region CameraToolbarItems


        /// <summary>
        /// funtion to process commands from Camera Toolbar
        /// </summary>
        /// <param name="tool">command tool</param>
        private void ProcessCameraTools(ToolBase tool)
        {
            // An unchecked state button is a toggle-off and is handled in this block, which always
            // returns. Tools that are not state buttons, and checked state buttons, go on to the
            // action switch further down.
            StateButtonTool st = tool as StateButtonTool;
            if (st !=null && st.Checked == false)
            {
                switch (tool.Key)
                {
                    case "Isolate":
                        {
                            // Turning Isolate off closes its transparency panel if one is open,
                            // deletes the isolate display list and restores full opacity.
                            if (m_IsolateTransparencyUI != null)
                            {
                                CloseIsolateTransparencyUI();
                            }
                            ClearIsolateEntities();
                            RefreshDisplay();
                            return;
                        }
                    case "Magnifier":
                        {
                            // The magnifier and its panel are removed from SharedControls and
                            // Controls before being disposed and set to null, so a later check
                            // finds no magnifier.
                            if (m_magnifierPanel != null)
                            {
                                this.SharedControls.Remove(m_magnifier);
                                this.Controls.Remove(m_magnifierPanel);
                                m_magnifier.Dispose();
                                m_magnifier = null;
                                m_magnifierPanel.Dispose();
                                m_magnifierPanel = null;
                            }
                            break;
                        }
                    case "Section View":
                        {
                            // The section view is closed only while m_bRetainSection is set; the
                            // flag is cleared so a second toggle-off does nothing.
                            if (m_bRetainSection == true)
                            {
                                CloseSectionView();
                                ToolbarUtility.SetToolVisibleState(this.cameraToolbarsManager, "Section View",false);
                                this.PositionCameraToolbar();
                                m_bRetainSection = false;
                            }
                        }
                        break;
                    default:
                        break;
                }
                return;
            }


            bool bIsContextMenu = false;
            bool bIsToolBar = false;            
            // Where the tool sits decides which list is used: a context menu uses m_HighlightList
            // and the toolbar uses m_SelectedList. A tool owned by neither zooms nothing and sets
            // no isolate list.
            bIsContextMenu = (tool.Owner is PopupMenuTool) ? true : false;
            bIsToolBar = (tool.Owner is UltraToolbarBase) ? true : false;

            switch (tool.Key)
            {
                case "Magnifier":
                    ShowGeometricMagnifier();
                    break;

                case "Zoom To Selection":
                    {
                        if (bIsContextMenu)
                            ZoomToSelection(m_HighlightList);
                        else if (bIsToolBar)
                            ZoomToSelection(m_SelectedList);
                        // CheckorUnCheckCameraTools is called with "Zoom Fit" after either zoom
                        // path.
                        CheckorUnCheckCameraTools("Zoom Fit");
                    }
                    break;

                case "Isolate":
                    {
                        // The transparency panel is passed the Camera toolbar's instance of the
                        // Isolate tool and is created only on first use.
                        ShowIsolateTransparencyUI(cameraToolbarsManager.Toolbars["Camera"].Tools[tool.Key]);
                        string strToolbarItemKey = tool.Key;
                        StateButtonTool tempTool = cameraToolbarsManager.Tools[strToolbarItemKey] as StateButtonTool;
                        if (tempTool != null && tempTool.Checked == true)
                        {
                            if (bIsContextMenu)
                            {
                                m_IsolateTransparencyUI.TRANSPARENT_ENTITY = m_HighlightList;
                            }
                            if (bIsToolBar)
                            {
                                m_IsolateTransparencyUI.TRANSPARENT_ENTITY = m_SelectedList;
                            }
                            // Only a non-empty list sets TRANSPERENCY to 0.25 and rebuilds the
                            // isolate display list; with an empty list the earlier state stays as
                            // it was.
                            if (m_IsolateTransparencyUI.TRANSPARENT_ENTITY.Count > 0)
                            {
                                this.TRANSPERENCY = 0.25f;
                                UpdateIsolateEntities(m_IsolateTransparencyUI.TRANSPARENT_ENTITY);
                            }
                        }
                        this.RefreshDisplay();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// update isolate entities
        /// </summary>
        /// <param name="l_aSelObject">entity to be isolated</param>
        public void UpdateIsolateEntities(List<Pair> l_aSelObject)
        {
            // There are three outcomes. A null or empty list clears isolation. A single entity
            // that is a PMI item or a reference entity clears it the same way. Any other list
            // deletes the old display list and compiles a new one.
            if (l_aSelObject != null && l_aSelObject.Count >= 1)
            {
                if (l_aSelObject.Count == 1)
                {
                    Pair SelEntPair = l_aSelObject[0];
                    PMIItemNode node = SelEntPair.Second as PMIItemNode;

                    IReferenceEntity refEntity = SelEntPair.Second as IReferenceEntity;
                    if (node != null || refEntity != null)
                    {
                        if (gl.IsList((uint)this.m_iIsolateFaceList))
                        {
                            GlUtility.DelGLListAndId((uint)this.m_iIsolateFaceList);
                        }
                        m_iIsolateFaceList = 0;
                        TRANSPERENCY = 1;
                        return;
                    }
                }
                GlUtility.DelGLListAndId((uint)m_iIsolateFaceList);
                // Each rebuild gets a fresh tag from UniqueIDGenerator as its list name.
                // GL_COMPILE records the render calls made by UpdateIsolateProperty instead of
                // drawing them, up to EndList; DisplayIsolatedEntities replays the recording
                // later.
                m_iIsolateFaceList = UniqueIDGenerator.GetUniqueTag();
                gl.NewList((uint)m_iIsolateFaceList, gl.GL_COMPILE);
                for (int icount = 0; icount < l_aSelObject.Count; ++icount)
                {
                    UpdateIsolateProperty(l_aSelObject[icount]);
                }
                gl.EndList();
            }
            else
            {
                if (gl.IsList((uint)this.m_iIsolateFaceList))
                {
                    GlUtility.DelGLListAndId((uint)this.m_iIsolateFaceList);
                }
                m_iIsolateFaceList = 0;
                TRANSPERENCY = 1;
            }
        }

        /// <summary>
        /// updatye isolate property of a model entity
        /// </summary>
        /// <param name="l_aSelObject">model entity in pair form</param>
        private void UpdateIsolateProperty(object l_aSelObject)
        {
            // The Pair's Second must be a tree node; otherwise nothing is recorded for that entry.
            Pair SelEntPair = l_aSelObject as Pair;
            ITreeNodeInterface node = SelEntPair.Second as ITreeNodeInterface;
            if (node == null)
                return;
            NODETYPE type = node.GetNodeType();
            switch (type)
            {
                case NODETYPE.FEATURE:
                case NODETYPE.TESSELLATION:
                case NODETYPE.EDGE:
                case NODETYPE.EDGESEG:
                {
                    // Faces are always recorded. Edges are skipped in SHADED_WITHOUT_WIREFRAME
                    // mode, and otherwise drawn between the edge colour and edge end property
                    // calls. The mode is read while the list compiles, so a later mode change is
                    // only seen once the list is rebuilt.
                    node.RenderNode(ENTITYTYPE.FACE, null, false, true);
                    if (DisplayType == ShadeMode.SHADED_WITHOUT_WIREFRAME)
                        break;
                    GlUtility.ApplyEdgeNormalColor();
                    node.RenderNode(ENTITYTYPE.EDGE, null, false, false);
                    GlUtility.ApplyEdgeEndProperty();
                }break;
                case NODETYPE.REFERENCEAXIS:
                case NODETYPE.REFERENCEPLANE:
                {
                    //reference entities are not drawn in the isolated display
                }break;
                // A file item is isolated through its direct children, each wrapped in a Pair with
                // First = -1; child file items recurse in the same way.
                case NODETYPE.FILEITEM:
                {
                    FileItemNode fileNode = node as FileItemNode;
                    for (int m = 0; m < fileNode.Nodes.Count; m++)
                    {
                        UpdateIsolateProperty(new Pair(-1, fileNode.Nodes[m]));
                    }
                }break;
                default:break;
            }

        }

        /// <summary>
        /// show transparency ui for isolate entities
        /// </summary>
        /// <param name="tool">button pressed to show ui</param>
        private void ShowIsolateTransparencyUI(ToolBase tool)
        {
            // The panel is created at the control's screen location and parented to this control,
            // and SizeChanged is subscribed at that point; later calls only bring the existing
            // panel to the front.
            if (m_IsolateTransparencyUI == null)
            {
                Point location = PointToScreen(this.Location);
                m_IsolateTransparencyUI = new DRARINIXTransparentView(this, location, tool);
                m_IsolateTransparencyUI.Parent = this;
                this.SizeChanged += new System.EventHandler(this.OpenGlDisplayControl_SizeChanged);
                m_IsolateTransparencyUI.BringToFront();
                m_IsolateTransparencyUI.Show();
            }
            else
                m_IsolateTransparencyUI.BringToFront();
        }

        /// <summary>
        /// Display isolated entities
        /// </summary>
        private void DisplayIsolatedEntities()
        {
            // A list id of 0 means no isolation is active, so nothing is replayed.
            if (m_iIsolateFaceList == 0)
                return;
            gl.CallList((uint)m_iIsolateFaceList);
        }

        /// <summary>
        /// clear isolate entities
        /// </summary>
        public void ClearIsolateEntities()
        {
            // Setting the id to 0 and TRANSPERENCY to 1 makes DisplayIsolatedEntities draw nothing
            // and restores normal opacity.
            GlUtility.DelGLListAndId((uint)m_iIsolateFaceList);
            m_iIsolateFaceList = 0;
            TRANSPERENCY = 1;
        }

        /// <summary>
        /// close transparency ui for isolate entities
        /// </summary>
        private void CloseIsolateTransparencyUI()
        {
            if (m_IsolateTransparencyUI != null)
            {
                // The entity list is detached before the panel is removed and disposed; the field
                // is then set to null, so the next Isolate click creates a new panel.
                m_IsolateTransparencyUI.TRANSPARENT_ENTITY = null;
                this.Controls.Remove(m_IsolateTransparencyUI);
                m_IsolateTransparencyUI.Dispose();
                m_IsolateTransparencyUI = null;
            }
        }

        #endregion

        #region DisplayCameraToolbarItems
        private void ProcessDisplayToolbarItems(ToolBase tool)
        {
            // Only state buttons are handled. Clicking the mode that is already active unchecks
            // it, and it is checked again at once, so one display mode always stays checked.
            StateButtonTool st = tool as StateButtonTool;
            if (st == null)
                return;

            if (st.Checked == false)
            {
                ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, tool, true);
                return;
            }

            ToolBase toolMain = this.cameraToolbarsManager.Tools["DisplayPopUpMenu"];
            PopupMenuTool popupMenu = toolMain as PopupMenuTool;
            if (popupMenu != null)
            {
                // The clicked item is checked and every other item in the display popup is
                // unchecked, so the items act like radio buttons.
                for (int popupToolCount = 0; popupToolCount < popupMenu.Tools.Count; popupToolCount++)
                {
                    st = popupMenu.Tools[popupToolCount] as StateButtonTool;
                    if (st.Key == tool.Key)
                    {
                        if (st.Checked == false)
                        {
                            ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, st.Key, true);
                        }
                        continue;
                    }
                    if (st.Checked)
                    {
                        ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, st.Key, false);
                    }
                }
            }
            // Each known key maps to a ShadeMode. An unknown key keeps the previous m_displayType,
            // but the edges are still regenerated and the display redrawn.
            switch (tool.Key)
            {
                case "ShadedWithoutWireFrame": m_displayType = ShadeMode.SHADED_WITHOUT_WIREFRAME; break;
                case "ShadedWithWireFrame": m_displayType = ShadeMode.SHADED_WITH_WIREFRAME; break;
                case "WireFrameOnly": m_displayType = ShadeMode.WIREFRAME_ONLY; break;
                case "WireFrameWithoutHiddenLine": m_displayType = ShadeMode.WIREFRAME_WITHOUT_HIDDEN_LINES; break;
                case "WireFrameWithHiddenLineInGray": m_displayType = ShadeMode.WIREFRAME_WITH_HIDDEN_LINE_IN_GRAY; break;
                default: break;
            }
            this.RegenerateDisplayEdgesForthisView();
            AssignResetToolbarEvent(); //DO not remove. This is needed to update the local display edges.
            UpdatePopupMenu("DisplayPopUpMenu", tool);
            this.RefreshDisplay();

        }
        #endregion

        /// <summary>
        /// Locate the pair in the treenode
        /// </summary>
        private void LocateTreeNode()
        {
            // Only the first highlighted pair is used: its node becomes the document tree's
            // ActiveNode and is marked selected.
            if (this.m_HighlightList != null && this.m_HighlightList.Count > 0)
            {
                Pair pair = this.m_HighlightList[0];
                if (pair.Second != null)
                {
                    DRARINIXTreeNode node = pair.Second as DRARINIXTreeNode;
                    ((this.CADDOCUMENT.GetDocumentTree()) as DRARINIXTree)
                        .ActiveNode = node;
                    node.Selected = true;
                }
            }
        }

        /// <summary>
        /// functions for spin center
        /// </summary>
        public void EndSpinCenterOperation()
        {
            // This acts only while a spin-center operation exists. It unchecks the SpinCenter
            // tool, ends the operation, drops the reference and resets the document's pick filter,
            // so calling it again does nothing.
            if (m_SpinCenterObj != null)
            {
                ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, "SpinCenter", false);
                m_SpinCenterObj.End();

                m_SpinCenterObj = null;
                if (this.CADDOCUMENT != null)
                    this.CADDOCUMENT.ResetPickFilter();
            }
        }

        /// <summary>
        /// Only the enable state of the SpinCenter tool changes; its check state is left alone.
        /// </summary>
        public void EnableDisableSpinCenterTool(bool bEnable)
        {
            ToolbarUtility.SetToolEnableState(this.cameraToolbarsManager, "SpinCenter", bEnable);
        }

        #endregion
    }
}
