/*
 * Keeps CAD load options in step between a shared static settings object and a wizard page, and
 * edits the search folder list through a modal popup. The search folders live as one string in a
 * read-only editor, each path ending in ';'. That string is the only store between popup openings.
 * The Edit button rebuilds the popup's list from it, with one row per folder and a last row
 * holding the add button. Adding or deleting a folder edits the string and the list together, and
 * refreshes the editor's tooltip.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DRARINIX.LorlaLio;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using System.ComponentModel;
using System.Resources;
using DRARINIX.EnSuiteUIUtility;


namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// This is the settings page for loading models. It copies values between the static shared
    /// settings object and the controls: LoadLoadSettings fills the controls, and SaveValues writes
    /// them back and persists them to XML.
    /// </summary>
    public class LoadSettingsUI : DRARINIXWizard, ISettingsUI
    {

        #region Private Memeber
        /// <summary>
        /// Picks which branch CreateButton takes. ListViewOKButton falls to the default case and
        /// gets a plain button with no image or handler.
        /// </summary>
        enum ControlOption { 
            AddNewFolder = 0,
            DeleteExistingFolder = 1,
            ListViewOKButton = 2
        }
        /// <summary>
        /// Holds only the most recent popup built by GetFormWithListView. Its only use is to close
        /// that popup from the OK handler. It stays null until the Edit button is first clicked.
        /// </summary>
        private Form m_SearchFoldersPOpupForm = null;
        #endregion
        
        #region Constructor
        /// <summary>
        /// Unlike the other constructor, this one never hides the PMI item.
        /// </summary>
        public LoadSettingsUI()
            : base()
        {
            InitializeComponent();
        }
        public LoadSettingsUI(string strProductName)
            : base()
        {
            InitializeComponent();
            // The "EnSuite-View" product hides the PMI option. The item stays in the list, so its
            // stored value is still read and written back.
            if (strProductName == "EnSuite-View")
            {
                ProcessOptionsListView.Items["PMI"].Visible = false;
            }
        }
        #endregion
        
        #region ISettingsUI Members
        /// <summary>
        /// Logging is stored as an int, where 1 means on and any other value means off. Display
        /// quality is stored as the radio item index: 0 is Coarse, 1 is Medium and 2 is Fine.
        /// </summary>
        public void LoadLoadSettings()
        {
            // Every key in the process list is set from the shared object before the other
            // controls, so a reload overwrites any unsaved ticks.
            LoadProcessOptions();
            IgsExpsewingoptChkBox.Checked = LoadSettings.m_LoadSettings.SewTrimmedSurfacesAsSolid.SewTrimSurfacesAsSolid;
            // The stored index is used as is. A value outside 0 to 2 is passed straight to the
            // control.
            drarinixDisplayQualityRadioButton.CheckedIndex = LoadSettings.m_LoadSettings.displayQuality.quality;
            // The popup list is built later from this text, not from the settings object. Whatever
            // is placed here is what the Edit dialog will show.
            SearchFoldersTextEditor.Text = LoadSettings.m_LoadSettings.searchFoldersCollection.searchFolderscombinedPath;
            bool enableLogging = false;
            if (LoadSettings.m_LoadSettings.EnableLogging.enableLogging == 1)
            {
                enableLogging = true;
            }
            drarinixEnbleLogChkBox.Checked = enableLogging;
            // This checkbox is hidden by InitializeComponent, but its value is still loaded here
            // and saved back, so it round-trips unchanged.
            drarinixEmptyPSCheckBox.Checked = LoadSettings.m_LoadSettings.loadCADSettings.EmptyProductStructure;
        }

        /// <summary>
        /// Items are matched by key, not by position. Facets comes before Wireframes in the list,
        /// so reordering the items is harmless, but a renamed key leaves that option untouched.
        /// </summary>
        private void LoadProcessOptions()
        {
            // An item whose key matches none of the eight branches is skipped, and its check box
            // keeps whatever state it had.
            for (int i = 0; i < ProcessOptionsListView.Items.Count; i++)
            {
                UltraListViewItem selectedItem = ProcessOptionsListView.Items[i];
                if (selectedItem.Key == "Solids")
                {
                    if (LoadSettings.m_LoadSettings.loadCADSettings.Solids == true)
                    {
                        selectedItem.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        selectedItem.CheckState = CheckState.Unchecked;
                    }
                }
                else if (selectedItem.Key == "Sheets")
                {
                    if (LoadSettings.m_LoadSettings.loadCADSettings.Sheets == true)
                    {
                        selectedItem.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        selectedItem.CheckState = CheckState.Unchecked;
                    }
                }
                else if (selectedItem.Key == "Wireframes")
                {
                    if (LoadSettings.m_LoadSettings.loadCADSettings.Wireframe == true)
                    {
                        selectedItem.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        selectedItem.CheckState = CheckState.Unchecked;
                    }
                }
                else if (selectedItem.Key == "Facets")
                {
                    if (LoadSettings.m_LoadSettings.loadCADSettings.Facets == true)
                    {
                        selectedItem.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        selectedItem.CheckState = CheckState.Unchecked;
                    }
                }
                else if (selectedItem.Key == "Points")
                {
                    if (LoadSettings.m_LoadSettings.loadCADSettings.Points == true)
                    {
                        selectedItem.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        selectedItem.CheckState = CheckState.Unchecked;
                    }
                }
                else if (selectedItem.Key == "Datums")
                {
                    if (LoadSettings.m_LoadSettings.loadCADSettings.DatumEntities == true)
                    {
                        selectedItem.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        selectedItem.CheckState = CheckState.Unchecked;
                    }
                }
                else if (selectedItem.Key == "PMI")
                {
                    if (LoadSettings.m_LoadSettings.loadCADSettings.ProductManufacturingInformation == true)
                    {
                        selectedItem.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        selectedItem.CheckState = CheckState.Unchecked;
                    }
                }
                else if (selectedItem.Key == "Hidden Geometry")
                {
                    if (LoadSettings.m_LoadSettings.loadCADSettings.ProcessHiddenEntities == true)
                    {
                        selectedItem.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        selectedItem.CheckState = CheckState.Unchecked;
                    }

                }
            }
        }

        /// <summary>
        /// This is the reverse of LoadLoadSettings. Each field written here must have a matching
        /// read there, or a save followed by a reload will lose the value.
        /// </summary>
        private void SaveLoadSettings()
        {
            SaveProcessOptions();
            // Each control value is written straight into the shared object. Nothing is persisted
            // to disk here; SaveValues does that afterwards.
            LoadSettings.m_LoadSettings.SewTrimmedSurfacesAsSolid.SewTrimSurfacesAsSolid = IgsExpsewingoptChkBox.Checked;
            LoadSettings.m_LoadSettings.displayQuality.quality = drarinixDisplayQualityRadioButton.CheckedIndex;
            // The editor text is stored exactly as built by the folder dialog, trailing ';'
            // included, so LoadLoadSettings gets back the same form.
            LoadSettings.m_LoadSettings.searchFoldersCollection.searchFolderscombinedPath = SearchFoldersTextEditor.Text;
            // Logging is written back as 1 or 0, matching the int form that LoadLoadSettings
            // reads.
            int enableLog = drarinixEnbleLogChkBox.Checked ? 1 : 0 ;
            LoadSettings.m_LoadSettings.EnableLogging.enableLogging = enableLog;
            LoadSettings.m_LoadSettings.loadCADSettings.EmptyProductStructure = drarinixEmptyPSCheckBox.Checked;
        }

        /// <summary>
        /// Walks the same keys as LoadProcessOptions and writes each check state into the matching
        /// flag. An unknown key writes nothing.
        /// </summary>
        private void SaveProcessOptions()
        {
            for (int i = 0; i < ProcessOptionsListView.Items.Count; i++)
            {
                UltraListViewItem selectedItem = ProcessOptionsListView.Items[i];
                // Only CheckState.Checked counts as true. An Indeterminate item is saved as false.
                bool optionVal = false;
                if (selectedItem.CheckState == CheckState.Checked)
                {
                    optionVal = true;
                }
                if (selectedItem.Key == "Solids")
                {
                    LoadSettings.m_LoadSettings.loadCADSettings.Solids = optionVal;
                }
                else if (selectedItem.Key == "Sheets")
                {
                    LoadSettings.m_LoadSettings.loadCADSettings.Sheets = optionVal;
                }
                else if (selectedItem.Key == "Wireframes")
                {
                    LoadSettings.m_LoadSettings.loadCADSettings.Wireframe = optionVal;
                }
                else if (selectedItem.Key == "Facets")
                {
                    LoadSettings.m_LoadSettings.loadCADSettings.Facets = optionVal;
                }
                else if (selectedItem.Key == "Points")
                {
                    LoadSettings.m_LoadSettings.loadCADSettings.Points = optionVal;
                }
                else if (selectedItem.Key == "Datums")
                {
                    LoadSettings.m_LoadSettings.loadCADSettings.DatumEntities = optionVal;
                }
                else if (selectedItem.Key == "PMI")
                {
                    LoadSettings.m_LoadSettings.loadCADSettings.ProductManufacturingInformation = optionVal;
                }
                else if (selectedItem.Key == "Hidden Geometry")
                {
                    LoadSettings.m_LoadSettings.loadCADSettings.ProcessHiddenEntities = optionVal;
                }
            }
        }
        /// <summary>
        /// Settings are reloaded before the page is handed out, so it always shows the current
        /// shared values. Only the Load tab page is returned.
        /// </summary>
        public ArrayList GetSettingsPages()
        {
            LoadLoadSettings();
            // The list has one element, the Load tab page holding all of this page's editable
            // controls.
            ArrayList arrayList = new ArrayList();
            arrayList.Add(ultraTabPageControl3);
            return arrayList;
        }

        /// <summary>
        /// The controls are copied into the shared object before writing the file. Reversing the
        /// order would persist the old values.
        /// </summary>
        public bool SaveValues()
        {
            SaveLoadSettings();
            LoadSettings.SaveLoadSettingXmlFile();

            // Returns true whatever was written. An exception thrown by the save call is not
            // caught here and reaches the caller.
            return true;
        }

        /// <summary>
        /// Drops any edits made in the controls by reading the shared object again. The shared
        /// object itself is left as it is.
        /// </summary>
        public void RestoreUISettings()
        {
            LoadLoadSettings();
        }

        #endregion

        #region Private Definitions

        /// <summary>
        /// The editor is single-line, with wrapping and scroll bars off, so long folder lists are
        /// cut off. The tooltip carries the full text instead. It is rebuilt after each change to
        /// the editor text.
        /// </summary>
        private void SetToolTipInfo()
        {
            // Each call builds a fresh tooltip info holding the current text and attaches it to
            // the editor, replacing the previous one.
            drarinixToolTip1.DisplayStyle = ToolTipDisplayStyle.Default;
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            ultraToolTipInfo.ToolTipText = SearchFoldersTextEditor.Text;
            drarinixToolTip1.SetUltraToolTip(SearchFoldersTextEditor, ultraToolTipInfo);
        }

        private string[] GetEditorTextAsStringArray()
        {
            string editorText = SearchFoldersTextEditor.Text;
            // A trailing ';' yields a final empty element, for example "C:\a;C:\b;" gives three
            // parts. Callers skip empty parts.
            string[] dirlist = editorText.Split(new char[] { ';' });

            return dirlist;
        }

        /// <summary>
        /// The performance note is shown only when Fine is selected. Matching is done on the
        /// display text.
        /// </summary>
        private void drarinixDisplayQualityRadioButton_ValueChanged(object sender, EventArgs e)
        {
            // The test is on the item's DisplayText, so it depends on the third radio item being
            // labelled "Fine" in InitializeComponent.
            if (drarinixDisplayQualityRadioButton.CheckedItem.DisplayText == "Fine")
            {
                drarinixLinkLabel4.Visible = true;
            }
            else
            {
                drarinixLinkLabel4.Visible = false;
            }
        }

        /// <summary>
        /// The image indexes follow imageList1: 0 is Remove.png and 1 is Add.png. Only the delete
        /// variant wires its own click handler. The add button's handler is attached by the caller.
        /// </summary>
        private DRARINIXButton CreateButton(ControlOption controlRequired)
        {
            // Both image variants share these settings: no focus rectangle, no outline, and a 12
            // by 12 image.
            DRARINIXButton imageButton = new DRARINIXButton();

            imageButton.ShowFocusRect = false;
            imageButton.ShowOutline = false;
            // Add and delete buttons differ only in image and handler. Any other option gets this
            // 12 by 12 styling and nothing more.
            imageButton.ImageSize = new System.Drawing.Size(12, 12);
            switch (controlRequired)
            {
                case ControlOption.AddNewFolder:
                    imageButton.Appearance.ImageHAlign = HAlign.Center;
                    imageButton.Appearance.ImageVAlign = VAlign.Middle;
                    imageButton.Appearance.Image = imageList1.Images[1];
                    break;
                case ControlOption.DeleteExistingFolder:
                    imageButton.Appearance.ImageHAlign = HAlign.Center;
                    imageButton.Appearance.ImageVAlign = VAlign.Middle;
                    // The handler reads the row to remove from this button's Tag.
                    // AddItemtoListView sets that Tag after this call returns.
                    imageButton.Click += new EventHandler(DeleteButton_Click);
                    imageButton.Appearance.Image = imageList1.Images[0];
                    break;
                default:
                    break;
            }

            return imageButton;
        }

        /// <summary>
        /// The OK button is routed by its control name, so only "OkButton" closes the popup and
        /// refreshes the tooltip.
        /// </summary>
        private void FormOKbutton_Click(object sender, EventArgs e)
        {
            // Only OkButton is wired to this handler in InitializeComponent, so the name test
            // currently matches every call.
            DRARINIXButton clickedButton = sender as DRARINIXButton;
            switch (clickedButton.Name)
            {
                case "OkButton":
                    if (m_SearchFoldersPOpupForm != null)
                    {
                        m_SearchFoldersPOpupForm.Close();
                    }
                    // Folders may have been added or deleted while the popup was open, so the
                    // tooltip is refreshed even when no popup is recorded.
                    SetToolTipInfo();
                    break;
                default:
                    break;
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            DRARINIXButton clickedButton = sender as DRARINIXButton;

            // The button's Tag holds the row it deletes. This is set in AddItemtoListView.
            if ((clickedButton != null) && (clickedButton.Tag != null))
            {
                // The Tag is always the ListViewItem the button was made for, because
                // AddItemtoListView is the only place that tags delete buttons.
                ListViewItem lstViewItemToRemove = (ListViewItem)clickedButton.Tag;
                SearchFoldersPathListView.Items.Remove(lstViewItemToRemove);
                // The image key, not the display text, is used here, because it keeps the ';' that
                // separates entries in the stored path string.
                string searchFolderPath = lstViewItemToRemove.ImageKey;
                // Removes every occurrence of "path;" in the editor text, not just one. A folder
                // whose text ends another entry, such as "B;" inside "AB;", is cut from that entry
                // as well.
                SearchFoldersTextEditor.Text = SearchFoldersTextEditor.Text.Replace(searchFolderPath, string.Empty);
                // The editor text has just changed, so its tooltip is rebuilt to match.
                SetToolTipInfo();
            }
        }

        /// <summary>
        /// Each call builds a new form but reuses the same panel and list view. The field keeps the
        /// latest form so that OK can close it.
        /// </summary>
        private Form GetFormWithListView()
        {
            // Each opening creates a new Form. Earlier popups are only closed, never reused.
            Form popupForm = new System.Windows.Forms.Form();
            m_SearchFoldersPOpupForm = popupForm;
            popupForm.Text = "Add/Remove Folder(s)";
            popupForm.ShowIcon = false;
            popupForm.MaximizeBox = false;
            popupForm.MinimizeBox = false;
            popupForm.ShowInTaskbar = false;
            popupForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            popupForm.StartPosition = FormStartPosition.CenterParent;
            // DPI scaling and grow-and-shrink autosizing size the popup to fit the panel it hosts.
            // No fixed size is set here.
            popupForm.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            popupForm.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            popupForm.AutoSize = true;
            popupForm.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The list is rebuilt from the editor text each time the dialog opens. The panel is
            // shared across openings, so without the clear the rows would pile up.
            SearchFoldersPathListView.Items.Clear();
            // The panel sits at a negative offset on a hidden tab page. It is moved to the origin
            // before being placed into the popup form, which also takes it off that page.
            SearchFoldersBgPanel.Location = new System.Drawing.Point(0, 0);
            // Adding the panel here reparents it. After the first opening it stays in the latest
            // popup, not on the hidden tab page.
            popupForm.Controls.Add(SearchFoldersBgPanel);
            // Existing folders are added first, and then the add row is appended last. This keeps
            // the add row at the bottom, which is the position AddItemtoListView depends on.
            AddBrowseBtnNodeToListView();

            return popupForm;
        }

        /// <summary>
        /// Called only when the editor text is non-empty. It adds one row per ';'-separated part,
        /// and AddItemtoListView skips the empty parts.
        /// </summary>
        private void AddEditorDataToListView()
        {            
            // Returns without adding any rows when the editor text is null or empty.
            if (!string.IsNullOrEmpty(SearchFoldersTextEditor.Text))
            {
                var searchFolders = GetEditorTextAsStringArray();
                foreach (var searchFolder in searchFolders)
                {
                    AddItemtoListView(searchFolder);
                }
            }
        }

        /// <summary>
        /// Adds one folder row with a delete button in its second column. Empty paths are ignored,
        /// which absorbs the blank part after a trailing ';'.
        /// </summary>
        private void AddItemtoListView(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // The item's image key holds the path with its trailing ';'. The delete handler
                // relies on this to cut exactly that entry, separator included, out of the editor
                // text.
                ListViewItem lisvItem = new ListViewItem(path, path + ";");
                // This sub-item is the cell that hosts the delete button. AddControlToSubItem
                // places the button into it after the row is inserted.
                DRARINIXControlListViewSubItem controlListViewSubItem = new DRARINIXControlListViewSubItem();
                lisvItem.SubItems.Add(controlListViewSubItem);
                DRARINIXButton imageButton = this.CreateButton(ControlOption.DeleteExistingFolder);
                imageButton.Tag = lisvItem;
                // Each new folder goes just above the last row, which holds the add button. On the
                // first insert the list is empty and the index is forced to 0 rather than -1.
                // Example: with two folder rows plus the add row, Count is 3 and the item is
                // inserted at 2.
                var insertIndex = SearchFoldersPathListView.Items.Count > 0 ? SearchFoldersPathListView.Items.Count : 1;
                // While the popup is first filled from the editor text, the add row does not exist
                // yet. The first folder goes in at 0 (Count 0 gives index 1, minus 1). The second
                // also goes in at 0 (Count 1 gives 0), above the first. The rows therefore show in
                // reverse of the text order until the add row is appended.
                SearchFoldersPathListView.Items.Insert(insertIndex - 1, lisvItem);
                SearchFoldersPathListView.AddControlToSubItem(imageButton, controlListViewSubItem);
            }
        }

        private void ShowBrowseFolderDlg()
        {
            // The existing entries are split before the dialog opens. The duplicate check runs
            // against this snapshot of the editor text.
            var searchFolders = GetEditorTextAsStringArray();
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.ShowNewFolderButton = true;
            // The dialog result is not checked. Whether a folder is added depends only on
            // SelectedPath.
            folderDialog.ShowDialog();
            bool bAddFolder = true;
            // A cancelled browse dialog is assumed to leave SelectedPath empty, so nothing is
            // added.
            if (!string.IsNullOrEmpty(folderDialog.SelectedPath))
            {
                foreach (var searchFolderPath in searchFolders)
                {
                    // Blank parts, such as the one after the trailing ';', are skipped so they
                    // never match a selection.
                    if (!string.IsNullOrEmpty(searchFolderPath.Trim()))
                    {
                        // The comparison is exact and case-sensitive. The same folder typed with
                        // different casing or a trailing backslash is added a second time.
                        if (searchFolderPath.Trim() == folderDialog.SelectedPath)
                        {
                            bAddFolder = false;
                            // The duplicate is reported in an info window, and the editor text and
                            // list are left unchanged.
                            GeneralUI.ActivateInfoMsgWnd(null, "Search Folders", "Folder already added", "The specified folder is already added to the search folders.");
                            break;
                        }
                    }
                }
                if (bAddFolder)
                {
                    // The editor text always stays a list of paths, each ending in ';'. The split,
                    // the duplicate check and the delete handler all depend on that form.
                    SearchFoldersTextEditor.Text = SearchFoldersTextEditor.Text + folderDialog.SelectedPath + ";";
                    // The list row gets the bare path. AddItemtoListView adds the ';' itself when
                    // it builds the row's image key.
                    AddItemtoListView(folderDialog.SelectedPath);
                }
                // Refreshes the tooltip whenever a folder was chosen, even if it was rejected as a
                // duplicate.
                SetToolTipInfo();
            }
        }

        /// <summary>
        /// An empty editor text gives a list that holds only the add row.
        /// </summary>
        private void AddBrowseBtnNodeToListView()
        {
            // Check if Editor already has any data

            if (SearchFoldersTextEditor.Text.Length > 0)
            {
                // Add data from editor to list first.
                AddEditorDataToListView();
            }
            // The add row has no path text and no image key. Its only content is the add button in
            // the second column.
            ListViewItem lisvItem = new ListViewItem();
            DRARINIXControlListViewSubItem controlListViewSubItem = new DRARINIXControlListViewSubItem();
            lisvItem.SubItems.Add(controlListViewSubItem);
            DRARINIXButton imageButton = CreateButton(ControlOption.AddNewFolder);
            // Only the add button is given this handler. CreateButton wires the delete handler
            // itself.
            imageButton.Click += new EventHandler(BrowseBtn_Click);
            // Appended with Add rather than inserted, so it lands after every folder row.
            // AddItemtoListView later inserts new folders just above it.
            SearchFoldersPathListView.Items.Add(lisvItem);
            SearchFoldersPathListView.AddControlToSubItem(imageButton, controlListViewSubItem);
        }

        /// <summary>
        /// The tooltip is refreshed here as well as inside ShowBrowseFolderDlg. The second refresh
        /// also covers a cancelled browse.
        /// </summary>
        void BrowseBtn_Click(object sender, EventArgs e)
        {
            ShowBrowseFolderDlg();
            SetToolTipInfo();
        }

        /// <summary>
        /// The dialog is modal, so the editor text is up to date once ShowDialog returns.
        /// </summary>
        private void searchFoldersEditBtn_Click(object sender, EventArgs e)
        {
            // Builds a fresh popup from the current editor text each time, so edits from a
            // previous opening show up as rows.
            Form popupForm = GetFormWithListView();
            if (popupForm != null)
            {
                popupForm.ShowDialog();
            }
        }

        private void ProcessOptionsListView_MouseDown(object sender, MouseEventArgs e)
        {
            // Right and middle clicks do nothing here. Only the left button can toggle an item.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // ItemFromPoint returns null for clicks on empty space below or beside the items,
                // and those clicks are ignored.
                UltraListViewItem selectedItem = this.ProcessOptionsListView.ItemFromPoint(e.Location);
                if (selectedItem != null)
                {

                    // Clicks within 14 pixels of the left edge are left to the list view's own
                    // checkbox handling. Toggling here as well would undo that click, so only
                    // clicks on the label text flip the state.
                    if (selectedItem.Enabled && e.X > 14)
                    {
                        if (selectedItem.CheckState == CheckState.Checked)
                        {
                            selectedItem.CheckState = CheckState.Unchecked;
                        }
                        else
                        {
                            selectedItem.CheckState = CheckState.Checked;
                        }
                    }
                }
            }
        }
        #endregion
        #region  Windows Component Desinger
        /// <summary>
        /// Owns designer components such as imageList1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private DRARINIX.LorlaLio.DRARINIXTabControl drarinixTabControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        /// <summary>
        /// The Load tab page. It is the page GetSettingsPages returns, and it holds every editable
        /// load control.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixTitleLabel1;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox2;
        private DRARINIX.LorlaLio.DRARINIXRadioButton drarinixDisplayQualityRadioButton;
        /// <summary>
        /// Read-only, so users change it only through the popup. Its text is a list of paths, each
        /// ending in ';', and is copied to and from the shared search-folder string.
        /// </summary>
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor SearchFoldersTextEditor;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel2;
        /// <summary>
        /// Image 0 is the delete icon and image 1 is the add icon. CreateButton picks them by
        /// index, so reordering the images swaps the buttons.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private DRARINIX.LorlaLio.DRARINIXToolTip drarinixToolTip1;
        private DRARINIX.LorlaLio.DRARINIXButton searchFoldersEditBtn;
        /// <summary>
        /// Holds eight checkable items. Their keys are the strings LoadProcessOptions and
        /// SaveProcessOptions branch on.
        /// </summary>
        private Infragistics.Win.UltraWinListView.UltraListView ProcessOptionsListView;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private DRARINIX.LorlaLio.DRARINIXLinkLabel drarinixLinkLabel4;
        private DRARINIX.LorlaLio.DRARINIXCheckBox drarinixEnbleLogChkBox;
        private DRARINIX.LorlaLio.DRARINIXCheckBox drarinixEmptyPSCheckBox;
        private DRARINIX.LorlaLio.DRARINIXCheckBox IgsExpsewingoptChkBox;
        /// <summary>
        /// Page of a tab set to invisible. It only parks SearchFoldersBgPanel until the first popup
        /// takes it.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        /// <summary>
        /// Holds the folder list and the OK button. GetFormWithListView moves it into each new
        /// popup.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXPanel SearchFoldersBgPanel;
        private DRARINIX.LorlaLio.DRARINIXButton OkButton;
        /// <summary>
        /// Rows are folders in display order, followed by one add row. Each folder row's ImageKey
        /// holds its path with a trailing ';'.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXControlListView SearchFoldersPathListView;
        private System.Windows.Forms.ColumnHeader Path;
        private System.Windows.Forms.ColumnHeader Delete;

        /// <summary>
        /// Disposes the component container, which holds imageList1, when the page is disposed by
        /// code, then lets the base class dispose its own parts.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds and lays out every control on the page. Names such as drarinixTabControl1 and
        /// drarinixButtonFinish are not declared in this class, so they come from DRARINIXWizard.
        /// The process keys, the radio order Coarse, Medium, Fine, and the image list order set
        /// here are all relied on by the code above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab UlTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            UltraTab LoadSettingsUltraTab = new UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem1 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Solids", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem2 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sheets", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem3 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Facets", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem4 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Wireframes", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem5 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Points", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem6 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Datums", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem7 = new Infragistics.Win.UltraWinListView.UltraListViewItem("PMI", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem8 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Hidden Geometry", null, null);
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadSettingsUI));
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.drarinixTitleLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixTabControl2 = new DRARINIX.LorlaLio.DRARINIXTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.IgsExpsewingoptChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixEnbleLogChkBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixEmptyPSCheckBox = new DRARINIX.LorlaLio.DRARINIXCheckBox();
            this.drarinixLinkLabel4 = new DRARINIX.LorlaLio.DRARINIXLinkLabel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ProcessOptionsListView = new Infragistics.Win.UltraWinListView.UltraListView();
            this.searchFoldersEditBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.SearchFoldersTextEditor = new Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.drarinixGroupBox2 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixDisplayQualityRadioButton = new DRARINIX.LorlaLio.DRARINIXRadioButton();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.SearchFoldersBgPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.OkButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.SearchFoldersPathListView = new DRARINIX.LorlaLio.DRARINIXControlListView();
            this.Path = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Delete = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.drarinixToolTip1 = new DRARINIX.LorlaLio.DRARINIXToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).BeginInit();
            this.drarinixTabControl1.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl2)).BeginInit();
            this.drarinixTabControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IgsExpsewingoptChkBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixEnbleLogChkBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixEmptyPSCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessOptionsListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).BeginInit();
            this.drarinixGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixDisplayQualityRadioButton)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.SearchFoldersBgPanel.ClientArea.SuspendLayout();
            this.SearchFoldersBgPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // drarinixButtonFinish
            // 
            this.drarinixButtonFinish.TabIndex = 5;
            // 
            // drarinixButtonPrev
            // 
            this.drarinixButtonPrev.TabIndex = 3;
            // 
            // drarinixButtonNext
            // 
            this.drarinixButtonNext.TabIndex = 4;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(458, 320);
            // 
            // drarinixTabControl1
            // 
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl1);
            // 
            // drarinixTabControl1.Location
            // 
            this.drarinixTabControl1.Location = new System.Drawing.Point(75, 0);
            this.drarinixTabControl1.Size = new System.Drawing.Size(458, 320);
            // 
            // drarinixTabControl1.TabPageMargins
            // 
            this.drarinixTabControl1.TabPageMargins.ForceSerialization = true;
            UlTab1.TabPage = this.ultraTabPageControl1;
            UlTab1.Text = "tab1";
            this.drarinixTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            UlTab1});
            this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabPageControl1, 0);
            this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.pictureBox1);
            this.ultraTabPageControl1.Controls.Add(this.drarinixTitleLabel1);
            this.ultraTabPageControl1.Controls.Add(this.drarinixTabControl2);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(458, 320);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(1, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // drarinixTitleLabel1
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.ForeColor = System.Drawing.Color.DimGray;
            appearance3.TextVAlignAsString = "Middle";
            this.drarinixTitleLabel1.Appearance = appearance3;
            this.drarinixTitleLabel1.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixTitleLabel1.Location = new System.Drawing.Point(66, 15);
            this.drarinixTitleLabel1.Name = "drarinixTitleLabel1";
            this.drarinixTitleLabel1.Size = new System.Drawing.Size(375, 45);
            this.drarinixTitleLabel1.TabIndex = 18;
            this.drarinixTitleLabel1.Text = "Load Settings";
            this.drarinixTitleLabel1.UseAppStyling = false;

            // 
            // drarinixTabControl2
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.drarinixTabControl2.Appearance = appearance4;
            this.drarinixTabControl2.Controls.Add(this.ultraTabSharedControlsPage2);
            this.drarinixTabControl2.Controls.Add(this.ultraTabPageControl3);
            this.drarinixTabControl2.Controls.Add(this.ultraTabPageControl2);
            this.drarinixTabControl2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixTabControl2.Location = new System.Drawing.Point(15, 79);
            this.drarinixTabControl2.Name = "drarinixTabControl2";
            this.drarinixTabControl2.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.drarinixTabControl2.Size = new System.Drawing.Size(428, 238);
            this.drarinixTabControl2.TabIndex = 0;

            this.drarinixTabControl2.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowSizeToFit;
            LoadSettingsUltraTab.Key = "Load";
            LoadSettingsUltraTab.TabPage = this.ultraTabPageControl3;
            LoadSettingsUltraTab.Text = "Load";
            ultraTab1.TabPage = this.ultraTabPageControl2;
            ultraTab1.Text = "tab1";
            ultraTab1.Visible = false;
            this.drarinixTabControl2.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            LoadSettingsUltraTab,
            ultraTab1});
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(424, 212);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.IgsExpsewingoptChkBox);
            this.ultraTabPageControl3.Controls.Add(this.drarinixEnbleLogChkBox);
            this.ultraTabPageControl3.Controls.Add(this.drarinixEmptyPSCheckBox);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLinkLabel4);
            this.ultraTabPageControl3.Controls.Add(this.ultraGroupBox1);
            this.ultraTabPageControl3.Controls.Add(this.searchFoldersEditBtn);
            this.ultraTabPageControl3.Controls.Add(this.SearchFoldersTextEditor);
            this.ultraTabPageControl3.Controls.Add(this.drarinixLabel2);
            this.ultraTabPageControl3.Controls.Add(this.drarinixGroupBox2);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(424, 212);
            // 
            // IgsExpsewingoptChkBox
            // 
            this.IgsExpsewingoptChkBox.Location = new System.Drawing.Point(10, 137);
            this.IgsExpsewingoptChkBox.Name = "IgsExpsewingoptChkBox";
            this.IgsExpsewingoptChkBox.Size = new System.Drawing.Size(330, 14);
            this.IgsExpsewingoptChkBox.TabIndex = 9;
            this.IgsExpsewingoptChkBox.Text = "IGES, STEP and VDA Import: Sew trimmed surfaces as solid";
            // 
            // drarinixEnbleLogChkBox
            // 
            this.drarinixEnbleLogChkBox.Location = new System.Drawing.Point(11, 108);
            this.drarinixEnbleLogChkBox.Name = "drarinixEnbleLogChkBox";
            this.drarinixEnbleLogChkBox.Size = new System.Drawing.Size(143, 24);
            this.drarinixEnbleLogChkBox.TabIndex = 5;
            this.drarinixEnbleLogChkBox.Text = "Enable Logging";
            // 
            // drarinixEmptyPSCheckBox
            // 
            this.drarinixEmptyPSCheckBox.Location = new System.Drawing.Point(11, 147);
            this.drarinixEmptyPSCheckBox.Name = "drarinixEmptyPSCheckBox";
            this.drarinixEmptyPSCheckBox.Size = new System.Drawing.Size(180, 24);
            this.drarinixEmptyPSCheckBox.TabIndex = 5;
            this.drarinixEmptyPSCheckBox.Text = "Load only product structure";
            this.drarinixEmptyPSCheckBox.Visible = false;
            // 
            // drarinixLinkLabel4
            // 
            appearance5.FontData.Name = "Segoe UI";
            appearance5.FontData.SizeInPoints = 8F;
            appearance5.TextVAlignAsString = "Middle";
            this.drarinixLinkLabel4.Appearance = appearance5;
            this.drarinixLinkLabel4.Location = new System.Drawing.Point(238, 102);
            this.drarinixLinkLabel4.Name = "drarinixLinkLabel4";
            this.drarinixLinkLabel4.Size = new System.Drawing.Size(187, 30);
            this.drarinixLinkLabel4.TabIndex = 1;
            this.drarinixLinkLabel4.TabStop = true;
            this.drarinixLinkLabel4.Value = "Note: \'Fine\' option will lead to increase in load time and slower refresh rates.";
            this.drarinixLinkLabel4.Visible = false;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.ProcessOptionsListView);
            appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.ultraGroupBox1.HeaderAppearance = appearance6;
            this.ultraGroupBox1.Location = new System.Drawing.Point(6, 7);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(239, 92);
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "Process";
            // 
            // ProcessOptionsListView
            // 
            this.ProcessOptionsListView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            ultraListViewItem1.Key = "Solids";
            ultraListViewItem2.Key = "Sheets";
            ultraListViewItem3.Key = "Facets";
            ultraListViewItem4.Key = "Wireframes";
            ultraListViewItem5.Key = "Points";
            ultraListViewItem6.Key = "Datums";
            ultraListViewItem7.Key = "PMI";
            ultraListViewItem8.Key = "Hidden Geometry";
            this.ProcessOptionsListView.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem1,
            ultraListViewItem2,
            ultraListViewItem3,
            ultraListViewItem4,
            ultraListViewItem5,
            ultraListViewItem6,
            ultraListViewItem7,
            ultraListViewItem8});
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.BackColor2 = System.Drawing.Color.White;
            appearance7.ForeColor = System.Drawing.Color.Black;
            this.ProcessOptionsListView.ItemSettings.SelectedAppearance = appearance7;
            this.ProcessOptionsListView.Location = new System.Drawing.Point(5, 19);
            this.ProcessOptionsListView.Name = "ProcessOptionsListView";
            this.ProcessOptionsListView.Size = new System.Drawing.Size(230, 70);
            this.ProcessOptionsListView.TabIndex = 0;
            this.ProcessOptionsListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;

            this.ProcessOptionsListView.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.ProcessOptionsListView.ViewSettingsList.ColumnWidth = 110;
            this.ProcessOptionsListView.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.ProcessOptionsListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProcessOptionsListView_MouseDown);
            // 
            // searchFoldersEditBtn
            // 
            this.searchFoldersEditBtn.Location = new System.Drawing.Point(390, 173);
            this.searchFoldersEditBtn.Name = "searchFoldersEditBtn";
            this.searchFoldersEditBtn.ShowFocusRect = false;
            this.searchFoldersEditBtn.ShowOutline = false;
            this.searchFoldersEditBtn.Size = new System.Drawing.Size(28, 20);
            this.searchFoldersEditBtn.TabIndex = 4;
            this.searchFoldersEditBtn.Text = "Edit";
            this.searchFoldersEditBtn.Click += new System.EventHandler(searchFoldersEditBtn_Click);
            // 
            // SearchFoldersTextEditor
            // 
            this.SearchFoldersTextEditor.Location = new System.Drawing.Point(95, 174);
            this.SearchFoldersTextEditor.Name = "SearchFoldersTextEditor";
            this.SearchFoldersTextEditor.ReadOnly = true;
            this.SearchFoldersTextEditor.ScrollBarDisplayStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle.Never;
            this.SearchFoldersTextEditor.Size = new System.Drawing.Size(291, 18);
            this.SearchFoldersTextEditor.TabIndex = 2;
            this.SearchFoldersTextEditor.Value = "";
            this.SearchFoldersTextEditor.WrapText = false;

            // 
            // drarinixLabel2
            // 
            this.drarinixLabel2.Location = new System.Drawing.Point(8, 175);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(86, 13);
            this.drarinixLabel2.TabIndex = 4;
            this.drarinixLabel2.Text = "Search Folders";
            // 
            // drarinixGroupBox2
            // 
            this.drarinixGroupBox2.Controls.Add(this.drarinixDisplayQualityRadioButton);
            appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox2.HeaderAppearance = appearance8;
            this.drarinixGroupBox2.Location = new System.Drawing.Point(287, 7);
            this.drarinixGroupBox2.Name = "drarinixGroupBox2";
            this.drarinixGroupBox2.Size = new System.Drawing.Size(99, 92);
            this.drarinixGroupBox2.TabIndex = 1;
            this.drarinixGroupBox2.Text = "Display quality";
            // 
            // drarinixDisplayQualityRadioButton
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.FontData.Name = "Arial";
            this.drarinixDisplayQualityRadioButton.Appearance = appearance9;
            this.drarinixDisplayQualityRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.drarinixDisplayQualityRadioButton.BackColorInternal = System.Drawing.Color.Transparent;
            this.drarinixDisplayQualityRadioButton.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.drarinixDisplayQualityRadioButton.CheckedIndex = 1;
            appearance10.FontData.Name = "Arial";
            this.drarinixDisplayQualityRadioButton.ItemAppearance = appearance10;
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "Coarse";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "Medium";
            valueListItem3.DataValue = "ValueListItem2";
            valueListItem3.DisplayText = "Fine";
            this.drarinixDisplayQualityRadioButton.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.drarinixDisplayQualityRadioButton.ItemSpacingVertical = 8;
            this.drarinixDisplayQualityRadioButton.Location = new System.Drawing.Point(11, 18);
            this.drarinixDisplayQualityRadioButton.Name = "drarinixDisplayQualityRadioButton";
            this.drarinixDisplayQualityRadioButton.Size = new System.Drawing.Size(82, 63);
            this.drarinixDisplayQualityRadioButton.TabIndex = 0;
            this.drarinixDisplayQualityRadioButton.Text = "Medium";
            this.drarinixDisplayQualityRadioButton.TextIndentation = 5;
            this.drarinixDisplayQualityRadioButton.UseAppStyling = false;
            this.drarinixDisplayQualityRadioButton.ValueChanged += new System.EventHandler(this.drarinixDisplayQualityRadioButton_ValueChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.SearchFoldersBgPanel);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(424, 212);
            // 
            // SearchFoldersBgPanel
            // 
            this.SearchFoldersBgPanel.AutoSize = true;
            this.SearchFoldersBgPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // SearchFoldersBgPanel.ClientArea
            // 
            this.SearchFoldersBgPanel.ClientArea.Controls.Add(this.OkButton);
            this.SearchFoldersBgPanel.ClientArea.Controls.Add(this.SearchFoldersPathListView);
            this.SearchFoldersBgPanel.Location = new System.Drawing.Point(-83, -83);
            this.SearchFoldersBgPanel.Name = "SearchFoldersBgPanel";
            this.SearchFoldersBgPanel.Size = new System.Drawing.Size(503, 266);
            this.SearchFoldersBgPanel.TabIndex = 1;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(445, 240);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(40, 23);
            this.OkButton.TabIndex = 11;
            this.OkButton.Text = "OK";
            this.OkButton.Click += new System.EventHandler(this.FormOKbutton_Click);
            // 
            // SearchFoldersPathListView
            // 
            this.SearchFoldersPathListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Path,
            this.Delete});
            this.SearchFoldersPathListView.ControlPadding = 0;
            this.SearchFoldersPathListView.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SearchFoldersPathListView.FullRowSelect = true;
            this.SearchFoldersPathListView.GridLines = true;
            this.SearchFoldersPathListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.SearchFoldersPathListView.Location = new System.Drawing.Point(0, 0);
            this.SearchFoldersPathListView.Name = "SearchFoldersPathListView";
            this.SearchFoldersPathListView.ShowItemToolTips = true;
            this.SearchFoldersPathListView.Size = new System.Drawing.Size(500, 230);
            this.SearchFoldersPathListView.TabIndex = 1;
            this.SearchFoldersPathListView.UseCompatibleStateImageBehavior = false;
            this.SearchFoldersPathListView.View = System.Windows.Forms.View.Details;
            // 
            // Path
            // 
            this.Path.Text = "Folder(s) list";
            this.Path.Width = 464;
            // 
            // Delete
            // 
            this.Delete.Text = " ";
            this.Delete.Width = 25;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Remove.png");
            this.imageList1.Images.SetKeyName(1, "Add.png");
            // 
            // drarinixToolTip1
            // 
            this.drarinixToolTip1.ContainingControl = this;
            // 
            // LoadSettingsUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(534, 373);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "LoadSettingsUI";
            this.Text = "Load Settings";
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).EndInit();
            this.drarinixTabControl1.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl2)).EndInit();
            this.drarinixTabControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IgsExpsewingoptChkBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixEnbleLogChkBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixEmptyPSCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProcessOptionsListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox2)).EndInit();
            this.drarinixGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drarinixDisplayQualityRadioButton)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            this.SearchFoldersBgPanel.ClientArea.ResumeLayout(false);
            this.SearchFoldersBgPanel.ResumeLayout(false);
            this.SearchFoldersBgPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
