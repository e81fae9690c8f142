/*
 * Hosts a WPF panel inside a Windows Forms feature dialog that lets the user insert a component
 * file into an assembly of the CAD tree. The constructor builds the panel and wires its controls,
 * and Initialize, called afterwards, fills the assembly combo box from the tree. Picks in the view
 * pass through PickedEntityValidate and then PickedEntity, and tree selections arrive through
 * OnTreeNodeSelected. Both routes feed DisplayInsertOptionForAddingFile, which updates the two
 * shared fields for the target assembly and coordinate system, keeps the combo box in step and
 * highlights the choice. The OK handler checks that the file exists, hands the file, assembly and
 * C-Sys to the document, and then resets the inputs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;
using System.Windows.Controls;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using System.Windows;
using DRARINIX.MelveTor;
using DRARINIX.CADDocuments;
using UnifiedInterop;
using DRARINIX.TalviNix.CCECADControls;
using System.Web.UI;
using DRARINIX.TalviNix.WPFUserControls;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Insert-component tool: a CADFeatureBase dialog that also answers tree events, so the target
    /// can be chosen in the view, in the tree or from the combo box.
    /// </summary>
    public class WPFInsertComponent : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Assembly that receives the inserted file. Initialize sets it to the root tree node, and
        /// picks, tree selection and the combo box replace it. A clear event from a pick control
        /// tagged "Select_Component" sets it to null.
        /// </summary>
        DRARINIXTreeNode m_SelectedAssemblyFileItem;
        /// <summary>
        /// Coordinate system passed with the file to AddSelectedFileToTheNode. It is null until a
        /// CSYS node is picked, and it is reset after OK and when the C-Sys pick control is
        /// cleared.
        /// </summary>
        DRARINIXTreeNode m_SelectedCSysNode;

        private global::System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost1; /**< WPF control holder control */
        /// <summary>
        /// InitializeComponent points the button, combo box, edit box and pick-control fields below
        /// at this control's children, so the instances it first creates are replaced.
        /// </summary>
        private WPFInsertComponentUC insertCompUI;/**< WPF control to be bound to the hosting control */

        /** Contains the 'Cancel' button of the control */
        protected WPFButton cancelButton;
        /** Contains the 'OK' button of the control */
        protected WPFButton okButton;
        /** Contains the C-Sys pick control of the control */
        DRARINIXPickControl drarinixInsertCompCSysPickCtrl;
        /** Contains the browse file button of the control */
        protected WPFButton browseFileButton;
        /** Contains the component name edit box of the control */
        WPFEditBox insertComponentEditBox;
        /** Contains the assembly combo box of the control */
        WPFComboBox insertToCombobox;

        /*!
         * Constructor of 3D insert component tool WPF User control
         */
        public WPFInsertComponent()
        {
            // Only builds and wires the controls; the combo box stays empty until Initialize runs.
            InitializeComponent();
        }

        /// <summary>
        /// Flag to indicate Tree operation is involved in the tool
        /// </summary>
        /// <returns>true</returns>
        public bool IsTreeFeatureTool()
        {
            return true;
        }

        /// <summary>
        /// ReDraw method empty implementation
        /// </summary>
        public void ReDraw()
        {

        }

        public void Initialize()
        {
            SetPickFilter(48);

            Dock = DockStyle.Fill;
            // The first root node is the default target; if it is not a DRARINIXTreeNode the field
            // keeps its previous value.
            DRARINIXTreeNode treenode = ((UltraTree)CADDocument.GetTree()).Nodes[0] as DRARINIXTreeNode;
            if (treenode != null)
            {
                m_SelectedAssemblyFileItem = treenode;
            }
            // The handler is detached while FillComboBoxes sets SelectedIndex to 0, so that
            // filling the list does not run DoComponentSelection. Removing a newly created
            // delegate works because delegates compare equal by target and method.
            insertToCombobox.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(insertToCombobox_ValueChanged);
            FillComboBoxes();
            insertToCombobox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(insertToCombobox_ValueChanged);
            (Document as CADDocumentBase).IsUnitsDropDownBtnVisible = false;
        }

        public void End()
        {
        }

        public string GetFeatureName()
        {
            return "InsertComponent";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// Turns a chosen tree node into the insert target. A CSYS node only sets the coordinate
        /// system; a file or mated component resolves to the assembly that should receive the file.
        /// </summary>
        private void DisplayInsertOptionForAddingFile(DRARINIXTreeNode node)
        {
            if (node == null)
                return;

            NODETYPE nodeType = node.GetNodeType();

            switch (nodeType)
            {
                // An assembly file becomes the target itself; a plain part file hands the role to
                // its parent, which the direct cast requires to be a FileItemNode.
                case NODETYPE.FILEITEM:
                    {
                        if (((node as FileItemNode).IsAssembly))
                        {
                            m_SelectedAssemblyFileItem = node as FileItemNode;
                        }
                        else
                        {
                            m_SelectedAssemblyFileItem = (FileItemNode)((DRARINIXTreeNode)(node as FileItemNode)).Parent;
                        }
                    }
                    break;
                // A mated component uses its parent when that parent is an assembly, otherwise the
                // parent's parent.
                case NODETYPE.MATEIN_COMPONENT:
                    {

                        if ((node.Parent as FileItemNode).IsAssembly)
                        { 
                            m_SelectedAssemblyFileItem = node.Parent as FileItemNode;
                        }
                        else
                        {
                            m_SelectedAssemblyFileItem = (FileItemNode)((DRARINIXTreeNode)node.Parent as DRARINIXTreeNode).Parent;
                        }
                    }
                    break;
                // Records the C-Sys, shows it in the pick control and makes it the only
                // highlighted entity. The early return leaves the combo box and the OK button
                // untouched.
                case NODETYPE.CSYS:
                    {
                        m_SelectedCSysNode = node;
                        drarinixInsertCompCSysPickCtrl.SetPickedEntity(node);
                        CADDocument.DisplayControl.ClearSelectedEntities();
                        CADDocument.DisplayControl.AddSelectedEntity(new Pair(-1, node));
                        return;
                    }
                default:
                    return;
            }
            // Selects the matching combo entry without firing its handler, then highlights the
            // assembly directly through DoComponentSelection.
            if (m_SelectedAssemblyFileItem != null)
            {
                SetPickedEntityInCombobox(m_SelectedAssemblyFileItem);

                FileItemNode fileNode = m_SelectedAssemblyFileItem as FileItemNode;
                if (fileNode != null)
                {
                    DoComponentSelection(fileNode);
                }
            }

            // OK is enabled only if a file path was already entered; this method never disables
            // it.
            if (!string.IsNullOrEmpty(insertComponentEditBox.Text))
            {
                okButton.IsEnabled = true;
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
        /// Bound to the WPF Cancel button; ResetFeature on the document closes the tool.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            CADDocumentBase doc = Document as CADDocumentBase;
            if (doc != null)
            {
                doc.ResetFeature();
            }
        }

        /// <summary>
        /// Inserts the chosen file, then clears the inputs for the next insert.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            CADDocumentBase doc = Document as CADDocumentBase;

            // Only null texts are rejected here. An empty path gets through, fails File.Exists and
            // shows the error message.
            if (m_SelectedAssemblyFileItem != null && insertToCombobox.Text != null && insertComponentEditBox.Text != null && drarinixInsertCompCSysPickCtrl.Pick_Text != null)
            {
                string filePath = insertComponentEditBox.Text;
                // Returning here skips the reset below, so the user can correct the path without
                // making the other choices again.
                if (!System.IO.File.Exists(filePath))
                {
                    GeneralUI.ActivateErrorMsgWnd((CADDocument.MainApplication as System.Windows.Forms.Form), CADDocument.MainApplication.GetApplicationName(), "Insert Component", "The path specified for the component file to be inserted is not valid.");
                    return;
                }

                if (doc != null)
                {
                    // The target assembly's ISVISIBILE is set to 1 before the file is attached
                    // under it.
                    m_SelectedAssemblyFileItem.ISVISIBILE = 1;
                    doc.AddSelectedFileToTheNode(m_SelectedAssemblyFileItem, filePath, m_SelectedCSysNode);
                }
            }

            // The reset runs whenever a document is present, even if the insert above was skipped.
            // Setting the text to null raises TextChanged, which disables OK again.
            if (doc != null)
            {
                // Update dropdown and clear fields
                insertToCombobox.SelectedIndex = 0;
                insertComponentEditBox.Text = null;
                drarinixInsertCompCSysPickCtrl.ClearData();
                drarinixInsertCompCSysPickCtrl.Null_Text = "Select C-Sys";
                m_SelectedCSysNode = null;
                CADDocument.ClearSelectedEntities();
            }
        }

        /// <summary>
        /// Opens a file dialog whose filters depend on the document type and copies the chosen path
        /// into the edit box.
        /// </summary>
        private void browseFileButton_Click(object sender, RoutedEventArgs e)
        {
            short type =  Document.GetDocumentType();
            ArrayList filters = new ArrayList();
            // A CAD3D document accepts only .ES3D files of its own type; other documents use the
            // quick-view and tessellated format list.
            if (type == DOCUMENTTYPE.CAD3D)
            {
                ArrayList fileTypes = new ArrayList();
                fileTypes.Add(DOCUMENTTYPE.CAD3D);
                ArrayList extensions = new ArrayList();
                extensions.Add(".ES3D");
                filters = FileDialogs.GetModifiedDlgFilterList(fileTypes, extensions, FILEDIALOGOPTION.NONE);
            }
            else
                filters = FileDialogs.GetQuickviewSupportedAndTessFormtsDlgFilterList();

            // The filter list is set on FileDialogs before GetFileName reads it.
            FileDialogs.FilterList = filters;
            string filename = FileDialogs.GetFileName(FILEDIALOGOPTION.NONE, "", "Insert Component");
            // A null name means the dialog was cancelled, so the current path is kept.
            if (filename == null)
                return;

            // Setting the text already raises TextChanged, which enables OK for any non-empty
            // path.
            insertComponentEditBox.Text = filename;
            if (m_SelectedAssemblyFileItem != null && insertToCombobox.Text != null)
            {
                okButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// OK follows only the path text: enabled when it is non-empty and disabled when it is
        /// empty, whatever the other selections are.
        /// </summary>
        private void insertComponentEditBox_ValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(insertComponentEditBox.Text))
            {
                okButton.IsEnabled = false;
                return;
            }
            else
            {
                okButton.IsEnabled = true;
            }
        }



        #region ICADFeature Members

        /// <summary>
        /// Each read returns a new delegate bound to PickedEntity; PickValidate below is bound the
        /// same way to PickedEntityValidate.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get
            {
                return new OnPickSelected(PickedEntity);
            }
        }

        OnPickValidate ICADFeature.PickValidate
        {
            get
            {
                return new OnPickValidate(PickedEntityValidate);
            }
        }
        #endregion

        /// <summary>
        /// Clears the tree selection and active node so they do not compete with the view pick,
        /// then acts on the first picked entry only. It returns false in every case.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            DRARINIXTree tree = CADDocument.GetTree();
            ((UltraTree)tree).SelectedNodes.Clear();
            if (((UltraTree)tree).ActiveNode != null)
            {
                ((UltraTree)tree).ActiveNode.Selected = false;
            }
            if (e.PsIDs.Count > 0)
            {
                DRARINIXTreeNode selNode = ((e.PsIDs[0] as Pair).Second as DRARINIXTreeNode);
                if (selNode != null)
                {
                    DisplayInsertOptionForAddingFile(selNode);
                }
            }
            return false;
        }

        /// <summary>
        /// Filters the pick list in place, keeping assembly file items and CSYS nodes. For example,
        /// picks of assembly A, part P and C-Sys C leave A and C; entries whose second value is not
        /// a tree node are dropped.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            ArrayList temp = new ArrayList();
            for (int i = 0; i < pickedents.Count; i++)
            {
                DRARINIXTreeNode selNode = (((Pair)pickedents[i]).Second as DRARINIXTreeNode);
                if (selNode != null)
                {
                    NODETYPE nodeType = selNode.GetNodeType();
                    switch (nodeType)
                    {
                        case NODETYPE.FILEITEM:
                            {
                                if ((selNode as FileItemNode).IsAssembly)
                                    temp.Add(pickedents[i]);
                                break;
                            }
                        case NODETYPE.CSYS: { temp.Add(pickedents[i]); break; }
                    }
                }
            }
            // The caller's list is refilled from a shallow copy of the kept entries, since the
            // list is passed by reference.
            pickedents.Clear();
            pickedents.AddRange(temp.Clone() as ICollection);
        }

        /// <summary>
        /// Uses the same filter as PickedEntityValidate: assembly file items and CSYS nodes are
        /// handled and return true, and every other node returns false.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            bool isAddComponentnode = false;
            DRARINIXTreeNode selNode = (node as DRARINIXTreeNode);
            if (selNode == null)
            {
                return false;
            }
            else
            {
                NODETYPE nodeType = selNode.GetNodeType();
                switch (nodeType)
                {
                    case NODETYPE.FILEITEM:
                        {
                            if ((selNode as FileItemNode).IsAssembly)
                            {
                                isAddComponentnode = true;
                            }
                            break;
                        }
                    case NODETYPE.CSYS:
                        {
                            isAddComponentnode = true;
                            break;
                        }
                }
            }

            if (isAddComponentnode)
            {
                DisplayInsertOptionForAddingFile(selNode);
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

        /// <summary>
        /// Which field is cleared depends on the Tag string set on the pick control. In every case
        /// the document and tree highlights are cleared afterwards and the display is refreshed.
        /// </summary>
        private void PickCtrl_PickCtrlOnDataClearEvent(object sender)
        {
            DRARINIXPickControl pickCtrl = (sender as DRARINIXPickControl);
            if (pickCtrl != null)
            {
                switch (pickCtrl.Tag.ToString())
                {
                    case "Select_CSys":
                        {
                            m_SelectedCSysNode = null;
                            break;
                        }
                    case "Select_Component":
                        {
                            m_SelectedAssemblyFileItem = null;
                            okButton.IsEnabled = false;
                            break;
                        }
                }
                CADDocument.ClearSelectedEntities();
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
                CADDocument.RefreshDisplay();
            }

        }

        /// <summary>
        /// The first entry is always the root node, whether or not it is an assembly. After it come
        /// the assembly file items that GetNodesOfTypes collects from the root, each display name
        /// added once.
        /// </summary>
        private void FillComboBoxes()
        {
            ArrayList nameList = new ArrayList();
            DRARINIXTreeNode selAssm = ((UltraTree)CADDocument.GetTree()).Nodes[0] as DRARINIXTreeNode;

            insertToCombobox.Items.Add(GetComboItem(selAssm));

            List<NODETYPE> nodeTypes = new List<NODETYPE>();
            nodeTypes.Add(NODETYPE.FILEITEM);

            Dictionary<DRARINIXTreeNode, NODETYPE> nodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            selAssm.GetNodesOfTypes(nodeTypes, true, ref nodes);
            nodeTypes.Clear();
            foreach (var node in nodes)
            {
                FileItemNode fileNode = node.Key as FileItemNode;

                // Duplicates are detected by NODENAME, so two different assemblies with the same
                // name share one entry.
                if (fileNode != null && fileNode.IsAssembly && !IsAlreadyAddedToCombo(fileNode))
                {
                    insertToCombobox.Items.Add(GetComboItem(fileNode));
                }
            }

            // Selects the root entry; Initialize keeps the selection handler detached while this
            // runs.
            insertToCombobox.SelectedIndex = 0;
        }

        /// <summary>
        /// True when the file item's data object is shown by more than one tree node.
        /// </summary>
        private bool IsRepeatedAssembly(FileItemNode fNode)
        {
            FileItemObject fileItem = fNode.OriginalDataObject as FileItemObject;
            if (fileItem.TreeNodes.Count > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the node's NODENAME with the display text of each existing combo entry.
        /// </summary>
        private bool IsAlreadyAddedToCombo(FileItemNode fNode)
        {
            string newNodeName = fNode.OriginalDataObject.NODENAME;
            int noOfItems = insertToCombobox.Items.Count;
            for (int i = 0; i < noOfItems; i++)
            {
                string compNodeName = (insertToCombobox.Items.GetItemAt(i) as WPFComboBoxItem).Content.ToString();
                if (compNodeName == newNodeName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The entry shows the node name and keeps the node in Tag, which SetPickedEntityInCombobox
        /// compares against.
        /// </summary>
        private WPFComboBoxItem GetComboItem(DRARINIXTreeNode node)
        {
            string name = node.OriginalDataObject.NODENAME;
            return new WPFComboBoxItem() { Content = name, Tag = node };
        }


        /// <summary>
        /// Selects the first entry whose text equals the file node's name or whose Tag equals the
        /// node. With no match the selection stays as it was. The handler is detached, so callers
        /// do the highlighting themselves.
        /// </summary>
        private void SetPickedEntityInCombobox(DRARINIXTreeNode treeNode)
        {
            int selCount = insertToCombobox.Items.Count;
            string temp = "";
            if (treeNode is FileItemNode)
            {
                temp = ((treeNode as FileItemNode).OriginalDataObject.NODENAME);
            }

            for (int i = 0; i < selCount; i++)
            {
                WPFComboBoxItem item = insertToCombobox.Items.GetItemAt(i) as WPFComboBoxItem;

                if (item.Content.ToString() == temp || item.Tag.Equals(treeNode))
                {
                    insertToCombobox.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(insertToCombobox_ValueChanged);
                    insertToCombobox.SelectedIndex = i;
                    insertToCombobox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(insertToCombobox_ValueChanged);
                    return;
                }
            }
        }

        private void insertToCombobox_ValueChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            FileItemNode selNode = (FileItemNode)insertToCombobox.SelectedValue;
            DoComponentSelection(selNode);
        }

        /// <summary>
        /// Replaces every tree and document selection with the given assembly and refreshes the
        /// display. A null node only clears the selection.
        /// </summary>
        private void DoComponentSelection(FileItemNode  selNode)
        {
            ((UltraTree)CADDocument.GetTree()).SelectedNodes.Clear();
            CADDocument.ClearSelectedEntities();

            if (selNode != null)
            {
                m_SelectedAssemblyFileItem = selNode;
                CADDocument.AddSelectedEntity(new Pair(-1, (selNode)));
            }
            Document.RefreshDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, hosts insertCompUI in an ElementHost inside myDialog and hides the
        /// base Ok, Cancel and help buttons. It then points the fields at insertCompUI's children
        /// and attaches their handlers. The C-Sys pick control is limited to CSYS picks and tagged
        /// "Select_CSys", which the clear handler uses to decide which field to reset.
        /// </summary>
        private void InitializeComponent()
        {
            new System.ComponentModel.ComponentResourceManager(typeof(InsertComponent));
            this.cancelButton = new DRARINIX.LorlaLio.WPFButton();
            this.okButton = new DRARINIX.LorlaLio.WPFButton();
            this.insertToCombobox = new LorlaLio.WPFComboBox();
            this.insertCompUI = new DRARINIX.TalviNix.WPFUserControls.WPFInsertComponentUC();

            this.insertComponentEditBox = new DRARINIX.LorlaLio.WPFEditBox();
            this.browseFileButton = new DRARINIX.LorlaLio.WPFButton();
            this.drarinixInsertCompCSysPickCtrl = new CCECADControls.DRARINIXPickControl();

            myDialog.SuspendLayout();
            SuspendLayout();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            //
            // elementHost1
            //
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.AutoSize = true;
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            //
            // Pass the control to the child property of the elementhost to get hosted
            //
            this.elementHost1.Child = this.insertCompUI;

            // myDialog
            myDialog.Dock = DockStyle.Fill;
            myDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myDialog.AutoSize = true;
            myDialog.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            myDialog.ClientArea.Controls.Add(this.elementHost1);
            myDialog.Font = new Font("Arial", 9F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, 0);
            myDialog.Text = "";
            // Ok
            Ok.Location = new System.Drawing.Point(-7326, -17);
            Ok.Margin = new Padding(3, 4, 3, 4);
            Ok.Size = new System.Drawing.Size(19, 18);
            Ok.Visible = false;
            //
            // Cancel
            Cancel.Location = new System.Drawing.Point(-7308, -17);
            Cancel.Margin = new Padding(3, 4, 3, 4);
            Cancel.Size = new System.Drawing.Size(19, 18);
            Cancel.Visible = false;
            // helpButton
            helpButton.Location = new System.Drawing.Point(160, 0);
            helpButton.Visible = false;

            cancelButton = this.insertCompUI.cancelButton;
            this.cancelButton.Click += closeButton_Click;

            //okButton
            okButton = this.insertCompUI.okButton;
            this.okButton.Click += okButton_Click;

            insertToCombobox = this.insertCompUI.insertToCombobox;
            this.insertToCombobox.SelectionChanged += insertToCombobox_ValueChanged;

            insertComponentEditBox = this.insertCompUI.insertComponentEditBox;
            this.insertComponentEditBox.TextChanged += insertComponentEditBox_ValueChanged;

            browseFileButton = this.insertCompUI.browseFileButton;
            this.browseFileButton.Click += browseFileButton_Click;

            drarinixInsertCompCSysPickCtrl = this.insertCompUI.drarinixInsertCompCSysPickCtrl;

            // drarinixInsertCompCSysPickCtrl
            // 
            this.drarinixInsertCompCSysPickCtrl.ControlOption = DRARINIX.TalviNix.CCECADControls.DRARINIXPickControl.CONTROL_OPTION.C_SYS;
            this.drarinixInsertCompCSysPickCtrl.Label_Text = "C-Sys";
            this.drarinixInsertCompCSysPickCtrl.Name = "drarinixInsertCompCSysPickCtrl";
            this.drarinixInsertCompCSysPickCtrl.NextFocusControl = this.browseFileButton;
            this.drarinixInsertCompCSysPickCtrl.PickFilter= PICKFILTER.CSYS;
            this.drarinixInsertCompCSysPickCtrl.TabIndex = 1;
            this.drarinixInsertCompCSysPickCtrl.Null_Text = "Select C-Sys";
            this.drarinixInsertCompCSysPickCtrl.Tag = "Select_CSys";
            this.drarinixInsertCompCSysPickCtrl.PickCtrlOnDataClearEvent += new DRARINIX.TalviNix.CCECADControls.DRARINIXPickControl.PickCtrlDataCleared(PickCtrl_PickCtrlOnDataClearEvent);
            // 
            // insert_component_tool
            // 

            AutoScaleDimensions = new SizeF(96, 96);
            AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "InsertComponent";
            myDialog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region IFeatureUI Members

        /// <summary>
        /// The explicit IFeatureUI members below each pass straight through to the CADFeatureBase
        /// implementation.
        /// </summary>
        string IFeatureUI.GetFeatureType()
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

        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        IDocument IFeatureUI.Document
        {
            get { return base.Document; }
            set { base.Document = value; }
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
