/*
 * Drives a panel that inserts a component file into an assembly of the active CAD document. The
 * target assembly can come from the "Insert To" combo box, from a pick in the display or from a
 * tree selection. Picks and tree selections are first narrowed to assembly grouping nodes and
 * coordinate-system nodes, then routed through DisplayInsertOptionForAddingFile, which keeps
 * m_SelectedAssemblyFileItem and the combo in step and highlights the target. A coordinate-system
 * node chosen the same way is held separately. The OK button hands the file path, target assembly
 * and coordinate system to the document and then resets the panel. Initialize reads the document's
 * tree, so it must run after a document is attached.
 */
using System.Collections;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CADDocuments;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using UnifiedInterop;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Web.UI;
using System;
using System.Collections.Generic;
using System.IO;
using Infragistics.Win;
namespace DRARINIX.TalviNix
{
    /// <summary>
    /// This class is used to insert a component file into assembly tree node of the active document.
    /// </summary>
    public class InsertComponent : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Name of the InsertComponent feature.
        /// </summary>
        private const string INSERT_COMPONENT_FEATURE_NAME = "InsertComponent";

        /// <summary>
        /// Selected assembly file item
        /// </summary>
        private DRARINIXTreeNode m_SelectedAssemblyFileItem = null;

        /// <summary>
        /// Selected Coordinate sytem node
        /// </summary>
        private DRARINIXTreeNode m_SelectedCSysNode = null;

        /// <summary>
        /// Designer container released in Dispose; it stays null unless the designer adds
        /// non-visual components.
        /// </summary>
        private IContainer components = null;
        private DRARINIXLabel CSysHeaderLabel;
        public DRARINIXButton closeButton;
        protected DRARINIXButton cancelButton;
        protected DRARINIXButton okButton;
        /// <summary>
        /// Holds the picked coordinate system; clearing it raises PickCtrlOnDataClearEvent, which
        /// resets m_SelectedCSysNode through its "Select_CSys" tag.
        /// </summary>
        private DRARINIXPickCtrl drarinixInsertCompCSysPickCtrl;
        private DRARINIXGroupBox drarinixGroupBox1;
        protected DRARINIXButton browseFileButton;
        /// <summary>
        /// Path of the file to insert; typing and browsing both end in
        /// insertComponentEditBox_ValueChanged, which enables OK only for non-empty text.
        /// </summary>
        private DRARINIXEditBox insertComponentEditBox;
        private DRARINIXGroupBox insertToGroupBox;
        /// <summary>
        /// Each item is a ValueListItem whose DataValue is the tree node and whose DisplayText is
        /// its text; after FillComboBoxes, index 0 is the tree root.
        /// </summary>
        private DRARINIXComboBox insertToCombobox;

        /// <summary>
        /// Construct the insert component
        /// </summary>
        public InsertComponent()
        {
            // InitializeComponent moves the base dialog's Ok and Cancel buttons off-screen and
            // hides them, so okButton and cancelButton are the visible ones. okButton starts
            // disabled, and cancelButton shares closeButton_Click.
            this.InitializeComponent();
        }

        /// <summary>
        /// Method for identifying represents FeatureTool or not.
        /// </summary>
        /// <returns>Returns the boolean value represents FeatureTool or not.</returns>
        public bool IsTreeFeatureTool()
        {
            // Always true, reporting this feature as a tree feature tool.
            return true;
        }

        /// <summary>
        /// Required method for Display.
        /// </summary>
        public void ReDraw()
        {
        }

        #region "IFeatureUI Methods"

        /// <summary>
        /// Initializes the InsertComponent UI
        /// </summary>
        public void Initialize()
        {
            // configure the pick function and ui size
            this.SetPickFilter(48);
            this.Dock = DockStyle.Fill;

            // The first root node of the tree is the default target, matching index 0 that
            // FillComboBoxes selects.
            DRARINIXTreeNode root = this.CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
            if (null != root)
            {
                this.m_SelectedAssemblyFileItem = root;
            }

            // The handler is detached while filling, so setting SelectedIndex to 0 does not run
            // DoComponentSelection and highlight the root before the user acts.
            // InitializeComponent already subscribed once, so the -= and += pair still leaves
            // exactly one subscription.
            this.insertToCombobox.ValueChanged -= new EventHandler(insertToCombobox_ValueChanged);
            FillComboBoxes();
            this.insertToCombobox.ValueChanged += new EventHandler(insertToCombobox_ValueChanged);

            (this.Document as CADDocumentBase).IsUnitsDropDownBtnVisible = false;
        }

