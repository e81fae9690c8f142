/*
 * Shows a pane of mapped folders, one DRARINIXOrganizerControl child per folder. Folders arrive
 * three ways, all passing through AddOrganizerControl: ReadSettings from the UI config file during
 * OnLoad, a drag-and-drop onto the pane, or the folder browser button. The static ArrFolderlist is
 * shared by every instance and blocks a path from being mapped twice. m_AddedFolders records only
 * this instance's paths, so PaneRemoved can take back exactly those before disposing. File-open
 * requests from the children are passed on through documentOpen.
 */
using System;
using System.Data;
using System.Windows.Forms;


using DRARINIX.EnSuiteUIUtility;



namespace DRARINIX.LorlaLio
{
    public partial class DRARINIXFileOrganizer : UserControl, IPane
    {
        //Delegate for Opening Files
        public delegate void Document_OpenFile(string[] files, bool isQuickView);

        /// <summary>
        /// Each child gets the handlers subscribed at the moment it is created, so subscribers must
        /// attach before OnLoad runs ReadSettings to reach folders loaded from settings.
        /// </summary>
        public event Document_OpenFile documentOpen;
        string[] file = new string[1];


        #region Constructor
        public DRARINIXFileOrganizer()
        {
            InitializeComponent();
        }
        #endregion





        #region Properties
        private bool m_IsQuickViewOnly;
        /// <summary>
        /// Only copied into children created after it is set; existing children keep their value.
        /// </summary>
        public bool IsQuickViewOnly
        {
            get
            {
                return this.m_IsQuickViewOnly;
            }
            set
            {
                this.m_IsQuickViewOnly = value;
            }

        }
        #endregion




        #region Form Methods

        /// <summary>
        /// Will read the mapped folders from the settings
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the saved folders are already added when Load handlers
            // fire.
            this.ReadSettings();
            base.OnLoad(e);
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// Will add a DRARINIXOrganizercontrol to the form
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="MappedFolderName"></param>
        public void AddOrganizerControl(string filepath, string MappedFolderName)
        {

            string strmsg;
            // ArrayList.Contains uses string equality, which is exact and case-sensitive, so
            // "C:\Docs" and "c:\docs" count as different folders.
            if (ArrFolderlist.Contains(filepath))
            {
                // The name is read back from the config file, so a folder mapped this session but
                // not saved there gives null and the message shows empty quotes.
                strmsg = "The specified location is already added to My Folders as \"" + GetMappedFolderName(filepath) +"\".";
                GeneralUI.ActivateInfoMsgWnd(null, "My Folders", "Folder is already Mapped", strmsg);
                return;
            }
            // The shared list blocks duplicates across all instances; the private list lets
            // PaneRemoved undo only this pane's additions.
            ArrFolderlist.Add(filepath);
            m_AddedFolders.Add(filepath);

            DRARINIXOrganizerControl cceorg = new DRARINIXOrganizerControl(filepath, MappedFolderName);
            if (this.IsQuickViewOnly)
                cceorg.IsQuickViewOnly = this.IsQuickViewOnly;
            // Wraps the current value of documentOpen, so handlers added to the event later do not
            // reach this child.
            cceorg.openFile += new DRARINIXOrganizerControl.OpenFile(documentOpen);
            this.Controls.Add(cceorg);
        }


        #endregion

        #region IPane Members

        public System.Windows.Forms.Control GetControl()
        {
            return this;
        }

        public System.Drawing.Image GetIcon()
        {
            // A new Bitmap is loaded from the images folder under the startup path on every call.
            return new System.Drawing.Bitmap(Application.StartupPath + "\\images\\File Organizer.gif");
        }

        public EnSuiteUIUtility.PANETYPE GetPaneType()
        {
            return PANETYPE.FILEORGANIZER;
        }

        public System.Windows.Forms.Panel GetPanel()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetText()
        {
            return "My Folders";
        }

        public void PaneAdded()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void PaneRemoved()
        {
            // Removing only this instance's paths leaves other panes' mappings in place and lets
            // these folders be mapped again later.
            foreach (object path in m_AddedFolders)
                ArrFolderlist.Remove(path);
            m_AddedFolders.Clear();
            // The pane must not be used after this call.
            this.Dispose();
        }
        #endregion
        /// <summary>
        /// Handles the DragDrop event for the control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DRARINIXFileOrganizer_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // For data that is not a file list, GetData gives null, and the resulting
                // exception is swallowed by the empty catch, so such drops do nothing.
                foldername = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (foldername.Length <= 0)
                    return;

