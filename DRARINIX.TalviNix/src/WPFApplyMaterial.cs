/*
 * Lets the user view and assign materials for the parts of the open CAD document through a WPF
 * user control hosted in the feature's WinForms dialog. Initialize reads the document tree's root
 * node and decides whether it is an assembly. It checks whether part configurations must be
 * treated separately, loads or creates the user's MyMaterialTypes.xml, and then fills the parts
 * grid. ShowComponents collects a BOM structure, SetComponents keeps only part entries, and
 * SetApplyMaterialListView turns each part's stored material string into a MaterialInfo row. The
 * checkbox and the Manage/Back buttons rebuild that grid or switch tabs. MaterialInfo is the
 * bindable row type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml;
using syscol = System.Collections.Specialized;
using DRARINIX.CADDocuments;
using DRARINIX.MelveTor;
using DRARINIX.TalviNix.WPFUserControls;
using DRARINIX.LorlaLio;
using DRARINIX.DraveTia;
using DRARINIX.CybeLor;
using DRARINIX.DisplayComponent;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinTree;

namespace DRARINIX.TalviNix
{
	/// <summary>
	/// Apply material functionality. The grid is a WPF DataGrid combined with the
	/// existing feature.
	/// </summary>
	public class WPFApplyMaterial : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature
	{
		/// <summary>
		/// Root tree node taken in Initialize; every rebuild of the grid collects the BOM starting
		/// from this node.
		/// </summary>
		private DRARINIXTreeNode m_CurrentNode;
		/// <summary>
		/// Rows shown in materialGrid; the constructor binds it once, so later Clear and Add calls
		/// update the grid directly. It is also handed to the user control.
		/// </summary>
		private ObservableCollection<MaterialInfo> materialInfo = new ObservableCollection<MaterialInfo>();
		/// <summary>
		/// Full path of MyMaterialTypes.xml in the application data folder, set in Initialize.
		/// </summary>
		public string m_myMaterialsXmlpath;
		/// <summary>
		/// True only when the document type resolves to the SOLIDWORKS file type; passed to
		/// GetBOMStructure and to the user control.
		/// </summary>
		public bool m_bConsiderVariants;
		public bool isAssembly;
		/// <summary>
		/// Copies of the part entries, in grid order. SetApplyMaterialListView searches it by name
		/// to read a part's density.
		/// </summary>
		List<BOMStruct> m_ComponentList = new List<BOMStruct>();
		XmlDocument materialXmlDoc;
		/// <summary>
		/// Static, so its value is shared by every instance and the last call to
		/// SetMyMaterialsXmlPath wins.
		/// </summary>
		static string materialinfoxmlpath = null;

		private System.ComponentModel.IContainer components;
		private ElementHost elementHost1;
		/// <summary>
		/// These fields alias elements of the hosted WPF control; InitializeComponent assigns them.
		/// </summary>
		private WPFApplyMaterialUC wpfApplyMaterialUC1;
		private WPFCheckBox ShowMaterialNotSetCheckBox;
		private WPFDataGrid materialGrid;
		private WPFDataGrid userMatlGrid;
		private WPFButton manageButton;
		private WPFButton backButton;
		private WPFTabControl tabControl;

		/// <summary>
		/// Constructor for myDialog in WPFApplymaterial 
		/// </summary> 
		public WPFApplyMaterial()
		{
			// Must run first: materialGrid stays null until InitializeComponent assigns it from
			// the user control.
			InitializeComponent();
			
			// The inherited help, OK and Cancel buttons of the base dialog are hidden for this
			// feature.
			helpButton.Visible=false;
			Ok.Visible = false;
			Cancel.Visible = false;
			materialGrid.ItemsSource = materialInfo;
		}

		public void End()
		{
			// Releases the part copies and sets the list to null. After End, ShowComponents must
			// not run again, because SetComponents calls Clear on this list.
			CCECADDocumentUtilities.ClearBOMListArray(m_ComponentList);
			m_ComponentList = null;
		}

		/// <summary>
		/// Assembles tree and component dialog for Wpf ApplyMaterial form 
		/// </summary>        
		public void Initialize()
		{
			Focus();

			this.Dock = System.Windows.Forms.DockStyle.Fill;

			// Only the first root node is read; it stands for the whole open document.
			DRARINIXTreeNode m_DRARINIXTreeNode = CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
			FileItemNode fileItemNode = m_DRARINIXTreeNode as FileItemNode;
            if (fileItemNode != null)
            {
                // Only an assembly keeps the "not set" filter enabled. For a single part the
                // checkbox is hidden and its height set to 0 so it takes no space.
                if (fileItemNode.IsAssembly)
                {
                    ShowMaterialNotSetCheckBox.IsEnabled = true;
                    isAssembly = true;
                }
                else
                {
                    ShowMaterialNotSetCheckBox.Visibility = System.Windows.Visibility.Hidden;
                    ShowMaterialNotSetCheckBox.Height = 0; ;
                }
            }
            m_CurrentNode = m_DRARINIXTreeNode;
            FILEINFO m_FileInfo = new FILEINFO();
            System.Collections.Specialized.StringCollection m_DocTypeValues = null;

            UnifiedInterop.VALUE_TYPE type =UnifiedInterop.VALUE_TYPE.STRING;

            // Reads the DOCUMENT_TYPE property and resolves its first value into m_FileInfo. If no
            // values come back, m_FileInfo keeps its defaults and configurations stay off.
            fileItemNode.OriginalDataObject.GetPropertyData(
                              UnifiedInterop.PROPERTY.DOCUMENT_TYPE,
                            ref m_DocTypeValues, ref type);
            if (m_DocTypeValues != null)
            {
                FileDialogs.GetDoctypeFiletypeAndExtensions(m_DocTypeValues[0], m_FileInfo);
            }

            // For SOLIDWORKS files each configuration is listed separately, so the first column
            // header says so.
            if (m_FileInfo.eFileType == "SOLIDWORKS")
            {
                m_bConsiderVariants = true;
                materialGrid.Columns[0].Header = "Part (Configuration)";
            }

            // The same path goes to MaterialsUtility and to the static field before the XML is
            // read, which also writes the file to this path.
            m_myMaterialsXmlpath = GeneralUtility.GetApplicationDataPath(CADDocument.MainApplication.GetApplicationName(), "MyMaterialTypes.xml");
            MaterialsUtility.SetMyMaterialTypesXmlPath(m_myMaterialsXmlpath);
            SetMyMaterialsXmlPath(m_myMaterialsXmlpath);
            materialXmlDoc = GetMyMaterialTypeXmlDocument();
            // Must follow the loading of materialXmlDoc, because SetComponents passes the document
            // and the path on to the user control.
            ShowComponents();
            wpfApplyMaterialUC1.SetUserMatlGrid(materialXmlDoc, materialInfo);
            (Document as CADDocumentBase).IsUnitsDropDownBtnVisible = false;
        }

        private void ShowComponents()
        {
            ImageList imgListTreeImages = new ImageList();
            imgListTreeImages.ImageSize = new System.Drawing.Size(1, 19);
            // A fresh list on every rebuild; GetBOMStructure fills it from m_CurrentNode.
            List<BOMStruct> ComponentList = new List<BOMStruct>();
            CCECADDocumentUtilities.ClearBOMListArray(ComponentList);
            // Cleared before refilling so that toggling the checkbox or returning from the manage
            // tab does not duplicate rows.
            materialInfo.Clear();
            CCECADDocumentUtilities.GetBOMStructure(m_CurrentNode, ComponentList, m_bConsiderVariants);
            SetComponents(m_CurrentNode, ComponentList);            
        }
       
        private void SetComponents(DRARINIXTreeNode m_CurrentNode, List<BOMStruct> ComponentList)
        {
            int m_ComponentCount = 0;
            // Holds only this pass's parts. It grows one entry at a time, so while part k is
            // handled it contains the parts up to k.
            m_ComponentList.Clear();
            for (int i = 0; i < ComponentList.Count; i++)
            {
                var existingMat = String.Empty;
                // Assembly entries are skipped; only parts get a row.
                if (!ComponentList[i].isAssembly)
                {
                    m_ComponentCount++;
                    // Set List of components with their material if assigned. Most of the times it will be set with "Not Set"
                    BOMStruct comp = new BOMStruct();
                    // A copy is kept so that m_ComponentList survives the clearing of
                    // ComponentList at the end.
                    CCECADFeatureUtility.CopyBOMList2AnotherList(ComponentList[i], ref comp);
                    m_ComponentList.Add(comp);                    
                    // Material string of the entry's first node; "Not Set" marks a part without a
                    // material.
                    existingMat = comp.nodes[0].GetMaterialProperty();

                    // While checked, only "Not Set" parts get rows, but every part still goes into
                    // m_ComponentList. Example: part A with Steel and part B with "Not Set" give
                    // one row for B, while the list holds both.
                    if (ShowMaterialNotSetCheckBox.IsChecked == true)
                    {
                        if (existingMat == "Not Set")
                        {
                            SetApplyMaterialListView(comp.name, existingMat);
                            // Called after each added row with the list as built so far.
                            wpfApplyMaterialUC1.SetMaterialInfo(CADDocument, m_ComponentList, m_bConsiderVariants, isAssembly, materialXmlDoc, m_myMaterialsXmlpath);
                        }
                    }
                    else
                    {
                        SetApplyMaterialListView(comp.name, existingMat);                        
                        wpfApplyMaterialUC1.SetMaterialInfo(CADDocument, m_ComponentList, m_bConsiderVariants, isAssembly, materialXmlDoc, m_myMaterialsXmlpath);
                    }
                }
            }
            // The temporary list is cleared once its entries have been copied.
            CCECADDocumentUtilities.ClearBOMListArray(ComponentList);
            ComponentList = null;
        }
        /// <summary>
        /// Set Material Name to Components in the Material Grid
        /// </summary>
        /// <param name="m_component"></param>
        /// <param name="existingMat"></param>
        private void SetApplyMaterialListView(string m_component, string existingMat)
        {
            // Only its Text is used, as the name for the lookup in m_ComponentList below.
            System.Windows.Forms.ListViewItem m_ListViewItems = new System.Windows.Forms.ListViewItem(m_component);
            // Case-insensitive, so the ContainsKey check below matches material names regardless
            // of case. It stays empty unless the group is a library group.
            System.Collections.Hashtable hashTbale = syscol.CollectionsUtil.CreateCaseInsensitiveHashtable();
            // A null or empty string is treated like "Not Set": the row shows "Not Set" with a
            // hidden clear button.
            if (existingMat != "Not Set" && !string.IsNullOrEmpty(existingMat))
            {
                // A string without "//" is shown as it stands, with the clear button visible.
                if (existingMat.Contains("//"))
                {
                    //Retrieve the material group and material name
                    int m_indexPos = existingMat.IndexOf("//");
                    // The group is the text before the first "//".
                    string materialGrp = existingMat.Substring(0, m_indexPos);
                    // Takes the text between the first and the last "//" as the material type.
                    // Example: "Metals//Steel//AISI 1020" gives group "Metals" and type "Steel".
                    // With exactly one "//" the first and last index are equal, so the type is
                    // taken as empty.
                    string materialText = existingMat.Substring(m_indexPos + 2, Math.Max(0, existingMat.LastIndexOf("//") - m_indexPos - 2));
                    string m_materialName = MaterialsUtility.GetMaterialNodeName(existingMat);

                    // For a library group, MaterialsUtility supplies the known material names for
                    // that group. Only a name found among them is shown.
                    if (materialGrp != "MY MATERIALS")
                    {
                        hashTbale = MaterialsUtility.ObtainMaterialTypes(materialGrp);
                    }
                    else
                    {
                        // Finds the first component with this name to read its density. If no name
                        // matches, compIndex stays 0 and the first component's density is used.
                        int compIndex = 0;
                        for(int i = 0; i < m_ComponentList.Count; i++)
                        {
                            if(m_ComponentList[i].name == m_ListViewItems.Text)
                            {
                                compIndex = i;
                                break;
                            }
                        }                        
                        string gDensity = m_ComponentList[compIndex].nodes[0].GetMaterialDensity();
                        // When this type, name and density are not among the user's own materials,
                        // the string is relabelled with the "FROM FILE" group.
                        if (!wpfApplyMaterialUC1.ExistsInMyMaterials(materialText, m_materialName, gDensity))
                        {
                            existingMat = "FROM FILE//" + materialText + "//" + m_materialName;
                        }
                    }
                       
                    // Example: "Metals//Steel//AISI 1020" whose group table contains "AISI 1020"
                    // gives a row showing "AISI 1020" with a clear button; an unknown name gives
                    // "Not Set".
                    if (hashTbale.Count > 0)
                    {
                        if (existingMat != "Not Set" && hashTbale.ContainsKey(m_materialName))
                        {
                            materialInfo.Add(new MaterialInfo() { PartName = m_component, MatName = m_materialName, bShowClearBtn = System.Windows.Visibility.Visible });
                        }
                        else
                        {
                            materialInfo.Add(new MaterialInfo() { PartName = m_component, MatName = "Not Set", bShowClearBtn = System.Windows.Visibility.Hidden});
                        }
                    }
                    else
                    {
                        // With an empty table, MY MATERIALS rows keep their name, while a library
                        // group with no known names falls back to "Not Set".
                        if (materialGrp == "MY MATERIALS")
                        {
                            materialInfo.Add(new MaterialInfo() { PartName = m_component, MatName = m_materialName, bShowClearBtn = System.Windows.Visibility.Visible});
                        }
                        else
                        {
                            materialInfo.Add(new MaterialInfo() { PartName = m_component, MatName = "Not Set", bShowClearBtn = System.Windows.Visibility.Hidden});
                        }
                    }
                }
                else
                {
                    materialInfo.Add(new MaterialInfo() { PartName = m_component, MatName = existingMat, bShowClearBtn = System.Windows.Visibility.Visible});
                }
            }
            else
            {
                materialInfo.Add(new MaterialInfo() { PartName = m_component, MatName = "Not Set", bShowClearBtn = System.Windows.Visibility.Hidden});
            }
        }

        /// <summary>
        /// Handles CheckBox checked event for check box 
        /// </summary>
        /// <param name="sender">as sender of the form</param> 
        /// <param name="e">as e use of check box event</param>
        private void ShowMaterialNotSetCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Show materials that are not set 
            ShowComponents();
        }

        /// <summary>
        /// Handles clickevent for myDialog buttons in WPFApplyMaterialUC
        /// </summary>
        /// <param name="sender">as sender of the form</param> 
        /// <param name="e">as e use of buttons</param>
        private void ManageButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Both the Manage and the Back button use this handler and are told apart by their
            // caption text, so changing a caption changes which branch runs.
            WPFButton btn=sender as WPFButton;
            if (btn != null)
            {
                string content = btn.Content as string;
                if (content == "Back")
                {
                    // Returns to the parts tab and rebuilds the rows, so changes made on the
                    // manage tab show up.
                    tabControl.SelectedIndex = 0;
                    ShowComponents();
                }
                else if (content == "Manage My Materials")
                {
                    // Tab 1 is the user-material page; the user control fills its grid before it
                    // is shown.
                    tabControl.SelectedIndex = 1;
                    wpfApplyMaterialUC1.SetCurrentDataToGrid();
                }
            }
        }

        /// <summary>
        /// Initialize xml path
        /// </summary>
        /// <param name="path"></param>
        private void SetMyMaterialsXmlPath(string path)
        {
            materialinfoxmlpath=path;
        }      

        /// <summary>
        /// Read MayMaterial Xml
        /// </summary>
        /// <returns></returns>
        private XmlDocument GetMyMaterialTypeXmlDocument()
        {
            XmlDocument doc = null;
            // An existing user file is loaded; otherwise the embedded MyMaterialTypes.xml resource
            // of this assembly is read.
            if (System.IO.File.Exists(m_myMaterialsXmlpath))
            {
                doc = new XmlDocument();
                doc.Load(m_myMaterialsXmlpath);
            }
            else
            {
                System.Reflection.Assembly myResAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                string myResourceName = GeneralUtility.GetManifestResourceName(myResAssembly, "MyMaterialTypes.xml");
                doc = GeneralUtility.GetXMLDocument(myResAssembly, myResourceName);
            }
            // Saved on every call, so the first run creates the user file at the application data
            // path.
            doc.Save(m_myMaterialsXmlpath);
            return doc;
        }

        #region IFeatureUI Members

        public void ReDraw()
        {
        }

        public string GetFeatureName()
        {
            // Identifier string of this feature.
            return "DRARINIXApplyMaterial";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        public int GetFeatureUIHeight()
        {
			// Fixed height reported for the feature UI.
			return 321;
		}

        #endregion

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        #region UI methods
        /// <summary>
        /// Hosts the WPF user control in the dialog's client area through an ElementHost, aliases
        /// its grids, buttons, checkbox and tab control, and wires the handlers. Both Checked and
        /// Unchecked go to the same handler, so either toggle rebuilds the grid.
        /// </summary>
        private void InitializeComponent()
		{
			new System.ComponentModel.ComponentResourceManager(typeof(WPFApplyMaterial));
			this.elementHost1 = new ElementHost();
			this.wpfApplyMaterialUC1 = new WPFApplyMaterialUC();           
			
            this.myDialog.ClientArea.SuspendLayout();
			SuspendLayout();

			//
			// myDialog
			// 
			this.myDialog.AutoSize = true;
			this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.myDialog.ClientArea.Controls.Add(this.elementHost1);
			this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.myDialog.Location = new System.Drawing.Point(0, 0);
			this.myDialog.Name = "myDialog";
			this.myDialog.TabIndex = 2;
			// 
			// Dock elementHost1 to the parent window
			// 
			this.elementHost1.AutoSize = true;
			this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.elementHost1.Location = new System.Drawing.Point(0, 0);
			this.elementHost1.Name = "elementHost1";
			this.elementHost1.TabIndex = 0;
			this.elementHost1.Text = "elementHost1";

			// Set the child UserControl
			this.elementHost1.Child = this.wpfApplyMaterialUC1;

			//
			// WPFCheckBox
			//
			this.ShowMaterialNotSetCheckBox = this.wpfApplyMaterialUC1.ShowMaterialNotSetCheckBox;
			this.ShowMaterialNotSetCheckBox.Checked += new System.Windows.RoutedEventHandler(this.ShowMaterialNotSetCheckBox_Checked);
            this.ShowMaterialNotSetCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.ShowMaterialNotSetCheckBox_Checked);

			//
			//WPFDataGRid
			//
			this.materialGrid = this.wpfApplyMaterialUC1.materialGrid;

			//
			//Manage Button
			//
			this.manageButton = this.wpfApplyMaterialUC1.ManageBtn;
			manageButton.Click += new System.Windows.RoutedEventHandler(this.ManageButton_Click);

			this.backButton =this.wpfApplyMaterialUC1.BackBtn ;
			backButton.Click += new System.Windows.RoutedEventHandler(this.ManageButton_Click);

			//
			//User Material Grid
			//
			this.userMatlGrid =this.wpfApplyMaterialUC1.userMatlGrid ;

			//
			//Tab control
			//
			this.tabControl = this.wpfApplyMaterialUC1.tabctrl;

			// 
			//WPFApplyMaterial 
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AutoSize = true;
			Name = "WPFApplyMaterial";
			this.myDialog.ClientArea.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();			 
		}
        #endregion

        #region interface Implementation Methods

        /// <summary>
        /// These explicit interface members each forward to the base class implementation of the
        /// same name.
        /// </summary>
        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }
        void DRARINIX.EnSuiteUIUtility.IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }
        void DRARINIX.EnSuiteUIUtility.IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }
        void DRARINIX.EnSuiteUIUtility.IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }
        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }
        int DRARINIX.EnSuiteUIUtility.IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// The interface's Document property reads and writes the base class Document.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.IDocument DRARINIX.EnSuiteUIUtility.IFeatureUI.Document
        {
            get
            {
                return base.Document;
            }
            set
            {
                base.Document = value;
            }
        }

        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetSubToolbar()
        {

            return base.GetSubToolbar();
        }
        string DRARINIX.EnSuiteUIUtility.IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }

        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }
        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        void DRARINIX.EnSuiteUIUtility.IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {

            base.SetSubOption(subOption, checkedState);

        }
        #endregion
      
    }
    
    /// <summary>
    /// Bindable row object. Each setter stores the value and raises PropertyChanged with the
    /// property's name, so bound WPF cells refresh. This file fills only PartName, MatName and
    /// bShowClearBtn.
    /// </summary>
    public class MaterialInfo : INotifyPropertyChanged
    {
        #region initalized variable
        private string partName;
        private string materialName;
        /// <summary>
        /// All button and combo visibilities start as Hidden until a setter changes them.
        /// </summary>
        System.Windows.Visibility clearBtnVisibility = System.Windows.Visibility.Hidden;

        private string matname;
        private string matgroup;
        private System.Windows.Visibility dropBtnVisibility = System.Windows.Visibility.Hidden;
        private System.Windows.Visibility okBtnvisibility = System.Windows.Visibility.Hidden;
        private System.Windows.Visibility clrBtnvisibility = System.Windows.Visibility.Hidden;

        private string val;
        private string Type;
        private System.Windows.Visibility unitTypeVisibility = System.Windows.Visibility.Hidden;
        private System.Windows.Visibility delbtnvisibility = System.Windows.Visibility.Hidden;
        /// <summary>
        /// Default image path and tooltip for the add button of a row.
        /// </summary>
        private string AddImagePath = "../Resources/Plus.png";
        public string tooltip = "Add";
        #endregion
        #region binds the Values to DataContext
        public string PartName
        {
            get { return partName; }
            set 
            {
                partName = value;
                // The string passed must match the property name exactly, or bound cells are not
                // refreshed.
                RaisePropertyChanged("PartName");
            }
        }

        public string MatName
        {
            get {return materialName;}
            set 
            {
                materialName = value;
                RaisePropertyChanged("MatName");
            }
        }

        public System.Windows.Visibility bShowClearBtn
        {
            get { return clearBtnVisibility; }
            set 
            {
                clearBtnVisibility = value;
                RaisePropertyChanged("bShowClearBtn");
            }
        }
        public string Material
        {
            get { return matname; }
            set 
            {
                matname = value;
                RaisePropertyChanged("Material");
            }
        }

        public string Group
        {
            get { return matgroup; }
            set 
            { 
                matgroup = value;
                RaisePropertyChanged("Group");
            }
        }

        public System.Windows.Visibility bDropBtn
        {
            get { return dropBtnVisibility; }
            set
            {
                dropBtnVisibility = value;
                RaisePropertyChanged("bDropBtn");
            }
        }
        public System.Windows.Visibility bOkBtn
        {
            get { return okBtnvisibility; }
            set
            {
                okBtnvisibility = value;
                RaisePropertyChanged("bOkBtn");
            }
        }

        public System.Windows.Visibility bClrBtn
        {
            get { return clrBtnvisibility; }
            set
            {
                clrBtnvisibility = value;
                RaisePropertyChanged("bClrBtn");
            }
        }
        public string Density
        {
            get { return val; }
            set 
            { 
                val = value;
                RaisePropertyChanged("Density");
            }
        }

        public string unittype
        {
            get { return Type; }
            set 
            { 
                Type = value;
                RaisePropertyChanged("unittype");
            }
        }
        public System.Windows.Visibility unitComboBtn
        {
            get { return unitTypeVisibility; }
            set
            {
                unitTypeVisibility = value;
                RaisePropertyChanged("unitComboBtn");
            }
        }
        public System.Windows.Visibility bShowdeleteBtn
        {
            get { return delbtnvisibility; }
            set 
            {
                delbtnvisibility = value;
                RaisePropertyChanged("bShowdeleteBtn");
            }
        }
        public string SetAddImage
        {
            get { return AddImagePath; }
            set 
            {
                AddImagePath = value;
                RaisePropertyChanged("SetAddImage");
            }
        }

        public string SetToolTip
        {
            get { return tooltip; }
            set 
            {
                tooltip = value;
                RaisePropertyChanged("SetToolTip");
            }
        }

        //Property Change Event Handler.
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        /// <summary>
        /// Raises the event only when a handler is attached; with no subscribers the call does
        /// nothing.
        /// </summary>
        private void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
