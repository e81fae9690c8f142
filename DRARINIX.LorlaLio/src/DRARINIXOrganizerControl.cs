/*
 * Shows one mapped folder as a tree under a small toolbar and keeps that folder's entry in the UI
 * config XML in step with renames, relocations and deletion. The constructor calls InitializeTree,
 * which sets the shared path and name fields, adds a new Folder entry to the config when no mapped
 * name is given, and adds an expanded root node. Each expansion then goes through BeforeExpand to
 * PopulateTreeNodes, which rebuilds the children from disk with GetFolderNodes and GetFileNodes.
 * Folder nodes hold a DirectoryInfo in Tag and file nodes hold their path string; the mouse, menu
 * and drag handlers use that difference to tell them apart. Files reach the host through the
 * openFile event, and toolbar actions also update the static DRARINIXFileOrganizer.ArrFolderlist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win.UltraWinTree;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.IGControls;
using System.Xml;

namespace DRARINIX.LorlaLio
{
    public partial class DRARINIXOrganizerControl : UserControl
    {
         /// <summary>
         /// The array holds the file paths to open; the flag is true for Quick View and false for a
         /// full view. Every caller here passes an array with exactly one existing file.
         /// </summary>
         public delegate void OpenFile(string[] files, bool isQuickView);

         /// <summary>
         /// Raised from a double-click and from the View and Quick View menu items; it is invoked
         /// directly, so the host must subscribe before the user can open a file.
         /// </summary>
         public event OpenFile openFile;

        /// <summary>
        /// One slot shared by the drag code: AfterSelect writes the selected file's path, or an
        /// empty string, and DragEnter puts this array into the drag data as FileDrop.
        /// </summary>
        private string[] file = new string[1];
        /// <summary>
        /// Last folder picked in the Edit Group Name dialog; kept after the dialog closes.
        /// </summary>
        private string folderPath;
        /// <summary>
        /// Folder this control shows. The config writes use it to find this control's Folder entry,
        /// by comparing it with each entry's Location text.
        /// </summary>
        private string path;
        /// <summary>
        /// filepath is the folder to show; a null MappedFolderName marks a new mapping, and only
        /// then is a config entry written.
        /// </summary>
        public DRARINIXOrganizerControl(string filepath,string MappedFolderName)
        {
            InitializeComponent();
            path = filepath;
            contextMenu1 = new IGContextMenu();
            contextMenu1.ImageList = this.m_contextmenu_imagelist;
            contextMenu1.Style = MenuStyle.OfficeXp;
            this.m_fileOrganizerTree.ContextMenu = contextMenu1;
            this.m_fileOrganizerTree.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.ClassicWindows;
            this.m_fileOrganizerTree.HideExpansionIndicators = Infragistics.Win.UltraWinTree.HideExpansionIndicators.HideWhenEmpty;
            this.Location = new Point(0, 0);
            this.Dock = DockStyle.Top;
            // Runs before the toolbar text is set, because it fills the path and name fields and
            // may write the config.
            InitializeTree(filepath, MappedFolderName);
            ((TextBoxTool)this.ultraToolbarsManager1.Tools["File Organizer"]).SharedProps.Caption = filepath;
            TextBoxTool t = this.ultraToolbarsManager1.Tools["File Organizer"] as TextBoxTool;
            if (t != null)
            {
                // A path equal to a drive root, such as "C:\" from GetLogicalDrives, is shown as
                // the mapped name or as the drive string itself, because a file-name lookup on a
                // root gives an empty string. The comparison is an exact, case-sensitive string
                // match.
                string[] drives = Directory.GetLogicalDrives();//Gets all the drives directory available
                for (int i = 0; i < drives.Length; i++)
                {
                    if (filepath == drives[i])
                    {
                        if (MappedFolderName != null)
                        {
                            t.Text = MappedFolderName;
                            return;
                        }
                        else
                        {
                            t.Text = drives[i];
                            return;
                        }
                    }
                }
                // For any other folder the mapped name wins; without one, the last path segment is
                // shown.
                if (MappedFolderName != null)
                {
                    t.Text = MappedFolderName;
                }
                else
                {
                    // GetFileNameWithoutExtension drops the text after the last dot:
                    // "D:\Data\Reports" gives "Reports", but "D:\Data\v1.2" gives "v1".
                    t.Text = Path.GetFileNameWithoutExtension(filepath);
                    name = Path.GetFileNameWithoutExtension(filepath);
                }

            }
        }

        /// <summary>
        /// When true, the second context-menu item (Quick View) is hidden for files.
        /// </summary>
        private bool m_IsQuickViewOnly = false;
        public bool IsQuickViewOnly
        {
            get { return m_IsQuickViewOnly; }
            set { m_IsQuickViewOnly = value; }
        }

        /// <summary>
        /// Rebuilds only the root node; callers must clear the tree first. With a non-null
        /// MappedFolderName the name is used as given and nothing is written to the config.
        /// </summary>
        private void InitializeTree(string filepath, string MappedFolderName)
        {
            this.path = filepath;
            this.name = MappedFolderName;
            // The loop leaves name as the drive string when filepath matches a drive root, and
            // otherwise as the last path segment. This must happen before
            // CreateNodeinExistingUICfgFile, which writes name and path.
            if (MappedFolderName == null)
            {
                string[] Drives = Directory.GetLogicalDrives();//Gets all the drives directory available
                for (int i = 0; i < Drives.Length; i++)
                {
                    if (filepath.Equals(Drives[i]))
                    {
                        name = Drives[i];
                        break;
                    }
                    else
                    {
                        name = Path.GetFileNameWithoutExtension(filepath);
                    }

                }
                // Appends a new Folder entry every time it runs; it does not check whether the
                // location is already listed.
                CreateNodeinExistingUICfgFile();
            }

            // A missing folder leaves the tree empty while the toolbar still shows its name.
            DirectoryInfo rootDirectory = new DirectoryInfo(filepath);
            if (rootDirectory.Exists)
            {
                UltraTreeNode filenode = new UltraTreeNode(rootDirectory.FullName, rootDirectory.Name);
                filenode.Tag = rootDirectory;
                filenode.Override.NodeAppearance.Image = DRARINIXUtilities.IconFromFileExtension(rootDirectory.FullName);
                filenode.Override.ExpandedNodeAppearance.Image = DRARINIXUtilities.GetOpenIconForFolder(rootDirectory.FullName);

                // Children are not loaded yet, so the indicator is forced on; AfterExpand hides it
                // if loading finds nothing.
                filenode.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Always;
                this.m_fileOrganizerTree.Nodes.Add(filenode);
                // Expanding the root right away raises BeforeExpand, which loads its first level
                // of folders and files.
                filenode.Expanded = true;
            }

        }
       
        /// <summary>
        /// Called on each expansion, so the children always reflect the disk as it is at that
        /// moment.
        /// </summary>
        private void PopulateTreeNodes(string filepath, UltraTreeNode parentNode)
        {

            DirectoryInfo rootDirectory = new DirectoryInfo(filepath);
            if (rootDirectory.Exists)
            {
                if (parentNode == null)
                {
                    parentNode = new UltraTreeNode(rootDirectory.Name);
                    parentNode.Tag = rootDirectory;
                    parentNode.Override.NodeAppearance.Image = DRARINIXUtilities.IconFromFileExtension(rootDirectory.FullName);
                    parentNode.Override.ExpandedNodeAppearance.Image = DRARINIXUtilities.GetOpenIconForFolder(rootDirectory.FullName);
                }
                else
                {
                    // Old children are dropped first, so expanding the same folder again does not
                    // add duplicates.
                    parentNode.Nodes.Clear();
                }
                // Both listings are read before any node is added. If either one fails, for
                // example because access is denied, the node stays empty and AfterExpand then
                // hides its indicator.
                try
                {
                    DirectoryInfo[] subDirectories = rootDirectory.GetDirectories();

                    string[] Tempfiles = Directory.GetFiles(filepath);


                    // Folders are added before files, so subfolders are listed first under each
                    // parent.
                    GetFolderNodes(subDirectories, parentNode);

                    GetFileNodes(Tempfiles, parentNode);

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Adds one node per subdirectory without loading its contents; those are filled in later
        /// by BeforeExpand. A null or empty array adds nothing.
        /// </summary>
        private void GetFolderNodes(DirectoryInfo[] directoryInfos, UltraTreeNode parentNode)
        {
            UltraTreeNode node = null;
            if (directoryInfos != null && directoryInfos.Length > 0)
            {
                for (int i = 0; i < directoryInfos.Length; i++)
                {
                    try
                    {
                        //creating folder level nodes
                        DirectoryInfo directoryInfo = directoryInfos[i];

                        // Lists one level further down only to choose the expansion indicator. If
                        // this listing fails, the catch skips the folder, so it does not appear in
                        // the tree at all.
                        string[] SubDirs = Directory.GetDirectories(directoryInfo.FullName);//Gets all the Sub directory available in directory

                        string[] files = Directory.GetFiles(directoryInfo.FullName);

                        node = new UltraTreeNode(directoryInfo.FullName, directoryInfo.Name);
                        node.Tag = directoryInfo;
                        node.Override.NodeAppearance.Image = DRARINIXUtilities.IconFromFileExtension(directoryInfo.FullName);
                        node.Override.ExpandedNodeAppearance.Image = DRARINIXUtilities.GetOpenIconForFolder(directoryInfo.FullName);
                        // Any subfolder or file inside gives the folder a plus sign; an empty
                        // folder gets none.
                        if (SubDirs.Length != 0)
                        {

                            node.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Always;

                        }
                        else if (files.Length != 0)
                        {

                            node.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Always;
                        }
                        else
                        {

                            node.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
                        }

                        parentNode.Nodes.Add(node);
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Key and Tag both hold the full path. The Tag string is what AfterSelect reads, and the
        /// Key is what the menu and double-click handlers check with File.Exists.
        /// </summary>
        private void GetFileNodes(string[] files, UltraTreeNode parentNode)
        {
            UltraTreeNode fileNode;
            String FileName;
            foreach (String fileName in files)
            {
                try
                {
                    //creating file level nodes
                    FileName = DRARINIXUtilities.RemovePath(fileName);

                    // The display text comes from DRARINIXUtilities.RemovePath, and the key is the
                    // full path.
                    fileNode = new UltraTreeNode(fileName, FileName);

                    fileNode.Tag = fileName;
                    fileNode.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
                   
                    fileNode.Override.NodeAppearance.Image = DRARINIXUtilities.IconFromFileExtension(fileName);

                    // Hidden files stay in the tree but are disabled; the View and Open File
                    // Location menu items copy this Enabled state.
                    if ((File.GetAttributes(fileName) & FileAttributes.Hidden) == FileAttributes.Hidden)
                    {
                        fileNode.Enabled = false;
                    }

                    parentNode.Nodes.Add(fileNode);
                }
                catch
                {
                    // Continue validating the remaining files
                }

            }
        }
        /// <summary>
        /// Rebuilt on every right-click. It adds items only when the node's key is an existing
        /// file, so folder nodes get an empty menu.
        /// </summary>
        private void PopulateTreeViewContextMenu(object context)
        {
            this.contextMenu1.MenuItems.Clear();
            if (context is UltraTreeNode)
            {
                UltraTreeNode nd = context as UltraTreeNode;

                // Image indexes point into m_contextmenu_imagelist: 0 is the "View" image and 1 is
                // "Folder1".
                if (File.Exists(nd.Key))
                {
                    IGMenuItem menuView = new IGMenuItem("View", new EventHandler(menuItem_Click));
                    menuView.Tag = nd;
                    menuView.Enabled = nd.Enabled;
                    menuView.Image = 0;
                    this.contextMenu1.MenuItems.Add(menuView);

                    // Quick View is enabled according to FileDialogs' quick-view mode for this
                    // file's filter, not according to the node's Enabled state.
                    string fileFilter = FileDialogs.GetInputFileFilterName(nd.Key);
                    bool enabled = FileDialogs.GetQuickViewMode(fileFilter);

                    IGMenuItem menuQuickView = new IGMenuItem("Quick View", new EventHandler(menuItem_Click));
                    menuQuickView.Tag = nd;
                    menuQuickView.Enabled = enabled;
                    this.contextMenu1.MenuItems.Add(menuQuickView);

                    this.contextMenu1.MenuItems.Add("-");

                    IGMenuItem menuFileLocation = new IGMenuItem("Open File Location", new EventHandler(menuItem_Click));
                    menuFileLocation.Tag = nd;
                    menuFileLocation.Enabled = nd.Enabled;
                    menuFileLocation.Image = 1;
                    this.contextMenu1.MenuItems.Add(menuFileLocation);

                }

                // View is always added first, so index 1 is Quick View. The count check keeps this
                // from running when no items were added.
                if (IsQuickViewOnly && this.contextMenu1.MenuItems.Count > 1)
                    this.contextMenu1.MenuItems[1].Visible = false;
            }
        }

        /// <summary>
        /// Chooses the action by the menu item's text, so the captions set in
        /// PopulateTreeViewContextMenu must match these strings exactly.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            IGMenuItem menuHit = sender as IGMenuItem;
            if (menuHit == null)
                return;

            if (menuHit.Tag is UltraTreeNode)
            {
                UltraTreeNode treenode = menuHit.Tag as UltraTreeNode;

                #region If "View" click event, raise the OpenFile event

                // The file is checked again because it may have been deleted after the menu was
                // built; if it is gone, the click does nothing.
                if (menuHit.Text == "View" || menuHit.Text == "Quick View")
                {
                    string[] file = new string[] { treenode.Key };
                    if (File.Exists(file[0]))
                    {
                        this.m_fileOrganizerTree.Refresh();

                        if (menuHit.Text == "Quick View")
                            this.openFile.Invoke(file, true);
                        else
                            this.openFile.Invoke(file, false);                       

                        return;
                    }
                }

                #endregion

                #region If "Open File Location" click event, open Windows Explorer and select the file

                else if (menuHit.Text == "Open File Location")
                {
                    if (File.Exists(treenode.Key) == true)
                    {
                        FileInfo selectedFile = new FileInfo(treenode.Key);

                        if (selectedFile != null)
                        {
                            try
                            {
                                ProcessStartInfo info = new ProcessStartInfo();
                                info.FileName = "explorer.exe";
                                // The /select switch makes Explorer open the parent folder with
                                // the file highlighted. The quotes keep a path with spaces as one
                                // argument, and a failure to start Explorer is ignored.
                                info.Arguments = "/select,\"" + selectedFile.FullName + "\"";
                                Process p = new Process();
                                p.StartInfo = info;
                                p.Start();


                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                #endregion
            }
        }



        #region OnClick

        //This onclick event click event is for Expand/Collapse  Delete group and Change Location
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Tools are matched by key, not caption: "Edit Group Name" is shown as "Change Map
            // Location" and "Delete The Group" as "Delete Mapped Folder".
            switch (e.Tool.Key)//This e.Tool.Key denotes the tool that u have just cliked
            {
                #region ChangeLocation

                // Points this mapping at another folder. It does nothing if the dialog is
                // cancelled, the choice is empty or the folder is missing.
                case "Edit Group Name":

                    FolderBrowserDialog folderDlg = new FolderBrowserDialog();
                    folderDlg.Description = "Select an alternative Mapping Folder";
                    DialogResult result = folderDlg.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        folderPath = folderDlg.SelectedPath;
                        if (string.IsNullOrEmpty(folderPath))
                        {
                            break;
                        }
                        //To Check whether Location is existing or not
                        DirectoryInfo rootDirectory = new DirectoryInfo(folderPath);
                         
                        if (rootDirectory.Exists)
                        {
                            string MappedFolderName = path;
                            string oldfolderPath = path;
                            
                            //Modifying the existing folder path in mapped folder path
                            if (!File.Exists(DRARINIXSettings.GetUICFGpath()))
                                return;

                            XmlDocument MainDoc = new XmlDocument();

                            MainDoc.Load(DRARINIXSettings.GetUICFGpath());
                            XmlElement rootobjnode = MainDoc.DocumentElement;
                            XmlNode Mappedfolderlist = rootobjnode.SelectSingleNode("Mapped_Folders_List");
                            if (Mappedfolderlist == null)
                                return;
                            XmlNodeList Folder = Mappedfolderlist.ChildNodes;

                            // Every child of Mapped_Folders_List must contain both Location and
                            // MappedName elements, or this loop throws.
                            for (int i = 0; i < Folder.Count; i++)
                            {

                                XmlNode loc = Folder[i].SelectSingleNode("Location");
                                XmlNode FolderName = Folder[i].SelectSingleNode("MappedName");
                                // If the new folder is already mapped, the method returns before
                                // Save, so no change reaches the file, not even entries already
                                // edited in memory.
                                if (folderPath == loc.InnerText)
                                {
                                    string alreadyaddedMsg = "The specified location is already added to "
                                        + "My Folders" + " as \"" + FolderName.InnerText + "\".";
                                    GeneralUI.ActivateInfoMsgWnd(null, "My Folders",
                                        "Failed to add folder.", alreadyaddedMsg);

                                    return;
                                }
                                // Every entry whose location equals the old path is moved to the
                                // new one.
                                if (oldfolderPath == loc.InnerText)
                                {
                                    loc.InnerText = folderPath;

                                }
                            }

                            // The save happens only after the whole loop has found no duplicate.
                            MainDoc.Save(DRARINIXSettings.GetUICFGpath());

                            // The Contains check means the old path is replaced only while it is
                            // still present. The count stays the same because each Remove is
                            // paired with an Add.
                            for (int i = 0; i < DRARINIXFileOrganizer.ArrFolderlist.Count; i++)
                            {
                                if (DRARINIXFileOrganizer.ArrFolderlist.Contains(oldfolderPath))
                                {
                                    DRARINIXFileOrganizer.ArrFolderlist.Remove(oldfolderPath);//Removing the previous location from the array list
                                    DRARINIXFileOrganizer.ArrFolderlist.Add(folderPath);//Adding the newly added location to the arrayList
                                }
                            }
                            ((TextBoxTool)this.ultraToolbarsManager1.Tools["File Organizer"]).SharedProps.Caption = folderPath;


                            // Passes the former path as the mapped name, so InitializeTree writes
                            // no new entry. It also sets path to the new folder, so later renames
                            // and deletes match the updated Location.
                            this.m_fileOrganizerTree.Nodes.Clear();
                            this.InitializeTree(folderPath, MappedFolderName);
                        }
                    }

                    break;


                #endregion ChangeLocation

                #region DeleteLocation

                    //Deletion of Nodes from File and Tree
                case "Delete The Group":
                    // If the config file is missing, the method returns before updating the static
                    // list or disposing the control.
                    if (!File.Exists(DRARINIXSettings.GetUICFGpath()))
                        return;

                    XmlDocument doc = new XmlDocument();

                    doc.Load(DRARINIXSettings.GetUICFGpath());
                    XmlElement obj1node = doc.DocumentElement;
                    XmlNode Mapped_Folders_List = obj1node.SelectSingleNode("Mapped_Folders_List");
                    if (Mapped_Folders_List != null)
                    {
                        XmlNodeList Folders = Mapped_Folders_List.ChildNodes;

                        // Removes each entry whose Location equals this control's path.
                        for (int i = 0; i < Folders.Count; i++)
                        {
                            XmlNode loc = Folders[i].SelectSingleNode("Location");
                            if (path == loc.InnerText)
                            {
                                XmlNode Folder = loc.ParentNode;
                                Mapped_Folders_List.RemoveChild(Folder);//Removing the entire "Folder" node
                            }
                        }
                        doc.Save(DRARINIXSettings.GetUICFGpath());
                    }
                    // The folder is also dropped from the shared list, then disposing the control
                    // takes it off its parent.
                    DRARINIXFileOrganizer.ArrFolderlist.Remove(path);
                    this.Dispose();
                    break;

                #endregion DeleteLocation

                #region Expand/Collapse

                case "Expand/Collapse":
                    // A height of exactly 27 marks the collapsed state; any other height, such as
                    // 222, is treated as expanded and collapses. The width stays at 210 either
                    // way.
                    if (this.Height == 27)
                    {
                        this.splitContainer.Panel2Collapsed = false; //To expand the control
                        this.Size = new Size(210, 222); //Increaing the Height of the control
                        // Index 1 is "del_down.GIF", shown while expanded; index 0,
                        // "add_down.GIF", is shown while collapsed.
                        this.ultraToolbarsManager1.Tools["Expand/Collapse"].SharedProps.AppearancesSmall.Appearance.Image = OrganizerImageList.Images[1];
                    }
                    else
                    {
                        this.splitContainer.Panel2Collapsed = true;//Collapsing the control
                        this.Size = new Size(210, 27);//Decreasing the height of the control
                        this.ultraToolbarsManager1.Tools["Expand/Collapse"].SharedProps.AppearancesSmall.Appearance.Image = OrganizerImageList.Images[0];
                    }

                    break;

                #endregion Expand/Collapse

                    //TextBox changed event
                case "File Organizer":

                    // Clicking the text box does nothing here; its edits are saved in
                    // AfterToolExitEditMode.
                    break;

            }
        }
        #endregion OnClick

        /// <summary>
        /// Saves the edited display name as the toolbar caption and as the MappedName of the config
        /// entry whose Location equals path. The text is written exactly as typed, even when empty.
        /// </summary>
        private void ultraToolbarsManager1_AfterToolExitEditMode(object sender, AfterToolExitEditModeEventArgs e)
        {
            TextBoxTool txtBox = this.ultraToolbarsManager1.Tools["File Organizer"] as TextBoxTool;
            // Treats an edit exit as a rename only when the exited tool's Tag equals the text
            // box's Tag.
            if (e.Tool.Tag == txtBox.Tag)
            {
                ((TextBoxTool)this.ultraToolbarsManager1.Tools["File Organizer"]).SharedProps.Caption = txtBox.Text;

                //Modifying the existing text in the Mapped Name of UI Config.
                if (!File.Exists(DRARINIXSettings.GetUICFGpath()))
                    return;

                XmlDocument doc = new XmlDocument();

                doc.Load(DRARINIXSettings.GetUICFGpath());
                XmlElement objnode = doc.DocumentElement;
                XmlNode Mapped_folders_List = objnode.SelectSingleNode("Mapped_Folders_List");
                if (Mapped_folders_List == null)
                    return;
                XmlNodeList folderlist = Mapped_folders_List.ChildNodes;

                // As with relocation, every Folder child must have both a Location and a
                // MappedName element.
                for (int i = 0; i < folderlist.Count; i++)
                {

                    XmlNode loc = folderlist[i].SelectSingleNode("Location");

                    if (path == loc.InnerText)
                    {

                        XmlNode reFolder = folderlist[i].SelectSingleNode("MappedName");
                        reFolder.InnerText = txtBox.Text;
                    }
                }

                doc.Save(DRARINIXSettings.GetUICFGpath());
            }
        }
        #region Treeview Events And DragDrop EVents

        /// <summary>
        /// Records the selected file for DragEnter and starts a drag with the node's text as the
        /// payload.
        /// </summary>
        private void m_fileOrganizerTree_AfterSelect(object sender, SelectEventArgs e)
        {

            string filePath = null;
            // Cleared first so that a drag after a folder or multiple selection does not carry a
            // stale file path.
            file[0] = "";
            UltraTreeNode selectedNode = e.NewSelections.Count == 1 ? e.NewSelections[0] : null;

            if (selectedNode == null)
            {
                return;
            }
            if (e.NewSelections[0].Key != "") // Choooses only the node with "Key" not empty
            {
                // Folder nodes hold a DirectoryInfo, so the cast gives null for them and the
                // method returns.
                filePath = selectedNode.Tag as string;
            }

            if (filePath == null)
            {
                return;
            }
            // Chooose only the node with path ending with extensions specified
            if (File.Exists(filePath))
            {
                file[0] = filePath;
            }
            else
            {
                return;
            }
            string txt = e.NewSelections[0].Text;
            // DoDragDrop does not return until the drag operation ends.
            this.DoDragDrop(txt, DragDropEffects.Copy);
        }
        /// <summary>
        /// Only folder nodes, which have a DirectoryInfo in Tag, are loaded; file nodes never
        /// expand.
        /// </summary>
        private void m_fileOrganizerTree_BeforeExpand(object sender, CancelableNodeEventArgs e)
        {
            //Populating the directories
            DirectoryInfo directoryInfo = e.TreeNode.Tag as DirectoryInfo;
            if (directoryInfo == null)
            {
                return;
            }
            string filePath = directoryInfo.FullName;

            this.PopulateTreeNodes(filePath, e.TreeNode);
        }

        /// <summary>
        /// When loading found no children, for an empty or unreadable folder, the plus sign is
        /// hidden for that node.
        /// </summary>
        private void m_fileOrganizerTree_AfterExpand(object sender, NodeEventArgs e)
        {

            if (e.TreeNode.Nodes.Count == 0)
            {
                e.TreeNode.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
            }

        }

        /// <summary>
        /// Drags the whole SelectedNodes collection and allows every drop effect.
        /// </summary>
        private void m_fileOrganizerTree_SelectionDragStart(object sender, EventArgs e)
        {
            //This is the Node which u have to drag and drop
            this.m_fileOrganizerTree.DoDragDrop(this.m_fileOrganizerTree.SelectedNodes, DragDropEffects.All);
        }

        /// <summary>
        /// Replaces the drag data's FileDrop entry with the path recorded by AfterSelect, so file
        /// drop targets receive it; after a non-file selection it holds an empty string.
        /// </summary>
        private void m_fileOrganizerTree_DragEnter(object sender, DragEventArgs e)
        {
            {
                e.Data.SetData(DataFormats.FileDrop, file);
                e.Effect = DragDropEffects.All;
            }
            this.m_fileOrganizerTree.Refresh();
        }

        private void m_fileOrganizerTree_DragLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Right button only. The menu is built for nodes whose HasVisibleNodes is false and
        /// cleared otherwise, so an old menu never reappears.
        /// </summary>
        private void m_fileOrganizerTree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            UltraTreeNode node = this.m_fileOrganizerTree.GetNodeFromPoint(e.X, e.Y);

            if (node != null)
            {
                // Making the node active highlights the right-clicked node before its menu opens.
                if (!node.HasVisibleNodes)
                {
                    m_fileOrganizerTree.ActiveNode = node;
                    PopulateTreeViewContextMenu(node);
                }
                else
                    this.contextMenu1.MenuItems.Clear();
            }
            else
                this.contextMenu1.MenuItems.Clear();
        }

        private void m_fileOrganizerTree_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking an existing file opens it in full view, never in Quick View.
        /// </summary>
        private void m_fileOrganizerTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            UltraTreeNode node = this.m_fileOrganizerTree.GetNodeFromPoint(e.X, e.Y);

            // Uses the same HasVisibleNodes filter as the right-click menu; the node key is the
            // file's full path.
            if (node != null && !node.HasVisibleNodes)
            {
                m_fileOrganizerTree.ActiveNode = node;
                string[] file = new string[] { node.Key };
                if (File.Exists(file[0]))
                {
                    this.m_fileOrganizerTree.Refresh();
                    this.openFile.Invoke(file, false);
                }
            }
        }
        #endregion


      
        #region Handling Nodes to Save nodes in the existing UI.Cfg file
        /// <summary>
        /// Display name written as MappedName when a new config entry is created; set by the
        /// constructor and InitializeTree.
        /// </summary>
        private string name;
        /// <summary>
        /// Writes nothing when the config file does not exist. Otherwise it adds
        /// Mapped_Folders_List under the document root if missing, appends one Folder entry and
        /// saves.
        /// </summary>
        private void CreateNodeinExistingUICfgFile()
        {
            string UICfgFileLocation = DRARINIXSettings.GetUICFGpath();
            if (File.Exists(UICfgFileLocation))
            {
                XmlDocument newdoc = new XmlDocument();
                newdoc.Load(UICfgFileLocation);
                XmlElement objnode = newdoc.DocumentElement;
                XmlNode Mapped_folders_List = objnode.SelectSingleNode("Mapped_Folders_List");

                if (Mapped_folders_List == null)
                {
                    Mapped_folders_List = newdoc.CreateNode(XmlNodeType.Element, "Mapped_Folders_List", null);
                    objnode.AppendChild(Mapped_folders_List);

                    CreateNodeElement(newdoc, Mapped_folders_List, "Folder", null);
                   

                    newdoc.Save(UICfgFileLocation);

                }
                else
                {
                    CreateNodeElement(newdoc, Mapped_folders_List, "Folder", null);
                    
                    newdoc.Save(UICfgFileLocation);
                }

            }
        }
        /// <summary>
        /// Builds, for example,
        /// &lt;Folder&gt;&lt;MappedName&gt;Reports&lt;/MappedName&gt;&lt;Location&gt;D:\Data\Reports&lt;/Location&gt;&lt;/Folder&gt;
        /// from the name and path fields and appends it to parentNode. Callers here pass null for
        /// innerText, and RemoveAll clears any text before the children are added.
        /// </summary>
        private XmlNode CreateNodeElement(XmlDocument mainDoc, XmlNode parentNode, string mainText, string innerText)
        {
            XmlNode node = mainDoc.CreateNode(XmlNodeType.Element, mainText, "");

            if (innerText != null)

                node.InnerText = innerText;

            //Create a new elements inside the first node

            node.RemoveAll();

            // MappedName comes first and Location second; the readers look these elements up by
            // name.
            XmlNode mappedNameNode = mainDoc.CreateElement("MappedName");
            mappedNameNode.InnerText = name;
            node.AppendChild(mappedNameNode);

            XmlNode locationNode = mainDoc.CreateElement("Location");
            locationNode.InnerText = path;
            node.AppendChild(locationNode);

            parentNode.AppendChild(node);

            return node;

        }

        #endregion      
    }
}
