/*
 * Builds and drives the left column of a CAD document window: a horizontal split with the model
 * tree above a tabbed preview pane (Properties, Image and a "no image" message), plus the code
 * that collapses that column and places a floating feature window beside it. It also handles the
 * attachments list view: opening an attached file from its context menu, removing one after
 * confirmation, and adding files through a dialog, each marking the document modified. The tree's
 * right-click popup is rebuilt on every right click: tools are reset, then shown, hidden, enabled
 * and captioned from the clicked node and the current selection. ShowPreviewPane and
 * HidePreviewPane use the split container without a null check, so InitializePreviewPane has to
 * have run first. FloatingFeatureWindow is created lazily by ShowFeatureOutsideTree, and its Tag
 * string ("1" then "2") records whether it still needs its first placement.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using System.IO;
using Infragistics.Win.UltraWinEditors;

using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CADDocuments
{
    public partial class CADDocumentBase : FormatDocumentBase, IPrintableDocument
    {
        /// <summary>
        /// Places the splitter at the form height minus 200, so the preview pane gets roughly the
        /// bottom 200 pixels. For example, a form 800 high puts the splitter at 600. The null check
        /// covers a form shown before InitializePreviewPane has created the split container.
        /// </summary>
        private void CADDocumentBase_Shown(object sender, EventArgs e)
        {
            if (ModelTree_PreViewPane_Splitcontainer != null)
                ModelTree_PreViewPane_Splitcontainer.SplitterDistance = Height - 200;
        }

        #region PreviewPane
        /// <summary>
        /// Wraps the existing modelTreePanelContainer in a new split: Panel1 holds the tree and
        /// Panel2 holds the tab control inside a filling panel. The whole split goes into
        /// splitContainer2.Panel1, which TreeOn and TreeOff collapse and expand.
        /// </summary>
        public void InitializePreviewPane()
        {
            this.ModelTree_PreViewPane_Splitcontainer = new SplitContainer();
            this.ModelTree_PreViewPane_Splitcontainer.Dock = DockStyle.Fill;
            this.ModelTree_PreViewPane_Splitcontainer.Orientation = Orientation.Horizontal;
            // A fixed splitter cannot be dragged by the user, so only the Height - 200 assignments
            // in the Shown handler and TreeOn position it.
            this.ModelTree_PreViewPane_Splitcontainer.IsSplitterFixed = true;
            this.ModelTree_PreViewPane_Splitcontainer.Panel1.Controls.Add(this.modelTreePanelContainer);
            this.ModelTree_PreViewPane_Splitcontainer.SplitterWidth = 2;

            // The tab control must exist before the label and picture box are created, because
            // both look up its tabs by key.
            InitializeTabControl();
            InitializeNoImageLabel();
            InitializePreviewImageBox();
            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            panel.Controls.Add(this.tabctrl);
            this.ModelTree_PreViewPane_Splitcontainer.Panel2.Controls.Add(panel);
            this.splitContainer2.Panel1.Controls.Add(ModelTree_PreViewPane_Splitcontainer);
        }
        /// <summary>
        /// Each tab's key equals its text. The keys are used by the two initializers and by
        /// ShowNoImagePreviewPanel, and "Image", added second, is the tab at index 1 that
        /// ShowImagePreviewforSelectedNode selects.
        /// </summary>
        private void InitializeTabControl()
        {
            this.tabctrl = new LorlaLio.DRARINIXTabControl();
            this.tabctrl.Dock = DockStyle.Fill;
            this.tabctrl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            this.tabctrl.Tabs.Add("Properties", "Properties");
            this.tabctrl.Tabs.Add("Image", "Image");
            this.tabctrl.Tabs.Add("NoImageLabel", "NoImageLabel");
        }
        /// <summary>
        /// Fills the "NoImageLabel" tab with a transparent label whose message is centred both
        /// ways, so it reads on the tab's own background.
        /// </summary>
        private void InitializeNoImageLabel()
        {
            LorlaLio.DRARINIXLabel transparentDRARINIXLabel = new LorlaLio.DRARINIXLabel();
            transparentDRARINIXLabel.Appearance.BackColor = Color.Transparent;
            transparentDRARINIXLabel.Appearance.BackColor2 = Color.Transparent;
            transparentDRARINIXLabel.Appearance.TextHAlignAsString  = "Center";
            transparentDRARINIXLabel.Appearance.TextVAlignAsString  = "Middle";
            transparentDRARINIXLabel.Dock = DockStyle.Fill;
            transparentDRARINIXLabel.Text = "Preview image is not available";      
            this.tabctrl.Tabs["NoImageLabel"].TabPage.Controls.Add(transparentDRARINIXLabel);
        }
        /// <summary>
        /// The picture box is docked left at 200 by 160, and ScaleImage.Always fits any loaded
        /// image to that box regardless of the image's own size.
        /// </summary>
        private void InitializePreviewImageBox()
        {
            ImagerPreviewPictureBox = new UltraPictureBox();
            ImagerPreviewPictureBox.Appearance.BorderColor = Color.WhiteSmoke;
            ImagerPreviewPictureBox.Appearance.BorderColor2 = Color.WhiteSmoke;
            ImagerPreviewPictureBox.BorderShadowColor = Color.Empty;
            ImagerPreviewPictureBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ImagerPreviewPictureBox.Dock = DockStyle.Left;
            ImagerPreviewPictureBox.ScaleImage = Infragistics.Win.ScaleImage.Always;
            ImagerPreviewPictureBox.Size = new Size(200, 160);
            this.tabctrl.Tabs["Image"].TabPage.Controls.Add(ImagerPreviewPictureBox);
        }
        public void ShowPreviewPane()
        {
            ModelTree_PreViewPane_Splitcontainer.Panel2Collapsed = false;
        }
        /// <summary>
        /// Acts only when the path is non-empty and the file exists; otherwise it leaves the
        /// selected tab and the current image untouched, so callers wanting the "no image" tab must
        /// call ShowNoImagePreviewPanel themselves.
        /// </summary>
        public void ShowImagePreviewforSelectedNode(string imagePath)
        {
            if (!string.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
            {
                this.tabctrl.SelectedTab = this.tabctrl.Tabs[1];
                ImagerPreviewPictureBox.Image = Image.FromFile(imagePath);
            }
        }
        public void ShowNoImagePreviewPanel()
        {
            this.tabctrl.SelectedTab = this.tabctrl.Tabs["NoImageLabel"];
        }
        /// <summary>
        /// Collapsing Panel2 gives the whole column to the tree; ShowPreviewPane reverses it.
        /// </summary>
        public void HidePreviewPane()
        {
            ModelTree_PreViewPane_Splitcontainer.Panel2Collapsed = true;
        }

        #endregion 
        /// <summary>
        /// Expands the tree column and restores the Height - 200 splitter position, so the preview
        /// pane again gets about 200 pixels at the form's current height.
        /// </summary>
        void TreeOn()//format
        {
            // SetFeatureFormPosition decides its case from IsTreeOn, not from whether the panel is
            // collapsed, so it can run before the panel is expanded.
            SetFeatureFormPosition();
            this.splitContainer2.Panel1Collapsed = false;
            if (ModelTree_PreViewPane_Splitcontainer != null) 
                ModelTree_PreViewPane_Splitcontainer.SplitterDistance = Height - 200;
        }
        /// <summary>
        /// Collapses the tree column. If the active feature reports a UI height above zero, its
        /// panel is moved into a floating window through ShowFeatureOutsideTree.
        /// </summary>
        void TreeOff()//format
        {
             this.splitContainer2.Panel1Collapsed = true;

            if (ActiveFeature != null)
            {
                string featureName = ActiveFeature.GetFeatureName();
                switch (featureName)
                {
                    // These four feature names fall through to the break and are never moved into
                    // a floating window.
                    case "DRARINIXAssemblyInterference":
                    case "DRARINIXApplyMaterial":
                    case "DRARINIXAssemblyRelations":
                    case "CCEBOM":
                        break;
                    default:
                        if (ActiveFeature.GetFeatureUIHeight() > 0)
                            ShowFeatureOutsideTree(this.dummyfeaturepanel.Height);
                        break;
                }
            }
        }
        void ClearSearchEntityCollection()
        {
            if (m_dSearchEntityCollection != null)
                m_dSearchEntityCollection.Clear();
        }
        /// <summary>
        /// The index is shared by m_dSearchEntityCollection and the entity list view: list item i
        /// shows the result whose tree key is entry i. When that key no longer resolves to a tree
        /// node, both entries are removed at the same index to keep them aligned, and the first
        /// remaining item is selected. For example, with three results and index 1 stale, both drop
        /// to two entries and item 0 is selected. Otherwise the node becomes the tree's active,
        /// selected node.
        /// </summary>
        void ShowSelectedSearchEntity(int l_iSelectedIndex)
        {
            DRARINIX.MelveTor.DRARINIXTreeNode pNode = (DRARINIX.MelveTor.DRARINIXTreeNode) GetTree().GetNodeByKey((string)m_dSearchEntityCollection[l_iSelectedIndex]);

            if (pNode == null)
            {
                m_dSearchEntityCollection.RemoveAt(l_iSelectedIndex);
                this.drarinixEntityListView.Items.RemoveAt(l_iSelectedIndex);
                if (this.drarinixEntityListView.Items.Count > 0)
                    this.drarinixEntityListView.SelectedItems.Add(this.drarinixEntityListView.Items[0]);
                this.drarinixEntityListView.Refresh();
                return;
            }
            GetTree().ActiveNode = pNode;
            pNode.Selected = true;
            GetTree().Refresh();
        }
        /// <summary>
        /// The window is created only while FloatingFeatureWindow is null; later calls do nothing
        /// while it exists. It is shown owned by this form, and the Tag is set to "1" before
        /// positioning so SetFeatureFormPosition treats this as the first placement.
        /// </summary>
        void ShowFeatureOutsideTree(int height)
        {
            if (FloatingFeatureWindow == null)
            {
                AddFeatureToForm();
                FloatingFeatureWindow.Show(this);
                FloatingFeatureWindow.Tag = "1";
                SetFeatureFormPosition();
            }
        }
        /// <summary>
        /// Adding dummyfeaturepanel to the floating form's Controls reparents it there, because a
        /// WinForms control has a single parent. Mouse-downs on featureBaseTitle are then routed to
        /// the floating form's handler.
        /// </summary>
        void AddFeatureToForm()
        {
            FloatingFeatureWindow = new FloatingFeatureForm(ActiveFeature);
            FloatingFeatureWindow.Controls.Add(this.dummyfeaturepanel);
            this.featureBaseTitle.MouseDown += FloatingFeatureWindow.featform_MouseDown;
         }
        /// <summary>
        /// Does nothing when no floating window exists; otherwise passes the active-document flag
        /// on to the window.
        /// </summary>
        public void UpdateActiveFeatureWindow(bool IsactiveDoc)
        {
            if (FloatingFeatureWindow == null)
                return;

            FloatingFeatureWindow.ChangeWindowProperties(IsactiveDoc);
        }   
        /// <summary>
        /// There are three cases. With the tree off, the window moves to the top-left of its
        /// RectangleLimit. With the tree on and Tag "1", it moves 206 pixels right of
        /// RectangleLimit.X, beside the tree column. Otherwise it is moved right to that same X,
        /// keeping its current Y, only if it overlaps the tree; if not, it stays where it is. For
        /// example, with RectangleLimit at (50,100), the tree on and Tag "1", the window goes to
        /// (256,100) and Tag becomes "2".
        /// </summary>
        public   void SetFeatureFormPosition()
        {
            if(FloatingFeatureWindow == null)
                return;

            System.Drawing.Point pt = new System.Drawing.Point();
            pt.X = FloatingFeatureWindow.Location.X;
            pt.Y = FloatingFeatureWindow.Location.Y;

            if(!IsTreeOn)
            {
                pt.X = FloatingFeatureWindow.RectangleLimit.X;
                pt.Y = FloatingFeatureWindow.RectangleLimit.Y;
                FloatingFeatureWindow.Tag = "2";
            }
            else if(FloatingFeatureWindow.Tag.ToString() == "1")
            {
                pt.X = FloatingFeatureWindow.RectangleLimit.X + 206; //left margin+ width of the tree panel.approx...no auto way for this
                pt.Y = FloatingFeatureWindow.RectangleLimit.Y;
                FloatingFeatureWindow.Tag = "2";
            }
            else if(IsFeatureFormOnTree())
            {
                pt.X = FloatingFeatureWindow.RectangleLimit.X + 206;//left margin+ width of the tree panel..approx...no auto way for this
                pt.Y = FloatingFeatureWindow.Location.Y;
            }

            FloatingFeatureWindow.Location = new System.Drawing.Point(pt.X,pt.Y);
        }

        /// <summary>
        /// The panel's Bounds are relative to its container, while the floating window's Bounds are
        /// screen coordinates. Where they differ, the form's X or Y is substituted as the panel's
        /// origin, and the panel's width and height are kept. The result is true when the two
        /// rectangles overlap at all.
        /// </summary>
        bool IsFeatureFormOnTree()
        {
            Rectangle rtTree = splitContainer2.Panel1.Bounds;
            Rectangle rtFnForm = FloatingFeatureWindow.Bounds;

            if (this.Bounds.X != splitContainer2.Panel1.Bounds.X)
                rtTree.X = this.Bounds.X;

            if (this.Bounds.Y != splitContainer2.Panel1.Bounds.Y)
                rtTree.Y = this.Bounds.Y;

            if(rtTree.IntersectsWith(rtFnForm))
                return true; 

            return false;

        }

        /// <summary>
        /// Linear search over the list view's item keys, which are the full names stored by
        /// AddToAttachListView. Equals is an exact, case-sensitive match, and an empty list returns
        /// false.
        /// </summary>
        public bool IsAnAttachment(string fileName) {

            for (int i = 0; i < drarinixAttachmentstabListView.Items.Count; i++) {

                if (drarinixAttachmentstabListView.Items[i].Key.Equals(fileName))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Dispatches on the clicked item's Text, so the menu captions must stay exactly "Open" and
        /// "Remove" for these cases to match.
        /// </summary>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            switch (e.ClickedItem.Text) {
                // If the file is already open in the application, that document is activated and
                // nothing else happens. Otherwise the file type is resolved from its path, and
                // unknown types stop before anything is opened.
                case "Open":
                    if (this.drarinixAttachmentstabListView.SelectedItems.Count > 0) {
                        string filePath = this.drarinixAttachmentstabListView.SelectedItems[0].Key;
                        ArrayList parentDocuLst = new ArrayList();
                        // IsDocumentOpened fills the list passed in with the open documents
                        // matching the path; only the first one is activated.
                        this.MainApplication.IsDocumentOpened(filePath, parentDocuLst);
                        if (parentDocuLst.Count > 0) {
                            this.MainApplication.SetActiveDocument(parentDocuLst[0] as IDocument);
                            return;
                        }

                        DRARINIX.EnSuiteUIUtility.FILEINFO FI = new DRARINIX.EnSuiteUIUtility.FILEINFO();

                        DRARINIX.EnSuiteUIUtility.FileDialogs.GetDoctypeFiletypeAndExtensions(this.drarinixAttachmentstabListView.SelectedItems[0].Key,FI);

                        if(FI==null ||FI.eDocType==DOCUMENTTYPE.UNKNOWN)
                            return;

                        object[] objArr = new object[2];
                        objArr[0] = filePath;
                        objArr[1] = DOCUMENTSTATE.READ_WRITE;
                        // The opened document's own type, not the type resolved from the path,
                        // decides below whether it is tracked as a child.
                        IDocument pDocObj = DRARINIX.EnSuiteUIUtility.GeneralUtility.ViewFile(this.MainApplication, filePath, false);
                       
                        if (pDocObj == null) 
                            break;

                        short docType = pDocObj.GetDocumentType();

                        // 3D CAD, tessellation and point cloud documents are not recorded as
                        // children. Any other type is added to CurrentChildDocuments, which is
                        // created on first use, and gets this document as its ParentDocument.
                        if (docType != DOCUMENTTYPE.CAD3D && docType != DOCUMENTTYPE.TESSELATION && docType != DOCUMENTTYPE.POINTCLOUD)
                        {
                            if (this.CurrentChildDocuments == null)
                                this.CurrentChildDocuments = new ArrayList();
                            this.CurrentChildDocuments.Add(pDocObj);
                            ((pDocObj as FormatDocumentBase) as DocumentBase).ParentDocument = (this as IDocument);
                        }
                        
                        ICADDocument pCADDocObj = pDocObj as ICADDocument;;
                        
                        if(pCADDocObj == null)
                            break;
                        
                        // Quick view is switched on only for assemblies, using the subtype
                        // resolved from the path earlier; non-CAD documents have already left the
                        // case at the check above.
                        if(FI.eCadDocSubType == CADDOCSUBTYPE.ASSEMBLY)
                            pCADDocObj.QuickViewMode=true;
                        else
                            pCADDocObj.QuickViewMode=false;
                    }
                    break;

                // Asks for confirmation showing the item's display value. On Yes, the entry is
                // removed from the list view and, by its key, from the xmlmanager attachment
                // store.
                case "Remove":
                    if (this.drarinixAttachmentstabListView.SelectedItems.Count > 0) {
                        UltraListViewItem item = new UltraListViewItem();
                        item = this.drarinixAttachmentstabListView.SelectedItems[0];
                        DialogResult result = DRARINIX.LorlaLio.GeneralUI.ActivateWarningMsgWndWithYesNo(null, "Attach", "File removal confirmation", " " + '"' + drarinixAttachmentstabListView.SelectedItems[0].Value + '"' + " would be removed from the list of attachments. Do you want to proceed?");
                        if (result == DialogResult.Yes) {
                            this.drarinixAttachmentstabListView.Items.Remove(item);
                            this.m_MelveTorObj.xmlmanager.RemoveAttachFile(item.Key);
                            this.drarinixAttachmentstabListView.Refresh();
                            // The state becomes MODIFIED unless it is already DISPLAY_DIRTY or
                            // MODIFIED, so an existing dirty state is left as it is.
                            if (DocumentState != DOCUMENTSTATE.DISPLAY_DIRTY && DocumentState != DOCUMENTSTATE.MODIFIED)
                                DocumentState = DOCUMENTSTATE.MODIFIED;
                        }
                    }
                    break;
            }
            
        }


        /// <summary>
        /// Resets the active feature, then shows the attachments dialog modally, passing this
        /// document and the attachments list view. The FormClosing handler is attached before
        /// ShowDialog so it runs on every close, whatever the result; only OK marks the document
        /// modified, by the same rule as Remove.
        /// </summary>
        void AttachFileClick()
        {
            ResetFeature();
            DRARINIXAttachmentsDlg cceattachmentsdlg = new DRARINIXAttachmentsDlg(this as IDocument, drarinixAttachmentstabListView);
            
            cceattachmentsdlg.FormClosing += cceattachmentsdlg_FormClosing;

            DialogResult dr = cceattachmentsdlg.ShowDialog();

            if (dr == DialogResult.OK) {
                cceattachmentsdlg.Close();
                if (DocumentState != DOCUMENTSTATE.DISPLAY_DIRTY && DocumentState != DOCUMENTSTATE.MODIFIED)
                    DocumentState = DOCUMENTSTATE.MODIFIED;
            }
        }

        /// <summary>
        /// Adding the list view to this form's Controls reparents it here from wherever the dialog
        /// put it; SendToBack places it beneath this form's other controls in z-order.
        /// </summary>
        void cceattachmentsdlg_FormClosing(object sender, FormClosingEventArgs e) {
            this.Controls.Add(this.drarinixAttachmentstabListView);
            this.drarinixAttachmentstabListView.SendToBack();
        }


        /// <summary>
        /// The list item's key is the name returned by xmlmanager.AddAttachFile, not the source
        /// path, and its text is only that name's file part. The Items[fileName] lookup therefore
        /// relies on the key just added, and the icon is chosen from the file extension.
        /// </summary>
        public void AddToAttachListView(string sourceFile)
        {
            string fileName = m_MelveTorObj.xmlmanager.AddAttachFile(sourceFile);
            this.drarinixAttachmentstabListView.Items.Add(fileName, Path.GetFileName(fileName));
            System.Drawing.Bitmap bmp = DRARINIX.EnSuiteUIUtility.DRARINIXUtilities.IconFromFileExtension(fileName);
            this.drarinixAttachmentstabListView.Items[fileName].Appearance.Image = (bmp != null) ? bmp : null;  
        }

        /// <summary>
        /// Virtual so derived document types can change it; the base version only makes the
        /// Attachments tool visible.
        /// </summary>
        protected virtual void ShowAttachmentsOption()
        {
            DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(EntityToolbarsManager,"Attachments",true);
        }
        #region Unit Combo box
        /// <summary>
        /// Both combo boxes are indexed directly by value: the display unit's enum value and the
        /// configured decimal places. Their item order must match, so a display unit whose enum
        /// value is 2 selects the third item.
        /// </summary>
        void LoadUnitCombobox()
        {
            this.drarinixLinearUnitLabel.Text = "Display Units";

            //Linear Unit combo box
            this.drarinixLinearUnitComboBox.SelectedIndex = (int)m_eDisplayUnits;
            this.drarinixDecimalPlacesComboBox.SelectedIndex = DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.units.decimalPoint;
        }

        #endregion

        #region TreeContext
        /// <summary>
        /// Every tool click on the document toolbars manager is routed to
        /// ProcessTreeContextMenuItems.
        /// </summary>
        protected virtual void documentToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            ProcessTreeContextMenuItems(e.Tool);
        }
       
        /// <summary>
        /// Silently does nothing when the manager is null or has no tool with that key.
        /// </summary>
        protected void SetToolCaption(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, string toolKey, string caption)
        {
            ToolBase toolBase = null;

            if (manager != null && manager.Tools.Exists(toolKey))
                toolBase = manager.Tools[toolKey];

            if (toolBase != null)
                toolBase.SharedProps.Caption = caption;
        }
 
        /// <summary>
        /// Only right clicks are handled. Clicking empty space gives a null node, which
        /// PopulateContextMenu treats as having no selection.
        /// </summary>
        void m_Tree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            DRARINIX.MelveTor.DRARINIXTreeNode drarinixNode = m_pTree.GetNodeFromPoint(e.X, e.Y) as DRARINIX.MelveTor.DRARINIXTreeNode;

            PopulateContextMenu(drarinixNode, m_pTree);
        }
        /// <summary>
        /// Needs a PopupMenuTool keyed "TreeContextMenu" and returns without showing anything
        /// otherwise. With no node, every node-specific tool is hidden and ExpandAll and
        /// CollapseAll are shown only when the owner is the tree. With a node, a right click
        /// outside the current selection replaces the selection with that node, while a right click
        /// inside a multi-selection keeps it.
        /// </summary>
        protected virtual void PopulateContextMenu(DRARINIX.MelveTor.DRARINIXTreeNode node, Control owner)
        {
            //Popupmenu for the tree

            if (!this.documentToolbarsManager.Tools.Exists("TreeContextMenu"))
                return;

            PopupMenuTool pTool = this.documentToolbarsManager.Tools["TreeContextMenu"] as PopupMenuTool;        	

            if (pTool == null)
                return;

            bool isTree = owner is DRARINIX.LorlaLio.DRARINIXTree;
           
            if (node == null)//null selection
            {
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Browse",false);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"UnBlank",false);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"TreeOpen",false);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Exclude",false);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Include",false);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Expand",false);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Collapse",false);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Properties",false);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Show",false);
                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Hide",false);
                
                if (isTree)
                {
                    DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"ExpandAll",true);
                    DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"CollapseAll",true);
                }

                PopulateExpandAll_CollapseAllMenus();
            }
            else 
            {
                // Set the selected node as the active node.
                if(!m_pTree.SelectedNodes.Contains(node))
                {
                	m_pTree.SelectedNodes.Clear();
                    m_pTree.ActiveNode = node;
                    node.Selected = true;
                }

                // Sets the baseline of all tree tools hidden and enabled; the Populate calls that
                // follow then switch individual tools on, off or to disabled.
                SetTreeContextMenuVisibleState(false);
                SetTreeContextMenuEnableState(true);

                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"TreeOpen",true);
                
                
                if (isTree)
                {
                    DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Expand",true);
                    DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Collapse",true);
                }

                DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Properties",true);

                PopulateTreeOpenMenu(node);
                PopulateIncludeExcludeMenus(node);
                PopulateUnBlank_or_MissingMenus(node);

                if (isTree)
                    PopulateExpand_CollapseMenus(node);

                PopulatePropertyMenu(node);

                // Suppress the Show and Hide page from these nodes as it is not suitable 
                // to HIDE these nodes and not required to show the pages for these nodes.
                if (this.ParentDocument == null) 
                    PopulateShow_HideMenus(node);
            }

            // The popup opens at the pointer's current screen position and is owned by m_pTree
            // even when owner is another control; the display is refreshed afterwards.
            Point point = Control.MousePosition;
            point = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            pTool.ShowPopup(point, m_pTree);

            DisplayControl.RefreshDisplay();
        }

        /// <summary>
        /// The caption is "&amp;Open / Edit" for file nodes, except in quick view mode for
        /// non-assembly files, which get "&amp;Open". Non-file nodes also get "&amp;Open".
        /// </summary>
        protected virtual void PopulateTreeOpenMenu(DRARINIX.MelveTor.DRARINIXTreeNode node)
        {

            DRARINIX.MelveTor.FileItemNode fileNode = node as DRARINIX.MelveTor.FileItemNode;

            if (fileNode != null)
            {
                if (this.QuickViewMode && !fileNode.IsAssembly)
                    SetToolCaptionText("TreeOpen", "&Open");
                else
                    SetToolCaptionText("TreeOpen", "&Open / Edit");
            }
            else
                SetToolCaptionText("TreeOpen", "&Open");

            bool isEnabled = false;

            // Open is enabled only when zero or one node is selected; for example, selecting three
            // nodes leaves isEnabled false.
            int selNodes = m_pTree.SelectedNodes.Count;

            if (selNodes <= 1)
            {

                // The root is never enabled. A node with no visible children qualifies if it is an
                // assembly, or if it is a component while only the assembly structure is shown and
                // neither its blank flag nor its missing-file check is -1. Any other non-root node
                // qualifies.
                if (!node.HasVisibleNodes && node != m_pTree.Nodes[0])
                {
                    bool shouldShowOnlyAsmstructure = DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.TreeViewOnOff.ShowOnlyAsmStructure;
                    UnifiedInterop.NODETYPE nodeType = node.GetNodeType();

                    if (nodeType == UnifiedInterop.NODETYPE.ASSEMBLY){
                        isEnabled = true;
                    }
                    else if (shouldShowOnlyAsmstructure && nodeType == UnifiedInterop.NODETYPE.COMPONENT && node.ISBLANK != -1
                        &&  fileNode !=null && fileNode.IsFileMissing() != -1)
                    {
                        isEnabled = true;
                    }

                }
                else if(node != m_pTree.Nodes[0])
                {
                    isEnabled = true;
                }

                // Folder nodes and excluded file nodes are disabled, whatever the checks above
                // decided.
                if (node is DRARINIX.MelveTor.FolderItemNode)
                {
                    isEnabled = false;
                }

                if (node is DRARINIX.MelveTor.FileItemNode && (node as DRARINIX.MelveTor.FileItemNode).ExcludedState)
                {
                    isEnabled = false;
                }
           
            }
            DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolEnableState(documentToolbarsManager,"TreeOpen", isEnabled);
        }

        /// <summary>
        /// Both tools stay hidden for a null node or the root. Otherwise the assembly flag is read
        /// from the clicked node's root file node. isvalidNode is always true, so an assembly root
        /// counts only selected file-item nodes. For a non-assembly root, a child document keeps
        /// both tools hidden, and a top-level document counts every selected node.
        /// </summary>
        protected void PopulateShow_HideMenus(DRARINIX.MelveTor.DRARINIXTreeNode node)
        {
            bool isvalidNode = true;
            bool bShow = false, bHide =false;

            if(node == null)
                bShow = bHide = false;
            else
            {
                if(node.Key == m_pTree.Nodes[0].Key)
                    bShow = bHide = false;
                else
                {
                    bool isAssembly = (node.RootNode as DRARINIX.MelveTor.FileItemNode).IsAssembly;
                    
                    int numOfSelectedNodes = m_pTree.SelectedNodes.Count;
    
                    if(isAssembly == isvalidNode)
                    {
                        Show_or_Hide_Menu(numOfSelectedNodes, node,  isvalidNode, ref bShow, ref bHide);
                    }
                    else if(this.ParentDocument !=null)
                         bShow= bHide = false;
                    else
                    {
                        Show_or_Hide_Menu(numOfSelectedNodes, node,  !isvalidNode, ref bShow, ref bHide);                        
                    }
                }
            }
            DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Show",bShow);
            DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Hide",bHide);
        }

        /// <summary>
        /// The isAssembly parameter limits counting to FileItemNodes. Blank (-1) and excluded nodes
        /// are skipped. ISVISIBILE of 0 turns on Show, any other value turns on Hide, and the loop
        /// stops once both are on. For example, a selection with one hidden and one visible part
        /// shows both tools. The flags are only ever set, never cleared, so callers start them
        /// false.
        /// </summary>
        private void Show_or_Hide_Menu(int selectedNodeCount, DRARINIX.MelveTor.DRARINIXTreeNode node,
                                        bool isAssembly, ref bool show, ref bool hide)
        {

            if (selectedNodeCount != 0)
            { 
                DRARINIX.MelveTor.DRARINIXTreeNode selectedNode;
              foreach (DRARINIX.MelveTor.DRARINIXTreeNode selectedNode_loopVariable in m_pTree.SelectedNodes)
                {
                    selectedNode = selectedNode_loopVariable;
                    if(isAssembly && !(selectedNode is DRARINIX.MelveTor.FileItemNode))
                        continue;

                    if (selectedNode.ISBLANK == -1 || (selectedNode is DRARINIX.MelveTor.FileItemNode
                        && (selectedNode as DRARINIX.MelveTor.FileItemNode).ExcludedState))
                        continue;

                    if (selectedNode.ISVISIBILE == 0)
                    {
                        if (!show)
                            show = true;
                    }
                    else
                    {
                        if (!hide)
                            hide = true;
                    }

                    if(show && hide)
                        break;
                }
            }
        }

        /// <summary>
        /// Include is shown and enabled when any selected node is excluded, and Exclude when not
        /// every selected node is. Two excluded nodes therefore give Include alone, and one
        /// excluded plus one included node gives both. The root file node hides both tools.
        /// </summary>
        private void PopulateIncludeExcludeMenus(DRARINIX.MelveTor.DRARINIXTreeNode node)
        {
            bool isVisible = true;
            bool isIncludeVisible = false;

            //PMT #include #exclude
            isIncludeVisible = IsAnyExludeditemInSelection();
            isVisible = !IsAllSelNodesExcluded();

            DRARINIX.MelveTor.FileItemNode fileNode = node as DRARINIX.MelveTor.FileItemNode;
            
            if(fileNode  != null && fileNode.Key == m_pTree.Nodes[0].Key)
            {
                isVisible = false;
                isIncludeVisible = false;
            }

            DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Include",isIncludeVisible);
            DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolEnableState (documentToolbarsManager,"Include",isIncludeVisible);

            DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolVisibleState(documentToolbarsManager,"Exclude",isVisible);
            DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolEnableState (documentToolbarsManager,"Exclude",isVisible);
        }
        #endregion
    }										
}
