/*
 * Searches the chosen folders or drives for files of the checked categories and lists the hits in
 * a result list view inside a document tab. On load the form fills the look-in combo and the
 * extension list. Search turns the selected extension entries into extension, file-type and ProE
 * lists, then hands each root folder to a FileSearch scanner. The scanner's callback passes
 * batches of paths through IsFileMatched, the optional content and summary phrase checks, and
 * AddFileToListView. The cancel flag, the current scanner and the no-results flag are shared by
 * the search loop, the Stop button and the list view's mouse, view and tooltip handlers, while
 * context menus switch the view style, open files through the main application or show a file in
 * Explorer.
 */
using Microsoft.VisualBasic;
using System;
using System.Globalization;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinListView;

namespace DRARINIX.Documents
{
	/// <summary>
	/// Summary description for SearchFiles.
	/// </summary>
	public class SearchFiles : DocumentBase, IDocument
	{
		#region Win32 Stuct and Constants
		/// <summary>
		/// Values are OR'ed straight into the SHGetFileInfo flags, so Small (1) asks the shell for
		/// the small icon and Large (0) leaves the default large icon.
		/// </summary>
		private enum IconSize : uint
		{
			Large = 0x0,
			Small = 0x1
		}

		/// <summary>
		/// Sequential ANSI layout mirrors the shell's file info record; the fixed buffers of 260
		/// and 80 characters must stay as declared because Marshal.SizeOf of this struct is passed
		/// as the record size.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct SHFILEINFO
		{
			/// <summary>
			/// Receives the icon handle that IconFromFileExtension wraps in an Icon.
			/// </summary>
			public IntPtr hIcon;
			public IntPtr iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		}

		/// <summary>
		/// SHGFI_ICON requests an icon handle; SHGFI_USEFILEATTRIBUTES makes the shell judge by the
		/// name alone, so an extension such as ".dwg" yields its icon without any real file.
		/// </summary>
		private const uint SHGFI_ICON = 0x00000100;
		private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;

		/// <summary>
		/// Fills the struct for a path; in this class it is called only from IconFromFileExtension,
		/// with a bare extension.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
		private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
			ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
		#endregion

		#region User define ENUM
		/// <summary>
		/// Chooses which drive types GetStringList includes: fixed drives for any option, CD and
		/// removable drives only for MyComputer.
		/// </summary>
		private enum StringListOption
		{
			None,
			MyComputer,
			LocalHardDrives
		}

		/// <summary>
		/// Root folders split out of a semicolon list tag by ObtainDirName; empty when a single
		/// folder is searched through m_DirectoryName.
		/// </summary>
		private ArrayList dirArrayList = null;
		/// <summary>
		/// Lowercase extensions or patterns to accept, rebuilt by ObtainSelectedExtensionList on
		/// each search; a lone "*" accepts every file.
		/// </summary>
		private ArrayList selectedExtList = null;
		/// <summary>
		/// Holds "ProEAssembly" and/or "ProEPart" when the asm.* or prt.* patterns are selected,
		/// for IsFileMatched to test.
		/// </summary>
		private ArrayList selectedProEList = null;
		/// <summary>
		/// Lowercase file type names that IsFileMatched requires once a known type's extension has
		/// been found.
		/// </summary>
		private ArrayList selectedFileTypeList = null;
		/// <summary>
		/// Maps DOCUMENTTYPE keys to their lists of filter type texts; entries are added and
		/// removed as the category check boxes change.
		/// </summary>
		private Hashtable supportedList = new Hashtable();
        /// <summary>
        /// Folder searched when dirArrayList is empty.
        /// </summary>
        private string m_DirectoryName;
		/// <summary>
		/// True while the list holds only the no-results message item; the mouse, tooltip and view
		/// handlers check it.
		/// </summary>
		private bool bIsNoResultsFound;
		/// <summary>
		/// Set by Stop; checked per file in ApplyFileFilter and per folder in
		/// CycleTheInputDirectory.
		/// </summary>
		private bool bProcessCancelled;
		/// <summary>
		/// Lets ShowEmptyListString switch the view without m_lstView_ViewChanged treating the
		/// switch as the user's choice.
		/// </summary>
		private bool bLocallyChangingViewStyle;
		/// <summary>
		/// View style the user last picked; it drives the context menu's check mark and
		/// ShowEmptyListString's choice of view.
		/// </summary>
		private UltraListViewStyle lastAppliedViewStyle;
		/// <summary>
		/// Narrowest width in pixels that the Panel1 paint handler allows for the left panel.
		/// </summary>
		private readonly int minimumSplitterDistance = 250;
		private IGContextMenu contextMenu1;
        /// <summary>
        /// Scanner of the folder being searched; replaced on each Search call, so Stop and
        /// IsExtensionAcceptable reach the latest one.
        /// </summary>
        FileSearch m_GetFiles = null;
		#endregion

		#region Controls
		private System.ComponentModel.IContainer components;
		protected DRARINIX.LorlaLio.DRARINIXBasePane drarinixBasePane1;
		protected System.Windows.Forms.SplitContainer m_SearchSplitContainer;
		protected System.Windows.Forms.GroupBox m_grpSearch;
		protected DRARINIX.LorlaLio.DRARINIXListView m_lstView;
		protected DRARINIX.LorlaLio.DRARINIXCheckBox m_chkDrawingFiles;
		protected DRARINIX.LorlaLio.DRARINIXCheckBox m_chkAssemPartFile;
		protected DRARINIX.LorlaLio.DRARINIXCheckBox m_chkPictures;
		protected DRARINIX.LorlaLio.DRARINIXLabel m_lblCaption;
		protected DRARINIX.LorlaLio.DRARINIXButton m_btnSearch;
		protected DRARINIX.LorlaLio.DRARINIXButton m_btnCancel;
		protected DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel3;
		protected DRARINIX.LorlaLio.DRARINIXTextBox m_phrasefileSummery;
		protected DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel2;
		protected DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel1;
		protected DRARINIX.LorlaLio.DRARINIXTextBox m_partfileName;
		protected DRARINIX.LorlaLio.DRARINIXTextBox m_phrasefile;
		protected Infragistics.Win.UltraWinEditors.UltraComboEditor m_comDrives;
		protected DRARINIX.LorlaLio.DRARINIXLabel m_lblDrive;
		protected DRARINIX.LorlaLio.DRARINIXListView m_lstExtension;
		protected DRARINIX.LorlaLio.DRARINIXLabel m_lblExtension;
		protected DRARINIX.LorlaLio.DRARINIXGroupBox m_grpExtension;
		protected System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Panel panel2;
		protected DRARINIX.LorlaLio.DRARINIXCheckBox m_chkOtherFiles;
		private System.Windows.Forms.ImageList m_contextmenu_imagelist;
		#endregion
		
		#region Construction/Destruction
		/// <summary>
		/// Builds the controls, then applies the list view settings that InitializeUI adds on top
		/// of them.
		/// </summary>
		public SearchFiles()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// InitializeUI must follow InitializeComponent because it reads m_lstView and the
			// image list created there.
			InitializeUI();
		}

		public SearchFiles(string documentName)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The document title is fixed to "Search".
			this.DocumentName = "Search";

			InitializeUI();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The component container holds the context menu image list, so disposing it releases
			// that list.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion	
		
	    #region Private helper functions
		/// <summary>
		/// Applies the column formats and builds the right-click menu once;
		/// PopulateListViewContextMenu refills its entries on each right click. The (-1,-1) image
		/// sizes set here are the values ResetListAndDetailsViewApperance restores after the
		/// no-results message.
		/// </summary>
		void InitializeUI()
		{
			ChangeSubItemColumnFormat();
			contextMenu1 = new Infragistics.Win.IGControls.IGContextMenu();
			contextMenu1.ImageList = m_contextmenu_imagelist;
			contextMenu1.Style = Infragistics.Win.IGControls.MenuStyle.Office2003;
			m_lstView.ContextMenu = contextMenu1;
			m_lstView.ViewSettingsList.MultiColumn = true;
			m_lstView.ViewSettingsList.ImageSize = new Size(-1, -1);
			m_lstView.ViewSettingsDetails.SubItemColumnsVisibleByDefault = true;
			m_lstView.ViewSettingsTiles.SubItemsVisibleByDefault = true;
			m_lstView.ItemSettings.SubItemsVisibleInToolTipByDefault = true;

		}

