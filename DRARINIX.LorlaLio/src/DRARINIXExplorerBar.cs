/*
 * Shows a file-explorer tree in a Windows Forms user control, with Desktop, My Documents and My
 * Computer as roots, and hosts itself as a pane through IPane. Children are loaded lazily:
 * BeforeExpand calls LoadTreeNodes, which clears the node and hands it, by key, to the drive,
 * root-folder or general folder loader. A .zip file node is listed by writing an empty skeleton of
 * the archive into the temp folder, building nodes from that skeleton and deleting it again. Files
 * open through the documentOpen event from the context menu or a double-click, and zip entries are
 * first extracted one at a time through UnZipApi. Selection raises fileSelected and stores the
 * chosen file in the shared file array, while the flag field, set on mouse down and cleared on
 * mouse up, decides whether a selection also starts a drag.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using System.Runtime.InteropServices;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using DRARINIX.EnSuiteUIUtility;
using Microsoft;
using Microsoft.VisualBasic.FileIO;
using Infragistics.Win.IGControls;

namespace DRARINIX.LorlaLio
{
    public class DRARINIXExplorerBar : UserControl,IPane
    {
        /// <summary>
        /// Shell call that fills an SHFILEINFO for a path. With SHGFI_ICON set, hIcon receives an
        /// icon handle that the caller owns, so IconFromFileExtension frees it with DestroyIcon
        /// after copying it.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
        public static extern IntPtr SHGetFileInfo(string pszPath,
               uint dwFileAttributes,
               ref SHFILEINFO psfi,
               uint cbSizeFileInfo,
               uint uFlags);
       
        /// <summary>
        /// Frees the icon handle SHGetFileInfo hands back, once it has been copied to a bitmap.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Shell flags that IconFromFileExtension ORs together to ask for the small icon of a path
        /// in hIcon.
        /// </summary>
        const uint SHGFI_ICON = 0x000000100;
        const uint SHGFI_SMALLICON = 0x000000001;
        /// <summary>
        /// Managed layout of the shell's SHFILEINFO, passed by ref. The two strings are marshaled
        /// inline at fixed lengths of 260 and 80 characters, so Marshal.SizeOf of this struct gives
        /// the size passed as cbSizeFileInfo.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        /// <summary>
        /// Delegate to call this Explorer's host to open a file in a Work Area.
        /// </summary>
        /// <param name="files"></param>
        public delegate void Document_OpenFile(string[] files, bool isQuickView);

        /// <summary>
        /// Custom Document Open Event that looks for clients 
        /// and passes on the file name.
        /// </summary>
        public event Document_OpenFile documentOpen;

        /// <summary>
        /// Raised from AfterSelect with the key of the selected node's root ("Desktop",
        /// "MyDocuments" or "MyComputer"), the node's full path or zip-entry key, and the node's
        /// image.
        /// </summary>
        public delegate void FileSelectedEvent(string rootNodeKey, string filePath, Image nodeImage);
        public event FileSelectedEvent fileSelected;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only tree. Folder and file nodes are keyed by full path, the three roots by fixed
        /// names, and zip contents by "&lt;archive path&gt;/&lt;entry path&gt;" plus a
        /// "&lt;IsZipFolder&gt;" or "&lt;IsZipFile&gt;" marker.
        /// </summary>
        private UltraTree m_explorerTree;
        private ImageList m_contextmenu_imagelist;
        /// <summary>
        /// Emptied and refilled on every right mouse down by PopulateTreeViewContextMenu, so its
        /// items always belong to the node under the pointer.
        /// </summary>
        private IGContextMenu contextMenu1;

        /// <summary>
        /// Image for folder nodes inside zip listings. It is loaded once in InitializeTree and
        /// shared by all of them.
        /// </summary>
        private Bitmap folderBmp;

        /// <summary>
        /// Set by LoadZipNodes for the archive being listed and read by GetZipFolderNodes and
        /// GetZipFileNodes to build keys and strip the temp prefix. They keep the last archive's
        /// values afterwards.
        /// </summary>
        string currentZipFileName = "";
        string currentZipFilePath = "";
        string currentTempExtractedFolder = "";

        //Private variable to hold parents form referene passed from the main form
        private Form m_parentForm = null;
        /// <summary>
        /// When false, drag start, drag enter and drag leave do nothing, and mouse up no longer
        /// clears flag.
        /// </summary>
        private bool m_allowOpenFromTree = true;
        /// <summary>
        /// When false, double-clicking a file node opens nothing; folder nodes still toggle
        /// expansion through the tree's own double-click action.
        /// </summary>
        private bool m_allowDoubleClickOpenFromTree = true;
        /// <summary>
        /// When false, MouseDown returns at once, so flag is never set there and the context menu
        /// is never rebuilt.
        /// </summary>
        private bool m_showContextMenu = true;
        /// <summary>
        /// When true, PopulateTreeViewContextMenu hides the Quick View item.
        /// </summary>
        private bool m_IsQuickViewOnly = false;
        /// <summary>
        /// One-element array holding the path of the selected file or the key of the selected zip
        /// entry, or "" after a selection of anything else. DragEnter hands this array over as
        /// file-drop data, and DragLeave may replace its element with an extracted path.
        /// </summary>
        private string[] file = new string[1];

        /// <summary>
        /// Set on mouse down and cleared on mouse up or after a drag. AfterSelect starts a drag
        /// only while it is true, so a selection made with the mouse held down can start a drag,
        /// but a selection made from the keyboard cannot.
        /// </summary>
        private bool flag = false;

        /// <summary>
        /// InitializeComponent creates the tree and the image list that InitializeTree then
        /// configures, so the two calls must stay in this order.
        /// </summary>
        public DRARINIXExplorerBar()
        {
            InitializeComponent();
            InitializeTree();
        }

        /// <summary>
        /// Same set-up as the default constructor, with the parent form stored before the controls
        /// are created.
        /// </summary>
        public DRARINIXExplorerBar(Form parentForm)
        {
            m_parentForm = parentForm;
            InitializeComponent();
            InitializeTree();
        }

        /// <summary>
        /// Intialize the tree to start with (Create the necessary nodes and context menu's)
        /// (later populate the nodes depending on what the user wants to see)
        /// </summary>
        ///

        private void InitializeTree()
        {
            //Create the context menu to use on the Explorer Bar
            contextMenu1 = new IGContextMenu();
            // Menu items choose their image by index into this list: 0 for View and 1 for Open
            // File Location.
            contextMenu1.ImageList = m_contextmenu_imagelist;
            contextMenu1.Style = MenuStyle.Office2003;
            m_explorerTree.ContextMenu = contextMenu1;

            // Folder image used by GetZipFolderNodes for every folder node inside an archive.
            folderBmp = DRARINIXUtilities.GetDesktopIcon(3);

            m_explorerTree.HideSelection = false;
            //Set the image of the tree, and indentation settings
            m_explorerTree.DisplayStyle = UltraTreeDisplayStyle.WindowsVista;
            // Nodes hide the expander only once they have been expanded and found empty. The
            // roots, and the folders added later, set Always explicitly because their children
            // exist only after BeforeExpand has loaded them.
            m_explorerTree.HideExpansionIndicators = HideExpansionIndicators.WhenEmptyExpanded;
            m_explorerTree.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToLastItem;
            m_explorerTree.Override.SelectionType = SelectType.Single;
            // Adds a space of 2 pixels after each node
            m_explorerTree.Override.NodeSpacingAfter = 2;
            m_explorerTree.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnDisplay;
            // A double-click on a folder toggles its expansion, which loads it through
            // BeforeExpand; MouseDoubleClick separately opens leaf nodes.
            m_explorerTree.Override.NodeDoubleClickAction = NodeDoubleClickAction.ToggleExpansion;
            m_explorerTree.Override.HotTracking = DefaultableBoolean.True;

            //Create the Desktop Node
            UltraTreeNode desktopNode = m_explorerTree.Nodes.Add("Desktop", "Desktop");
            // The key "Desktop" selects the branch in LoadTreeNodes and LoadFiles. The
            // DirectoryInfo tag is what GetDirectories lists and what AfterSelect reads the path
            // from.
            desktopNode.Tag = new DirectoryInfo(SpecialDirectories.Desktop);
            desktopNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
            Bitmap img = DRARINIXUtilities.GetDesktopIcon(34);
            desktopNode.Override.NodeAppearance.Image = img;
            desktopNode.Override.ExpandedNodeAppearance.Image = img;

            //Create the MyDocuments Node
            UltraTreeNode myDocsNode = m_explorerTree.Nodes.Add("MyDocuments", "My Documents");
            myDocsNode.Tag = new DirectoryInfo(SpecialDirectories.MyDocuments);
            myDocsNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
            Bitmap imgDocs = DRARINIXUtilities.GetDesktopIcon(126);
            myDocsNode.Override.NodeAppearance.Image = imgDocs;
            myDocsNode.Override.ExpandedNodeAppearance.Image = imgDocs;

            //Create the MyComputer Node
            UltraTreeNode myComputerNode = m_explorerTree.Nodes.Add("MyComputer", "My Computer");
            // Because the tag is not null, selecting this root still gets past the null check in
            // AfterSelect and raises fileSelected with "My Computer" as its path; the later
            // File.Exists check then ends the handler.
            myComputerNode.Tag = "My Computer";//we won't use this tag....it is important that we have the tag though
            myComputerNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
            Bitmap imgComputer = DRARINIXUtilities.GetDesktopIcon(15);
            myComputerNode.Override.NodeAppearance.Image = imgComputer;
            myComputerNode.Override.ExpandedNodeAppearance.Image = imgComputer;
        }

        /// <summary>
        /// Populate the tree depending on the selected node
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="loadDirectories"></param>
        /// <param name="loadFiles"></param>
        /// <returns></returns>
        private bool LoadTreeNodes(UltraTreeNode parentNode, bool loadDirectories, bool loadFiles)
        {
            // Any exception from the loaders below lands in the catch, which leaves whatever
            // children were already added and returns false. The callers in this control ignore
            // that result.
            try
            {
                // If both flags are false, nothing is touched and the method returns true.
                if (loadDirectories || loadFiles)
                {
                    m_explorerTree.BeginUpdate();
                    // Children are cleared before every load, so each expansion rebuilds the node
                    // from the file system instead of merging with old nodes.
                    parentNode.Nodes.Clear();

                    if (loadDirectories == true)
                    {
                        //First check to see the node being loaded and then get the content
                        switch (parentNode.Key)
                        {
                            case "MyComputer": LoadLogicalDrives(parentNode, loadFiles);
                                break;
                            case "MyDocuments":
                            case "Desktop": LoadDirectoryNode(parentNode, loadFiles);
                                break;
                            default://other nodes
                                LoadOtherDirectories(parentNode, loadFiles);
                                break;
                        }
                    }
                    m_explorerTree.EndUpdate();
                }
                return true;
            }
            catch
            {
                // The cursor is reset here because LoadZipNodes sets a wait cursor and only
                // restores it on its normal path.
                this.Cursor = Cursors.Default;
                return false;
            }
            finally
            {
                // Runs on the failing path too, so the tree resumes painting even after an
                // exception.
                m_explorerTree.EndUpdate();
            }
        }

        /// <summary>
        /// Populate the logical drives and its files
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="loadFiles"></param>
        private void LoadLogicalDrives(UltraTreeNode parentNode, bool loadFiles)
        {
            UltraTreeNode newNode;

            // Each entry is a drive root such as "C:\". It is used as both key and tag, and it
            // matches what Directory.GetDirectoryRoot returns, which is how GetNodeIntoAction
            // finds the drive node again.
            string[] logicalDrives = Directory.GetLogicalDrives();

            foreach (string logicalDrive in logicalDrives)
            {
                if (parentNode.Nodes.Exists(logicalDrive) == false)
                {
                    newNode = parentNode.Nodes.Add(logicalDrive, logicalDrive);
                    newNode.Tag = logicalDrive;
                    newNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                    // The shell supplies the drive's own icon for the root path.
                    newNode.Override.NodeAppearance.Image = IconFromFileExtension(logicalDrive);
                }
            }
            logicalDrives = null;
            LoadFiles(loadFiles, parentNode);
        }

        /// <summary>
        /// Populate the DirectoryNode and its contents (Desktop or MyDocuments nodes)
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="loadFiles"></param>
        private void LoadDirectoryNode(UltraTreeNode parentNode, bool loadFiles)
        {
            //Get an array of directories for the selected node
            DirectoryInfo[] dirs = GetDirectories(parentNode);
            UltraTreeNode newNode;

            if (dirs != null && dirs.Length > 0)
            {
                for (int i = 0; i < dirs.Length; i++)
                {
                    DirectoryInfo dir = dirs[i];
                    // Each child is read ahead of time only to decide whether to show an expander.
                    // It gets one if it has any subfolder or any file, and none if it is empty or
                    // may not be read (access denied), so the other children are still listed.
                    string[] subdirs = new string[0];
                    string[] dirFiles = new string[0];
                    try
                    {
                        subdirs = Directory.GetDirectories(dir.FullName);
                        dirFiles = Directory.GetFiles(dir.FullName);
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }

                    // Child folders are keyed by their full path, which is the key
                    // GetNodeIntoAction rebuilds when walking down from Desktop or My Documents.
                    if (parentNode.Nodes.Exists(dir.FullName))
                    {
                        parentNode.Nodes[i].Text = DRARINIXUtilities.RemovePath(dir.FullName);
                        if (subdirs.Length != 0)
                        {
                            parentNode.Nodes[i].Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                        }
                        else
                            if (dirFiles.Length != 0)
                            {
                                parentNode.Nodes[i].Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                            }
                            else
                            {
                                parentNode.Nodes[i].Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
                            }
                    }
                    else
                    {
                        // Full path as key, short name as text. The DirectoryInfo tag lets
                        // AfterSelect report the path, and since the key is not a root name,
                        // expanding this child later goes through LoadOtherDirectories with the
                        // key as the folder path.
                        newNode = parentNode.Nodes.Add(dir.FullName, dir.Name);
                        newNode.Tag = dir;
                        newNode.Override.NodeAppearance.Image = IconFromFileExtension(dir.FullName);
                        // The collapsed image comes from the shell and the expanded one is the
                        // open-folder icon for the same path.
                        newNode.Override.ExpandedNodeAppearance.Image = DRARINIXUtilities.GetOpenIconForFolder(dir.FullName);

                        // Because LoadTreeNodes cleared the children before this loop, nodes are
                        // added in the order of dirs, so index i is the node just added. For
                        // example, a folder with no subfolders and 3 files gets an expander, while
                        // one with neither gets none.
                        if (subdirs.Length != 0)
                        {
                            parentNode.Nodes[i].Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                        }
                        else
                            if (dirFiles.Length != 0)
                            {
                                parentNode.Nodes[i].Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                            }
                            else
                            {
                                parentNode.Nodes[i].Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
                            }
                    }
                }
            }
            dirs = null;
            LoadFiles(loadFiles, parentNode);
        }
        

        /// <summary>
        /// Popluate the nodes based on what was expanded (Zip extracted temp folder)
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="loadFiles"></param>
        /// <returns></returns>
        private bool LoadOtherDirectories(UltraTreeNode parentNode, bool loadFiles)
        {
            // Right after the clear in LoadTreeNodes the node has no children, so this test passes
            // and the key is taken either as an archive or as a folder path.
            if (parentNode.Nodes.Exists(parentNode.Key) == false)
            {
                // The extension test is case-sensitive: only a key ending exactly in ".zip" is
                // listed as an archive.
                if ((System.IO.Path.GetExtension(parentNode.Key) != "") && System.IO.Path.GetExtension(parentNode.Key) == ".zip")
                {
                    // The result of LoadZipNodes is returned as is; LoadFiles is not called for an
                    // archive.
                    return LoadZipNodes(parentNode, loadFiles);
                }
                else
                {
                    return (GetDirectoryNodes(parentNode.Key, parentNode, loadFiles));
                }
            }
            return false;
        }

        /// <summary>
        /// Populate the directories and its files
        /// </summary>
        /// <param name="folderInTempPath"></param>
        /// <param name="parentNode"></param>
        /// <param name="loadFiles"></param>
        /// <returns></returns>
        private bool GetDirectoryNodes(string folderInTempPath, UltraTreeNode parentNode, bool loadFiles)
        {

            UltraTreeNode xchildNode;
            // Both listings throw for a folder that cannot be read. The exception propagates to
            // LoadTreeNodes, which leaves this node without children.
            string[] directories = Directory.GetDirectories(folderInTempPath);
            string[] files = Directory.GetFiles(folderInTempPath);

            // A folder with nothing in it loses its expander at once, instead of waiting for
            // AfterExpand to remove it.
            if ((directories.Length == 0) && (files.Length == 0))
            {
                parentNode.Override.ExpandedNodeAppearance.Image = IconFromFileExtension(folderInTempPath);
                parentNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
            }

            foreach (string directory in directories)
            {
                // Existing children are only renamed and have their expander recomputed. A child's
                // own contents are read only on this path, so new children below always start with
                // an expander.
                if (parentNode.Nodes.Exists(directory))
                {
                    string[] xsubdirectories = Directory.GetDirectories(directory);
                    string[] xsubFiles = Directory.GetFiles(directory);

                    parentNode.Nodes[directory].Text = DRARINIXUtilities.RemovePath(directory);
                    if (xsubdirectories.Length != 0)
                    {
                        parentNode.Nodes[directory].Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                    }
                    else
                        if (xsubFiles.Length != 0)
                        {
                            parentNode.Nodes[directory].Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                        }
                        else
                        {
                            parentNode.Nodes[directory].Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
                        }

                    // A folder whose path equals the user's Desktop, My Documents or Temp folder,
                    // when reached by browsing a drive, gets no expander, so its contents are not
                    // listed a second time under that path.
                    if ((directory == SpecialDirectories.Desktop) || (directory == SpecialDirectories.MyDocuments) || (directory == SpecialDirectories.Temp))
                    {
                        parentNode.Nodes[directory].Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
                    }
                }
                else
                {
                    xchildNode = parentNode.Nodes.Add(directory, DRARINIXUtilities.RemovePath(directory));
                    // The tag is a plain path string rather than a DirectoryInfo, and AfterSelect
                    // handles both kinds of tag.
                    xchildNode.Tag = directory;
                    // Shown as expandable without looking inside; AfterExpand removes the expander
                    // if loading adds nothing.
                    xchildNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                    if ((directory == SpecialDirectories.Desktop) || (directory == SpecialDirectories.MyDocuments) || (directory == SpecialDirectories.Temp))
                    {
                        xchildNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
                        // These special folders are also disabled.
                        xchildNode.Enabled = false;
                    }
                    xchildNode.Override.NodeAppearance.Image = IconFromFileExtension(directory);
                    xchildNode.Override.ExpandedNodeAppearance.Image = DRARINIXUtilities.GetOpenIconForFolder(directory);
                }
            }
            directories = null;
            files = null;

            LoadFiles(loadFiles, parentNode);
            return true;
        }
      

        /// <summary>
        /// Load the selected node's directories
        /// </summary>
        /// <param name="loadFiles"></param>
        /// <param name="parentNode"></param>
        private void LoadFiles(bool loadFiles, UltraTreeNode parentNode)
        {
            //Browse the files pertaining to the selected node and display all the files and its attributes
            if (loadFiles)
            {
                string[] files = null;
                // The two named roots list their real folders. Any other key is either a folder
                // path or a .zip path.
                switch (parentNode.Key)
                {
                    case "MyDocuments": files = Directory.GetFiles(SpecialDirectories.MyDocuments); break;
                    case "Desktop": files = Directory.GetFiles(SpecialDirectories.Desktop); break;
                    default:
                        if ((System.IO.Path.GetExtension(parentNode.Key) != "") && System.IO.Path.GetExtension(parentNode.Key) == ".zip")
                        {
                            // The folder is the temp directory plus the archive's name without
                            // extension. For example, "C:\d\b.zip" maps to "<Temp>\b", the same
                            // folder name LoadZipNodes uses.
                            string zipFileExtractedPath = SpecialDirectories.Temp;
                            if (!zipFileExtractedPath.EndsWith("\\"))
                                zipFileExtractedPath += "\\";

                            zipFileExtractedPath = zipFileExtractedPath + System.IO.Path.GetFileNameWithoutExtension(parentNode.Key);
                            files = Directory.GetFiles(zipFileExtractedPath);
                        }
                        else
                        {
                            // For a drive or folder node, the key is the folder to list.
                            files = Directory.GetFiles(parentNode.Key);
                        }
                        break;
                }
                GetFileNodes(files, parentNode);
                files = null;
            }
        }

        /// <summary>
        /// Populate the nodes for the specified node (DECLARES AND POPULATES THE ROOT NODE)
        /// </summary>
        /// <param name="files"></param>
        /// <param name="parentNode"></param>
        private void GetFileNodes(string[] files, UltraTreeNode parentNode)
        {
            UltraTreeNode newNode;
            foreach (string file in files)
            {
                string ext = null;
                string fileName = null;
                // After the clear in LoadTreeNodes no child exists yet, so each file gets a new
                // node keyed by its full path.
                if (parentNode.Nodes.Exists(file))
                {
                    parentNode.Nodes[file].Text = DRARINIXUtilities.RemovePath(file);
                }
                else
                {
                    newNode = parentNode.Nodes.Add(file, DRARINIXUtilities.RemovePath(file));

                    // The tag is the full path string, which AfterSelect reports and stores in the
                    // file array.
                    newNode.Tag = file;
                    newNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
                    newNode.Override.NodeAppearance.Image = IconFromFileExtension(file);

                    // Hidden files are shown but disabled, and PopulateTreeViewContextMenu
                    // disables View and Open File Location for disabled nodes.
                    if ((File.GetAttributes(file) & FileAttributes.Hidden) == FileAttributes.Hidden)
                    {
                        newNode.Enabled = false;
                    }
                    ext = System.IO.Path.GetExtension(file);
                    // Extension and name tests lower-case both sides first, so "DESKTOP.INI" and
                    // "Thumbs.db" are also hidden.
                    if (ext.ToLower() == ".sys")
                    {
                        newNode.Enabled = false;
                    }
                    else
                        if ((ext.ToLower() == ".ini") || (ext.ToLower() == ".db"))
                        {
                            fileName = System.IO.Path.GetFileName(file);
                            if ((fileName.ToLower() == "desktop.ini") || (fileName.ToLower() == "thumbs.db"))
                            {
                                newNode.Visible = false;
                            }
                        }
                        else if (ext.ToLower() == ".zip")
                        {
                            // A .zip file is the only file given an expander. Expanding it goes
                            // through LoadTreeNodes and LoadOtherDirectories into LoadZipNodes.
                            newNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                        }                        
                }                
            }
        }

        /// <summary>
        ///  Populate the nodes for the selected zip node
        ///  (DECLARES AND POPULATES THE ROOT NODE)
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="loadFiles"></param>
        /// <returns></returns>
        private bool LoadZipNodes(UltraTreeNode parentNode, bool loadFiles)
        {
            // Wait cursor while the archive is read. An exception before the cursor is reset below
            // is handled by LoadTreeNodes, which restores the default cursor.
            this.Cursor = Cursors.WaitCursor;
            currentZipFileName = "";
            currentZipFilePath = "";
            currentTempExtractedFolder = "";

            // For example, key "C:\d\b.zip" gives name "b", archive path "C:\d\b.zip" and temp
            // folder "<Temp>\b\". The trailing separator matters, because the node builders strip
            // this exact prefix from full paths.
            currentZipFileName = System.IO.Path.GetFileNameWithoutExtension(parentNode.Key);
            currentZipFilePath = parentNode.Key;
            string zipFileExtractedPath = SpecialDirectories.Temp;
            zipFileExtractedPath = zipFileExtractedPath + Path.DirectorySeparatorChar + currentZipFileName + Path.DirectorySeparatorChar;
            currentTempExtractedFolder = zipFileExtractedPath;
            // This only writes the archive's folder tree and empty files with the entries' names,
            // which is enough to list them; opening an entry extracts it again through UnZipApi.
            UnZipFile(parentNode.Key, zipFileExtractedPath);

            DirectoryInfo info = new DirectoryInfo(zipFileExtractedPath);
            if (info.Exists)
            {
                // Folders are added before top-level files, so folders come first under the
                // archive node.
                GetZipFolderNodes(info.GetDirectories(), parentNode);
                GetZipFileNodes(info, parentNode, zipFileExtractedPath);
            }
            this.Cursor = Cursors.Default;
            // The skeleton is deleted as soon as the nodes exist. If the first delete throws, it
            // is tried once more, and a second failure propagates to LoadTreeNodes.
            if (Directory.Exists(zipFileExtractedPath))
            {
                try
                {
                    Directory.Delete(zipFileExtractedPath, true);
                }
                catch
                {
                    if (Directory.Exists(zipFileExtractedPath))
                    {
                        Directory.Delete(zipFileExtractedPath, true);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Populate the nodes for the selected zip node's folder nodes
        /// </summary>
        /// <param name="subDirs"></param>
        /// <param name="nodeToAddTo"></param>
        private void GetZipFolderNodes(DirectoryInfo[] subDirs, UltraTreeNode nodeToAddTo)
        {
            UltraTreeNode aNode;
            DirectoryInfo[] subSubDirs;
            string folderShortname;
            // String Path to where the temp extract is to be saved
            string zipFileExtractedPath = SpecialDirectories.Temp;
            zipFileExtractedPath = zipFileExtractedPath + Path.DirectorySeparatorChar + currentZipFileName + Path.DirectorySeparatorChar;

            foreach (DirectoryInfo subDir in subDirs)
            {
                // Example: the folder "<Temp>\b\docs\img" loses the prefix "<Temp>\b\", becomes
                // "docs/img", and gets the key "C:\d\b.zip/docs/img<IsZipFolder>". BeforeExpand
                // recognises the marker and does not reload these nodes.
                folderShortname = currentZipFilePath + "/" + subDir.FullName.Remove(subDir.FullName.IndexOf(zipFileExtractedPath), zipFileExtractedPath.Length).Replace("\\", "/") + "<IsZipFolder>";
                // Each node is built detached, filled with its subfolders (recursing to the
                // archive's own depth) and then its files, and only then added to the parent. The
                // whole archive is therefore built during the one expansion of the .zip node.
                aNode = new UltraTreeNode(folderShortname, subDir.Name);
                aNode.Tag = folderShortname;
                aNode.Override.NodeAppearance.Image = folderBmp;
                subSubDirs = subDir.GetDirectories();
                if (subSubDirs.Length != 0)
                {
                    GetZipFolderNodes(subSubDirs, aNode);
                }
                GetZipFileNodes(subDir, aNode, zipFileExtractedPath);
                nodeToAddTo.Nodes.Add(aNode);
            }
        }

        /// <summary>
        /// Populate the files of the directories of the zip file
        /// </summary>
        /// <param name="info"></param>
        /// <param name="nodeToAddTo"></param>
        /// <param name="TempFolder"></param>
        private void GetZipFileNodes(DirectoryInfo info, UltraTreeNode nodeToAddTo, string TempFolder)
        {
            UltraTreeNode aNode;
            string zipFileName;
            string strCurrentPath;
            string strZipPath;
            foreach (FileInfo file in info.GetFiles())
            {
                // Example: the file "<Temp>\b\docs\x.txt" with prefix "<Temp>\b\" becomes
                // "docs/x.txt" and gets the key "C:\d\b.zip/docs/x.txt<IsZipFile>". The opening
                // code later splits that key at ".zip" to find the archive and the entry path.
                strCurrentPath = file.FullName.Remove(file.FullName.IndexOf(TempFolder), TempFolder.Length);
                strZipPath = strCurrentPath.Replace("\\", "/");
                zipFileName = currentZipFilePath + "/" + strZipPath + "<IsZipFile>";
                aNode = new UltraTreeNode(zipFileName, file.Name);
                aNode.Tag = zipFileName;
                // The icon is taken from the empty placeholder's path, so the shell chooses it by
                // the file's extension.
                aNode.Override.NodeAppearance.Image = IconFromFileExtension(file.FullName);
                // Entries are leaves; they cannot be expanded.
                aNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
                nodeToAddTo.Nodes.Add(aNode);
            }
        }

        /// <summary>
        /// UnZip the ZIP file and save to the specified temp folder
        /// </summary>
        /// <param name="zipFilePath"></param>
        /// <param name="TempFolder"></param>
        private void UnZipFile(string zipFilePath, string TempFolder)
        {
            // SharpZipLib's ZipInputStream reads the entries one after another. The archive is
            // opened outside the try, so a missing or locked archive throws to the caller instead
            // of being swallowed.
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream unZipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath)))
            {
                try
                {
                    ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                    while ((theEntry = unZipStream.GetNextEntry()) != null)
                    {
                        // Example: entry "docs/x.txt" with TempFolder "<Temp>\b\" gives directory
                        // "<Temp>\b\docs" and file name "x.txt". A top-level entry has an empty
                        // directory part, so it lands directly in TempFolder.
                        string directoryName = System.IO.Path.GetDirectoryName(theEntry.Name);
                        string fileName = System.IO.Path.GetFileName(theEntry.Name);
                        directoryName = TempFolder + directoryName;
                        // An entry whose directory would resolve outside TempFolder, such as one
                        // named "../../x.txt", is skipped, and nothing is created for it.
                        if (!IsInsideFolder(TempFolder, directoryName)) { continue; }
                        // create directory
                        if (directoryName.Length > 0)
                        {
                            Directory.CreateDirectory(directoryName);
                        }
                        // Folder entries have no file name, so only their directory is created.
                        if (fileName == string.Empty) { continue; }
                        {
                            string filePath = directoryName + "\\" + fileName;
                            // Creates and closes a zero-length file: only the entry's name is
                            // used, and its data is never read.
                            File.Create(filePath).Close();
                        }
                    }
                }
                catch { return; }
                finally
                {
                    //close the stream
                    unZipStream.Close();
                }
            }
        }

        /// <summary>
        /// Checks whether the given path resolves to the base folder or a location below it
        /// </summary>
        /// <param name="baseFolder"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // Both paths go through GetFullPath, which resolves ".." segments, and both get a
            // trailing separator, so "C:\T\b" does not count as inside "C:\T\bad". For example,
            // with base "C:\T\b\", the path "C:\T\b\..\c" becomes "C:\T\c\" and returns false,
            // while the base itself returns true. Case is ignored.
            string separator = System.IO.Path.DirectorySeparatorChar.ToString();
            string root = System.IO.Path.GetFullPath(baseFolder);
            if (!root.EndsWith(separator))
                root += separator;
            string full = System.IO.Path.GetFullPath(path);
            if (!full.EndsWith(separator))
                full += separator;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Populate an array of directories
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private DirectoryInfo[] GetDirectories(UltraTreeNode node)
        {
            try
            {
                // Only nodes tagged with a DirectoryInfo (the Desktop and My Documents roots) are
                // listed here. Any other tag, a missing folder or any exception gives an empty
                // array.
                DirectoryInfo folder = node.Tag as DirectoryInfo;
                if (folder == null || !folder.Exists)
                    return new DirectoryInfo[0];
                return folder.GetDirectories();
            }
            catch
            {
                return new DirectoryInfo[0];
            }
        }

        /// <summary>
        /// Add appropriate context menu's depending on the node type
        /// </summary>
        /// <param name="context"></param>
        private void PopulateTreeViewContextMenu(object context)
        {
            contextMenu1.MenuItems.Clear();
            if (context is UltraTreeNode)
            {
                UltraTreeNode aNode = (context as UltraTreeNode);
                // Items are added only for a file that exists on disk or for a zip entry key. For
                // any other node the menu stays empty, because it was cleared above.
                if ((File.Exists(aNode.Key)) || (aNode.Key.Contains("<IsZipFile>") == true))
                {
                    //View Button
                    IGMenuItem viewMenuItem = new IGMenuItem("View", new EventHandler(menuItem_Click));
                    // The node travels to menuItem_Click in the item's Tag, and that handler tells
                    // the actions apart by the item text, so the texts here and there must match.
                    viewMenuItem.Tag = aNode;
                    viewMenuItem.Enabled = aNode.Enabled;
                    viewMenuItem.Image = 0;
                    contextMenu1.MenuItems.Add(viewMenuItem);

                    //Quick View Button
                    string filterName = FileDialogs.GetInputFileFilterName(aNode.Key);
                    bool allowQV = FileDialogs.GetQuickViewMode(filterName);
                    IGMenuItem quickViewMenuItem = new IGMenuItem("Quick View", new EventHandler(menuItem_Click));
                    quickViewMenuItem.Tag = aNode;
                    quickViewMenuItem.Enabled = allowQV;
                    contextMenu1.MenuItems.Add(quickViewMenuItem);

                    //Barrier
                    contextMenu1.MenuItems.Add("-");//Separator

                    //Open File Location Button
                    IGMenuItem openFileLocation = new IGMenuItem("Open File Location", new EventHandler(menuItem_Click));
                    openFileLocation.Tag = aNode;
                    openFileLocation.Enabled = aNode.Enabled;
                    openFileLocation.Image = 1;
                    contextMenu1.MenuItems.Add(openFileLocation);
                }
                //Not allowed to open in CRP
                if (IsQuickViewOnly && contextMenu1.MenuItems.Count > 1)
                {
                    contextMenu1.MenuItems[1].Visible = false;
                }
            }
        }

        /// <summary>
        /// This acts as a single method for all the context menu items
        /// Contains all the Behaviour for the click events on the context menu items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void menuItem_Click(object sender, EventArgs e)
        {
            IGMenuItem menu = sender as IGMenuItem;
            if (menu == null)
            {
                return;
            }
            if (menu.Tag is UltraTreeNode)
            {
                UltraTreeNode clickedNode = menu.Tag as UltraTreeNode;
                
                string[] files;
                // Both View and Quick View open a file; the only difference is the isQuickView
                // argument passed to documentOpen.
                if ((menu.Text == "View") || (menu.Text == "Quick View"))
                {
                    files = new string[1] { clickedNode.Key };

                    // Temp file
                    if (File.Exists(files[0]))
                    {
                        m_explorerTree.Refresh();
                        if (documentOpen != null)
                        {
                            if (menu.Text == "Quick View")
                            {
                                documentOpen.Invoke(files, true);
                                return;
                            }
                            documentOpen.Invoke(files, false);
                            return;
                        }
                    }
                    else
                    {
                        // Example: from the key "C:\d\b.zip/docs/x.txt<IsZipFile>", cutting after
                        // the first ".zip" gives the archive "C:\d\b.zip", and skipping ".zip/"
                        // then dropping the marker gives the entry "docs/x.txt".
                        if (files[0].Contains("<IsZipFile>") == true)
                        {
                            if (clickedNode.Key.Contains(".zip") == true)
                            {
                                string currentZipFilePath = files[0].Remove(files[0].IndexOf(".zip") + 4);
                                if (File.Exists(currentZipFilePath) == true)
                                {
                                    string tempPath = files[0].Substring(files[0].IndexOf(".zip") + 5).Replace("<IsZipFile>", "");
                                    UnZipApi zipApi = new UnZipApi();
                                    // Whatever path UnZipSeletedFile leaves in tempPath is used as
                                    // the file to open, and only if it exists.
                                    zipApi.UnZipSeletedFile(currentZipFilePath, ref tempPath);
                                    files[0] = tempPath;
                                    if (File.Exists(files[0]))
                                    {
                                        m_explorerTree.Refresh();
                                        if (documentOpen != null)
                                        {
                                            if (menu.Text == "Quick View")
                                            {
                                                documentOpen.Invoke(files, true);
                                            }
                                            else
                                            {
                                                documentOpen.Invoke(files, false);
                                            }
                                            // The extracted copy is deleted once the handler
                                            // returns. A failed delete, for example while the host
                                            // still holds the file, is ignored.
                                            try
                                            {
                                                if (File.Exists(files[0]) == true)
                                                {
                                                    File.Delete(files[0]);
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (menu.Text == "Open File Location")
                {
                    // Only files on disk can be shown in their folder; zip entries do nothing
                    // here. explorer.exe with "/select," opens the containing folder with the file
                    // highlighted.
                    if (File.Exists(clickedNode.Key))
                    {
                        FileInfo fi = new FileInfo(clickedNode.Key);
                        if (fi != null)
                        {
                            try
                            {
                                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                                psi.FileName = "explorer.exe";
                                psi.Arguments = "/select,\"" + fi.FullName + "\"";
                                System.Diagnostics.Process ps = new System.Diagnostics.Process();
                                ps.StartInfo = psi;
                                ps.Start();
                            }
                            catch (Exception)
                            {
                                // NO MESSAGE BOX, Don't want anything to open up here
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns a reference to an icon of the file type of the passed in Extension
        /// </summary>
        /// <param name="fileExtension"></param>
        /// <returns></returns>
        private Bitmap IconFromFileExtension(string fileExtension)
        {
            // Callers pass full paths of drives, folders and files, and the shell picks the
            // matching small icon. Any failure gives null, and the node is shown without an image.
            try
            {
                SHFILEINFO shinfo = new SHFILEINFO();
                SHGetFileInfo(fileExtension, 0, ref shinfo,
                    (uint)System.Runtime.InteropServices.Marshal.SizeOf(shinfo),
                    SHGFI_ICON | SHGFI_SMALLICON);
                // ToBitmap makes a bitmap from the icon, so the shell's handle can be destroyed
                // right after.
                Bitmap icon = System.Drawing.Icon.FromHandle(shinfo.hIcon).ToBitmap();
                DestroyIcon(shinfo.hIcon);
                return icon;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Expands and selects the tree down to an existing file under the given root. Nothing
        /// happens if the file does not exist.
        /// </summary>
        public void GetNodeIntoAction(string rootNodeKey, string filePath)
        {
            if (!File.Exists(filePath))
            {
                return;
            }

            UltraTreeNode node = null;
            string currentParentPath = string.Empty;
            string remainingPath = string.Empty;
            // Example: root "Desktop" with Desktop "C:\U\D" and file "C:\U\D\a\b.txt" gives prefix
            // "C:\U\D\", remaining "a\b.txt" and the parts "a" and "b.txt". Under "MyComputer" the
            // prefix is the drive root, such as "C:\".
            switch (rootNodeKey)
            {
                case "Desktop":
                    currentParentPath = SpecialDirectories.Desktop + "\\";
                    break;
                case "MyDocuments":
                    currentParentPath = SpecialDirectories.MyDocuments + "\\";
                    break;
                case "MyComputer":
                    currentParentPath = Directory.GetDirectoryRoot(filePath);
                    break;
            }
            remainingPath = filePath.Replace(currentParentPath, string.Empty);
            string[] directories = remainingPath.Split('\\');
            int length = directories.Length;

            //Need to expand the root node clicked
            node = m_explorerTree.GetNodeByKey(rootNodeKey);
            // A root is loaded only if it is not already expanded.
            if (!(node.Expanded))
            {
                LoadTreeNodes(node, true, true);
                node.ExpandAll();
                node.BringIntoView();
            }
            // Under My Computer the folders hang below the drive's node, keyed by the drive root,
            // so that node is loaded too.
            if (rootNodeKey == "MyComputer")
            {
                node = m_explorerTree.GetNodeByKey(currentParentPath);
                if (node != null && !(node.Expanded))
                {
                    LoadTreeNodes(node, true, true);
                    node.ExpandAll();
                }
            }

            // Builds each key in turn, "C:\U\D\a" and then "C:\U\D\a\b.txt", matching the
            // full-path keys the loaders use. Each unexpanded node found is loaded, expanded,
            // selected and made active, and the walk stops at the first key not in the tree.
            for (int i = 0; i < length; i++)
            {
                currentParentPath += directories[i];
                node = m_explorerTree.GetNodeByKey(currentParentPath);
                
                if (node != null)
                {
                    if (!(node.Expanded))
                    {
                        LoadTreeNodes(node, true, true);
                        node.ExpandAll();
                        node.BringIntoView();
                        node.Selected = true;
                        node.Visible = true;
                        m_explorerTree.ActiveNode = node;
                    }
                }
                else
                {
                    return;
                }
                currentParentPath += "\\";
            }
        }


        #region Public Properties

        /// <summary>
        /// Write-only switch stored in m_allowOpenFromTree.
        /// </summary>
        public bool AllowOpenFromTree
        {
            set { m_allowOpenFromTree = value; }
        }

        /// <summary>
        /// Check if the Pane is allowed to load off of the CRP
        /// </summary>
        public bool IsQuickViewOnly
        {
            get { return m_IsQuickViewOnly; }
            set { m_IsQuickViewOnly = value; }
        }
        
        /// <summary>
        /// Write-only switch; false disables the right-click menu and the drag flag, as MouseDown
        /// shows.
        /// </summary>
        public bool ShowContextMenu
        {
            set { m_showContextMenu = value; }
        }

        public bool AllowDoubleClickOpenFromTree
        {
            set { m_allowDoubleClickOpenFromTree = value; }
        }

        /// <summary>
        /// Passes straight through to the tree's own appearance.
        /// </summary>
        public AppearanceBase ExplorerTreeAppearance
        {
            set
            {
                m_explorerTree.Appearance = value;
            }

            get
            {
                return m_explorerTree.Appearance;
            }
        }

        public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollbarAppearance
        {
            set
            {
                m_explorerTree.ScrollBarLook = value;
            }

            get
            {
                return m_explorerTree.ScrollBarLook;
            }
        }

        #endregion // Public Properties
#region IPane Members

        /// <summary>
        /// Identifies this control to its host as the explorer-bar pane.
        /// </summary>
        public PANETYPE GetPaneType()
        {
            return PANETYPE.PT_EXPLORERBARPANE;
        }

        public Panel GetPanel()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Control GetControl()
        {
            return this;
        }

        public void PaneAdded()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Disposes the control, so the instance cannot be shown again once the pane is removed.
        /// </summary>
        public void PaneRemoved()
        {
            this.Dispose();
        }
        public Image GetIcon()
        {           
            // Loads a new bitmap from the images folder beside the executable on every call. The
            // caller gets its own instance, and a missing file makes the constructor throw.
            return new Bitmap(Application.StartupPath + "\\images\\FileExplorer.png");
        }
        public string GetText()
        {
            return "File Explorer";
        }

        #endregion

        private void m_explorerTree_AfterSelect(object sender, SelectEventArgs e)
        {
            string currentPath = null;
            // Cleared first, so a selection of a folder or root leaves no stale file behind for
            // dragging.
            file[0] = "";
            // Only a single selected node is handled.
            UltraTreeNode node = e.NewSelections.Count == 1 ? e.NewSelections[0] : null;
            if (node == null)
            {
                return;
            }
            if(e.NewSelections[0].Key != "")
            {
                // The Desktop and My Documents roots and their direct subfolders carry
                // DirectoryInfo tags; every other node carries a path string, a zip key or "My
                // Computer".
                if (e.NewSelections[0].Tag is DirectoryInfo)
                {
                    currentPath = (e.NewSelections[0].Tag as DirectoryInfo).FullName;
                }
                else
                {
                    currentPath = e.NewSelections[0].Tag as string;//file Full path
                }
            }
            if (currentPath == null)
            {
                return;
            }
            
            //raise this event so others can use the selected node property
            //was used for the favourites pane
            if (fileSelected != null)
            {
                // Raised for folders as well as files, before the file check below.
                fileSelected(node.RootNode.Key, currentPath, node.Override.NodeAppearance.Image as Image);
            }
            // Only a real file or a zip entry key is kept in the file array for DragEnter and
            // DragLeave; for anything else the handler ends here.
            if (File.Exists(currentPath))
            {
                file[0] = currentPath;
            }
            else
            {
                if (currentPath.Contains("<IsZipFile>") == true)
                {
                    file[0] = currentPath;
                }
                else
                {
                    return;
                }
            }
            // The node's display text is what the drag below carries.
            string keyValue = e.NewSelections[0].Text;
            if (flag == false)
            {
                return;
            }
            // DoDragDrop returns only when the drag ends, and flag is then cleared, so the same
            // mouse press does not start a second drag.
            this.DoDragDrop(keyValue, DragDropEffects.Copy);
            flag = false;
        }
 
        private void m_explorerTree_BeforeExpand(object sender, CancelableNodeEventArgs e)
        {
            // Zip folder nodes already hold the children built by GetZipFolderNodes. Their key is
            // not a real path, so they are not reloaded; every other node is reloaded from disk on
            // each expansion.
            if ((e.TreeNode.Key).Contains("<IsZipFolder>") == true)
            {                
                return;
            }
            else
            {
                LoadTreeNodes(e.TreeNode, true, true);
            }
        }

        private void m_explorerTree_AfterExpand(object sender, NodeEventArgs e)
        {
            // A folder that turned out empty after loading loses its expander.
            if (e.TreeNode.Nodes.Count == 0)
                e.TreeNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
        }

        private void m_explorerTree_SelectionDragStart(object sender, EventArgs e)
        {
            if (m_allowOpenFromTree == false)
            {
                return;
            }
            // The tree's selected nodes are the drag data here, unlike the display text used in
            // AfterSelect.
            m_explorerTree.DoDragDrop(m_explorerTree.SelectedNodes, DragDropEffects.All);
        }

        private void m_explorerTree_DragEnter(object sender, DragEventArgs e)
        {
            if (m_allowOpenFromTree == false)
            {
                return;
            }
            // The file array is attached as file-drop data, so drop targets that take file drops
            // receive the selected path.
            e.Data.SetData(DataFormats.FileDrop, file);
            e.Effect = DragDropEffects.All;
            m_explorerTree.Refresh();
        }

        private void m_explorerTree_DragLeave(object sender, EventArgs e)
        {
            if (m_allowOpenFromTree == false)
            {
                return;
            }
            // For a zip entry, the key is replaced by the path UnZipSeletedFile gives back once
            // the drag leaves the tree, using the same ".zip" split as the menu handler. Disk
            // files are left as they are.
            if (file[0].Contains("<IsZipFile>")== true)
            {
                if (file[0].Contains(".zip") == false)
                {
                    return;
                }
                else
                {
                    string currentZipFilePath = file[0].Remove(file[0].IndexOf(".zip") + 4);
                    if (File.Exists(currentZipFilePath) == false)
                    {
                        return;
                    }
                    else
                    {
                        
                        string tempPath = file[0].Substring(file[0].IndexOf(".zip") + 5).Replace("<IsZipFile>", "");
                        UnZipApi zipApi = new UnZipApi();
                        zipApi.UnZipSeletedFile(currentZipFilePath, ref tempPath);
                        file[0] = tempPath;
                    }
                }
            }
        }
        
        private void m_explorerTree_MouseDown(object sender, MouseEventArgs e)
        {
            //Allow the drag and drop to happen on node selection when selected from the left-mouse button
            //Clicking on the right mouse buttoun for the contect menu should not make the drag and drop operation happen
            if (!m_showContextMenu)
            {
                return;
            }
            // The flag is set for every button before the right-button test; only the menu rebuild
            // below needs a right click.
            flag = true;
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            UltraTreeNode node = m_explorerTree.GetNodeFromPoint(new Point(e.X, e.Y));
            if (node != null)
            {
                // Nodes without visible children get a fresh menu and become active.
                // PopulateTreeViewContextMenu adds items only for files and zip entries, so an
                // empty folder gets an empty menu.
                if (!node.HasVisibleNodes)//file nodes only
                {
                    m_explorerTree.ActiveNode = node;
                    PopulateTreeViewContextMenu(node);
                }
                else
                {
                    contextMenu1.MenuItems.Clear();
                }
            }
            else
            {
                contextMenu1.MenuItems.Clear();
            }
        }

        private void m_explorerTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!m_allowDoubleClickOpenFromTree)
            {
                return;
            }
            UltraTreeNode node = m_explorerTree.GetNodeFromPoint(new Point(e.X, e.Y));
            if (node != null)
            {
                // Only nodes without visible children are opened; folders are left to the tree's
                // double-click expansion.
                if (!node.HasVisibleNodes)
                {
                    m_explorerTree.ActiveNode = node;
                    string[] files = new string[1] { node.Key };

                    // Temp file
                    if (File.Exists(files[0]))
                    {
                        m_explorerTree.Refresh();
                        if (documentOpen != null)
                        {
                            // A double-click always opens normally, never in quick view.
                            documentOpen.Invoke(files, false);
                        }
                    }
                    else
                    {
                        if (files[0].Contains("<IsZipFile>") == true)
                        {
                            if (node.Key.Contains(".zip") == true)
                            {
                                // Splits the zip key into archive and entry path exactly as
                                // menuItem_Click does.
                                string currentZipFilePath = files[0].Remove(files[0].IndexOf(".zip") + 4);
                                if (File.Exists(currentZipFilePath) == true)
                                {
                                    UnZipApi zipApi = new UnZipApi();
                                    string tempPath = files[0].Substring(files[0].IndexOf(".zip") + 5).Replace("<IsZipFile>", "");
                                    zipApi.UnZipSeletedFile(currentZipFilePath, ref tempPath);
                                    string[] newFiles = new string[1] { tempPath };

                                    // If UnZipSeletedFile leaves tempPath null, nothing is opened.
                                    if (newFiles[0] == null)
                                    {
                                        return;
                                    }

                                    m_explorerTree.Refresh();
                                    if (documentOpen != null)
                                    {
                                        documentOpen.Invoke(newFiles, false);
                                    }
                                    // The extracted copy is deleted after the handler returns, and
                                    // a failed delete is ignored.
                                    if (File.Exists(newFiles[0]) == true)
                                    {
                                        try
                                        {
                                            File.Delete(newFiles[0]);
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void m_explorerTree_MouseUp(object sender, MouseEventArgs e)
        {
            if (!m_allowOpenFromTree)
            {
                return;
            }
            // Clears the drag flag only while opening from the tree is allowed; otherwise the flag
            // keeps its value.
            flag = false;
        }

        /// <summary>
        /// Creates the tree, which fills the control and is 210 by 400 pixels like the control
        /// itself, and wires all of its event handlers. It also loads the context-menu images from
        /// resources, where indices 0 and 1 are the ones the menu items use. Selected nodes share
        /// the hot-tracking appearance.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance treeAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override treeOverride = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance activeNodeAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance hotTrackingAppearance = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXExplorerBar));
            this.m_explorerTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.m_contextmenu_imagelist = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_explorerTree)).BeginInit();
            this.SuspendLayout();
            // 
            // m_explorerTree
            // 
            this.m_explorerTree.AllowDrop = true;
            treeAppearance.BackColor = System.Drawing.Color.Transparent;
            this.m_explorerTree.Appearance = treeAppearance;
            this.m_explorerTree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.m_explorerTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_explorerTree.HideSelection = false;
            this.m_explorerTree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_explorerTree.Location = new System.Drawing.Point(0, 0);
            this.m_explorerTree.Name = "m_explorerTree";
            this.m_explorerTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            activeNodeAppearance.BackColor = System.Drawing.SystemColors.ActiveCaption;
            activeNodeAppearance.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            treeOverride.ActiveNodeAppearance = activeNodeAppearance;
            treeOverride.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            hotTrackingAppearance.BackColor = System.Drawing.Color.Silver;
            hotTrackingAppearance.ForeColor = System.Drawing.Color.Black;
            treeOverride.HotTrackingNodeAppearance = hotTrackingAppearance;
            treeOverride.SelectedNodeAppearance = hotTrackingAppearance;
            this.m_explorerTree.Override = treeOverride;
            this.m_explorerTree.Size = new System.Drawing.Size(210, 400);
            this.m_explorerTree.TabIndex = 0;
            this.m_explorerTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.m_explorerTree_AfterSelect);
            this.m_explorerTree.SelectionDragStart += new System.EventHandler(this.m_explorerTree_SelectionDragStart);
            this.m_explorerTree.DragLeave += new System.EventHandler(this.m_explorerTree_DragLeave);
            this.m_explorerTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_explorerTree_DragEnter);
            this.m_explorerTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_explorerTree_MouseDown);
            this.m_explorerTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_explorerTree_MouseUp);
            this.m_explorerTree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_explorerTree_MouseDoubleClick);
            this.m_explorerTree.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.m_explorerTree_BeforeExpand);
            this.m_explorerTree.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.m_explorerTree_AfterExpand);
            // 
            // m_contextmenu_imagelist
            // 
            this.m_contextmenu_imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_contextmenu_imagelist.ImageStream")));
            this.m_contextmenu_imagelist.TransparentColor = System.Drawing.Color.Transparent;
            this.m_contextmenu_imagelist.Images.SetKeyName(0, "View");
            this.m_contextmenu_imagelist.Images.SetKeyName(1, "Folder1");
            this.m_contextmenu_imagelist.Images.SetKeyName(2, "Folder2");
            this.m_contextmenu_imagelist.Images.SetKeyName(3, "Folder3");
            // 
            // DRARINIXExplorerBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_explorerTree);
            this.Name = "DRARINIXExplorerBar";
            this.Size = new System.Drawing.Size(210, 400);
            ((System.ComponentModel.ISupportInitialize)(this.m_explorerTree)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Called from PaneRemoved among others. It drops the file array and the documentOpen
        /// subscribers, then disposes the context menu and image list before the designer
        /// components. The tree field is cleared only after base.Dispose, because the base class
        /// disposes child controls, including the tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            file = null;
            documentOpen = null;
            m_explorerTree.Dock = DockStyle.None;
            contextMenu1.MenuItems.Clear();
            contextMenu1.Dispose();
            contextMenu1 = null;
            m_contextmenu_imagelist.Images.Clear();
            m_contextmenu_imagelist.Dispose();
            m_contextmenu_imagelist = null;
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
            m_explorerTree = null;
        }
    }
}
