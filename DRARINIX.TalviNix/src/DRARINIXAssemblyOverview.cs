/*
 * Shows a read-only overview of a large assembly. Initialize reads the root node of the CAD
 * document's tree and the document itself for the file name, size on disk, number of assembly
 * levels, and unique and total part counts. It shows these as name/value rows in an information
 * window placed on the document's display control. End takes that window off the control and
 * releases it. Every explicit IFeatureUI member passes straight through to CADFeatureBase.
 */
using System.Windows.Forms;
using System.Collections;

using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.CADDocuments;
using Infragistics.Win.UltraWinTree;



namespace DRARINIX.TalviNix
{
	public partial class DRARINIXAssemblyOverView: CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature
       {
		public DRARINIXAssemblyOverView()
		{
            
            // The designer part creates the components container that Dispose releases.
            this.InitializeComponent();     
        }

        /// <summary>
        /// Holds the window shown by Initialize; it is null before the first Initialize and after
        /// End.
        /// </summary>
        private DRARINIXInformationWindow drariNixInformationWindow;

        public bool IsTreeFeatureTool() { return true; }
        
        public void ReDraw() { }

        /// <summary>
        /// Goes to ReDraw, which is empty, so nothing is redrawn.
        /// </summary>
        public void Redraw_CoreProfile() { ReDraw(); }

        /// <summary>
        /// Builds the overview from the tree's root node and places a new information window on the
        /// display control. End removes and disposes the window.
        /// </summary>
        public void Initialize()
        {            
            // The as cast gives null for any other document type, and asmDoc is used below without
            // a check, so this feature needs a LargeAssemblyDocument.
            LargeAssemblyDocument asmDoc = CADDocument as LargeAssemblyDocument;
            
            System.Collections.Generic.List<BOMStruct> bomList = new System.Collections.Generic.List<BOMStruct>();
            // Collects the BOM from the first root node of the tree into bomList.
            CCECADDocumentUtilities.GetBOMStructure(((UltraTree)this.CADDocument.GetTree()).Nodes[0] as DRARINIXTreeNode, bomList, false);


            int tottalpartcounts = 0;
            int uniqunepartcounts = 0;

            // Both counts start at zero and are filled through ref parameters, using the same root
            // node and the bomList built just above.
            CCECADDocumentUtilities.GetTotalUniquePartsBOM(((UltraTree)this.CADDocument.GetTree()).Nodes[0] as DRARINIXTreeNode, bomList,  ref tottalpartcounts, ref  uniqunepartcounts);

            int assemblylevel = 0;
            assemblylevel = asmDoc.GetLevelOfAssembly();
            
            string filesize = asmDoc.FileSizeOfAssembly();
            // SortedList orders rows by key, not by insertion order, and Add throws on a duplicate
            // key. These five keys already sort in the order written.
            SortedList list = new SortedList();
            list.Add("File Name", ((UltraTree)this.CADDocument.GetTree()).Nodes[0].Text);
            list.Add("File Size on Disk", filesize);
            list.Add("No. of Assembly Levels", assemblylevel.ToString());
            list.Add("No. of Unique Parts", uniqunepartcounts.ToString());
            list.Add("Total Parts Count", tottalpartcounts.ToString());

            drariNixInformationWindow = new DRARINIXInformationWindow();
            drariNixInformationWindow.SetGridBorderVisibilty(false);
            drariNixInformationWindow.SetLabelVisibilty(false);
            drariNixInformationWindow.ChangeSizeandFontofLabel();
            // Moves the grid to x = 1, y = 33 inside the window.
            System.Drawing.Point point = new System.Drawing.Point(1, 33);
            drariNixInformationWindow.ChangeGridLocation(point);
            // The null form means no owner form is passed. The root node text becomes the caption,
            // and "Name" and "Value" are the column headers.
            drariNixInformationWindow.DisplayInfo((Form)null,"Assembly OverView", ((UltraTree)this.CADDocument.GetTree()).Nodes[0].Text, "Name", "Value", list);
            drariNixInformationWindow.SetGridHeadersVisibilty(false);
            drariNixInformationWindow.SetGridWidth();
            // Parenting to the document's display control shows the window inside the document
            // view, and BringToFront keeps it above the control's other children.
            drariNixInformationWindow.Parent = (Control)this.CADDocument.DisplayControl;
            drariNixInformationWindow.BringToFront();
        }
        public void End()
        {
            // The null check turns End into a no-op when no window is shown, for example when
            // Initialize never ran or End has already run.
            if (drariNixInformationWindow != null)
            {
                // Detaching first removes the window from the display control before it is
                // disposed.
                drariNixInformationWindow.Parent = null;
                drariNixInformationWindow.Dispose();
                drariNixInformationWindow = null;
            }
        }

        /// <summary>
        /// Matches the title that Initialize passes to DisplayInfo.
        /// </summary>
        public string GetFeatureName() { return "Assembly OverView"; }

        #region IFeatureUI Members

        /// <summary>
        /// Callers using the IFeatureUI interface get the CADFeatureBase behaviour unchanged.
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

        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.HasUI()
        {
            return base.HasUI();
        }

        bool DRARINIX.EnSuiteUIUtility.IFeatureUI.IsFeatureUIDocked()
        {
            return base.IsFeatureUIDocked();
        }

        int DRARINIX.EnSuiteUIUtility.IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// Reads and writes go directly to the base Document property, so both views of the
        /// document stay the same.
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

        int DRARINIX.EnSuiteUIUtility.IFeatureUI.GetFeatureUIHeight()
        {
            return base.GetFeatureUIHeight(); 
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
}
