/*
 * Lists every face of a picked or tree-selected body, component or file node in a grid and links
 * each grid row back to the document selection and the model tree. When a pick or tree selection
 * arrives, the code finds the node's body or bodies and fills facesInfo with one FacesInfo per
 * face of each solid or sheet body. Each entry holds the face's identifier, its face tag, its
 * owning node and its area, rounded in display units. ComputepropertyforSelectedNode then rebuilds
 * the grid from that list. Selecting a row puts the face into the document selection, the search
 * box filters or jumps to rows by identifier, and a right-click menu locates the owning node in
 * the tree. Initialize must run before any pick, because area conversion reads the cached linear
 * factor and precision; with the factor still 0, every area becomes 0.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DRARINIX.DraveTia;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using DRARINIX.CybeLor;
using PLMComponents.Parasolid.PK_.Unsafe;
using TOPOL_t = PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t;
using TOPOL_array_t = PLMComponents.Parasolid.PK_.Unsafe.TOPOL_array_t;
using FACE_array_t = PLMComponents.Parasolid.PK_.Unsafe.FACE_array_t;
using SHELL_array_t = PLMComponents.Parasolid.PK_.Unsafe.SHELL_array_t;
using BODY_array_t = PLMComponents.Parasolid.PK_.Unsafe.BODY_array_t;
using FACE_t = PLMComponents.Parasolid.PK_.Unsafe.FACE_t;
using BODY_t = PLMComponents.Parasolid.PK_.Unsafe.BODY_t;
using Pair = System.Web.UI.Pair;
using System.Linq;
using UnifiedInterop;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Lists the faces of a selected body or component.
    /// </summary>
    public class DRARINIXListofFaces : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature, DRARINIX.EnSuiteUIUtility.ITreeEvents
    {
        #region - Public Members -

        /// <summary>
        /// Constructor.
        /// </summary>
        /// 
        public DRARINIXListofFaces()
            : base()
        {
            // The inherited help, OK and Cancel buttons are hidden, so the panel only shows faces
            // and drives selection.
            InitializeComponent();
            helpButton.Visible = false;
            Ok.Visible = false;
            Cancel.Visible = false;
        }

        #endregion

        /// <summary>
        /// Per-face rows built by GetFaceList or GetFaceListforFileNode and copied into the grid by
        /// ComputepropertyforSelectedNode; it is cleared at the start of each rebuild.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<FacesInfo> facesInfo = new System.Collections.ObjectModel.ObservableCollection<FacesInfo>();
        private Dictionary<int, EntityItemNode> faceInfodict = new Dictionary<int, EntityItemNode>();
        private DRARINIXTreeNode m_SelectedNode;                    // Contains the selected tree node entity (file/body/component)
        /// <summary>
        /// Display conversion factor and precision cached by Initialize; ReDraw compares them with
        /// the document's current values to decide whether the areas must be recomputed.
        /// </summary>
        private double m_dLinearConvFactor;
        private int m_iDocumentPrecession;
        private int faceId;
        /// <summary>
        /// Row under the last right-click, stored so ContextMenu_Click can read the row's owning
        /// node after the menu is clicked.
        /// </summary>
        private DataGridViewRow clickedRow;
        /// <summary>
        /// False while the grid is being rebuilt, so DataGridView1_SelectionChanged ignores the
        /// selection events that Rows.Clear and Rows.Add raise and does not push faces into the
        /// document.
        /// </summary>
        private bool bGriddataAssigned;

        private void DataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            // Clicks on the column header arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            // The menu appears only for a right-click on a row that is already selected, so the
            // row being located is the face currently highlighted in the model.
            if ((e.Button == MouseButtons.Right) && dataGridView1.Rows[e.RowIndex].Selected)
            {
                string faceidvalue = string.Empty;
                System.Windows.Forms.ContextMenuStrip CopyCntxtMenu = new System.Windows.Forms.ContextMenuStrip();
                // A new menu is built on every such right-click, and its single handler runs for a
                // click anywhere on the strip, not only on the item.
                CopyCntxtMenu.Click += new EventHandler(this.ContextMenu_Click);
                CopyCntxtMenu.Items.Add("Locate in tree");
                CopyCntxtMenu.AutoSize = false;
                CopyCntxtMenu.MinimumSize = new Size(120, 25);
                CopyCntxtMenu.Show(Cursor.Position);


                // The row is stored after Show returns; ContextMenu_Click runs later, on a user
                // click, and reads it from the field.
                clickedRow = dataGridView1.Rows[e.RowIndex];
                faceidvalue = clickedRow.Cells["FaceTagColumn4"].Value.ToString();
                faceId = Convert.ToInt32(faceidvalue);
            }
        }
        private void ContextMenu_Click(object sender, System.EventArgs e)
        {

            if (null != sender)
            {
                // Cell 2 is the hidden EntityNode column; making that node the tree's active node
                // and selecting it scrolls the tree to the face's owning body.
                DRARINIXTreeNode treeNode = clickedRow.Cells[2].Value as DRARINIXTreeNode;
                ((DRARINIXTree)CADDocument.GetDocumentTree()).ActiveNode = treeNode;
                treeNode.Selected = true;
            }

        }
        /// <summary>
        /// Free any malloc'ed memory, etc.
        /// </summary>
        public void End()
        {
            // Nothing is allocated by this feature, so there is nothing to free.
            return;

        }

        private void TextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Same exact-match search as SearchButton_Click. Column 1 is the Identifier, compared
            // as text, so "12" matches only 12 and not 120.
            if (e.KeyCode == Keys.Enter && textBox1.Text != null && textBox1.Text != string.Empty)
            {
                string searchvalue = textBox1.Text;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.Cells[1].Value.ToString() == searchvalue)
                    {
                        // With FullRowSelect, setting CurrentCell selects the whole row, which
                        // raises SelectionChanged and highlights the face in the model.
                        dataGridView1.CurrentCell = row.Cells[1];
                        dataGridView1.CurrentCell.Selected = true;
                        break;
                    }
                    else
                    {
                        // Rows passed before the match are deselected, and the document selection
                        // is cleared for each of them.
                        row.Selected = false;
                        CADDocument.ClearSelectedEntities();
                        CADDocument.RefreshDisplay();
                    }
                }
            }
        }

        private void TextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace (char 8) and '-' reach the box; every other key press is
            // marked handled and dropped.
            e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == (char)8 || e.KeyChar == '-');
        }




        private void SearchButton_MouseHover(object sender, EventArgs e)
        {

            // Hovering focuses the image button, switches to a hand cursor and attaches its
            // tooltip; MouseLeave restores the default cursor.
            searchButton.Focus();
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            toolTip1.SetToolTip(searchButton, "Search Face ID");
        }

        private void ClearButton_MouseHover1(object sender, EventArgs e)
        {
            clearButton.Focus();
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            toolTip1.SetToolTip(clearButton, "Clear Face ID");
        }
        private void ClearButton_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void SearchButton_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void ClearButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (null != sender)
            {
                // Emptying the text raises TextChanged, which makes every row visible again before
                // the selections are cleared here.
                textBox1.Text = string.Empty;
                CADDocument.ClearSelectedEntities();
                CADDocument.RefreshDisplay();
                dataGridView1.ClearSelection();

            }
        }
        private void TextBox1_TextChanged(object sender, EventArgs e)
        {
            if (null != sender)
            {
                // Rows are filtered by prefix on the identifier text. For example, with "1" the
                // rows with identifiers 1, 12 and 105 stay visible and 23 is hidden.
                string searchValue = textBox1.Text.Trim(); // Trim any leading/trailing whitespace

                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // With an empty search, each row is made visible, and the grid and document
                    // selections are cleared once per row.
                    if (string.IsNullOrEmpty(searchValue)) // Check if the search value is empty
                    {
                        dataGridView1.ClearSelection();
                        CADDocument.ClearSelectedEntities();
                        CADDocument.RefreshDisplay();
                        row.Visible = true; // Make all rows visible when search value is empty
                    }
                    else if (row.Cells[1].Value != null && row.Cells[1].Value.ToString().StartsWith(searchValue))
                    {
                        row.Visible = true;
                    }
                    else
                    {
                        row.Visible = false;
                    }
                }
            }

        }

     
        /// <summary>
        /// Prepares the panel for picking: clears any document selection, sets the prompt text, and
        /// restricts picks to bodies.
        /// </summary>
        public void Initialize()
        {

            CADDocument.ClearSelectedEntities();
            CADDocument.RefreshDisplay();
            // In an assembly a component can also be picked, so the prompt mentions both.
            if (CADDocument.IsAssembly())
            {
                bodyOrComponentLabel.Text = "Select a body or component";
            }
            else
            {
                bodyOrComponentLabel.Text = "Select a body";

            }

            SetPickFilter((int)PICKFILTER.BODY);
            // These two values feed GetRoundedValueforSelectedArea and are the baseline that
            // ReDraw compares against.
            m_dLinearConvFactor = CADDocument.GetDisplayConverFactor();
            m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
        }


        private void SearchButton_Click(object sender, EventArgs e)
        {
            // Same search as the Enter key in TextBox1_KeyDown, run from the search image button.
            if (textBox1.Text != null && textBox1.Text != string.Empty)
            {
                string searchvalue = textBox1.Text;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.Cells[1].Value.ToString() == searchvalue)
                    {
                        dataGridView1.CurrentCell = row.Cells[1];
                        dataGridView1.CurrentCell.Selected = true;
                        break;
                    }
                    else
                    {
                        row.Selected = false;
                        CADDocument.ClearSelectedEntities();
                        CADDocument.RefreshDisplay();
                    }
                }
            }
        }
        private void DataGridView1_SelectionChanged(object sender, EventArgs e)
        {

            if (null != sender && bGriddataAssigned == true)

            {
                // The pick filter is switched while the face is pushed into the document
                // selection. It is then restored to BODY, the value Initialize sets for picking
                // bodies and components.
                SetPickFilter((int)PICKFILTER.FACE);
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView.SelectedCells.Count > 0)
                {
                    // MultiSelect is off and FullRowSelect is on, so at most one row is selected
                    // and SelectedRows[0] is that row.
                    DataGridViewRow selectedRow = dataGridView.SelectedRows[0];
                    // Cell 3 is the hidden FaceTag column holding the face tag, which is what goes
                    // into the selection. The visible identifier is not used here.
                    int selectedFaceId = Convert.ToInt32(selectedRow.Cells[3].Value.ToString());
                    EntityItemNode entityNode = selectedRow.Cells[2].Value as EntityItemNode;
                    if (entityNode != null)
                    {
                        CADDocument.ClearSelectedEntities();
                        // The selection entry is a Pair of face tag and owning node;
                        // OnTreeNodeSelected uses the same shape with -1 in the first slot to
                        // select the whole node.
                        Pair selectedFace = new Pair(selectedFaceId, entityNode);
                        CADDocument.AddSelectedEntity(selectedFace);
                        Document.RefreshDisplay();
                    }

                }
                else
                {
                    CADDocument.ClearSelectedEntities();
                    CADDocument.RefreshDisplay();


                }
                SetPickFilter((int)PICKFILTER.BODY);
            }

        }

        #region - Private Members -

        #region - ICADFeature -

        /// <summary>
        /// Return the runtime delegate for picking handling and any other CAD features used to interact
        /// with users or the CAD application before or during operation performance.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get
            {
                // A new delegate wrapping PickedEntity is returned on every read of the property.
                return new OnPickSelected(PickedEntity);
            }
        }



        /// <summary>
        /// Handles a pick in the model and lists the faces of the picked body or component.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {

            // The feature display node is created on the first pick if it does not exist yet.
            if (null == m_featureDisplayNode)
                CreateFeatureDisplayNode();
            // A pick with entities shows the grid controls and lists faces; an empty pick hides
            // them and brings back the prompt label. The method returns true in both cases.
            if (e.PsIDs.Count > 0)
            {
                facesInfo.Clear();
                bodyOrComponentLabel.Visible = false;
                dataGridView1.Visible = true;
                textBox1.Visible = true;
                facesCountlabel.Visible = true;
                searchButton.Visible = true;
                enterFaceIdLabel.Visible = true;
                clearButton.Visible = true;
                m_SelectedNode = null;
                // Only the first picked entry is used; its Second member is the tree node of the
                // picked body or component.
                Pair head = e.PsIDs[0] as Pair;
                m_SelectedNode = head.Second as DRARINIXTreeNode;
                ComputepropertyforSelectedNode();

            }
            else
            {
                facesInfo.Clear();
                bodyOrComponentLabel.Visible = true;
                dataGridView1.Visible = false;
                textBox1.Visible = false;
                facesCountlabel.Visible = false;
                searchButton.Visible = false;
                enterFaceIdLabel.Visible = false;
                clearButton.Visible = false;

            }


            return true;
        }
        /// <summary>
        /// Lists the faces of a single body node. The solid and sheet branches do the same work,
        /// and any other body type hides the grid controls and leaves facesInfo empty.
        /// </summary>
        public unsafe void GetFaceList(DRARINIXTreeNode drarinixTreeNode)
        {
            facesInfo.Clear();
            List<int> faceIds = new List<int>();
            List<int> allFaces = new List<int>();
            DRARINIX.CybeLor.EntityItemNode entityItemNode = drarinixTreeNode as DRARINIX.CybeLor.EntityItemNode;
            int iOriginalBody = entityItemNode.GetOriginalBody();
            int iFaceCount = 0;
            int iCount = 0;
            double SurfArea = 0;
            string pUnitString = CADDocument.GetDocumentDisplayUnitAsString();
            // The Area column header carries the document's display unit, so it is rewritten on
            // every listing.
            column5.HeaderText = $"Area (in square {pUnitString})";
            if (DRARINIX.Drivers.PsUtility.IsSolidBody(iOriginalBody))
            {


                DRARINIX.Drivers.PsUtility.GetFaceList(iOriginalBody, ref allFaces);

                for (int i = 0; i < allFaces.Count; i++)
                {
                    iFaceCount = allFaces[i];
                    int iIdentifier;
                    // Face tags are passed to ENTITY.ask_identifier through a local pointer, which
                    // is why the method is unsafe; the returned identifier is the visible,
                    // searchable value.
                    ENTITY.ask_identifier((ENTITY_t)iFaceCount, &iIdentifier);

                    // SurfArea is reused across faces. If ShowSurfaceAreaforEntity fails, it
                    // returns without writing, so the row keeps the previous face's area, or 0 for
                    // the first face.
                    ShowSurfaceAreaforEntity(iFaceCount, ref SurfArea);
                    // Sno is 1-based within this body; for example, 6 faces get the numbers 1
                    // through 6.
                    facesInfo.Add(new FacesInfo() { Sno = i + 1, Identifier = iIdentifier, FaceID = iFaceCount, EntityNode = entityItemNode, Area = SurfArea });
                    iCount++;

                }
                // The count label repeats the body's name and face count, and the same text goes
                // into its tooltip because AutoEllipsis may cut it off.
                facesCountlabel.Text = $"No.of.faces in {Convert.ToString(entityItemNode)} : {iCount}";
                toolTip1.SetToolTip(facesCountlabel, facesCountlabel.Text);
            }
            else if (DRARINIX.Drivers.PsUtility.IsSheetBody(iOriginalBody))
            {

                DRARINIX.Drivers.PsUtility.GetFaceList(iOriginalBody, ref faceIds);

                for (int i = 0; i < faceIds.Count; i++)
                {
                    iFaceCount = faceIds[i];
                    int iIdentifier;
                    ENTITY.ask_identifier((ENTITY_t)iFaceCount, &iIdentifier);
                    ShowSurfaceAreaforEntity(iFaceCount, ref SurfArea);
                    facesInfo.Add(new FacesInfo() { Sno = i + 1, Identifier = iIdentifier, FaceID = iFaceCount, EntityNode = entityItemNode, Area = SurfArea });
                    iCount++;

                }
                facesCountlabel.Text = $"No.of.faces in {Convert.ToString(entityItemNode)} : {iCount}";
                toolTip1.SetToolTip(facesCountlabel, facesCountlabel.Text);
            }

            else
            {
                bodyOrComponentLabel.Visible = true;
                dataGridView1.Visible = false;
                textBox1.Visible = false;
                facesCountlabel.Visible = false;
                searchButton.Visible = false;
                enterFaceIdLabel.Visible = false;
                clearButton.Visible = false;
            }

        }

        /// <summary>
        /// Computes one face's area by passing its tag, as a one-element array, to
        /// GetTopologicalBodyProperties, then rounds the result into surfArea.
        /// </summary>
        private void ShowSurfaceAreaforEntity(int m_PsId, ref double surfArea)
        {

            CLASS_t m_Class = 0;
            // Each output array is sized for one entity, the count passed as the first argument;
            // the centroid and inertia arrays hold 3 and 9 values for that entity.
            double[] surf_area = new double[1];
            double[] magnitudes = new double[1];
            double[] centroid_closed = new double[3];
            double[] inertia_closed = new double[9];
            double[] MOI_closed = new double[1];
            TOPOL_t[] BodyId = new TOPOL_t[1];
            BodyId[0] = (TOPOL_t)m_PsId;

            if (!DRARINIX.Drivers.PsUtility.GetTopologicalBodyProperties(
            1, // Input an integer for the size of each array below
            BodyId,
            ref surf_area, // Returned double array with the length given above
            ref magnitudes, // Returned double array with the length given above
            ref centroid_closed, // Returned double array with the length given above
            ref inertia_closed, // Returned double array with the length given above
            ref MOI_closed, // Returned double array with the length given above
            ref m_Class))
            {
                // On failure, surfArea is left as the caller passed it.
                return;
            }
            double roundedArea;
            // Only the area output is used; the other property arrays are ignored.
            GetRoundedValueforSelectedArea(surf_area[0], out roundedArea);
            surfArea = roundedArea;
            if (BodyId != null)
            {
                BodyId = null;
            }
            surf_area = null;
            MOI_closed = null;
        }

        private void GetRoundedValueforSelectedArea(double surfArea, out double roundedSurfArea)
        {
            string pUnitString = CADDocument.GetDocumentDisplayUnitAsString();
            double pDValue;
            // Area scales with the square of length, so the raw area is multiplied by the linear
            // factor squared. For example, with factor 10 a raw area of 2.5 becomes 250, which is
            // then rounded to the document precision as text and parsed back into a double.
            string pOutValue = UnitConvert.GetRoundedValueAsString(surfArea * (Math.Pow(m_dLinearConvFactor, 2)), m_iDocumentPrecession);
            pDValue = Convert.ToDouble(pOutValue);
            roundedSurfArea = pDValue;
        }
        #endregion


        #region - ITreeEvent -

        /// <summary>
        /// The tree has lost focus to anotherwindow. This event handler will be called directly after exit from
        /// the OnSelectionChanged event handler.
        /// </summary>
        public void OnTreeLostFocus()
        {
            // Losing tree focus needs no action.
            return;

        }

        /// <summary>
        /// A node has been selected in the tree view. Handle any pertinant actions here for node selection.
        /// </summary>
        public bool OnTreeNodeSelected(Object sender, ITreeItem node)
        {
            // Selecting a tree node shows the grid controls, lists the node's faces and then
            // selects the whole node in the document.
            facesInfo.Clear();
            bodyOrComponentLabel.Visible = false;
            dataGridView1.Visible = true;
            textBox1.Visible = true;
            facesCountlabel.Visible = true;
            searchButton.Visible = true;
            enterFaceIdLabel.Visible = true;
            clearButton.Visible = true;
            if (null == m_featureDisplayNode)
                CreateFeatureDisplayNode();
            m_SelectedNode = node as DRARINIXTreeNode;
            ComputepropertyforSelectedNode();
            CADDocument.ClearSelectedEntities();
            // -1 takes the place where DataGridView1_SelectionChanged puts a face tag, so the node
            // as a whole becomes the document selection.
            Pair selectedNode = new Pair(-1, m_SelectedNode);
            CADDocument.AddSelectedEntity(selectedNode);
            CADDocument.RefreshDisplay();



            return true;
        }

        /// <summary>
        /// Lists faces for a node that is not itself a body, such as a file or component, by
        /// collecting its EntityItem descendants and processing each body as GetFaceList does.
        /// </summary>
        private unsafe void GetFaceListforFileNode(DRARINIXTreeNode selectedNode)
        {
            if (selectedNode != null)
            {
                facesInfo.Clear();
                List<NODETYPE> nodetypes = new List<NODETYPE>();
                nodetypes.Add(NODETYPE.EntityItem);
                Dictionary<DRARINIXTreeNode, NODETYPE> items = null;
                items = new Dictionary<DRARINIXTreeNode, NODETYPE>();
                // Fills items with the EntityItem nodes found under selectedNode; each of these is
                // then treated as a body.
                selectedNode.GetNodesOfTypes(nodetypes, true, ref items);

                Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator enumerator = items.GetEnumerator();


                int iCount = 0;
                int totfaceIterator = 0;
                string pUnitString = CADDocument.GetDocumentDisplayUnitAsString();
                column5.HeaderText = $"Area (in square {pUnitString})";

                while (enumerator.MoveNext())
                {
                    List<int> faceIds = new List<int>();
                    List<int> allFaces = new List<int>();
                    DRARINIX.CybeLor.EntityItemNode enumentityItemNode = enumerator.Current.Key as DRARINIX.CybeLor.EntityItemNode;
                    int iOriginalBody = enumentityItemNode.GetOriginalBody();
                    double SurfArea = 0;
                    int iFaceCount = 0;

                    if (DRARINIX.Drivers.PsUtility.IsSolidBody(iOriginalBody))
                    {
                        DRARINIX.Drivers.PsUtility.GetFaceList(iOriginalBody, ref allFaces);
                        for (int j = 0; j < allFaces.Count; j++)
                        {
                            iFaceCount = allFaces[j];
                            int iIdentifier;
                            ENTITY.ask_identifier((ENTITY_t)iFaceCount, &iIdentifier);

                            ShowSurfaceAreaforEntity(iFaceCount, ref SurfArea);

                            // Sno continues across bodies through totfaceIterator. For example, a
                            // first body with 6 faces gets 1 to 6, and a second body with 4 faces
                            // gets 7 to 10.
                            facesInfo.Add(new FacesInfo() { Sno = totfaceIterator + j + 1, Identifier = iIdentifier, FaceID = iFaceCount, EntityNode = enumentityItemNode, Area = SurfArea });
                            iCount++;


                        }

                    }
                    else if (DRARINIX.Drivers.PsUtility.IsSheetBody(iOriginalBody))
                    {
                        DRARINIX.Drivers.PsUtility.GetFaceList(iOriginalBody, ref faceIds);
                        for (int j = 0; j < faceIds.Count; j++)
                        {
                            iFaceCount = faceIds[j];
                            int iIdentifier;
                            ENTITY.ask_identifier((ENTITY_t)iFaceCount, &iIdentifier);
                            ShowSurfaceAreaforEntity(iFaceCount, ref SurfArea);
                            facesInfo.Add(new FacesInfo() { Sno = totfaceIterator + j + 1, Identifier = iIdentifier, FaceID = iFaceCount, EntityNode = enumentityItemNode, Area = SurfArea });
                            iCount++;
                        }

                    }
                    // iCount is cumulative, so after each body the offset and the label both
                    // reflect all faces listed so far, and the label ends with the total.
                    totfaceIterator = iCount;
                    facesCountlabel.Text = $"No.of.faces in {Convert.ToString(selectedNode)} : {iCount}";
                    toolTip1.SetToolTip(facesCountlabel, facesCountlabel.Text);



                }



            }
        }

        #endregion

        #region Redraw
        /// <summary>
        /// Called on redraw. The faces are recomputed only if the document's precision or display
        /// factor has changed since they were cached, so areas follow unit or precision changes.
        /// </summary>
        public void ReDraw()
        {
            if (m_iDocumentPrecession != CADDocument.GetDocumentPrecession() || (m_dLinearConvFactor != CADDocument.GetDisplayConverFactor()))
            {
                m_dLinearConvFactor = CADDocument.GetDisplayConverFactor();
                m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
                // The document selection is cleared because the rebuilt grid starts with no row
                // selected.
                CADDocument.ClearSelectedEntities();
                ComputepropertyforSelectedNode();
            }
        }
        #endregion

        private void ComputepropertyforSelectedNode()
        {

            if (m_SelectedNode == null)
            {
                return;
            }

            // A body node is listed directly; any other node type goes through the descendant
            // search.
            if ((m_SelectedNode.GetNodeType() == NODETYPE.EntityItem))
            {
                GetFaceList(m_SelectedNode);
            }
            else
            {
                GetFaceListforFileNode(m_SelectedNode);
            }
            // The flag is lowered before the rows change and raised only after ClearSelection, so
            // no selection event during the rebuild reaches the document.
            bGriddataAssigned = false;
            // The columns are removed and added again in the same order each time. The handlers
            // read cells by position: 1 is Identifier, 2 is EntityNode and 3 is the face tag.
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add(column1);
            dataGridView1.Columns.Add(column2);
            dataGridView1.Columns.Add(column3);
            dataGridView1.Columns.Add(column4);
            dataGridView1.Columns.Add(column5);

            foreach (FacesInfo faceInfo in facesInfo)
            {
                // Values are added by position in column order; the grid has no data source, so
                // DataPropertyName plays no part in filling it.
                dataGridView1.Rows.Add(faceInfo.Sno, faceInfo.Identifier, faceInfo.EntityNode, faceInfo.FaceID, faceInfo.Area);
            }
            dataGridView1.ClearSelection();
            bGriddataAssigned = true;
        }
        #region - Miscellaneous Information about this Feature -

        /// <summary>
        /// Return the name of the feature.
        /// </summary>
        /// <returns>The name of the feature.</returns>
        public string GetFeatureName()
        {
            // Fixed feature name returned to the host.
            return "ListofFaces";
        }

        /// <summary>
        /// Return true for those features that use a UI, false otherwise.
        /// </summary>
        /// <returns>True if the tool is UI-enabled, false otherwise.</returns>
        public bool HasUI()
        {
            // The feature always shows its own panel.
            return true;
        }

        /// <summary>
        /// For UI Feature, is the Feature UI dockable on the right panel. 
        /// If this method returns false, then the feature UI will be opened as a dialog box.
        /// </summary>
        /// <returns></returns>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// UI Height
        /// </summary>
        /// <returns></returns>
        public int GetFeatureUIHeight()
        {
            return 42;
        }

        #endregion

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.bodyOrComponentLabel = new System.Windows.Forms.Label();
            this.facesCountlabel = new System.Windows.Forms.Label();
            this.searchButton = new System.Windows.Forms.PictureBox();
            this.enterFaceIdLabel = new System.Windows.Forms.Label();
            this.clearButton = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Size = new System.Drawing.Size(400, 300);
            this.myDialog.ClientArea.Controls.Add(this.textBox1);
            this.myDialog.ClientArea.Controls.Add(this.bodyOrComponentLabel);
            this.myDialog.ClientArea.Controls.Add(this.facesCountlabel);
            this.myDialog.ClientArea.Controls.Add(this.dataGridView1);
            this.myDialog.ClientArea.Controls.Add(this.searchButton);
            this.myDialog.ClientArea.Controls.Add(this.clearButton);
            this.myDialog.ClientArea.Controls.Add(this.enterFaceIdLabel);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(0, 45);
            this.dataGridView1.Size = new System.Drawing.Size(255, 195);
            this.dataGridView1.CurrentCell = null;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.Visible = true;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightGray;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.AllowUserToOrderColumns = false;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.DataGridView1_SelectionChanged);
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView1_CellMouseClick);
            // 
            // Column1
            // 
            this.column1.HeaderText = "S.No";
            this.column1.DataPropertyName = "Sno";
            this.column1.Name = "SnoColumn1";
            this.column1.Width = 40;
            // 
            // Column2
            // 
            this.column2.HeaderText = "Identifier";
            this.column2.DataPropertyName = "Identifier";
            this.column2.Name = "IdentifierColumn2";
            this.column2.Width = 65;
            // 
            // Column3
            // 
            this.column3.HeaderText = "EntityNode";
            this.column3.DataPropertyName = "EntityNode";
            this.column3.Name = "EntityNodeColumn3";
            this.column3.Width = 100;
            this.column3.Visible = false;
            // 
            // Column4
            // 
            this.column4.DataPropertyName = "FaceID";
            this.column4.HeaderText = "FaceTag";
            this.column4.Name = "FaceTagColumn4";
            this.column4.Width = 65;
            this.column4.Visible = false;

            // 
            // column5
            // 
            this.column5.DataPropertyName = "Area";
            this.column5.Name = "Column5";
            this.column5.Width = 150;

            this.dataGridView1.Columns.Add(column1);
            this.dataGridView1.Columns.Add(column2);
            this.dataGridView1.Columns.Add(column3);
            this.dataGridView1.Columns.Add(column4);
            this.dataGridView1.Columns.Add(column5);

            // 
            // searchButton
            // 
            this.searchButton.Image = global::DRARINIX.TalviNix.Properties.Resources.search;
            this.searchButton.Location = new System.Drawing.Point(210, 252);
            this.searchButton.Size = new System.Drawing.Size(20, 20);
            this.searchButton.BringToFront();
            this.searchButton.Visible = false;
            this.searchButton.Click += new System.EventHandler(this.SearchButton_Click);
            this.searchButton.MouseHover += new System.EventHandler(this.SearchButton_MouseHover);
            this.searchButton.MouseLeave += new System.EventHandler(this.SearchButton_MouseLeave);

            // 
            // clearButton
            // 
            this.clearButton.Image = global::DRARINIX.TalviNix.Properties.Resources.Close;
            this.clearButton.Location = new System.Drawing.Point(225, 248);
            this.clearButton.Size = new System.Drawing.Size(20, 20);
            this.clearButton.BringToFront();
            this.clearButton.Visible = false;
            this.clearButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ClearButton_MouseClick);
            this.clearButton.MouseHover += new System.EventHandler(this.ClearButton_MouseHover1);
            this.clearButton.MouseLeave += new System.EventHandler(this.ClearButton_MouseLeave);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(125, 250);
            this.textBox1.Size = new System.Drawing.Size(80, 100);
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.ForeColor = System.Drawing.Color.Black;
            this.textBox1.Visible = false;
            this.textBox1.TextChanged += new System.EventHandler(this.TextBox1_TextChanged);
            this.textBox1.KeyPress += new KeyPressEventHandler(this.TextBox1_KeyPress);
            this.textBox1.KeyDown += new KeyEventHandler(this.TextBox1_KeyDown);

            // 
            // bodyOrComponentLabel
            // 
            this.bodyOrComponentLabel.Size = new System.Drawing.Size(255, 280);
            this.bodyOrComponentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bodyOrComponentLabel.Font = new System.Drawing.Font("Arial", 13, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bodyOrComponentLabel.ForeColor = System.Drawing.Color.Gray;
            this.bodyOrComponentLabel.Visible = true;
            // 
            // facesCountlabel
            // 
            this.facesCountlabel.Location = new System.Drawing.Point(2, 5);
            this.facesCountlabel.Size = new System.Drawing.Size(250, 35);
            this.facesCountlabel.Font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.facesCountlabel.ForeColor = System.Drawing.Color.Black;
            this.facesCountlabel.Visible = false;
            this.facesCountlabel.AutoEllipsis = true;
            // 
            // enterFaceIdLabel
            // 
            this.enterFaceIdLabel.Location = new System.Drawing.Point(0, 252);
            this.enterFaceIdLabel.Size = new System.Drawing.Size(200, 40);
            this.enterFaceIdLabel.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.enterFaceIdLabel.ForeColor = System.Drawing.Color.Black;
            this.enterFaceIdLabel.Text = "Enter face identifier";
            this.enterFaceIdLabel.Visible = false;
            // 
            // DRARINIXListofFaces
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Size = new System.Drawing.Size(255, 280);
            this.AutoSize = false;
            this.Name = "DRARINIXListofFaces";
            this.myDialog.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label bodyOrComponentLabel;
        private System.Windows.Forms.Label facesCountlabel;
        private System.Windows.Forms.Label enterFaceIdLabel;
        private System.Windows.Forms.PictureBox searchButton;
        private System.Windows.Forms.PictureBox clearButton;
        private ToolTip toolTip1;

        /// <summary>
        /// The grid and its five columns are created once in InitializeComponent and added back in
        /// the same order by ComputepropertyforSelectedNode on each rebuild.
        /// </summary>
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;

        #endregion

        #region ICADFeature Proxied Methods

        /// <summary>
        /// These explicit interface members forward each call unchanged to the CADFeatureBase
        /// implementation.
        /// </summary>
        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        Boolean DRARINIX.EnSuiteUIUtility.IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        int DRARINIX.EnSuiteUIUtility.IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        DRARINIX.EnSuiteUIUtility.IDocument DRARINIX.EnSuiteUIUtility.IFeatureUI.Document
        {
            get
            {
                return base.Document;
            }
            set
            {
                base.Document = value;
            }
        }

        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }

        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }

        Boolean DRARINIX.EnSuiteUIUtility.IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        Boolean DRARINIX.EnSuiteUIUtility.IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }


        #endregion
    }

    /// <summary>
    /// Data for one grid row: Sno is the 1-based position in the listing, FaceID the face tag used
    /// for selection, Identifier the searchable value, EntityNode the owning body node, and Area
    /// the area in display units rounded to the document precision.
    /// </summary>
    public class FacesInfo
    {
        private int sno;
        private int faceId;
        private EntityItemNode entityNode;
        private double area;
        private int identifier;

        public int Sno
        {
            get { return sno; }
            set { sno = value; }
        }
        public int FaceID
        {
            get { return faceId; }
            set { faceId = value; }
        }
        public EntityItemNode EntityNode
        {
            get { return entityNode; }
            set { entityNode = value; }
        }
        public double Area
        {
            get { return area; }
            set { area = value; }
        }
        public int Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }
    }



}
