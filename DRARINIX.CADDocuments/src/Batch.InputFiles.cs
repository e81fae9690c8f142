/*
 * Manages the input side of a batch translation screen: a multi-column tree in which every input
 * file or scanned folder becomes a node keyed by its full path, so GetNodeByKey can find repeats
 * before anything is added. Each node's name cell hosts its own CheckEditor whose Tag points back
 * to the node, and the output, conflict, edit and remove cells also carry the node in their Tag,
 * which is how the click, check and hover handlers get back to it. The output path is read from
 * either _colValue or _colOutput, chosen by outputFolderOption.CheckedIndex, and that cell's
 * foreground colour decides which warning balloon the hover handler shows. Adding files or
 * folders, picking a new output path and toggling the overwrite box all end by calling
 * PredictConflict. The file also fills the input file type list from the extension filter XML and
 * keeps the change buttons and their panels centred when the panels resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using System.IO;
using System.Xml;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinToolTip;
using DRARINIX.LorlaLio;
using DRARINIX.DraveTia;
using DRARINIX.EnSuiteUIUtility;
using System.Collections.Generic;



namespace DRARINIX.CADDocuments
{
    #region Batch

    public partial class Batch :
        DRARINIX.EnSuiteUIUtility.DocumentBase,
        DRARINIX.EnSuiteUIUtility.IDocument,
        DRARINIX.MelveTor.ICCEProgressDialog, IUIElementCreationFilter
    {
        #region Private Methods
        /// <summary>
        /// Cancels the check change only when the cursor lies inside the check cell's rectangle
        /// after its left edge is moved to 50 pixels for child nodes or 30 for root nodes. Only X
        /// is overwritten and the width is kept, so the rectangle slides right rather than
        /// shrinking: a child cell 200 wide then spans X 50 to 250, and a cursor at X 40 lets the
        /// change go through. With no node under the cursor, or no UI element for the cell, nothing
        /// is cancelled.
        /// </summary>
        private void checkEditor_BeforeCheckStateChanged(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //
            // As none of the nodes can be deselected, stopping all the nodes from
            // getting deselected.
            //
            Point treePoint = foldersTreeView.PointToClient(Control.MousePosition);
            UltraTreeNode node = foldersTreeView.GetNodeFromPoint(treePoint);
            if (node != null)
            {
                UIElement checkEditorUIElement = node.Cells[this._colName].UIElement;
                if (checkEditorUIElement != null)
                {
                    Rectangle editorRect = checkEditorUIElement.Rect;
                    editorRect.X = (node.Parent != null) ? 50 : 30;

                    if (editorRect.Contains(treePoint))
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        /// <summary>
        /// The node comes from the editor's Tag, which SetCheckEditor sets when it builds the
        /// editor; without that link this handler would have no node to update.
        /// </summary>
        private void checkEditor_AfterCheckStateChanged(object sender, System.EventArgs e)
        {
            CheckEditor editor = sender as CheckEditor;            
            CheckState state = editor.CheckState;
            UltraTreeNode node = editor.Tag as UltraTreeNode;            
            //
            // Set the checkState on the node and all its children
            //
            SetCheckState(node, state);
        }
        /// <summary>
        /// Lets the user pick a new output location for one node through a dialog chosen from the
        /// current cell value: a folder dialog for paths with no extension, a save dialog
        /// otherwise. Cancelling either dialog leaves the cell untouched.
        /// </summary>
        private void OnEditButtonClick(object sender, UIElementEventArgs e)
        {
            // Only clicks on elements inside a tree cell are handled; the cells prepared by
            // SetTextEditorWithEditorButton1 and SetTextEditorWithEditorButton2 hold their node in
            // Tag.
            UltraTreeNodeCell cell = e.Element.GetContext(typeof(UltraTreeNodeCell)) as UltraTreeNodeCell;
            if (cell == null)
            {
                return;
            }
            // Index 0 of the output folder option edits the "Output Path" column (_colValue); any
            // other index edits the hidden-by-default "Specified Output Path" column (_colOutput).
            // The hover handler makes the same choice, so both stay in step.
            UltraTreeNodeColumn column = outputFolderOption.CheckedIndex == 0 ? _colValue : _colOutput;
            UltraTreeNode node = cell.Tag as UltraTreeNode;
            foldersTreeView.SelectedNodes.Clear();
            foldersTreeView.ActiveNode = node;
            // A cell still holding notYetString has no output yet, so the node key, which is the
            // input path, is used instead to decide the dialog type.
            string currentDir = node.GetCellValue(column).ToString();
            if (currentDir == notYetString)
            {
                currentDir = node.Key;
            }
            // The dialog type depends only on whether the path has an extension. For example
            // "C:\in\a.dwg" has ".dwg" and opens the save dialog, while a folder node keyed
            // "C:\in" has none and opens the folder browser.
            if (Path.GetExtension(currentDir) == string.Empty)
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.Description = "Specify Output folder";
                dlg.ShowNewFolderButton = false;
                DialogResult dr = dlg.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    string outputDir = dlg.SelectedPath;
                    if (!String.IsNullOrEmpty(outputDir))
                    {
                        // A chosen folder that does not exist is reported and the old value is
                        // kept, so the cell never receives a missing directory from this branch.
                        if (Directory.Exists(outputDir))
                        {
                            node.SetCellValue(column, outputDir);
                            // The node's own cell is set first, then its children are given the
                            // new directory, and only then is PredictConflict called, so the
                            // conflict check sees the updated paths.
                            ChangeChildNodeDir(node, outputDir);
                            PredictConflict();
                        }
                        else
                        {
                            string message = outputDir + " is not a valid directory";
                            GeneralUI.ActivateErrorMsgWnd(null, "Batch Translation", "Invalid directory", message);
                        }
                    }
                }
            }
            else
            {
                // The dialog's starting folder and file name come from GetModifiedOutputPath
                // applied to the input key and the current value, with the extension stripped so
                // the filter in DestFileExtFilter supplies it.
                string orgInputFullPath = GetModifiedOutputPath(node.Key, currentDir);
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = "Specify Output path";
                dlg.RestoreDirectory = true;
                dlg.Filter = DestFileExtFilter;
                dlg.InitialDirectory = Path.GetDirectoryName(orgInputFullPath);
                dlg.FileName = Path.GetFileNameWithoutExtension(orgInputFullPath);
                DialogResult dr = dlg.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    string outputFullPath = dlg.FileName;
                    // The path returned by the dialog is passed through GetModifiedOutputPath
                    // again with the node key before it is stored, so a typed name goes through
                    // the same adjustment as the default one.
                    outputFullPath = GetModifiedOutputPath(node.Key, outputFullPath);
                    node.SetCellValue(column, outputFullPath);
                    PredictConflict();
                }
            }
        }
        /// <summary>
        /// Only nodes that have visible children get their name-cell image switched: image 2 when
        /// Expanded is true, image 1 otherwise, matching the folder images set in AddInputFolder.
        /// File nodes keep image 0.
        /// </summary>
        private void OnNodeExpand(object sender, NodeEventArgs e)
        {
            if (e.TreeNode.HasVisibleNodes)
            {
                int imageIndex = e.TreeNode.Expanded ? 2 : 1;
                e.TreeNode.Cells[this._colName].Appearance.Image = this.batchImageList.Images[imageIndex];
            }
        }
        /// <summary>
        /// Maps the selected version text to a number through the filter-version dictionary for the
        /// current output type and stores it in selectedOutputVersion. A null or empty dictionary,
        /// or an empty selection text, leaves the stored version unchanged.
        /// </summary>
        private void drarinixFirstComboBox_ValueChanged(object sender, EventArgs e)
        {
            Dictionary<string, string> list = DRARINIX.EnSuiteUIUtility.FileDialogs.GetFilterVersions(this.selectedOutputType);
            if (list != null)
            {
                if (list.Count > 0)
                {
                    DRARINIXComboBox cBoxVersions = sender as DRARINIXComboBox;
                    string selectedIndex = cBoxVersions.SelectedItem.ToString();
                    if (selectedIndex != string.Empty)
                    {
                        // The selected text is used as the dictionary key and its value is
                        // converted to a 16-bit integer; an entry whose value is "12" stores 12. A
                        // text not present as a key throws KeyNotFoundException, which is not
                        // caught here.
                        this.selectedOutputVersion = Convert.ToInt16(list[selectedIndex]);
                    }
                    list.Clear();
                }
            }
            list = null;
        }
        /// <summary>
        /// Shows a formatted balloon tooltip explaining why an output cell is coloured, and hides
        /// it when the cursor is over no node or over a cell still in the default colour.
        /// </summary>
        private void folderTreeView_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            // Every exception in the hover logic is swallowed by the empty catch, so a tooltip
            // failure never reaches the mouse event.
            try
            {
                UltraTree tree = sender as UltraTree;
                // The node is found from the top-left corner of the entered element rather than
                // from the cursor, so any element belonging to a row resolves to that row's node.
                Point point = new Point(e.Element.Rect.X, e.Element.Rect.Y);
                UltraTreeNode node = tree.GetNodeFromPoint(point);
                if (node == null)
                {
                    batchToolTipManager.HideToolTip();
                    batchToolTipManager.SetUltraToolTip(tree, null);
                    return;
                }
                UltraTreeNodeColumn column = outputFolderOption.CheckedIndex == 0 ? _colValue : _colOutput;
                Color foreColor = node.Cells[column].Appearance.ForeColor;
                // Only the output column for the current option is checked;
                // SetTextEditorWithEditorButton2 gives _colOutput the default colour, so new nodes
                // show no tooltip until their colour changes.
                if (foreColor == defaultColor)
                {
                    batchToolTipManager.HideToolTip();
                    batchToolTipManager.SetUltraToolTip(tree, null);
                    return;
                }
                // Only text editor elements raise the balloon; other elements of a coloured row
                // leave the current tooltip state as it is.
                if (e.Element is EditorWithTextUIElement)
                {
                    batchToolTipManager.HideToolTip();
                    batchToolTipManager.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
                    string encodedOutputImage = FormattedLinkEditor.EncodeImage(this.toolTipImageList.Images[0]);
                    UltraToolTipInfo info = new UltraToolTipInfo();
                    info.ToolTipTextStyle = ToolTipTextStyle.Formatted;
                    // {0} takes the bold title and {1} the body text, and the encoded image from
                    // toolTipImageList index 0 is placed inline between them through the data
                    // attribute.
                    string messageString = "<p style='color:Black; font-family:Tahoma; font-weight:bold; font-size:9pt;'>{0}" +
                        "<br/><img style='margin:auto 5px; float:Left;' data='" + encodedOutputImage +
                        "'/><span style='font-weight:normal; font-size:8pt;'>{1}.</span></p>";
                    if (foreColor == existColor)
                    {
                        messageString = string.Format(messageString, "File already exist:","A file with this name already exists in the output directory. Either change the output file name or" +
                            "<br/>turn ON the 'Overwrite existing files' checkbox available under 'Select output folder'");
                    }
                    else if (foreColor == conflictColor)
                    {
                        messageString = string.Format(messageString, "File conflict:",
                            "There is another input file, which generates the same output file." +
                            "<br/>Either change the output file name or change the output directory for this file");
                    }
                    else if (foreColor == permissionColor)
                    {
                        messageString = string.Format(messageString, "File write permission:",
                            "The output directory does not have write permission," +
                            "<br/>Either change the access permissions or Please select any other output directory");
                    }
                    else if (foreColor == multilingualColor)
                    {
                        messageString = string.Format(messageString, "Invalid File Path:",
                            "File name or file path contains invalid characters," +
                            "<br/>Either change the file name or the output directory");
                    }
                    else if(foreColor == FolderExistColor)
                    {
                        messageString = string.Format(messageString, "Folder does not Exists:","Folder does not exists in the specified output directory path," +
                            "<br/>Change the output directory path");
                    }
                    info.ToolTipTextFormatted = messageString;
                    batchToolTipManager.SetUltraToolTip(tree, info);
                    // The balloon is anchored to the output cell's clipped top-left corner in
                    // screen coordinates, moved 18 pixels down so it appears under the cell text
                    // rather than over it.
                    Point screenPoint = tree.PointToScreen(node.Cells[column].UIElement.ClipRect.Location);
                    batchToolTipManager.ShowToolTip(tree, false, new Point(screenPoint.X, screenPoint.Y + 18));
                    batchToolTipManager.GetUltraToolTip(tree);
                }
            }
            catch 
            {
            }
        }
        private void inputChangeBtn_Click(object sender, EventArgs e)
        {
            inputTabControl.PerformAction(UltraTabControlAction.SelectNextTabPage);
        }
        private void outputChangeBtn_Click(object sender, EventArgs e)
        {
            outputTabControl.PerformAction(UltraTabControlAction.SelectNextTabPage);
        }

        /// <summary>
        /// Centres iPanel vertically in inputPanel while keeping its X position. With integer
        /// division, a panel 200 high and an iPanel 60 high give Y = 100 - 30 = 70.
        /// </summary>
        private void inputPanel_Resize(object sender, EventArgs e)
        {
            int panelsHeight = inputPanel.Height;
            int xLoc = iPanel.Location.X;
            int yLoc = panelsHeight / 2 - iPanel.Height / 2;
            iPanel.Location = new Point(xLoc, yLoc);                        
        }

        private void outputPanel_Resize(object sender, EventArgs e)
        {
            int panelsHeight = outputPanel.Height;
            int xLoc = oPanel.Location.X;
            int yLoc = panelsHeight / 2 - oPanel.Height / 2;
            oPanel.Location = new Point(xLoc, yLoc);
        }

        /// <summary>
        /// Centres the input change button horizontally in iPanel, keeping its Y; for an iPanel 150
        /// wide and a button 75 wide, X = 75 - 37 = 38 because both halves are truncated.
        /// </summary>
        private void iPanel_Resize(object sender, EventArgs e)
        {
            int iPanelWidth = iPanel.Width / 2;
            int buttonWidth = inputChangeBtn.Width / 2;
            int xLocation = iPanelWidth - buttonWidth;
            int yLocation = inputChangeBtn.Location.Y;
            inputChangeBtn.Location = new Point(xLocation, yLocation);
        }

        private void oPanel_Resize(object sender, EventArgs e)
        {
            int oPanelWidth = oPanel.Width / 2;
            int buttonWidth = outputChangeBtn.Width / 2;
            int xLocation = oPanelWidth - buttonWidth;
            int yLocation = outputChangeBtn.Location.Y;
            outputChangeBtn.Location = new Point(xLocation, yLocation);
        }
        /// <summary>
        /// PredictConflict runs before ShowHideConflictFiles so the conflict view is refreshed from
        /// the state recomputed for the new overwrite setting.
        /// </summary>
        private void overwriteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            PredictConflict();
            ShowHideConflictFiles(false);
        }
        #endregion

		#region Methods

        #region Initialization

       
        /// <summary>
        /// Builds the six tree columns once; the fields _colName, _colValue, _colOutput,
        /// _colConflict, _colEdit and _colRemove set here are used as cell indexers by every other
        /// method, so this must run before any node is added.
        /// </summary>
        private void InitializeFoldersTree()
        {            
            // Registers this class as the tree's creation filter, which it can be because it
            // implements IUIElementCreationFilter.
            this.foldersTreeView.CreationFilter = this;
            this.foldersTreeView.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditCell;
            this.foldersTreeView.Override.SelectionType = SelectType.Single;
            this.foldersTreeView.ColumnSettings.AutoFitColumns = AutoFitColumns.ResizeAllColumns;
            UltraTreeColumnSet columnSet = this.foldersTreeView.ColumnSettings.RootColumnSet;
            this._colName = columnSet.Columns.Add("Input Files");
            this._colName.DataType = typeof(object);
            this._colName.LayoutInfo.PreferredLabelSize = new Size(280, 0);
            this._colName.CanShowExpansionIndicator = DefaultableBoolean.True;
            this._colName.AllowCellEdit = AllowCellEdit.Full;

            // The column key "Output Path1" differs from its header text "Output Path"; code
            // reaches the column through the _colValue field, not the key.
            this._colValue = columnSet.Columns.Add("Output Path1");
            this._colValue.Text = "Output Path";
            this._colValue.DataType = typeof(string);
            // Both output columns start at half the tree's width as measured when this method
            // runs; AutoFitColumns then resizes all columns to fit.
            this._colValue.LayoutInfo.PreferredLabelSize = new Size(this.foldersTreeView.Width / 2, 0);
            this._colValue.AllowCellEdit = AllowCellEdit.Full;

            this._colOutput = columnSet.Columns.Add("Output Path2");
            this._colOutput.Text = "Specified Output Path";
            this._colOutput.DataType = typeof(string);
            this._colOutput.LayoutInfo.PreferredLabelSize = new Size(this.foldersTreeView.Width / 2, 0);
            this._colOutput.AllowCellEdit = AllowCellEdit.Full;
            // _colOutput starts hidden, while OnEditButtonClick and the hover handler still write
            // and read it whenever outputFolderOption.CheckedIndex is not 0.
            this._colOutput.Visible = false;

            // The conflict, edit and remove columns are pinned at a fixed narrow width with moving
            // and sizing turned off; conflict cells cannot be edited, while edit and remove cells
            // allow full editing.
            this._colConflict = columnSet.Columns.Add("Conflict");
            this._colConflict.Text = " ";
            this._colConflict.DataType = typeof(object);
            this._colConflict.LayoutInfo.PreferredLabelSize = new Size(20, 0);
            this._colConflict.LayoutInfo.PreferredCellSize = new Size(20, 0);
            this._colConflict.LayoutInfo.MinimumLabelSize = new Size(20, 0);
            this._colConflict.LayoutInfo.MinimumCellSize = new Size(20, 0);
            this._colConflict.AllowMoving = GridBagLayoutAllowMoving.None;
            this._colConflict.LayoutInfo.AllowCellSizing = LayoutSizing.None;
            this._colConflict.LayoutInfo.AllowLabelSizing = LayoutSizing.None;
            this._colConflict.AllowCellEdit = AllowCellEdit.Disabled;

            this._colEdit = columnSet.Columns.Add("Edit");
            this._colEdit.Text = " ";
            this._colEdit.DataType = typeof(object);
            this._colEdit.LayoutInfo.PreferredLabelSize = new Size(20, 0);
            this._colEdit.LayoutInfo.PreferredCellSize = new Size(20, 0);
            this._colEdit.LayoutInfo.MinimumLabelSize = new Size(20, 0);
            this._colEdit.LayoutInfo.MinimumCellSize = new Size(20, 0);
            this._colEdit.AllowMoving = GridBagLayoutAllowMoving.None;
            this._colEdit.LayoutInfo.AllowCellSizing = LayoutSizing.None;
            this._colEdit.LayoutInfo.AllowLabelSizing = LayoutSizing.None;
            this._colEdit.AllowCellEdit = AllowCellEdit.Full;

            this._colRemove = columnSet.Columns.Add("Remove");
            this._colRemove.Text = " ";
            this._colRemove.DataType = typeof(object);
            this._colRemove.LayoutInfo.PreferredLabelSize = new Size(21, 0);
            this._colRemove.LayoutInfo.PreferredCellSize = new Size(21, 0);
            this._colRemove.LayoutInfo.MinimumLabelSize = new Size(21, 0);
            this._colRemove.LayoutInfo.MinimumCellSize = new Size(21, 0);
            this._colRemove.AllowMoving = GridBagLayoutAllowMoving.None;
            this._colRemove.LayoutInfo.AllowCellSizing = LayoutSizing.None;
            this._colRemove.LayoutInfo.AllowLabelSizing = LayoutSizing.None;
            this._colRemove.AllowCellEdit = AllowCellEdit.Full;
            
        }        
        #endregion

        #endregion
        #region File/folder manipulations
        /// <summary>
        /// Lets the user pick one or more input files; a cancelled dialog yields null, which
        /// AddFileToList ignores.
        /// </summary>
        private void AddInputFile()
        {
            string fileDialogTitle = "Browse for Input file(s)";
            string[] files = InputFile(fileDialogTitle, SourceFileExtFilter);
            AddFileToList(files);
        }
        /// <summary>
        /// Adds every file in a chosen folder that matches one of the InputExt patterns, either
        /// under an existing folder node with the same path or under a new root node, and then
        /// calls PredictConflict.
        /// </summary>
        private void AddInputFolder()
        {
            string inputDir = InputFolder();
            if (inputDir == null)
            {
                return;
            }
            UltraTreeNode parentNode = null;
            //
            // If a folder with same path already exists,
            // new folder with files are added to the folder.
            //
            parentNode = this.foldersTreeView.GetNodeByKey(inputDir);
            // The folder path is the node key, so choosing the same folder again reuses its node
            // instead of creating a second one.
            if (parentNode != null)
            {
                //
                // Expand the node to show the new children
                //
                parentNode.Expanded = true;
                //
                // Get the files list for the input directory
                //
                List<string> filesList = new List<string>();
                // Each non-null pattern in InputExt runs its own Directory.GetFiles call on the
                // top folder only, and the results are joined; a file matching two patterns
                // appears twice in the list, but GetFileNodes skips any key the tree already has.
                for (int i = 0; i < this.InputExt.Count; i++)
                {
                    if (InputExt[i] != null)
                    {
                        string[] temp = Directory.GetFiles(inputDir, InputExt[i]);
                        filesList.AddRange(temp);
                    }
                }
                if (filesList.Count > 0)
                {
                    //
                    // Add file nodes to root node
                    //
                    List<string> addedNodesList = GetFileNodes(filesList, parentNode);
                    //
                    // Check if any file nodes were added to the root node
                    // If not reallay the folder had no files and the empty node is
                    // removed from the tree. If file nodes were added then the
                    // proces item of those input file nodes are added to the above tree
                    //
                    if (parentNode.HasVisibleNodes)
                    {
                        // Only files actually added by GetFileNodes get a process item, so files
                        // that were already in the tree are not queued again.
                        foreach (string source in addedNodesList)
                        {
                            AddProcessItem(source);
                        }
                    }
                    else
                    {
                        // The folder node is removed when it ends up with no visible children.
                        this.foldersTreeView.Nodes.Remove(parentNode);
                    }
                    if (addedNodesList.Count > 0)
                    {
                        // The last added file node is looked up by key and set to Checked through
                        // SetCheckState; with no files added this step is skipped.
                        UltraTreeNode node = this.foldersTreeView.GetNodeByKey(addedNodesList[addedNodesList.Count - 1]);
                        if (node != null)
                        {
                            this.SetCheckState(node, CheckState.Checked);
                        }
                    }
                }
                else
                {

                    // iputFileType supplies the file type name shown in the message.
                    string message = string.Format("There are no {0} available in the specified folder",this.iputFileType); ;
                    MessageBox.Show(message);
                    // When the folder has no matching files, its existing node is removed through
                    // RemoveTreeNode.
                    RemoveTreeNode(parentNode);
                }
            }
            else
            {
                //
                // If a root node does not exists already, go ahead and
                // create a new root node and add files to the root node
                //
                // Create a root node
                //
                DirectoryInfo dir = new DirectoryInfo(inputDir);
                string nodeText = dir.Name;
                // The new root node uses the full folder path as key and only the folder name as
                // text, and gets image 1 collapsed and image 2 expanded.
                parentNode = new UltraTreeNode(inputDir, nodeText);
                parentNode.CheckedState = CheckState.Checked;
                parentNode.Override.NodeAppearance.Image = this.batchImageList.Images[1];
                parentNode.Override.ExpandedNodeAppearance.Image = this.batchImageList.Images[2];
                parentNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                //
                // Get the files list for the input directory
                //
                List<string> filesList = new List<string>();
                for (int i = 0; i < this.InputExt.Count; i++)
                {
                    if (InputExt[i] != null)
                    {
                        string[] temp = Directory.GetFiles(inputDir, InputExt[i]);
                        filesList.AddRange(temp);
                    }
                }
                if (filesList.Count > 0)
                {
                    //
                    // Add the new node to the tree
                    //
                    this.foldersTreeView.Nodes.Add(parentNode);
                    SetCheckEditor(parentNode, nodeText, 1);
                    SetTextEditorWithEditorButton1(parentNode, inputDir, true);
                    // specifiedOutputDirector is passed with isDirectory true, so the root output
                    // path is the output folder joined with this folder's name, without
                    // GetModifiedOutputPath.
                    SetTextEditorWithEditorButton2(parentNode, specifiedOutputDirector, true);
                    //
                    // Add file nodes to the root node
                    //
                    GetFileNodes(filesList, parentNode);
                    //
                    // Check if any file nodes were added to the root node
                    // If not reallay the folder had no files and the empty node is
                    // removed from the tree
                    //
                    if (!parentNode.HasVisibleNodes)
                    {
                        // If every matched file was already in the tree, GetFileNodes added
                        // nothing and the new root node is taken out again.
                        this.foldersTreeView.Nodes.Remove(parentNode);
                    }
                }
                else
                {
                    string message = string.Format("There are no {0} available in the specified folder", this.iputFileType); 
                    MessageBox.Show(message);
                }
            }
            // PredictConflict runs on every path that got past the cancelled-dialog check,
            // including the empty-folder cases.
            PredictConflict();
        }
        /// <summary>
        /// Adds each chosen file as its own root node, or selects the node already keyed by that
        /// path so the same file is never listed twice, then calls PredictConflict and gives the
        /// tree focus.
        /// </summary>
        private void AddFileToList(string[] files)
        {
            if (files == null)
            {
                return;
            }
            foreach (string source in files)
            {
                UltraTreeNode node = this.foldersTreeView.GetNodeByKey(source);
                if (node != null)
                {
                    node.Selected = true;
                }
                else
                {
                    string nodeText = Path.GetFileName(source);

                    // Root file nodes use the full path as key, the file name as text and image 0.
                    UltraTreeNode parent = new UltraTreeNode(source, nodeText);
                    parent.CheckedState = CheckState.Checked;
                    parent.Override.NodeAppearance.Image = this.batchImageList.Images[0];
                    this.foldersTreeView.Nodes.Add(parent);
                    SetCheckEditor(parent, nodeText, 0);

                    SetTextEditorWithEditorButton1(parent, source, false);
                    // The node is already in the tree with no parent, so
                    // SetTextEditorWithEditorButton2 takes its root branch and applies
                    // GetModifiedOutputPath because isDirectory is false.
                    SetTextEditorWithEditorButton2(parent, specifiedOutputDirector, false);
                }
            }
            PredictConflict();
            this.foldersTreeView.Focus();
        }
        /// <summary>
        /// Creates one child node per new file under parentNode and returns the keys it added, in
        /// list order. Files already keyed in the tree are skipped; hidden files are added but
        /// disabled.
        /// </summary>
        private List<string> GetFileNodes(List<string> filesList, UltraTreeNode parentNode)
        {
            List<string> addedNodes = new List<string>();
            try
            {
                foreach (string source in filesList)
                {
                    if (this.foldersTreeView.GetNodeByKey(source) != null)
                    {
                        //dont add duplicates
                        continue;
                    }
                    string nodeText = Path.GetFileName(source);
                    UltraTreeNode node = new UltraTreeNode(source, nodeText);
                    node.Tag = source;
                    node.Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
                    node.Override.NodeAppearance.Image = this.batchImageList.Images[0];
                    node.CheckedState = CheckState.Checked;
                    // Reading attributes can throw if a file has gone since the folder scan; the
                    // catch then returns the keys added so far, and that file's node, built but
                    // not yet attached, is dropped.
                    if ((File.GetAttributes(source) & FileAttributes.Hidden) == FileAttributes.Hidden)
                    {
                        node.Enabled = false; 
                    }
                    // The node is attached before SetTextEditorWithEditorButton2 runs, because
                    // that method checks node.Parent to decide how to build the output path.
                    parentNode.Nodes.Add(node);
                    addedNodes.Add(source);
                    SetCheckEditor(node, nodeText, 0);
                    SetTextEditorWithEditorButton1(node, source, false);
                    SetTextEditorWithEditorButton2(node, specifiedOutputDirector, false);
                }
                return addedNodes;
            }
            catch
            {
                return addedNodes;
            }
        }
        /// <summary>
        /// Gives the node's name cell its own CheckEditor, tags it with the node for the check
        /// handlers, sets the image at imageIndex and starts the cell as Checked.
        /// </summary>
        private void SetCheckEditor(UltraTreeNode node, string nodeText, int imageIndex)
        {
            CheckEditor cellEditor = new CheckEditor();
            cellEditor.Text = nodeText;
            cellEditor.Tag = node;
            cellEditor.BeforeCheckStateChanged += new CheckEditor.BeforeCheckStateChangedHandler(checkEditor_BeforeCheckStateChanged);
            cellEditor.AfterCheckStateChanged += new CheckEditor.AfterCheckStateChangedHandler(checkEditor_AfterCheckStateChanged);
            node.Cells[this._colName].Editor = cellEditor;
            //supress the editor text (otherwise will have 'Yes,No')
            node.Cells[this._colName].Editor.DataFilter = new CheckEditorDataFilter();
            node.Cells[this._colName].Appearance.Image = this.batchImageList.Images[imageIndex];
            node.SetCellValue(this._colName, CheckState.Checked);
        }
        /// <summary>
        /// Fills the "Output Path" cell with a read-only value: the raw folder path for
        /// directories, or the file path passed through GetModifiedOutputPath with the path given
        /// as both arguments.
        /// </summary>
        private void SetTextEditorWithEditorButton1(UltraTreeNode node, string nodeText, bool isDirectory)
        {
            if (!isDirectory)
            {
                nodeText = GetModifiedOutputPath(nodeText.ToString(), nodeText.ToString());  
            }
            node.Cells[this._colValue].Tag = node;
            // Direct editing is turned off, so this value changes only through the edit button
            // handler.
            node.Cells[this._colValue].AllowEdit = AllowCellEdit.Disabled;
            node.Cells[this._colValue].Value = nodeText;
        }
        /// <summary>
        /// Fills the "Specified Output Path" cell and tags the conflict, edit and remove cells with
        /// the node so click handlers can recover it. A notYetString value is stored unchanged.
        /// </summary>
        private void SetTextEditorWithEditorButton2(UltraTreeNode node, string nodeText, bool isDirectory)
        {
            if (nodeText != notYetString)
            {
                UltraTreeNode parentNode = node.Parent;
                if (parentNode != null)
                {
                    string fileName = Path.GetFileName(node.Key);
                    nodeText = Path.Combine(nodeText, fileName);
                    nodeText = GetModifiedOutputPath(nodeText, nodeText);
                }
                else
                {
                    string fileName = Path.GetFileName(node.Key);
                    nodeText = Path.Combine(nodeText, fileName);
                    // A root folder node gets the folder's own name appended without adjustment,
                    // so "D:\out" and key "C:\in" give "D:\out\in"; root file nodes are adjusted
                    // as children are.
                    if (!isDirectory)
                    {
                        nodeText = GetModifiedOutputPath(nodeText, nodeText);                        
                    }
                }
            }
            // Every call resets the output cell to the default colour, which hides its hover
            // tooltip until another colour is set.
            node.Cells[this._colOutput].Appearance.ForeColor = defaultColor;
            node.Cells[this._colOutput].Tag = node;
            node.Cells[this._colOutput].AllowEdit = AllowCellEdit.Disabled;
            node.Cells[this._colOutput].Value = nodeText;
            node.Cells[this._colConflict].Tag = node;
            node.Cells[this._colEdit].Tag = node;
            node.Cells[this._colRemove].Tag = node;
        }
        /// <summary>
        /// Returns the chosen folder path, or null when the dialog is cancelled, the path is empty,
        /// or the folder does not exist, the last case after an error message.
        /// </summary>
        private string InputFolder()
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "Choose Input folder";
            dlg.ShowNewFolderButton = false;
            DialogResult dr = dlg.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string outputDir = dlg.SelectedPath;
                if (!String.IsNullOrEmpty(outputDir))
                {
                    if (Directory.Exists(outputDir))
                    {
                        return outputDir;
                    }
                    else
                    {
                        string message = outputDir + " is not a valid directory";
                        GeneralUI.ActivateErrorMsgWnd(null, "Batch Translation", "Invalid directory", message);
                        return null;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns every file picked in a multi-select open dialog, or null when it is cancelled;
        /// CheckFileExists makes the dialog refuse names that do not exist.
        /// </summary>
        private string[] InputFile(string Title, string filter)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            string[] files = null;
            dlg.Title = Title;
            dlg.RestoreDirectory = true;
            dlg.Multiselect = true;
            dlg.Filter = filter;
            dlg.CheckFileExists = true;
            DialogResult dr = dlg.ShowDialog();
            if (dr == DialogResult.OK)
            {
                files = dlg.FileNames;
            }
            return files;
        }
        #endregion
        /// <summary>
        /// Fills inputFileTypeTree with the Name of each extension filter that passes all skip
        /// rules, using that name as both node key and text.
        /// </summary>
        private void PopulateInputFileTypeList()
        {
            XmlDocument xmlDoc = DRARINIX.EnSuiteUIUtility.FileDialogs.ExtXmlDocument;
            XmlNodeList nodeList = xmlDoc.SelectNodes("ExtentionFilters/Filter");

            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode FilterNode = (XmlNode)nodeList[i].SelectSingleNode("Name");
                XmlNode DocumentsNode = (XmlNode)nodeList[i].SelectSingleNode("DOCTYPE");
                XmlNode ModeNode = (XmlNode)nodeList[i].SelectSingleNode("MODE");
                XmlNode fileType = (XmlNode)nodeList[i].SelectSingleNode("FILETYPE");
                XmlNode docSubType = (XmlNode)nodeList[i].SelectSingleNode("DOCSUBTYPE");
                // Filters without a FILETYPE element are ignored entirely.
                if (fileType != null)
                {
                    string inputFileType = fileType.InnerText;

                    // A filter is skipped when its file type is "PDF", when it has no DOCSUBTYPE,
                    // when DOCSUBTYPE is "1" or "0", or when MODE is "WRITE"; the checks run in
                    // that order and the first match moves on to the next filter.
                    if (inputFileType == "PDF")
                    {
                        continue;
                    }

                    if (docSubType == null)
                    {
                        continue;
                    }
                    if (docSubType.InnerText == "1")
                    {
                        continue;
                    }
                    if (docSubType.InnerText == "0")
                    {
                        continue;
                    }
                    if (ModeNode.InnerText == "WRITE")
                    {
                        continue;
                    }
                    string text = FilterNode.InnerText;
                    UltraTreeNode node = new UltraTreeNode(text, text);
                    this.inputFileTypeTree.Nodes.Add(node);
                }
            }
        }
    }
    #endregion
}
