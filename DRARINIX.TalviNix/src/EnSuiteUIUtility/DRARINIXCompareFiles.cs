/*
 * Builds in code the first wizard page for comparing files: a read-only source path, a target path
 * box with a "..." button that pops up a list of open CAD documents, and an icon. Picking a list
 * item puts that document's file name in the box and stores its name and model number in the box's
 * Tag. GetSelectedTargetFile uses that model number only while the box text still equals the
 * stored name. The list stays empty until SetDocumentsList runs, and DisableListView reads its
 * count, so DisableListView belongs after that call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Base of the compare dialog (the product's own, missing from the first commit): a wizard whose
    /// first page shows the source file and takes the target file, typed or chosen from the open
    /// CAD documents in a drop-down list. The derived dialog adds its pages and handles the tab
    /// change, Next and Finish. Built in TalviNix, as it derives from LorlaLio's DRARINIXWizard.
    /// </summary>
    public class DRARINIXCompareFiles : DRARINIXWizard
    {
        /// <summary>
        /// The only page built here; it becomes the file tab that InitializeControls selects.
        /// </summary>
        protected UltraTabPageControl ultraTabPageControl1;
        protected DRARINIXLabel drarinixTabHeaderLabel1;
        protected DRARINIXGroupBox drarinixCompareSourceFileGroupBox;
        protected DRARINIXEditBox drarinixCompareSourceFileEditBox;
        protected DRARINIXGroupBox drarinixCompareTargetFileGroupBox;
        protected DRARINIXEditBox drarinixCompareTargetFileEditBox;
        protected DRARINIXButton drarinixCompareTargetFileBrowseBtn;
        /// <summary>
        /// Not placed on the page; it appears only inside popupControlContainer, shown below the
        /// browse button.
        /// </summary>
        protected DRARINIXListView drarinixCompareListView;
        protected PictureBox pictureBox1;
        protected UltraPopupControlContainer popupControlContainer;

        /// <summary>The documents open in the application, set by the derived dialog.</summary>
        protected List<IDocument> OPENEDDOCS = new List<IDocument>();

        /// <summary>
        /// Creates every control, places each one in pixels relative to its parent, then wires the
        /// events. drarinixTabControl1 and the Next and Finish buttons are inherited from
        /// DRARINIXWizard, whose constructor runs before this one.
        /// </summary>
        public DRARINIXCompareFiles()
        {
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.drarinixTabHeaderLabel1 = new DRARINIXLabel();
            this.drarinixCompareSourceFileGroupBox = new DRARINIXGroupBox();
            this.drarinixCompareSourceFileEditBox = new DRARINIXEditBox();
            this.drarinixCompareTargetFileGroupBox = new DRARINIXGroupBox();
            this.drarinixCompareTargetFileEditBox = new DRARINIXEditBox();
            this.drarinixCompareTargetFileBrowseBtn = new DRARINIXButton();
            this.drarinixCompareListView = new DRARINIXListView();
            this.pictureBox1 = new PictureBox();
            this.popupControlContainer = new UltraPopupControlContainer();

            this.drarinixTabHeaderLabel1.Text = "Select the files to compare";
            this.drarinixTabHeaderLabel1.SetBounds(10, 10, 420, 20);
            this.drarinixCompareSourceFileGroupBox.Text = "Source file";
            this.drarinixCompareSourceFileGroupBox.SetBounds(10, 40, 420, 55);
            // Read-only, so the source path changes only when code sets it.
            this.drarinixCompareSourceFileEditBox.ReadOnly = true;
            this.drarinixCompareSourceFileEditBox.SetBounds(10, 20, 400, 21);
            this.drarinixCompareSourceFileGroupBox.Controls.Add(this.drarinixCompareSourceFileEditBox);
            this.drarinixCompareTargetFileGroupBox.Text = "Target file";
            this.drarinixCompareTargetFileGroupBox.SetBounds(10, 105, 420, 55);
            // The width of 370 leaves room for the 25-pixel button at x 385. That button ends at
            // 410 inside the 420-wide group box, so the right margin matches the left margin of
            // 10.
            this.drarinixCompareTargetFileEditBox.SetBounds(10, 20, 370, 21);
            this.drarinixCompareTargetFileBrowseBtn.Text = "...";
            this.drarinixCompareTargetFileBrowseBtn.SetBounds(385, 20, 25, 21);
            this.drarinixCompareTargetFileGroupBox.Controls.Add(this.drarinixCompareTargetFileEditBox);
            this.drarinixCompareTargetFileGroupBox.Controls.Add(this.drarinixCompareTargetFileBrowseBtn);
            // Only a size is set, because the popup container places the list when it opens.
            this.drarinixCompareListView.Size = new System.Drawing.Size(370, 120);
            this.popupControlContainer.PopupControl = this.drarinixCompareListView;
            this.pictureBox1.SetBounds(10, 170, 32, 32);
            this.ultraTabPageControl1.Controls.Add(this.drarinixTabHeaderLabel1);
            this.ultraTabPageControl1.Controls.Add(this.drarinixCompareSourceFileGroupBox);
            this.ultraTabPageControl1.Controls.Add(this.drarinixCompareTargetFileGroupBox);
            this.ultraTabPageControl1.Controls.Add(this.pictureBox1);
            this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl1);
            UltraTab fileTab = new UltraTab();
            fileTab.TabPage = this.ultraTabPageControl1;
            fileTab.Text = "tab1";
            this.drarinixTabControl1.Tabs.Add(fileTab);

            this.drarinixCompareTargetFileBrowseBtn.Click += new EventHandler(BrowseBtn_Click);
            // TextChanged fires both for typing and for a list pick, so Next is updated after
            // every change to the target text.
            this.drarinixCompareTargetFileEditBox.TextChanged += delegate { SetNextButtonEnableStatus(); };
            this.drarinixCompareListView.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(CompareListView_ItemSelectionChanged);
            // Each delegate calls a virtual method, so a derived dialog's override receives the
            // tab, Next and Finish events.
            this.drarinixTabControl1.SelectedTabChanged += delegate(object sender, SelectedTabChangedEventArgs e) { drarinixTabControl1_SelectedTabChanged(sender, e); };
            this.drarinixButtonNext.Click += delegate(object sender, EventArgs e) { drarinixButtonNext_Click(sender, e); };
            this.drarinixButtonFinish.Click += delegate(object sender, EventArgs e) { drarinixButtonFinish_Click(sender, e); };
        }

        protected virtual void drarinixTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
        }

        protected virtual void drarinixButtonNext_Click(object sender, EventArgs e)
        {
        }

        protected virtual void drarinixButtonFinish_Click(object sender, EventArgs e)
        {
            // The base Finish only closes the form.
            Close();
        }

        /// <summary>Shows the file page with an empty target.</summary>
        protected void InitializeControls()
        {
            // Tabs[0] is the file page as long as no tab was added ahead of it.
            this.drarinixTabControl1.SelectedTab = this.drarinixTabControl1.Tabs[0];
            this.drarinixCompareTargetFileEditBox.Text = string.Empty;
            // Clearing Tag drops any earlier pick, so an old model number cannot carry over.
            this.drarinixCompareTargetFileEditBox.Tag = null;
            // Setting Text to an empty string does not fire TextChanged if the box was already
            // empty, so Next is updated here directly.
            SetNextButtonEnableStatus();
        }

        /// <summary>The open documents that can be compared: the CAD documents.</summary>
        protected List<IDocument> GetSupportedDocList()
        {
            List<IDocument> docList = new List<IDocument>();
            // If OPENEDDOCS is empty, the result is an empty list.
            foreach (IDocument doc in OPENEDDOCS)
                if (doc is CADDocumentBase)
                    docList.Add(doc);
            return docList;
        }

        /// <summary>Fills the drop-down list with the documents, each item tagged with its file name and model number.</summary>
        protected void SetDocumentsList(List<IDocument> docList)
        {
            this.drarinixCompareListView.Items.Clear();
            foreach (IDocument doc in docList)
            {
                CADDocumentBase cadDoc = doc as CADDocumentBase;
                // Documents that are not CAD documents are skipped here as well, so passing
                // OPENEDDOCS directly gives the same items.
                if (cadDoc == null)
                    continue;
                // The item shows DocumentName, but its Tag holds the source file name and the
                // model number as text, and that is what a pick copies.
                Infragistics.Win.UltraWinListView.UltraListViewItem item = this.drarinixCompareListView.Items.Add(null, doc.DocumentName);
                item.Tag = new string[] { cadDoc.SourceFileName, cadDoc.ModelNumber.ToString() };
            }
        }

        /// <summary>The drop-down is offered only when it holds documents.</summary>
        protected void DisableListView()
        {
            // With no items the browse button is disabled, so an empty popup cannot open; typing a
            // path still works.
            this.drarinixCompareTargetFileBrowseBtn.Enabled = this.drarinixCompareListView.Items.Count > 0;
        }

        /// <summary>Next is enabled on the file page when a target file is given.</summary>
        protected void SetNextButtonEnableStatus()
        {
            // Trim makes a target of only spaces count as empty.
            this.drarinixButtonNext.Enabled = this.drarinixCompareTargetFileEditBox.Text.Trim().Length > 0;
        }

        /// <summary>The target file; its model number when it was chosen from the open documents, else -1.</summary>
        protected string GetSelectedTargetFile(ref int modelNumber)
        {
            string fileName = this.drarinixCompareTargetFileEditBox.Text.Trim();
            string[] tag = this.drarinixCompareTargetFileEditBox.Tag as string[];
            // Set first, so the method always returns -1 unless a matching tag parses. If TryParse
            // fails, the value becomes 0.
            modelNumber = -1;
            // With tag {"part1", "3"} and text "part1" the result is 3; if the user then types
            // "part2", the result is -1. The comparison is exact and case-sensitive.
            if (tag != null && tag[0] == fileName)
                int.TryParse(tag[1], out modelNumber);
            return fileName;
        }

        private void BrowseBtn_Click(object sender, EventArgs e)
        {
            // Opens the document list anchored to the browse button.
            this.popupControlContainer.Show(this.drarinixCompareTargetFileBrowseBtn);
        }

        private void CompareListView_ItemSelectionChanged(object sender, Infragistics.Win.UltraWinListView.ItemSelectionChangedEventArgs e)
        {
            // The event also fires when items are deselected; only a single selected item is used.
            if (e.SelectedItems.Count != 1)
                return;
            string[] tag = e.SelectedItems[0].Tag as string[];
            this.drarinixCompareTargetFileEditBox.Tag = tag;
            // Tag is set before Text, so the tag and text already match when TextChanged runs.
            this.drarinixCompareTargetFileEditBox.Text = tag[0];
            // The popup closes once a document has been picked.
            this.popupControlContainer.Close();
        }
    }
}
