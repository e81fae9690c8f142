/*
 * Builds, in code, a wizard-style form that hosts three WPF pages inside a WinForms ElementHost,
 * and supplies the helpers a derived dialog uses to fill and read the first page. A subclass sets
 * OPENEDDOCS, can pass GetSupportedDocList to SetDocumentsList, and overrides the Next, Finish and
 * page-change hooks. Choosing a listed document copies its source file name into the target box
 * and keeps that name and its model number in the box's Tag. GetSelectedTargetFile later reads
 * them back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using WpfControls = System.Windows.Controls;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Base of the WPF compare dialog (the product's own, missing from the first commit): a form whose
    /// WPF pages sit in a tab control without headers (0 files, 1 compare preferences, 2 error page),
    /// with Previous, Next and Finish buttons the derived dialog handles. The target file is typed or
    /// chosen from the open CAD documents listed under the browse button.
    /// </summary>
    internal class WPFModelCompare : Form
    {
        protected DRARINIXLabel drarinixLabel1;
        protected DRARINIXButton drarinixButtonPrev;
        protected DRARINIXButton drarinixButtonNext;
        protected DRARINIXButton drarinixButtonFinish;
        protected ElementHost elementHost;
        protected WpfControls.TabControl tabControl;
        protected WpfControls.TextBox srcFileTxtBox;
        protected WpfControls.GroupBox targFileGroupBox;
        protected WpfControls.TextBox targFileTxtBox;
        protected WpfControls.Button targBrowseBtn;
        /// <summary>
        /// Holds KeyValuePair items. Each Key is the document name shown in the list, and each
        /// Value is the source file name followed by the model number as text.
        /// </summary>
        protected WpfControls.ListBox docListBox;
        protected WpfControls.GroupBox pointDensityGrpBox;
        protected WpfControls.RadioButton geomWithGeomRadBtn;
        protected WpfControls.RadioButton geomWithPointsRadBtn;
        protected WpfControls.RadioButton coarseRadBtn;
        protected WpfControls.RadioButton mediumRadBtn;
        protected WpfControls.RadioButton fineRadBtn;
        protected WpfControls.Label titleLabel3;
        protected WpfControls.Label problemLbl;

        /// <summary>The documents open in the application, set by the derived dialog.</summary>
        protected List<IDocument> OPENEDDOCS = new List<IDocument>();

        public WPFModelCompare()
        {
            // Read-only, so the user can see the source path but cannot edit it.
            srcFileTxtBox = new WpfControls.TextBox { IsReadOnly = true };
            targFileTxtBox = new WpfControls.TextBox();
            targBrowseBtn = new WpfControls.Button { Content = "...", Width = 25 };
            // DisplayMemberPath "Key" makes each KeyValuePair item show its document name. The
            // list starts collapsed and opens under the browse button.
            docListBox = new WpfControls.ListBox { DisplayMemberPath = "Key", MaxHeight = 120, Visibility = System.Windows.Visibility.Collapsed };
            WpfControls.DockPanel targPanel = new WpfControls.DockPanel();
            // The browse button is docked right and added first, so the text box, as the
            // DockPanel's last child, fills the remaining width.
            WpfControls.DockPanel.SetDock(targBrowseBtn, WpfControls.Dock.Right);
            targPanel.Children.Add(targBrowseBtn);
            targPanel.Children.Add(targFileTxtBox);
            WpfControls.StackPanel targStack = new WpfControls.StackPanel();
            targStack.Children.Add(targPanel);
            targStack.Children.Add(docListBox);
            targFileGroupBox = new WpfControls.GroupBox { Header = "Target file", Content = targStack };
            WpfControls.StackPanel filePage = new WpfControls.StackPanel { Margin = new System.Windows.Thickness(5) };
            filePage.Children.Add(new WpfControls.GroupBox { Header = "Source file", Content = srcFileTxtBox });
            filePage.Children.Add(targFileGroupBox);

            // The two GroupName values make the geometry mode and the point density independent
            // choices. None of the buttons is checked here.
            geomWithGeomRadBtn = new WpfControls.RadioButton { Content = "Compare geometry with geometry", GroupName = "Geometry" };
            geomWithPointsRadBtn = new WpfControls.RadioButton { Content = "Compare geometry with points", GroupName = "Geometry" };
            coarseRadBtn = new WpfControls.RadioButton { Content = "Coarse", GroupName = "Density" };
            mediumRadBtn = new WpfControls.RadioButton { Content = "Medium", GroupName = "Density" };
            fineRadBtn = new WpfControls.RadioButton { Content = "Fine", GroupName = "Density" };
            WpfControls.StackPanel densityPanel = new WpfControls.StackPanel { Orientation = WpfControls.Orientation.Horizontal };
            densityPanel.Children.Add(coarseRadBtn);
            densityPanel.Children.Add(mediumRadBtn);
            densityPanel.Children.Add(fineRadBtn);
            pointDensityGrpBox = new WpfControls.GroupBox { Header = "Point density", Content = densityPanel };
            WpfControls.StackPanel prefPage = new WpfControls.StackPanel { Margin = new System.Windows.Thickness(5) };
            prefPage.Children.Add(geomWithGeomRadBtn);
            prefPage.Children.Add(geomWithPointsRadBtn);
            prefPage.Children.Add(pointDensityGrpBox);

            titleLabel3 = new WpfControls.Label();
            problemLbl = new WpfControls.Label();
            WpfControls.StackPanel errorPage = new WpfControls.StackPanel { Margin = new System.Windows.Thickness(5) };
            errorPage.Children.Add(titleLabel3);
            errorPage.Children.Add(problemLbl);

            tabControl = new WpfControls.TabControl();
            // Each TabItem is collapsed, which hides its header while its content still shows when
            // it is selected. Pages therefore change only through SelectedIndex, and the order of
            // this array fixes each page's index.
            foreach (System.Windows.UIElement page in new System.Windows.UIElement[] { filePage, prefPage, errorPage })
                tabControl.Items.Add(new WpfControls.TabItem { Content = page, Visibility = System.Windows.Visibility.Collapsed });

            drarinixLabel1 = new DRARINIXLabel { BackColor = System.Drawing.Color.White, Dock = DockStyle.Left, Width = 75 };
            elementHost = new ElementHost { Dock = DockStyle.Fill, Child = tabControl };
            drarinixButtonPrev = new DRARINIXButton { Text = "< Previous", Size = new System.Drawing.Size(75, 25) };
            drarinixButtonNext = new DRARINIXButton { Text = "Next >", Size = new System.Drawing.Size(75, 25) };
            drarinixButtonFinish = new DRARINIXButton { Text = "Finish", Size = new System.Drawing.Size(75, 25) };
            // With RightToLeft flow and Finish added first, the buttons read left to right as
            // Previous, Next, Finish.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            buttons.Controls.AddRange(new Control[] { drarinixButtonFinish, drarinixButtonNext, drarinixButtonPrev });
            // WinForms docks controls from the last added to the first. The buttons (bottom) and
            // the label (left) therefore claim their edges before the host, which was added first
            // and fills whatever space remains.
            Controls.Add(elementHost);
            Controls.Add(drarinixLabel1);
            Controls.Add(buttons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            // SelectionChanged is a bubbling routed event, so a selection change in the document
            // list inside a page also reaches the tab control. The Source check passes on only the
            // tab control's own page changes.
            tabControl.SelectionChanged += delegate(object sender, WpfControls.SelectionChangedEventArgs e) { if (e.Source == tabControl) TabControl_SelectionChanged(sender, e); };
            // Any change to the target path, whether typed or set from the list, re-evaluates
            // whether Next can be pressed.
            targFileTxtBox.TextChanged += delegate { SetNextButtonEnableStatus(); };
            // The browse button only toggles the list open or closed. Picking an entry is handled
            // in DocListBox_SelectionChanged.
            targBrowseBtn.Click += delegate { docListBox.Visibility = docListBox.Visibility == System.Windows.Visibility.Visible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible; };
            docListBox.SelectionChanged += DocListBox_SelectionChanged;
            // The lambdas forward to virtual methods so that a derived dialog's overrides receive
            // the clicks. Previous gets no handler here.
            drarinixButtonNext.Click += delegate(object sender, EventArgs e) { drarinixButtonNext_Click(sender, e); };
            drarinixButtonFinish.Click += delegate(object sender, EventArgs e) { drarinixButtonFinish_Click(sender, e); };
        }

        /// <summary>
        /// Empty hook for page changes, reached only for the tab control's own selection changes.
        /// </summary>
        protected virtual void TabControl_SelectionChanged(object sender, WpfControls.SelectionChangedEventArgs e)
        {
        }

        protected virtual void drarinixButtonNext_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// By default Finish closes the form. An override that does not call this keeps the form
        /// open.
        /// </summary>
        protected virtual void drarinixButtonFinish_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Shows the file page with an empty target.</summary>
        protected void InitializeControls()
        {
            tabControl.SelectedIndex = 0;
            targFileTxtBox.Text = string.Empty;
            // Clearing Tag drops a model number kept from an earlier pick, so a new target cannot
            // be matched to it.
            targFileTxtBox.Tag = null;
            // Called explicitly because setting Text to an empty string raises no TextChanged when
            // the box is already empty, and Next must still end up disabled.
            SetNextButtonEnableStatus();
        }

        /// <summary>The open documents that can be compared: the CAD documents.</summary>
        protected List<IDocument> GetSupportedDocList()
        {
            // Keeps the OPENEDDOCS order, and yields an empty list when no open document is a
            // CADDocumentBase.
            List<IDocument> docList = new List<IDocument>();
            foreach (IDocument doc in OPENEDDOCS)
                if (doc is CADDocumentBase)
                    docList.Add(doc);
            return docList;
        }

        /// <summary>
        /// Lists the documents under the browse button, each with its file name and model number.
        /// The dialog passes the kind of documents it compares (its own state and the part sub type).
        /// </summary>
        protected void SetDocumentsList(List<IDocument> docList, bool bMultiSelect, DOCSTATE docState, CADDOCSUBTYPE docSubType)
        {
            // Clearing also drops any current selection, which raises SelectionChanged with no
            // selected item. DocListBox_SelectionChanged returns early in that case.
            docListBox.Items.Clear();
            docListBox.SelectionMode = bMultiSelect ? WpfControls.SelectionMode.Multiple : WpfControls.SelectionMode.Single;
            foreach (IDocument doc in docList)
            {
                CADDocumentBase cadDoc = doc as CADDocumentBase;
                // Documents that are not CADDocumentBase are skipped and never listed.
                if (cadDoc != null)
                    docListBox.Items.Add(new KeyValuePair<string, string[]>(doc.DocumentName, new string[] { cadDoc.SourceFileName, cadDoc.ModelNumber.ToString() }));
            }
        }

        /// <summary>The browse button is offered only when documents are listed.</summary>
        protected void DisableListView()
        {
            // Reads the item count, so it reflects the list only once SetDocumentsList has filled
            // it. With zero items the browse button is disabled.
            targBrowseBtn.IsEnabled = docListBox.Items.Count > 0;
        }

        /// <summary>Next is enabled on the file page when a target file is given.</summary>
        protected void SetNextButtonEnableStatus()
        {
            // Trimming makes a path made only of spaces count as empty, which keeps Next disabled.
            drarinixButtonNext.Enabled = targFileTxtBox.Text.Trim().Length > 0;
        }

        /// <summary>The target file; its model number when it was chosen from the open documents, else -1.</summary>
        protected string GetSelectedTargetFile(ref int modelNumber)
        {
            string fileName = targFileTxtBox.Text.Trim();
            string[] tag = targFileTxtBox.Tag as string[];
            // -1 remains the result for a typed path or for one that no longer matches the picked
            // document.
            modelNumber = -1;
            // The Tag is used only while the trimmed text still equals the picked source file
            // name. For example, a pick with tag {"a.prt", "3"} gives 3, but editing the box to
            // "b.prt" gives -1. If the stored number is not an integer, TryParse sets 0 instead.
            if (tag != null && tag[0] == fileName)
                int.TryParse(tag[1], out modelNumber);
            return fileName;
        }

        private void DocListBox_SelectionChanged(object sender, WpfControls.SelectionChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared, for example by Items.Clear in
            // SetDocumentsList.
            if (docListBox.SelectedItem == null)
                return;
            string[] tag = ((KeyValuePair<string, string[]>)docListBox.SelectedItem).Value;
            // Tag keeps the name and model number for GetSelectedTargetFile. Setting Text
            // afterwards raises TextChanged, which re-enables Next.
            targFileTxtBox.Tag = tag;
            targFileTxtBox.Text = tag[0];
            // The list closes after a pick, just as a second click on the browse button would
            // close it.
            docListBox.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
