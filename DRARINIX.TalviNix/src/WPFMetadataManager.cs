/*
 * Shows the external-property metadata of the selected tree node in a WPF grid hosted inside a
 * Windows Forms dialog, and lets the user save it as CSV or print it. A node arrives from one of
 * three places: Initialize with the root node, a tree selection in OnTreeNodeSelected, or a CAD
 * pick in PickedEntity. Each path runs ReadMetaDataAndDisplay, which fills the sorted MetadataList
 * and rebuilds metadataCollection. It then calls EnableDisableUIElements to set the header and
 * buttons, and finally hands the node, document, collection and list to the user control through
 * SetMetaData. The export and print handlers read metadataCollection afterwards and skip rows with
 * no property name.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Input;
using System.Xml;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.TalviNix.WPFUserControls;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Feature that displays the metadata of the selected tree node.
    /// </summary>
    public class WPFMetadataManager : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Bound as the grid's ItemsSource in the constructor and only cleared and refilled in
        /// place, so the binding stays attached to this same instance.
        /// </summary>
        ObservableCollection<Metadata> metadataCollection = new ObservableCollection<Metadata>();
        /// <summary>
        /// Reused by GenerateFixedDocument, which clears it on every call.
        /// </summary>
        ObservableCollection<PrintMetaData> printCollection = new ObservableCollection<PrintMetaData>();
        /// <summary>
        /// Last node shown; it lets repeated selection of the same node be skipped, and it supplies
        /// the header text in EnableDisableUIElements.
        /// </summary>
        private DRARINIXTreeNode m_SelectedNode = null;
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Keyed by property name with StructMetadata values; because it is a SortedList, grid rows
        /// appear in key order rather than XML order.
        /// </summary>
        SortedList MetadataList = new SortedList();
        System.Windows.Forms.Integration.ElementHost elementHost1;

        /// <summary>
        /// These five fields are copied from the user control in InitializeComponent and stay null
        /// until it has run.
        /// </summary>
        WPFMetadataManagerUC wpfMetadataManagerUC1;
        WPFDataGrid metadataGrid;
        WPFTextBlock metadataTxtBlock;
        WPFButton excelExportBtn;
        WPFButton printButton;

        public WPFMetadataManager()
        {
            // Must come first, because metadataGrid is only assigned inside InitializeComponent
            // and setting ItemsSource before it would dereference null.
            InitializeComponent();
            // The inherited dialog buttons are hidden because the feature has no OK, Cancel or
            // help action.
            helpButton.Visible = false;
            Ok.Visible = false;
            Cancel.Visible = false;
            metadataGrid.ItemsSource = metadataCollection;
        }

        public void End()
        {
        }

        public void ReDraw()
        {
        }

        public string GetFeatureName()
        {
            return "DRARINIXMetadataManager";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        public Int32 GetFeatureUIHeight()
        {
            return 253;
        }

        public void OnTreeLostFocus()
        {           
        }

        /// <summary>
        /// Returns false when the item is not a DRARINIXTreeNode or is already shown, and true
        /// otherwise. m_SelectedNode is updated before the node type is checked, so even nodes that
        /// show nothing become the current node.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem ITreeNode)
        {
            DRARINIXTreeNode drarinixNode = ITreeNode as DRARINIXTreeNode;
            if (drarinixNode == null)
            {
                return false;
            }
            //No change in node-return
            if (m_SelectedNode == drarinixNode)
            {
                return false;
            }
            m_SelectedNode = drarinixNode;

            // The four listed types and blank nodes break out to the "not available" display
            // below; every other type reads and shows metadata.
            switch (m_SelectedNode.GetNodeType())
            {
                case NODETYPE.SCA_OBJECT:
                case NODETYPE.TOPLEVEL:
                case NODETYPE.EGIDEVICE:
                case NODETYPE.HEADERINFO: 
                    break;
                default:
                    // When IsBlank() returns -1 the node is treated like the excluded types and no
                    // metadata is read.
                    if (m_SelectedNode.IsBlank() == -1)
                        break;
                    bool isMetaDataAvailable = ReadMetaDataAndDisplay(m_SelectedNode);
                    CADDocument.ClearSelectedEntities();
                    // Stores the node in Second of a Pair, the same shape PickedEntity reads back
                    // from a pick.
                    CADDocument.AddSelectedEntity(new Pair(-1, ITreeNode));

                    EnableDisableUIElements(isMetaDataAvailable);
                    wpfMetadataManagerUC1.SetMetaData(m_SelectedNode, CADDocument, metadataCollection, MetadataList);

                    return true;
            }

            // Reached only through a break above. Unlike EnableDisableUIElements, this path does
            // not clear metadataCollection or MetadataList, so the previous node's rows remain but
            // the grid is collapsed and both buttons are disabled.
            metadataTxtBlock.Text = "Metadata is not available for " + m_SelectedNode.ToString();
            metadataTxtBlock.ToolTip = metadataTxtBlock.Text;
            printButton.IsEnabled = false;
            printButton.Opacity = 0.5;
            excelExportBtn.IsEnabled = false;
            excelExportBtn.Opacity = 0.5;
            metadataGrid.Visibility = System.Windows.Visibility.Collapsed;
            return true;
        }

        /// <summary>
        /// Gives the CAD framework PickedEntity as the callback for picks.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get { return new OnPickSelected(PickedEntity); }
        }

        public void Initialize()
        {
            SetPickFilter(241);
            // Starts with the first root node; if it is not a DRARINIXTreeNode the method returns
            // before hiding the units drop-down.
            DRARINIXTreeNode drarinixTreeNode = CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
            if (drarinixTreeNode == null) 
            {
                return;
            }
            m_SelectedNode = drarinixTreeNode;
            bool ismetaData = ReadMetaDataAndDisplay(m_SelectedNode);
            EnableDisableUIElements(ismetaData);
            wpfMetadataManagerUC1.SetMetaData(m_SelectedNode, CADDocument, metadataCollection, MetadataList);
            (Document as DRARINIX.CADDocuments.CADDocumentBase).IsUnitsDropDownBtnVisible = false;
        }

        /// <summary>
        /// Uses only the first picked entry, expecting a Pair whose Second is the tree node. It
        /// returns false in every case, whether or not the display changed.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            if (e.PsIDs.Count > 0)
            {
                DRARINIXTreeNode drarinixNode = (e.PsIDs[0] as Pair).Second as DRARINIXTreeNode;
                if (drarinixNode == null)
                {
                    return false;
                }
                if (m_SelectedNode == drarinixNode)
                {
                    return false;
                }
                m_SelectedNode = drarinixNode;
                bool isMetaDataAvailable = ReadMetaDataAndDisplay(m_SelectedNode);

                EnableDisableUIElements(isMetaDataAvailable);
                wpfMetadataManagerUC1.SetMetaData (m_SelectedNode, CADDocument, metadataCollection, MetadataList);
            }
            return false;
        }

        /// <summary>
        /// The XML nodes are fetched through a ref parameter. A null or empty result clears both
        /// lists and returns false. Otherwise it returns true even if no node had attributes, in
        /// which case the grid shows only the blank row.
        /// </summary>
        private bool ReadMetaDataAndDisplay(DRARINIXTreeNode drarinixTreeNode)
        {
            if (drarinixTreeNode == null )
            {
                return false;
            }

            XmlNodeList nodeList = null;
            drarinixTreeNode.OriginalDataObject.GetExternalPropertyNodes(ref nodeList);

            if (nodeList == null || nodeList.Count == 0)
            {
                MetadataList.Clear();
                metadataCollection.Clear();
                return false;
            }

            MetadataList.Clear();
            // One struct is reused for every entry; adding it to the SortedList boxes a copy, so
            // later overwrites do not change entries already stored.
            StructMetadata structMetadata = new StructMetadata();
            int nodeCount = nodeList.Count;

            for (int j = 0; j < nodeCount; j++)
            {
                XmlAttributeCollection attrCollection = nodeList[j].Attributes;
                if (attrCollection != null)
                {
                    // Attributes are read by position: 0 is the name, 1 the value and 2 the value
                    // type, so each node needs at least three attributes in that order.
                    structMetadata.strValue = attrCollection[1].Value;
                    structMetadata.strValueType = attrCollection[2].Value;
                    // The first occurrence of a name wins. For example, two nodes named "Weight"
                    // with values 5 and 7 leave only 5 in the list.
                    if (!MetadataList.ContainsKey(attrCollection[0].Value))
                    {
                        MetadataList.Add(attrCollection[0].Value, structMetadata);
                    }
                }
            }
            PopulateMetadataGrid(MetadataList);
            return true;
        }

        /// <summary>
        /// The parameter shadows the field of the same name. Each entry becomes an editable row
        /// with the edit image, an "Edit" tooltip, a visible cancel button and hidden value
        /// buttons. A null list leaves the grid with no rows at all, not even the blank row.
        /// </summary>
        private void PopulateMetadataGrid(SortedList MetadataList)
        {
            metadataCollection.Clear();
            if (MetadataList == null)
            {
                return;
            }

            foreach (DictionaryEntry dictEntry in MetadataList)
            {
                StructMetadata structMetadata = (StructMetadata)(dictEntry.Value);
                metadataCollection.Add(new Metadata
                {
                    PropertyName = dictEntry.Key.ToString(),
                    ValueType = structMetadata.strValueType,
                    bShowValueTypeBtn = System.Windows.Visibility.Hidden,
                    PropertyValue = structMetadata.strValue,
                    bShowValueBtn = System.Windows.Visibility.Hidden,
                    SetAddImage = "../Resources/Edit.png",
                    AddEditToolTip = "Edit", // Tool tip for Edit button
                    bShowCancelBtn = System.Windows.Visibility.Visible
                });
            }
            // Appends a blank row carrying the Metadata defaults (plus image, "Add" tooltip,
            // cancel hidden) as the row for adding a property; entries A and B give three rows.
            metadataCollection.Add(new Metadata());
        }

        /// <summary>
        /// Relies on m_SelectedNode already being set, since both branches print it in the header.
        /// </summary>
        private void EnableDisableUIElements(bool IsMetadataavailable)
        {
            if (IsMetadataavailable)
            {
                metadataTxtBlock.Text = "Metadata of " + m_SelectedNode.ToString();
                metadataTxtBlock.ToolTip = metadataTxtBlock.Text;
                printButton.IsEnabled = true;
                printButton.Opacity = 1;
                excelExportBtn.IsEnabled = true;
                excelExportBtn.Opacity = 1;
                metadataGrid.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                metadataTxtBlock.Text = "Metadata is not available for " + m_SelectedNode.ToString();
                metadataTxtBlock.ToolTip = metadataTxtBlock.Text;
                printButton.IsEnabled = false;
                printButton.Opacity = 0.5;
                excelExportBtn.IsEnabled = false;
                excelExportBtn.Opacity = 0.5;

                // After a failed read the collection was just cleared, so this mainly selects
                // external property nodes. For those, one blank row is shown so that a first
                // property can be added.
                if (metadataCollection.Count == 0 && m_SelectedNode.GetNodeType() == NODETYPE.EXTERNALPROPERTY)
                {
                    //For an external property node without metadata store a blank data entry
                    metadataCollection.Add(new Metadata());
                    metadataGrid.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    metadataGrid.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Hosts the WPF user control in an ElementHost that fills the dialog's client area. It
        /// copies the control's text block, buttons and grid into fields and wires both click
        /// handlers, with layout suspended until every child is added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPFMetadataManager));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.wpfMetadataManagerUC1 = new DRARINIX.TalviNix.WPFUserControls.WPFMetadataManagerUC();
            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();
            //                   
            //myDialog                   
            //
            this.myDialog.AutoSize = true;
            this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Name = "myDialog";
            this.myDialog.TabIndex = 2;
            // 
            // elementHost1
            // 
            this.elementHost1.AutoSize = true;
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.wpfMetadataManagerUC1;
            this.metadataTxtBlock = this.wpfMetadataManagerUC1.metadataTxtBlock;
            this.excelExportBtn = this.wpfMetadataManagerUC1.excelExportBtn;
            this.excelExportBtn.Click += new System.Windows.RoutedEventHandler(this.ExcelExportBtn_Click);
            this.printButton = this.wpfMetadataManagerUC1.printButton;
            this.printButton.Click += new System.Windows.RoutedEventHandler(this.PrintButton_Click);
            this.metadataGrid = this.wpfMetadataManagerUC1.metadataGrid;
            // 
            // WPFMetadataManager
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.Name = "WPFMetadataManager";
            this.myDialog.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Writes a header line plus one line per named row, which skips the blank add row. Fields
        /// are escaped through CsvField. The same text goes to the clipboard in CSV format before
        /// the chosen file is overwritten.
        /// </summary>
        private void ExcelExportBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.Title = "Save Information";
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string strDestinationFile = saveFileDialog.FileName;
                if (strDestinationFile != null && strDestinationFile != String.Empty)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    string sLine = string.Format("{0},{1},{2}", "Property Name", "Value Type", "Value");
                    strBuilder.AppendLine(sLine);
                    for (int iIndex = 0; iIndex < metadataCollection.Count; iIndex++)
                    {
                        if (!String.IsNullOrEmpty(metadataCollection[iIndex].PropertyName))
                        {
                            sLine = string.Format("{0},{1},{2}", CsvField(metadataCollection[iIndex].PropertyName), CsvField(metadataCollection[iIndex].ValueType), CsvField(metadataCollection[iIndex].PropertyValue));
                            strBuilder.AppendLine(sLine);
                        }
                    }
                    // The header line makes the builder non-empty, so the clipboard is set on
                    // every save.
                    if (!String.IsNullOrEmpty(strBuilder.ToString()))
                    {
                        System.Windows.Clipboard.SetText(strBuilder.ToString(), System.Windows.TextDataFormat.CommaSeparatedValue);
                    }
                    StreamWriter streamWriter = new StreamWriter(strDestinationFile, false);
                    // WriteLine adds another line break after the builder's own trailing one, so
                    // the file ends with an empty line.
                    streamWriter.WriteLine(strBuilder);
                    streamWriter.Close();
                }
            }
            saveFileDialog.Dispose();
            saveFileDialog = null;
        }

        /// <summary>
        /// A null value becomes empty, and a value without comma, quote, CR or LF is returned
        /// unchanged. Otherwise the value is quoted with inner quotes doubled, so a,"b" becomes
        /// "a,""b""".
        /// </summary>
        private static string CsvField(string value)
        {
            if (value == null)
            {
                return String.Empty;
            }
            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        private void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            // The fixed document is built fresh on each click and shown modally in the preview.
            PrintPreview printDialogControl = new PrintPreview();
            FixedDocument fixedDocument = GenerateFixedDocument();
            printDialogControl.Document = fixedDocument;
            printDialogControl.ShowDialog();
        }

        /// <summary>
        /// Builds a single page holding a canvas with a new grid that borrows the on-screen grid's
        /// header style. The grid is bound to copies of the name, type and value of every named
        /// row.
        /// </summary>
        public FixedDocument GenerateFixedDocument()
        {
            FixedDocument fixedDocument = new FixedDocument();

            PageContent pageContent = new PageContent();
            fixedDocument.Pages.Add(pageContent);

            FixedPage fixedPage = new FixedPage();
            ((IAddChild)pageContent).AddChild(fixedPage);

            Canvas canvas = new Canvas();
            fixedPage.Children.Add(canvas);

            WPFDataGrid printGrid = new WPFDataGrid();
            printGrid.MinRowHeight = 20.5;
            printGrid.MinColumnWidth = 140;
            printGrid.ColumnHeaderStyle = metadataGrid.ColumnHeaderStyle;
            printGrid.HeadersVisibility = DataGridHeadersVisibility.Column;
            // Turning off CanUserAddRows keeps the grid's placeholder row out of the printout.
            printGrid.CanUserAddRows = false;
            // Cleared so that repeated prints do not accumulate rows from earlier calls.
            printCollection.Clear();
            //Copy data
            for (int iIndex = 0; iIndex < metadataCollection.Count; iIndex++)
            {
                if (!String.IsNullOrEmpty(metadataCollection[iIndex].PropertyName))
                {
                    printCollection.Add(new PrintMetaData()
                    {
                        PropertyName = metadataCollection[iIndex].PropertyName,
                        ValueType = metadataCollection[iIndex].ValueType,
                        Value = metadataCollection[iIndex].PropertyValue
                    });
                }
            }
            printGrid.ItemsSource = printCollection;
            canvas.Children.Add(printGrid);
            return fixedDocument;
        }

        /// <summary>
        /// Disposes components only on an explicit dispose, then lets the base class release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region IFeatureUI Members

        /// <summary>
        /// This region implements IFeatureUI explicitly by forwarding each member to the member of
        /// the same name inherited from the base class.
        /// </summary>
        string IFeatureUI.GetFeatureType()
        {
            return GetFeatureType();
        }

        void IFeatureUI.OkButtonClicked()
        {
            OkButtonClicked();
        }

        void IFeatureUI.CancelButtonClicked()
        {
            CancelButtonClicked();
        }

        void IFeatureUI.HelpButtonClicked()
        {
            HelpButtonClicked();
        }

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return IsTreeFeatureTool();
        }

        int IFeatureUI.ValidateInput()
        {
            return ValidateInput();
        }

        /// <summary>
        /// Both get and set pass straight through to the inherited Document property.
        /// </summary>
        IDocument IFeatureUI.Document
        {
            get { return Document; }
            set
            {
                Document = value;
            }
        }

        string IFeatureUI.GetSubToolbar()
        {
            return GetSubToolbar();
        }

        string IFeatureUI.GetDisplayTitle()
        {
            return GetDisplayTitle();
        }

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return IsSubToolbarMultiSelect();
        }

        bool IFeatureUI.ShowSubToolbar()
        {
            return ShowSubToolbar();
        }

        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            SetSubOption(subOption, checkedState);
        }

        #endregion
        /* Structure to store metadata values */
        private struct StructMetadata
        {
            /// <summary>
            /// Metadata value
            /// </summary>
            public string strValue;

            /// <summary>
            /// Metadata type
            /// </summary>
            public string strValueType;
        }
    }

    /// <summary>
    /// MetaData class used to set metadata manager grid.
    /// </summary>
    public class Metadata : INotifyPropertyChanged
    {
        /// <summary>
        /// These defaults are what the blank add row shows: hidden value buttons, a plus image, an
        /// "Add" tooltip and a hidden cancel button.
        /// </summary>
        private Visibility valueTypeBtnVisibility = Visibility.Hidden;
        private Visibility valueBtnVisibility = Visibility.Hidden;
        private string propName;
        private string type;
        private string propValue;
        private string AddImagePath = "../Resources/Plus.png";
        private string addEditToolTip = "Add";
        private Visibility cancelBtnVisibility = Visibility.Hidden;

        /// <summary>
        /// Each setter raises PropertyChanged with its own name even when the value is unchanged,
        /// so bound grid cells refresh on every assignment.
        /// </summary>
        public string PropertyName
        {
            get { return this.propName; }
            set
            {
                this.propName = value;
                RaisePropertyChanged("PropertyName");
            }
        }

        public string ValueType
        {
            get { return this.type; }
            set
            {
                this.type = value;
                RaisePropertyChanged("ValueType");
            }
        }

        public Visibility bShowValueTypeBtn
        {
            get
            {
                return this.valueTypeBtnVisibility;
            }
            set
            {
                this.valueTypeBtnVisibility = value;
                RaisePropertyChanged("bShowValueTypeBtn");
            }
        }

        public string PropertyValue
        {
            get { return this.propValue; }
            set
            {
                this.propValue = value;
                RaisePropertyChanged("PropertyValue");
            }
        }

        public Visibility bShowValueBtn
        {
            get
            {
                return this.valueBtnVisibility;
            }
            set
            {
                this.valueBtnVisibility = value;
                RaisePropertyChanged("bShowValueBtn");
            }
        }

        public string SetAddImage
        {
            get
            {
                return this.AddImagePath;
            }

            set
            {
                AddImagePath = value;
                RaisePropertyChanged("SetAddImage");
            }
        }

        public string AddEditToolTip{
            get
            {
                return this.addEditToolTip;
            }
            set
            {
                this.addEditToolTip = value;
                RaisePropertyChanged("AddEditToolTip");
            }
        }

        public Visibility bShowCancelBtn
        {
            get
            {
                return this.cancelBtnVisibility;
            }
            set
            {
                this.cancelBtnVisibility = value;
                RaisePropertyChanged("bShowCancelBtn");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no listener is attached, for example before the row is bound to a
        /// grid.
        /// </summary>
        private void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// PrintMetaData class used to set metadata data manager grid for print purpose.
    /// </summary>
    public class PrintMetaData
    {
        /// <summary>
        /// PrintMetaData has no change notification, so a printed grid shows the values as they
        /// were when copied.
        /// </summary>
        public string PropertyName { get; set; }
        public string ValueType { get; set; }
        public string Value { get; set; }
    }
}
