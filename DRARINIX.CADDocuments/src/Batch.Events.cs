/*
 * Event handlers for a batch conversion wizard built on Infragistics tree, tab and tooltip
 * controls. The input and output file-type trees each behave as a single-choice list, and the two
 * chosen types drive which files may be added and which output extension and filter are used.
 * Files enter a folder tree of root nodes, each either a single file or a folder with child file
 * nodes, and checking nodes feeds ManupulateProcessItem. A conflict in an output cell is marked
 * only by its foreground colour, matched against the colour fields; the conflict filter and the
 * conflict tooltip both read those colours. Button captions double as state: ConflictButton.Text
 * records whether the filter is on, and prevBtn.Text picks the Summary-tab action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolTip;

using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinListView;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;

namespace DRARINIX.CADDocuments
{
    public partial class Batch : DocumentBase, IDocument, ICCEProgressDialog, Infragistics.Win.IUIElementCreationFilter
    {
        #region BatchEvents

        /// <summary>
        /// This function for Apply conflict functionality
        /// </summary>
        /// <param name="bShowConflictFilesonly"></param>
        private void ShowHideConflictFiles(bool bShowConflictFilesonly)
        {
            // Filtering mode. A root node with no visible children is judged by its own output
            // cells; otherwise each of its child nodes is judged. When both output columns are
            // visible the Output Path2 test runs last, so its result decides: conflict colour in
            // Path1 but a plain colour in Path2 leaves the node hidden.
            if (bShowConflictFilesonly)
            {
                foreach (UltraTreeNode inputFolderNode in foldersTreeView.Nodes)
                {
                    // HasVisibleNodes, not HasNodes: a folder whose children are all hidden is
                    // judged here like a single file node, by its own cells.
                    if (!inputFolderNode.HasVisibleNodes)
                    {
                        if (foldersTreeView.ColumnSettings.RootColumnSet.Columns["Output Path1"].Visible)
                        {
                            // only nodes whose output colour marks a conflict stay visible
                            Color outputColor = (Color)inputFolderNode.Cells["Output Path1"].Appearance.ForeColor;
                            // Four of the colour fields count as a conflict here. FolderExistColor
                            // is not among them, so a node marked only with it is hidden when
                            // filtering.
                            if (outputColor == permissionColor || outputColor == existColor || outputColor == conflictColor || outputColor == multilingualColor)
                            {
                                foldersTreeView.Nodes[inputFolderNode.Key].Visible = true;
                            }
                            else
                            {
                                foldersTreeView.Nodes[inputFolderNode.Key].Visible = false;
                            }
                        }
                        if (foldersTreeView.ColumnSettings.RootColumnSet.Columns["Output Path2"].Visible)
                        {
                            // Same colour test for the second output column. It overwrites
                            // whatever visibility the Path1 test just set.
                            Color outputColor = (Color)inputFolderNode.Cells["Output Path2"].Appearance.ForeColor;
                            if (outputColor == permissionColor || outputColor == existColor || outputColor == conflictColor || outputColor == multilingualColor)
                            {
                                foldersTreeView.Nodes[inputFolderNode.Key].Visible = true;
                            }
                            else
                            {
                                foldersTreeView.Nodes[inputFolderNode.Key].Visible = false;
                            }
                        }
                    }
                    else
                    {
                        foreach (UltraTreeNode fileNode in inputFolderNode.Nodes)
                        {
                            if (foldersTreeView.ColumnSettings.RootColumnSet.Columns["Output Path1"].Visible)
                            {
                                // only nodes whose output colour marks a conflict stay visible
                                Color outputColor = (Color)fileNode.Cells["Output Path1"].Appearance.ForeColor;
                                if (outputColor == permissionColor || outputColor == existColor || outputColor == conflictColor || outputColor == multilingualColor)
                                {
                                    foldersTreeView.Nodes[inputFolderNode.Key].Nodes[fileNode.Key].Visible = true;
                                }
                                else
                                {
                                    foldersTreeView.Nodes[inputFolderNode.Key].Nodes[fileNode.Key].Visible = false;
                                }
                            }
                            if (foldersTreeView.ColumnSettings.RootColumnSet.Columns["Output Path2"].Visible)
                            {
                                Color outputColor = (Color)fileNode.Cells["Output Path2"].Appearance.ForeColor;
                                // Same colour test for a child node's second output column; as at
                                // the root level, this last test decides the child's visibility.
                                if (outputColor == permissionColor || outputColor == existColor || outputColor == conflictColor || outputColor == multilingualColor)
                                {
                                    foldersTreeView.Nodes[inputFolderNode.Key].Nodes[fileNode.Key].Visible = true;
                                }
                                else
                                {
                                    foldersTreeView.Nodes[inputFolderNode.Key].Nodes[fileNode.Key].Visible = false;
                                }
                            }
                        }
                        // Expands after each folder so the child nodes left visible can be seen
                        // without the user opening their folders.
                        foldersTreeView.ExpandAll();
                    }
                }
            }
            else
            {
                // Restore mode makes leaf roots and every child node visible. For a folder root,
                // only its children are set; the root's own Visible flag is left as it is.
                foreach (UltraTreeNode inputFolderNode in foldersTreeView.Nodes)
                {
                    if (!inputFolderNode.HasNodes)
                    {
                        foldersTreeView.Nodes[inputFolderNode.Key].Visible = true;
                    }
                    else
                    {
                        foreach (UltraTreeNode fileNode in inputFolderNode.Nodes)
                        {
                            foldersTreeView.Nodes[inputFolderNode.Key].Nodes[fileNode.Key].Visible = true;
                        }
                    }
                }
            }
        }

        private void ConflictButton_Click(object sender, EventArgs e)
        {
            // The caption acts as the toggle's state, so these literals must match exactly the
            // texts this method writes. Any other caption makes the click do nothing.
            switch (ConflictButton.Text)
            {
                case "Show Conflict(s) only" :
                    {
                        ShowHideConflictFiles(true);
                        ConflictButton.Text = "Show All File(s)";
                        ShowWarningMessage(true);
                    }
                    break;
                case "Show All File(s)" :
                    {
                        ShowHideConflictFiles(false);
                        ConflictButton.Text = "Show Conflict(s) only";
                        ShowWarningMessage(true);
                    }
                    break;
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Event handler for Previous button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void prevBtn_Click( object sender, EventArgs e )
        {
            this.ShowWarningMessage(false);
            // The selected tab's index is compared with WizardStages values cast to int, so the
            // enum order must match the tab order.
            int selectedTabIndex = batchTabControl.SelectedTab.Index;

            switch ( selectedTabIndex )
            {
                // From the Status tab, stepping back clears the conflict filter and hides the
                // Previous and Conflict buttons, because the earlier step shows neither.
                case (int)WizardStages.Status :
                    {
                        batchTabControl.PerformAction(UltraTabControlAction.SelectPrevTab);
                        nextBtn.Text = "Next >>";
                        // not to show output tree
                        ShowHideConflictFiles( false );

                        nextBtn.Enabled = true;

                        // hide previous btn
                        prevBtn.Visible = false;

                        // hide conflict btn
                        ConflictButton.Visible = false;
                    }
                    break;
                case (int)WizardStages.Summary:
                    {
                        // On the Summary tab this button also serves as New Session, Pause and
                        // Resume. Those three cases return without changing tab. Pause and Resume
                        // swap the caption so that it always offers the opposite of the process
                        // manager's current state.
                        switch (prevBtn.Text)
                        {
                            case "New Session" :
                                {
                                    // Resets the batch, then refills the parallel-processing
                                    // choices.
                                    ResetBatch();
                                    PopulateParallelProcessingComboElements();
                                    return;
                                }
                            case "Pause":
                                {
                                    prevBtn.Text = "Resume";
                                    this.m_ProcessManager.PauseAllProcess();
                                    return;
                                }
                            case "Resume":
                                {
                                    this.prevBtn.Text = "Pause";
                                    this.m_ProcessManager.ResumeAllProcess();
                                    return;
                                }
                        }
                        // Any other caption steps back to the previous tab. Conflicts are
                        // predicted again, so the colours the filter relies on are current for
                        // that tab.
                        batchTabControl.PerformAction( UltraTabControlAction.SelectPrevTab );

                        // hide output folder tree
                        ShowHideConflictFiles(false);
                        //Used to Predict the conflcit when moving to the previous tab
                        PredictConflict();

                        nextBtn.Text = "Next >>";
                        drarinixParallelProcessFilesLabel.Visible = false;
                        drarinixParallelProcessingFilesCombobox.Visible = false;
                    }
                    break;
                // On the Action tab, stepping back relabels Next as View Summary, the label for
                // moving forward from the previous tab.
                case (int)WizardStages.Action:
                    {
                        batchTabControl.PerformAction(UltraTabControlAction.SelectPrevTab);
                        nextBtn.Text = "View Summary";
                    }
                    break;
            }
        }

        /// <summary>
        /// Event handler for Add folder button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addFolderBtn_Click( object sender, EventArgs e )
        {
            // Focus goes back to the folder tree so keyboard use continues on the list just
            // changed.
            AddInputFolder();
            foldersTreeView.Focus();
        }

        /// <summary>
        /// Event Handler for Add files directly from the text file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addFrmTextFileBtn_Click( object sender, EventArgs e )
        {
            AddInputFilesFromTextFile();
            foldersTreeView.Focus();
        }

        /// <summary>
        /// Lets the user pick one or more text files, reads the file paths listed in them, and adds
        /// the valid ones through AddFileToList. A null result from InputFile ends the method with
        /// nothing changed. If no valid path is found, an error box names the input type and
        /// nothing is added.
        /// </summary>
        private void AddInputFilesFromTextFile()
        {

            string strFileTypes = "Browse for Input text file(s)";
            String strCADFilterString = "Text Files (*.txt)|*.txt" ;
            String[] filePaths = null;
            filePaths = InputFile(strFileTypes, strCADFilterString);
            if (filePaths == null)
            {
                return;
            }

            List<String> inputFilesList = ReadInputFilesInTextfiles(filePaths);
            if (inputFilesList.Count == 0)
            {
                string captionmsg = MainApplication.GetApplicationName();
                string contentmsg = "There are no " + iputFileType + " available in the selected text file(s).";
                GeneralUI.ActivateErrorMsgWnd(this.MdiParent, captionmsg, "File(s) for input not found", contentmsg);
                return;
            }
            // AddFileToList takes an array, so the list is copied into one of the same length,
            // keeping file order.
            String[] inputFiles = new string[inputFilesList.Count];
            inputFilesList.CopyTo(inputFiles, 0);
            AddFileToList(inputFiles);
    }

        /// <summary>
        /// Reading the input files from the text file 
        /// </summary>
        /// <param name="Textfile"></param>
        /// <returns></returns>
        private List<String> ReadInputFilesInTextfiles(String[] Textfiles)
        {
            // Reads each text file one line at a time and treats each line as one path. A path is
            // kept only if IsFileValidForInput accepts it for the file type of selectedInputType.
            // Contains drops repeats across all lines and all files, comparing exactly as strings
            // and keeping first-seen order. For example, lines "a", "a", "b" give ["a", "b"] when
            // both exist and have the right type; blank lines are rejected as empty paths.
            List<String> inputfiles = new List<String>();

            // The file-type code is looked up once, from the current input type, and reused for
            // every line.
            FILEINFO fileinfo = FileDialogs.GetFileInfoFromFileType(selectedInputType);
            foreach (String textfile in Textfiles)
            {
                StreamReader sr = System.IO.File.OpenText(textfile);
            
                if (sr != null)
                {
                    while (!sr.EndOfStream)
                    {
                        String filepath = sr.ReadLine();
                        bool validflag = IsFileValidForInput(filepath, fileinfo.eFileType);
                        if (validflag)
                        {
                            if (!inputfiles.Contains(filepath))
                            {
                                inputfiles.Add(filepath);
                            }
                        }
                    }
                    // Closes each reader before opening the next text file.
                    sr.Close();
                }
            }
            return inputfiles;
        }

        /// <summary>
        /// Checking whether the files are valid for the current input type
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="inputfiletype"></param>
        /// <returns></returns>
        private bool IsFileValidForInput(String filepath, String inputfiletype)
        {
            // if the file path is not specified return false;
            if (string.IsNullOrEmpty(filepath))
            {
                return false;
            }

            // if file doesnot exists then return false
            if (System.IO.File.Exists(filepath) == false)
            {
                return false;
            }

            // then check whether the file type is valid
            FILEINFO fileinfo = new FILEINFO();
            // Fills fileinfo from the path; its eFileType is the value compared below.
            FileDialogs.GetDoctypeFiletypeAndExtensions(filepath, fileinfo);
            if(fileinfo == null)
                return false;

            if(inputfiletype == fileinfo.eFileType)
                return true;

            return false;
        }

        /// <summary>
        /// Event handler for Add file button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addFileBtn_Click( object sender, EventArgs e )  
        {
            AddInputFile();
            foldersTreeView.Focus();
        }

        /// <summary>
        /// Event Handler for selecting Input file type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inputFileTypeTree_AfterCheck( object sender, NodeEventArgs e )
        {
            // Reached when a node's check changes. Left clicks also arrive by MouseDown; both go
            // through SetSelectedNodeAsInput.
            UltraTreeNode checkedNode = e.TreeNode;
            SetSelectedNodeAsInput(checkedNode);
        }

        /// <summary>
        /// Sets the Node as Input node
        /// </summary>
        /// <param name="node"></param>
        private void SetSelectedNodeAsInput(UltraTreeNode node)
        {
            // A null node, such as from a click on empty space, is ignored.
            if (node == null)
                return;

            node.CheckedState = System.Windows.Forms.CheckState.Checked;

            // Work happens only when the clicked node names a type other than selectedInputType.
            // In that case the folder tree is cleared, because files already added were validated
            // against the old type. The output type list is then rebuilt and the STEP option
            // decided again. Clicking the current type only re-checks its node.
            if (selectedInputType != node.Text)
            {
                InputFileType = node.Text;
                ClearTreeNodes();
                PopulateOutputFileTypeList( selectedInputType, false );

                 DecideDoubleTranslationOptionForSTEP();               
            }

       

        }

        /// <summary>
        /// Even handler for the Input file type tree mouse down event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void inputFileTypeTree_MouseDown(object sender, MouseEventArgs e)
        {
            // Only left clicks select. GetNodeFromPoint gives null off any node, which
            // SetSelectedNodeAsInput ignores.
            if (e.Button == MouseButtons.Left)
            {
                UltraTreeNode node = inputFileTypeTree.GetNodeFromPoint(e.Location);
                SetSelectedNodeAsInput(node);

            }

        }

        /// <summary>
        /// As we get the checked CATIA V5 tree node and set the output file type as STEP. then the
        /// checkbox for "validate body geometry" will be made visible
        /// </summary>
        private void DecideDoubleTranslationOptionForSTEP()
        {
            // Acts only when the output type is STEP. For input "CATIAV5" the validate-body
            // checkbox is shown, and it starts checked only when the setting is exactly "Yes". For
            // other inputs it is hidden. When the output is not STEP, the checkbox's visibility is
            // left unchanged.
            if (m_FileTypeEnum == OUTPUTFILETYPE.STEP )
            {
                if( m_InputFileType.CompareTo( "CATIAV5" ) == 0 )
                {
                    // show the options
                    drarinixValidateBodyCheckBox.Visible = true;

                    if(BatchSettings.m_BatchSettings.StepOpt.IsDoubleTranslation == "Yes")
                       this.drarinixValidateBodyCheckBox.Checked = true;
                    else
                       this.drarinixValidateBodyCheckBox.Checked = false;
                }
                else
                {
                    drarinixValidateBodyCheckBox.Visible = false;
                }
            }
        }

        /// <summary>
        /// Event handler for Output file type tree mouse down event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
          private void outputFileTypeTree_MouseDown( object sender, MouseEventArgs e )
        {
            // Makes the clicked output type the only checked node, so the tree works like radio
            // buttons. AfterCheck then applies the change.
            if (e.Button == MouseButtons.Left)
            {
                UltraTreeNode node = outputFileTypeTree.GetNodeFromPoint(e.Location);
                if (node != null)
                {
                    // Warns only when files are already listed, both types are set, and the saved
                    // setting still asks for the warning.
                    if (foldersTreeView.Nodes.Count > 0 && selectedInputType != string.Empty && selectedOutputType != string.Empty && BatchSettings.m_BatchSettings.ChgOutputFileTyp.ShowWarning == true)
                    {
                        bool checkboxVal = false;
                        DialogResult replacerslt = GeneralUI.ActivateWarningMsgWndWithYesNo(this, "Output File Type", "Change Output File Type", "This will modify output file type of the data to be converted. Do you want to continue with this change?", true, out checkboxVal);

                        // Declining checks the node of the current output type again and makes it
                        // active, then stops before any other node is changed.
                        if (replacerslt == DialogResult.No)
                        {
                            if (outputFileTypeTree.Nodes.Contains(selectedOutputType) == true)
                            {
                                outputFileTypeTree.Nodes[selectedOutputType].CheckedState = System.Windows.Forms.CheckState.Checked;
                                outputFileTypeTree.ActiveNode = outputFileTypeTree.Nodes[selectedOutputType];
                            }
                            return;
                        }
                        else if (checkboxVal == true)
                        {
                            // The dialog's checkbox means "don't show again", so ticking it turns
                            // the warning off in the settings.
                            BatchSettings.m_BatchSettings.ChgOutputFileTyp.ShowWarning = !checkboxVal;
                        }
                    }

                    // Unchecking the other nodes also raises AfterCheck; the handler below ignores
                    // any node that is not checked.
                    foreach (UltraTreeNode outputformatNode in outputFileTypeTree.Nodes)
                    {
                        if (outputformatNode == node)
                        {
                            outputformatNode.CheckedState = System.Windows.Forms.CheckState.Checked;
                        }
                        else
                        {
                            outputformatNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Event Handler for selecting Output file type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void outputFileTypeTree_AfterCheck(object sender, NodeEventArgs e)
        {
            // Only the node checked selects: unchecking the others (MouseDown) must not bring theirs back.
            if (e.TreeNode.CheckedState == System.Windows.Forms.CheckState.Checked && selectedOutputType != e.TreeNode.Text)
            {
                // Each Filter under ExtentionFilters is expected to hold Name, DOCSUBTYPE,
                // FILETYPE and one or more Extension elements, and selectedOutputType is matched
                // against Name.
                OutputFileType = e.TreeNode.Text;
                XmlDocument doc = FileDialogs.ExtXmlDocument;
                XmlNode extNode = null;
                XmlNodeList extensionFilterNodes = doc.SelectNodes("ExtentionFilters/Filter");

                for (int i = 0; i < extensionFilterNodes.Count; i++)
                {
                    extNode = extensionFilterNodes[i].SelectSingleNode("Name");
                    XmlNode subtypenode = extensionFilterNodes[i].SelectSingleNode("DOCSUBTYPE");
                    
                    if (selectedOutputType == extNode.InnerText)
                    {
                        this.outputDocSubtype = subtypenode.InnerText;
                        XmlNodeList outputExtNodes = extensionFilterNodes[i].SelectNodes("Extension");
                        this.DestFileExtFilter = null;
                        DestFileExtFilter = extNode.InnerText + "|";
                        // The first Extension becomes OutputExt. Each later one overwrites
                        // AssemblyExt, so the last one is kept. The filter string joins all of
                        // them: Name "N" with extensions "a" and "b" gives "N|*.a;*.b", OutputExt
                        // "a", AssemblyExt "b".
                        for (int j = 0; j < outputExtNodes.Count; j++)
                        {
                            if (j == 0)
                                this.OutputExt = outputExtNodes[j].InnerText;
                            else
                                this.AssemblyExt = outputExtNodes[j].InnerText;
                            DestFileExtFilter = DestFileExtFilter + "*." + outputExtNodes[j].InnerText;
                            if (j != outputExtNodes.Count - 1)
                                    DestFileExtFilter += ';';
                        }
                        XmlNode filetype = extensionFilterNodes[i].SelectSingleNode("FILETYPE");
                        // FILETYPE sets up the output-option group for this format, and the loop
                        // then stops at the first matching Filter.
                        InitializeOutputOptionGB(filetype.InnerText);
                        break;
                    }
                }
                // These two calls run even when no Filter matched.
                ReadOutputOption();
                SetSpecifiedOutputType();
            }
        }

        /// <summary>
        /// Event handler for checking the folders or files for conversion.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void foldersTreeView_AfterCheck( object sender, NodeEventArgs e )
        {
            // Keeps check state consistent both ways. A node with visible children pushes its
            // state down to each child. Any other node recomputes its parent's tri-state from its
            // siblings. The handler is detached around each change it makes itself, so those
            // changes do not re-enter it and recurse.
            UltraTreeNode tempNode = e.TreeNode ;
            if ( tempNode != null )
            {
                // Disabled nodes are ignored entirely.
                if(tempNode.Enabled)
                {
                    if(tempNode.HasVisibleNodes)
                    {
                        foreach(UltraTreeNode checkedNode in tempNode.Nodes)
                        {
                            foldersTreeView.AfterCheck -= new AfterNodeChangedEventHandler(foldersTreeView_AfterCheck);
                            checkedNode.CheckedState = tempNode.CheckedState;
                            // Each child's new state is passed on to the process list; the parent
                            // node itself is not passed on in this branch.
                            ManupulateProcessItem(checkedNode, checkedNode.CheckedState);
                            foldersTreeView.AfterCheck += new AfterNodeChangedEventHandler(foldersTreeView_AfterCheck);
                        }
                    }
                    else
                    {
                        // A leaf updates its parent only when that parent exists and is enabled.
                        // ManupulateProcessItem still runs for the leaf either way.
                        UltraTreeNode parentNode = tempNode.Parent;
                        if (parentNode != null && parentNode.Enabled)
                        {
                            foldersTreeView.AfterCheck -= new AfterNodeChangedEventHandler(foldersTreeView_AfterCheck);
                            int childCount = parentNode.Nodes.Count;
                            int noOfChecked = 0;
                            int noOfUnChecked = 0;
                            foreach (UltraTreeNode node in parentNode.Nodes)
                            {
                                if (node.CheckedState == CheckState.Checked)
                                {
                                    noOfChecked++;
                                }
                                else if (node.CheckedState == CheckState.Unchecked)
                                {
                                    noOfUnChecked++;
                                }
                            }

                            // Indeterminate children fall in neither count. For example, 3
                            // children with 3 checked give Checked; 0 checked and 3 unchecked give
                            // Unchecked; 2 checked and 1 unchecked give Indeterminate.
                            if (noOfChecked == childCount)
                            {
                                parentNode.CheckedState = CheckState.Checked;
                            }
                            else if (noOfUnChecked == childCount)
                            {
                                parentNode.CheckedState = CheckState.Unchecked;
                            }
                            else
                            {
                                parentNode.CheckedState = CheckState.Indeterminate;
                            }
                            foldersTreeView.AfterCheck += new AfterNodeChangedEventHandler(foldersTreeView_AfterCheck);
                        }

                        ManupulateProcessItem(tempNode, tempNode.CheckedState);
                    }
                }
            }

        }

        /// <summary>
        /// Event Handler for Mouse down action on input Folder tree view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // show context menu
        private void foldersTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // Cleared on every mouse down so items from an earlier menu never remain. Only a right
            // click on a non-empty tree goes on.
            contextMenu1.MenuItems.Clear();

            // we allow this action only for the right mouse button
            if ( e.Button != MouseButtons.Right )
            {
                return;
            }

            // if node is zero then go out
            if(foldersTreeView.Nodes.Count == 0)
            {
                return;
            }

            // A right click on empty space gives null, and null is still passed on to build the
            // menu.
            UltraTreeNode currentNode = foldersTreeView.GetNodeFromPoint(e.Location);
            if (currentNode != null)
            {
                foldersTreeView.ActiveNode = currentNode;
            }
            this.PopulateTreeViewContextMenu(currentNode);


        }

        /// <summary>
        /// Event Handler for Context Menu items in Input Folder tree view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_Click( object sender, EventArgs e )
        {
            // Dispatches on the caption. Remove expects the target node in the item's Tag. Clear
            // All empties both the folder tree and the process list, sets processListCount back to
            // 1 and predicts conflicts again.
            IGMenuItem menuItem = sender as Infragistics.Win.IGControls.IGMenuItem;
            switch ( menuItem.Text )
            {
                case "Remove" :
                    {
                        if ( menuItem.Tag is UltraTreeNode )
                        {
                            UltraTreeNode removeItem = menuItem.Tag as UltraTreeNode;

                            this.RemoveTreeNode( removeItem );
                        }
                        break;
                    }
                case "Clear All" :
                    {
                        foldersTreeView.Nodes.Clear();
                        this.processListView.Items.Clear();
                        processListCount = 1;
                        PredictConflict();
                        break;
                    }
            }
        }

        /// <summary>
        /// Click event handler for Remove button in context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRemoveButtonClick(object sender, Infragistics.Win.UIElementEventArgs e)
        {

            // The clicked UI element is traced back to its tree cell, whose Tag holds the node to
            // remove. Clicks outside a cell, or on a cell whose Tag holds no node, are ignored.
            UltraTreeNodeCell treeNodeCell = e.Element.GetContext(typeof(UltraTreeNodeCell))  as UltraTreeNodeCell;

            if ( treeNodeCell == null )
                return;

            if (treeNodeCell.Tag is UltraTreeNode)
            {
                UltraTreeNode removeItem = treeNodeCell.Tag as UltraTreeNode;

                this.RemoveTreeNode(removeItem);
            }
        }

        /// <summary>
        /// Click event handler for Conflict column in Input Folder tree view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConflictButtonClick(object sender, Infragistics.Win.UIElementEventArgs e)
        {
             UltraTreeNodeCell treeNodeCell = e.Element.GetContext(typeof(UltraTreeNodeCell))  as UltraTreeNodeCell;

             if ( treeNodeCell == null )
                return;

             if (treeNodeCell.Tag is UltraTreeNode)
             {
                 // Output folder option 0 saves beside the input, shown in _colValue; any other
                 // index uses the specified folder column, _colOutput. The conflict colour is read
                 // from whichever column applies.
                 UltraTreeNodeColumn column =  this.outputFolderOption.CheckedIndex == 0 ? _colValue : _colOutput;

                 UltraTreeNode OutputNode = treeNodeCell.Tag as UltraTreeNode ;
                 if(OutputNode == null)
                     return;
                 foldersTreeView.SelectedNodes.Clear();
                 foldersTreeView.ActiveNode = OutputNode;
                 // This foreground colour alone selects the explanation below; each colour field
                 // maps to one title and message.
                 Color activeColor = (Color)OutputNode.Cells[column].Appearance.ForeColor;

                 #region Show Tooltip
                 this.batchToolTipManager.HideToolTip();
                 this.batchToolTipManager.DisplayStyle = ToolTipDisplayStyle.BalloonTip;


                 // The image is encoded into the formatted markup's data attribute, so the tip
                 // needs no separate image resource.
                 string imgb = Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor.EncodeImage(this.toolTipImageList.Images[0]);


                 UltraToolTipInfo tipInfo = new UltraToolTipInfo();
                 tipInfo.ToolTipTextStyle = ToolTipTextStyle.Formatted;


                 // Placeholder {0} is the bold title and {1} the body; <br/> line breaks work
                 // because the tip uses formatted text.
                 string message = "<p style='color:Black; font-family:Tahoma; font-weight:bold; font-size:9pt;'>{0}<br/><img style='margin:auto 5px; float:Left;' data='" + imgb + "'/><span style='font-weight:normal; font-size:8pt;'>{1}.</span></p>";
                 if (activeColor == existColor)
                 {
                     message = string.Format(message, "File already exist:",
                     "A file with this name already exists in the output directory. Either change the output file name or<br/>turn ON the 'Overwrite existing files' checkbox available under 'Select output folder'");

                 }
                 else if (activeColor == conflictColor)
                 {
                     message = string.Format(message, "File conflict:",
                         "There is another input file, which generates the same output file.<br/>Either change the output file name or change the output directory for this file");
                 }
                 else if (activeColor == permissionColor)
                 {
                     message = string.Format(message, "File write permission:",
                     "The output directory does not have write permission,<br/>Either change the access permissions or Please select any other output directory");
                 }
                 else if (activeColor == multilingualColor)
                 {
                     message = string.Format(message, "Invalid File Path:",
                         "File name or file path contains invalid characters,<br/>Either change the file name or the output directory");
                 }
                 else if (activeColor == FolderExistColor)
                 {
                     message = string.Format(message, "Folder does not Exists:",
                         "Folder does not exists in the specified output directory path,<br/>Change the output directory path");
                 }
                 // The tip is anchored at the clicked element's top-left corner, converted from
                 // tree coordinates to screen coordinates.
                 int rightposition = e.Element.Rect.X;
                 int topposition = e.Element.Rect.Y;
                 Point p = new Point(rightposition, topposition);
                 tipInfo.ToolTipTextFormatted = message;
                 this.batchToolTipManager.SetUltraToolTip(this.foldersTreeView, tipInfo);

                 Point ToolTipCoordinates = this.foldersTreeView.PointToScreen(p);
                 batchToolTipManager.ShowToolTip(this.foldersTreeView,false, ToolTipCoordinates);
                 batchToolTipManager.GetUltraToolTip(this.foldersTreeView);
                 #endregion
             }
        }

        /// <summary>
        /// Event handler to set the postion of the Batch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Batch_Resize( object sender, EventArgs e )
        {
            // Centres the tab control across the form's width. The anchor is cleared while moving
            // and restored afterwards, so the move is not undone by re-anchoring.
            batchTabControl.Anchor = AnchorStyles.None;

            // X is half the form width minus half the tab width, floored at 0. For example, a
            // 1000-wide form with an 800-wide tab gives 100; a 600-wide form gives -100, clamped
            // to 0, and AutoScroll lets the user reach the rest.
            int wLocationX = (this.Width / 2);
            int bHalf = batchTabControl.Width / 2;
            wLocationX = wLocationX - bHalf;

            if ( wLocationX < 0 )
                wLocationX = 0;

            int wLocationY = 0;

            batchTabControl.Location = new Point(wLocationX, wLocationY);
            batchTabControl.Height = this.Height - 1;
            batchTabControl.Refresh();

            batchTabControl.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            this.AutoScroll = true;
        }

        /// <summary>
        /// Event Handler for selecting the actual output folder Option
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void outputFolderOption_ValueChanged(object sender, EventArgs e)
        {
            // Index 0 disables the folder box and shows the column for beside-the-input output.
            // Index 1 enables the box, shows the specified-folder column, and opens the folder
            // browser if no folder is set yet; cancelling leaves the box empty.
            // SetSpecifiedOutputType runs for every index.
            int checkedIndex = this.outputFolderOption.CheckedIndex;

            switch (checkedIndex)
            {
                    // Output file will be saved at the same folder as the input file
                case 0:
                    {
                        outputDirTextBox.Enabled = false;
                        _colOutput.Visible = false;
                        _colValue.Visible = true;
                        break;
                    }
                    // Output file will be saved at a specified folder.
                case 1:
                    {
                        outputDirTextBox.Enabled = true;
                        _colValue.Visible = false;
                        _colOutput.Visible = true;
                        if (outputDirTextBox.Text == string.Empty)
                        {
                            DialogResult result = outputDirBrowserDlg.ShowDialog();
                            if (result == DialogResult.OK)
                            {
                                SpecifiedOutputDirector = outputDirBrowserDlg.SelectedPath;
                            }
                        }
                       break;
                    }
            }
            SetSpecifiedOutputType();
        }


        /// <summary>
        /// Event handler for the "..." button  for SpecifiedO output directory
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void outputDirBtn_Click( object sender, EventArgs e)
        {
            // The handler is detached while index 1 is set, so the change does not also open the
            // folder prompt from ValueChanged. The same column and textbox state as case 1 is
            // applied by hand, and the browser is always shown once.
            outputFolderOption.ValueChanged -= new EventHandler(outputFolderOption_ValueChanged);
            outputFolderOption.CheckedIndex = 1;
            outputDirTextBox.Enabled = true;
            _colValue.Visible = false;
            _colOutput.Visible = true;

            outputFolderOption.ValueChanged += new EventHandler(outputFolderOption_ValueChanged);

            DialogResult result = outputDirBrowserDlg.ShowDialog();
            if ( result == DialogResult.OK )
            {
                // The folder is stored only when the dialog returns OK; a cancel keeps the
                // previous folder.
                SpecifiedOutputDirector = outputDirBrowserDlg.SelectedPath;
            }
        }

        #endregion

        private void foldersTreeView_ColumnSetGenerated(object sender, ColumnSetGeneratedEventArgs e)
        {

        }

        private void stateEditorButton_AfterCheckStateChanged(object sender, EditorButtonEventArgs e)
        {

        }


    }
}