  	    /// <summary>
		/// Get window DateTime format.
		/// </summary>
		private string DateFormat
		{
			get
			{
				// Joins the current culture's short date and short time patterns with a space, so
				// Date Modified follows the user's regional settings.
				return String.Format("{0} {1}",
					CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
					CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
			}
		}
		
		/// <summary>
		/// Get the file size format.
		/// </summary>
		private string FileSizeFormat
		{
			get
			{
                // Custom numeric format for the Size column, which holds kilobytes: 1536 shows as
                // "1,536 KB" and 0 as "0 KB".
                return "#,###,##0 KB";
			}
		}

		/// <summary>
		/// Gets the My Documents Path for the current user.
		/// </summary>
		private string MyDocumentsPath
		{
			get
			{
				// Personal is the user's documents folder; the Load handler stores it as the
				// MyDocuments item's tag, and ObtainDirName maps the typed text "MyDocuments" to
				// it.
				return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
		
		}

		/// <summary>
		/// Gets the Desktop Path for the current user.
		/// </summary>
		private string DesktopPath
		{
			get
			{
				// Stored as the Desktop combo item's tag, which ObtainDirName returns as the
				// folder to search.
				return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			}
		
		}

		/// <summary>
		/// Caption for a single drive in the look-in combo: Fixed gives "Local Disc", shown as
		/// "Local Disc (C:)"; RAM, unknown and missing-root drives all read "Unknown".
		/// </summary>
		private static string GetDisplayString(System.IO.DriveType driveType)
		{
			switch (driveType)
			{
				case System.IO.DriveType.CDRom:
					return "Compact Disc";
				case System.IO.DriveType.Fixed:
					return "Local Disc";
				case System.IO.DriveType.Network:
					return "Network Drive";
				case System.IO.DriveType.Removable:
					return "Removable Drive";
				case System.IO.DriveType.NoRootDirectory:
				case System.IO.DriveType.Ram:
				case System.IO.DriveType.Unknown:
					return "Unknown";
				default:
					return "Unknown";
			}
		}
		
		/// <summary>
		/// Builds a semicolon-terminated list of drive roots such as "C:\;D:\;", which
		/// ObtainDirName later splits into separate folders. Network drives are never included.
		/// Returns null when no drive qualifies, because the concatenation starts from a null
		/// string.
		/// </summary>
		private static string GetStringList(StringListOption opt)
		{
			string stringlist = null;
			foreach (string logicalDrive in Directory.GetLogicalDrives())
			{
				DriveInfo drive = new DriveInfo(logicalDrive);
				DriveType driveType = drive.DriveType;
				if (driveType != System.IO.DriveType.Unknown)
				{
					switch (driveType)
					{
						case System.IO.DriveType.Fixed:
							stringlist = stringlist + String.Format("{0}", drive.RootDirectory) + ";";
							break;
						case System.IO.DriveType.CDRom:
							if (opt == StringListOption.MyComputer)
								stringlist = stringlist + String.Format("{0}", drive.RootDirectory) + ";";
							break;
						case System.IO.DriveType.Removable:
							if (opt == StringListOption.MyComputer)
								stringlist = stringlist + String.Format("{0}", drive.RootDirectory) + ";";
							break;
					}
				}
			}
			return stringlist;
		}


		/// <summary>
		/// Columns are matched by header text, so renaming the Size or Date Modified header drops
		/// that column's format.
		/// </summary>
		private void ChangeSubItemColumnFormat()
		{
			UltraListViewSubItemColumnsCollection collection = this.m_lstView.SubItemColumns;
			// change sub item column formatting
			foreach (UltraListViewSubItemColumn column in collection)
			{    
				if (column.Text == "Size")
				{
					column.Format = FileSizeFormat;
				}
				if (column.Text == "Date Modified")
				{
					column.Format = DateFormat;
				}
			}
		}

		/// <summary>
		/// Empties and drops the three selection lists, so ObtainSelectedExtensionList starts each
		/// search from new lists.
		/// </summary>
		private void ClearSelectedList()
		{
			if (this.selectedExtList != null)
			{
				this.selectedExtList.Clear();
				this.selectedExtList = null;
			}
			if (this.selectedProEList != null)
			{
				this.selectedProEList.Clear();
				this.selectedProEList = null;
			}
			if (this.selectedFileTypeList != null)
			{
				this.selectedFileTypeList.Clear();
				this.selectedFileTypeList = null;
			}
		}

   	    /// <summary>
   	    /// Turns the selected entries of the extension list into the three lists IsFileMatched
   	    /// reads. A filter entry contributes the extensions stored in its Tag plus its file type;
   	    /// the entry whose text equals the file name box is parsed as file names.
   	    /// Application.DoEvents lets repaints and a Stop click through while long lists are read.
   	    /// </summary>
   	    private void ObtainSelectedExtensionList()
        {
            this.ClearSelectedList();
            this.selectedExtList = new ArrayList();
            this.selectedProEList = new ArrayList();
            this.selectedFileTypeList = new ArrayList();
            if (this.m_lstExtension.SelectedItems != null)
            {
                foreach (UltraListViewItem item in this.m_lstExtension.SelectedItems)
                {
                    // For the typed-name entry, each comma- or space-separated token gives its
                    // text after the last dot: "a.dwg, b.STP" yields "dwg" and "stp" in both
                    // lists, and the empty token between the comma and the space has no dot, so it
                    // falls to the branch below.
                    if (item.Text == this.m_partfileName.Text)
                    {
                        string fullText = item.Text;
                        string[] fileTypeColumnTextFull = fullText.Split(new char[] { ',', ' ' });
                        for (int i = 0; i < fileTypeColumnTextFull.Length; i++)
                        {
                            fileTypeColumnTextFull[i] = fileTypeColumnTextFull[i].Trim();
                            int stringDelimitIndex = fileTypeColumnTextFull[i].LastIndexOf('.');
                            // A token with no dot (empty ones included), or whose only dot comes
                            // first like ".dwg", adds "*" once when this is the sole selected
                            // entry; IsFileMatched accepts every file only when "*" is the list's
                            // only member.
                            if (stringDelimitIndex > 0)
                            {
                                string fileExtn = fileTypeColumnTextFull[i].Substring(stringDelimitIndex + 1).ToLower();
                                if (!selectedExtList.Contains(fileExtn))
                                    selectedExtList.Add(fileExtn);
                                // The file type list may get duplicates here; it is only tested
                                // with Contains.
                                selectedFileTypeList.Add(fileExtn);
                            }
                            else if (!selectedExtList.Contains("*") && (this.m_lstExtension.SelectedItems.Count == 1))
                                selectedExtList.Add("*");
                        }
                    }

                    // Add to selectedExtList
                    ArrayList list = (item.Tag as ArrayList);
                    // A selected item whose Tag is not an ArrayList adds no extensions of its
                    // own, and the selected items after it are still read.
                    if (list == null)
                        continue;
                    // Matching of patterns among these entries is left to the scanner through
                    // IsExtensionAcceptable; the asm.* and prt.* patterns also record which ProE
                    // kinds were asked for.
                    foreach (string ext in list)
                    {
                        string tmpstr = ext.ToString().ToLower();
                        if (!selectedExtList.Contains(tmpstr))
                            selectedExtList.Add(tmpstr);

                        if (tmpstr == "asm.*")
                            selectedProEList.Add("ProEAssembly");
                        if (tmpstr == "prt.*")
                            selectedProEList.Add("ProEPart");
                    }

                    // The filter text's file type, lowercased to match the comparison in
                    // IsFileMatched; a null result adds nothing.
                    string filetype = FileDialogs.GetFilterFileType(item.Text);
                    if (filetype != null)
                        selectedFileTypeList.Add(filetype.ToLower());

                    Application.DoEvents();
                }
            }
        }

		/// <summary>
		/// Decides for each path in a scanner batch whether it is listed. A file is added when
		/// IsFileMatched accepts it and, for each phrase box that is not empty, the phrase is
		/// found: in the content through WordSearch and in the summary fields through
		/// MetaDataSearch. Both phrases are lowercased here because the search helpers compare
		/// against lowercased text.
		/// </summary>
		private void ApplyFileFilter(ArrayList FileName)
		{
            if (FileName != null && FileName.Count > 0)
            {
                for (int i = 0; i < FileName.Count; i++)
                {
                    // Stop takes effect between files; a file already being checked still
                    // finishes.
                    if (bProcessCancelled)
                        return;
                    bool textFilter = false;
                    bool metaDataFilter = false;

                    bool isMatched = IsFileMatched(FileName[i].ToString());
                    // The phrase searches run only for matched files, so a found phrase never
                    // lists a file of an unselected type.
                    if (isMatched)
                    {
                        if (m_phrasefile.Text.Length > 0)
                        {
                            textFilter = WordSearch(FileName[i].ToString(), m_phrasefile.Text.ToLower());
                        }

                        if (m_phrasefileSummery.Text.Length > 0)
                        {
                            metaDataFilter = MetaDataSearch(FileName[i].ToString(), m_phrasefileSummery.Text.ToLower());
                        }
                    }

                    // Example: with the content box set to "bolt" and the summary box empty, a
                    // matched file is added only if WordSearch found "bolt"; with both boxes
                    // empty, every matched file is added.
                    if (((m_phrasefile.Text.Length > 0) && (textFilter == true)) || ((m_phrasefile.Text.Length == 0) && (isMatched == true)))
                    {
                        if (((m_phrasefileSummery.Text.Length > 0) && (metaDataFilter == true)) || ((m_phrasefileSummery.Text.Length == 0) && (isMatched == true)))
                        {
                            AddFileToListView(FileName[i].ToString());
                        }
                    }
                    // Pumping messages per file keeps the list repainting and lets a Stop click be
                    // handled while this loop runs.
                    Application.DoEvents();
                }
            }
		}

		/// <summary>
		/// Reads the file's summary properties and reports whether author, category, comments,
		/// keywords, subject or title contains SearchInfo, which the caller has lowercased. A file
		/// whose summary cannot be found gives false.
		/// </summary>
		private static bool MetaDataSearch(string FileName, string SearchInfo)
		{
			FileMetaDataInfo fileMetaInfo = new FileMetaDataInfo(FileName);
			bool isFound = false;
			bool metaHead = fileMetaInfo.FindFileSummaryInformation();
			if (metaHead)
			{
				if ((fileMetaInfo.SummaryInfo.Author.Length +
					fileMetaInfo.SummaryInfo.Category.Length +
					fileMetaInfo.SummaryInfo.Comments.Length +
					fileMetaInfo.SummaryInfo.KeyWords.Length +
					fileMetaInfo.SummaryInfo.Subject.Length +
					fileMetaInfo.SummaryInfo.Title.Length) <= 0)
					isFound = false;

				// Each field is lowercased before Contains, so a title "Bolt Spec" matches "bolt".
				if ((fileMetaInfo.SummaryInfo.Author.ToLower()).Contains(SearchInfo) ||
					(fileMetaInfo.SummaryInfo.Category.ToLower()).Contains(SearchInfo) ||
					(fileMetaInfo.SummaryInfo.Comments.ToLower()).Contains(SearchInfo) ||
					(fileMetaInfo.SummaryInfo.KeyWords.ToLower()).Contains(SearchInfo) ||
					(fileMetaInfo.SummaryInfo.Subject.ToLower()).Contains(SearchInfo) ||
					(fileMetaInfo.SummaryInfo.Title.ToLower()).Contains(SearchInfo))
					isFound = true;
			}     
            fileMetaInfo = null;
            return isFound;
		}

		/// <summary>
		/// Reads the file as text one line at a time and returns at the first line containing
		/// searchWord. Lines are lowercased, so the caller must pass a lowercased word, and a
		/// phrase split across a line break is not found.
		/// </summary>
		private static bool WordSearch(string FileName, string searchWord)
		{
			
			if (searchWord.Length == 0)
				return false;
			if(String.IsNullOrEmpty(searchWord))
				return false;
			// A word or a phrase is searched. Input made only of spaces returns false, so no
			// file matches and nothing is listed.
			if(searchWord.Trim().Length == 0)
				return false;
			// A file that cannot be opened or read is treated as not containing the word, and
			// the scan goes on with the next file.
			try
			{
				using (StreamReader streamReader = File.OpenText(FileName))
				{
					string textline;
					while ((textline = streamReader.ReadLine()) != null)
					{
						string lineString = textline.ToLower();
						if (lineString.Contains(searchWord))
						{
							streamReader.Close();
							return true;
						}
					}
					streamReader.Close();
				}
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			return false;
		}

		/// <summary>
		/// Runs one scanner over dirName. An empty file name box becomes "*.*"; the scanner gets
		/// its own copy of selectedExtList and reports batches of paths to m_GetFiles_UseFileter.
		/// Any exception is swallowed, so CycleTheInputDirectory goes on to the next root folder.
		/// </summary>
		private void Search(string dirName)
		{
			try
			{
           	    string filterNames =m_partfileName.Text;
				if (String.IsNullOrEmpty(filterNames))
					filterNames = "*.*";
				m_GetFiles = new FileSearch(dirName, filterNames, new ArrayList(this.selectedExtList), true);
          	    // The handler is attached before ScanFile so that no reported batch is missed.
          	    m_GetFiles.UserFileterFun += new UserFilterEvnt(m_GetFiles_UseFileter);
			    m_GetFiles.ScanFile();
			}
			catch
			{
			}
		}

        /// <summary>
        /// Scanner callback: the batch is first narrowed by MainApplication.FilterSearchFileList,
        /// then filtered and listed here.
        /// </summary>
        void m_GetFiles_UseFileter(ArrayList file)
		{
			ArrayList searchFiles = MainApplication.FilterSearchFileList(file);
	        ApplyFileFilter(searchFiles);
        }

		#endregion
			
		#region Implementation of IDocument Interface
		/// <summary>
		/// Tells the host that this tab is a search document.
		/// </summary>
		public short GetDocumentType()
		{
			return DOCUMENTTYPE.SEARCH;
		}
	
		/// <summary>
		/// This document contributes no tool strip.
		/// </summary>
		public ToolStrip[] GetToolStrip()
		{
			return null;
		}
			
		/// <summary>
		/// Returns the icon path under the application's Images folder, or null when that file is
		/// missing.
		/// </summary>
		public string GetIcon()
		{
			string iconFileName = Application.StartupPath + @"\Images\SearchDoc.ico";
			if (File.Exists(iconFileName))
				return iconFileName;
			return null;
		}
		
	#endregion

		#region Event Handlers
  	    /// <summary>
		/// Fill the drive list and the extension list.
		/// </summary>
		private void SearchFiles_Load(object sender, System.EventArgs e)
		{
			// Rebuilds the look-in combo in a fixed order that other code relies on: index 0
			// "Browse...", 1 MyDocuments, 2 Desktop, 3 My Computer, 4 Local Drives, then one item
			// per drive. The tags carry what ObtainDirName searches: a folder path, a drive list
			// such as "C:\;D:\;", or a drive's root directory.
			this.m_comDrives.Items.Clear();
			// Browse... has no tag, so searching while it is selected reports an invalid folder;
			// choosing it opens the folder dialog instead.
			ValueListItem valueListItem = new ValueListItem();
            valueListItem.DisplayText = "Browse...";
			this.m_comDrives.Items.Add(valueListItem);

			// for drives
			Bitmap deskTopIcon = DRARINIXUtilities.GetDesktopIcon(34);
			Bitmap myComputer = DRARINIXUtilities.GetDesktopIcon(15);
			Bitmap myDoucment = DRARINIXUtilities.GetDesktopIcon(126);
			Bitmap diskIcon = DRARINIXUtilities.GetDesktopIcon(8);
			Bitmap cdRomIcon = DRARINIXUtilities.GetDesktopIcon(11);
			Bitmap networkIcon = DRARINIXUtilities.GetDesktopIcon(17);
			Bitmap removableIcon = DRARINIXUtilities.GetDesktopIcon(121);

			// Add MyDocuments to the Combo Box
			ValueListItem myDoc = new ValueListItem();
			myDoc.Appearance.Image = myDoucment;
			myDoc.DisplayText = "MyDocuments";
			myDoc.Tag = MyDocumentsPath;
			this.m_comDrives.Items.Add(myDoc);

			// Add Desktop to the Combo Box
			ValueListItem itmDesktop = new ValueListItem();
			itmDesktop.Appearance.Image = deskTopIcon;
			itmDesktop.DisplayText = "Desktop";
			itmDesktop.Tag = DesktopPath;
			this.m_comDrives.Items.Add(itmDesktop);
	
			// My Computer searches fixed, CD and removable drives; Local Drives searches only
			// fixed ones, and its caption shows the raw list, e.g. "Local Drives (C:\;D:\;)".
			string strDrivesList = GetStringList(StringListOption.MyComputer);
			ValueListItem itmMyComputer = new ValueListItem();
			itmMyComputer.Appearance.Image = myComputer;
			itmMyComputer.DisplayText = "My Computer";
			itmMyComputer.Tag = strDrivesList;
			this.m_comDrives.Items.Add(itmMyComputer);

			string strLocalHardDrivesList = GetStringList(StringListOption.LocalHardDrives);
			ValueListItem itmLocalHardDrives = new ValueListItem();
			itmLocalHardDrives.Tag = strLocalHardDrivesList;
			itmLocalHardDrives.Appearance.Image = diskIcon;
			itmLocalHardDrives.DisplayText = "Local Drives (" + strLocalHardDrivesList + ")";
			this.m_comDrives.Items.Add(itmLocalHardDrives);

			foreach (string drivestr in Directory.GetLogicalDrives())
			{
				DriveInfo drive = new DriveInfo(drivestr);
				DriveType driveType = drive.DriveType;
				if (driveType != System.IO.DriveType.Unknown)
				{
					ValueListItem newItem = new ValueListItem();
					// Keeps the drive letter and colon only: "C:\" becomes "Local Disc (C:)".
					string driveName = drivestr.Length >= 2 ? drivestr.Substring(0, 2) : drivestr;
					string displayText = String.Format("{0} ({1})", GetDisplayString(driveType), driveName);
					switch (driveType)
					{
						case System.IO.DriveType.CDRom:
							newItem.Appearance.Image = cdRomIcon;
							break;
						case System.IO.DriveType.Fixed:
							newItem.Appearance.Image = diskIcon;
							break;
						case System.IO.DriveType.Network:
							newItem.Appearance.Image = networkIcon;
							break;
						case System.IO.DriveType.Removable:
							newItem.Appearance.Image = removableIcon;
							break;
					}
					// The tag is the root DirectoryInfo; ObtainDirName uses its text, which has no
					// semicolon, so the drive goes straight to m_DirectoryName.
					newItem.Tag = drive.RootDirectory;
					newItem.DisplayText = displayText;
					this.m_comDrives.Items.Add(newItem);
				}
			}
			// Starts on the MyDocuments entry by its text; when no item ends up selected,
			// ObtainDirName maps this text back to the documents path.
			this.m_comDrives.Text = this.m_comDrives.Items[1].DisplayText;
			// The extension list is filled last, from the check boxes' initial states, which are
			// all checked.
			this.UpdateExtensionListBox();
		}
		
		/// <summary>
		/// Process the Search Button - Search for the file and list the search results.
		/// </summary>
		protected void m_btnSearch_Click(object sender, System.EventArgs e)
		{        
			// The search is started directly from this handler. Search and Stop occupy the same
			// spot on the panel, so swapping their visibility shows Stop in Search's place until
			// the handler returns.
			bIsNoResultsFound = false;
			bProcessCancelled = false;
			this.m_btnSearch.Visible = false;
			this.m_btnCancel.Visible = true;
			// A new list is needed before ObtainDirName, which appends the split drive roots to
			// it.
			dirArrayList = new ArrayList();

            string directoryPath = ObtainDirName();
            if (directoryPath == null)
            {
                this.m_btnCancel.Visible = false;
                this.m_btnSearch.Visible = true;
                GeneralUI.ActivateErrorMsgWnd(null, "Search Files", "Invalid Folder",
                 "Please provide a valid folder path");
                return;
            }
			// The extension lists must exist before CycleTheInputDirectory, which returns early
			// when selectedExtList is empty.
			ObtainSelectedExtensionList();

			m_DirectoryName = directoryPath;
            CycleTheInputDirectory();

			this.m_btnSearch.Visible = true;
			this.m_btnCancel.Visible = false;
		}

        /// <summary>
        /// Finds what to search from the combo. A selected item's tag gives the path; a tag with
        /// semicolons also fills dirArrayList with each root, and the whole string is still
        /// returned so the search goes ahead. With no selected item, the typed text must name an
        /// existing folder, with "MyDocuments" standing for the documents path; any other text, and
        /// an item without a tag, give null.
        /// </summary>
        private string ObtainDirName()
        {
            string dirName = null;
            if (m_comDrives.SelectedItem != null)
            {
                if (this.m_comDrives.SelectedItem.Tag != null)
                {
                    dirName = this.m_comDrives.SelectedItem.Tag.ToString();
                    if (dirName.Contains(";"))
                    {
                        string tmpStr = dirName;
                        string folderName = tmpStr;
                        // Example: "C:\;D:\;" adds "C:\", then "D:\", and the loop stops once no
                        // semicolon remains; text after the last semicolon is not added, which is
                        // why GetStringList ends every entry with one.
                        int segPos = folderName.IndexOf(';');
                        while (segPos > 0)
                        {
                            folderName = folderName.Remove(segPos);
                            dirArrayList.Add(folderName);
                            tmpStr = tmpStr.Remove(0, segPos + 1);
                            folderName = tmpStr;
                            segPos = folderName.IndexOf(';');
                        }
                    }
                }
            }
            else
            {
                dirName = this.m_comDrives.Text;

                switch (dirName)
                {
                    case "MyDocuments":
                        dirName = this.MyDocumentsPath;
                        break;
                }
                bool exists;
                try
                {
                    // Directory.Exists returns false for empty or malformed text, and the catch
                    // turns any other failure into null as well.
                    exists = Directory.Exists(dirName);
                    if (!exists)
                        dirName = null;
                }
                catch
                {
                    dirName = null;
                }
            }
            return dirName;
        }

		/// <summary>
		/// Determine the list view style and remove the appearance settings.
		/// </summary>
		private void RemoveListAndDetailsViewApperance()
		{
			
			// remove appearance settings
			this.m_lstView.ViewSettingsList.MultiColumn = false;
			// Zero sizes hide item images in the List and Details views while the message item is
			// shown.
			this.m_lstView.ViewSettingsList.ImageSize = new Size(0, 0);
			this.m_lstView.ViewSettingsDetails.ImageSize = new Size(0, 0);		

		}

		/// <summary>
		/// Determine the list view style and reset the appearance settings.
		/// </summary>
		private void ResetListAndDetailsViewApperance()
		{
			
			// reset appearance settings
			this.m_lstView.ViewSettingsList.MultiColumn = true;
			// Restores the (-1,-1) sizes that InitializeUI set; CycleTheInputDirectory calls this
			// at the start of each search.
			this.m_lstView.ViewSettingsList.ImageSize = new Size(-1, -1);
			this.m_lstView.ViewSettingsDetails.ImageSize = new Size(-1, -1);		
		}
		   
		/// <summary>
		/// Display text to the user when no files are found to display.
		/// (Note: A list view cannot be empty - hence need to be considered.)
		/// </summary>
		private void ShowEmptyListString()
		{    
			// While this is true, the mouse, tooltip and view handlers treat the list as empty.
			this.bIsNoResultsFound = true;

			// In List, Tiles or Thumbnails the view is switched to Icons, while
			// lastAppliedViewStyle keeps the user's style for later view changes and the context
			// menu.
			if ((this.lastAppliedViewStyle == UltraListViewStyle.List)
				||
				(this.lastAppliedViewStyle == UltraListViewStyle.Tiles)
				||
				(this.lastAppliedViewStyle == UltraListViewStyle.Thumbnails))
			{
				// Raised so that m_lstView_ViewChanged skips this switch instead of recording
				// Icons and rebuilding the list; it is cleared at the end.
				this.bLocallyChangingViewStyle = true;

				// set view to 'Icons' to reduce strain on processor
				this.m_lstView.View = UltraListViewStyle.Icons;
			}

			// remove the appearance settings for the List and Details Views
			// and create an item with the no results message                
			this.RemoveListAndDetailsViewApperance();
			string message = "Search is complete. There are no results to display";                
			// The message item has no Tag, so handlers that read a FileInfo from Tag skip it.
			UltraListViewItem listViewItem =
				new UltraListViewItem(message, null);
			this.m_lstView.Items.Add(listViewItem);
			this.bLocallyChangingViewStyle = false;
		} 
		/// <summary>
		/// Show all files in the given folder.
		/// </summary>
		private void CycleTheInputDirectory()
		{
			// Runs a whole search over the chosen folders and shows the message when nothing is
			// listed. The view style is recorded before scanning so ShowEmptyListString can
			// restore the user's choice afterwards.
			bIsNoResultsFound = false;
			ResetListAndDetailsViewApperance();
			// With no selected extensions nothing can match, so the message is shown without
			// scanning.
			if (selectedExtList.Count == 0)
			{
				m_lstView.Items.Clear();
				ShowEmptyListString();
				return;
			}

			m_lstView.Items.Clear();
			this.Cursor = Cursors.WaitCursor;
            lastAppliedViewStyle = this.m_lstView.View;
			// A single folder goes through m_DirectoryName; a drive list searches each root in
			// turn and stops early after Stop.
			if (dirArrayList.Count==0)
			{
				Search(m_DirectoryName); 
			}
			else
			{
				foreach(string folderName in dirArrayList)
				{
					if (bProcessCancelled)
						break;
					Search(folderName);
				}
			}
            this.Cursor = Cursors.Default;
			// if no items found, then alert the user that there are no results to show
			if (this.m_lstView.Items.Count == 0)
				ShowEmptyListString();

		}

		/// <summary>
		/// Add a file to the list view.
		/// </summary>
		/// <param name="fileName">Name of the file to be added.</param>
		private void AddFileToListView(string fileName)
		{
			// Builds one result row from the file's FileInfo, which is also stored as the row's
			// Tag, where opening, the menus and view rebuilds read it.
			bool isImageFile = false;
			FileInfo fileInformation = new FileInfo(fileName);
			// The extension is the text after the last dot: "gear.PNG" gives "PNG"; a name with no
			// dot gives the whole string, because the index becomes -1 + 1 = 0.
			int delimiterIndex = fileName.LastIndexOf('.') + 1;
			string fileExtension = fileName.Remove(0, delimiterIndex);
            string typeColumnText = null;
			IDictionaryEnumerator filelistEnum = supportedList.GetEnumerator();
			// Only the image entry of supportedList sets the Type text, e.g. "PNG Image" for a
			// listed image extension and "DWG File" otherwise; with Image Files unchecked, the
			// Type cell stays empty.
			while (filelistEnum.MoveNext())
			{
				
				if (filelistEnum.Key.Equals(DOCUMENTTYPE.IMAGE)){
					ArrayList tmpList = filelistEnum.Value as ArrayList;
					if (tmpList.Contains(fileExtension.ToLower()))
					{
						isImageFile = true;
                        typeColumnText = fileExtension.ToUpper() + " Image";
					}
					else
						typeColumnText = fileExtension.ToUpper() + " File";
				
				}
			}	      
			// add the sub items
			UltraListViewSubItem[] subItems =
				new UltraListViewSubItem[this.m_lstView.SubItemColumns.Count];
			int i = 0;
			while (i < subItems.Length)
			{
				// initialize the sub items in the collection
				subItems[i] = new UltraListViewSubItem();
				i++;
			}

			// The indexes follow the column order In Folder, Size, Type, Date Modified; reordering
			// the columns means changing these lines too.
			subItems[0].Value = fileInformation.DirectoryName;
			// convert bytes to kb
			subItems[1].Value = (long) Math.Ceiling(fileInformation.Length  / 1024.0);     // size
			subItems[2].Value = typeColumnText;  // file extension
			subItems[3].Value = fileInformation.LastWriteTime; // date modified


			// create the main item with its sub items
			UltraListViewItem listViewItem =
				new UltraListViewItem(fileInformation.Name, subItems);     
			listViewItem.Tag = fileInformation;
			// add icon to the item based on the extension
			if ((m_lstView.View == UltraListViewStyle.Thumbnails) && (isImageFile != false))
			{
				using (Bitmap tmpBmp = new Bitmap(fileName))
				{
					Image.GetThumbnailImageAbort myCallback =	new Image.GetThumbnailImageAbort(ThumbnailCallback);
					System.Drawing.Image charitems2 = tmpBmp.GetThumbnailImage(200,200, myCallback, IntPtr.Zero);
					System.Drawing.Size ItemSize = new System.Drawing.Size(charitems2.Width, charitems2.Height);
					listViewItem.Appearance.Image = charitems2;
				}

			}
			else
				SetAppearance(listViewItem);

			this.m_lstView.Items.Add(listViewItem);

			// refresh control to update the display with everything to this point
			this.m_lstView.Update();
		}
		
		/// <summary>
		/// The abort callback that GetThumbnailImage requires; returning false never aborts.
		/// </summary>
		private bool ThumbnailCallback()
		{
			return false;
		}

		/// <summary>
		/// Set default icon to the ListViewItems.
		/// </summary>
		private static void SetEnSuiteImage(UltraListViewItem item)
		{
            // Default icon from the application's Images folder, used when the shell gives no
            // icon.
            string defaultIcon = Application.StartupPath + @"\Images\Ensuite.ico";
			Icon itemIcon =
				new Icon(defaultIcon);
			item.Appearance.Image = itemIcon.ToBitmap();
		}

		/// <summary>
		/// Set appear icon to the ListViewItems according to the file type.
		/// </summary>
		private void SetAppearance(UltraListViewItem item)
		{
			// Gives the row a shell icon for its extension, cached in the list view's Appearances
			// under a key such as ".dwg_Small", so each extension and size pair is fetched from
			// the shell once.
			FileInfo fileInfo = item.Tag as FileInfo;
			if (fileInfo == null)
				return;

			string fileExtension = fileInfo.Extension.ToLower();

			// determine the icon size based on the view style
			SearchFiles.IconSize iconSize =
				(this.m_lstView.View == UltraListViewStyle.Details || this.m_lstView.View == UltraListViewStyle.Icons ? SearchFiles.IconSize.Small : SearchFiles.IconSize.Large);
			IntPtr handle;
			string fileExtIconSize
				= String.Format("{0}_{1}", fileExtension, iconSize.ToString());
			// if the appearances collection already contains this Icon, then get
			// the image out of the collection
			if (this.m_lstView.Appearances.Exists(fileExtIconSize))
			{
				item.Appearance = this.m_lstView.Appearances[fileExtIconSize];
			}
			else
			{
				// create a new Icon based on the file extension and icon size
				// and store the image in the Appearances collection
				Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();

				if (fileExtension != null)
				{
					// determine that Icon based on an extension
					Icon icon = IconFromFileExtension(fileExtension, iconSize, out handle);
					appearance.Key = fileExtIconSize;
					appearance.Image = (icon != null ? icon.ToBitmap() : null);
					int i = this.m_lstView.Appearances.Add(appearance);
					item.Appearance = this.m_lstView.Appearances[i];

				}
			}
			// A missing shell icon falls back to the default icon.
			if (item.Appearance.Image == null)
				SetEnSuiteImage(item);
		}

		/// <summary>
		/// Check whether the file matches the selected extensions and file types.
		/// </summary>
		private bool IsFileMatched(string sFileName)
		{
			// Decides whether a path fits the selected types. A lone "*" accepts everything.
			// Otherwise, when FileDialogs knows the file's type, one of that type's extensions
			// must be selected or matched by a pattern, and the type itself must be in
			// selectedFileTypeList; if no extension qualifies, ProE parts and assemblies are
			// checked against selectedProEList. A file of unknown type matches on its own
			// extension alone.
			bool isMatched = false;
			if ((selectedExtList.Count == 1) && (selectedExtList[0].ToString() == "*"))
				return true;

			int delimiterIndex = sFileName.LastIndexOf('.') + 1;
			string fileExtension = sFileName.Remove(0, delimiterIndex).ToLower();
			FILEINFO fileTypeInfo = new FILEINFO();
			FileDialogs.GetDoctypeFiletypeAndExtensions(sFileName, fileTypeInfo);
			if (fileTypeInfo.eFileType != null)
			{
				bool extensionFound = false;
				if (fileTypeInfo.fileExtList != null)
				{
					for (int i = 0; i < fileTypeInfo.fileExtList.Count; i++)
					{
						string ext = fileTypeInfo.fileExtList[i].ToString().ToLower();
						if (selectedExtList.Contains(ext) || IsExtensionAcceptable(ext))
						{
							extensionFound = true;
							break;
						}
					}
				}

				if (extensionFound)
				{
					if (selectedFileTypeList.Contains(fileTypeInfo.eFileType.ToLower()))
						isMatched = true;
				}
				else
				{
					bool isPart = false;
					// isPart reports whether the ProE file is a part; each kind matches only if
					// its pattern was selected.
					if (FileDialogs.IsProEngineerFile(sFileName, ref isPart))
					{
						if (isPart && selectedProEList.Contains("ProEPart"))
							isMatched = true;
						if (!isPart && selectedProEList.Contains("ProEAssembly"))
							isMatched = true;
					}
				}
			}
			else if (selectedExtList.Contains(fileExtension) || IsExtensionAcceptable(fileExtension))
			{
				isMatched = true;
			}

			if (fileTypeInfo.fileExtList != null)
				fileTypeInfo.fileExtList.Clear();
			return isMatched;
		}

		/// <summary>
		/// Check whether the extension matches one of the selected extension patterns.
		/// </summary>
		private bool IsExtensionAcceptable(string sExt)
		{
			// Asks the current scanner whether any selected pattern covers sExt; before the first
			// Search no scanner exists and the answer is false.
			if (m_GetFiles == null)
				return false;

			bool isAcceptable = false;
			foreach (string selectedExt in selectedExtList)
			{
				if (m_GetFiles.IsExtensionMatched(selectedExt, sExt))
				{
					isAcceptable = true;
					break;
				}
			}
			return isAcceptable;
		}

		/// <summary>
		/// Check the item is a readable file or not.
		/// </summary>
		private bool ItemEnableState(UltraListViewItem item)
		{
			// Decides whether the menu entries are enabled: with several rows selected, if any
			// selected file is not a 2D drawing; otherwise, if this row's file is not one. Rows
			// without a FileInfo tag, such as the message item, give false.
			bool flag = false;
			FileInfo fileInfo = item.Tag as FileInfo;
			if (fileInfo == null)
				return flag;

			string fileName = fileInfo.FullName;
			if (m_lstView.SelectedItems != null)
			{
				if (m_lstView.SelectedItems.Count > 1)
				{
					foreach (UltraListViewItem listItem in m_lstView.SelectedItems)
					{
						FileInfo itemFileInfo = listItem.Tag as FileInfo;
						if (itemFileInfo == null)
							continue;
						string itemFileName = itemFileInfo.FullName;
						bool unsupportd = IsUnSupportedFile(itemFileName);
						if (!unsupportd)
						{
							flag = true;
							break;
						}
					}
				}
				else
				{
					bool unsupportd = IsUnSupportedFile(fileName);
					if (!unsupportd)
						flag = true;
				}
			}
			else
			{
				bool unsupportd = IsUnSupportedFile(fileName);
				if (!unsupportd)
					flag = true;
			}
			return flag;
		}
		
		private void menuItem_Click(object sender, EventArgs e)
		{
			// Handles every context menu entry, telling them apart by the type of the entry's Tag
			// and then by its text.
			IGMenuItem itemMenu = sender as IGMenuItem;
			if (itemMenu == null)
				return;

			if (itemMenu.Tag is UltraListViewStyle)
			{
				// The check mark needs no clearing, because the menu is rebuilt on every right
				// click.
				itemMenu.Checked = true;
				UltraListViewStyle selectedViewItem = (UltraListViewStyle)itemMenu.Tag;
				this.m_lstView.View = selectedViewItem;
				lastAppliedViewStyle = selectedViewItem;
				return;
			}

			if (itemMenu.Tag is UltraListViewItem)
			{
				object itemSender = itemMenu.Tag;

				// Open acts on all selected rows, not just the clicked one; OpenNewDocument skips
				// 2D drawings one by one.
				if (itemMenu.Text == "Open")
				{
					foreach (UltraListViewItem listItem in this.m_lstView.SelectedItems)
					{
						FileInfo fileInfo = listItem.Tag as FileInfo;
						if (fileInfo != null)
						{
							string fileName = fileInfo.FullName;
							OpenNewDocument(fileName);
						}
					}
				}
			
				else if (itemMenu.Text == "Open File Location")
				{
					// Open File Location uses the row stored in the menu entry's Tag, which is the
					// right-clicked row.
					UltraListViewItem seleItem =
						itemMenu.Tag as UltraListViewItem;
					if (seleItem != null)
					{
						FileInfo fileInfo = seleItem.Tag as FileInfo;
						if (fileInfo != null)
						{
							try
							{
								ProcessStartInfo startInfo
									= new ProcessStartInfo();
								// explorer.exe with /select,"path" opens the containing folder
								// with the file highlighted; the quotes keep paths with spaces
								// whole, and any failure to start is ignored.
								startInfo.FileName = "explorer.exe";
								// select the file by its full name
								startInfo.Arguments =
									@"/select,""" + fileInfo.FullName + @"""";
								// Create and start the ProcessStartInfo class shell
								Process process = new Process();
								process.StartInfo = startInfo;
								process.Start();
							}
							catch (Exception)
							{
							}       
						}
					}
				}
			}
		}

		/// <summary>
		/// Add Menus to the context menu and build connections between items and menus.
		/// </summary>
		/// <param name="context">The preselected types on mouse clicking.</param>
		private void PopulateListViewContextMenu(object context)
		{
			// clear the current context menu
			this.contextMenu1.MenuItems.Clear();

			// Fills the shared menu by context: a view style gives one entry per
			// UltraListViewStyle value, and a result row gives Open plus, for a single selection,
			// Open File Location. Any other context, such as a column, leaves the menu empty.
			IGMenuItem miContext = null;
			if (context is UltraListViewStyle)
			{
				// GetNames and GetValues return their entries in the same order, so names[i]
				// labels values.GetValue(i).
				string[] names = Enum.GetNames(typeof(UltraListViewStyle));
				Array values = Enum.GetValues(typeof(UltraListViewStyle));
				for (int i = 0; i < values.Length; i++)
				{
					miContext =
						new IGMenuItem(names[i],
						new System.EventHandler(this.menuItem_Click));
					UltraListViewStyle selectedItem =
						(UltraListViewStyle)values.GetValue(i);
					miContext.Tag = selectedItem;
					if (this.lastAppliedViewStyle == selectedItem)
						miContext.Checked = true;
					this.contextMenu1.MenuItems.Add(miContext);
				}
				return;
			}

			if (context is UltraListViewItem)
			{
				UltraListViewItem item = context as UltraListViewItem;
				miContext =
					new IGMenuItem("Open",
					new System.EventHandler(this.menuItem_Click));
				miContext.Tag = item;
				// Image numbers index m_contextmenu_imagelist.
				miContext.Image = 0;
				miContext.Enabled = ItemEnableState(item);
				this.contextMenu1.MenuItems.Add(miContext);

				if (m_lstView.SelectedItems.Count == 1)
				{
					this.contextMenu1.MenuItems.Add("-");
					miContext =
						new IGMenuItem("Open File Location",
						new System.EventHandler(this.menuItem_Click));
					miContext.Tag = item;
					miContext.Image = 1;
					miContext.Enabled = ItemEnableState(item);
					this.contextMenu1.MenuItems.Add(miContext);
				}
			}
		}

		/// <summary>
		/// This function finds the icon associated with a particular file extension -
		/// It CAN find the icon for a non-existent file.
		/// </summary>
		/// <param name="fileExtension">Extension of file type.</param>
		private static Icon IconFromFileExtension(string fileExtension,
			SearchFiles.IconSize iconSize, out IntPtr handle)
		{
			// Gets the shell's icon for an extension without needing a real file, also returning
			// its handle through handle; any failure gives null and a zero handle.
			handle = IntPtr.Zero;
			try
			{
				// add a '.' prefix if it does not exist
				if (!fileExtension.StartsWith("."))
					fileExtension = "." + fileExtension;

				SHFILEINFO fileInfo = new SHFILEINFO();				
			
				// get the Icon handle by passing in the file extension, the SHGFI_USEFILATTIBUTES flag
				// and the relevant icon size flag

				SHGetFileInfo(fileExtension, 0, ref fileInfo,
					(uint)Marshal.SizeOf(fileInfo), (SHGFI_ICON | SHGFI_USEFILEATTRIBUTES) | (uint)iconSize);
				handle = fileInfo.hIcon;
				// create the Icon from the icon handle
				return System.Drawing.Icon.FromHandle(fileInfo.hIcon);
			}
			catch
			{            
				handle = IntPtr.Zero;
				return null;
			}


		}

		private bool IsUnSupportedFile(string fileName)
		{
			// Only 2D drawing documents count as unsupported here; Open, double click and the menu
			// entries all refuse them through this check.
			bool flag = false;
			FILEINFO ff = new FILEINFO();
			FileDialogs.GetDoctypeFiletypeAndExtensions(fileName, ff);
			if (ff.eDocType == DOCUMENTTYPE.CAD2D)
			{
				flag = true;
			}			
			return flag;
		}

		private static bool DeleteFileSystemObject(UltraListViewItem item)
		{
			// Deletes the row's file and reports success only if the file is gone afterwards; a
			// missing FileInfo tag or any exception gives false.
			try
			{
				FileInfo listItem = item.Tag as FileInfo;
				if (listItem != null)
				{
					// delete the file
					File.Delete(listItem.FullName);

					return !File.Exists(listItem.FullName);
				}
				return false;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region Browse For Something to Search
		/// <summary>
		/// Show folder dialog.
		/// </summary>
		private void ShowFolderDialog()
		{
            // Modal folder picker rooted at the desktop. A chosen folder is added as a new combo
            // item tagged with its path, so repeated picks add more items; cancelling returns to
            // the MyDocuments entry.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = false;
            folderBrowserDialog.Description = "Choose folder to search";
			folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
			
			DialogResult showFolderResult = folderBrowserDialog.ShowDialog();
			if (showFolderResult == DialogResult.OK)
			{
				string selectedDirectory = folderBrowserDialog.SelectedPath;
				ValueListItem myFolder = new ValueListItem();
				myFolder.Tag = selectedDirectory;
                myFolder.DisplayText = selectedDirectory;
				this.m_comDrives.Items.Add(myFolder);
                this.m_comDrives.Text = selectedDirectory;
			}
            else
                this.m_comDrives.SelectedIndex = 1;
		}
		#endregion
		

		#region Search For Extensions
		/// <summary>
		/// Update the extension list in the listview.
		/// </summary>
		protected virtual void UpdateExtensionListBox()
		{
			// Skipped when the host process is Visual Studio, so the designer does not call into
			// FileDialogs.
			if (Process.GetCurrentProcess().ProcessName ==
				"devenv")
				return;
			FILEDIALOGOPTION fileDialogOption =
				FILEDIALOGOPTION.IMPORT;

			// Each check box keeps its DOCUMENTTYPE entries in supportedList in step with its
			// state; an entry that is already present is kept rather than fetched again.
			if (m_chkOtherFiles.CheckState == CheckState.Checked)
			{
				if (!this.supportedList.Contains(DOCUMENTTYPE.FORMAT))
				{
				    this.supportedList.Add(DOCUMENTTYPE.FORMAT,
					    FileDialogs.GetSupportedFilterList(DOCUMENTTYPE.FORMAT, fileDialogOption));
				}
			}
			else
			{
				if (this.supportedList.ContainsKey(DOCUMENTTYPE.FORMAT))
					this.supportedList.Remove(DOCUMENTTYPE.FORMAT);
			}

			if (m_chkPictures.CheckState == CheckState.Checked)
			{
				if (!this.supportedList.Contains(DOCUMENTTYPE.IMAGE))
				{
					this.supportedList.Add(DOCUMENTTYPE.IMAGE,
						FileDialogs.GetSupportedFilterList(DOCUMENTTYPE.IMAGE, fileDialogOption));
				}
			}
			else
			{
				if (this.supportedList.ContainsKey(DOCUMENTTYPE.IMAGE))
					this.supportedList.Remove(DOCUMENTTYPE.IMAGE);
			}


			if (m_chkAssemPartFile.CheckState == CheckState.Checked)
			{
				if (!this.supportedList.Contains(DOCUMENTTYPE.CAD3D))
				{
					this.supportedList.Add(DOCUMENTTYPE.CAD3D,
						FileDialogs.GetSupportedFilterList(DOCUMENTTYPE.CAD3D,	fileDialogOption));
					// The assembly and part box covers two entries, CAD3D and TESSELATION, which
					// are added and removed together.
					this.supportedList.Add(DOCUMENTTYPE.TESSELATION,
						FileDialogs.GetSupportedFilterList(DOCUMENTTYPE.TESSELATION, fileDialogOption));

				}

			}
			else
			{
				if (this.supportedList.ContainsKey(DOCUMENTTYPE.CAD3D))
				{
					this.supportedList.Remove(DOCUMENTTYPE.CAD3D);
					this.supportedList.Remove(DOCUMENTTYPE.TESSELATION);
				}

			}

			if (m_chkDrawingFiles.CheckState == CheckState.Checked)
			{
                 if (!this.supportedList.Contains(DOCUMENTTYPE.CAD2D))
                 {
				    this.supportedList.Add(DOCUMENTTYPE.CAD2D,
					    FileDialogs.GetSupportedFilterList(DOCUMENTTYPE.CAD2D, fileDialogOption));
				}
			}
			else
			{
				if (this.supportedList.ContainsKey(DOCUMENTTYPE.CAD2D))
					this.supportedList.Remove(DOCUMENTTYPE.CAD2D);
			}

			// The list is rebuilt from every supportedList entry, each filter text becoming a
			// selected item tagged with its extensions, so all categories are searched by default.
			// Hashtable order is undefined, so the rows may not follow check box order, and
			// clearing drops the typed-name entry, which the check box handlers add back.
			this.m_lstExtension.Items.Clear();
			foreach (object obj in supportedList.Values)
			{
				ArrayList typeTextList = obj as ArrayList;
				for (int i = 0; i < typeTextList.Count ; i++)
				{
					string typeText = typeTextList[i].ToString();
					ArrayList extensionList =
						FileDialogs.GetFilterExtensions(typeText, fileDialogOption);
					UltraListViewItem lvItem
						= new UltraListViewItem(typeText, null);
					lvItem.Tag = extensionList;
					this.m_lstExtension.Items.Add(lvItem);
					this.m_lstExtension.SelectedItems.Add(lvItem);				
				}
			}
		}
		#endregion

		#region Form Events

        private void m_SearchSplitContainer_Panel1_Paint(object sender, PaintEventArgs e)
        {
           // Keeps the left panel at least minimumSplitterDistance wide by resetting the splitter
           // whenever the panel paints.
           int currentDistance = this.m_SearchSplitContainer.SplitterDistance;
				if (currentDistance < this.minimumSplitterDistance)
					this.m_SearchSplitContainer.SplitterDistance =
						this.minimumSplitterDistance;
        }

		/// <summary>
		/// Show the folder dialog when "Browse..." is chosen.
		/// </summary>
		private void m_comDrives_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Choosing Browse... opens the folder dialog; the combo is disabled while the modal
			// dialog is open.
			string selectedText = this.m_comDrives.Text;
			if (selectedText == "Browse...")
			{
				this.m_comDrives.Enabled = false;
				ShowFolderDialog();
				this.m_comDrives.Enabled = true;
			}
		}

		/// <summary>
		/// Stop the running search.
		/// </summary>
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// Sets the flag read between files and folders and passes it on to the running
			// scanner.
			bProcessCancelled = true;
			if (m_GetFiles != null)
				m_GetFiles.Stop_Search = bProcessCancelled;
		}

		private void OpenNewDocument(string sFileName)
		{
			// 2D drawings are not opened; other files go to the main application as a one-file
			// list with an empty access list.
			if (IsUnSupportedFile(sFileName) == true)
				return;

			string[] fileNameList = new String[1];
            fileNameList[0] = sFileName;
            ArrayList accessList = new ArrayList();
			MainApplication.ViewFile(fileNameList, false, accessList);
            fileNameList = null;
		    accessList.Clear();
		    accessList = null;
		}

		/// <summary>
		/// Handles double click of item to open the file in a new tab.
		/// </summary>
		private void m_lstView_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
		{
			// The message item has no FileInfo Tag, so double-clicking it does nothing.
			FileInfo seleFile = e.Item.Tag as FileInfo;
			if (seleFile == null)
				return;
			String strLocation = seleFile.FullName;
			OpenNewDocument(strLocation);
		}

		/// <summary>
		/// Handles pop up menu.
		/// </summary>
		private void m_lstView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// With the right button over a result row, the row is selected if needed and the Open
			// menu is built; elsewhere the handler walks up from the UI element under the pointer
			// looking for a column header, and otherwise builds the view style menu. The left
			// button clears the selection on empty space, or whenever only the message is shown.
			Point p = new Point(e.X, e.Y);
			UltraListView ulv = sender as UltraListView;
			UltraListViewItem listItem =ulv.ItemFromPoint(p, true);
			if (e.Button == MouseButtons.Right)
			{
				if ((listItem != null) && (bIsNoResultsFound == false))
				{
					// A row that is already selected keeps the whole multi-selection, so Open can
					// act on all of it.
					bool shouldSetItemSelection = true;
      				foreach (UltraListViewItem selectedListItem in this.m_lstView.SelectedItems)
						if (selectedListItem.Equals(listItem))
						{
							shouldSetItemSelection = false;
							break;
						}

					// set the selected item based on the one the user right-clicked on
					// (if it is not already selected
					if (shouldSetItemSelection == true)
						SetListSelection(listItem);

					PopulateListViewContextMenu(listItem);
				}
				else
				{
					// determine if the click was actually over the column header
					UIElement element = ulv.UIElement.ElementFromPoint(p);
					while (element != null)
					{
						if (element is UltraListViewColumnHeaderUIElement)
						{
							
							UltraListViewColumnBase column =
								((UltraListViewColumnHeaderUIElement)element).Column;
							PopulateListViewContextMenu(column);
							return;
						}
						element = element.Parent;
					}
					// otherwise show the general view styles context menu
					PopulateListViewContextMenu(this.m_lstView.View);
				}

			}
			if (e.Button == MouseButtons.Left)
			{
				if ((listItem == null) && (this.m_lstView.SelectedItems != null))
				{
					this.m_lstView.SelectedItems.Clear();
				}
				// Clearing here keeps the message item from staying selected.
				if (this.bIsNoResultsFound)
				{
					this.m_lstView.SelectedItems.Clear();
				}
			}
		}

		/// <summary>
		/// Set selected item in the list.
		/// </summary>
		private void SetListSelection(UltraListViewItem itemAtPoint)
		{
			// get the index of the selected item based on the point
			int selectedIndex = -1;
			// Finds the clicked item's index by a linear scan of Items; -1 means it is not in the
			// list.
			int elementCount = this.m_lstView.Items.Count;

			int i = 0;
			while (i < elementCount)
			{
				// get the item from the list view items collection
				UltraListViewItem tmpItem = this.m_lstView.Items[i];
				if (tmpItem.Equals(itemAtPoint)) // is this the item at the specified loc?
				{
					selectedIndex = i;
					break;
				}
				i++;
			}
			

			// if an item wasn't found at the specified location, then get out
			if (selectedIndex == -1)
				return;

			// The clicked item alone becomes the selection, which the menu's Open acts on.
			this.m_lstView.SelectedItems.Clear();

			// The first and last items scroll to their page. Any other item, in view where it was
			// clicked, is activated where it is.
			if (selectedIndex == 0)
			{
				this.m_lstView.Items[selectedIndex].Activate();
				this.m_lstView.Items.Control.PerformAction(UltraListViewAction.FirstPage, false, false);
				return;
			}

	        if (selectedIndex == elementCount - 1)
			{
				this.m_lstView.Items[selectedIndex].Activate();
				this.m_lstView.Items.Control.PerformAction(UltraListViewAction.LastPage, false, false);
				return;
			}

			if (selectedIndex < elementCount)
			{
				this.m_lstView.Items[selectedIndex].Activate();
			}
		}

		/// <summary>
		/// This event is raised when the view style of the result list has been changed.
		/// </summary>
		private void m_lstView_ViewChanged(object sender, EventArgs e)
		{
			// A user view change rebuilds every row so that icons match the new view: icon sizes
			// differ between views, and image previews exist only in Thumbnails. Full paths are
			// read from the Tags before the list is cleared, and BeginUpdate and EndUpdate hold
			// painting until all rows are back.
			if (bLocallyChangingViewStyle == false)
			{
				lastAppliedViewStyle = this.m_lstView.View;

				// if there are no results, then show the message again
				if (bIsNoResultsFound)
				{
					this.m_lstView.Items.Clear();
					ShowEmptyListString();
					return;
				}

                ArrayList originalFileList = new ArrayList();
                foreach (UltraListViewItem item in m_lstView.Items)
                {
                    FileInfo fileInfo = item.Tag as FileInfo;
                    string fileName = fileInfo.FullName;
                    originalFileList.Add(fileName);

                }
                // Clear the items
                m_lstView.Items.Clear();
                this.Cursor = Cursors.WaitCursor;
                m_lstView.BeginUpdate();
                // Show the full result list at once because there is a time-consuming function in this function as 'PerformAction'
                foreach (string fileName in originalFileList)
                {
                    string fileNamestr = fileName.ToString();
                    // Add the view to the listview
                    AddFileToListView(fileNamestr);
                }
                m_lstView.EndUpdate();
                this.Cursor = Cursors.Default;
			}
		}
		#endregion

		#region Browse For Extensions
		/// <summary>
		/// Handle the action triggered by the File usage Checkbox.
		/// </summary>
		private void m_chkPictures_CheckStateChanged(object sender, EventArgs e)
		{
			
			// Rebuilding the extension list drops the typed-name entry, so when the name box has
			// text it is added back at index iCount and selected again.
			this.UpdateExtensionListBox();
			int iCount = m_lstExtension.Items.Count;
            if (!String.IsNullOrEmpty(m_partfileName.Text))
            {
                m_lstExtension.Items.Add(m_partfileName.Text, m_partfileName.Text);
                m_lstExtension.SelectedItems.Add(m_lstExtension.Items[iCount]);
            }
		}

		#endregion

		#region Events
		/// <summary>
		/// Handle the action triggered by the File usage Checkbox.
		/// </summary>
		private void m_chkAssemPartFile_CheckStateChanged(object sender, EventArgs e)
		{
			
			// Same rebuild as for Image Files: the typed-name entry is restored at the end of the
			// list and selected, so the next search still includes it.
			this.UpdateExtensionListBox();
			int iCount = m_lstExtension.Items.Count;
            if (!String.IsNullOrEmpty(m_partfileName.Text))
            {
                m_lstExtension.Items.Add(m_partfileName.Text, m_partfileName.Text);
                m_lstExtension.SelectedItems.Add(m_lstExtension.Items[iCount]);
            }
		}
		#endregion

		#region Events
		/// <summary>
		/// Suppress tooltips while the no results message is shown.
		/// </summary>
		private void m_lstView_ToolTipDisplaying(object sender, ToolTipDisplayingEventArgs e)
		{
			// Keeps tooltips off the message item.
			if (bIsNoResultsFound)
				e.Cancel = true;
			
		}
		#endregion

        private void m_SearchSplitContainer_Resize(object sender, System.EventArgs e)
        {
        }

        private void m_chkDrawingFiles_CheckStateChanged(object sender, System.EventArgs e)
        {
            // After the drawing files category changes, the list is rebuilt and the typed name
            // re-added as the last selected entry.
            this.UpdateExtensionListBox();
            int iCount = m_lstExtension.Items.Count;
            if (!String.IsNullOrEmpty(m_partfileName.Text))
            {
                m_lstExtension.Items.Add(m_partfileName.Text, m_partfileName.Text);
                m_lstExtension.SelectedItems.Add(m_lstExtension.Items[iCount]);
            }
        }

		#region Events
		/// <summary>
		/// Add the typed file name to the extension list.
		/// </summary>
		protected virtual void m_partfileName_AfterExitEditMode(object sender, System.EventArgs e)
		{
			// Adds the typed file name as a selected extension list entry when the user leaves the
			// box. It compares the item count with the summed filter counts of the IMAGE entry
			// when Image Files is checked, the CAD2D entry when the assembly and part box is
			// checked, and the CAD3D entry when the drawing box is checked.
			int iFalgCount = m_lstExtension.Items.Count;
            int iDeflateCount = 0;
			IDictionaryEnumerator filelistEnum = supportedList.GetEnumerator();
            if (String.IsNullOrEmpty(m_partfileName.Text))
                return;
			while (filelistEnum.MoveNext())
			{
				ArrayList originalArr = new ArrayList();
                if (this.m_chkPictures.CheckState == CheckState.Checked)
                {
                    if (filelistEnum.Key.Equals(DOCUMENTTYPE.IMAGE))
                    {
                        originalArr = filelistEnum.Value as ArrayList;
                        iDeflateCount = iDeflateCount + originalArr.Count;

                    }

                }
                if (this.m_chkAssemPartFile.CheckState == CheckState.Checked)
                {
                    if (filelistEnum.Key.Equals(DOCUMENTTYPE.CAD2D))
                    {
                        originalArr = filelistEnum.Value as ArrayList;
                        iDeflateCount = iDeflateCount + originalArr.Count;

                    }

                }
                if (this.m_chkDrawingFiles.CheckState == CheckState.Checked)
                {
                    if (filelistEnum.Key.Equals(DOCUMENTTYPE.CAD3D))
                    {
                        originalArr = filelistEnum.Value as ArrayList;
                        iDeflateCount = iDeflateCount + originalArr.Count;

                    }

                }
            }
            // Equal counts are taken to mean no typed entry exists yet, so the name is added at
            // index iFalgCount (for example, 12 items and 12 counted gives a new item 12); with a
            // larger count it is added only if no entry is already keyed by that text.
            if (iFalgCount == iDeflateCount)
            {
                m_lstExtension.Items.Add(m_partfileName.Text, m_partfileName.Text);
                m_lstExtension.SelectedItems.Add(m_lstExtension.Items[iFalgCount]);
            }
			else if ((iFalgCount > iDeflateCount) && ! m_lstExtension.Items.Exists(m_partfileName.Text))
			{
				m_lstExtension.Items.Add(m_partfileName.Text, m_partfileName.Text);
			    m_lstExtension.SelectedItems.Add(m_lstExtension.Items[iFalgCount]);
			}
		}

		#endregion

        /// <summary>
        /// Reset the notifications showed on the opened documents.
        /// </summary>
        public void ResetNotifications()
        {
        }

        /// <summary>
        /// The explicit IDocument members from here on forward to DocumentBase unchanged.
        /// </summary>
        bool IDocument.ShowDocument()
        {
            return base.ShowDocument();
        }

        void IDocument.AttachCallBackFunction()
        {
            base.AttachCallBackFunction();
        }

        void IDocument.DetactCallBackFunction()
        {
            base.DetactCallBackFunction();
        }

        void IDocument.InitializeDocumentProperties()
        {
            base.InitializeDocumentProperties();
        }

        void IDocument.ClearDocumentProperties()
        {
            base.ClearDocumentProperties();
        }

        void IDocument.RefreshDisplay()
        {
            base.RefreshDisplay();
        }

        bool IDocument.PreProcessDocument()
        {
            return base.PreProcessDocument();
        }

        bool IDocument.ShowInNewTab
        {
            get
            {
                return base.ShowInNewTab;
            }
            set
            {
                base.ShowInNewTab = value;
            }
        }

        string IDocument.DocumentName
        {
            get
            {
                return base.DocumentName;
            }
            set
            {
                base.DocumentName = value;
            }
        }

        bool IDocument.IsActiveTab
        {
            get
            {
                return base.IsActiveTab;
            }
            set
            {
                base.IsActiveTab = value;
            }
        }

        SetDocumentProperties IDocument.SetProperty
        {
            get
            {
                return base.SetProperty;
            }
        }

        StoreDocumentProperties IDocument.StoreProperty
        {
            get
            {
                return base.StoreProperty;
            }
        }

        private void m_chkOtherFiles_CheckedChanged(object sender, EventArgs e)
        {
            // As with the other category boxes, the rebuilt list gets the typed name back as its
            // last, selected entry.
            this.UpdateExtensionListBox();
            int iCount = m_lstExtension.Items.Count;
            if (!String.IsNullOrEmpty(m_partfileName.Text))
            {
                m_lstExtension.Items.Add(m_partfileName.Text, m_partfileName.Text);
                m_lstExtension.SelectedItems.Add(m_lstExtension.Items[iCount]);
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("m_colInFolder");
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("m_colSize");
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("m_colType");
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn4 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("m_colDate");
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchFiles));
			this.m_SearchSplitContainer = new System.Windows.Forms.SplitContainer();
			this.m_grpExtension = new DRARINIX.LorlaLio.DRARINIXGroupBox();
			this.m_lstExtension = new DRARINIX.LorlaLio.DRARINIXListView();
			this.m_lblExtension = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.m_grpSearch = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.m_btnSearch = new DRARINIX.LorlaLio.DRARINIXButton();
			this.m_btnCancel = new DRARINIX.LorlaLio.DRARINIXButton();
			this.drarinixLabel3 = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.m_phrasefileSummery = new DRARINIX.LorlaLio.DRARINIXTextBox();
			this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.drarinixLabel1 = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.m_partfileName = new DRARINIX.LorlaLio.DRARINIXTextBox();
			this.m_phrasefile = new DRARINIX.LorlaLio.DRARINIXTextBox();
			this.m_comDrives = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.m_lblDrive = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_chkOtherFiles = new DRARINIX.LorlaLio.DRARINIXCheckBox();
			this.m_chkDrawingFiles = new DRARINIX.LorlaLio.DRARINIXCheckBox();
			this.m_chkAssemPartFile = new DRARINIX.LorlaLio.DRARINIXCheckBox();
			this.m_chkPictures = new DRARINIX.LorlaLio.DRARINIXCheckBox();
			this.m_lblCaption = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.m_lstView = new DRARINIX.LorlaLio.DRARINIXListView();
			this.drarinixBasePane1 = new DRARINIX.LorlaLio.DRARINIXBasePane();
			this.m_contextmenu_imagelist = new System.Windows.Forms.ImageList(this.components);
			this.m_SearchSplitContainer.Panel1.SuspendLayout();
			this.m_SearchSplitContainer.Panel2.SuspendLayout();
			this.m_SearchSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_grpExtension)).BeginInit();
			this.m_grpExtension.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lstExtension)).BeginInit();
			this.m_grpSearch.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_phrasefileSummery)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_partfileName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_phrasefile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_comDrives)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lstView)).BeginInit();
			this.SuspendLayout();
			// 
			// m_SearchSplitContainer
			// 
			this.m_SearchSplitContainer.BackColor = System.Drawing.Color.White;
			this.m_SearchSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_SearchSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.m_SearchSplitContainer.IsSplitterFixed = true;
			this.m_SearchSplitContainer.Location = new System.Drawing.Point(3, 2);
			this.m_SearchSplitContainer.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_SearchSplitContainer.Name = "m_SearchSplitContainer";
			// 
			// m_SearchSplitContainer.Panel1
			// 
			this.m_SearchSplitContainer.Panel1.AutoScroll = true;
			this.m_SearchSplitContainer.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.m_SearchSplitContainer.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.m_SearchSplitContainer.Panel1.Controls.Add(this.m_grpExtension);
			this.m_SearchSplitContainer.Panel1.Controls.Add(this.m_grpSearch);
			this.m_SearchSplitContainer.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.m_SearchSplitContainer_Panel1_Paint);
			// 
			// m_SearchSplitContainer.Panel2
			// 
			this.m_SearchSplitContainer.Panel2.Controls.Add(this.m_lstView);
			this.m_SearchSplitContainer.Size = new System.Drawing.Size(900, 681);
			this.m_SearchSplitContainer.SplitterDistance = 326;
			this.m_SearchSplitContainer.SplitterWidth = 2;
			this.m_SearchSplitContainer.TabIndex = 0;
			this.m_SearchSplitContainer.Resize += new System.EventHandler(this.m_SearchSplitContainer_Resize);
			// 
			// m_grpExtension
			// 
			this.m_grpExtension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BackColor = System.Drawing.Color.Transparent;
			this.m_grpExtension.Appearance = appearance1;
			this.m_grpExtension.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
			appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
			this.m_grpExtension.ContentAreaAppearance = appearance2;
			this.m_grpExtension.Controls.Add(this.m_lstExtension);
			this.m_grpExtension.Controls.Add(this.m_lblExtension);
			appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
			this.m_grpExtension.HeaderAppearance = appearance3;
			this.m_grpExtension.Location = new System.Drawing.Point(11, 324);
			this.m_grpExtension.Name = "m_grpExtension";
			this.m_grpExtension.Size = new System.Drawing.Size(301, 322);
			this.m_grpExtension.TabIndex = 1;
			// 
			// m_lstExtension
			// 
			this.m_lstExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance4.FontData.Name = "Tahoma";
			this.m_lstExtension.Appearance = appearance4;
			this.m_lstExtension.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lstExtension.ItemSettings.HideSelection = false;
			appearance5.BackColor = System.Drawing.Color.SteelBlue;
			appearance5.ForeColor = System.Drawing.Color.White;
			this.m_lstExtension.ItemSettings.SelectedAppearance = appearance5;
			this.m_lstExtension.Location = new System.Drawing.Point(6, 23);
			this.m_lstExtension.Name = "m_lstExtension";
			this.m_lstExtension.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2010;
			this.m_lstExtension.Size = new System.Drawing.Size(289, 293);
			this.m_lstExtension.TabIndex = 0;
			this.m_lstExtension.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Icons;
			this.m_lstExtension.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
			this.m_lstExtension.ViewSettingsList.MultiColumn = false;
			// 
			// m_lblExtension
			// 
			this.m_lblExtension.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance6.FontData.BoldAsString = "True";
			appearance6.FontData.Name = "Tahoma";
			appearance6.TextHAlignAsString = "Left";
			appearance6.TextVAlignAsString = "Middle";
			this.m_lblExtension.Appearance = appearance6;
			this.m_lblExtension.Location = new System.Drawing.Point(6, 6);
			this.m_lblExtension.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_lblExtension.Name = "m_lblExtension";
			this.m_lblExtension.Size = new System.Drawing.Size(289, 13);
			this.m_lblExtension.TabIndex = 1;
			this.m_lblExtension.Text = "Searching for files with extensions:";
			// 
			// m_grpSearch
			// 
			this.m_grpSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_grpSearch.Controls.Add(this.panel2);
			this.m_grpSearch.Controls.Add(this.panel1);
			this.m_grpSearch.Location = new System.Drawing.Point(12, 4);
			this.m_grpSearch.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_grpSearch.Name = "m_grpSearch";
			this.m_grpSearch.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_grpSearch.Size = new System.Drawing.Size(300, 317);
			this.m_grpSearch.TabIndex = 0;
			this.m_grpSearch.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.m_btnSearch);
			this.panel2.Controls.Add(this.m_btnCancel);
			this.panel2.Controls.Add(this.drarinixLabel3);
			this.panel2.Controls.Add(this.m_phrasefileSummery);
			this.panel2.Controls.Add(this.drarinixLabel2);
			this.panel2.Controls.Add(this.drarinixLabel1);
			this.panel2.Controls.Add(this.m_partfileName);
			this.panel2.Controls.Add(this.m_phrasefile);
			this.panel2.Controls.Add(this.m_comDrives);
			this.panel2.Controls.Add(this.m_lblDrive);
			this.panel2.Location = new System.Drawing.Point(4, 114);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(292, 199);
			this.panel2.TabIndex = 0;
			// 
			// m_btnSearch
			// 
			this.m_btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance7.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance7.BackColor2 = System.Drawing.Color.Gainsboro;
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50Bright;
			appearance7.BorderColor = System.Drawing.Color.Gray;
			appearance7.BorderColor2 = System.Drawing.Color.Gray;
			appearance7.FontData.Name = "Tahoma";
			this.m_btnSearch.Appearance = appearance7;
			this.m_btnSearch.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			this.m_btnSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
			appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50Bright;
			this.m_btnSearch.HotTrackAppearance = appearance8;
			this.m_btnSearch.Location = new System.Drawing.Point(146, 173);
			this.m_btnSearch.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_btnSearch.Name = "m_btnSearch";
			appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
			appearance9.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50Bright;
			this.m_btnSearch.PressedAppearance = appearance9;
			this.m_btnSearch.Size = new System.Drawing.Size(142, 23);
			this.m_btnSearch.TabIndex = 4;
			this.m_btnSearch.Text = "Search";
			this.m_btnSearch.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_btnSearch.Click += new System.EventHandler(this.m_btnSearch_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance10.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance10.BackColor2 = System.Drawing.Color.Gainsboro;
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50Bright;
			appearance10.BorderColor = System.Drawing.Color.Gray;
			appearance10.BorderColor2 = System.Drawing.Color.Gray;
			this.m_btnCancel.Appearance = appearance10;
			this.m_btnCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
			this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
			appearance11.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50Bright;
			this.m_btnCancel.HotTrackAppearance = appearance11;
			this.m_btnCancel.Location = new System.Drawing.Point(146, 173);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_btnCancel.Name = "m_btnCancel";
			appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(120)))));
			appearance12.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(80)))));
			appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50Bright;
			this.m_btnCancel.PressedAppearance = appearance12;
			this.m_btnCancel.Size = new System.Drawing.Size(142, 23);
			this.m_btnCancel.TabIndex = 0;
			this.m_btnCancel.Text = "Stop";
			this.m_btnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.m_btnCancel.Visible = false;
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// drarinixLabel3
			// 
			this.drarinixLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance13.FontData.BoldAsString = "True";
			appearance13.FontData.Name = "Tahoma";
			appearance13.TextHAlignAsString = "Left";
			appearance13.TextVAlignAsString = "Middle";
			this.drarinixLabel3.Appearance = appearance13;
			this.drarinixLabel3.Location = new System.Drawing.Point(5, 87);
			this.drarinixLabel3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.drarinixLabel3.Name = "drarinixLabel3";
			this.drarinixLabel3.Size = new System.Drawing.Size(284, 14);
			this.drarinixLabel3.TabIndex = 5;
			this.drarinixLabel3.Text = "A word or phrase in the file summary:";
			// 
			// m_phrasefileSummery
			// 
			this.m_phrasefileSummery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance14.FontData.Name = "Tahoma";
			this.m_phrasefileSummery.Appearance = appearance14;
			this.m_phrasefileSummery.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.m_phrasefileSummery.IsNumeric = false;
			this.m_phrasefileSummery.Location = new System.Drawing.Point(4, 104);
			this.m_phrasefileSummery.Name = "m_phrasefileSummery";
			this.m_phrasefileSummery.Size = new System.Drawing.Size(284, 22);
			this.m_phrasefileSummery.TabIndex = 2;
			// 
			// drarinixLabel2
			// 
			this.drarinixLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance15.FontData.BoldAsString = "True";
			appearance15.FontData.Name = "Tahoma";
			appearance15.TextHAlignAsString = "Left";
			appearance15.TextVAlignAsString = "Middle";
			this.drarinixLabel2.Appearance = appearance15;
			this.drarinixLabel2.Location = new System.Drawing.Point(5, 46);
			this.drarinixLabel2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.drarinixLabel2.Name = "drarinixLabel2";
			this.drarinixLabel2.Size = new System.Drawing.Size(284, 14);
			this.drarinixLabel2.TabIndex = 3;
			this.drarinixLabel2.Text = "A word or phrase in the file:";
			// 
			// drarinixLabel1
			// 
			this.drarinixLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance16.FontData.BoldAsString = "True";
			appearance16.FontData.Name = "Tahoma";
			appearance16.TextHAlignAsString = "Left";
			appearance16.TextVAlignAsString = "Middle";
			this.drarinixLabel1.Appearance = appearance16;
			this.drarinixLabel1.Location = new System.Drawing.Point(5, 5);
			this.drarinixLabel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.drarinixLabel1.Name = "drarinixLabel1";
			this.drarinixLabel1.Size = new System.Drawing.Size(284, 14);
			this.drarinixLabel1.TabIndex = 1;
			this.drarinixLabel1.Text = "All or part of the file name:";
			// 
			// m_partfileName
			// 
			this.m_partfileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance17.FontData.Name = "Tahoma";
			this.m_partfileName.Appearance = appearance17;
			this.m_partfileName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.m_partfileName.IsNumeric = false;
			this.m_partfileName.Location = new System.Drawing.Point(4, 22);
			this.m_partfileName.Name = "m_partfileName";
			this.m_partfileName.Size = new System.Drawing.Size(284, 22);
			this.m_partfileName.TabIndex = 0;
			this.m_partfileName.AfterExitEditMode += new System.EventHandler(this.m_partfileName_AfterExitEditMode);
			// 
			// m_phrasefile
			// 
			this.m_phrasefile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance18.FontData.Name = "Tahoma";
			this.m_phrasefile.Appearance = appearance18;
			this.m_phrasefile.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.m_phrasefile.IsNumeric = false;
			this.m_phrasefile.Location = new System.Drawing.Point(4, 63);
			this.m_phrasefile.Name = "m_phrasefile";
			this.m_phrasefile.Size = new System.Drawing.Size(284, 22);
			this.m_phrasefile.TabIndex = 1;
			// 
			// m_comDrives
			// 
			this.m_comDrives.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance19.FontData.Name = "Tahoma";
			this.m_comDrives.Appearance = appearance19;
			this.m_comDrives.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.m_comDrives.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.m_comDrives.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
			this.m_comDrives.Location = new System.Drawing.Point(4, 145);
			this.m_comDrives.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_comDrives.Name = "m_comDrives";
			this.m_comDrives.Size = new System.Drawing.Size(284, 20);
			this.m_comDrives.TabIndex = 3;
			this.m_comDrives.SelectionChangeCommitted += new System.EventHandler(this.m_comDrives_SelectionChangeCommitted);
			// 
			// m_lblDrive
			// 
			this.m_lblDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance20.FontData.BoldAsString = "True";
			appearance20.FontData.Name = "Tahoma";
			appearance20.TextHAlignAsString = "Left";
			appearance20.TextVAlignAsString = "Middle";
			this.m_lblDrive.Appearance = appearance20;
			this.m_lblDrive.Location = new System.Drawing.Point(3, 128);
			this.m_lblDrive.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_lblDrive.Name = "m_lblDrive";
			this.m_lblDrive.Size = new System.Drawing.Size(284, 14);
			this.m_lblDrive.TabIndex = 7;
			this.m_lblDrive.Text = "Look In:";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.m_chkOtherFiles);
			this.panel1.Controls.Add(this.m_chkDrawingFiles);
			this.panel1.Controls.Add(this.m_chkAssemPartFile);
			this.panel1.Controls.Add(this.m_chkPictures);
			this.panel1.Controls.Add(this.m_lblCaption);
			this.panel1.Location = new System.Drawing.Point(4, 9);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(292, 106);
			this.panel1.TabIndex = 1;
			// 
			// m_chkOtherFiles
			// 
			this.m_chkOtherFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance21.FontData.Name = "Tahoma";
			this.m_chkOtherFiles.Appearance = appearance21;
			this.m_chkOtherFiles.Checked = true;
			this.m_chkOtherFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkOtherFiles.Location = new System.Drawing.Point(5, 83);
			this.m_chkOtherFiles.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_chkOtherFiles.Name = "m_chkOtherFiles";
			this.m_chkOtherFiles.Size = new System.Drawing.Size(260, 20);
			this.m_chkOtherFiles.TabIndex = 3;
			this.m_chkOtherFiles.Text = "Other Files";
			this.m_chkOtherFiles.CheckedChanged += new System.EventHandler(this.m_chkOtherFiles_CheckedChanged);
			// 
			// m_chkDrawingFiles
			// 
			this.m_chkDrawingFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance22.FontData.Name = "Tahoma";
			this.m_chkDrawingFiles.Appearance = appearance22;
			this.m_chkDrawingFiles.Checked = true;
			this.m_chkDrawingFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkDrawingFiles.Location = new System.Drawing.Point(5, 41);
			this.m_chkDrawingFiles.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_chkDrawingFiles.Name = "m_chkDrawingFiles";
			this.m_chkDrawingFiles.Size = new System.Drawing.Size(260, 20);
			this.m_chkDrawingFiles.TabIndex = 1;
			this.m_chkDrawingFiles.Text = "2D Drawing Files";
			this.m_chkDrawingFiles.CheckedChanged += new System.EventHandler(this.m_chkDrawingFiles_CheckStateChanged);
			// 
			// m_chkAssemPartFile
			// 
			this.m_chkAssemPartFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance23.FontData.Name = "Tahoma";
			this.m_chkAssemPartFile.Appearance = appearance23;
			this.m_chkAssemPartFile.Checked = true;
			this.m_chkAssemPartFile.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkAssemPartFile.Location = new System.Drawing.Point(5, 20);
			this.m_chkAssemPartFile.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_chkAssemPartFile.Name = "m_chkAssemPartFile";
			this.m_chkAssemPartFile.Size = new System.Drawing.Size(260, 20);
			this.m_chkAssemPartFile.TabIndex = 0;
			this.m_chkAssemPartFile.Text = "3D Assembly and Part Files";
			this.m_chkAssemPartFile.CheckedChanged += new System.EventHandler(this.m_chkAssemPartFile_CheckStateChanged);
			// 
			// m_chkPictures
			// 
			this.m_chkPictures.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance24.FontData.Name = "Tahoma";
			this.m_chkPictures.Appearance = appearance24;
			this.m_chkPictures.Checked = true;
			this.m_chkPictures.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkPictures.Location = new System.Drawing.Point(5, 62);
			this.m_chkPictures.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_chkPictures.Name = "m_chkPictures";
			this.m_chkPictures.Size = new System.Drawing.Size(260, 20);
			this.m_chkPictures.TabIndex = 2;
			this.m_chkPictures.Text = "Image Files";
			this.m_chkPictures.CheckedChanged += new System.EventHandler(this.m_chkPictures_CheckStateChanged);
			// 
			// m_lblCaption
			// 
			this.m_lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance25.FontData.BoldAsString = "True";
			appearance25.FontData.Name = "Tahoma";
			appearance25.TextHAlignAsString = "Left";
			appearance25.TextVAlignAsString = "Middle";
			this.m_lblCaption.Appearance = appearance25;
			this.m_lblCaption.Location = new System.Drawing.Point(2, 4);
			this.m_lblCaption.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_lblCaption.Name = "m_lblCaption";
			this.m_lblCaption.Size = new System.Drawing.Size(286, 14);
			this.m_lblCaption.TabIndex = 4;
			this.m_lblCaption.Text = "Searching for files of category:";
			// 
			// m_lstView
			// 
			appearance26.BackColor = System.Drawing.Color.White;
			appearance26.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37Bright;
			this.m_lstView.Appearance = appearance26;
			this.m_lstView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lstView.Location = new System.Drawing.Point(0, 0);
			appearance27.TextHAlignAsString = "Left";
			this.m_lstView.MainColumn.HeaderAppearance = appearance27;
			this.m_lstView.MainColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.Ascending;
			this.m_lstView.MainColumn.Text = "Name";
			this.m_lstView.MainColumn.Width = 0;
			this.m_lstView.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.m_lstView.Name = "m_lstView";
			this.m_lstView.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2010;
			this.m_lstView.Size = new System.Drawing.Size(572, 681);
			ultraListViewSubItemColumn1.DataType = typeof(string);
			appearance28.TextHAlignAsString = "Left";
			ultraListViewSubItemColumn1.HeaderAppearance = appearance28;
			ultraListViewSubItemColumn1.Key = "m_colInFolder";
			ultraListViewSubItemColumn1.Text = "In Folder";
			ultraListViewSubItemColumn2.DataType = typeof(long);
			appearance29.TextHAlignAsString = "Right";
			ultraListViewSubItemColumn2.HeaderAppearance = appearance29;
			ultraListViewSubItemColumn2.Key = "m_colSize";
			appearance30.TextHAlignAsString = "Right";
			ultraListViewSubItemColumn2.SubItemAppearance = appearance30;
			ultraListViewSubItemColumn2.Text = "Size";
			ultraListViewSubItemColumn3.DataType = typeof(string);
			appearance31.TextHAlignAsString = "Left";
			ultraListViewSubItemColumn3.HeaderAppearance = appearance31;
			ultraListViewSubItemColumn3.Key = "m_colType";
			ultraListViewSubItemColumn3.Text = "Type";
			ultraListViewSubItemColumn4.DataType = typeof(System.DateTime);
			appearance32.TextHAlignAsString = "Left";
			ultraListViewSubItemColumn4.HeaderAppearance = appearance32;
			ultraListViewSubItemColumn4.Key = "m_colDate";
			ultraListViewSubItemColumn4.Text = "Date Modified";
			this.m_lstView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
				ultraListViewSubItemColumn1,
				ultraListViewSubItemColumn2,
				ultraListViewSubItemColumn3,
				ultraListViewSubItemColumn4});
			this.m_lstView.TabIndex = 0;
			this.m_lstView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
			this.m_lstView.ViewSettingsDetails.ColumnHeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
			this.m_lstView.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.Standard;
			this.m_lstView.ViewSettingsDetails.FullRowSelect = true;
			this.m_lstView.ViewSettingsDetails.SubItemTipStyle = Infragistics.Win.UltraWinListView.SubItemTipStyle.Show;
			this.m_lstView.ViewSettingsIcons.ImageSize = new System.Drawing.Size(0, 0);
			this.m_lstView.ViewSettingsIcons.ItemSize = new System.Drawing.Size(55, 55);
			this.m_lstView.ViewSettingsIcons.MaxLines = 0;
			this.m_lstView.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
			this.m_lstView.ViewSettingsList.MultiColumn = false;
			this.m_lstView.ViewSettingsThumbnails.ImageSize = new System.Drawing.Size(50, 50);
			this.m_lstView.ViewSettingsThumbnails.ItemSize = new System.Drawing.Size(130, 130);
			this.m_lstView.ViewChanged += new System.EventHandler(this.m_lstView_ViewChanged);
			this.m_lstView.ToolTipDisplaying += new Infragistics.Win.UltraWinListView.ToolTipDisplayingEventHandler(this.m_lstView_ToolTipDisplaying);
			this.m_lstView.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.m_lstView_ItemDoubleClick);
			this.m_lstView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_lstView_MouseDown);
			// 
			// drarinixBasePane1
			// 
			this.drarinixBasePane1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drarinixBasePane1.Location = new System.Drawing.Point(3, 2);
			this.drarinixBasePane1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.drarinixBasePane1.Name = "drarinixBasePane1";
			this.drarinixBasePane1.Size = new System.Drawing.Size(900, 681);
			this.drarinixBasePane1.TabIndex = 0;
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
			// SearchFiles
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(906, 685);
			this.Controls.Add(this.m_SearchSplitContainer);
			this.Controls.Add(this.drarinixBasePane1);
			this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.Name = "SearchFiles";
			this.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Text = "Search Files";
			this.Load += new System.EventHandler(this.SearchFiles_Load);
			this.m_SearchSplitContainer.Panel1.ResumeLayout(false);
			this.m_SearchSplitContainer.Panel2.ResumeLayout(false);
			this.m_SearchSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_grpExtension)).EndInit();
			this.m_grpExtension.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_lstExtension)).EndInit();
			this.m_grpSearch.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_phrasefileSummery)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_partfileName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_phrasefile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_comDrives)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_lstView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}	
