/*
 * Maintains the batch conversion screen: a folder tree of input files with tri-state check boxes,
 * an output-type tree, and a numbered process list of the checked files with per-row progress and
 * status. Checking or removing tree nodes flows through SetCheckState, ManupulateProcessItem and
 * RemoveTreeNode into AddProcessItem and DeleteProcessItem, which keep the list keyed by file path
 * and its row numbers in sequence. Output paths live in tree cells, in _colValue or _colOutput
 * depending on outputFolderOption. They are rebuilt by SetSpecifiedOutputType,
 * SetSpecifiedOutputDir and ChangeChildNodeDir through GetModifiedOutputPath. Several of these
 * steps end with PredictConflict.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DRARINIX.LorlaLio;
using DRARINIX.DraveTia;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace DRARINIX.CADDocuments {
	public partial class Batch : DocumentBase, IDocument, ICCEProgressDialog, IUIElementCreationFilter {
		#region Methods
		/// <summary>
		/// Finds the first ExtentionFilters/Filter entry whose Name equals inputType and rebuilds
		/// the output-type tree from the formats supported for its DOCTYPE and DOCSUBTYPE. If no
		/// entry matches, or the match has no FILETYPE node, the method returns after clearing the
		/// tree, and m_InputFileType and the input options stay as they were.
		/// </summary>
		private void PopulateOutputFileTypeList(string inputType, bool checkDefault) {
			this.outputFileTypeTree.Nodes.Clear();

			XmlDocument xmldoc = FileDialogs.ExtXmlDocument;

			XmlNodeList typeNodes = xmldoc.SelectNodes(@"ExtentionFilters/Filter");
			XmlNode fileTypeNode = null;
			for (int x = 0; x < typeNodes.Count; x++) {
				XmlNode NameNode = typeNodes[x].SelectSingleNode(@"Name");
				XmlNode DocTypeNode = typeNodes[x].SelectSingleNode(@"DOCTYPE");
				XmlNode SubTypeNode = typeNodes[x].SelectSingleNode(@"DOCSUBTYPE");
				if (inputType == NameNode.InnerText) {
					XmlNodeList ChildNodes = typeNodes[x].SelectNodes(@"Extension");
					// Builds a dialog filter in "Name|patterns" form; for a Name "X" with
					// extensions STP and STEP the loop yields "X|*.STP;*.STEP", while InputExt
					// gets the lowercased "*.stp" and "*.step".
					this.SourceFileExtFilter = NameNode.InnerText + "|";
					this.InputExt.Clear();
					for (int y = 0; y < ChildNodes.Count; y++) {
						this.InputExt.Add("*." + ChildNodes[y].InnerText.ToLower());
						this.SourceFileExtFilter = this.SourceFileExtFilter + "*." + ChildNodes[y].InnerText;
						// A separator is added after every pattern except the last, so no trailing
						// ";" is produced.
						if (y != ChildNodes.Count - 1) {
							this.SourceFileExtFilter += ";";
						}
					}
					fileTypeNode = typeNodes[x].SelectSingleNode(@"FILETYPE");
					if (fileTypeNode != null) {
						this.SetInputOptions(fileTypeNode.InnerText);
					}

					short docType = Convert.ToInt16(DocTypeNode.InnerText);
					this.subtype = (CADDOCSUBTYPE)Convert.ToInt32(SubTypeNode.InnerText);

					ArrayList FilterList = FileDialogs.GetSupportedFilterList(docType, subtype, FILEDIALOGOPTION.NONE);

					for (int index = 0; index < FilterList.Count; index++) {
						string itemFilter = FilterList[index].ToString();
						// These two formats are never offered as batch outputs.
						if (itemFilter != "EnSuite CAD Files (*.ES3D)" && itemFilter != "Point Cloud Files (*.xyz)") {
							string itemText = FilterList[index].ToString();
							// Filter text serves as both key and label, so the key lookup keeps a
							// format listed twice from appearing as two nodes.
							if (this.outputFileTypeTree.GetNodeByKey(itemText) == null) {
								UltraTreeNode tempNode = new UltraTreeNode(itemText, itemText);
								if (itemText == this.selectedOutputType) {
									tempNode.CheckedState = CheckState.Checked;
								} else {
									tempNode.CheckedState = CheckState.Unchecked;
								}
								this.outputFileTypeTree.Nodes.Add(tempNode);
							}
						}
					}
					// A previously selected output type that the new input type does not offer is
					// cleared rather than kept.
					if ((this.selectedOutputType != null) && (this.outputFileTypeTree.GetNodeByKey(this.selectedOutputType) == null)) {
						this.OutputFileType = null;
					}
					// Only the first matching filter entry is used.
					break;
				}
			}
			if (fileTypeNode == null) {
				return;
			}

			m_InputFileType = fileTypeNode.InnerText;
			this.SetInputOption(LoadSettings.m_LoadSettings.loadCADSettings.Solids, LoadSettings.m_LoadSettings.loadCADSettings.Sheets, LoadSettings.m_LoadSettings.loadCADSettings.Wireframe, LoadSettings.m_LoadSettings.loadCADSettings.Points, LoadSettings.m_LoadSettings.loadCADSettings.ProcessHiddenEntities);
		}

		/// <summary>
		/// A folder node that has children contributes each child; a node without children is
		/// itself treated as a file, since its key is a file path.
		/// </summary>
		private void PopulateProcessList(UltraTreeNode node) {
			if (node.HasVisibleNodes) {
				foreach (UltraTreeNode childNode in node.Nodes) {
					this.AddProcessItem(childNode);
				}
			} else {
				this.AddProcessItem(node);
			}
		}

		/// <summary>
		/// Disabled nodes are ignored. Checked adds the node's files to the process list, and any
		/// other state, including Indeterminate, removes them.
		/// </summary>
		private void ManupulateProcessItem(UltraTreeNode node, CheckState editorCheckState) {
			if (node != null && node.Enabled) {
				if (node.HasVisibleNodes) {
					foreach (UltraTreeNode childNode in node.Nodes) {
						if (editorCheckState == CheckState.Checked) {
							this.AddProcessItem(childNode);
						} else {
							this.DeleteProcessItem(childNode);
						}
					}
				} else {
					if (editorCheckState == CheckState.Checked) {
						this.AddProcessItem(node);
					} else {
						this.DeleteProcessItem(node);
					}
				}
			}
		}

		private void AddProcessItem(UltraTreeNode node) {
			string filePath = node.Key;
			this.AddProcessItem(filePath);
		}

		/// <summary>
		/// Files that no longer exist on disk, and paths already in the list, are skipped. The path
		/// is the item key, which makes each file appear at most once.
		/// </summary>
		private void AddProcessItem(string filePath) {
			if (!File.Exists(filePath)) {
				return;
			}

			if (this.processListView.Items.ContainsKey(filePath)) {
				return;
			}
			// The item text is the running row number. After ClearProcessItems the first row is
			// "1".
			this.processListView.Items.Add(filePath, processListCount.ToString(), -1);

			ListViewItem item = this.processListView.Items[filePath];

			// Sub-item layout relied on elsewhere: 1 is the path, 2 the size, 3 the
			// progress/status cell read by SetProcess and SetProcessStatus, and 4 the
			// "Awaiting..." text.
			item.SubItems.Add(filePath);
			FileInfo fInfo = new FileInfo(filePath);
			// Integer division rounds down, so 1500 bytes shows as "1 KB" and any file under 1024
			// bytes shows as "0 KB".
			string fileSize = (fInfo.Length / 1024).ToString() + " KB";
			item.SubItems.Add(fileSize);
			DRARINIXControlListViewSubItem subItem = new DRARINIXControlListViewSubItem();
			subItem.ForeColor = Color.Green;
			item.SubItems.Add(subItem);

			item.SubItems.Add("Awaiting...");
			// Without this, the sub-items would take the item's style and the green and red
			// colours of the status cell would not show.
			item.UseItemStyleForSubItems = false;

			processListCount++;
		}

		/// <summary>
		/// Renumbers before removing. Each row from the deleted one onward gets its zero-based
		/// index as text, which is the number it will have once the rows below shift up. Deleting
		/// the middle of rows 1, 2, 3 leaves rows numbered 1 and 2.
		/// </summary>
		private void DeleteProcessItem(UltraTreeNode node) {
			int count = this.processListView.Items.Count;
			int index = this.processListView.Items.IndexOfKey(node.Key);
			if (index < 0) {
				return;
			}

			for (int i = index; i < count; i++) {
				this.processListView.Items[i].SubItems[0].Text = i.ToString();
			}
			this.processListView.Items[index].Remove();
			processListCount--;
		}

		/// <summary>
		/// For a folder, its files leave the process list and then the folder node is removed. For
		/// a file, it leaves the list; if it was its folder's only child the whole folder goes,
		/// otherwise the folder's tri-state is recomputed from the remaining children.
		/// </summary>
		private void RemoveTreeNode(UltraTreeNode node) {
			if (node != null) {
				this.foldersTreeView.ActiveNode = node;
				if (node.HasVisibleNodes) {
					foreach (UltraTreeNode childNode in node.Nodes) {
						this.DeleteProcessItem(childNode);
					}
					node.Remove();
				} else {
					this.DeleteProcessItem(node);
					UltraTreeNode parent = node.Parent;
					if (parent != null) {
						if (parent.Nodes.Count == 1) {
							parent.Remove();
						} else {
							node.Remove();
							// Passing null for the node means no child is treated as just changed,
							// so every child's state is read from its cell.
							this.SetFolderNodeCheckState(parent, null, CheckState.Checked);
						}
					} else {
						node.Remove();
					}
				}
				this.PredictConflict();
			}
		}
		#endregion

		#region Creating and modifing controls
		/// <summary>
		/// Creates one progress bar on first use and returns that same instance afterwards, so
		/// AddProcessItem(ListViewItem) moves a single shared bar from row to row.
		/// </summary>
		private UltraProgressBar GetProgressBar() {
			if (this.m_Progressbar == null) {
				this.m_Progressbar = new UltraProgressBar();
				Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
				appearance1.BackColor = Color.White;
				appearance1.BorderColor = Color.White;
				appearance1.FontData.BoldAsString = "True";
				this.m_Progressbar.Appearance = appearance1;
				this.m_Progressbar.BorderStyle = UIElementBorderStyle.Solid;
				Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
				appearance2.BackColor = Color.SteelBlue;
				appearance2.BackColor2 = Color.LightBlue;
				appearance2.ForeColor = Color.Snow;
				appearance2.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
				this.m_Progressbar.FillAppearance = appearance2;
				this.m_Progressbar.Location = new Point(25, 59);
				this.m_Progressbar.Size = new Size(226, 23);
				this.m_Progressbar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
				this.m_Progressbar.Text = "[Formatted]";
				this.m_Progressbar.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
				this.m_Progressbar.Value = 0;
			}
			return this.m_Progressbar;
		}

		/// <summary>
		/// Unlike GetProgressBar, this builds a new bar on every call and does not touch the cached
		/// one.
		/// </summary>
		public UltraProgressBar GetIndividualProgressBar() {
			UltraProgressBar m_Progressbar = null;
			m_Progressbar = new UltraProgressBar();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			appearance1.BackColor = Color.White;
			appearance1.BorderColor = Color.WhiteSmoke;
			m_Progressbar.Appearance = appearance1;
			m_Progressbar.BorderStyle = UIElementBorderStyle.Solid;
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			appearance2.BackColor = Color.SteelBlue;
			appearance2.BackColor2 = Color.LightBlue;
			appearance2.ForeColor = Color.Snow;
			appearance2.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			m_Progressbar.FillAppearance = appearance2;
			m_Progressbar.Location = new Point(25, 59);
			m_Progressbar.Size = new Size(226, 23);
			m_Progressbar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
			m_Progressbar.Text = "[Formatted]";
			m_Progressbar.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			m_Progressbar.Value = 0;
			return m_Progressbar;
		}

		/// <summary>
		/// Attaches the shared progress bar to the row's status cell (sub-item 3), selects the row
		/// and repaints the list so the bar appears before work starts.
		/// </summary>
		private ListViewItem AddProcessItem(ListViewItem item) {
			DRARINIXControlListViewSubItem ListSubItem = (DRARINIXControlListViewSubItem)item.SubItems[3];
			UltraProgressBar Progressbar = this.GetProgressBar();
			this.processListView.AddControlToSubItem(Progressbar, ListSubItem);
			item.Selected = true;
			this.processListView.Refresh(); // refresh 
			return item;
		}

		/// <summary>
		/// Updates the row's bar only when the whole-number percentage changes. With a total of
		/// 200, moving from 2 to 3 stays at 1% and is skipped, while 4 shows 2% and is applied. A
		/// total of zero does nothing. A current value above the total leaves the bar as it is, but
		/// the message call still runs.
		/// </summary>
		private void SetProcess(ListViewItem item, int currentValue, int totalValue) {
			DRARINIXControlListViewSubItem ListSubItem = (DRARINIXControlListViewSubItem)item.SubItems[3];
			if (ListSubItem != null) {
				UltraProgressBar Progressbar = (UltraProgressBar)ListSubItem.GetControl;
				if (Progressbar != null) {
					if (totalValue != 0) {
						if (Progressbar.Maximum != totalValue) {
							Progressbar.Maximum = totalValue;
						}
						if (currentValue <= totalValue) {
							int shownPercent = Progressbar.Value * 100 / totalValue;
							int newPercent = currentValue * 100 / totalValue;
							if (shownPercent != newPercent) {
								Progressbar.Value = currentValue;
							}
						}
						int[] messageIDs = new int[] { 
							15, // WM_PAINT
							161, // WM_NCLBUTTONDOWN
							274 // WM_SYSCOMMAND
                        };
						// The listed message IDs are passed to the utility along with the MDI
						// parent's window handle.
						DRARINIXUtilities.FilterMessage(this.MdiParent.Handle, messageIDs);
					}
				}
			}
		}

		/// <summary>
		/// Detaches the progress bar from the row and shows the outcome as text. Failures turn the
		/// text red, and successCount counts only successes.
		/// </summary>
		public void SetProcessStatus(ListViewItem item, bool status) {
			DRARINIXControlListViewSubItem SubItem = (DRARINIXControlListViewSubItem)item.SubItems[3];
			if (SubItem != null) {
				this.processListView.RemoveControlFromSubItem((DRARINIXControlListViewSubItem)item.SubItems[3]);
				if (status == true) {
					this.successCount++;
					SubItem.Text = "Success";
				} else {
					SubItem.Text = "Failed";
					SubItem.ForeColor = Color.Red;
				}
			}
		}

		private void ClearProcessItems() {
			this.processListView.Items.Clear();
			// Row numbering restarts at 1.
			processListCount = 1;
		}

		/// <summary>
		/// Resets the whole batch: the folder tree, the process list and fileSet are all emptied.
		/// </summary>
		private void ClearTreeNodes() {
			this.foldersTreeView.Nodes.Clear();
			this.ClearProcessItems();
			this.fileSet.Clear();
		}

		/// <summary>
		/// Copies each file's key and its output path into fileSet. The path comes from _colValue
		/// when the first output-folder option is selected and from _colOutput otherwise. Folder
		/// nodes with children contribute only their files, and childless root nodes contribute
		/// themselves.
		/// </summary>
		private void PopulateFileSet() {
			if (this.foldersTreeView.Nodes.Count > 0) {
				UltraTreeNodeColumn nodeColumn;
				if (this.outputFolderOption.CheckedIndex == 0) {
					nodeColumn = this._colValue;
				} else {
					nodeColumn = this._colOutput;
				}

				foreach (UltraTreeNode folderNode in this.foldersTreeView.Nodes) {
					if (folderNode.HasVisibleNodes) {
						foreach (UltraTreeNode fileNode in folderNode.Nodes) {
							string key = fileNode.Key;
							string columnValue = fileNode.GetCellValue(nodeColumn).ToString();
							this.fileSet.Add(key, columnValue);
						}
					} else {
						string key = folderNode.Key;
						string columnValue = folderNode.GetCellValue(nodeColumn).ToString();
						this.fileSet.Add(key, columnValue);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the menu on each call. "Remove" appears only when a node was hit, and it is
		/// enabled to match that node. "Clear All" is always present and enabled, and its Tag may
		/// be null; both items share menuItem_Click.
		/// </summary>
		private void PopulateTreeViewContextMenu(UltraTreeNode node) {
			this.contextMenu1.MenuItems.Clear();
			if (node != null) {
				IGMenuItem menuItem1 = new IGMenuItem("Remove", new EventHandler(this.menuItem_Click));
				menuItem1.Tag = node;
				menuItem1.Enabled = node.Enabled;
				menuItem1.Image = 3;
				this.contextMenu1.MenuItems.Add(menuItem1);
				this.contextMenu1.MenuItems.Add("-");
			}

			IGMenuItem menuItem = new IGMenuItem("Clear All", new EventHandler(this.menuItem_Click));
			menuItem.Tag = node;
			menuItem.Enabled = true;
			this.contextMenu1.MenuItems.Add(menuItem);
		}

		/// <summary>
		/// Applies a check from the editor to the tree and then to the process list. Checked maps
		/// to Checked and any other state maps to Unchecked, so Indeterminate clears. A folder
		/// pushes the state to every child. A file either updates its enabled parent's tri-state
		/// or, with no such parent, sets only its own cell.
		/// </summary>
		private void SetCheckState(UltraTreeNode node, CheckState editorCheckState) {
			if (node != null && node.Enabled) {
				CheckEditor checkEditor;
				if (node.HasVisibleNodes) {
					foreach (UltraTreeNode childNode in node.Nodes) {
						checkEditor = childNode.Cells[this._colName].Editor as CheckEditor;
						// The handler is detached around the programmatic SetCellValue so the
						// change does not re-enter checkEditor_AfterCheckStateChanged; the same
						// pattern appears wherever a cell is set below.
						checkEditor.AfterCheckStateChanged -= new CheckEditor.AfterCheckStateChangedHandler(this.checkEditor_AfterCheckStateChanged);
						CheckState nodeCheckState = (CheckState)((editorCheckState == CheckState.Checked) ? 1 : 0);
						childNode.SetCellValue(this._colName, nodeCheckState);
						checkEditor.AfterCheckStateChanged += new CheckEditor.AfterCheckStateChangedHandler(this.checkEditor_AfterCheckStateChanged);
					}
				} else {
					UltraTreeNode parent = node.Parent;
					if (parent != null && parent.Enabled) {
						this.SetFolderNodeCheckState(parent, node, editorCheckState);
					} else {
						checkEditor = node.Cells[this._colName].Editor as CheckEditor;
						checkEditor.AfterCheckStateChanged -= new CheckEditor.AfterCheckStateChangedHandler(this.checkEditor_AfterCheckStateChanged);
						CheckState nodeCheckState = (CheckState)((editorCheckState == CheckState.Checked) ? 1 : 0);
						node.SetCellValue(this._colName, nodeCheckState);
						checkEditor.AfterCheckStateChanged += new CheckEditor.AfterCheckStateChangedHandler(this.checkEditor_AfterCheckStateChanged);
					}
				}
				this.PredictConflict();
				// Runs after the tree cells are updated, so conflict prediction and the process
				// list both see the new state.
				this.ManupulateProcessItem(node, editorCheckState);
			}
		}

		/// <summary>
		/// Recomputes a folder's tri-state from its children. The changed child, if any, uses the
		/// incoming state and is written back, and the others are read from their cells. Cell
		/// values may appear as a CheckState name, a boolean or 0/1, so all three spellings are
		/// accepted.
		/// </summary>
		private void SetFolderNodeCheckState(UltraTreeNode parentNode, UltraTreeNode node, CheckState editorCheckState) {
			int sum = parentNode.Nodes.Count;
			int checkedCountNode = 0;
			int uncheckedCountNode = 0;
			object nodeCheckValue;
			foreach (UltraTreeNode childNode in parentNode.Nodes) {
				if ((object)childNode == node) {
					CheckState nodeCheckState = (CheckState)((editorCheckState == CheckState.Checked) ? 1 : 0);
					if (nodeCheckState == CheckState.Checked) {
						checkedCountNode = checkedCountNode + 1;
					} else if (nodeCheckState == CheckState.Unchecked) {
						uncheckedCountNode = uncheckedCountNode + 1;
					}
					CheckEditor checkEditor = childNode.Cells[this._colName].Editor as CheckEditor;
					checkEditor.AfterCheckStateChanged -= new CheckEditor.AfterCheckStateChangedHandler(this.checkEditor_AfterCheckStateChanged);
					childNode.SetCellValue(this._colName, nodeCheckState);
					checkEditor.AfterCheckStateChanged += new CheckEditor.AfterCheckStateChangedHandler(this.checkEditor_AfterCheckStateChanged);
				} else {
					nodeCheckValue = childNode.GetCellValue(this._colName);
					if (nodeCheckValue.ToString() == "Checked" || nodeCheckValue.ToString().ToLower() == "true" || nodeCheckValue.ToString() == "1") {
						checkedCountNode = checkedCountNode + 1;
					} else if (nodeCheckValue.ToString() == "Unchecked" || nodeCheckValue.ToString().ToLower() == "false" || nodeCheckValue.ToString() == "0") {
						uncheckedCountNode = uncheckedCountNode + 1;
					}
				}
			}

			CheckEditor parentEditor = parentNode.Cells[this._colName].Editor as CheckEditor;
			parentEditor.AfterCheckStateChanged -= new CheckEditor.AfterCheckStateChangedHandler(this.checkEditor_AfterCheckStateChanged);
			// Unchecked is tested first. With 3 children, 2 checked and 1 unchecked gives
			// Indeterminate. An empty folder (sum 0) counts as Unchecked, and values matching
			// neither spelling push the result towards Indeterminate.
			if (uncheckedCountNode == sum) {
				parentNode.SetCellValue(this._colName, CheckState.Unchecked);
			} else if (checkedCountNode == sum) {
				parentNode.SetCellValue(this._colName, CheckState.Checked);
			} else {
				parentNode.SetCellValue(this._colName, CheckState.Indeterminate);
			}
			parentEditor.AfterCheckStateChanged += new CheckEditor.AfterCheckStateChangedHandler(this.checkEditor_AfterCheckStateChanged);
		}

		/// <summary>
		/// After the output type changes, recomputes the extension of every output path already
		/// assigned in the active column. Cells still holding notYetString are left alone.
		/// </summary>
		private void SetSpecifiedOutputType() {
			int count = this.foldersTreeView.Nodes.Count;
			if (count > 0) {
				UltraTreeNodeColumn nodeColumn;
				if (this.outputFolderOption.CheckedIndex == 0) {
					nodeColumn = this._colValue;
				} else {
					nodeColumn = this._colOutput;
				}
				foreach (UltraTreeNode folderNode in this.foldersTreeView.Nodes) {
					if (folderNode.HasVisibleNodes) {
						foreach (UltraTreeNode fileNode in folderNode.Nodes) {
							object cellValue = fileNode.GetCellValue(nodeColumn);
							if (cellValue.ToString() != this.notYetString) {
								string modifiedOutputPath = this.GetModifiedOutputPath(fileNode.Key, cellValue.ToString());
								fileNode.SetCellValue(nodeColumn, modifiedOutputPath);
							}
						}
						object folderCellValue = folderNode.GetCellValue(nodeColumn);
						if (folderCellValue.ToString() != this.notYetString) {
							// The folder's value is written back as it is, without an extension
							// change.
							folderNode.SetCellValue(nodeColumn, folderCellValue);
						}
					} else {
						object folderCellValue = folderNode.GetCellValue(nodeColumn);
						if (folderCellValue.ToString() != this.notYetString) {
							string modifiedOutputPath = this.GetModifiedOutputPath(folderNode.Key, folderCellValue.ToString());
							folderNode.SetCellValue(nodeColumn, modifiedOutputPath);
						}
					}
				}
				this.PredictConflict();
				// Conflicts are predicted first, then ShowHideConflictFiles is called with false.
				this.ShowHideConflictFiles(false);
			}
		}

		/// <summary>
		/// Builds the output path from the directory of outputFilePath, the name returned by
		/// FileDialogs.GetDefaultSaveFileName and the current output extension. CATIA V5 and
		/// SolidWorks outputs use AssemblyExt instead when the input is an assembly.
		/// </summary>
		private string GetModifiedOutputPath(string inputFilePath, string outputFilePath) {
			string fileName = FileDialogs.GetDefaultSaveFileName(outputFilePath);
			string outputExtention = this.OutputExt;
			switch (this.m_FileTypeEnum) {
				case OUTPUTFILETYPE.CATIAV5:
				case OUTPUTFILETYPE.SOLIDWORKS:
					if (this.IsAssembly(inputFilePath)) {
						outputExtention = this.AssemblyExt;
					}
					break;
				default:
					break;
			}
			fileName = fileName + "." + outputExtention;

			FileInfo fileInfo = new FileInfo(outputFilePath);
			string directoryName = fileInfo.DirectoryName;

			string outputPath = null;
			// DirectoryName of a root path such as "C:\a.stp" is "C:\", which already ends with a
			// separator, so a second one is not added.
			if (directoryName.EndsWith(@"\")) {
				outputPath = directoryName + fileName;
			} else {
				outputPath = directoryName + @"\" + fileName;
			}
			return outputPath;
		}

		/// <summary>
		/// Extensions are compared in lowercase.
		/// </summary>
		private bool IsAssembly(string filePath) {
			string ext;
			switch (ext = Path.GetExtension(filePath).ToLower()) {
				case ".asm":
				case ".catproduct":
				case ".sldasm":
				case ".session":
				case ".xas":
					return true;
			}
			// Pro/ENGINEER files carry a version suffix, as in "gear.asm.3", where GetExtension
			// returns ".3", so the name is searched for ".asm." instead.
			if (this.m_InputFileType == "ProENGINEER") {
				if (filePath.ToLower().Contains(".asm.")) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Moves every output path into one directory, always through _colOutput whatever
		/// outputFolderOption is. Folder nodes with children also get the directory in their own
		/// cell.
		/// </summary>
		private void SetSpecifiedOutputDir(string directory) {
			int count = this.foldersTreeView.Nodes.Count;
			if (count > 0) {
				foreach (UltraTreeNode folderNode in this.foldersTreeView.Nodes) {
					if (folderNode.HasVisibleNodes) {
						folderNode.SetCellValue(this._colOutput, directory);
						foreach (UltraTreeNode fileNode in folderNode.Nodes) {
							this.SetOutputDir(fileNode, directory);
						}
					} else {
						this.SetOutputDir(folderNode, directory);
					}
				}
				this.PredictConflict();
			}
		}

		/// <summary>
		/// Keeps the file name and replaces the directory, then reapplies the current output
		/// extension. A cell still holding notYetString takes its name from the input path. For
		/// example, input "C:\in\a.prt" with directory "D:\out" becomes "D:\out\a" plus the output
		/// extension, provided GetDefaultSaveFileName returns the name without its extension.
		/// </summary>
		private void SetOutputDir(UltraTreeNode node, string directory) {
			string columnValue = node.GetCellValue(this._colOutput).ToString();
			if (columnValue == this.notYetString) {
				string filePath = node.Key;
				string fileName = Path.GetFileName(filePath);
				string newPath = Path.Combine(directory, fileName);
				newPath = this.GetModifiedOutputPath(node.Key, newPath);
				node.SetCellValue(this._colOutput, newPath);
			} else {
				string fileName = Path.GetFileName(columnValue);
				string newPath = Path.Combine(directory, fileName);
				newPath = this.GetModifiedOutputPath(node.Key, newPath);
				node.SetCellValue(this._colOutput, newPath);
			}
		}

		/// <summary>
		/// Same rewrite as SetOutputDir but limited to one folder's children, and it writes to the
		/// column chosen by outputFolderOption. It does not touch the parent's own cell or call
		/// PredictConflict.
		/// </summary>
		private void ChangeChildNodeDir(UltraTreeNode parentNode, string directory) {
			int count = parentNode.Nodes.Count;
			if (count > 0) {
				UltraTreeNodeColumn nodeColumn;
				if (this.outputFolderOption.CheckedIndex == 0) {
					nodeColumn = this._colValue;
				} else {
					nodeColumn = this._colOutput;
				}
				foreach (UltraTreeNode childNode in parentNode.Nodes) {
					string columnValue = childNode.GetCellValue(nodeColumn).ToString();
					if (columnValue == this.notYetString) {
						string filePath = childNode.Key;
						string fileName = Path.GetFileName(filePath);
						string newPath = Path.Combine(directory, fileName);
						newPath = this.GetModifiedOutputPath(childNode.Key, newPath);
						childNode.SetCellValue(nodeColumn, newPath);
					} else {
						string fileName = Path.GetFileName(columnValue);
						string newPath = Path.Combine(directory, fileName);
						newPath = this.GetModifiedOutputPath(childNode.Key, newPath);
						childNode.SetCellValue(nodeColumn, newPath);
					}
				}
			}
		}
		#endregion
	}
}
