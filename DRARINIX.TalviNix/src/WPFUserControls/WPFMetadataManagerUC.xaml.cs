/*
 * Lets the user add, edit and remove the metadata properties of one tree node through a grid of
 * Metadata rows, writing each change to the node and flagging the CAD document as edited.
 * SetMetaData must run first, because every handler reads the node, the document, the row
 * collection and the SortedList of property names that it supplies. The tooltip text of each row's
 * action image holds the row's state: Add or Edit starts an edit, snapshots the row into
 * currrowData and sets editMode so that other rows ignore clicks, and Confirm validates the row
 * and saves it through AddRemoveProperties. The second button's tooltip is Remove for a saved row,
 * which deletes it, or Cancel during an edit, which restores the snapshot. The value type and
 * value cells open popups (a type list, a True/False list or a calendar), and each pick is written
 * back into both the cell's text box and the row's Metadata.
 */
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using DataGridCell = System.Windows.Controls.DataGridCell;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFMetadataManagerUC.xaml
    /// </summary>
    public partial class WPFMetadataManagerUC : System.Windows.Controls.UserControl
    {
        #region member variables
        /// <summary>
        /// Row objects that the handlers edit, add to and remove from; SetMetaData replaces this
        /// instance with the caller's collection.
        /// </summary>
        ObservableCollection<Metadata> metadataCollection = new ObservableCollection<Metadata>();
        /// <summary>
        /// Property names of the node mapped to their values, used as keys by the duplicate-name
        /// check; AddRemoveProperties keeps it in step with the node, and SetMetaData replaces it
        /// with the caller's list.
        /// </summary>
        SortedList MetadataList = new SortedList();
        /// <summary>
        /// Node whose properties are added and removed; its ToString text also goes into the header
        /// shown above the grid.
        /// </summary>
        DRARINIX.MelveTor.DRARINIXTreeNode m_SelectedNode;
        /// <summary>
        /// Scratch value type shared by several handlers; each one overwrites it before reading it,
        /// so it carries nothing from one call to the next.
        /// </summary>
        UnifiedInterop.VALUE_TYPE ValType;
        CADDocumentBase CADDocument;
        /// <summary>
        /// Copy of a row's fields taken when Add or Edit is clicked, read back by Cancel and by the
        /// edit branch of Confirm. Being static, it is shared by every instance of this control,
        /// and only the most recent snapshot survives.
        /// </summary>
        static Metadata currrowData;
        /// <summary>
        /// True while one row is being edited; in that state Add and Edit clicks on any row are
        /// ignored, as are Remove clicks, so only Confirm or Cancel can end the edit.
        /// </summary>
        bool editMode = false;
        /// <summary>
        /// Set when the edited row had an empty name, meaning a new entry. Confirm then appends a
        /// fresh blank row, and Cancel turns the action button back into Add rather than Edit.
        /// </summary>
        bool bAddNewRow = false;
        /// <summary>
        /// Set only when Edit, not Add, started the current edit, so that Confirm removes the old
        /// property under its snapshot name before it adds the new one.
        /// </summary>
        bool isEdited = false;
        #endregion

        #region public methods
        /// <summary>
        /// Constructor.
        /// </summary>
        public WPFMetadataManagerUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method to get metadata details from main dialog
        /// </summary>
        /// <param name="m_SelectedNode_in"></param>
        /// <param name="cadDocument_in"></param>
        /// <param name="metadataCollection_in"></param>
        /// <param name="MetadataList_in"></param>
        public void SetMetaData(DRARINIXTreeNode m_SelectedNode_in, CADDocumentBase cadDocument_in, 
            ObservableCollection<Metadata> metadataCollection_in, SortedList MetadataList_in)
        {
            // The collection and list are reference types stored as given, so rows and names added
            // or removed later in this control are seen by the caller's objects as well.
            m_SelectedNode = m_SelectedNode_in;
            CADDocument = cadDocument_in;
            metadataCollection = metadataCollection_in;
            MetadataList = MetadataList_in;
            // Both flags are cleared so that an edit left unfinished on an earlier node does not
            // block clicks or append a blank row for this one.
            editMode = false;
            bAddNewRow = false;
        }

        /// <summary>
        /// Method to handle the click event of the add/edit button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editBtn_Click(object sender, RoutedEventArgs e)
        {
            // The sender is the row's action button; the clicked image's tooltip text selects the
            // branch below.
            System.Windows.Controls.Button btn = sender as System.Windows.Controls.Button;
            if (btn != null)
            {
                // Walks up from the button to its grid row; the row's DataContext is the Metadata
                // shown in that row.
                DataGridRow row = FindVisualParent<DataGridRow>(btn);
                Metadata D = (Metadata)row.DataContext;
                Image TemplateImage = btn.Content as Image;
                // During an edit, only a Confirm click gets past this point, which keeps at most
                // one row in edit mode at a time.
                if (editMode && TemplateImage.ToolTip.ToString() != "Confirm")
                    return;
                if (D != null)
                {
                    if (TemplateImage.ToolTip.ToString() == "Add" ||
                        TemplateImage.ToolTip.ToString() == "Edit")
                    {
                        // Takes a fresh object rather than keeping D, so edits typed into D do not
                        // change the snapshot that Cancel restores from.
                        currrowData = null;
                        currrowData = new Metadata
                        {
                            PropertyName = D.PropertyName,
                            ValueType = D.ValueType,
                            bShowValueTypeBtn = D.bShowValueTypeBtn,
                            PropertyValue = D.PropertyValue,
                            bShowValueBtn = D.bShowValueBtn,
                            SetAddImage = D.SetAddImage,
                            AddEditToolTip = D.AddEditToolTip,
                            bShowCancelBtn = D.bShowCancelBtn
                        };
                    }
                }
                if (TemplateImage.ToolTip.ToString() == "Add" ||
                    TemplateImage.ToolTip.ToString() == "Edit")
                {
                    // Sends a Tab keystroke through Windows Forms, moving keyboard focus forward
                    // from the clicked button before the row switches into editing.
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                    //Disable the Export and Print buttons
                    excelExportBtn.IsEnabled = false;
                    // Export and print stay dimmed and disabled for the whole edit; the success
                    // branch of Confirm and the Cancel path in RemoveBtn_Click turn them back on.
                    excelExportBtn.Opacity = 0.5;
                    printButton.IsEnabled = false;
                    printButton.Opacity = 0.5;
                    //To set the edit status
                    if (TemplateImage.ToolTip.ToString() == "Edit")
                        isEdited = true;
                    // A blank name marks the trailing blank row, so this edit creates a new
                    // property rather than changing one.
                    if (string.IsNullOrEmpty(D.PropertyName)) bAddNewRow = true;
                    // The grid is writable only between this point and the end of Confirm or
                    // Cancel, both of which set it back to read-only.
                    metadataGrid.IsReadOnly = false;

                    editMode = true;
                    // The handlers assume one column layout: cell 0 holds the name, cell 1 the
                    // value type, cell 2 the value, the cell before last the action button and the
                    // last cell the Remove/Cancel button.
                    DataGridCellsPanel cellspanel = FindVisualChild<DataGridCellsPanel>(row);
                    int columnCount = cellspanel.Children.Count;

                    //Change the edit button to confirm-done
                    if (cellspanel != null)
                    {
                        // The name cell turns editable and fully opaque; Confirm and Cancel dim it
                        // back to 0.5.
                        DataGridCell cellOne = cellspanel.Children[0] as DataGridCell;
                        cellOne.IsEditing = true;
                        cellOne.Opacity = 1;
                        // Switching the tooltip to Confirm routes the next click on this button to
                        // the Confirm branch; the bound SetAddImage is updated as well so the
                        // row's data matches the new icon.
                        TemplateImage.ToolTip = "Confirm";
                        string editToolTip = "../Resources/addBtn.png";
                        TemplateImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(editToolTip, UriKind.Relative));
                        D.SetAddImage = "../Resources/addBtn.png";
                        D.bShowCancelBtn = System.Windows.Visibility.Visible;

                        //Enable the value type and value cells for entering the values
                        DataGridCell cellTwo = cellspanel.Children[1] as DataGridCell;
                        DataGridCell cellThree = cellspanel.Children[2] as DataGridCell;

                        Grid cellTwoGrid = FindVisualChild<Grid>(cellTwo);
                        if (cellTwoGrid != null)
                        {
                            // Enables the value type and value cell grids; when they are disabled
                            // again, Grid_IsEnabledChanged hides their dropdown buttons.
                            cellTwoGrid.IsEnabled = true;
                        }
                        Grid cellThreeGrid = FindVisualChild<Grid>(cellThree);
                        if (cellThreeGrid != null)
                        {
                            cellThreeGrid.IsEnabled = true;
                        }

                        // The last cell's image becomes Cancel, so that RemoveBtn_Click restores
                        // the snapshot instead of deleting the property.
                        Image imgCancel = FindVisualChild<Image>(cellspanel.Children[columnCount - 1] as DataGridCell);
                        if (imgCancel != null)
                        {
                            imgCancel.ToolTip = "Cancel";
                            string cancelToolTip = "../Resources/close.gif";
                            imgCancel.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(cancelToolTip, UriKind.Relative));
                        }

                        (cellspanel.Children[0] as DataGridCell).Focus();
                        // Opens the grid's edit mode on the current cell, with focus set on the
                        // name cell just before.
                        metadataGrid.BeginEdit();
                    }
                }
                else if (TemplateImage.ToolTip.ToString() == "Confirm")
                {
                    // Confirm path: the value type and value are read from the text boxes in cells
                    // 1 and 2, while the name is read from D.
                    DataGridCellsPanel cellspanel = FindVisualChild<DataGridCellsPanel>(row);
                    Grid gridValueType = FindVisualChild<Grid>(cellspanel.Children[1] as DataGridCell);
                    System.Windows.Controls.TextBox tbValueType = FindVisualChild<System.Windows.Controls.TextBox>(gridValueType);

                    Grid gridValue = FindVisualChild<Grid>(cellspanel.Children[2] as DataGridCell);
                    System.Windows.Controls.TextBox tbValue = FindVisualChild<System.Windows.Controls.TextBox>(gridValue);
                    // For an edit, the old entry is removed under its snapshot name first. Without
                    // this, an unchanged name would match itself in the duplicate check below, and
                    // a renamed property would leave its old entry on the node.
                    if (isEdited)
                    {
                        AddRemoveProperties(false, currrowData.PropertyName, null, tbValue.Text);
                        isEdited = false;
                    }
                    DataGridCell dgCellPropertyName = cellspanel.Children[0] as DataGridCell;
                    // On a duplicate name, the name cell reopens for editing and the row stays in
                    // Confirm state with editMode still set.
                    if (CheckForDuplicatePropertyName(D.PropertyName))
                    {
                        dgCellPropertyName.IsEditing = true;
                        return;
                    }
                    // The check works on D.PropertyValue and writes the normalized string back
                    // before the result is tested. For example, a DateTime value in MM/dd/yyyy
                    // HH:mm form gains ":00".
                    string dateStr = D.PropertyValue;
                    bool isValidDate = IsValidDateFormat(D.ValueType, ref dateStr);
                    D.PropertyValue = dateStr;
                    // An invalid date leaves the row in Confirm state so the user can correct it.
                    if (!isValidDate)
                    {
                        LorlaLio.GeneralUI.ActivateErrorMsgWnd(
                            null,
                            "Metadata Manager",
                            "Invalid DateTime",
                            "Enter a valid Date and Time as MM/DD/YYYY HH:mm:ss");
                        return;
                    }
                    // Completeness is judged from D's name but from the text box contents for type
                    // and value; any one blank field blocks the save.
                    if (string.IsNullOrWhiteSpace(D.PropertyName) || string.IsNullOrWhiteSpace(tbValueType.Text) || string.IsNullOrWhiteSpace(tbValue.Text))
                    {
                        LorlaLio.GeneralUI.ActivateWarningMsgWnd(
                          null,
                          "Add/Edit Material",
                          "Data Incomplete",
                          "The data provided is incomplete. Please fill all the fields.");
                        //focus the empty field after displaying the message
                        if (cellspanel != null)
                        {
                            // Focus moves to the first empty field: the name cell when the name is
                            // blank, otherwise the type box, otherwise the value box.
                            if (!string.IsNullOrWhiteSpace(D.PropertyName))
                            {
                                if (string.IsNullOrWhiteSpace(tbValueType.Text))
                                {
                                    tbValueType.Focus();
                                }
                                else if (string.IsNullOrWhiteSpace(tbValue.Text))
                                {
                                    tbValue.Focus();
                                }
                            }
                            else
                            {
                                dgCellPropertyName.Focus();
                                dgCellPropertyName.IsEditing = true;
                            }
                        }
                    }
                    else
                    {
                        // Success path: the tooltip returns to Edit, so the next click on this
                        // button starts a new edit of the saved row.
                        TemplateImage.ToolTip = "Edit";
                        string editToolTip = "../Resources/Edit.png";
                        TemplateImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(editToolTip, UriKind.Relative));
                        D.SetAddImage = "../Resources/Edit.png";
                        int columnCount = cellspanel.Children.Count;

                        DataGridCell cancelCell = cellspanel.Children[columnCount - 1] as DataGridCell;
                        DataGridCell propertyNameCell = cellspanel.Children[0] as DataGridCell;
                        // The name cell leaves editing and is dimmed to 0.5, marking the row as
                        // saved.
                        propertyNameCell.IsEditing = false;
                        propertyNameCell.Opacity = 0.5;

                        Image imgCancel = FindVisualChild<Image>(cancelCell);
                        if (imgCancel != null)
                        {
                            imgCancel.ToolTip = "Remove";
                            string remToolTip = "../Resources/Exit.png";
                            imgCancel.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(remToolTip, UriKind.Relative));
                        }
                        if (gridValueType != null)
                        {
                            // Children[1] of each cell grid is that cell's dropdown button; it is
                            // hidden and the grid disabled so the saved values cannot be changed
                            // until the next Edit.
                            gridValueType.Children[1].Visibility = System.Windows.Visibility.Hidden;
                            gridValueType.IsEnabled = false;
                        }
                        if (gridValue != null)
                        {
                            gridValue.Children[1].Visibility = System.Windows.Visibility.Hidden;
                            gridValue.IsEnabled = false;
                        }
                        //End edit action and exit
                        metadataGrid.CommitEdit(DataGridEditingUnit.Row, true);
                        // Confirming the blank row turns it into a real property, so a new blank
                        // Metadata is appended to keep a row available for adding.
                        if (bAddNewRow)
                        {
                            metadataCollection.Add(new Metadata());
                            bAddNewRow = false;
                        }
                        // The grid goes back to read-only before the property is written to the
                        // node on the following line.
                        metadataGrid.IsReadOnly = true;
                        //Add the Metadata here
                        AddRemoveProperties(true, D.PropertyName, tbValueType.Text, tbValue.Text);
                        // A count of one means only the blank add row remains. Any other count
                        // means at least one real property exists, so the header names the node
                        // and export and print are turned on again.
                        if (metadataCollection.Count != 1)
                        {
                            metadataTxtBlock.Text = "Metadata of " + m_SelectedNode.ToString();
                            metadataTxtBlock.ToolTip = metadataTxtBlock.Text;
                            //Enable the Export and Print buttons
                            excelExportBtn.IsEnabled = true;
                            excelExportBtn.Opacity = 1;
                            printButton.IsEnabled = true;
                            printButton.Opacity = 1;
                        }
                        // editMode is cleared only on this success path; every validation failure
                        // above returns or falls through with the row still in Confirm state.
                        editMode = false;
                    }
                }
                // Marks the click handled so that it is not routed on to the grid's own handling.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Method to handle the click event of remove button in metadata manager dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveBtn_Click(object sender, RoutedEventArgs e)
        {
            // The sender is the row's second button, whose tooltip is Remove for a saved row and
            // Cancel while that row is being edited.
            System.Windows.Controls.Button remBtn = sender as System.Windows.Controls.Button;
            if (remBtn != null)
            {
                DataGridRow row = FindVisualParent<DataGridRow>(remBtn);
                // The row's Metadata is taken from the button's DataContext here, while
                // editBtn_Click takes it from the row's DataContext.
                Metadata D = (Metadata)remBtn.DataContext;
                Image TemplateImageCancel = remBtn.Content as Image;
                // During an edit, only a Cancel click gets past this point, so no row can be
                // removed in the middle of an edit.
                if (editMode && TemplateImageCancel.ToolTip.ToString() != "Cancel")
                    return;
                if (TemplateImageCancel.ToolTip.ToString() == "Remove")
                {
                    if (D != null)
                    {
                        // Removal runs only after a Yes answer; it deletes the property from the
                        // node and MetadataList, and then drops the row from the collection.
                        if (DisplayRemovePropertyDialog(D.PropertyName) == DialogResult.Yes)
                        {
                            AddRemoveProperties(false, D.PropertyName, null, D.PropertyValue);
                            metadataCollection.Remove(D);
                            // When only the blank add row remains, the header reports that no
                            // metadata exists and export and print are disabled.
                            if (metadataCollection.Count == 1)
                            {
                                metadataTxtBlock.Text = "Metadata is not available for " + m_SelectedNode.ToString();
                                metadataTxtBlock.ToolTip = metadataTxtBlock.Text;
                                excelExportBtn.IsEnabled = false;
                                excelExportBtn.Opacity = 0.5;
                                printButton.IsEnabled = false;
                                printButton.Opacity = 0.5;
                            }
                        }
                    }
                }
                else if (TemplateImageCancel.ToolTip.ToString() == "Cancel" && currrowData != null)
                {
                    // Cancel path: each cell is put back from the currrowData snapshot taken when
                    // Add or Edit was clicked.
                    DataGridCellsPanel cellspanel = FindVisualChild<DataGridCellsPanel>(row);
                    int columnCount = cellspanel.Children.Count;

                    DataGridCell propertyNameCell = cellspanel.Children[0] as DataGridCell;

                    if (propertyNameCell.IsEditing)
                        propertyNameCell.IsEditing = false;
                    propertyNameCell.Opacity = 0.5;
                    // With editing turned off, the name cell's content is expected to be a
                    // TextBlock, and its text is set back to the snapshot name.
                    TextBlock valueTypeTxtBox = (TextBlock)propertyNameCell.Content;
                    if (valueTypeTxtBox != null)
                    {
                        valueTypeTxtBox.Text = currrowData.PropertyName;
                    }

                    DataGridCell valueType = cellspanel.Children[1] as DataGridCell;
                    Grid gridValueType = FindVisualChild<Grid>(valueType);
                    if (gridValueType != null)
                    {
                        System.Windows.Controls.TextBox vtBox = FindVisualChild<System.Windows.Controls.TextBox>(gridValueType);
                        if (vtBox != null)
                        {
                            // The value type box gets the snapshot's type, and its grid is
                            // disabled again.
                            vtBox.Text = currrowData.ValueType;
                        }
                        gridValueType.IsEnabled = false;
                    }

                    DataGridCell value = cellspanel.Children[2] as DataGridCell;
                    Grid gridValue = FindVisualChild<Grid>(value);
                    if (gridValue != null)
                    {
                        gridValue.IsEnabled = false;
                        System.Windows.Controls.TextBox vBox = FindVisualChild<System.Windows.Controls.TextBox>(gridValue);
                        if (vBox != null)
                        {
                            // The value box gets the snapshot's value, and its grid is disabled
                            // again.
                            vBox.Text = currrowData.PropertyValue;
                        }
                    }

                    // The action button in the cell before last becomes Edit again, or Add with
                    // the Plus icon when the cancelled row was the blank new row. The snapshot's
                    // SetAddImage is updated too, so the copy back onto D below carries the right
                    // icon.
                    Image imgEdit = FindVisualChild<Image>(cellspanel.Children[columnCount - 2] as DataGridCell);
                    if (imgEdit != null)
                    {
                        imgEdit.ToolTip = "Edit";
                        string editToolTip = "../Resources/Edit.png";
                        if (bAddNewRow)
                        {
                            imgEdit.ToolTip = "Add";
                            editToolTip = "../Resources/Plus.png";
                        }
                        imgEdit.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(editToolTip, UriKind.Relative));
                        currrowData.SetAddImage = editToolTip;
                    }
                    // The last button returns from Cancel to Remove.
                    Image delImg = FindVisualChild<Image>(cellspanel.Children[columnCount - 1] as DataGridCell);
                    if (delImg != null)
                    {
                        delImg.ToolTip = "Remove";
                        string remToolTip = "../Resources/Exit.png";
                        delImg.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(remToolTip, UriKind.Relative));
                    }

                    // Copies every snapshot field back onto D, undoing any edits that bindings or
                    // handlers had already made to the row's Metadata.
                    if (D != null)
                    {
                        D.PropertyName = currrowData.PropertyName;
                        D.ValueType = currrowData.ValueType;
                        D.bShowValueTypeBtn = currrowData.bShowValueTypeBtn;
                        D.PropertyValue = currrowData.PropertyValue;
                        D.bShowValueBtn = currrowData.bShowValueBtn;
                        D.SetAddImage = currrowData.SetAddImage;
                        D.AddEditToolTip = currrowData.AddEditToolTip;
                        D.bShowCancelBtn = currrowData.bShowCancelBtn;
                    }

                    // An edited property whose old entry was taken off the node by a Confirm that
                    // did not complete is put back from the snapshot.
                    if (!bAddNewRow && !string.IsNullOrEmpty(currrowData.PropertyName) &&
                        !MetadataList.ContainsKey(currrowData.PropertyName))
                    {
                        AddRemoveProperties(true, currrowData.PropertyName, currrowData.ValueType, currrowData.PropertyValue);
                    }

                    // Commits the row and returns the grid to read-only, so the restored values
                    // are what remain.
                    metadataGrid.CommitEdit(DataGridEditingUnit.Row, true);
                    metadataGrid.IsReadOnly = true;
                    // Cleared only here, after the icon choice above has used it.
                    bAddNewRow = false;
                    editMode = false;

                    // Recomputes the header and the button states, since cancelling may leave only
                    // the blank add row or restore a real property.
                    if (metadataCollection.Count == 1)
                    {
                        metadataTxtBlock.Text = "Metadata is not available for " + m_SelectedNode.ToString();
                        metadataTxtBlock.ToolTip = metadataTxtBlock.Text;
                        excelExportBtn.IsEnabled = false;
                        excelExportBtn.Opacity = 0.5;
                        printButton.IsEnabled = false;
                        printButton.Opacity = 0.5;
                    }
                    else
                    {
                        //Enable the Export and Print buttons
                        excelExportBtn.IsEnabled = true;
                        excelExportBtn.Opacity = 1;
                        printButton.IsEnabled = true;
                        printButton.Opacity = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Method to add/remove the properties of the selected treenode.
        /// </summary>
        /// <param name="AddStatus"></param>
        /// <param name="property"></param>
        /// <param name="valueType"></param>
        /// <param name="propertyValue"></param>
        private void AddRemoveProperties(bool AddStatus, string property, string valueType, string propertyValue)
        {
            // Add path: only nodes whose OriginalDataObject is a FileItemObject take properties.
            // Any other node returns here, before the document state and modified flag below are
            // touched.
            if (AddStatus)
            {
                if (!(m_SelectedNode.OriginalDataObject is FileItemObject))
                    return;

                // The type name is mapped to a value type and stored with no unit. MetadataList
                // keeps the first value recorded for a name and does not add that name a second
                // time.
                ValType = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(valueType);
                m_SelectedNode.AddMetaProperty(
                property, propertyValue, UnifiedInterop.UNITS.UNT_NONE, ValType);
                if (!MetadataList.ContainsKey(property))
                    MetadataList.Add(property, propertyValue);
            }
            else
            {
                // Remove path: the name leaves MetadataList only when RemoveProperty on the node's
                // data object returns true.
                if (m_SelectedNode.OriginalDataObject.RemoveProperty(true, property))
                {
                    MetadataList.Remove(property);
                }
            }
            // A document that is already new or edited keeps its state; any other state becomes
            // edited. This step runs after both adds and removes, whether or not the remove
            // succeeded.
            if (CADDocument.DocumentState != DOCUMENTSTATE.DS_EDITED && CADDocument.DocumentState != DOCUMENTSTATE.DS_NEW)
                CADDocument.DocumentState = DOCUMENTSTATE.DS_EDITED;
            // The node's data object is flagged as modified on every call that gets past the early
            // return of the add path.
            m_SelectedNode.OriginalDataObject.ISMODIFIED = true;
        }

        /// <summary>
        /// Method to check for Duplicate propertyName
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool CheckForDuplicatePropertyName(string name)
        {
            // A null or empty name never counts as a duplicate; the completeness check in Confirm
            // reports it instead.
            if (!string.IsNullOrEmpty(name))
            {
                // SortedList.Contains looks the name up among the keys, that is, among the node's
                // current property names.
                if (MetadataList.Contains(name))
                {
                    LorlaLio.GeneralUI.ActivateErrorMsgWnd(
                        null,
                        "Metadata Manager",
                        "Invalid PropertyName",
                        "Duplicate Property (" + name + ") Name is not allowed");
                    // Returns true only after the error window has been shown, so the caller only
                    // needs to put the name cell back into editing.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Method to validate date time format 
        /// </summary>
        /// <param name="ColName"></param>
        /// <param name="dateFormat"></param>
        /// <returns></returns>
        private bool IsValidDateFormat(string ColName, ref string dateFormat)
        {
            // Only the DateTime type is validated; for every other type, and for DateTime values
            // that match, the result is true.
            bool isValid = true;
            if (ColName == "DateTime")
            {
                // Trimmed first, so surrounding spaces neither fail the match nor survive in the
                // stored value.
                dateFormat = dateFormat.Trim();
                DateTime mydate;
                // Tries three exact invariant-culture patterns from full to shortest. A match on a
                // shorter one pads the string to full seconds, so a value in MM/dd/yyyy HH form
                // becomes MM/dd/yyyy HH:00:00.
                if (DateTime.TryParseExact(dateFormat, "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out mydate))
                {
                    isValid = true;
                }
                else if (DateTime.TryParseExact(dateFormat, "MM/dd/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out mydate))
                {
                    dateFormat = dateFormat + ":00";
                    isValid= true;
                }
                else if (DateTime.TryParseExact(dateFormat, "MM/dd/yyyy HH", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out mydate))
                {
                    dateFormat = dateFormat + ":00:00";
                    isValid = true;
                }
                else
                {
                    // Any other text fails, and the caller shows the expected format.
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// A dialog function to display Removal of Property
        /// </summary>
        /// <param name="PropertyName"></param>
        /// <returns></returns>
        private DialogResult DisplayRemovePropertyDialog(string PropertyName)
        {
            // Builds the confirmation message, including the property name and the <br> markup
            // passed to the warning window.
            string msgToDisplay = "The selected Property (" + PropertyName + ") will be removed permanently." +
                "<br><br>Do you want to proceed?</br></br>";
            // Returns the Yes or No choice made in the warning window; RemoveBtn_Click removes the
            // property only on Yes.
            return LorlaLio.GeneralUI.ActivateWarningMsgWndWithYesNo(
                null,
                "Metadata Manager",
                "Remove Confirmation",
                msgToDisplay);
        }
        #endregion

        #region private methods 
        /// <summary>
        /// Method to find the visual parent object for the current control. This function gets recalled from its child until the null is returned
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <returns></returns>
        private static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            //Get the visual parent of current element
            UIElement parent = element;
            // Starts with the element itself, so an element that is already of type T is returned
            // as is; a null start returns null at once.
            while (parent != null)
            {
                if (parent is T correctlyTyped)
                {
                    return correctlyTyped;
                }

                // Moves one level up the visual tree; the walk ends with null at the root or when
                // a parent is not a UIElement.
                parent = VisualTreeHelper.GetParent(parent) as UIElement;
            }
            return null;
        }

        /// <summary>
        /// Method to find the visual child object for the current control. Child object of the current DataGridRow control.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <returns></returns>
        private static T FindVisualChild<T>(UIElement element) where T : UIElement
        {
            //Get the first visual child of current element
            UIElement child = element;
            // Follows only the first child at each level, so a T is found only if it lies on that
            // single chain; sibling branches are never searched.
            while (child != null)
            {
                if (child is T correctlyTyped)
                {
                    return correctlyTyped;
                }
                // Index 0 is always taken, which is why the callers depend on each cell template
                // putting the wanted control on the first-child path.
                child = VisualTreeHelper.GetChild(child, 0) as UIElement;
            }
            return null;
        }

        /// <summary>
        /// Method to edit the value type for the current cell.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueTypeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // When the value type box gets focus, the row's name cell is kept in editing and the
            // box's dropdown button is shown.
            System.Windows.Controls.TextBox tb = sender as System.Windows.Controls.TextBox;
            // Finds the cells panel by climbing from the text box to its row and then descending
            // from the row.
            DataGridCellsPanel cellspanel = FindVisualChild<DataGridCellsPanel>(FindVisualParent<DataGridRow>(tb));   
            if (cellspanel != null)
            {
                DataGridCell cellOne = cellspanel.Children[0] as DataGridCell;
                cellOne.IsEditing = true;
            }
            // The box's parent grid holds the text box at Children[0] and its dropdown button at
            // Children[1].
            Grid grid = tb.Parent as Grid;
            grid.Children[1].Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// When a cell grid is disabled, its dropdown button at Children[1] is hidden; enabling it
        /// again does not show the button, since focus handlers do that.
        /// </summary>
        private void Grid_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only Grid senders are handled, and only when Children[1] really is a Button.
            Grid grid = sender as Grid;
            if (grid != null)
            {
                if (!grid.IsEnabled)
                {
                    if (grid.Children[1] is System.Windows.Controls.Button btn)
                    {
                        btn.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// Mouse Leave function for pop-up containing 'ValueList'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Popup_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as Popup).StaysOpen = false;
            (sender as Popup).IsOpen = false;
        }

        /// <summary>
        /// Edit Ended function for Datagrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void metadataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Only text columns are inspected, and only the one headed "Property Name" copies the
            // typed text into D, matched by header text.
            System.Windows.Controls.DataGridColumn dgcol = e.Column;
            DataGridTextColumn textCol = null;
            if (dgcol is DataGridTextColumn)
                textCol = (DataGridTextColumn)e.Column;
            // The edited row's DataContext is its Metadata.
            DataGridRow rowEditing = e.Row;
            Metadata D = (Metadata)rowEditing.DataContext;
            if (D != null)
            {
                if (textCol != null)
                {
                    System.Windows.Controls.TextBox editedTextBox = (System.Windows.Controls.TextBox)e.EditingElement;
                    if (textCol.Header.ToString() == "Property Name")
                    {
                        D.PropertyName = editedTextBox.Text;
                    }
                }
            }

            // Puts the first cell back into editing whenever any cell's edit ends.
            DataGridCellsPanel cellsP = FindVisualChild<DataGridCellsPanel>(rowEditing);
            DataGridCell firstCell = cellsP.Children[0] as DataGridCell;
            if (!firstCell.IsEditing)
            {
                firstCell.IsEditing = true;
            }
        }
        #endregion

        #region dropdown functions
        /// <summary>
        /// Method to show the ValueType Dropdown list 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueTypeButton_Click(object sender, RoutedEventArgs e)
        {
            (sender as System.Windows.Controls.Button).Visibility = System.Windows.Visibility.Visible;
            // Toggles the value type popup below the type box, building a fresh type list each
            // time the popup opens.
            System.Windows.Controls.Button typeButton = sender as System.Windows.Controls.Button;
            DataGridRow row = FindVisualParent<DataGridRow>(typeButton);
            // The button's parent grid holds the text box at Children[0], the button at
            // Children[1] and the popup at Children[2].
            Grid gridWithAssets = typeButton.Parent as Grid;
            if (gridWithAssets != null)
            {
                System.Windows.Controls.TextBox tb = (System.Windows.Controls.TextBox)gridWithAssets.Children[0];
                Popup popup = (Popup)gridWithAssets.Children[2];
                popup.Placement = PlacementMode.RelativePoint;
                if (!popup.IsOpen)
                {
                    System.Windows.Controls.ListView lview = new System.Windows.Controls.ListView();
                    // The list is filled with the value type names, and its selection handler is
                    // attached before the list is placed in the popup.
                    CreateValueTypes(ref lview);
                    popup.Width = 110;
                    popup.Child = lview;
                    // The popup opens at an offset equal to the text box height, positioned
                    // relative to the grid, and stays open until a pick, a second click or the
                    // mouse leaving.
                    popup.VerticalOffset = tb.Height;
                    popup.StaysOpen = true;
                    popup.IsOpen = true;
                }
                else if (popup.IsOpen)
                {
                    popup.StaysOpen = false;
                    popup.IsOpen = false;
                }
            }
            // The name cell is kept in editing so the row remains in edit while the type is
            // chosen.
            DataGridCellsPanel cellspanel = FindVisualChild<DataGridCellsPanel>(row);
            if (cellspanel != null)
            {
                DataGridCell cellOne = cellspanel.Children[0] as DataGridCell;
                cellOne.IsEditing = true;
            }
        }

        /// <summary>
        /// Method to create dropdown list for the current control.
        /// </summary>
        /// <param name="lview"></param>
        private void CreateValueTypes(ref System.Windows.Controls.ListView lview)
        {
            // Adds 32 type names in fixed order; ValueType_SelectionChanged later maps the picked
            // name to a value type through GetPropertyValueType.
            lview.Items.Add("Bool");
            lview.Items.Add("Character");
            lview.Items.Add("Integer");
            lview.Items.Add("Double");
            lview.Items.Add("String");
            lview.Items.Add("Real");
            lview.Items.Add("DateTime");
            lview.Items.Add("Mass");
            lview.Items.Add("MassX");
            lview.Items.Add("MassY");
            lview.Items.Add("MassZ");
            lview.Items.Add("Length");
            lview.Items.Add("Angle");
            lview.Items.Add("Volume");
            lview.Items.Add("Area");
            lview.Items.Add("Density");
            lview.Items.Add("PrincipalX");
            lview.Items.Add("PrincipalY");
            lview.Items.Add("PrincipalZ");
            lview.Items.Add("PrincipalAxisX");
            lview.Items.Add("PrincipalAxisY");
            lview.Items.Add("PrincipalAxisZ");
            lview.Items.Add("Inertia");
            lview.Items.Add("InertiaXX");
            lview.Items.Add("InertiaXY");
            lview.Items.Add("InertiaXZ");
            lview.Items.Add("InertiaYX");
            lview.Items.Add("InertiaYY");
            lview.Items.Add("InertiaYZ");
            lview.Items.Add("InertiaZX");
            lview.Items.Add("InertiaZY");
            lview.Items.Add("InertiaZZ");
            // Each list built here gets its own subscription, since a new list is created every
            // time the popup opens.
            lview.SelectionChanged += new SelectionChangedEventHandler(ValueType_SelectionChanged);
        }

        /// <summary>
        /// Method to handle the selection change event of ValueType dropdown list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Writes the picked type name into the type box and into D.ValueType, closes the
            // popup, and then resets the value cell to suit the new type.
            System.Windows.Controls.ListView lv = sender as System.Windows.Controls.ListView;
            //Display the name in textbox where it is selected
            string lbSelectedItem = lv.SelectedItem.ToString();
            // The list's parent is the popup and the popup's parent is the cell grid; the text box
            // is that grid's Children[0].
            Popup popId = (Popup)lv.Parent;
            Grid gridId = popId.Parent as Grid;
            if (lv != null)
            {
                if (gridId != null)
                {
                    System.Windows.Controls.TextBox tBox = gridId.Children[0] as System.Windows.Controls.TextBox;
                    tBox.Text = lbSelectedItem;
                    // The row's Metadata comes from the DataContext of the event source, which is
                    // inherited from the row.
                    Metadata D = (Metadata)((FrameworkElement)e.Source).DataContext;
                    if (D != null)
                    {
                        D.ValueType = lbSelectedItem;
                    }
                }
                popId.IsOpen = false;
                popId.StaysOpen = false;
            }
            // Finds the value cell (cell 2) of the same row to reset it for the new type.
            DataGridCellsPanel cellspanel = FindVisualChild<DataGridCellsPanel>(FindVisualParent<DataGridRow>(popId));
            Grid gridValue = FindVisualChild<Grid>(cellspanel.Children[2] as DataGridCell);
            System.Windows.Controls.TextBox txtValue = FindVisualChild<System.Windows.Controls.TextBox>(gridValue);
            // In every case below the value is cleared, so a value typed for the old type is not
            // kept.
            ValType = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(lbSelectedItem);
            switch (ValType)
            {
                // Bool: the box becomes read-only and its dropdown button is shown, so the value
                // can only be picked as True or False.
                case UnifiedInterop.VALUE_TYPE.VT_BOOL:
                    txtValue.Text = string.Empty;
                    txtValue.IsReadOnly = true;
                    gridValue.Children[1].Visibility = System.Windows.Visibility.Visible;
                    break;
                // DateTime: the calendar button is shown, typing stays allowed, and the numeric
                // filter is detached.
                case UnifiedInterop.VALUE_TYPE.VT_DateTime:
                    txtValue.Text = string.Empty;
                    gridValue.Children[1].Visibility = System.Windows.Visibility.Visible;
                    txtValue.IsReadOnly = false;
                    txtValue.PreviewTextInput -= Tbox_PreviewTextInput;
                    break;
                // Numeric and physical quantity types hide the button and attach the digit filter
                // Tbox_PreviewTextInput.
                case UnifiedInterop.VALUE_TYPE.VT_INT:
                case UnifiedInterop.VALUE_TYPE.VT_LONG_INT:
                case UnifiedInterop.VALUE_TYPE.VT_LONG_REAL:
                case UnifiedInterop.VALUE_TYPE.VT_MASS:
                case UnifiedInterop.VALUE_TYPE.VT_MASSX:
                case UnifiedInterop.VALUE_TYPE.VT_MASSY:
                case UnifiedInterop.VALUE_TYPE.VT_MASSZ:
                case UnifiedInterop.VALUE_TYPE.VT_LENGTH:
                case UnifiedInterop.VALUE_TYPE.VT_ANGLE:
                case UnifiedInterop.VALUE_TYPE.VT_VOLUME:
                case UnifiedInterop.VALUE_TYPE.VT_AREA:
                case UnifiedInterop.VALUE_TYPE.VT_DENSITY:                
                case UnifiedInterop.VALUE_TYPE.VT_PRINCIPALX:
                case UnifiedInterop.VALUE_TYPE.VT_PRINCIPALY:
                case UnifiedInterop.VALUE_TYPE.VT_PRINCIPALZ:
                case UnifiedInterop.VALUE_TYPE.VT_PRINCIPALAXISX:
                case UnifiedInterop.VALUE_TYPE.VT_PRINCIPALAXISY:
                case UnifiedInterop.VALUE_TYPE.VT_PRINCIPALAXISZ:
                case UnifiedInterop.VALUE_TYPE.VT_INERTIA:
                case UnifiedInterop.VALUE_TYPE.VT_INERTIAXX:
                case UnifiedInterop.VALUE_TYPE.VT_INERTIAXY:
                case UnifiedInterop.VALUE_TYPE.VT_INERTIAXZ:
                case UnifiedInterop.VALUE_TYPE.VT_INERTIAYX:
                case UnifiedInterop.VALUE_TYPE.VT_INERTIAYY:
                case UnifiedInterop.VALUE_TYPE.VT_INERTIAYZ:
                case UnifiedInterop.VALUE_TYPE.VT_INERTIAZX:
                case UnifiedInterop.VALUE_TYPE.VT_INERTIAZY:
                case UnifiedInterop.VALUE_TYPE.VT_INERTIAZZ:
                    gridValue.Children[1].Visibility = System.Windows.Visibility.Hidden;
                    txtValue.Text = string.Empty;
                    txtValue.IsReadOnly = false;
                    txtValue.PreviewTextInput += Tbox_PreviewTextInput;
                    break;
                default:
                    // Any other type, such as String, gets a plain editable box; detaching the
                    // filter with -= has no effect when it was never attached.
                    gridValue.Children[1].Visibility = System.Windows.Visibility.Hidden;
                    txtValue.Text = string.Empty;
                    txtValue.IsReadOnly = false;
                    txtValue.PreviewTextInput -= Tbox_PreviewTextInput;
                    break;
            }
        }

        /// <summary>
        /// Method to show the dropdown when the DateTime Calendar when the value type is of DateTime
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pickcalendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            // Writes the picked calendar date into the value box in the MM/dd/yyyy HH:mm:ss form
            // that IsValidDateFormat accepts on its first pattern; a cleared selection writes an
            // empty string.
            Calendar myCalendar = sender as Calendar;
            Popup popId = (Popup)myCalendar.Parent;
            // The calendar's parent is the popup, whose parent grid holds the value text box at
            // Children[0].
            System.Windows.Controls.TextBox tbox =(System.Windows.Controls.TextBox)((Grid)popId.Parent).Children[0];
            if (myCalendar != null)
            {
                tbox.Text = myCalendar.SelectedDate.HasValue
                    ? myCalendar.SelectedDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
                    : string.Empty;
                // The popup closes after each pick.
                if (popId.IsOpen)
                {
                    popId.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// Method to enter only the numeric values in textbox of 'Value' Column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tbox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches any character other than a digit, a dot or a minus; a match
            // marks the input as handled, which stops it from reaching the box. For example, "7"
            // and "-" pass while "a" is blocked.
            Regex regex = new Regex("[^0-9.-]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Method to handle the selection in the dropdown list containing 'True and False' values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Writes the picked True or False into the value box and into D.PropertyValue, then
            // closes the popup.
            System.Windows.Controls.ListView lv = sender as System.Windows.Controls.ListView;
            //Display the name in textbox where it is selected
            string lbSelectedItem = lv.SelectedItem.ToString();
            if (lv != null)
            {
                // The list's parent is the popup, and the popup's parent is the value cell grid
                // whose Children[0] is the value text box.
                Popup popId = (Popup)lv.Parent;
                Grid gridId = popId.Parent as Grid;
                if (gridId != null)
                {
                    System.Windows.Controls.TextBox tBox = gridId.Children[0] as System.Windows.Controls.TextBox;
                    tBox.Text = lbSelectedItem;
                    Metadata D = (Metadata)((FrameworkElement)e.Source).DataContext;
                    if (D != null)
                    {
                        D.PropertyValue = lbSelectedItem;
                    }
                }
                popId.IsOpen = false;
                popId.StaysOpen = false;
            }
        }

        /// <summary>
        /// Method to edit the Value for the current cell.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // On focus, the value cell adapts to the type currently shown in the row's type box,
            // read from cell 1.
            System.Windows.Controls.TextBox tb = sender as System.Windows.Controls.TextBox;
            Grid gridId = (System.Windows.Controls.Grid)tb.Parent;
            DataGridCellsPanel cellspanel = FindVisualChild<DataGridCellsPanel>(FindVisualParent<DataGridRow>(tb));
            Grid gridValueType = FindVisualChild<Grid>(cellspanel.Children[1] as DataGridCell);
            System.Windows.Controls.TextBox tbValueType = FindVisualChild<System.Windows.Controls.TextBox>(gridValueType);
            if (gridId != null)
            {
                // The type is read from the type box text, so a type typed there rather than
                // picked also takes effect.
                ValType = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(tbValueType.Text);
                switch (ValType)
                {
                    // Bool: the dropdown button is shown and the box becomes read-only, so only
                    // the True/False list can set the value.
                    case UnifiedInterop.VALUE_TYPE.VT_BOOL:
                        System.Windows.Controls.Button btnValue = (System.Windows.Controls.Button)gridId.Children[1];
                        btnValue.Visibility = System.Windows.Visibility.Visible;
                        tb.IsReadOnly = true;
                        break;
                    // DateTime: the calendar button is shown, but typing directly remains
                    // possible.
                    case UnifiedInterop.VALUE_TYPE.VT_DateTime:
                        System.Windows.Controls.Button btn = (System.Windows.Controls.Button)gridId.Children[1];
                        btn.Visibility = System.Windows.Visibility.Visible;
                        break;
                    default:
                        // Other types: the box's current text is copied into D.PropertyValue.
                        Metadata D = (Metadata)((FrameworkElement)e.Source).DataContext;
                        if (D != null)
                        {
                            D.PropertyValue = tb.Text;
                        }
                        break;
                }
            }
            // The name cell is kept in editing so the row stays in edit while the value is being
            // entered.
            if (cellspanel != null)
            {
                DataGridCell cellTwo = cellspanel.Children[0] as DataGridCell;
                cellTwo.IsEditing = true;
            }
        }

        /// <summary>
        /// Keeps D.PropertyValue in step with every change to the value box. Confirm checks dates
        /// against D.PropertyValue but checks completeness against the box text, so the two must
        /// match.
        /// </summary>
        private void valueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            System.Windows.Controls.TextBox tb = sender as System.Windows.Controls.TextBox;
            // The Metadata is taken from the event source's DataContext without a null check.
            Metadata D = (Metadata)((FrameworkElement)e.Source).DataContext;
            D.PropertyValue = tb.Text;
            // Each change also puts the row's name cell back into editing.
            DataGridCellsPanel cellspanel = FindVisualChild<DataGridCellsPanel>(FindVisualParent<DataGridRow>(tb));
            if (cellspanel != null)
            {
                DataGridCell cellOne = cellspanel.Children[0] as DataGridCell;
                cellOne.IsEditing = true;
            }
        }
        /// <summary>
        /// Method to show the dropdown list  - while click the drop down in Value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueButton_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the value popup: it opens a True/False list for Bool, a calendar for
            // DateTime, and nothing for any other type.
            System.Windows.Controls.Button valueButton = sender as System.Windows.Controls.Button;
            DataGridCellsPanel cellspanel = FindVisualChild<DataGridCellsPanel>(FindVisualParent<DataGridRow>(valueButton));
            // The type is read from the text box in the row's cell 1 at click time.
            Grid gridValueType = FindVisualChild<Grid>(cellspanel.Children[1] as DataGridCell);
            System.Windows.Controls.TextBox tbValueType = FindVisualChild<System.Windows.Controls.TextBox>(gridValueType);
            Grid gridWithAssets = valueButton.Parent as Grid;
            if (gridWithAssets != null)
            {
                System.Windows.Controls.TextBox tb = (System.Windows.Controls.TextBox)gridWithAssets.Children[0];
                Popup popup = (Popup)gridWithAssets.Children[2];
                popup.Placement = PlacementMode.RelativePoint;
                if (!popup.IsOpen)
                {
                    ValType = DRARINIXTreeNode.PROPERTY_STR.GetPropertyValueType(tbValueType.Text);
                    // Bool: a new two-item list is built on every opening, and its picks go to
                    // ValueList_SelectionChanged.
                    if (ValType == UnifiedInterop.VALUE_TYPE.VT_BOOL)
                    {
                        System.Windows.Controls.ListView lview = new System.Windows.Controls.ListView();
                        lview.Items.Add("True");
                        lview.Items.Add("False");

                        lview.SelectionChanged += new SelectionChangedEventHandler(ValueList_SelectionChanged);
                        popup.Width = 110;
                        popup.Child = lview;
                        popup.Height = lview.Height;
                        popup.VerticalOffset = tb.Height;
                        popup.StaysOpen = true;
                        popup.IsOpen = true;
                    }
                    else if (ValType == UnifiedInterop.VALUE_TYPE.VT_DateTime)
                    {
                        // DateTime: a new calendar is built on every opening, and its pick goes to
                        // Pickcalendar_SelectedDatesChanged, which fills the box and closes the
                        // popup.
                        Calendar pickCalendar = new Calendar();
                        pickCalendar.SelectedDatesChanged += new EventHandler<SelectionChangedEventArgs>(Pickcalendar_SelectedDatesChanged);
                        popup.Width = pickCalendar.Width;
                        popup.Child = pickCalendar;
                        popup.Height = pickCalendar.Height;
                        popup.VerticalOffset = tb.Height;
                        popup.StaysOpen = true;
                        popup.IsOpen = true;
                    }
                }
                else if (popup.IsOpen)
                {
                    // A second click closes the open popup, whatever it contains.
                    popup.StaysOpen = false;
                    popup.IsOpen = false;
                }
            }
            // The name cell is kept in editing so the row stays in edit mode while a popup is
            // used.
            if (cellspanel != null)
            {
                DataGridCell cellOne = cellspanel.Children[0] as DataGridCell;
                cellOne.IsEditing = true;
            }
        }
        #endregion
    }
}
