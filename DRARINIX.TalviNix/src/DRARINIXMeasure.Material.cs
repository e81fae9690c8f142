/*
 * Handles the mass-measurement material picker, tree selection, dimension creation and the
 * feature-panel interface for the measure tool. A read-only text editor gets a drop-down button
 * that hosts a material explorer tree. Picking a leaf in that tree writes the material key to the
 * file node held in m_MassSelectedNode, recomputes mass properties and puts the editor back into
 * the grid's Material cell. The button's Editor.Tag holds the current material key, a string split
 * on "//", which is later used to reselect that key's node when the list opens again. Selecting a
 * file, assembly, part, compound or material node in Mass mode sets m_MassSelectedNode, and the
 * material handlers depend on it being set first.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using DRARINIX.LorlaLio;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Shared;
using Infragistics.Win;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using UnifiedInterop;
using DRARINIXApplyMaterial;
using DRARINIX.DisplayUtility;

#endregion

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure : CADFeatureBase, IFeatureUI, ITreeEvents
    {
        #region Private_Member
        /// <summary>
        /// Which measuring sub-mode the panel is in; OnTreeNodeSelected only runs the mass path
        /// when this is Mass.
        /// </summary>
        private enum MeasureSubOption { None, EdgeMeasure, TwoEntities, Mass };
        private enum MeasureAngleType { None, Anglular, FaceAngle };
        /// <summary>
        /// Bit flags tested with &amp; against m_nMeasureSelection, so several distance kinds can
        /// be active at once; m_nMaskFlag is 1|2|4|8 = 15, the union of all four.
        /// </summary>
        private enum MeasureType 
        {
            None = 0,
            PointToPoint = 1,
            ShortestDistance = 2,
            CenterToCenter = 4,
            Angle = 8,
            m_nMaskFlag = 15,
        };
        /// <summary>
        /// Builds the material cell editor and sets its initial text and Tag from existingMat. For
        /// a key "A//B//C", the first "//" is at 1 and the last at 4, so the parent is "A" and the
        /// title is Substring(3, 4-1-2) = "B". When the parent is not "MY MATERIALS", the material
        /// is shown only if the parent's type table contains the node name. "MY MATERIALS" entries
        /// are always shown, but are rewritten to a "FROM FILE" key when no matching entry with the
        /// file's density exists. Any other input displays "Not Set" and leaves Tag unset.
        /// </summary>
        private UltraTextEditor CreateTextEditorWithDropDownEdiotrButton(string existingMat)
        {
            // The mass node is either a file node or a direct child of one; the file supplies the
            // density used below.
            FileItemNode file = (m_MassSelectedNode is FileItemNode) ? m_MassSelectedNode as FileItemNode :
               m_MassSelectedNode.Parent as FileItemNode;

            DRARINIXApplyMaterial.MaterialExplorerTree materialsTree = new DRARINIXApplyMaterial.MaterialExplorerTree();
            materialsTree.Size = new System.Drawing.Size(200, 150);
            materialsTree.MouseUp += new MouseEventHandler(MaterialsTree_MouseUp);
            materialsTree.KeyDown += new KeyEventHandler(MaterialsTree_KeyDown);
            Infragistics.Win.UltraWinEditors.DropDownEditorButton dropDownEditorButton;
            dropDownEditorButton = new Infragistics.Win.UltraWinEditors.DropDownEditorButton("MaterialTemplateKey");


            UltraTextEditor ultratexteditor = new UltraTextEditor();
            ultratexteditor.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            ultratexteditor.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            ultratexteditor.ReadOnly = true;
            ultratexteditor.Appearance.BackColor = SystemColors.Menu;


            dropDownEditorButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            dropDownEditorButton.RightAlignDropDown = Infragistics.Win.DefaultableBoolean.True;
            // Fires before the list opens, so the tree is bound to the current file and rebuilt
            // each time rather than once at creation.
            dropDownEditorButton.BeforeDropDown += new BeforeEditorButtonDropDownEventHandler(dropDownEditorButton_BeforeDropDown);



            ultratexteditor.ButtonsRight.Add(dropDownEditorButton);
            ultratexteditor.BeforeEditorButtonDropDown += new BeforeEditorButtonDropDownEventHandler(
                ultratexteditor_BeforeEditorButtonDropDown);

            dropDownEditorButton.Control = materialsTree;

            // Starts empty, so in the "MY MATERIALS" branch h.Count is 0 and control reaches the
            // else-if below.
            Hashtable h = CollectionsUtil.CreateCaseInsensitiveHashtable();

            if (existingMat != "Not Set" && existingMat.Contains("//"))
            {
                string nodeName = MaterialsUtility.GetMaterialNodeName(existingMat);

                int index = existingMat.IndexOf("//");
                string parentMaterial = existingMat.Substring(0, index);
                string materialTitle = existingMat.Substring(index + 2, existingMat.LastIndexOf("//") - index - 2);

                if (parentMaterial != "MY MATERIALS")
                {
                    h = MaterialsUtility.ObtainMaterialTypes(parentMaterial);

                }
                else
                {
                    string density = file.GetMaterialDensity();
                    if (materialsTree.ExistsInMyMaterials(materialTitle, nodeName, density) == false)
                    {
                        // The "FROM FILE" prefix makes SetValidMaterialToComboBox close the list
                        // without applying this entry if it is picked later.
                        existingMat = "FROM FILE//" + materialTitle + "//" + nodeName;
                    }
                }

                if (h.Count > 0)
                {
                    if (existingMat != "Not Set" && h.ContainsKey(nodeName))
                    {
                        // Tag holds the full key and Value only the display name; the drop-down
                        // handler reads Tag to find the node to reselect.
                        dropDownEditorButton.Editor.Tag = existingMat;
                        ultratexteditor.Value = nodeName;
                    }
                    else
                        ultratexteditor.Value = "Not Set";
                }
                else if (parentMaterial == "MY MATERIALS")
                {
                    dropDownEditorButton.Editor.Tag = existingMat;
                    ultratexteditor.Value = nodeName;
                }
                else ultratexteditor.Value = "Not Set";
            }
            else
            {
                ultratexteditor.Value = "Not Set";
            }
            return ultratexteditor;
        }

        /// <summary>
        /// Points the hosted tree at the file owning the selected mass node and reinitialises it,
        /// so the listed materials reflect that file.
        /// </summary>
        void dropDownEditorButton_BeforeDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
        {
            FileItemNode file = (m_MassSelectedNode is FileItemNode) ? m_MassSelectedNode as FileItemNode :
                   m_MassSelectedNode.Parent as FileItemNode;

            DRARINIXApplyMaterial.MaterialExplorerTree materialsTree =
                (sender as DropDownEditorButton).Control as DRARINIXApplyMaterial.MaterialExplorerTree;

            materialsTree.SetFileNode(file);

            materialsTree.Initilize();


        }

        /// <summary>
        /// Enter on a leaf applies the material; unlike a mouse click it does not recompute mass
        /// properties or reopen the grid cell.
        /// </summary>
        void MaterialsTree_KeyDown(object sender, KeyEventArgs e)
        {
            DRARINIXApplyMaterial.MaterialExplorerTree materialsTree = (sender as DRARINIXApplyMaterial.MaterialExplorerTree);

            if (e.KeyData == Keys.Return)
            {
                if (materialsTree.SelectedNodes.Count > 0 && materialsTree.SelectedNodes[0].HasExpansionIndicator == false)
                {
                    DropDownEditorButton dropDownEditorButton = DropDownEditorButton.FromControl(materialsTree);
                    SetValidMaterialToComboBox(materialsTree, dropDownEditorButton);
                }
            }
        }

        /// <summary>
        /// Sizes the drop-down to the editor width and, when the editor holds a material key,
        /// selects and scrolls to that key's node in the tree.
        /// </summary>
        void ultratexteditor_BeforeEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
        {
            if (e.Button.Key == "MaterialTemplateKey")
            {
                ((DropDownEditorButton)e.Button).Control.Width = ((UltraTextEditor)sender).Width;
                UltraTextEditor editor = sender as UltraTextEditor;

                DRARINIXApplyMaterial.MaterialExplorerTree materialsTree = ((DropDownEditorButton)e.Button).Control as DRARINIXApplyMaterial.MaterialExplorerTree;

                if (materialsTree != null)
                {
                    string value = editor.Value.ToString();
                    if (value != "Not Set" && value != "Choose Material" && value.Contains("//"))
                    {
                        // The displayed text is only a name, so the full key is taken from the Tag
                        // that SetValidMaterialToComboBox or the editor builder stored.
                        value = (string)(((e.Button as Infragistics.Win.UltraWinEditors.DropDownEditorButton).Editor as EmbeddableTextBoxWithButtons).Tag);

                        int index = value.IndexOf("//");
                        string parentMaterial = value.Substring(0, index);

                        // Recent entries carry an extra leading segment: "RECENT
                        // MATERIALS//A//B//C" becomes "A//B//C" with parent "A", matching the
                        // regular tree path.
                        if (parentMaterial == "RECENT MATERIALS")
                        {
                            value = value.Substring(index + 2);
                            index = value.IndexOf("//");
                            parentMaterial = value.Substring(0, index);
                        }

                        string materialTitle = value.Substring(index + 2, value.LastIndexOf("//") - index - 2);

                        // The tree is keyed in three levels: the parent name, then parent + "/" +
                        // title, then the full key.
                        UltraTreeNode node = materialsTree.Nodes[parentMaterial].Nodes[parentMaterial + "/" + materialTitle].Nodes[value];
                        
                        if (node != null)
                        {
                            materialsTree.ActiveNode = node;
                            node.Selected = true;
                            node.Parent.BringIntoView(true);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// A left click on a leaf commits the material, then the grid is rebuilt by
        /// ComputeMassProperties. Because of that rebuild, the Material row's value cell is made
        /// editable, activated, given the drop-down again and put in edit mode.
        /// </summary>
        void MaterialsTree_MouseUp(object sender, MouseEventArgs e)
        {
            DRARINIXApplyMaterial.MaterialExplorerTree tree = sender as DRARINIXApplyMaterial.MaterialExplorerTree;

            if (IsValidNodeClicked(e, tree))
            {
                DropDownEditorButton dropDownEditorButton = DropDownEditorButton.FromControl(tree);
                SetValidMaterialToComboBox(tree, dropDownEditorButton);

                ComputeMassProperties();
                for (int i = 0; i < massInfoTable.Rows.Count; i++)
                {
                    // Grid rows are matched to table rows by index, so this relies on massGrid
                    // being bound to massInfoTable in the same order.
                    if (massInfoTable.Rows[i][massInfoTable.Columns[0]].ToString() == "Material")
                    {
                        massGrid.Rows[i].Cells[1].Activation = Activation.AllowEdit;
                        massGrid.Rows[i].Cells[1].Activate();
                        InsertDropDownControlToGridCell(massGrid.Rows[i].Cells[1]);
                        massGrid.PerformAction(UltraGridAction.EnterEditMode);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the first selected tree node's key as the file's material. The key is stored as
        /// a variant property when the root file's implicit source software matches one specific
        /// value, and through SetMaterialProperty otherwise. The density looked up for the key is
        /// saved with it, and Tag is updated. The key, with any recent prefix removed, is added to
        /// the recent list before the display is refreshed.
        /// </summary>
        private void SetValidMaterialToComboBox(DRARINIXApplyMaterial.MaterialExplorerTree explorertree, DropDownEditorButton dropDownEditorButton)
        {
            if (dropDownEditorButton != null && explorertree != null)
            {
                string key = explorertree.SelectedNodes[0].Key;

                int index = key.IndexOf("//");
                string parentMaterial = key.Substring(0, index);
                if (parentMaterial == "RECENT MATERIALS")
                {
                    key = key.Substring(index + 2);
                    index = key.IndexOf("//");
                    parentMaterial = key.Substring(0, index);
                }
                else if (parentMaterial == "FROM FILE")
                {
                    dropDownEditorButton.CloseUp();
                    return;
                }

                if (explorertree.SelectedNodes.Count > 0)
                {
                    dropDownEditorButton.Editor.Value = explorertree.SelectedNodes[0].Text;
                }

                explorertree.SelectedNodes[0].Selected = true;

                dropDownEditorButton.CloseUp();

                if (dropDownEditorButton.Editor.Value != null)
                {
                    FileItemNode file = m_MassSelectedNode as FileItemNode;
                    if (file == null)
                    {
                        file = m_MassSelectedNode.Parent as FileItemNode;
                    }

                    // The source-software check reads the first tree root, not the selected file,
                    // so all files in the document get the same storage path.
                    DRARINIXTreeNode fileRootNode = CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;

                    StringCollection implicitTypes = null;
                    VALUE_TYPE ty = VALUE_TYPE.TYPE_STRING;
                    (fileRootNode as FileItemNode).OriginalDataObject.GetPropertyData(PROPERTY.IMPLICIT_SOURCE_SOFTWARE, ref implicitTypes, ref ty);

                    if (implicitTypes != null && implicitTypes[0] == "SOLIDWORKS")
                    {
                        UNITS units = UNITS.UNITS_UNDEFINED;
                        VALUE_TYPE vt = VALUE_TYPE.TYPE_STRING;
                        file.Variant.AddVariantProperty(PROPERTY.PROP_PART_MATERIAL, key, units, vt);
                    }
                    else
                    {
                        file.SetMaterialProperty(key);
                    }
                    

                    string density = MaterialsUtility.ObtainMaterialProperty(key, "Density");
                    file.SetMaterialDensity(key, density);
                    dropDownEditorButton.Editor.Tag = key;
                }

                explorertree.AddToRecentMaterials(key);

                base.Document.RefreshDisplay();
            }
        }

        /// <summary>
        /// Counts as a commit only for a left click on a selected leaf, and only when the click was
        /// not on an expansion indicator or inside the scrollbar. Clicks that expand nodes or
        /// scroll therefore leave the list open.
        /// </summary>
        private bool IsValidNodeClicked(MouseEventArgs e, DRARINIXApplyMaterial.MaterialExplorerTree tree)
        {
            if (e.Button == MouseButtons.Left && tree != null)
            {
                UIElement tempElement = tree.UIElement.ElementFromPoint(new Point(e.X, e.Y));

                if (tempElement != null && !(tempElement is ExpansionIndicatorUIElement) &&
                    tree.SelectedNodes.Count > 0 && !tree.SelectedNodes[0].HasExpansionIndicator &&
                    tempElement.GetAncestor(typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)) == null)
                {
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Clearing the table empties the bound mass grid.
        /// </summary>
        private void ClearMassInfo()
        {
            massInfoTable.Rows.Clear();
        }
        #endregion

        #region ITreeEvents Member

        /// <summary>
        /// Resets picking state and hides the result grids for every selection, then acts only in
        /// Mass mode; the method returns true on every path. For file, assembly, part, compound and
        /// material nodes, it records the node and computes mass. It then switches to the third tab
        /// and makes the node the document's only selected entity, paired with -1. Body, face, edge
        /// and vertex nodes only update the prompt text.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            InitialiseForPick();
            m_EntityCnt = 0;

            ClearGLEntity();

            measureInfoGrid.Visible = false;
            distInfoCreatDimBtn.Visible = false;
            massGrid.Visible = false;

            if (m_nSubOption != MeasureSubOption.Mass)
            {
                UpdateUserActionLabelText();

                return true;
            }
            if (m_featureDisplayNode == null)
            {
                CreateFeatureDisplayNode();
            }
            else
            {
                // Deletes the existing display list so the previous mass drawing does not stay on
                // screen.
                if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                    GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }   //create feature displaynode

            // cast node to ccenode if possible
            DRARINIXTreeNode tempTreeNode = node as DRARINIXTreeNode;

            // get node type
            NODETYPE nSelNodeType = tempTreeNode.GetNodeType();

            // check for not being null just for sure
            if (node == null)
            {
                return true;
            }

            // catch node type over here

            switch (nSelNodeType)
            {
                case NODETYPE.NODETYPE_FILE:
                case NODETYPE.NODETYPE_ASSEMBLY:
                case NODETYPE.NODETYPE_PART:
                case NODETYPE.NODETYPE_GCOMPOUND:
                case NODETYPE.NODETYPE_MATERIALENTITY:
                    {
                        m_MassSelectedNode = tempTreeNode;
                        ComputeMassProperties();
                        ShowHideMaterialLabel();
                        ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[2];
                        CADDocument.ClearSelectedEntities();
                        CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, node));
                    }
                    break;
                case NODETYPE.NODETYPE_BODY:
                case NODETYPE.NODETYPE_FACE:
                case NODETYPE.NODETYPE_EDGE:
                case NODETYPE.NODETYPE_VERTEX:
                    {
                        UpdateUserActionLabelText();
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Losing tree focus needs no action for this tool.
        /// </summary>
        public void OnTreeLostFocus()
        {
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Turns the single edge measurement arrow into a dimension node at the panel's text size.
        /// The document becomes MODIFIED only if a node was created and it is not already MODIFIED
        /// or NEWCREATED, so a new document keeps its state. The arrow is cleared whether or not
        /// creation succeeded, and any exception is caught and discarded.
        /// </summary>
        private void edgeInfoCreatDimBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_dimArrow != null)
                {
                    m_dimArrow.DimTextSize = m_dDimTextSize;
                    if (m_dimArrow.CreateDimensionNode())
                    {
                        if (CADDocument.DocumentState != DOCUMENTSTATE.MODIFIED && CADDocument.DocumentState != DOCUMENTSTATE.NEWCREATED)
                            CADDocument.DocumentState = DOCUMENTSTATE.MODIFIED;
                    }
                    ClearDimArrow(m_dimArrow);
                }
                CADDocument.RefreshDisplay();
                UpdateUserActionLabelText();
            }
            catch { }
        }

        /// <summary>
        /// Each distance arrow whose bit is set in m_nMeasureSelection becomes a dimension and is
        /// then cleared. With PointToPoint and CenterToCenter selected (1|4 = 5), two nodes can be
        /// created while the shortest-distance arrow is left as is. The document state changes once
        /// if any node was created.
        /// </summary>
        private void distInfoCreatDimBtn_Click(object sender, EventArgs e)
        {
            try
            {
                bool createDim = false;
                if (m_dimPt2PtArrow != null && (m_nMeasureSelection & MeasureType.PointToPoint) == MeasureType.PointToPoint)
                {
                    m_dimPt2PtArrow.DimTextSize = m_dDimTextSize;
                    if (m_dimPt2PtArrow.CreateDimensionNode())
                    {
                        createDim = true;
                    }
                    ClearDimArrow(m_dimPt2PtArrow);
                }
                if (m_dimCntrArrow != null && (m_nMeasureSelection & MeasureType.CenterToCenter) == MeasureType.CenterToCenter)
                {
                    m_dimCntrArrow.DimTextSize = m_dDimTextSize;
                    if (m_dimCntrArrow.CreateDimensionNode())
                    {
                        createDim = true;
                    }
                    ClearDimArrow(m_dimCntrArrow);
                }
                if (m_dimShrtDistArrow != null && (m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance)
                {
                    m_dimShrtDistArrow.DimTextSize = m_dDimTextSize;
                    if (m_dimShrtDistArrow.CreateDimensionNode())
                    {
                        createDim = true;
                    }
                    ClearDimArrow(m_dimShrtDistArrow);
                }
                if (createDim)
                {
                    if (CADDocument.DocumentState != DOCUMENTSTATE.MODIFIED && CADDocument.DocumentState != DOCUMENTSTATE.NEWCREATED)
                        CADDocument.DocumentState = DOCUMENTSTATE.MODIFIED;
                }
                CADDocument.RefreshDisplay();
                UpdateUserActionLabelText();
            }
            catch { }
        }

        private void massGrid_Click(object sender, EventArgs e)
        {
            // Needed to ResetActiveRowAppearance since Material Field has combobox for setting material
            massGrid.DisplayLayout.Override.ResetActiveRowAppearance();
        }
        /// <summary>
        /// Opens the material list on the first click when the cell's editor is a container hosting
        /// the material text editor, so the user does not have to press the button.
        /// </summary>
        private void massGrid_ClickCell(object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
        {
            if (e.Cell.EditorComponentResolved != null)
            {
                var container = e.Cell.EditorComponent as UltraControlContainerEditor;
                var editor = container != null ? container.EditingControl as UltraTextEditor : null;

                if (editor != null)
                {
                    (editor.ButtonsRight["MaterialTemplateKey"] as DropDownEditorButton).DropDown();
                }
            }
        }
        #endregion

        #region "IFeatureUI Member"
        /// <summary>
        /// The IFeatureUI members are explicit implementations that forward each call to
        /// CADFeatureBase without changes.
        /// </summary>
        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        bool IFeatureUI.IsFeatureUIDocked()
        {
            return base.IsFeatureUIDocked();
        }

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        int IFeatureUI.ValidateInput()
        {
            return (base.ValidateInput());
        }

        /// <summary>
        /// Reads and writes the base class document, so the interface and the base share one
        /// document reference.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.IDocument IFeatureUI.Document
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

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }
        #endregion
    }
}
