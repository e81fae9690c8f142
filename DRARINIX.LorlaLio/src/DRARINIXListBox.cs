/*
 * Multi-select list box that collects integer ids reported by its own SelectionObject, adding each
 * one as an item. Clicking the box, or calling SetDefaultSelectionControl(true), registers it as
 * the interaction control through FeatureBase. GetInteractionObject returns the same
 * SelectionObject instance every time. A right-click menu removes either the selected ids or all
 * items, and SetProperties/ResetProperties switch a light cyan background on and off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.LorlaLio
{
    public class DRARINIXListBox : ListBox, IControl, ISelectionControl
    {
        SelectionObject m_selectionObj;
        private ContextMenuStrip contextMenuStrip1;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem m_ClearSelected;
        private ToolStripMenuItem m_ClearAll;
        public DRARINIXListBox()
        {
            InitializeComponent();
            m_selectionObj = new SelectionObject();
            SelectionMode = SelectionMode.MultiExtended;
            // Each id fired by the selection object is appended as a boxed int. Ids are not
            // checked for duplicates, so the same id can appear more than once.
            m_selectionObj.Fireevent += new SelectionObject.CallBack(AddNewEntity);
            Click += new EventHandler(DRARINIXListBox_Click);
        }
        /// <summary>
        /// Throws when flag is true and ObjectInteraction already returns an interaction object. A
        /// false flag does nothing and does not unregister this control.
        /// </summary>
        public void SetDefaultSelectionControl(bool flag)
        {
            IInteraction obj = ObjectInteraction.GetInteractionObject();
            if (flag && obj != null)
            {
                throw new Exception("There can be only one default listbox at a time");
            }
            if (flag)
            {
                FeatureBase.SetInteractionControl(this);
            }
        }
        void DRARINIXListBox_Click(object sender, EventArgs e)
        {
            FeatureBase.SetInteractionControl(this);
        }
        public IInteraction GetInteractionObject()
        {
            return m_selectionObj;
        }
        void AddNewEntity(int id)
        {
            Items.Add(id);
        }

       
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            this.m_ClearSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ClearSelected,
            this.m_ClearAll});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(144, 48);
            // 
            // m_ClearSelected
            // 
            this.m_ClearSelected.Name = "m_ClearSelected";
            this.m_ClearSelected.Size = new System.Drawing.Size(143, 22);
            this.m_ClearSelected.Text = "Clear Selected";
            this.m_ClearSelected.Click += new System.EventHandler(this.m_ClearSelected_Click);
            // 
            // m_ClearAll
            // 
            this.m_ClearAll.Name = "m_ClearAll";
            this.m_ClearAll.Size = new System.Drawing.Size(143, 22);
            this.m_ClearAll.Text = "Clear All";
            this.m_ClearAll.Click += new System.EventHandler(this.m_ClearAll_Click);
            // 
            // DRARINIXListBox
            // 
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DRARINIXListBox_MouseDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void DRARINIXListBox_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
                contextMenuStrip1.Show(this, new Point(e.X, e.Y));
        }

        private void m_ClearSelected_Click(object sender, EventArgs e)
        {
           
            // Walks the selection from its last entry down. Each entry is cast to int, so every
            // item must be an int id. IndexOf removes the first item equal to the id: with items
            // [5, 7, 5] and the last 5 selected, index 0 is removed.
            for (int i = SelectedItems.Count; i > 0; i--)
            {
                int selectedID= (int)SelectedItems[i - 1];
                int index = Items.IndexOf(selectedID);
                Items.RemoveAt(index);
               }
           
        }

        private void m_ClearAll_Click(object sender, EventArgs e)
        {
            int iTotalItems = Items.Count;
            // Removes from the last index down to zero so every RemoveAt index stays valid. On an
            // empty list the loop does not run.
            for (int i = iTotalItems - 1; i >= 0; i--)
            {
                Items.RemoveAt(i);
            }
        }

        #region ISelectionControl Members

        /// <summary>
        /// Always reports INTERACTION.NONE as this control's selection type.
        /// </summary>
        public INTERACTION GetSelectionControlType()
        {
            return INTERACTION.NONE;
        }

        #endregion


        #region IControl Members

        public void ResetProperties()
        {
            this.ResetBackColor();
        }

        public void SetProperties()
        {
            // Highlight color applied by SetProperties; ResetProperties returns BackColor to its
            // ambient default.
            this.BackColor = Color.LightCyan;
        }

        #endregion
    }
}
