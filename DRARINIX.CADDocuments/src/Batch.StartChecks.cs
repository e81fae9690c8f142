/*
 * Checks the user's choices in a batch translation tree before a run starts, and marks output
 * paths that have problems. A row counts as selected when its name-column value prints as
 * "Checked", "1" or "true" in any case. Every scan covers top-level rows and, for rows with
 * visible children, one level of children. PredictConflict colours each output cell by its state
 * and totals the conflicts shown in the warning label, and IsAnyConflict, IsAnyExistingFiles and
 * IsAnyNonPermitedFiles read back the colours it sets. OnStartClick checks the input options,
 * saves settings and calls ProcessBatchTranslation with a tessellation flag.
 */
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
        /// Decides whether the user can leave the file-selection tab. With at least one row
        /// checked, it moves on when output option 0 is chosen, or otherwise when every checked row
        /// has an output folder. In every other case it shows a message box. Both branches that
        /// move on run the same four steps.
        /// </summary>
        private void ProcessFilesToProcessList()
        {
            // An empty tree, or one with nothing checked, ends at the "at least one file" message
            // at the bottom.
            if (IsAnyNodeChecked())
            {
                // Option 0 needs no output folder per row, so the folder check is skipped.
                if (this.outputFolderOption.CheckedIndex == 0)
                {
                    // fileSet is emptied before PopulateFileSet, so afterwards it holds only what
                    // this call adds, not entries from an earlier click.
                    this.fileSet.Clear();
                    this.PopulateFileSet();
                    this.batchTabControl.PerformAction(UltraTabControlAction.SelectNextTab);
                    // The same button starts the run, so its caption becomes "Start" once the next
                    // tab is shown.
                    this.nextBtn.Text = "Start";
                }
                else if (this.IsAnyOutputFolderNotyetSpec())
                {
                    // Reached only when IsAnyOutputFolderNotyetSpec returns true, which by its
                    // code means no checked row still shows notYetString in the output column.
                    this.fileSet.Clear();
                    this.PopulateFileSet();
                    this.batchTabControl.PerformAction(UltraTabControlAction.SelectNextTab);
                    this.nextBtn.Text = "Start";
                }
                else
                {
                    // Reached when at least one checked row's output cell still equals
                    // notYetString.
                    MessageBox.Show("To process batch translation, Output folder should be specified for the selected(checked) files.", "Batch Translation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("To process batch translation, Atleast one file should be selected(checked).", "Batch Translation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Tests whether a folder is writable by creating a temp file with a fixed name,
        /// Es2temp_CheckWrite.txt, and deleting it again. When IsFile is true, strPath is a file
        /// path and its parent directory is tested; otherwise strPath is the directory itself. Any
        /// exception from File.Create, such as access denied or a missing folder, gives false.
        /// </summary>
        private bool HasWritePermission(string strPath, bool IsFile)
        {
            FileStream stream = null;
            try
            {
                if (IsFile)
                {
                    string directoryName = Path.GetDirectoryName(strPath);
                    // The path is joined with a literal backslash, so for "C:\out\a.step" the
                    // probe file is "C:\out\Es2temp_CheckWrite.txt".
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
            // stream stays null only when creation threw, so a non-null stream means the write
            // succeeded.
            if (stream != null)
            {
                // The handle is closed before File.Delete because File.Create opens the file
                // without sharing, and Windows will not delete it while that handle is open.
                stream.Close();
                // The delete calls sit outside the try, so an exception from File.Delete reaches
                // the caller instead of turning into false.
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
        /// Returns true at the first checked row it finds and false for an empty tree. For a row
        /// with visible children, the children are tested before the row itself, and deeper levels
        /// are never visited.
        /// </summary>
        private bool IsAnyNodeChecked()
        {
            bool anyChecked = false;
            int count = this.foldersTreeView.Nodes.Count;
            if (count > 0)
            {
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    // HasVisibleNodes decides whether to descend, so a row whose children are all
                    // hidden is treated as a leaf and only its own cell is tested.
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode childNode in node.Nodes)
                        {
                            object cellValue = childNode.GetCellValue(this._colName);
                            // The three accepted forms cover a value that prints as the text
                            // "Checked", a bool (ToString gives "True", hence ToLower) and a 1.
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                anyChecked = true;
                                break;
                            }
                        }
                        // The inner break only leaves the child loop, so this flag carries the
                        // result out of the outer loop.
                        if (anyChecked)
                        {
                            break;
                        }
                        object nodeCellValue = node.GetCellValue(this._colName);
                        if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                        {
                            anyChecked = true;
                            break;
                        }
                    }
                    else
                    {
                        object nodeCellValue = node.GetCellValue(this._colName);
                        if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                        {
                            anyChecked = true;
                            break;
                        }
                    }
                }
            }
            return anyChecked;
        }
        
        /// <summary>
        /// Despite its name, returns true when every checked row has an output folder set, and
        /// false as soon as one checked row's output cell equals notYetString. Unchecked rows are
        /// ignored whatever their output, and an empty tree returns true.
        /// </summary>
        private bool IsAnyOutputFolderNotyetSpec()
        {
            bool allSpecified = true;
            int count = this.foldersTreeView.Nodes.Count;
            if (count > 0)
            {
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode childNode in node.Nodes)
                        {
                            object cellValue = childNode.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                object outputValue = childNode.GetCellValue(this._colOutput);
                                // The match is exact, case-sensitive string equality with
                                // notYetString.
                                if (outputValue.ToString() == this.notYetString)
                                {
                                    allSpecified = false;
                                    break;
                                }
                            }
                        }
                        // The same two-level break as in IsAnyNodeChecked: the flag ends the outer
                        // loop once a child fails.
                        if (!allSpecified)
                        {
                            break;
                        }
                        object nodeCellValue = node.GetCellValue(this._colName);
                        if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                        {
                            object nodeOutputValue = node.GetCellValue(this._colOutput);
                            if (nodeOutputValue.ToString() == this.notYetString)
                            {
                                allSpecified = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        object nodeCellValue = node.GetCellValue(this._colName);
                        if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                        {
                            object nodeOutputValue = node.GetCellValue(this._colOutput);
                            if (nodeOutputValue.ToString() == this.notYetString)
                            {
                                allSpecified = false;
                                break;
                            }
                        }
                    }
                }
            }
            return allSpecified;
        }
        
        /// <summary>
        /// Reports whether any checked row's output cell has conflictColor, the colour
        /// PredictConflict gives to rows that share an output path. It reads colours only, not
        /// paths, so its answer follows the colours from the last PredictConflict run.
        /// </summary>
        private bool IsAnyConflict()
        {
            bool anyConflict = false;
            if (this.foldersTreeView.Nodes.Count > 0)
            {
                // This column choice matches the one in PredictConflict, so the colours read here
                // are the ones that method wrote.
                UltraTreeNodeColumn column = (this.outputFolderOption.CheckedIndex == 0) ? this._colValue : this._colOutput;
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode childNode in node.Nodes)
                        {
                            object cellValue = childNode.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                Color foreColor = childNode.Cells[column].Appearance.ForeColor;
                                if (foreColor == this.conflictColor)
                                {
                                    anyConflict = true;
                                    break;
                                }
                            }
                        }
                        if (anyConflict)
                        {
                            break;
                        }
                        object nodeCellValue = node.GetCellValue(this._colName);
                        if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                        {
                            Color nodeForeColor = node.Cells[column].Appearance.ForeColor;
                            if (nodeForeColor == this.conflictColor)
                            {
                                anyConflict = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        object nodeCellValue = node.GetCellValue(this._colName);
                        if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                        {
                            Color nodeForeColor = node.Cells[column].Appearance.ForeColor;
                            if (nodeForeColor == this.conflictColor)
                            {
                                anyConflict = true;
                                break;
                            }
                        }
                    }
                }
            }
            return anyConflict;
        }

        /// <summary>
        /// Uses the same scan as IsAnyConflict, but looks for existColor. PredictConflict gives
        /// that colour to checked rows whose output file already exists while the overwrite box is
        /// unchecked.
        /// </summary>
        private bool IsAnyExistingFiles()
        {
            bool anyExisting = false;
            if (this.foldersTreeView.Nodes.Count > 0)
            {
                UltraTreeNodeColumn column = (this.outputFolderOption.CheckedIndex == 0) ? this._colValue : this._colOutput;
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode childNode in node.Nodes)
                        {
                            object cellValue = childNode.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                Color foreColor = childNode.Cells[column].Appearance.ForeColor;
                                if (foreColor == this.existColor)
                                {
                                    anyExisting = true;
                                    break;
                                }
                            }
                        }
                        if (anyExisting)
                        {
                            break;
                        }
                        object nodeCellValue = node.GetCellValue(this._colName);
                        if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                        {
                            Color nodeForeColor = node.Cells[column].Appearance.ForeColor;
                            if (nodeForeColor == this.existColor)
                            {
                                anyExisting = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        object nodeCellValue = node.GetCellValue(this._colName);
                        if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                        {
                            Color nodeForeColor = node.Cells[column].Appearance.ForeColor;
                            if (nodeForeColor == this.existColor)
                            {
                                anyExisting = true;
                                break;
                            }
                        }
                    }
                }
            }
            return anyExisting;
        }

        /// <summary>
        /// Uses the same scan, but looks for permissionColor. PredictConflict gives that colour to
        /// checked rows whose output folder exists but failed the HasWritePermission probe.
        /// </summary>
        private bool IsAnyNonPermitedFiles()
        {
            bool anyNonPermitted = false;
            if (this.foldersTreeView.Nodes.Count > 0)
            {
                UltraTreeNodeColumn column = (this.outputFolderOption.CheckedIndex == 0) ? this._colValue : this._colOutput;
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode childNode in node.Nodes)
                        {
                            object cellValue = childNode.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                Color foreColor = childNode.Cells[column].Appearance.ForeColor;
                                if (foreColor == this.permissionColor)
                                {
                                    anyNonPermitted = true;
                                    break;
                                }
                            }
                        }
                        if (anyNonPermitted)
                        {
                            break;
                        }
                        object nodeCellValue = node.GetCellValue(this._colName);
                        if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                        {
                            Color nodeForeColor = node.Cells[column].Appearance.ForeColor;
                            if (nodeForeColor == this.permissionColor)
                            {
                                anyNonPermitted = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        object nodeCellValue = node.GetCellValue(this._colName);
                        if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                        {
                            Color nodeForeColor = node.Cells[column].Appearance.ForeColor;
                            if (nodeForeColor == this.permissionColor)
                            {
                                anyNonPermitted = true;
                                break;
                            }
                        }
                    }
                }
            }
            return anyNonPermitted;
        }
        
        /// <summary>
        /// Colours every output cell to mark its state and counts issues: permissionCount unwritable,
        /// existingCount existing files, multiLingualCount non-ASCII paths, missingFolderCount missing
        /// folders, count duplicate nodes. The output column is the value column when option 0 is
        /// checked, otherwise the output column.
        /// Later checks rely on these colours, so this must run before them.
        /// </summary>
        private void PredictConflict()
        {
            if (this.foldersTreeView.Nodes.Count > 0)
            {
                // count ends as the number of rows in duplicate groups. Each other counter counts
                // checked rows in one state.
                int count = 0;
                int permissionCount = 0;
                int existingCount = 0;
                int multiLingualCount = 0;
                int missingFolderCount = 0;
                UltraTreeNodeColumn column = (this.outputFolderOption.CheckedIndex == 0) ? this._colValue : this._colOutput;
                // checkedNodes holds checked rows at leaf level: the children of rows with visible
                // children, and top-level rows that have none. A parent with visible children is
                // never added, even when it is checked.
                List<UltraTreeNode> checkedNodes = new List<UltraTreeNode>();
                List<UltraTreeNode> duplicateNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode childNode in node.Nodes)
                        {
                            object cellValue = childNode.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                checkedNodes.Add(childNode);
                            }
                        }
                        // continue skips the parent's own checkbox.
                        continue;
                    }
                    object nodeCellValue = node.GetCellValue(this._colName);
                    if ((nodeCellValue.ToString() == "Checked") || ((nodeCellValue.ToString().ToLower() == "true") || (nodeCellValue.ToString() == "1")))
                    {
                        checkedNodes.Add(node);
                    }
                }
                // Pairwise duplicate search over checked nodes only; every node sharing an output
                // path with another checked node ends up in duplicateNodes, and the group is removed from
                // checkedNodes so it is not matched again.
                int checkedCount = checkedNodes.Count;
                // Trace for checked rows A, B and C, where A and C share path "x". At i = 0, A
                // matches C, so duplicateNodes becomes [A, C]. Removing both drops checkedCount to
                // 1, and i-- sets i to -1, so after i++ the loop resumes at index 0, which now
                // holds B.
                for (int i = 0; i < checkedCount; i++)
                {
                    bool hasDuplicate = false;
                    UltraTreeNode item = checkedNodes[i];
                    string path = item.GetCellValue(column).ToString();
                    // Rows still showing notYetString are never an item, and they cannot match
                    // another item's path either, so they are never flagged as duplicates.
                    if (path != this.notYetString)
                    {
                        foreach (UltraTreeNode otherNode in checkedNodes)
                        {
                            // The reference check stops a row from matching itself. Paths must
                            // match exactly and case-sensitively, so "C:\Out\a.x" and "c:\out\a.x"
                            // are not duplicates.
                            if ((otherNode != item) && (otherNode.GetCellValue(column).ToString() == path))
                            {
                                // item is added once per group, followed by each row that matches
                                // it.
                                if (!hasDuplicate)
                                {
                                    duplicateNodes.Add(item);
                                }
                                hasDuplicate = true;
                                duplicateNodes.Add(otherNode);
                            }
                        }
                        if (!hasDuplicate)
                        {
                            continue;
                        }
                        // duplicateNodes accumulates across groups, so this loop also meets nodes of
                        // earlier groups; List.Remove returns false for those, and checkedCount is
                        // decremented only for the nodes it removes.
                        foreach (UltraTreeNode duplicateNode in duplicateNodes)
                        {
                            if (duplicateNode == item)
                            {
                                // Since the item at index i is itself removed, the next row shifts
                                // into index i; stepping i back makes the loop's i++ land on that
                                // row.
                                i--;
                            }
                            // checkedCount shrinks with each removal so the outer loop bound stays equal
                            // to checkedNodes.Count.
                            if (checkedNodes.Remove(duplicateNode))
                                checkedCount--;
                        }
                    }
                }
                // A group of three rows sharing one path adds 3 here.
                count = duplicateNodes.Count;
                // The second pass reassigns the colour of every row's output cell, checked or not,
                // so colours from an earlier run are replaced.
                foreach (UltraTreeNode node in this.foldersTreeView.Nodes)
                {
                    if (node.HasVisibleNodes)
                    {
                        foreach (UltraTreeNode childNode in node.Nodes)
                        {
                            if (duplicateNodes.Contains(childNode))
                            {
                                childNode.Cells[column].Appearance.ForeColor = this.conflictColor;
                                continue;
                            }
                            // The cell text is used as a full file path, and its directory decides
                            // which branch applies.
                            string text = childNode.Cells[column].Text;
                            string directoryName = Path.GetDirectoryName(text);
                            // Order of precedence per row: a duplicate comes first. If the folder
                            // exists, an unwritable folder comes before an existing file, and
                            // anything else gets the default colour. A missing folder gets
                            // FolderExistColor. The write probe runs for unchecked rows too, but
                            // only checked rows are coloured and counted.
                            if (Directory.Exists(directoryName))
                            {
                                if (!this.HasWritePermission(text, true))
                                {
                                    object cellValue = childNode.GetCellValue(this._colName);
                                    if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                                    {
                                        childNode.Cells[column].Appearance.ForeColor = this.permissionColor;
                                        permissionCount++;
                                    }
                                    else
                                    {
                                        childNode.Cells[column].Appearance.ForeColor = this.defaultColor;
                                    }
                                }
                                else if (!this.overwriteCheckBox.Checked && File.Exists(text))
                                {
                                    object cellValue = childNode.GetCellValue(this._colName);
                                    if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                                    {
                                        childNode.Cells[column].Appearance.ForeColor = this.existColor;
                                        existingCount++;
                                    }
                                    else
                                    {
                                        childNode.Cells[column].Appearance.ForeColor = this.defaultColor;
                                    }
                                }
                                else
                                {
                                    childNode.Cells[column].Appearance.ForeColor = this.defaultColor;
                                }
                            }
                            else
                            {
                                // As with the other states, only a checked row is coloured and
                                // counted.
                                object cellValue = childNode.GetCellValue(this._colName);
                                if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                                {
                                    childNode.Cells[column].Appearance.ForeColor = this.FolderExistColor;
                                    missingFolderCount++;
                                }
                                else
                                {
                                    childNode.Cells[column].Appearance.ForeColor = this.defaultColor;
                                }
                            }
                            // This runs after the colour is chosen, so a checked non-ASCII path
                            // ends with multilingualColor. A checked row that was also unwritable
                            // is then counted in both permissionCount and multiLingualCount, and
                            // no longer shows permissionColor to IsAnyNonPermitedFiles. An
                            // unchecked non-ASCII path is reset to defaultColor. Duplicate rows
                            // skip this call because of the continue.
                            this.CheckForMultiLingualFiles(text, childNode, ref multiLingualCount, column);
                        }
                        // A parent with visible children is never a candidate, so its output cell
                        // is always reset to the default colour.
                        node.Cells[column].Appearance.ForeColor = this.defaultColor;
                        continue;
                    }
                    // Top-level rows without visible children follow the same order of precedence
                    // as the children above.
                    if (duplicateNodes.Contains(node))
                    {
                        node.Cells[column].Appearance.ForeColor = this.conflictColor;
                        continue;
                    }
                    string path = node.Cells[column].Text;
                    string folderPath = Path.GetDirectoryName(path);
                    if (Directory.Exists(folderPath))
                    {
                        if (!this.HasWritePermission(path, true))
                        {
                            object cellValue = node.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                node.Cells[column].Appearance.ForeColor = this.permissionColor;
                                permissionCount++;
                            }
                            else
                            {
                                node.Cells[column].Appearance.ForeColor = this.defaultColor;
                            }
                        }
                        else if (!this.overwriteCheckBox.Checked && File.Exists(path))
                        {
                            object cellValue = node.GetCellValue(this._colName);
                            if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                            {
                                node.Cells[column].Appearance.ForeColor = this.existColor;
                                existingCount++;
                            }
                            else
                            {
                                node.Cells[column].Appearance.ForeColor = this.defaultColor;
                            }
                        }
                        else
                        {
                            node.Cells[column].Appearance.ForeColor = this.defaultColor;
                        }
                    }
                    else
                    {
                        object cellValue = node.GetCellValue(this._colName);
                        if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                        {
                            node.Cells[column].Appearance.ForeColor = this.FolderExistColor;
                            missingFolderCount++;
                        }
                        else
                        {
                            node.Cells[column].Appearance.ForeColor = this.defaultColor;
                        }
                    }
                    this.CheckForMultiLingualFiles(path, node, ref multiLingualCount, column);
                }
                // count/2 uses integer division: one pair gives 2/2 = 1, two pairs give 4/2 = 2,
                // and a group of three gives 3/2 = 1. The other counters add one per row, so one
                // pair plus two existing files gives 3.
                this.conflictFilesCount = (((count / 2) + permissionCount) + existingCount) + multiLingualCount + missingFolderCount;
                // Any non-zero counter sends control to the else branch.
                if (((count == 0) && ((permissionCount == 0) && (existingCount == 0))) && ((multiLingualCount == 0) && (missingFolderCount == 0)))
                {
                    // The button changes apply only while the tab at index 1 is showing. The
                    // warning and the conflict column are updated on every tab.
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
                    // Next stays disabled while conflicts remain, so processing cannot start, and
                    // ConflictButton offers a view filtered to the conflicts.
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
                // An empty tree leaves nothing to process, so Next is disabled whichever tab is
                // showing.
                this.nextBtn.Enabled = false;
                this.ShowWarningMessage(false);
                this._colConflict.Visible = false;
                this.ConflictButton.Visible = false;
            }
        }

        /// <summary>
        /// Detects output paths that are not pure ASCII. Each char below U+0080 encodes to one
        /// UTF-8 byte, so the byte count equals the string length only for pure ASCII. For "C:\é.x"
        /// (6 chars), é takes two bytes, giving 7, so the row is flagged. An ASCII path leaves the
        /// colour and the counter unchanged.
        /// </summary>
        private void CheckForMultiLingualFiles(string outputPath, UltraTreeNode Node, ref int MultiLingualCount, UltraTreeNodeColumn nodeColumn)
        {
            if (Encoding.UTF8.GetBytes(outputPath).Length != outputPath.Length)
            {
                object cellValue = Node.GetCellValue(this._colName);
                if ((cellValue.ToString() == "Checked") || ((cellValue.ToString().ToLower() == "true") || (cellValue.ToString() == "1")))
                {
                    Node.Cells[nodeColumn].Appearance.ForeColor = this.multilingualColor;
                    // The counter is passed by ref, so PredictConflict's local total grows across
                    // calls.
                    MultiLingualCount++;
                }
                else
                {
                    Node.Cells[nodeColumn].Appearance.ForeColor = this.defaultColor;
                }
            }
        }
        
        private void ShowWarningMessage(bool showMessage)
        {
            if (this.batchTabControl.SelectedTab.Index == 1)
            {
                this.warningLabel.Visible = showMessage;
                this.warningLabel.Text = string.Empty;
                this.warningLabel.Visible = showMessage;
                // With showMessage false the format stays empty, and string.Format of an empty
                // format gives an empty label. With true and a conflictFilesCount of 3, the label
                // reads "There are '3' conflict(s) ...". conflictFilesCount is set by
                // PredictConflict, so it must run before this is called with true.
                string format = string.Empty;
                if (showMessage)
                {
                    format = "There are '{0}' conflict(s) to resolved. Click '?' button to read the conflict.";
                }
                this.warningLabel.Text = string.Format(format, this.conflictFilesCount);
            }
            else
            {
                // On any other tab the label is hidden and cleared, whatever showMessage says.
                this.warningLabel.Visible = false;
                this.warningLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// Returns false only when no input option is selected, after showing an error. Otherwise
        /// it saves settings, calls ProcessBatchTranslation and returns true.
        /// </summary>
        private bool OnStartClick()
        {
            // The Manufmodel subtype skips this check, so it can start with all three boxes
            // unchecked.
            if ((((this.subtype != CADDOCSUBTYPE.Manufmodel) && !this.drarinixSolidCheckBox.Checked) && !this.drarinixSheetCheckBox.Checked) && !this.drarinixWireframeCheckBox.Checked)
            {
                string message = "Atleast one batch conversion input option should be selected to start batch processing.";
                GeneralUI.ActivateErrorMsgWnd(null, "Batch Translation", "Options not selected", message);
                return false;
            }
            // The process manager is given this form before settings are saved and processing
            // begins.
            this.m_ProcessManager.m_Form = this;
            this.SaveValues();
            // successCount is reset so the count for this run starts at zero.
            this.successCount = 0;
            FILEINFO fileInfoFromFileType = FileDialogs.GetFileInfoFromFileType(this.selectedInputType);
            bool isTessellatedConsumer = false;
            bool quickViewMode = FileDialogs.GetQuickViewMode(this.selectedInputType);
            // The flag can be set true only when outputDocSubtype is the string "3". Any other
            // subtype passes false.
            if (this.outputDocSubtype == "3")
            {
                // A positive curve or surface tolerance wins over both later tests and keeps the
                // flag false: CurveTol 0 with SurfaceTol 0.1 gives false even for a Manufmodel
                // input. With both at zero or below, a Manufmodel input type or quick-view mode
                // sets it true.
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

        /// <summary>
        /// Always returns true. Nothing here catches failures from the methods it calls.
        /// </summary>
        public bool SaveValues()
        {
            this.SaveBatchSettings();
            // The core count is copied only when multi-file processing is available, and
            // BatchSettings.SaveBatchXmlFile runs after it, last of all.
            if (this.IsMultiFileProcessingAvailable())
            {
                GeneralSettings.CommonSettings.NoofCoresUsed = this.m_ProcessManager.MaximumThreadsAllowed;
            }
            BatchSettings.SaveBatchXmlFile();
            return true;
        }
        
        /// <summary>
        /// The array holds, in order, the application name, version and build date read from
        /// MainApplication.
        /// </summary>
        private DraveTia.CInteropMgr CreateInteropMgrObject()
        {
            return new DraveTia.CInteropMgr(new string[] { base.MainApplication.GetApplicationName(), base.MainApplication.GetApplicationVersion(), base.MainApplication.GetApplicationBuildDate() });
        }
    }
}
