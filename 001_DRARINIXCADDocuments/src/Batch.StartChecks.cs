namespace DRARINIX.CADDocuments
{
    using DRARINIX.LorlaLio;
    using DRARINIX.MelveTor;
    using DRARINIX.EnSuiteUIUtility;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinTree;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class Batch : DocumentBase, IDocument, ICCEProgressDialog, IUIElementCreationFilter
    {
        /// <summary>
        /// Moves to the next tab only when at least one file is checked and, unless option 0 is
        /// chosen, every checked file has an output folder.
        /// </summary>
        private void ProcessFilesToProcessList()
        {
            if (IsAnyNodeChecked())
            {
                if (this.outputFolderOption.CheckedIndex == 0)
                {
                    // The file set is rebuilt from scratch so unchecked or changed rows from an
                    // earlier pass do not remain.
                    this.fileSet.Clear();
                    this.PopulateFileSet();
                    this.batchTabControl.PerformAction(UltraTabControlAction.SelectNextTab);
                    this.nextBtn.Text = "Start";
                }
                else if (this.IsAnyOutputFolderNotyetSpec())
                {
                    this.fileSet.Clear();
                    this.PopulateFileSet();
                    this.batchTabControl.PerformAction(UltraTabControlAction.SelectNextTab);
                    this.nextBtn.Text = "Start";
                }
                else
                {
                    MessageBox.Show("To process batch translation, Output folder should be specified for the selected(checked) files.", "Batch Translation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("To process batch translation, Atleast one file should be selected(checked).", "Batch Translation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Tests writability by creating and deleting a fixed-name probe file. With IsFile true,
        /// strPath is a file path and its parent folder is probed. Any exception from File.Create
        /// yields false.
        /// </summary>
        private bool HasWritePermission(string strPath, bool IsFile)
        {
            FileStream stream = null;
            try
            {
                if (IsFile)
                {
                    string directoryName = Path.GetDirectoryName(strPath);
                    stream = File.Create(directoryName + @"\Es2temp_CheckWrite.txt");
                }
                else
                {
                    stream = File.Create(strPath + @"\Es2temp_CheckWrite.txt");
                }
            }
            catch (Exception)
            {
                stream = null;
            }
            if (stream != null)
            {
                // The stream must be closed before File.Delete, otherwise the open handle blocks
                // the delete.
                stream.Close();
                if (IsFile)
                {
                    string path = Path.GetDirectoryName(strPath);
                    File.Delete(path + @"\Es2temp_CheckWrite.txt");
                }
                else
                {
                    File.Delete(strPath + @"\Es2temp_CheckWrite.txt");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A node counts as checked when its name cell reads "Checked", "true" in any case, or "1";
        /// the same test is repeated across this class. Only two levels are scanned: top-level
        /// nodes and their direct children.
        /// </summary>
        private bool IsAnyNodeChecked()
        {
            bool flag = false;
            int count = this.foldersTreeView.Nodes.Count;
            if (count > 0)
            {
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    // For a parent with visible children, the children are scanned first, then the
                    // parent's own cell.
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode node2 in node.Nodes)
                        {
                            object cellValue = node2.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (flag)
                        {
                            break;
                        }
                        object obj3 = node.GetCellValue(this._colName);
                        if ((obj3.ToString() == "Checked") || ((obj3.ToString().ToLower() == "true") || (obj3.ToString() == "1")))
                        {
                            flag = true;
                            break;
                        }
                    }
                    else
                    {
                        object obj4 = node.GetCellValue(this._colName);
                        if ((obj4.ToString() == "Checked") || ((obj4.ToString().ToLower() == "true") || (obj4.ToString() == "1")))
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }
            return flag;
        }
        
        /// <summary>
        /// Returns true when every checked node has an output assigned; the name reads inversely.
        /// It returns true for an empty tree.
        /// </summary>
        private bool IsAnyOutputFolderNotyetSpec()
        {
            bool flag2 = true;
            int count = this.foldersTreeView.Nodes.Count;
            if (count > 0)
            {
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode node2 in node.Nodes)
                        {
                            object cellValue = node2.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                object obj5 = node2.GetCellValue(this._colOutput);
                                if (obj5.ToString() == this.notYetString)
                                {
                                    flag2 = false;
                                    break;
                                }
                            }
                        }
                        if (!flag2)
                        {
                            break;
                        }
                        object obj3 = node.GetCellValue(this._colName);
                        if ((obj3.ToString() == "Checked") || ((obj3.ToString().ToLower() == "true") || (obj3.ToString() == "1")))
                        {
                            object obj6 = node.GetCellValue(this._colOutput);
                            if (obj6.ToString() == this.notYetString)
                            {
                                flag2 = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        object obj4 = node.GetCellValue(this._colName);
                        if ((obj4.ToString() == "Checked") || ((obj4.ToString().ToLower() == "true") || (obj4.ToString() == "1")))
                        {
                            object obj7 = node.GetCellValue(this._colOutput);
                            if (obj7.ToString() == this.notYetString)
                            {
                                flag2 = false;
                                break;
                            }
                        }
                    }
                }
            }
            return flag2;
        }
        
        /// <summary>
        /// Reads the colour set by PredictConflict rather than recomputing, so it is only current
        /// after PredictConflict has run.
        /// </summary>
        private bool IsAnyConflict()
        {
            bool flag = false;
            if (this.foldersTreeView.Nodes.Count > 0)
            {
                UltraTreeNodeColumn column = (this.outputFolderOption.CheckedIndex == 0) ? this._colValue : this._colOutput;
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode node2 in node.Nodes)
                        {
                            object cellValue = node2.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                Color foreColor = node2.Cells[column].Appearance.ForeColor;
                                if (foreColor == this.conflictColor)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                        }
                        if (flag)
                        {
                            break;
                        }
                        object obj3 = node.GetCellValue(this._colName);
                        if ((obj3.ToString() == "Checked") || ((obj3.ToString().ToLower() == "true") || (obj3.ToString() == "1")))
                        {
                            Color color2 = node.Cells[column].Appearance.ForeColor;
                            if (color2 == this.conflictColor)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        object obj4 = node.GetCellValue(this._colName);
                        if ((obj4.ToString() == "Checked") || ((obj4.ToString().ToLower() == "true") || (obj4.ToString() == "1")))
                        {
                            Color color3 = node.Cells[column].Appearance.ForeColor;
                            if (color3 == this.conflictColor)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Same colour-based test as IsAnyConflict, for the existing-file colour.
        /// </summary>
        private bool IsAnyExistingFiles()
        {
            bool flag = false;
            if (this.foldersTreeView.Nodes.Count > 0)
            {
                UltraTreeNodeColumn column = (this.outputFolderOption.CheckedIndex == 0) ? this._colValue : this._colOutput;
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode node2 in node.Nodes)
                        {
                            object cellValue = node2.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                Color foreColor = node2.Cells[column].Appearance.ForeColor;
                                if (foreColor == this.existColor)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                        }
                        if (flag)
                        {
                            break;
                        }
                        object obj3 = node.GetCellValue(this._colName);
                        if ((obj3.ToString() == "Checked") || ((obj3.ToString().ToLower() == "true") || (obj3.ToString() == "1")))
                        {
                            Color color2 = node.Cells[column].Appearance.ForeColor;
                            if (color2 == this.existColor)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        object obj4 = node.GetCellValue(this._colName);
                        if ((obj4.ToString() == "Checked") || ((obj4.ToString().ToLower() == "true") || (obj4.ToString() == "1")))
                        {
                            Color color3 = node.Cells[column].Appearance.ForeColor;
                            if (color3 == this.existColor)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Same colour-based test as IsAnyConflict, for the no-permission colour.
        /// </summary>
        private bool IsAnyNonPermitedFiles()
        {
            bool flag = false;
            if (this.foldersTreeView.Nodes.Count > 0)
            {
                UltraTreeNodeColumn column = (this.outputFolderOption.CheckedIndex == 0) ? this._colValue : this._colOutput;
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode node2 in node.Nodes)
                        {
                            object cellValue = node2.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                Color foreColor = node2.Cells[column].Appearance.ForeColor;
                                if (foreColor == this.permissionColor)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                        }
                        if (flag)
                        {
                            break;
                        }
                        object obj3 = node.GetCellValue(this._colName);
                        if ((obj3.ToString() == "Checked") || ((obj3.ToString().ToLower() == "true") || (obj3.ToString() == "1")))
                        {
                            Color color2 = node.Cells[column].Appearance.ForeColor;
                            if (color2 == this.permissionColor)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        object obj4 = node.GetCellValue(this._colName);
                        if ((obj4.ToString() == "Checked") || ((obj4.ToString().ToLower() == "true") || (obj4.ToString() == "1")))
                        {
                            Color color3 = node.Cells[column].Appearance.ForeColor;
                            if (color3 == this.permissionColor)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                }
            }
            return flag;
        }
        
        /// <summary>
        /// Colours every output cell to mark its state and counts issues: num2 unwritable, num3
        /// existing files, num4 non-ASCII paths, num5 missing folders, count duplicate nodes. The
        /// output column is the value column when option 0 is checked, otherwise the output column.
        /// Later checks rely on these colours, so this must run before them.
        /// </summary>
        private void PredictConflict()
        {
            if (this.foldersTreeView.Nodes.Count > 0)
            {
                int count = 0;
                int num2 = 0;
                int num3 = 0;
                int num4 = 0;
                int num5 = 0;
                UltraTreeNodeColumn column = (this.outputFolderOption.CheckedIndex == 0) ? this._colValue : this._colOutput;
                List<UltraTreeNode> list = new List<UltraTreeNode>();
                List<UltraTreeNode> list2 = new List<UltraTreeNode>();
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode node2 in node.Nodes)
                        {
                            object cellValue = node2.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                list.Add(node2);
                            }
                        }
                        continue;
                    }
                    object obj3 = node.GetCellValue(this._colName);
                    if ((obj3.ToString() == "Checked") || ((obj3.ToString().ToLower() == "true") || (obj3.ToString() == "1")))
                    {
                        list.Add(node);
                    }
                }
                // Pairwise duplicate search over checked nodes only; every node sharing an output
                // path with another checked node ends up in list2, and the group is removed from
                // list so it is not matched again.
                int num6 = list.Count;
                for (int i = 0; i < num6; i++)
                {
                    bool flag = false;
                    UltraTreeNode item = list[i];
                    string path = item.GetCellValue(column).ToString();
                    // Rows still showing the "not yet" placeholder are never reported as
                    // duplicates of each other.
                    if (path != this.notYetString)
                    {
                        foreach (UltraTreeNode node4 in list)
                        {
                            if ((node4 != item) && (node4.GetCellValue(column).ToString() == path))
                            {
                                // The current item is added only once per group, before its first
                                // match.
                                if (!flag)
                                {
                                    list2.Add(item);
                                }
                                flag = true;
                                list2.Add(node4);
                            }
                        }
                        if (!flag)
                        {
                            continue;
                        }
                        // list2 accumulates across groups, so this loop also re-removes nodes of
                        // earlier groups; List.Remove returns false for those, yet num6 is still
                        // decremented for each.
                        foreach (UltraTreeNode node5 in list2)
                        {
                            if (node5 == item)
                            {
                                // Removing the current item shifts later entries down by one, so
                                // the index steps back to revisit the slot the next item now
                                // occupies.
                                i--;
                            }
                            list.Remove(node5);
                            // num6 shrinks with each removal so the outer loop bound stays equal
                            // to list.Count.
                            num6--;
                        }
                    }
                }
                count = list2.Count;
                foreach (UltraTreeNode node6 in this.foldersTreeView.Nodes)
                {
                    if (node6.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode node7 in node6.Nodes)
                        {
                            // A duplicate keeps the conflict colour and skips the folder,
                            // permission, existing-file and non-ASCII checks.
                            if (list2.Contains(node7))
                            {
                                node7.Cells[column].Appearance.ForeColor = this.conflictColor;
                                continue;
                            }
                            string text = node7.Cells[column].Text;
                            string directoryName = Path.GetDirectoryName(text);
                            // Missing-folder is tested first; permission and existing-file checks
                            // only run where the parent folder exists.
                            if (Directory.Exists(directoryName))
                            {
                                // Probes by creating and deleting a temporary file in the target
                                // folder, so this touches the disk once per row on every call.
                                if (!this.HasWritePermission(text, true))
                                {
                                    object obj4 = node7.GetCellValue(this._colName);
                                    if ((obj4.ToString() == "Checked") || ((obj4.ToString().ToLower() == "true") || (obj4.ToString() == "1")))
                                    {
                                        node7.Cells[column].Appearance.ForeColor = this.permissionColor;
                                        num2++;
                                    }
                                    else
                                    {
                                        node7.Cells[column].Appearance.ForeColor = this.defaultColor;
                                    }
                                }
                                else if (!this.overwriteCheckBox.Checked && File.Exists(text))
                                {
                                    object obj5 = node7.GetCellValue(this._colName);
                                    if ((obj5.ToString() == "Checked") || ((obj5.ToString().ToLower() == "true") || (obj5.ToString() == "1")))
                                    {
                                        node7.Cells[column].Appearance.ForeColor = this.existColor;
                                        num3++;
                                    }
                                    else
                                    {
                                        node7.Cells[column].Appearance.ForeColor = this.defaultColor;
                                    }
                                }
                                else
                                {
                                    node7.Cells[column].Appearance.ForeColor = this.defaultColor;
                                }
                            }
                            else
                            {
                                // Unlike the other states, missing folders are coloured and
                                // counted whether or not the row is checked.
                                node7.Cells[column].Appearance.ForeColor = this.FolderExistColor;
                                num5++;
                            }
                            // Runs after the colour checks above, so a non-ASCII path overrides
                            // the permission or existing colour for checked rows; for unchecked
                            // rows it resets the colour to default.
                            this.CheckForMultiLingualFiles(text, node7, ref num4, column);
                        }
                        // Parent rows with visible children are reset to default; only their
                        // children are evaluated.
                        node6.Cells[column].Appearance.ForeColor = this.defaultColor;
                        continue;
                    }
                    if (list2.Contains(node6))
                    {
                        node6.Cells[column].Appearance.ForeColor = this.conflictColor;
                        continue;
                    }
                    string path = node6.Cells[column].Text;
                    string str3 = Path.GetDirectoryName(path);
                    if (Directory.Exists(str3))
                    {
                        if (!this.HasWritePermission(path, true))
                        {
                            object obj6 = node6.GetCellValue(this._colName);
                            if ((obj6.ToString() == "Checked") || ((obj6.ToString().ToLower() == "true") || (obj6.ToString() == "1")))
                            {
                                node6.Cells[column].Appearance.ForeColor = this.permissionColor;
                                num2++;
                            }
                            else
                            {
                                node6.Cells[column].Appearance.ForeColor = this.defaultColor;
                            }
                        }
                        else if (!this.overwriteCheckBox.Checked && File.Exists(path))
                        {
                            object obj7 = node6.GetCellValue(this._colName);
                            if ((obj7.ToString() == "Checked") || ((obj7.ToString().ToLower() == "true") || (obj7.ToString() == "1")))
                            {
                                node6.Cells[column].Appearance.ForeColor = this.existColor;
                                num3++;
                            }
                            else
                            {
                                node6.Cells[column].Appearance.ForeColor = this.defaultColor;
                            }
                        }
                        else
                        {
                            node6.Cells[column].Appearance.ForeColor = this.defaultColor;
                        }
                    }
                    else
                    {
                        node6.Cells[column].Appearance.ForeColor = this.FolderExistColor;
                        num5++;
                    }
                    this.CheckForMultiLingualFiles(path, node6, ref num4, column);
                }
                // count holds every node of each duplicate group, so halving it approximates one
                // conflict per pair; e.g. 2 nodes sharing one path add 1, but 3 nodes sharing a
                // path add 1 (3/2 with integer division).
                this.conflictFilesCount = (((count / 2) + num2) + num3) + num4 + num5;
                // Any nonzero counter blocks the run: the next button is disabled and the warning
                // shown.
                if (((count == 0) && ((num2 == 0) && (num3 == 0))) && ((num4 == 0) && (num5 == 0)))
                {
                    // Tab index 1 is the page holding the next and conflict buttons; on other tabs
                    // only the warning state and conflict column change.
                    if (this.batchTabControl.SelectedTab.Index == 1)
                    {
                        this.nextBtn.Enabled = true;
                        this.ConflictButton.Visible = false;
                        this.ShowHideConflictFiles(false);
                    }
                    this.ShowWarningMessage(false);
                    this._colConflict.Visible = false;
                }
                else
                {
                    if (this.batchTabControl.SelectedTab.Index == 1)
                    {
                        this.nextBtn.Enabled = false;
                        this.ConflictButton.Text = "Show Conflict(s) only";
                        this.ConflictButton.Visible = true;
                    }
                    this.ShowWarningMessage(true);
                    this._colConflict.Visible = true;
                }
            }
            else
            {
                this.nextBtn.Enabled = false;
                this.ShowWarningMessage(false);
                this._colConflict.Visible = false;
                this.ConflictButton.Visible = false;
            }
        }

        /// <summary>
        /// A string whose UTF-8 byte count differs from its char count holds at least one non-ASCII
        /// character; e.g. "C:\a\b.stp" is 10 bytes for 10 chars, while one accented letter adds a
        /// byte.
        /// </summary>
        private void CheckForMultiLingualFiles(string outputPath, UltraTreeNode Node, ref int MultiLingualCount, UltraTreeNodeColumn nodeColumn)
        {
            if (Encoding.UTF8.GetBytes(outputPath).Length != outputPath.Length)
            {
                object cellValue = Node.GetCellValue(this._colName);
                if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                {
                    Node.Cells[nodeColumn].Appearance.ForeColor = this.multilingualColor;
                    MultiLingualCount++;
                }
                else
                {
                    Node.Cells[nodeColumn].Appearance.ForeColor = this.defaultColor;
                }
            }
        }
        
        /// <summary>
        /// The label text is cleared first, then set only on tab 1; with showMessage false the
        /// format is empty and the label ends blank.
        /// </summary>
        private void ShowWarningMessage(bool showMessage)
        {
            if (this.batchTabControl.SelectedTab.Index == 1)
            {
                this.warningLabel.Visible = showMessage;
                this.warningLabel.Text = string.Empty;
                this.warningLabel.Visible = showMessage;
                string format = string.Empty;
                if (showMessage)
                {
                    format = "There are '{0}' conflict(s) to resolved. Click '?' button to read the conflict.";
                }
                // Placeholder {0} takes conflictFilesCount as computed by PredictConflict.
                this.warningLabel.Text = string.Format(format, this.conflictFilesCount);
            }
            else
            {
                this.warningLabel.Visible = false;
                this.warningLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// Returns false without starting when no input option is checked, except for the
        /// Manufmodel subtype, which needs none.
        /// </summary>
        private bool OnStartClick()
        {
            if ((((this.subtype != CADDOCSUBTYPE.Manufmodel) && !this.drarinixSolidCheckBox.Checked) && !this.drarinixSheetCheckBox.Checked) && !this.drarinixWireframeCheckBox.Checked)
            {
                string message = "Atleast one batch conversion input option should be selected to start batch processing.";
                GeneralUI.ActivateErrorMsgWnd(null, "Batch Translation", "Options not selected", message);
                return false;
            }
            this.m_ProcessManager.m_Form = this;
            // Settings are saved before the run so the batch uses the values currently on screen.
            this.SaveValues();
            this.successCount = 0;
            FILEINFO fileInfoFromFileType = FileDialogs.GetFileInfoFromFileType(this.selectedInputType);
            bool isTessellatedConsumer = false;
            bool quickViewMode = FileDialogs.GetQuickViewMode(this.selectedInputType);
            // The tessellated-consumer flag only applies for output subtype "3"; any positive
            // curve or surface tolerance forces it off even for Manufmodel or quick-view inputs.
            if (this.outputDocSubtype == "3")
            {
                if ((BatchSettings.m_BatchSettings.TessQuality.CurveTol > 0.0) || (BatchSettings.m_BatchSettings.TessQuality.SurfaceTol > 0.0))
                {
                    isTessellatedConsumer = false;
                }
                else if (fileInfoFromFileType.eCadDocSubType == CADDOCSUBTYPE.Manufmodel)
                {
                    isTessellatedConsumer = true;
                }
                else if (quickViewMode)
                {
                    isTessellatedConsumer = true;
                }
            }
            this.ProcessBatchTranslation(isTessellatedConsumer);
            return true;
        }

        public bool SaveValues()
        {
            this.SaveBatchSettings();
            // The core count is stored only when multi-file processing is available; otherwise the
            // saved value is left as is.
            if (this.IsMultiFileProcessingAvailable())
            {
                GeneralSettings.CommonSettings.NoofCoresUsed = this.m_ProcessManager.MaximumThreadsAllowed;
            }
            BatchSettings.SaveBatchXmlFile();
            return true;
        }
        
        private DraveTia.CInteropMgr CreateInteropMgrObject()
        {
            return new DraveTia.CInteropMgr(new string[] { base.MainApplication.GetApplicationName(), base.MainApplication.GetApplicationVersion(), base.MainApplication.GetApplicationBuildDate() });
        }
    }
}
