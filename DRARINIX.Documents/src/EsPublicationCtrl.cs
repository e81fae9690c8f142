/*
 * Hosts a publication's pages. Each tree node (EsPubTreeItem) owns one EsPresentationCtrl, and
 * selecting a node swaps that page and its toolbar into the right-hand panel. Inserts, deletes and
 * loads all go through the tree, then renumber every node and raise ModifyDocument plus
 * PageInserted or PageDeleted with the new count. Saving walks the nodes in order to build one
 * FixedDocument, which is written as XAML or into an XPS package, and the save methods report
 * failure as false rather than throwing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Markup;
using System.Windows.Xps.Packaging;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.Documents
{
    /// <summary>
    /// The publication editor: a tree of pages beside the selected page (an EsPresentationCtrl laid
    /// out from one of five templates) and its font or picture toolbar. A publication is saved as
    /// an .espub file (the pages as a XAML FixedDocument) or as an XPS document.
    /// </summary>
    [ToolboxItem(false)]
    public class EsPublicationCtrl : UserControl
    {
        public delegate void PageInsertedEventHandler(int totalPageCount);
        public delegate void PageDeletedEventHandler(int totalPageCount);
        public delegate void ModifiedEventHandler();

        public event PageInsertedEventHandler PageInserted;
        public event PageDeletedEventHandler PageDeleted;
        public event ModifiedEventHandler ModifyDocument;

        private TreeView pageTree;
        private Panel pagePanel;
        private ContextMenuStrip pageMenu;

        public EsPublicationCtrl()
        {
            pageTree = new TreeView();
            pageTree.Dock = DockStyle.Left;
            pageTree.Width = 160;
            pageTree.HideSelection = false;
            // Any selection change, by the user or from code, shows that node's page.
            pageTree.AfterSelect += delegate { ShowActivePage(); };
            pageMenu = new ContextMenuStrip();
            // One menu item for each template value 0 to 4. The copy in template gives each
            // closure its own value, because all closures would share the loop variable i.
            for (int i = 0; i < 5; i++)
            {
                TEMPLATES template = (TEMPLATES)i;
                pageMenu.Items.Add("Insert Page (Template " + (i + 1) + ")", null, delegate { InsertPage(template); });
            }
            // With nothing selected, DeletePage returns at once.
            pageMenu.Items.Add("Delete Page", null, delegate { DeletePage(GetActiveTreeItem()); });
            pageTree.ContextMenuStrip = pageMenu;
            pagePanel = new Panel();
            pagePanel.Dock = DockStyle.Fill;
            pagePanel.AutoScroll = true;
            Controls.Add(pagePanel);
            // The tree is added last, which makes it the first to dock, so the filling panel gets
            // only the width the tree leaves.
            Controls.Add(pageTree);
        }

        public int PageCount
        {
            get { return pageTree.Nodes.Count; }
        }

        /// <summary>The name of the document's active feature (InsertTextBox, InsertPictureBox), or null.</summary>
        public string ActiveFeatureName
        {
            get
            {
                // Null when this control is not directly inside a DocumentBase, or when that
                // document has no active feature.
                DocumentBase document = Parent as DocumentBase;
                if (document == null || document.ActiveFeature == null)
                    return null;
                return document.ActiveFeature.GetFeatureName();
            }
        }

        public EsPubTreeItem GetActiveTreeItem()
        {
            return pageTree.SelectedNode as EsPubTreeItem;
        }

        /// <summary>Adds the first page of a new publication.</summary>
        public void AddTemplate()
        {
            InsertPage(TEMPLATES.TEMPLATE_1);
        }

        /// <summary>Adds a page laid out from the template after the active page and selects it.</summary>
        public EsPresentationCtrl InsertPage(TEMPLATES template)
        {
            EsPresentationCtrl page = NewPage();
            page.SelectedTemplate = template;
            AddPage(page);
            return page;
        }

        private EsPresentationCtrl NewPage()
        {
            EsPresentationCtrl page = new EsPresentationCtrl();
            // Every page raises ModifyControl into SetModified, so an edit inside a page marks the
            // whole publication modified.
            page.PublishingParent = this;
            page.ModifyControl += SetModified;
            return page;
        }

        private void AddPage(EsPresentationCtrl page)
        {
            EsPubTreeItem active = GetActiveTreeItem();
            // Inserts just after the selected page, or appends when none is selected. For example,
            // with node 1 of 3 selected the new page goes to index 2, and the old third page moves
            // to index 3 and becomes Page 4.
            int index = active == null ? pageTree.Nodes.Count : active.Index + 1;
            EsPubTreeItem item = new EsPubTreeItem(page, string.Empty);
            pageTree.Nodes.Insert(index, item);
            RenumberPages();
            // Selecting the new node fires AfterSelect, which shows it in the panel.
            pageTree.SelectedNode = item;
            SetModified();
            if (PageInserted != null)
                PageInserted(PageCount);
        }

        public void DeletePage(EsPubTreeItem item)
        {
            if (item == null)
                return;
            // Read before removal, while the index is still valid.
            int index = item.Index;
            pageTree.Nodes.Remove(item);
            // The page is detached from the panel before it is disposed. The cleared panel also
            // lets ShowActivePage add the next page.
            pagePanel.Controls.Clear();
            item.PresentationPage.Dispose();
            RenumberPages();
            if (PageCount > 0)
                pageTree.SelectedNode = pageTree.Nodes[Math.Min(index, PageCount - 1)];
            // With no pages left, this returns at once and leaves the panel empty.
            ShowActivePage();
            SetModified();
            if (PageDeleted != null)
                PageDeleted(PageCount);
        }

        private void RenumberPages()
        {
            // Both the texts and the PageIndex values are rebuilt from node positions, so after
            // every change they match the tree order (1-based text, 0-based index).
            foreach (EsPubTreeItem item in pageTree.Nodes)
            {
                item.Text = "Page " + (item.Index + 1);
                (item.PresentationPage as EsPresentationCtrl).PageIndex = item.Index;
            }
        }

        private void ShowActivePage()
        {
            EsPubTreeItem item = GetActiveTreeItem();
            // Skips the rebuild when the selected page is already shown.
            if (item == null || pagePanel.Controls.Contains(item.PresentationPage))
                return;
            pagePanel.Controls.Clear();
            EsPresentationCtrl page = item.PresentationPage as EsPresentationCtrl;
            Panel toolbar = page.GetFontToolbarManager();
            toolbar.Dock = DockStyle.Top;
            page.Dock = DockStyle.Fill;
            pagePanel.Controls.Add(page);
            // The toolbar is added after the page, so it docks first along the top and the page
            // fills the rest.
            pagePanel.Controls.Add(toolbar);
        }

        private void SetModified()
        {
            if (ModifyDocument != null)
                ModifyDocument();
        }

        private FixedDocument GetFixedDocument()
        {
            FixedDocument fixedDocument = new FixedDocument();
            // Pages are written in tree order, so the saved order matches the tree.
            foreach (EsPubTreeItem item in pageTree.Nodes)
            {
                FixedPage fixedPage = (item.PresentationPage as EsPresentationCtrl).GetFixedPageContent();
                // Every page gets the same fixed size, whatever size its content returned.
                fixedPage.Width = 816;
                fixedPage.Height = 1056;
                PageContent pageContent = new PageContent();
                ((IAddChild)pageContent).AddChild(fixedPage);
                fixedDocument.Pages.Add(pageContent);
            }
            return fixedDocument;
        }

        /// <summary>Opens an .espub file: one page for each fixed page it holds.</summary>
        public void OpenEsPublishFile(string fileName)
        {
            FixedDocument fixedDocument;
            // The whole file is parsed before any page is added, so a file that fails to load
            // throws here and adds no pages.
            using (FileStream stream = File.OpenRead(fileName))
                fixedDocument = (FixedDocument)XamlReader.Load(stream);
            foreach (PageContent pageContent in fixedDocument.Pages)
            {
                EsPresentationCtrl page = NewPage();
                page.SetFixedPageContent(pageContent.Child);
                // Each loaded page goes after the selected one and then becomes selected, so file
                // order is kept. Each one raises PageInserted and ModifyDocument.
                AddPage(page);
            }
        }

        public bool SaveEsPublishFile(string fileName)
        {
            try
            {
                // Any exception becomes false, with no detail passed to the caller.
                WriteEsPublishFile(fileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SaveXpsFile(string fileName)
        {
            try
            {
                WriteXpsFile(fileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // The WPF writing is in methods of its own, so that where WPF cannot be loaded (Mono) the
        // failure to load them is caught by the saves above.
        private void WriteEsPublishFile(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
                XamlWriter.Save(GetFixedDocument(), stream);
        }

        private void WriteXpsFile(string fileName)
        {
            if (File.Exists(fileName))
                File.Delete(fileName);
            // Disposing the XpsDocument closes the package, which completes the file.
            using (XpsDocument xpsDocument = new XpsDocument(fileName, FileAccess.ReadWrite))
                XpsDocument.CreateXpsDocumentWriter(xpsDocument).Write(GetFixedDocument());
        }
    }
}