        /// <summary>
        /// Perform actions on exit
        /// </summary>
        public void End()
        {
        }

        /// <summary>
        /// Returns the feature name
        /// </summary>
        /// <returns></returns>
        public string GetFeatureName()
        {
            return INSERT_COMPONENT_FEATURE_NAME;
        }

        /// <summary>
        /// Returns bool value true.  This function determines whether the custom feature 
        /// is supposed to display a custom user interface.
        /// </summary>
        public bool HasUI()
        {
            return true;
        }

        /// <summary>
        /// Returns bool value false.  This function determines whether the custom user interface
        /// should be docked (embedded).
        /// </summary>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// Turns a picked or selected tree node into the insert target or the coordinate system.
        /// Grouping and file nodes resolve to an assembly and sync the combo and highlight;
        /// coordinate-system nodes only fill the pick control. Grouping nodes and the parents used
        /// here are cast to FileItemNode, so they must be of that type.
        /// </summary>
        private void DisplayInsertOptionForAddingFile(DRARINIXTreeNode node)
        {
            if (null == node)
            {
                return;
            }
            switch (node.GetNodeType())
            {
                // A grouping node that is itself an assembly becomes the target; otherwise its
                // parent is taken, e.g. picking a sub-group "Bolts" under assembly "Frame" targets
                // "Frame".
                case NODETYPE.GROUPING:
                    {
                        if (((FileItemNode)node).IsAssembly)
                        {
                            m_SelectedAssemblyFileItem = (FileItemNode)node;
                        }
                        else
                        {
                            m_SelectedAssemblyFileItem = (FileItemNode)((FileItemNode)node).Parent;
                        }
                        break;
                    }
                // A file node is resolved through its parent: the parent if it is an assembly,
                // else the grandparent.
                case NODETYPE.CAD_FILE:
                    {
                        if (((FileItemNode)node.Parent).IsAssembly)
                        {
                            m_SelectedAssemblyFileItem = (FileItemNode)node.Parent;
                        }
                        else
                        {
                            m_SelectedAssemblyFileItem = (FileItemNode)((FileItemNode)node.Parent).Parent;
                        }
                        break;
                    }
                // Returns early, so choosing a coordinate system never changes the combo, the
                // target or the OK state. The viewport selection is replaced by this single node.
                case NODETYPE.CSYS_PROPERTY:
                    {
                        m_SelectedCSysNode = node;

                        drarinixInsertCompCSysPickCtrl.SetPickedEntity(node);
                        this.CADDocument.DisplayControl.ClearSelectedEntities();
                        this.CADDocument.DisplayControl.AddSelectedEntity(new Pair(-1, node));
                        return;
                    }
                default:
                    {
                        return;
                    }
            }

            // Only the grouping and file cases reach here; the combo is synced without firing its
            // handler, then DoComponentSelection highlights the target.
            if (null != m_SelectedAssemblyFileItem)
            {
                SetPickedEntityInCombobox(m_SelectedAssemblyFileItem);

                FileItemNode fileItem = m_SelectedAssemblyFileItem as FileItemNode;
                if (fileItem != null)
                {
                    DoComponentSelection(fileItem);
                }
            }

            // OK is enabled only once a file path is present; clearing the path elsewhere disables
            // it.
            if (!string.IsNullOrEmpty(insertComponentEditBox.Text))
            {
                okButton.Enabled = true;
            }
        }

        public string GetSubToolbar()
        {
            return null;
        }

        public string GetDisplayTitle()
        {
            return "Insert Component";
        }

        public int GetFeatureUIHeight()
        {
            return 197;
        }

