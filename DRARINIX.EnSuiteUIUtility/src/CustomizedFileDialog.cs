/*
 * Implements an open-file dialog in plain WinForms controls: a list of folders and files, a name
 * box, a file type combo, and Open and Cancel buttons. OnLoad parses Filter into combo entries and
 * pattern lists, picks the starting folder and fills the list. Selecting an entry fills the name,
 * double-clicking a folder enters it, and Commit checks the typed name before closing with OK. The
 * static helpers map int window handles back to controls and convert between screen and client
 * coordinates, so derived dialogs can find controls by ID, move them and add their own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Window handles travel as int in these delegates and in the helpers below; Control.FromHandle
    /// turns them back into controls.
    /// </summary>
    public delegate void FileDialogLoadEventHandler(int parent);
    public delegate void FilterComboboxEventHandler(int filterComboHandle);
    public delegate void FileSelectionChangedEventHandler(string path);
    public delegate bool FileCommitEventHandler(string fileName);

    /// <summary>
    /// An open-file dialog whose buttons and combo can be renamed, moved and joined by new controls:
    /// derived dialogs address its controls by dialog control ID (FileDialogCntrlID) or window handle,
    /// in screen coordinates, and hook its load, filter, selection and commit steps.
    /// </summary>
    public class CustomizedFileDialog : Form
    {
        /// <summary>
        /// These numbers are the keys of m_controls, under which the constructor registers its
        /// controls. GetDlgItem, SetControlText and MoveControl take them as int.
        /// </summary>
        public enum FileDialogCntrlID
        {
            BUTTON_OPEN = 1,
            BUTTON_CANCEL = 2,
            COMBO_FILETYPELABEL = 0x441,
            LABEL_FILENAME = 0x442,
            COMBO_FILETYPE = 0x470,
            EDIT_FILENAME = 0x47c,
            LIST_FILES = 0x460
        }

        /// <summary>
        /// Holds edges, not sizes: width is Right minus Left.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        public struct POINT
        {
            public int X;
            public int Y;
        }

        public event FileDialogLoadEventHandler LoadEventHandler;
        public event FilterComboboxEventHandler FilterComboboxEventHandler;
        public event FileSelectionChangedEventHandler SelectionChanged;
        public event FileCommitEventHandler CommitEventHandler;

        private readonly Dictionary<int, Control> m_controls = new Dictionary<int, Control>();
        private readonly ListView m_fileList = new ListView();
        private readonly TextBox m_fileNameEdit = new TextBox();
        private readonly ComboBox m_fileTypeCombo = new ComboBox();
        /// <summary>
        /// Kept parallel to the combo items: entry i holds the patterns of combo item i.
        /// </summary>
        private readonly List<string[]> m_filterPatterns = new List<string[]>();
        /// <summary>
        /// The folder the list shows. OnLoad sets it, and double-clicking a folder or typing its
        /// name changes it.
        /// </summary>
        private string m_directory;

        public CustomizedFileDialog()
        {
            Text = "Open";
            ClientSize = new Size(560, 360);
            FormBorderStyle = FormBorderStyle.Sizable;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;

            m_fileList.SetBounds(8, 8, 544, 250);
            m_fileList.View = View.List;
            m_fileList.MultiSelect = false;
            m_fileList.SelectedIndexChanged += delegate { OnFileSelected(); };
            m_fileList.DoubleClick += delegate { OnFileActivated(); };
            Label fileNameLabel = new Label { Text = "File name:", AutoSize = true, Location = new Point(8, 272) };
            m_fileNameEdit.SetBounds(100, 268, 360, 20);
            Label fileTypeLabel = new Label { Text = "Files of type:", AutoSize = true, Location = new Point(8, 302) };
            m_fileTypeCombo.SetBounds(100, 298, 360, 21);
            m_fileTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            // Refills the list before the handler runs, so the handler sees the list for the new
            // filter.
            m_fileTypeCombo.SelectedIndexChanged += delegate
            {
                FillFileList();
                FilterComboboxEventHandler?.Invoke((int)m_fileTypeCombo.Handle);
            };
            Button openButton = new Button { Text = "&Open", Bounds = new Rectangle(472, 267, 75, 23) };
            openButton.Click += delegate { Commit(); };
            // Cancel closes through its DialogResult and never calls Commit.
            Button cancelButton = new Button { Text = "Cancel", Bounds = new Rectangle(472, 297, 75, 23), DialogResult = DialogResult.Cancel };
            // Enter presses Open, so it too goes through Commit.
            AcceptButton = openButton;
            CancelButton = cancelButton;

            AddControl(FileDialogCntrlID.LIST_FILES, m_fileList);
            AddControl(FileDialogCntrlID.LABEL_FILENAME, fileNameLabel);
            AddControl(FileDialogCntrlID.EDIT_FILENAME, m_fileNameEdit);
            AddControl(FileDialogCntrlID.COMBO_FILETYPELABEL, fileTypeLabel);
            AddControl(FileDialogCntrlID.COMBO_FILETYPE, m_fileTypeCombo);
            AddControl(FileDialogCntrlID.BUTTON_OPEN, openButton);
            AddControl(FileDialogCntrlID.BUTTON_CANCEL, cancelButton);
        }

        #region Properties
        public FILEDIALOGOPTION SetFileDialogOption { get; set; }

        /// <summary>Full path of the file chosen; empty until a file is named.</summary>
        public string FileName { get; set; } = string.Empty;

        public string InitialDirectory { get; set; }

        /// <summary>Filter pairs as in the WinForms dialogs: "Name|*.a;*.b|Name|*.c".</summary>
        public string Filter { get; set; } = "All Files (*.*)|*.*";

        /// <summary>The text of the file type entry selected in the combo.</summary>
        public string SelectedTextofSaveAsType
        {
            get { return m_fileTypeCombo.SelectedItem as string ?? string.Empty; }
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // For example, "Parts|*.stp;*.step|All|*.*" gives combo items Parts and All, with
            // patterns {*.stp, *.step} and {*.*}. A trailing name with no pattern is dropped, and
            // empty patterns from ";;" are removed.
            string[] parts = (Filter ?? string.Empty).Split('|');
            m_fileTypeCombo.Items.Clear();
            m_filterPatterns.Clear();
            for (int i = 0; i + 1 < parts.Length; i += 2)
            {
                m_fileTypeCombo.Items.Add(parts[i]);
                m_filterPatterns.Add(parts[i + 1].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            }
            // The start folder is InitialDirectory if it exists, else the folder of FileName, else
            // the current directory.
            m_directory = Directory.Exists(InitialDirectory) ? InitialDirectory
                : (FileName.Length > 0 && Directory.Exists(Path.GetDirectoryName(FileName)) ? Path.GetDirectoryName(FileName) : Environment.CurrentDirectory);
            // Selecting item 0 fires the combo's SelectedIndexChanged, which fills the list and
            // raises FilterComboboxEventHandler before LoadEventHandler below. With no filter
            // items the list is filled with *.*.
            if (m_fileTypeCombo.Items.Count > 0)
                m_fileTypeCombo.SelectedIndex = 0;
            else
                FillFileList();
            LoadEventHandler?.Invoke((int)Handle);
        }

        private void AddControl(FileDialogCntrlID id, Control control)
        {
            // An ID added again replaces the earlier entry in the map.
            m_controls[(int)id] = control;
            Controls.Add(control);
        }

        private void FillFileList()
        {
            m_fileList.BeginUpdate();
            m_fileList.Items.Clear();
            DirectoryInfo folder = new DirectoryInfo(m_directory);
            // Each item's Tag holds a full path, which the selection and activation handlers read.
            // The ".." entry leads to the parent and is left out at a drive root.
            if (folder.Parent != null)
                m_fileList.Items.Add(new ListViewItem("..") { Tag = folder.Parent.FullName });
            foreach (DirectoryInfo sub in folder.GetDirectories().OrderBy(d => d.Name))
                m_fileList.Items.Add(new ListViewItem("[" + sub.Name + "]") { Tag = sub.FullName });
            string[] patterns = m_fileTypeCombo.SelectedIndex >= 0 ? m_filterPatterns[m_fileTypeCombo.SelectedIndex] : new[] { "*.*" };
            // A file matching several patterns, such as *.stp and *.*, is listed once. Files are
            // sorted by full path and come after the folders.
            foreach (string file in patterns.SelectMany(p => Directory.GetFiles(m_directory, p.Trim())).Distinct().OrderBy(f => f))
                m_fileList.Items.Add(new ListViewItem(Path.GetFileName(file)) { Tag = file });
            m_fileList.EndUpdate();
        }

        private void OnFileSelected()
        {
            if (m_fileList.SelectedItems.Count == 0)
                return;
            string path = (string)m_fileList.SelectedItems[0].Tag;
            // Only a file fills the name box and FileName; a folder still raises SelectionChanged
            // with its path.
            if (File.Exists(path))
            {
                m_fileNameEdit.Text = Path.GetFileName(path);
                FileName = path;
            }
            SelectionChanged?.Invoke(path);
        }

        private void OnFileActivated()
        {
            if (m_fileList.SelectedItems.Count == 0)
                return;
            string path = (string)m_fileList.SelectedItems[0].Tag;
            // A folder or ".." is entered. A file is committed with the name that the preceding
            // selection put in the name box.
            if (Directory.Exists(path))
            {
                m_directory = path;
                FillFileList();
            }
            else
                Commit();
        }

        /// <summary>
        /// The Open step: the named file must exist; the commit handlers may keep the dialog open.
        /// </summary>
        private void Commit()
        {
            string name = m_fileNameEdit.Text.Trim();
            if (name.Length == 0)
                return;
            // A relative name is taken from the listed folder. A folder name navigates into that
            // folder and clears the box instead of closing.
            string path = Path.IsPathRooted(name) ? name : Path.Combine(m_directory, name);
            if (Directory.Exists(path))
            {
                m_directory = path;
                m_fileNameEdit.Text = string.Empty;
                FillFileList();
                return;
            }
            if (!File.Exists(path))
            {
                MessageBox.Show(this, path + "\nFile not found.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // FileName is set before the handlers run, and it stays set even if one of them
            // rejects the file.
            FileName = path;
            if (CommitEventHandler != null && !CommitEventHandler(path))
                return;
            // Setting DialogResult on a modal form closes it with OK.
            DialogResult = DialogResult.OK;
        }

        #region Control access
        /// <summary>Presses the Open button.</summary>
        public void FireOpenBtnClick()
        {
            Commit();
        }

        /// <summary>The window handle of the dialog's control with the given ID, or 0.</summary>
        public static int GetDlgItem(int parent, int controlID)
        {
            // Only the handle of a CustomizedFileDialog counts as parent; any other handle, or an
            // unknown ID, gives 0.
            CustomizedFileDialog dialog = Control.FromHandle((IntPtr)parent) as CustomizedFileDialog;
            Control control;
            if (dialog == null || !dialog.m_controls.TryGetValue(controlID, out control))
                return 0;
            return (int)control.Handle;
        }

        /// <summary>The window's rectangle in screen coordinates.</summary>
        public static bool GetWindowRect(int handle, ref RECT rect)
        {
            Control control = Control.FromHandle((IntPtr)handle);
            if (control == null)
                return false;
            // A control without a parent already has its bounds in screen coordinates, while a
            // child's are converted from its parent's client coordinates. For example, a control
            // at (10, 20) in a dialog whose client area starts on screen at (300, 200) gives Left
            // 310 and Top 220.
            Rectangle bounds = control.Parent == null ? control.Bounds : control.Parent.RectangleToScreen(control.Bounds);
            rect.Left = bounds.Left;
            rect.Top = bounds.Top;
            rect.Right = bounds.Right;
            rect.Bottom = bounds.Bottom;
            return true;
        }

        public static bool ScreenToClient(int handle, ref POINT point)
        {
            Control control = Control.FromHandle((IntPtr)handle);
            if (control == null)
                return false;
            // This is the inverse of the screen conversion above: for that same dialog's handle,
            // screen point (310, 220) becomes (10, 20).
            Point client = control.PointToClient(new Point(point.X, point.Y));
            point.X = client.X;
            point.Y = client.Y;
            return true;
        }

        public void ReSizeDialog(RECT rect)
        {
            // For example, Left 100 and Right 700 give a width of 600.
            Bounds = Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        public void SetControlText(int controlID, string text)
        {
            Control control;
            if (m_controls.TryGetValue(controlID, out control))
                control.Text = text;
        }

        /// <summary>Adds a control at a point of the dialog's client area.</summary>
        public void SetControl(Control control, POINT topLeft, Size size)
        {
            // Unlike MoveControl, this takes client coordinates. BringToFront keeps the new
            // control above the dialog's own controls where they overlap.
            control.Location = new Point(topLeft.X, topLeft.Y);
            control.Size = size;
            Controls.Add(control);
            control.BringToFront();
        }

        /// <summary>Moves a control, given by ID or window handle, to a point in screen coordinates.</summary>
        public void MoveControl(int controlIDOrHandle, POINT screenTopLeft)
        {
            Control control;
            // IDs are tried first, so a number that is a key of m_controls is never read as a
            // handle. A control without a parent is left where it is.
            if (!m_controls.TryGetValue(controlIDOrHandle, out control))
                control = Control.FromHandle((IntPtr)controlIDOrHandle);
            if (control != null && control.Parent != null)
                control.Location = control.Parent.PointToClient(new Point(screenTopLeft.X, screenTopLeft.Y));
        }
        #endregion
    }
}
