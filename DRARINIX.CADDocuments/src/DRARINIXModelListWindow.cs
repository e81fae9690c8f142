using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// The "File Configuration" window: lists the models (configurations) of a CAD file so the
    /// user picks the one to open. OK returns the picked model's index, Cancel aborts the open.
    /// </summary>
    public class DRARINIXModelListWindow : Form
    {
        private readonly ListBox m_modelList = new ListBox();
        private readonly Label m_lookInLabel = new Label();
        private readonly Button m_okButton = new Button();
        private readonly Button m_cancelButton = new Button();

        public DRARINIXModelListWindow()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 260);

            m_lookInLabel.SetBounds(8, 8, 304, 18);
            m_modelList.SetBounds(8, 30, 304, 186);
            m_modelList.DoubleClick += (s, e) => { if (m_modelList.SelectedIndex >= 0) m_okButton.PerformClick(); };
            m_okButton.SetBounds(156, 226, 75, 25);
            m_okButton.Text = "OK";
            m_okButton.DialogResult = DialogResult.OK;
            m_cancelButton.SetBounds(237, 226, 75, 25);
            m_cancelButton.Text = "Cancel";
            m_cancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;
            Controls.AddRange(new Control[] { m_lookInLabel, m_modelList, m_okButton, m_cancelButton });
        }

        /// <summary>The translator's configuration detail of the file (the kind of its configurations).</summary>
        public int LISTVIEWCONFIGDETAIL { get; set; }

        /// <summary>The index of the picked model.</summary>
        public int GetModelNumber
        {
            get { return Math.Max(m_modelList.SelectedIndex, 0); }
        }

        /// <summary>Shows the file's folder as the window's "Look in".</summary>
        public void SetDefaultConfiguration(string fileName)
        {
            m_lookInLabel.Text = "Look in: " + Path.GetDirectoryName(fileName);
        }

        public void SetListViewModelItems(string[] modelNames)
        {
            m_modelList.Items.Clear();
            if (modelNames != null)
                m_modelList.Items.AddRange(modelNames);
            if (m_modelList.Items.Count > 0)
                m_modelList.SelectedIndex = 0;
        }

        /// <summary>Selects the model at index (counted from the end of the list when ascending is false).</summary>
        public void SetActiveItem(int index, bool ascending)
        {
            int position = ascending ? index : m_modelList.Items.Count - 1 - index;
            if (position >= 0 && position < m_modelList.Items.Count)
                m_modelList.SelectedIndex = position;
        }

        /// <summary>Shows the window modally over owner with the given title.</summary>
        public void Display(IWin32Window owner, string title)
        {
            Text = title;
            ShowDialog(owner);
        }
    }
}