                // Only the first dropped item is used; the rest are ignored.
                if (System.IO.Directory.Exists(foldername[0]))   // if directory draged and dropped
                {
                    string mappedFolderName = null;
                    AddOrganizerControl(foldername[0], mappedFolderName);

                }
                else if (GeneralUI.ActivateWarningMsgWndWithYesNo(null, "Mapping Folders", "Can not map a file!", "Only Folders can be mapped. Do you want to map the folder containing the selected file instead?") == DialogResult.Yes)
                {
                    MappedFolderName = null;
                    // Maps the parent instead, e.g. "C:\Docs\a.txt" becomes "C:\Docs".
                    AddOrganizerControl(System.IO.Path.GetDirectoryName(foldername[0]), MappedFolderName);
                }
                else
                    return;
                    

                
            }
            catch
            {

            }
        }
        string[] foldername;
        string Folderlocation;
        string MappedFolderName;
        /// <summary>
        /// Static, so it holds the paths of every instance in the process.
        /// </summary>
        public static System.Collections.ArrayList ArrFolderlist = new System.Collections.ArrayList();
        private System.Collections.ArrayList m_AddedFolders = new System.Collections.ArrayList();

        /// <summary>
        /// Handles the Drag Enter event for the control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DRARINIXFileOrganizer_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts any drag; the actual check of the data happens on drop.
            foldername = (string[])e.Data.GetData(DataFormats.FileDrop);
            e.Effect = DragDropEffects.All;
        }
        private void DRARINIXMappedFolderBtn_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowser.Description = "Select a folder to map the location";
            System.Windows.Forms.DialogResult dialogResult = folderBrowser.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                string path = folderBrowser.SelectedPath;
                if (!string.IsNullOrEmpty(path))
                {
                    System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(path);
                    // A path from the dialog is mapped only if it still exists as a directory.
                    if (dInfo.Exists)
                    {
                        MappedFolderName = null;
                        AddOrganizerControl(path, MappedFolderName);
                    }
                }
            }
        }

        /// <summary>
        /// Will read all the mapped folders from the UI config file
        /// </summary>
        public void ReadSettings()
        {
            // With no config file, no folders are restored.
            if (!System.IO.File.Exists(DRARINIXSettings.GetUICFGpath()))
                return;
            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            // Keeps the loader from resolving any external DTDs or entities.
            xdoc.XmlResolver = null;
            xdoc.Load(DRARINIXSettings.GetUICFGpath());

            System.Xml.XmlElement xroot = xdoc.DocumentElement;
            // Expects the root to hold Mapped_Folders_List, whose children each contain Location
            // and MappedName elements.
            System.Xml.XmlNode xndmappedFolders = xroot.SelectSingleNode("Mapped_Folders_List");
            if (xndmappedFolders != null)
            {
                System.Xml.XmlNodeList xndappedfolderlist = xndmappedFolders.ChildNodes;
                for (int i = 0; i < xndappedfolderlist.Count; i++)
                {
                    System.Xml.XmlNode xndLocation = xndappedfolderlist[i].SelectSingleNode("Location");
                    System.Xml.XmlNode xndMappedName = xndappedfolderlist[i].SelectSingleNode("MappedName");
                    // Both elements must exist in every entry, since InnerText is read without a
                    // null check.
                    MappedFolderName = xndMappedName.InnerText;
                    Folderlocation = xndLocation.InnerText;
                    if (Folderlocation != null && MappedFolderName != null)
                    {
                        // Duplicate locations in the file are rejected by AddOrganizerControl,
                        // which shows its message for each repeat.
                        AddOrganizerControl(Folderlocation, MappedFolderName);
                    }

                }


            }
        }

        /// <summary>
        /// Linear search of the config file that returns the MappedName of the first entry whose
        /// Location matches exactly, or null when there is no file, no list or no match.
        /// </summary>
        private string GetMappedFolderName(string fileName)
        {
            if (!System.IO.File.Exists(DRARINIXSettings.GetUICFGpath()))
                return null;
            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            xdoc.XmlResolver = null;
            xdoc.Load(DRARINIXSettings.GetUICFGpath());

            System.Xml.XmlElement xroot = xdoc.DocumentElement;
            System.Xml.XmlNode xndmappedFolders = xroot.SelectSingleNode("Mapped_Folders_List");
            if (xndmappedFolders != null)
            {
                System.Xml.XmlNodeList xndappedfolderlist = xndmappedFolders.ChildNodes;
                for (int i = 0; i < xndappedfolderlist.Count; i++)
                {
                    if(fileName == xndappedfolderlist[i].SelectSingleNode("Location").InnerText)
                        return xndappedfolderlist[i].SelectSingleNode("MappedName").InnerText;
                }


            }
            return null;
        }
    }
}