        /// <summary>
        /// Resets the active feature of the document.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Also wired to cancelButton in InitializeComponent, so both buttons end the feature
            // the same way.
            CADDocumentBase document = this.Document as CADDocumentBase;
            if (null != document)
            {
                document.ResetFeature();
            }
        }

        /// <summary>
        /// This method inserts the selected component file into the selected assembly.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            CADDocumentBase document = this.Document as CADDocumentBase;
            // A null CSys node is allowed here and is passed through as is, so inserting without a
            // coordinate system is possible.
            if(this.m_SelectedAssemblyFileItem != null && insertToCombobox.Text != null && insertComponentEditBox.Text != null && drarinixInsertCompCSysPickCtrl.Pick_Text != null)
            {
                string fileToInsert = this.insertComponentEditBox.Text;
                // A missing file shows an error and returns before the reset below, so the bad
                // path stays in the box for correction.
                if (!File.Exists(fileToInsert))
                {
                    GeneralUI.ActivateErrorMsgWnd(this.CADDocument.MainApplication as Form,
                            this.CADDocument.MainApplication.GetApplicationName(),
                            "Insert Component",
                            "The path specified for the component file to be inserted is not valid.");
                    return;
                }
                if (null != document)
                {
                    // The target assembly is marked visible before the file is added to it.
                    this.m_SelectedAssemblyFileItem.ISVISIBILE = 1;

                    document.AddSelectedFileToTheNode(this.m_SelectedAssemblyFileItem, fileToInsert, this.m_SelectedCSysNode);
                }
            }
            // The reset runs whenever a document exists, even when the guard above skipped the
            // insert.
            if (null != document)
            {
                // This SelectedIndex change is not wrapped in a handler detach, so when the index
                // actually changes, insertToCombobox_ValueChanged runs and DoComponentSelection
                // highlights the item at index 0.
                this.insertToCombobox.SelectedIndex = 0;
                insertComponentEditBox.Text = null;
                this.drarinixInsertCompCSysPickCtrl.ClearData();
                this.m_SelectedCSysNode = null;
                this.CADDocument.ClearSelectedEntities();
            }
        }

        private void browseFileButton_Click(object sender, EventArgs e)
        {
            short docType = Document.GetDocumentType();
            ArrayList modifiedDlgFilterList = new ArrayList();
            // 3D documents offer 3D file types minus ".ES3D"; other documents offer the quick-view
            // and tessellated formats.
            if (docType == (short)EnSuiteUIUtility.DOCUMENTTYPE.CAD3D)
            {
                ArrayList docTypes = new ArrayList();
                docTypes.Add(EnSuiteUIUtility.DOCUMENTTYPE.CAD3D);

                ArrayList exclusionFileType = new ArrayList();
                exclusionFileType.Add(".ES3D");

                modifiedDlgFilterList = EnSuiteUIUtility.FileDialogs.GetModifiedDlgFilterList(docTypes, exclusionFileType, EnSuiteUIUtility.FILEDIALOGOPTION.OPEN);
            }
            else
            {
                modifiedDlgFilterList = EnSuiteUIUtility.FileDialogs.GetQuickviewSupportedAndTessFormtsDlgFilterList();
            }

            // The filter list is set on the shared FileDialogs before GetFileName, which uses it
            // for the dialog.
            EnSuiteUIUtility.FileDialogs.FilterList = modifiedDlgFilterList;
            string fileToInsert = EnSuiteUIUtility.FileDialogs.GetFileName(EnSuiteUIUtility.FILEDIALOGOPTION.OPEN, "", "Insert Component");
            // Null means the dialog was cancelled; the edit box keeps its previous value.
            if (null == fileToInsert)
            {
                return;
            }
            insertComponentEditBox.Text = fileToInsert;
            // Unlike the edit box handler, this also requires a target assembly before enabling
            // OK.
            if (null != m_SelectedAssemblyFileItem && insertToCombobox.Text != null)
            {
                okButton.Enabled = true;
            }
        }

        private void insertComponentEditBox_ValueChanged(object sender, EventArgs e)
        {
            // This handler checks only the text, not whether a target assembly is set.
            if (string.IsNullOrEmpty(insertComponentEditBox.Text))
            {
                okButton.Enabled = false;
            }
            else
            {
                okButton.Enabled = true;
            }
        }

        #endregion

        #region ICADFeature Members

        /// <summary>
        /// Each get wraps PickedEntity in a new delegate for the pick system.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get
            {
                return new OnPickSelected(PickedEntity);
            }
        }

        /// <summary>
        /// Each get wraps PickedEntityValidate, which filters candidates before PickedEntity sees
        /// them.
        /// </summary>
        OnPickValidate ICADFeature.PickValidate
        {
            get
            {
                return new OnPickValidate(PickedEntityValidate);
            }
        }

        /// <summary>
        /// This function is invoked to perform picking of the entity.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            // Tree selection is cleared first so the highlight set by
            // DisplayInsertOptionForAddingFile is the only one left.
            DRARINIXTree tree = CADDocument.GetTree();
            tree.SelectedNodes.Clear();
            if (tree.ActiveNode != null)
            {
                tree.ActiveNode.Selected = false;
            }
            // Only the first picked pair is used; its Second must be a tree node to have any
            // effect.
            if (e.PsIDs.Count > 0)
            {
                DRARINIXTreeNode node = (e.PsIDs[0] as Pair).Second as DRARINIXTreeNode;
                if (node != null)
                {
                    DisplayInsertOptionForAddingFile(node);
                }
            }

            // Always false, whatever was picked.
            return false;
        }

        /// <summary>
        /// This function is invoked to perform validation of the entity.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // Filters the candidates in place: kept are assembly grouping nodes and
            // coordinate-system nodes, in their original order. Everything else is dropped,
            // including pairs whose Second is not a tree node. Each element must be a Pair, since
            // pair.Second is read without a null check. Example: [part, assembly, CSys] becomes
            // [assembly, CSys].
            ArrayList newPickedEntities = new ArrayList();

            for (int i = 0; i < pickedents.Count; i++)
            {
                Pair pair = pickedents[i] as Pair;
                DRARINIXTreeNode node = pair.Second as DRARINIXTreeNode;
                if (null != node)
                {
                    switch (node.GetNodeType())
                    {
                        case NODETYPE.GROUPING:
                            {
                                FileItemNode fileItemNode = node as FileItemNode;
                                if (fileItemNode.IsAssembly)
                                {
                                    newPickedEntities.Add(pickedents[i]);
                                }
                                break;
                            }
                        case NODETYPE.CSYS_PROPERTY:
                            {
                                newPickedEntities.Add(pickedents[i]);
                                break;
                            }
                    }

                }
            }
            // The caller's list instance is cleared and refilled rather than replaced.
            pickedents.Clear();
            pickedents.AddRange(newPickedEntities.Clone() as ICollection);
        }

        #endregion

        #region ITreeEvents Members

        /// <summary>
        /// Receives the notification of any node getting selected in the tree
        /// </summary>
        /// <param name="node">Node which has been selected.</param>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // Uses the same node filter as PickedEntityValidate, so tree clicks and display picks
            // accept the same node kinds.
            bool validTreeNode = false;
            DRARINIXTreeNode ccenode = node as DRARINIXTreeNode;
            // Items that are not DRARINIXTreeNode are rejected. Returns true only when the node
            // was taken as a target or coordinate system.
            if (null == ccenode)
            {
                return false;
            }
            switch (ccenode.GetNodeType())
            {
                case NODETYPE.GROUPING:
                    {
                        FileItemNode fileItemNode = ccenode as FileItemNode;
                        if (fileItemNode.IsAssembly)
                        {
                            validTreeNode = true;
                        }
                        break;
                    }
                case NODETYPE.CSYS_PROPERTY:
                    {
                        validTreeNode = true;
                        break;
                    }
            }

            if (validTreeNode)
            {
                DisplayInsertOptionForAddingFile(ccenode);
                return true;
            }
            else
            {
                return false;
            }
        }

        public void OnTreeLostFocus()
        {
        }

        #endregion

        #region Events Handlers

        private void PickCtrl_PickCtrlOnDataClearEvent(object sender)
        {
            DRARINIXPickCtrl pc = sender as DRARINIXPickCtrl;
            if (pc != null)
            {
                // Dispatches on the control's Tag string. After any clear, the viewport and tree
                // selections are emptied and the display refreshed.
                switch (pc.Tag.ToString())
                {
                    case "Select_CSys":
                        {
                            this.m_SelectedCSysNode = null;
                            break;
                        }
                    case "Select_Component":
                        {
                            // Clearing the component pick drops the target and disables OK until a
                            // new target is chosen.
                            this.m_SelectedAssemblyFileItem = null;
                            this.okButton.Enabled = false;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

                this.CADDocument.ClearSelectedEntities();
                CCECADFeatureUtility.ClearSelectedTreeNodes(this.CADDocument.GetTree());
                this.CADDocument.RefreshDisplay();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// This method will fill the combobox with the root and the assembly nodes in the tree
        /// </summary>
        private void FillComboBoxes()
        {
            // Index 0 is always the root, whether or not it is an assembly.
            DRARINIXTreeNode root = this.CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
          
            insertToCombobox.Items.Add(GetComboItem(root));

            List<NODETYPE> nodeTypes = new List<NODETYPE>();
            nodeTypes.Add(NODETYPE.GROUPING);
            Dictionary<DRARINIXTreeNode, NODETYPE> queriedNodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            // Collects grouping nodes below the root into queriedNodes; only those that are
            // assemblies are added to the combo.
            root.GetNodesOfTypes(nodeTypes, true, ref queriedNodes);
            nodeTypes.Clear();

            foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> node in queriedNodes)
            {
                FileItemNode fileNode = node.Key as FileItemNode;
                // A component placed at several tree locations yields several nodes with the same
                // text. Only the first reaches the combo, e.g. an assembly used twice appears
                // once.
                if (null != fileNode && fileNode.IsAssembly && !IsAlreadyAddedToCombo(fileNode))
                {
                    insertToCombobox.Items.Add(GetComboItem(fileNode));
                }
            }
            insertToCombobox.SelectedIndex = 0;
        }

        /// <summary>
        /// This method will check, whether  FileItemNode instance  has more than 1, 
        /// same component added to more than 1 location on the tree.
        /// </summary>
        /// <param name="fNode">FileItemNode instance</param>
        /// <returns>Returns bool value</returns>
        private bool IsRepeatedAssembly(FileItemNode fNode)
        {
            // True when the node's data object is referenced by more than one tree node, i.e. the
            // same component appears at several places in the tree.
            if (((FileItemObject)fNode.OriginalDataObject).TreeNodes.Count > 1)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// This method will check, whether assembly has already added to combo. it useful if  component 
        /// added to more than 1 location on the tree.
        /// </summary>
        /// <param name="fNode">FileItemNode </param>
        /// <returns></returns>
        private bool IsAlreadyAddedToCombo(FileItemNode fNode)
        {
            // Assemblies placed once skip the text scan, so two distinct assemblies that share a
            // display text both appear in the combo.
            if (!IsRepeatedAssembly(fNode))
            {
                return false;
            }

            string nodeText = fNode.Text;
            foreach (ValueListItem item in insertToCombobox.Items)
            {
                if (item.DisplayText == nodeText)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the corresponding combo item for given tree node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private ValueListItem GetComboItem(DRARINIXTreeNode node)
        {
            string nodeText = node.Text;
            // The node itself is stored as DataValue, so SetPickedEntityInCombobox and
            // insertToCombobox_ValueChanged can get it back.
            return new ValueListItem(node, nodeText);
        }

        /// <summary>
        /// Sets the picked selected item as combo selected item.
        /// </summary>
        /// <param name="treeNode"></param>
        private void SetPickedEntityInCombobox(DRARINIXTreeNode treeNode)
        {
            // The first item whose text matches the data object's NODENAME, or whose DataValue
            // equals the node, is selected. With repeated assemblies collapsed to one item, the
            // name match lets another placement of the same component select that item.
            int count = insertToCombobox.Items.Count;

            string nodetext = "";
            if (treeNode is FileItemNode)
            {
                nodetext = ((FileItemNode)treeNode).OriginalDataObject.NODENAME;
            }

            for (int i = 0; i < count; i++)
            {
                if (insertToCombobox.Items[i].DisplayText == nodetext || insertToCombobox.Items[i].DataValue.Equals(treeNode))
                {
                    // Detached so the selection does not trigger DoComponentSelection; the caller
                    // runs it itself.
                    this.insertToCombobox.ValueChanged -= new EventHandler(insertToCombobox_ValueChanged);
                    insertToCombobox.SelectedIndex = i;
                    this.insertToCombobox.ValueChanged += new EventHandler(insertToCombobox_ValueChanged);
                    break;
                }
            }
        }

        private void insertToCombobox_ValueChanged(object sender, EventArgs e)
        {
            // The root item's DataValue may not be a FileItemNode; selNode is then null, and
            // DoComponentSelection only clears the selection and refreshes without changing the
            // target.
            FileItemNode selNode = ((sender as DRARINIXComboBox).SelectedItem.DataValue as FileItemNode);
            DoComponentSelection(selNode);
        }

        private void DoComponentSelection(FileItemNode selNode)
        {
            // Both the tree selection and the viewport selection are cleared, so only the chosen
            // assembly stays highlighted.
            this.CADDocument.GetTree().SelectedNodes.Clear();

            this.CADDocument.ClearSelectedEntities();
            if (selNode!=null)
            {
                m_SelectedAssemblyFileItem = selNode;
                // The node is wrapped with -1 as the first member, the same form used for
                // coordinate-system nodes.
                this.CADDocument.AddSelectedEntity(new Pair(-1, selNode));
            }
            this.Document.RefreshDisplay();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertComponent));
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            this.CSysHeaderLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.closeButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.cancelButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.okButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.insertToGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.insertToCombobox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.drarinixGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.insertComponentEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.browseFileButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixInsertCompCSysPickCtrl = new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl();
            this.myDialog.SuspendLayout();
            this.CSysHeaderLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insertToGroupBox)).BeginInit();
            this.insertToGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insertToCombobox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            this.drarinixGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insertComponentEditBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.myDialog.Appearance = appearance;
            this.myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // myDialog.ClientArea
            // 
            this.myDialog.ClientArea.Controls.Add(this.insertToGroupBox);
            this.myDialog.ClientArea.Controls.Add(this.drarinixGroupBox1);
            this.myDialog.ClientArea.Controls.Add(this.drarinixInsertCompCSysPickCtrl);
            this.myDialog.ClientArea.Controls.Add(this.cancelButton);
            this.myDialog.ClientArea.Controls.Add(this.okButton);
            this.myDialog.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.myDialog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myDialog.Size = new System.Drawing.Size(202, 174);
            this.myDialog.Text = "";
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Cancel, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.Ok, 0);
            this.myDialog.ClientArea.Controls.SetChildIndex(this.helpButton, 0);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-7326, -17);
            this.Ok.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Ok.Size = new System.Drawing.Size(19, 18);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-7308, -17);
            this.Cancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Cancel.Size = new System.Drawing.Size(19, 18);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(160, 0);
            this.helpButton.Visible = false;
            // 
            // CSysHeaderLabel
            // 
            appearance2.BackColor = System.Drawing.Color.LightGray;
            appearance2.BackColor2 = System.Drawing.Color.Gainsboro;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            appearance2.TextHAlignAsString = "Left";
            appearance2.TextVAlignAsString = "Middle";
            this.CSysHeaderLabel.Appearance = appearance2;
            this.CSysHeaderLabel.Controls.Add(this.closeButton);
            this.CSysHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CSysHeaderLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.CSysHeaderLabel.Location = new System.Drawing.Point(1, 0);
            this.CSysHeaderLabel.Name = "CSysHeaderLabel";
            this.CSysHeaderLabel.Size = new System.Drawing.Size(200, 19);
            this.CSysHeaderLabel.TabIndex = 6;
            this.CSysHeaderLabel.Text = "Insert Component";
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            appearance3.Image = ((object)(resources.GetObject("appearance22.Image")));
            this.closeButton.Appearance = appearance3;
            this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            this.closeButton.HotTrackAppearance = appearance4;
            this.closeButton.Location = new System.Drawing.Point(181, 0);
            this.closeButton.Name = "closeButton";
            this.closeButton.ShowFocusRect = false;
            this.closeButton.ShowOutline = false;
            this.closeButton.Size = new System.Drawing.Size(19, 19);
            this.closeButton.TabIndex = 64;
            this.closeButton.TabStop = false;
            this.closeButton.UseAppStyling = false;
            this.closeButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.closeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // cancelButton
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance6.Image = ((object)(resources.GetObject("appearance14.Image")));
            this.cancelButton.Appearance = appearance6;
            this.cancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelButton.HotTrackAppearance = appearance10;
            this.cancelButton.Location = new System.Drawing.Point(114, 129);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelButton.Name = "cancelButton";
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.cancelButton.PressedAppearance = appearance12;
            this.cancelButton.ShowFocusRect = false;
            this.cancelButton.ShowOutline = false;
            this.cancelButton.Size = new System.Drawing.Size(83, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.cancelButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.cancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // okButton
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance13.Image = ((object)(resources.GetObject("appearance17.Image")));
            this.okButton.Appearance = appearance13;
            this.okButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.okButton.Enabled = false;
            this.okButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okButton.HotTrackAppearance = appearance14;
            this.okButton.Location = new System.Drawing.Point(5, 129);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.okButton.Name = "okButton";
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.okButton.PressedAppearance = appearance15;
            this.okButton.ShowFocusRect = false;
            this.okButton.ShowOutline = false;
            this.okButton.Size = new System.Drawing.Size(83, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "&OK";
            this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.okButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // insertToGroupBox
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BackColor2 = System.Drawing.Color.Transparent;
            this.insertToGroupBox.Appearance = appearance16;
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance17.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.insertToGroupBox.ContentAreaAppearance = appearance17;
            this.insertToGroupBox.Controls.Add(this.insertToCombobox);
            this.insertToGroupBox.Font = new System.Drawing.Font("Arial", 8.25F);
            appearance19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.insertToGroupBox.HeaderAppearance = appearance19;
            this.insertToGroupBox.Location = new System.Drawing.Point(3, 3);
            this.insertToGroupBox.Name = "insertToGroupBox";
            this.insertToGroupBox.Size = new System.Drawing.Size(195, 42);
            this.insertToGroupBox.TabIndex = 5;
            this.insertToGroupBox.Text = "Insert To";
            // 
            // insertToCombobox
            //
            this.insertToCombobox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.insertToCombobox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.insertToCombobox.Font = new System.Drawing.Font("Arial", 8.25F);
            this.insertToCombobox.Location = new System.Drawing.Point(6, 15);
            this.insertToCombobox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.insertToCombobox.Name = "insertToCombobox";
            this.insertToCombobox.Size = new System.Drawing.Size(183, 21);
            this.insertToCombobox.TabIndex = 0;
            this.insertToCombobox.ValueChanged += new System.EventHandler(this.insertToCombobox_ValueChanged);
            // 
            // drarinixGroupBox1
            // 
            appearance20.BackColor = System.Drawing.Color.Transparent;
            appearance20.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox1.Appearance = appearance20;
            appearance21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance21.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox1.ContentAreaAppearance = appearance21;
            this.drarinixGroupBox1.Controls.Add(this.insertComponentEditBox);
            this.drarinixGroupBox1.Controls.Add(this.browseFileButton);
            this.drarinixGroupBox1.Font = new System.Drawing.Font("Arial", 8.25F);
            appearance23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance23;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(3, 85);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(195, 42);
            this.drarinixGroupBox1.TabIndex = 2;
            this.drarinixGroupBox1.Text = "Component file to be inserted";
            // 
            // insertComponentEditBox
            //
            this.insertComponentEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.insertComponentEditBox.IsNumeric = false;
            this.insertComponentEditBox.Location = new System.Drawing.Point(6, 15);
            this.insertComponentEditBox.Name = "insertComponentEditBox";
            this.insertComponentEditBox.NullText = "Browse the component file";
            appearance22.ForeColor = System.Drawing.Color.Silver;
            this.insertComponentEditBox.NullTextAppearance = appearance22;
            this.insertComponentEditBox.ReadOnly = false;
            this.insertComponentEditBox.Size = new System.Drawing.Size(158, 21);
            this.insertComponentEditBox.TabIndex = 0;
            this.insertComponentEditBox.ValueChanged += new System.EventHandler(this.insertComponentEditBox_ValueChanged);
            // 
            // browseFileButton
            // 
            appearance24.BackColor = System.Drawing.Color.LightGray;
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance24.BorderColor = System.Drawing.Color.Silver;
            this.browseFileButton.Appearance = appearance24;
            this.browseFileButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.browseFileButton.Enabled = true;
            this.browseFileButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.browseFileButton.HotTrackAppearance = appearance25;
            this.browseFileButton.Location = new System.Drawing.Point(165, 15);
            this.browseFileButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.browseFileButton.Name = "browseFileButton";
            appearance26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance26.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.browseFileButton.PressedAppearance = appearance26;
            this.browseFileButton.ShowFocusRect = false;
            this.browseFileButton.ShowOutline = false;
            this.browseFileButton.Size = new System.Drawing.Size(24, 21);
            this.browseFileButton.TabIndex = 1;
            this.browseFileButton.Text = ". . .";
            this.browseFileButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.browseFileButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.browseFileButton.Click += new System.EventHandler(this.browseFileButton_Click);
            // 
            // drarinixInsertCompCSysPickCtrl
            //
            this.drarinixInsertCompCSysPickCtrl.AutoSize = true;
            this.drarinixInsertCompCSysPickCtrl.BackColor = System.Drawing.Color.Transparent;
            this.drarinixInsertCompCSysPickCtrl.ControlOption = DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.CONTROL_OPTION.C_SYS;
            this.drarinixInsertCompCSysPickCtrl.Label_Text = "C-Sys";
            this.drarinixInsertCompCSysPickCtrl.Location = new System.Drawing.Point(3, 43);
            this.drarinixInsertCompCSysPickCtrl.Name = "drarinixInsertCompCSysPickCtrl";
            this.drarinixInsertCompCSysPickCtrl.NextFocusControl = this.browseFileButton;
            this.drarinixInsertCompCSysPickCtrl.Null_Text = "Select C-Sys";
            this.drarinixInsertCompCSysPickCtrl.PickFilter = DRARINIX.EnSuiteUIUtility.PICKFILTER.CSYS;
            this.drarinixInsertCompCSysPickCtrl.Size = new System.Drawing.Size(195, 42);
            this.drarinixInsertCompCSysPickCtrl.TabIndex = 1;
            this.drarinixInsertCompCSysPickCtrl.Tag = "Select_CSys";
            this.drarinixInsertCompCSysPickCtrl.PickCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickCtrl.PickCtrlDataCleared(this.PickCtrl_PickCtrlOnDataClearEvent);
            // 
            // InsertComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Arial", 7.8F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "InsertComponent";
            this.Size = new System.Drawing.Size(202, 174);
            this.myDialog.ResumeLayout(false);
            this.CSysHeaderLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.insertToGroupBox)).EndInit();
            this.insertToGroupBox.ResumeLayout(false);
            this.insertToGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insertToCombobox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            this.drarinixGroupBox1.ResumeLayout(false);
            this.drarinixGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insertComponentEditBox)).EndInit();
            this.ResumeLayout(false);

        }

        #region IFeatureUI Members


        /// <summary>
        /// These explicit interface members forward to CADFeatureBase unchanged; Document reads and
        /// writes the base property.
        /// </summary>
        System.String IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }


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


        System.Int32 IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        IDocument IFeatureUI.Document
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


        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }


        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }

        #endregion
    }
}
