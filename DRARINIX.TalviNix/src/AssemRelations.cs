/*
 * Shows, for one selected assembly component, which components contain it and which components it
 * contains, and lets the user highlight the instances of a listed component in the CAD view.
 * Initialize builds a flat bill of materials from the document tree's first root into
 * m_ComponentsList. Tree selection, picks in the view and Initialize all lead into
 * SetAssemblyRelationForText and ShowParentChildListView, which use that list to rebuild
 * m_ParentList and m_ChildList. Those lists are mirrored into two observable row collections bound
 * to WPF data grids, and selecting a grid row highlights the stored nodes of the entry at the same
 * index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CADDocuments;
using DRARINIX.MelveTor;
using System.Collections.ObjectModel;
using System.Web.UI;
using DRARINIX.CybeLor;
using DRARINIX.LorlaLio;
using DRARINIX.TalviNix.WPFUserControls;

namespace DRARINIX.TalviNix
{
    // This class is used to keep track of the ComponentName and the information about the data line between (ComponentName1--Data --> ComponentName2)
    class AssemInterToolGridInfo
    {
        public int SNo { get; set; }
        public string ComponentName1 { get; set; }
        public string ComponentName2  { get; set; }

        public string DataInfo  { get; set; }
        public string Comp1ToolTip  { get; set; }
        public string Comp2ToolTip  { get; set; }
        public string DataInfoToolTip  { get; set; }

        /// <summary>
        /// Each instance starts with its own empty list, so instances never share tags.
        /// </summary>
        public List<string> DataTagList = new List<String>();

    }//End AssemInterToolGridInfo

    /// <summary>
    ///WPFAssemRelations shows the parents and the children of the component selected in an assembly
    ///and highlights the instances of the component chosen in the lists
    /// </summary>

    public class WPFAssemRelations : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, ICADFeature, ITreeEvents, INotifyPropertyChanged
    {
        #region DataMember

        /// <summary>
        /// Node whose relations Initialize shows if it is set; End resets it to null.
        /// </summary>
        private DRARINIXTreeNode m_pCurrentNode;
        /// <summary>
        /// Flat bill of materials built in Initialize, one entry per component name with its
        /// instance count and instance tree nodes; children and parents are both looked up by name
        /// in this list.
        /// </summary>
        List<BOMStruct> m_ComponentsList = new List<BOMStruct>();
        /// <summary>
        /// Parent entries for the current selection, grouped by parent name; index i here is row i
        /// of the parent grid.
        /// </summary>
        List<BOMStruct> m_ParentList = new List<BOMStruct>();
        /// <summary>
        /// Child entries for the current selection, grouped by child name; index i here is row i of
        /// the child grid.
        /// </summary>
        List<BOMStruct> m_ChildList = new List<BOMStruct>();
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Header text for the child grid, read through DataContext; ShowParentChildListView sets
        /// it and raises PropertyChanged so the bound label updates.
        /// </summary>
        public String listOfChildren { get; set; }

        public String listOfParents { get; set; }


        /// <summary>
        /// Rows given to ParentGrid as ItemsSource; cleared and refilled on each selection, so the
        /// same collection stays bound.
        /// </summary>
        private ObservableCollection<ParentChildGrid> parentGridData = new ObservableCollection<ParentChildGrid>();
        private ObservableCollection<ParentChildGrid> childGridData = new ObservableCollection<ParentChildGrid>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private WPFAssemRelationsUC assemblyRelations;
        public DRARINIXButton CloseButton;
        private WPFLabel assemblyRelationForLabel;
        /// <summary>
        /// After InitializeComponent this refers to the grid inside the WPF user control, not the
        /// DataGrid first constructed there.
        /// </summary>
        private System.Windows.Controls.DataGrid ChildGrid;
        private WPFLabel drarinixLabel2;
        private WPFLabel drarinixLabel3;
        private WPFLabel pickComponentLabel;
        private System.Windows.Controls.DataGrid ParentGrid;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Controls.StackPanel stGridPanel;

        #endregion DataMember

        /// <summary>
        /// DataContext is set after InitializeComponent creates the user control, so its bindings
        /// to listOfParents and listOfChildren resolve against this instance.
        /// </summary>
        public WPFAssemRelations()
        {
            InitializeComponent();
            assemblyRelations.DataContext = this;

        }//End WPFAssemRelations()



        #region IFeatureUI Members

        public void ReDraw()
        {
            return;
        }//End ReDraw ()

        
        /// <summary>
		///Initialize() sets the Filter for the components which should be handled
		/// </summary>

        public void Initialize()
        {
            // Restricts picking in the view to the PART filter.
            this.SetPickFilter((int)PICKFILTER.PART);
            this.Focus();
            this.Dock = DockStyle.Fill;
            // Builds the name lookup that ShowParentChildListView searches, starting from the
            // tree's first root node; it must exist before relations are shown.
            CCECADDocumentUtilities.GetBOMStructure(((UltraTree)CADDocument.GetTree()).Nodes[0] as DRARINIXTreeNode, m_ComponentsList, false);
            
            if (this.m_pCurrentNode != null)
            {
                this.SetAssemblyRelationForText(this.m_pCurrentNode.Text);
                this.ShowParentChildListView(this.m_pCurrentNode);
            }
            (this.Document as CADDocumentBase).IsUnitsDropDownBtnVisible = false;
        }//End Initialize()

        /// <summary>
		///End() remove the data list created by class
		/// </summary>

        public void End()
        {
            // Empties the lookup and relation lists; the grids' row collections are left as they
            // are.
            this.m_ComponentsList.Clear();
            this.m_ParentList.Clear();
            this.m_ChildList.Clear();
            if (this.m_pCurrentNode != null)
            {
                this.m_pCurrentNode = null;
            }
        }//End End()


        public String GetFeatureName()
        {
            return "DRARINIXAssemblyRelations";
        }//End GetFeatureName()
        
        /// <summary>
		///HasUI() tells that this feature has an UI
		/// </summary>
		/// <returns>
		///returns true
		/// </returns>
        public Boolean HasUI()
        {
            return true;
        }//End HasUI()

        public Boolean IsFeatureUIDocked()
        {
            return false;
        }//End IsFeatureUIDocked()

        public int GetFeatureUIHeight()
        {
            return 321;
        }//End GetFeatureUIHeight()

        public Boolean IsTreeFeatureTool()
        {
            return true;
        }

        /// <summary>
		///CloseButton_Click() method is used to exit the current dialog box
		/// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Asks the owning document to reset its feature; if the document is not a
            // CADDocumentBase nothing happens.
            CADDocumentBase document = this.Document as CADDocumentBase;
            if (document != null)
            {
                document.ResetFeature();
            }
        }//End CloseButton_Click()

        /// <summary>
		///OnTreeNodeSelected() method selects the node and shows its parents and children
		/// </summary>
        public Boolean OnTreeNodeSelected(object sender, ITreeItem node)
        {

            // Replaces the document selection with the chosen tree node, wrapped in a Pair with -1
            // first, the same Pair shape PickedEntities reads back through Second.
            CADDocument.ClearSelectedEntities();
            CADDocument.AddSelectedEntity(new Pair(-1, node));
            this.SetAssemblyRelationForText(((DRARINIXTreeNode)node).Text);
            this.ShowParentChildListView((DRARINIXTreeNode)node);
            return true;

        }//End OnTreeNodeSelected(object sender, ITreeItem node)


        public void OnTreeLostFocus()
        {

        }//End OnTreeLostFocus()

        /// <summary>
		///pickProperty() method is used to pick the properties
		/// </summary>
        public OnPickSelected pickProperty
        {
            // A new delegate wrapping PickedEntities is created on every read.
            get { return new OnPickSelected(this.PickedEntities); }
        }//End pickProperty()

        /// <summary>
		///PickedEntities() method shows the parents and children of the picked component
		/// </summary>
        public Boolean PickedEntities(PickEventArgs e)
        {
            // Only the first picked ID is used. If its Second is not a DRARINIXTreeNode the label
            // is hidden but the grids keep the previous relations.
            if (e.PsIDs.Count > 0)
            {
                DRARINIXTreeNode node = (e.PsIDs[0] as Pair).Second as DRARINIXTreeNode;
                this.SetAssemblyRelationForText(node != null ? node.Text : null);
                if (node != null)
                {
                    this.ShowParentChildListView(node);
                }
            }
            return false;
        }//End PickedEntities(PickEventArgs e)
        private void HighlightSelectedNode(Object sender, int iIndex, List<BOMStruct> listToHighlight)
        {            
            // -1 is the DataGrid's index when no row is selected, which also happens when
            // ShowParentChildListView clears the rows; returning here leaves the current highlight
            // alone.
            if (iIndex == -1)
                return;
            CADDocument.ClearSelectedEntities();                       
            // Row index equals list index because AddItemsToGrid adds rows in list order. Example:
            // parents [A with 2 instances, B with 1] give rows SNo 1 A and SNo 2 B; selecting the
            // second row (index 1) highlights B's single node.
            BOMStruct node = listToHighlight[iIndex];
            for (int i = 0; i < node.nodes.Count; i++)
            {                
                HighlightNode(node.nodes[i]);
            }
            // Redraws once after all instances are highlighted rather than per node.
            Document.RefreshDisplay();
        }//End HighlightSelectedNode
        #endregion IFeatureUI Members

        #region Events

        private void ParentGridList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Both grids share HighlightSelectedNode; only the list passed differs.
            HighlightSelectedNode(sender, ParentGrid.SelectedIndex, this.m_ParentList);
        }//End ParentGridList_SelectionChanged

        private void ChildGridList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            HighlightSelectedNode(sender, ChildGrid.SelectedIndex, this.m_ChildList);
        }//End ChildGridList_SelectionChanged

        public void SetAssemblyRelationForText(String text)
        {
            if (text != null)
            {
                // Drops WinForms tooltips on this control; the full name is shown as the WPF
                // label's own tooltip instead.
                this.toolTip.RemoveAll();
                assemblyRelationForLabel.Visibility = System.Windows.Visibility.Visible;
                assemblyRelationForLabel.Content = "Component_ : " + text;
                assemblyRelationForLabel.ToolTip = text;
            }
            else
            {
                // Hidden keeps the label's layout space, unlike the Collapsed state used for empty
                // grids.
                assemblyRelationForLabel.Visibility = System.Windows.Visibility.Hidden;
                assemblyRelationForLabel.Content = "";
            }

        }//End SetAssemblyRelationForText

        private void AddItemsToGrid(List<BOMStruct> ListToBeAdded, ref ObservableCollection<ParentChildGrid> gridList)
        {
            if (ListToBeAdded.Count != 0)
            {
                for (int i = 0; i < ListToBeAdded.Count; i++)
                {
                    BOMStruct nodeorg_1 = ListToBeAdded[i];
                    // SNo is the 1-based position, so the first entry is 1. Only the name is
                    // shown; count and nodes stay in the list for highlighting.
                    gridList.Add(new ParentChildGrid { SNo = i+1, ComponentName = nodeorg_1.name });
                }

            }

        }//End AddItemsToGrid


        /// <summary>
        /// Rebuilds both relation lists and both grids for node. An EntityItemNode gets a single
        /// parent, its tree parent. A FileItemNode gets children from the names of its direct
        /// FileItemNode children and parents from every instance of its own name in
        /// m_ComponentsList. Any other node type leaves both lists empty, so both grids collapse.
        /// </summary>
        private void ShowParentChildListView(DRARINIXTreeNode node)
        {
            this.parentGridData.Clear();
            this.childGridData.Clear();
            this.m_ParentList.Clear();
            this.m_ChildList.Clear();
            // Hides the pick prompt and shows the grid panel; nothing in the shown code reverses
            // this.
            pickComponentLabel.Visibility = System.Windows.Visibility.Hidden;
            this.stGridPanel.Visibility = System.Windows.Visibility.Visible;
            if (node is EntityItemNode)
            {
                BOMStruct parentStruct = new BOMStruct();
                parentStruct.count = 1;
                // The name comes from the parent's data object, and the parent is stored as a
                // FileItemNode so the row can be highlighted.
                parentStruct.name = (node.Parent as DRARINIXTreeNode).OriginalDataObject.NODENAME;
                parentStruct.nodes = new List<FileItemNode>();
                parentStruct.nodes.Add(node.Parent as FileItemNode);
                this.m_ParentList.Add(parentStruct);
            }
            else if (node is FileItemNode)
            {
                String nodeOrgData_1 = node.OriginalDataObject.NODENAME;
                // A child name repeated under this node is handled once, because the instance scan
                // below already collects every instance of that name whose parent matches.
                HashSet<String> seenChildNames = new HashSet<String>();
                for (int i = 0; i < ((UltraTreeNode)node).Nodes.Count; i++)
                {
                    if (((UltraTreeNode)node).Nodes[i] is FileItemNode)
                    {
                        String s = ((((UltraTreeNode)node).Nodes[i]) as FileItemNode).OriginalDataObject.NODENAME;
                        if (!seenChildNames.Add(s))
                            continue;
                        for (int j = 0; j < m_ComponentsList.Count; j++)
                        {
                            BOMStruct intExtStruct = m_ComponentsList[j];
                            // String.Compare here is case-sensitive, so names that differ only in
                            // case are different components.
                            if (String.Compare(intExtStruct.name, s) == 0)
                            {
                                // Keeps the instances whose tree parent has the selected node's
                                // name. Matching is by name, so instances under other occurrences
                                // of the same assembly also count. Example: assembly S appears
                                // twice, each holding one bolt B; the BOM entry for B lists both,
                                // both parents are named S, so the child row B gets count 2.
                                for (int k = 0; k < intExtStruct.count; k++)
                                {
                                    String nodeorg_2 = (((DRARINIXTreeNode)intExtStruct.nodes[k]).Parent as DRARINIXTreeNode).OriginalDataObject.NODENAME;
                                    if (String.Compare(nodeOrgData_1, nodeorg_2) == 0)
                                    {
                                        Boolean isNameFound = false;
                                        for (int m = 0; m < m_ChildList.Count; m++)
                                        {
                                            BOMStruct childStruct = m_ChildList[m];
                                            // An existing entry with this name gets the instance
                                            // and a higher count, and is put back at index m so
                                            // rows keep first-seen order.
                                            if (String.Compare(childStruct.name, intExtStruct.nodes[k].OriginalDataObject.NODENAME) == 0)
                                            {
                                                isNameFound = true;
                                                childStruct.count++;
                                                childStruct.nodes.Add(intExtStruct.nodes[k]);
                                                m_ChildList.RemoveAt(m);
                                                m_ChildList.Insert(m, childStruct);
                                                break;
                                            }
                                        }
                                        if (!isNameFound)
                                        {

                                            BOMStruct childStruct = new BOMStruct();
                                            childStruct.name = intExtStruct.nodes[k].OriginalDataObject.NODENAME;
                                            childStruct.count = 1;
                                            childStruct.nodes = new List<FileItemNode>();
                                            childStruct.nodes.Add(intExtStruct.nodes[k]);
                                            m_ChildList.Add(childStruct);
                                        }
                                    }
                                }
                                // Only the first BOM entry with this name is used.
                                break;
                            }
                        }
                    }
                }

                // Parents: every instance of the selected component's name contributes its tree
                // parent, grouped by the parent's name.
                for (int l = 0; l < m_ComponentsList.Count; l++)
                {
                    BOMStruct intExtStruct_1 = m_ComponentsList[l];
                    if (String.Compare(intExtStruct_1.name, node.OriginalDataObject.NODENAME) == 0)
                    {
                        for (int n = 0; n < intExtStruct_1.nodes.Count; n++)
                        {
                            // fileNode is the parent of this instance; its Key, not its name,
                            // tells two occurrences of the same parent assembly apart.
                            FileItemNode fileNode = (((DRARINIXTreeNode)intExtStruct_1.nodes[n]).Parent as FileItemNode);
                            String nodeorg_3 = fileNode.OriginalDataObject.NODENAME;
                            Boolean isNameFound = false;
                            for (int o = 0; o < m_ParentList.Count; o++)
                            {
                                BOMStruct parentStruct = m_ParentList[o];
                                if (String.Compare(parentStruct.name, nodeorg_3) == 0)
                                {
                                    // Every stored node is compared. A second pass over a stored
                                    // file node matches it and is not counted
                                    // twice. If the key differs, the instance is appended and the
                                    // loop stops, so later rows with the same name are not
                                    // checked.
                                    if (parentStruct.nodes.Exists(p => p.Key == fileNode.Key))
                                    {
                                        isNameFound = true;
                                    }
                                    else
                                    {
                                        isNameFound = true;
                                        parentStruct.count++;
                                        parentStruct.nodes.Add(fileNode);                  
                                        m_ParentList.RemoveAt(o);
                                        m_ParentList.Insert(o, parentStruct);
                                        break;
                                    }
                                }
                            }
                            // No entry with this parent name yet, so a new row starts with a count
                            // of 1.
                            if (!isNameFound)
                            {

                                BOMStruct parentStruct = new BOMStruct();
                                parentStruct.count = 1;
                                parentStruct.name = nodeorg_3;
                                parentStruct.nodes = new List<FileItemNode>();
                                parentStruct.nodes.Add(fileNode);                              
                                this.m_ParentList.Add(parentStruct);
                            }
                        }
                        // Stops at the first BOM entry matching the selected name.
                        break;
                    }
                }
            }
       

            // The header text reflects the result, and OnPropertyChanged pushes the new value to
            // the bound label.
            if (this.m_ParentList.Count != 0)
            {
                assemblyRelations.ParentGridList.Visibility = System.Windows.Visibility.Visible;
                this.AddItemsToGrid(this.m_ParentList, ref parentGridData);
                this.ParentGrid.ItemsSource = parentGridData;
                listOfParents = "List of Parents";
                OnPropertyChanged("listOfParents");

            }
            
            else
            {
                // Collapsed removes the empty grid from the layout; the header reports None
                // instead.
                assemblyRelations.ParentGridList.Visibility = System.Windows.Visibility.Collapsed;
                listOfParents = "List of Parents: None";
                OnPropertyChanged("listOfParents");
            }

            if (this.m_ChildList.Count != 0)
            {
                assemblyRelations.ChildGridList.Visibility = System.Windows.Visibility.Visible;
                this.AddItemsToGrid(this.m_ChildList, ref childGridData);
                this.ChildGrid.ItemsSource = childGridData;
                
                listOfChildren = "List of Children";
                OnPropertyChanged("listOfChildren");

            }
            else
            {
                assemblyRelations.ChildGridList.Visibility = System.Windows.Visibility.Collapsed;
                listOfChildren = "List of Children: None";
                OnPropertyChanged("listOfChildren");
            }

        }//private void ShowParentChildListView(DRARINIXTreeNode node)

        /// <summary>
        /// Notifies WPF bindings; does nothing while no handler has subscribed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Events

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container, which owns toolTip, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the WinForms shell and hosts the WPF user control in elementHost1 inside
        /// myDialog. After creating placeholder WPF objects, it rebinds ParentGrid, ChildGrid,
        /// stGridPanel and the labels to the controls inside that user control, so all later code
        /// works on the visible ones. The inherited Ok, Cancel and help buttons are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.assemblyRelations = new WPFAssemRelationsUC();
            this.ParentGrid = new System.Windows.Controls.DataGrid();
            this.stGridPanel = new System.Windows.Controls.StackPanel();
            this.pickComponentLabel = new WPFLabel();
            this.drarinixLabel3 = new WPFLabel();
            this.assemblyRelationForLabel = new WPFLabel();
            this.ChildGrid = new System.Windows.Controls.DataGrid();
            this.drarinixLabel2 = new WPFLabel();
            this.CloseButton = new DRARINIXButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.assemblyRelations;
            this.elementHost1.AutoSize = true;
            // 
            // myDialog
            // 
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            this.myDialog.AutoSize = true;
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-40, -17);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-25, -17);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(-51, 1);
            this.helpButton.Visible = false;
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.Color.White;
            // 
            // ParentGrid
            // 
            this.ParentGrid = this.assemblyRelations.ParentGridList;
            this.ParentGrid.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ParentGridList_SelectionChanged);
            this.stGridPanel = this.assemblyRelations.gridPanel;
            this.pickComponentLabel = this.assemblyRelations.pickComponentLabel;
            this.drarinixLabel3 = this.assemblyRelations.listOfParents;
            this.assemblyRelationForLabel = this.assemblyRelations.assemRelationLabel;
            // 
            // ChildGrid
            // 
            this.ChildGrid = this.assemblyRelations.ChildGridList;
            this.ChildGrid.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ChildGridList_SelectionChanged);
            this.drarinixLabel2 = this.assemblyRelations.listOfChildren;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.CloseButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
            appearance1.BorderColor = System.Drawing.Color.Transparent;
            this.CloseButton.HotTrackAppearance = appearance1;
            this.CloseButton.Location = new System.Drawing.Point(122, 0);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.ShowFocusRect = false;
            this.CloseButton.ShowOutline = false;
            this.CloseButton.Size = new System.Drawing.Size(19, 19);
            this.CloseButton.TabIndex = 64;
            this.CloseButton.TabStop = false;
            this.CloseButton.UseAppStyling = false;
            this.CloseButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.CloseButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // WPFAssemRelations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DRARINIXAssemblyRelations";
            this.AutoSize = true;
            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ResumeLayout(false);
            this.myDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }//End WPFAssemRelations
    /// <summary>
    /// Row type for both grids; the DataGrid reads its properties through bindings.
    /// </summary>
    class ParentChildGrid
    {
        public int SNo { get; set; }
        public string ComponentName { get; set; }
    }//End ParentChildGrid
}//End DRARINIX.TalviNix
